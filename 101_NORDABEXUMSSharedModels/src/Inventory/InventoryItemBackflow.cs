/*
 * Holds backflow data for one inventory item: a link to the item, a backflow model and an optional
 * override of the test interval in months.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class InventoryItemBackflow : ModelBase
    {
        /// <summary>
        /// Reads and writes the inherited ModelID, so setting either one changes both.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemBackflowID { get { return ModelID; } set { ModelID = value; } }

        [DataMember]
        public virtual InventoryItem InventoryItem { get; set; }

        [DataMember]
        public virtual InventoryBackflowModel InventoryBackflowModel { get; set; }

        [DataMember]
        public virtual bool IsOverrideTestMonths { get; set; }

        [DataMember]
        public virtual byte? TestMonths { get; set; }
    }
}
