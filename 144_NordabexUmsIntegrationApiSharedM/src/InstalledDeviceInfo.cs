/*
 * Serializable contract that names an installed inventory item by ID, with an optional note,
 * optional hazard level and isolation condition IDs, and the register readings to go with it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InstalledDeviceInfo
    {
        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int? HazardLevelID { get; set; }

        [DataMember]
        public int? IsolationConditionID { get; set; }

        /// <summary>
        /// Nothing initializes this collection. If the sender omits the element, it is null after
        /// deserialization, so check for null before enumerating.
        /// </summary>
        [DataMember]
        public IEnumerable<RegisterReadInfo> InitialReadings { get; set; }
    }
}
