/*
 * Filter entry that pairs a service with a rate code, each as an ID and text. It also holds an
 * integer search option ID and a service-on date.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class ServiceRateCodeFilter
    {
        [DataMember]
        public int ServiceID { get; set; }

        [DataMember]
        public string Service { get; set; }

        [DataMember]
        public int RateID { get; set; }

        [DataMember]
        public string RateCode { get; set; }

        [DataMember]
        public int EqualitySearchOptionID { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so an entry that never sets it carries
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public System.DateTime DateServiceOn { get; set; }
    }
}
