/*
 * Drives the admin window that lists payment gateway types and the gateways registered on the
 * server, and opens modal dialogs to add, edit, delete, test, inspect associations and set up the
 * relay server. Both lists are filled from IAdministration remote calls; the gateway list is
 * filtered so only gateways of the selected type are shown, and a change of type selection
 * refilters it. Initialization loads both lists, while a refresh reloads only the gateways. Each
 * command handler re-checks its CanDo method, runs its remote call or dialog inside a try, shows
 * any exception in a message box, and calls RefreshAsync after a successful save or delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;



using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    /// Setup Payment Gateway view model - the view model used by the Setup Payment Gateway window.
    /// </summary>
    public class SetupPaymentGatewayViewModel : InitFormViewModelBase
    {
        #region [Member Fields]

        /// <summary>
        /// Command objects are built once in the constructor, each pairing an execute handler with
        /// its CanDo predicate; the public ICommand properties only expose them.
        /// </summary>
        private readonly DelegateCommand _AddGatewayCommand;
        private readonly DelegateCommand _EditGatewayCommand;
        private readonly DelegateCommand _DeleteGatewayCommand;
        private readonly DelegateCommand _ViewAssociationsCommand;
        private readonly DelegateCommand _ConfigureRelayServerCommand;
        private readonly DelegateCommand _TestGatewayCommand;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _CloseCommand;
        /// <summary>
        /// Gateway types offered for selection; the selected entry drives both the gateway filter
        /// and what the Add command creates.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<PaymentGatewayTypeViewModel> _GatewayTypes;
        /// <summary>
        /// All gateways loaded from the server; AdditionalFilter narrows what is shown to the
        /// selected type.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<GatewayViewModel> _Gateways;


        #endregion //[Member Fields]


        #region [Presentation Properties]

        /// <summary>
        /// Gets the list of gateway types.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<PaymentGatewayTypeViewModel> GatewayTypes
        {
            get { return _GatewayTypes; }
        }

        /// <summary>
        /// Gets or sets the selected gateway type.
        /// </summary>
        public GatewayType SelectedGatewayType
        {
            // With nothing selected this yields GatewayType.None, which disables Add and makes the
            // gateway filter reject every row.
            get
            {
                PaymentGatewayTypeViewModel item = GatewayTypes.SelectedItem;

                return (item != null ? item.GatewayType : GatewayType.None);
            }
            // A value with no matching type in AllItems is ignored, so the selection stays as it
            // was and the getter can then return a different type than the one just set.
            set
            {
                var item = GatewayTypes.AllItems.Where(o => o.GatewayType == value).FirstOrDefault();

                if (item != null)
                    GatewayTypes.SelectedItem = item;
            }
        }

        /// <summary>
        /// Gets the list of gateways.
        /// </summary>
        public BindingListFilterConditionsViewModel<GatewayViewModel> Gateways
        {
            get { return _Gateways; }
        }


        /// <summary>
        /// Gets the AddGateway command.
        /// </summary>
        public ICommand AddGatewayCommand
        {
            get { return _AddGatewayCommand; }
        }

        /// <summary>
        /// Gets the EditGateway command.
        /// </summary>
        public ICommand EditGatewayCommand
        {
            get { return _EditGatewayCommand; }
        }

        /// <summary>
        /// Gets the DeleteGateway command.
        /// </summary>
        public ICommand DeleteGatewayCommand
        {
            get { return _DeleteGatewayCommand; }
        }

        /// <summary>
        /// Gets the ViewAssociations command.
        /// </summary>
        public ICommand ViewAssociationsCommand
        {
            get { return _ViewAssociationsCommand; }
        }

        /// <summary>
        /// Gets the ConfigureRelayServer command.
        /// </summary>
        public ICommand ConfigureRelayServerCommand
        {
            get { return _ConfigureRelayServerCommand; }
        }

        /// <summary>
        /// Gets the TestGateway command.
        /// </summary>
        public ICommand TestGatewayCommand
        {
            get { return _TestGatewayCommand; }
        }

        /// <summary>
        /// Gets the Refresh command.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }

        /// <summary>
        /// Gets the Close command.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        /// <summary>
        /// Gets whether the current user is an admin.
        /// </summary>
        public bool IsAdmin
        {
            // Read on each access from AccessManager; the Add, Edit, Delete, ViewAssociations and
            // Test predicates all depend on it.
            get { return AccessManager.IsAdmin; }
        }

        /// <summary>
        /// Reloads both lists on initialization, even when the constructor has already filled them.
        /// </summary>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            LoadGatewayTypes();
            LoadGateways();
        }

        /// <summary>
        /// Only the gateways are reloaded on refresh; the type list and its selection are kept, so
        /// the current filter still applies to the new rows.
        /// </summary>
        protected override void RefreshCore(object[] state)
        {
            base.RefreshCore(state);
            LoadGateways();
        }
        #endregion //[Presentation Properties]


        #region [Construction]

        /// <summary>
        /// Each command is wired to its handler pair before the collections exist, and the
        /// collection event and filter are hooked before the first load, so the initial ApplyFilter
        /// already uses the type filter.
        /// </summary>
        public SetupPaymentGatewayViewModel()
        {
            _AddGatewayCommand = new DelegateCommand(DoAddGatewayCommand, CanDoAddGatewayCommand);
            _EditGatewayCommand = new DelegateCommand(DoEditGatewayCommand, CanDoEditGatewayCommand);
            _DeleteGatewayCommand = new DelegateCommand(DoDeleteGatewayCommand, CanDoDeleteGatewayCommand);
            _ViewAssociationsCommand = new DelegateCommand(DoViewAssociationsCommand, CanDoViewAssociationsCommand);
            _ConfigureRelayServerCommand = new DelegateCommand(DoConfigureRelayServerCommand, CanDoConfigureRelayServerCommand);
            _TestGatewayCommand = new DelegateCommand(DoTestGatewayCommand, CanDoTestGatewayCommand);
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            _GatewayTypes = new ObservableCollectionFilterConditionsViewModel<PaymentGatewayTypeViewModel>();
            _Gateways = new BindingListFilterConditionsViewModel<GatewayViewModel>();

            // Needed because the gateway filter reads SelectedGatewayType; without this handler
            // the gateway list would keep showing the previous type's rows.
            _GatewayTypes.SelectedItemChanged += GatewayTypes_SelectedItemChanged;
            _Gateways.AdditionalFilter = Gateways_AdditionalFilter;

            // The collections are freshly created just above, so these counts are zero here and
            // both lists are loaded during construction.
            if (_GatewayTypes.AllItems.Count == 0)
            {
                LoadGatewayTypes();
            }

            if (_Gateways.AllItems.Count == 0)
            {
                LoadGateways();
            }
        }

        #endregion //[Construction]


        #region [Event Handlers]
        /// <summary>
        /// Tells bindings SelectedGatewayType changed, since it is computed from the type
        /// collection and raises no notification of its own.
        /// </summary>
        private void GatewayTypes_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedGatewayType);
            // Re-runs Gateways_AdditionalFilter over every gateway against the newly selected
            // type.
            Gateways.ApplyFilter();
        }

        /// <summary>
        /// Filters the gateways by the selected gateway type.
        /// </summary>
        private bool Gateways_AdditionalFilter(object item)
        {
            // Items that are not GatewayViewModel are hidden rather than causing an error.
            var gateway = item as GatewayViewModel;

            if (gateway == null)
            {
                return false;
            }

            GatewayType gatewayType = SelectedGatewayType;

            // No type selected hides all gateways. Example: with PaymentGateway selected, a row
            // whose GatewayTypeEnum is PaymentGateway passes and any other type is hidden.
            if (gatewayType == GatewayType.None)
            {
                return false;
            }

            return gateway.GatewayTypeEnum == gatewayType;
        }

        #endregion //[Event Handlers]


        #region [Core Methods]

        /// <summary>
        /// Loads the gateway types.
        /// </summary>
        private void LoadGatewayTypes()
        {
            // The list is cleared before the remote call, so if the call throws the list stays
            // empty and the exception reaches the caller, as nothing is caught here.
            GatewayTypes.ClearItems();

            // Synchronous server call returning every payment gateway type.
            var registered = RemoteObjects.Invoke<IAdministration, ModelCollection<PaymentGatewayType>>(r => r.ListPaymentGatewayTypes());

            // The additions are made inside the DeferUpdate scope, which is disposed before
            // ApplyFilter runs.
            using (GatewayTypes.DeferUpdate())
            {
                GatewayTypes.AllItems.AddRange(registered.Select(o => new PaymentGatewayTypeViewModel(o)));
            }

            GatewayTypes.ApplyFilter();


            // Puts the view's current position on the first type when the list has any entries; an
            // empty list is left with no current item.
            if (!GatewayTypes.AllItemsView.IsEmpty)
            {
                GatewayTypes.AllItemsView.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Loads the gateways.
        /// </summary>
        private void LoadGateways()
        {
            // As with the type list, clearing comes first and a failing remote call is not caught,
            // leaving the list empty.
            Gateways.ClearItems();

            var registered = RemoteObjects.Invoke<IAdministration, ModelCollection<Gateway>>(r => r.ListAllPaymentGateways());

            using (Gateways.DeferUpdate())
            {
                Gateways.AllItems.AddRange(registered.Select(o => new GatewayViewModel(o)));
            }

            // Applies the type filter to the reloaded rows, so only gateways of the selected type
            // become visible.
            Gateways.ApplyFilter();
        }

        /// <summary>
        /// Occurs when the IsRefreshing property has changed.
        /// </summary>
        protected override void OnIsRefreshingChanged()
        {
            // Adds nothing to the base behaviour.
            base.OnIsRefreshingChanged();
        }

        /// <summary>
        /// Returns the text to be displayed by the form.
        /// </summary>
        protected override string GetFormText()
        {
            // The window title comes from the resource key SetupPaymentGateway.
            return ResourceHolder.GetString("SetupPaymentGateway");
        }

        #endregion //[Core Methods]


        #region [Command Handlers]

        /// <summary>
        /// Handles the DoAddGateway command.
        /// </summary>
        private void DoAddGatewayCommand()
        {
            // Handlers repeat their CanDo check so that a direct Execute call cannot bypass the
            // admin, refresh or selection rules.
            if (!CanDoAddGatewayCommand())
            {
                return;
            }

            // Read again after the check, and a None type returns without opening any dialog.
            GatewayType gatewayType = SelectedGatewayType;

            if (gatewayType == GatewayType.None)
            {
                return;
            }

            // Builds a new gateway model with defaults for the selected type and sends it through
            // the same dialog path as editing.
            var vm = new GatewayViewModel(EditPaymentGatewayViewModel.CreateDefaultGatewayModel(gatewayType));

            EditGateway(vm);
        }

        /// <summary>
        /// Indicates whether the DoAddGateway command can be executed.
        /// </summary>
        private bool CanDoAddGatewayCommand()
        {
            // Add needs an admin, no refresh in progress and a selected gateway type.
            return IsAdmin && !IsRefreshing && SelectedGatewayType != GatewayType.None;
        }

        /// <summary>
        /// Handles the DoEditGateway command.
        /// </summary>
        private void DoEditGatewayCommand()
        {
            if (!CanDoEditGatewayCommand())
            {
                return;
            }

            // A row that is missing or has type None returns quietly, as EditGateway would throw
            // for type None.
            GatewayViewModel source = Gateways.SelectedItem;

            if (source == null || source.GatewayTypeEnum == GatewayType.None)
            {
                return;
            }

            Gateway model = null;

            try
            {
                // The gateway is fetched from the server by GatewayID instead of editing the list
                // row, so the dialog works on a separate object and the list changes only through
                // the refresh after a save.
                model = RemoteObjects.Invoke<IAdministration, Gateway>(r => r.FetchPaymentGateway(source.GatewayID));
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }

            // Reached with null when the fetch failed and its message box has already been shown.
            if (model == null)
            {
                return;
            }

            var gatewayViewModel = new GatewayViewModel(model);

            EditGateway(gatewayViewModel);
        }

        /// <summary>
        /// Indicates whether the DoEditGateway command can be executed.
        /// </summary>
        private bool CanDoEditGatewayCommand()
        {
            // Edit, Delete and ViewAssociations share this rule: admin, not refreshing, and a
            // gateway selected.
            return IsAdmin && !IsRefreshing && Gateways.SelectedItem != null;
        }

        /// <summary>
        /// Edits the gateway.
        /// </summary>
        private void EditGateway(GatewayViewModel gatewayViewModel)
        {
            // These argument checks run before the try, so their exceptions are not turned into
            // message boxes and go to the caller.
            if (gatewayViewModel == null)
            {
                throw new ArgumentNullException("gatewayViewModel");
            }

            if (gatewayViewModel.GatewayTypeEnum == GatewayType.None)
            {
                throw new ArgumentException("No gateway type provided.", "gatewayViewModel");
            }

            // Data annotation validation is switched off on the gateway and all three settings
            // objects before the edit dialog gets them.
            gatewayViewModel.IsDataAnnotationValidationEnabled = false;
            gatewayViewModel.EditGatewaySettings.IsDataAnnotationValidationEnabled = false;
            gatewayViewModel.EditCardPresentGatewaySettings.IsDataAnnotationValidationEnabled = false;
            gatewayViewModel.EditCYLAVELGatewaySettings.IsDataAnnotationValidationEnabled = false;

            try
            {
                using (var viewModel = new EditPaymentGatewayViewModel())
                {
                    viewModel.ActiveGateway = gatewayViewModel;

                    // Called without awaiting or checking a result, so the code that follows runs
                    // straight after the call returns.
                    viewModel.InitializeAsync();

                    // Only PaymentGateway type gateways show the StoreFormID field, set on all
                    // three settings objects so it applies whichever one the dialog uses.
                    if (viewModel.ActiveGateway.GatewayType.GatewayType == GatewayType.PaymentGateway)
                    {
                        viewModel.ActiveGateway.EditGatewaySettings.ShowStoreFormID = true;
                        viewModel.ActiveGateway.EditCardPresentGatewaySettings.ShowStoreFormID = true;
                        viewModel.ActiveGateway.EditCYLAVELGatewaySettings.ShowStoreFormID = true;
                    }

                    using (var window = new Windows.Admin.EditPaymentGatewayWindow())
                    {
                        window.ViewModel = viewModel;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                        // The owner is set before ShowDialog and cleared in finally, so it is
                        // released even when the dialog throws.
                        SetWindowOwner(window);

                        try
                        {
                            var result = window.ShowDialog();

                            // ShowDialog returns a nullable bool; only an explicit true reloads
                            // the list, while false or null leaves it unchanged.
                            if (result.HasValue && result.Value)
                            {
                                RefreshAsync();
                            }
                        }
                        finally
                        {
                            // Any exception from the dialog, including one from RefreshAsync, is
                            // still caught below and shown after this cleanup.
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }
        }

        /// <summary>
        /// Handles the DoDeleteGateway command.
        /// </summary>
        private void DoDeleteGatewayCommand()
        {
            if (!CanDoDeleteGatewayCommand())
            {
                return;
            }

            GatewayViewModel source = Gateways.SelectedItem;

            if (source == null || source.GatewayTypeEnum == GatewayType.None)
            {
                return;
            }

            try
            {
                // The association list only chooses the confirmation wording: with at least one
                // association the CONF_DELETE_PAYMENT_GATEWAY message is used, with none the
                // _0ASSOC message, each formatted with the gateway name.
                var associations2 = RemoteObjects.Invoke<IAdministration, ModelCollection<GatewayAssociation>>(r => r.ListPaymentGatewayAssociations(source.GatewayID));

                string message;

                if (associations2.Any())
                {
                    message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.CONF_DELETE_PAYMENT_GATEWAY), source.Name);
                }
                else
                {
                    message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.CONF_DELETE_PAYMENT_GATEWAY_0ASSOC),source.Name);
                }

                // Any answer other than Yes leaves the gateway in place and the list unrefreshed.
                if (this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
                {
                    return;
                }

                // Deletes using the model held by the list row, then reloads the list so the
                // removed row disappears.
                RemoteObjects.Invoke<IAdministration>(r => r.DeletePaymentGateway(source.Model));
                RefreshAsync();
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }
        }

        /// <summary>
        /// Indicates whether the DoDeleteGateway command can be executed.
        /// </summary>
        private bool CanDoDeleteGatewayCommand()
        {
            // A failure in the association lookup or the delete is shown by the catches below and
            // skips the refresh.
            return IsAdmin && !IsRefreshing && Gateways.SelectedItem != null;
        }

        /// <summary>
        /// Handles the DoTestGateway command.
        /// </summary>
        private void DoTestGatewayCommand()
        {
            if (!CanDoTestGatewayCommand())
            {
                return;
            }

            GatewayViewModel source = Gateways.SelectedItem;

            // Only PaymentGateway type gateways can be tested; the same rule is in
            // CanDoTestGatewayCommand.
            if (source == null || source.GatewayTypeEnum != GatewayType.PaymentGateway)
            {
                return;
            }

            // We use a clone to ensure that unsaved changes (if any) are not committed.
            var vm = new GatewayViewModel(source.Model.CloneEx());

            try
            {
                // The test dialog receives the cloned view model, so nothing it changes reaches
                // the list row.
                using (var viewModel = new TestGatewayViewModel())
                {
                    viewModel.ActiveGateway = vm;

                    viewModel.InitializeAsync();

                    using (var window = new Windows.Admin.TestGatewayWindow())
                    {
                        // Unlike the other dialogs, the owner is set before the view model and
                        // start location, but still cleared in finally.
                        SetWindowOwner(window);

                        try
                        {
                            window.ViewModel = viewModel;
                            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            window.ShowDialog();
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }
        }

        /// <summary>
        /// Indicates whether the DoTestGateway command can be executed.
        /// </summary>
        private bool CanDoTestGatewayCommand()
        {
            // Returns false without looking at the selection when the user is not an admin or a
            // refresh is running.
            if (!IsAdmin || IsRefreshing)
            {
                return false;
            }

            GatewayViewModel source = Gateways.SelectedItem;

            // Example: a selected row whose GatewayTypeEnum is anything other than PaymentGateway,
            // or no selected row, disables the command.
            return (source != null && source.GatewayTypeEnum == GatewayType.PaymentGateway);
        }

        /// <summary>
        /// Handles the DoViewAssociations command.
        /// </summary>
        private void DoViewAssociationsCommand()
        {
            if (!CanDoViewAssociationsCommand())
            {
                return;
            }

            GatewayViewModel source = Gateways.SelectedItem;

            if (source == null || source.GatewayTypeEnum == GatewayType.None)
            {
                return;
            }

            try
            {
                using (var viewModel = new ViewPaymentGatewayAssociationsViewModel())
                {
                    // The list row itself is passed, not a fetched copy or clone as in Edit and
                    // Test.
                    viewModel.ActiveGateway = source;

                    using (var window = new Windows.Admin.ViewPaymentGatewayAssociationsWindow())
                    {
                        window.ViewModel = viewModel;
                        window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                        SetWindowOwner(window);

                        try
                        {
                            window.ShowDialog();
                        }
                        finally
                        {
                            ClearWindowOwner(window);
                        }
                    }
                }

            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }
        }

        /// <summary>
        /// Indicates whether the DoViewAssociations command can be executed.
        /// </summary>
        private bool CanDoViewAssociationsCommand()
        {
            return IsAdmin && !IsRefreshing && Gateways.SelectedItem != null;
        }

        /// <summary>
        /// Handles the DoConfigureRelayServer command.
        /// </summary>
        private void DoConfigureRelayServerCommand()
        {
            if (!CanDoConfigureRelayServerCommand())
            {
                return;
            }

            try
            {
                // The stored relay credentials decide the dialog sequence; if the call fails, no
                // dialog opens and the error is shown.
                var items = RemoteObjects.Invoke<IAdministration, ModelCollection<RelayCompanyCredentials>>(r => r.ListAllRelayCompanyCredentials());

                // When credentials exist, the configuration dialog opens first and the setup
                // dialog follows only if it returns true; cancelling stops there.
                if (items.Any())
                {
                    bool? result = ShowSetupRelayServerConfiguration();

                    if (result.HasValue && result.Value)
                    {
                        ShowSetupRelayServer();
                    }
                }
                else
                {
                    // With no stored credentials, the setup dialog opens directly; its result is
                    // not used by this method.
                    ShowSetupRelayServer();
                }
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(exception);
            }
        }

        /// <summary>
        /// Indicates whether the DoConfigureRelayServer command can be executed.
        /// </summary>
        private bool CanDoConfigureRelayServerCommand()
        {
            // Unlike the gateway commands, this predicate does not check IsAdmin and needs no
            // selection.
            return !IsRefreshing;
        }

        /// <summary>
        /// Handles the DoRefresh command.
        /// </summary>
        private void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand())
            {
                return;
            }

            // RefreshAsync reaches RefreshCore, which reloads only the gateways.
            RefreshAsync();
        }

        /// <summary>
        /// Indicates whether the DoRefresh command can be executed.
        /// </summary>
        private bool CanDoRefreshCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// Handles the DoClose command.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            // Requests closing with false, and no save or refresh is done first.
            RaiseRequestClose(false);
        }

        /// <summary>
        /// Indicates whether the DoClose command can be executed.
        /// </summary>
        private bool CanDoCloseCommand()
        {
            // Close is always enabled, even while a refresh is running.
            return true;
        }

        #endregion //[Command Handlers]

        #region [Other Methods]

        /// <summary>
        /// Opens the relay server configuration dialog centered on screen and returns its nullable
        /// result; exceptions are not caught here and reach DoConfigureRelayServerCommand.
        /// </summary>
        private bool? ShowSetupRelayServerConfiguration()
        {
            using (var viewModel = new EditRelayServerViewModel())
            {
                viewModel.InitializeAsync();

                using (var window = new Windows.Admin.EditRelayServerWindow())
                {
                    SetWindowOwner(window);

                    try
                    {
                        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        window.ViewModel = viewModel;
                        // The finally block still clears the owner after this return value has
                        // been computed.
                        return window.ShowDialog();
                    }
                    finally
                    {
                        ClearWindowOwner(window);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the relay server setup dialog and returns its nullable result, which the caller
        /// does not use.
        /// </summary>
        private bool? ShowSetupRelayServer()
        {
            using (var viewModel = new SetupRelayServerViewModel())
            {
                viewModel.InitializeAsync();

                using (var window = new Windows.Admin.SetupRelayServerWindow())
                {
                    // This dialog takes its owner through OwnerForm instead of SetWindowOwner, and
                    // no ClearWindowOwner call follows it.
                    window.OwnerForm = OwnerForm;
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    window.ViewModel = viewModel;

                    return window.ShowDialog();
                }
            }
        }
        #endregion //[Other Methods]
    }
}
