/*
 * Abstract base view model for a form that shows the demographic records of one customer or
 * location, together with the variances of the selected demographic. Both lists are filterable
 * binding lists. Picking a demographic starts a background reload of its variances, and a company
 * change from AccessManager starts a full refresh. Refresh and clear run on background threads and
 * are serialized by a shared lock, while a counter behind IsRefreshing disables the commands
 * during any load. Variance reloads are tagged with a Guid so that only the latest request does
 * its work. Subclasses do the actual loading, editing and deleting through abstract Core methods,
 * while this class checks permissions, asks for delete confirmation and builds new records with
 * their defaults.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Demographics
{
    /// <summary>
    /// Subclasses implement six abstract members: RefreshDemographicsCore, RefreshVariancesCore,
    /// EditDemographicCore, DeleteDemographicCore, EditVarianceCore and DeleteVarianceCore. They
    /// may also override ClearItemsCore and HasCustomerOrLocation.
    /// </summary>
    public abstract class EditAccountDemographicsBaseViewModel : FormViewModelBase
    {
        // FIELDS
        private readonly object RefreshLock = new object();
        /// <summary>
        /// Variance reloads use a lock separate from RefreshLock, so a variance reload does not
        /// wait for a demographics refresh that is holding RefreshLock.
        /// </summary>
        private readonly object RefreshVariancesLock = new object();
        /// <summary>
        /// This is a counter, not a flag. When a demographics refresh and a variance reload
        /// overlap, IsRefreshing stays true until both have finished.
        /// </summary>
        private Int32 _IsRefreshing;
        /// <summary>
        /// Holds the Guid of the newest variance reload request. Older requests compare their own
        /// Guid against it and exit without loading.
        /// </summary>
        private Guid _ActiveRefreshVariancesGuid;
        private CustomerViewModel _Customer;
        private LocationViewModel _Location;

        /// <summary>
        /// The demographics grid source. Its SelectedItem drives the variance reloads and gates the
        /// edit, delete and add-variance commands.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<CustomerLocationDemographicViewModel> _Demographics;
        /// <summary>
        /// The variances for the selected demographic, filled by the subclass in
        /// RefreshVariancesCore.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<DemographicVarianceViewModel> _Variances;
        private readonly DelegateCommand _AddDemographicCommand;
        private readonly DelegateCommand _EditDemographicCommand;
        private readonly DelegateCommand _DeleteDemographicCommand;
        private readonly DelegateCommand _AddVarianceCommand;
        private readonly DelegateCommand _EditVarianceCommand;
        private readonly DelegateCommand _DeleteVarianceCommand;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _CloseCommand;

        // Filter Conditions
        // Demographics
        private Boolean _ShowDemographicsFilter;
        /// <summary>
        /// Makes sure the demographics filter is shown and then asks the view, through
        /// RequestDemographicsFilterFocus, to focus it.
        /// </summary>
        private readonly DelegateCommand _RequestDemographicsFilterFocusCommand;
        public event EventHandler RequestDemographicsFilterFocus;

        // Variances
        private Boolean _ShowVariancesFilter;
        /// <summary>
        /// The variances counterpart of the demographics filter focus command, raising
        /// RequestVariancesFilterFocus.
        /// </summary>
        private readonly DelegateCommand _RequestVariancesFilterFocusCommand;
        public event EventHandler RequestVariancesFilterFocus;

        // INITS
        public EditAccountDemographicsBaseViewModel()
        {
            // Each command pairs an action with its CanDo predicate. The Do methods check that
            // predicate again, so calling Execute directly still respects permissions and the
            // refresh state.
            _AddDemographicCommand = new DelegateCommand(DoAddDemographicCommand, CanDoAddDemographicCommand);
            _EditDemographicCommand = new DelegateCommand(DoEditDemographicCommand, CanDoEditDemographicCommand);
            _DeleteDemographicCommand = new DelegateCommand(DoDeleteDemographicCommand, CanDoDeleteDemographicCommand);
            _AddVarianceCommand = new DelegateCommand(DoAddVarianceCommand, CanDoAddVarianceCommand);
            _EditVarianceCommand = new DelegateCommand(DoEditVarianceCommand, CanDoEditVarianceCommand);
            _DeleteVarianceCommand = new DelegateCommand(DoDeleteVarianceCommand, CanDoDeleteVarianceCommand);
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            // Filter Conditions
            _RequestDemographicsFilterFocusCommand = new DelegateCommand(DoRequestDemographicsFilterFocusCommand, CanDoRequestDemographicsFilterFocusCommand);
            _RequestVariancesFilterFocusCommand = new DelegateCommand(DoRequestVariancesFilterFocusCommand, CanDoRequestVariancesFilterFocusCommand);

            _Demographics = new BindingListFilterConditionsViewModel<CustomerLocationDemographicViewModel>();
            _Variances = new BindingListFilterConditionsViewModel<DemographicVarianceViewModel>();

            // Each filter field pairs a localized column header with the property name that is
            // filtered. The name string must match a property of the item type, or the field
            // filters nothing useful.
            _Demographics.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographics.DemographicDesc"),
                "DemographicCategoryDescription");
            _Demographics.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographics.DemographicItem"),
                "DemographicItemDescription");
            _Demographics.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographics.DemographicType"),
                "DemographicTypeDescription");
            // Numeric and date columns pass an explicit compare type. The text columns rely on
            // AddFilterField's default.
            _Demographics.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographics.Multiplier"),
                "Multiplier",
                FieldPropertyCompareType.Number);
            _Demographics.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographics.EffectiveValue"),
                "EffectiveValue",
                FieldPropertyCompareType.Number);

            // Changing the selected demographic reloads the variance list on a background thread.
            _Demographics.SelectedItemChanged += Demographics_SelectedItemChanged;

            _Variances.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographicVariances.Variance"),
                "Description");
            _Variances.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographicVariances.EffectiveDate"),
                "EffectiveDate",
                FieldPropertyCompareType.Date);
            _Variances.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographicVariances.ExpiryDate"),
                "ExpiryDate",
                FieldPropertyCompareType.Date);
            _Variances.AddFilterField(
                ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographicVariances.Reference"),
                "Reference");
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("CustomerControlPanel.grdDemographicVariances.Amount"),
                "Amount",
                FieldPropertyCompareType.Number);

            // Stays subscribed until OnDispose removes the handler. Until then, every company
            // change starts a full refresh.
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
        }

        // EVENTS
        public event EventHandler Refreshed;
        public event EventHandler Cleared;

        // PROPERTIES
        public bool IsRefreshing
        {
            // True while at least one load is active. For example, a demographics refresh brings
            // the counter to 1 and an overlapping variance reload brings it to 2. When the
            // demographics refresh ends the counter drops to 1, so the value is still true.
            get { return _IsRefreshing > 0; }
            // Assigning true increments the counter and assigning false decrements it, so every
            // true must be paired with one false. The try/finally blocks below keep that pairing
            // even when the load throws.
            private set
            {
                // Thread safe increment/decrement
                if (value)
                    Interlocked.Increment(ref _IsRefreshing);
                else
                    Interlocked.Decrement(ref _IsRefreshing);

                // Notifies on every assignment, because the counter changes even when the Boolean
                // result does not.
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// Exposed to subclasses so that RefreshVariancesCore can compare the refreshGuid it was
        /// given against this value and drop results that a newer selection has replaced.
        /// </summary>
        protected Guid ActiveRefreshVariancesGuid
        {
            get { return _ActiveRefreshVariancesGuid; }
            private set
            {
                // Assigning the same Guid again raises no change notification.
                if (_ActiveRefreshVariancesGuid == value)
                    return;

                _ActiveRefreshVariancesGuid = value;
                OnPropertyChanged(() => ActiveRefreshVariancesGuid);
            }
        }

        /// <summary>
        /// Setting Customer also notifies CustomerID and HasCustomerOrLocation, because both are
        /// computed from it.
        /// </summary>
        public CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                if (_Customer == value)
                    return;

                _Customer = value;
                OnPropertyChanged(() => Customer);
                OnPropertyChanged(() => CustomerID);
                OnPropertyChanged(() => HasCustomerOrLocation);
            }
        }
        public Int32 CustomerID
        {
            // A value of 0 means no customer is set.
            get { return Customer == null ? 0 : Customer.CustomerID; }
        }

        /// <summary>
        /// Mirrors Customer: setting it also notifies LocationID and HasCustomerOrLocation.
        /// </summary>
        public LocationViewModel Location
        {
            get { return _Location; }
            set
            {
                if (_Location == value)
                    return;

                _Location = value;
                OnPropertyChanged(() => Location);
                OnPropertyChanged(() => LocationID);
                OnPropertyChanged(() => HasCustomerOrLocation);
            }
        }
        public Int32 LocationID
        {
            get { return Location == null ? 0 : Location.LocationID; }
        }

        /// <summary>
        /// True when either ID is nonzero. Every command except close and the filter focus commands
        /// requires it.
        /// </summary>
        public virtual Boolean HasCustomerOrLocation
        {
            get { return CustomerID != 0 || LocationID != 0; }
        }

        public BindingListFilterConditionsViewModel<CustomerLocationDemographicViewModel> Demographics
        {
            get { return _Demographics; }
        }

        public BindingListFilterConditionsViewModel<DemographicVarianceViewModel> Variances
        {
            get { return _Variances; }
        }

        public ICommand AddDemographicCommand
        {
            get { return _AddDemographicCommand; }
        }
        public ICommand EditDemographicCommand
        {
            get { return _EditDemographicCommand; }
        }
        public ICommand DeleteDemographicCommand
        {
            get { return _DeleteDemographicCommand; }
        }
        public ICommand AddVarianceCommand
        {
            get { return _AddVarianceCommand; }
        }
        public ICommand EditVarianceCommand
        {
            get { return _EditVarianceCommand; }
        }
        public ICommand DeleteVarianceCommand
        {
            get { return _DeleteVarianceCommand; }
        }

        public Boolean HasViewPermission
        {
            // The permission properties query AccessHelper on each read and are not cached, so the
            // commands re-evaluate the current rights each time they are checked.
            get { return AccessHelper.CanView(UMSActivity.CUSTOMERS_LOCATION_DEMOGRAPHICS); }
        }
        public Boolean HasAddPermission
        {
            get { return AccessHelper.CanAdd(UMSActivity.CUSTOMERS_LOCATION_DEMOGRAPHICS); }
        }
        public Boolean HasEditPermission
        {
            get { return AccessHelper.CanModify(UMSActivity.CUSTOMERS_LOCATION_DEMOGRAPHICS); }
        }
        public Boolean HasDeletePermission
        {
            get { return AccessHelper.CanDelete(UMSActivity.CUSTOMERS_LOCATION_DEMOGRAPHICS); }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        // Filter Conditions
        public Boolean ShowDemographicsFilter
        {
            get { return _ShowDemographicsFilter; }
            // Set to true by the filter focus command before focus is requested, so the view shows
            // the filter first.
            set
            {
                if (_ShowDemographicsFilter == value)
                    return;

                _ShowDemographicsFilter = value;

                OnPropertyChanged(() => ShowDemographicsFilter);
            }
        }
        public Boolean ShowVariancesFilter
        {
            get { return _ShowVariancesFilter; }
            set
            {
                if (_ShowVariancesFilter == value)
                    return;

                _ShowVariancesFilter = value;

                OnPropertyChanged(() => ShowVariancesFilter);
            }
        }
        public ICommand RequestDemographicsFilterFocusCommand
        {
            get { return _RequestDemographicsFilterFocusCommand; }
        }
        public ICommand RequestVariancesFilterFocusCommand
        {
            get { return _RequestVariancesFilterFocusCommand; }
        }

        // METHODS
        private void AccessManager_CompanyIDChanged(Object sender, EventArgs e)
        {
            // A company change reloads everything on a background thread and returns at once.
            Refresh();
        }

        private void Demographics_SelectedItemChanged(Object sender, EventArgs e)
        {
            RefreshVariances();
        }

        /// <summary>
        /// Makes a synchronous remote call through IRUBS and blocks the calling thread until the
        /// Boolean comes back.
        /// </summary>
        public Boolean GetAccountHasDemographics(Int32 customerID, Int32 locationID)
        {
            Boolean result = RemoteObjects
                .Invoke<IRUBS, Boolean>(r => r.GetCustomerLocationHasDemographic(customerID, locationID));
            return result;
        }

        /// <summary>
        /// Catches every exception from the refresh and shows it in a message box. An unhandled
        /// exception on a worker thread would otherwise end the process.
        /// </summary>
        private void TryRefresh()
        {
            try { RefreshCore(); }
            catch (FacadeException ex) { this.ShowMessageBox(ex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }
        public void Refresh()
        {
            // Returns immediately and starts a new background thread on each call. Overlapping
            // calls wait in turn on RefreshLock, and background threads do not keep the process
            // alive at exit.
            Thread thread = new Thread(TryRefresh) { IsBackground = true };
            thread.Start();
        }
        private void RefreshCore()
        {
            // RefreshLock is shared with TryClearItems, so a refresh and a clear never run at the
            // same time.
            lock (RefreshLock)
            {
                // The busy state is set before the load and cleared in finally. If
                // RefreshDemographicsCore throws, the counter and the wait cursor are still
                // restored, and the exception then reaches TryRefresh.
                IsRefreshing = true;
                UseWaitCursor = true;

                try
                {
                    RefreshDemographicsCore();
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }

            // Raise events
            this.RaiseEvent(Refreshed);
        }
        protected abstract void RefreshDemographicsCore();

        /// <summary>
        /// Runs on the thread that raised SelectedItemChanged. It reads the selection now, because
        /// the selection may change again before the worker thread starts.
        /// </summary>
        private void RefreshVariances()
        {
            // Use a thread safe method to track what is the current "refresh" action ran.
            Guid refreshGuid = Guid.NewGuid();
            // For example, the user picks A, which stores g1, and then B, which stores g2, before
            // g1's thread runs. When g1's thread checks, it finds g2 active and returns without
            // loading A's variances.
            ActiveRefreshVariancesGuid = refreshGuid;

            CustomerLocationDemographicViewModel selectedDemographic = Demographics.SelectedItem;
            Thread thread = new Thread(TryRefreshVariances) { IsBackground = true };
            // The state array holds the selected demographic at index 0 and the Guid as its last
            // element, which InnerRefreshVariances unpacks.
            thread.Start(new object[] { selectedDemographic, refreshGuid });
        }
        private void TryRefreshVariances(object state)
        {
            // This is to prevent any errors from crashing the whole UI
            object[] stateArray = (object[])state;

            // Catches every exception and shows it in a message box, as TryRefresh does.
            try { InnerRefreshVariances(stateArray); }
            catch (FacadeException ex) { this.ShowMessageBox(ex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }
        private void InnerRefreshVariances(object[] state)
        {
            if (state == null)
                throw new ArgumentNullException("state");

            // The cast uses "as", so an empty selection arrives as null and RefreshVariancesCore
            // is called with null.
            CustomerLocationDemographicViewModel selectedDemographic = state[0] as CustomerLocationDemographicViewModel;
            Guid refreshGuid = (Guid)state.Last();

            // This check runs without the lock, so a stale request exits without waiting for one
            // that is already running.
            if (ActiveRefreshVariancesGuid != refreshGuid)
                return;

            lock (RefreshVariancesLock)
            {
                // Checked again inside the lock because a newer request may arrive while this one
                // waits. For example, g1 holds the lock while g2 and g3 wait and g3 is now active;
                // g2 enters, finds a mismatch and leaves. A reload that has already passed this
                // check is not stopped by later requests.
                if (ActiveRefreshVariancesGuid != refreshGuid)
                    return;

                IsRefreshing = true;
                UseWaitCursor = true;

                try
                {
                    RefreshVariancesCore(selectedDemographic, refreshGuid);
                    // The finally block still runs after this return, so the busy state is
                    // restored on both success and failure.
                    return;
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }
        protected abstract void RefreshVariancesCore(CustomerLocationDemographicViewModel selectedDemographic, Guid refreshGuid);

        /// <summary>
        /// Starts the clear on a background thread and returns immediately, just as Refresh does.
        /// </summary>
        public void ClearItems()
        {
            Thread thread = new Thread(TryClearItems) { IsBackground = true };
            thread.Start();
        }

        private void TryClearItems()
        {
            try
            {
                // Waits for any running refresh to finish before clearing, so a refresh cannot
                // refill the list partway through a clear. Clearing does not change IsRefreshing.
                lock (RefreshLock)
                {
                    ClearItemsCore();
                }

                // Raise events
                this.RaiseEvent(Cleared);
            }
            catch (FacadeException ex) { this.ShowMessageBox(ex); }
            catch (Exception ex) { this.ShowMessageBox(ex); }
        }
        /// <summary>
        /// By default only the Demographics list is cleared. Overrides can clear more state.
        /// </summary>
        protected virtual void ClearItemsCore()
        {
            Demographics.ClearItems();
        }

        private void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand()) return;
            Refresh();
        }
        private Boolean CanDoRefreshCommand()
        {
            // Refresh is blocked while any load is running, when neither a customer nor a location
            // is set, or without view permission.
            return (IsRefreshing == false && HasCustomerOrLocation && HasViewPermission);
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            RaiseRequestClose(false);
        }
        private Boolean CanDoCloseCommand()
        {
            // Always allow the "Close" action to occur.
            return true;
        }

        // Filter Conditions
        // Demographics
        private void DoRequestDemographicsFilterFocusCommand()
        {
            if (!CanDoRequestDemographicsFilterFocusCommand()) return;
            // The filter is shown before the focus event is raised, so the view has a visible
            // filter control to focus when it handles the event.
            if (!ShowDemographicsFilter) { ShowDemographicsFilter = true; }
            this.RaiseEvent(RequestDemographicsFilterFocus);
        }
        private Boolean CanDoRequestDemographicsFilterFocusCommand()
        {
            return true;
        }

        // Variances
        private void DoRequestVariancesFilterFocusCommand()
        {
            if (!CanDoRequestVariancesFilterFocusCommand())
                return;

            if (!ShowVariancesFilter) { ShowVariancesFilter = true; }
            this.RaiseEvent(RequestVariancesFilterFocus);
        }
        private Boolean CanDoRequestVariancesFilterFocusCommand()
        {
            return true;
        }

        // Demographics CRUD
        private void DoAddDemographicCommand()
        {
            if (!CanDoAddDemographicCommand()) return;

            // Customer and Location are read once into locals, so the IDs and the model below come
            // from the same objects even if the properties change meanwhile.
            CustomerViewModel customer = Customer;
            LocationViewModel location = Location;

            Int32 customerID = (customer == null ? 0 : customer.CustomerID);
            Int32 locationID = (location == null ? 0 : location.LocationID);
            // Returns without creating a record when neither ID is set, so a new demographic
            // always has a customer or a location.
            if (customerID == 0 && locationID == 0)
                return;

            // Only one of Customer or Location may be set, and the other stays null. New
            // demographics default to billable and record the current user's ID as the one who
            // altered them.
            CustomerLocationDemographic model = new CustomerLocationDemographic
            {
                Customer = (customer == null ? null : customer.Model),
                Location = (location == null ? null : location.Model),
                IsBillable = true,
                UserAltered = new User { UserIDNo = AccessManager.UserIDNo }
            };

            CustomerLocationDemographicViewModel viewModel = new CustomerLocationDemographicViewModel(model);
            // The unsaved view model goes to the subclass's editor. The Boolean result is not used
            // here, so reloading after a save is up to EditDemographicCore.
            EditDemographicCore(viewModel);
        }
        private Boolean CanDoAddDemographicCommand()
        {
            return (IsRefreshing == false && HasAddPermission && HasCustomerOrLocation);
        }

        protected abstract Boolean EditDemographicCore(CustomerLocationDemographicViewModel viewModel);
        private void DoEditDemographicCommand()
        {
            if (!CanDoEditDemographicCommand())
                return;

            // SelectedItem is read again here, and a null selection ends the command without
            // opening the editor.
            CustomerLocationDemographicViewModel viewModel = Demographics.SelectedItem;
            if (viewModel == null)
                return;

            EditDemographicCore(viewModel);
        }
        private Boolean CanDoEditDemographicCommand()
        {
            return (IsRefreshing == false && HasCustomerOrLocation && HasEditPermission && Demographics.SelectedItem != null);
        }

        protected abstract Boolean DeleteDemographicCore(CustomerLocationDemographicViewModel viewModel);
        private void DoDeleteDemographicCommand()
        {
            if (!CanDoDeleteDemographicCommand())
                return;

            CustomerLocationDemographicViewModel viewModel = Demographics.SelectedItem;
            if (viewModel == null)
                return;

            String message;
            // The confirmation names the item when it has a description and otherwise falls back
            // to the generic delete prompt.
            if (!String.IsNullOrEmpty(viewModel.DemographicItemDescription))
                message = CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.CORS_Msg_DeleteDependantConfirmation), viewModel.DemographicItemDescription);
            else
                message = Globalization.GetMessage(ClientExceptionName.VAL_ConfirmDelete);

            // Only a Yes answer deletes. No, or closing the dialog, cancels.
            if (this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                return;

            DeleteDemographicCore(viewModel);
        }
        private Boolean CanDoDeleteDemographicCommand()
        {
            return (IsRefreshing == false && HasCustomerOrLocation && HasDeletePermission && Demographics.SelectedItem != null);
        }

        // Variances CRUD
        private void DoAddVarianceCommand()
        {
            if (!CanDoAddVarianceCommand()) return;

            var demographicViewModel = Demographics.SelectedItem;

            if (demographicViewModel == null)
                return;

            // A new variance is attached to the selected demographic's model. It takes effect
            // today and expires one month later, and AddMonths moves the expiry to the last day of
            // a shorter month when that day does not exist.
            DemographicVarianceViewModel varianceModel = new DemographicVarianceViewModel(new DemographicVariance
            {
                CustomerLocationDemographic = demographicViewModel.Model,
                EffectiveDate = DateTime.Today,
                ExpiryDate = DateTime.Today.AddMonths(1)
            });

            EditVarianceCore(varianceModel);
        }
        private bool CanDoAddVarianceCommand()
        {
            // Adding a variance requires a selected demographic as well as add permission.
            return (IsRefreshing == false && HasCustomerOrLocation && HasAddPermission && Demographics.SelectedItem != null);
        }

        protected abstract Boolean EditVarianceCore(DemographicVarianceViewModel viewModel);
        private void DoEditVarianceCommand()
        {
            if (!CanDoEditVarianceCommand()) return;
            // The variance commands work on Variances.SelectedItem, not on the selected
            // demographic.
            DemographicVarianceViewModel viewModel = Variances.SelectedItem;
            if (viewModel == null) return;

            EditVarianceCore(viewModel);
        }
        private Boolean CanDoEditVarianceCommand()
        {
            return (IsRefreshing == false && HasCustomerOrLocation && HasEditPermission && Variances.SelectedItem != null);
        }

        protected abstract Boolean DeleteVarianceCore(DemographicVarianceViewModel viewModel);
        private void DoDeleteVarianceCommand()
        {
            if (!CanDoDeleteVarianceCommand()) return;
            DemographicVarianceViewModel viewModel = Variances.SelectedItem;
            if (viewModel == null) return;

            String message;
            // Uses the same confirmation scheme as demographic deletion, keyed on the variance's
            // DisplayName.
            if (!String.IsNullOrEmpty(viewModel.DisplayName))
                message = CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.CORS_Msg_DeleteDependantConfirmation), viewModel.DisplayName);
            else
                message = Globalization.GetMessage(ClientExceptionName.VAL_ConfirmDelete);

            if (this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                return;

            DeleteVarianceCore(viewModel);
        }
        private Boolean CanDoDeleteVarianceCommand()
        {
            return (IsRefreshing == false && HasCustomerOrLocation && HasDeletePermission && Variances.SelectedItem != null);
        }

        // PROTECTED
        protected override string GetFormText()
        {
            // The form title comes from the resources under the CustomerLocationDemographics key.
            return ResourceHolder.GetString("CustomerLocationDemographics");
        }

        protected override void OnDispose()
        {
            // Removing the handler stops company changes from starting refreshes on a disposed
            // view model. The base class is disposed afterwards.
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
            base.OnDispose();
        }
    }
}
