/*
 * Serializable ModelBase-derived container holding three lookup collections (payment methods,
 * users and receipt options), so they are sent together in one message.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class PrePopulateEditBatch : ModelBase
    {
        
        [DataMember]
        public ModelCollection<PaymentMethod> PaymentMethods { get; set; }
        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public ModelCollection<ReceiptOptions> ReceiptOptions { get; set; }


    }
}
