/*
 * Bundles the lookup lists for editing a recurring item definition: GL accounts, services, CCMs,
 * the condition attributes and logical operators used by a RecurringItem condition, and prorate
 * options. Each list is its own ModelCollection and stays null until filled.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class EditRecurringItemPrepopulate : ModelBase
    {
        [DataMember]            
        public ModelCollection<GLAccount> GLAccounts { get; set; }

        [DataMember]
        public ModelCollection<Service> Services { get; set; }

        /// <summary>
        /// A second Service list kept apart from Services. Both use the same type, so which
        /// services go in each is decided by whoever fills them.
        /// </summary>
        [DataMember]
        public ModelCollection<Service> RateUsageServices { get; set; }

        [DataMember]
        public ModelCollection<CCM> CCMs { get; set; }

        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Common.ConditionAttribute> ConditionAttributes { get; set; }

        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Common.LogicalOperator> LogicalOperators { get; set; }

        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Rates.ProrateOption> ProrateOptions { get; set; }

    }
}
