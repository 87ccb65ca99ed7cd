/*
 * Links one message template merge field to one communication activity. It holds both numeric IDs
 * and both related objects. Nothing here keeps an ID in step with its object, so changing one
 * leaves the other as it was.
 */
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MessageTemplateMergeFieldCommunicationActivity : ModelBase
    {
        [DataMember]
        public int MessageTemplateMergeFieldID { get; set; }

        [DataMember]
        public int CommunicationActivityID { get; set; }

        /// <summary>
        /// Virtual, so a derived type can override these two properties.
        /// </summary>
        [DataMember]
        public virtual MessageTemplateMergeField MessageTemplateMergeField { get; set; }

        /// <summary>
        /// Typed as CommunicationPreferenceActivity, though the ID beside it is named
        /// CommunicationActivityID.
        /// </summary>
        [DataMember]
        public virtual CommunicationPreferenceActivity CommunicationActivity { get; set; }
    }
}
