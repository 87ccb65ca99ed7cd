/*
 * Records a usage override amount for a register installation from an effective date onward, with
 * an archived flag and the description members of its base.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class RegisterInstallationUsageOverride : DescriptionBase
    {
        [DataMember]
        public int RegisterInstallationUsageOverrideID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public RegisterInstallation RegisterInstallation { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        [DataMember]
        public decimal UsageOverride { get; set; }

        [DataMember]
        public bool IsArchived { get; set; }

        public RegisterInstallationUsageOverride() : base()
        {
            // Uses local time. DataContractSerializer does not run constructors, so a deserialized
            // object takes EffectiveDate only from the data.
            this.EffectiveDate = DateTime.Now;
        }
    }
}
