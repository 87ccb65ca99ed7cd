/*
 * Stores one company's connection settings for an external accounting service: base, discovery,
 * authorization and API URLs, API versions, client ID and secret, the remote company ID, access
 * and refresh tokens, a profile name, and who last changed it.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract]
    public class QBOConfiguration : ModelBase
    {
        /// <summary>
        /// Has no storage of its own: it reads and writes the ModelID inherited from ModelBase, so
        /// both names always hold the same value.
        /// </summary>
        [DataMember]
        public int QBOConfigID
        {
            get
            {
                return this.ModelID;
            }
            set
            {
                this.ModelID = value;
            }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string BaseURL { get; set; }

        [DataMember]
        public int ApiVersion { get; set; }

        /// <summary>
        /// Nullable, so null means no minor version is set.
        /// </summary>
        [DataMember]
        public int? MinorVersion { get; set; }

        [DataMember]
        public string DiscoveryURL { get; set; }

        [DataMember]
        public string AuthRedirectURL { get; set; }

        [DataMember]
        public string AuthCallbackURL { get; set; }

        [DataMember]
        public string AuthCodeURL { get; set; }

        [DataMember]
        public string ClientID { get; set; }

        [DataMember]
        public string ClientSecret { get; set; }

        [DataMember]
        public string QBOCompanyID { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public string ApiCallBaseURL { get; set; }

        [DataMember]
        public string QBOProfileName { get; set; }
    }
}
