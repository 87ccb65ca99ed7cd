using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Controls;
using System.Globalization;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// String extension methods.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Enclosed the string in quotes " (return "" if the supplied string is null or empty).
        /// </summary>
        [DebuggerStepThrough]
        public static string Quotify(this string value)
        {
            // Null and empty both give two quote characters; quotes inside value are left as they
            // are.
            if (string.IsNullOrEmpty(value)) return "\"\"";
            return '"' + value + '"';
        }

        /// <summary>
        /// Remove starting and/or trailing quotes.
        /// </summary>
        [DebuggerStepThrough]
        public static string Unquotify(this string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // At most one quote is removed from each end, independently: "\"a\"" gives "a", and
            // "\"a" gives "a".
            bool LeadingQuote = value.StartsWith("\"");
            if (LeadingQuote) value = value.Substring(1);
            bool TrailingQuote = value.EndsWith("\"");
            if (TrailingQuote) value = value.Substring(0, value.Length - 1);
            return value;
        }

        /// <summary>
        /// Converts the given string into a URI. Will return null if Value is null or empty, and throw an exception if it is not a valid URI (has to start with file:/// if it's a file path).
        /// </summary>
        [DebuggerStepThrough]
        public static Uri ToUri(this string Value)
        {
            if (string.IsNullOrEmpty(Value)) return null;
            // The value is trimmed before parsing, so a whitespace-only string reaches new Uri as
            // empty and throws UriFormatException.
            return new Uri(Value.Trim());
        }
        /// <summary>
        /// Converts the given string into a Uri. Will return null if Value is null, empty, or not a valid URI (has to start with file:/// if it's a file path).
        /// </summary>
        [DebuggerStepThrough]
        public static Uri TryToUri(this string Value)
        {
            // Any parse failure is turned into null.
            try { return ToUri(Value); }
            catch { return null; }
        }
        /// <summary>
        /// Converts the given byte[] into a hexadecimal string. Will return a 'x2' formated string.
        /// </summary>
        [DebuggerStepThrough]
        public static string ToByteArrayString(this byte[] bytes)
        {
            return ToByteArrayString(bytes, "x2");
        }
        /// <summary>
        /// Converts the given byte[] into a string with the given format.
        /// </summary>
        [DebuggerStepThrough]
        public static string ToByteArrayString(this byte[] bytes, string Format)
        {
            StringBuilder Result = new StringBuilder();
            // Each byte is formatted separately: { 0x0A, 0xFF } with "x2" gives "0aff".
            foreach (byte b in bytes)
                Result.Append(b.ToString(Format));
            return Result.ToString();
        }

        /// <summary>
        /// Converts the given string to a GUID, or Guid.Empty if unable to do.
        /// </summary>
        [DebuggerStepThrough]
        public static Guid TryToGuid(this string Value)
        {
            // Any failure, including null or a malformed string, yields Guid.Empty.
            try { return new Guid(Value); } catch { return Guid.Empty; }
        }

		public static bool Contains(this string op1, string op2, StringComparison comparisonType)
		{
            // A null or empty op1 gives false whatever op2 is.
            if (string.IsNullOrEmpty(op1))
                return false;
            else
                return op1.IndexOf(op2, comparisonType) > -1;
		}

        /// <summary>
        /// Trim the specified string. Returns null if the specified string is null.
        /// </summary>
        public static string TrimEx(this string s)
        {
            if (s == null) return null;
            return s.Trim();
        }

        /// <summary>
        /// Trim the specified string. Returns null if the specified string is null.
        /// </summary>
        /// <param name="trimChars">The characters provided will be trimmed from the specified string value.</param>
        public static string TrimEx(this string s, params char[] trimChars)
        {
            if (s == null) return null;
            return s.Trim(trimChars);
        }

        /// <summary>
        /// Implements the specified character casing.
        /// </summary>
        public static string ToCharacterCasing(this string value, CharacterCasing characterCasing)
        {
            // Invariant culture keeps the result independent of the current thread culture, for
            // example Turkish casing of 'i'.
            return ToCharacterCasing(value, characterCasing, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Implements the specified character casing.
        /// </summary>
        public static string ToCharacterCasing(this string value, CharacterCasing characterCasing, CultureInfo culture)
        {
            if (value == null)
                return null;

            switch (characterCasing)
            {
                case CharacterCasing.Upper:
                    return value.ToUpper(culture);
                case CharacterCasing.Lower:
                    return value.ToLower(culture);
                // Covers CharacterCasing.Normal and any undefined value.
                default:
                    return value;
            }
        }

        /// <summary>
        /// Implements the specified character casing.
        /// </summary>
        public static string ToCharacterCasing(this string value, System.Windows.Forms.CharacterCasing characterCasing)
        {
            return ToCharacterCasing(value, characterCasing, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Implements the specified character casing.
        /// </summary>
        public static string ToCharacterCasing(this string value, System.Windows.Forms.CharacterCasing characterCasing, CultureInfo culture)
        {
            if (value == null)
                return null;

            // Maps the Windows Forms casing onto the WPF overload; Normal and any other value
            // return the text unchanged.
            switch (characterCasing)
            {
                case System.Windows.Forms.CharacterCasing.Upper:
                    return value.ToCharacterCasing(CharacterCasing.Upper, culture);
                case System.Windows.Forms.CharacterCasing.Lower:
                    return value.ToCharacterCasing(CharacterCasing.Lower, culture);
                default:
                    return value.ToCharacterCasing(CharacterCasing.Normal, culture);
            }
        }
    }
}
