/*
 * Holds a rate's usage allowance settings: an override flag, an overage tolerance, and its
 * demographic item, usage rollover, overage penalty and aggregation types, each exposed both as an
 * object and as an ID. The ID properties read through and write into the related object, so both
 * forms of each pair describe the same object, and PenaltyDemographics is created on its first
 * read.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class RateUsageAllowance : ModelBase
    {

        private DemographicItem _demographicItem;
        private UsageRollover _usageRolloverType;
        private OveragePenalty _overagePenaltyType;
        private Aggregation _aggregationType;
        private ModelCollection<RateOveragePenaltyDemographic> _penaltyDemographics;

        public RateUsageAllowance()
        {
            // This default of true applies only when the constructor runs; DataContractSerializer
            // does not call constructors, so on deserialization the value comes from the data.
            this.CanOverrideAllowance = true;
        }

        [DataMember()]        
        public virtual int RateID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
 
        [DataMember()
        ]public virtual DemographicItem DemographicItem
        {
            get { return this._demographicItem; }
            set { this._demographicItem = value; }
        }

        [DataMember()]
        public virtual int DemographicItemID
        {
            // The getter returns 0 when no DemographicItem is set, so 0 stands both for "none" and
            // for an ID of 0.
            get { return this._demographicItem == null ? 0 : this._demographicItem.DemographicItemID; }
            set
            {
                // Setting the ID on a fresh instance creates a new DemographicItem holding only
                // that ID; for example, DemographicItemID = 5 leaves DemographicItem as a new
                // object whose DemographicItemID is 5. If an object is already set, its ID is
                // changed in place, and any other model holding that same object sees the change.
                if (this._demographicItem == null)
                    this._demographicItem = new DemographicItem();

                this._demographicItem.DemographicItemID = value;
            }
        }

        [DataMember()]
        public virtual bool CanOverrideAllowance { get; set; }

        [DataMember()]
        public virtual decimal OverageTolerance { get; set; }

        [DataMember()]
        public virtual UsageRollover UsageRolloverType
        {
            get { return this._usageRolloverType; }
            set { this._usageRolloverType = value; }
        }

        [DataMember()]
        public virtual int UsageRolloverTypeID
        {
            get
            {
                return this._usageRolloverType == null ? 0 : this._usageRolloverType.UsageRolloverTypeID;
            }
            set
            {
                // Same pattern as DemographicItemID: create the rollover object if it is absent,
                // then set its ID.
                if (this._usageRolloverType == null)
                    this._usageRolloverType = new UsageRollover();

                this._usageRolloverType.UsageRolloverTypeID = value;
            }
        }

        [DataMember()]
        public virtual OveragePenalty OveragePenaltyType
        {
            get { return this._overagePenaltyType; }
            set { this._overagePenaltyType = value; }
        }

        [DataMember()]
        public virtual int OveragePenaltyTypeID
        {
            get
            {
                return this._overagePenaltyType == null ? 0 : this._overagePenaltyType.OveragePenaltyTypeID;
            }
            set
            {
                if (this._overagePenaltyType == null)
                    this._overagePenaltyType = new OveragePenalty();

                this._overagePenaltyType.OveragePenaltyTypeID = value;
            }
        }

        [DataMember()]
        public virtual Aggregation AggregationType
        {
            get { return this._aggregationType; }
            set { this._aggregationType = value; }
        }

        [DataMember()]
        public virtual int AggregationTypeID
        {
            get { return this._aggregationType == null ? 0 : this._aggregationType.AggregationTypeID; }
            set
            {
                if (this._aggregationType == null)
                    this._aggregationType = new Aggregation();

                this._aggregationType.AggregationTypeID = value;
            }
        }

        [DataMember()]
        public virtual int UserAltered { get; set; }

        /// <summary>
        /// The credit overage penalty contains a collection of demographics
        /// </summary>
        [DataMember()]
        public virtual ModelCollection<RateOveragePenaltyDemographic> PenaltyDemographics
        {
            // The getter never returns null: on first read, or after a null set, it stores and
            // returns a new empty collection.
            get { return this._penaltyDemographics ?? (this._penaltyDemographics = new ModelCollection<RateOveragePenaltyDemographic>()); }
            set { this._penaltyDemographics = value; }
        }
    }
}
