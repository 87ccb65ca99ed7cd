/*
 * Drives a dialog that assigns, replaces or removes the customer owning a location's bill group.
 * The caller sets ActiveLocationID and calls RefreshAsync, which loads the current owner on a
 * background thread and sets ActiveLocationOwner. An account chosen through
 * AccountLookupViewModelEx, by typed lookup or the search command, lands in SearchResult. OK sends
 * an association built from that result and closes with true. Delete asks for confirmation,
 * removes the owner and closes with false. The IsRefreshing and IsLookingUp counters gate which
 * commands may run.
 */
using System;
using System.Linq;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using System.Threading;
using NORDABEX.UMS.ExceptionManager;
using System.Windows;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
	public class EditBillGroupOwnerViewModel : FormViewModelBase
	{

		public event EventHandler RequestAccountFocus;


		private int _ActiveLocationID;
		public int ActiveLocationID
		{
			get
			{
				return _ActiveLocationID;
			}
			set
			{
				if ((_ActiveLocationID == value)) { return; }

				_ActiveLocationID = value;
				OnPropertyChanged(() => ActiveLocationID);
			}
		}


		private LocationOwnerViewModel _ActiveLocationOwner;
		public LocationOwnerViewModel ActiveLocationOwner
		{
			get
			{
				return _ActiveLocationOwner;
			}
			// Setting the owner also raises FormText, because GetFormText picks Add or Edit mode
			// from this owner.
			private set
			{
				if ((_ActiveLocationOwner == value)) { return; }

				_ActiveLocationOwner = value;
				OnPropertyChanged(() => ActiveLocationOwner);

				OnPropertyChanged(() => FormText);
			}
		}


		private readonly AccountLookupViewModelEx _AccountLookupViewModelEx;
		public AccountLookupViewModelEx AccountLookupViewModelEx
		{
			get
			{
				return _AccountLookupViewModelEx;
			}
		}


		private CustomerLocationResult _SearchResult;
		public CustomerLocationResult SearchResult
		{
			get
			{
				return _SearchResult;
			}
			private set
			{
				if ((_SearchResult == value)) { return; }

				_SearchResult = value;
				OnPropertyChanged(() => SearchResult);
			}
		}



		private readonly DelegateCommand _DeleteOwnerCommand;
		private readonly DelegateCommand _AccountSearchCommand;
		private readonly DelegateCommand _OKCommand;
		private readonly DelegateCommand _CloseCommand;


		/// <summary>
		/// A counter rather than a flag: two overlapping refreshes set true twice (count 2), and
		/// one false leaves it at 1, so IsRefreshing stays true until every true has been matched
		/// by a false.
		/// </summary>
		private int _IsRefreshing;
		public bool IsRefreshing
		{
			get
			{
				return (_IsRefreshing > 0);
			}
			set
			{
				// Keep track of how many callers there are
				if (value)
				{
					Interlocked.Increment(ref _IsRefreshing);
				}
				else
				{
					Interlocked.Decrement(ref _IsRefreshing);
				}

				OnPropertyChanged(() => IsRefreshing);
			}
		}


		/// <summary>
		/// Counted the same way as IsRefreshing; it is incremented when a lookup starts and
		/// decremented in the finally block of the finished handler.
		/// </summary>
		private int _IsLookingUp;
		public bool IsLookingUp
		{
			get
			{
				return (_IsLookingUp > 0);
			}
			set
			{
				if (value)
				{
					Interlocked.Increment(ref _IsLookingUp);
				}
				else
				{
					Interlocked.Decrement(ref _IsLookingUp);
				}
				OnPropertyChanged(() => IsLookingUp);
			}
		}


		public ICommand DeleteOwnerCommand
		{
			get
			{
				return _DeleteOwnerCommand;
			}
		}

		public ICommand AccountSearchCommand
		{
			get
			{
				return _AccountSearchCommand;
			}
		}

		public ICommand OKCommand
		{
			get
			{
				return _OKCommand;
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				return _CloseCommand;
			}
		}



		/// <summary>
		/// Serialises Refresh, so repeated RefreshAsync calls load the owner one after another
		/// instead of interleaving.
		/// </summary>
		private readonly object RefreshLock = new object();


		public EditBillGroupOwnerViewModel()
		{
			
			_AccountLookupViewModelEx = new AccountLookupViewModelEx();
			_AccountLookupViewModelEx.RequestAccountNumberFocus += AccountLookupViewModelEx_RequestAccountNumberFocus;
			_AccountLookupViewModelEx.AccountLookupStarted += AccountLookupViewModelEx_AccountLookupStarted;
			_AccountLookupViewModelEx.AccountLookupFinished += AccountLookupViewModelEx_AccountLookupFinished;

			_DeleteOwnerCommand = new DelegateCommand(DoDeleteOwnerCommand, CanDoDeleteOwnerCommand);
			_AccountSearchCommand = new DelegateCommand(DoAccountSearchCommand, CanDoAccountSearchCommand);
			_OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
			
		}


		void AccountLookupViewModelEx_RequestAccountNumberFocus(object sender, EventArgs e)
		{
			this.RaiseEvent(RequestAccountFocus);
		}

		/// <summary>
		/// Raising the lookup count makes CanDoAccountSearchCommand and CanDoOKCommand return false
		/// until the lookup finishes.
		/// </summary>
		void AccountLookupViewModelEx_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e)
		{
			IsLookingUp = true;
			UseWaitCursor = true;
		}

		void AccountLookupViewModelEx_AccountLookupFinished(object sender, AccountLookupEventArgs e)
		{
			try
			{
				// Check for an error
				if ((e.Error != null))
				{
					return;
				}

				// Check for empty results
				if ((e.CustomerLocationResults == null) ||
					!e.CustomerLocationResults.Any())
				{
					// With no match, the displayed account number reverts to the previously chosen
					// SearchResult's account; if nothing was chosen yet, the display is left as it
					// is.
					var existingResult = SearchResult;
					if ((existingResult != null))
					{
						AccountLookupViewModelEx.DisplayAccountNumber = existingResult.AccountNo;
					}
					return;
				}


				// Only the first result is used; any further matches are ignored.
				var result = e.CustomerLocationResults.FirstOrDefault();

				AccountLookupViewModelEx.DisplayAccountNumber = result.AccountNo;

				SearchResult = result;
			}
			finally
			{
				// The finally block also runs after an error or an empty result, so the cursor and
				// lookup count are always restored and focus is requested again.
				UseWaitCursor = false;
				IsLookingUp = false;

				// Shift focus
				this.RaiseEvent(RequestAccountFocus);
			}
		}



		public void RefreshAsync()
		{
			// A background thread does not keep the process alive if the dialog closes
			// mid-refresh.
			var refreshThread = new Thread(TryRefresh) { IsBackground = true };
			refreshThread.Start();
		}

		/// <summary>
		/// Errors from the refresh thread are shown in a message box: FacadeException as it stands,
		/// anything else as a Dev error.
		/// </summary>
		private void TryRefresh()
		{
			try
			{
				Refresh();
			}
			catch (FacadeException fex)
			{
				this.ShowMessageBox(fex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex, ErrorType.Dev);
			}
		}

		private void Refresh()
		{
			lock (RefreshLock)
			{
				IsRefreshing = true;
				UseWaitCursor = true;
				try
				{
					RefreshCore();
				}
				finally
				{
					UseWaitCursor = false;
					IsRefreshing = false;
				}
			}
		}

		private void RefreshCore()
		{
			// Clear Existing Location Owner
			ActiveLocationOwner = null;

			// Refresh Location Owner
			int LocationID = ActiveLocationID;

			// The owner was cleared just above, so a zero or negative ID leaves the form in Add
			// mode with no owner.
			if ((LocationID <= 0)) { return; }

			var ownerModel = RemoteObjects.Invoke<ILocation, LocationOwner>(r => r.FetchBillGroupCustomerInfo(LocationID));
			
			if ((ownerModel != null))
			{
				// A null result from the service leaves ActiveLocationOwner null, which disables
				// delete and puts the form in Add mode.
				ActiveLocationOwner = new LocationOwnerViewModel(ownerModel);
			}
		}


		private void DoDeleteOwnerCommand()
		{
			if (!CanDoDeleteOwnerCommand()) { return; }

			// Reading the property once keeps the same owner through the confirmation and the
			// service call, even if a refresh replaces it meanwhile.
			var ActiveOwner = ActiveLocationOwner;
			if ((ActiveOwner == null)) { return; }

			try
			{
				var dlgResult = this.ShowMessageBox("Are you sure you want to remove the bill group owner?", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
				if (dlgResult != MessageBoxResult.Yes)
				{
					return;
				}

				RemoteObjects.Invoke<ILocation>(r => r.DeleteBillGroupCustomerInfo(ActiveOwner.Model));
				

				ActiveLocationOwner = null;
				// After a successful delete the dialog closes with false, the same result as a
				// plain close.
				DoCloseCommand();
			}
			catch (FacadeException fex)
			{
				this.ShowMessageBox(fex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex, ErrorType.Dev);
			}
		}

		private bool CanDoDeleteOwnerCommand()
		{
			return (ActiveLocationID > 0) &&
				!IsRefreshing &&
				(ActiveLocationOwner != null);
		}



		private void DoAccountSearchCommand()
		{
			if (!CanDoAccountSearchCommand()) { return; }
			UseWaitCursor = true;
			try
			{
				// A null or empty search leaves SearchResult and the displayed account unchanged.
				var searchResults = AccountLookupViewModelEx.DoSearch(AccountLookupType.SelectAccount);
				if (searchResults == null)
				{
					return;
				}

				var result = searchResults.FirstOrDefault();
				if ((result == null)) { return; }

				AccountLookupViewModelEx.DisplayAccountNumber = result.AccountNo;

				SearchResult = result;
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		private bool CanDoAccountSearchCommand()
		{
			return !IsRefreshing &&
				!IsLookingUp;
		}


		private void DoOKCommand()
		{
			if (!CanDoOKCommand()) { return; }

			// Check for location ID
			int LocationID = ActiveLocationID;
			if ((LocationID <= 0)) { return; }

			var OwnerResult = SearchResult;
			if ((OwnerResult == null)) { return; }

			var OwnerVM = ActiveLocationOwner;
			try
			{
				// An existing owner's model is modified in place; without one, a new record with
				// IsOwner false is built holding only the location ID.
				var OwnerModel = (OwnerVM != null) ?
					OwnerVM.Model :
					new LocationOwner()
					{
						IsOwner = false,
						Location = new NORDABEX.UMS.Shared.Models.Location()
						{
							LocationID = LocationID
						}
					};

				// The owner customer is always replaced by a new object that carries only the ID
				// and account number of the search result.
				OwnerModel.Owner = new NORDABEX.UMS.Shared.Models.Customer()
				{
					CustomerID = OwnerResult.CustomerID,
					AccountNo = OwnerResult.AccountNo
				};

				if ((OwnerModel.UserAltered == null))
				{
					OwnerModel.UserAltered = new User();
				}
				// Marks the change with the current user, creating the UserAltered object when the
				// model has none.
				OwnerModel.UserAltered.UserIDNo = AccessManager.UserIDNo;

				RemoteObjects.Invoke<ILocation>(r => r.AssociateBillGroupCustomerInfo(OwnerModel));

				// The dialog closes with true only after the service call returns; an exception
				// shows a message and keeps the dialog open.
				RaiseRequestClose(true);
			}
			catch (FacadeException fex)
			{
				this.ShowMessageBox(fex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex, ErrorType.Dev);
			}
		}

		private bool CanDoOKCommand()
		{
			// OK needs a location, a chosen account, and no refresh or lookup in progress.
			return (ActiveLocationID > 0) &&
				!IsRefreshing &&
				!IsLookingUp &&
				(SearchResult != null);
		}


		private void DoCloseCommand()
		{
			if (!CanDoCloseCommand()) { return; }

			RaiseRequestClose(false);
		}

		private bool CanDoCloseCommand()
		{
			return true;
		}



		protected override string GetFormText()
		{
			var formMode = FormMode.Add;

			var owner = ActiveLocationOwner;
			// Edit mode needs an owner whose LocationOwnerID is positive; a missing owner or one
			// with a zero ID gives Add mode.
			if ((owner != null) && (owner.LocationOwnerID > 0))
			{
				formMode = FormMode.Edit;
			}

			string title = AccessManager.GetFormText("EditBillGroupOwner", formMode);
			// The lookup uses the same title for its own message boxes.
			AccountLookupViewModelEx.MessageTitle = title;
			return title;
		}


		protected override void OnDispose()
		{
			// The lookup child is disposed here because this class created it in its constructor.
			AccountLookupViewModelEx.Dispose();
			base.OnDispose();
		}

	}
}
