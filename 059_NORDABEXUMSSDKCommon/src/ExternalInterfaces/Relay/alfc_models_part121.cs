using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using Newtonsoft.Json;
using NLog;
using RestSharp;


namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay
{
    public class MerchantServiceSettings
    {
        /// <value>cached merchant service settings which are retrieved from the NordabexUmsRelayServer</value>
        private Dictionary<int, MerchantServiceSettingsResult> cachedSettings;

        /// <value>Locking synchronization object.</value>
        private static readonly Object syncLock;

        /// <value>Singleton instance.</value>
        private static readonly MerchantServiceSettings instance;

        /// <summary>
        /// Private constructor to ensure class can only be instantiated from within itself.
        /// </summary>
        private MerchantServiceSettings()
        {
            this.cachedSettings = new Dictionary<int, MerchantServiceSettingsResult>();
        }

        /// <summary>
        /// Static constructor so that construction of the singleton object only happens once.
        /// </summary>
        static MerchantServiceSettings()
        {
            // syncLock is assigned before the instance is created, so the lock object exists
            // before anyone can reach Instance.
            MerchantServiceSettings.syncLock = new object();
            MerchantServiceSettings.instance = new MerchantServiceSettings();
        }

        /// <value>Singleton instance of MerchantServiceSettings.</value>
        public static MerchantServiceSettings Instance 
        {
            get 
            {
                return MerchantServiceSettings.instance;
            }
        }

        /// <summary>
        /// Get the NordabexUsaEpayKey for the client.
        /// Lazy instantiation on a per Client Credential basis by submitting the request to the relay server if it's not already cached locally.
        /// </summary>
        /// <param name="creds">ClientCredential to request the NordabexUsaEpayKey with</param>
        /// <returns>the NordabexUsaEpayKey associated to the client credential (empty string if one doesn't exist)</returns>
        public string GetUSAePayKey(NORDABEX.UMS.Shared.Models.Payments.RelayServer.RelayClientCredentials creds)
        {
            MerchantServiceSettingsResult settings;
            // Starts as the empty string, but every path below overwrites it with the fetched or
            // cached key, which may itself be null.
            string key = string.Empty;
            // The first read of the plain Dictionary is also taken under the lock, since another
            // thread may be writing to it. The lock also keeps two callers from fetching the
            // same ID at once.
            bool cached;
            lock (syncLock)
            {
                cached = this.cachedSettings.TryGetValue(creds.RelayClientCredentialsID, out settings);
            }
            if (cached)
                key = settings.NordabexUsaEpayKey;
            else
            {
                //get lock and recheck 
                lock (syncLock)
                {
                    // The check is repeated under the lock because another thread may have cached
                    // this ID while this one waited.
                    if (this.cachedSettings.TryGetValue(creds.RelayClientCredentialsID, out settings))
                    {
                        key = settings.NordabexUsaEpayKey;
                    }
                    else
                    {
                        //call server and cache data
                        var relaySettings = RelayServerWebApiUtility.GetMerchantServiceSettings(creds?.RelayCompanyCredentials.RelayServer, creds);
                        this.cachedSettings[creds.RelayClientCredentialsID] = relaySettings;
                        key = relaySettings.NordabexUsaEpayKey;
                    }
                }
            }
            
            return key;

        }
    }

    /// <summary>
    /// The MerchantServiceSettingsResult class is what is returned from the get merchant service settings request.
    /// </summary>
    [DataContract, Serializable]
    public class MerchantServiceSettingsResult : System.Runtime.Serialization.IExtensibleDataObject
    {
        /// <value>Backing field for the IExtensibleDataObject</value>
        [NonSerialized]
        private ExtensionDataObject _extensionData;

        /// <value>Gets or sets the NordabexUsaEpayKey property.</value>
        [DataMember]
        public string NordabexUsaEpayKey { get; set; }

        /// <value>Gets or sets the unmapped JSON data.</value>
        public ExtensionDataObject ExtensionData {
            // IExtensibleDataObject keeps members that the contract does not declare, so a round
            // trip does not lose them. The backing field is [NonSerialized], so binary
            // serialization drops that data.
            get { return this._extensionData; }
            set { this._extensionData = value; }
        }
    }

    public class RelayGatewayResponse
    {
        public Guid PaymentIdentifier { get; private set; }
        public PaymentGatewayResultType ResultType { get; private set; }
        public NORDABEX.UMS.Shared.Models.Payments.Authorization TransactionResult { get; private set; }

        /// <summary>
        /// Used for results that have no payment. The identifier is Guid.Empty and
        /// TransactionResult is null.
        /// </summary>
        public RelayGatewayResponse(PaymentGatewayResultType resultType) : this(Guid.Empty, resultType, null) { }

        public RelayGatewayResponse(Guid identifier, PaymentGatewayResultType resultType, NORDABEX.UMS.Shared.Models.Payments.Authorization fullAuthorization)
        {
            PaymentIdentifier = identifier;
            ResultType = resultType;
            TransactionResult = fullAuthorization;
        }
    }

    /// <summary>
    /// Houses the security exception message for consumers
    /// </summary>
    [DataContract, Serializable]
    public class SecurityFault
    {
        /// <value>... the error message, which will be returned to consumer</value>
        [DataMember]
        public string ErrorMessage { get; set; }
        /// <value>... the type of operation the error happened on, Encrypt or Decrypt, which will be returned to consumer</value>
        [DataMember]
        public SecurityOperation Operation { get; set; }
        /// <value>... the Error Code that is returned to consumer</value>
        [DataMember]
        public SecurityErrorCode ErrorCode { get; set; }
    }
}
