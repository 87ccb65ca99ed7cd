/*
 * Set of location attributes kept under a description: company, county, state, country, revenue
 * class, cycle, route, bill period, address parts, parcel and property, plus change tracking.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class LocationTemplate : ModelBase
    {
        /// <summary>
        /// LocationTemplateID reads and writes the inherited ModelID.
        /// </summary>
        [DataMember]
        public int LocationTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public County County { get; set; }

        [DataMember]
        public State State { get; set; }

        [DataMember]
        public Country Country { get; set; }

        [DataMember]
        public RevenueClass RevenueClass { get; set; }

        [DataMember]
        public Cycle Cycle { get; set; }

        [DataMember]
        public Route Route { get; set; }

        [DataMember]
        public BillPeriod BillPeriod { get; set; }

        /// <summary>
        /// City, ZIP code and street parts are free strings held beside the County, State and
        /// Country references; nothing here checks that they agree.
        /// </summary>
        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string ZIPCode { get; set; }

        [DataMember]
        public string ParcelNo { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string StreetSuffix { get; set; }

        [DataMember]
        public Property Property { get; set; }

        /// <summary>
        /// DateAltered reads DateTime.MinValue until a value is set.
        /// </summary>
        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
