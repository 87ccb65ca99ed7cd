/*
 * Carries the contents of a hosted payment form as one serializable string.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class PaymentFormData
    {
        [DataMember]
        public string HostedPaymentFormContents { get; set; }
    }
}
