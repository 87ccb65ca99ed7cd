/*
 * Serializable description of a single inventory item. It holds identity and serial numbers,
 * received date and on/off state, register count, and current status. It also has transmitter and
 * test-month fields and a location note. One computed convenience property is kept out of the
 * serialized form.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryItemInfo
    {
        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public int InventoryModelID { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string ManufacturerSerialNo { get; set; }

        [DataMember]
        public DateTime DateReceived { get; set; }

        [DataMember]
        public bool IsItemOn { get; set; }

        [DataMember]
        public int RegisterCount { get; set; }

        /// <summary>
        /// This is derived from RegisterCount and ignored by both serializers, so it never travels.
        /// The receiver recomputes it from RegisterCount: 2 gives true, while 0 or a negative count
        /// gives false.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public bool HasRegisters => RegisterCount > 0;

        /// <summary>
        /// The status ID, StatusDate and status text are nullable or reference types. An item with
        /// no recorded status simply carries nulls here.
        /// </summary>
        [DataMember]
        public int? CurrentItemStatusID { get; set; }

        [DataMember]
        public DateTime? StatusDate { get; set; }

        [DataMember]
        public string CurrentItemStatus { get; set; }

        // For transmitters
        [DataMember]
        public string Transponder { get; set; }

        /// <summary>
        /// Frequency is a nullable decimal, and TestMonths is a nullable byte limited to 0 to 255.
        /// </summary>
        [DataMember]
        public decimal? Frequency { get; set; }
        
        /// <summary>
        /// This is a three-state flag, where null means not given. It is separate from TestMonths,
        /// which may carry a value either way.
        /// </summary>
        [DataMember]
        public bool? IsOverrideTestMonths { get; set; }

        [DataMember]
        public byte? TestMonths { get; set; }

        [DataMember]
        public string InventoryLocationNote { get; set; }
    }
}
