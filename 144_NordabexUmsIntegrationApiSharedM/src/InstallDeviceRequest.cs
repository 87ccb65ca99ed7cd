/*
 * Requests a device install at a location on a given date, with an optional inventory location,
 * coordinates and a note, plus the inherited requesting user.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class InstallDeviceRequest: ChangeRequest
    {
        [DataMember]
        public int? InventoryLocationID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public DateTime DateInstalled { get; set; }

        /// <summary>
        /// Latitude and longitude are separate nullable decimals, so one can be sent without the
        /// other.
        /// </summary>
        [DataMember]
        public decimal? Latitude { get; set; }

        [DataMember]
        public decimal? Longitude { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public InstalledDeviceInfo Device { get; set; }
    }
}
