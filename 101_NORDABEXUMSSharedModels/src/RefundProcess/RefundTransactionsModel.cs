/*
 * One refund result row per customer location. It holds the IDs, the account and location numbers,
 * the person's first and last name, an error code and message, and the transaction master IDs.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{    
    [Serializable, DataContract]
    public class RefundTransactionsModel : ModelBase
    {
               
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual String AccountNo { get; set; }

        [DataMember]
        public virtual String LocationNo { get; set; }

        [DataMember]
        public virtual String PersonFName { get; set; }

        [DataMember]
        public virtual String PersonLName { get; set; }

        [DataMember]
        public virtual int ErrorCode { get; set; }

        [DataMember]
        public virtual String ErrorMsg { get; set; }

        /// <summary>
        /// Held as a single string rather than a numeric ID or a list.
        /// </summary>
        [DataMember]
        public virtual string TranMasterIDs { get; set; }

    }
}
