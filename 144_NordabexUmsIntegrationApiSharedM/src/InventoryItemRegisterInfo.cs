/*
 * Serializable record for one register on an inventory item. It links the item to a meter-model
 * register and carries that register's adjustment number and read type by ID, code and
 * description.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryItemRegisterInfo
    {
        [DataMember]
        public int InventoryItemMeterRegisterID { get; set; }

        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public int InventoryMeterModelRegisterID { get; set; }

        /// <summary>
        /// This is non-nullable, so a missing element deserializes as 0. It also cannot take a null
        /// copied from InstallationInfo.AdjustmentNo.
        /// </summary>
        [DataMember]
        public decimal AdjustmentNo { get; set; }

        [DataMember]
        public int ReadTypeID { get; set; }

        [DataMember]
        public string ReadTypeCode { get; set; }

        [DataMember]
        public string ReadTypeDescription { get; set; }

        [DataMember]
        public string InventoryLocationNote { get; set; }
    }
}
