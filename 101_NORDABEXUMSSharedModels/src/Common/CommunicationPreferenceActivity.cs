/*
 * Describes a communication activity built on DescriptionBase. CommunicationActivityID and
 * CommunicationActivityDesc are aliases of the inherited ModelID and Description, so setting
 * either name changes the same stored value. The activity also carries a message template and the
 * merge fields linked to it.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class CommunicationPreferenceActivity : DescriptionBase
    {
        [DataMember]
        public virtual int CommunicationActivityID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        [DataMember]
        public virtual string CommunicationActivityDesc
        {
            get { return this.Description; }
            set { this.Description = value; }
        }
        [DataMember]
        public bool SupportsAutomaticTrigger { get; set; }

        [DataMember]
        public virtual CommunicationPreferenceMessageTemplate CommunicationPreferenceMessageTemplate { get; set; }

        [DataMember]
        public virtual ModelCollection<MessageTemplateMergeFieldCommunicationActivity> MessageTemplateMergeFieldCommunicationActivities { get; set; }

    }
}
