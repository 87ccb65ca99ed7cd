using System.Text;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// StringBuilder extension methods.
    /// </summary>
    public static class StringBuilders
    {
        /// <summary>
        /// Appends the value on a line of its own: a line break goes first when the builder already
        /// holds text, so the first message starts without one.
        /// </summary>
        public static StringBuilder AppendInNewLine(this StringBuilder builder, string value)
        {
            if (builder.Length > 0)
            {
                builder.AppendLine();
            }

            return builder.Append(value);
        }

        /// <summary>
        /// Appends the value, separated from existing text by a comma and a space: appending "b" to
        /// "a" gives "a, b". Null or empty values are left out.
        /// </summary>
        public static StringBuilder AppendInComma(this StringBuilder builder, string value)
        {
            if (string.IsNullOrEmpty(value))
                return builder;

            if (builder.Length > 0)
                builder.Append(", ");

            return builder.Append(value);
        }

        /// <summary>
        /// Appends the value and then a tab, so values appended one after another come out as
        /// tab-separated columns.
        /// </summary>
        public static StringBuilder AppendTab(this StringBuilder builder, string value)
        {
            return builder.Append(value).Append('\t');
        }

        /// <summary>
        /// True when the builder holds no text.
        /// </summary>
        public static bool IsEmpty(this StringBuilder builder)
        {
            return builder.Length == 0;
        }

        /// <summary>
        /// Ends the current line, so the next value starts on a line of its own.
        /// </summary>
        public static StringBuilder NewLine(this StringBuilder builder)
        {
            return builder.AppendLine();
        }

        /// <summary>
        /// Appends one tab per indent level (one level by default).
        /// </summary>
        public static StringBuilder Indent(this StringBuilder builder, int level = 1)
        {
            return builder.Append('\t', level);
        }
    }
}
