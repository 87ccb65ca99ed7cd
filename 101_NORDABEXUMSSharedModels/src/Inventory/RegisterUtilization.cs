/*
 * Links a register installation and meter operation to a service location, with flags for minimum
 * use, allowance use, utilization, foreign status and whether the installation is active.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class RegisterUtilization : ModelBase
    {
        /// <summary>
        /// Reads and writes the inherited ModelID, so the two always hold the same value.
        /// </summary>
        [DataMember]
        public virtual int RegisterUtilizationID { get { return ModelID; } set { ModelID = value; } }
        [DataMember]
        public virtual ServiceLocation ServiceLocation { get; set; }
        [DataMember]
        public virtual RegisterInstallation RegisterInstallation { get; set; }
        [DataMember]
        public virtual MeterOp MeterOp { get; set; }
        /// <summary>
        /// UseMin and UseAllowance have the same names as the fields in UnbilledUsageZendeRiaing.
        /// </summary>
        [DataMember]
        public virtual bool UseMin { get; set; }
        [DataMember]
        public virtual bool UseAllowance { get; set; }
        /// <summary>
        /// These flags are independent bools, and the class applies no rule that ties one to
        /// another.
        /// </summary>
        [DataMember]
        public virtual bool IsUtilized { get; set; }
        [DataMember]
        public virtual bool IsForeign { get; set; }
        [DataMember]
        public virtual bool InstallationIsActive { get; set; }

    
    }
}
