using System;
using System.Diagnostics;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    /// <summary>
    /// ACH Type object
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [DebuggerDisplay ("{ACHTypeName}")]
    public class ACHType
    {
        /// <summary>
        /// Type of ACHTypeType
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public ACHTypeType ACHTypeType { get; set; }

        /// <summary>
        /// Type of ACH Type Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ACHTypeName { get; set; }

        /// <summary>
        /// Type of ACH Application Name
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ACHApplicationName { get; set; }
    }
}
