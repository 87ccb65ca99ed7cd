using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IHatchPainter.
	/// </summary>
	public interface IHatchPainter : IBackgroundPainter
	{
		/// <summary>
		/// HatchPainter starts both colors as Color.Empty and the style as BackwardDiagonal.
		/// </summary>
		Color ForeColor {get; set;}
		Color BackColor {get; set;}
		HatchStyle HatchStyle {get; set;}
	}
}
