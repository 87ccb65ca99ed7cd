using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    /// <summary>
    /// Serializable outgoing mail settings: server and port, authentication credentials, domain,
    /// default addresses, SSL and active flags, a timeout, and who last altered the settings and
    /// when.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MailSettings : ModelBase
    {
        [DataMember]
        public int MailSettingID
        {
            get { return ModelID; }
            // The setting's ID is stored in ModelID, like the other models here.
            set { ModelID =  value; }
        }

        [DataMember]
        public string MailServer { get; set; }

        [DataMember]
        public int MailServerPort { get; set; }

        [DataMember]
        public bool RequiresAuthentication { get; set; }

        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// The password is carried as a byte array, not as a string.
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public string DefaultToAddress { get; set; }

        [DataMember]
        public string DefaultFromAddress { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool EnableSsl { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public System.DateTime DateAltered { get; set; }

        /// <summary>
        /// Timeout is a plain int, and no unit is fixed here.
        /// </summary>
        [DataMember]
        public int Timeout { get; set; }
    }
}
