/*
 * Joins a person to a Phone; PersonPhoneId is a separate property, so setting it leaves the
 * inherited ModelID unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class PersonPhone : ModelBase
    {
        [DataMember]
        public int PersonPhoneId { get; set; }

        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public Phone Phone { get; set; }
    }
}
