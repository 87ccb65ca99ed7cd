/*
 * Serializable lease record that links a customer and a location by ID, with move-in and move-out
 * dates and the current rent. Neither date is nullable, so an unset date reads DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Lease : ModelBase
    {
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual DateTime MoveInDate { get; set; }

        [DataMember]
        public virtual DateTime MoveOutDate { get; set; }

        [DataMember]
        public virtual decimal CurrentRent { get; set; }
    }
}
