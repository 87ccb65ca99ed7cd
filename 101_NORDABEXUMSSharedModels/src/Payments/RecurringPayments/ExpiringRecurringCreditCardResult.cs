/*
 * Serializable result wrapper that returns a collection of expiring cards, with HasError and
 * ErrorMessage reporting a failure alongside it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    [DataContract]
    [Serializable]
    public class ExpiringRecurringCreditCardResult
    {
        [DataMember]
        public bool HasError { get; set; }
        [DataMember]
        public ModelCollection<ExpiringRecurringCreditCard> ExpiringCards { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
