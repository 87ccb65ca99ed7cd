/*
 * Carries one filter choice: a CodeFilterType in MainID, plus an integer ID and its string Value,
 * all serialized.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class CodeFilterEntry
    {
        [DataMember]
        public CodeFilterType MainID { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
