/*
 * Joins a person to an Address; PersonAddressId is its own property, not the inherited ModelID, so
 * setting it leaves ModelID unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class PersonAddress : ModelBase
    {
        [DataMember]
        public int PersonAddressId { get; set; }

        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public Address Address { get; set; }
    }
}
