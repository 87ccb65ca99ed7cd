/*
 * Stored settings for hub access, carried as a data contract. Id and VersionNo read and write the
 * inherited ModelID and RowVersion, and the HubKey strings hold the hub identity and endpoint
 * function codes. Utilities uses HubKey0 as the user token in the download body, HubKey4 as the
 * function code for the download URL and HubKey5 as the one for the version list.
 */
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using System;


namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    [Serializable]
    [DataContract]
    public class SoftwareUpdateConfiguration : ModelBase
    {
        #region Data Properties
        [DataMember]
        public virtual int Id
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int UserAltered
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime DateAltered
        {
            get;
            set;
        }

        [DataMember]
        public virtual byte[] VersionNo
        {
            get { return RowVersion; }
            set { RowVersion = value; }
        }

        [DataMember]
        public virtual string HubKey0_HubIdentity
        {
            get;
            set;
        }

        [DataMember]
        public virtual string HubKey1_AuthenticateEndpoint
        {
            get;
            set;
        }

        [DataMember]
        public virtual string HubKey2_FetchAuthCodeEndpoint
        {
            get;
            set;
        }

        [DataMember]
        public virtual string HubKey3_RevokeTokensEndpoint
        {
            get;
            set;
        }

        [DataMember]
        public virtual string HubKey4_GetFilesEndpoint
        {
            get;
            set;
        }

        [DataMember]
        public virtual string HubKey5_VersionListEndpoint
        {
            get;
            set;
        }

        [DataMember]
        public virtual bool ShowNextVersions
        {
            get;
            set;
        }

        [DataMember]
        public virtual int UmsLinkingUser { get; set; }

        [DataMember]
        public virtual string LinkedUserName { get; set; }

        [DataMember]
        public virtual string LinkedOrgName { get; set; }
        #endregion Data Properties
    }
}
