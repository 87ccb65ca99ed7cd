/*
 * Carries one attachment as a file name and its raw bytes, in a form that can be serialized.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableMessageAttachment
    {
        [DataMember]
        public string Name { get; set; }
 
        [DataMember]
        public byte[] File { get; set; }
    }
}
