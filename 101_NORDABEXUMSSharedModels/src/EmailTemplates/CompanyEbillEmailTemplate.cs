/*
 * Links a company to an email template by ID and serializes the link as a data contract.
 * CompanyEbillEmailTemplateID is another name for the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.EmailTemplates
{
    [Serializable]
    [DataContract]
    public class CompanyEbillEmailTemplate : ModelBase
    {
        [DataMember]
        public virtual int CompanyEbillEmailTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int EmailTemplateID { get; set; }
    }
}
