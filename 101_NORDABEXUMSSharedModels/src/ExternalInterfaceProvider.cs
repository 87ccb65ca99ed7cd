/*
 * Serializable record describing an external interface provider: its name, active flag, client and
 * server module type names, a configuration string and an optional Proxy. The ID is held in the
 * base ModelID and exposed as ProviderID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ExternalInterfaceProvider : ModelBase
    {
        #region Private Members
        private string providerName;
        private bool active;
        private string clientModuleType;
        private string serverModuleType;
        private string configuration;
        private Proxy prxy;
        #endregion

        [DataMember]
        public virtual int ProviderID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }


        [DataMember]
        public virtual string ProviderName
        {
            get { return providerName; }
            set { providerName = value; }

        }


        [DataMember]
        public virtual bool IsActive
        {
            get { return active; }
            set { active = value; }

        }


        [DataMember]
        public virtual string ClientModule
        {
            // Client and server module names are kept as plain strings; this class does not load
            // or check any type.
            get { return clientModuleType; }
            set { clientModuleType = value; }

        }


        [DataMember]
        public virtual string ServerModule
        {
            get { return serverModuleType; }
            set { serverModuleType = value; }

        }


        [DataMember]
        public virtual string ProviderConfiguration
        {
            // Stored as one opaque string; any parsing is left to the code that uses the provider.
            get { return configuration; }
            set { configuration = value; }

        }


        [DataMember]
        public virtual Proxy Proxy
        {
            get { return prxy; }
            set { prxy = value; }

        }
    }
}
