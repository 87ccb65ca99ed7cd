using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Represents an adjustment to the way a single register is used throughout its entire life.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegisterInstallation : ModelBase
    {
        #region ModelID

        /// <summary>
        /// Alias of ModelID.
        /// </summary>
        [DataMember]
        public virtual int RegisterInstallationID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        /// <summary>
        /// If this is change-out record, this is the location and other details of the installation
        /// </summary>
        [DataMember]
        public virtual Installation Installation { get; set; }

        /// <summary>
        /// The register this period belongs to; its reads bound usage between installation and
        /// removal.
        /// </summary>
        [DataMember]
        public virtual InventoryItemMeterRegister InventoryItemMeterRegister { get; set; }

        /// <summary>
        /// Register Read at the time of installation of the register
        /// </summary>
        [DataMember]
        public virtual RegisterRead InitialRegisterRead { get; set; }

        /// <summary>
        /// Register Read at the time of removal of the register.
        /// </summary>
        [DataMember]
        public virtual RegisterRead FinalRegisterRead { get; set; }

        /// <summary>
        /// Utilization Overrides for this Register Installation.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<RegisterUtilization> RegisterUtilizations { get; set; }

        /// <summary>
        /// When estimated, and how many times in a series have we attempted to estimate before giving up
        /// </summary>
        [DataMember]
        public virtual byte CurrentSeqEst { get; set; }

        /// <summary>
        /// When estimated, how many times can we attempt to estimate before giving up
        /// </summary>
        [DataMember]
        public virtual byte MaxSeqEst { get; set; }

        /// <summary>
        /// Serialized flag with no logic in this class.
        /// </summary>
        [DataMember]
        public virtual bool IgnoreECode { get; set; }
    }
}
