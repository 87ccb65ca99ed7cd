/*
 * Holds the settings for a broadcast calling service: endpoint and credentials, a daily window
 * kept as separate hour and minute fields, broadcast priority and port capacity, voicemail and
 * retry limits, and press-two-to-pay options. Every setting is a data member. The DefaultValue
 * attributes only describe defaults; the constructor is what assigns them.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DebuggerDisplay("{ServiceURL} {ServiceUserName}")]
    [DataContract]
    public class TeleworksConfiguration : AMSConfigurationBase
    {
        [DefaultValue("https://connect.tele-works.com/BroadcastServiceV1")]
        [DataMember]
        public string ServiceURL { get; set; }

        [DataMember]
        public string ServiceUserName { get; set; }

        /// <summary>
        /// The password is kept as raw bytes and starts as an empty array, not null.
        /// </summary>
        [DataMember]
        public byte[] ServicePassword { get; set; }

        /// <summary>
        /// The hour and minute values have no range check here. With the start fields left at 0 and
        /// the end fields at 23 and 59, a new instance covers 00:00 through 23:59.
        /// </summary>
        [DataMember]
        public int DailyStartHour { get; set; }

        [DataMember]
        public int DailyStartMinute { get; set; }

        [DefaultValue(23)]
        [DataMember]
        public int DailyEndHour { get; set; }

        [DefaultValue(59)]
        [DataMember]
        public int DailyEndMinute { get; set; }

        [DefaultValue(1)]
        [DataMember]
        public int BroadcastPriority { get; set; }

        [DefaultValue(1)]
        [DataMember]
        public int BroadcastPortCapacity { get; set; }

        [DataMember]
        public bool LeaveVoicemail { get; set; }

        [DefaultValue((byte)2)]
        [DataMember]
        public byte MaxRetries { get; set; }

        [DataMember]
        public MinRetryDuration MinRetryDuration { get; set; }

        [DataMember]
        public bool IsPressTwoToPayEnabled { get; set; }

        [DataMember]
        public string PressTwoToPayRouteToken { get; set; }

        [DataMember]
        public Guid ApplicationGuid { get; set; }

        [DataMember]
        public User ActAsUserAltered { get; set; }

        public TeleworksConfiguration()
        {
            // DataContractSerializer does not run this constructor, so a deserialized instance
            // holds only the values it was sent.
            ServiceURL = "https://connect.tele-works.com/BroadcastServiceV1";
            ServiceUserName = string.Empty;
            ServicePassword = new byte[] { };
            DailyEndHour = 23;
            DailyEndMinute = 59;
            BroadcastPriority = 1;
            BroadcastPortCapacity = 1;
            MaxRetries = 2;
            PressTwoToPayRouteToken = string.Empty;
        }
    }
}
