/*
 * Describes one configured file exchange for a company: its name, a configuration string and the
 * FileExchangeType it uses. Each property is a virtual accessor over a private field, with
 * FileExchangeID mapped onto the inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;
    
    [Serializable]
    [DataContract]
    public class FileExchange : ModelBase
    {
        private string fileExchangeConfig;
        private string fileExchangeName;
        private int companyId;
        private FileExchangeType fileExchangeType;

        [DataMember]
        public virtual int FileExchangeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int CompanyID
        {
            get { return companyId; }
            set { companyId = value; }
        }

        [DataMember]
        public virtual string FileExchangeName
        {
            get { return fileExchangeName; }
            set { fileExchangeName = value; }
        }

        /// <summary>
        /// The configuration is kept as an opaque string; this class neither parses nor checks it.
        /// </summary>
        [DataMember]
        public virtual string FileExchangeConfig
        {
            get { return fileExchangeConfig; }
            set { fileExchangeConfig = value; }
        }
        
        /// <summary>
        /// Holds a reference to a FileExchangeType, which stays null until assigned.
        /// </summary>
        [DataMember]
        public virtual FileExchangeType Type
        {
            get { return fileExchangeType; }
            set { fileExchangeType = value; }
        }
    }
}
