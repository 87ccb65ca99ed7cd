/*
 * Describes one worker record for serialization: an int key, a short code, name parts split into
 * first, middle, last and suffix, an active flag and a company key.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class AssignedWorkerInfo
    {
        [DataMember]
        public int AssignedWorkerID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string MiddleName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string NameSuffix { get; set; }
        /// <summary>
        /// This is a plain bool, so an omitted element reads as false.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public int CompanyID { get; set; }
    }
}
