namespace NORDABEX.UMS.FCL.Utils
{
    using System;
    using System.Xml;
    using System.Xml.XPath;


    /// <summary>
    /// Utility extension methods which helps in various scenarios
    /// </summary>
    public static class UtilExtensions
    {
        /// <summary>
        /// Returns the first node matched by the XPath expression, or null when nothing matches, so
        /// the typed getters can tell a missing element from an unparsable one.
        /// </summary>
        private static XPathItem GetCurrent(this XPathNavigator nav, string element)
        {
            // store current value of the Xml node
            XPathNodeIterator nodeIter = nav.Select(element);
            // MoveNext must come before Current is read; when the iterator is empty Current is not
            // a matched node, which is why the count is checked as well.
            nodeIter.MoveNext();
            if (nodeIter.Count > 0)
            {
                return nodeIter.Current;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the node is null or its text does not parse; with the default format
        /// 15 March 2024 becomes "20240315".
        /// </summary>
        public static string ToDateTimeString(this XmlNode node, string format = "yyyyMMdd")
        {
            var dateTime = ToDateTime(node);

            if (dateTime.HasValue)
            {
                return dateTime.Value.ToString(format);
            }

            return null;
        }

        /// <summary>
        /// Converts the node text into DateTime value with null value check
        /// </summary>
        /// <param name="node">The Xml node</param>
        /// <returns>Returns the nullable DateTime value</returns>
        public static System.DateTime? ToDateTime(this XmlNode node)
        {
            return node == null ? null : ToDateTime(node.InnerText);
        }

        /// <summary>
        /// Yields null both when the element is absent and when its value is not a parsable date.
        /// </summary>
        public static System.DateTime? GetDateTime(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToDateTime(node.Value);
        }

        /// <summary>
        /// Converts string into DateTime value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable DateTime value</returns>
        public static System.DateTime? ToDateTime(this string value)
        {
            // Parsing goes through DateTimeOffset so that text with a zone offset is accepted;
            // only the clock time is kept and the offset is dropped, so
            // "2024-03-15T10:00:00+05:00" gives 10:00 with no conversion.
            DateTimeOffset result;

            if (DateTimeOffset.TryParse(value, out result))
            {
                return result.DateTime;
            }

            return null;
        }

        /// <summary>
        /// Null for a missing element or for text outside the Int32 range, so "2147483648" gives
        /// null.
        /// </summary>
        public static int? GetInt32(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToInt32(node.Value);
        }

        /// <summary>
        /// Converts string into integer value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable integer value</returns>
        public static int? ToInt32(this string value)
        {
            int result;

            // TryParse uses the current culture and returns false on null, empty or overflowing
            // input, so none of these converters ever throws.
            if (int.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        public static long? GetInt64(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToInt64(node.Value);
        }

        /// <summary>
        /// Converts string into long value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable long value</returns>
        public static long? ToInt64(this string value)
        {
            long result;

            if (long.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        public static decimal? GetDecimal(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToDecimal(node.Value);
        }

        /// <summary>
        /// Converts string into decimal value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable decimal value</returns>
        public static decimal? ToDecimal(this string value)
        {
            decimal result;

            // Parsing follows the current culture, so "1,5" and "1.5" can be read differently from
            // one machine to another.
            if (decimal.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Only 0 to 255 parse; "256" or "-1" give null.
        /// </summary>
        public static byte? GetByte(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToByte(node.Value);
        }

        /// <summary>
        /// Converts string into byte value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable byte value</returns>
        public static byte? ToByte(this string value)
        {
            byte result;

            if (byte.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        public static bool? GetBoolean(this XPathNavigator nav, string element)
        {
            var node = GetCurrent(nav, element);
            return node == null ? null : ToBoolean(node.Value);
        }

        /// <summary>
        /// Converts string into bool value with null value check
        /// </summary>
        /// <param name="value">The string value</param>
        /// <returns>Returns the nullable bool value</returns>
        public static bool? ToBoolean(this string value)
        {
            bool result;

            // Only "true" or "false", in any case and with surrounding white space, are accepted;
            // "1" and "yes" give null.
            if (bool.TryParse(value, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns the raw text of the first match, or null; an element that exists but is empty
        /// gives an empty string, not null.
        /// </summary>
        public static string GetString(this XPathNavigator nav, string element)
        {
            var node = nav.GetCurrent(element);
            return node?.Value;
        }
    }
}
