/*
 * Builds the administrative setup menu commands, exposes each one as an ICommand property tagged
 * with a MenuItemEntryType, and is exported through MEF as an IUmsCommandManager. The constructor
 * attaches Execute, CanExecute and VerifyLicense handlers to the private command fields. Most
 * handlers either open a setup controller or form, or gate the command on AccessManager.IsAdmin.
 * Commands that get no Execute handler here, such as the AdminFormMenuDelegateCommand fields for
 * countries, counties and revenue classes, run whatever their command class does with its form
 * type argument. Initialize caches whether the call recorder supports client-side configuration,
 * and OnIsCompanySelectedChanged asks the UI to re-query the one command gated on company
 * selection.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Forms.Admin;
using NORDABEX.UMS.Client.Common.Forms.Admin.Security;
using NORDABEX.UMS.Client.Controllers.Admin;
using NORDABEX.UMS.Client.Controllers.Admin.ExternalBillExport;
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Forms.Company;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Process;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.VOIPModule.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using Nordabex.Ums.Client;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// MEF discovers this class under the IUmsCommandManager contract. No constructor is marked for
    /// importing, so MEF creates it through the public parameterless constructor.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class AdminCommandManager : CommandManagerBase
    {
        /// <summary>
        /// Stays false until Initialize sets it, so before that the Configure Call Recorder command
        /// reports it cannot execute even for an admin.
        /// </summary>
        private bool CallRecorderSupportsClientSideConfiguration;
        /// <summary>
        /// C# runs field initializers before the constructor body, so every command field below
        /// already exists when its handlers are subscribed here. Nine AdminFormMenuDelegateCommand
        /// fields get no handlers at all, and the Services and Account Status commands get only a
        /// CanExecute handler.
        /// </summary>
        public AdminCommandManager()
        {
            // The company command uses its own CanExecute handler. That handler gives the same
            // IsAdmin result as AdminCommand_CanExecute.
            _SetupCompanyCommand.Execute += SetupCompanyCommand_Execute;
            _SetupCompanyCommand.CanExecute += SetupCompanyCommand_CanExecute;
            // Services is gated on a company being selected rather than on admin rights.
            // OnIsCompanySelectedChanged re-raises its CanExecuteChanged so the menu state follows
            // the selection.
            _SetupServicesCommand.CanExecute += IsCompanySelected_CanExecute;
            _SetupSecurityCommand.Execute += SetupSecurityCommand_Execute;
            _SetupSecurityCommand.CanExecute += AdminCommand_CanExecute;
            _SetupPaymentGatewayCommand.Execute += SetupPaymentGatewayCommand_Execute;
            _SetupPaymentGatewayCommand.CanExecute += AdminCommand_CanExecute;
            _SetupMailServersCommand.Execute += SetupMailServersCommand_Execute;
            _SetupMailServersCommand.CanExecute += AdminCommand_CanExecute;
            _SetupEndorsementCommand.Execute += SetupEndorsementCommand_Execute;
            _SetupEndorsementCommand.CanExecute += AdminCommand_CanExecute;
            _SetupCustomFieldsCommand.Execute += SetupCustomFieldsCommand_Execute;
            _SetupCustomFieldsCommand.CanExecute += AdminCommand_CanExecute;
            // Application Setup gets an Execute handler but no CanExecute handler in this class.
            _ApplicationSetupCommand.Execute += ApplicationSetupCommand_Execute;
            // The two VOIP-related commands also get a VerifyLicense handler, which reports the
            // license state through the event args' IsValid flag.
            _ConfigureVOIPCommand.VerifyLicense += ConfigureVOIP_VerifyLicense;
            _ConfigureVOIPCommand.Execute += ConfigureVOIPCommand_Execute;
            _ConfigureVOIPCommand.CanExecute += AdminCommand_CanExecute;
            _ConfigureCallRecorderCommand.VerifyLicense += ConfigureCallRecorder_VerifyLicense;
            _ConfigureCallRecorderCommand.Execute += ConfigureCallRecorderCommand_Execute;
            // The call recorder has its own CanExecute handler because it needs admin rights and
            // also the cached client-side configuration flag.
            _ConfigureCallRecorderCommand.CanExecute += ConfigureCallRecorderCommand_CanExecute;
            _SetupPaymentMethodsCommand.Execute += SetupPaymentMethodsCommand_Execute;
            _SetupPaymentMethodsCommand.CanExecute += AdminCommand_CanExecute;
            // Only availability is controlled here. What running the command does comes from
            // AdminFormMenuDelegateCommand<SetupAccountStatus> itself.
            _SetupAccountStatusCommand.CanExecute += AdminCommand_CanExecute;
            _CustomizeCustomerControlPanel.Execute += CustomizeCustomerControlPanel_Execute;
            _CustomizeCustomerControlPanel.CanExecute += AdminCommand_CanExecute;
            _ConfigureSoftwareUpdatesCommand.Execute += ConfigureSoftwareUpdatesCommand_Execute;
            _ConfigureSoftwareUpdatesCommand.CanExecute += AdminCommand_CanExecute;
            _SetupOSGThirdPartyPrintCommand.Execute += SetupOSGThirdPartyPrintCommand_Execute;
            _SetupOSGThirdPartyPrintCommand.CanExecute += AdminCommand_CanExecute;
            // The dashboard's CanExecute adds a check for configured payment gateways on top of
            // the admin check.
            _PaymentServicesDashboardCommand.Execute += PaymentServicesDashboardCommand_Execute;
            _PaymentServicesDashboardCommand.CanExecute += PaymentServicesDashboardCommand_CanExecute;
        }

        /// <summary>
        /// Reads AccessManager.IsCompanySelected each time the command is queried. The menu only
        /// re-queries when CanExecuteChanged is raised, which OnIsCompanySelectedChanged does.
        /// </summary>
        private void IsCompanySelected_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessManager.IsCompanySelected;
        }

        private void SetupSecurityCommand_Execute(object sender, EventArgs<object> e)
        {
            // Forwards the command's own Activity, which is UMSActivity.NonApplicable as the field
            // is constructed.
            SecurityControlPanelController.Show(_SetupSecurityCommand.Activity);
        }

        private void SetupPaymentGatewayCommand_Execute(object sender, EventArgs<object> e)
        {
            // Forwards the command's Activity, which the field sets to NonApplicable.
            SetupPaymentGatewayController.Show(_SetupPaymentGatewayCommand.Activity);
        }
        private void SetupMailServersCommand_Execute(object sender, EventArgs<object> e)
        {
            // Same pattern as the security and payment gateway handlers: the controller receives
            // the command's NonApplicable activity.
            SetupMailServerController.Show(_SetupMailServersCommand.Activity);
        }

        private void SetupEndorsementCommand_Execute(object sender, EventArgs<object> e)
        {
            // Forwards the command's Activity, which the field constructs as UMSActivity.None.
            SetupEndorsementController.Show(_SetupEndorsementCommand.Activity);
        }

        private void SetupCustomFieldsCommand_Execute(object sender, EventArgs<object> e)
        {
            // No activity is passed here, unlike the security, payment gateway, mail server and
            // endorsement handlers.
            SetupCustomFieldsController.Show();
        }

        private void ApplicationSetupCommand_Execute(object sender, EventArgs<object> e)
        {
            ApplicationSetupController.Show();
        }

        /// <summary>
        /// Shared availability check for most admin commands. The result is true only when the
        /// current user is an admin.
        /// </summary>
        private void AdminCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            e.CanExecute = AccessManager.IsAdmin;
        }

        private void ConfigureVOIP_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // The phone system license decides whether Configure VOIP passes its license check.
            e.IsValid = VOIPConfigurationController.IsPhoneSystemLicensed;
        }

        private void ConfigureCallRecorder_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // Uses the call recorder license, a separate check from the phone system license
            // above.
            e.IsValid = VOIPConfigurationController.IsCallRecorderLicensed;
        }

        private void ConfigureVOIPCommand_Execute(object sender, EventArgs<object> e)
        {
            // Configuration runs entirely inside the controller. No activity or form is passed in.
            VOIPConfigurationController.ConfigureVOIP();
        }

        private void ConfigureCallRecorderCommand_Execute(object sender, EventArgs<object> e)
        {
            VOIPConfigurationController.ConfigureCallRecorder();
        }

        private void ConfigureCallRecorderCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // The && short-circuits, so the cached flag is only consulted for admins. Both must be
            // true, for example an admin before Initialize has run still gets false.
            e.CanExecute = AccessManager.IsAdmin && CallRecorderSupportsClientSideConfiguration;
        }

        private void SetupPaymentMethodsCommand_Execute(object sender, EventArgs<object> e)
        {
            // Passes UMSActivity.PaymentMethodSetup by name. This is the same activity the command
            // field is constructed with.
            SetupPaymentMethodsController.Show(FormActivityID: UMSActivity.PaymentMethodSetup);
        }

        private void CustomizeCustomerControlPanel_Execute(object sender, EventArgs<object> e)
        {
            // Passes the same CustomerControlPanelCustomization activity the command field is
            // constructed with.
            CustomizeCustomerControlPanelController.Show(FormActivityID: UMSActivity.CustomerControlPanelCustomization);
        }

        #region Setup Command Section

        /// <summary>
        /// COMMAND - SetupCompanyCommand
        /// Type: Menu
        /// Linked to the Tools/Company menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCompany)]
        public ICommand SetupCompanyCommand => _SetupCompanyCommand;

        /// <summary>
        /// The remote company list is fetched on every execution and picks the form. With 0 rows,
        /// EditCompany opens in Add mode to create the first company. With 1 row, EditCompany opens
        /// in Edit mode on that company. With 2 or more rows, the SetupCompany list form opens
        /// instead.
        /// </summary>
        private void SetupCompanyCommand_Execute(object sender, EventArgs<object> e)
        {
            // Calls ListCompanies through the ICompany remote interface and returns its DataTable.
            // The lambda parameter is that interface, not a count.
            var companies = RemoteObjects.Invoke<ICompany, DataTable>(companycount => companycount.ListCompanies());

            if (companies.Rows.Count <= 1)
            {
                var frm = new EditCompany();
                // The form gets the fetched table as its data source in both the Add and the Edit
                // case. In the Add case the table has no rows.
                frm.DataSource = companies;
                // Zero rows selects Add. The only other count that reaches this line is one row,
                // which selects Edit.
                frm.FormMode = companies.Rows.Count == 0 ? Common.ViewMode.Add : Common.ViewMode.Edit;
                // The form instance is shown through the MDI host under the SetupCompany activity.
                AccessManager.CUSIMDI.ShowForm(frm, UMSActivity.SetupCompany, ShowWindowStyle.Normal);
            }
            else
            {
                // With several companies, the list form is created by type through ShowFormEx
                // instead of being built here.
                AccessManager.CUSIMDI.ShowFormEx<SetupCompany>(UMSActivity.SetupCompany, ShowWindowStyle.Normal);
            }
        }

        private void SetupCompanyCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // Same admin-only rule as AdminCommand_CanExecute, kept in a separate handler.
            e.CanExecute = AccessManager.IsAdmin;
        }
        #endregion //Setup Command Section

        /// <summary>
        /// COMMAND - SetupServiceCategoryCommand
        /// Type: Menu
        /// Linked to the Tools/Company menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupServiceCategory)]
        public ICommand SetupServiceCategoryCommand => _SetupServiceCategoryCommand;
  

        /// <summary>
        /// COMMAND - SetupServicesCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Services menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupServices)]
        public ICommand SetupServicesCommand => _SetupServicesCommand;
       

        /// <summary>
        /// COMMAND - SetupCountryCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Services menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCountry)]
        public ICommand SetupCountryCommand => _SetupCountryCommand;


        /// <summary>
        /// COMMAND - SetupCountyCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Services menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCounty)]
        public ICommand SetupCountyCommand => _SetupCountyCommand;
      
      
        /// <summary>
        /// COMMAND - SetupStateAssociation
        /// Type: Menu
        /// Linked to the Tools/Setup/Services menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupStateCountryAssociation)]
        public ICommand SetupStateAssociationCommand => _SetupStateAssociationCommand;



        /// <summary>
        /// COMMAND - SetupSecurityCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Security menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupSecurity)]
        public ICommand SetupSecurityCommand => _SetupSecurityCommand;


        /// <summary>
        /// COMMAND - SetupRevenueClassCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Services menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupRevenueClass)]
        public ICommand SetupRevenueClassCommand => _SetupRevenueClassCommand;
      

        /// <summary>
        /// COMMAND - SetupUnitOfMeasureCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Unit Of Measure menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupUnitOfMeasureCommand)]
        public ICommand SetupUnitOfMeasureCommand => _SetupUnitOfMeasureCommand;

        /// <summary>
        /// COMMAND - InactivateLocationsCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Unit Of Measure menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.InactivateLocationsCommand)]
        public ICommand InactivateLocationsCommand => _InactivateLocationsCommand;


        /// <summary>
        /// COMMAND - SetupPaymentGatewayCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Setup Payment Gateway menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupPaymentGateway)]
        public ICommand SetupPaymentGatewayCommand => _SetupPaymentGatewayCommand;


        /// <summary>
        /// COMMAND - SetupMailServersCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Setup Mail Servers menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupMailServers)]
        public ICommand SetupMailServersCommand => _SetupMailServersCommand;
 

        /// <summary>
        /// COMMAND - SetupReportAssociationCommand
        /// Type: Menu
        /// Linked to the Tools/Company menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupReportAssociation)]
        public ICommand SetupReportAssociationCommand => _SetupReportAssociationCommand;


        /// <summary>
        /// COMMAND - SetupCustomReportsCommand
        /// Type: Menu
        /// Linked to the Tools/Company menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCustomReports)]
        public ICommand SetupCustomReportsCommand => _SetupCustomReportsCommand;

        /// <summary>
        /// COMMAND - SetupEndorsementCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Setup Endorsement menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupEndorsement)]
        public ICommand SetupEndorsementCommand => _SetupEndorsementCommand;

        /// <summary>
        /// COMMAND - SetupCustomFieldsCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Application Setup menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCustomFields)]
        public ICommand SetupCustomFieldsCommand => _SetupCustomFieldsCommand;
      
      
        /// <summary>
        /// COMMAND - ApplicationSetupCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Application Setup menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ApplicationSetup)]
        public ICommand ApplicationSetupCommand => _ApplicationSetupCommand;


        /// <summary>
        /// COMMAND - ConfigureVOIPCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Configure VOIP menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ConfigureVOIP)]
        public ICommand ConfigureVOIPCommand => _ConfigureVOIPCommand;


        /// <summary>
        /// COMMAND - ConfigureCallRecorderCommand
        /// Type: Menu
        /// Linked to the Tools-Admin/Configure Call Recorder menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ConfigureCallRecorder)]
        public ICommand ConfigureCallRecorderCommand => _ConfigureCallRecorderCommand;

        /// <summary>
        /// COMMAND - SetupPaymentMethodsCommand
        /// Type: Menu
        /// Linked to the Tools/Setup/Payment Methods menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupPaymentMethods)]
        public ICommand SetupPaymentMethodsCommand => _SetupPaymentMethodsCommand;
    

        /// <summary>
        /// COMMAND - SetupSetupAccountStatus
        /// Type: Menu
        /// Linked to the Tools/Setup/Account Status menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupAccountStatus)]
        public ICommand SetupSetupAccountStatusCommand => _SetupAccountStatusCommand;
      

        /// <summary>
        /// COMMAND - CustomizeCustomerControlPanel
        /// Type: Menu
        /// Linked to the Tools/Setup/Customer Control Panel menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupCustomizeCustomerControlPanel)]
        public ICommand SetupCustomizeCustomerControlPanel => _CustomizeCustomerControlPanel;

        /// <summary>
        /// COMMAND - ConfigureSoftwareUpdatesCommand
        /// Type: Menu
        /// Linked to the Tools/Software Updates/Configure Software Updates menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ConfigureSoftwareUpdates)]
        public ICommand ConfigureSoftwareUpdatesCommand => _ConfigureSoftwareUpdatesCommand;

        /// <summary>
        /// COMMAND - SetupOSGThirdPartyPrintCommand
        /// Type: Menu
        /// Linked to the Tools > Interfaces > OSG-3rd Party Printing menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.SetupOSGThirdPartyPrintCommand)]
        public ICommand SetupOSGThirdPartyPrintCommand => _SetupOSGThirdPartyPrintCommand;

        /// <summary>
        /// Each command is created once per manager instance with the activity ID it reports. The
        /// public ICommand properties above return these same instances.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _SetupCompanyCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.SetupCompany);

        /// <summary>
        /// Typed by the form it is associated with. No Execute or CanExecute handler is attached in
        /// this class.
        /// </summary>
        private readonly AdminFormMenuDelegateCommand<SetupServiceTypeEx> _SetupServiceCategoryCommand =
            new AdminFormMenuDelegateCommand<SetupServiceTypeEx>(activity: UMSActivity.SetupServiceCategory);

        private readonly AdminFormMenuDelegateCommand<SetupServices> _SetupServicesCommand =
            new AdminFormMenuDelegateCommand<SetupServices>(activity: UMSActivity.SetupServices);

        private readonly AdminFormMenuDelegateCommand<SetupCountry> _SetupCountryCommand =
            new AdminFormMenuDelegateCommand<SetupCountry>(activity: UMSActivity.SetupCountry);

        private readonly AdminFormMenuDelegateCommand<SetupCounty> _SetupCountyCommand =
            new AdminFormMenuDelegateCommand<SetupCounty>(activity: UMSActivity.SetupCounty);

        private readonly AdminFormMenuDelegateCommand<SetupStateCountryAssociation> _SetupStateAssociationCommand =
            new AdminFormMenuDelegateCommand<SetupStateCountryAssociation>(activity: UMSActivity.SetupCountry);

        /// <summary>
        /// The NonApplicable activity set here is what SetupSecurityCommand_Execute hands to the
        /// security control panel.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _SetupSecurityCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.NonApplicable);

        private readonly AdminFormMenuDelegateCommand<SetupRevenueClass> _SetupRevenueClassCommand =
            new AdminFormMenuDelegateCommand<SetupRevenueClass>(activity: UMSActivity.SetupRevenueClass);

        private readonly AdminFormMenuDelegateCommand<SetupUnitOfMeasure> _SetupUnitOfMeasureCommand =
            new AdminFormMenuDelegateCommand<SetupUnitOfMeasure>(activity: UMSActivity.SetupUnitOfMeasure);

        /// <summary>
        /// The only command built without an activity argument, so it takes whatever the
        /// constructor's default is.
        /// </summary>
        private readonly AdminFormMenuDelegateCommand<MassInactivateLocations> _InactivateLocationsCommand =
            new AdminFormMenuDelegateCommand<MassInactivateLocations>();

        private readonly AdvancedMenuDelegateCommand _SetupPaymentGatewayCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.NonApplicable);

        private readonly AdvancedMenuDelegateCommand _SetupMailServersCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.NonApplicable);

        private readonly AdminFormMenuDelegateCommand<CompanyReportAssociation> _SetupReportAssociationCommand =
            new AdminFormMenuDelegateCommand<CompanyReportAssociation>(activity: UMSActivity.SetupReportAssociation);

        private readonly AdminFormMenuDelegateCommand<ReportMaintenance> _SetupCustomReportsCommand =
            new AdminFormMenuDelegateCommand<ReportMaintenance>(activity: UMSActivity.SetupCustomReports);

        /// <summary>
        /// UMSActivity.None here. SetupCustomFieldsCommand_Execute does not read this activity.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _SetupCustomFieldsCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.None);

        /// <summary>
        /// The endorsement handler forwards this None activity to its controller.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _SetupEndorsementCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.None);

        private readonly AdvancedMenuDelegateCommand _ApplicationSetupCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.AppSetup);

        /// <summary>
        /// Configure VOIP uses UMSActivity.None and relies on its VerifyLicense and CanExecute
        /// handlers for gating.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _ConfigureVOIPCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.None);

        /// <summary>
        /// Gated by license, admin rights and the flag cached in Initialize.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _ConfigureCallRecorderCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.None);

        private readonly AdvancedMenuDelegateCommand _SetupPaymentMethodsCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.PaymentMethodSetup);

        /// <summary>
        /// Carries AccountStatusSetup. Its availability comes from AdminCommand_CanExecute,
        /// attached in the constructor.
        /// </summary>
        private readonly AdminFormMenuDelegateCommand<SetupAccountStatus> _SetupAccountStatusCommand =
            new AdminFormMenuDelegateCommand<SetupAccountStatus>(activity: UMSActivity.AccountStatusSetup);


        private readonly AdvancedMenuDelegateCommand _CustomizeCustomerControlPanel =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.CustomerControlPanelCustomization);

        /// <summary>
        /// Gated by admin rights. Execution goes to
        /// SoftwareUpdatesConfigurationController.DoConfig.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _ConfigureSoftwareUpdatesCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.NonApplicable);

        /// <summary>
        /// Carries the OSGThirdPartyPrint activity. Its Execute handler shows the controller
        /// without passing that activity.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _SetupOSGThirdPartyPrintCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.OSGThirdPartyPrint);

        /// <summary>
        /// COMMAND - PaymentServicesDashboardCommand
        /// Type: Menu
        /// Linked to the Tools > Admin > Payment Services Dashboard menu item.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.PaymentServicesDashboard)]
        public ICommand PaymentServicesDashboardCommand => _PaymentServicesDashboardCommand;

        /// <summary>
        /// Declared after its property, which is fine because field initializers run before the
        /// constructor regardless of their position in the class.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _PaymentServicesDashboardCommand =
            new AdvancedMenuDelegateCommand(activity: UMSActivity.NonApplicable);

        private void ConfigureSoftwareUpdatesCommand_Execute(object sender, EventArgs<object> e)
        {
            // All software update configuration is done inside the controller call.
            SoftwareUpdatesConfigurationController.DoConfig();
        }

        private void SetupOSGThirdPartyPrintCommand_Execute(object sender, EventArgs<object> e)
        {
             // No activity or argument is passed to this controller.
             SetupOSGThirdPartyPrintFormController.Show();
        }

        /// <summary>
        /// The admin check must run first because it overwrites e.CanExecute. The gateway check
        /// then ANDs onto that result.
        /// </summary>
        private void PaymentServicesDashboardCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            AdminCommand_CanExecute(sender: sender, e: e);
            // The && short-circuits, so non-admins never resolve the provider. GetRequiredService
            // throws if IDashboardProvider is not registered. A null gateway list falls through ??
            // to false, and an empty list gives false from Any(). For example, an admin with two
            // dashboard gateways gets true, and an admin with none gets false.
            e.CanExecute = e.CanExecute && 
                           (Nordabex.Ums.Client.ServiceProvider.ClientServiceProvider.GetRequiredService<Nordabex.Providers.Payments.Core.Abstractions.IDashboardProvider>()?
                                            .GetGatewaysForDashboard()?.Any() ?? false);
        }

        private void PaymentServicesDashboardCommand_Execute(object sender, EventArgs<object> e)
        {
            // Runs only after CanExecute allowed it. The dashboard controller is shown with no
            // arguments.
            PaymentServicesDashboardController.Show();
        }

        /// <summary>
        /// The base initialization runs first. The call recorder flag is then read once and cached,
        /// and it is not refreshed later in this class.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Until this runs, ConfigureCallRecorderCommand_CanExecute returns false for everyone.
            CallRecorderSupportsClientSideConfiguration = VOIPConfigurationController.GetSupportsClientSideCallRecorderConfiguration();
        }

        protected override void OnIsCompanySelectedChanged()
        {
            // Base handling runs before the refresh below.
            base.OnIsCompanySelectedChanged();
            // Only the Services command depends on company selection, so it is the only command
            // whose CanExecuteChanged is raised here.
            _SetupServicesCommand.RaiseCanExecuteChanged();
        }
    }
}
