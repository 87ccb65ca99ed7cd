/*
 * Bundles CreditCardParameters with a collection of CreditCardPaymentEntry results and an error
 * message string. Nothing in the class initializes Entries.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    [Serializable]
    [DataContract]
    public class CreditCardProcessResult
    {
        [DataMember]
        public CreditCardParameters Parameters { get; set; }

        [DataMember]
        public ModelCollection<CreditCardPaymentEntry> Entries { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
