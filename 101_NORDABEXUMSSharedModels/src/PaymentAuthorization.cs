/*
 * Holds the result of a payment authorization as four serializable strings: a transaction
 * reference, the authorization text, the response and any error message, with no logic beyond
 * ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// PaymentAuthorization class that derives from ModelBase
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PaymentAuthorization : ModelBase
    {
        [DataMember]
        public virtual string TranReference { get; set; }

        [DataMember]
        public virtual string Authorization { get; set; }

        [DataMember]
        public virtual string Response { get; set; }

        [DataMember]
        public virtual string ErrorMessage { get; set; }
    }
}
