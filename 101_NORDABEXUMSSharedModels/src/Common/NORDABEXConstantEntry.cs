using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// One named constant entry with a type, name, value, activity ID and sort order. It does not
    /// derive from ModelBase, so it has no ModelID key.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{CONST_TYPE} - {CONST_NAME} - {CONST_VAL} - {SORT_ORDER}")]
    public class NORDABEXConstantEntry
    {
        [DataMember]
        public string CONST_TYPE { get; set; }

        [DataMember]
        public string CONST_VAL { get; set; }

        /// <summary>
        /// SORT_ORDER is a byte, so it ranges from 0 to 255.
        /// </summary>
        [DataMember]
        public byte SORT_ORDER { get; set; }

        [DataMember]
        public string ACTIVITYID { get; set; }

        [DataMember]
        public string CONST_NAME { get; set; }
    }
}
