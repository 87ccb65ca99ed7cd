/*
 * Holds one customer's identity, type, name parts, mailing address, status and phone data for
 * serialization under the shared namespace. It has the same fields that AccountInfo sends with a
 * Customer prefix, here without the prefix, and adds AreaCode and Extention alongside
 * PrimaryPhoneNo.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class CustomerInfo
    {
        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// Customer type travels as both an int key and a string, and this class does not check
        /// that the two agree.
        /// </summary>
        [DataMember]
        public int CustomerTypeID { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string MiddleName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Suffix { get; set; }
        [DataMember]
        public string BusinessName { get; set; }
        [DataMember]
        public string CareOf { get; set; }
        [DataMember]
        public string AddressLine1 { get; set; }
        [DataMember]
        public string AddressLine2 { get; set; }
        [DataMember]
        public string AddressLine3 { get; set; }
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
        /// <summary>
        /// IsActive and Status are separate members, so a sender supplies each one independently.
        /// </summary>
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public bool IsBillGroup { get; set; }
        [DataMember]
        public string PrimaryPhoneNo { get; set; }

        [DataMember]
        public string AreaCode { get; set; }
        /// <summary>
        /// No DataMember Name is given, so Extention is also the serialized element name, and
        /// renaming the property changes the contract.
        /// </summary>
        [DataMember]
        public string Extention { get; set; }
    }
}
