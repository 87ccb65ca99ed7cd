/*
 * Data-contract model of a discount, built on CodeLibraryBase. It carries the owning company, an
 * optional GL code, a CCM link, fixed and variable cost amounts, an expiration day count and a
 * discount-date flag.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Discounts
{
    [Serializable, DataContract]
    public class Discount : CodeLibraryBase
    {
        [DataMember]
        public int DiscountID { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// Nullable, so a discount can have no GL code at all, which is distinct from an ID of 0.
        /// </summary>
        [DataMember]
        public int? GLCodeID { get; set; }

        [DataMember]
        public int CCMID { get; set; }

        [DataMember]
        public Decimal FixedCost { get; set; }

        [DataMember]
        public Decimal VarCost { get; set; }

        /// <summary>
        /// Int16, so the day count cannot go above 32767.
        /// </summary>
        [DataMember]
        public Int16 ExpirationDays { get; set; }

        [DataMember]
        public bool IsDiscountDate { get; set; }
    }
}
