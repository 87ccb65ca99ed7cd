using System;
using System.ComponentModel.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.Client.ViewModels.Common {
    /// <summary>
    /// View model for the Account
    /// </summary>
    public class AccountViewModel : ViewModelBase<Account> {
        /// <summary>
        /// These wrappers are built once in the constructor over the model's parts and are never
        /// replaced afterwards.
        /// </summary>
        private CompanyViewModel _Company;
        private CustomerViewModel _Customer;
        private LocationViewModel _Location;
        private bool _IsSelected;
        #region UI properties
        /// <summary>
        /// Get the view model wrapping the Company object
        /// </summary>
        public CompanyViewModel Company { get { return _Company; } }
        /// <summary>
        /// Get the CompanyID for the Account. If the CompanyViewModel is null then make the 
        /// CompanyID zero (0) meaning the account does not have any account
        /// </summary>
        public int CompanyID { get { return Company == null ? 0 : Company.CompanyID; } }
        /// <summary>
        /// Get the View model for the Customer
        /// </summary>
        public CustomerViewModel Customer { get { return _Customer; } }
        /// <summary>
        /// Get the Customer ID for the Customer. If the CustomerViewModel is null then make the 
        /// CustomerID zero (0) meaning the account does not have any Customer
        /// </summary>
        public int CustomerID { get { return Customer == null ? 0 : Customer.CustomerID; } }
        /// <summary>
        /// Get the account number of the customer associated with this account.
        /// </summary>
        public string AccountNo { get { return Customer == null ? string.Empty : Customer.AccountNo; } }

        /// <summary>
        /// This repeats AccountNo under a second name, so screens can bind to either one.
        /// </summary>
        public string CustomerAccountNo { get { return AccountNo; } }
        /// <summary>
        /// Get the name of the customer
        /// </summary>
        public string CustomerName { get { return Customer == null ? string.Empty : Customer.Name; } }
        /// <summary>
        /// Get the View model for the Location
        /// </summary>
        public LocationViewModel Location { get { return _Location; } }
        /// <summary>
        /// Get the LocationID for the location associated with this account. If the LocationViewModel is null then 
        /// make the LocationID zero (0) meaning the account does not have any location
        /// </summary>
        public int LocationID { get { return Location == null ? 0 : Location.LocationID; } }
        /// <summary>
        /// Get the LOcationNo for the location associated with this account.
        /// </summary>
        public string LocationNo { get { return Location == null ? string.Empty : Location.LocationNo; } }
        /// <summary>
        /// Get the Service Address for the location associated with this account
        /// </summary>
        public string ServiceAddress {
            get {
                // With no location this gives an empty string, so the address column shows blank
                // instead of failing.
                return Location == null ? string.Empty : Location.StreetNoNameSuffixBuildingNoUnitNo;
            }
        }
        /// <summary>
        /// Get or set the Account Status
        /// </summary>
        public AccountStatus AccountStatus {
            get {
                return Model.AccountStatus;
            }
            set {
                // The change is raised only when the value differs, so rebinding the same status
                // does not notify the screen again.
                if (!Model.AccountStatus.Equals(value)) {
                    Model.AccountStatus = value;
                    OnPropertyChanged(() => AccountStatus);
                }
            }
        }
        public bool IsSelected {
            get {
                return _IsSelected;
            }
            set {
                if (!_IsSelected.Equals(value)) {
                    // The flag is set and announced inside a deferred update, so listeners react
                    // after the change is complete.
                    using (DeferUpdate()) {
                        _IsSelected = value;
                        OnPropertyChanged(() => IsSelected);
                    }
                }
            }
        }
        public Decimal PastDue {
            get {
                // This reads the summary directly, which relies on the constructor having replaced
                // a null summary.
                return Model.AccountSummary.PastDue;
            }
        }
        public String AccountStatusDescription {
            get {
                // This relies on the constructor having filled in a null status; otherwise reading
                // it would throw.
                return Model.AccountStatus.AccountStatusDescription;
            }
        }
        #endregion UI properties
        /// <summary>
        /// Constructor t create an instance of <see cref="AccountViewModel"/>
        /// </summary>
        /// <param name="Account">Model required to create an instance <see cref="ViewModelBase"/> which accepts only the Model and does not accepts the model data service in order to create the wrapper object</param>
        public AccountViewModel(Account Account)
            : base(Account) {
            // Every missing part of the model is filled with an empty object before the wrappers
            // are built. The wrappers and the pass-through properties can then read the parts
            // without null checks.
            if (Model.Company == null) {
                Model.Company = new Shared.Models.Company();
            }
            if (Model.Customer == null) {
                Model.Customer = new Shared.Models.Customer();
            }
            if (Model.Location == null) {
                Model.Location = new Shared.Models.Location();
            }
            if (Model.AccountSummary == null) {
                Model.AccountSummary = new AccountSummary();
            }
            if (Model.AccountStatus == null) {
                Model.AccountStatus = new Shared.Models.AccountStatus();
            }
            // The wrappers share the model's own objects, so edits made through them change this
            // account's model.
            _Company = new CompanyViewModel(Model.Company);
            _Customer = new CustomerViewModel(Model.Customer);
            _Location = new LocationViewModel(Model.Location);
        }
    }
}
