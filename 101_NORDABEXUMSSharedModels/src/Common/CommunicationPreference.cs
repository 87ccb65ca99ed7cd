/*
 * Records one person's setting for a pairing of communication activity and type. It holds
 * IsSelected and IsEnabled flags, a CompanyID, and IsMandatory and IsCompany markers. Its ID is
 * stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class CommunicationPreference : ModelBase
    {
        [DataMember]
        public virtual int CommunicationPreferenceID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        [DataMember]
        public virtual int PersonID { get; set; }

        [DataMember]
        public virtual CommunicationPreferenceActivity Activity { get; set; }

        [DataMember]
        public virtual CommunicationPreferenceType Type { get; set; }

        /// <summary>
        /// IsSelected and IsEnabled are independent fields, and no code here keeps them consistent.
        /// </summary>
        [DataMember]
        public bool IsSelected { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual bool IsMandatory { get; set; }

        [DataMember]
        public virtual bool IsCompany { get; set; }
    }
}
