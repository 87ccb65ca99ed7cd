/*
 * Describes a stored message template. It holds the code, description and body text, an optional
 * daily send window and retry overrides, and whether the template is an email. It also carries
 * linked resources and the communication preference links that use the template.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class MessageTemplate : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int MessageTemplateID { get { return ModelID; } set { ModelID = value; } }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public bool IsOverrideTime { get; set; }

        [DataMember]
        public DateTime? DailyStartTime { get; set; }

        [DataMember]
        public DateTime? DailyEndTime { get; set; }

        [DataMember]
        public bool IsOverrideRetry { get; set; }

        /// <summary>
        /// This is nullable, so an unset limit is distinct from zero.
        /// </summary>
        [DataMember]
        public int? MaxRetries { get; set; }

        [DataMember]
        public int? MinRetryDuration { get; set; }

        [DataMember]
        public bool IsEmail { get; set; }

        /// <summary>
        /// LinkedResource is the System.Net.Mail type used to embed content, such as images, in an
        /// HTML mail view.
        /// </summary>
        [DataMember]
        public List<LinkedResource> LinkedResources { get; set; }

        [DataMember]
        public virtual ModelCollection<CommunicationPreferenceMessageTemplate> CommunicationPreferenceMessageTemplates { get; set; }

        #endregion Public Properties
    }
}
