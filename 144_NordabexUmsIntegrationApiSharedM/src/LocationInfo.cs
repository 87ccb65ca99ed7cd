/*
 * Serializable address and routing record for one location. It holds company and location IDs,
 * street and address lines, city, state, country and postal code. It also carries parcel,
 * description and region, and the route and cycle, each given by ID, code and name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class LocationInfo
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        /// <summary>
        /// Street number and postal code are strings, so values such as a number with a letter
        /// suffix, or a code with leading zeros, are kept exactly as given.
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
        /// Unlike LocationSearchResult, this record has CrossStreet but no BuildingNo or UnitNo.
        /// Mapping between the two types therefore cannot carry every field.
        /// </summary>
        [DataMember]
        public string CrossStreet { get; set; }
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// State and country each appear as an abbreviation and a full name. They are separate
        /// members and are not checked against each other.
        /// </summary>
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

        [DataMember]
        public string Region { get; set; }

        /// <summary>
        /// RouteID and CycleID are non-nullable ints, so a location without a route or cycle
        /// deserializes as 0 while the code and name strings stay null.
        /// </summary>
        [DataMember]
        public int RouteID { get; set; }

        [DataMember]
        public string RouteNo { get; set; }

        [DataMember]
        public string Route { get; set; }

        [DataMember]
        public int CycleID { get; set; }

        [DataMember]
        public string CycleCode { get; set; }

        [DataMember]
        public string Cycle { get; set; }
    }
}
