/*
 * Holds transmitter data for one inventory item: the item, its transmitter model, a transponder
 * string and a frequency.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class InventoryItemTransmitter : ModelBase
    {
        /// <summary>
        /// Sets Transponder to an empty string rather than null, and Frequency to zero, so a new
        /// record has both values set.
        /// </summary>
        public InventoryItemTransmitter()
        {
            Transponder = string.Empty;
            Frequency = 0M;
        }

        #region ModelID

        /// <summary>
        /// Reads and writes the inherited ModelID.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemTransmitterID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual InventoryItem InventoryItem { get; set; }

        [DataMember]
        public virtual InventoryTransmitterModel InventoryTransmitterModel { get; set; }

        [DataMember]
        public virtual string Transponder { get; set; }

        [DataMember]
        public virtual decimal Frequency { get; set; }
    }
}
