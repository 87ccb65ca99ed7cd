/*
 * Dashboard tab that lists the disputed transactions of the selected payment gateway, opens
 * details for the chosen dispute, and accepts it at the gateway, optionally reversing the matching
 * billing transaction first. LoadAsync fetches and sorts the disputes, while AcceptDispute records
 * the accepted dispute's id in _selectedDisputeId and raises RequiresRefresh, so the next
 * LoadAsync reselects that dispute. IsLoading merges the base loading flag with the
 * details-display flag, and both commands check it before they can run.
 */
using NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using Nordabex.Providers.Payments.LormeRex.Enumerations;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels.Tabs
{
    public class DisputesViewModel : DashboardTabViewModelBase
    {
        /// <summary>
        /// Id of the dispute just accepted; set only on a fully successful acceptance and consumed,
        /// then cleared, by the finally block of LoadAsync.
        /// </summary>
        private string _selectedDisputeId;
        /// <summary>
        /// True only for the duration of the DisputeDetailsController.Show call in DoShowDetails.
        /// </summary>
        private bool _isShowingDisputeDetails;
        private List<DisputedTransactionDto> _disputes;
        private DisputedTransactionDto _selectedDispute;

        private readonly DelegateCommand _showDetailsCommand;
        private readonly DelegateCommand _acceptDisputeCommand;

        /// <summary>
        /// Gets the dashboard tab associated with this tab.
        /// </summary>
        public override DashboardTab DashboardTab { get => DashboardTab.Disputes; }

        /// <summary>
        /// Gets the command to show dispute details.
        /// </summary>
        public DelegateCommand ShowDetailsCommand { get => _showDetailsCommand; }

        /// <summary>
        /// Gets the command to accept a dispute.
        /// </summary>
        public DelegateCommand AcceptDisputeCommand { get => _acceptDisputeCommand; }

        /// <summary>
        /// Gets a value indicating whether the user can resolve disputes.
        /// </summary>
        public bool CanResolveDisputes { get => true; }

        /// <summary>
        /// Gets or sets the dispute selected by the user.
        /// </summary>
        public DisputedTransactionDto SelectedDispute
        {
            get => _selectedDispute;
            set
            {
                if (_selectedDispute == value) return;

                _selectedDispute = value;
                OnPropertyChanged(nameof(SelectedDispute));
            }
        }

        /// <summary>
        /// Gets or sets the list of disputes.
        /// </summary>
        public List<DisputedTransactionDto> Disputes
        {
            get => _disputes;
            set
            {
                if (_disputes == value) return;

                _disputes = value;
                OnPropertyChanged(nameof(Disputes));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is currently loading the dispute details.
        /// </summary>
        public override bool IsLoading
        {
            // While details are displayed this reports true, which makes CanShowDetails, and
            // therefore CanAcceptDispute, false; the setter writes only the base flag.
            get => base.IsLoading || IsShowingDisputeDetails;
            protected set => base.IsLoading = value;
        }

        /// <summary>
        /// Gets a value indicating wether the <see cref="Controllers.DisputeDetailsController"/> is currently displayed.
        /// </summary>
        public bool IsShowingDisputeDetails
        {
            get => _isShowingDisputeDetails;
            private set
            {
                if (_isShowingDisputeDetails == value) return;

                _isShowingDisputeDetails = value;
                OnPropertyChanged(nameof(IsShowingDisputeDetails));
                // IsLoading is derived from this flag, so its change must be announced as well.
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current user can submit evidence to the disputed transaction.
        /// </summary>
        public bool SelectedDisputeCanSubmitEvidence =>
            SelectedDispute?.Status == DisputeStatus.needs_response ||
            SelectedDispute?.Status == DisputeStatus.warning_needs_response;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisputesViewModel"/> class.
        /// </summary>
        /// <param name="dashboardProvider">The payment provider on which to perform operations.</param>
        public DisputesViewModel(IDashboardProvider dashboardProvider) : base(dashboardProvider)
        {
            // Each command pairs its action with a can-execute predicate; acceptance's predicate
            // builds on the details predicate.
            _showDetailsCommand = new DelegateCommand(DoShowDetails, CanShowDetails);
            _acceptDisputeCommand = new DelegateCommand(AcceptDispute, CanAcceptDispute);
        }

        /// <summary>
        /// Loads all the disputes associated with the selected gateway.
        /// </summary>
        protected override async Task LoadAsync()
        {
            // Without a gateway no provider configuration can be built, so the list is replaced
            // with an empty one rather than leaving the previous gateway's disputes visible.
            if (DashboardViewModel.SelectedGateway == null)
            {
                OnErrorGenerated(string.Join(" ", Resources.NoSelectedGateway, Resources.DisputesLoadFail));
                Disputes = new List<DisputedTransactionDto>();
                return;
            }

            try
            {
                var providerConfiguration = ProviderConfigurationUtils.CreateProviderConfiguration(DashboardViewModel.SelectedGateway);
                // Closed disputes are requested too, so the tab shows every dispute and not only
                // open ones.
                var disputes = await DashboardProvider.GetDisputedTransactions(providerConfiguration, new DisputeFilterDto { IncludeClosed = true });

                // A null provider result becomes an empty list; otherwise disputes are ordered by
                // DisputeDate, oldest first.
                Disputes = disputes?
                    .OrderBy(transaction => transaction.DisputeDate)
                    .ToList() ?? new List<DisputedTransactionDto>();

                // Disputes cannot be null here, because the assignment above always yields a list.
                if (!Disputes.Any())
                {
                    OnInfoGenerated(Resources.NoDisputesFoundForGateway);
                }
            }
            catch (Exception exception)
            {
                // On failure Disputes keeps whatever value it held before this load.
                Publisher.Publish(exception);
                OnErrorGenerated(Resources.DisputesLoadFail);
            }
            finally
            {
                // After loading the dispute, select the one the user selected if they accepted it
                if (!string.IsNullOrWhiteSpace(_selectedDisputeId))
                {
                    // This runs even after a failed load; if the id is not in the list, or
                    // Disputes is null, the selection becomes null. Clearing the id makes the
                    // reselection happen once.
                    SelectedDispute = Disputes?.FirstOrDefault(dispute => dispute.Id == _selectedDisputeId);
                    _selectedDisputeId = string.Empty;
                }
            }
        }

        /// <summary>
        /// Details need a selection and no load or error in progress.
        /// </summary>
        private bool CanShowDetails() => !IsLoading && !HasErrors && SelectedDispute != null;

        private void DoShowDetails()
        {
            // Raising the flag around the call keeps IsLoading true, and the commands disabled,
            // while the details are shown.
            IsShowingDisputeDetails = true;
            DisputeDetailsController.Show(SelectedDispute, DashboardViewModel.DashboardWindow);
            IsShowingDisputeDetails = false;
        }

        /// <summary>
        /// Acceptance also needs a status of needs_response or warning_needs_response;
        /// CanResolveDisputes is always true.
        /// </summary>
        private bool CanAcceptDispute() => CanShowDetails() && SelectedDisputeCanSubmitEvidence && CanResolveDisputes;

        /// <summary>
        /// Being async void, any exception escaping here could not be awaited by a caller, so every
        /// path is caught inside.
        /// </summary>
        private async void AcceptDispute()
        {
            try
            {
                // Setting IsLoading makes CanShowDetails false, so neither command can start again
                // during acceptance.
                IsLoading = true;

                // Cancelling returns early, but the finally block still clears IsLoading and
                // recomputes RequiresRefresh.
                var (userConfirmed, reverseTransaction) = ConfirmAcceptDisputeController.ShowDialog(DashboardViewModel.DashboardWindow, SelectedDispute.Id);
                if (!userConfirmed) return;

                // Reverse the transaction if necessary
                if (reverseTransaction)
                {
                    try
                    {
                        // The billing reversal runs before the gateway acceptance; if it throws,
                        // the method returns and the dispute is never accepted at the gateway.
                        WcfFactoryController.Invoke<Interfaces.ITransaction>(transaction =>
                        {
                            transaction.CreatePaymentReversalsForGatewayTransaction(
                                SelectedDispute.TransactionId,
                                SelectedDispute.CustomerId,
                                SelectedDispute.LocationId,
                                AccessManager.UserIDNo,
                                Resources.DisputeAcceptedFromPaymentServicesDashboard);
                        });
                    }
                    catch (Exception exception)
                    {
                        Publisher.Publish(exception);
                        MessageService.ShowError(Resources.TransactionReversalFailureFromBillingSystemDisputeAcceptance);
                        return;
                    }
                }

                // Accept the dispute
                try
                {
                    // The configuration is rebuilt from the currently selected gateway at
                    // acceptance time.
                    var configuration = ProviderConfigurationUtils.CreateProviderConfiguration(DashboardViewModel.SelectedGateway);
                    var disputeResult = await DashboardProvider.AcceptDispute(configuration, SelectedDispute.Id);

                    // A null result is reported as no response; the message differs when a
                    // reversal already went through, since billing was changed even though the
                    // gateway step did not complete.
                    if (disputeResult == null)
                    {
                        Publisher.Publish(new ArgumentNullException(nameof(disputeResult)));
                        MessageService.ShowError(
                            reverseTransaction ? 
                            Resources.DisputeAcceptanceNoResponseFromGatewayWithUBReversal : 
                            Resources.DisputeAcceptanceNoResponseFromGateway);
                        return;
                    }
                }
                catch (Exception exception)
                {
                    Publisher.Publish(exception);
                    // As with a null result, the message names whether a reversal was already
                    // made.
                    MessageService.ShowError(
                        reverseTransaction ?
                        Resources.DisputeAcceptanceFailureFromGatewayWithUBReversal :
                        Resources.DisputeAcceptanceFailureFromGateway);
                    return;
                }

                // Reached only when the dialog was confirmed, any reversal succeeded and the
                // gateway returned a result; this is what makes RequiresRefresh true below.
                _selectedDisputeId = SelectedDispute.Id;
                MessageService.ShowInformation(
                    reverseTransaction ? 
                    Resources.DisputeAcceptanceWithReversalCompletedSuccessfully : 
                    Resources.DisputeAcceptanceCompletedSuccessfully);
            }
            catch (Exception exception)
            {
                // Catches failures outside the inner blocks, such as from the confirmation dialog.
                Publisher.Publish(exception);
                MessageService.ShowError(Resources.DisputeAcceptanceFailure);
            }
            finally
            {
                IsLoading = false;
                // For example, a successful acceptance leaves the dispute's id here, so
                // RequiresRefresh becomes true; a cancel or failure, with the id still empty,
                // gives false.
                RequiresRefresh = !string.IsNullOrWhiteSpace(_selectedDisputeId);
            }
        }
    }
}
