/*
 * Data contract tying an inventory model to a testing schedule and a test interval in months.
 * InventoryModelTestingID reads and writes the inherited ModelID. TestMonths is a Byte, so the
 * interval ranges from 0 to 255.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the InventoryModelTesting class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryModelTesting : ModelBase
    {
        #region Public Properties

        [DataMember]
        public virtual int InventoryModelTestingID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual InventoryModel InventoryModel { get; set; } 

        [DataMember]
        public virtual TestingSchedule TestingSchedule { get; set; }

        [DataMember]
        public virtual Byte TestMonths { get; set; }

        #endregion
    }
}
