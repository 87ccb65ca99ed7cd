/*
 * Flat-style button border and state colours; the ExpandableObjectConverter attribute lets a
 * property grid open them as a nested group.
 */
using System.Drawing;
using System.ComponentModel;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IFlatButtonAppearance.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IFlatButtonAppearance
	{
		Color BorderColor {get; set;}
		int BorderSize {get; set;}
		Color CheckedBackColor {get; set;}
		Color MouseDownBackColor {get; set;}
		Color MouseOverBackColor {get; set;}
	}
}
