/*
 * Gives a property grid one fixed caption for any highlighter while keeping it expandable; when
 * the row is expanded, the listed properties come from the highlighter's own
 * ICustomTypeDescriptor. Every other conversion goes to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NORDABEX.UMS.Skins.Interfaces;

namespace NORDABEX.UMS.Skins.Converters
{
	/// <summary>
	/// Summary description for HighlightConverter.
	/// </summary>
	public class HighlightConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is IHighlighter)
			{
				IHighlighter hl = (IHighlighter)value;
				// Every highlighter shows the same text whatever its colours, so the individual
				// colours appear only after the row is expanded.
				return "Highlight";
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
