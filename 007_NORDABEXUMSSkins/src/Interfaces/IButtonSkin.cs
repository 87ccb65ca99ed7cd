using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IButtonSkin.
	/// </summary>
	public interface IButtonSkin : IButtonBaseSkin
	{
		bool IsImageButton {get; set;}
		ImageList ImageList { get; set;}
	}
}
