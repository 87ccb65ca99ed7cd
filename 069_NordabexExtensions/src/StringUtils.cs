/*
 * String helpers for joining lists, title-casing, parsing one fixed date format, size display,
 * substring extraction and URL or path slash handling. RestApiHttpClient relies on
 * EnsureTrailingSlash for its base URI and RemoveLeadingSlash for resources. Together they make
 * relative URIs append to the base path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nordabex.Extensions
{
    public static class StringUtils
    {
        public static string JoinIgnoreEmpty(string separator, params string[] values)
        {
            if (values == null)
                return string.Empty;
            // Blank or whitespace-only entries are dropped and the rest are trimmed, so separator
            // ", " over " a ", "", "b" gives "a, b".
            return string.Join(separator, values.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
        }

        public static string JoinIgnoreEmptyWithConjuction(string separator, string conjunction, params string[] values)
        {
            // values must not be null here, unlike in JoinIgnoreEmpty.
            var filteredValues = values.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim());
            if (filteredValues.Count() > 2)
            {
                // With separator "," and conjunction "and", the values a, b, c give "a,b, and c".
                // The leading items are joined by the bare separator, and the last is attached
                // with separator, space, conjunction, space.
                return string.Join(separator + " " + conjunction + " ", string.Join(separator, filteredValues.Take(filteredValues.Count() - 1).ToArray()), filteredValues.Last());
            }
            else
            {
                // Two values give "a and b", one gives "a", and none give an empty string.
                return string.Join(" " + conjunction + " ", filteredValues);
            }
        }

        /// <summary>
        /// chuyển string từ dạng ABC_abc thành Abc_Abc
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ToTitleCase(this string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // The text is lowercased first because TextInfo.ToTitleCase leaves fully uppercase
                // words unchanged. Null or empty input gives an empty string.
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
            }

            return string.Empty;
        }

        /// <summary>
        /// chuyển chuỗi ngày theo dạng ISO 8601 "yyyy-MM-ddTHH:mmzzz";
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime? ToDateTime(this string date)
        {
            try
            {
                // The format requires a T separator and an offset such as +07:00. Seconds or any
                // other layout make ParseExact throw, which returns null, as null or empty input
                // does.
                if (!string.IsNullOrEmpty(date))
                    return DateTime.ParseExact(date, "yyyy-MM-ddTHH:mmzzz", null);
                else
                    return null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static string ToSizeString(this int size)
        {
            var sizeUnit = SizeUnits.B;
            // The thresholds pick the largest unit the size reaches; negative sizes stay in bytes.
            // The size is then divided by 1024 raised to the unit's integer value and shown with
            // one decimal place.
            if (size >= 1024 * 1024)
            {
                sizeUnit  = SizeUnits.MB;
            }
            else if (size >= 1024)
            {
                sizeUnit = SizeUnits.KB;
            }
            else
            {
                sizeUnit = SizeUnits.B;
            }

            return (size / Math.Pow(1024, (int)sizeUnit)).ToString("0.0") + string.Format(" {0}", sizeUnit);
        }

        public static string Between(this string source, string left, string right)
        {
            var result = string.Empty;
            try
            {
                // The greedy group runs from the first left marker to the last right marker, so
                // "a[x]b[y]" between "[" and "]" gives "x]b[y". No match, or an exception such as
                // one from null input, gives an empty string.
                result = Regex.Match(source, $"{Regex.Escape(left)}(.*){Regex.Escape(right)}").Groups[1].Value;
            }
            catch (Exception)
            {
            }

            return result;
        }
        
        public static string RemoveLeadingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException(nameof(p));

            // Trims every leading directory separator of the platform. That set always includes
            // '/', and also '\' on Windows.
            return p.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static string RemoveTrailingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException(nameof(p));

            return p.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static string EnsureTrailingSlash(this string p)
        {
            if (p == null)
                throw new ArgumentNullException(nameof(p));

            // Only '/' counts here, so a string ending in '\' still gets '/' appended.
            if (p.EndsWith("/"))
                return p;

            return p + "/";
        }

        public static string RemoveLeadingAndTrailingSlash(this string p)
        {
            return RemoveTrailingSlash(RemoveLeadingSlash(p));
        }

        public static string CombineUrl(this string baseUrl, string relativeUrl)
        {
            // For example, base "api" and relative "/users" give "api/users".
            return $"{EnsureTrailingSlash(baseUrl)}{RemoveLeadingSlash(relativeUrl)}";
        }

        public static string[] SplitUrl(this string url)
        {
            Uri uri;
            if(Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                // GetLeftPart(Authority) keeps the scheme, host and any non-default port, and
                // PathAndQuery keeps the rest without a fragment. Relative or invalid input
                // returns null.
                return new string[] { uri.GetLeftPart(UriPartial.Authority), uri.PathAndQuery };
            }

            return null;
        }

        /// <summary>
        ///  "+" qua "-" , "/" qua "_" , "=" phẩy bỏ
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static string MakeUrlFriendly(this string p)
        {
            // Null input returns null, and only '=' characters at the end are removed.
            return p?.TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
