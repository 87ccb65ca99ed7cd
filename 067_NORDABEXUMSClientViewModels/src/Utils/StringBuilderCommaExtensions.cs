using System;
using System.Text;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Comma-separated lists built in a StringBuilder.
    /// </summary>
    public static class StringBuilderCommaExtensions
    {
        /// <summary>
        /// Appends the value, separated from existing text by a comma and a space: appending "b" to
        /// "a" gives "a, b". Null or empty values are left out.
        /// </summary>
        public static StringBuilder AppendInComma(this StringBuilder builder, string value)
        {
            if (String.IsNullOrEmpty(value))
                return builder;

            if (builder.Length > 0)
                builder.Append(", ");

            return builder.Append(value);
        }
    }
}
