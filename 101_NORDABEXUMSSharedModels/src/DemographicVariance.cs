/*
 * Adjusts one customer location demographic by an amount between an effective date and an expiry
 * date. It also holds a description, a reference, and the user and time of the last change.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DemographicVariance : ModelBase
    {
        [DataMember]
        public Int32 DemographicVarianceID 
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public CustomerLocationDemographic CustomerLocationDemographic{ get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public Decimal Amount { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// Both dates are non-nullable, so an expiry that was never set reads as DateTime.MinValue
        /// rather than as open-ended.
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public String Reference { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
