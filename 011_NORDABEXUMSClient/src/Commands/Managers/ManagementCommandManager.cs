/*
 * Exposes the management menu's commands as ICommand properties, each tagged with a
 * MenuItemEntryType attribute, and exports the class through MEF as an IUmsCommandManager. The
 * constructor builds each command with a UMSActivity and attaches Execute, CanExecute and
 * VerifyLicense handlers. Every AdvancedMenuDelegateCommand gets an Execute handler here, while
 * the StandardFormMenuDelegateCommand instances get none and carry only a form type argument. Two
 * flags start false, are filled by service calls in Initialize, and are recomputed on company,
 * compatibility and license refresh events. The address correction and service orders commands
 * read those flags in their CanExecute handlers.
 */
using System;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.Property;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard;
using NORDABEX.UMS.Client.Forms.Process;
using NORDABEX.UMS.Client.Forms.WorkOrder;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Common.Controllers.ServiceRequests;
using NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Addressing;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Forms.Utility;
using NORDABEX.UMS.Client.Controllers.FileExchange;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Common.Controllers.Common;
using NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// The MEF export registers this manager under the IUmsCommandManager contract, so a
    /// composition container that imports that contract can create and pick it up with the
    /// parameterless constructor.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class ManagementCommandManager : CommandManagerBase
    {
        /// <summary>
        /// Set only by CheckBatchCorrectionStatus and read only by
        /// AddressCorrectionCommand_CanExecute; it stays false until the addressing service reports
        /// both required capabilities.
        /// </summary>
        private bool CanDoBatchCorrection = false;
        /// <summary>
        /// Set only by CheckServiceOrderProviderIsSOControlPanelCompatible and read only by
        /// ServiceOrdersCommand_CanExecute; it stays false until a company is selected and its
        /// provider supports reading work orders.
        /// </summary>
        private bool CanOpenServiceOrderControlPanel = false;
        private readonly AdvancedMenuDelegateCommand _ServiceOrdersCommand;
        private readonly AdvancedMenuDelegateCommand _ServiceOrderInterfaceCommand;
        private readonly AdvancedMenuDelegateCommand _setupInventoryCommand;
        private readonly AdvancedMenuDelegateCommand _BackflowTestResultControlPanelCommand;
        /// <summary>
        /// The import, export and address correction commands all use the CASSControlPanel
        /// activity, but only the address correction command is also gated by CanDoBatchCorrection.
        /// </summary>
        private readonly StandardFormMenuDelegateCommand<ImportCASSData> _ImportCASSCommand;
        private readonly StandardFormMenuDelegateCommand<ExportCASSData> _ExportCASSCommand;
        private readonly StandardFormMenuDelegateCommand<AddressCorrection> _AddressCorrectionCommand;
        private readonly AdvancedMenuDelegateCommand _serviceRequestManagerCommand;
        private readonly StandardFormMenuDelegateCommand<SetupProperty> _SetupCommunityCommand;
        private readonly StandardFormMenuDelegateCommand<DataExchange> _DataExchangeCommand;
        private readonly StandardFormMenuDelegateCommand<MassChangeOfRateCodeForService> _MassChangeOfRateCodesCommand;
        private readonly AdvancedMenuDelegateCommand _ControlPanelCommand;
        private readonly StandardFormMenuDelegateCommand<AccWizPage> _AccountWizardCommand;
        private readonly StandardFormMenuDelegateCommand<FBWPage> _FinalBillWizardCommand;
        private readonly StandardFormMenuDelegateCommand<MassChangeOfServiceStatus> _MassChangeOfServiceStatusCommand;
        private readonly StandardFormMenuDelegateCommand<MassAddofService> _MassAddOfServiceCommand;
        private readonly AdvancedMenuDelegateCommand _UsageBasedRateChangerCommand;
        private readonly AdvancedMenuDelegateCommand _RouteChangeWizardCommand;
        private readonly AdvancedMenuDelegateCommand _AutomatedFileExchangeCommand;
        private readonly AdvancedMenuDelegateCommand _ImportCustomersToTwilioCommand;
        private readonly AdvancedMenuDelegateCommand _setupAssignUserReportsCommand;

        #region Commands
        /// <summary>
        /// Each property returns its readonly field typed as ICommand, and the attribute links the
        /// property to one menu entry type; the fields are assigned once in the constructor.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ManageServiceOrders)]
        public System.Windows.Input.ICommand ServiceOrdersCommand { get { return _ServiceOrdersCommand; } }

        [MenuItemEntryType(MenuItemEntryType.WorkOrderInterfaceControlPanel)]
        public System.Windows.Input.ICommand ServiceOrderInterfaceCommand { get { return _ServiceOrderInterfaceCommand; } }

        [MenuItemEntryType(MenuItemEntryType.SetupInventory)]
        public System.Windows.Input.ICommand SetupInventoryCommand { get { return _setupInventoryCommand; } }

        [MenuItemEntryType(MenuItemEntryType.ManageBackflowTestResultFileImports)]
        public System.Windows.Input.ICommand BackflowTestResultControlPanelCommand { get { return _BackflowTestResultControlPanelCommand; } }

        [MenuItemEntryType(MenuItemEntryType.ImportCASSData)]
        public System.Windows.Input.ICommand ImportCASSCommand
        {
            get { return _ImportCASSCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.ExportCASSData)]
        public System.Windows.Input.ICommand ExportCASSCommand
        {
            get { return _ExportCASSCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.AddressCorrection)]
        public System.Windows.Input.ICommand AddressCorrectionCommand
        {
            get { return _AddressCorrectionCommand; }
        }

        /// <summary>
        /// The property name differs from its field: this approvals menu entry is backed by
        /// _serviceRequestManagerCommand, which runs ServiceRequestProcessController.Show.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.ManageApprovals)]
        public System.Windows.Input.ICommand ApprovalManagerCommand { get { return _serviceRequestManagerCommand; } }

        [MenuItemEntryType(MenuItemEntryType.SetupCommunity)]
        public System.Windows.Input.ICommand SetupCommunityCommand { get { return _SetupCommunityCommand; } }

        [MenuItemEntryType(MenuItemEntryType.DataExchange)]
        public System.Windows.Input.ICommand DataExchangeCommand { get { return _DataExchangeCommand; } }


        [MenuItemEntryType(MenuItemEntryType.MassRateCodeChange)]
        public System.Windows.Input.ICommand MassChangeOfRateCodesCommand { get { return _MassChangeOfRateCodesCommand; } }

        [MenuItemEntryType(MenuItemEntryType.ControlPanel)]
        public System.Windows.Input.ICommand ControlPanelCommand { get { return _ControlPanelCommand; } }


        [MenuItemEntryType(MenuItemEntryType.AccountWizard)]
        public System.Windows.Input.ICommand AccountWizardCommand { get { return _AccountWizardCommand; } }

        [MenuItemEntryType(MenuItemEntryType.FinalBillWizard)]
        public System.Windows.Input.ICommand FinalBillWizardCommand { get { return _FinalBillWizardCommand; } }

        /// <summary>
        /// This entry is tagged MassChangeForwardBillCreateStatus, and its command is built with
        /// the ForwardBillCreateStatus activity.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.MassChangeForwardBillCreateStatus)]
        public System.Windows.Input.ICommand MassChangeOfServiceStatusCommand { get { return _MassChangeOfServiceStatusCommand; } }

        [MenuItemEntryType(MenuItemEntryType.MassAddOfService)]
        public System.Windows.Input.ICommand MassAddOfServiceCommand { get { return _MassAddOfServiceCommand; } }

        [MenuItemEntryType(MenuItemEntryType.UsageBasedRateChanger)]
        public System.Windows.Input.ICommand UsageBasedRateChangerCommand { get { return _UsageBasedRateChangerCommand; } }

        [MenuItemEntryType(MenuItemEntryType.RouteChangeWizard)]
        public System.Windows.Input.ICommand RouteChangeWizardCommand { get { return _RouteChangeWizardCommand; } }

        [MenuItemEntryType(MenuItemEntryType.AutomatedFileExchangeScheduling)]
        public System.Windows.Input.ICommand AutomatedFileExchangeCommand { get { return _AutomatedFileExchangeCommand; } }

        [MenuItemEntryType(MenuItemEntryType.ImportCustomersToTwilio)]
        public System.Windows.Input.ICommand ImportCustomersToTwilioCommand { get { return _ImportCustomersToTwilioCommand; } }

        [MenuItemEntryType(MenuItemEntryType.AssignReportsToUsers)]
        public System.Windows.Input.ICommand SetupAssignUserReportsCommand { get { return _setupAssignUserReportsCommand; } }

        #endregion

        public ManagementCommandManager()
        {

            // Besides its ManageServiceOrders activity, this command is enabled only while
            // CanOpenServiceOrderControlPanel is true.
            _ServiceOrdersCommand = new AdvancedMenuDelegateCommand(UMSActivity.ManageServiceOrders);
            _ServiceOrdersCommand.Execute += new EventHandler<EventArgs<object>>(ServiceOrdersCommand_Execute);
            _ServiceOrdersCommand.CanExecute += ServiceOrdersCommand_CanExecute;

            // It shares the ManageServiceOrders activity with the previous command but is gated by
            // a license handler instead of the service order flag.
            _ServiceOrderInterfaceCommand = new AdvancedMenuDelegateCommand(UMSActivity.ManageServiceOrders);
            _ServiceOrderInterfaceCommand.Execute += new EventHandler<EventArgs<object>>(ServiceOrderInterfaceCommand_Execute);
            _ServiceOrderInterfaceCommand.VerifyLicense += new EventHandler<VerifyLicenseEventArgs>(WorkOrderInterface_VerifyLicense);

            _setupInventoryCommand = new AdvancedMenuDelegateCommand(UMSActivity.SetupInventory);
            _setupInventoryCommand.Execute += new EventHandler<EventArgs<object>>(SetupInventoryCommand_Execute);

            _BackflowTestResultControlPanelCommand = new AdvancedMenuDelegateCommand(UMSActivity.ManageBackflowTestResultFileImports);
            _BackflowTestResultControlPanelCommand.Execute += new EventHandler<EventArgs<object>>(BackflowTestResultControlPanelCommand_Execute);

            _ImportCASSCommand = new StandardFormMenuDelegateCommand<ImportCASSData>(UMSActivity.CASSControlPanel);
            _ExportCASSCommand = new StandardFormMenuDelegateCommand<ExportCASSData>(UMSActivity.CASSControlPanel);
            _AddressCorrectionCommand = new StandardFormMenuDelegateCommand<AddressCorrection>(UMSActivity.CASSControlPanel);
            // Only the address correction command gets a CanExecute handler; the CASS import and
            // export commands carry no extra condition here.
            _AddressCorrectionCommand.CanExecute += AddressCorrectionCommand_CanExecute;

            _serviceRequestManagerCommand = new AdvancedMenuDelegateCommand(UMSActivity.ManageApprovals);
            _serviceRequestManagerCommand.Execute += ServiceRequestManagerCommandExecute;

            _SetupCommunityCommand = new StandardFormMenuDelegateCommand<SetupProperty>(UMSActivity.PropertyControlPanel);
            // Setting up a community needs the property management license, checked through the
            // handler's Manager.
            _SetupCommunityCommand.VerifyLicense += PropertyManagement_VerifyLicense;

            _DataExchangeCommand = new StandardFormMenuDelegateCommand<DataExchange>(UMSActivity.PropertyControlPanel);
            // Data exchange uses the same activity as community setup but also needs the second
            // interface license checked in DataExchange_VerifyLicense.
            _DataExchangeCommand.VerifyLicense += DataExchange_VerifyLicense;

            // No handlers are attached, so only the activity and the form type come with this
            // command.
            _MassChangeOfRateCodesCommand = new StandardFormMenuDelegateCommand<MassChangeOfRateCodeForService>(UMSActivity.ManageVersions);

            // The control panel, route change wizard and automated file exchange commands all use
            // the System activity, and each adds its own CanExecute rule.
            _ControlPanelCommand = new AdvancedMenuDelegateCommand(UMSActivity.System);
            _ControlPanelCommand.Execute += new EventHandler<EventArgs<object>>(ControlPanelCommand_Execute);
            _ControlPanelCommand.CanExecute += ControlPanelCommand_CanExecute;

            _AccountWizardCommand = new StandardFormMenuDelegateCommand<AccWizPage>(UMSActivity.AccountControlPanel);
            _FinalBillWizardCommand = new StandardFormMenuDelegateCommand<FBWPage>(UMSActivity.FinalBillCreate);
            _MassChangeOfServiceStatusCommand = new StandardFormMenuDelegateCommand<MassChangeOfServiceStatus>(UMSActivity.ForwardBillCreateStatus);

            _MassAddOfServiceCommand = new StandardFormMenuDelegateCommand<MassAddofService>(UMSActivity.MassAddOfService);

            _UsageBasedRateChangerCommand = new AdvancedMenuDelegateCommand(UMSActivity.UsageBasedRateChanger);
            _UsageBasedRateChangerCommand.CanExecute += UsageBasedRateChangerCommand_CanExecute;
            _UsageBasedRateChangerCommand.Execute += UsageBasedRateChangerCommand_Execute;
            
            _RouteChangeWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.System);
            _RouteChangeWizardCommand.CanExecute += RouteChangeWizardCommand_CanExecute;
            _RouteChangeWizardCommand.Execute += RouteChangeWizardCommand_Execute;

            _AutomatedFileExchangeCommand = new AdvancedMenuDelegateCommand(UMSActivity.System);
            _AutomatedFileExchangeCommand.CanExecute += AutomatedFileExchangeCommand_CanExecute;
            _AutomatedFileExchangeCommand.Execute += AutomatedFileExchangeCommand_Execute;

            // Importing customers is guarded only by AMS_VerifyLicense, which folds an admin check
            // into the license result.
            _ImportCustomersToTwilioCommand = new AdvancedMenuDelegateCommand(UMSActivity.AutomatedPhoneMessaging);
            _ImportCustomersToTwilioCommand.Execute += ImportCustomersToTwilio_Execute;
            _ImportCustomersToTwilioCommand.VerifyLicense += AMS_VerifyLicense;

            _setupAssignUserReportsCommand = new AdvancedMenuDelegateCommand(UMSActivity.AssignReportsToUsers);
            _setupAssignUserReportsCommand.Execute += _setupAssignUserReportsCommand_Execute;
            _setupAssignUserReportsCommand.CanExecute += _setupAssignUserReportsCommand_CanExecute;
        }

        /// <summary>
        /// Each VerifyLicense handler writes its answer into e.IsValid, reading license state from
        /// the Manager carried on the event arguments.
        /// </summary>
        private void WorkOrderInterface_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            e.IsValid = e.Manager.IsWorkOrderInterfaceLicensed;
        }

        private void AMS_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // All three conditions must hold: the AMS interface license, the mobile messaging
            // license from the LicensingManager singleton, and the current user being an admin.
            e.IsValid = e.Manager.IsAMSInterfaceLicensed && LicensingManager.Instance.IsMobileMessagingServiceLicensed && AccessManager.IsAdmin;
        }

        private void PropertyManagement_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            e.IsValid = e.Manager.IsPropertyManagementLicensed;
        }

        private void DataExchange_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // Both licenses must be present; for example, a property management license without
            // the second interface license leaves IsValid false.
            e.IsValid = e.Manager.IsPropertyManagementLicensed && e.Manager.IsRealPageInterfaceLicensed;
        }

        private void AddressCorrectionCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = CanDoBatchCorrection;
        }

        private void ServiceOrdersCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = CanOpenServiceOrderControlPanel;
        }

        /// <summary>
        /// Tries to open the work order through the external interface first; only when that call
        /// returns false does it fall back to the built-in work order editor.
        /// </summary>
        private void ServiceOrdersCommand_Execute(object sender, EventArgs<object> e)
        {
            if (Utilities.OpenWorkOrderUsingInterface(true)) return;
            Utilities.OpenEditAWorkOrder();
        }

        private void ServiceOrderInterfaceCommand_Execute(object sender, EventArgs<object> e)
        {
            // Passes false rather than true to the interface call; when that returns false and the
            // MDI parent exists, it shows the WorkOrderInterface form with the InterfaceCLPanel
            // activity.
            if (Utilities.OpenWorkOrderUsingInterface(false)) return;
            var nordabexMDI = AccessManager.CUSIMDI;
            // With no MDI parent available, nothing is shown and the command silently ends.
            if (nordabexMDI == null) return;
            nordabexMDI.ShowFormEx<WorkOrderInterface>(UMSActivity.InterfaceCLPanel);
        }

        private void BackflowTestResultControlPanelCommand_Execute(object sender, EventArgs<object> e)
        {
            BackflowTestResultControlPanelController.Show(UMSActivity.ManageBackflowTestResultFileImports);
        }

        private void ControlPanelCommand_Execute(object sender, EventArgs<object> e)
        {
            var nordabexMDI = AccessManager.CUSIMDI;
            if (nordabexMDI == null) return;
            // CreateInstance can return null, in which case no form is shown; otherwise the panel
            // opens as a DefinedDialog in the MDI parent.
            var controlPanel = CustomerControlPanel.CreateInstance();
            if (controlPanel == null) return;
            nordabexMDI.ShowForm(controlPanel, ShowWindowStyle.DefinedDialog);
        }

        private void ControlPanelCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // The user needs view rights on both the change set manager and the updates
            // activities; either missing disables the control panel.
            e.CanExecute = AccessHelper.CanView(UMSActivity.ChangeSetManager) && AccessHelper.CanView(UMSActivity.ManageUpdates);
        }

        private void SetupInventoryCommand_Execute(object sender, EventArgs<object> e)
        {
            SetupInventoryController.Show();
        }

        private void UsageBasedRateChangerCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // Enabling requires delete rights on the activity, not just view rights, and the same
            // pattern is used for the automated file exchange command.
            e.CanExecute = AccessHelper.CanDelete(UMSActivity.UsageBasedRateChanger);
        }

        private void UsageBasedRateChangerCommand_Execute(object sender, EventArgs<object> e)
        {
            // The controller is opened with a null argument, so no preselected value is passed
            // from the menu.
            UsageBasedRateChangerController.Show(null);
        }

        private void RouteChangeWizardCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // Only admins can run the route change wizard; the assign user reports command uses
            // the same rule.
            e.CanExecute = AccessManager.IsAdmin;
        }

        private void RouteChangeWizardCommand_Execute(object sender, EventArgs<object> e)
        {
            RouteChangeWizard.Show();
        }

        private void AutomatedFileExchangeCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessHelper.CanDelete(UMSActivity.AutomatedFileExchangeScheduling);
        }

        private void AutomatedFileExchangeCommand_Execute(object sender, EventArgs<object> e)
        {
            SetupScheduledTaskController.Show();
        }

        private void ServiceRequestManagerCommandExecute(object sender, EventArgs<object> e)
        {
            ServiceRequestProcessController.Show();
        }

        private void ImportCustomersToTwilio_Execute(object sender, EventArgs<object> e)
        {
            ImportCustomersToTwilioController.Show();
        }

        private void _setupAssignUserReportsCommand_Execute(object sender, EventArgs<object> e)
        {
            AssignUserReportsWizardController.Show();
        }

        private void _setupAssignUserReportsCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessManager.IsAdmin;
        }

        /// <summary>
        /// The base setup runs first, then both capability flags are filled so the gated commands
        /// have their first values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CheckBatchCorrectionStatus();
            CheckServiceOrderProviderIsSOControlPanelCompatible();
        }

        protected override void OnCompanyRefresh()
        {
            // A company change reruns only the service order check, because that query is keyed by
            // the current company ID; the flag is updated before the base handler runs.
            CheckServiceOrderProviderIsSOControlPanelCompatible();
            base.OnCompanyRefresh();
        }

        protected override void OnCommandCompatabilityChanged()
        {
            // When command compatibility changes, the provider capabilities are queried again so
            // the service orders command reflects the current provider.
            CheckServiceOrderProviderIsSOControlPanelCompatible();
            base.OnCommandCompatabilityChanged();
        }

        protected override void OnLicensesRefreshed()
        {
            // A license refresh reruns only the batch correction check, updating
            // CanDoBatchCorrection before the base handler runs.
            CheckBatchCorrectionStatus();
            base.OnLicensesRefreshed();
        }

        private void CheckBatchCorrectionStatus()
        {
            try
            {
                // Calls the addressing service through WcfFactoryController to get the
                // capabilities of the currently active addressing provider.
                var capabilities = WcfFactoryController.Invoke((IAddressingService a) => { return a.GetActiveProviderCapabilities(); });
                // HasFlag with a combined mask needs every bit set: a provider reporting only
                // CASSBatchCorrection yields false, and one reporting both CASSBatchCorrection and
                // CASSExportMailer yields true.
                CanDoBatchCorrection = capabilities.HasFlag(AddressingProviderCapabilities.CASSBatchCorrection | AddressingProviderCapabilities.CASSExportMailer);
            }
            catch (Exception ex)
            {
                // Any failure, including a service call error, is published and disables address
                // correction instead of propagating to the caller.
                Publisher.Publish(ex);
                CanDoBatchCorrection = false;
            }
        }

        private void CheckServiceOrderProviderIsSOControlPanelCompatible()
        {
            try
            {
                int companyID = AccessManager.CompanyID;
                // A company ID of zero or less returns before the query, so the flag keeps its
                // current value; at startup that is the initial false.
                if (companyID <= 0) return;

                // Asks the work order service for the active provider's capabilities for this
                // specific company ID, then tests them for ReadWorkOrders.
                var capabilities = WcfFactoryController.Invoke((SDK.Common.ExternalInterfaces.WorkOrder.IWorkOrderService w) => w.GetActiveProviderCapabilitiesForCompany(companyID));
                // The service order command is enabled only when the active work order provider
                // for this company works with the service order control panel; any exception
                // leaves it disabled.
                CanOpenServiceOrderControlPanel = SDK.Common.ExternalInterfaces.WorkOrder.WorkOrderInterfaceUtilities.IsFunctionalityAvailable(capabilities, SDK.Common.ExternalInterfaces.WorkOrder.InterfaceCapabilities.ReadWorkOrders);
            }
            catch (Exception ex)
            {
                // The exception is published rather than rethrown, so a failed capability query
                // during a refresh does not break the caller.
                Publisher.Publish(ex);
                CanOpenServiceOrderControlPanel = false;
            }
        }
    }
}
