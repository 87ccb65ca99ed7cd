/*
 * Serializable request for processing a collection of credit card payment entries. It carries the
 * batch ID, limit options as an XML string, the altering user as both an integer and a string
 * identifier, and whether to send an email notification.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    [DataContract]
    [Serializable]
    public class CreditCardParameters
    {
        [DataMember]
        public string LimitOptionsXML { get; set; }
        [DataMember]
        public int BatchID { get; set; }
        [DataMember]
        public int UserAltered { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public bool SendEmailNotification { get; set; }

        [DataMember]
        public ModelCollection<CreditCardPaymentEntry> PaymentInfo { get; set; }
    }

}
