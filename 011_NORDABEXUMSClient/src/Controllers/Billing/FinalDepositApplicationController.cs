/*
 * Drives a screen where the user picks how each final deposit is applied and, for transfers, which
 * customer account or location receives it. The controller either sits embedded in another view,
 * loading deposits from the billing service for a customer and location, or runs as its own dialog
 * through Show, editing a copy of a deposit collection passed in. Typing an account or location
 * number starts a delayed search. The search result is checked against the deposit's own customer
 * and location before it is written into the selected row. The IDataErrorInfo members report
 * missing transfer targets while ValidationEnabled is on.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Client.Views.Billing;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Controllers.Billing
{
    using Common = NORDABEX.UMS.Client.Common;

    /// <summary>
    /// Initialize sets View.DataContext to the controller itself, so the view binds to its
    /// properties and IDataErrorInfo members, while ViewModel holds the deposit rows.
    /// </summary>
    public class FinalDepositApplicationController : UmsPersistController<SetupFinalDepositApplicationViewModel>, IDataErrorInfo
    {
        #region Properties

        #region Fields

        /// <summary>
        /// In the embedded case these IDs choose which deposits are loaded; RefreshCore treats
        /// either one being 0 as no selection and shows an empty list.
        /// </summary>
        private int _customerID;

        private int _locationID;

        private DepositApplicationMethodViewModelCollection _applyMethods;

        private bool _isEmbedded;

        private ICommand _customerCommand;

        private ICommand _locationCommand;

        private ICommand _serviceSelectionCommand;

        /// <summary>
        /// Holds the collection Show hands in, already a copy. CreateEmbedded passes null, and only
        /// the non-embedded branch of RefreshCore reads this field.
        /// </summary>
        private ModelCollection<FinalDepositApplication> _deposits;

        /// <summary>
        /// Every SearchAccountAsync call increments this counter; a finished worker compares its
        /// captured value with it to tell whether a newer search has started since.
        /// </summary>
        private int _searchVersion;

        #endregion Fields

        #region Commands

        /// <summary>
        /// Built once on first read and always executable; the handler itself skips the search
        /// while a delayed one is pending.
        /// </summary>
        public ICommand CustomerCommand
        {
            get
            {
                return _customerCommand ??
                       (_customerCommand = new DelegateCommand(
                           DoSearchCustomer,
                           () => true));
            }
        }

        public ICommand LocationCommand
        {
            get
            {
                return _locationCommand ??
                       (_locationCommand = new DelegateCommand(
                           DoSearchLocation,
                           () => true));
            }
        }

        public ICommand ServiceSelectionCommand
        {
            get
            {
                return _serviceSelectionCommand ??
                       (_serviceSelectionCommand = new DelegateCommand(
                           ServiceSelectionChange,
                           () => true));
            }
        }

        private void ServiceSelectionChange()
        {
            // Re-raises change notifications for every view model property, so bindings that
            // depend on the chosen service are read again.
            ViewModel.NotifyAllPropertiesChanged();
        }

        #endregion Commands

        /// <summary>
        /// Chooses, in RefreshCore, between loading from the billing service and wrapping handed-in
        /// deposits, and decides whether Initialize sets a window title.
        /// </summary>
        public bool IsEmbedded {
            get => _isEmbedded;
            set
            {
                if (_isEmbedded != value)
                {
                    _isEmbedded = value;
                    OnPropertyChanged(() => IsEmbedded);
                }
            }
        }

        public FinalDepositApplicationController(IUmsView uView, 
                                                 IUmsMessageService uMsgSvc, 
                                                 IUmsErrorService uErrSvc, 
                                                 int customerID,
                                                 int locationID,
                                                 bool isEmbedded,
                                                 ModelCollection<FinalDepositApplication> deposits)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // The fields are set directly rather than through CustomerID and LocationID, so
            // construction does not trigger Refresh; IsEmbedded goes through its setter, which
            // only raises a notification.
            _customerID = customerID;
            _locationID = locationID;
            IsEmbedded = isEmbedded;
            _deposits = deposits;
        }

        /// <summary>
        /// Filled once by Initialize from the billing service; a notification is raised only when a
        /// different collection instance is assigned.
        /// </summary>
        public DepositApplicationMethodViewModelCollection ApplicationMethods {

            get => _applyMethods;
            set
            {
                if (!ReferenceEquals(_applyMethods, value))
                {
                    _applyMethods = value;
                    OnPropertyChanged(() => ApplicationMethods);
                }
            }
        }

        public bool HasDeposits
        {
            get {
                // False when the list is null as well as when it is empty.
                return this.ViewModel.FinalDepositApplications != null && this.ViewModel.FinalDepositApplications.Count > 0;
            }
        }

        public int CustomerID
        {
            get
            {
                return _customerID;
            }
            set
            {
                // A changed ID reloads the deposit list at once through Refresh; assigning the
                // same value does nothing.
                if (_customerID != value)
                {
                    _customerID = value;
                    OnPropertyChanged(() => CustomerID);
                    Refresh();
                }
            }
        }

        public int LocationID
        {
            get
            {
                return _locationID;
            }
            set
            {
                if (_locationID != value)
                {
                    _locationID = value;
                    OnPropertyChanged(() => LocationID);
                    Refresh();
                }
            }
        }

        public String AccountNo
        {
            get
            {
                return SelectedAccountNo;
            }
            set
            {
                // The number is stored in the selected row first. A non-empty value then schedules
                // a customer search after the delay, while clearing the field stores the empty
                // value without searching.
                if (SelectedAccountNo != value)
                {
                    SelectedAccountNo = value;
                    OnPropertyChanged(() => AccountNo);
                    if (!string.IsNullOrEmpty(value))
                    {
                        SearchAccountAsync(() => SearchCustomer());
                    }
                }
            }
        }

        public String LocationNo
        {
            get
            {
                return SelectedLocationNo;
            }
            set
            {
                if (SelectedLocationNo != value)
                {
                    SelectedLocationNo = value;
                    OnPropertyChanged(() => LocationNo);
                    if (!string.IsNullOrEmpty(value))
                    {
                        SearchAccountAsync(() => SearchLocation());
                    }
                }
            }
        }

        public FinalDepositApplicationViewModel SelectedItem
        {
            get => ViewModel.SelectedItem;
            set
            {
                // AccountNo, LocationNo and IsApplySpecificService are all read through the
                // selected row, so each is announced as changed along with the selection itself.
                if (ViewModel.SelectedItem != value)
                {
                    ViewModel.SelectedItem = value;
                    OnPropertyChanged(() => AccountNo);
                    OnPropertyChanged(() => LocationNo);
                    OnPropertyChanged(() => SelectedItem);
                    OnPropertyChanged(() => ViewModel.SelectedItem.FinalMethod);
                    OnPropertyChanged(() => IsApplySpecificService);
                    OnPropertyChanged(() => ViewModel.HasErrors);
                }
            }
        }

        public bool IsApplySpecificService {
            get {
                if (ViewModel.SelectedItem == null)
                {
                    return false;
                }

                // Only a method ID of 7 counts; with no selection the result is false.
                return ViewModel.SelectedItem.FinalMethodID == 7;
            }
        }

        #region Bindings

        /// <summary>
        /// These private accessors read and write through SelectedItem; with no view model or no
        /// selection the getters return null and the setters drop the value.
        /// </summary>
        private String SelectedAccountNo {
            get {
                if (ViewModel == null || SelectedItem == null)
                {
                    return null;
                }
                return this.SelectedItem.AccountNo;
            }
            set
            {
                if (ViewModel != null && SelectedItem != null)
                {
                    this.SelectedItem.AccountNo = value;
                }
            }
        }

        private String SelectedLocationNo {
            get {
                if (ViewModel == null || SelectedItem == null)
                {
                    return null;
                }
                return this.SelectedItem.LocationNo;
            }
            set {
                if (ViewModel != null && SelectedItem != null)
                {
                    this.SelectedItem.LocationNo = value;
                }
            }
        }

        private Int32? SelectedCustomerID {
            get {
                if (ViewModel == null || SelectedItem == null)
                {
                    return null;
                }
                return this.SelectedItem.CustomerID;
            }
            set {
                if (ViewModel != null && SelectedItem != null)
                {
                    this.SelectedItem.CustomerID = value;
                }
            }
        }

        private Int32? SelectedLocationID {
            get
            {
                if (ViewModel == null || SelectedItem == null)
                {
                    return null;
                }
                return this.SelectedItem.LocationID;
            }
            set {
                if (ViewModel != null && SelectedItem != null)
                {
                    this.SelectedItem.LocationID = value;
                }
            }
        }

        #endregion Bindings

        #region Non-Binding

        /// <summary>
        /// Set when a delayed search is scheduled and cleared only by the latest one after it runs;
        /// while it is set, the search commands ignore clicks.
        /// </summary>
        private Boolean IsSearching { get; set; }

        /// <summary>
        /// False when nothing is selected. Together with IsLocationDeposit, it decides which
        /// same-target check in SearchAccount and which required field in the indexer apply.
        /// </summary>
        public bool IsCustomerDeposit {
            get {
                return ViewModel != null && SelectedItem != null && SelectedItem.IsCustomerDeposit;
            }
        }

        public bool IsLocationDeposit {
            get {
                return ViewModel != null && SelectedItem != null && SelectedItem.IsLocationDeposit;
            }
        }

        public override bool CanSave { 
            get {
                // A null selection does not block saving. When saving is blocked, AccountNo and
                // LocationNo are announced as changed so that bindings read them, and their
                // validation messages, again.
                bool ret = base.CanSave && ViewModel.IsValid && (SelectedItem == null || SelectedItem.IsValid);
                if (!ret) {
                    OnPropertyChanged(() => AccountNo);
                    OnPropertyChanged(() => LocationNo);
                }
                return ret;
            }
        }

        #endregion Non-Binding

        #endregion Properties

        #region Methods

        #region Private

        private void DoSearchCustomer()
        {
            // Skipping here keeps a click from running a search on top of one already scheduled
            // from typing.
            if (IsSearching)
            {
                return;
            }
            SearchCustomer();
        }

        private void DoSearchLocation()
        {
            if (IsSearching)
            {
                return;
            }
            SearchLocation();
        }

        /// <summary>
        /// We're doing a search in a delegated method so that the text does not veto the function.
        /// </summary>
        private void SearchAccount<T>(Func<T> search) where T : CustomerLocationResult
        {
            // The search runs synchronously. A null result means nothing was found or chosen, and
            // it falls through to clearing both numbers and both IDs at the end.
            T cl = search.Invoke();
            if (cl != null)
            {
                // The checks run in order and the first match ends the call. Example: for a
                // location deposit whose found LocationID equals SelectedDepositLocationID, only
                // the location number is cleared and the customer number is kept.
                if (IsLocationDeposit && cl.LocationID == ViewModel.SelectedDepositLocationID)
                {
                    MessageService.ShowInformation("Cannot transfer deposit to the same location.");
                    SelectedLocationNo = string.Empty;
                    OnPropertyChanged(() => LocationNo);
                    return;
                }
                if (IsCustomerDeposit && cl.CustomerID == ViewModel.SelectedDepositCustomerID)
                {
                    MessageService.ShowInformation("Cannot transfer deposit to the same customer.");
                    SelectedAccountNo = string.Empty;
                    OnPropertyChanged(() => AccountNo);
                    return;
                }
                // Catches a target whose customer and location both equal the deposit's own; both
                // numbers are cleared.
                if (cl.CustomerID == ViewModel.SelectedDepositCustomerID && cl.LocationID == ViewModel.SelectedDepositLocationID)
                {
                    MessageService.ShowInformation("Cannot transfer deposit to the same account.");
                    SelectedAccountNo = string.Empty;
                    SelectedLocationNo = string.Empty;
                    OnPropertyChanged(() => AccountNo);
                    OnPropertyChanged(() => LocationNo);
                    return;
                }
                // Writes back the numbers as the search returned them, raising notifications only
                // for those that differ. It then stores the IDs, which the validation indexer
                // checks.
                if (this.SelectedAccountNo != cl.AccountNo)
                {
                    SelectedAccountNo = cl.AccountNo;
                    OnPropertyChanged(() => AccountNo);
                }
                if (this.SelectedLocationNo != cl.LocationNo)
                {
                    SelectedLocationNo = cl.LocationNo;
                    OnPropertyChanged(() => LocationNo);
                }
                SelectedCustomerID = cl.CustomerID;
                SelectedLocationID = cl.LocationID;
                return;
            }
            // With no result, the numbers are emptied and both IDs set to null, so the validation
            // indexer reports the target as missing.
            if (this.SelectedAccountNo != String.Empty)
            {
                SelectedAccountNo = string.Empty;
                OnPropertyChanged(() => AccountNo);
            }
            if (this.SelectedLocationNo != String.Empty)
            {
                SelectedLocationNo = string.Empty;
                OnPropertyChanged(() => LocationNo);
            }
            SelectedCustomerID = null;
            SelectedLocationID = null;
        }

        private void SearchCustomer() {
            // The account number is the main search key and the current location number narrows
            // it; SearchLocation swaps the two. The dialog owner is the presenter when that is a
            // window handle.
            SearchAccount(() => Common.Utilities.SearchCustomerLocation(
                SearchType.CustomerAccountNumber,
                SelectedAccountNo,
                SearchType.LocationAccountNumber,
                LocationNo,
                this.View.Presenter as IWin32Window));
        }

        private void SearchLocation()
        {
            SearchAccount(() => Common.Utilities.SearchCustomerLocation(
                SearchType.LocationAccountNumber,
                SelectedLocationNo,
                SearchType.CustomerAccountNumber,
                AccountNo,
                this.View.Presenter as IWin32Window));
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the thread that started the worker when that thread has
        /// a synchronization context, as a WinForms UI thread does, so the action may touch
        /// bindings. Example: typing 1 then 12 gives versions 1 and 2. Worker 1 finishes and
        /// returns, and worker 2 runs the search for 12 and clears IsSearching.
        /// </summary>
        private void SearchAccountAsync(Action a) {
            IsSearching = true;

            // Each call starts a new worker, so several workers can be pending while the user
            // types; only the latest one runs its search and clears IsSearching.
            int version = ++_searchVersion;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                // Runs on a pool thread, so it must not touch the view model or any control. The
                // half-second pause delays the search; a newer call supersedes earlier pending
                // searches.
                Thread.Sleep(500); // Wait if user is typing
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (version != _searchVersion)
                {
                    return;
                }
                a();
                IsSearching = false;
            };
            worker.RunWorkerAsync();
        }

        #endregion Private

        #region Public

        #region Controller Implementations

        /// <summary>
        /// Reports success without sending anything; in the dialog case the edited rows reach the
        /// caller through the copy that Show returns.
        /// </summary>
        protected override Boolean PersistCore()
        {
            return true;
        }

        protected override bool RefreshCore()
        {
            return TryExecute(() =>
            {
                // There are three cases. Dialog mode wraps the handed-in deposits. Embedded mode
                // with a CustomerID or LocationID of 0 shows an empty list without calling the
                // service. Otherwise the billing service lists the final deposits for that
                // customer and location pair.
                if (!IsEmbedded) {
                    ViewModel = new SetupFinalDepositApplicationViewModel(
                        _deposits
                        .Select(p => new FinalDepositApplicationViewModel(p)));                
                } else if (CustomerID == 0 || LocationID == 0) {
                    ViewModel = new SetupFinalDepositApplicationViewModel(new FinalDepositApplicationViewModelCollection(new List<FinalDepositApplication>()));
                } else {
                    ViewModel = new SetupFinalDepositApplicationViewModel(
                        RemoteObjects.Invoke((IBilling r) => r.ListFinalDeposits(CustomerID, LocationID))
                        .Select(p => new FinalDepositApplicationViewModel(p)));
                }
                return true;
            });
        }

        public override bool Initialize()
        {
            // The application methods load first. Refresh runs only if that load succeeded,
            // because && stops at the first false.
            if (TryExecute(() =>
            {
                var r1 = RemoteObjects.Invoke((IBilling r) => r.ListDepositApplicationMethods());
                ApplicationMethods = new DepositApplicationMethodViewModelCollection(r1);
                return true;
            }) && Refresh())
            {
                // Validation stays off after loading, so the indexer returns null and no errors
                // show until ValidationEnabled is turned on.
                ValidationEnabled = false;
                // The controller itself, not ViewModel, becomes the binding source.
                View.DataContext = this;
                if (!IsEmbedded) {
                    // Only the dialog gets a title; an embedded view keeps its host's presenter
                    // text.
                    View.Presenter.Text = "Final Deposit Application";
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For hosting inside another view: no window is created and the deposits are null, so the
        /// list comes from the billing service.
        /// </summary>
        public static FinalDepositApplicationController CreateEmbedded(int customerID, int locationID, IUmsView v) 
        {
            return FinalDepositApplicationController.Create(
                customerID,
                locationID,
                v,
                isEmbedded: true,
                deposits: null);
        }

        /// <summary>
        /// Creates the dialog window and binds the controller to its view; the owner is set only
        /// when one is given.
        /// </summary>
        private static FinalDepositApplicationController Create(int customerID, int locationID, ModelCollection<FinalDepositApplication> deposits, IWin32Window owner)
        {
            FinalDepositApplicationWindow w = new FinalDepositApplicationWindow();
            if (owner != null)
            {
                w.OwnerForm = owner;
            }
            return FinalDepositApplicationController.Create(
                customerID,
                locationID,
                w.View,
                isEmbedded: false,
                deposits: deposits);
        }

        private static FinalDepositApplicationController Create(int customerID, int locationID, IUmsView v, bool isEmbedded, ModelCollection<FinalDepositApplication> deposits)
        {
            // The message and error services are tied to the presenter; the casts yield null when
            // the presenter is not a window handle or a Form.
            return new FinalDepositApplicationController(
                v,
                new UmsMessageService(v.Presenter as IWin32Window),
                new UmsErrorService(v.Presenter as Form),
                customerID,
                locationID,
                isEmbedded,
                deposits);
        }

        public static ModelCollection<FinalDepositApplication> Show(int customerID, int locationID, ModelCollection<FinalDepositApplication> deposits, IWin32Window owner)
        {
            ModelCollection<FinalDepositApplication> d1 = deposits.CopyEx();
            // Pass in a copy to be maniuplated as to not change anything until save
            FinalDepositApplicationController c = FinalDepositApplicationController.Create(customerID, locationID, d1, owner);
            if (c.Initialize())
            {
                FinalDepositApplicationWindow w = c.View.Presenter as FinalDepositApplicationWindow;
                if (w != null)
                {
                    // ShowDialog returns true when the dialog is confirmed, and then the edited
                    // copy goes back to the caller; any other result returns the caller's own
                    // collection unchanged.
                    if (w.ShowDialog() == true)
                    {
                        return d1;
                    }
                    else
                    {
                        return deposits;
                    }
                }
            }
            // Reached when Initialize fails or the presenter is not the dialog window; the copy is
            // returned without being shown.
            return d1;
        }

        #endregion Controller Implementations

        #region IDataErrorInfo

        public string Error
        {
            // An empty column name makes the indexer run every check, which gives the object-level
            // error.
            get { return this[string.Empty]; }
        }

        public string this[string columnName]
        {
            get {
                // No messages are produced while validation is off, with no selection, or when the
                // selected row cannot be transferred.
                if (!ValidationEnabled || SelectedItem == null || !SelectedItem.CanTransfer)
                {
                    return null;
                }

                StringBuilder sb = new StringBuilder();
                bool all = string.IsNullOrEmpty(columnName);
                // Example: for a customer deposit, IsLocationDeposit is false and
                // IsCustomerDeposit is true, so only the customer check runs, while a row that is
                // neither runs both checks. A null or 0 ID counts as unselected.
                if (!IsLocationDeposit)
                {
                    if (all || columnName.Equals(nameof(AccountNo)))
                    {
                        if (SelectedCustomerID == null || SelectedCustomerID == 0)
                        {
                            sb.AppendInNewLine("Please select the customer to transfer.");
                        }
                    }
                } 
                if (!IsCustomerDeposit)
                {
                    if (all || columnName.Equals(nameof(LocationNo)))
                    {
                        if (SelectedLocationID == null || SelectedLocationID == 0)
                        {
                            sb.AppendInNewLine("Please select the location to transfer.");
                        }
                    }
                }
                // Returns an empty string, not null, when every check passes.
                return sb.ToString();
            }
        }
        #endregion IDataErrorInfo

        #endregion Public

        #endregion
    }
}
