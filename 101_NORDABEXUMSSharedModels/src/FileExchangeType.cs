/*
 * Describes a kind of file exchange: its description, a license name and whether output should
 * carry a time stamp, with the ID stored in the inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;
    
    [Serializable]
    [DataContract]
    public class FileExchangeType : ModelBase
    {
        private string fileExchangeDesc;
        private string licenseName;
        private bool includeTimeStampOnOutput;
        
        [DataMember]
        public virtual int FileExchangeTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string FileExchangeTypeDesc
        {
            get { return fileExchangeDesc; }
            set { fileExchangeDesc = value; }
        }

        [DataMember]
        public virtual string LicenseName
        {
            get { return licenseName; }
            set { licenseName = value; }
        }

        /// <summary>
        /// Only a stored flag; this class does nothing with it.
        /// </summary>
        [DataMember]
        public virtual bool IncludeTimeStampOnOutput
        {
            get { return includeTimeStampOnOutput; }
            set { includeTimeStampOnOutput = value; }
        }

    }
}
