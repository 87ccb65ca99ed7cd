/*
 * Serializable login record for a relay client, tied to the company-level credentials it belongs
 * to. The ID lives in the inherited ModelID, the password is held as raw bytes, and the altering
 * user and date record the last change.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RelayServer
{
    [DataContract]
    [Serializable]
    public class RelayClientCredentials : ModelBase
    {
        
        #region Properties
        /// <summary>
        /// Unique Identifier for the RelayClientCredentialss object. Links to ModelID.
        /// </summary>
        [DataMember]
        public int RelayClientCredentialsID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        /// <summary>
        /// Links each client login to its company-level credentials record, which in turn points at
        /// the relay server.
        /// </summary>
        [DataMember]
        public RelayCompanyCredentials RelayCompanyCredentials { get; set; }
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public byte[] Password { get; set; }
        [DataMember]
        public User UserAltered { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }

        #endregion
    }
}
