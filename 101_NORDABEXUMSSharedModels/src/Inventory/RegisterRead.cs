/*
 * Records one register reading with its date, read type, situation code, meter register and
 * estimate. It has the same class name as the ManageUnbilledUsage RegisterRead but lives in a
 * separate namespace.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class RegisterRead : ModelBase
    {
        /// <summary>
        /// Stored in the inherited LongModelID.
        /// </summary>
        [DataMember]
        public virtual long RegisterReadID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }
        [DataMember]
        public virtual decimal Reading { get; set; }
        [DataMember]
        public virtual DateTime ReadDate { get; set; }        
        /// <summary>
        /// Set independently of the SituationCode object below, and nothing here keeps the two in
        /// step.
        /// </summary>
        [DataMember]
        public virtual int SituationCodeID { get; set; }
        [DataMember]
        public virtual RegisterReadType RegisterReadType { get; set; }
        [DataMember]
        public virtual SituationCode SituationCode { get; set; }
        [DataMember]
        public virtual InventoryItemMeterRegister InventoryItemMeterRegister { get; set; }
        [DataMember]
        public virtual ReadEstimate ReadEstimate { get; set; }
    }
}
