using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for reviewing a mass UDC add: inventory item types as a single string, and
    /// flags for customer and location inclusion.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MassAddUDCWizardReviewLimitOption : LimitOption
    {
        /// <summary>
        /// Item types are carried as one string, not as a collection.
        /// </summary>
        [DataMember]
        public string InventoryItemTypes { get; set; }

        [DataMember]
        public bool IsCustomerIncluded { get; set; }

        [DataMember]
        public bool IsLocationIncluded { get; set; }

        [DataMember]
        public bool IsOptionalCustomer { get; set; }
    }
}
