using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    /// <summary>
    /// Main class we send to the client for all code filters for a specified account
    /// </summary>
    [Serializable]
    [DataContract]
    public class CodeFilter : ModelBase
    {
        /// <summary>
        /// Every collection may be null until it is filled.
        /// </summary>
        [DataMember]
        public ModelCollection<UtilityStatusCodeFilter> UtilityStatuses { get; set; }

        [DataMember]
        public ModelCollection<CustomerUDCFilter> CustomerUDCs { get; set; }

        [DataMember]
        public ModelCollection<LocationUDCFilter> LocationUDCs { get; set; }

        /// <summary>
        /// Each entry carries an EqualitySearchOptionID and a DateServiceOn along with the service
        /// and rate.
        /// </summary>
        [DataMember]
        public ModelCollection<ServiceRateCodeFilter> ServiceAndRateCodes { get; set; }

        [DataMember]
        public ModelCollection<RevenueClassCodeFilter> RevenueClasses { get; set; }
    }
}
