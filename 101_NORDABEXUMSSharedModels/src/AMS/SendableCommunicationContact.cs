/*
 * Identifies a contact recipient by its ID and full name. It has no behavior.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableCommunicationContact
    {
        [DataMember]
        public int ContactId { get; set; }
        [DataMember]
        public string FullName { get; set; }
    }
}
