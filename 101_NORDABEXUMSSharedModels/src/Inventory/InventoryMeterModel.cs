using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Meter-specific details of an inventory model, including its register layout.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryMeterModel : ModelBase
    {
        /// <summary>
        /// Register list is created so a new model can take registers at once.
        /// </summary>
        public InventoryMeterModel()
        {
            InventoryMeterModelRegisters = new ModelCollection<InventoryMeterModelRegister>();
        }

        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int InventoryMeterModelID
        {
            // Alias of ModelID.
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual InventoryModel InventoryModel { get; set; }

        [DataMember]
        public virtual ServiceTypeModel ServiceType { get; set; }

        /// <summary>
        /// OPTIONAL: description of how the manufacturer uses this meter, such as "HD Compound," "Domestic"
        /// </summary>
        [DataMember]
        public virtual string MeterCode { get; set; }

        /// <summary>
        /// OPTIONAL: change out resolution. 
        /// Ex. 0.001, 0.01, etc
        /// </summary>
        [DataMember]
        public virtual string Resolution { get; set; }

        /// <summary>
        /// One entry per physical register on this model, identified by RegisterNo.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryMeterModelRegister> InventoryMeterModelRegisters { get; set; }
    }
}
