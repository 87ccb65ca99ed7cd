/*
 * Joins a person to an Email; PersonEmailId is a separate property, so setting it leaves the
 * inherited ModelID unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class PersonEmail : ModelBase
    {
        [DataMember]
        public int PersonEmailId { get; set; }

        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public Email Email { get; set; }
    }
}
