using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels.Tabs;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Utils;
using Nordabex.Providers.Payments.Core.Abstractions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using Nordabex.Providers.Payments.Core.Dtos;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
using NORDABEX.UMS.ExceptionManager;
using System.Threading.Tasks;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    /// <summary>
    /// Represents the <see cref="PaymentServicesDashboard.Dashboard"/>'s ViewModel.
    /// </summary>
    public class DashboardViewModel : DashboardViewModelBase
    {
        // Private Fields
        /// <summary>
        /// Encapsulator <see cref="PaymentsViewModel"/> instance
        /// </summary>
        private readonly PaymentsViewModel _paymentsViewModel;
        /// <summary>
        /// Encapsulator <see cref="DisputesViewModel"/> instance
        /// </summary>
        private readonly DisputesViewModel _disputesViewModel;
        /// <summary>
        /// Encapsulator <see cref="PayoutsViewModel"/> instance
        /// </summary>
        private readonly PayoutsViewModel _payoutsViewModel;
        /// <summary>
        /// A dictionary of subscribed <see cref="DashboardTabViewModelBase"/> instances
        /// </summary>
        private readonly Dictionary<DashboardTab, DashboardTabViewModelBase> _tabViewModels;
        /// <summary>
        /// The window title
        /// </summary>
        private readonly string _title;
        /// <summary>
        /// The selected gateway from the user
        /// </summary>
        private Gateway _selectedGateway;
        /// <summary>
        /// The current dashboard account
        /// </summary>
        private DashboardAccountDto _account;
        /// <summary>
        /// The active tab
        /// </summary>
        private DashboardTabViewModelBase _activeTab;
        /// <summary>
        /// The gateways that can be used by the dashboard
        /// </summary>
        private ObservableCollection<Gateway> _gateways;
        /// <summary>
        /// Identifies the most recent account load request
        /// </summary>
        private int _accountLoadVersion;

        #region Public Properties
        /// <summary>
        /// The window title
        /// </summary>
        public string Title => _title;
        /// <summary>
        /// View model from payment related information in the dashboard
        /// </summary>
        public PaymentsViewModel PaymentsViewModel => _paymentsViewModel;
        /// <summary>
        /// View model from payment refunds in the dashboard
        /// </summary>
        public DisputesViewModel DisputesViewModel => _disputesViewModel;
        /// <summary>
        /// View model from payouts related information in the dashboard
        /// </summary>
        public PayoutsViewModel PayoutsViewModel => _payoutsViewModel;
        /// <summary>
        /// Gets or sets the window for the Dashboard View
        /// </summary>
        public DashboardWindow DashboardWindow { get; set; }
        /// <summary>
        /// The selected gateway from the user
        /// </summary>
        [NordabexRequired(ClientExceptionName.Missing_Required_FieldsValidationException, "Gateway")]
        public Gateway SelectedGateway
        {
            get { return _selectedGateway; }
            set
            {
                // Reassigning the same gateway returns here, so no change event fires and the
                // account is not fetched again.
                if (_selectedGateway == value)
                {
                    return;
                }

                _selectedGateway = value;

                // The change is raised before the account load starts, so bindings see the new
                // gateway while Account still holds the previous gateway's value until the load
                // finishes.
                OnPropertyChanged(nameof(SelectedGateway));

                //Used to fetch the dashboard account in the backend (Gateway Instance)
                LoadDashboardAccountAsync();
            }
        }

        /// <summary>
        /// The current dashboard account
        /// </summary>
        public DashboardAccountDto Account
        {
            get { return _account; }
            private set
            {
                if (_account == value)
                {
                    return;
                }

                _account = value;

                // AccountStatus is computed from _account, so it has no field of its own and must
                // be raised here for bound views to refresh.
                OnPropertyChanged(nameof(Account));
                OnPropertyChanged(nameof(AccountStatus));
            }
        }

        /// <summary>
        /// Gets the status of the account
        /// </summary>
        public DashboardAccountStatus AccountStatus
        {
            get
            {
                // The checks run in priority order: no account, then disabled payouts, then
                // outstanding fields. An account with payouts disabled reports PayoutsDisabled
                // even when it also has fields needed.
                if (_account == null)
                {
                    return DashboardAccountStatus.None;
                }

                if (_account.PayoutsDisabled)
                {
                    return DashboardAccountStatus.PayoutsDisabled;
                }

                // A null FieldsNeeded counts as nothing needed, the same as an empty list.
                if (_account.FieldsNeeded?.Any() ?? false)
                {
                    return DashboardAccountStatus.InformationNeeded;
                }

                return DashboardAccountStatus.GoodStanding;
            }
        }

        /// <summary>
        /// The gateways that can be used by the dashboard
        /// </summary>
        public ObservableCollection<Gateway> Gateways
        {
            get { return _gateways; }
            private set
            {
                if (_gateways == value)
                {
                    return;
                }

                _gateways = value;
                OnPropertyChanged(nameof(Gateways));
            }
        }

        /// <summary>
        /// The active tab
        /// </summary>
        public DashboardTabViewModelBase ActiveTab
        {
            get { return _activeTab; }
            set
            {
                if (_activeTab == value)
                {
                    return;
                }

                // Only one tab is marked active at a time: the outgoing tab is cleared before the
                // incoming one is set.
                if (_activeTab != null)
                {
                    _activeTab.IsActive = false;
                }

                _activeTab = value;
                if (_activeTab != null)
                {
                    _activeTab.IsActive = true;
                }

                OnPropertyChanged(nameof(ActiveTab));
            }
        }

        public override IUmsMessageService MessageService
        {
            get
            {
                // The service is created on first use and stored through the setter. It is
                // parented to the dashboard window, or to AccessManager.CUSIMDI while no window is
                // assigned. Once stored, it is not rebuilt if DashboardWindow is set later.
                return base.MessageService ?? (MessageService=new UmsMessageService((System.Windows.Forms.IWin32Window)DashboardWindow ?? AccessManager.CUSIMDI));
            }
            set
            {
                base.MessageService = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the view is currently performing an asynchronous task
        /// </summary>
        public override bool IsLoading
        {
            get
            {
                // The dashboard reports loading while its own load or any tab's load is running.
                // The null checks cover calls made before _tabViewModels is assigned in the
                // constructor.
                return base.IsLoading
                    || (_tabViewModels?.Values?.Any(viewModel => viewModel?.IsLoading == true) ?? false);
            }
            protected set
            {
                base.IsLoading = value;
            }
        }
        #endregion Public Properties
        /// <summary>
        /// Constructor
        /// </summary>
        public DashboardViewModel(
            IDashboardProvider dashboardProvider,
            PaymentsViewModel paymentsViewModel,
            DisputesViewModel disputesViewModel,
            PayoutsViewModel payoutsViewModel)
            : base(dashboardProvider)
        {
            // This runs before _tabViewModels exists. With a null gateway the account load only
            // clears Account, and the loading getter's null check covers the missing dictionary.
            SelectedGateway = null;
            _title = Globalization.GetString(NORDABEX.UMS.Client.Utils.Enumerations.ClientLabelName.Label_GatewayDashboard);

            _paymentsViewModel = paymentsViewModel;
            _disputesViewModel = disputesViewModel;
            _payoutsViewModel = payoutsViewModel;

            _tabViewModels = new Dictionary<DashboardTab, DashboardTabViewModelBase>()
            {
                { DashboardTab.Payments, _paymentsViewModel },
                { DashboardTab.Disputes, _disputesViewModel },
                { DashboardTab.Payouts, _payoutsViewModel },
            };

            // The tabs get their back-reference and event wiring before the change baseline is
            // taken below.
            SetupTabViewModels();

            ResetHasChanges();
        }
        /// <summary>
        /// Privately sets the gateways
        /// </summary>
        public void LoadGateways()
        {
            // The selection is cleared before the list is replaced, so the old gateway's account
            // is dropped and no stale selection points outside the new list.
            SelectedGateway = null;
            Gateways = new ObservableCollection<Gateway>(DashboardProviderUtils.GetGatewaysForDashboard(DashboardProvider) ?? Enumerable.Empty<Gateway>());

            // An empty or null result from the provider is reported to the user as a load failure.
            if (!Gateways.Any())
            {
                OnErrorGenerated(Properties.Resources.GatewaysLoadFail);
            }
        }

        /// <summary>
        /// Sets the <see cref="ActiveTab"/> for the dashboard
        /// </summary>
        public void SetActiveTabViewModel(DashboardTab activeTab)
        {
            // This throws KeyNotFoundException for any DashboardTab value that is not Payments,
            // Disputes or Payouts.
            ActiveTab = _tabViewModels[activeTab];
        }

        /// <inheritdoc/>
        public override void ResetHasChanges()
        {
            DoForEachTabViewModel(tabViewModel => tabViewModel.ResetHasChanges());

            base.ResetHasChanges();
        }

        /// <inheritdoc/>
        protected override void OnDispose()
        {
            DoForEachTabViewModel(tabViewModel =>
            {
                // The handler is detached before disposing each tab so no further change events
                // are relayed from it.
                tabViewModel.PropertyChanged -= TabViewModel_PropertyChanged;
                tabViewModel.Dispose();
            });
            base.OnDispose();
        }
        /// <summary>
        /// Loads the dashboard account for the <see cref="SelectedGateway"/>
        /// </summary>
        private async Task LoadDashboardAccountAsync()
        {
            var loadVersion = ++_accountLoadVersion;
            if (SelectedGateway == null)
            {
                Account = null;
                IsLoading = false;
                return;
            }

            try
            {
                IsLoading = true;
                var configuration = ProviderConfigurationUtils.CreateProviderConfiguration(SelectedGateway);
                var account = await DashboardProvider.GetDashboardAccount(configuration);
                if (loadVersion != _accountLoadVersion)
                {
                    return;
                }

                Account = account;
                // A null account from the provider is reported as a failure, and Account stays
                // null, which gives status None.
                if (Account == null)
                {
                    OnErrorGenerated(Properties.Resources.AccountLoadFail);
                }
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                OnErrorGenerated(Properties.Resources.AccountLoadFail);
            }
            finally
            {
                // Cleared in finally, so the loading flag is reset on success, on a null result
                // and on an exception, unless a newer load has started.
                if (loadVersion == _accountLoadVersion)
                {
                    IsLoading = false;
                }
            }
        }

        private void SetupTabViewModels()
        {
            DoForEachTabViewModel(tabViewModel =>
            {
                // Removing before adding keeps the handler attached only once if setup runs more
                // than once.
                tabViewModel.PropertyChanged -= TabViewModel_PropertyChanged;
                tabViewModel.PropertyChanged += TabViewModel_PropertyChanged;
                tabViewModel.DashboardViewModel = this;
            });
        }
        private void TabViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Tab property changes are re-raised under the same name on the dashboard; this keeps
            // the combined IsLoading binding current when a tab starts or stops loading.
            OnPropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// Executes an action for every <see cref="DashboardTabViewModelBase"/> that is not null
        /// </summary>
        /// <param name="action"></param>
        private void DoForEachTabViewModel(Action<DashboardTabViewModelBase> action)
        {
            foreach(var tabViewModel in _tabViewModels.Values.Where(tabViewModel => tabViewModel != null))
            {
                action(tabViewModel);
            }
        }
    }
}
