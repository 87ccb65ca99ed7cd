/*
 * Serializable summary of licensing. It holds user, technician and location counts, flags for
 * licensed modules, and the license's expiry and subscription state.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class LicenseModulesInfo
    {
        /// <summary>
        /// These counts are plain ints, so a missing element reads as 0. That value cannot be told
        /// apart from a real count of zero.
        /// </summary>
        [DataMember]
        public int UserCount { get; set; }

        [DataMember]
        public int FieldServiceTechCount { get; set; }

        [DataMember]
        public bool IsMobileMessagingServiceLicensed { get; set; }

        [DataMember]
        public bool IsAMSLicensed { get; set; }

        /// <summary>
        /// The expired flag, expiration date and expiry-day count are separate members. Nothing
        /// here derives one from another, so they can disagree.
        /// </summary>
        [DataMember]
        public bool IsUmsLicenseExpired { get; set; }

        /// <summary>
        /// This is non-nullable, so a missing date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime UmsLicenseExpirationDate { get; set; }

        [DataMember]
        public int LocationCount { get; set; }

        [DataMember]
        public int UmsLicenseExpiryDays { get; set; }

        [DataMember]
        public bool IsUmsSubscriptionLicense { get; set; }

        [DataMember]
        public int UmsLicenseSubscriptionDays { get; set; }

        [DataMember]
        public bool IsAccountingInterfaceLicensed { get; set; }

        [DataMember]
        public bool IsAMRLicensed { get; set; }
    }
}
