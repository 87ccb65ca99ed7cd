/*
 * Reports one module's license: its name and description, whether it is licensed and whether it is
 * a subscription, day counts, install and expiry dates, an expired flag and seat limits.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Licensing
{
    [Serializable]
    [DataContract]
    public class LicenseResult
    {
        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string ApplicationDescription { get; set; }

        [DataMember]
        public bool IsLicensed { get; set; }

        [DataMember]
        public bool IsSubscriptionLicense { get; set; }

        [DataMember]
        public int SubscriptionDays { get; set; }

        [DataMember]
        public int ExpiryDays { get; set; }

        [DataMember]
        public DateTime InstallDate { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public int Locations { get; set; }

        [DataMember]
        public bool IsExpired { get; set; }

        /// <summary>
        /// IsVerified, InstallationDate and Status have no DataMember, so data contract
        /// serialization leaves them out and the receiving side sees their defaults: false,
        /// DateTime.MinValue and null.
        /// </summary>
        public bool IsVerified { get; set; }

        public DateTime InstallationDate { get; set; }

        public string Status { get; set; }

        [DataMember]
        public int Users { get; set; }

        [DataMember]
        public int FieldServiceTechs { get; set; }
    }
}
