/*
 * Serializable configuration record for the IvrTech provider: company, endpoint, API token, acting
 * user, time window, retry and alternate-ID settings. Data contract serialization carries
 * RetryDuration directly. XML serialization skips it and instead writes RetryDurationString as an
 * xs:duration element of the same name.
 */
using NORDABEX.UMS.Shared.Models.AMS;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Nordabex.Ums.Ams.IvrTech.Shared
{
    [DataContract]
    [Serializable]
    public class IvrTechConfiguration : AMSConfigurationBase
    {
        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual string CompanyName { get; set; }

        [DataMember]
        public virtual string EndpointUri { get; set; }

        [DataMember]
        public virtual byte[] ApiToken { get; set; }

        [DataMember]
        public virtual int? ActAsUser { get; set; }

        [DataMember]
        public virtual DateTime? StartTime { get; set; }

        [DataMember]
        public virtual DateTime? EndTime { get; set; }

        [DataMember]
        public virtual int? MaxRetries { get; set; }

        [DataMember]
        [XmlIgnore]
        public virtual TimeSpan? RetryDuration { get; set; }

        /// <summary>
        /// Hidden from designers and IntelliSense; it gives XmlSerializer a text form of
        /// RetryDuration.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "RetryDuration", DataType = "duration")]
        public string RetryDurationString
        {
            get
            {
                // No duration yields null, so XmlSerializer omits the element; 90 seconds is
                // written as "PT1M30S".
                if (this.RetryDuration.HasValue)
                    return XmlConvert.ToString(RetryDuration.Value);
                else
                    return null;
            }
            set
            {
                // Null or empty text clears the duration; otherwise "PT1M30S" parses to 90
                // seconds, and malformed text makes XmlConvert throw FormatException.
                this.RetryDuration = string.IsNullOrEmpty(value) ? (TimeSpan?)null : XmlConvert.ToTimeSpan(value);
            }
        }

        [DataMember]
        public virtual bool? UseAlternateID { get; set; }
    }
}
