/*
 * Painting contract for container backgrounds: fill a rectangle directly, hand out a brush, or
 * render into a bitmap and later draw that bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IBackgroundPainter.
	/// </summary>
	public interface IBackgroundPainter
	{
		void Paint(Graphics g, Rectangle r, Control ctl);
		Brush CreateBrush(Rectangle rect);
		Bitmap CreateBitmap(Graphics g, Rectangle r, Control ctl);
		void Paint(Graphics g, Bitmap background, Rectangle r);
	}
}
