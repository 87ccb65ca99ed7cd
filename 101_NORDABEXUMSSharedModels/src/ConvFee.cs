/*
 * Holds a convenience fee's amount, maximum, override flag, tax and active flag as data members.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract()]
    public class ConvFee : ModelBase
    {
        #region Properties...

        [DataMember()]
        public decimal ConvFeeAmount { get; set; }

        [DataMember()]
        public decimal MaximumAmount { get; set; }
        
        [DataMember()]
        public bool IsAmountOverride { get; set; }

        [DataMember()]
        public decimal TaxAmount { get; set; }

        /// <summary>
        /// ConvFeeID is a separate auto-property and does not read or write the inherited ModelID,
        /// so the two IDs can differ.
        /// </summary>
        [DataMember()]
        public int ConvFeeID { get; set; }

        [DataMember()]
        public bool IsActive { get; set; }

        #endregion Properties...
    }
}
