/*
 * Holds one customer/location row for the mass-add wizard. It keeps the account and location
 * numbers the user types, the ids and display fields filled from a search result, and a validation
 * indexer that needs at least one number and at least one id. The setters of AccountNo, LocationNo
 * and CompanyID raise change notifications for each other, and raise the extra ones while
 * IsPropertyChangedDeferred is true. Bulk updates (the three resets and SetFromSearchResult) run
 * inside DoWithPropertyChangeDeferred, so the flag stays set across every setter they call. ToDto
 * copies the row out.
 */
using System;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Models;
using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels
{
    internal class MassAddCustLocViewModel : ViewModelBase
    {
        #region ID Properties

        /// <summary>
        /// Changing these ids raises no notification, though the indexer's result depends on them;
        /// NotifyAccountLocationChanged re-raises the dependent fields afterwards.
        /// </summary>
        public int CustomerId { get; set; }

        public int LocationId { get; set; }

        #endregion ID Properties

        #region Non-ID Properties

        private string _accountNo;

        private string _locationNo;

        private string _customerName;

        private string _serviceAddress;

        private int _companyID;

        public bool IsPropertyChangedDeferred { get; private set; }

        /// <summary>
        /// Validates only AccountNo, LocationNo or the whole row (null or blank columnName). Any
        /// other column, and any column while validation is disabled, yields no error; &amp;&amp;
        /// binds tighter than || in the test below.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsDataAnnotationValidationEnabled ||
                    !string.IsNullOrWhiteSpace(columnName) && columnName != "AccountNo" && columnName != "LocationNo")
                {
                    return string.Empty;
                }

                // Whitespace counts as blank, so "  " in both numbers fails here, and this check
                // wins over the id check.
                if (string.IsNullOrWhiteSpace(AccountNo) && string.IsNullOrWhiteSpace(LocationNo))
                {
                    return MassAddDocumentsNotesContactsResources.AccountOrLocationNoRequired;
                }
                // Reached only when a number is present. Example: AccountNo "A1" with CustomerId 0
                // and LocationId 0 gives InvalidEntry; once CustomerId is 5 the row passes, even
                // with LocationId still 0.
                if (CustomerId == 0 && LocationId == 0)
                {
                    return MassAddDocumentsNotesContactsResources.InvalidEntry;
                }

                return string.Empty;
            }
        }

        public string AccountNo
        {
            get { return _accountNo; }
            set
            {
                // Equal strings return early so no notifications fire; null and empty count as
                // different values here.
                if (_accountNo == value)
                {
                    return;
                }

                _accountNo = value;
                OnPropertyChanged("AccountNo");
                // The indexer's error for one number depends on the other, so the paired field and
                // CompanyID are re-raised with the flag set; the field's own notification above
                // keeps whatever flag state the caller had.
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("LocationNo"));
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("CompanyID"));
            }
        }
        
        public string LocationNo
        {
            get { return _locationNo; }
            set
            {
                if (_locationNo == value)
                {
                    return;
                }

                _locationNo = value;
                OnPropertyChanged("LocationNo");
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("AccountNo"));
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("CompanyID"));
            }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (_companyID == value)
                {
                    return;
                }

                // A CompanyID change re-raises both numbers the same way; every reset clears it,
                // and SetFromSearchResult sets it last.
                _companyID = value;
                OnPropertyChanged("CompanyID");
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("AccountNo"));
                DoWithPropertyChangeDeferred(() => OnPropertyChanged("LocationNo"));
            }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set
            {
                if (_customerName == value)
                {
                    return;
                }

                _customerName = value;
                OnPropertyChanged("CustomerName");
            }
        }
        
        public string ServiceAddress
        {
            get { return _serviceAddress; }
            set
            {
                if (_serviceAddress == value)
                {
                    return;
                }

                _serviceAddress = value;
                OnPropertyChanged("ServiceAddress");
            }
        }

        #endregion Non-ID Properties

        public void Reset()
        {
            // The outer deferral keeps the flag true throughout, because each setter's nested
            // DoWithPropertyChangeDeferred saves true and then restores true. Text fields become
            // empty rather than null, so a later null assignment still counts as a change.
            DoWithPropertyChangeDeferred(() => 
            {
                CompanyID = CustomerId = LocationId = 0;
                AccountNo = LocationNo = CustomerName = ServiceAddress = string.Empty;
            });
        }

        /// <summary>
        /// Clears only the account side and CompanyID. LocationNo, LocationId and ServiceAddress
        /// stay, so the row can still validate on its location.
        /// </summary>
        public void ResetAccount()
        {
            DoWithPropertyChangeDeferred(() =>
            {
                CompanyID = CustomerId = 0;
                AccountNo = CustomerName = string.Empty;
            });
        }

        /// <summary>
        /// Mirror of ResetAccount for the location side; CompanyID is cleared here as well.
        /// </summary>
        public void ResetLocation()
        {
            DoWithPropertyChangeDeferred(() =>
            {
                CompanyID = LocationId = 0;
                LocationNo = ServiceAddress = string.Empty;
            });
        }

        /// <summary>
        /// Raises all three notifications outside any deferral, for example after CustomerId or
        /// LocationId were assigned directly.
        /// </summary>
        public void NotifyAccountLocationChanged()
        {
            OnPropertyChanged("AccountNo");
            OnPropertyChanged("LocationNo");
            OnPropertyChanged("CompanyID");
        }

        /// <summary>
        /// The ids are assigned before the numbers, so the AccountNo and LocationNo setters raise
        /// their notifications when the ids are already in place. custLocResult must be non-null.
        /// </summary>
        public void SetFromSearchResult(CustomerLocationResult custLocResult)
        {
            DoWithPropertyChangeDeferred(() =>
            {
                CustomerId = custLocResult.CustomerID;
                LocationId = custLocResult.LocationID;
                AccountNo = custLocResult.AccountNo;
                LocationNo = custLocResult.LocationNo;
                CustomerName = custLocResult.CustomerName;
                ServiceAddress = custLocResult.ServiceAddress;
                CompanyID = custLocResult.CompanyID;
            });            
        }

        /// <summary>
        /// Copies the two ids and the four text fields; CompanyID is not carried into the DTO.
        /// </summary>
        public MassAddCustomerLocationDto ToDto()
        {
            return new MassAddCustomerLocationDto
            {
                CustomerId = CustomerId,
                LocationId = LocationId,
                AccountNo = AccountNo,
                LocationNo = LocationNo,
                CustomerName = CustomerName,
                ServiceAddress = ServiceAddress
            };
        }

        /// <summary>
        /// The flag is restored to its prior value without try/finally, so if the action throws it stays true.
        /// </summary>
        private void DoWithPropertyChangeDeferred(Action action)
        {
            var wasDeferred = IsPropertyChangedDeferred;
            IsPropertyChangedDeferred = true;
            action.Invoke();
            IsPropertyChangedDeferred = wasDeferred;
        }
    }
}
