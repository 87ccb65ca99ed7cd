/*
 * Records one error together with the communication type and provider name it belongs to.
 * CommunicationBatchResult gathers these errors, and the class does not derive from ModelBase.
 */
using NORDABEX.UMS.Shared.Models.Notifications;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class TypeLevelError
    {
        [DataMember]
        public CommunicationType CommunicationType { get; set; }

        [DataMember]
        public string ProviderName { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
