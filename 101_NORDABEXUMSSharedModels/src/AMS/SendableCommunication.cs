/*
 * Describes one message ready to send: the target account or a set of accounts, the channel type,
 * the destination, subject and body, and the template it came from. A flag marks whether it goes
 * to a contact. CommunicationResult wraps it to report the outcome.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableCommunication
    {
        [DataMember]
        public SendableCommunicationAccount Account { get; set; }
        [DataMember]
        public IEnumerable<SendableCommunicationAccount> Accounts { get; set; }
        [DataMember]
        public bool IsContactCommunication { get; set; }
        [DataMember]
        public NORDABEX.UMS.Shared.Models.Notifications.CommunicationType CommunicationType { get; set; }
        [DataMember]
        public string Destination { get; set; }
        [DataMember]
        public string Subject { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public MessageTemplate Template { get; set; }
    }
}
