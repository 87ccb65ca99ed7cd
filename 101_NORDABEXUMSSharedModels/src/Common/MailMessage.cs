/*
 * Serializable mail data with sender, recipient, subject and body as plain strings, plus a
 * collection of attachments. Unlike most models here, it does not derive from ModelBase.
 */
using NORDABEX.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable()]
    [DataContract]
    public partial class MailMessage
    {
        [DataMember()]
        public string From { get; set; }
        [DataMember()]
        public string To { get; set; }
        [DataMember()]
        public string Subject { get; set; }
        [DataMember()]
        public string Body { get; set; }

        [DataMember()]
        public ModelCollection<AttachmentModel> Attachments { get; set; }
    }
}
