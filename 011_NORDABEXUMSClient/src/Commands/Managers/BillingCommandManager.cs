/*
 * Publishes eight billing and processing commands to the menu system: the class is exported
 * through MEF under the IUmsCommandManager contract, and each command is exposed as an ICommand
 * property tagged with its MenuItemEntryType. Every command is a StandardFormMenuDelegateCommand
 * whose generic argument is the form it is for and whose constructor argument is a UMSActivity.
 * Two commands get extra gates from handlers in this class. The meter-read import answers a
 * VerifyLicense event from the manager's AMR license flag, and the account-level budgets command
 * narrows its CanExecute result by a company option. The other six commands rely only on what the
 * standard command does with its activity.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel.Composition;
using UMSBilling = NORDABEX.UMS.Client.Forms.Billing;
using UMSProcess = NORDABEX.UMS.Client.Forms.Process;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// MEF creates this class through its parameterless constructor, the only one declared.
    /// </summary>
    [Export(typeof(FWK.UI.IUmsCommandManager))]
    public class BillingCommandManager : CommandManagerBase
    {
        /// <summary>
        /// The generic argument names the form a command is for. Billing and Process forms come
        /// through the aliases declared above, and the import form comes from ExternalInterfaces.
        /// </summary>
        private readonly StandardFormMenuDelegateCommand<UMSBilling.PrepareForMeterReads> _PrepareMeterReadsCommand;
        private readonly StandardFormMenuDelegateCommand<Forms.ExternalInterfaces.ImportMeterReads> _ImportMeterReadsCommand;
        private readonly StandardFormMenuDelegateCommand<UMSBilling.MakeCorrectionToReadingDates> _MakeCorrectionsToReadingDatesCommand;
        private readonly StandardFormMenuDelegateCommand<UMSBilling.ChooseARouteToResequence> _ResequenceRouteCommand;
        private readonly StandardFormMenuDelegateCommand<UMSBilling.BillProcess> _ProcessBillsCommand;
        private readonly StandardFormMenuDelegateCommand<UMSProcess.DepositProcess> _ProcessDepositsCommand;
        private readonly StandardFormMenuDelegateCommand<UMSProcess.CreateDelinquency> _CreateDelinquencyCommand;
        private readonly StandardFormMenuDelegateCommand<UMSBilling.AccountLevelBudgets> _AccountLevelBudgetsCommand;

        #region Properties

        /// <summary>
        /// Each property exposes a readonly field as ICommand, so consumers get the same instance
        /// on every read and cannot replace it.
        /// </summary>
        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.PrepareForMeterReads)]
        public System.Windows.Input.ICommand PrepareMeterReadsCommand { get { return _PrepareMeterReadsCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ImportMeterReads)]
        public System.Windows.Input.ICommand ImportMeterReadsCommand { get { return _ImportMeterReadsCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.MakeCorrectionsToReadingDates)]
        public System.Windows.Input.ICommand MakeCorrectionsToReadingDatesCommand { get { return _MakeCorrectionsToReadingDatesCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ResequenceRoute)]
        public System.Windows.Input.ICommand ResequenceRouteCommand { get { return _ResequenceRouteCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ProcessBills)]
        public System.Windows.Input.ICommand ProcessBillsCommand { get { return _ProcessBillsCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.ProcessDeposits)]
        public System.Windows.Input.ICommand ProcessDepositsCommand { get { return _ProcessDepositsCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.CreateDelinquency)]
        public System.Windows.Input.ICommand CreateDelinquencyCommand { get { return _CreateDelinquencyCommand; } }

        [MenuItemEntryType(Shared.Models.UI.MenuItemEntryType.AccountLevelBudgets)]
        public System.Windows.Input.ICommand AccountLevelBudgetsCommand { get { return _AccountLevelBudgetsCommand; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the standard form menu delegate.
        /// </summary>
        public BillingCommandManager()
        {
            _PrepareMeterReadsCommand = new StandardFormMenuDelegateCommand<UMSBilling.PrepareForMeterReads>(UMSActivity.PrepareForMeterReads);
            _ImportMeterReadsCommand = new StandardFormMenuDelegateCommand<Forms.ExternalInterfaces.ImportMeterReads>(UMSActivity.PrepareForMeterReads);
            // Only this command subscribes to VerifyLicense in this class, so the AMR license is
            // checked for the import and not for the other billing commands.
            _ImportMeterReadsCommand.VerifyLicense += AMR_VerifyLicense;
            _MakeCorrectionsToReadingDatesCommand = new StandardFormMenuDelegateCommand<UMSBilling.MakeCorrectionToReadingDates>(UMSActivity.MakeCorrectionToReadingDates);
            _ResequenceRouteCommand = new StandardFormMenuDelegateCommand<UMSBilling.ChooseARouteToResequence>(UMSActivity.ChooseARouteToResequence);
            _ProcessBillsCommand = new StandardFormMenuDelegateCommand<UMSBilling.BillProcess>(UMSActivity.BillProcess);
            _ProcessDepositsCommand = new StandardFormMenuDelegateCommand<UMSProcess.DepositProcess>(UMSActivity.DepositProcess);
            _CreateDelinquencyCommand = new StandardFormMenuDelegateCommand<UMSProcess.CreateDelinquency>(UMSActivity.CreateDelinquency);
            // This is the only command here given an explicit AccessPermission, AllAccess, in
            // addition to its activity.
            _AccountLevelBudgetsCommand = new StandardFormMenuDelegateCommand<UMSBilling.AccountLevelBudgets>(UMSActivity.AccountLevelBudgetsScreen, FWK.UI.AccessPermission.AllAccess);
            // The handler below only narrows the value it finds in the event args, so this command
            // stays disabled whenever that value is already false.
            _AccountLevelBudgetsCommand.CanExecute += _AccountLevelBudgetsCommand_CanExecute;

        }

        /// <summary>
        /// Handles the VerifyLicense event of the AMR control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NORDABEX.UMS.FWK.UI.VerifyLicenseEventArgs"/> instance containing the event data.</param>
        private void AMR_VerifyLicense(object sender, FWK.UI.VerifyLicenseEventArgs e)
        {
            // The license flag comes from the manager carried by the event args, and IsValid is
            // set to it directly, true or false, with no other check.
            e.IsValid = e.Manager.IsAMRInterfaceLicensed;
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the CanExecute event of the account level budgets command.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NORDABEX.UMS.SDK.Common.CanExecuteEventArgs&lt;System.Object&gt;"/> instance containing the event data.</param>
        private void _AccountLevelBudgetsCommand_CanExecute(object sender, SDK.Common.CanExecuteEventArgs<object> e)
        {
            // A logical AND keeps any earlier denial. True on entry with UseAccountBudgets false
            // gives false, and false on entry gives false whatever the option is. Only true on
            // entry with the option on leaves the command enabled. The option is read from the
            // CompanyOptions singleton on every query, so a change to it applies the next time
            // CanExecute is evaluated.
            e.CanExecute = e.CanExecute && FWK.UI.CompanyOptions.Instance.UseAccountBudgets;
        }


        #endregion
    }
}
