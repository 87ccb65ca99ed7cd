/*
 * Records one meter reading: the decimal value, date, read type, situation code and register. The
 * meter, read type and situation code are each held both as an int ID and as an object.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterRead : ModelBase
    {
        [DataMember]
        public virtual int MeterReadID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// MeterID, MeterReadTypeID and SituationCodeID are plain auto-properties, not derived from
        /// Meter, MeterReadType or SituationCode, so the two forms can differ.
        /// </summary>
        [DataMember]
        public virtual int MeterID { get; set; }

        [DataMember]
        public virtual decimal MeterReading { get; set; }

        [DataMember]
        public virtual DateTime MeterReadDate { get; set; }

        [DataMember]
        public virtual int MeterReadTypeID { get; set; }

        [DataMember]
        public virtual int SituationCodeID { get; set; }

        [DataMember]
        public virtual Meter Meter { get; set; }

        [DataMember]
        public virtual MeterReadType MeterReadType { get; set; }

        [DataMember]
        public virtual SituationCode SituationCode { get; set; }

        [DataMember]
        public virtual InventoryItemMeterRegister InventoryItemMeterRegister { get; set; }
    }
}
