/*
 * Holds the inputs passed to CalculateOverage as a data contract, so each property marked
 * DataMember travels with the service call.
 */
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Server.AnnualOverage.Common
{
    /// <summary>
    /// Because of DataContract, members without DataMember are left out of WCF serialization.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AnnualOverageParameters
    {
        [DataMember]
        public string Limits { get; set; }
        [DataMember]
        public DateTime FromDate { get; set; }
        [DataMember]
        public DateTime ToDate { get; set; }
        [DataMember]
        public DateTime OverageDate { get; set; }
        [DataMember]
        public decimal AnnualAllowance { get; set; }
        [DataMember]
        public int UserAltered { get; set; }
    }
}
