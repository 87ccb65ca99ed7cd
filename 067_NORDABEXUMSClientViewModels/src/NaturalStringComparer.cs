using System;
using System.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Compares text in natural order: runs of digits compare by their value, so "R2" sorts before
    /// "R10"; the rest compares without regard to case. Null sorts as empty text, and other objects
    /// compare by their text.
    /// </summary>
    public class NaturalStringComparer : IComparer<string>, IComparer
    {
        public int Compare(object x, object y)
        {
            return Compare(x != null ? x.ToString() : null, y != null ? y.ToString() : null);
        }

        public int Compare(string x, string y)
        {
            x = x ?? string.Empty;
            y = y ?? string.Empty;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;

                    // Leading zeros add no value; the longer run of the rest is the greater number.
                    string a = x.Substring(si, i - si).TrimStart('0');
                    string b = y.Substring(sj, j - sj).TrimStart('0');
                    int result = a.Length.CompareTo(b.Length);
                    if (result == 0)
                        result = string.CompareOrdinal(a, b);
                    if (result != 0)
                        return result;
                }
                else
                {
                    int result = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0)
                        return result;
                    i++;
                    j++;
                }
            }

            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
