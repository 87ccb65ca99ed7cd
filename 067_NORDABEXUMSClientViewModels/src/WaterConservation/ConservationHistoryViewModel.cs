/*
 * Presents a read-only conservation history record, flattening its allocation association and
 * demographic item into display values. The constructor fills a missing association or demographic
 * item with a new empty model and wraps each in a child view model. The derived getters read
 * through those children and return 0 or an empty string when a link is missing. No property has a
 * setter, so this class raises no change notifications.
 */
namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    using System;

    using NORDABEX.UMS.Client.ViewModels.Rubs;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.WaterConservation;

    public class ConservationHistoryViewModel : ViewModelBase<ConservationHistory>
    {
        /// <summary>
        /// Assigned only in the constructor, always from a non-null model.
        /// </summary>
        private ConservationAssociationViewModel _ConservationAssociation;
        private DemographicItemViewModel _DemographicItem;

        public int ConservationHistoryID
        {
            get
            {
                return this.Model.ConservationHistoryID;
            }
        }

        public ConservationAssociationViewModel ConservationAssociation
        {
            get
            {
                return this._ConservationAssociation;
            }
        }

        public int AllocationDetailID
        {
            get
            {
                // This guard returns 0 only if the child was never built; after construction the
                // association view model is always present.
                if (this.ConservationAssociation == null)
                {
                    return 0;
                }

                return this.ConservationAssociation.AllocationDetailID;
            }
        }

        public string AllocationDetailDescription
        {
            get
            {
                if (this.ConservationAssociation == null)
                {
                    return string.Empty;
                }

                return this.ConservationAssociation.AllocationDetailDescription;
            }
        }

        public DateTime BillPeriod
        {
            get
            {
                return this.Model.BillPeriod;
            }
        }

        public decimal AllocationAmount
        {
            get
            {
                return this.Model.AllocationAmount;
            }
        }

        public decimal OriginalEstimate
        {
            get
            {
                return this.Model.OriginalEstimate;
            }
        }

        public DemographicItemViewModel DemographicItem
        {
            get
            {
                return this._DemographicItem;
            }
        }

        public int DemographicItemID
        {
            get
            {
                if (this.DemographicItem == null)
                {
                    return 0;
                }

                return this.DemographicItem.DemographicItemID;
            }
        }

        public int DemographicTypeID
        {
            get
            {
                if (this.DemographicItem == null)
                {
                    return 0;
                }

                // The constructor fills a missing demographic item but not a missing category, so
                // the category can still be null here and gives 0.
                if (this.DemographicItem.DemographicCategory == null)
                {
                    return 0;
                }

                return this.DemographicItem.DemographicCategory.DemographicTypeID;
            }
        }

        public string DemographicItemDescription
        {
            get
            {
                if (this.DemographicItem == null)
                {
                    return string.Empty;
                }

                return this.DemographicItem.Description;
            }
        }

        public string DemographicCategoryDescription
        {
            get
            {
                if (this.DemographicItem == null)
                {
                    return string.Empty;
                }

                if (this.DemographicItem.DemographicCategory == null)
                {
                    return string.Empty;
                }

                // Reads through the same category that the type ID uses; a missing item or
                // category gives an empty string.
                return this.DemographicItem.DemographicCategory.Description;
            }
        }

        public string DemographicTypeDescription
        {
            get
            {
                if (this.DemographicItem == null)
                {
                    return string.Empty;
                }

                if (this.DemographicItem.DemographicCategory == null)
                {
                    return string.Empty;
                }

                // The type description comes from the category itself, not from a separate type
                // object.
                return this.DemographicItem.DemographicCategory.DemographicTypeDescription;
            }
        }

        public decimal DemographicValue
        {
            get
            {
                return this.Model.DemographicValue;
            }
        }

        public DateTime HistoryFrom
        {
            get
            {
                return this.Model.HistoryFrom;
            }
        }

        public long TranID
        {
            get
            {
                return this.Model.TranID;
            }
        }

        public ConservationHistoryViewModel(ConservationHistory conservationHistory) : base(conservationHistory)
        {
            // Filling these before the view models are built means both children wrap real
            // objects, even for a history row that has no association or demographic item.
            if (this.Model.ConservationAssociation == null)
                this.Model.ConservationAssociation = new ConservationAssociation();

            if (this.Model.DemographicItem == null)
                this.Model.DemographicItem = new DemographicItem();


            // Each child view model wraps the object now held by the model.
            this._ConservationAssociation = new ConservationAssociationViewModel(this.Model.ConservationAssociation);
            this._DemographicItem = new DemographicItemViewModel(this.Model.DemographicItem);
        }
    }
}
