/*
 * Presents one account's row in a payment-entry screen by wrapping a PayTranViewModel, which holds
 * the payment data, and passing most properties straight through to it. Property changes raised by
 * that inner model are re-raised here under the same names, together with the derived values that
 * depend on them. Refreshed service and transaction balance lists are merged into the existing
 * entries by key, so entries that already exist keep their identity. Commands only check their
 * enable conditions and raise request events, which an owning screen handles. Validation combines
 * the base data annotations, error flags, and the validity of each balance entry, and reports the
 * result through the string indexer.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows.Data;
using System.Windows.Input;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	/// <summary>
	/// All payment data lives in the wrapped PayTranViewModel. This class adds per-row state such
	/// as the loading and saving flags, notes, deferred charges and bill-group locations.
	/// </summary>
	public class AccountPaymentEntryViewModel : ViewModelBase
	{
		/// <summary>
		/// Each lock guards one merge pass, so two concurrent refreshes of the same balance list
		/// cannot interleave their remove, add and update steps.
		/// </summary>
		private readonly object ServiceBalanceEntriesLock = new object();
		private readonly object TranBalanceEntriesLock = new object();
		/// <summary>
		/// Set once in the constructor. Nearly every pass-through property reads from it, so it
		/// must never be null after construction.
		/// </summary>
		private readonly PayTranViewModel _PayTranViewModel;

		private bool _HasUnpostedPayments;
		public bool HasNotesOpen { get; set; }

		private DateTime _PaymentDate;
		private bool _IsCashOnly;

		private bool _HasDisallowedPayMethod;
		private bool _HasOpenServiceOrder;

		/// <summary>
		/// Flags enum. Several error kinds can be set at once, and the indexer adds one message for
		/// each flag that is set.
		/// </summary>
		private PaymentEntryErrorType _PaymentEntryErrorType;
		private readonly DelegateCommand _ViewUnpostedTransactionsCommand;
		private readonly DelegateCommand _DeleteEntryCommand;
		private readonly DelegateCommand _ViewSystemNotesCommand;
		private readonly DelegateCommand _ViewControlPanelCommand;
		private readonly DelegateCommand _ViewEditPaymentDistributionCommand;
		private readonly DelegateCommand _ViewOpenServiceOrdersCommand;
		private readonly DelegateCommand _ViewPendingDeferredChargesCommand;

		private readonly SyncObservableCollection<PaymentSystemNoteViewModel> _PaymentNotes;
		/// <summary>
		/// View over _PaymentNotes, which gives bindings sorting and filtering without copying the
		/// notes.
		/// </summary>
		private readonly ListCollectionView _PaymentNotesView;

		/// <summary>
		/// Replaced only through the PendingDeferredCharges setter, which moves the change
		/// subscription from the old collection to the new one.
		/// </summary>
		private DeepObservableCollection<StatementDeferredChargeViewModel> _PendingDeferredCharges;

		/// <summary>
		/// Stored as ints holding 0 or 1 so the setters can swap them with Interlocked.Exchange;
		/// the getters treat any value above zero as true.
		/// </summary>
		private int _IsLoading;
		private int _IsSaving;
		private int _IsPaymentSaved;
		private int _IsAttached;

		private string _ImagePath;
		private string _ToolTipText;

		/// <summary>
		/// Filled by PopulateBillGroupLocations, and only when the account is a bill group.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<AccountViewModel> _BillGroupLocationsList;

		/// <summary>
		/// Always the same instance after construction; the DisallowedPaymentMethods setter refills
		/// it rather than replacing it.
		/// </summary>
		private ModelCollection<DisallowedPaymentMethod> _disallowedPaymentMethods;


		/// <summary>
		/// The shared formatter's result has "{0}" and the location cycle appended, and
		/// string.Format then swaps {0} for a line break. For example, an address "A" with cycle
		/// "3" becomes "A", a newline, then "3", so the cycle sits on its own line.
		/// </summary>
		private static string FormatAddress(Customer Customer, Location Location)
		{
			return string.Format(NORDABEX.UMS.Client.Utils.ClientUtilities.FormatAddress(Customer.CustomerName
				, Location.Address.StreetNo
				, Location.Address.StreetName
				, Location.Address.StreetSuffix
				, Location.Address.BuildingNo
				, Location.Address.UnitNo
				, Location.Address.Address2
				, Location.Address.Address3
				, Location.Address.Address4
				, Location.Address.City
				, Location.Address.State.StateAbv
				, Location.Address.ZIPCode
				, string.Empty
				, string.Empty) + "{0}" + Location.Cycle, Environment.NewLine);
		}

		/// <summary>
		/// Uses the customer's first mailing address when the customer has one. With no mailing
		/// address, it falls back to the location address plus cycle from FormatAddress.
		/// </summary>
		private static string FormatBillGroupAddress(Customer Customer, Location Location)
		{
			var mailingAddress = Customer.Addresses.FirstOrDefault();
			if (mailingAddress != null)
			{
				return NORDABEX.UMS.Client.Utils.ClientUtilities.FormatBillGroupAddress(Customer.CustomerName
					, mailingAddress.CareOf
					, mailingAddress.StreetName
					, mailingAddress.Address2
					, mailingAddress.Address3
					, mailingAddress.Address4
					, mailingAddress.City
					, mailingAddress.State.StateAbv
					, mailingAddress.ZIPCode
					, string.Empty
					, string.Empty);
			}
			else
				return FormatAddress(Customer, Location);
		}

		/// <summary>
		/// Subscribes to the inner model before anything else, then builds the commands. Each
		/// command is paired with its matching CanDo method as its enable check.
		/// </summary>
		internal AccountPaymentEntryViewModel(PayTranViewModel PayTranViewModel)
		{
			_PayTranViewModel = PayTranViewModel;
			_PayTranViewModel.PropertyChanged += PayTranViewModel_PropertyChanged;

			_PaymentNotes = new SyncObservableCollection<PaymentSystemNoteViewModel>();
			_PaymentNotesView = new ListCollectionView(_PaymentNotes);
			_ViewUnpostedTransactionsCommand = new DelegateCommand(DoViewUnpostedTransactions, CanDoViewUnpostedTransactions);
			_DeleteEntryCommand = new DelegateCommand(DoDeleteEntryCommand, CanDoDeleteEntryCommand);

			_ViewSystemNotesCommand = new DelegateCommand(DoViewSystemNotesCommand, CanDoViewSystemNotesCommand);
			_ViewControlPanelCommand = new DelegateCommand(DoViewControlPanelCommand, CanDoViewControlPanelCommand);
			_ViewEditPaymentDistributionCommand = new DelegateCommand(DoViewEditPaymentDistributionCommand, CanDoViewEditPaymentDistributionCommand);
			_ViewOpenServiceOrdersCommand = new DelegateCommand(DoViewOpenServiceOrdersCommand, CanDoViewOpenServiceOrdersCommand);
			_ViewPendingDeferredChargesCommand = new DelegateCommand(DoViewPendingDeferredChargesCommand, CanDoViewPendingDeferredChargesCommand);

			_HasDisallowedPayMethod = false;
			_IsCashOnly = false;
			_BillGroupLocationsList = new ObservableCollectionFilterConditionsViewModel<AccountViewModel>();
			_disallowedPaymentMethods = new ModelCollection<DisallowedPaymentMethod>();


			// Both calls below read through _PayTranViewModel, for example CustomerID and
			// IsBillGroup, so they have to run after it is assigned. Both make remote calls during
			// construction.
			SetAccountStatus();
			PopulateBillGroupLocations();

		}

		/// <summary>
		/// Re-raises every property name from the inner model, because the pass-through properties
		/// here share those names. A few names also refresh values derived from them.
		/// </summary>
		private void PayTranViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e.PropertyName);

			switch (e.PropertyName)
			{
				case "PayDistribution":
					OnPropertyChanged(() => CanEditPaymentAmount);
					break;
				case "HasServiceBalanceEntries":
					// The ViewEditPaymentDistribution command's enable check reads
					// HasServiceBalanceEntries, so commands are asked to re-query their
					// CanExecute.
					DelegateCommand.InvalidateRequerySuggested();
					break;
				case "IsTreatedAsBillGroup":
					OnPropertyChanged(() => DetailedAddress);
					break;
				case "IsPaymentCustomerSource":
					OnPropertyChanged(() => IsPaymentCustomerSourceDescription);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Any change to the collection, or to a charge inside it, can change the non-declined
		/// total, and RequestedAmount includes that total.
		/// </summary>
		void _PendingDeferredCharges_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
		{
			OnPropertyChanged(() => TotalPendingDeferredCharges);
			OnPropertyChanged(() => RequestedAmount);
		}

		/// <summary>
		/// Handler attached to each service entry by AttachServiceBalanceEntry. It maps an entry's
		/// changed property to the totals that sum it, so the totals update without a full refresh.
		/// </summary>
		private void ServiceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Balance":
					OnPropertyChanged(() => TotalBalanceAmount);
					OnPropertyChanged(() => TotalBalanceEqualsCurrentDue);
					break;
				case "CurrentDue":
					OnPropertyChanged(() => TotalCurrentDue);
					OnPropertyChanged(() => TotalBalanceEqualsCurrentDue);
					break;
				case "AppliedAmount":
					OnPropertyChanged(() => TotalAppliedAmount);
					OnPropertyChanged(() => UnappliedAmount);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Merges a fresh set of service balances into the existing entries, matched by
		/// ServiceHash. Entries missing from the new set are removed, new hashes are added, and
		/// matched entries get their values copied in place.
		/// </summary>
		public void UpdateServiceBalances(IEnumerable<ServiceBalanceEntryViewModel> ServiceViewModels)
		{
			lock (ServiceBalanceEntriesLock)
			{
				// Both key lists are taken before anything is changed, so the added and removed
				// sets reflect the state before this call.
				var ProvidedServiceViewModelsHashes = ServiceViewModels.Select(s => s.ServiceHash).ToArray();
				var ExistingServiceViewModelsHashes = ServiceBalanceEntries.Select(s => s.ServiceHash).ToArray();

				// Joined pairs are materialised with ToArray before removals and additions start.
				// If the provided list repeats a hash, each copy that matches an existing entry is
				// applied in turn, so the last one wins.
				var UpdatedServiceBalances = ServiceBalanceEntries.Join(ServiceViewModels, s => s.ServiceHash, t => t.ServiceHash, (s, t) => new { Existing = s, Provided = t }).ToArray();
				var AddedServices = ServiceViewModels.Where(s => !ExistingServiceViewModelsHashes.Contains(s.ServiceHash)).ToArray();
				var RemovedServices = ServiceBalanceEntries.Where(s => !ProvidedServiceViewModelsHashes.Contains(s.ServiceHash)).ToArray();

				// Removals run before additions. The pairs matched in the join are not in either
				// set, so they are updated only in the final loop.
				foreach (var RemovedService in RemovedServices)
					RemoveServiceBalanceEntry(RemovedService);

				foreach (var AddedService in AddedServices)
					AddServiceBalanceEntry(AddedService);

				foreach (var UpdatedServiceBalance in UpdatedServiceBalances)
				{
					UpdatedServiceBalance.Existing.ServiceName = UpdatedServiceBalance.Provided.ServiceName;
					UpdatedServiceBalance.Existing.Balance = UpdatedServiceBalance.Provided.Balance;
					UpdatedServiceBalance.Existing.CurrentDue = UpdatedServiceBalance.Provided.CurrentDue;

					// When the services distribution is manual, the amounts the user applied by
					// hand are kept; otherwise the incoming computed amount replaces them.
					if (!IsManualServicesPayDistribution)
						UpdatedServiceBalance.Existing.AppliedAmount = UpdatedServiceBalance.Provided.AppliedAmount;
				}
			}

			// Raised after the lock is released, so handlers that read ServiceBalanceEntries do
			// not run while the merge still holds the lock.
			Events.RaiseEvent(this, PaymentDistributionUpdated);

			NotifyAllPropertiesChanged();
		}

		public event EventHandler PaymentDistributionUpdated;

		/// <summary>
		/// Same merge as UpdateServiceBalances, but for transaction balances keyed by TranID, and
		/// it also copies TranType and TranDate.
		/// </summary>
		public void UpdateTranBalances(IEnumerable<TranBalanceEntryViewModel> tranBalances)
		{
			lock (TranBalanceEntriesLock)
			{
				var ProvidedTranViewModelsHashes = tranBalances.Select(s => s.TranID).ToArray();
				var ExistingTranViewModelsHashes = TranBalanceEntries.Select(s => s.TranID).ToArray();

				var UpdatedTranBalances = TranBalanceEntries.Join(tranBalances, s => s.TranID, t => t.TranID, (s, t) => new { Existing = s, Provided = t }).ToArray();
				var AddedTrans = tranBalances.Where(s => !ExistingTranViewModelsHashes.Contains(s.TranID)).ToArray();
				var RemovedTrans = TranBalanceEntries.Where(s => !ProvidedTranViewModelsHashes.Contains(s.TranID)).ToArray();

				foreach (var RemovedTran in RemovedTrans)
					RemoveTranBalanceEntry(RemovedTran);

				foreach (var AddedTran in AddedTrans)
					AddTranBalanceEntry(AddedTran);

				foreach (var UpdatedTranBalance in UpdatedTranBalances)
				{
					UpdatedTranBalance.Existing.ServiceName = UpdatedTranBalance.Provided.ServiceName;
					UpdatedTranBalance.Existing.Balance = UpdatedTranBalance.Provided.Balance;
					UpdatedTranBalance.Existing.CurrentDue = UpdatedTranBalance.Provided.CurrentDue;
					UpdatedTranBalance.Existing.TranType = UpdatedTranBalance.Provided.TranType;
					UpdatedTranBalance.Existing.TranDate = UpdatedTranBalance.Provided.TranDate;

					// This also checks the services distribution flag, so a manual services
					// distribution also keeps the applied amounts typed by hand on transaction
					// entries.
					if (!IsManualServicesPayDistribution)
						UpdatedTranBalance.Existing.AppliedAmount = UpdatedTranBalance.Provided.AppliedAmount;
				}
			}

			Events.RaiseEvent(this, TranBalancesUpdated);

			NotifyAllPropertiesChanged();
		}

		public event EventHandler TranBalancesUpdated;

		/// <summary>
		/// The balance collections belong to the inner model, so adding and removing go through it
		/// rather than through this class.
		/// </summary>
		private void AddServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
		{
			_PayTranViewModel.AddServiceBalanceEntry(ServiceViewModel);
		}

		private void RemoveServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
		{
			_PayTranViewModel.RemoveServiceBalanceEntry(ServiceViewModel);
		}
		private void AddTranBalanceEntry(TranBalanceEntryViewModel TranViewModel)
		{
			_PayTranViewModel.AddTranBalanceEntry(TranViewModel);
		}

		private void RemoveTranBalanceEntry(TranBalanceEntryViewModel TranViewModel)
		{
			_PayTranViewModel.RemoveTranBalanceEntry(TranViewModel);
		}

		/// <summary>
		/// Subscribing lets a change in one entry's Balance, CurrentDue or AppliedAmount refresh
		/// this row's totals. DetachServiceBalanceEntry reverses it.
		/// </summary>
		private void AttachServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
		{
			ServiceViewModel.PropertyChanged += ServiceViewModel_PropertyChanged;
		}

		private void DetachServiceBalanceEntry(ServiceBalanceEntryViewModel ServiceViewModel)
		{
			ServiceViewModel.PropertyChanged -= ServiceViewModel_PropertyChanged;
		}

		/// <summary>
		/// The request events below are raised by the matching commands and carry no data; the
		/// handler decides what to open or delete.
		/// </summary>
		public event EventHandler RequestViewUnpostedTransactions;

		public event EventHandler RequestDelete;

		public event EventHandler RequestViewSystemNotes;

		public event EventHandler RequestViewControlPanel;

		public event EventHandler RequestViewEditPaymentDistribution;

		public event EventHandler RequestViewOpenServiceOrders;

		public event EventHandler RequestViewPendingDeferredCharges;

		private void DoViewEditPaymentDistributionCommand()
		{
			if (CanDoViewEditPaymentDistributionCommand())
			{
				Events.RaiseEvent(this, this.RequestViewEditPaymentDistribution);
				// Refreshes every binding once the event has been raised, since editing the
				// distribution can change applied amounts and totals.
				this.NotifyAllPropertiesChanged();
			}
		}

		private bool CanDoViewEditPaymentDistributionCommand()
		{
			return this.HasServiceBalanceEntries;
		}


		private void DoViewOpenServiceOrdersCommand()
		{
			if (CanDoViewOpenServiceOrdersCommand())
			{
				Events.RaiseEvent(this, this.RequestViewOpenServiceOrders);
				this.NotifyAllPropertiesChanged();
			}
		}

		private bool CanDoViewOpenServiceOrdersCommand()
		{
			return this.HasOpenServiceOrder;
		}

		private void DoViewPendingDeferredChargesCommand()
		{
			Events.RaiseEvent(this, this.RequestViewPendingDeferredCharges);
		}

		/// <summary>
		/// Enabled only when charges exist and the current user's permission for this activity is
		/// ReadOnly or higher.
		/// </summary>
		private bool CanDoViewPendingDeferredChargesCommand()
		{
			var viewPendingDeferredChargesPermission = AccessManager.GetPermission(UMSActivity.ViewPendingDeferredCharges);
			return this.HasPendingDeferredCharges && viewPendingDeferredChargesPermission >= (int)AccessPermission.ReadOnly;
		}

		private void DoViewControlPanelCommand()
		{
			if (CanDoViewControlPanelCommand())
				Events.RaiseEvent(this, this.RequestViewControlPanel);
		}

		private bool CanDoViewControlPanelCommand()
		{
			return true;
		}

		private void DoViewSystemNotesCommand()
		{
			if (CanDoViewSystemNotesCommand())
				Events.RaiseEvent(this, this.RequestViewSystemNotes);
		}

		private bool CanDoViewSystemNotesCommand()
		{
			return this.HasNotes;
		}

		private void DoDeleteEntryCommand()
		{
			if (CanDoDeleteEntryCommand())
				Events.RaiseEvent(this, this.RequestDelete);
		}

		/// <summary>
		/// Deleting is blocked while a save is running and after the payment has been saved.
		/// </summary>
		private bool CanDoDeleteEntryCommand()
		{
			return !IsSaving && !IsPaymentSaved;
		}

		private bool CanDoViewBillGroupLocations()
		{
			return _PayTranViewModel.IsBillGroup;
		}

		private void DoViewUnpostedTransactions()
		{
			if (CanDoViewUnpostedTransactions())
				Events.RaiseEvent(this, this.RequestViewUnpostedTransactions);
		}

		private bool CanDoViewUnpostedTransactions()
		{
			return this.HasUnpostedPayments;
		}


		private void AddPaymentNote(PaymentSystemNoteViewModel Note)
		{
			_PaymentNotes.Add(Note);
		}

		private void ClearPaymentNotes()
		{
			_PaymentNotes.Clear();
		}

		/// <summary>
		/// Two entries are equal when they share a RecordIndex and the same customer and location
		/// pair. GetHashCode uses CustomerID and LocationID, so equal entries always hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			var that = obj as AccountPaymentEntryViewModel;
			return that != null && (RecordIndex == that.RecordIndex && ((CustomerID == that.CustomerID) && (LocationID == that.LocationID)));
		}

		/// <summary>
		/// Example: CustomerID 12 and LocationID 5 give 12 ^ 5 = 9.
		/// </summary>
		public override int GetHashCode()
		{
			return CustomerID ^ LocationID;
		}

		/// <summary>
		/// Unhooks the handlers added in the constructor and in the PendingDeferredCharges setter,
		/// so the inner model and the charge collection no longer call into this instance.
		/// </summary>
		protected override void OnDispose()
		{
			_PayTranViewModel.PropertyChanged -= PayTranViewModel_PropertyChanged;

			if (_PendingDeferredCharges != null)
				_PendingDeferredCharges.CollectionOrItemChanged -= new CollectionOrItemChangedEventHandler(_PendingDeferredCharges_CollectionOrItemChanged);
			base.OnDispose();
		}

        private void SetAccountStatus()
        {
			// Nothing happens when the account has no status; the tooltip and image then keep
			// their default null values.
			if (_PayTranViewModel.Model.Account.AccountStatus != null)
            {
				var accountstatus = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICodeLibrary, AccountStatus>(r => r.GetAccountStatus(_PayTranViewModel.Model.Account.AccountStatus.AccountStatusID));

                if (accountstatus!= null)
                {
                    this.ToolTipText = "Account Status - " + accountstatus.AccountStatusDescription;
                    // Builds a pack URI to an image in the presentation assembly's Resources
                    // folder, named by the status's image resource.
                    this.ImagePath = "/NORDABEX.UMS.Client.Presentation;component/Resources/" + accountstatus.ImageModel.ImageResource.ImageResourceName;
                }
            }
        }

        /// <summary>
        /// For bill-group accounts, loads every location of the customer through a remote call and
        /// wraps each one in an AccountViewModel for the list.
        /// </summary>
        private void PopulateBillGroupLocations()
		{
			IEnumerable<Account> billGroupLocations = null;

			if (_PayTranViewModel.IsBillGroup)
			{
				billGroupLocations = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomer,
						IEnumerable<Account>>(r => r.ListAllCustomerBillGroupLocations(CustomerID));
				BillGroupLocationsList.AllItems.AddRange(billGroupLocations.Select(o => new AccountViewModel(o)));
			}
		}

		public PayTranViewModel PayTranViewModel { get { return _PayTranViewModel; } }

		public int CustomerTypeID { get { return _PayTranViewModel.CustomerTypeID; } }
		
		public string AccountNo { get { return _PayTranViewModel.AccountNo; } }
		
		public string LocationNo { get { return _PayTranViewModel.LocationNo; } }
		
		public string CustomerName { get { return _PayTranViewModel.CustomerName; } }
		
		public bool IsBillGroup { get { return _PayTranViewModel.IsBillGroup; } }
		
		public int CompanyID { get { return _PayTranViewModel.CompanyID; } }
		
		public int CustomerID { get { return _PayTranViewModel.CustomerID; } }
		
		public int LocationID { get { return _PayTranViewModel.LocationID; } }

		public int InitialLocationID { get { return _PayTranViewModel.InitialLocationID; } }
		public string InitialLocationNo { get { return _PayTranViewModel.InitialLocationNo; } }
		
		/// <summary>
		/// A CustomerID of zero or less counts as no customer linked to the location.
		/// </summary>
		public bool IsLocationAssociatedWithCustomer { get { return (CustomerID > 0); } }
		
		public bool CustomerHasUtility { get { return IsBillGroup || (LocationID > 0); } }

		/// <summary>
		/// Uses the account number when it is non-empty, otherwise the location number.
		/// </summary>
		public string Identifier
		{
			get
			{
				if (!string.IsNullOrEmpty(AccountNo))
					return AccountNo;
				else
					return LocationNo;
			}
		}

		/// <summary>
		/// Bill-group treatment shows the customer mailing address; otherwise it shows the location
		/// address with its cycle. PayTranViewModel_PropertyChanged refreshes this when
		/// IsTreatedAsBillGroup changes.
		/// </summary>
		public string DetailedAddress
		{
			get
			{
				if(IsTreatedAsBillGroup)
					return FormatBillGroupAddress(_PayTranViewModel.Model.Account.Customer, _PayTranViewModel.Model.Account.Location);
				else
					return FormatAddress(_PayTranViewModel.Model.Account.Customer, _PayTranViewModel.Model.Account.Location);
			}
		}
		
		/// <summary>
		/// The range attribute rejects values below zero through data-annotation validation, and
		/// reports them with the PaymentCannotBe message.
		/// </summary>
		[NordabexRange(0, double.MaxValue, ClientExceptionName.PaymentCannotBe, "Amount", "zero")]
		public decimal PaymentAmount
		{
			get { return _PayTranViewModel.PaymentAmount; }
			set
			{
				_PayTranViewModel.PaymentAmount = value;
				// IsValid is re-raised so the bound validity state picks up the new amount.
				OnPropertyChanged(() => IsValid);
			}
		}

		public PayDistribution PayDistribution
		{
			get { return _PayTranViewModel.PayDistribution; }
			set
			{
				_PayTranViewModel.PayDistribution = value;
				OnPropertyChanged(() => PayDistribution);
			}
		}

		public bool IsManualPayDistribution
		{
			get { return _PayTranViewModel.IsManualPayDistribution; }
		}

		public PayDistribution GeneralPayDistribution
		{
			// When there is no inner model, the getter falls back to UtilityPackageOrDefault and
			// the setter does nothing.
			get { return _PayTranViewModel != null ? _PayTranViewModel.GeneralPayDistribution : PayDistribution.UtilityPackageOrDefault; }
			set
			{
				if (_PayTranViewModel != null && value != _PayTranViewModel.GeneralPayDistribution)
				{
					_PayTranViewModel.GeneralPayDistribution = value;
					OnPropertyChanged(() => GeneralPayDistribution);
				}
			}
		}

		public DateTime PaymentDate
		{
			get { return _PaymentDate; }
			set
			{
				if (_PaymentDate != value)
				{
					_PaymentDate = value;
					OnPropertyChanged(() => PaymentDate);
				}
			}
		}

		public PayDistribution ServicesPayDistribution
		{
			get { return _PayTranViewModel.ServicesPayDistribution; }
			set { _PayTranViewModel.ServicesPayDistribution = value; }
		}

		public bool IsManualServicesPayDistribution
		{
			get { return _PayTranViewModel.IsManualServicesPayDistribution; }
		}

		public IEnumerable<ServiceBalanceEntryViewModel> ServiceBalanceEntries
		{
			get { return _PayTranViewModel.ServiceBalanceEntries; }
		}

		public DeepObservableCollection<TranBalanceEntryViewModel> TranBalanceEntries
		{
			get { return _PayTranViewModel.TranBalanceEntries; }
		}
		
		public bool HasServiceBalanceEntries
		{
			get { return _PayTranViewModel.HasServiceBalanceEntries; }
		}
		
		public decimal TotalAppliedAmount
		{
			get { return _PayTranViewModel.TotalAppliedAmount; }
		}
		
		public decimal TotalBalanceAmount
		{
			get { return _PayTranViewModel.TotalBalanceAmount; }
		}
		
		public decimal TotalCurrentDue
		{
			get { return _PayTranViewModel.TotalCurrentDue; }
		}
		
		[NordabexRange(0, double.MaxValue, ClientExceptionName.PaymentCannotBe, "Unapplied amount", "zero")]
		public decimal UnappliedAmount
		{
			get { return _PayTranViewModel.UnappliedAmount; }
		}

		/// <summary>
		/// Exact decimal comparison: a balance of 100.00 against a current due of 100.00 gives
		/// true, and 100.01 gives false.
		/// </summary>
		public bool TotalBalanceEqualsCurrentDue
		{
			get { return TotalBalanceAmount == TotalCurrentDue; }
		}

		public ICollectionView PaymentNotesView => _PaymentNotesView;

		/// <summary>
		/// The setter refills the existing collection instead of replacing it, so PaymentNotesView
		/// keeps watching the same source.
		/// </summary>
		public IEnumerable<PaymentSystemNoteViewModel> PaymentNotes
		{
			get { return _PaymentNotes; }
			set
			{
				ClearPaymentNotes();
				foreach (var note in value)
					AddPaymentNote(note);

				OnPropertyChanged(() => HasNotes, true);
				OnPropertyChanged(() => HasCriticalNotes, true);
				// The ViewSystemNotes command's enable check is HasNotes, so commands are asked to
				// re-query after the notes change.
				DelegateCommand.InvalidateRequerySuggested();
			}
		}
		public IEnumerable<PaymentSystemNoteViewModel> CriticalNotes
		{
			get{ return PaymentNotes.Where(n => n.IsCritical); }
		}
		public bool HasNotes
		{
			get { return PaymentNotes.Any(); }
		}

		public bool HasCriticalNotes
		{
			get { return CriticalNotes.Any(); }
		}


		/// <summary>
		/// IsValid and the indexer both return early or fail while loading, so the setter notifies
		/// every property, and therefore every validation result, again.
		/// </summary>
		public bool IsLoading
		{
			get { return _IsLoading > 0; }
			set
			{
				if (value)
					Interlocked.Exchange(ref _IsLoading, 1);
				else
					Interlocked.Exchange(ref _IsLoading, 0);

				OnPropertyChanged(() => IsLoading, true);
				OnPropertyChanged(() => HasErrors, true);
				NotifyAllPropertiesChanged();
			}
		}

		public bool HasLoadedOnce { get; internal set; }

		/// <summary>
		/// CanEditPaymentAmount and the delete command's enable check both read this flag and
		/// IsPaymentSaved.
		/// </summary>
		public bool IsSaving
		{
			get { return _IsSaving > 0; }
			set
			{
				if (value)
					Interlocked.Exchange(ref _IsSaving, 1);
				else
					Interlocked.Exchange(ref _IsSaving, 0);

				OnPropertyChanged(() => IsSaving, true);
				OnPropertyChanged(() => CanEditPaymentAmount, true);
			}
		}

		public bool IsPaymentSaved
		{
			get { return _IsPaymentSaved > 0; }
			set
			{
				if (value)
					Interlocked.Exchange(ref _IsPaymentSaved, 1);
				else
					Interlocked.Exchange(ref _IsPaymentSaved, 0);

				OnPropertyChanged(() => IsPaymentSaved, true);
				OnPropertyChanged(() => CanEditPaymentAmount, true);
			}
		}

		public bool HasUnpostedPayments
		{
			get { return _HasUnpostedPayments; }
			set
			{
				if (_HasUnpostedPayments != value)
				{
					_HasUnpostedPayments = value;
					OnPropertyChanged(() => HasUnpostedPayments, true);
				}
			}
		}

		public bool IsCashOnly
		{
			get { return _IsCashOnly; }
			set
			{
				if (_IsCashOnly != value)
				{
					_IsCashOnly = value;
					OnPropertyChanged(() => IsCashOnly, true);
				}
			}
		}

		public bool HasDisallowedPayMethod
		{
			get { return _HasDisallowedPayMethod; }
			set
			{
				if (_HasDisallowedPayMethod != value)
				{
					_HasDisallowedPayMethod = value;
					OnPropertyChanged(() => HasDisallowedPayMethod, true);
				}
			}
		}

		public bool HasOpenServiceOrder
		{
			get { return _HasOpenServiceOrder; }
			set
			{
				if (_HasOpenServiceOrder != value)
				{
					_HasOpenServiceOrder = value;
					OnPropertyChanged(() => HasOpenServiceOrder, true);
				}
			}
		}

		public bool HasCheckedBillGroupTreatment
		{
			get { return _PayTranViewModel.HasCheckedBillGroupTreatment; }
			set { _PayTranViewModel.HasCheckedBillGroupTreatment = value; }
		}
		public bool IsTreatedAsBillGroup
		{
			get { return _PayTranViewModel.IsTreatedAsBillGroup; }
			set { _PayTranViewModel.IsTreatedAsBillGroup = value; }
		}

		public bool IsPaymentCustomerSource
		{
			get { return _PayTranViewModel.IsPaymentCustomerSource; }
			set { _PayTranViewModel.IsPaymentCustomerSource = value; }
		}

		public string IsPaymentCustomerSourceDescription
		{
			get
			{
				if (!IsPaymentCustomerSource)
					return ResourceHolder.GetString("ttpIsNotCustomerSource");
				else
					return ResourceHolder.GetString("ttpIsCustomerSource");
			}
		}

		/// <summary>
		/// Editable only when no save is running, the payment is not yet saved, and the account
		/// uses the general pay distribution.
		/// </summary>
		public bool CanEditPaymentAmount
		{
			get { return !IsSaving && !IsPaymentSaved && _PayTranViewModel.IsGeneralPayDistributionAccount; }
		}

		public bool IsGeneralPayDistributionAccount
		{
			get { return _PayTranViewModel.IsGeneralPayDistributionAccount; }
		}

		public DeepObservableCollection<StatementDeferredChargeViewModel> PendingDeferredCharges
		{
			get { return _PendingDeferredCharges; }
			set 
			{
				// Assigning the same instance is ignored. Otherwise the handler moves from the old
				// collection to the new one, and the totals that depend on the charges are
				// re-raised.
				if (_PendingDeferredCharges != value)
				{
					if (_PendingDeferredCharges != null)
					{
						_PendingDeferredCharges.CollectionOrItemChanged -= new CollectionOrItemChangedEventHandler(_PendingDeferredCharges_CollectionOrItemChanged);
					}
					_PendingDeferredCharges = value;
					if (_PendingDeferredCharges != null)
					{
						_PendingDeferredCharges.CollectionOrItemChanged += new CollectionOrItemChangedEventHandler(_PendingDeferredCharges_CollectionOrItemChanged);
					}
					OnPropertyChanged(() => PendingDeferredCharges);
					OnPropertyChanged(() => TotalPendingDeferredCharges);
					OnPropertyChanged(() => HasPendingDeferredCharges);
					OnPropertyChanged(() => RequestedAmount);
				}
			}
		}

		public decimal TotalPendingDeferredCharges
		{
			get 
			{
				if (PendingDeferredCharges != null)
				{
					// Declined charges are left out. Charges of 10 (declined), 25 and 5 give 30; a
					// null collection gives 0.
					return PendingDeferredCharges.Where(o => !o.IsDeclined).Sum(o => o.Amount);
				}
				return 0;
			}
		}

		public bool HasPendingDeferredCharges
		{
			get { return _PendingDeferredCharges != null && _PendingDeferredCharges.Count > 0; }
		}

		/// <summary>
		/// Example: a current due of 100 plus pending charges of 30 gives a requested amount of
		/// 130.
		/// </summary>
		public decimal RequestedAmount
		{
			get { return TotalCurrentDue + TotalPendingDeferredCharges; }
		}

		public bool IsAttached
		{
			get { return _IsAttached > 0; }
			set
			{
				if (value)
					Interlocked.Exchange(ref _IsAttached, 1);
				else
					Interlocked.Exchange(ref _IsAttached, 0);

				OnPropertyChanged(() => IsAttached);
			}
		}

		public string ImagePath
        {
            get
            {
                return _ImagePath;
            }
            set
            {
                if (_ImagePath != value)
                {
                    _ImagePath = value;
                    OnPropertyChanged(() => ImagePath);
                }
            }
        }

        public string ToolTipText
        {
            get
            {
                return _ToolTipText;
            }
            set
            {
                if (_ToolTipText != value)
                {
                    _ToolTipText = value;
                    OnPropertyChanged(() => ToolTipText);
                }
            }
        }

        public ObservableCollectionFilterConditionsViewModel<AccountViewModel> BillGroupLocationsList => _BillGroupLocationsList;

		public ModelCollection<DisallowedPaymentMethod> DisallowedPaymentMethods
		{
			get { return _disallowedPaymentMethods; }
			set
			{
				// Keeps one collection instance and replaces its contents. A null or empty value
				// leaves it empty.
				_disallowedPaymentMethods = _disallowedPaymentMethods ?? new ModelCollection<DisallowedPaymentMethod>();
				_disallowedPaymentMethods.Clear();

				if (value == null || !value.Any())
					return;

				_disallowedPaymentMethods.AddRange(value);
			}
		}


		public int RecordIndex { get; set; }

		public ICommand ViewUnpostedTransactionsCommand => _ViewUnpostedTransactionsCommand;

		public ICommand DeleteEntryCommand => _DeleteEntryCommand;

		public ICommand ViewSystemNotesCommand => _ViewSystemNotesCommand;

		public ICommand ViewControlPanelCommand => _ViewControlPanelCommand;

		public ICommand ViewPaymentDistributionCommand => _ViewEditPaymentDistributionCommand;

		public ICommand ViewOpenServiceOrdersCommand => _ViewOpenServiceOrdersCommand;

		public ICommand ViewPendingDeferredChargesCommand => _ViewPendingDeferredChargesCommand;

		/// <summary>
		/// True when any service entry fails its own validation. The indexer reports this under
		/// UnappliedAmount.
		/// </summary>
		public bool AreServiceBalancesInvalid
		{
			get { return ServiceBalanceEntries.Any(s => !s.IsValid); }	
		}

		public bool AreTranBalancesInvalid
		{
			get { return TranBalanceEntries.Any(s => !s.IsValid); }
		}

		/// <summary>
		/// Error text for a column, built from the base annotation errors, one message per flag set
		/// in PaymentEntryErrorType, and the balance-entry errors. An empty result means no error.
		/// </summary>
		public override string this[string columnName]
		{
			get
			{
				// No errors are reported while loading, so partly loaded data shows no messages.
				if (IsLoading)
					return null;

				var sb = new StringBuilder(base[columnName]);

				if (PaymentEntryErrorType.HasFlag(PaymentEntryErrorType.LocationNotAssocWithCustomer))
				{
					sb.AppendInNewLine(Globalization.GetMessage(Enumerations.ClientExceptionName.LocationNotAssociatedWithCustomer));
				}
				if (PaymentEntryErrorType.HasFlag(PaymentEntryErrorType.CustomerDoesNotHaveUtility))
				{
					sb.AppendInNewLine(Globalization.GetMessage(Enumerations.ClientExceptionName.CustomerDoesNotHaveUtility));
				} 
				if (PaymentEntryErrorType.HasFlag(PaymentEntryErrorType.DoNotAcceptPayments))
				{
					sb.AppendInNewLine(Globalization.GetMessage(Enumerations.ClientExceptionName.DoNotAcceptsPayments));
				}
				if (PaymentEntryErrorType.HasFlag(PaymentEntryErrorType.Exception))
				{
					sb.AppendInNewLine(Globalization.GetMessage("ERR_GENERAL"));
				}

				// Balance-entry errors are attached to UnappliedAmount and to the whole-object
				// query (null or empty column name), but not to other columns.
				if (string.IsNullOrEmpty(columnName) || columnName == "UnappliedAmount")
				{
					if (AreServiceBalancesInvalid)
					{
						sb.AppendInNewLine(Globalization.GetMessage(Enumerations.ClientExceptionName.ServiceAppliedAmountMoreThanCurrentBalance));
					}
				}

				if (string.IsNullOrEmpty(columnName) || columnName == "UnappliedAmount")
				{
					if (AreTranBalancesInvalid)
					{
						sb.AppendInNewLine(Globalization.GetMessage(Enumerations.ClientExceptionName.TranAppliedAmountMoreThanCurrentBalance));
					}
				}

				// Trim removes the line breaks left over from appending in new lines, so a row
				// with no errors gives an empty string.
				return sb.ToString().Trim();
			}
		}

        public PaymentEntryErrorType PaymentEntryErrorType
		{
			get
			{
				return _PaymentEntryErrorType;
			}
			set
			{
				if (_PaymentEntryErrorType != value)
				{
					_PaymentEntryErrorType = value;
					OnPropertyChanged(() => this.PaymentEntryErrorType, true);
					// An empty property name tells WPF bindings that every property changed, so
					// each column's error text is queried again after the flags change.
					OnPropertyChanged(string.Empty);
				}
			}
		}

		public override bool IsValid
		{
			get
			{
				var valid = !IsLoading && base.IsValid && TranBalanceEntriesAreValid() && ServiceBalanceEntriesAreValid();
				// Reading IsValid also raises HasErrors. The balance checks below also turn on
				// annotation validation for every entry.
				OnPropertyChanged(() => HasErrors, true);
				return valid;
			}
		}

		private bool TranBalanceEntriesAreValid()
		{
			// Validation is turned on for every transaction entry before it is checked, so entries
			// start reporting errors from the first time this row is validated.
			TranBalanceEntries.ForEach(o => o.IsDataAnnotationValidationEnabled = true);
			return !TranBalanceEntries.Any(o => !o.IsValid);
		}

		private bool ServiceBalanceEntriesAreValid()
		{
			ServiceBalanceEntries.ForEach(o => o.IsDataAnnotationValidationEnabled = true);
			return !ServiceBalanceEntries.Any(o => !o.IsValid);
		}
	}
}
