/*
 * Identifies the location of a sendable communication by ID, number and service address.
 * PropertyId is nullable, so it can be absent.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class SendableCommunicationLocation
    {
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public int? PropertyId { get; set; }
        [DataMember]
        public string LocationNo { get; set; }
        [DataMember]
        public string ServiceAddress { get; set; }
    }
}
