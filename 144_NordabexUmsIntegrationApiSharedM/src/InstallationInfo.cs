/*
 * Serializable record that carries an installation together with its inventory item, model,
 * manufacturer, register settings, service, location and latest reading as one flat set of IDs,
 * codes and descriptions. The class does nothing beyond holding values. Its attributes control how
 * the record is written and read by DataContractSerializer and XmlSerializer. Many values come as
 * an ID plus a code or text, so a receiver can show the record without looking anything up.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    /// <summary>
    /// Serializable lets runtime formatters handle the type. DataContract makes serialization
    /// opt-in, so only DataMember properties are written. With no Order set, DataContractSerializer
    /// writes them in alphabetical order. XmlType gives XmlSerializer the same namespace, so both
    /// formats use one contract.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InstallationInfo
    {
        [DataMember]
        public int InstallationID { get; set; }

        [DataMember]
        public DateTime DateInstalled { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public int InventoryModelID { get; set; }

        [DataMember]
        public string ModelNo { get; set; }

        [DataMember]
        public string ModelDesc { get; set; }

        /// <summary>
        /// Dials and Decimals are nullable bytes that hold 0 to 255. Null means not supplied, which
        /// a receiver can tell apart from an actual 0.
        /// </summary>
        [DataMember]
        public byte? Dials { get; set; }

        [DataMember]
        public byte? Decimals { get; set; }

        /// <summary>
        /// The multiplier is a decimal, so a value such as 0.1 is held exactly, with no binary
        /// rounding. Null means none was given.
        /// </summary>
        [DataMember]
        public decimal? Multiplier { get; set; }

        [DataMember]
        public string MeterCode { get; set; }

        [DataMember]
        public int ManufacturerID { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public int? MeterSizeID { get; set; }

        [DataMember]
        public string MeterSizeCode { get; set; }

        [DataMember]
        public string MeterSize { get; set; }

        [DataMember]
        public int? MeasureUnitID { get; set; }

        [DataMember]
        public string MeasureUnitCode { get; set; }

        [DataMember]
        public string MeasureUnit { get; set; }

        [DataMember]
        public int? AdjustmentTypeID { get; set; }

        [DataMember]
        public string AdjustmentType { get; set; }

        /// <summary>
        /// This is a three-state flag: true, false, or null when unknown. Use HasValue or
        /// GetValueOrDefault, not a direct cast.
        /// </summary>
        [DataMember]
        public bool? IsResetMeter { get; set; }

        [DataMember]
        public int InventoryItemTypeID { get; set; }

        [DataMember]
        public string InventoryItemType { get; set; }

        /// <summary>
        /// IsMetered, IsTransmitter, IsBackflow and IsCompositeItem are independent booleans.
        /// Nothing here stops more than one from being true at once.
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

        [DataMember]
        public int? ReadTypeID { get; set; }

        [DataMember]
        public string ReadTypeCode { get; set; }

        [DataMember]
        public string ReadType { get; set; }

        [DataMember]
        public bool IsItemOn { get; set; }
        
        [DataMember]
        public DateTime DateReceived { get; set; }
        
        /// <summary>
        /// This nullable AdjustmentNo differs from the non-nullable AdjustmentNo on
        /// InventoryItemRegisterInfo. Copying a value from this record into that type needs an
        /// explicit default for null.
        /// </summary>
        [DataMember]
        public decimal? AdjustmentNo { get; set; }
        
        [DataMember]
        public string ManufacturerSerialNo { get; set; }

        [DataMember]
        public int? ReadMeasurementTypeID { get; set; }

        [DataMember]
        public string ReadMeasurementTypeCode { get; set; }

        [DataMember]
        public string ReadMeasurementTypeDesc { get; set; }

        [DataMember]
        public int? ServiceID { get; set; }

        [DataMember]
        public string ServiceAbv { get; set; }

        [DataMember]
        public string ServiceName { get; set; }

        [DataMember]
        public int InventoryLocationID { get; set; }

        [DataMember]
        public bool IsPrimary { get; set; }

        [DataMember]
        public int? ReadSequence { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int? RegisterUtilizationID { get; set; }

        [DataMember]
        public int? ServiceLocationID { get; set; }

        /// <summary>
        /// This is the only 64-bit ID in the record. Code that copies it must not narrow it to int,
        /// or values above int.MaxValue overflow.
        /// </summary>
        [DataMember]
        public long? RegisterReadID { get; set; }

        /// <summary>
        /// ReadDate and Reading are separately nullable. A record can carry no reading at all, so
        /// check each value before use.
        /// </summary>
        [DataMember]
        public DateTime? ReadDate { get; set; }

        [DataMember]
        public decimal? Reading { get; set; }

        [DataMember]
        public string Note {get;set;}

        /// <summary>
        /// DeviceNote is a separate member from Note. Both are serialized independently and either
        /// may be null.
        /// </summary>
        [DataMember]
        public string DeviceNote { get; set; }
    }
}
