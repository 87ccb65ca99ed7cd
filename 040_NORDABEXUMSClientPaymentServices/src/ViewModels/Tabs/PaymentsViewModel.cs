/*
 * Backs the payments tab of the payment services dashboard. It keeps filter inputs (date range,
 * amount comparison, status and pay-method checkboxes, customer name, account number) mirrored
 * into a GatewayFilterDto, then loads the selected gateway's transactions through the dashboard
 * provider using that filter. Every filter setter writes straight into Filter when one exists, so
 * Filter is the single object LoadAsync sends to the provider. Commands only flip state such as
 * RequiresRefresh, ShowFilter or IsShowingPaymentDetails, or open the details window, run a refund
 * or write a CSV export. After a refund, the refunded transaction's id is remembered so the next
 * load can select it again.
 */
namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels.Tabs
{
    #region Usings

    using Nordabex.Providers.Payments.Core;
    using Nordabex.Providers.Payments.Core.Abstractions;
    using Nordabex.Providers.Payments.Core.Dtos;
    using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
    using NORDABEX.UMS.Client.PaymentServicesDashboard.Models;
    using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
    using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using NORDABEX.UMS.Client.ViewModels.Collections;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    using PayMethod = NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations.PayMethod;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using FileHelpers;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Comparison = NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations.Comparison;
    #endregion

    /// <summary>
    ///     PaymentsViewModel.cs
    /// </summary>
    public class PaymentsViewModel : DashboardTabViewModelBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PaymentsViewModel" /> class.
        /// </summary>
        public PaymentsViewModel(IDashboardProvider dashboardProvider)
            : base(dashboardProvider)
        {
            // All of the constructor's property assignments run inside the DeferUpdate scope.
            using (this.DeferUpdate())
            {
                // Combines the current culture's short date and short time patterns with a space,
                // for example "M/d/yyyy h:mm tt" under en-US.
                this._dateFormat = $"{CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern} {CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern}";

                this._searchCommand = new DelegateCommand(this.Search, this.CanSearch);
                this._showFilterCommand = new DelegateCommand(this.DoShowFilter, this.CanShowFilter);
                this._applyFilterCommand = new DelegateCommand(this.DoApplyFilter, this.CanApplyFilter);
                this._clearFilterCommand = new DelegateCommand(this.DoClearFilter, this.CanClearFilter);
                this._showDetailsCommand = new DelegateCommand(this.DoShowDetails, this.CanShowDetails);
                // Export is wrapped in Task.Run, so DoExport runs on a pool thread, and the save
                // dialog has to be marshalled back through ThreadingHelper.
                this._exportCommand = new DelegateCommand(() => Task.Run(this.DoExport), this.CanShowExport);
                this._refundCommand = new DelegateCommand(this.Refund, this.CanRefund);

                // Filter is created before the dates are set, so it starts with default DateTime
                // values. The FromDate and ToDate setters below then copy Today and Today + 1 day
                // into it. Those setters only write into Filter when it already exists.
                this.CreateFilter();
                this.FromDate = DateTime.Today;
                // The default range covers one calendar day: from midnight today to midnight
                // tomorrow.
                this.ToDate = DateTime.Today.AddDays(1);

                // Detaches any earlier handler before the collection is replaced, so one option
                // collection never has the same handler attached twice.
                if (this.TranStatusOptions != null)
                {
                    this.TranStatusOptions.ItemChanged -= this.TranStatusOptions_ItemChanged;
                }

                if (this.PayMethodOptions != null)
                {
                    this.PayMethodOptions.ItemChanged -= this.PayMethodOptions_ItemChanged;
                }

                // Builds one checkbox option per TranStatus entry. The entry's Value string is
                // used as a resource name for the label, and the enum member name is the fallback
                // when no resource text exists. The enum's integer value becomes Order.
                var tranStatusOptions = Enums.ToList<TranStatus>()
                                                      .Select(s => new TranStatusViewModel
                                                                       {
                                                                           Display = string.IsNullOrEmpty(Resources.ResourceManager.GetString(s.Value))
                                                                                         ? s.Key.ToString()
                                                                                         : Resources.ResourceManager.GetString(s
                                                                                                                                   .Value),
                                                                           Value = s.Key.ToString(),
                                                                           Order = (int)s.Key
                                                                       });
                // Going through the TranStatusOptions setter also rebuilds Filter.Statuses from
                // whichever items are already selected.
                this.TranStatusOptions = tranStatusOptions.ToDeepObservableCollection();

                this.TranStatusOptions.ItemChanged += this.TranStatusOptions_ItemChanged;

                // Same construction as the status options, applied to the PayMethod entries.
                var payMethodOptions = Enums.ToList<PayMethod>()
                                                     .Select(m => new PayMethodViewModel
                                                                      {
                                                                          Display = string.IsNullOrEmpty(Resources.ResourceManager.GetString(m.Value))
                                                                                        ? m.Key.ToString()
                                                                                        : Resources.ResourceManager.GetString(m.Value),
                                                                          Value = m.Key.ToString(),
                                                                          Order = (int)m.Key
                                                                      });
                // The setter rebuilds Filter.PayMethods from the selected items.
                this.PayMethodOptions = payMethodOptions.ToDeepObservableCollection();

                this.PayMethodOptions.ItemChanged += this.PayMethodOptions_ItemChanged;

                // The CSV header is derived from GatewayTransactionCSVExport's public instance
                // properties. Each name is wrapped in double quotes and the names are joined with
                // commas, for example "\"Amount\",\"Status\"" for two properties.
                var properties = typeof(GatewayTransactionCSVExport).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                this._exportFileHeaders = string.Join(",", properties.Select(property => "\"" + property.Name + "\""));
            }
        }

        /// <summary>
        /// Keeps Filter.PayMethods in step with the pay-method checkboxes whenever an item's
        /// IsSelected changes.
        /// </summary>
        private void PayMethodOptions_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            try
            {
                // Changes to any other item property, such as Display, are ignored.
                if (e?.ChangedPropertyName == "IsSelected")
                {
                    // Recreates Filter if it was cleared, so the selection is never dropped for
                    // lack of a target.
                    if (this.Filter == null)
                    {
                        this.CreateFilter();
                    }

                    if (this.Filter.PayMethods == null)
                    {
                        this.Filter.PayMethods = new List<string>();
                    }

                    // A newly selected value that is not yet in the list gets added. Every other
                    // IsSelected change takes the Remove branch, and Remove does nothing when the
                    // value is absent.
                    var item = e.ChangedItem as PayMethodViewModel;
                    if (!this.Filter.PayMethods.Contains(item.Value) && item.IsSelected)
                    {
                        this.Filter.PayMethods.Add(item.Value);
                    }
                    else
                    {
                        this.Filter.PayMethods.Remove(item.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here is passed to OnErrorGenerated instead of escaping the
                // collection's change notification.
                this.OnErrorGenerated(ex);
            }
        }

        /// <summary>
        /// Same rule as PayMethodOptions_ItemChanged, applied to Filter.Statuses and the status
        /// checkboxes.
        /// </summary>
        private void TranStatusOptions_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            try
            {
                if (e?.ChangedPropertyName == "IsSelected")
                {
                    if (this.Filter == null)
                    {
                        this.CreateFilter();
                    }

                    if (this.Filter.Statuses == null)
                    {
                        this.Filter.Statuses = new List<string>();
                    }

                    var item = e.ChangedItem as TranStatusViewModel;
                    // For example, checking a status that is absent from Statuses adds it, and
                    // unchecking it later goes to the Remove branch.
                    if (!this.Filter.Statuses.Contains(item.Value) && item.IsSelected)
                    {
                        this.Filter.Statuses.Add(item.Value);
                    }
                    else
                    {
                        this.Filter.Statuses.Remove(item.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are routed to OnErrorGenerated so the change notification does not throw.
                this.OnErrorGenerated(ex);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets DateTimeFormat
        /// </summary>
        public string DateTimeFormat => this._dateFormat;

        /// <summary>
        ///     Gets SearchCommand
        /// </summary>
        public DelegateCommand SearchCommand => this._searchCommand;

        /// <summary>
        ///     Gets ShowFilterCommand
        /// </summary>
        public DelegateCommand ShowFilterCommand => this._showFilterCommand;

        /// <summary>
        ///     Gets ApplyFilterCommand
        /// </summary>
        public DelegateCommand ApplyFilterCommand => this._applyFilterCommand;

        /// <summary>
        ///     Gets ClearFilterCommand
        /// </summary>
        public DelegateCommand ClearFilterCommand => this._clearFilterCommand;

        /// <summary>
        ///     Gets ShowDetailsCommand
        /// </summary>
        public DelegateCommand ShowDetailsCommand => this._showDetailsCommand;

        /// <summary>
        ///     Gets ExportCommand
        /// </summary>
        public DelegateCommand ExportCommand => this._exportCommand;

        /// <summary>
        ///     Gets RefundCommand
        /// </summary>
        public DelegateCommand RefundCommand => this._refundCommand;

        /// <summary>
        ///     Gets TotalString
        /// </summary>
        public string TotalString => $"Total: {this.Total}";

        /// <summary>
        ///     Gets DashboardTab
        /// </summary>
        public override DashboardTab DashboardTab => DashboardTab.Payments;

        /// <summary>
        ///     Gets or sets a value indicating whether show filter
        /// </summary>
        public bool ShowFilter
        {
            // The setter raises a change notification on every assignment, even when the value is
            // unchanged.
            get => this._showFilter;

            set
            {
                this._showFilter = value;
                this.OnPropertyChanged(nameof(this.ShowFilter));
            }
        }

        /// <summary>
        ///     Gets or sets Filter.
        /// </summary>
        public GatewayFilterDto Filter
        {
            // Replacing Filter does not copy the current filter inputs into the new object.
            // CreateFilter carries over only the two dates.
            get => this._filter;
            set
            {
                this._filter = value;
                this.OnPropertyChanged(nameof(this.Filter));
            }
        }

        /// <summary>
        ///     Gets Total
        /// </summary>
        public int Total
        {
            // The setter notifies only on an actual change, and it raises both Total and
            // TotalString because TotalString is computed from Total.
            get => this._total;
            private set
            {
                if (this._total != value)
                {
                    this._total = value;
                    this.OnPropertyChanged(nameof(this.Total));
                    this.OnPropertyChanged(nameof(this.TotalString));
                }
            }
        }

        /// <summary>
        ///     Gets or sets FromDate
        /// </summary>
        [NordabexDateMaximumProperty("ToDate", ClientExceptionName.DateFieldFromBiggerThenDateFieldTo, _fromDateString, _toDateString)]
        [NordabexDateMaximum(_maxDateString, ClientExceptionName.DateFieldExceedsMaximumValue, _fromDateString, _maxDateString)]
        [NordabexDateMinimum(_minDateString, ClientExceptionName.DateFieldExceedsMinimumValue, _fromDateString, _minDateString)]
        public DateTime FromDate
        {
            // FromDate's validation attributes compare it with ToDate and with the fixed bounds in
            // _minDateString and _maxDateString.
            get => this._fromDate;
            set
            {
                // Assigning the same value again does nothing, including not touching Filter.
                if (this._fromDate != value)
                {
                    this._fromDate = value;
                    if (this.Filter != null)
                    {
                        this.Filter.FromDate = value;
                    }

                    this.OnPropertyChanged(nameof(this.FromDate));
                    // ToDate's notification is also raised because the two dates validate against
                    // each other, so the other field's error state has to be re-read. Filter is
                    // announced as well because its FromDate was mutated in place.
                    this.OnPropertyChanged(nameof(this.ToDate));
                    this.OnPropertyChanged(nameof(this.Filter));
                }
            }
        }

        /// <summary>
        ///     Gets or sets ToDate
        /// </summary>
        [NordabexDateMinimumProperty("FromDate", ClientExceptionName.DateFieldFromBiggerThenDateFieldTo, _fromDateString, _toDateString)]
        [NordabexDateMaximum(_maxDateString, ClientExceptionName.DateFieldExceedsMaximumValue, _toDateString, _maxDateString)]
        [NordabexDateMinimum(_minDateString, ClientExceptionName.DateFieldExceedsMinimumValue, _toDateString, _minDateString)]
        public DateTime ToDate
        {
            // Mirrors FromDate: its minimum-property rule points back at FromDate.
            get => this._toDate;
            set
            {
                if (this._toDate != value)
                {
                    this._toDate = value;
                    if (this.Filter != null)
                    {
                        this.Filter.ToDate = value;
                    }

                    this.OnPropertyChanged(nameof(this.ToDate));
                    // FromDate is re-announced so a stale "from is later than to" error on
                    // FromDate can clear.
                    this.OnPropertyChanged(nameof(this.FromDate));
                    this.OnPropertyChanged(nameof(this.Filter));
                }
            }
        }

        /// <summary>
        ///     Gets or sets SelectedAmountComparisonOption
        /// </summary>
        public Comparison SelectedAmountComparisonOption
        {
            // The setter only reacts to a real change.
            get => this._selectedAmountComparisonOption;
            set
            {
                if (this._selectedAmountComparisonOption != value)
                {
                    this._selectedAmountComparisonOption = value;

                    if (this.Filter != null)
                    {
                        try
                        {
                            // Converts the dashboard's Comparison into the provider DTO's
                            // Comparison by member name, ignoring case. If the name has no match,
                            // Enum.Parse throws, the error is reported, and Filter.Comparison
                            // keeps its previous value.
                            this.Filter.Comparison = (Nordabex.Providers.Payments.Core.Dtos.Comparison)Enum.Parse(typeof(Nordabex.Providers.Payments.Core.Dtos.Comparison), value.ToString(), true);
                        }
                        catch (Exception e)
                        {
                            this.OnErrorGenerated(e);
                        }
                    }

                    this.OnPropertyChanged(nameof(this.SelectedAmountComparisonOption));
                    // Raises CanSetAmountFilter and AmountFilter so the amount box can enable or
                    // disable. The stored amount is left as it is.
                    this.OnPropertyChanged(nameof(this.CanSetAmountFilter));
                    this.OnPropertyChanged(nameof(this.AmountFilter));
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether can set amount filter
        /// </summary>
        public bool CanSetAmountFilter => this.SelectedAmountComparisonOption != Comparison.None;

        /// <summary>
        ///     Gets or sets AmountFilter
        /// </summary>
        public double? AmountFilter
        {
            // The getter returns the stored value unchanged, even after the comparison is later
            // switched to None.
            get => this._amountFilter;
            set
            {
                // While the comparison is None, any amount is stored as null. For example,
                // entering 50 with None selected stores null and sends null to Filter.Amount.
                if (this.CanSetAmountFilter)
                {
                    this._amountFilter = value;
                }
                else
                {
                    this._amountFilter = null;
                }

                if (this.Filter != null)
                {
                    // The provider filter always receives the normalised value, not the raw input.
                    this.Filter.Amount = this._amountFilter;
                }

                this.OnPropertyChanged(nameof(this.AmountFilter));
            }
        }

        /// <summary>
        ///     Gets or sets TranStatusOptions
        /// </summary>
        public DeepObservableCollection<TranStatusViewModel> TranStatusOptions
        {
            // The getter returns whatever collection was last accepted.
            get => this._tranStatusOptions;
            set {
                // A null assignment is ignored entirely, so the property stays at its last
                // non-null collection.
                if (value != null)
                {
                    this._tranStatusOptions = value;

                    if (this.Filter != null)
                    {
                        // Rebuilds Statuses from scratch out of the selected items' Value strings,
                        // discarding any earlier list.
                        this.Filter.Statuses = value.Where(v => v.IsSelected)
                                                    .Select(v => v.Value)
                                                    .ToList() ?? new List<string>();
                    }

                    this.OnPropertyChanged(nameof(this.TranStatusOptions));
                }
            }
        }

        /// <summary>
        ///     Gets or sets PayMethodOptions
        /// </summary>
        public DeepObservableCollection<PayMethodViewModel> PayMethodOptions
        {
            // The getter returns the last non-null collection assigned.
            get => this._payMethodOptions;
            set {
                // Null is ignored, the same as for TranStatusOptions.
                if (value != null)
                {
                    this._payMethodOptions = value;

                    if (this.Filter != null)
                    {
                        // Rebuilds PayMethods from the selected items, replacing the previous
                        // list.
                        this.Filter.PayMethods = value.Where(v => v.IsSelected)
                                                    .Select(v => v.Value)
                                                    .ToList() ?? new List<string>();
                    }

                    this.OnPropertyChanged(nameof(this.PayMethodOptions));
                }
            }
        }

        /// <summary>
        ///     Gets or sets CustomerNameFilter
        /// </summary>
        public string CustomerNameFilter
        {
            // The getter returns the raw text. Null or empty values are passed to Filter without
            // any trimming.
            get => this._customerNameFilter;
            set
            {
                // Every assignment notifies, even when the value is unchanged.
                this._customerNameFilter = value;

                if (this.Filter != null)
                {
                    this.Filter.CustomerName = value;
                }

                this.OnPropertyChanged(nameof(this.CustomerNameFilter));
            }
        }

        /// <summary>
        ///     Gets or sets AccountNumberFilter
        /// </summary>
        public string AccountNumberFilter
        {
            // Like CustomerNameFilter, the value is copied unchanged into Filter.AccountNumber.
            get => this._accountNumberFilter;
            set
            {
                this._accountNumberFilter = value;
                if (this.Filter != null)
                {
                    this.Filter.AccountNumber = value;
                }

                this.OnPropertyChanged(nameof(this.AccountNumberFilter));
            }
        }

        /// <summary>
        ///     Gets or sets Payments
        /// </summary>
        public List<GatewayTransactionDto> Payments
        {
            // The list is replaced as a whole, and callers assign a new list rather than mutating
            // this one.
            get => this._payments;
            set
            {
                // Assigning the same list instance is a no-op, so Total is not recomputed and no
                // notification fires.
                if (ReferenceEquals(this._payments, value))
                {
                    return;
                }

                this._payments = value;
                // Total follows the list size, and a null list counts as 0.
                this.Total = this._payments?.Count ?? 0;
                this.OnPropertyChanged(nameof(this.Payments));
            }
        }

        /// <summary>
        /// The row selected in the grid. Details, refund and the post-refund reselection in
        /// LoadAsync all read or write it.
        /// </summary>
        public GatewayTransactionDto SelectedPayment
        {
            get => this._selectedPayment;
            set
            {
                this._selectedPayment = value;
                this.OnPropertyChanged(nameof(SelectedPayment));
            }
        }

        /// <summary>
        /// The tab counts as loading while the details window is open, so every Can* check that
        /// tests IsLoading also disables its command during that time.
        /// </summary>
        public override bool IsLoading
        {
            get => base.IsLoading || this.IsShowingPaymentDetails;
            // The setter writes only the base flag, so setting IsLoading to false does not clear
            // the details part.
            protected set => base.IsLoading = value;
        }

        /// <summary>
        /// True only for the lifetime of DoShowDetails' window.
        /// </summary>
        public bool IsShowingPaymentDetails
        {
            get => this._isShowingPaymentDetails;
            private set
            {
                // Repeated assignments of the same value do not raise notifications.
                if (this._isShowingPaymentDetails == value)
                {
                    return;
                }

                this._isShowingPaymentDetails = value;
                this.OnPropertyChanged(nameof(this.IsShowingPaymentDetails));
                // IsLoading is announced too, because its getter includes this flag.
                this.OnPropertyChanged(nameof(this.IsLoading));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        ///     Loads the gateway transactions matching the current filter.
        /// </summary>
        protected override async Task LoadAsync()
        {
            // Without a selected gateway, there is nothing to query: the code reports an error,
            // shows an empty list and makes no provider call.
            if (this.DashboardViewModel.SelectedGateway == null)
            {
                this.OnErrorGenerated(string.Join(" ", Resources.NoSelectedGateway, Resources.PaymentsLoadFail));
                this.Payments = new List<GatewayTransactionDto>();

                return;
            }

            try
            {
                // The configuration is stored before the fetch and kept for the details and refund
                // calls. It stays set even if the fetch then fails.
                this._providerConfiguration = ProviderConfigurationUtils.CreateProviderConfiguration(this.DashboardViewModel.SelectedGateway);
                // A null result from the provider becomes an empty list. Results are sorted by
                // DateCreated in ascending order, with the oldest first.
                this.Payments = (await this.DashboardProvider.GetGatewayTransactions(this._providerConfiguration, this.Filter))?.OrderBy(transaction => transaction.DateCreated).ToList()
                                ?? new List<GatewayTransactionDto>();
                // An empty result is reported as information, not as an error.
                if (!this.Payments.Any())
                {
                    this.OnInfoGenerated(Resources.NoPaymentsFoundForFilters);
                }
            }
            catch(Exception e)
            {
                // On failure, the exception is published and a load failure message is shown,
                // while Payments keeps its previous contents.
                Publisher.Publish(e);
                this.OnErrorGenerated(Resources.PaymentsLoadFail);
            }
            finally
            {
                // Runs after success or failure. If a refund left a transaction id, that payment
                // is selected again in the new list, or SelectedPayment becomes null when it is
                // missing. The id is then cleared so the reselection happens only once.
                if (!string.IsNullOrWhiteSpace(this._selectedPaymentTransactionId))
                {
                    this.SelectedPayment = this.Payments?.FirstOrDefault(payment => payment.TransactionId == this._selectedPaymentTransactionId);
                    this._selectedPaymentTransactionId = string.Empty;
                }
            }
        }

        /// <summary>
        /// Starts a fresh filter holding only the current date range. All other criteria start
        /// unset until their setters or the checkbox handlers fill them.
        /// </summary>
        private void CreateFilter()
        {
            this.Filter = new GatewayFilterDto
                          {
                              FromDate = this.FromDate,
                              ToDate = this.ToDate
                          };
        }
        #endregion

        #region Search Commands

        /// <summary>
        ///     Method to check if the user can search.
        /// </summary>
        /// <returns>boolean</returns>
        private bool CanSearch()
        {
            // Searching is blocked while loading, which includes while the details window is open,
            // and while any validation error exists, such as an invalid date range.
            return !this.IsLoading && !this.HasErrors;
        }

        /// <summary>
        ///     Method execute when the user selects search page.
        /// </summary>
        private void Search()
        {
            // Searching only sets RequiresRefresh on the base class. The filter itself has already
            // been kept current by the property setters.
            this.RequiresRefresh = true;
        }

        /// <summary>
        ///     Method to check if the user can show filter.
        /// </summary>
        /// <returns>boolean</returns>
        private bool CanShowFilter()
        {
            // Toggling the filter panel follows the same conditions as searching.
            return this.CanSearch();
        }

        /// <summary>
        ///     Executes show filter.
        /// </summary>
        private void DoShowFilter()
        {
            // Each call flips the panel's visibility.
            this.ShowFilter = !this.ShowFilter;
        }

        /// <summary>
        ///     Method to check if the user can apply filter.
        /// </summary>
        /// <returns>boolean</returns>
        private bool CanApplyFilter()
        {
            // Apply and Clear are available only while the filter panel is open.
            return !this.IsLoading && !this.HasErrors && this.ShowFilter;
        }

        /// <summary>
        ///     Executes apply filter.
        /// </summary>
        private void DoApplyFilter()
        {
            // Applying the filter is the same as searching, because the filter values are already
            // in Filter.
            this.Search();
        }

        /// <summary>
        ///     Method to check if the user can clear filter.
        /// </summary>
        /// <returns>boolean</returns>
        private bool CanClearFilter()
        {
            // Clearing has the same conditions as applying.
            return this.CanApplyFilter();
        }

        /// <summary>
        ///     Executes clear filter.
        /// </summary>
        private void DoClearFilter()
        {
            // Closes the panel, resets the criteria, and then asks for a refresh with the reset
            // filter.
            this.ShowFilter = false;
            this.ClearFilter();
            this.Search();
        }

        /// <summary>
        /// async void command handler. It marks the details window as open, which disables other
        /// commands through IsLoading, and shows the window only when initialisation succeeds.
        /// </summary>
        private async void DoShowDetails()
        {
            this.IsShowingPaymentDetails = true;

            // The detail view model gets the provider configuration stored by the last LoadAsync,
            // and it is disposed when the block ends.
            using (var vm = new PaymentDetailViewModel(this.DashboardViewModel.SelectedGateway, this.SelectedPayment, this.DashboardProvider, this._providerConfiguration, this.DashboardViewModel.DashboardWindow))
            {
                if (await vm.InitializeAsync())
                {
                    vm.Show();
                }

                // IsRefunded is checked even when the window was never shown.
                if (vm.IsRefunded)
                {
                    // Remembers the refunded payment so LoadAsync can reselect it after the
                    // refresh it triggers.
                    this._selectedPaymentTransactionId = this.SelectedPayment.TransactionId;
                    this.RequiresRefresh = true;
                }
            }

            // This step is reached only if nothing above throws. Reaching it re-enables the
            // commands that IsLoading gates.
            this.IsShowingPaymentDetails = false;
        }

        private bool CanShowDetails()
        {
            // Details need a selected row, as well as the same loading and error conditions as
            // search.
            return !this.IsLoading && !this.HasErrors && this.SelectedPayment != null;
        }
        
        private bool CanRefund()
        {
            // Refund adds a check of the selected payment's Result through PaymentRefundUtils on
            // top of the details conditions.
            return this.CanShowDetails() && PaymentRefundUtils.CanRefundPayment(this.SelectedPayment?.Result);
        }

        /// <summary>
        /// async void command handler. PaymentRefundUtils.RefundAsync receives the message service
        /// and the stored provider configuration, and its boolean result decides whether a refresh
        /// follows.
        /// </summary>
        private async void Refund()
        {
            // The busy flag covers the whole refund call, disabling the other commands meanwhile.
            this.IsLoading = true;

            var result = await PaymentRefundUtils.RefundAsync(this.SelectedPayment, this.DashboardProvider, this.MessageService, this._providerConfiguration);

            this.IsLoading = false;

            if (result)
            {
                // The id is taken from the current SelectedPayment after the await, and it is
                // consumed by LoadAsync's finally block.
                this._selectedPaymentTransactionId = this.SelectedPayment.TransactionId;
                this.RequiresRefresh = true;
            }
        }
        #endregion

        #region Export Commands
        /// <summary>
        /// Runs on a pool thread through Task.Run. It asks for a destination file and writes the
        /// current Payments list to it as CSV.
        /// </summary>
        private void DoExport()
        {
            // Nothing to export: the user is told so and no dialog opens.
            if (this.Payments == null || !this.Payments.Any())
            {
                this.MessageService.ShowInformation(Resources.NoPaymentsToExport);
                return;
            }

            try
            {
                this.IsLoading = true;

                var result = false;
                var fileName = string.Empty;

                // The dialog is created and shown inside the delegate passed to
                // ThreadingHelper.SyncInvoke. result and fileName are captured by the delegate and
                // read right after the call, so the code relies on the delegate having finished by
                // then.
                ThreadingHelper.SyncInvoke(() =>
                                           {
                                               // The default name uses the sortable "s" format with
                                               // colons turned into dots, so a time such as
                                               // 14:07:09 appears as 14.07.09, since colons cannot
                                               // appear in file names.
                                               var dlg = new Microsoft.Win32.SaveFileDialog
                                                         {
                                                             FileName = "payments-" + DateTime.Now.ToString("s").Replace(":", "."),
                                                             DefaultExt = Resources.CSVExtension,
                                                             Filter = Resources.CSVFileFilter
                                                         };

                                               result = dlg.ShowDialog().GetValueOrDefault();

                                               if (result)
                                               {
                                                   fileName = dlg.FileName;
                                               }
                                           });

                // A cancelled dialog ends the export silently. The finally block still resets
                // IsLoading.
                if (!result)
                {
                    return;
                }

                // An accepted dialog with a blank name is reported as an error.
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    this.MessageService.ShowError(Resources.NoExportDestinationFileName);

                    return;
                }

                this.ExportFile(fileName);
                // The count in the success message is Total, which equals the number of rows
                // written.
                this.MessageService.ShowInformation(string.Format(Resources.PaymentsExportedSuccessfully, this.Total));
            }
            catch (Exception ex)
            {
                // Any failure, including from the file write, is published and shown as a generic
                // export error.
                Publisher.Publish(ex);
                this.MessageService.ShowError(Resources.ExportFailure);
            }
            finally
            {
                // Always clears the busy flag set at the start of the try block, including on the
                // early returns.
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Writes the header and then one CSV record per payment, in the current list order.
        /// </summary>
        private void ExportFile(String filename)
        {
            // Repeats the emptiness check so this method can be called on its own.
            if (this.Payments == null || !this.Payments.Any())
            {
                this.MessageService.ShowInformation(Resources.NoPaymentsToExport);
                return;
            }

            // HeaderText holds the quoted, comma-separated property names built in the
            // constructor.
            var engine = new FileHelperAsyncEngine<GatewayTransactionCSVExport>
                         {
                             HeaderText = this._exportFileHeaders
                         };

            using (engine)
            {
                // The file is opened for writing here, and disposing the engine at the end of the
                // using block ends the write.
                engine.BeginWriteFile(filename);

                foreach (var payment in this.Payments)
                {
                    // Each DTO is converted to its export record by
                    // GatewayTransactionCSVExport.Create.
                    engine.WriteNext(GatewayTransactionCSVExport.Create(payment));
                }
            }
        }

        /// <summary>
        /// Export requires at least one loaded payment, measured by Total.
        /// </summary>
        private bool CanShowExport()
        {
            return !this.IsLoading && !this.HasErrors && this.Total > 0;
        }
        #endregion Export Commands

        /// <summary>
        /// Resets every filter criterion except the date range. A new Filter is created only when
        /// reset is true or Filter is missing, and DoClearFilter calls this without an argument.
        /// </summary>
        private void ClearFilter(bool? reset = false)
        {
            if (reset == true || this.Filter == null)
            {
                this.CreateFilter();
            }

            // The comparison is set to None first, so the AmountFilter setter below stores null
            // regardless of its argument.
            this.SelectedAmountComparisonOption = Comparison.None;
            this.AmountFilter = null;
            // Unchecking each option fires ItemChanged, and the handlers remove its value from
            // Filter.Statuses or Filter.PayMethods.
            this.TranStatusOptions?.ForEach(o => o.IsSelected = false);
            this.CustomerNameFilter = null;
            this.AccountNumberFilter = null;
            this.PayMethodOptions?.ForEach(o => o.IsSelected = false);
        }
        #region Fields

        /// <summary>
        /// Kept equal to Payments.Count by the Payments setter.
        /// </summary>
        private int _total;
        private DateTime _fromDate;
        private DateTime _toDate;
        /// <summary>
        /// Field labels passed to the date validation attributes for their messages.
        /// </summary>
        private const string _fromDateString = "From Date";
        private const string _toDateString = "To Date";
        private readonly string _dateFormat;
        /// <summary>
        /// Upper and lower date bounds passed as strings to the NordabexDateMaximum and
        /// NordabexDateMinimum attributes on both dates.
        /// </summary>
        private const string _maxDateString = "06/06/2079";
        private const string _minDateString = "01/01/1900";
        /// <summary>
        /// Replaced, never mutated, by LoadAsync.
        /// </summary>
        private List<GatewayTransactionDto> _payments;
        private GatewayFilterDto _filter;
        private bool _showFilter;
        private bool _isShowingPaymentDetails;

        #region Filter
        /// <summary>
        /// Backing fields for the filter inputs. Each setter also mirrors its value into Filter
        /// when Filter exists.
        /// </summary>
        private Comparison _selectedAmountComparisonOption;
        private DeepObservableCollection<TranStatusViewModel> _tranStatusOptions;
        private DeepObservableCollection<PayMethodViewModel> _payMethodOptions;
        private double? _amountFilter;
        private string _customerNameFilter;
        private string _accountNumberFilter;
        
        #endregion
        private GatewayTransactionDto _selectedPayment;
        private readonly DelegateCommand _searchCommand;
        private readonly DelegateCommand _showFilterCommand;
        private readonly DelegateCommand _applyFilterCommand;
        private readonly DelegateCommand _clearFilterCommand;
        private readonly DelegateCommand _showDetailsCommand;
        private readonly DelegateCommand _exportCommand;
        private readonly DelegateCommand _refundCommand;

        /// <summary>
        /// Null until the first LoadAsync with a gateway selected. DoShowDetails and Refund reuse
        /// it.
        /// </summary>
        private ProviderConfiguration _providerConfiguration;
        /// <summary>
        /// Set after a successful refund, read and cleared in LoadAsync's finally block.
        /// </summary>
        private string _selectedPaymentTransactionId;
        /// <summary>
        /// Built once in the constructor from the export type's properties and reused for every
        /// export.
        /// </summary>
        private readonly string _exportFileHeaders;
        #endregion
    }
}
