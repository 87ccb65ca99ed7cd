/*
 * Serializable model for a stored document: a 64-bit ID kept in the base LongModelID rather than
 * ModelID, its type, description, file name and raw content bytes, and who altered it and when.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Document : ModelBase
    {
        [DataMember]
        public Int64 DocumentID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public DocumentType DocumentType { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public byte[] DocumentContents { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }

}
