/*
 * Returns a decimal service fee under the default data-contract namespace derived from the CLR
 * namespace, not under the shared one.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract]
    [Serializable]
    public class GatewayServiceFeeResult
    {
        [DataMember]
        public decimal ServiceFee { get; set; }
    }
}
