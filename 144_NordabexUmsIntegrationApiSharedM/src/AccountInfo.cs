/*
 * Flattens one account into a single serializable record: customer identity and mailing address
 * fields carry a Customer prefix, service-location fields carry a Location prefix, and route and
 * cycle data follow. The customer block matches CustomerInfo field for field apart from that
 * prefix, without AreaCode and Extention. The class holds no logic and only shapes data.
 * Data-contract, XML and binary serialization all use the shared integration namespace, so both
 * sides of the wire agree on element names.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    /// <summary>
    /// No DataMember sets a Name or Order, so each element takes its property name and
    /// DataContractSerializer writes the elements alphabetically. Renaming a property therefore
    /// changes the wire contract.
    /// </summary>
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class AccountInfo
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public string CustomerAccountNo { get; set; }
        [DataMember]
        public bool CustomerIsActive { get; set; }
        [DataMember]
        public int CustomerTypeID { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        [DataMember]
        public string CustomerTitle { get; set; }
        [DataMember]
        public string CustomerFirstName { get; set; }
        [DataMember]
        public string CustomerMiddleName { get; set; }
        [DataMember]
        public string CustomerLastName { get; set; }
        [DataMember]
        public string CustomerSuffix { get; set; }
        [DataMember]
        public string CustomerBusinessName { get; set; }
        [DataMember]
        public string CustomerCareOf { get; set; }
        [DataMember]
        public string CustomerAddressLine1 { get; set; }
        [DataMember]
        public string CustomerAddressLine2 { get; set; }
        [DataMember]
        public string CustomerAddressLine3 { get; set; }
        [DataMember]
        public string CustomerCity { get; set; }
        [DataMember]
        public string CustomerStateAbv { get; set; }
        [DataMember]
        public string CustomerStateName { get; set; }
        [DataMember]
        public string CustomerCountryAbv { get; set; }
        [DataMember]
        public string CustomerCountryName { get; set; }
        [DataMember]
        public string CustomerZipCode { get; set; }
        [DataMember]
        public string CustomerStatus { get; set; }
        /// <summary>
        /// Value types such as this bool and the int keys cannot be null, so a missing element
        /// deserializes to false or 0 rather than signalling that the value was absent.
        /// </summary>
        [DataMember]
        public bool CustomerIsBillGroup { get; set; }
        [DataMember]
        public string CustomerPrimaryPhoneNo { get; set; }

        /// <summary>
        /// Location fields describe a service address kept apart from the customer's mailing
        /// address, so the two can differ within one account.
        /// </summary>
        [DataMember]
        public int LocationID { get; set; }
        [DataMember]
        public string LocationNo { get; set; }
        [DataMember]
        public string LocationStreetNo { get; set; }
        [DataMember]
        public string LocationStreetName { get; set; }
        [DataMember]
        public string LocationStreetSuffix { get; set; }
        [DataMember]
        public string LocationAddressLine2 { get; set; }
        [DataMember]
        public string LocationAddressLine3 { get; set; }
        [DataMember]
        public string LocationCrossStreet { get; set; }
        [DataMember]
        public string LocationCity { get; set; }
        [DataMember]
        public string LocationStateAbv { get; set; }
        [DataMember]
        public string LocationStateName { get; set; }
        [DataMember]
        public string LocationCountryAbv { get; set; }
        [DataMember]
        public string LocationCountryName { get; set; }
        [DataMember]
        public string LocationZipCode { get; set; }
        [DataMember]
        public string LocationParcelNo { get; set; }
        [DataMember]
        public string LocationDescription { get; set; }
        [DataMember]
        public string LocationRegion { get; set; }

        /// <summary>
        /// Route and cycle each arrive as an int key plus two strings, in the same way customer
        /// type is sent as both CustomerTypeID and CustomerType.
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
