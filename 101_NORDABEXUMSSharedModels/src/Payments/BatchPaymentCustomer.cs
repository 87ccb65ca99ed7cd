using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Represents a Customer in a Batch Payment
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class BatchPaymentCustomer : Customer
    {
        /// <summary>
        /// Links this customer to its batch payment; it has no DataMember attribute.
        /// </summary>
        public long PayMasterID { get; set; }
    }
}
