/*
 * Exposes the general ledger setup menu as three commands discovered through the
 * IUmsCommandManager export. The chart of accounts and GL code commands are
 * StandardFormMenuDelegateCommand instances defined by their type argument and activity alone. The
 * QuickBooks Online command gets both its action and its enabled check from handlers the
 * constructor attaches. Both of those handlers depend on the same Setup_QuickBooksOnline activity
 * used in its field initializer.
 */
namespace NORDABEX.UMS.Client.Commands.Managers
{
    #region Using Directives

    using NORDABEX.UMS.Client.Common.Commands;
    using NORDABEX.UMS.Client.Controllers.Accounting;
    using NORDABEX.UMS.Client.Forms.CodeLibrary;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.SDK.Common;
    using NORDABEX.UMS.Shared.Models.UI;
    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Input;

    #endregion Using Directives

    /// <summary>
    /// This class is published under the IUmsCommandManager contract, so the composition container
    /// constructs it through the parameterless constructor.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
	public class GeneralLedgerCommandManager : CommandManagerBase
	{
		#region Commands

		private readonly StandardFormMenuDelegateCommand<SetupGLChartofAccounts> _SetupGLChartCommand =
				new StandardFormMenuDelegateCommand<SetupGLChartofAccounts>(UMSActivity.Setup_GL_Chart_of_Accounts);
		private readonly StandardFormMenuDelegateCommand<SetupGLCode> _SetupGLCodeCommand =
				new StandardFormMenuDelegateCommand<SetupGLCode>(UMSActivity.Setup_GL_Inspector_and_Tender); 
		/// <summary>
		/// This command carries no action of its own: Execute and CanExecute are both supplied by
		/// handlers attached in the constructor.
		/// </summary>
		private readonly AdvancedMenuDelegateCommand _SetupQuickbooksOnlineCommand =
			new AdvancedMenuDelegateCommand(UMSActivity.Setup_QuickBooksOnline);
		#endregion Commands
		#region Properties

		/// <summary>
		/// Get the Setup GL Chart Command
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.GenerealLedgerSetupChartOfAccounts)]
		public ICommand SetupGLChartCommand
		{
			get { return _SetupGLChartCommand; }
		}

		/// <summary>
		/// Get the Setup GL Code Command
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.GenerealLedgerSetupCode)]
		public ICommand SetupGLCodeCommand
		{
			get { return _SetupGLCodeCommand; }
		}

		/// <summary>
		/// Get the Quickbooks Online Setup Command
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.SetupQuickbooksOnline)]
		public ICommand SetupQuickbooksOnlineCommand
		{
			get { return _SetupQuickbooksOnlineCommand; }
		}

		#endregion Properties
		#region Constructors

		/// <summary>
		/// Initializes GeneralLedgerCommands
		/// </summary>
		public GeneralLedgerCommandManager()
		{
			_SetupQuickbooksOnlineCommand.Execute += SetupQuickBooksOnlineCommand_Execute;
			// Both subscriptions come after the field initializers have run, so the command
			// already exists here. They are never removed.
			_SetupQuickbooksOnlineCommand.CanExecute += this.SetupQuickBooksOnlineCommand_CanExecute;
		}

		#endregion Constructors
		#region Event Handlers

		/// <summary>
		/// Setup Quickbooks Online Command
		/// </summary>
		private void SetupQuickBooksOnlineCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
		{
			// This requires add permission on Setup_QuickBooksOnline. The check is redone each
			// time the handler runs, so a change in rights is reflected on the next query.
			e.CanExecute = AccessHelper.CanAdd(UMSActivity.Setup_QuickBooksOnline);
		}

		private void SetupQuickBooksOnlineCommand_Execute(object sender, EventArgs<object> e)
		{
			// The arguments are ignored, and the work is delegated entirely to the controller's
			// static Show.
			QuickBooksOnlineSetupController.Show();
		}

		#endregion Event Handlers
	}
}
