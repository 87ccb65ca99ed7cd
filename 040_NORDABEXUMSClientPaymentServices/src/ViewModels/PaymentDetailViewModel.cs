using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Views;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    /// <summary>
    /// Represents the <see cref="PaymentServicesDashboard.Dashboard" />'s ViewModel for PaymentsDetail
    /// </summary>
    /// <remarks>
    /// <see cref="DashboardProvider" />
    /// </remarks>
    public class PaymentDetailViewModel : DashboardViewModelBase
    {
        /// <summary>
        /// The window PaymentDetails View
        /// </summary>
        private NordabexWindow _window;
        /// <summary>
        /// Encapsulator <see cref="DelegateCommand"/> instance for <see cref="RefundCommand"/>
        /// </summary>
        private readonly DelegateCommand _refundCommand;
        /// <summary>
        /// The detail viewModel containing information on the transaction
        /// </summary>
        private TransactionDetailsViewModel _detailViewModel;
        /// <summary>
        /// <see cref="Gateway"/> used to retrieve the transaction details
        /// </summary>
        private readonly Gateway _gateway;
        /// <summary>
        /// <see cref="GatewayTransactionDto"/> to retrieve the details for and/or refund
        /// </summary>
        private readonly GatewayTransactionDto _gatewayTransaction;
        /// <summary>
        /// <see cref="ProviderConfiguration"/> to use for retrieving the transaction details and/or refunding
        /// </summary>
        private readonly ProviderConfiguration _providerConfiguration;

        private readonly DashboardWindow _dashboardWindow;

        public DelegateCommand RefundCommand { get { return _refundCommand; } }
        /// <summary>
        /// Whether or not the transaction has been refunded
        /// </summary>
        public bool IsRefunded {get; private set;}
        /// <summary>
        /// The detail viewModel containing information on the transaction
        /// </summary>
        public TransactionDetailsViewModel DetailViewModel
        {
            get { return _detailViewModel; }
            set
            {
                if (_detailViewModel == value)
                {
                    return;
                }
                _detailViewModel = value;

                OnPropertyChanged(nameof(DetailViewModel));
            }
        }
        public override IUmsMessageService MessageService
        {
            get
            {
                // The service is created on first use and parented to the dashboard window, or to
                // AccessManager.CUSIMDI when no window was passed. InitializeAsync replaces it
                // once the details window exists.
                return base.MessageService ?? (MessageService = new UmsMessageService((System.Windows.Forms.IWin32Window)_dashboardWindow ?? AccessManager.CUSIMDI));
            }
            set
            {
                base.MessageService = value;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gateway"></param>
        /// <param name="gatewayTransaction"></param>
        /// <param name="dashboardProvider"></param>
        /// <param name="providerConfiguration"></param>
        /// <param name="dashboardWindow"></param>
        public PaymentDetailViewModel(Gateway gateway, GatewayTransactionDto gatewayTransaction, IDashboardProvider dashboardProvider, ProviderConfiguration providerConfiguration, DashboardWindow dashboardWindow)
            : base(dashboardProvider)
        {
            _gateway = gateway;
            _dashboardWindow = dashboardWindow;
            _gatewayTransaction = gatewayTransaction;
            _providerConfiguration = providerConfiguration;
            // DelegateCommand is built with CanRefund as its can-execute check, which depends on
            // loading state, errors and the transaction status.
            _refundCommand = new DelegateCommand(Refund, CanRefund);
        }
        /// <summary>
        /// Loads the transaction details and creates the PaymentDetails view
        /// </summary>
        /// <returns>Whether or not the details were loaded</returns>
        public async Task<bool> InitializeAsync()
        {
            try
            {
                //Retrieve the account to pull information for the specific payment (on the backend)
                var activeCompany = ActiveCompanyViewModel.Instance;
                var relayCredentials = activeCompany?.SelectedCompany?.RelayClientCredentials?.FirstOrDefault();
                ServiceFeeResultDto accountInfo= null;
                // The fee lookup is best effort. Any failure, including missing relay credentials,
                // is published and leaves accountInfo null.
                try { accountInfo = RelayServerWebApiUtility
                    .GetNordabexServiceFeeInfo(new NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.RelayFeeRequest()
                    {
                        Amount = 0,
                        RelayPostback = relayCredentials.RelayCompanyCredentials.RelayServer.RelayServerURL.AbsoluteUri,
                        RelayWebApiPath = relayCredentials.RelayCompanyCredentials.RelayServer.WebApiPath,
                        RelayUsername = relayCredentials.UserName,
                        RelayPassword= Convert.ToBase64String(relayCredentials.Password)
                    }, _gateway.GatewayType.GatewayTypeID == 1 ? "CreditCard" : "ECheck");
                }
                catch (Exception ex)
                {
                    //Log otherwise assume bank account for ub like Nordabex defaults to
                    Publisher.Publish(ex);
                }
                // The third argument is true unless the fee lookup returned AccountTypeID 1, so a
                // failed lookup passes true.
                var transaction = await DashboardProvider.GetTransactionDetails(_providerConfiguration, _gatewayTransaction.TransactionId, accountInfo?.AccountTypeID != 1);

                DetailViewModel = new TransactionDetailsViewModel(transaction);

                // The window is built only once, so calling this again after a refund only
                // refreshes DetailViewModel.
                if (_window == null)
                {
                    _window = new PaymentDetails
                    {
                        ViewModel = this,
                        OwnerForm = _dashboardWindow,
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        Title = $"{Resources.Label_PaymentDetail} {DetailViewModel.Id}"
                    };
                    // From here on, messages are parented to the details window instead of the
                    // dashboard.
                    MessageService = new UmsMessageService(_window);
                }
                return true;
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                // On the first load the window does not exist yet, so this error is shown through
                // the dashboard-parented service.
                MessageService.ShowError(Properties.Resources.PaymentDetailLoadFailure);

                if (_window?.IsLoaded == true)
                {
                    _window.Close();
                    // Clearing the service makes the next access rebuild it against the dashboard
                    // window, since the details window is now closed.
                    MessageService = null;
                }

                return false;
            }
            finally
            {
                //Ensures everything drawn properly
                ResetHasChanges();
            }
        }
        /// <summary>
        /// Shows the PaymentDetails View
        /// </summary>
        public void Show()
        {
            // This requires InitializeAsync to have returned true first; otherwise _window is
            // null. It shows a modal dialog.
            _window.ShowDialog();
        }
        /// <summary>
        /// Determines whether or not the transaction can be refunded at the moment.
        /// </summary>
        private bool CanRefund()
        {
            // Refund stays disabled while loading, while validation errors exist, and for
            // transaction statuses that PaymentRefundUtils does not allow.
            return !IsLoading
                && !HasErrors
                && PaymentRefundUtils.CanRefundPayment(DetailViewModel?.Transaction?.Status);
        }
        /// <summary>
        /// Inititiates the refund process for the dashboard provider.
        /// </summary>
        private async void Refund()
        {
            IsLoading = true;

            IsRefunded = await PaymentRefundUtils.RefundAsync(_gatewayTransaction,
                DashboardProvider,
                MessageService,
                _providerConfiguration);

            // After a successful refund the details are reloaded, so the window shows the updated
            // status.
            if (IsRefunded)
            {
                await InitializeAsync();
            }
            // The flag is cleared only on a normal return; if RefundAsync or the reload throws, it
            // stays set.
            IsLoading = false;
        }
    }
}
