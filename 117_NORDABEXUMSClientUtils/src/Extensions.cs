/*
 * Extension methods on StringBuilder and string: appending with a delimiter, replacing numbered ~n
 * markers with supplied values, and masking all but the trailing characters of a string. The
 * methods are independent and keep no state.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Common string extension methods.
    /// </summary>
    public static class Extensions
    {
        public static void AppendWithDelimiter(this StringBuilder sb, char delimiter, string textToAppend)
        {
            AppendWithDelimiter(sb, delimiter.ToString(), textToAppend);
        }

        /// <summary>
        /// The delimiter goes before the text only when the builder already holds something,
        /// including content appended by other code, so "a" then "b" with ',' gives "a,b"; an empty
        /// textToAppend still adds a delimiter.
        /// </summary>
        public static void AppendWithDelimiter(this StringBuilder sb, string delimiter, string textToAppend)
        {
            if (sb.Length > 0)
            {
                sb.Append(delimiter);
            }
            sb.Append(textToAppend);
        }

        public static string UMSFormat(this String s, params string[] replaceValues)
        {
            if (replaceValues == null)
            {
                return s;
            }
            if (!replaceValues.Any())
            {
                return s;
            }
            // Markers are 1-based, so "~1 of ~2" with {"3","5"} gives "3 of 5"; the first marker
            // whose number is out of range stops all later replacement.
            var regex = new Regex(@"~\d*");
            var matches = regex.Matches(s);
            if (matches.Count > 0)
            {
                var match = matches[0];
                int index;
                // A failed parse leaves index at 0, which becomes -1 below and stops replacement
                // like an out-of-range number.
                int.TryParse(match.Value.Replace("~", ""), out index);
                index = index - 1;
                if (index >= 0 && index < replaceValues.Length)
                {
                    var startIndex = match.Index;
                    var firstSubString = s.Substring(0, startIndex);
                    var endIndex = match.Index + match.Length;
                    var secondSubString = s.Substring(endIndex);
                    // Recursion replaces the first remaining marker each pass. Only the text after
                    // the marker is scanned again, so inserted values are not expanded.
                    return firstSubString + replaceValues[index] + secondSubString.UMSFormat(replaceValues);
                }
            }
            return s;
        }

        static public string ConcealText(this string originalString, int numCharsToShow = 4, char replacementCharacter = '•')
        {
            char[] chars = originalString.ToCharArray();
            // Masks every character except the last numCharsToShow, e.g. "123456789" gives
            // "•••••6789"; strings no longer than numCharsToShow come back unchanged.
            for (int i = 0; i < chars.Length - numCharsToShow; i++)
            {
                chars[i] = replacementCharacter;
            }
            return new string(chars);
        }

    }
}
