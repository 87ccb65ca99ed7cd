/*
 * Grid skin settings added to the control basics: line, header, selection and link colours, plus a
 * highlighter that maps each HighlightType to a colour. The highlighter's colours are changed
 * through it, since the property is read-only.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IDataGridSkin.
	/// </summary>
	public interface IDataGridSkin : IControlSkin
	{
		Color AlternatingBackColor { get; set; }
		Color GridLineColor { get; set; }
		DataGridLineStyle GridLineStyle { get; set; }
		Color HeaderBackColor { get; set; }
		Color HeaderForeColor { get; set; }
		Color LinkColor { get; set; }
		Color SelectionBackColor { get; set; }
		Color SelectionForeColor { get; set; }
		Color LinkHoverColor { get; set; }

		IHighlighter Highlighter { get;}
	}
}
