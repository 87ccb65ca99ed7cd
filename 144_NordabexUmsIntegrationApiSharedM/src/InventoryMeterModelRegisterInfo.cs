/*
 * Serializable definition of one register on a meter model. It covers the register number,
 * measurement type, unit, meter size and dial settings, and the adjustment type with its reset
 * flag. Every numeric field here is non-nullable, unlike the matching optional fields in
 * InstallationInfo.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class InventoryMeterModelRegisterInfo
    {
        [DataMember]
        public int InventoryMeterModelRegisterID { get; set; }

        [DataMember]
        public int InventoryMeterModelID { get; set; }

        /// <summary>
        /// The register number is a byte, so it ranges from 0 to 255.
        /// </summary>
        [DataMember]
        public byte RegisterNo { get; set; }

        [DataMember]
        public int ReadMeasurementTypeID { get; set; }

        [DataMember]
        public string ReadMeasurementTypeCode { get; set; }

        [DataMember]
        public string ReadMeasurementTypeDesc { get; set; }

        [DataMember]
        public int MeasureUnitID { get; set; }

        [DataMember]
        public string MeasureUnitCode { get; set; }

        [DataMember]
        public string MeasureUnit { get; set; }

        [DataMember]
        public int MeterSizeID { get; set; }

        [DataMember]
        public string MeterSizeCode { get; set; }

        [DataMember]
        public string MeterSize { get; set; }

        /// <summary>
        /// Dials and Decimals are plain bytes here, so a missing element becomes 0. The nullable
        /// Dials and Decimals in InstallationInfo can instead report that no value exists.
        /// </summary>
        [DataMember]
        public byte Dials { get; set; }

        [DataMember]
        public byte Decimals { get; set; }

        /// <summary>
        /// The multiplier is non-nullable, so an absent element gives 0, not 1. Anything that
        /// multiplies by it must take that into account.
        /// </summary>
        [DataMember]
        public decimal Multiplier { get; set; }

        [DataMember]
        public int AdjustmentTypeID { get; set; }

        [DataMember]
        public string AdjustmentType { get; set; }

        /// <summary>
        /// This is a plain bool, unlike the nullable IsResetMeter on InstallationInfo. A missing
        /// value here reads as false.
        /// </summary>
        [DataMember]
        public bool IsResetMeter { get; set; }
    }
}
