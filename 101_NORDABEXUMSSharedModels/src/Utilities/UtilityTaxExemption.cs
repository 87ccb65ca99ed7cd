/*
 * Serializable record of a tax-type exemption for a utility, with a percentage and a selection
 * flag. Utility and TaxType are created on first read, so the ID pass-through properties never
 * dereference null. The IDs travel only inside those nested objects, because the flat ID
 * properties are excluded from the contract.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Utilities
{
    [Serializable]
    [DataContract]
    public class UtilityTaxExemption : ModelBase
    {
        private Utility _utility;
        private TaxType _taxType;

        /// <summary>
        /// Writing this before Utility is assigned fills a newly created Utility; assigning Utility
        /// afterwards replaces that object and the ID it held.
        /// </summary>
        [IgnoreDataMember]
        public int UtilityID
        {
            get { return this.Utility.UtilityID; }
            set { this.Utility.UtilityID = value; }
        }

        [DataMember]
        public Utility Utility
        {
            get { return _utility ?? (_utility = new Utility()); }
            set { _utility = value; }
        }

        [IgnoreDataMember]
        public int TaxTypeID
        {
            get { return this.TaxType.TaxTypeID; }
            set { this.TaxType.TaxTypeID = value; }
        }

        [DataMember]
        public TaxType TaxType
        {
            get { return _taxType ?? (_taxType = new TaxType()); }
            set { _taxType = value; }
        }

        [DataMember]
        public decimal Percentage { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

/// <summary>
/// Whether the exemption should be selected to be exempted from tax
/// </summary>
        [DataMember]
        public bool IsSelected { get; set; }
    }
}
