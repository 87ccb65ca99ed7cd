/*
 * Creates the menu commands for miscellaneous transactions, transaction wizards and admin setup,
 * and exposes each one as an ICommand property tagged with its MenuItemEntryType. Simple form
 * commands are StandardFormMenuDelegateCommand instances built from a form type and an activity.
 * The rest are AdvancedMenuDelegateCommand instances; the constructor attaches an Execute handler
 * to each and a CanExecute handler to some. Most Execute handlers hand off to a controller's
 * static Show method. The CanExecute handlers set e.CanExecute from AccessHelper permission checks
 * or from AccessManager.IsAdmin. The last-search command is the most involved: it reruns the
 * stored search and opens a customer control panel only when the result carries a positive
 * customer or location ID.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Controllers.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Controllers.Admin;
using NORDABEX.UMS.Client.Controllers.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Controllers.Transactions;
using NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard;
using NORDABEX.UMS.Client.Forms.Wizards.MassAddUDCWizard;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using System.ComponentModel.Composition;
using System.Windows.Input;
using SDK = NORDABEX.UMS.SDK;
using MenuItemEntryType = NORDABEX.UMS.Shared.Models.UI.MenuItemEntryType;

namespace NORDABEX.UMS.Client.Commands.Managers;

/// <summary>
/// Exported as IUmsCommandManager for MEF discovery. The container builds it through the
/// parameterless constructor, which must create every command because the properties only return
/// these fields.
/// </summary>
[Export(typeof(IUmsCommandManager))]
public class MiscellaneousCommandManager : CommandManagerBase
{
    /// <summary>
    /// For the form commands, the generic argument names the form to open. The advanced commands
    /// below get their behaviour from handlers attached in the constructor.
    /// </summary>
    private readonly StandardFormMenuDelegateCommand<Forms.Transactions.SetupAdjustment> _AdjustmentsCommand;
    private readonly AdvancedMenuDelegateCommand _MiscFeesCommand;
    private readonly AdvancedMenuDelegateCommand _MiscWizardCommand;
    private readonly AdvancedMenuDelegateCommand _NSFsWizardCommand;
    private readonly AdvancedMenuDelegateCommand _ReversalsWizardCommand;
    private readonly AdvancedMenuDelegateCommand _RefundProcessWizardCommand;
    private readonly StandardFormMenuDelegateCommand<Forms.Transactions.SetupRefund> _RefundsCommand;
    private readonly StandardFormMenuDelegateCommand<Forms.Transactions.SetupBadDebtReinstatement> _ReinstateBadDebtCommand;
    private readonly StandardFormMenuDelegateCommand<Forms.Transactions.RefundChecks> _RefundCheckCommand;
    private readonly StandardFormMenuDelegateCommand<Forms.Process.ConvertSOCtoOC> _ConvertSOCToSCCommand;
    private readonly StandardFormMenuDelegateCommand<Forms.Transactions.TransferBalance> _TransferBalanceCommand;
    private readonly AdvancedMenuDelegateCommand _TransactionReversalCommand;
    private readonly AdvancedMenuDelegateCommand _CustomerContactWizardCommand;
    private readonly AdvancedMenuDelegateCommand _AmrConfigurationCommand;
    private readonly AdvancedMenuDelegateCommand _SetupFileConfigurationsCommand;
    private readonly AdvancedMenuDelegateCommand _MassAddDepositWizardCommand;
    private readonly AdvancedMenuDelegateCommand _PerformanceCenterCommand;
    /// <summary>
    /// Built with UMSActivity.None. Its enablement is decided in _LastSearchCommand_CanExecute from
    /// the customer and location search permissions.
    /// </summary>
    private readonly AdvancedMenuDelegateCommand _LastSearchCommand;
    private readonly AdvancedMenuDelegateCommand _MassAddUDCWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.SetupAdjustmentCommand)]
    public ICommand AdjustmentsCommand => _AdjustmentsCommand;

    [MenuItemEntryType(MenuItemEntryType.MiscellaneousFeesCommand)]
    public ICommand MiscFeesCommand => _MiscFeesCommand;

    [MenuItemEntryType(MenuItemEntryType.MiscTransactionsWizard)]
    public ICommand MiscWizardCommand => _MiscWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.NSFsWizardCommand)]
    public ICommand NSFsWizardCommand => _NSFsWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.ReversalsWizardCommand)]
    public ICommand ReversalsWizardCommand => _ReversalsWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.RefundProcessWizardCommand)]
    public ICommand RefundProcessWizardCommand => _RefundProcessWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.RefundsCommand)]
    public ICommand RefundsCommand => _RefundsCommand;

    [MenuItemEntryType(MenuItemEntryType.ReinstateBadDebtCommand)]
    public ICommand ReinstateBadDebtCommand => _ReinstateBadDebtCommand;

    [MenuItemEntryType(MenuItemEntryType.RefundCheckCommand)]
    public ICommand RefundCheckCommand => _RefundCheckCommand;

    [MenuItemEntryType(MenuItemEntryType.ConvertSOCToSCCommand)]
    public ICommand ConvertSOCToSCCommand => _ConvertSOCToSCCommand;

    [MenuItemEntryType(MenuItemEntryType.TransferBalanceCommand)]
    public ICommand TransferBalanceCommand => _TransferBalanceCommand;

    [MenuItemEntryType(MenuItemEntryType.TransactionReversalCommand)]
    public ICommand TransactionReversalCommand => _TransactionReversalCommand;

    [MenuItemEntryType(MenuItemEntryType.CustomerMaintenanceWizard)]
    public ICommand CustomerContactWizardCommand => _CustomerContactWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.ConfigureAMRTypeCommand)]
    public ICommand AmrConfigurationCommand => _AmrConfigurationCommand;

    [MenuItemEntryType(MenuItemEntryType.SetupFileConfigurationCommand)]
    public ICommand SetupFileConfigurationsCommand => _SetupFileConfigurationsCommand;

    [MenuItemEntryType(MenuItemEntryType.MassAddDepositWizard)]
    public ICommand MassAddDepositWizardCommand => _MassAddDepositWizardCommand;

    [MenuItemEntryType(MenuItemEntryType.PerformanceCenterCommand)]
    public ICommand PerformanceCenterCommand => _PerformanceCenterCommand;

    [MenuItemEntryType(MenuItemEntryType.LastSearchCommand)]
    public ICommand LastSearchCommand => _LastSearchCommand;

    [MenuItemEntryType(MenuItemEntryType.MassAddUDCWizard)]
    public ICommand MassAddUDCWizardCommand => _MassAddUDCWizardCommand;

    public MiscellaneousCommandManager()
    {
        // Standard form commands get no handlers here; the form type and activity are all the
        // constructor passes them.
        _AdjustmentsCommand = new StandardFormMenuDelegateCommand<Forms.Transactions.SetupAdjustment>(
            UMSActivity.TRAN_Adjustments);
        // Advanced commands are wired in two steps: construct with the activity, then subscribe
        // Execute, plus CanExecute where access follows a custom rule.
        _MiscFeesCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_MiscFees);
        _MiscFeesCommand.Execute += MiscFeesCommand_Execute;
        _MiscWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_MiscWizard);
        _MiscWizardCommand.Execute += MiscWizardCommand_Execute;
        _ReversalsWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_ReversalsWizard);
        _ReversalsWizardCommand.Execute += ReversalsWizardCommand_Execute;
        _NSFsWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_NSF);
        _NSFsWizardCommand.Execute += NSFsWizardCommand_Execute;
        _RefundProcessWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_RefundProcessWizard);
        _RefundProcessWizardCommand.Execute += RefundProcessWizardCommand_Execute;
        _RefundsCommand = new StandardFormMenuDelegateCommand<Forms.Transactions.SetupRefund>(
            UMSActivity.TRAN_Refunds);
        _ReinstateBadDebtCommand = new StandardFormMenuDelegateCommand<Forms.Transactions.SetupBadDebtReinstatement>(
            UMSActivity.TRAN_SetupBadDebtReinstatement);
        _RefundCheckCommand = new StandardFormMenuDelegateCommand<Forms.Transactions.RefundChecks>(
            UMSActivity.TRAN_RefundChecks);
        _ConvertSOCToSCCommand = new StandardFormMenuDelegateCommand<Forms.Process.ConvertSOCtoOC>(
            UMSActivity.TRAN_ConvertSOCtoOC);
        _TransferBalanceCommand = new StandardFormMenuDelegateCommand<Forms.Transactions.TransferBalance>(
            UMSActivity.TRAN_TransferBalance);
        _TransactionReversalCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_TransactionReversal);
        _TransactionReversalCommand.Execute += TransactionReversalCommand_Execute;
        _CustomerContactWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.TRAN_CustomerContactWizard);
        // The customer contact wizard is enabled by a delete permission on its activity, not a
        // view permission like the configuration commands below.
        _CustomerContactWizardCommand.CanExecute += _CustomerContactWizardCommand_CanExecute;
        _CustomerContactWizardCommand.Execute += _CustomerContactWizardCommand_Execute;
        // The AMR and setup-file configuration commands use ADMN_ activities, and each CanExecute
        // handler checks CanView on that same activity.
        _AmrConfigurationCommand = new AdvancedMenuDelegateCommand(UMSActivity.ADMN_AmrTypesConfiguration);
        _AmrConfigurationCommand.CanExecute += _AmrConfigurationCommand_CanExecute;
        _AmrConfigurationCommand.Execute += _AmrConfigurationCommand_Execute;
        _SetupFileConfigurationsCommand = new AdvancedMenuDelegateCommand(UMSActivity.ADMN_SetupFileConfigurations);
        _SetupFileConfigurationsCommand.CanExecute += _SetupFileConfigurationsCommand_CanExecute;
        _SetupFileConfigurationsCommand.Execute += _SetupFileConfigurationsCommand_Execute;
        _MassAddDepositWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.MAIN_MassAddDepositWizard);
        _MassAddDepositWizardCommand.Execute += _MassAddDepositWizardCommand_Execute;
        _PerformanceCenterCommand = new AdvancedMenuDelegateCommand(UMSActivity.ADMN_PerformanceCenter);
        _PerformanceCenterCommand.Execute += _PerformanceCenterCommand_Execute;
        // Only the last-search command is built with UMSActivity.None, so its access rule lives
        // entirely in its CanExecute handler.
        _LastSearchCommand = new AdvancedMenuDelegateCommand(UMSActivity.None);
        _LastSearchCommand.CanExecute += _LastSearchCommand_CanExecute;
        _LastSearchCommand.Execute += _LastSearchCommand_Execute;
        _MassAddUDCWizardCommand = new AdvancedMenuDelegateCommand(UMSActivity.MAIN_MassAddUDCWizard);
        _MassAddUDCWizardCommand.CanExecute += _MassAddUDCWizardCommand_CanExecute;
        _MassAddUDCWizardCommand.Execute += _MassAddUDCWizardCommand_Execute;
    }

    private void MiscFeesCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // Reads the MDI host once. If it is null the command returns without doing anything,
        // because ShowFormEx is an instance call on that host.
        ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
        if (nordabexMDI == null) return;
        // Opens the miscellaneous-fee editor through an AddModeFormInstanceController for that
        // form type and passes TRAN_MiscFees as the activity.
        nordabexMDI.ShowFormEx<NORDABEX.UMS.Client.Forms.Transactions.EditAMiscellaneousFee>(
            new FWK.UI.Controllers.AddModeFormInstanceController<NORDABEX.UMS.Client.Forms.Transactions.EditAMiscellaneousFee>(),
            UMSActivity.TRAN_MiscFees);
    }

    private void MiscWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // Passes the command's own activity, plus false and an empty string as the controller's
        // second and third arguments.
        MiscellaneousTransactionWizardController.Show(UMSActivity.TRAN_MiscWizard, false, "");
    }

    private void ReversalsWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // The reversal and NSF commands share TransactionsWizardController and differ only in the
        // activity and TransactionsType passed to it.
        TransactionsWizardController.Show(UMSActivity.TRAN_ReversalsWizard, TransactionsType.Reversal);
    }

    private void NSFsWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        TransactionsWizardController.Show(UMSActivity.TRAN_NSF, TransactionsType.NSF);
    }

    private void RefundProcessWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        Forms.Wizards.RefundProcessWizard.RefundProcessWizardController.Show(UMSActivity.TRAN_RefundProcessWizard);
    }

    private void TransactionReversalCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        TransactionReversalController.Show(UMSActivity.TRAN_TransactionReversal);
    }

    private void _CustomerContactWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        CustomerContactWizardController.Show(UMSActivity.TRAN_CustomerContactWizard);
    }

    private void _CustomerContactWizardCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        // Uses CanDelete rather than CanView, so a user who may only view
        // TRAN_CustomerContactWizard cannot start the wizard.
        e.CanExecute = AccessHelper.CanDelete(UMSActivity.TRAN_CustomerContactWizard);
    }

    private void _AmrConfigurationCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // Receives the MDI host as its argument rather than an activity; the same pattern is used
        // for setup-file configurations.
        SetupAmrTypesController.Show(AccessManager.CUSIMDI);
    }

    private void _AmrConfigurationCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        // The command is enabled exactly when the user may view ADMN_AmrTypesConfiguration, the
        // activity the command was built with.
        e.CanExecute = AccessHelper.CanView(UMSActivity.ADMN_AmrTypesConfiguration);
    }

    private void _SetupFileConfigurationsCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        SetupFileConfigurationsController.Show(AccessManager.CUSIMDI);
    }

    private void _SetupFileConfigurationsCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        e.CanExecute = AccessHelper.CanView(UMSActivity.ADMN_SetupFileConfigurations);
    }

    private void _MassAddDepositWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // The mass-add-deposit wizard is opened with no arguments; its MAIN_MassAddDepositWizard
        // activity is given only to the command itself.
        Forms.Wizards.MassAddDepositWizard.MadwController.Show();
    }

    private void _PerformanceCenterCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // ShowMdi takes no arguments, so ADMN_PerformanceCenter is only attached to the command,
        // not passed to the controller.
        PerformanceCenterController.ShowMdi();
    }

    private void _LastSearchCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        // Requires view rights on both customer search and location search, because the rerun
        // search may return either a customer or a location.
        e.CanExecute = AccessHelper.CanView(UMSActivity.MAIN_CustomerSearch)
            && AccessHelper.CanView(UMSActivity.MAIN_LocationSearch);
    }

    private void _LastSearchCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // Reruns a search of SearchUtils.LastSearchType with an empty search string, with the MDI
        // host cast to IWin32Window as the owner window. The picked result is converted with
        // ToAccount, and ?. leaves location null when the search returns null.
        var location = NORDABEX.UMS.Client.Common.Utilities.SearchCustomerLocation(
            NORDABEX.UMS.Client.Common.Utils.SearchUtils.LastSearchType,
            string.Empty,
            (System.Windows.Forms.IWin32Window)AccessManager.CUSIMDI)?.ToAccount();

        // Opens the panel only when a positive customer or location ID is present. A null
        // location, a null part, or IDs of zero all fail, because lifted comparisons with null
        // yield false. For example, CustomerID 0 with LocationID 12 passes, while both IDs at 0
        // does not.
        if (location?.Customer?.CustomerID > 0 || location?.Location?.LocationID > 0)
        {
            // Shows the customer control panel for the found account as an MDI child, with
            // UMSActivity.None and the MDI host again cast to serve as the owner window.
            AccessManager.CUSIMDI.UmsExtendedMethods.ShowCustomerControlPanel(
                location,
                UMSActivity.None,
                ShowWindowStyle.MdiChild,
                (System.Windows.Forms.IWin32Window)AccessManager.CUSIMDI);
        }
    }

    private void _MassAddUDCWizardCommand_Execute(object sender, SDK.Common.EventArgs<object> e)
    {
        // Opens the wizard under the same MAIN_MassAddUDCWizard activity the command was built
        // with.
        MassAddUDCWizardController.Show(UMSActivity.MAIN_MassAddUDCWizard);
    }

    private void _MassAddUDCWizardCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
    {
        // Limited to administrators, the same rule the meter report manager applies to its
        // missing-meter command, so view or delete rights on MAIN_MassAddUDCWizard do not enable
        // it.
        e.CanExecute = AccessManager.IsAdmin;
    }
}
