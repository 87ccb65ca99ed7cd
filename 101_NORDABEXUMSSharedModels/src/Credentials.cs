/*
 * Carries a username with a password already held as encrypted bytes; nothing in this class
 * encrypts or decrypts it.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;
    
    [Serializable]
    [DataContract]
    public class Credentials : ModelBase
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public byte[] EncryptedPassword { get; set; }
    }
}
