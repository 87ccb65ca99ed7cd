using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class DeferredChargeOptViewModel : ViewModelBase<DeferredChargeOpt> {
        #region Private Members
        /// <summary>
        /// Starts false, so no messages show until the option is marked for validation.
        /// </summary>
        private bool _IsValidating = false;
        #endregion
        
        #region Wrappers
        public DeferredCharge DeferredCharge { 
            get {
                return Model.DeferredCharge;
            }
            // These setters raise a change on every assignment, with no check for an equal value.
            set {
                Model.DeferredCharge = value;
                OnPropertyChanged(() => DeferredCharge);
            }
        }

        public bool AccountGetsCharge {
            get {
                return Model.AccountGetsCharge;
            }
            set {
                Model.AccountGetsCharge = value;
                OnPropertyChanged(() => AccountGetsCharge);
            }
        }
        #endregion Wrappers

        #region Constructors
        public DeferredChargeOptViewModel(DeferredChargeOpt deferredChargeOpt)
            : base(deferredChargeOpt) {
        }
        #endregion


        #region Properties
        /// <summary>
        /// Gets and sets a value indicating if validation is to be done on this object.
        /// Validation is only done on objects that are to be persisted or validated.
        /// </summary>
        public bool IsValidating {
            get {
                return _IsValidating;
            }
            set {
                if (_IsValidating == value) {
                    return;
                }
                _IsValidating = value;
                // Changing the flag raises a change for all properties, so every bound field is
                // checked again.
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets the validation message of the property specified.
        /// </summary>
        /// <param name="columnName">The name of the property to be validated.</param>
        /// <returns>The validation message.</returns>
        public override string this[string columnName] {
            get {
                // While not validating each field reports an empty message.
                if (!IsValidating) {
                    return string.Empty;
                }
                return base[columnName];
            }
        }

        public override bool IsValid {
            get {
                // This only passes the base result through; the validation flag is not taken into
                // account.
                return base.IsValid;
            }
        }
        #endregion
    }
}
