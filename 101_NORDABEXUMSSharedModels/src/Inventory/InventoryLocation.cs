using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Installation of items not yet installed at a service location
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryLocation : ModelBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public InventoryLocation()
        {
            // Note starts empty and Installations exists, so new locations are ready for use
            // without null checks.
            Note = string.Empty;
            Installations = new ModelCollection<Installation>();
        }

        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int InventoryLocationID
        {
            // Alias of ModelID.
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        /// <summary>
        /// Base location item of the inventory location
        /// </summary>
        [DataMember]
        public virtual Location Location { get; set; }

        /// <summary>
        /// Nullable so an unknown position is kept separate from coordinates of zero.
        /// </summary>
        [DataMember]
        public virtual decimal? Latitude { get; set; }

        [DataMember]
        public virtual decimal? Longitude { get; set; }

        [DataMember]
        public virtual string Note { get; set; }

        /// <summary>
        /// Collection of Installations made to this InventoryLocation
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Installation> Installations { get; set; }
    }
}
