/*
 * Describes one failure in a refund process by account number, location number and message.
 * RefundProcessResult collects these in its Exceptions list.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundProcessErrorModel
    {
        [DataMember]
        public String AccountNo { get; set; }
        [DataMember]
        public String LocationNo { get; set; }
        [DataMember]
        public String ErrorMessage { get; set; }

    }
}
