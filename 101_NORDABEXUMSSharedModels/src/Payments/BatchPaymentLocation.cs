using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Represents a Location in a Batch Payment
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class BatchPaymentLocation : Location
    {
        /// <summary>
        /// Links this location to its batch payment; it has no DataMember attribute.
        /// </summary>
        public long PayMasterID { get; set; }
    }
}
