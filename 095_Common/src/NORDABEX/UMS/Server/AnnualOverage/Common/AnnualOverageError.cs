using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Server.AnnualOverage.Common
{
    /// <summary>
    /// IAnnualOverage lists this type as a ServiceKnownType so it can be serialized across the
    /// service. Keep its DataMember set in step with clients.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AnnualOverageError
    {
        /// <summary>
        /// Meter serial number
        /// </summary>
        [DataMember]
        public string SerialNo { get; set; }
        /// <summary>
        /// Error code of the meter
        /// </summary>
        [DataMember]
        public int ErrorCode { get; set; }
        /// <summary>
        /// Meter error message
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
