/*
 * Base for dashboard tabs that load lazily. A refresh request is raised when the parent
 * DashboardViewModel reports a SelectedGateway change, and it starts LoadAsync only while the tab
 * is active; activating a tab with a pending request starts the load then. LoadCoreAsync lets only
 * one load run at a time, and a request that arrives during a load stays pending and starts
 * another load when the current one ends. Derived tabs supply DashboardTab and LoadAsync and may
 * extend the handler for parent changes.
 */
using Nordabex.Providers.Payments.Core.Abstractions;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Threading.Tasks;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels.Tabs
{
    public abstract class DashboardTabViewModelBase : DashboardViewModelBase
    {
        #region Instance Variables

        private bool _isActive;
        private bool _requiresRefresh;
        /// <summary>
        /// Guards against overlapping loads; only LoadCoreAsync sets and clears it.
        /// </summary>
        private bool _isLoadingCore;
        private DashboardViewModel _dashboardViewModel;

        #endregion

        #region Properties

        public abstract DashboardTab DashboardTab { get; }
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value)
                    return;

                _isActive = value;
                OnPropertyChanged(nameof(IsActive));

                if (_isActive && _requiresRefresh)
                    // A refresh was requested while the tab was inactive, so load now that it is active.
                    LoadCoreAsync();
            }
        }

        public bool RequiresRefresh
        {
            get => _requiresRefresh;
            protected set
            {
                if (_requiresRefresh == value)
                    return;

                _requiresRefresh = value;
                OnPropertyChanged(nameof(RequiresRefresh));

                // Setting true on an active tab starts a load at once, while setting false, as
                // LoadCoreAsync does, starts nothing. The returned task is not awaited.
                if (_requiresRefresh && _isActive)
                    LoadCoreAsync();
            }
        }

        public DashboardViewModel DashboardViewModel
        {
            get => _dashboardViewModel;
            set
            {
                if (_dashboardViewModel == value)
                    return;

                // Unsubscribes from the old parent before switching, so a replaced parent no
                // longer triggers refreshes on this tab.
                if (_dashboardViewModel != null)
                    _dashboardViewModel.PropertyChanged -= DashboardViewModel_PropertyChanged;

                _dashboardViewModel = value;
                OnPropertyChanged(nameof(DashboardViewModel));

                if (_dashboardViewModel != null)
                    _dashboardViewModel.PropertyChanged += DashboardViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Prefers this tab's own service, then the parent's without storing it, and only then
        /// creates a service and keeps it.
        /// </summary>
        public override IUmsMessageService MessageService { get => base.MessageService ?? DashboardViewModel?.MessageService ?? (base.MessageService = new UmsMessageService(AccessManager.CUSIMDI)); set => base.MessageService = value; }

        #endregion

        #region Constructors

        public DashboardTabViewModelBase(IDashboardProvider dashboardProvider) : base(dashboardProvider)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Virtual so derived tabs can react to other parent properties; an override must call the
        /// base to keep the gateway refresh.
        /// </summary>
        protected virtual Task OnDashboardViewModelPropertyChanged(string propertyName)
        {
            // If the gateway has changed, refresh all tabs.
            if (propertyName == "SelectedGateway")
                RequiresRefresh = true;

            return Task.CompletedTask;
        }

        protected abstract Task LoadAsync();
        private async Task LoadCoreAsync()
        {
            // A running load starts another when it ends if a refresh is still requested.
            if (_isLoadingCore)
                return;

            _isLoadingCore = true;
            try
            {
                IsLoading = true;
                // Reset before loading, so a failed load does not retry on every activation and a
                // refresh requested while loading is kept; the next gateway change requests it again.
                RequiresRefresh = false;
                await LoadAsync();
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
                // Rethrown after publishing, so the exception reaches the task returned to the
                // caller.
                throw;
            }
            finally
            {
                IsLoading = false;
                // Cleared before the check below; otherwise the follow-up call would see a load in
                // progress and return at once.
                _isLoadingCore = false;
                // Example: the gateway changes mid-load, so RequiresRefresh becomes true while
                // _isLoadingCore blocks a second load; this check then starts that pending load.
                if (_requiresRefresh && _isActive)
                    _ = LoadCoreAsync();
            }
        }

        protected override void OnDispose()
        {
            // Disconnect event handlers.
            if (DashboardViewModel != null)
                DashboardViewModel.PropertyChanged -= DashboardViewModel_PropertyChanged;

            base.OnDispose();
        }
        #endregion

        #region Events/Handlers

        private void DashboardViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The task returned by the virtual handler is discarded, so raising the event does not
            // wait for it.
            OnDashboardViewModelPropertyChanged(e.PropertyName);
        }

        #endregion
    }
}
