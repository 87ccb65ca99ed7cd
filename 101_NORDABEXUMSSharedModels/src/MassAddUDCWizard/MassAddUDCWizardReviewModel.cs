/*
 * Data contract for one review row in the mass-add UDC wizard. Each of its three nullable IDs sits
 * beside display text: account number and customer name, location number and service address, or
 * serial number and item type. A row can therefore carry text while its IDs are null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.MassAddUDCWizard
{
    /// <summary>
    /// Corresponds to the MassAddUDCWizardReviewModel class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MassAddUDCWizardReviewModel : ModelBase
    {
        [DataMember]
        public virtual Nullable<int> CustomerID { get; set; }

        [DataMember]
        public virtual string AccountNo { get; set; }

        [DataMember]
        public virtual string CustomerName { get; set; }

        [DataMember]
        public virtual Nullable<int> LocationID { get; set; }

        [DataMember]
        public virtual string LocationNo { get; set; }

        [DataMember]
        public virtual string ServiceAddress { get; set; }

        [DataMember]
        public virtual Nullable<int> InventoryItemID { get; set; }

        [DataMember]
        public virtual string SerialNo { get; set; }

        [DataMember]
        public virtual string InventoryItemType { get; set; }
    }
}
