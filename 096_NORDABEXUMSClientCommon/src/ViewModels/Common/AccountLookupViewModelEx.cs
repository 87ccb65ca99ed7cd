using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common {
	public class AccountLookupViewModelEx : FormViewModelBase {
		#region Fields

		protected readonly AccountLookupViewModel AccountLookupViewModel;

		#endregion

		#region Constructors

		public AccountLookupViewModelEx() {
			MessageTitle = string.Empty;
			// By default an empty narrowing keeps all the original results.
			SelectAllOnNarrowCancel = true;

			AccountLookupViewModel = new AccountLookupViewModel();
			// The handlers are attached for the whole lifetime of this object and are removed in
			// OnDispose.
			AccountLookupViewModel.PropertyChanged += AccountLookupViewModel_PropertyChanged;
			AccountLookupViewModel.AccountLookupStarted += AccountLookupViewModel_AccountLookupStarted;
			AccountLookupViewModel.AccountLookupFinished += AccountLookupViewModel_AccountLookupFinished;
		}

		#endregion

		#region Properties

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string AccountNumber {
			get { return AccountLookupViewModel.AccountNumber; }
			set { AccountLookupViewModel.AccountNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string LocationNumber {
			get { return AccountLookupViewModel.LocationNumber; }
			set { AccountLookupViewModel.LocationNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string BillGroupNumber {
			get { return AccountLookupViewModel.BillGroupNumber; }
			set { AccountLookupViewModel.BillGroupNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string PhoneNumber {
			get { return AccountLookupViewModel.PhoneNumber; }
			set { AccountLookupViewModel.PhoneNumber = value; }
		}
		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string DisplayAccountNumber {
			get { return AccountLookupViewModel.DisplayAccountNumber; }
			set { AccountLookupViewModel.DisplayAccountNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string DisplayLocationNumber {
			get { return AccountLookupViewModel.DisplayLocationNumber; }
			set { AccountLookupViewModel.DisplayLocationNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string DisplayBillGroupNumber {
			get { return AccountLookupViewModel.DisplayBillGroupNumber; }
			set { AccountLookupViewModel.DisplayBillGroupNumber = value; }
		}

		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public string DisplayPhoneNumber {
			get { return AccountLookupViewModel.DisplayPhoneNumber; }
			set { AccountLookupViewModel.DisplayPhoneNumber = value; }
		}

		/// <summary>
		/// Indicates that an account lookup is currently in progress.
		/// </summary>
		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public bool IsLookingUpAccount {
			get { return AccountLookupViewModel.IsLookingUpAccount; }
		}

		/// <summary>
		/// Indicates whether account searches should be performed asynchronously.
		/// </summary>
		/// <remarks>Note that this property calls methods of the underlying object directly.</remarks>
		public bool UseAsyncLookup {
			get { return AccountLookupViewModel.UseAsyncLookup; }
			set { AccountLookupViewModel.UseAsyncLookup = value; }
		}

		/// <summary>
		/// Gets or sets the SearchWildcard enumeration.
		/// </summary>
		public ControlEnumerations.SearchWildcard SearchWildcard {
			get { return AccountLookupViewModel.SearchWildcard; }
			set { AccountLookupViewModel.SearchWildcard = value; }
		}

		/// <summary>
		/// Gets or sets the limit result to be return.
		/// </summary>
		public int LimitResults {
			get { return AccountLookupViewModel.LimitResults; }
			set { AccountLookupViewModel.LimitResults = value; }
		}

		/// <summary>
		/// Gets the searches to perform when searching by location -- account, or location.
		/// </summary>
		public AccountLookupType LocationSearchType {
			get { return AccountLookupViewModel.LocationSearchType; }
			set { AccountLookupViewModel.LocationSearchType = value; }
		}

		/// <summary>
		/// Gets the searches to perform when searching by account -- account, or location.
		/// </summary>
		public AccountLookupType AccountSearchType {
			get { return AccountLookupViewModel.AccountSearchType; }
			set { AccountLookupViewModel.AccountSearchType = value; }
		}

		public string MessageTitle {
			get { return _MessageTitle; }
			set {
				if (_MessageTitle == value) {
					return;
				}

				_MessageTitle = value;
				// FormText comes from MessageTitle through GetFormText, so it has to be raised as
				// changed too.
				OnPropertyChanged(() => MessageTitle);
				OnPropertyChanged(() => FormText);
			}
		}
		string _MessageTitle;

		public bool AllowMultipleSearchDialogResults { get; set; }

		public bool SelectAllOnNarrowCancel { get; set; }

		public bool DoNoWarnOnEmptyAccountNo { get; set; }

		#endregion

		#region Events

		public event EventHandler<AccountLookupCancelEventArgs> AccountLookupStarted;
		public event EventHandler<AccountLookupEventArgs> AccountLookupFinished;
		public event EventHandler<HandledEventArgs<string>> RequestMessageDisplay;

		/// <summary>
		/// Occurs when the associated view with this view model needs to focus on the account number.
		/// </summary>
		public event EventHandler RequestAccountNumberFocus;

		/// <summary>
		/// Occurs when the associated view model with this view model needs to focus on the location number.
		/// </summary>
		public event EventHandler RequestLocationNumberFocus;

		/// <summary>
		/// Occurs when the associated view model with this view model needs to focus on the bill group number.
		/// </summary>
		public event EventHandler RequestBillGroupNumberFocus;

		/// <summary>
		/// Occurs when the associated view model with this view model needs to focus on the phone number.
		/// </summary>
		public event EventHandler RequestPhoneNumberFocus;

		/// <summary>
		/// Occurs when then there are multiple search results that need to be narrowed.
		/// </summary>
		public event CancelEventHandler NarrowingMultipleSearchResults;

		#endregion

		#region Event Handlers

		private void AccountLookupViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			OnAccountLookupViewModelPropertyChanged(e);
		}

		private void AccountLookupViewModel_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e) {
			OnAccountLookupStarted(e);
		}

		/// <summary>
		/// Once a lookup ends, this reports errors, empty results and narrowing, and the finally
		/// block always raises AccountLookupFinished. That happens even on the early returns and
		/// when narrowing throws.
		/// </summary>
		private void AccountLookupViewModel_AccountLookupFinished(object sender, AccountLookupEventArgs e) {
			// Stays None unless the search came back empty, so focus is only moved back to a field
			// whose lookup found nothing.
			var searchTypeToRefocus = AccountLookupType.None;
			// Starts as the unnarrowed results, so the error and empty paths report exactly what
			// the inner lookup returned.
			var searchResults = e.CustomerLocationResults;

			try {
				// Procedure: If there's an error, display it. Otherwise, check if there are any
				// search results. If there's at least one, then set them as the search results.

				// Check for errors and display them:
				if (e.Error != null) {
					if (e.Error is FacadeException) {
						OnRequestMessageDisplay(e.Error.Message);
					} else {
						OnRequestMessageDisplay(CustomMessage.Get(e.Error));
					}

					// After an error, the finished event still carries the original results and
					// the error, but no field gets focus.
					return;
				}

				// Check for search results and display an error if there aren't any:
				var searchResultsFound = VerifyEmptySearchResults(e.CustomerLocationResults, e.Criterion, e.AccountLookupType);

				// VerifyEmptySearchResults has already shown the message and cleared the display
				// field, so here we only record which field to refocus.
				if (!searchResultsFound) {
					searchTypeToRefocus = e.AccountLookupType;
					return;
				}

				// Procedure: If there are multiple search results, check to see if any need
				// to be narrowed and, if so, performa a lookup and resulting search result
				// narrowing.

				// Check for multiple search results and perform additional searches to narrow them down if necessary:
				var narrowedSearchResults = NarrowMultipleSearchResults(e.CustomerLocationResults, e.Criterion, e.AccountLookupType);

				// Procedure: If the narrowing returned nothing and all search results should be kept,
				// leave the beginning search results. Otherwise, use the narrowed search results.

				if (SelectAllOnNarrowCancel && (narrowedSearchResults == null || !narrowedSearchResults.Any())) {
					// Do nothing. Just leave the beginning search results.
				} else {
					// Otherwise, set the search results to whatever came back.
					searchResults = narrowedSearchResults;
				}
			} finally {
				// Runs before the finished event, so subscribers see the wait cursor already off.
				// It is set on in OnAccountLookupStarted.
				UseWaitCursor = false;
				OnAccountLookupFinished(searchResults, e.Criterion, e.AccountLookupType, e.Error);
				// Focus is requested only after AccountLookupFinished, so handlers of that event
				// run before the view moves focus.
				switch (searchTypeToRefocus) {
					case AccountLookupType.AccountNumber:
						RaiseRequestAccountNumberFocus();
						break;
					case AccountLookupType.LocationNumber:
						RaiseRequestLocationNumberFocus();
						break;
					case AccountLookupType.BillGroupNumber:
						RaiseRequestBillGroupNumberFocus();
						break;
					case AccountLookupType.PhoneNumber:
						RaiseRequestPhoneNumberFocus();
						break;
				}
			}
		}
		#endregion

		#region Event Handlers - SearchResultsDisplayer

		/// <summary>
		/// Returns true when there is at least one result. Otherwise it shows a lookup-specific
		/// message, clears the matching display field and returns false. Count() enumerates the
		/// sequence, so a lazy query runs here.
		/// </summary>
		public bool VerifyEmptySearchResults(IEnumerable<CustomerLocationResult> SearchResults, CustomerLocationSearchCriterion Criterion, AccountLookupType AccountLookupType) {
			// Procedure: Check for search results and display an error if there aren't any:

			if (SearchResults != null && SearchResults.Count() > 0) {
				return true;
			}

			// Otherwise, display a message:
			string exceptionMessage = null;
			switch (AccountLookupType) {
				case AccountLookupType.AccountNumber:

					// The message is only shown when the field holds text, but the display field
					// below is cleared either way.
					if (!string.IsNullOrEmpty(AccountNumber)) {
						// A null criterion, or one with no alternate filter, means only one key
						// was searched. When both account and location were searched, the combined
						// message is used instead.
						if (Criterion == null || Criterion.AltFilterBy == SearchType.None) {
							exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoAccountFound);
						} else {
							exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoAccountOrLocationFound);
						}
					}

					break;
				case AccountLookupType.LocationNumber:

					if (!string.IsNullOrEmpty(LocationNumber)) {
						if (Criterion == null || Criterion.AltFilterBy == SearchType.None) {
							exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoLocationFound);
						} else {
							exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoAccountOrLocationFound);
						}
					}

					break;
				case AccountLookupType.BillGroupNumber:

					// Bill group and phone lookups always show a message, whatever the field
					// holds.
					exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.SearchNoCustomersFoundByBillGroupNo);

					break;
				case AccountLookupType.PhoneNumber:
					exceptionMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.SearchNoAccountFoundByPhoneNo);

					break;
				// Other lookup types show no message and clear no field, yet still report no
				// results.
				default:
					exceptionMessage = null;
					break;
			}

			if (!string.IsNullOrEmpty(exceptionMessage)) {
				OnRequestMessageDisplay(exceptionMessage);
			}

			// Then clear out the textbox that caused the error:
			switch (AccountLookupType) {
				case AccountLookupType.AccountNumber:
					DisplayAccountNumber = string.Empty;
					break;
				case AccountLookupType.LocationNumber:
					DisplayLocationNumber = string.Empty;
					break;
				case AccountLookupType.BillGroupNumber:
					DisplayBillGroupNumber = string.Empty;
					break;
				case AccountLookupType.PhoneNumber:
					DisplayPhoneNumber = string.Empty;
					break;
			}

			return false;
		}

		/// <summary>
		/// Only called after VerifyEmptySearchResults returned true, so SearchResults is non-null
		/// here.
		/// </summary>
		private IEnumerable<CustomerLocationResult> NarrowMultipleSearchResults(IEnumerable<CustomerLocationResult> SearchResults, CustomerLocationSearchCriterion Criterion, AccountLookupType AccountLookupType) {
			// Procedure: Validate and return the search results unless there are multiple search results:

			if (SearchResults.Count() < 2) {
				return SearchResults;
			}

			// Otherwise, there are at least 2 search results. See if a location search is required and, if not, return the search results:
			var narrowingMultipleSearchResultsEventArgs = this.RaiseCancelEvent(NarrowingMultipleSearchResults);

			if (narrowingMultipleSearchResultsEventArgs.Cancel) {
				return SearchResults;
			}

			var customerLocationResult = SearchResults.First();

			// For start and end location lookups the first result is taken without another search.
			if (AccountLookupType == AccountLookupType.StartLocationNumber || AccountLookupType == AccountLookupType.EndLocationNumber) {
				return new List<CustomerLocationResult> { customerLocationResult };
			}

			string exactMatchValue;
			SearchType exactMatchSearchType;
			switch (AccountLookupType) {
				case AccountLookupType.AccountNumber:
				case AccountLookupType.BillGroupNumber:
					exactMatchValue = customerLocationResult.AccountNo;
					exactMatchSearchType = SearchType.AccountNumber;
					break;
				case AccountLookupType.LocationNumber:
					exactMatchValue = customerLocationResult.LocationNo;
					exactMatchSearchType = SearchType.LocationNumber;
					break;
				case AccountLookupType.PhoneNumber:
					// Phone narrowing reuses the filter text from the criterion, so Criterion must
					// not be null for phone lookups.
					exactMatchValue = Criterion.FilterText;
					exactMatchSearchType = SearchType.PhoneNumber;
					break;
				default:
					// Any lookup type not listed throws. In the finished handler, the finally
					// block still runs before the exception leaves.
					throw new NotImplementedException(AccountLookupType.ToString());
			}

			// Otherwise, perform another search ...
			return DoSearch(AccountLookupType, exactMatchSearchType, exactMatchValue);
		}

		#endregion

		#region Methods - SearchResultsDisplayer

		/// <summary>
		/// A None search type makes the private overload read the search text from the field that
		/// matches the lookup type.
		/// </summary>
		public virtual IEnumerable<CustomerLocationResult> DoSearch(AccountLookupType LookupType) {
			return DoSearch(LookupType, SearchType.None, string.Empty);
		}

		private IEnumerable<CustomerLocationResult> DoSearch(AccountLookupType LookupType, SearchType SearchType, string SearchText) {
			string altSearchText = string.Empty;
			var altSearchType = SearchType.None;
			switch (LookupType) {
				case AccountLookupType.AccountNumber:

					// An explicit search type from narrowing is kept. Only a None search falls
					// back to the field value.
					if (SearchType == SearchType.None) {
						SearchText = AccountNumber;
						SearchType = SearchType.AccountNumber;
					}

					// A filled location field is sent as the alternate filter, to narrow an
					// account search.
					if (!string.IsNullOrEmpty(LocationNumber)) {
						altSearchText = LocationNumber;
						altSearchType = SearchType.LocationNumber;
					}
					break;

				case AccountLookupType.BillGroupNumber:

					if (SearchType == SearchType.None) {
						SearchText = BillGroupNumber;
						SearchType = SearchType.AccountNumber;
					}

					if (!string.IsNullOrEmpty(LocationNumber)) {
						altSearchText = LocationNumber;
						altSearchType = SearchType.LocationNumber;
					}
					break;

				case AccountLookupType.LocationNumber:

					if (SearchType == SearchType.None) {
						SearchText = LocationNumber;
						SearchType = SearchType.LocationNumber;
					}

					if (!string.IsNullOrEmpty(AccountNumber)) {
						altSearchText = AccountNumber;
						altSearchType = SearchType.AccountNumber;
					}
					break;

				case AccountLookupType.PhoneNumber:
					// Phone lookups always search by the current PhoneNumber and ignore the type
					// and text they were given.
					SearchText = PhoneNumber;
					SearchType = SearchType.PhoneNumber;
					break;

				default:
					throw new NotImplementedException(LookupType.ToString());
			}

			IEnumerable<CustomerLocationResult> searchResults;
			// AllowMultipleSearchDialogResults picks the search that can return several rows. The
			// other search returns at most one.
			if (AllowMultipleSearchDialogResults) {
				searchResults = SafeSearchMultipleCustomerLocations(SearchType, SearchText, altSearchType, altSearchText);
			} else {
				searchResults = SafeSearchCustomerLocations(SearchType, SearchText, altSearchType, altSearchText);
			}

			var bgFilteredResults = searchResults;
			// Bill group lookups keep only rows flagged IsBillGroup. If that leaves nothing, the
			// no-customers message is shown and the bill group field is cleared, with no criterion
			// passed.
			if (LookupType == AccountLookupType.BillGroupNumber && searchResults.Count() > 0) {
				// Where is lazy, so the filter runs again each time the caller enumerates the
				// result.
				bgFilteredResults = searchResults.Where(r => r.IsBillGroup);
				VerifyEmptySearchResults(bgFilteredResults, null, LookupType);
			}

			return bgFilteredResults;
		}

		/// <summary>
		/// Wraps the single-result search so callers always get a sequence, never null: one element
		/// when found, otherwise empty.
		/// </summary>
		private IEnumerable<CustomerLocationResult> SafeSearchCustomerLocations(SearchType SearchType, string SearchText, SearchType AltSearchType, string AltSearchText) {
			CustomerLocationResult searchResult;
			// Procedure: Perform the search, returning null if there was nothing found:
			if (OwnerWindow != null) {
				searchResult = Invoke(SearchUtils.SearchCustomerLocation, SearchType, SearchText, AltSearchType, AltSearchText, OwnerWindow);
			} else {
				searchResult = Invoke(SearchUtils.SearchCustomerLocation, SearchType, SearchText, AltSearchType, AltSearchText, OwnerForm);
			}

			if (searchResult != null) {
				return new[] { searchResult };
			}

			return new CustomerLocationResult[0];
		}

		private IEnumerable<CustomerLocationResult> SafeSearchMultipleCustomerLocations(SearchType SearchType, string SearchText, SearchType AltSearchType, string AltSearchText) {
			// Procedure: Perform the search and return its results:
			if (OwnerWindow != null) {
				return Invoke(SearchUtils.SearchMultipleCustomerLocations, SearchType, SearchText, AltSearchType, AltSearchText, OwnerWindow);
			}
			return Invoke(SearchUtils.SearchMultipleCustomerLocations, SearchType, SearchText, AltSearchType, AltSearchText, OwnerForm);
		}

		#endregion

		#region Methods - SearchResultsDisplayer

		/// <summary>
		/// Occurs when the view model is requested to display help text related to search options and results.
		/// </summary>
		private void OnRequestMessageDisplay(string Message) {
			// Subscribers can set Handled to show the message themselves. Otherwise a message box
			// is shown.
			var e = new HandledEventArgs<string>(Message);

			// Procedure: Let any subscribers handle this event:
			RequestMessageDisplay?.Invoke(this, e);

			// Procedure: If nothing handled this event, then display the message ourselves:
			if (!e.Handled) {
				this.ShowMessageBox(Message);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Re-raises property changes of the inner view model under this class's matching property
		/// names. Names not listed, such as UseAsyncLookup or the search types, are not forwarded.
		/// </summary>
		protected virtual void OnAccountLookupViewModelPropertyChanged(PropertyChangedEventArgs e) {
			switch (e.PropertyName) {
				case "IsLookingUpAccount":
					OnPropertyChanged(() => IsLookingUpAccount);
					break;

				case "AccountNumber":
					OnPropertyChanged(() => AccountNumber);
					break;

				case "LocationNumber":
					OnPropertyChanged(() => LocationNumber);
					break;

				case "PhoneNumber":
					OnPropertyChanged(() => PhoneNumber);
					break;

				case "BillGroupNumber":
					OnPropertyChanged(() => BillGroupNumber);
					break;

				case "DisplayAccountNumber":
					OnPropertyChanged(() => DisplayAccountNumber);
					break;

				case "DisplayLocationNumber":
					OnPropertyChanged(() => DisplayLocationNumber);
					break;

				case "DisplayBillGroupNumber":
					OnPropertyChanged(() => DisplayBillGroupNumber);
					break;

				case "DisplayPhoneNumber":
					OnPropertyChanged(() => DisplayPhoneNumber);
					break;

				case "SearchWildcard":
					OnPropertyChanged(() => SearchWildcard);
					break;

				case "LimitResults":
					OnPropertyChanged(() => LimitResults);
					break;
			}
		}

		protected virtual void OnAccountLookupStarted(AccountLookupCancelEventArgs e) {
			// A lookup that is already cancelled does not turn on the wait cursor and does not
			// notify our subscribers.
			if (e.Cancel) {
				return;
			}

			UseWaitCursor = true;
			AccountLookupStarted?.Invoke(this, e);
		}

		protected virtual void OnAccountLookupFinished(IEnumerable<CustomerLocationResult> SearchResults, CustomerLocationSearchCriterion Criterion, AccountLookupType AccountLookupType, Exception Error) {
			AccountLookupFinished?.Invoke(this, new AccountLookupEventArgs(SearchResults, Criterion, AccountLookupType, Error));
		}

		/// <summary>
		/// Raises the <see cref="RequestAccountNumberFocus"/> event.
		/// </summary>
		public virtual void RaiseRequestAccountNumberFocus() {
			this.RaiseEvent(RequestAccountNumberFocus);
		}

		/// <summary>
		/// Raises the <see cref="RequestLocationNumberFocus"/> event.
		/// </summary>
		public virtual void RaiseRequestLocationNumberFocus() {
			this.RaiseEvent(RequestLocationNumberFocus);
		}

		/// <summary>
		/// Raises the <see cref="RequestBillGroupNumberFocus"/> event.
		/// </summary>
		public virtual void RaiseRequestBillGroupNumberFocus() {
			this.RaiseEvent(RequestBillGroupNumberFocus);
		}
		/// <summary>
		/// Raises the <see cref="RequestPhoneNumberFocus"/> event.
		/// </summary>
		public virtual void RaiseRequestPhoneNumberFocus() {
			this.RaiseEvent(RequestPhoneNumberFocus);
		}

		#endregion

		#region Overrides

		protected override string GetFormText() {
			return MessageTitle;
		}

		#endregion

		#region Dispose

		protected override void OnDispose() {
			// Detaching here stops the inner view model from calling into this object after it has
			// been disposed.
			AccountLookupViewModel.PropertyChanged -= AccountLookupViewModel_PropertyChanged;
			AccountLookupViewModel.AccountLookupStarted -= AccountLookupViewModel_AccountLookupStarted;
			AccountLookupViewModel.AccountLookupFinished -= AccountLookupViewModel_AccountLookupFinished;

			base.OnDispose();
		}

		#endregion

		public void SetAccountLocationFromSearchResult(CustomerLocationResult result) {
			AccountLookupViewModel?.SetAccountLocationFromSearchResult(result);
		}
	}

	public class MessageEventArgs : EventArgs {

		private readonly string _Message;
		public string Message {
			get { return _Message; }
		}

		public MessageEventArgs(string Message) {
			_Message = Message;
		}
	}
}
