/*
 * Holds the settings for one proxy as a serializable data contract: a name, an address and port,
 * whether authentication is required, a user name and password bytes, plus who last changed it and
 * when. ProxyID is stored in ModelBase's ModelID rather than in a field here. Nothing in this
 * class ties UserName and Password to RequireAuthentication, so each is set and read
 * independently.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Proxy : ModelBase
    {
        private string strName;
        private string strAddress;
        private int intPort;
        private bool blnAuthenticated;
        private string strUsername;
        private byte[] bytPassword;
        #region Constructors
        public Proxy() { }
        #endregion Constructors

        #region Properties
        [DataMember]
        public virtual int ProxyID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string ProxyName
        {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public virtual string Address
        {
            get { return strAddress; }
            set { strAddress = value; }
        }

        [DataMember]
        public virtual int Port
        {
            get { return intPort; }
            set { intPort = value; }
        }

        [DataMember]
        public virtual bool RequireAuthentication
        {
            get { return blnAuthenticated; }
            set { blnAuthenticated = value; }
        }

        [DataMember]
        public virtual string UserName
        {
            get { return strUsername; }
            set { strUsername = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its bytes through a caller's
        /// reference also changes this proxy's Password.
        /// </summary>
        [DataMember]
        public virtual byte[] Password
        {
            get { return bytPassword; }
            set { bytPassword = value; }
        }

        [DataMember]
        /// <summary>
        /// Gets or sets the user that altered this proxy.
        /// </summary>
        /// <value>The user altered.</value>
        public User UserAltered { get; set; }

        /// <summary>
        /// DateAltered is a non-nullable DateTime and reads as DateTime.MinValue until set.
        /// </summary>
        [DataMember]
        public DateTime DateAltered { get; set; }
        #endregion Properties
    }
}
