/*
 * Request data for processing one refund transaction: a source customer and location, a transfer
 * customer and location, a process type, a transaction date, a comment and the altering user.
 * Every property is virtual, so subclasses may override any of them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class ProcessRefundTranModel : ModelBase
    {
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        /// <summary>
        /// The transfer pair is separate from the CustomerID and LocationID pair above.
        /// </summary>
        [DataMember]
        public virtual int TransferCustomerID { get; set; }

        [DataMember]
        public virtual int TransferLocationID { get; set; }

        [DataMember]
        public virtual int ProcessTypeID { get; set; }

        [DataMember]
        public virtual DateTime TranDate { get; set; }

        [DataMember]
        public virtual String Comment { get; set; }

        [DataMember]
        public virtual int UserAltered { get; set; }


    }
}
