/*
 * Wraps a utility and its tax exemptions as bindable view models. Each exemption raises changing
 * and changed notifications around every model write. It checks that `Percentage` lies in (0, 100]
 * only while it is selected and validation is on. The utility view model builds one exemption view
 * model per model exemption and passes its validation flag, reset, refresh and state controller on
 * to them. It reports changes or errors if it or any exemption has them. Both types forward every
 * property change to an optional IStateController registered through `NotifyStateChange`.
 */
namespace NORDABEX.UMS.Client.Common.ViewModels.Utilities
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using NORDABEX.UMS.Client.ViewModels.Interfaces;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Utilities;

    /// <summary>
    /// Exemption entry that can be selected and shown by the description of its tax type.
    /// </summary>
    public class TaxExemptionViewModel : ViewModelBase<UtilityTaxExemption>, ISelectable, IDisplayName
    {
        #region Fields

        private TaxTypeViewModel _taxType;
        private IStateController _stateController;

        #endregion

        #region Constructors

        /// <summary>
        /// The TaxType wrapper is built once from `model.TaxType`. Replacing it later through the
        /// `TaxType` setter changes neither `Model.TaxType` nor `TaxTypeID`.
        /// </summary>
        public TaxExemptionViewModel(UtilityTaxExemption model)
            : base(model)
        {
            this._taxType = new TaxTypeViewModel(model.TaxType);
        }

        #endregion

        #region Properties

        public int TaxTypeID
        {
            get
            {
                return this.Model.TaxTypeID;
            }
            set
            {
                if (this.Model.TaxTypeID != value)
                {
                    // Changing is raised before the model is written and changed after it, and
                    // only when the value really differs.
                    this.OnPropertyChanging(nameof(TaxTypeID));
                    this.Model.TaxTypeID = value;
                    OnPropertyChanged(nameof(TaxTypeID));
                }
            }
        }

        public TaxTypeViewModel TaxType
        {
            get { return this._taxType; }
            set
            {
                if (this._taxType != value)
                {
                    this.OnPropertyChanging(nameof(TaxType));
                    this._taxType = value;
                    OnPropertyChanged(nameof(TaxType));
                }
            }
        }

        public decimal Percentage
        {
            get
            {
                return this.Model.Percentage;
            }
            set
            {
                if (this.Model.Percentage != value)
                {
                    this.OnPropertyChanging(nameof(Percentage));
                    this.Model.Percentage = value;
                    OnPropertyChanged(nameof(Percentage));
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.Model.IsSelected;
            }
            set
            {
                if (this.Model.IsSelected != value)
                {
                    this.OnPropertyChanging(nameof(IsSelected));
                    this.Model.IsSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        /// <summary>
        /// Reads the description from the model's tax type, not from the `TaxType` wrapper, so
        /// replacing the wrapper does not change the displayed name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Model.TaxType.Description;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Column error text: whatever the base class reports, plus the percentage rule below.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // Starts from the base message so the percentage error is added to, rather than
            // replacing, the base errors.
            var message = new StringBuilder(base[columnName]);

            if (this.IsDataAnnotationValidationEnabled && this.IsSelected)
            {
                // A null or empty column name asks for the whole object, so the rule applies then
                // as well. Example: 0 or 100.01 fails and 100 passes, while an unselected
                // exemption never gets this error.
                if (string.IsNullOrEmpty(columnName) || columnName.Equals(nameof(Percentage)))
                {
                    if (this.Percentage <= 0 || this.Percentage > 100)
                    {
                        message.AppendInNewLine(string.Format("{0} should be greater than {1} and less than or equal to {2}", nameof(Percentage), 0, 100));
                    }
                }
            }

            return message.ToString();
        }

        #endregion

        #region ViewModelBase members
        /// <summary>
        /// Stores the controller that each later property change will notify.
        /// </summary>
        public void NotifyStateChange(IStateController c)
        {
            this._stateController = c;
        }

        /// <summary>
        /// The base notification runs first, then the controller is told about the change; with no
        /// controller, only the base notification happens.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {
            base.OnPropertyChanged(PropertyName);
            this._stateController?.NotifyStateChange();
        }
        #endregion
    }

    /// <summary>
    /// Utility view model that treats its exemption list as part of its own change, error and
    /// validation state.
    /// </summary>
    public class UtilityViewModel : ViewModelBase<Utility>
    {
        private List<TaxExemptionViewModel> _taxExemptions;
        private IStateController _stateController;

        public UtilityViewModel(Utility model)
            : base(model)
        {
            // One wrapper per model exemption, built once, which needs `model.TaxExemptions` to be
            // non-null. A list assigned later through the setter does not update the model.
            this._taxExemptions = model.TaxExemptions.Select(p => new TaxExemptionViewModel(p)).ToList();
        }

        public List<TaxExemptionViewModel> TaxExemptions
        {
            get
            {
                return this._taxExemptions;
            }
            set
            {
                if (this._taxExemptions != value)
                {
                    this._taxExemptions = value;
                    OnPropertyChanged(nameof(TaxExemptions));
                }
            }
        }

        /// <summary>
        /// Sets the flag on the utility and on each exemption currently in the list; exemptions
        /// added later keep their own setting.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                this.TaxExemptions.ForEach(o => o.IsDataAnnotationValidationEnabled = value);
            }
        }

        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            this.TaxExemptions.ForEach(o => o.ResetHasChanges());
        }

        /// <summary>
        /// True if the utility itself or any exemption has unsaved changes.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                return base.HasChanges || this.TaxExemptions.Any(p => p.HasChanges);
            }
        }

        /// <summary>
        /// An error on any single exemption makes the whole utility report errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return base.HasErrors || this.TaxExemptions.Any(p => p.HasErrors);
            }
        }

        /// <summary>
        /// Refreshes the utility first, then each exemption, so every exemption re-runs its
        /// validation.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            this.TaxExemptions.ForEach(p => p.NotifyAllPropertiesChanged());
        }

        /// <summary>
        /// The same controller is handed to every current exemption, so changes on either level
        /// reach it. A list assigned afterwards must be registered again.
        /// </summary>
        public void NotifyStateChange(IStateController c)
        {
            this._stateController = c;
            this.TaxExemptions.ForEach(p => p.NotifyStateChange(c));
        }

        protected override void OnPropertyChanged(string PropertyName)
        {
            base.OnPropertyChanged(PropertyName);
            this._stateController?.NotifyStateChange();
        }
    }
}
