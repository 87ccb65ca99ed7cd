/*
 * Serializable description of a relay server: its base URL, whether certificate errors are
 * ignored, its postback endpoint and its API path. The server ID is stored in the inherited
 * ModelID.
 */
using NORDABEX.UMS.Shared.Models.Payments.Wallet;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RelayServer
{
    [DataContract]
    [Serializable]
    public class RelayServer : ModelBase
    {
        #region Properties
        /// <summary>
        /// Static and excluded from serialization, so it is never sent; it only seeds WebApiPath.
        /// </summary>
        [IgnoreDataMember]
        public static string DefaultWebApiPath => "RelayServerApi/api/v0/";

        /// <summary>
        /// Objects built in code start with the default path. DataContractSerializer does not run
        /// constructors, so a deserialized instance keeps only the serialized value.
        /// </summary>
        public RelayServer()
        {
            WebApiPath = DefaultWebApiPath;
        }
        
        [DataMember]
        public int RelayServerID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        

        [DataMember]
        public Uri RelayServerURL { get; set; }

        [DataMember]
        public bool IgnoreCertificateErrors { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public string PostbackEndpoint { get; set; }

        [DataMember]
        public string WebApiPath { get; set; }



        #endregion
    }
}
