using System;
using System.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Orders strings the way people read them: runs of digits compare by their number, so "R2"
    /// comes before "R10"; the other text compares without regard to case. Null sorts first. As an
    /// IComparer, values that are not both strings compare by their own default order.
    /// </summary>
    public class NaturalStringComparer : IComparer<string>, IComparer
    {
        public int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;

                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    // The longer number (leading zeros aside) is the larger; equal lengths compare
                    // digit by digit.
                    int result = numberX.Length.CompareTo(numberY.Length);
                    if (result == 0) result = string.CompareOrdinal(numberX, numberY);
                    if (result != 0) return result;
                }
                else
                {
                    int result = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0) return result;
                    i++;
                    j++;
                }
            }

            // The string with text left over is the greater, so "R1" sorts before "R1A".
            return (x.Length - i).CompareTo(y.Length - j);
        }

        public int Compare(object x, object y)
        {
            if (x is string || y is string)
            {
                return Compare(x as string, y as string);
            }
            return Comparer.Default.Compare(x, y);
        }
    }
}
