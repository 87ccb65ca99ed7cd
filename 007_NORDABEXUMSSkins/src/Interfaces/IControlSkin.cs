/*
 * Settings that every control skin carries: transparency, background and foreground colours, and a
 * background image with its layout.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IControlSkin.
	/// </summary>
	public interface IControlSkin : ISkin
	{
		bool IsTransparent{get;set;}
		Color BackColor { set; get;}
		Image BackgroundImage {get; set;}
		ImageLayout BackgroundImageLayout { set; get;}
		Color ForeColor { get; set; }
	}
}
