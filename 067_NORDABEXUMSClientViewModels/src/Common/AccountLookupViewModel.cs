/*
 * Runs a customer/location search whenever one of the four number properties is set through its
 * main setter. The search runs on a new background thread by default, or inline when
 * UseAsyncLookup is false. Each lookup raises AccountLookupStarted, which may cancel it, and then
 * takes LookupLock. Under the lock it reads the number for its lookup type, pads it, builds a
 * criterion and calls ListCustomerLocations remotely. It ends by raising AccountLookupFinished
 * with the results, the criterion and any caught error. The Display* setters and
 * SetAccountLocationFromSearchResult change the same fields without starting a lookup, so a view
 * can show a chosen result without triggering another search.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using FWK.UI;
    using static FWK.UI.ControlEnumerations;
    using NORDABEX.UMS.Interfaces;
    using Shared.Models.Search.CustomerLocation;
    using Utils;
    using RemoteObjects = NORDABEX.UMS.Client.Utils.RemoteObjects;

    public class AccountLookupViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Held for the whole search part of each lookup, so background lookups started by quick
        /// successive edits run one at a time rather than in parallel.
        /// </summary>
        private readonly object LookupLock = new object();

        private string _AccountNumber;
        private string _LocationNumber;
        private string _BillGroupNumber;
        private string _PhoneNumber;

        private SearchWildcard _SearchWildcard;
        /// <summary>
        /// Copied as-is into each criterion, so the default of 0 is sent unchanged.
        /// </summary>
        private int _LimitResults;
        /// <summary>
        /// Stored as an int so Interlocked.Exchange can set it from a background thread; any value
        /// above zero reads as true.
        /// </summary>
        private int _IsLookingUpAccount;

        #endregion

        #region Properties
        /// <summary>
        /// A different value notifies both this property and DisplayAccountNumber, then starts a
        /// lookup of type AccountSearchType; the same value does nothing.
        /// </summary>
        public string AccountNumber

        {
            get
            {
                return _AccountNumber;
            }
            set
            {
                if (_AccountNumber != value)
                {
                    _AccountNumber = value;
                    OnPropertyChanged(() => AccountNumber);
                    OnPropertyChanged(() => DisplayAccountNumber);
                    OnAccountNumberChanged();
                }
            }
        }

        /// <summary>
        /// Shares the backing field with AccountNumber but never starts a lookup, so a binding on
        /// this property only shows or edits the number.
        /// </summary>
        public string DisplayAccountNumber
        {
            get
            {
                return _AccountNumber;
            }
            set
            {
                if (_AccountNumber != value)
                {
                    _AccountNumber = value;
                    OnPropertyChanged(() => AccountNumber);
                    OnPropertyChanged(() => DisplayAccountNumber);
                }
            }
        }

        /// <summary>
        /// Works like AccountNumber, but the lookup it starts uses LocationSearchType.
        /// </summary>
        public string LocationNumber
        {
            get
            {
                return _LocationNumber;
            }
            set
            {
                if (_LocationNumber != value)
                {
                    _LocationNumber = value;
                    OnPropertyChanged(() => LocationNumber);
                    OnPropertyChanged(() => DisplayLocationNumber);
                    OnLocationNumberChanged();
                }
            }
        }

        /// <summary>
        /// Same backing field as LocationNumber, without a lookup.
        /// </summary>
        public string DisplayLocationNumber
        {
            get
            {
                return _LocationNumber;
            }
            set
            {
                if (_LocationNumber != value)
                {
                    _LocationNumber = value;
                    OnPropertyChanged(() => LocationNumber);
                    OnPropertyChanged(() => DisplayLocationNumber);
                }
            }
        }

        /// <summary>
        /// A change starts a BillGroup lookup, while DisplayBillGroupNumber changes the same field
        /// without one.
        /// </summary>
        public string BillGroupNumber
        {
            get
            {
                return _BillGroupNumber;
            }
            set
            {
                if (_BillGroupNumber != value)
                {
                    _BillGroupNumber = value;
                    OnPropertyChanged(() => BillGroupNumber);
                    OnPropertyChanged(() => DisplayBillGroupNumber);
                    OnBillGroupNumberChanged();
                }
            }
        }

        public string DisplayBillGroupNumber
        {
            get
            {
                return _BillGroupNumber;
            }
            set
            {
                if (_BillGroupNumber != value)
                {
                    _BillGroupNumber = value;
                    OnPropertyChanged(() => BillGroupNumber);
                    OnPropertyChanged(() => DisplayBillGroupNumber);
                }
            }
        }

        /// <summary>
        /// A change starts a PhoneNumber lookup, while DisplayPhoneNumber changes the same field
        /// without one.
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                if (_PhoneNumber == value)
                    return;

                _PhoneNumber = value;
                OnPropertyChanged(() => PhoneNumber);
                OnPropertyChanged(() => DisplayPhoneNumber);
                OnPhoneNumberChanged();
            }
        }

        public string DisplayPhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                if (_PhoneNumber == value)
                    return;

                _PhoneNumber = value;
                OnPropertyChanged(() => PhoneNumber);
                OnPropertyChanged(() => DisplayPhoneNumber);
            }
        }

        /// <summary>
        /// True from just after AccountLookupStarted until just before AccountLookupFinished. The
        /// private setter raises PropertyChanged even when the value is unchanged, and it does so
        /// on the lookup thread when lookups are async.
        /// </summary>
        public bool IsLookingUpAccount
        {
            get
            {
                return _IsLookingUpAccount > 0;
            }
            private set
            {
                if (value)
                {
                    Interlocked.Exchange(ref _IsLookingUpAccount, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _IsLookingUpAccount, 0);
                }
                OnPropertyChanged(() => IsLookingUpAccount);
            }
        }

        /// <summary>
        /// Cast to int for the criterion's WildcardSearchID; starts as Automatic.
        /// </summary>
        public SearchWildcard SearchWildcard
        {
            get
            {
                return _SearchWildcard;
            }
            set
            {
                if (_SearchWildcard == value)
                    return;

                _SearchWildcard = value;
                OnPropertyChanged(() => SearchWildcard);
            }
        }

        public int LimitResults
        {
            get
            {
                return _LimitResults;
            }
            set
            {
                if (_LimitResults == value)
                    return;

                _LimitResults = value;
                OnPropertyChanged(() => LimitResults);
            }
        }

        /// <summary>
        /// True by default. When false, the lookup, both events and the remote call all run on the
        /// thread that set the number.
        /// </summary>
        public bool UseAsyncLookup
        {
            get;
            set;
        }

        /// <summary>
        /// Lookup type used when AccountNumber changes. With Account, any LocationNumber is added
        /// as an alternate filter; with AccountOnly, it is not.
        /// </summary>
        public AccountLookupType AccountSearchType
        {
            get;
            set;
        }

        /// <summary>
        /// Lookup type used when LocationNumber changes. With Location, any AccountNumber is added
        /// as an alternate filter; with LocationOnly, it is not.
        /// </summary>
        public AccountLookupType LocationSearchType
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// When the <see cref="AccountNumber"/> or <see cref="LocationNumber"/> properties are
        /// set by external calls, this event is fired immediately before the account lookup.
        /// If the handling code performs some specific action that results in the event
        /// being canceled through the <see cref="CancelEventArgs.Cancel"/> property, the lookup
        /// will be terminated and <see cref="AccountLookupFinished"/> will not be called.
        /// </summary>
        public event EventHandler<AccountLookupCancelEventArgs> AccountLookupStarted;

        /// <summary>
        /// When the <see cref="AccountNumber"/> or <see cref="LocationNumber"/> properties are
        /// set by external calls, this event is fired immediately after the account lookup.
        /// </summary>
        public event EventHandler<AccountLookupEventArgs> AccountLookupFinished;

        /// <summary>
        /// Defaults to background lookups using the combined account and location types;
        /// LimitResults starts at 0.
        /// </summary>
        public AccountLookupViewModel()
        {
            _SearchWildcard = SearchWildcard.Automatic;
            UseAsyncLookup = true;
            LocationSearchType = AccountLookupType.Location;
            AccountSearchType = AccountLookupType.Account;
        }

        #region Account Search

        private void OnAccountNumberChanged()
        {
            DoAccountLookup(AccountSearchType);
        }

        private void OnLocationNumberChanged()
        {
            DoAccountLookup(LocationSearchType);
        }

        private void OnBillGroupNumberChanged()
        {
            DoAccountLookup(AccountLookupType.BillGroup);
        }

        private void OnPhoneNumberChanged()
        {
            DoAccountLookup(AccountLookupType.PhoneNumber);
        }

        /// <summary>
        /// Every change starts its own thread, and earlier ones are not cancelled. IsBackground
        /// keeps these threads from holding the process open on exit.
        /// </summary>
        private void DoAccountLookup(AccountLookupType LookupType)
        {
            if (UseAsyncLookup)
            {
                Thread thr = new Thread(DoAccountLookupCore);
                thr.IsBackground = true;
                thr.Start(LookupType);
            }
            else
            {
                DoAccountLookupCore(LookupType);
            }
        }

        /// <summary>
        /// Takes the lookup type as object so it can serve as a thread start method; a state that
        /// is not an AccountLookupType is rethrown as ArgumentException.
        /// </summary>
        private void DoAccountLookupCore(object state)
        {
            AccountLookupType LookupType;
            try
            {
                LookupType = (AccountLookupType)state;
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException("Type mismatch", nameof(state));
            }

            IEnumerable<CustomerLocationResult> AccountResults = null;
            Exception Error = null;
            CustomerLocationSearchCriterion Criterion = null;

            // A cancelled lookup returns here, before IsLookingUpAccount is set and outside the
            // try, so AccountLookupFinished is not raised.
            if (!OnAccountLookupStarted(LookupType))
            {
                return;
            }

            IsLookingUpAccount = true;

            // The finally below runs on every exit from this block, including the early returns
            // and a NotImplementedException from the switches. So the finished event is raised
            // even when the number is empty, with results, criterion and error all null.
            try
            {
                lock (LookupLock)
                {
                    // The number is read here, inside the lock, so a queued lookup searches with
                    // the property's value at this moment rather than the value that started it.
                    string strSearchNumber = null;
                    switch (LookupType)
                    {
                        case AccountLookupType.Account:
                        case AccountLookupType.AccountOnly:
                            strSearchNumber = AccountNumber;
                            break;
                        case AccountLookupType.Location:
                        case AccountLookupType.LocationOnly:
                            strSearchNumber = LocationNumber;
                            break;
                        case AccountLookupType.BillGroup:
                            strSearchNumber = BillGroupNumber;
                            break;
                        case AccountLookupType.PhoneNumber:
                            strSearchNumber = PhoneNumber;
                            break;
                        default:
                            throw new NotImplementedException(LookupType.ToString());
                    }

                    // A null or empty number ends the lookup without a search; the finally still
                    // reports it with null results.
                    if (string.IsNullOrEmpty(strSearchNumber))
                        return;

                    // SearchWildcard and LimitResults are read at this moment, and UserID and
                    // CompanyID are taken from AccessManager.
                    Criterion = new CustomerLocationSearchCriterion()
                    {
                        WildcardSearchID = (int)SearchWildcard,
                        UserID = AccessManager.UserIDNo,
                        CompanyID = AccessManager.CompanyID,
                        LimitResults = LimitResults
                    };

                    switch (LookupType)
                    {
                        case AccountLookupType.Account:
                        case AccountLookupType.AccountOnly:
                            // Left-padded with zeros to AccountNoLength. For example, with a
                            // length of 6, "123" becomes "000123"; a number already at or above
                            // the length is left as it is.
                            strSearchNumber = strSearchNumber.PadLeft(AccessManager.AccountNoLength, '0');
                            Criterion.FilterBy = Shared.Models.Search.SearchType.AccountNumber;
                            Criterion.FilterText = strSearchNumber;
                            // Only the Account type adds the location as an alternate filter, and
                            // that location text is passed unpadded.
                            if (LookupType == AccountLookupType.Account && !string.IsNullOrEmpty(LocationNumber))
                            {
                                Criterion.AltFilterBy = Shared.Models.Search.SearchType.LocationNumber;
                                Criterion.AltFilterText = LocationNumber;
                            }
                            break;
                        case AccountLookupType.Location:
                        case AccountLookupType.LocationOnly:
                            // Padded to LocationNoLength the same way. Only Location adds any
                            // AccountNumber, unpadded, as the alternate filter.
                            strSearchNumber = strSearchNumber.PadLeft(AccessManager.LocationNoLength, '0');
                            Criterion.FilterBy = Shared.Models.Search.SearchType.LocationNumber;
                            Criterion.FilterText = strSearchNumber;
                            if (LookupType == AccountLookupType.Location && !string.IsNullOrEmpty(AccountNumber))
                            {
                                Criterion.AltFilterBy = Shared.Models.Search.SearchType.AccountNumber;
                                Criterion.AltFilterText = AccountNumber;
                            }
                            break;
                        case AccountLookupType.BillGroup:
                            // Bill group has to be a full bill number, so pad it out.
                            strSearchNumber = strSearchNumber.PadLeft(AccessManager.AccountNoLength, '0');
                            // Searched as an account number; the results are narrowed to bill
                            // groups after the call.
                            Criterion.FilterBy = Shared.Models.Search.SearchType.AccountNumber;
                            Criterion.FilterText = strSearchNumber;
                            break;
                        case AccountLookupType.PhoneNumber:
                            // Phone numbers are searched exactly as entered, with no padding.
                            Criterion.FilterBy = Shared.Models.Search.SearchType.PhoneNumber;
                            Criterion.FilterText = strSearchNumber;
                            break;
                        default:
                            throw new NotImplementedException(LookupType.ToString());
                    }

                    try
                    {
                        // An exception from the remote call is caught below and passed on as the
                        // finished event's Error instead of being thrown.
                        AccountResults = RemoteObjects.Invoke<ICommonUtils, IEnumerable<CustomerLocationResult>>(x => x.ListCustomerLocations(Criterion).Cast<CustomerLocationResult>());

                        // ToArray runs the filter here, inside the try, so a failure while
                        // enumerating the results is caught as well.
                        if (LookupType == AccountLookupType.BillGroup)
                        {
                            // We have to filter the results on client side because the stored procedure doesn't do this yet.
                            AccountResults = AccountResults.Where(o => o.IsBillGroup).ToArray();
                        }

                        // Returning passes through the finally, which reports the results.
                        return;
                    }
                    catch (Exception ex)
                    {
                        Error = ex;
                    }
                }
            }
            finally
            {
                // Cleared before the event is raised, so handlers already see IsLookingUpAccount
                // as false.
                IsLookingUpAccount = false;
                OnAccountLookupFinished(AccountResults, Criterion, LookupType, Error);
            }
        }

        /// <summary>
        /// Copies the handler to a local before the null check. With no subscribers Cancel stays
        /// false, so the method returns true and the lookup goes ahead.
        /// </summary>
        private bool OnAccountLookupStarted(AccountLookupType AccountLookupType)
        {
            AccountLookupCancelEventArgs e = new AccountLookupCancelEventArgs(AccountLookupType);
            EventHandler<AccountLookupCancelEventArgs> EH = AccountLookupStarted;
            if (EH != null)
            {
                EH(this, e);
            }
            return !e.Cancel;
        }

        /// <summary>
        /// Handlers run on the background lookup thread when UseAsyncLookup is true.
        /// </summary>
        private void OnAccountLookupFinished(IEnumerable<CustomerLocationResult> SearchResults, CustomerLocationSearchCriterion Criterion, AccountLookupType AccountLookupType, Exception Error)
        {
            EventHandler<AccountLookupEventArgs> EH = AccountLookupFinished;
            if (EH != null)
            {
                EH(this, new AccountLookupEventArgs(SearchResults, Criterion, AccountLookupType, Error));
            }
        }

        /// <summary>
        /// Writes the backing fields directly, skipping the setters so no lookup starts, then
        /// notifies all four bound properties. A null result clears both numbers to empty strings,
        /// and bill group and phone number are left unchanged.
        /// </summary>
        public void SetAccountLocationFromSearchResult(CustomerLocationResult result)
        {
            if (result == null)
            {
                _AccountNumber = string.Empty;
                _LocationNumber = string.Empty;
            }
            else
            {
                _AccountNumber = result.AccountNo;
                _LocationNumber = result.LocationNo;
            }

            OnPropertyChanged(nameof(AccountNumber));
            OnPropertyChanged(nameof(LocationNumber));
            OnPropertyChanged(nameof(DisplayAccountNumber));
            OnPropertyChanged(nameof(DisplayLocationNumber));
        }

        #endregion
    }
}
