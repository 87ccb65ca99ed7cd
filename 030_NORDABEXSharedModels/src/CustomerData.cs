/*
 * Carries a customer's name, company and contact details for serialization, with the postal
 * address nested as an AddressData object rather than flattened into strings.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class CustomerData
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Null until a caller assigns an address.
        /// </summary>
        [DataMember]
        public AddressData Address { get; set; }
    }
}
