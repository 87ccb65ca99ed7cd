/*
 * Describes one account status, with a description, an image and an IsSystem flag; its ID is the
 * inherited ModelID.
 */
#region

using System;
using System.Xml.Serialization;

#endregion

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class AccountStatus : ModelBase
    {
        [DataMember]
        public virtual int AccountStatusID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Both DataContract and XML serialization write this property as AccountStatusDesc, not
        /// under the property's own name.
        /// </summary>
        [DataMember(Name = "AccountStatusDesc")]
        [XmlElement(ElementName = "AccountStatusDesc")]
        public virtual string AccountStatusDescription { get; set; }

        [DataMember]
        public virtual ImageModel ImageModel { get; set; }

        [DataMember]
        public virtual bool IsSystem { get; set; }
    }
}
