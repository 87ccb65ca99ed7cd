/*
 * Adds transmitter data, a free-text transmitter type, to an inventory model; its ID property
 * forwards to the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class InventoryTransmitterModel : ModelBase
    {
        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int InventoryTransmitterModelID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        /// <summary>
        /// Points back to the general model record that this transmitter data belongs to.
        /// </summary>
        [DataMember]
        public virtual InventoryModel InventoryModel { get; set; }

        [DataMember]
        public virtual string TransmitterType { get; set; }
    }
}
