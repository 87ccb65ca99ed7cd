/*
 * Links a demographic item to a customer at a location. It holds a multiplier, a billable flag, an
 * effective value, and the user and time of the last change. Its ID wraps the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CustomerLocationDemographic : ModelBase
    {
        [DataMember]
        public int CustLocDemographicID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public DemographicItem DemographicItem { get; set; }

        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public Decimal Multiplier { get; set; }

        [DataMember]
        public Boolean IsBillable { get; set; }

        /// <summary>
        /// EffectiveValue is stored as given; nothing in this class calculates it from Multiplier.
        /// </summary>
        [DataMember]
        public Decimal EffectiveValue { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
