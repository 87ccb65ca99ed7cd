/*
 * Extends CwEmployee with UMS account details that are kept in a linked UmsCwUser object rather
 * than in fields of its own. Getters return -99 or null while no linked object exists. Every
 * setter first creates one through SetupUser, so setting any UMS property, including during
 * deserialization, creates the link.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class CwSiteUser : CwEmployee
    {
        /// <summary>
        /// Internal and not a DataMember, so its contents are serialized only through the four UMS
        /// properties below.
        /// </summary>
        internal UmsCwUser UmsCityworksUser { get; set; }
        [DataMember]
        public virtual int UMSCompanyID
        {
            get
            {
                if (UmsCityworksUser == null)
                {
                    return -99;
                }
                return UmsCityworksUser.CompanyID;
            }
            set
            {
                SetupUser();
                UmsCityworksUser.CompanyID = value;
            }
        }

        private void SetupUser()
        {
            if (UmsCityworksUser == null)
            {
                SetTokenInfo(new UmsCwUser());
            }
        }

        [DataMember]
        public virtual int UMSUserIDNo
        {
            get
            {
                if (UmsCityworksUser == null)
                {
                    return -99;
                }
                return UmsCityworksUser.UMSUserIDNo;
            }
            set
            {
                SetupUser();
                UmsCityworksUser.UMSUserIDNo = value;
            }
        }
        [DataMember]
        public virtual string UMSUserID
        {
            get
            {
                if (UmsCityworksUser == null)
                {
                    return null;
                }
                // An empty UMSUserID is reported as null, so callers see no difference between
                // empty and missing.
                if (String.IsNullOrEmpty(UmsCityworksUser.UMSUserID))
                {
                    return null;
                }
                return UmsCityworksUser.UMSUserID;
            }
            set
            {
                SetupUser();
                UmsCityworksUser.UMSUserID = value;
            }
        }

        [DataMember]
        public virtual DateTime? TokenCreated
        {
            get
            {
                if (UmsCityworksUser == null)
                {
                    return null;
                }
                return UmsCityworksUser.TokenIssued;
            }
            set
            {
                SetupUser();
                UmsCityworksUser.TokenIssued = value;
            }
        }

        /// <summary>
        /// Replaces the linked object with the one given and keeps a reference to it, so later UMS
        /// setters write into the caller's instance. Passing null drops the link, and the getters
        /// return -99 or null again.
        /// </summary>
        public void SetTokenInfo(UmsCwUser u)
        {
            UmsCityworksUser = u;
        }
    }
}
