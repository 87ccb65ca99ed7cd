/*
 * Fills a rectangle with a gradient that runs from a centre colour at a chosen anchor out to the
 * surround colours. Paint and CreateBrush build the same PathGradientBrush from a rectangular
 * path; Paint fills with it and disposes it, while CreateBrush returns it for the caller to
 * dispose. GetCenterPoint turns the CenterPoint setting into a point, and each blend option
 * applies only when Focus lies strictly between 0 and 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for PathGradientPainter.
	/// </summary>
	[Serializable]
	public class PathGradientPainter : BackgroundPainter, IPathGradientPainter
	{
		#region Construcoters
		public PathGradientPainter()
		{
			this.CenterColor = Color.Empty;
			this.SurroundColors = null;
			this.cpCenterPoint = CenterPoint.Default;
			this.IsBlendTriangularShape = false;
			this.IsSimgaBellShape = false;
			// With these defaults the centre sits mid-rectangle, the centre colour has ARGB 0, the
			// brush keeps its own surround colour, and no blend is applied.
			this.Focus = 0;
		}
		#endregion

		#region IPathGradientPainter Members
		public override void Paint(Graphics g, Rectangle r, Control ctl)
		{
			// The closed rectangular path is the brush's outline; the gradient runs from the
			// centre point to this boundary.
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddRectangle(r);
			path.CloseAllFigures();
			PathGradientBrush brush = new PathGradientBrush(path);
			brush.CenterColor = this.CenterColor;
			// A null array leaves the brush's default surround colour in place.
			if (this.SurroundColors != null)
				brush.SurroundColors = this.SurroundColors;
			brush.CenterPoint = this.GetCenterPoint(r);
			// A Focus of exactly 0 or 1, or any value outside that range, skips the blend.
			if (this.IsBlendTriangularShape && this.Focus > 0 && this.Focus < 1)
				brush.SetBlendTriangularShape(this.Focus);
			// If both flags are set, this call runs second and replaces the triangular blend.
			if (this.IsSimgaBellShape && this.Focus > 0 && this.Focus < 1)
				brush.SetSigmaBellShape(this.Focus);
			g.FillPath(brush, path);
			brush.Dispose();
			path.Dispose();
			brush.Dispose();
		}

		public override Brush CreateBrush(Rectangle rect)
		{
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddRectangle(rect);
			path.CloseAllFigures();
			PathGradientBrush brush = new PathGradientBrush(path);
			brush.CenterColor = this.CenterColor;
			if (this.SurroundColors != null)
				brush.SurroundColors = this.SurroundColors;
			brush.CenterPoint = this.GetCenterPoint(rect);
			if (this.IsBlendTriangularShape && this.Focus > 0 && this.Focus < 1)
				brush.SetBlendTriangularShape(this.Focus);
			if (this.IsSimgaBellShape && this.Focus > 0 && this.Focus < 1)
				brush.SetSigmaBellShape(this.Focus);
			return brush;
		}
		Color clrCenterColor;
		public Color CenterColor
		{
			get { return this.clrCenterColor; }
			set { this.clrCenterColor = value; }
		}
		Color[] clrsSurroundColors;
		public Color[] SurroundColors
		{
			get { return this.clrsSurroundColors; }
			set { this.clrsSurroundColors = value; }
		}
		CenterPoint cpCenterPoint;
		public CenterPoint CenterPoint
		{
			get { return this.cpCenterPoint; }
			set{ this.cpCenterPoint = value;}
		}
		bool blnIsBlendTriangularShape;
		public bool IsBlendTriangularShape
		{
			get { return this.blnIsBlendTriangularShape; }
			set { this.blnIsBlendTriangularShape = value; }
		}
		bool blnIsSimgaBellShape;
		public bool IsSimgaBellShape
		{
			get { return this.blnIsSimgaBellShape; }
			set { this.blnIsSimgaBellShape = value; }
		}
		float fltFocus;
		public float Focus
		{
			get { return this.fltFocus; }
			set { this.fltFocus = value; }
		}
		#endregion
		/// <summary>
		/// Coordinates use Width and Height rather than Right and Bottom: for rect (10,20,100,50),
		/// TopRight gives (100,20), MiddleTop gives (50,20) and Default gives (50,25). The halves
		/// use integer division, so a Width of 101 gives 50.
		/// </summary>
		private PointF GetCenterPoint(Rectangle rect)
		{
			switch(this.CenterPoint)
			{
				case CenterPoint.TopLeft:			return (PointF)rect.Location;
				case CenterPoint.TopRight:			return new PointF(rect.Width, rect.Y);
				case CenterPoint.BottonLeft:		return new PointF(rect.X, rect.Height);
				case CenterPoint.BottomRight:		return new PointF(rect.Width, rect.Height);
				case CenterPoint.MiddleTop:			return new PointF(rect.Width/2, rect.Y);
				case CenterPoint.MiddleLeft:		return new PointF(rect.X, rect.Height/2);
				case CenterPoint.MiddleBottom:		return new PointF(rect.Width/2, rect.Height);
				case CenterPoint.MiddleRight:		return new PointF(rect.Width, rect.Height/2);
				
				case CenterPoint.Default: 
				// AbsoluteMiddle has no case of its own, so it lands here along with Default and
				// any unlisted value.
				default:							return new PointF(rect.Width/2, rect.Height/2);
			}
		}
	}
}
