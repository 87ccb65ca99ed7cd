/*
 * Defines a deferred charge for a company. It holds a GL code, signup, trigger and calculation
 * types, and the fixed, percentage, rounding and maximum figures with flags for which of them
 * count. It also holds the services the charge is tied to, each carrying its own apply order. The
 * class only carries these settings; no amount is computed here.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeferredCharge : ModelBase
    {
        [DataMember]
        public Int32 DeferredChargeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// The charge's own ApplyOrder is separate from the ApplyOrder held on each service
        /// association.
        /// </summary>
        [DataMember]
        public Int32 ApplyOrder { get; set; }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public GLCode GLCode { get; set; }

        [DataMember]
        public DeferredChargeSignupType DeferredChargeSignupType { get; set; }

        [DataMember]
        public DeferredChargeTriggerType DeferredChargeTriggerType { get; set; }

        [DataMember]
        public DeferredChargeCalculationType DeferredChargeCalculationType { get; set; }

        [DataMember]
        public Boolean IncludeFixedInAmountCalculation { get; set; }

        [DataMember]
        public Boolean IncludePercentageInAmountCalculation { get; set; }

        [DataMember]
        public Boolean IncludeRoundInAmountCalculation { get; set; }

        [DataMember]
        public Boolean EnforceMaxAmount { get; set; }

        [DataMember]
        public Decimal Fixed { get; set; }

        [DataMember]
        public Decimal Percentage { get; set; }

        /// <summary>
        /// RoundToMultipleOf is a whole number, unlike the decimal Fixed, Percentage and MaxAmount.
        /// </summary>
        [DataMember]
        public Int32 RoundToMultipleOf { get; set; }

        [DataMember]
        public Decimal MaxAmount { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// No constructor creates this collection, so it stays null until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember]
        public ModelCollection<DeferredChargeServiceAssociation> ServiceAssociations { get; set; }

        [DataMember]
        public Boolean UseCompanyPayoffOrder { get; set; }
    }
}
