/*
 * Describes one location on a route with its route ID and number, location number and address,
 * meter number, current sequence position and an optional read date.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    public class RouteDetail : ModelBase
    {
        [DataMember]
        public int RouteID { get; set; }

        [DataMember]
        public string RouteNo { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public string LocationAddress { get; set; }

        [DataMember]
        public string MeterNo { get; set; }

        /// <summary>
        /// Null when no read date is set.
        /// </summary>
        [DataMember]
        public DateTime? ReadDate { get; set; }

        [DataMember]
        public int CurrentSequence { get; set; }

    }
}
