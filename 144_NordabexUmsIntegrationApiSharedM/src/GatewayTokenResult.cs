/*
 * Returns card-ending text under the default data-contract namespace, not under the shared one.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract]
    [Serializable]
    public class GatewayTokenResult
    {
        [DataMember]
        public string CardLast4 { get; set; }
    }
}
