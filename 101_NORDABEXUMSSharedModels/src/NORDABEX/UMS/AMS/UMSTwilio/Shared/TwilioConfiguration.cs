/*
 * Stores one named SMS configuration with its long ID and its content as a single string whose
 * format this class does not define.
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
    public class TwilioConfiguration : ModelBase
    {
        [DataMember]
        public virtual long SMSConfigurationID { get; set; }

        [DataMember]
        public virtual string SMSConfigurationName { get; set; }

        [DataMember]
        public virtual string SMSConfiguration { get; set; }
    }
}
