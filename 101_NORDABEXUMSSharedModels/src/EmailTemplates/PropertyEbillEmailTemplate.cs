/*
 * Links a property to an email template by ID and serializes the link as a data contract.
 * PropertyEbillEmailTemplateID is another name for the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.EmailTemplates
{
    [Serializable]
    [DataContract]
    public class PropertyEbillEmailTemplate : ModelBase
    {
        [DataMember]
        public virtual int PropertyEbillEmailTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int PropertyID { get; set; }

        [DataMember]
        public int EmailTemplateID { get; set; }
    }
}
