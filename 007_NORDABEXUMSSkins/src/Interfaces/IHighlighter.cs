/*
 * Maps each HighlightType to a colour; implementing ICustomTypeDescriptor lets a property grid
 * list one row per type instead of raw properties.
 */
using NORDABEX.UMS.Skins.Converters;
using System.Collections;
using System.ComponentModel;

namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IHighlighter.
	/// </summary>
	[TypeConverter(typeof(HighlightConverter))]
	public interface IHighlighter: ICustomTypeDescriptor 
	{
		IControlSkin Parent { get;}
		System.Drawing.Color this[HighlightType type]{ get;}
		Hashtable Colors { get;}
	}
}
