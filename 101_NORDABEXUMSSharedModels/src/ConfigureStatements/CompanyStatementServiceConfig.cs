/*
 * Describes how one service appears on a company's statements: its sort position, meters, usage
 * history, tiers, registers, contracts and audit fields. Most features come as a flag paired with
 * a count, such as IsMetered with MeterCount or HasTiers with TierCount. Each flag and its count
 * are separate properties that are set independently.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public class CompanyStatementServiceConfig : ModelBase
    {
        /// <summary>
        /// Backed by the inherited ModelID, while the service itself is identified separately by
        /// ServiceID.
        /// </summary>
        [DataMember]
        public virtual int CompanyID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual string Service { get; set; }

        [DataMember]
        public virtual int ServiceID { get; set; }

        [DataMember]
        public virtual int SortOrder { get; set; }

        [DataMember]
        public virtual bool IsMetered { get; set; }

        [DataMember]
        public virtual int MeterCount { get; set; }

        [DataMember]
        public virtual bool IncludeUsageHistory { get; set; }

        [DataMember]
        public virtual int UsageHistoryPeriodCount { get; set; }

        [DataMember]
        public virtual bool IsMultiFixed { get; set; }

        [DataMember]
        public virtual int MultiFixedCount { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }

        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Unlike the other members, HasTiers and TierCount are not virtual, so a subclass or proxy
        /// cannot override them.
        /// </summary>
        [DataMember]
        public bool HasTiers { get; set; }

        [DataMember]
        public int TierCount { get; set; }
        
        /// <summary>
        /// The register, supplemental tier, service-dependent base tier and contract counts are
        /// bytes, limited to 0 through 255.
        /// </summary>
        [DataMember]
        public virtual byte RegisterCount { get; set; }

        [DataMember]
        public virtual bool HasSupplementalTiers { get; set; }

        [DataMember]
        public virtual byte SupplementalTierCount { get; set; }

        [DataMember]
        public virtual bool HasServiceDependentBaseTiers { get; set; }

        [DataMember]
        public virtual byte ServiceDependentBaseTierCount { get; set; }

        [DataMember]
        public virtual bool HasContractCount { get; set; }

        [DataMember]
        public virtual byte ContractCount { get; set; }
    }
}
