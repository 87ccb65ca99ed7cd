/*
 * Builds the brush for a linear gradient background; BackgroundPainter's Paint calls CreateBrush
 * with the target rectangle and disposes the brush after filling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Paints a linear gradient from StartColor to EndColor; the blend shapes follow
	/// PathGradientPainter (a Focus outside the open range 0 to 1 applies none).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LinearGradientPainter : BackgroundPainter, ILinearGradientPainter
	{
		public LinearGradientPainter()
		{
			this.StartColor = Color.Empty;
			this.EndColor = Color.Empty;
			this.LinearGradientMode = LinearGradientMode.Vertical;
			this.IsBlendTriangularShape = false;
			this.IsSimgaBellShape = false;
			// With Focus 0, neither blend shape applies even when its flag is set, because 0 lies
			// outside the open range the checks require.
			this.Focus = 0;
		}

		public Color StartColor { get; set; }
		public Color EndColor { get; set; }
		public LinearGradientMode LinearGradientMode { get; set; }
		public bool IsBlendTriangularShape { get; set; }
		public bool IsSimgaBellShape { get; set; }
		public float Focus { get; set; }

		public override Brush CreateBrush(Rectangle rect)
		{
			// Paint skips rectangles with no width or height before calling here, which this brush
			// needs, as it rejects a zero-size rectangle.
			LinearGradientBrush brush = new LinearGradientBrush(rect, this.StartColor, this.EndColor, this.LinearGradientMode);
			if (this.IsBlendTriangularShape && this.Focus > 0 && this.Focus < 1)
				brush.SetBlendTriangularShape(this.Focus);
			// With both flags set, this call runs last, so its blend replaces the triangular one.
			if (this.IsSimgaBellShape && this.Focus > 0 && this.Focus < 1)
				brush.SetSigmaBellShape(this.Focus);
			return brush;
		}
	}
}
