/*
 * Data contract linking an inventory model to backflow settings: service type, assembly type,
 * meter size, testing schedule and a test interval in months, plus a collection of
 * InventoryItemBackflow records. InventoryBackflowModelID maps straight onto the inherited
 * ModelID. TestMonths is a Byte, so the interval cannot exceed 255.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the InventoryBackflowModel class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryBackflowModel : ModelBase
    {
        #region Public Properties

        [DataMember]
        public virtual Int32 InventoryBackflowModelID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual InventoryModel InventoryModel { get; set; }

        [DataMember]
        public virtual ServiceTypeModel ServiceType { get; set; }

        [DataMember]
        public virtual AssemblyType AssemblyType { get; set; }

        [DataMember]
        public virtual MeterSize MeterSize { get; set; }

        [DataMember]
        public virtual TestingSchedule TestingSchedule { get; set; }

        [DataMember]
        public virtual Byte TestMonths { get; set; }

        /// <summary>
        /// The class does not create this collection, so it is null until assigned or deserialized.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemBackflow> InventoryItemBackflows { get; set; }

        #endregion
    }
}
