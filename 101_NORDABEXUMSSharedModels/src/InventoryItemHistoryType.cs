/*
 * A named inventory history type whose equality is decided by ID alone. It compares equal to
 * another instance or to an InventoryItemHistoryTypeType value.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class InventoryItemHistoryType : ModelBase, IEquatable<InventoryItemHistoryType>, IEquatable<InventoryItemHistoryTypeType>
    {
        #region Class Members

        [DataMember]
        public int InventoryItemHistoryTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        #endregion
        [DataMember]
        public string Name { get; set; }

        #region Implementation of IEquatable<InventoryItemHistoryType>
        public bool Equals(InventoryItemHistoryType other)
        {
            if(other == null)
            {
                return false;
            }
            // Name is ignored, so two instances with ID 4 are equal even when their names differ.
            return this.InventoryItemHistoryTypeID == other.InventoryItemHistoryTypeID;
        }
        #endregion
        #region Implementation of IEquatable<InventoryItemHistoryTypeType>
        public bool Equals(InventoryItemHistoryTypeType other)
        {
            // Compares the ID with other cast to int; for example, an ID of 2 equals any value
            // whose integer form is 2.
            return this.InventoryItemHistoryTypeID == (int)other;
        }
        #endregion
    }
}
