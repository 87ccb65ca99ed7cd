/*
 * Base set of limits that each limit option class here extends: company, customer location, bill
 * group, routes, cycles, communities, a code filter and utility active status, tagged by
 * LimitOptionType.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class LimitOption : ModelBase
    {
        [DataMember]
        public LimitType LimitOptionType { get; set; }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public Account CustomerLocation { get; set; }

        [DataMember]
        public Customer Billgroup { get; set; }

        /// <summary>
        /// Collections are null unless assigned; no constructor here creates them.
        /// </summary>
        [DataMember]
        public ModelCollection<Route> Routes { get; set; }

        [DataMember]
        public ModelCollection<Cycle> Cycles { get; set; }

        [DataMember]
        public ModelCollection<Property> Communities { get; set; }

        [DataMember]
        public CodeFilter CodeFilter { get; set; }

        [DataMember]
        public UtilityActiveStatus UtilityActiveStatus { get; set; }
    }
}
