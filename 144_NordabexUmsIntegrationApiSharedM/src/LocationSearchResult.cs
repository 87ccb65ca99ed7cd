/*
 * Serializable search result with address fields, built on SearchResult.
 * LocationDeviceSearchResult extends it further with device fields, and both types share one
 * contract namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class LocationSearchResult : SearchResult
    {
        /// <summary>
        /// DataContractSerializer writes SearchResult members before these, then sorts these by
        /// name. Renaming one of these properties moves its element on the wire.
        /// </summary>
        [DataMember]
        public string StreetNo { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string StreetSuffix { get; set; }

        [DataMember]
        public string AddressLine2 { get; set; }

        [DataMember]
        public string AddressLine3 { get; set; }

        /// <summary>
        /// BuildingNo and UnitNo exist only on this type and its subclass, not on LocationInfo.
        /// </summary>
        [DataMember]
        public string BuildingNo { get; set; }

        [DataMember]
        public string UnitNo { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string StateAbv { get; set; }

        [DataMember]
        public string StateName { get; set; }

        [DataMember]
        public string CountryAbv { get; set; }

        [DataMember]
        public string CountryName { get; set; }

        [DataMember]
        public string ZipCode { get; set; }

        [DataMember]
        public string ParcelNo { get; set; }

        [DataMember]
        public string LocationDescription { get; set; }
    }
}
