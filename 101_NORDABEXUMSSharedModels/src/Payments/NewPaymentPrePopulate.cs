/*
 * Serializable container that groups the payment distributions, the payment methods and a post
 * date range, so they travel together in one message.
 */
using NORDABEX.UMS.Shared.Models.Companies;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class NewPaymentPrePopulate
    {
        [DataMember]
        public ModelCollection<PaymentDistribution> PaymentDistributions { get; set; }
        [DataMember]
        public ModelCollection<PaymentMethod> PaymentMethods { get; set; }
        [DataMember]
        public PostDateRange PostDateRange { get; set; }
       
    }
}
