/*
 * Serializable definition of a company's recurring item. It holds a code and description, a GL
 * account, fixed and percentage amounts, a CCM, a default apply count, an optional condition, and
 * first, normal and final prorate option IDs. The services the item touches are listed as
 * RecurringItemServiceAssociation entries, and customer locations attach to it through
 * RecurringItemAssociation.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class RecurringItem : ModelBase
    {
        /// <summary>
        /// Has no field of its own: it reads and writes ModelBase.ModelID, so setting either one
        /// changes both.
        /// </summary>
        [DataMember]
        public int RecurringItemID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public GLAccount GLAccount { get; set; }

        [DataMember]
        public int DistributionTypeID { get; set; }

        // audit info
        [DataMember]
        public int UserAlteredID { get; set; }

        /// <summary>
        /// Null until assigned; each entry says whether the item applies to a service or is
        /// calculated from it.
        /// </summary>
        [DataMember]
        public ModelCollection<RecurringItemServiceAssociation> ServiceAssociations { get; set; }

        [DataMember]
        public Decimal FixedAmount { get; set; }

        [DataMember]
        public Decimal PercentageAmount { get; set; }

        [DataMember]
        public CCM CCM { get; set; }

        [DataMember]
        public int TimesToApplyDefault { get; set; }

        /// <summary>
        /// The condition is made of ConditionService, ConditionAttribute, LogicalOperator and
        /// ConditionValue; this model only stores them and evaluates nothing.
        /// </summary>
        [DataMember]
        public bool IsConditionEnabled { get; set; }

        [DataMember]
        public Service ConditionService { get; set; }

        [DataMember]
        public NORDABEX.UMS.Shared.Models.Common.ConditionAttribute ConditionAttribute { get; set; }

        [DataMember]
        public NORDABEX.UMS.Shared.Models.Common.LogicalOperator LogicalOperator { get; set; }

        [DataMember]
        public decimal ConditionValue { get; set; }

        [DataMember]
        public bool CalculateOnAll { get; set; }

        [DataMember]
        public bool CalculatePreTax { get; set; }

        /// <summary>
        /// The three prorate settings are stored as plain Int32 IDs, unlike ConditionAttribute and
        /// LogicalOperator, which are held as objects.
        /// </summary>
        [DataMember]
        public Int32 ProrateFirstID { get; set; }

        [DataMember]
        public Int32 ProrateNormalID { get; set; }

        [DataMember]
        public Int32 ProrateFinalID { get; set; }

    }
}
