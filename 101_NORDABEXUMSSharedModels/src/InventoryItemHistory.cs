/*
 * Records one history event for an installation: its type, the date it happened and the date it
 * was processed.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class InventoryItemHistory : ModelBase
    {
        /// <summary>
        /// The ID is 64-bit and reads and writes the inherited LongModelID rather than the int
        /// ModelID.
        /// </summary>
        [DataMember]
        public Int64 InventoryItemHistoryID 
        {
            get 
            { 
                return this.LongModelID; 
            }
            set
            {
                this.LongModelID = value;
            }
        }

        [DataMember]
        public Installation Installation { get; set; }

        [DataMember]
        public InventoryItemHistoryType InventoryItemHistoryType { get; set; }

        [DataMember]
        public DateTime HistoryDate { get; set; }

        [DataMember]
        public DateTime ProcessDate { get; set; }
    }
}
