/*
 * Display row for a customer location involved in a refund balance transfer. It carries IDs,
 * account and location numbers, customer name, service address and utility status, all as virtual
 * auto-properties.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundTransferBalanceModel : ModelBase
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
        public virtual String CustomerName { get; set; }

        [DataMember]
        public virtual String ServiceAddress { get; set; }

        [DataMember]
        public virtual String UtilityStatus { get; set; }
    }
}
