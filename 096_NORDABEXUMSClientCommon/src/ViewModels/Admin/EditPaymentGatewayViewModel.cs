/*
 * Backs a dialog that creates or edits a payment gateway. ActiveGateway must be set before
 * initialization; InitializeCore then loads the proxy list (for eCheck gateways only) and the
 * vendor list from the server, and resets change tracking. The vendor list is narrowed by two
 * filters that read ActiveGatewayVendor and ActiveGatewayType, so assigning a new ActiveGateway
 * re-applies them. Adding a proxy opens a child form and then refreshes in AddProxy mode, which
 * selects the newest proxy. OK validates the gateway and its three settings objects, persists the
 * gateway with CompanyAssociations, and closes on success; closing with unsaved changes asks the
 * user first.
 */
#region Namespaces

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Forms.Admin;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Form = System.Windows.Forms.Form;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
using GatewayType = NORDABEX.UMS.Shared.Models.GatewayType;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    /// The Refresh and Initialize helpers below throw unless IsRefreshing is true, and they are
    /// called only from InitializeCore and RefreshCore.
    /// </summary>
    public class EditPaymentGatewayViewModel : InitFormViewModelBase
    {
        #region Public Static Methods

        //........................................................
        // CreateDefaultGatewayModel
        //........................................................

        public static Gateway CreateDefaultGatewayModel(GatewayType gatewayType)
        {
            // A fresh model starts in test mode with the customer database enabled, and only
            // GatewayTypeID is set on its type. Vendor, proxy and settings are left for the dialog
            // to fill in.
            return new Gateway
            {
                GatewayType = new PaymentGatewayType { GatewayTypeID = (int)gatewayType },
                TestMode = true,
                UseCustomerDatabase = true
            };
        }

        #endregion // Public Static Methods

        #region Public Properties

        //........................................................
        // Proxies
        //........................................................

        public ObservableCollectionFilterConditionsViewModel<ProxyViewModel> Proxies { get { return _Proxies; } }
        /// <summary>
        /// Sorted by ProxyName. It is filled only when the active gateway is an eCheck gateway;
        /// otherwise it stays empty after a refresh.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<ProxyViewModel> _Proxies;

        //........................................................
        // GatewayVendors
        //........................................................

        public ObservableCollectionFilterConditionsViewModel<GatewayVendorViewModel> GatewayVendors { get { return _GatewayVendors; } }
        /// <summary>
        /// Holds every vendor returned by the server, sorted by VendorName, with the filters set up
        /// in the constructor limiting which ones are shown.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<GatewayVendorViewModel> _GatewayVendors;

        //........................................................
        // ActiveGateway
        //........................................................

        public GatewayViewModel ActiveGateway
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Null value are properly handled.")]
            get 
            {
                // Each read re-runs Checkgateway, so the APIAccessKeyRequired flags follow the
                // current vendor even when Vendor changes without ActiveGateway being reassigned.
                // ActiveGatewayVendor, ActiveGatewayType and both vendor filters all read through
                // this getter.
                Checkgateway();                                
                return _ActiveGateway;
            }
            set
            {
                // Reference comparison, so assigning the same instance again raises no
                // notifications and does not re-filter.
                if (_ActiveGateway == value) return;

                _ActiveGateway = value;
                OnPropertyChanged(() => ActiveGateway);
                // ActiveGatewayVendor and ActiveGatewayType are computed from ActiveGateway, so
                // bindings on them are told to re-read as well.
                OnPropertyChanged(() => ActiveGatewayVendor);
                OnPropertyChanged(() => ActiveGatewayType);
                // Both vendor filters read the active gateway at call time, so the vendor list has
                // to be filtered again whenever the gateway instance changes.
                GatewayVendors.ApplyFilter();

            }
        }
       /// <summary>
       /// Backing field read directly by Checkgateway, so that method does not recurse through the
       /// getter.
       /// </summary>
       private GatewayViewModel _ActiveGateway;




        /// <summary>
        /// Does nothing when there is no gateway or no vendor yet, which leaves the flags at
        /// whatever value they had before.
        /// </summary>
        private void Checkgateway()
        {
            if (_ActiveGateway != null && _ActiveGateway.Vendor != null)
            {
                // Only priority use require APIAccessKey   
                var selectedgateway = Enums.ToEnum<GatewayVendor>(_ActiveGateway.Vendor.VendorID);
                // VendorID is converted to the GatewayVendor enum. For example, a PriorityCommerce
                // vendor sets APIAccessKeyRequired to true on all three settings objects, and any
                // other vendor sets all three to false.
                if (selectedgateway == GatewayVendor.PriorityCommerce)
                {
                    _ActiveGateway.EditGatewaySettings.APIAccessKeyRequired = true;
                    _ActiveGateway.EditCardPresentGatewaySettings.APIAccessKeyRequired = true;
                    _ActiveGateway.EditCYLAVELGatewaySettings.APIAccessKeyRequired = true;

                }
                else
                {
                    _ActiveGateway.EditGatewaySettings.APIAccessKeyRequired = false;
                    _ActiveGateway.EditCYLAVELGatewaySettings.APIAccessKeyRequired = false;
                    _ActiveGateway.EditCardPresentGatewaySettings.APIAccessKeyRequired = false;
                }
            }
        }
        //........................................................
        // ActiveGatewayVendor
        //........................................................

        public GatewayVendor ActiveGatewayVendor
        {
            get
            {
                var activeGateway = ActiveGateway;
                // Yields None when there is no active gateway. The absolute vendor filter compares
                // each vendor's type against this value.
                return activeGateway == null ? GatewayVendor.None : activeGateway.VendorType;
            }
        }

        //........................................................
        // ActiveGatewayType
        //........................................................

        public GatewayType ActiveGatewayType
        {
            get
            {
                var activeGateway = ActiveGateway;
                // Yields None when there is no active gateway, and then the additional vendor
                // filter rejects every vendor.
                return activeGateway == null ? GatewayType.None : activeGateway.GatewayTypeEnum;
            }
        }

        //........................................................
        // LockGatewayVendor
        //........................................................

        public bool LockGatewayVendor
        {
            get { return _LockGatewayVendor; }
            set
            {
                if (_LockGatewayVendor == value) return;

                _LockGatewayVendor = value;
                // Raised only on a real change, because of the equality check above.
                OnPropertyChanged(() => LockGatewayVendor);
            }
        }
        private bool _LockGatewayVendor;

        //........................................................
        // CompanyAssociations
        //........................................................

        public NORDABEX.UMS.Shared.Models.Company[] CompanyAssociations
        {
            get { return _CompanyAssociations; }
            set
            {
                if (_CompanyAssociations == value) return;

                _CompanyAssociations = value;
                OnPropertyChanged(() => CompanyAssociations);
            }
        }
        /// <summary>
        /// Passed unchanged to PersistPaymentGateway when the gateway is saved. The setter compares
        /// array references, not contents.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.Company[] _CompanyAssociations;

        //........................................................
        // Commands
        //........................................................

        public ICommand AddProxyCommand { get { return _AddProxyCommand; } }
        /// <summary>
        /// Opens the proxy editor. It can run only while no refresh is in progress.
        /// </summary>
        private readonly DelegateCommand _AddProxyCommand;
        public ICommand OKCommand { get { return _OKCommand; } }
        /// <summary>
        /// Saves the gateway and closes the dialog. It needs an active gateway and no refresh in
        /// progress.
        /// </summary>
        private readonly DelegateCommand _OKCommand;
        public ICommand CloseCommand { get { return _CloseCommand; } }
        /// <summary>
        /// Closes without saving. Any pending changes are then handled by OnFormClosed.
        /// </summary>
        private readonly DelegateCommand _CloseCommand;

        #endregion // Public Properties

        #region Public Events
     
        //........................................................
        // RequestFocusName
        //........................................................

        public event EventHandler RequestFocusName;

        #endregion // Public Events

        #region Public Constructors
      
        //........................................................
        // EditPaymentGatewayViewModel
        //........................................................

        public EditPaymentGatewayViewModel()
        {
            // Initialize the commands.
            _AddProxyCommand = new DelegateCommand(DoAddProxyCommand, CanDoAddProxyCommand);
            // Each command pairs an action with the matching CanDo method, and each action checks
            // its CanDo method again before doing anything.
            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            // The property and field for this command are declared further down, with the command
            // methods.
            _RequestFocusNameCommand = new DelegateCommand(DoRequestFocusNameCommand, CanDoRequestFocusNameCommand);

            // Initialize fields.
            _Proxies = new ObservableCollectionFilterConditionsViewModel<ProxyViewModel>();
            // The sort is given by property name as a string, so it must stay in step with the
            // ProxyViewModel property name.
            _Proxies.AllItemsView.SortDescriptions.Add(new SortDescription("ProxyName", ListSortDirection.Ascending));

            _GatewayVendors = new ObservableCollectionFilterConditionsViewModel<GatewayVendorViewModel>();
            _GatewayVendors.AllItemsView.SortDescriptions.Add(new SortDescription("VendorName", ListSortDirection.Ascending));
            // AdditionalFilter keeps vendors that support the active gateway type.
            _GatewayVendors.AdditionalFilter = GatewayVendors_AdditionalFilter;
            // AbsoluteFilter keeps vendors whose VendorType equals the active vendor.
            _GatewayVendors.AbsoluteFilter = GatewayVendors_AbsoluteFilter;
        }

        #endregion // Public Constructors

        #region Private Methods

        //........................................................
        // GatewayVendors_AbsoluteFilter
        //........................................................

        private bool GatewayVendors_AbsoluteFilter(object item)
        {
            var gatewayVendorViewModel = item as GatewayVendorViewModel;
            // Items that are not GatewayVendorViewModel instances are always rejected.
            if (gatewayVendorViewModel == null) return false;
            // With no active gateway, the comparison is against GatewayVendor.None, so only
            // vendors of that type pass.
            return gatewayVendorViewModel.VendorType == ActiveGatewayVendor;
        }

        //........................................................
        // GatewayVendors_AdditionalFilter
        //........................................................

        private bool GatewayVendors_AdditionalFilter(object item)
        {
            var gatewayVendorViewModel = item as GatewayVendorViewModel;
            if (gatewayVendorViewModel == null) return false;

            // For example, a CreditCard gateway keeps vendors with IsCreditCardGateway set and an
            // ECheck gateway keeps those with IseCheckGateway set. A None or any other type keeps
            // no vendor.
            switch (ActiveGatewayType)
            {
                case GatewayType.CreditCard:
                    return gatewayVendorViewModel.IsCreditCardGateway;
                case GatewayType.ECheck:
                    return gatewayVendorViewModel.IseCheckGateway;
                default:
                    return false;
            }
        }

        //........................................................
        // InitializeCore
        //........................................................

        /// <exception cref="InvalidOperationException">No active gateway provided.</exception>
        protected override void InitializeCore(object state)
        {
            // The base class runs first, before this override reads ActiveGateway.
            base.InitializeCore(state);

            // Get and check the gateway view model.
            var gatewayViewModel = ActiveGateway;
            // The caller has to assign ActiveGateway before the dialog is initialized; the check
            // below enforces this.
            if (gatewayViewModel == null)
                throw new InvalidOperationException("No active gateway provided.");

            // Refresh
            RefreshProxies(gatewayViewModel, RefreshMode.None);
            // The vendor refresh assigns gatewayViewModel.Vendor from the freshly loaded list,
            // just as the proxy refresh assigns Proxy.
            RefreshVendors(gatewayViewModel);
            // Runs last so that the ResetHasChanges calls inside it clear any changes the two
            // refreshes made by assigning Vendor and Proxy.
            InitializeGatewaySettings(gatewayViewModel);
        }

        //........................................................
        // InitializeGatewaySettings
        //........................................................

        private void InitializeGatewaySettings(GatewayViewModel gatewayViewModel)
        {
            // Check the arguments.
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");
            // Like the other refresh helpers, this must run inside a refresh and needs a gateway.
            if (gatewayViewModel == null)
                throw new ArgumentNullException("gatewayViewModel");

            // Initialize the view model.
            using (gatewayViewModel.DeferUpdate())
            using (gatewayViewModel.EditGatewaySettings.DeferUpdate())
            using (gatewayViewModel.EditCardPresentGatewaySettings.DeferUpdate())
            {
                // If it's a new gateway
                if (gatewayViewModel.IsNew)
                {
                    // Make sure all passwords are locked/changed
                    gatewayViewModel.EditGatewaySettings.IsPasswordLocked = true;
                    // For a new gateway, all three settings objects start with their password
                    // locked and already marked as changed.
                    gatewayViewModel.EditCardPresentGatewaySettings.IsPasswordLocked = true;
                    gatewayViewModel.EditCYLAVELGatewaySettings.IsPasswordLocked = true;
                    gatewayViewModel.EditGatewaySettings.IsPasswordChanged = true;
                    gatewayViewModel.EditCardPresentGatewaySettings.IsPasswordChanged = true;
                    gatewayViewModel.EditCYLAVELGatewaySettings.IsPasswordChanged = true;
                }
            }

            // Initialize state
            gatewayViewModel.ResetHasChanges();
            // Clears change tracking on the gateway and all three settings objects. OnFormClosed
            // checks these same four flags.
            gatewayViewModel.EditGatewaySettings.ResetHasChanges();
            gatewayViewModel.EditCardPresentGatewaySettings.ResetHasChanges();
            gatewayViewModel.EditCYLAVELGatewaySettings.ResetHasChanges();
        }

        //........................................................
        // RefreshVendors
        //........................................................

        private void RefreshVendors(GatewayViewModel gatewayViewModel)
        {
            // Check the arguments.
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");
            // Must run inside a refresh and needs a gateway; the vendor list is cleared before the
            // server is queried.
            if (gatewayViewModel == null)
                throw new ArgumentNullException("gatewayViewModel");

            // Clear the items.
            GatewayVendors.ClearItems();

            // Initialize the view model.
            using (gatewayViewModel.DeferUpdate())
            using (gatewayViewModel.EditGatewaySettings.DeferUpdate())
            using (gatewayViewModel.EditCardPresentGatewaySettings.DeferUpdate())
            using (gatewayViewModel.EditCYLAVELGatewaySettings.DeferUpdate())
            {
                // Get and process the data.
                var gatewayVendors = WcfFactoryController.Invoke<IAdministration, ModelCollection<NORDABEX.UMS.Shared.Models.GatewayVendor>>(AdminObject => AdminObject.ListGatewayVendors());
                // Additions are batched inside DeferUpdate.
                using (GatewayVendors.DeferUpdate())
                {
                    foreach (var gatewayVendor in gatewayVendors)
                    {
                        // Process the data.
                        var gatewayVendorViewModel = new GatewayVendorViewModel(gatewayVendor);
                        // Matching on VendorID makes the gateway's Vendor the same instance that
                        // sits in the list. A gateway whose VendorID matches no vendor keeps its
                        // previous Vendor value.
                        if (gatewayViewModel.VendorID == gatewayVendorViewModel.VendorID)
                            gatewayViewModel.Vendor = gatewayVendorViewModel;

                        // Insert sorted
                        GatewayVendors.AllItems.Add(gatewayVendorViewModel);
                    }
                }

                // Apply the filter.
                GatewayVendors.ApplyFilter();

                // Initialize the current item for a new gateway
                if (gatewayViewModel.IsNew && gatewayViewModel.VendorID == 0 && !GatewayVendors.AllItemsView.IsEmpty)
                    GatewayVendors.AllItemsView.MoveCurrentToFirst();
            }
        }

        //........................................................
        // RefreshProxies
        //........................................................

        private void RefreshProxies(GatewayViewModel gatewayViewModel, RefreshMode refreshMode)
        {
            // Check the arguments.
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");
            // Must run inside a refresh and needs a gateway. The proxy list is cleared even when
            // the gateway is not eCheck, so non-eCheck gateways end up with no proxies.
            if (gatewayViewModel == null)
                throw new ArgumentNullException("gatewayViewModel");

            // Clear the items.
            Proxies.ClearItems();

            // Initialize the view model.
            using (gatewayViewModel.DeferUpdate())
            {
                // Nothing to do if the gateway type is not eCheck
                if (gatewayViewModel.GatewayTypeEnum != GatewayType.ECheck)
                    return;

                // Get the data.
                var proxies = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Proxy>>(CommonUtilsObject => CommonUtilsObject.ListProxyModels());

                // Process new items
                using (Proxies.DeferUpdate())
                {
                    // Create the None proxy
                    var noneProxy = new Proxy { ProxyID = 0, ProxyName = string.Empty };

                    // Process the data.
                    Proxies.AllItems.Add(new ProxyViewModel(noneProxy));
                    // A blank entry with ProxyID 0 is always added first as the no-proxy choice.
                    // This loop never assigns that entry to gatewayViewModel.Proxy, because the
                    // loop compares only against server proxies.
                    foreach (var proxy in proxies)
                    {
                        // Process the data.
                        var proxyViewModel = new ProxyViewModel(proxy);
                        // Matching on ProxyID makes the gateway's Proxy the same instance that
                        // sits in the list.
                        if (gatewayViewModel.ProxyID == proxyViewModel.ProxyID)
                            gatewayViewModel.Proxy = proxyViewModel;

                        // Insert sorted
                        Proxies.AllItems.Add(proxyViewModel);
                    }
                }

                // Apply the filter.
                Proxies.ApplyFilter();

                // Handle the refresh mode.
                if (refreshMode == RefreshMode.AddProxy)
                {
                    // The entry with the largest ProxyID is taken to be the newly added proxy. For
                    // example, with IDs 0, 4 and 9 the selection moves to 9.
                    var newProxy = Proxies.AllItems.OrderByDescending(o => o.ProxyID).FirstOrDefault();
                    if (newProxy != null)
                        Proxies.AllItemsView.MoveCurrentTo(newProxy);
                }
            }
        }

        //........................................................
        // RefreshCore
        //........................................................

        /// <exception cref="InvalidOperationException">No active gateway provided.</exception>
        protected override void RefreshCore(object[] state)
        {
            // The base class runs first, before this override reads ActiveGateway or the refresh
            // mode.
            base.RefreshCore(state);

            // Get and check the gateway view model.
            var gatewayViewModel = ActiveGateway;
            // Requires ActiveGateway, just as InitializeCore does. The first element of state is
            // then cast to RefreshMode, so callers must pass one.
            if (gatewayViewModel == null)
                throw new InvalidOperationException("No active gateway provided.");

            // Cast the refresh modee.
            var refreshMode = (RefreshMode) state.First();

            // Refresh.
            RefreshProxies(gatewayViewModel, refreshMode);
        }

        //........................................................
        // OnIsRefreshingChanged
        //........................................................

        protected override void OnIsRefreshingChanged()
        {
            // Only forwards to the base class.
            base.OnIsRefreshingChanged();
        }

        #region Command Methods

        //........................................................
        // DoAddProxyCommand
        //........................................................

        private void DoAddProxyCommand()
        {
            // The guard repeats the CanExecute test in case the method is invoked without it.
            if (!CanDoAddProxyCommand()) return;

            try
            {
                using (var form = new EditProxy())
                {
                    // The editor opens in New mode, modally against the dialog's owner handle.
                    form.FormMode = (int)FormMode.New;
                    // Proxies are reloaded only when the editor returns OK. AddProxy mode makes
                    // RefreshProxies select the highest-ID proxy afterwards.
                    if (form.ShowDialog(OwnerHandle) == DialogResult.OK)
                        RefreshAsync(RefreshMode.AddProxy);
                }
            }
            catch (FacadeException exception)
            {
                // FacadeException is shown as an ordinary message. Any other exception is shown as
                // a fatal error, and in both cases the dialog stays open.
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception, ErrorType.FatalError);
            }
        }

        //........................................................
        // CanDoAddProxyCommand
        //........................................................

        private bool CanDoAddProxyCommand()
        {
            // Disabled during a refresh so the proxy list is not rebuilt while a reload of it is
            // under way.
            return !IsRefreshing;
        }

        //........................................................
        // DoOKCommand
        //........................................................

        private void DoOKCommand()
        {
            // The guard repeats the CanExecute test.
            if (!CanDoOKCommand()) return;

            var gatewayViewModel = ActiveGateway;
            if (gatewayViewModel == null) return;

            // The dialog closes with a true result only when SaveGateway succeeds. A validation
            // failure or a server error leaves the dialog open.
            if (SaveGateway(gatewayViewModel)) RaiseRequestClose(true);
        }

        //........................................................
        // CanDoOKCommand
        //........................................................

        private bool CanDoOKCommand()
        {
            // Both conditions are read live, so the command follows refresh state and gateway
            // assignment.
            return !IsRefreshing && ActiveGateway != null;
        }

        //........................................................
        // SaveGateway
        //........................................................

        private bool SaveGateway(GatewayViewModel gatewayViewModel)
        {
            // Check the arguments.
            if (gatewayViewModel == null)
                throw new ArgumentNullException("gatewayViewModel");

            // Enable all the data annotation valildators.
            if (!gatewayViewModel.IsDataAnnotationValidationEnabled)
            {
                // Validation stays off until the first save attempt. Turning it on and raising
                // change notification for every property makes existing errors show at once.
                gatewayViewModel.IsDataAnnotationValidationEnabled = true;
                gatewayViewModel.NotifyAllPropertiesChanged();
            }
            if (!gatewayViewModel.EditGatewaySettings.IsDataAnnotationValidationEnabled)
            {
                gatewayViewModel.EditGatewaySettings.IsDataAnnotationValidationEnabled = true;
                // The same step is applied to the general gateway settings, which are always
                // validated.
                gatewayViewModel.EditGatewaySettings.NotifyAllPropertiesChanged();
            }
            // The card-present and CYLAVEL settings are validated only for credit card gateways, and
            // only when they have been edited. Otherwise they stay without annotation checks, and
            // their IsValid check below runs with whatever validation they already had.
            if (gatewayViewModel.GatewayTypeEnum == GatewayType.CreditCard)
            {
                if (gatewayViewModel.EditCardPresentGatewaySettings.IsEdited && !gatewayViewModel.EditCardPresentGatewaySettings.IsDataAnnotationValidationEnabled)
                {
                    gatewayViewModel.EditCardPresentGatewaySettings.IsDataAnnotationValidationEnabled = true;
                    gatewayViewModel.EditCardPresentGatewaySettings.NotifyAllPropertiesChanged();
                }
                if (gatewayViewModel.EditCYLAVELGatewaySettings.IsEdited && !gatewayViewModel.EditCYLAVELGatewaySettings.IsDataAnnotationValidationEnabled)
                {
                    gatewayViewModel.EditCYLAVELGatewaySettings.IsDataAnnotationValidationEnabled = true;
                    gatewayViewModel.EditCYLAVELGatewaySettings.NotifyAllPropertiesChanged();
                }
            }

            // Check if there are validation errors.
            if (!gatewayViewModel.IsValid || !gatewayViewModel.EditGatewaySettings.IsValid || !gatewayViewModel.EditCardPresentGatewaySettings.IsValid || !gatewayViewModel.EditCYLAVELGatewaySettings.IsValid)
                return false;

            // Process the data.
            try
            {
                // Save the gateway on the server.
                var gateway = WcfFactoryController.Invoke<IAdministration, Gateway>(AdminObject => AdminObject.PersistPaymentGateway(gatewayViewModel.Model, CompanyAssociations));
                
                // Update the model
                gatewayViewModel.Model.GatewayID = gateway.GatewayID;
                // The server's GatewayID and RowVersion are written back into the model, so the
                // model matches the stored row for any later save.
                gatewayViewModel.Model.RowVersion = gateway.RowVersion.CopyBytes();

                // Initialize state
                gatewayViewModel.ResetHasChanges();
                // Change tracking is cleared on all four objects after a successful save, so
                // closing afterwards does not prompt.
                gatewayViewModel.EditGatewaySettings.ResetHasChanges();
                gatewayViewModel.EditCardPresentGatewaySettings.ResetHasChanges();
                gatewayViewModel.EditCYLAVELGatewaySettings.ResetHasChanges();

                // Return success.
                return true;
            }
            // Handle the exceptions.
            catch (FacadeException exception)
            {
                // Errors are reported here and the method returns false, so DoOKCommand leaves the
                // dialog open.
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception, ErrorType.FatalError);
            }

            // Return failure.
            return false;
        }

        //........................................................
        // DoCloseCommand
        //........................................................

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) return;
            // A false result marks the close as cancelled rather than saved.
            RaiseRequestClose(false);
        }

        //........................................................
        // CanDoCloseCommand
        //........................................................

        private bool CanDoCloseCommand()
        {
            // Close is always allowed; unsaved changes are handled when the form closes.
            return true;
        }

        //........................................................
        // RequestFocusNameCommand
        //........................................................

        public ICommand RequestFocusNameCommand { get { return _RequestFocusNameCommand; } }
        /// <summary>
        /// Lets the view ask, through a command, for the name field to be focused.
        /// </summary>
        private readonly DelegateCommand _RequestFocusNameCommand;

        //........................................................
        // DoRequestFocusNameCommand
        //........................................................

        private void DoRequestFocusNameCommand()
        {
            if (!CanDoRequestFocusNameCommand()) return;
            // Only raises the RequestFocusName event; moving focus is left to whatever subscribes
            // to it.
            this.RaiseEvent(RequestFocusName);
        }

        //........................................................
        // CanDoRequestFocusNameCommand
        //........................................................

        private bool CanDoRequestFocusNameCommand()
        {
            // Always executable.
            return true;
        }

        #endregion // Command Methods

        #region Event Handlers

        //........................................................
        // OnFormClosed
        //........................................................

        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Allow the form to close if the window close is already cancelled.
            if (e.Cancel) return;

            // Allow the form to close if there are no pending changes.
            var gateway = ActiveGateway;
            // The form closes with no prompt when none of the four objects has changes.
            if (!gateway.HasChanges && !gateway.EditGatewaySettings.HasChanges && !gateway.EditCardPresentGatewaySettings.HasChanges && !gateway.EditCYLAVELGatewaySettings.HasChanges)
                return;

            // Allow cancelling the close if the user says so.
            if (this.ShowFormClosingMessageBox() != MessageBoxResult.No) return;

            // Cancel the event.
            e.Cancel = true;

            // Notify the base class
            base.OnFormClosed(sender, e);
        }

        #endregion // Event Handlers

        #region Private Methods

        //........................................................
        // GetFormText
        //........................................................

        protected override string GetFormText()
        {
            // Edit mode applies only to an existing gateway. A null or new gateway gives the
            // New-mode title.
            var formMode = ActiveGateway != null && !ActiveGateway.IsNew ? FormMode.Edit : FormMode.New;
            // The title text is looked up by the "PaymentGateway" key together with the mode.
            return AccessManager.GetFormText("PaymentGateway", formMode);
        }




        #endregion // Private Methods

        #endregion // Private Methods

        #region NestedType: RefreshMode

        /// <summary>
        /// Passed to RefreshCore as the first state element to choose what happens after the
        /// proxies are reloaded.
        /// </summary>
        private enum RefreshMode
        {
            /// <summary>
            /// Reloads the proxies and leaves the current selection handling to the list.
            /// </summary>
            None,
            /// <summary>
            /// Reloads the proxies and then moves the selection to the proxy with the highest
            /// ProxyID.
            /// </summary>
            AddProxy
        }

        #endregion
    }
}
