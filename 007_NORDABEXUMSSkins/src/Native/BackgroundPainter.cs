using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Base of the background painters: fills a rectangle with the brush CreateBrush gives.
	/// Create picks the painter for a ContainerBackground; Default and Image need none (the
	/// control paints its BackColor or BackgroundImage) and get null.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class BackgroundPainter : IBackgroundPainter
	{
		public static IBackgroundPainter Create(ContainerBackground background)
		{
			switch (background)
			{
				case ContainerBackground.LinearGradient:	return new LinearGradientPainter();
				case ContainerBackground.PathGradient:		return new PathGradientPainter();
				case ContainerBackground.Hatch:				return new HatchPainter();
				default:									return null;
			}
		}

		#region IBackgroundPainter Members
		public abstract Brush CreateBrush(Rectangle rect);

		public virtual void Paint(Graphics g, Rectangle r, Control ctl)
		{
			if (r.Width <= 0 || r.Height <= 0) return;
			using (Brush brush = this.CreateBrush(r))
			{
				g.FillRectangle(brush, r);
			}
		}

		/// <summary>
		/// Paints the background once into a bitmap the size of r, for controls that cache it.
		/// </summary>
		public virtual Bitmap CreateBitmap(Graphics g, Rectangle r, Control ctl)
		{
			Bitmap bmp = new Bitmap(Math.Max(1, r.Width), Math.Max(1, r.Height), g);
			using (Graphics bg = Graphics.FromImage(bmp))
			{
				this.Paint(bg, new Rectangle(0, 0, bmp.Width, bmp.Height), ctl);
			}
			return bmp;
		}

		public virtual void Paint(Graphics g, Bitmap background, Rectangle r)
		{
			if (background == null) return;
			g.DrawImage(background, r);
		}
		#endregion
	}
}
