/*
 * Adds a colour for each link state, and the link's underline behaviour, to the label skin
 * settings.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for ILinkLabelSkin.
	/// </summary>
	public interface ILinkLabelSkin : ILabelSkin
	{
		Color ActiveLinkColor {get; set;}
		Color DisabledLinkColor {get; set;}
		LinkBehavior LinkBehavior {get; set;}
		Color LinkColor {get; set;}
		Color VisitedLinkColor {get; set;}
	}
}
