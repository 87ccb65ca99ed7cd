using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IRadioButtonSkin.
	/// </summary>
	public interface IRadioButtonSkin : IButtonBaseSkin
	{
		/// <summary>
		/// RadioButtonSkin defaults this to Normal.
		/// </summary>
		Appearance Appearance {get; set;}
	}
}
