/*
 * Maps each distinct value of enum type T to the text GetDescription returns for it, built once
 * per T and shared through Entries.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public static class DescriptiveEnum<T>
        where T : struct, System.Enum
    {
        public static IDictionary<T, string> Entries { get { return entries; } }

        private static IDictionary<T, string> GenerateEntryDictionary()
        {
            // Distinct avoids a duplicate-key exception when two enum names share one value.
            return ((IEnumerable<T>)Enum.GetValues(typeof(T))).Distinct().ToDictionary(v => v, v => v.GetDescription());
        }

        private static readonly IDictionary<T, string> entries = GenerateEntryDictionary();
    }
}
