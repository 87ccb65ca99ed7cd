/*
 * Bundles one device swap: a changeout date, the outgoing device, the incoming device and a set of
 * register reset reads, plus the inherited requesting user.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class ChangeoutDeviceRequest : ChangeRequest
    {
        [DataMember]
        public DateTime ChangeoutDate { get; set; }

        [DataMember]
        public RemoveDeviceInfo OutgoingDevice { get; set; }

        [DataMember]
        public InstalledDeviceInfo IncomingDevice { get; set; }

        /// <summary>
        /// Typed as IEnumerable, so a receiver can enumerate the reads but cannot index or count
        /// them without iterating.
        /// </summary>
        [DataMember]
        public IEnumerable<ResetRegisterReadInfo> ResetRegisters { get; set; }
    }
}
