/*
 * Serializable data contract that carries an error message and a status, with balance and past-due
 * amounts. The service reaches it through LeakAdjustmentResponse.Error.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    [Serializable]
    [DataContract]
    public class LeakAdjustmentError
    {
        [DataMember]
        public string ErrorMsg { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public decimal Balance { get; set; }

        [DataMember]
        public decimal PastDue { get; set; }
    }
}
