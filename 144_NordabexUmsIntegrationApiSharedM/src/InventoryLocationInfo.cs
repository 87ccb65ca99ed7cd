/*
 * Serializable record for where an inventory item sits. It holds the location and installation
 * IDs, optional coordinates and a note, and the item's serial numbers, install date and item type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryLocationInfo
    {
        [DataMember]
        public int InventoryLocationID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        /// <summary>
        /// Coordinates are nullable decimals, so a location without a position carries null rather
        /// than 0. A 0,0 pair would otherwise look like a real point.
        /// </summary>
        [DataMember]
        public decimal? Latitude { get; set; }

        [DataMember]
        public decimal? Longitude { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int InstallationID { get; set; }

        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string ManufacturerSerialNo { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so when the element is absent it deserializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateInstalled { get; set; }

        [DataMember]
        public int InventoryItemTypeID { get; set; }

        [DataMember]
        public string InventoryItemType { get; set; }
    }
}
