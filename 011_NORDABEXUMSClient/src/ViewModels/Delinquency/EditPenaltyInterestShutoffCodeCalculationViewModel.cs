/*
 * Edits the calculation settings of one SLIP code: a minimum percent and fee, a print notice cost,
 * a scope that decides whether the minimum bills past due may be edited, and two tier lists, the
 * regular tiers and the additional tiers used when AdditionalDelq is set. Four commands add a tier
 * with the next free number or delete the selected tier, renumbering the tiers above it.
 * Validation attributes name private Boolean properties that check the percent and fee pair and
 * each tier list. Most setters also call NotifyAllPropertiesChanged, because the validity of one
 * property depends on others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Delinquency;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.Client.ViewModels.Delinquency
{
    public class EditPenaltyInterestShutoffCodeCalculationViewModel : ViewModelBase
    {
        #region Fields

        Int32 _slipCodeID;
        Decimal _minCalculationPercent;
        Decimal _minCalculationFee;
        Decimal _printNoticeCost;
        Int32 _minBillPastDue;
        Int32 _slipScopeID;
        Boolean _additionalDelq;
        Boolean _allowEditMinBillPastDue;

        /// <summary>
        /// Both tier fields are set to empty collections by the constructor and are null only if a
        /// setter is given null.
        /// </summary>
        SLIPTierViewModelCollection _slipTier;
        SLIPTierViewModel _selectedSlipTier;
        SLIPTierViewModelCollection _additionalSlipTier;
        SLIPTierViewModel _selectedAdditionalSlipTier;
        DataTable _comparisonMethodLists;
        DataTable _slipScopeLists;


        #endregion

        #region Constructors

        public EditPenaltyInterestShutoffCodeCalculationViewModel()
        {
            // This runs before the tier collections are created, so the override below finds both
            // collections null and only changes the base flag.
            IsDataAnnotationValidationEnabled = false;

            _slipTier = new SLIPTierViewModelCollection(Enumerable.Empty<SLIPTierViewModel>());
            _additionalSlipTier = new SLIPTierViewModelCollection(Enumerable.Empty<SLIPTierViewModel>());
            

            _additionalDelq = false;

            // Each command pairs an action with its can-execute check. The delete commands are
            // enabled only while a tier of the matching list is selected.
            AddDelqTierCommand = new DelegateCommand(DoAddDelqTier, CanAddDelqTier);
            DeleteDelqTierCommand = new DelegateCommand(DoDeleteDelqTier, CanDeleteDelqTier);
            AddDelqAdditionalTierCommand = new DelegateCommand(DoAddAdditionalDelqTier, CanAddAdditionalDelqTier);
            DeleteDelqAdditionalTierCommand = new DelegateCommand(DoDeleteAdditionalDelqTier, CanDeleteAdditionalDelqTier);
        }

        /// <summary>
        /// Forwards any change to the regular tier collection or its items as a SlipTier
        /// notification. Only the SlipTier setter attaches this handler; the collection created in
        /// the constructor is assigned to the field directly.
        /// </summary>
        private void _slipTier_CollectionOrItemChanged(object sender, Collections.CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => SlipTier);
        }

        private void _additionalSlipTier_CollectionOrItemChanged(object sender, Collections.CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged(() => AdditionalSlipTier);
        }

        #endregion



        #region Properties

        public Int32 SLIPCodeID
        {
            get
            {
                return _slipCodeID;
            }
            set
            {
                if (_slipCodeID != value)
                {
                    _slipCodeID = value;
                    OnPropertyChanged(() => SLIPCodeID);
                }
            }

        }

        /// <summary>
        /// The attribute refers to MinCalculationPercentAndFeeIsValid by its string name, so
        /// renaming that property breaks the link.
        /// </summary>
        [NordabexIsTrueProperty("MinCalculationPercentAndFeeIsValid", "Either fee percent or fixed amount must not be 0 and less than 100,000")]
        public Decimal MinCalculationPercent
        {
            get
            {
                return _minCalculationPercent;
            }
            set
            {
                if (_minCalculationPercent != value)
                {
                    _minCalculationPercent = value;
                    OnPropertyChanged(() => MinCalculationPercent);
                    // Percent and fee share one validity rule, so changing either one also affects
                    // the result reported for the other.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        [NordabexIsTrueProperty("MinCalculationPercentAndFeeIsValid", "Either fee percent or fixed amount must not be 0 and less than 100,000")]
        public Decimal MinCalculationFee
        {
            get
            {
                return _minCalculationFee;
            }
            set
            {
                if (_minCalculationFee != value)
                {
                    _minCalculationFee = value;
                    OnPropertyChanged(() => MinCalculationFee);
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Valid when at least one of the two values is nonzero and both have an absolute value
        /// under 100,000. For example, fee 0 and percent 5 is valid, both 0 is invalid, fee -50 is
        /// valid, and fee 150000 is invalid.
        /// </summary>
        private Boolean MinCalculationPercentAndFeeIsValid
        {
            get
            {
                if (MinCalculationFee != 0 || _minCalculationPercent != 0)
                {
                    if (Math.Abs(MinCalculationFee) < 100000 && Math.Abs(MinCalculationPercent) < 100000)
                        return true;
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Accepts 0 through 100,000 and reports errors with message NORDABEX_ELEC_1277, filled
        /// with the label and the bounds.
        /// </summary>
        [NordabexRange(0d, 100000d, ClientExceptionName.NORDABEX_ELEC_1277, new string[] { "Print notice cost", "0", "$100,000" })]
        public Decimal PrintNoticeCost
        {
            get
            {
                return _printNoticeCost;
            }
            set
            {
                if (_printNoticeCost != value)
                {
                    _printNoticeCost = value;
                    OnPropertyChanged(() => PrintNoticeCost);
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public Int32 SLIPScopeID
        {
            get
            {
                return _slipScopeID;
            }
            set
            {
                if (_slipScopeID != value)
                {
                    _slipScopeID = value;
                    OnPropertyChanged(() => SLIPScopeID);

                    // Only scope 3 unlocks editing of MinBillPastDue.
                    if (_slipScopeID == 3)
                    {
                        AllowEditMinBillPastDue = true;
                    }
                    else
                    {
                        AllowEditMinBillPastDue = false;
                        // Any other scope locks the field and forces it to 1. For example,
                        // switching from scope 3 to 2 discards an edited value of 10.
                        MinBillPastDue = 1;
                    }

                    NotifyAllPropertiesChanged();
                }
            }
        }

        public Boolean AdditionalDelq
        {
            get
            {
                return _additionalDelq;
            }
            set
            {
                if (_additionalDelq != value)
                {
                    _additionalDelq = value;
                    OnPropertyChanged(() => AdditionalDelq);
                    // AdditionalDelq decides whether AdditionalSlipTierIsValid checks the
                    // additional tiers at all, so the validation state changes along with it.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        [NordabexIsTrueProperty("SlipTierIsValid", "SLIP tiers invalid")]
        public SLIPTierViewModelCollection SlipTier
        {
            get
            {
                return _slipTier;
            }
            set
            {
                if (_slipTier != value)
                {
                    // Detaches from the old collection first, so it stops raising SlipTier
                    // notifications once it is replaced.
                    if (_slipTier != null)
                    {
                        _slipTier.CollectionOrItemChanged -= _slipTier_CollectionOrItemChanged;
                    }

                    _slipTier = value;

                    // The new collection must be non-null, because the handler is attached without
                    // a check.
                    _slipTier.CollectionOrItemChanged += _slipTier_CollectionOrItemChanged;
                    OnPropertyChanged(() => SlipTier);
                }
            }
        }

        private Boolean SlipTierIsValid
        {
            get
            {
                // A SLIP code with no active regular tier is always invalid; see
                // ValidateSlipTierCollection.
                return ValidateSlipTierCollection(_slipTier);
            }
        }

        public SLIPTierViewModel SelectedSlipTier
        {
            get
            {
                return _selectedSlipTier;
            }
            set
            {
                if (_selectedSlipTier != value)
                {
                    _selectedSlipTier = value;
                    OnPropertyChanged(() => SelectedSlipTier);
                }
            }
        }

        [NordabexIsTrueProperty("AdditionalSlipTierIsValid", "Additional SLIP tiers invalid")]
        public SLIPTierViewModelCollection AdditionalSlipTier
        {
            get
            {
                return _additionalSlipTier;
            }
            set
            {
                if (_additionalSlipTier != value)
                {
                    if (_additionalSlipTier != null)
                    {
                        _additionalSlipTier.CollectionOrItemChanged -= _additionalSlipTier_CollectionOrItemChanged;
                    }

                    _additionalSlipTier = value;

                    // As with SlipTier, the new collection must be non-null, because the handler
                    // is attached without a check.
                    _additionalSlipTier.CollectionOrItemChanged += _additionalSlipTier_CollectionOrItemChanged;
                    OnPropertyChanged(() => AdditionalSlipTier);
                }
            }
        }

        private Boolean AdditionalSlipTierIsValid
        {
            get
            {
                // When AdditionalDelq is false, this returns true whatever the additional tiers
                // contain.
                return (!AdditionalDelq || ValidateSlipTierCollection(_additionalSlipTier));
            }
        }

        public SLIPTierViewModel SelectedAdditionalSlipTier
        {
            get
            {
                return _selectedAdditionalSlipTier;
            }
            set
            {
                if (_selectedAdditionalSlipTier != value)
                {
                    _selectedAdditionalSlipTier = value;
                    OnPropertyChanged(() => SelectedAdditionalSlipTier);
                }
            }
        }

        public DataTable ComparisonMethodLists
        {
            get
            {
                return _comparisonMethodLists;
            }
            set
            {
                if (_comparisonMethodLists != value)
                {
                    _comparisonMethodLists = value;
                    OnPropertyChanged(() => ComparisonMethodLists);
                }
            }
        }

        public DataTable SLIPScopeLists
        {
            get
            {
                return _slipScopeLists;
            }
            set
            {
                if (_slipScopeLists != value)
                {
                    _slipScopeLists = value;
                    OnPropertyChanged(() => SLIPScopeLists);
                }
            }
        }

        public Boolean AllowEditMinBillPastDue
        {
            get
            {
                return _allowEditMinBillPastDue;
            }
            set
            {
                if (_allowEditMinBillPastDue != value)
                {
                    _allowEditMinBillPastDue = value;
                    OnPropertyChanged(() => AllowEditMinBillPastDue);
                }
            }
        }


        /// <summary>
        /// Accepts 0 through 255. It is editable only when SLIPScopeID is 3 and is forced to 1
        /// otherwise.
        /// </summary>
        [NordabexRange(0, 255, ClientExceptionName.NORDABEX_ELEC_1277, new string[] { "Min bill past due", "0", "255" })]
        public Int32 MinBillPastDue
        {
            get
            {
                return _minBillPastDue;
            }
            set
            {
                if (_minBillPastDue != value)
                {
                    _minBillPastDue = value;
                    OnPropertyChanged(() => MinBillPastDue);
                }
            }
        }

        /// <summary>
        /// Pushes the flag down to every tier in both lists. Only the tiers present at the time of
        /// the set are updated, and tiers added later keep their own setting.
        /// </summary>
        public override Boolean IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;

                if (SlipTier != null)
                {
                    foreach (SLIPTierViewModel vm in SlipTier)
                    {
                        vm.IsDataAnnotationValidationEnabled = value;
                    }
                }
                if (AdditionalSlipTier != null)
                {
                    foreach (SLIPTierViewModel vm in AdditionalSlipTier)
                    {
                        vm.IsDataAnnotationValidationEnabled = value;
                    }
                }
            }
        }
        #endregion

        public DelegateCommand AddDelqTierCommand { get; set; }
        public DelegateCommand DeleteDelqTierCommand { get; set; }
        public DelegateCommand AddDelqAdditionalTierCommand { get; set; }
        public DelegateCommand DeleteDelqAdditionalTierCommand { get; set; }

        private void DoAddDelqTier(Object parameter)
        {
            // The new number is one past the count of active tiers. For example, tiers 1 and 2
            // active plus one inactive tier gives 3.
            Int32 tierNo = SlipTier.Where(p => p.IsActive).Count() + 1;

            // The new tier has ID 0, zero cost and percent, belongs to this SLIP code and is
            // marked as a regular tier, not an additional one.
            SLIPTierViewModel viewModel = new SLIPTierViewModel(
                new SLIPTier
                {
                    SLIPTierID = 0,
                    SLIPTierNo = tierNo,
                    SLIPCost = 0m,
                    SLIPPercent = 0m,
                    SLIPCodeID = SLIPCodeID,
                    IsActive = true,
                    IsAdditionalDelq = false,
                    TierUnits = 999999999.99999m,
                    CCMID = 1
                });
            SlipTier.Add(viewModel);


            NotifyAllPropertiesChanged();
        }


        private Boolean CanAddDelqTier(Object parameter)
        {
            return true;
        }


        /// <summary>
        /// Requires a selection, which CanDeleteDelqTier ensures. For example, with active tiers 1,
        /// 2 and 3 and tier 2 selected, tier 3 becomes 2, so the numbers stay contiguous.
        /// </summary>
        private void DoDeleteDelqTier(Object parameter)
        {
            foreach (SLIPTierViewModel slipTierItem in SlipTier.Where(p => p.IsActive))
            {
                if (slipTierItem.SLIPTierNo > SelectedSlipTier.SLIPTierNo && slipTierItem.SLIPTierNo > 1)
                {
                    slipTierItem.SLIPTierNo -= 1;
                }
            }

            // A tier with SLIPTierID 0, as the add command creates, is removed outright. Any other
            // tier stays in the collection with number 0 and IsActive false.
            if (SelectedSlipTier.SLIPTierID == 0)
            {
                SlipTier.Remove(SelectedSlipTier);
            }
            else
            {
                SelectedSlipTier.SLIPTierNo = 0;
                SelectedSlipTier.IsActive = false;
            }

            // Selects the first remaining active tier, or null if none is left, which disables the
            // delete command.
            SelectedSlipTier = SlipTier.FirstOrDefault(x => x.IsActive);

            NotifyAllPropertiesChanged();
        }


        private Boolean CanDeleteDelqTier(Object parameter)
        {
            return SelectedSlipTier != null;
        }

        private void DoAddAdditionalDelqTier(Object parameter)
        {
            // Numbers come from the active additional tiers only, independent of the regular list.
            Int32 tierNo = AdditionalSlipTier.Where(p => p.IsActive).Count() + 1;

            // Same defaults as a regular tier, except that IsAdditionalDelq is true.
            SLIPTierViewModel viewModel = new SLIPTierViewModel(
                new SLIPTier
                {
                    SLIPTierID = 0,
                    SLIPTierNo = tierNo,
                    SLIPCost = 0m,
                    SLIPPercent = 0m,
                    SLIPCodeID = SLIPCodeID,
                    IsActive = true,
                    IsAdditionalDelq = true,
                    TierUnits = 999999999.99999m,
                    CCMID = 1
                });
            AdditionalSlipTier.Add(viewModel);

            NotifyAllPropertiesChanged();
        }
        private Boolean CanAddAdditionalDelqTier(Object parameter)
        {
            return true;
        }

        private void DoDeleteAdditionalDelqTier(Object sender)
        {
            foreach (SLIPTierViewModel slipTierItem in AdditionalSlipTier.Where(p => p.IsActive))
            {
                // Same renumbering as for regular tiers. For example, deleting additional tier 1
                // of 1, 2 and 3 makes them 1 and 2.
                if (slipTierItem.SLIPTierNo > SelectedAdditionalSlipTier.SLIPTierNo & slipTierItem.SLIPTierNo > 1)
                {
                    slipTierItem.SLIPTierNo -= 1;
                }
            }

            // The ID 0 rule matches the regular tiers: unsaved tiers are removed, others are kept
            // with number 0 and IsActive false.
            if (SelectedAdditionalSlipTier.SLIPTierID == 0)
            {
                AdditionalSlipTier.Remove(SelectedAdditionalSlipTier);
            }
            else
            {
                SelectedAdditionalSlipTier.SLIPTierNo = 0;
                SelectedAdditionalSlipTier.IsActive = false;
            }

            // Falls back to the first active additional tier, or null, which disables the delete
            // command.
            SelectedAdditionalSlipTier = AdditionalSlipTier.FirstOrDefault(x => x.IsActive);

            NotifyAllPropertiesChanged();
        }

        private Boolean CanDeleteAdditionalDelqTier(Object parameter)
        {
            return SelectedAdditionalSlipTier != null;
        }

        /// <summary>
        /// A list is valid only if the active tier numbers are unique, at least one tier is active,
        /// and every tier, active or not, reports IsValid. For example, active numbers 1, 2, 2
        /// fail, and an empty list fails.
        /// </summary>
        private Boolean ValidateSlipTierCollection(SLIPTierViewModelCollection tiers)
        {
            if (tiers.Where(x => x.IsActive).GroupBy(x => x.SLIPTierNo).All(group => group.Count() == 1))
            {
                if (tiers.Any(x => x.IsActive))
                {
                    return tiers.All(x => x.IsValid);
                }
            }
            return false;
        }
    }
}
