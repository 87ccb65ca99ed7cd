/*
 * Describes one payment line of a reversal: transaction ID, amount, its own and applied
 * transaction types, the service and the source customer. PayMasterID has no storage of its own
 * and reads and writes the base LongModelID, so it also serves as the model's ID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    [Serializable]
    [DataContract]
    public class ReversalPaymentDetail:ModelBase
    {

        [DataMember]
        public long PayMasterID
        {
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        [DataMember]
        public long TranID { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public TranType TranType { get; set; }

        [DataMember]
        public TranType ApplyTranType { get; set; }

        [DataMember]
        public Service Service { get; set; }

        [DataMember]
        public Customer CustomerSource { get; set; }

    }
}
