using System.Windows.Forms;
using System.ComponentModel;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IFlatStyle.
	/// </summary>
	public interface IFlatStyle : IControlSkin
	{
		/// <summary>
		/// Repaint makes the property grid redraw after this value changes.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		FlatStyle FlatStyle {get; set;}
	}
}
