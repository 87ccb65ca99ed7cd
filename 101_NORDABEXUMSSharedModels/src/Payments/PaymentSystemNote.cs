/*
 * Serializable system message record that pairs a numeric message ID and value with its text and
 * free-form remarks, and inherits its identity members from ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class PaymentSystemNote : ModelBase
    {


        [DataMember]
        public int MessageID { get; set; }
        [DataMember]
        public string MessageText { get; set; }
        [DataMember]
        public int MessageValue { get; set; }
        [DataMember]
        public string Remarks { get; set; }


    }


}
