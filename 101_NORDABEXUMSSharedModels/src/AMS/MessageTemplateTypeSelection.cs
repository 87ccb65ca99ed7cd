/*
 * Pairs a MessageTemplate with the CommunicationType it is chosen for. It is the element type of
 * the Templates lists in both batch parameter classes.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Notifications;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MessageTemplateTypeSelection : ModelBase
    {
        [DataMember]
        public MessageTemplate MessageTemplate { get; set; }

        [DataMember]
        public CommunicationType Type { get; set; }
    }
}
