/*
 * Shows and edits the water-conservation data for one customer and service location. It loads two
 * filterable lists, calculated conservations and variances, from the remote IWaterConservation
 * service, and offers commands that open modal dialogs for history, calculation, variance editing
 * and the review letter report. The caller sets Customer, Location and ServiceLocation, and the
 * IDs derived from them feed every remote call and the HasUtility gate. Refresh runs on a
 * background thread under RefreshLock, with IsRefreshing raised for the duration so the Can
 * methods disable commands while lists reload. The view model subscribes to
 * AccessManager.CompanyIDChanged in its constructor and unsubscribes in OnDispose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.WaterConservation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.ServiceLocation;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Client.Common.Utils;
using System.Data;

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    /// <summary>
    /// Most command Can methods require HasUtility, a matching license-and-access permission and no
    /// refresh in progress.
    /// </summary>
    public class EditUtilityCalculatedConservationsViewModel : FormViewModelBase
    {
        /// <summary>
        /// This is a counter rather than a bool, so overlapping true/false pairs balance out. For
        /// example, two sets to true followed by one set to false leave the count at 1, and
        /// IsRefreshing stays true.
        /// </summary>
        int _IsRefreshing;
        public bool IsRefreshing
        {
            get
            {
                return (_IsRefreshing > 0);
            }
            // Setting true increments the counter and setting false decrements it, so every true
            // must be paired with a false, as RefreshCore does in its finally block. Interlocked
            // is used because the setter runs on background refresh threads.
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                // This notification is raised on every set, even when the resulting bool does not
                // change.
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// Serializes RefreshCore, so refresh threads started close together run one after another
        /// rather than clearing and filling the lists concurrently.
        /// </summary>
        object RefreshLock = new object();

        CustomerViewModel _Customer;
        public CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                // Assigning the same instance again returns early and raises no notifications.
                if (ReferenceEquals(_Customer, value)) { return; }
                _Customer = value;
                OnPropertyChanged(() => Customer);
                // CustomerID and HasUtility are computed from Customer, so bindings to them are
                // notified here as well.
                OnPropertyChanged(() => CustomerID);
                OnPropertyChanged(() => HasUtility);
            }
        }
        public int CustomerID
        {
            get
            {
                // A missing customer is reported as ID 0, which HasUtility treats as absent.
                if (Customer == null) { return 0; }
                return Customer.CustomerID;
            }
        }

        LocationViewModel _Location;
        public LocationViewModel Location
        {
            get { return _Location; }
            set
            {
                if (ReferenceEquals(_Location, value)) { return; }
                _Location = value;
                OnPropertyChanged(() => Location);
                OnPropertyChanged(() => LocationID);
                OnPropertyChanged(() => HasUtility);
            }
        }
        public int LocationID
        {
            get
            {
                if (Location == null) { return 0; }
                return Location.LocationID;
            }
        }

        /// <summary>
        /// HasUtility is true only when customer, location and rate IDs are all non-zero. For
        /// example, with ServiceLocation null, RateID is 0 and HasUtility is false, so nearly every
        /// command is disabled.
        /// </summary>
        public bool HasUtility
        {
            get
            {
                return (CustomerID != 0) && (LocationID != 0) && (RateID != 0);
            }
        }

        ServiceLocationViewModel _ServiceLocation;
        public ServiceLocationViewModel ServiceLocation
        {
            get { return _ServiceLocation; }
            set
            {
                if (ReferenceEquals(_ServiceLocation, value)) { return; }
                _ServiceLocation = value;
                OnPropertyChanged(() => ServiceLocation);

                // Every property read from ServiceLocation is notified here, including
                // IsConservationRate through RateTypeEnum.
                OnPropertyChanged(() => ServiceLocationID);
                OnPropertyChanged(() => RateID);
                OnPropertyChanged(() => ServiceID);
                OnPropertyChanged(() => RateTypeEnum);
                OnPropertyChanged(() => IsConservationRate);
                OnPropertyChanged(() => HasUtility);
            }
        }
        public int ServiceLocationID
        {
            get
            {
                if (ServiceLocation == null) { return 0; }
                return ServiceLocation.ServiceLocationID;
            }
        }
        public int RateID
        {
            get
            {
                if (ServiceLocation == null) { return 0; }
                return ServiceLocation.RateID;
            }
        }
        public int ServiceID
        {
            get
            {
                if (ServiceLocation == null) { return 0; }
                return ServiceLocation.ServiceID;
            }
        }
        public RateTypeEnum RateTypeEnum
        {
            get
            {
                // With no service location, the enum value 0 is returned.
                if (ServiceLocation == null) { return 0; }
                return ServiceLocation.RateTypeEnum;
            }
        }
        public bool IsConservationRate
        {
            get
            {
                // Only the Budget rate type counts as a conservation rate.
                return GetIsConservationRate(RateTypeEnum);
            }
        }

        /// <summary>
        /// AllItems holds every loaded row, and ApplyFilter derives the visible rows from the
        /// configured filter fields.
        /// </summary>
        BindingListFilterConditionsViewModel<CalculatedConservationViewModel> _Conservations;
        public BindingListFilterConditionsViewModel<CalculatedConservationViewModel> Conservations
        {
            get { return _Conservations; }
        }

        BindingListFilterConditionsViewModel<ConservationVarianceViewModel> _Variances;
        public BindingListFilterConditionsViewModel<ConservationVarianceViewModel> Variances
        {
            get { return _Variances; }
        }

        /// <summary>
        /// Each permission needs both the water conservation license and the matching access right
        /// on the AccConsumption activity.
        /// </summary>
        public bool HasViewPermission
        {
            get
            {
                return (LicensingManager.Instance.IsWaterConservationLicensed && AccessHelper.CanView(UMSActivity.AccConsumption));
            }
        }
        public bool HasAddPermission
        {
            get
            {
                return (LicensingManager.Instance.IsWaterConservationLicensed && AccessHelper.CanAdd(UMSActivity.AccConsumption));
            }
        }
        public bool HasEditPermission
        {
            get
            {
                return (LicensingManager.Instance.IsWaterConservationLicensed && AccessHelper.CanModify(UMSActivity.AccConsumption));
            }
        }
        public bool HasDeletePermission
        {
            get
            {
                return (LicensingManager.Instance.IsWaterConservationLicensed && AccessHelper.CanDelete(UMSActivity.AccConsumption));
            }
        }

        DelegateCommand _ViewHistoryCommand;
        public ICommand ViewHistoryCommand
        {
            get { return _ViewHistoryCommand; }
        }

        DelegateCommand _CalculateCommand;
        public ICommand CalculateCommand
        {
            get { return _CalculateCommand; }
        }

        DelegateCommand _ReviewLetterCommand;
        public ICommand ReviewLetterCommand
        {
            get { return _ReviewLetterCommand; }
        }

        DelegateCommand _AddVarianceCommand;
        public ICommand AddVarianceCommand
        {
            get { return _AddVarianceCommand; }
        }

        DelegateCommand _EditVarianceCommand;
        public ICommand EditVarianceCommand
        {
            get { return _EditVarianceCommand; }
        }

        DelegateCommand _DeleteVarianceCommand;
        public ICommand DeleteVarianceCommand
        {
            get { return _DeleteVarianceCommand; }
        }

        DelegateCommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }

        DelegateCommand _RequestConservationsFilterFocusCommand;
        public ICommand RequestConservationsFilterFocusCommand
        {
            get { return _RequestConservationsFilterFocusCommand; }
        }

        DelegateCommand _RequestVariancesFilterFocusCommand;
        public ICommand RequestVariancesFilterFocusCommand
        {
            get { return _RequestVariancesFilterFocusCommand; }
        }

        public event EventHandler RequestConservationsFilterFocus;
        public event EventHandler RequestVariancesFilterFocus;

        /// <summary>
        /// Each command pairs a Do method with its Can method, and every Do method checks its Can
        /// method again before acting.
        /// </summary>
        public EditUtilityCalculatedConservationsViewModel()
        {
            _ViewHistoryCommand = new DelegateCommand(DoViewHistoryCommand, CanDoViewHistoryCommand);
            _CalculateCommand = new DelegateCommand(DoCalculateCommand, CanDoCalculateCommand);
            _ReviewLetterCommand = new DelegateCommand(DoReviewLetterCommand, CanDoReviewLetterCommand);
            _AddVarianceCommand = new DelegateCommand(DoAddVarianceCommand, CanDoAddVarianceCommand);
            _EditVarianceCommand = new DelegateCommand(DoEditVarianceCommand, CanDoEditVarianceCommand);
            _DeleteVarianceCommand = new DelegateCommand(DoDeleteVarianceCommand, CanDoDeleteVarianceCommand);
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _RequestConservationsFilterFocusCommand = new DelegateCommand(DoRequestConservationsFilterFocusCommand, CanDoRequestConservationsFilterFocusCommand);
            _RequestVariancesFilterFocusCommand = new DelegateCommand(DoRequestVariancesFilterFocusCommand, CanDoRequestVariancesFilterFocusCommand);

            _Conservations = new BindingListFilterConditionsViewModel<CalculatedConservationViewModel>();
            _Variances = new BindingListFilterConditionsViewModel<ConservationVarianceViewModel>();

            // Each filter field maps a localized grid header to the row property it filters on,
            // and some fields add a compare type such as IsLessThanOrEqual for BillPeriod.
            _Conservations.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdConservation.AllocationDetailID"), "AllocationDetailDescription");
            _Conservations.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdConservation.BillPeriod"), "BillPeriod", FieldPropertyCompareType.IsLessThanOrEqual, null);
            _Conservations.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdConservation.Calculated"), "Calculated", FieldPropertyCompareType.StartsWith, null);
            _Conservations.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdConservation.EffectiveValue"), "EffectiveValue", FieldPropertyCompareType.StartsWith, null);

            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.AllocationDetailID"), "AllocationDetailDescription");
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.Variance"), "Description");
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.Amount"), "Amount", FieldPropertyCompareType.StartsWith, null);
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.EffectiveFrom"), "EffectiveFrom", FieldPropertyCompareType.IsEqual, null);
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.EffectiveTo"), "EffectiveTo", FieldPropertyCompareType.IsEqual, null);
            _Variances.AddFilterField(ResourceHolder.GetGridHeaders("UtilityMaintenance.grdAllocationVariances.Reference"), "Reference");

            // This is a subscription to a static event, and OnDispose removes it so the event no
            // longer calls into a disposed view model.
            AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
        }

        /// <summary>
        /// A company change reloads both lists for the current IDs.
        /// </summary>
        void AccessManager_CompanyIDChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Returns immediately and does the loading on a new background thread. IsBackground means
        /// the thread does not keep the process alive at exit.
        /// </summary>
        public void Refresh()
        {
            new Thread(new ThreadStart(TryRefresh)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// No caller can catch exceptions on the refresh thread, so they are reported here.
        /// FacadeException uses the default message box, and anything else is shown as an error.
        /// </summary>
        void TryRefresh()
        {
            try
            {
                RefreshCore();
            }
            catch (FacadeException x)
            {
                this.ShowMessageBox(x);
            }
            catch (Exception x)
            {
                this.ShowMessageBox(x, ErrorType.Error);
            }
        }

        void RefreshCore()
        {
            // Threads that arrive while another refresh holds the lock wait for it to finish, then
            // reload again.
            lock (RefreshLock)
            {
                // IsRefreshing must be raised before the core methods run, because they throw when
                // it is not set. While it is raised, the Can methods also report false.
                IsRefreshing = true;
                UseWaitCursor = true;
                try
                {
                    RefreshConservationsCore();
                    RefreshVariancesCore();
                }
                finally
                {
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
            }
        }
        void RefreshConservationsCore()
        {
            // Guards against calls made outside RefreshCore.
            if (!IsRefreshing) { throw new InvalidOperationException("Can only call while refreshing."); }

            // The selection is captured before clearing so it can be matched by ID after reload,
            // since the reloaded rows are new view model instances.
            CalculatedConservationViewModel PrevSelectedConservation = Conservations.SelectedItem;

            // The list is cleared before the permission check, so a user without view permission
            // sees an empty list rather than stale rows.
            Conservations.ClearItems();

            if (!HasViewPermission) { return; }

            // The list is loaded for the current CustomerID and ServiceLocationID.
            var models = RemoteObjects.Invoke<IWaterConservation, ModelCollection<CalculatedConservation>>(r =>
            {
                return r.ListCalculatedConservationModels(CustomerID, ServiceLocationID);
            });

            // DeferUpdate wraps the bulk add so change handling is batched until the using block
            // ends.
            using (Conservations.DeferUpdate())
            {
                Conservations.AllItems.AddRange(models.Select(o =>
                {
                    return new CalculatedConservationViewModel(o);
                }));
            }

            // The current filter is reapplied so the visible rows reflect the new data.
            Conservations.ApplyFilter();

            // The row is reselected only if a row with the same CalculatedConservationID is still
            // present after the reload.
            if (PrevSelectedConservation != null)
            {
                var newPrevSelectedConservation = Conservations.AllItems.Where(o => o.CalculatedConservationID == PrevSelectedConservation.CalculatedConservationID).FirstOrDefault();
                if (newPrevSelectedConservation != null) { Conservations.SelectedItem = newPrevSelectedConservation; }
            }
        }
        void RefreshVariancesCore()
        {
            // Same precondition as the conservations refresh.
            if (!IsRefreshing) { throw new InvalidOperationException("Can only call while refreshing."); }

            // Unlike the conservations list, the previous selection is not restored, so a refresh
            // always leaves no variance selected.
            Variances.ClearItems();

            if (!HasViewPermission) { return; }

            // Uses the same IDs as the conservations query, so both lists describe the same
            // customer and service location.
            var models = RemoteObjects.Invoke<IWaterConservation, ModelCollection<ConservationVariance>>(r =>
            {
                return r.ListConservationVarianceModels(CustomerID, ServiceLocationID);
            });

            using (Variances.DeferUpdate())
            {
                foreach (var model in models)
                {
                    Variances.AllItems.Add(new ConservationVarianceViewModel(model));
                }
            }

            // Without this call, the filtered view would not show the newly added rows.
            Variances.ApplyFilter();
        }

        /// <summary>
        /// The history view model receives new customer and service location view models carrying
        /// only the IDs, loads its own data, and is shown modally over this form.
        /// </summary>
        void DoViewHistoryCommand()
        {
            if (!CanDoViewHistoryCommand()) { return; }
            try
            {
                using (ViewConservationHistoryViewModel viewModel = new ViewConservationHistoryViewModel())
                {
                    viewModel.Customer = new CustomerViewModel(new Customer { CustomerID = CustomerID });
                    viewModel.ServiceLocation = new ServiceLocationViewModel(new ServiceLocation { ServiceLocationID = ServiceLocationID });
                    viewModel.Refresh();

                    using (ViewConservationHistoryWindow window = new ViewConservationHistoryWindow())
                    {
                        // The owner is set for centering, and the finally block clears it again
                        // whether the dialog closes normally or throws.
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = viewModel;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            var result = window.ShowDialog();
                            // ShowDialog returns a nullable bool, and only an explicit true
                            // triggers a reload.
                            if (result.HasValue && result.Value)
                            {
                                Refresh();
                            }
                        }
                        finally { ClearWindowOwner(window); }
                    }
                }
            }
            catch (FacadeException x) { this.ShowMessageBox(x); }
            catch (Exception x) { this.ShowMessageBox(x, ErrorType.Error); }
        }
        /// <summary>
        /// Viewing history needs view permission only, not a conservation rate.
        /// </summary>
        bool CanDoViewHistoryCommand()
        {
            return !IsRefreshing && HasUtility && HasViewPermission;
        }
        void DoCalculateCommand()
        {
            if (!CanDoCalculateCommand()) { return; }
            try
            {
                // The calculation dialog is created from CustomerID and LocationID, not
                // ServiceLocationID.
                using (var viewModel = CalculateUtilityConservationAllocationsViewModel.CreateCalculateCustomerLocation(CustomerID, LocationID))
                {
                    using (CalculateUtilityConservationAllocationsWindow window = new CalculateUtilityConservationAllocationsWindow())
                    {
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = viewModel;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            var result = window.ShowDialog();
                            if (result.HasValue && result.Value)
                            {
                                Refresh();
                            }
                        }
                        finally { ClearWindowOwner(window); }
                    }
                }
            }
            catch (FacadeException x) { this.ShowMessageBox(x); }
            catch (Exception x) { this.ShowMessageBox(x, ErrorType.Error); }
        }
        bool CanDoCalculateCommand()
        {
            // Calculating requires the rate to be a Budget rate and the user to hold edit
            // permission.
            return !IsRefreshing && HasUtility && IsConservationRate && HasEditPermission;
        }

        /// <summary>
        /// The report input is a DataSet with two single-row tables holding CustomerID and
        /// LocationID. It is sent as XML to the remote report call, and the returned data is
        /// previewed.
        /// </summary>
        void DoReviewLetterCommand()
        {
            if (!CanDoReviewLetterCommand()) { return; }
            // The same report type value is used both to look up the report document and to
            // request its data, so the two must stay consistent.
            int ReportType = 211;
            try
            {
                var dsReportData = new DataSet();
                {
                    var tCustomer = new DataTable("tblCustomer");
                    {
                        tCustomer.Columns.Add("CustomerID", typeof(int));

                        var r = tCustomer.NewRow();
                        r[0] = CustomerID;
                        tCustomer.Rows.Add(r);
                    }
                    dsReportData.Tables.Add(tCustomer);

                    var tLocation = new DataTable("tblLocation");
                    {
                        tLocation.Columns.Add("LocationID", typeof(int));

                        var r = tLocation.NewRow();
                        r[0] = LocationID;
                        tLocation.Rows.Add(r);
                    }
                    dsReportData.Tables.Add(tLocation);
                }
                // The report form is created before the lookup, but it is only used when both the
                // document and the data are found.
                var nordabexReport = new NordabexReportBaseForm { Text = string.Empty };
                var reportDoc = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable(ReportType, AccessManager.CompanyID, 3, AccessManager.UserIDNo));
                // If no report document is found, the command ends without any message.
                if (reportDoc != null)
                {
                    var dsRetrievedData = RemoteObjects.Invoke<IReport, DataSet>(r =>
                        {
                            return r.GetReportDataForReviewWaterBudgetLetter(ReportType, AccessManager.CompanyID, dsReportData.GetXml(), AccessManager.ReportManager.GetReportQueryID());
                        });
                    // A null result from the remote call likewise produces no preview and no
                    // message.
                    if (dsRetrievedData != null)
                    {
                        nordabexReport.GenerateReport(ControlEnumerations.ReportAction.Preview, dsRetrievedData, reportDoc, dsRetrievedData);
                    }
                }
            }
            catch (FacadeException x) { this.ShowMessageBox(x); }
            catch (Exception x) { this.ShowMessageBox(x, ErrorType.Error); }
        }
        bool CanDoReviewLetterCommand()
        {
            // The letter needs a conservation rate but only view permission.
            return !IsRefreshing && HasUtility && IsConservationRate && HasViewPermission;
        }

        void DoAddVarianceCommand()
        {
            if (!CanDoAddVarianceCommand()) { return; }

            // This holds the first day of the current month. For example, on 17 March it is 1
            // March, and the new variance defaults to the range 1 March to 1 April.
            var PreviousMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // The new variance carries only the customer, service location and rate IDs, and the
            // edit dialog supplies the rest.
            var model = new ConservationVarianceViewModel(
                new ConservationVariance
                {
                    ConservationAssociation = new ConservationAssociation
                    {
                        Customer = new Customer { CustomerID = CustomerID },
                        ServiceLocation = new ServiceLocation { ServiceLocationID = ServiceLocationID, Rate = new Rate { RateID = RateID } }
                    },
                    EffectiveFrom = PreviousMonth,
                    EffectiveTo = PreviousMonth.AddMonths(1)
                });

            // The lists reload only when the dialog reports success, so a cancelled dialog leaves
            // them unchanged.
            if (EditVarianceCore(model))
            {
                Refresh();
            }
        }
        bool CanDoAddVarianceCommand()
        {
            return !IsRefreshing && HasUtility && HasAddPermission;
        }
        void DoEditVarianceCommand()
        {
            if (!CanDoEditVarianceCommand()) { return; }

            // The selection is read again here, and a null selection ends the command quietly.
            var variance = Variances.SelectedItem;
            if (variance == null) { return; }

            // The dialog works on a new view model wrapping the result of CloneEx, not on the row
            // shown in the grid.
            var model = new ConservationVarianceViewModel(variance.Model.CloneEx());
            if (EditVarianceCore(model))
            {
                Refresh();
            }
        }
        bool CanDoEditVarianceCommand()
        {
            return !IsRefreshing && HasUtility && HasEditPermission && Variances.SelectedItem != null;
        }
        /// <summary>
        /// Returns true only when the edit dialog closes with a true result. Exceptions are shown
        /// to the user and leave the result false, so callers skip the reload.
        /// </summary>
        bool EditVarianceCore(ConservationVarianceViewModel viewModel)
        {
            // A null argument throws, and the exception is not caught by the handlers below.
            if (viewModel == null) { throw new ArgumentNullException("viewModel"); }

            // Data-annotation validation is switched off on both the variance and its association
            // before they are handed to the form.
            viewModel.IsDataAnnotationValidationEnabled = false;
            viewModel.ConservationAssociation.IsDataAnnotationValidationEnabled = false;

            bool result = false;
            try
            {
                using (EditConservationVarianceViewModel formViewModel = new EditConservationVarianceViewModel())
                {
                    formViewModel.ActiveConservationVariance = viewModel;
                    // Initialize runs after ActiveConservationVariance is assigned, so the form
                    // can prepare from that variance.
                    formViewModel.Initialize();

                    using (EditConservationVarianceWindow window = new EditConservationVarianceWindow())
                    {
                        SetWindowOwner(window);
                        try
                        {
                            window.ViewModel = formViewModel;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                            var windowResult = window.ShowDialog();
                            result = (windowResult.HasValue && windowResult.Value);
                        }
                        finally { ClearWindowOwner(window); }
                    }
                }
            }
            catch (FacadeException x) { this.ShowMessageBox(x); }
            catch (Exception x) { this.ShowMessageBox(x, ErrorType.Error); }

            return result;
        }

        void DoDeleteVarianceCommand()
        {
            // Asks for confirmation, deletes the selected variance through the remote service,
            // then reloads.
            if (!CanDoDeleteVarianceCommand()) { return; }

            var SelViewModel = Variances.SelectedItem;
            if (SelViewModel == null) { return; }

            string msgBoxMsg;
            // The confirmation message names the variance when it has a display name, and
            // otherwise a generic confirmation message is used.
            if (!String.IsNullOrEmpty(SelViewModel.DisplayName))
            {
                msgBoxMsg = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Msg_ConfirmDelete2103), new string[] { SelViewModel.DisplayName });
            }
            else
            {
                msgBoxMsg = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.Msg_ConfirmDelete132);
            }

            // Any answer other than Yes cancels the delete.
            if (this.ShowMessageBox(msgBoxMsg, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            { return; }

            try
            {
                // Refresh follows the delete inside the try block, so a failed delete shows the
                // error and skips the reload.
                RemoteObjects.Invoke<IWaterConservation>(r =>
                {
                    r.DeleteConservationVariance(SelViewModel.Model);
                });
                Refresh();
            }
            catch (FacadeException x) { this.ShowMessageBox(x); }
            catch (Exception x) { this.ShowMessageBox(x, ErrorType.Error); }
        }
        bool CanDoDeleteVarianceCommand()
        {
            return !IsRefreshing && HasUtility && HasDeletePermission && Variances.SelectedItem != null;
        }

        void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand()) { return; }
            Refresh();
        }
        /// <summary>
        /// Refresh is blocked while a refresh is running, which limits queued reloads from the
        /// button.
        /// </summary>
        bool CanDoRefreshCommand()
        {
            return !IsRefreshing && HasUtility && HasViewPermission;
        }

        /// <summary>
        /// The view handles the raised event by moving focus to the matching grid filter.
        /// </summary>
        void DoRequestConservationsFilterFocusCommand()
        {
            if (!CanDoRequestConservationsFilterFocusCommand()) { return; }
            //Set focus to Conservations grid filter
            this.RaiseEvent(RequestConservationsFilterFocus);
        }
        /// <summary>
        /// Focusing a filter is permitted at all times, with no permission or state check.
        /// </summary>
        bool CanDoRequestConservationsFilterFocusCommand()
        {
            return true;
        }

        void DoRequestVariancesFilterFocusCommand()
        {
            if (!CanDoRequestVariancesFilterFocusCommand()) { return; }
            //Set focus to Variances grid filter
            this.RaiseEvent(RequestVariancesFilterFocus);
        }
        bool CanDoRequestVariancesFilterFocusCommand()
        {
            return true;
        }

        /// <summary>
        /// Only RateTypeEnum.Budget returns true, and every other value returns false.
        /// </summary>
        bool GetIsConservationRate(RateTypeEnum rateType)
        {
            switch (rateType)
            {
                case RateTypeEnum.Budget:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The form title comes from a localized resource string.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("EditAccountCalculatedConservations");
        }

        /// <summary>
        /// The handler is removed before base disposal so the static event no longer holds this
        /// instance.
        /// </summary>
        protected override void OnDispose()
        {
            AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;
            base.OnDispose();
        }
    }
}
