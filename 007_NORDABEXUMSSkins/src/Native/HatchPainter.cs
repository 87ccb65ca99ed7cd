/*
 * Fills backgrounds with a hatch pattern. CreateBrush builds a new HatchBrush from the current
 * style and colours on each call; the remaining painting members are inherited from
 * BackgroundPainter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Native
{
	/// <summary>
	/// Summary description for HatchPainter.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HatchPainter : BackgroundPainter, IHatchPainter
	{
		#region Constructors

		public HatchPainter()
		{
			// Color.Empty has ARGB 0, so until both colours are set, the hatch is drawn fully
			// transparent.
			this.BackColor = Color.Empty;
			this.ForeColor = Color.Empty;
			this.HatchStyle = HatchStyle.BackwardDiagonal;
		}
		#endregion

		#region IHatchPainter Members

		Color clrForeColor;
		public virtual Color ForeColor
		{
			get { return this.clrForeColor; }
			set { this.clrForeColor = value; }
		}
		Color clrBackColor;
		public virtual Color BackColor
		{
			get { return this.clrBackColor; }
			set { this.clrBackColor = value; }
		}
		HatchStyle hsHatchStyle;
		public virtual HatchStyle HatchStyle
		{
			get { return this.hsHatchStyle; }
			set { this.hsHatchStyle = value; }
		}
		public override Brush CreateBrush(Rectangle rect)
		{
			// Each call returns a new brush, and the caller owns it and must dispose it.
			return new HatchBrush(this.hsHatchStyle, this.ForeColor, this.BackColor);
		}
		#endregion
	}
}
