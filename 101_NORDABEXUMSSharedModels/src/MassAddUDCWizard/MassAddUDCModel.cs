/*
 * Data contract bundling lists of customers, locations, inventory items and UDCs for the mass-add
 * UDC wizard. The four properties are plain List<T> values, and the class never creates them, so
 * each starts null.
 */
using System;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.MassAddUDCWizard
{
    /// <summary>
    /// Corresponds to the MassAddUDCModel class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MassAddUDCModel : ModelBase
    {
        [DataMember]
        public List<Customer> Customers { get; set; }

        [DataMember]
        public List<Location> Locations { get; set; }

        [DataMember]
        public List<InventoryItem> InventoryItems { get; set; }

        [DataMember]
        public List<UDC> UDCs { get; set; }
    }
}
