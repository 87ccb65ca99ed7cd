/*
 * Serializable per-service balance line for a customer location. It carries the balance, the
 * amount applied against it, current and past-due figures, the service address and location
 * number, and active and deposit flags.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class ServiceBalanceEntry : ModelBase
    {

        /// <summary>
        /// Only ServiceName is preset, to empty rather than null, for instances built in code.
        /// </summary>
        public ServiceBalanceEntry()
        {
            this.ServiceName = string.Empty;
            
        }
        [DataMember]
        public int ServiceLocationID { get; set; }
        [DataMember]
        public int ServiceID { get; set; }
        [DataMember]
        public string ServiceName { get; set; }
        /// <summary>
        /// All money fields are decimal so amounts keep exact cents.
        /// </summary>
        [DataMember]
        public decimal Balance { get; set; }
        [DataMember]
        public decimal AppliedAmount { get; set; }
        [DataMember]
        public decimal CurrentDue { get; set; }
        [DataMember]
        public int LocationID { get; set; }
        [DataMember]
        public string LocationNo { get; set; }
        [DataMember]
        public string ServiceAddress { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public bool IsDeposit { get; set; }
        [DataMember]
        public int CustomerID { get; set; }
        /// <summary>
        /// ServiceBalance and ServicePastDue are fields separate from Balance and CurrentDue;
        /// nothing here derives one from another.
        /// </summary>
        [DataMember]
        public decimal ServiceBalance { get; set; }

        [DataMember]
        public decimal ServicePastDue { get; set; }
    }
}
