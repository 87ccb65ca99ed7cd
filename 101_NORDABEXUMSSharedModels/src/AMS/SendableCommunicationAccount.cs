/*
 * Identifies the customer and location a message goes to, along with its UI merge fields. The
 * statement ID and the attachment factory are marked IgnoreDataMember. As a result, only the
 * customer, the location and the merge fields survive data contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableCommunicationAccount
    {
        [DataMember]
        public SendableCommunicationCustomer Customer { get; set; }
        [DataMember]
        public SendableCommunicationLocation Location { get; set; }
        [IgnoreDataMember]
        public long? StatementId { get; set; }
        [IgnoreDataMember]
        public Func<IEnumerable<Attachment>> GenerateAttachments { get; set; }
        
        [DataMember]
        public Dictionary<string, string> UiMergeFields { get; set; }
    }
}
