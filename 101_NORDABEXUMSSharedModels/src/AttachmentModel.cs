/*
 * Carries one attachment as a file path, a file name and the file's bytes; FileStream is a byte
 * array, not a stream, so the whole file content travels with the model.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class AttachmentModel : ModelBase
    {
        [DataMember] 
        public virtual string FilePath { get; set; }

        [DataMember]
        public virtual byte[] FileStream { get; set; }

        [DataMember]
        public virtual string FileName { get; set; }
    }
}
