/*
 * Represents a meter device. It inherits Device<MeterModel>, adds an adjustment number, on flag,
 * ReadType, manufacturer number and notes, and stores MeterID in ModelBase.ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class Meter : Device<MeterModel>
    {
        private decimal decAdjustmentNo;
        private bool blnIsMeterOn;
        private ReadType rdtReadType;
        private string strManufacturerNo;
        private ModelCollection<MeterNote> _notes;

        /// <summary>
        /// Alias over ModelID; this is the value LocationDetailMeter.MeterID returns when a Meter
        /// is attached.
        /// </summary>
        [DataMember]
        public virtual int MeterID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual decimal AdjustmentNo
        {
            get { return decAdjustmentNo; }
            set { decAdjustmentNo = value; }
        }

        [DataMember]
        public virtual bool IsMeterOn
        {
            get { return blnIsMeterOn; }
            set { blnIsMeterOn = value; }
        }

        [DataMember]
        public virtual ReadType ReadType
        {
            get { return rdtReadType; }
            set { rdtReadType = value; }
        }

        [DataMember]
        public virtual string ManufacturerNo
        {
            get { return strManufacturerNo; }
            set { strManufacturerNo = value; }
        }

        /// <summary>
        /// No constructor here creates this collection, so MeterNotes is null until assigned.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<MeterNote> MeterNotes { get { return _notes; } set { _notes = value; } }
    }
}
