using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RelayServer
{
    /// <summary>
    /// Company-level relay login shared by that company's relay clients.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RelayCompanyCredentials : ModelBase
    {
        #region Properties
        /// <summary>
        /// Unique Identifier for the CompanyCredentials object. Links to ModelID.
        /// </summary>
        [DataMember]
        public int RelayCompanyCredentialsID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        /// <summary>
        /// Specifies the RelayServer to which all authenicated clients will be sent.
        /// </summary>
        [DataMember]
        public RelayServer RelayServer { get; set; }

        /// <summary>
        /// Customer supplied User Name for Relay Server Client(s)
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Customer supplied Password for Relay Server Client(s)
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }
        [DataMember]
        public User UserAltered { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }



        #endregion
    }
}
