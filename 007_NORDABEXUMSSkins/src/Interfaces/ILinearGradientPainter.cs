/*
 * Settings for a two-colour linear gradient background: direction, plus an optional triangular or
 * bell-shaped blend whose centre sits at Focus.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ILinearGradientPainter.
	/// </summary>
	public interface ILinearGradientPainter : IBackgroundPainter
	{
		Color StartColor {get; set;}
		Color EndColor {get;set;}
		LinearGradientMode LinearGradientMode {get;set;}
		bool IsBlendTriangularShape {get; set;}
		bool IsSimgaBellShape {get; set;}
		float Focus {get; set;}
	}
}
