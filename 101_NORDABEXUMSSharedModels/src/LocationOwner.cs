/*
 * Links a Customer to a Location with a flag telling whether that customer is the owner, plus the
 * last change time and user; LocationOwnerID aliases the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class LocationOwner : ModelBase
    {
        [DataMember]
        public int LocationOwnerID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public Customer Owner { get; set; }

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public bool IsOwner { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
