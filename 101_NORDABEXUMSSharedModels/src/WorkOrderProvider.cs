/*
 * Serializable external provider for work orders, generic over its configuration type T, with an
 * externally-managed flag and a configuration name and ID.
 */
using System.Runtime.Serialization; 
using System;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class WorkOrderProvider<T> : ExternalInterfaceProvider 
    {
        private Boolean managedExternally;
        private T configuration;
        private String _configurationName;
        private Int32 _configurationID;

        [DataMember]
        public virtual Boolean IsManagedExternally
        {
            get { return managedExternally; }
            set { managedExternally = value; }
        }

        /// <summary>
        /// Travels as a data member whatever T is, so the serializer must be able to handle the T
        /// that is chosen.
        /// </summary>
        [DataMember]
        public virtual T ServiceOrderProviderConfiguration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        [DataMember]
        public virtual String ConfigurationName
        {
            get { return _configurationName; }
            set { _configurationName = value; }
        }

        /// <summary>
        /// Stored apart from the base ModelID and from the configuration object.
        /// </summary>
        [DataMember]
        public virtual Int32 ConfigurationID
        {
            get { return _configurationID; }
            set { _configurationID = value; }
        }
    }
}
