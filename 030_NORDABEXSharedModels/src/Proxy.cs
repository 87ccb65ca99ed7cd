/*
 * Describes a proxy server that a gateway connection can route through: name, address, port and
 * optional credentials, with ProxyID mapped onto the base ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class Proxy : ModelBase
    {
        /// <summary>
        /// Reads and writes ModelID directly, so ProxyID and the base ID are always the same value.
        /// </summary>
        [DataMember]
        public virtual int ProxyID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string ProxyName { get; set; }

        [DataMember]
        public virtual string Address { get; set; }

        [DataMember]
        public virtual int Port { get; set; }

        [DataMember]
        public virtual bool RequireAuthentication { get; set; }

        [DataMember]
        public virtual string UserName { get; set; }

        /// <summary>
        /// Password holds bytes and PasswordValue holds a string; both are serialized as separate
        /// members.
        /// </summary>
        [DataMember]
        public virtual byte[] Password { get; set; }

        [DataMember]
        public virtual string PasswordValue { get; set; }
    }
}
