using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Reads a record's fields from the child elements of its XML element, as DataRecords reads
    /// them from a row's columns.
    /// </summary>
    public static class XElements
    {
        /// <summary>
        /// The text of the named child element; null when the element is missing.
        /// </summary>
        public static string GetValue(this XElement Element, string ChildName)
        {
            XElement child = Element.Element(ChildName);
            return child == null ? null : child.Value;
        }

        /// <summary>
        /// The named child element's text converted to T in XML form (invariant numbers, "true"/"1"
        /// for booleans); default(T) when the element is missing or empty.
        /// </summary>
        public static T GetValue<T>(this XElement Element, string ChildName)
        {
            string text = Element.GetValue(ChildName);
            if (string.IsNullOrEmpty(text)) return default(T);
            if (typeof(T) == typeof(bool)) return (T)(object)XmlConvert.ToBoolean(text.Trim().ToLowerInvariant());
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
