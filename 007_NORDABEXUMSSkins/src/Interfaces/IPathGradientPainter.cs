/*
 * Settings for a gradient that radiates from an anchored centre colour out to the surround
 * colours, with optional triangular or bell blends.
 */
using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IPathGradientPainter.
	/// </summary>
	public interface IPathGradientPainter : IBackgroundPainter
	{
		Color CenterColor {get; set;}
		Color[] SurroundColors {get; set;}
		CenterPoint CenterPoint {get; set;}
		bool IsBlendTriangularShape {get; set;}
		bool IsSimgaBellShape {get; set;}
		float Focus {get; set;}
	}
}
