/*
 * Dictionary extension helpers: one copies a string-to-int map into a new dictionary with
 * upper-cased keys, and the other looks up a reference-type value and returns null when the key is
 * absent.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class CUSIIDictionary
    {
        public static IDictionary<string, int> UpperCaseKeys(this IDictionary<string, int> me)
        {
            IDictionary<string, int> dict = new Dictionary<string, int>();
            foreach (string key in me.Keys)
            {
                var val = me[key];
                // Add throws if two source keys upper-case to the same text, as "ab" and "AB"
                // would.
                dict.Add(key.ToUpper(), val);
            }
            return dict;
        }
        
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> o, TKey Key) where TValue : class
        {
            TValue ret;
            return o.TryGetValue(Key, out ret) ? ret : null;
        }
    }
}
