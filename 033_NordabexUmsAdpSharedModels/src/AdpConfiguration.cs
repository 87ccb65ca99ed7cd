/*
 * Holds the connection settings for the tax service client: a base address, the summary and
 * service-level flags, and optional credentials, each a data contract auto-property with only its
 * type's default.
 */
using System.Runtime.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
    using System;

    [Serializable]
    [DataContract]
    public class AdpConfiguration
    {
        #region Constructors

        public AdpConfiguration()
        {

        }

        #endregion

        #region Public Properties
        [DataMember]
        public virtual string BaseUrl { get; set; }

        [DataMember]
        public virtual Boolean IsTaxSummary { get; set; }

        [DataMember]
        public virtual Boolean IsTaxServiceLevel { get; set; }
 
        [DataMember]
        public virtual Boolean IsAuthenticationEnabled { get; set; }
        [DataMember]
        public virtual String UserName { get; set; }
        /// <summary>
        /// The password is kept only as a byte array, and turning it back into text happens outside
        /// this class.
        /// </summary>
        [DataMember]
        public virtual Byte[] EncryptedPassword { get; set; }
        #endregion
    }
}
