/*
 * Wraps a bank record for editing. Validation messages are suppressed until IsValidating is
 * switched on; switching it re-notifies every property so bound controls ask the indexer again.
 */
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common {
    public class BankViewModel : ViewModelBase<Bank> {
        #region Private Members
        private bool _IsValidating = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Creating empty Address and Phone objects guarantees these model members are non-null for
        /// anything that reads them later.
        /// </summary>
        public BankViewModel(Bank Bank) : base(Bank) {
            if (Model.Address == null) {
                Model.Address = new Address();
            }
            if (Model.Phone == null) {
                Model.Phone = new Phone();
            }
        }
        #endregion

        #region Wrappers
        /// <summary>
        /// Read-only; the ID comes only from the model.
        /// </summary>
        public int BankID {
            get {
                return this.Model.BankID;
            }
        }

        public string BankCode {
            get {
                return this.Model.BankCode;
            }
            set {
                if (this.Model.BankCode == value) {
                    return;
                }
                this.Model.BankCode = value;
                OnPropertyChanged(() => BankCode);
            }
        }

        /// <summary>
        /// Bank name is required and may be at most 100 characters.
        /// </summary>
        [NordabexRequired("bank name")]
        [NordabexStringLength(100, ClientExceptionName.StringLength, new string[] { "Bank name", "100" })]
        public string BankName {
            get {
                return this.Model.BankName;
            }
            set {
                if (this.Model.BankName == value) {
                    return;
                }
                this.Model.BankName = value;
                OnPropertyChanged(() => BankName);
            }
        }

        /// <summary>
        /// Routing number is required and may be at most 25 characters.
        /// </summary>
        [NordabexRequired("routing number")]
        [NordabexStringLength(25, ClientExceptionName.StringLength, new string[] { "Routing number", "25" })]
        public string RoutingNo {
            get {
                return this.Model.RoutingNo;
            }
            set {
                if (this.Model.RoutingNo == value) {
                    return;
                }
                this.Model.RoutingNo = value;
                OnPropertyChanged(() => RoutingNo);
            }
        }

        /// <summary>
        /// Gets the validation message of the property specified.
        /// </summary>
        /// <param name="columnName">The name of the property to be validated.</param>
        /// <returns>The validation message.</returns>
        public override string this[string columnName] {
            // While IsValidating is false, every column reports an empty message, so a fresh form
            // shows no errors.
            get {
                if (!IsValidating) {
                    return string.Empty;
                }

                return base[columnName];
            }
        }

        /// <summary>
        /// Any change raises notification for all properties, which makes bound views re-query the
        /// indexer and show or clear messages.
        /// </summary>
        public bool IsValidating {
            get {
                return _IsValidating;
            }
            set {
                if (_IsValidating != value) {
                    _IsValidating = value;
                    NotifyAllPropertiesChanged();
                }
            }
        }

        #endregion
    }
}
