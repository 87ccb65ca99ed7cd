/*
 * Exposes the code-library setup menu entries as WPF ICommand properties and is published to MEF
 * as an IUmsCommandManager. The constructor builds every command once into a readonly field, each
 * with a UMSActivity value. Most are generic form commands whose type argument is the setup form
 * they are bound to. Two are AdvancedMenuDelegateCommand instances with no form type; their
 * behaviour comes from Execute handlers in this class that show a controller. Each public property
 * is tagged with a MenuItemEntryType value and returns its field, so the command a property hands
 * out never changes after construction.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SDK.Common;
using System.ComponentModel.Composition;

namespace NORDABEX.UMS.Client.Commands.Managers
{
	/// <summary>
	/// With no ImportingConstructor, MEF creates this part through the parameterless constructor,
	/// so all command setup has to live there.
	/// </summary>
	[Export(typeof(IUmsCommandManager))]
	public class LookupCommandManager : CommandManagerBase
	{
		/// <summary>
		/// The type argument is the setup form bound to the command. The property exposes only
		/// ICommand, so callers cannot reach members specific to the generic command.
		/// </summary>
		private readonly StandardFormMenuDelegateCommand<SetupBillPeriod> _SetupBillPeriodCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryBillPeriod)]
		public System.Windows.Input.ICommand SetupBillPeriodCommand { get { return _SetupBillPeriodCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupCycle> _SetupCycleCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryCycle)]
		public System.Windows.Input.ICommand SetupCycleCommand { get { return _SetupCycleCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupRoute> _SetupRouteCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryRoute)]
		public System.Windows.Input.ICommand SetupRouteCommand { get { return _SetupRouteCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupAdjustmentReason> _SetupAdjustmentReasonCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryAdjustmentReason)]
		public System.Windows.Input.ICommand SetupAdjustmentReasonCommand { get { return _SetupAdjustmentReasonCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupBank> _SetupBankCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryBank)]
		public System.Windows.Input.ICommand SetupBankCommand { get { return _SetupBankCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupMeterSituationCode> _SetupMeterSituationCodeCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryMeterSituationCode)]
		public System.Windows.Input.ICommand SetupMeterSituationCodeCommand { get { return _SetupMeterSituationCodeCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupMultipleFixedItems> _SetupMultipleFixedItemCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryMultipleFixedItem)]
		public System.Windows.Input.ICommand SetupMultipleFixedItemCommand { get { return _SetupMultipleFixedItemCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupTestingCompany> _SetupTestingCompanyCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryTestingCompany)]
		public System.Windows.Input.ICommand SetupTestingCompanyCommand { get { return _SetupTestingCompanyCommand; } }

		/// <summary>
		/// Carries no form type. Executing it runs only what is subscribed to its Execute event,
		/// which the constructor wires to SetupTestersCommand_Execute.
		/// </summary>
		private readonly AdvancedMenuDelegateCommand _SetupTestersCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryTester)]
		public System.Windows.Input.ICommand SetupTestersCommand { get { return _SetupTestersCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupUserDefinedCode> _SetupUserDefinedCodeCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryUserDefinedCode)]
		public System.Windows.Input.ICommand SetupUserDefinedCodeCommand { get { return _SetupUserDefinedCodeCommand;} }

		/// <summary>
		/// The field and property say ServiceOrder, but the form type bound here is
		/// SetupWorkOrderCategory, and the next command likewise binds SetupWorkOrderCode.
		/// </summary>
		private readonly StandardFormMenuDelegateCommand<SetupWorkOrderCategory> _SetupServiceOrderCategoryCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryServiceOrderCategory)]
		public System.Windows.Input.ICommand SetupServiceOrderCategoryCommand { get { return _SetupServiceOrderCategoryCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupWorkOrderCode> _SetupServiceOrderCodeCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryServiceOrderCode)]
		public System.Windows.Input.ICommand SetupServiceOrderCodeCommand { get { return _SetupServiceOrderCodeCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupServiceOrderTemplate> _SetupServiceOrderTemplatesCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryServiceOrderTemplate)]
		public System.Windows.Input.ICommand SetupServiceOrderTemplatesCommand { get { return _SetupServiceOrderTemplatesCommand; } }

		/// <summary>
		/// The field and property name a company note category, but the bound form is
		/// SetupRouteNote. The constructor also builds it with the enterprise route-note activity
		/// rather than a CodeLibrary one.
		/// </summary>
		private readonly StandardFormMenuDelegateCommand<SetupRouteNote> _SetupCompanyNoteCategoryCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryCompanyNoteCategory)]
		public System.Windows.Input.ICommand SetupCompanyNoteCategoryCommand { get { return _SetupCompanyNoteCategoryCommand; } }

		private readonly StandardFormMenuDelegateCommand<SetupCustomerNoteType> _SetupCustomerNoteTypeCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryCustomerNoteType)]
		public System.Windows.Input.ICommand SetupCustomerNoteTypeCommand { get {return _SetupCustomerNoteTypeCommand; } }


		/// <summary>
		/// The form type comes from the common contacts forms namespace, not the code-library forms
		/// imported above, so it is written with its namespace.
		/// </summary>
		private readonly StandardFormMenuDelegateCommand<Common.Forms.Contacts.SetupContactType> _SetupContactTypeCommand;
		[MenuItemEntryType(MenuItemEntryType.CodeLibraryContactType)]
		public System.Windows.Input.ICommand SetupContactTypeCommand { get {return _SetupContactTypeCommand; } }

		/// <summary>
		/// Follows the same pattern as the testers command: no form type, with behaviour supplied
		/// by SetupLocationTemplates_Execute.
		/// </summary>
		private readonly AdvancedMenuDelegateCommand _SetupLocationTemplates;
		[MenuItemEntryType(MenuItemEntryType.CodeLibrarySetupLocationTemplates)]
		public System.Windows.Input.ICommand SetupLocationTemplates { get { return _SetupLocationTemplates; } }
		/// <summary>
		/// Every field is readonly, so each command must be assigned here. A property whose field
		/// was left unassigned would return null to the menu.
		/// </summary>
		public LookupCommandManager()
		{
			_SetupBillPeriodCommand = new StandardFormMenuDelegateCommand<SetupBillPeriod>(UMSActivity.MenuHandlerCodeLibraryBillPeriod);
			_SetupCycleCommand = new StandardFormMenuDelegateCommand<SetupCycle>(UMSActivity.MenuHandlerCodeLibraryCycle);
			_SetupRouteCommand = new StandardFormMenuDelegateCommand<SetupRoute>(UMSActivity.MenuHandlerCodeLibraryRoute);
			_SetupAdjustmentReasonCommand = new StandardFormMenuDelegateCommand<SetupAdjustmentReason>(UMSActivity.MenuHandlerCodeLibraryAdjustmentReason);
			_SetupBankCommand = new StandardFormMenuDelegateCommand<SetupBank>(UMSActivity.MenuHandlerCodeLibraryBank);
			_SetupMeterSituationCodeCommand = new StandardFormMenuDelegateCommand<SetupMeterSituationCode>(UMSActivity.MenuHandlerCodeLibraryMeterSituationCode);
			_SetupMultipleFixedItemCommand = new StandardFormMenuDelegateCommand<SetupMultipleFixedItems>(UMSActivity.MenuHandlerCodeLibraryMultipleFixedItems);
			_SetupTestingCompanyCommand = new StandardFormMenuDelegateCommand<SetupTestingCompany>(UMSActivity.MenuHandlerCodeLibraryTestingCompany);
			// The activity is passed both here and again to TesterMaintenanceController.Show in
			// the handler, so the two should stay in step.
			_SetupTestersCommand = new AdvancedMenuDelegateCommand(UMSActivity.MenuHandlerCodeLibraryTester);
			// Subscribing right after construction means the command has a handler before any
			// caller can reach it through the property. Without this line, executing it would run
			// nothing from this class.
			_SetupTestersCommand.Execute += SetupTestersCommand_Execute;
			_SetupUserDefinedCodeCommand = new StandardFormMenuDelegateCommand<SetupUserDefinedCode>(UMSActivity.MenuHandlerCodeLibraryUserDefinedCode);
			// The explicit Forms.CodeLibrary qualifier names the same type the field declares
			// through the using directive; the assignment only compiles because the two match.
			_SetupServiceOrderCategoryCommand = new StandardFormMenuDelegateCommand<Forms.CodeLibrary.SetupWorkOrderCategory>(UMSActivity.MenuHandlerCodeLibraryServiceOrderCategory);
			_SetupServiceOrderCodeCommand = new StandardFormMenuDelegateCommand<SetupWorkOrderCode>(UMSActivity.MenuHandlerCodeLibraryServiceOrderCode);
			_SetupServiceOrderTemplatesCommand = new StandardFormMenuDelegateCommand<SetupServiceOrderTemplate>(UMSActivity.MenuHandlerCodeLibraryServiceOrderTemplate);
			// Unlike its neighbours, this entry uses the enterprise route-note activity.
			_SetupCompanyNoteCategoryCommand = new StandardFormMenuDelegateCommand<SetupRouteNote>(UMSActivity.MenuHandlerEnterpriseEditRouteNoteType);
            _SetupCustomerNoteTypeCommand = new StandardFormMenuDelegateCommand<SetupCustomerNoteType>(UMSActivity.MenuHandlerCodeLibraryCustomerNoteType);
            _SetupContactTypeCommand = new StandardFormMenuDelegateCommand<Common.Forms.Contacts.SetupContactType>(UMSActivity.MenuHandlerCodeLibraryContactType);
            // Built like the testers command, with its Execute handler attached on the next line.
            _SetupLocationTemplates = new AdvancedMenuDelegateCommand(UMSActivity.MenuHandlerCodeLibrarySetupLocationTemplates);
			_SetupLocationTemplates.Execute += SetupLocationTemplates_Execute;
		}

		/// <summary>
		/// Ignores both the sender and the event payload. It opens the tester maintenance
		/// controller with the same activity value the command was built with.
		/// </summary>
		private void SetupTestersCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
		{
			TesterMaintenanceController.Show(UMSActivity.MenuHandlerCodeLibraryTester);
		}

		/// <summary>
		/// Unlike the testers handler, no activity value is passed on. The controller is shown from
		/// the common location forms namespace, and sender and payload are ignored.
		/// </summary>
		private void SetupLocationTemplates_Execute(object sender, SDK.Common.EventArgs<object> e)
		{
			Common.Forms.Location.SetupLocationTemplatesController.Show();
		}
	}
}
