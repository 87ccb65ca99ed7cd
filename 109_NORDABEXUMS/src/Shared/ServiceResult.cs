using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared
{
    /// <summary>
    /// ServiceResult
    /// </summary>
    [Serializable]
    [DataContract]
    public struct ServiceResult
    {
        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public int Code { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [DataMember]
        public Status Status { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
