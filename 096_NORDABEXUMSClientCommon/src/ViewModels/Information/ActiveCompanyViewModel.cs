/*
 * Keeps one shared list of the companies the current user may work with and tracks which one is
 * active. RefreshCompanies loads the list from the server: admins get every company and other
 * users get the companies listed for their user number. It then reselects the company held in
 * CompanyOptions and reloads the user's warning setting, while a refresh counter mutes the
 * selection handlers. Outside a refresh, a selection change first goes to the
 * SelectedCompanyChanging subscribers and a Yes/No confirmation. It then switches CompanyOptions,
 * stores the last accessed company on the server, loads gateways and relay credentials onto the
 * company and raises SelectedCompanyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Collections;
using NORDABEX.UMS.Skins;
using Clipboard = System.Windows.Clipboard;
using NORDABEX.UMS.ExceptionManager;
using Nordabex.Ums.Security;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ComponentModel.Composition;
using NORDABEX.Shared.Payments.PaymentProcessing;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    using Company = NORDABEX.UMS.Shared.Models.Company;

    /// <summary>
    /// Controls the selected company on a form.
    /// </summary>
    public class ActiveCompanyViewModel : FormViewModelBase
    {
        #region Fields

        /// <summary>
        /// The single shared instance, created by the static constructor; the private constructor
        /// keeps other code from making more.
        /// </summary>
        private static readonly ActiveCompanyViewModel _Instance;
        /// <summary>
        /// Refresh counters read through IsRefreshing and IsRefreshingSettings; they change only
        /// through Interlocked, so concurrent refreshes do not lose counts.
        /// </summary>
        private int _IsRefreshing;
        private int _IsRefreshingSettings;

        private readonly BindingListFilterConditionsViewModel<CompanyViewModel> _FilterConditions;
        /// <summary>
        /// Loaded by RefreshSettingsCore from the client settings; while false, every company
        /// switch made outside a refresh asks the user for confirmation.
        /// </summary>
        private bool DoNotShowChangeWarning = false;

        #endregion

        static ActiveCompanyViewModel()
        {
            _Instance = new ActiveCompanyViewModel();
        }

        public static ActiveCompanyViewModel Instance { get { return _Instance; } }

        #region Properties

        public BindingListFilterConditionsViewModel<CompanyViewModel> FilterConditions { get { return _FilterConditions; } }

        public IEnumerable<CompanyViewModel> AllCompanies 
        { 
            get 
            {

                return FilterConditions.AllItems;
            } 
        }

        public IEnumerable<CompanyViewModel> DisplayCompanies
        {
            get
            {

                return FilterConditions.DisplayItems;
            }
        }

        public CompanyViewModel SelectedCompany
        {
            get { return FilterConditions.SelectedItem; }
            private set { FilterConditions.SelectedItem = value; OnPropertyChanged(() => SelectedCompany); }
        }

        /// <summary>
        /// Reads 0 when nothing is selected; setting an ID selects the first company in
        /// AllCompanies with that ID, or clears the selection when none matches.
        /// </summary>
        public int SelectedCompanyID 
        {
            get 
            {
                return SelectedCompany == null ? 0 : SelectedCompany.CompanyID; 
            }

            set
            {
                SelectedCompany = AllCompanies.Where(o => o.CompanyID == value).FirstOrDefault(); 
                OnPropertyChanged(() => SelectedCompanyID); }
        }

        /// <summary>
        /// True while at least one refresh is running; for example two overlapping refreshes raise
        /// the counter to 2, and the first to finish leaves it at 1, so it still reads true.
        /// </summary>
        public bool IsRefreshing 
        { 
            get 
            { 
                return _IsRefreshing > 0; 
            }

            set 
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                
                OnPropertyChanged(() => IsRefreshing); 
            }
        }

        /// <summary>
        /// Same counting scheme as IsRefreshing, used for the settings reload in
        /// RefreshSettingsCore.
        /// </summary>
        public bool IsRefreshingSettings
        {
            get
            {
                return _IsRefreshingSettings > 0;
            }

            set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshingSettings);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshingSettings);
                }

                OnPropertyChanged(() => IsRefreshingSettings);
            }
        }

        #endregion

        #region Events

        public event EventHandler<CancelChangingEventArgs<CompanyViewModel>> SelectedCompanyChanging;
        public event EventHandler SelectedCompanyChanged;

        #endregion

        #region Constructor (singleton pattern)

        /// <summary>
        /// RefreshLock serialises company list reloads, and RefreshSettingsCore takes
        /// RefreshSettingsLock while RefreshLock is held, so code needing both must take them in
        /// that order.
        /// </summary>
        private readonly object RefreshLock = new object();
        private readonly object RefreshSettingsLock = new object();

        /// <summary>
        /// Hooks the filter list's selection events, so selection changes from the UI or from
        /// SelectedCompany pass through the confirmation and switch logic below.
        /// </summary>
        private ActiveCompanyViewModel()
        {
            _FilterConditions = new BindingListFilterConditionsViewModel<CompanyViewModel>();
            _FilterConditions.SelectedItemChanging += FilterConditions_SelectedItemChanging;
            _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
        }

        #endregion

        /// <summary>
        /// Applies a selection that got past FilterConditions_SelectedItemChanging.
        /// </summary>
        void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                // During a refresh the list is being rebuilt around the company CompanyOptions
                // already holds, so switching and saving are skipped; the finally block still
                // notifies listeners.
                if (IsRefreshing) return;
                var selectedCompanyViewModel = SelectedCompany;
                // Passes 0 when the selection was cleared.
                CompanyOptions.Instance.SwitchCompany(selectedCompanyViewModel == null ? 0 : selectedCompanyViewModel.CompanyID, true);
                try
                {
                    // Stores CompanyOptions.Instance.CompanyID as read after the switch above;
                    // failures here or in loading payment settings are swallowed, so a server
                    // error does not undo the switch already made.
                    RemoteObjects.Invoke<IAdministration>(r =>
                    {
                        r.CreateUpdateSetting(NORDABEX.UMS.Client.Utils.Enumerations.UMSSettings.Last_Accessed_Company.ToString(), CompanyOptions.Instance.CompanyID.ToString(), UMSClientSettings.GetClientMachineName(), AccessManager.UserID); // Update last accessed company...
                    });

                    SetCompanyPaymentSettings(selectedCompanyViewModel);
                }
                catch {}
            }
            finally
            {
                // Runs on every path, including the refreshing one, so views and
                // SelectedCompanyChanged subscribers always hear about the new selection.
                OnPropertyChanged(() => SelectedCompany);
                Events.RaiseEvent(this, SelectedCompanyChanged);
            }
        }

        /// <summary>
        /// Decides whether a pending selection change may go ahead; setting e.Cancel keeps the
        /// previous company selected.
        /// </summary>
        void FilterConditions_SelectedItemChanging(object sender, CancelChangingEventArgs<CompanyViewModel> e)
        {
            // Refreshes reselect the stored company without asking anyone.
            if (IsRefreshing) return;
            var temp = SelectedCompanyChanging;
            if (temp != null)
            {
                temp(this, e);
                // A subscriber that cancels ends the check before any dialog is shown.
                if (e.Cancel) return;
            }

            // Show Confirm Change Dialog...
            if (DoNotShowChangeWarning) return;

            var message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.DialogSwitchingCompanies);
            var messageBoxResult = this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            // Any answer other than Yes cancels the switch.
            e.Cancel = messageBoxResult != MessageBoxResult.Yes;
        }

        #region Methods

        public void RefreshCompanies()
        {
            RefreshCompaniesCore();
        }

        /// <summary>
        /// Rebuilds the company list and reselects the company CompanyOptions currently holds.
        /// </summary>
        private void RefreshCompaniesCore()
        {
            lock (RefreshLock)
            {
                // Raised before the list is cleared so the selection handlers ignore every change
                // the rebuild causes.
                IsRefreshing = true;
                // Read once, so the reselect below uses the company that was active when the
                // refresh started.
                var ActiveCompanyID = CompanyOptions.Instance.CompanyID;
                try
                {
                    FilterConditions.ClearItems();

                    // List all available companies...
                    IEnumerable<Company> companies;

                    // Both branches order the returned companies by CompanyName.
                    if (AccessManager.IsAdmin)
                    {
                        companies = RemoteObjects.Invoke<ICompany, IEnumerable<Company>>(r => r.ListCompaniesInfo().OrderBy(o => o.CompanyName));
                    }
                    else
                    {
                        companies = RemoteObjects.Invoke<IAdministration, IEnumerable<Company>>(r => r.ListCompaniesInfo(AccessManager.UserIDNo).OrderBy(o => o.CompanyName));
                    }

                    FilterConditions.AllItems.AddRange(companies.Select(o => new CompanyViewModel(o)));

                    // Select the active company (Stored in the application settings)...
                    var matchingCompanyViewModel = FilterConditions.AllItems.Where(o => o.CompanyID == ActiveCompanyID).FirstOrDefault();
                    // When the stored ID is missing from the new list, the selection ends up null
                    // and the payment settings load below does nothing.
                    SelectedCompanyID = ActiveCompanyID;
                    FilterConditions.SelectedItem = matchingCompanyViewModel;

                    SetCompanyPaymentSettings(matchingCompanyViewModel);


                    // Reloads the change-warning setting while RefreshLock is still held.
                    RefreshSettingsCore();
                }
                finally
                {
                    // Decremented in finally so a failed server call does not leave the counter
                    // raised, which would mute every later selection change.
                    IsRefreshing = false;
                }
            }
        }

        public void RefreshSettings()
        {
            RefreshSettingsCore();
        }

        private void RefreshSettingsCore()
        {
            lock (RefreshSettingsLock)
            {
                IsRefreshingSettings = true;
                try
                {
                    // Decides whether FilterConditions_SelectedItemChanging shows the confirmation
                    // dialog.
                    DoNotShowChangeWarning = ClientSettingsManager.Instance.GetDoNotShowCompanyChangeMessage(AccessManager.UserIDNo);
                }
                finally
                {
                    IsRefreshingSettings = false;
                }
            }
        }

        #endregion

        #region Overridden methods

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("ActiveCompany");
        }

        #endregion


        /// <summary>
        /// Loads gateways first, then relay client credentials; each step catches its own failure,
        /// so one failing does not stop the other.
        /// </summary>
        private void SetCompanyPaymentSettings(CompanyViewModel company)
        {
            SetCompanyGateways(company);
            SetCompanyRelayClientCredentials(company);          
        }

        private void SetCompanyGateways(CompanyViewModel company)
        {
            // With no company selected nothing is loaded.
            if (company == null) return;

            try
            {
                company.Gateways = WcfFactoryController.Invoke<IAdministration, ModelCollection<Gateway>>(admin => { return admin.ListCompanyGateways(FilterConditions.SelectedItem.CompanyID);});
            }
            catch (Exception ex)
            {
                // On failure the company gets an empty collection and the exception is handed to
                // Publisher instead of being thrown.
                company.Gateways = new ModelCollection<Gateway>();
                Publisher.Publish(ex);
            }
        }

        /// <summary>
        /// Same pattern as SetCompanyGateways: nothing happens for null, and a failure leaves an
        /// empty collection and a published exception.
        /// </summary>
        private void SetCompanyRelayClientCredentials(CompanyViewModel company)
        {
            if (company == null) return;

            try
            {
                company.RelayClientCredentials = WcfFactoryController.Invoke<IAdministration, ModelCollection<Shared.Models.Payments.RelayServer.RelayClientCredentials>>(admin => { return admin.ListCompanyRelayClientCredentials(AccessManager.CompanyID); });
            }
            catch (Exception ex)
            {
                company.RelayClientCredentials = new ModelCollection<Shared.Models.Payments.RelayServer.RelayClientCredentials>();
                Publisher.Publish(ex);
            }
        }

    }
}
