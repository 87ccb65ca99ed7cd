/*
 * Backs the view of a single payout. LoadPayoutDetailsAsync fetches the payout by Id through the
 * dashboard provider and keeps only the transactions whose type matches the payment_refund entry.
 * It marks which of those exist in the billing system, then publishes Details and Transactions,
 * whose setters refresh the display properties derived from them. Selecting a transaction enables
 * ShowDetailsCommand, which opens a payment detail window; if a refund is made there, the payout
 * is reloaded and the same transaction is selected again by Id. Any failed load shows an error,
 * sets LoadFailed and resets to empty details.
 */
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Resource = NORDABEX.UMS.Client.PaymentServicesDashboard.Properties.Resources;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    internal class PayoutDetailsViewModel : DashboardViewModelBase
    {
        #region Instance Variables

        /// <summary>
        /// True while DoShowDetails runs; it is folded into IsLoading, so CanShowDetails also reads
        /// it through IsLoading.
        /// </summary>
        private bool _isShowingPaymentDetails;
        private bool _loadFailed;
        /// <summary>
        /// Id remembered across a reload caused by a refund; the finally block of
        /// LoadPayoutDetailsAsync consumes it and clears it to empty.
        /// </summary>
        private string _selectedTransactionId;

        private PayoutDetailsDto _details;
        private PayoutTransactionDto _selectedTransaction;
        private List<PayoutTransactionDto> _transactions;

        /// <summary>
        /// Payout Id passed to GetPayoutDetails; it is fixed for the lifetime of the view model.
        /// </summary>
        private readonly string _id;
        private readonly Gateway _gateway;
        private readonly DashboardWindow _dashboardWindow;
        private readonly DelegateCommand _showDetailsCommand;
        private readonly ProviderConfiguration _providerConfiguration;

        #endregion

        #region Properties

        public string Id => _id;

        public DelegateCommand ShowDetailsCommand => _showDetailsCommand;

        /// <summary>
        /// When the base holds no service, one is created on first read and stored, so a null
        /// passed to the constructor still yields a usable service.
        /// </summary>
        public override IUmsMessageService MessageService { get => base.MessageService ?? (base.MessageService = new UmsMessageService(AccessManager.CUSIMDI)); set => base.MessageService = value; }

        public PayoutDetailsDto Details
        {
            get => _details;
            // Compares by reference, so assigning a new object always notifies, and the formatted
            // properties that read Details are refreshed with it.
            private set
            {
                if (_details == value)
                    return;

                _details = value;
                OnPropertyChanged(nameof(Details));
                OnFormattedPropertiesChanged();
            }
        }

        public List<PayoutTransactionDto> Transactions
        {
            get => _transactions;
            // Also notifies the two flags computed from the list, which have no setters of their
            // own.
            private set
            {
                if (_transactions == value)
                    return;

                _transactions = value;
                OnPropertyChanged(nameof(Transactions));
                OnPropertyChanged(nameof(HasTransactions));
                OnPropertyChanged(nameof(ShowTransactionsFeeColumn));
            }
        }

        /// <summary>
        /// Example: during a reload started from DoShowDetails, LoadPayoutDetailsAsync sets the
        /// base value to false when it ends, but this getter stays true until
        /// IsShowingPaymentDetails is cleared.
        /// </summary>
        public override bool IsLoading { get => base.IsLoading || IsShowingPaymentDetails; protected set => base.IsLoading = value; }
        public bool IsShowingPaymentDetails
        {
            get => _isShowingPaymentDetails;
            private set
            {
                if (_isShowingPaymentDetails == value)
                    return;

                _isShowingPaymentDetails = value;
                OnPropertyChanged(nameof(IsShowingPaymentDetails));
                // Raised because the combined IsLoading value changes whenever this flag does.
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public bool LoadFailed
        {
            get => _loadFailed;
            private set
            {
                if (_loadFailed == value)
                    return;

                _loadFailed = value;
                OnPropertyChanged(nameof(LoadFailed));
            }
        }

        /// <summary>
        /// Unlike the other setters, this one notifies even when the value is unchanged.
        /// </summary>
        public PayoutTransactionDto SelectedTransaction { get => _selectedTransaction; set { _selectedTransaction = value; OnPropertyChanged(nameof(SelectedTransaction)); } }

        /// <summary>
        /// Upper-cases the code, e.g. 'usd' becomes 'USD'; it is null when Details or its Currency
        /// is null.
        /// </summary>
        public string Currency => Details?.Currency?.ToUpper();

        /// <summary>
        /// Only automatic payouts show their own description; an IsAutomatic of false or null shows
        /// the ManualPayout text.
        /// </summary>
        public string Description => Details?.IsAutomatic == true ? Details.Description : Resource.ManualPayout;

        /// <summary>
        /// E.g. '6789' becomes '...6789'; blank or missing digits give an empty string.
        /// </summary>
        public string Last4 => !string.IsNullOrWhiteSpace(Details?.BankAccountLast4) ? "..." + Details.BankAccountLast4 : string.Empty;

        public bool HasFailureMessage => !string.IsNullOrWhiteSpace(Details?.FailureMessage);

        public bool HasTransactions => Transactions?.Any() == true;

        /// <summary>
        /// The fee column is shown only if some transaction is IsTurnKey with a Fee above zero; an
        /// empty or null list hides it.
        /// </summary>
        public bool ShowTransactionsFeeColumn => Transactions?.Any(payout => payout.IsTurnKey && payout.Fee > 0) == true;

        public string BankCountryName
        {
            get
            {
                string country = Details?.BankCountry;

                // A two-letter code such as 'DE' gives the current culture's name for that region.
                // A value that RegionInfo rejects leaves the raw code, and a null code gives an
                // empty string.
                if (!string.IsNullOrWhiteSpace(country))
                {
                    try
                    {
                        // Convert the country code into a country name based on the current culture.
                        country = new System.Globalization.RegionInfo(country).DisplayName;
                    }
                    catch
                    {
                        // It is not vital that we get the correctly formatted name of the country, so catch any exceptions
                        // and just continue on with the original value from Stripe.
                    }
                }

                return country ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns the Enumeration status that can be tied to Indicator for display on the Payout Status option for the selected
        /// payout from the payouts tab in the Payment Services UI.
        /// </summary>
        /// <remarks>
        /// Statuses and values are from https://stripe.com/docs/api/payouts/object?lang=dotnet.
        /// </remarks>
        public Status PayoutStatusIndicator
        {
            get
            {
                // A null Details or Status falls to the default and yields Status.None; matching
                // is exact and case-sensitive.
                switch (Details?.Status)
                {
                    // Final status types.
                    case "returned":
                    case "refunded":
                    case "canceled":
                    case "failed":
                        return Status.Error;

                    // Status is awaiting resolution.
                    case "disputed":
                    case "pending":
                        return Status.Warning;

                    // Status is a positive final status.
                    case "succeeded":
                    case "paid":
                    case "in_transit":
                        return Status.OK;

                    // There is a new status and it hasn't been accounted for.
                    default:
                        return Status.None;
                }
            }
        }

        #endregion

        #region Constructors

        public PayoutDetailsViewModel(string id, ProviderConfiguration providerConfiguration, Gateway gateway, DashboardWindow dashboardWindow, IDashboardProvider dashboardProvider,
            IUmsMessageService messageService) : base(dashboardProvider)
        {
            _id = id;
            _gateway = gateway;
            _dashboardWindow = dashboardWindow;
            _providerConfiguration = providerConfiguration;

            // The command runs DoShowDetails only when CanShowDetails allows it.
            _showDetailsCommand = new DelegateCommand(DoShowDetails, CanShowDetails);
            MessageService = messageService;

            // Starts with an empty Details object and an empty list rather than null, and does so
            // before ResetHasChanges is called.
            ResetDetails();
            ResetHasChanges();
        }

        #endregion

        #region Methods

        public async Task<bool> LoadPayoutDetailsAsync()
        {
            try
            {
                // Set first so the view shows as busy; the finally block clears it on every path,
                // including the early false return.
                IsLoading = true;

                // Clears the selection so the command cannot act on a transaction from the
                // previous load while the new one is fetched.
                SelectedTransaction = null;

                // Retrieve the payout details.
                PayoutDetailsDto payoutDetails = await DashboardProvider.GetPayoutDetails(_providerConfiguration, Id);

                // A null result is treated as a failure: an error is shown, LoadFailed is set and
                // the view resets to empty, while the finally block still runs.
                if (payoutDetails == null)
                {
                    OnLoadFailure();
                    return false;
                }

                // ToList fixes the filtered set before the loop rewrites each Type to localized
                // text. A deferred Where would test the rewritten Type again, find no match, and
                // leave Transactions empty. A null PayoutTransactions gives an empty sequence.
                IEnumerable<PayoutTransactionDto> transactions = payoutDetails.PayoutTransactions?.Where(transaction =>
                    string.Equals(transaction.Type, DescriptiveEnum<Nordabex.Providers.Payments.LormeRex.Enumerations.TranType>.Entries[Nordabex.Providers.Payments.LormeRex.Enumerations.TranType.payment_refund], StringComparison.OrdinalIgnoreCase)).ToList()
                    ?? Enumerable.Empty<PayoutTransactionDto>();

                if (transactions.Any())
                {
                    // One call fetches the company's billing-system payments whose identifiers
                    // match any of the filtered transaction Ids; a null reply counts as none
                    // found.
                    List<Authorization> ubTransactions = WcfFactoryController.Invoke<ITransaction, List<Authorization>>(transactionInterface =>
                        transactionInterface.GetPaymentsByIdentifier(AccessManager.CompanyID, transactions.Select(transaction => transaction.Id).ToList())) ?? new List<Authorization>();

                    foreach (PayoutTransactionDto transaction in transactions)
                    {
                        // Replaces the raw type with the resource text TransactionType_<type>;
                        // GetString gives null when no such entry exists.
                        transaction.Type = Resource.ResourceManager.GetString($"TransactionType_{transaction.Type}");

                        // Set the records that are in the Billing System.
                        transaction.FoundInBillingSystem = ubTransactions.Any(ubTransaction => ubTransaction.TransactionID == transaction.Id);

                        // Refunds get the RefundForPayment text prefixed, e.g. the description
                        // 'Invoice 42' becomes that text followed by ' Invoice 42'.
                        if (transaction.Type == Resource.TransactionType_payment_refund)
                            transaction.Description = $"{Resource.RefundForPayment} {transaction.Description}";
                    }
                }

                // Set the properties and signal that all is good.
                Details = payoutDetails;
                // Clears any failure flag left by an earlier load.
                LoadFailed = false;
                Transactions = transactions.ToList();

                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one from the billing-system call, is published and
                // handled like a null result, so the method returns false rather than throwing.
                Publisher.Publish(e);
                OnLoadFailure();

                return false;
            }
            finally
            {
                // Runs after the new list is set and matches by Id because SelectedTransaction was
                // cleared at the start of the load; no match leaves the selection null.
                if (!string.IsNullOrWhiteSpace(_selectedTransactionId))
                {
                    // If we are coming back from a refunded transaction, select it again after the reload.
                    SelectedTransaction = Transactions?.FirstOrDefault(transaction => transaction.Id == _selectedTransactionId);
                    _selectedTransactionId = string.Empty;
                }

                IsLoading = false;
            }
        }

        /// <summary>
        /// Runs from ShowDetailsCommand as async void, so every error is caught here.
        /// IsShowingPaymentDetails keeps IsLoading true for the whole run, including any reload.
        /// </summary>
        private async void DoShowDetails()
        {
            try
            {
                IsShowingPaymentDetails = true;

                // The transaction's Date is passed as both the start and the end argument of the
                // lookup.
                GatewayTransactionDto transaction = await DashboardProviderUtils.GetGatewayTransaction(DashboardProvider, _providerConfiguration, SelectedTransaction.Id, SelectedTransaction.AccountNumber,
                    SelectedTransaction.Date, SelectedTransaction.Date);

                if (transaction == null)
                {
                    // A missing gateway transaction is published as an ArgumentNullException and
                    // reported, and no window is opened.
                    Publisher.Publish(new ArgumentNullException("gatewayTransaction"));
                    MessageService.ShowError(Resource.PaymentDetailLoadFailure);

                    return;
                }

                // Show the Payment Detail Window.
                using (PaymentDetailViewModel vm = new PaymentDetailViewModel(_gateway, transaction, DashboardProvider, _providerConfiguration, _dashboardWindow))
                {
                    if (await vm.InitializeAsync())
                        vm.Show();

                    // IsRefunded is checked even when InitializeAsync returned false and no window
                    // was shown.
                    if (vm.IsRefunded)
                    {
                        // If the user refunded this transaction, reload the payout details.
                        _selectedTransactionId = SelectedTransaction.Id;
                        await LoadPayoutDetailsAsync();
                    }
                }
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                MessageService.ShowError(Resource.PaymentDetailLoadFailure);
            }
            finally
            {
                IsShowingPaymentDetails = false;
            }
        }

        /// <summary>
        /// Requires a selection and no load or detail lookup in progress, since IsLoading includes
        /// IsShowingPaymentDetails.
        /// </summary>
        private bool CanShowDetails() => !IsLoading && !HasErrors && SelectedTransaction != null;

        /// <summary>
        /// Lists every property computed from Details; a new property that reads Details needs a
        /// line here, or the view will not refresh it.
        /// </summary>
        private void OnFormattedPropertiesChanged()
        {
            OnPropertyChanged(nameof(Last4));
            OnPropertyChanged(nameof(Currency));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(BankCountryName));
            OnPropertyChanged(nameof(HasFailureMessage));
            OnPropertyChanged(nameof(PayoutStatusIndicator));
        }

        /// <summary>
        /// Goes through the setters, so the view is notified of the empty state; the constructor
        /// calls it, and so does every load failure.
        /// </summary>
        private void ResetDetails()
        {
            Details = new PayoutDetailsDto();
            Transactions = new List<PayoutTransactionDto>();
            SelectedTransaction = null;
        }

        private void OnLoadFailure()
        {
            // The error is shown before the reset; LoadFailed stays true until a later load
            // succeeds.
            MessageService.ShowError(Resource.PayoutDetailLoadFailure);
            LoadFailed = true;

            ResetDetails();
        }
        #endregion
    }
}
