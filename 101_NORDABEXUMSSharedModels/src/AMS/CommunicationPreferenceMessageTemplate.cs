/*
 * Links a MessageTemplate to a communication preference activity and type. Flags mark whether the
 * link is enabled, automatic, or asked about each time.
 */
using System;
using System.Runtime.Serialization;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class CommunicationPreferenceMessageTemplate : ModelBase
    {
        [DataMember]
        public virtual int CommunicationPreferenctMessageTemplateID { get { return ModelID; } set { ModelID = value; } }

        [DataMember]
        public virtual CommunicationPreferenceActivity Activity { get; set; }

        [DataMember]
        public virtual CommunicationPreferenceType Type { get; set; }

        [DataMember]
        public virtual MessageTemplate MessageTemplate { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsAutomatic { get; set; }

        [DataMember]
        public bool AskEachTime { get; set; }
    }
}
