/*
 * Links a company, given by ID and name string, to an SMS configuration; both configuration IDs
 * are nullable, so either may be absent.
 */
#region

using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.AMS.UMSTwilio.Shared
{
    [DataContract]
    [Serializable]
    public class CompanyTwilioConfiguration : ModelBase
    {
        [DataMember]
        public virtual int CompanyID { get; set; }

        /// <summary>
        /// Company here is a name string, not a Company model.
        /// </summary>
        [DataMember]
        public virtual string Company { get; set; }

        [DataMember]
        public virtual long? CompanySMSConfigurationID { get; set; }

        [DataMember]
        public virtual long? SMSConfigurationID { get; set; }

        [DataMember]
        public virtual string SMSConfigurationName { get; set; }
    }
}
