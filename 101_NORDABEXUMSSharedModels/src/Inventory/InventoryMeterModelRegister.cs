using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class InventoryMeterModelRegister : ModelBase
    {
        /// <summary>
        /// Defaults: whole-number reads, one dial, multiplier of 1, and adjustment type ID 1
        /// ("None"), which makes AdjustmentNoIsApplicable false.
        /// </summary>
        public InventoryMeterModelRegister()
        {
            Decimals = 0;
            Dials = 1;
            // The literal is long but is stored into a decimal property; the value is 1 either
            // way.
            Multiplier = 1L;
            AdjustmentType = new AdjustmentType { AdjustmentTypeID = 1, AdjustmentTypeDesc = "None" };
        }

        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int InventoryMeterModelRegisterID
        {
            // Alias of ModelID.
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual InventoryMeterModel InventoryMeterModel { get; set; }

        /// <summary>
        /// Meters contain one or more registers, this identifies the register e.g. 1-5
        /// </summary>
        [DataMember]
        public virtual byte RegisterNo { get; set; }

        [DataMember]
        public virtual ReadMeasurementType ReadMeasurementType { get; set; }

        [DataMember]
        public virtual MeasureUnit MeasureUnit { get; set; }

        [DataMember]
        public virtual MeterSize MeterSize { get; set; }

        [DataMember]
        public virtual byte Dials { get; set; }

        [DataMember]
        public virtual byte Decimals { get; set; }

        /// <summary>
        /// The total may be multiplied by a constant to get actual usage, such as 10, 100, or .01. Default = 1.0
        /// </summary>
        [DataMember]
        public virtual decimal Multiplier { get; set; }

        /// <summary>
        /// User shouldn't have to understand this stuff, so this is hidden in the UI and is automatically computed from the Read Measurement Type
        /// </summary>
        [DataMember]
        public virtual AdjustmentType AdjustmentType { get; set; }

        /// <summary>
        /// This is a Reset Meter, is a reset register. This is used when calculating register estimations
        /// </summary>
        [DataMember]
        public virtual bool IsResetMeter { get; set; }

        /// <summary>
        /// Inventoried registers built on this model register.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemMeterRegister> InventoryItemMeterRegisters { get; set; }

        /// <summary>
        /// Returns empty text when no measurement type is set, so display never shows null.
        /// </summary>
        public override string ToString()
        {
            return ReadMeasurementType != null ? ReadMeasurementType.ToString() : string.Empty;
        }
    }
}
