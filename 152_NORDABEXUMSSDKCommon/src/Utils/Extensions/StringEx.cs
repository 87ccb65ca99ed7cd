using System;
using System.Text.RegularExpressions;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class StringEx
    {
        /// <summary>
        /// Specifies a regex match evaluator for merge fields.
        /// </summary>
        public static readonly Regex MergeFieldRegex = new Regex(@"\[\[[^\]]*\]\]", RegexOptions.Compiled);

        private static string _emailTemplatePrefix = "<FlowDocument";
        private static string _htmlPrefix = "<HTML";

        /// <summary>
        /// Removes all leading zeros in customer number which are not value-relevant in this context (e.g. if a user enters 16byte, but the customer's CusNo is 00000000000000016byte).
        /// </summary>
        public static string RemoveLeadingZeros(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return s;
            }

            // "000123" gives "123", and an all-zero "000" gives an empty string; whitespace-only
            // input is returned unchanged above.
            return s.TrimStart('0');
        }

        /// <summary>
        /// Given the provided string, ensures a trailing "\\". Usefused in UNC paths, for instance.
        /// </summary>
        public static string EnsureTrailingBackSlash(this string s)
        {
            if (s == null)
            {
                throw new ArgumentNullException(nameof(s));
            }

            if (s.EndsWith("\\")) return s;

            return s + "\\";
        }

        /// <summary>
        /// Returns whether the specified string contains [[MergeFields]].
        /// </summary>
        public static bool HasMergeFields(this string s)
        {
            return !string.IsNullOrEmpty(s) && MergeFieldRegex.IsMatch(s);
        }

        /// <summary>
        /// Truncat the given string.
        /// </summary>
        public static string Truncate(this string s, int startIndex, int length)
        {
            // Strings no longer than length are returned unchanged regardless of startIndex; null
            // stays null. "abcdef" with 0 and 3 gives "abc".
            if ((s?.Length ?? 0) <= length) return s;
            return s?.Substring(startIndex, length);
        }
        
        /// <summary>
        /// Returns whether the specified string contains the given [[MergeField]].
        /// </summary>
        /// <param name="searchTarget">Should not contain [[]]</param>
        public static bool ContainsMergeField(this string s, string searchTarget)
        {
            return !string.IsNullOrEmpty(s) && s.Contains($"[[{searchTarget}]]");
        }


        /// <summary>
        /// Replaces all the values within [[ ]] withe the given value.
        /// </summary>
        /// <param name="replacement">The replacement value. If null will be defaulted to string.Empty.</param>
        public static string ReplaceMergeFields(this string s, string replacement)
        {
            if (string.IsNullOrEmpty(s)) return s;
            // Every merge field receives the same replacement; a null replacement removes the
            // fields.
            return s.HasMergeFields() ? MergeFieldRegex.Replace(s, replacement ?? string.Empty) : s;
        }

        /// <summary>
        /// Returns true if the given string is a valid base64 string.
        /// </summary>
        public static bool IsBase64String(this string s)
        {
			try
			{
                // A null input throws here and is reported as false.
                Convert.FromBase64String(s);
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Guess the mime-type of the given base64 string.
        /// <para>e.g. png has the header 89504e47, base64 encoded it becomes iVBORw0KGgo, iVBOR refers to just the image/png part of the mimetype</para>
        /// <para>same with jpeg, base64 encoded it becomes /9j/4AAQSkZJRgABAQAA, /9J/4 refers to image/jpeg</para>
        /// </summary>
        public static string GetMimeTypeFromBase64String(this string s)
        {
            // The whole string is decoded first; at least five characters are needed for the
            // prefix test.
            if (string.IsNullOrWhiteSpace(s) || !IsBase64String(s) || s.Length < 5) return string.Empty;
            // The prefix is upper-cased before comparison, so the case labels must stay
            // upper-case.
            switch (s.Substring(0, 5).ToUpper())
            {
                case "IVBOR":
                    return "image/png";
                case "/9J/4":
                    return "image/jpeg";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Truncate the given string with ellipses.
        /// </summary>
        public static string TruncateWithEllipses(this string s, int startIndex, int length)
        {
            if ((s?.Length ?? 0) <= length) return Truncate(s, startIndex, length);
            // Three characters are reserved for "...", so the result is exactly length long:
            // "abcdefgh" with 0 and 6 gives "abc...".
            return Truncate(s, startIndex, length - 3) + "...";
        }

        /// <summary>
        /// Determines whether the specified string represents an email template.
        /// </summary>
        public static bool IsEmailTemplate(this string template)
        {
            // Case-insensitive prefix test with no allowance for leading whitespace; null gives
            // false.
            return template?.StartsWith(_emailTemplatePrefix, StringComparison.InvariantCultureIgnoreCase) ?? false;
        }

        /// <summary>
        /// Determines whether the specified string represents html code.
        /// </summary>
        public static bool IsHtml(this string html)
        {
            return html?.StartsWith(_htmlPrefix, StringComparison.InvariantCultureIgnoreCase) ?? false;
        }
    }
}
