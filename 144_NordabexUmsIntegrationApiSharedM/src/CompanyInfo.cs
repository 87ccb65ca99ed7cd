/*
 * Holds one company's identifying and contact data for serialization. It carries an int key and
 * code, a name, a three-line postal address with state and country each given as an abbreviation
 * and a full name, and phone, fax, email and website text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class CompanyInfo
    {
        [DataMember]
        public int CompanyID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string CompanyName { get; set; }
        [DataMember]
        public string AddressLine1 { get; set; }
        [DataMember]
        public string AddressLine2 { get; set; }
        [DataMember]
        public string AddressLine3 { get; set; }
        [DataMember]
        public string City { get; set; }
        /// <summary>
        /// State and country come in abbreviation-and-name pairs, and nothing here keeps the two in
        /// step, so a sender must fill both consistently.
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
        public string CompanyPhoneNo { get; set; }
        [DataMember]
        public string CompanyFax { get; set; }
        [DataMember]
        public string EmailAdrs { get; set; }
        [DataMember]
        public string WebsiteUrl { get; set; }
    }
}
