/*
 * Backs a screen listing the current company's scheduled payments. The constructor sets up filter
 * fields and commands, then fetches every scheduled payment over WCF into _allPayments. Refresh
 * rebuilds the filter view model's item list from that cache, keeping only payments whose Exported
 * flag matches ExportStatus, sorting them and reapplying the filter; changing ExportStatus queues
 * a Refresh. Delete runs on a queued worker, sends the selection to the service, reports on the UI
 * thread and then reloads. Re-export is raised through an event the view model subscribes to
 * itself, which opens a dialog over past export dates and matching file exchanges.
 */
#region Using Directives

using NORDABEX.Shared.Payments.PaymentProcessing;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using static NORDABEX.UMS.Client.Common.Utils.ReportingUtils;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
	/// <summary>
	/// View model for the ViewScheduledPaymentsForm.
	/// </summary>
    public class ViewScheduledPaymentsViewModel : FormViewModelBase
    {
        #region Private members

        /// <summary>
        /// Caption used by every message box this view model shows.
        /// </summary>
        readonly string DialogTitle = "View Scheduled Payments";

        /// <summary>
        /// Cached result of the last fetch; Refresh, CanDoReExport and the re-export handler all
        /// read it, and only LoadScheduledPayments replaces it.
        /// </summary>
        IEnumerable<ScheduledPayment> _allPayments;
        /// <summary>
        /// The cached payments matching ExportStatus, in display order, rebuilt on each Refresh.
        /// </summary>
        IEnumerable<ScheduledPayment> _filteredPayments;
        Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<ScheduledPayment> _filterItems;
        /// <summary>
        /// Multi-selection from the view; when it holds more than one payment Totals sums it, and
        /// when it is non-empty Delete sends it instead of SelectedItem.
        /// </summary>
        List<ScheduledPayment> _selectedItems;

        bool _isRefreshing;
        bool _hasDeletePermission;

        /// <summary>
        /// Marks scheduled-payment export tasks among the company's file exchanges; the re-export
        /// dialog is offered only exchanges of this type.
        /// </summary>
        const int _scheduledPaymentsFileExchangeTypeID = 7;
        #endregion Private members

        #region Constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ViewScheduledPaymentsViewModel()
        {
            _filterItems = new Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<ScheduledPayment>();
            // Subscribed before any load so that filter state and selection changes from the start
            // keep Totals current.
            _filterItems.PropertyChanged += FilterItems_PropertyChanged;

            // Each field pairs a display label with a ScheduledPayment property name; "Receipt
            // No." filters on TemporaryID, the same value shown as ReceiptNo in the delete error
            // report.
            _filterItems.AddFilterField("Account No.", "AccountNo");
            _filterItems.AddFilterField("Customer Name", "CustomerName");
            _filterItems.AddFilterField("Payment Amount", "AmountTendered");
            _filterItems.AddFilterField("Processing Date", "ScheduledDate");
            _filterItems.AddFilterField("Receipt No.", "TemporaryID");

            _selectedItems = new List<ScheduledPayment>();

            // Starts busy so the form shows as refreshing until the first load's Refresh clears
            // it.
            _isRefreshing = true;

            // Delete is enabled only at the AdminWithDelete level; the permission is read once
            // here, so a change while the form is open is not picked up.
            _hasDeletePermission = AccessManager.GetPermission(UMSActivity.ViewScheduledPayments, AccessManager.UserIDNo) == AccessPermission.AdminWithDelete;

            DeleteCommand = new DelegateCommand(DoDeleteCommand, CanDoDeleteCommand);
            CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            OpenRecreateCommand = new DelegateCommand(DoReExport, CanDoReExportCommand);
            ReloadCommand = new DelegateCommand(DoReload, CanDoReloadCommand);
            RowDoubleClickCommand = new DelegateCommand(ShowPaymentDetail, CanShowPaymentDetail);

            RequestRecreateExport += ViewScheduledPaymentsViewModel_RequestRecreateExport;
            // The fetch runs synchronously inside the constructor, so construction waits on the
            // WCF call and an exception from it reaches whoever creates the view model.
            LoadScheduledPayments();
        }
        #endregion

        #region Properties

        public DelegateCommand CloseCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand OpenRecreateCommand { get; private set; }
        public DelegateCommand ReloadCommand { get; private set; }

        public DelegateCommand RowDoubleClickCommand { get; private set; }

        /// <summary>
        /// Items left after the filter conditions are applied; GetTotals sums these when at most
        /// one row is selected.
        /// </summary>
        public IEnumerable<ScheduledPayment> ScheduledPayments => FilterConditions.DisplayItems;

        public ScheduledPayment SelectedItem
        {
            get
            {
                return FilterConditions.SelectedItem;
            }

            set
            {
                FilterConditions.SelectedItem = value;
                OnPropertyChanged(() => SelectedItem);
            }
        }
        public List<ScheduledPayment> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            set
            {
                _selectedItems = value;
                OnPropertyChanged(() => SelectedItems);
                // Totals depends on how many items are selected, so it is re-announced with the
                // selection.
                OnPropertyChanged(() => Totals);
            }
        }
        public Client.Common.ViewModels.Common.FilterConditions.BindingListFilterConditionsViewModel<ScheduledPayment> FilterConditions => _filterItems;

        public bool IsRefreshing
        {
            get
            {
                // Also reports busy while the base class is disposing, validating or updating; the
                // setter changes only the local flag.
                return IsDisposing || IsValidating || IsUpdating || _isRefreshing;
            }
            set
            {
                _isRefreshing = value;
                OnPropertyChanged(() => IsRefreshing);
            }
        }

        /// <summary>
        /// Example: three selected rows of 10, 20 and 5 give "Total selected payments: " followed
        /// by 35 in currency format; with one or no row selected the word "selected" is dropped and
        /// all displayed payments are summed.
        /// </summary>
        public string Totals => $"Total {(SelectedItems.Count > 1 ? "selected " : string.Empty)}payments: {this.GetTotals():C}";

        ExportFlag _exportStatus;
        public ExportFlag ExportStatus
        {
            get
            {
                return _exportStatus;
            }
            set
            {
                // Assigning the current value again returns here, so it neither raises a
                // notification nor queues another refresh.
                if (_exportStatus == value) { return; }
                _exportStatus = value;
                OnPropertyChanged(() => ExportStatus);

                // Refresh runs on a worker and marshals its list changes with SyncInvoke; the
                // Totals notification below is raised right after queuing, and the filter's own
                // change notifications update Totals again once the list changes.
                ThreadingHelper.QueueWork(() => Refresh());
                OnPropertyChanged(() => Totals);
            }
        }

        public bool CanDoDelete => CanDoDeleteCommand();
        public bool CanDoReExport
        {
            get
            {
                // False before the first load and whenever no cached payment has been exported.
                return _allPayments == null ? false : _allPayments.Any(p => p.Exported);
            }
        }
        #endregion

        #region Private  methods
        private void Refresh()
        {
            IsRefreshing = true;

            try
            {
                ThreadingHelper.SyncInvoke(() =>
                {
                    // Cleared before filtering so a status with no matches leaves an empty list
                    // instead of the previous status's rows.
                    FilterConditions.AllItems.Clear();

                    bool isExported = ExportStatus == ExportFlag.Exported;
                    // With no cache yet, an empty sequence is used so the steps below still run.
                    _filteredPayments = _allPayments?.Where(p => p.Exported == isExported) ?? Enumerable.Empty<ScheduledPayment>();
                    if (_filteredPayments.Any())
                    {
                        using (FilterConditions.DeferUpdate())
                        {
                            // Unexported payments list the earliest processing date first, ties by
                            // creation date; any other status lists the latest processing date
                            // first, ties by account number descending.
                            if (ExportStatus == ExportFlag.NotExported)
                            {
                                _filteredPayments = _filteredPayments.OrderBy(p => p.ScheduledDate)
                                                                     .ThenBy(p => p.DateCreated);
                            }
                            else
                            {
                                _filteredPayments = _filteredPayments.OrderByDescending(p => p.ScheduledDate)
                                                                     .ThenByDescending(p => p.AccountNo);
                            }

                            // Sorting and adding happen inside the DeferUpdate scope, which ends
                            // before ApplyFilter runs.
                            FilterConditions.AllItems.AddRange(_filteredPayments);
                        }
                    }

                    // Runs even when nothing matched, so the displayed items are rebuilt from the
                    // now empty list.
                    FilterConditions.ApplyFilter();
                });
            }
            catch (Exception ex)
            {
                // A failure is published, shown to the user and closes the form.
                Publisher.Publish(ex);

                ThreadingHelper.SyncInvoke(() =>
                {
                    this.ShowMessageBox("There was a problem filtering the payments.",
                                        DialogTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    DoCloseCommand();
                });
            }

            // Reached after success and after the handled failure alike, since the catch does not
            // rethrow.
            IsRefreshing = false;
        }
        private void DoReload()
        {
            // The whole reload, including the WCF fetch, runs through SyncInvoke, so the UI waits
            // for it.
            ThreadingHelper.SyncInvoke(() =>
            {
                this.LoadScheduledPayments();
            });
        }
        private bool CanDoReloadCommand()
        {
            return true;
        }
        private void LoadScheduledPayments()
        {
            IsRefreshing = true;

            // Scoped to the signed-in company; ToList materialises the result so later queries
            // over _allPayments do not re-enumerate the service result.
            _allPayments = WcfFactoryController.Invoke<IPayment2, IList<ScheduledPayment>>(p => p.FetchScheduledPayments(AccessManager.CompanyID))
                                               .ToList();

            Refresh();
        }
        Decimal GetTotals()
        {
            // A single selection is treated like none. Example: one selected row of 50 among
            // displayed rows of 50 and 30 totals 80, not 50.
            if (SelectedItems.Count() > 1)
            {
                return SelectedItems.Select(sp => sp.AmountTendered).Sum();
            }

            // A null or empty display list totals zero.
            if (ScheduledPayments?.Any() != true) { return Decimal.Zero; }
            return ScheduledPayments.Select(sp => sp.AmountTendered).Sum();
        }

        public void UpdateTotals()
        {
            OnPropertyChanged(() => Totals);
        }

        public void FilterItems_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these four notifications from the filter view model recompute Totals; the names
            // must match the raised property names exactly.
            if (string.Equals(e.PropertyName, "HasFilterConditionValues") ||
                string.Equals(e.PropertyName, "IsApplyingFilter") ||
                string.Equals(e.PropertyName, "SelectedItem") ||
                string.Equals(e.PropertyName, "ExportStatus"))
            {
                UpdateTotals();
            }
        }

        public bool CanDoReExportCommand()
        {
            return CanDoReExport;
        }
        public void DoReExport()
        {
            // The constructor subscribes this view model to RequestRecreateExport, so raising it
            // runs ViewScheduledPaymentsViewModel_RequestRecreateExport.
            Action onRequest = () => this.RaiseEvent(RequestRecreateExport);
            onRequest();
        }
        public event EventHandler RequestRecreateExport;

        private void DoCloseCommand()
        {
            if (!this.CanDoCloseCommand()) { return; }
            this.RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            return true;
        }
        private void DoDeleteCommand()
        {
            if (!this.CanDoDeleteCommand()) { return; }

            // Confirmation is asked on the calling thread before any work is queued; anything
            // other than No proceeds.
            if (this.ShowMessageBox(Client.Utils.Globalization.GetMessage("MSG_SCHEDULEDPAYMENTS_DELETE_WARNING"),
                                    DialogTitle, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                return;
            }

            // The service call and its reporting run on a worker, leaving the UI free while
            // deleting.
            ThreadingHelper.QueueWork(() => this.Delete());
        }
        private bool CanDoDeleteCommand()
        {
            // Needs delete permission plus either a single or a multi selection.
            return (_hasDeletePermission && (SelectedItem != null || SelectedItems.Any()));
        }
        private void Delete()
        {
            // Checked again because the selection can change between confirmation and the queued
            // work running.
            if (SelectedItem == null && !SelectedItems.Any())
            {
                ThreadingHelper.SyncInvoke(() =>
                {
                    this.ShowMessageBox(Client.Utils.Globalization.GetMessage("MSG_SCHEDULEDPAYMENTS_NO_SELECTIONS_WARNING"),
                                        DialogTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                });
                return;
            }

            IList<ScheduledPaymentDeleteResult> paymentDeleteResults = null;
            try
            {
                // A non-empty SelectedItems is sent as is; otherwise the single SelectedItem is
                // wrapped in a one-item list.
                List<ScheduledPayment> paymentsToDelete = !SelectedItems.Any() ? new List<ScheduledPayment> { SelectedItem }
                                                                               : SelectedItems;

                paymentDeleteResults = WcfFactoryController.Invoke<IPayment2, IList<ScheduledPaymentDeleteResult>>(p => p.DeleteScheduledPayments(paymentsToDelete));

                // A null or empty reply counts as failure just like any result with HasError; the
                // report then lists only the rows with HasError.
                if (paymentDeleteResults == null || !paymentDeleteResults.Any() || paymentDeleteResults.Any(d => d.HasError))
                {
                    ThreadingHelper.SyncInvoke(() =>
                    {
                        this.ShowMessageBox(Client.Utils.Globalization.GetMessage("MSG_SCHEDULEDPAYMENTS_DELETE_FAIL"),
                                            DialogTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                        if (paymentDeleteResults != null)
                        {
                            // Each error row shows the account, location, the upper-cased
                            // TemporaryID as receipt number, and the service message.
                            var errors = paymentDeleteResults.Where(d => d.HasError).Select(d => new Client.Common.Utils.FourStrings(d.ScheduledPayment.AccountNo, d.ScheduledPayment.LocationNo, d.ScheduledPayment.TemporaryID.ToString().ToUpper(), d.Message));
                            ShowGenericFourColumnReport("Delete Scheduled Payments Errors", "AccountNo", "LocationNo", "ReceiptNo", "Message", errors, OwnerForm);
                        }
                    });
                }
                else
                {
                    ThreadingHelper.SyncInvoke(() =>
                    {
                        this.ShowMessageBox("Payment(s) deleted successfully.",
                                        DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                    });
                }
            }
            catch (Exception ex)
            {
                ThreadingHelper.SyncInvoke(() =>
                {
                    // Unlike Refresh and the re-export handler, an exception here is shown as its
                    // raw message and not published.
                    this.ShowMessageBox(ex.Message,
                                        DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                });
            }

            // Reload is queued after success, failure and exception alike; only the no-selection
            // path returns without it.
            ThreadingHelper.QueueWork(() => this.LoadScheduledPayments());
        }
        private void ViewScheduledPaymentsViewModel_RequestRecreateExport(object sender, EventArgs e)
        {
            // Ignored unless the form is active.
            if (!IsFormActive) { return; }
            try
            {
                using (var vm = new Client.Common.ViewModels.Payments.ReExportScheduledPaymentsViewModel())
                {
                    // Export dates are taken from the cached list, not from a fresh fetch.
                    var previousExports = _allPayments.Where(p => p.Exported);
                    if (previousExports == null || !previousExports.Any())
                    {
                        this.ShowMessageBox("No previous exports found to recreate.", DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // Sorted newest first before Distinct and Take, so the dialog offers the 30
                    // most recent distinct export dates; for example, exports on 35 distinct dates
                    // yield the newest 30.
                    vm.ExportDates = previousExports.OrderByDescending(d => d.DateExported).Select(p => p.DateExported).Distinct().Take(30).ToList();
                    if (vm.ExportDates == null || !vm.ExportDates.Any())
                    {
                        this.ShowMessageBox("No previous exports found to recreate.", DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // Lists all file exchanges for the company; only those of the
                    // scheduled-payments type are usable here.
                    var exchanges = WcfFactoryController.Invoke<ICommonUtils, Shared.Models.ModelCollection<Shared.Models.FileExchange>>(c => c.ListFileExchanges(AccessManager.CompanyID)).ToList();
                    if (exchanges == null || !exchanges.Any(s => s.Type.FileExchangeTypeID == _scheduledPaymentsFileExchangeTypeID))
                    {
                        this.ShowMessageBox("No scheduled payments export tasks found.  A scheduled payments export must be defined before recreating an export file.", DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // Exchanges offered to the dialog are sorted by name.
                    vm.ScheduledExports = exchanges.Where(s => s.Type.FileExchangeTypeID == _scheduledPaymentsFileExchangeTypeID).OrderBy(s => s.FileExchangeName).ToList();

                    using (var win = new Client.Common.Windows.Payments.ReExportScheduledPaymentsWindow())
                    {
                        vm.OwnerWindow = win;
                        win.ViewModel = vm;
                        win.OwnerForm = OwnerForm;
                        win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        // ShowDialog blocks until the user closes the window; Close and the using
                        // block then release it.
                        win.ShowDialog();

                        win.Close();
                    }

                    // Reloads after the dialog closes, whatever the user did in it.
                    LoadScheduledPayments();
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);

                this.ShowMessageBox("There was an unexpected problem while recreating the export file.",
                                    DialogTitle, MessageBoxButton.OK, MessageBoxImage.Hand);

                // Any unexpected error closes the whole form after it has been published and
                // reported.
                DoCloseCommand();
            }
        }

        private void ShowPaymentDetail()
        {
            if (!IsFormActive)
            {
                return;
            }

            try
            {
                using (var vm = new ScheduledPaymentsAccountDetailViewModel())
                {
                    // The accounts are copied into the detail view model and loaded on a worker
                    // while the window is shown on the UI thread, so the window can open before
                    // loading finishes.
                    vm.UbPaymentAccounts = SelectedItem.Accounts.ToList();
                    ThreadingHelper.QueueWork(() => vm.LoadDisplayAccounts());

                    ThreadingHelper.SyncInvoke(() =>
                    {
                        using (var win = new Client.Common.Windows.Payments.ScheduledPaymentsAccountDetailWindow())
                        {
                            vm.OwnerWindow = win;
                            win.ViewModel = vm;
                            win.OwnerForm = OwnerForm;
                            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            win.ShowDialog();

                            win.Close();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                // Rethrown after publishing, unlike the other handlers here, which show a message
                // instead.
                throw;
            }

        }
        private bool CanShowPaymentDetail()
        {
            // Needs a selected payment with at least one account; null Accounts counts as none.
            return SelectedItem != null && SelectedItem.Accounts?.Any() == true;
        }

        #endregion
    }
}
