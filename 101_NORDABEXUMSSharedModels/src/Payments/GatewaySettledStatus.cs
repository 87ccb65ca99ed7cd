/*
 * Serializable lookup pairing a settled-status ID with its name; both properties are virtual, so
 * subclasses can override them.
 */
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [System.Serializable]
    [DataContract]
    public class GatewaySettledStatus : ModelBase
    {
        [DataMember]
        public virtual int SettledStatusID { get; set; }

        [DataMember]
        public virtual string SettledStatus { get; set; }


    }
}
