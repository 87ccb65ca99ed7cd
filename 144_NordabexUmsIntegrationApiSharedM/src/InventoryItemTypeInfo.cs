/*
 * Serializable lookup entry for an inventory item type. It holds an ID, a code, a description and
 * the owning company, plus flags that describe how items of the type are treated.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryItemTypeInfo
    {
        [DataMember]
        public int InventoryItemTypeID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// These flags are independent booleans with no check that they exclude each other. All of
        /// them default to false when absent on input.
        /// </summary>
        [DataMember]
        public bool IsMetered { get; set; }

        [DataMember]
        public bool IsTransmitter { get; set; }

        [DataMember]
        public bool IsBackflow { get; set; }

        [DataMember]
        public bool IsCompositeItem { get; set; }

        [DataMember]
        public bool RequireReadingOnChangeOut { get; set; }
    }
}
