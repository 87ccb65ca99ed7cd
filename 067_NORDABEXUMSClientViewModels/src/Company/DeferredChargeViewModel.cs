/*
 * Wraps a DeferredCharge model for editing in a bound form. Nearly every property reads and writes
 * straight through to the model and raises a change notification so the view refreshes. Attributes
 * on the properties declare required fields, length limits and numeric ranges. Error text per
 * column comes from the base indexer, but only once IsValidating is switched on, so a fresh form
 * shows no errors until validation is requested.
 */
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class DeferredChargeViewModel : ViewModelBase<DeferredCharge>
    {
        /// <summary>
        /// Read-only here, so the id can only come from the model passed to the constructor.
        /// </summary>
        public int DeferredChargeID
        {
            get { return this.Model.DeferredChargeID; }
        }

        /// <summary>
        /// Code is required and limited to 6 characters. The label and limit strings are passed
        /// along with the rule for the error text.
        /// </summary>
        [NordabexRequired("code")]
        [NordabexStringLength(6, ControlEnumerations.ClientExceptionName.StringLengthMax, "code", "6")]
        public string Code
        {
            get { return this.Model.Code; }
            set
            {
                this.Model.Code = value;
                // The lambda names the property for the notification, so bindings on Code refresh
                // after the model is updated.
                this.OnPropertyChanged(() => this.Code);
            }
        }

        [NordabexRequired("description")]
        [NordabexStringLength(200, ControlEnumerations.ClientExceptionName.StringLengthMax, "description", "200")]
        public string Description
        {
            get { return this.Model.Description; }
            set
            {
                this.Model.Description = value;
                this.OnPropertyChanged(() => this.Description);
            }
        }
        
        /// <summary>
        /// ApplyOrder carries no validation attribute, so any int, including negatives, is accepted
        /// here.
        /// </summary>
        public int ApplyOrder
        {
            get { return this.Model.ApplyOrder; }
            set
            {
                this.Model.ApplyOrder = value;
                this.OnPropertyChanged(() => this.ApplyOrder);
            }
        }


        public bool IsActive
        {
            get { return this.Model.IsActive; }
            set
            {
                this.Model.IsActive = value;
                this.OnPropertyChanged(() => this.IsActive);
            }
        }

        /// <summary>
        /// This and the next two enum-typed properties are marked required. They otherwise pass
        /// values through unchanged.
        /// </summary>
        [NordabexRequired("signup type")]
        public DeferredChargeSignupType DeferredChargeSignupType
        {
            get { return this.Model.DeferredChargeSignupType; }
            set
            {
                this.Model.DeferredChargeSignupType = value;
                this.OnPropertyChanged(() => this.DeferredChargeSignupType);
            }
        }

        [NordabexRequired("trigger type")]
        public DeferredChargeTriggerType DeferredChargeTriggerType
        {
            get { return this.Model.DeferredChargeTriggerType; }
            set
            {
                this.Model.DeferredChargeTriggerType = value;
                this.OnPropertyChanged(() => this.DeferredChargeTriggerType);
            }
        }

        [NordabexRequired("calculation type")]
        public DeferredChargeCalculationType DeferredChargeCalculationType
        {
            get { return this.Model.DeferredChargeCalculationType; }
            set
            {
                this.Model.DeferredChargeCalculationType = value;
                this.OnPropertyChanged(() => this.DeferredChargeCalculationType);
            }
        }

        public bool IncludeFixedInAmountCalculation
        {
            get { return this.Model.IncludeFixedInAmountCalculation; }
            set
            {
                this.Model.IncludeFixedInAmountCalculation = value;
                this.OnPropertyChanged(() => this.IncludeFixedInAmountCalculation);
                // AmountCalculatorSelected has no setter and is derived from the three include
                // flags. Each flag's setter must therefore announce it too, or bound views and its
                // validation result would stay stale.
                this.OnPropertyChanged(() => this.AmountCalculatorSelected);
            }
        }

        public bool IncludePercentageInAmountCalculation
        {
            get { return this.Model.IncludePercentageInAmountCalculation; }
            set
            {
                this.Model.IncludePercentageInAmountCalculation = value;
                this.OnPropertyChanged(() => this.IncludePercentageInAmountCalculation);
                this.OnPropertyChanged(() => this.AmountCalculatorSelected);
            }
        }

        public bool IncludeRoundInAmountCalculation
        {
            get { return this.Model.IncludeRoundInAmountCalculation; }
            set
            {
                this.Model.IncludeRoundInAmountCalculation = value;
                this.OnPropertyChanged(() => this.IncludeRoundInAmountCalculation);
                this.OnPropertyChanged(() => this.AmountCalculatorSelected);
            }
        }

        public bool EnforceMaxAmount
        {
            get { return this.Model.EnforceMaxAmount; }
            set
            {
                this.Model.EnforceMaxAmount = value;
                this.OnPropertyChanged(() => this.EnforceMaxAmount);
            }
        }

        /// <summary>
        /// Fixed must lie between 0 and 1000. The last three strings are the display forms of the
        /// field name and bounds.
        /// </summary>
        [NordabexRangeProperty("Fixed", 0, 1000, ControlEnumerations.ClientExceptionName.NumericRange, "Fixed amount", "$0", "$1,000")]
        public decimal Fixed
        {
            get { return this.Model.Fixed; }
            set
            {
                this.Model.Fixed = value;
                this.OnPropertyChanged(() => this.Fixed);
            }
        }

        [NordabexRangeProperty("Percentage", 0, 100, ControlEnumerations.ClientExceptionName.NumericRange, "Percentage amount", "0%", "100%")]
        public decimal Percentage
        {
            get { return this.Model.Percentage; }
            set
            {
                this.Model.Percentage = value;
                this.OnPropertyChanged(() => this.Percentage);
            }
        }

        /// <summary>
        /// The lower bound is 1, not 0, so a round-to value of 0 falls outside the range.
        /// </summary>
        [NordabexRangeProperty("RoundToMultipleOf", 1, 1000, ControlEnumerations.ClientExceptionName.NumericRange, "Round to multiple of value", "1", "1,000")]
        public int RoundToMultipleOf
        {
            get { return this.Model.RoundToMultipleOf; }
            set
            {
                this.Model.RoundToMultipleOf = value;
                this.OnPropertyChanged(() => this.RoundToMultipleOf);
            }
        }

        /// <summary>
        /// MaxAmount is range-checked from 0 to 10000 on its own. The attribute does not depend on
        /// EnforceMaxAmount.
        /// </summary>
        [NordabexRangeProperty("MaxAmount", 0, 10000, ControlEnumerations.ClientExceptionName.NumericRange, "Max amount", "$0", "$10,000")]
        public decimal MaxAmount
        {
            get { return this.Model.MaxAmount; }
            set
            {
                this.Model.MaxAmount = value;
                this.OnPropertyChanged(() => this.MaxAmount);
            }
        }

        public GLCode GLCode
        {
            get
            {
                return this.Model.GLCode;
            }
            set
            {
                this.Model.GLCode = value;
                this.OnPropertyChanged(() => this.GLCode);
            }
        }

        public Shared.Models.Company Company
        {
            get
            {
                return this.Model.Company;
            }
            set
            {
                this.Model.Company = value;
                // The lambda omits "this." but names the same Company property, so the
                // notification is the same.
                this.OnPropertyChanged(() => Company);
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises a notification here. Adding or removing items
        /// in the existing collection does not pass through this setter.
        /// </summary>
        public ModelCollection<DeferredChargeServiceAssociation> ServiceAssociations
        {
            get { return this.Model.ServiceAssociations; }
            set
            {
                this.Model.ServiceAssociations = value;
                this.OnPropertyChanged(() => this.ServiceAssociations);
            }
        }

        
        public bool UseCompanyPayoffOrder
        {
            get { return this.Model.UseCompanyPayoffOrder; }
            set
            {
                this.Model.UseCompanyPayoffOrder = value;
                this.OnPropertyChanged(() => this.UseCompanyPayoffOrder);
            }
        }

        /// <summary>
        /// True when at least one of the three include flags is set. For example, fixed false,
        /// percentage true and round false gives true, while all three false gives false, which the
        /// is-true attribute checks. It reads the view-model properties, which read the model.
        /// </summary>
        [NordabexIsTrueProperty("AmountCalculatorSelected", ControlEnumerations.ClientExceptionName.DependencyObjectRequiresTrue)]
        public bool AmountCalculatorSelected
        {
            get { return this.IncludeFixedInAmountCalculation || this.IncludePercentageInAmountCalculation || this.IncludeRoundInAmountCalculation; }
        }

        /// <summary>
        /// A model counts as new when RowVersion is null or an empty array. Any non-empty value
        /// counts as an existing record.
        /// </summary>
        public bool IsNew => Model.RowVersion == null || Model.RowVersion.Length == 0;

        public DeferredChargeViewModel(DeferredCharge DeferredCharge)
            : base(DeferredCharge)
        {

        }

        /// <summary>
        /// Lists and combo boxes that call ToString show the code. This is null if Code was never
        /// set.
        /// </summary>
        public override string ToString()
        {
            return this.Code;
        }

        public string IsActiveString
        {
            get
            {
                // Display text derived from the model's IsActive flag.
                return this.Model.IsActive ? "Active" : "Inactive";
            }
        }

        private bool _IsValidating;
        /// <summary>
        /// Off by default, which keeps validation messages hidden.
        /// </summary>
        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                // Skipping an unchanged value avoids a needless refresh of every binding.
                if (this._IsValidating == value)
                {
                    return;
                }

                this._IsValidating = value;
                // Raising change for all properties makes the view re-query each column through
                // the indexer, so errors appear or vanish at once when the flag flips.
                this.NotifyAllPropertiesChanged();
            }
        }
        public override string this[string columnName]
        {
            get
            {
                // While validation is off, every column reports an empty string, which the view
                // treats as no error.
                if (!this.IsValidating)
                {
                    return string.Empty;
                }

                // Once validating, the base indexer supplies the error text for the column,
                // presumably driven by the attributes declared above.
                return base[columnName];
            }
        }

        /// <summary>
        /// Defers to the base without consulting IsValidating, so the model can be invalid while
        /// the form still shows no errors.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

    }
}
