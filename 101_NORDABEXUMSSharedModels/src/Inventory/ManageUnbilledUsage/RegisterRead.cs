/*
 * Records one meter reading and its date for a register installation, for use when unbilled usage
 * is managed.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;



namespace NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage
{
    [DataContract]
    [Serializable]
    public class RegisterRead : ModelBase
    {
        /// <summary>
        /// Uses the inherited LongModelID rather than the int ModelID, so read IDs can go past the
        /// int range.
        /// </summary>
        [DataMember]
        public long RegisterReadId
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }
        [DataMember]
        public int InventoryItemMeterRegisterId { get; set; }
        [DataMember]
        public int RegisterInstallationId { get; set; }
        [DataMember]
        public decimal Reading { get; set; }
        [DataMember]
        public DateTime ReadDate { get; set; }
    }
}
