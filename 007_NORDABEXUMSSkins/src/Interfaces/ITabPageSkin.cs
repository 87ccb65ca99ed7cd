using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ITabPageSkin.
	/// </summary>
	public interface ITabPageSkin : IControlSkin, IContainer
	{
		IHighlighter Highlighter {get;}
		/// <summary>
		/// This is a TabAppearance, not the Appearance used by check box and radio button skins.
		/// </summary>
		TabAppearance Appearance {get; set;}
	}
}
