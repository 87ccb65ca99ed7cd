/*
 * Records a special condition applied to a customer location over a date range. It holds both the
 * full SpecialCondition object and that condition's ID, code and description as flat fields.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class CustomerLocationSpecialConditionModel : ModelBase
    {
        [DataMember]
        public int CustomerLocationSpecialConditionID 
        { 
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        /// <summary>
        /// The nested SpecialCondition and the flat SpecialConditionID, code and description are
        /// independent properties; nothing here copies one into the other.
        /// </summary>
        [DataMember]
        public SpecialConditionModel SpecialCondition { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public int SpecialConditionID { get; set; }

        [DataMember]
        public string SpecialConditionCode { get; set; }

        [DataMember]
        public string SpecialConditionDesc { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// ExpirationDate is not nullable, so it reads as DateTime.MinValue when unset, whatever
        /// HasExpiration holds.
        /// </summary>
        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int UserAlteredID { get; set; }

        [DataMember]
        public bool HasExpiration { get; set; }
    }
}
