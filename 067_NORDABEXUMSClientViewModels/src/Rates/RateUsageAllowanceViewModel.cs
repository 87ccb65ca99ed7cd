/*
 * Edits a rate's usage allowance through the wrapped RateUsageAllowance, together with its
 * collection of penalty demographics. Requirements cascade. A demographic ID above zero makes the
 * allowance required. An overage rollover type then makes a penalty required. One specific penalty
 * type then makes an aggregation required. Setters raise notifications for the flags that depend
 * on them. The indexer validates only as deep as the cascade reaches. HasErrors and
 * NotifyAllPropertiesChanged also cover each penalty demographic.
 */
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [TrackPropertyChanges(AllProperties = true)]
    [Serializable]
    public class RateUsageAllowanceViewModel : ViewModelBase<RateUsageAllowance>
    {
        /// <summary>
        /// Created in the constructor from the model's list, so the other members can use it
        /// without a null check.
        /// </summary>
        RateOveragePenaltyDemographicViewModelCollection _penaltyDemographics;
        DemographicItemViewModelCollection _availableDemographics;
        UsageRolloverViewModelCollection _availableUsageRolloverTypes;
        OveragePenaltyViewModelCollection _availableOveragePenalties;
        AggregationViewModelCollection _availableAggregations;
        /// <summary>
        /// Identifies the demographic picked in the penalty list. It is kept only here and is not
        /// stored in the model.
        /// </summary>
        int _selectedDemographicItemID;

        /// <summary>
        /// Initializes a new instance of the <see cref="RateUsageAllowanceViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public RateUsageAllowanceViewModel(RateUsageAllowance model)
            : base(model)
        {
            // Assigned through the property, so a changed notification is raised even during
            // construction.
            PenaltyDemographics = new RateOveragePenaltyDemographicViewModelCollection(model.PenaltyDemographics);
            // -1 marks no selection. CanDeletePenaltyDemographics then stays false unless an item
            // itself has ID -1.
            _selectedDemographicItemID = -1;
        }

        #region Properties

        public virtual int RateID
        {
            get { return Model.RateID; }
            set
            {
                if (Model.RateID != value)
                {
                    Model.RateID = value;
                    OnPropertyChanged(() => RateID);
                }
            }
        }

        public virtual bool IsAllowanceRequired
        {
            get
            {
                // For example, ID 0 gives false and ID 7 gives true. Every deeper requirement
                // starts from this flag.
                return DemographicItemID > 0;
            }
        }

        public virtual int DemographicItemID
        {
            get { return Model.DemographicItemID; }
            set
            {
                if (Model.DemographicItemID != value)
                {
                    Model.DemographicItemID = value;
                    OnPropertyChanged(() => DemographicItemID);
                    // All three flags depend on this ID, either directly or through the cascade,
                    // so each is notified.
                    OnPropertyChanged(() => IsAllowanceRequired);
                    OnPropertyChanged(() => IsOveragePenaltyRequired);
                    OnPropertyChanged(() => IsAggregationRequired);
                }
            }
        }

        public virtual bool CanOverrideAllowance
        {
            get { return Model.CanOverrideAllowance; }
            set
            {
                if (Model.CanOverrideAllowance != value)
                {
                    Model.CanOverrideAllowance = value;
                    OnPropertyChanged(() => CanOverrideAllowance);
                }
            }
        }

        public virtual decimal OverageTolerance
        {
            get { return Model.OverageTolerance; }
            set
            {
                if (Model.OverageTolerance != value)
                {
                    Model.OverageTolerance = value;
                    OnPropertyChanged(() => OverageTolerance);
                }
            }
        }

        public virtual int UsageRolloverTypeID
        {
            get { return Model.UsageRolloverTypeID; }
            set
            {
                if (Model.UsageRolloverTypeID != value)
                {
                    Model.UsageRolloverTypeID = value;
                    OnPropertyChanged(() => UsageRolloverTypeID);
                    // The rollover type decides whether a penalty is needed, and through that
                    // whether an aggregation is needed.
                    OnPropertyChanged(() => IsOveragePenaltyRequired);
                    OnPropertyChanged(() => IsAggregationRequired);
                }
            }
        }

        public virtual int OveragePenaltyTypeID
        {
            get { return Model.OveragePenaltyTypeID; }
            set
            {
                if (Model.OveragePenaltyTypeID != value)
                {
                    Model.OveragePenaltyTypeID = value;
                    OnPropertyChanged(() => OveragePenaltyTypeID);
                    // The penalty type affects only the aggregation flag, so
                    // IsOveragePenaltyRequired is not notified here.
                    OnPropertyChanged(() => IsAggregationRequired);
                }
            }
        }

        public virtual bool IsOveragePenaltyRequired
        {
            get
            {
                // Reads the model's rollover enum. For example, demographic 5 with OverageEnergy
                // gives true, while demographic 0 gives false for any rollover type.
                return IsAllowanceRequired &&
                    (Model.UsageRolloverType == UsageRolloverType.OverageDemand
                    || Model.UsageRolloverType == UsageRolloverType.OverageEnergy);
            }
        }

        public virtual bool IsAggregationRequired
        {
            get
            {
                // True only when a penalty is required and its type is the aggregate-account
                // positive-usage option.
                return IsOveragePenaltyRequired && Model.OveragePenaltyType == OveragePenaltyType.OnlyAllowPositiveUsageToApplyPenaltyForAggregateAccount;
            }
        }

        public virtual int AggregationTypeID
        {
            get { return Model.AggregationTypeID; }
            set
            {
                if (Model.AggregationTypeID != value)
                {
                    Model.AggregationTypeID = value;
                    OnPropertyChanged(() => AggregationTypeID);
                }
            }
        }

        public virtual RateOveragePenaltyDemographicViewModelCollection PenaltyDemographics
        {
            get { return _penaltyDemographics; }
            set
            {
                // Compared by reference, so only a different collection instance triggers a
                // notification.
                if (_penaltyDemographics != value)
                {
                    _penaltyDemographics = value;
                    OnPropertyChanged(() => PenaltyDemographics);
                }
            }
        }

        public DemographicItemViewModelCollection AvailableDemographics
        {
            get { return _availableDemographics; }
            set
            {
                _availableDemographics = value;
                // The same choices are passed to the penalty collection, so its items can offer
                // them too. No change notification is raised.
                PenaltyDemographics.DemographicItems = value;
            }
        }

        public UsageRolloverViewModelCollection AvailableUsageRolloverTypes
        {
            get { return _availableUsageRolloverTypes; }
            set
            {
                // No notification is raised, so bound views see a new list only when they read the
                // property again.
                _availableUsageRolloverTypes = value;
            }
        }


        public OveragePenaltyViewModelCollection AvailableOveragePenalties
        {
            get { return _availableOveragePenalties; }
            set
            {
                _availableOveragePenalties = value;
            }
        }


        public AggregationViewModelCollection AvailableAggregations
        {
            get { return _availableAggregations; }
            set
            {
                _availableAggregations = value;
            }
        }

        public int SelectedDemographicItemID
        {
            get { return _selectedDemographicItemID; }
            set
            {
                if (_selectedDemographicItemID != value)
                {
                    _selectedDemographicItemID = value;
                    OnPropertyChanged(() => SelectedDemographicItemID);
                    // Whether a row can be deleted depends on the selection, so that flag is
                    // notified along with it.
                    OnPropertyChanged(() => CanDeletePenaltyDemographics);
                }
            }
        }

        public bool CanDeletePenaltyDemographics
        {
            get
            {
                // True when any penalty demographic has the selected ID. An empty collection gives
                // false.
                if (PenaltyDemographics.FirstOrDefault(p => p.DemographicItemID == SelectedDemographicItemID) != null)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region Error handling

        public override bool HasErrors
        {
            get
            {
                // Errors in any penalty demographic also count as errors of this view model.
                return base.HasErrors || PenaltyDemographics.HasErrors;
            }
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();

            // Each child is refreshed too, so its bindings and validation are re-evaluated along
            // with the parent.
            foreach (RateOveragePenaltyDemographicViewModel penaltyDemogrpahics in PenaltyDemographics)
            {
                penaltyDemogrpahics.NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // With no demographic chosen, none of the allowance rules apply and only the base
                // class's messages are returned.
                if (IsAllowanceRequired == false)
                {
                    return base[columnName];
                }

                // Starts from the base class's messages for the column, then adds this view
                // model's rules.
                StringBuilder errorBuilder = new StringBuilder(base[columnName]);

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("UsageRolloverTypeID"))
                {
                    // An ID of 0 means no rollover type has been selected.
                    if (UsageRolloverTypeID == 0)
                    {
                        errorBuilder.AppendInNewLine("Please select a rollover type.");
                    }
                }

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("OverageTolerance"))
                {
                    // The bounds are inclusive. 0 and 100 pass, while -1 and 100.5 fail.
                    if (OverageTolerance < 0 || OverageTolerance > 100)
                    {
                        errorBuilder.AppendInNewLine("Overrage tolerance should be between 0 and 100%.");
                    }
                }

                // Stops here when the rollover type needs no penalty, so the penalty, aggregation
                // and demographic rules are skipped.
                if (IsOveragePenaltyRequired == false)
                {
                    return errorBuilder.ToString();
                }

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("OveragePenaltyTypeID"))
                {
                    if (OveragePenaltyTypeID == 0)
                    {
                        errorBuilder.AppendInNewLine("Please select an overage penalty type.");
                    }
                }

                // Stops here unless the penalty type needs aggregation. As a result, the
                // penalty-demographic count is checked only in the aggregation case.
                if (IsAggregationRequired == false)
                {
                    return errorBuilder.ToString();
                }

                if (string.IsNullOrEmpty(columnName) || columnName.Equals("AggregationTypeID"))
                {
                    if (AggregationTypeID == 0)
                    {
                        errorBuilder.AppendInNewLine("Please select an aggregation type.");
                    }
                }


                if (string.IsNullOrEmpty(columnName) || columnName.Equals("PenaltyDemographics"))
                {
                    // An aggregated penalty needs at least one penalty demographic row.
                    if (PenaltyDemographics.Count == 0)
                    {
                        errorBuilder.AppendInNewLine("Please add a minimum of one penalty demographic item.");
                    }
                }

                return errorBuilder.ToString();
            }
        }

        #endregion
    }
}
