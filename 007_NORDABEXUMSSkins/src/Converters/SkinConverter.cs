/*
 * Captions a skin in a property grid by the short name of the control type it styles. Expansion
 * into the skin's own properties, and every other conversion, is left to
 * ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Converters
{
	/// <summary>
	/// Summary description for SkinConverter.
	/// </summary>
	public class SkinConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is ISkin)
			{
				// A skin styling TextBox shows as "TextBox"; a skin whose ControlType is still
				// null throws here.
				return ((ISkin)value).ControlType.Name;
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
