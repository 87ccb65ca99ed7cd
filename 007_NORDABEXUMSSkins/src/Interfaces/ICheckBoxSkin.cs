using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ICheckBoxSkin.
	/// </summary>
	public interface ICheckBoxSkin : IButtonBaseSkin
	{
		/// <summary>
		/// In Windows Forms, Normal draws a check box and Button draws a toggle button.
		/// </summary>
		Appearance Appearance {get; set;}
	}
}
