using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Represents a single register on a particular InventoryItem. This contains physically inventoried registers
    /// May also be more than one register on one RegisterInstallation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItemMeterRegister : ModelBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public InventoryItemMeterRegister()
        {
            // Starts at 1 so an unset adjustment leaves a read unchanged when used as a
            // multiplier.
            AdjustmentNo = 1;
        }

        #region ModelID

        /// <summary>
        /// Alias of ModelID.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemMeterRegisterID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual InventoryItem InventoryItem { get; set; }

        [DataMember]
        public virtual InventoryMeterModelRegister InventoryMeterModelRegister { get; set; }

        /// <summary>
        /// This is a number by which the read is multiplied to get the output to where it makes sense to the user, such as this meter only shows hundreds, so the actual number is 100. or, a subtraction, which can be a negative number
        /// </summary>
        [DataMember]
        public virtual decimal AdjustmentNo { get; set; }

        /// <summary>
        /// Whether the read was taken by reading the meter visually, by an automated meter reading device, estimated, etc.
        /// </summary>
        [DataMember]
        public virtual ReadType ReadType { get; set; }

        /// <summary>
        /// Every installation period of this register; one record per RegisterInstallation.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<RegisterInstallation> RegisterInstallations { get; set; }
        /// <summary>
        /// Next older Register Read. Will be null in almost all cases.
        /// </summary>
        [DataMember]
        public virtual RegisterRead PenultimateRegisterRead { get; set; }

        /// <summary>
        /// Most recent Register Read, having a later date and usually a higher number than the Prior or the Current Read, but may be lower if the meter was replaced.
        /// </summary>
        [DataMember]
        public virtual RegisterRead MostRecentRegisterRead { get; set; }

        /// <summary>
        /// Read taken between the initial read and the most recent read. This will allow the calculation of utilization at suspicious times during the account bill cycle.
        /// </summary>
        [DataMember]
        public virtual RegisterRead PriorRegisterRead { get; set; }

        /// <summary>
        /// Second read taken,which will usually be the same as MostRecentRegisterRead, but may be different if multiple reads have been taken. For consumption purposes, this must fall between 
        /// </summary>
        [DataMember]
        public virtual RegisterRead CurrentRegisterRead { get; set; }

        /// <summary>
        /// Not a DataMember, so it is never serialized and is computed on the receiving side from
        /// the model register.
        /// </summary>
        public virtual bool AdjustmentNoIsApplicable
        {
            get
            {
                // False when there is no model register or no adjustment type, so a missing
                // reference never throws here.
                if (InventoryMeterModelRegister == null) return false;
                if (InventoryMeterModelRegister.AdjustmentType == null) return false;
                // ID 1 is the "None" type set by InventoryMeterModelRegister's constructor; only
                // higher IDs make AdjustmentNo apply. Example: ID 1 returns false, ID 2 returns
                // true.
                return InventoryMeterModelRegister.AdjustmentType.AdjustmentTypeID > 1;
            }
        }
    }
}
