using System;
using NORDABEX.UMS.Shared.Models.UDCs;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the InventoryItemUDC class in the BLL. (extended from UDC) 
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItemUDC : UDC
    {
        #region Constructor

        /// <summary>
        /// Parameterless constructor for serializers.
        /// </summary>
        public InventoryItemUDC()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// InventoryItemUDCID is separate from the inherited members.
        /// </summary>
        [DataMember]
        public int InventoryItemUDCID { get; set; }

        [DataMember]
        public InventoryItem InventoryItem { get; set; }

        #endregion
    }
}
