/*
 * Serializable description of an inventory model. It covers company, model numbers, item type and
 * manufacturer, then optional sections with meter, transmitter and backflow details. Each section
 * is keyed by a nullable model ID, so a model can leave any section empty. The type flags are
 * stored next to those IDs, and nothing in the class ties them together.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryModelInfo
    {
        [DataMember]
        public int InventoryModelID { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string ModelNo { get; set; }

        [DataMember]
        public string ModelDesc { get; set; }

        [DataMember]
        public string ManufacturerModelNo { get; set; }

        [DataMember]
        public int InventoryItemTypeID { get; set; }

        [DataMember]
        public string InventoryItemType { get; set; }

        /// <summary>
        /// These three booleans come from the item type. They are set independently, and neither
        /// the flags nor the nullable section IDs below are enforced to agree.
        /// </summary>
        [DataMember]
        public bool IsMetered { get; set; }

        [DataMember]
        public bool IsTransmitter { get; set; }

        [DataMember]
        public bool IsBackflow { get; set; }

        /// <summary>
        /// This is a non-nullable int, so a missing manufacturer deserializes as 0 while the
        /// Manufacturer text stays null.
        /// </summary>
        [DataMember]
        public int ManufacturerID { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        /// <summary>
        /// This is null when the model has no meter detail. The meter service category and meter
        /// code fields that follow are then normally null as well.
        /// </summary>
        [DataMember]
        public int? InventoryMeterModelID { get; set; }

        [DataMember]
        public int? MeterServiceCategoryID { get; set; }

        [DataMember]
        public string MeterServiceCategoryAbv { get; set; }

        [DataMember]
        public string MeterServiceCategory { get; set; }

        [DataMember]
        public string MeterCode { get; set; }

        /// <summary>
        /// This is null when the model has no transmitter detail. TransmitterType is a separate
        /// string and is not checked against it.
        /// </summary>
        [DataMember]
        public int? InventoryTransmitterModelID { get; set; }

        [DataMember]
        public string TransmitterType { get; set; }

        /// <summary>
        /// The backflow section holds category, assembly type, size and testing schedule. Each is
        /// given by a nullable ID plus text, so any part can be missing on its own.
        /// </summary>
        [DataMember]
        public int? InventoryBackflowModelID { get; set; }

        [DataMember]
        public int? BackflowServiceCategoryID { get; set; }

        [DataMember]
        public string BackflowServiceCategoryAbv { get; set; }

        [DataMember]
        public string BackflowServiceCategory { get; set; }

        [DataMember]
        public int? BackflowAssemblyTypeID { get; set; }

        [DataMember]
        public string BackflowAssemblyType { get; set; }

        [DataMember]
        public int? BackflowSizeID { get; set; }

        [DataMember]
        public string BackflowSizeCode { get; set; }

        [DataMember]
        public string BackflowSize { get; set; }

        [DataMember]
        public int? BackflowTestingScheduleID { get; set; }

        [DataMember]
        public string BackflowTestingSchedule { get; set; }

        /// <summary>
        /// This is a nullable byte limited to 0 to 255 months. Null means no value was given, which
        /// is different from 0.
        /// </summary>
        [DataMember]
        public byte? BackflowTestMonths { get; set; }
    }
}
