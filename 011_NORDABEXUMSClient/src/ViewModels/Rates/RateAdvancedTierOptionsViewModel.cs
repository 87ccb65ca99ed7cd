/*
 * Wraps a rate tier multiplier model and a prorate option model in child view models and presents
 * them as one editable unit. Change tracking, error state, the validation switch, change reset and
 * property notifications are all forwarded to both children. Change and error reporting depend on
 * CanEdit, so a form in Edit mode without full rate-setup permission reports neither.
 */
using System;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Rates;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class RateAdvancedTierOptionsViewModel : ViewModelBase
    {
        private RateTierMultiplierViewModel _rateTierMultiplier;
        private ProrateOptionViewModel _prorateOption;
        private FormMode _mode;

        public RateAdvancedTierOptionsViewModel(RateTierMultiplier rateTierMultiplier, ProrateOption prorateOption, FormMode mode)
        {
            _rateTierMultiplier = new RateTierMultiplierViewModel(rateTierMultiplier);
            _prorateOption = new ProrateOptionViewModel(prorateOption);
            // The mode is fixed at construction, and IsInEditMode and CanEdit are derived from it
            // on each read.
            _mode = mode;
        }

        public RateTierMultiplierViewModel RateTierMultiplier
        {
            get
            {
                return _rateTierMultiplier;
            }

            set
            {
                // Only a different instance counts as a change, so reassigning the same object
                // raises no notification.
                if (!ReferenceEquals(_rateTierMultiplier, value))
                {
                    _rateTierMultiplier = value;
                    OnPropertyChanged(() => RateTierMultiplier);
                }
            }
        }

        public ProrateOptionViewModel ProrateOption
        {
            get
            {
                return _prorateOption;
            }

            set
            {
                if (!ReferenceEquals(_prorateOption, value))
                {
                    // Two distinct instances with the same ProrateID count as the same option, so
                    // neither assignment nor notification happens. If either side is null, the new
                    // value is always assigned.
                    if (value != null && _prorateOption != null)
                    {
                        if (value.ProrateID == _prorateOption.ProrateID)
                        {
                            return;
                        }
                    }

                    _prorateOption = value;
                    OnPropertyChanged(() => ProrateOption);
                }
            }
        }

        public bool IsInEditMode
        {
            get { return _mode == FormMode.Edit; }
        }

        public bool CanEdit
        {
            // Any mode other than Edit allows editing. In Edit mode, the rate-setup permission
            // must be at least Full.
            get { return !IsInEditMode || AccessManager.GetPermission(UMSActivity.CMP_RATE_SETUP) >= (int)AccessPermission.Full; }
        }

        public override bool HasChanges
        {
            // Returns false whenever CanEdit is false, even if a child holds changes. Otherwise
            // any one of base, multiplier or prorate option having changes is enough.
            get { return CanEdit && (base.HasChanges || RateTierMultiplier.HasChanges || ProrateOption.HasChanges); }
        }

        public override bool HasErrors
        {
            get { return CanEdit && (base.HasErrors || RateTierMultiplier.HasErrors || ProrateOption.HasErrors); }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }

            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                // Both children receive the same flag, so validation is switched on or off for the
                // whole unit at once.
                RateTierMultiplier.IsDataAnnotationValidationEnabled = value;
                ProrateOption.IsDataAnnotationValidationEnabled = value;
            }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            RateTierMultiplier.ResetHasChanges();
            ProrateOption.ResetHasChanges();
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            RateTierMultiplier.NotifyAllPropertiesChanged();
            ProrateOption.NotifyAllPropertiesChanged();
        }
    }
}
