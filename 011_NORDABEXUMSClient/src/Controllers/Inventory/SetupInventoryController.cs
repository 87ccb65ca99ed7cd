namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Input;

    using NORDABEX.UMS.Client.Common.ViewModels.Inventory;
    using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard;
    using NORDABEX.UMS.Client.Common.Forms.Inventory;
    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.Client.Forms.Inventory;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common.Limits;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Client.Views.Inventory;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI.Controllers;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Inventory;
    using NORDABEX.UMS.Client.ViewModels.Inventory;
    using NORDABEX.UMS.Client.ViewModels.Common;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using NORDABEX.UMS.Interfaces;

    public class SetupInventoryController : UmsCodeSetupControllerBase<SetupInventoryViewModel>
    {
        private ICommand _searchInventoryCommand;
        private NORDABEXConstantEntryViewModel _selectedFilterType;
        #region Constructor(s)


        /// <summary>
        /// Private: instances are built only by SetupInventoryPresenterHelper.CreateInstance, which
        /// disposes the presenter when Initialize fails.
        /// </summary>
        private SetupInventoryController(NORDABEX.UMS.FWK.UI.Views.IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc) :
            base(uView, uMsgSvc, uErrSvc)
        {
        }

        #endregion



        #region Overridden Properties

        protected override NORDABEX.UMS.FWK.UI.UMSActivity Activity => NORDABEX.UMS.FWK.UI.UMSActivity.Maintenance_SetupInventory;
        #endregion

        #region Public Properties
        public NORDABEXConstantsEntryViewModelCollection FilterTypes { get; set; }
        public string SearchFor { get; set; }
        public NORDABEXConstantEntryViewModel SelectedFilterType
        {
            get
            {
                return _selectedFilterType;
            }
            set
            {
                if (_selectedFilterType != value)
                {
                    _selectedFilterType = value;
                    // Text typed for a text-taking filter is cleared when switching to a filter
                    // that ignores it, so a stale value is not shown or sent.
                    if (!IsSearchForEnabled)
                    {
                        SearchFor = string.Empty;
                    }
                    OnPropertyChanged(() => SelectedFilterType);
                    // SearchFor has no change notification of its own, so the cleared value is
                    // announced from here.
                    OnPropertyChanged(() => SearchFor);
                    OnPropertyChanged(() => IsSearchForEnabled);
                }
            }
        }
        public bool IsSearchForEnabled
        {
            // Reads the filter code as an integer; filters with code 0 or 1 take no search text,
            // every higher code does. Throws if no filter is selected or the code is not numeric.
            get { return Convert.ToInt32(SelectedFilterType.CONST_VAL) > 1; }
        }
        public ICommand SearchInventoryCommand
        {
            get
            {
                if (_searchInventoryCommand == null)
                    _searchInventoryCommand = new DelegateCommand(DoSearchInventoryCommand);
                return _searchInventoryCommand;
            }
        }
        #endregion

        #region Public Events

        public void DoSearchInventoryCommand()
        {
            // A null search text becomes empty before the query is rebuilt.
            if (SearchFor == null)
            {
                SearchFor = string.Empty;
            }
            Refresh();
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Opens the wizard modally; the list reloads when it closes, whether or not items were
        /// added.
        /// </summary>
        protected override void DoAddCore()
        {
            // Show an Inventory Item Wizard form so that the user may add a new Inventory Item
            using (MassAddInventoryItemWizard massAddWizard = new MassAddInventoryItemWizard())
            {
                // Create a new MassAddInventoryItemWizardForm
                using (MassAddInventoryItemWizardForm editInventoryWizard = new MassAddInventoryItemWizardForm())
                {
                    // Assign the View Model to the Wizard Form
                    editInventoryWizard.ViewModel = massAddWizard;

                    // Show the Wizard Form (faux dialog box)
                    editInventoryWizard.ShowDialog();
                }
            }
            // Refresh the Inventory Items
            Refresh();
        }

        protected override bool CanEditCore()
        {
            return this.ViewModel.SelectedInventoryItem != null;
        }

        protected override void DoEditCore()
        {
            // Try to Execute this code, using the
            // overridden method, TryExecute(), to handle
            // any known exceptions that might happen
            TryExecute(() =>
            {
                // Retrieve the Selected Inventory Item Fully Hydrated
                InventoryItem item = GetSelectedItemFullyHydrated();

                // If the Inventory Item was not retrieved, then the Controller
                // must have ran into issues pulling the item from the database.
                // Return out of this function
                if (item == null)
                {
                    // This return only leaves the lambda; the list is still refreshed below.
                    return;
                }
                // Create an EditInventoryItemWindow
                using (EditInventoryItemWindow editInventoryWindow = new EditInventoryItemWindow())
                {
                    // Create an instance of an EditInventoryItemViewModel
                    using (EditInventoryItemViewModel viewModel = new EditInventoryItemViewModel(item))
                    {
                        // The window and its view model share the same owner so the dialogs they
                        // open stay on top of this screen.
                        editInventoryWindow.OwnerForm = this.Owner;
                        viewModel.OwnerForm = this.Owner;

                        // Set the DataContext of the editInventoryWizard to the viewModel
                        editInventoryWindow.DataContext = viewModel;

                        // Show the Edit Inventory Window as a Dialog
                        editInventoryWindow.ShowDialog();
                        // Leaves the lambda; the window and view model are disposed on the way
                        // out.
                        return;
                    }
                }
            });

            // Refresh the list
            Refresh();
        }

        /// <summary>
        /// An item with the Assigned disposition cannot be deleted. This needs the selected item's
        /// Model and CurrentDisposition to be non-null.
        /// </summary>
        protected override bool CanDeleteCore()
        {
            // Inventory Item should not be allowed to delete when it's already assigned.
            return this.ViewModel.SelectedInventoryItem != null && this.ViewModel.SelectedInventoryItem.Model.CurrentDisposition.DispositionType != DispositionType.Assigned &&
                base.CanDeleteCore();
        }

        protected override void DoDeleteCore()
        {
            // Try to execute this block, using the overridden
            // method, TryExecute(), to handle any database issues
            TryExecute(() =>
            {

                // Retrieve the currently selected inventory item.
                // Leverage the helper method to pull the selected
                // inventory item with full details hydrated.
                InventoryItem item = GetSelectedItemFullyHydrated();

                // Create a boolean for use when Deleting the
                // child items, if there are any.
                bool deleteDescendants = false;

                // Create a boolean so we can leverage the out parameter
                // of a later function.
                bool cancelOperation = false;

                // If the inventory item has child items
                if (item.ChildInventoryItems.Count > 0)
                {
                    // Ask the user if they want to erase descendants
                    deleteDescendants = MessageService.AskYesNoCancelQuestion(
                        "This item has child items. Delete descendant items?",
                        "Descendants Detected",
                        out cancelOperation);
                }

                // if the user doesn't want to cancel the operation
                if (!cancelOperation)
                {
                    // Call the Delete Inventory Item pathway in the WCF, deleting
                    // the item and all its descendants (if applicable). Pass in the
                    // acting user as well.
                    WcfFactoryController.Invoke<IInventory>(i => i.DeleteInventoryItem(item, deleteDescendants, AccessManager.UserIDNo));

                    // Remove the inventory item from our collection (and therefore,
                    // the grid as well).
                    ViewModel.InventoryItems.Remove(ViewModel.SelectedInventoryItem);
                }
            });
        }

        /// <summary>
        /// Returns a blank InventoryItem, not null, when nothing is selected, after showing an
        /// error; returns null only when the service call fails. Callers that test for null still
        /// go on with the blank item.
        /// </summary>
        private InventoryItem GetSelectedItemFullyHydrated()
        {
            try
            {
                InventoryItem item = new InventoryItem();

                if (ViewModel.SelectedInventoryItem != null)
                {
                    item = WcfFactoryController.Invoke<IInventory, InventoryItem>(
                        i => i.GetInventoryItem(ViewModel.SelectedInventoryItem.InventoryItemID));
                }
                else
                {
                    MessageService.ShowError("You must select an inventory item to edit/delete.");
                }

                return item;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
                return null;
            }
        }

        #endregion

        #region IController<ICodeSetupView> Members

        /// <summary>
        /// Called when [require populate event].
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            try
            {
                SetupInventoryLimitOption opt = new SetupInventoryLimitOption
                {
                    LimitOptionType = LimitType.SetupInventory,
                    Company = new Company { CompanyID = AccessManager.CompanyID },
                    InventorySearchFilter = (NORDABEX.UMS.Shared.Models.Common.Limits.InventorySearchFilter)Convert.ToByte(SelectedFilterType.CONST_VAL),
                    SearchFor = IsSearchForEnabled ? SearchFor : string.Empty,
                };
                var inventoryItems = WcfFactoryController.Invoke<IInventory, ModelCollection<InventoryItem>>(i => i.PopulateSetupInventoryItems(opt));
                // Replaces the whole view model, so the current selection is lost after every
                // refresh.
                ViewModel = new SetupInventoryViewModel(new InventoryItemViewModelCollection(inventoryItems));
                return true;
            }
            catch (FacadeException ex) { MessageService.ShowError(ErrorService.GetErrorMessage(ex)); }
            catch (Exception ex) { MessageService.ShowError(ErrorService.GetErrorMessage(ex)); }
            return false;
        }

        /// <summary>
        /// Called when [initialize event].
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            try
            {
                var preSetupInv = WcfFactoryController.Invoke<IInventory, SetupInventoryPrerequisiteWrapper>(i => i.PrePopulateSetupInventory());

                FilterTypes = new NORDABEXConstantsEntryViewModelCollection(preSetupInv.FilterTypes);
                // Filter code "6" is the starting selection. If the service returns no such entry,
                // SelectedFilterType stays null and the Refresh below throws inside
                // IsSearchForEnabled; the catch then reports it and Initialize returns false.
                SelectedFilterType = FilterTypes.FirstOrDefault(x => x.CONST_VAL == "6");
                // The view is bound and titled only after the first load succeeds, so a failed
                // load never shows an empty screen.
                if (Refresh())
                {
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("SetupInventory");
                    return true;
                }
            }
            catch (FacadeException ex) { MessageService.ShowError(ErrorService.GetErrorMessage(ex)); }
            catch (Exception ex) { MessageService.ShowError(ErrorService.GetErrorMessage(ex)); }
            return false;
        }
        #endregion

        #region Show(params object[] args)
        /// <summary>
        /// Opens the screen maximized inside the main MDI window, using the shared helper to create
        /// the presenter.
        /// </summary>
        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(SetupInventoryPresenterHelper.Instance, NORDABEX.UMS.FWK.UI.UMSActivity.Maintenance_SetupInventory, NORDABEX.UMS.FWK.UI.ShowWindowStyle.ShowMaximized);
        }
        #endregion

        #region SetupInventoryPresenterHelper
        private class SetupInventoryPresenterHelper : NORDABEX.UMS.FWK.UI.Controllers.IFormInstanceController<SetupInventoryPresenter>
        {
            private static SetupInventoryPresenterHelper _instance;

            /// <summary>
            /// Lazily created single instance; the check is not thread-safe, which fits calls made
            /// on the UI thread.
            /// </summary>
            public static SetupInventoryPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SetupInventoryPresenterHelper();
                    }

                    return _instance;
                }
            }

            /// <summary>
            /// The custom name uses the same resource string as the screen title set in Initialize.
            /// </summary>
            public string CustomName { get { return NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("SetupInventory"); } }

            public NORDABEX.UMS.Client.Forms.Inventory.SetupInventoryPresenter CreateInstance()
            {
                // Create a new SetupInventoryPresenter
                SetupInventoryPresenter presenter = new SetupInventoryPresenter();

                // Attempt to initialize this group of presenters
                if (new SetupInventoryController(presenter.View, new Services.UmsMessageService(presenter), new Services.UmsErrorService(presenter)).Initialize())
                {
                    // Return the presenter
                    return presenter;
                }
                else
                {
                    // The presenter is disposed and null is returned when the controller cannot
                    // initialize, so no half-built screen is opened.
                    presenter.Dispose();
                    return null;
                }
            }
        }
        #endregion
    }
}
