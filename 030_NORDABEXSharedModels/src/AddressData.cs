/*
 * Holds a postal address as six plain strings for data contract and binary serialization; customer
 * records and e-check billing addresses embed it as a nested object.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class AddressData
    {
        [DataMember]
        public string AddressLine1 { get; set; }
        
        [DataMember]
        public string AddressLine2 { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string ZIP { get; set; }

        [DataMember]
        public string Country { get; set; }
    }
}
