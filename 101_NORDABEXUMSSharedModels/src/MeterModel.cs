/*
 * Describes a meter model on top of DeviceModel: dial and decimal counts, a decimal multiplier, a
 * reset flag, a code, and links to MeterSize, MeasureUnit and AdjustmentType. Unlike most models
 * here, its ID is not ModelBase.ModelID directly but the inherited DeviceModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterModel : DeviceModel
    {
        private byte bytMeterDials;
        private byte bytMeterDecimals;
        private decimal decMeterMultiplier;
        private bool blnIsMeterReset;
        private string strMeterCode;
        private MeterSize mszMeterSize;
        private MeasureUnit mutMeasureUnit;
        private AdjustmentType adtAdjustmentType;

        [DataMember]
        public virtual int MeterModelID
        {
            // Reads and writes DeviceModelID, so both names always show the same value.
            get { return DeviceModelID; }
            set { DeviceModelID = value; }
        }

        /// <summary>
        /// MeterDials and MeterDecimals are bytes, limited to 0–255 and defaulting to 0.
        /// </summary>
        [DataMember]
        public virtual byte MeterDials
        {
            get { return bytMeterDials; }
            set { bytMeterDials = value; }
        }

        [DataMember]
        public virtual byte MeterDecimals
        {
            get { return bytMeterDecimals; }
            set { bytMeterDecimals = value; }
        }

        /// <summary>
        /// A decimal that defaults to 0 when never set; this class does not apply it to any reading
        /// itself.
        /// </summary>
        [DataMember]
        public virtual decimal MeterMultiplier
        {
            get { return decMeterMultiplier; }
            set { decMeterMultiplier = value; }
        }

        [DataMember]
        public virtual bool IsMeterReset
        {
            get { return blnIsMeterReset; }
            set { blnIsMeterReset = value; }
        }

        [DataMember]
        public virtual string MeterCode
        {
            get { return strMeterCode; }
            set { strMeterCode = value; }
        }

        /// <summary>
        /// MeterSize, MeasureUnit and AdjustmentType start as null; nothing here creates them.
        /// </summary>
        [DataMember]
        public virtual MeterSize MeterSize
        {
            get { return mszMeterSize; }
            set { mszMeterSize = value; }
        }

        [DataMember]
        public virtual MeasureUnit MeasureUnit
        {
            get { return mutMeasureUnit; }
            set { mutMeasureUnit = value; }
        }

        [DataMember]
        public virtual AdjustmentType AdjustmentType
        {
            get { return adtAdjustmentType; }
            set { adtAdjustmentType = value; }
        }
    }
}
