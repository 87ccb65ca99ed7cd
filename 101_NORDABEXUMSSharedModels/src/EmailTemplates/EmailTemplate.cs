/*
 * An email template record with a code, description, subject, message body and system flag,
 * serialized as a data contract. EmailTemplateID is another name for the inherited ModelID.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.EmailTemplates
{
    [Serializable]
    [DataContract]
    public class EmailTemplate : ModelBase
    {
        [DataMember]
        public virtual int EmailTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool IsSystem { get; set; }

        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        /// Nothing initializes this list, so it is null until it is assigned.
        /// </summary>
        [DataMember]
        public List<LinkedResource> LinkedResources { get; set; }
    }
}
