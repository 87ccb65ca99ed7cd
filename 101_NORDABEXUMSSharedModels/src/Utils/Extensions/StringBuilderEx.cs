using System;
using System.Text;

namespace NORDABEX.UMS.Shared.Models.Utils.Extensions
{
    /// <summary>
    /// StringBuilder helpers for building messages.
    /// </summary>
    public static class StringBuilderEx
    {
        /// <summary>
        /// Appends the message, separated from existing text by a space
        /// </summary>
        /// <param name="s"></param>
        /// <param name="Message"></param>
        public static void AppendInSpace(this StringBuilder s, String Message)
        {
            // A null builder throws; null or empty messages are ignored with no separator added.
            // Appending "b" to "a" gives "a b".
            if (s          == null) throw new ArgumentException("s");
            if (String.IsNullOrEmpty(Message)) return;
            if (s.Length > 0)
                s.Append(" ");
            s.Append(Message);
        }
    }
}
