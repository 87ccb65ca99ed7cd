/*
 * Exposes the stock module's menu commands through MEF as an IUmsCommandManager: proxy voting plus
 * three report forms. The constructor creates each command and hooks its license check, its
 * availability check and, for proxy voting only, its execution. Every command's license check
 * reads the manager's stock-module license flag. Availability is asked of the server on each
 * CanExecute evaluation, so when the company's stock options are missing or the module is off,
 * every command here is disabled.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Forms.Location.StockModule;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Windows;


namespace NORDABEX.UMS.Client.Commands.Managers
{
    /// <summary>
    /// The Export attribute lets MEF composition supply this class wherever an IUmsCommandManager
    /// is imported.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class StockCommandManager : CommandManagerBase
    {
        #region Constructors & Destructor

        public StockCommandManager()
        {
            // Proxy voting is the only command here with its own Execute handler and a role- and
            // permission-based CanExecute; the three report commands share StockModule_CanExecute.
            _ProxyVotingCommand = new AdvancedMenuDelegateCommand(UMSActivity.ProxyVoting);
            _ProxyVotingCommand.Execute += ProxyVotingCommand_Execute;
            _ProxyVotingCommand.CanExecute += ProxyVotingCommand_CanExecute;
            _ProxyVotingCommand.VerifyLicense += StockModule_VerifyLicense;

            _StockReportCommand = new ReportFormMenuDelegateCommand<StockReport>(ReportTypeEnum.StockReport, UMSActivity.StockReport);
            _StockReportCommand.VerifyLicense += StockModule_VerifyLicense;
            _StockReportCommand.CanExecute += StockModule_CanExecute;

            _MailingLabelsMergeCommand = new ReportFormMenuDelegateCommand<StockMailingLabelsMergeReport>(ReportTypeEnum.MailingLabelsMerge, UMSActivity.MailingLabelsMerge);
            _MailingLabelsMergeCommand.VerifyLicense += StockModule_VerifyLicense;
            _MailingLabelsMergeCommand.CanExecute += StockModule_CanExecute;

            _CountSharesCommand = new ReportFormMenuDelegateCommand<CountSharesReport>(ReportTypeEnum.CountShares, UMSActivity.CountShares);
            _CountSharesCommand.VerifyLicense += StockModule_VerifyLicense;
            _CountSharesCommand.CanExecute += StockModule_CanExecute;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Written on every ProxyVotingCommand_CanExecute call and read only inside that call, so
        /// they hold the permissions from the latest evaluation.
        /// </summary>
        private AccessPermission ResetVotesPermissionLevel;
        private AccessPermission PrintBallotsPermissionLevel;
        private AccessPermission VotingListPermissionLevel;

        private readonly AdvancedMenuDelegateCommand _ProxyVotingCommand;

        /// <summary>
        /// The flags tag this property as a menu command of the Advanced kind; the report
        /// properties below carry Report, MailingLabelsReport or CountSharesReport instead.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.MenuCommand | MenuItemEntryType.Advanced)]
        public ICommand ProxyVotingCommand
        {
            get
            {
                return _ProxyVotingCommand;
            }
        }

        private readonly ReportFormMenuDelegateCommand<StockReport> _StockReportCommand;

        [MenuItemEntryType(MenuItemEntryType.MenuCommand | MenuItemEntryType.Report)]
        public ICommand StockReportCommand
        {
            get
            {
                return _StockReportCommand;
            }
        }

        private readonly ReportFormMenuDelegateCommand<StockMailingLabelsMergeReport> _MailingLabelsMergeCommand;

        [MenuItemEntryType(MenuItemEntryType.MenuCommand | MenuItemEntryType.MailingLabelsReport)]
        public ICommand MailingLabelsMergeCommand
        {
            get
            {
                return _MailingLabelsMergeCommand;
            }
        }

        private readonly ReportFormMenuDelegateCommand<CountSharesReport> _CountSharesCommand;

        [MenuItemEntryType(MenuItemEntryType.MenuCommand | MenuItemEntryType.CountSharesReport)]
        public ICommand CountSharesCommand
        {
            get
            {
                return _CountSharesCommand;
            }
        }

        #endregion

        #region Event Handlers

        private void ProxyVotingCommand_Execute(object sender, EventArgs<object> e)
        {
            // Opens the proxy voting control panel for the ProxyVoting activity; sender and
            // arguments are not used.
            ProxyVotingControlPanelController.Show(UMSActivity.ProxyVoting);
        }

        private void ProxyVotingCommand_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {
            // The user's type ID is fetched from the administration service on every evaluation
            // and compared with this local constant; a match enables the command without looking
            // at permissions.
            int Company_Admin_UserTypeID = 4;
            var userType = WcfFactoryController.Invoke<IAdministration, User>(admin => admin.FetchUserInfo(AccessManager.UserIDNo)).UserType.UserTypeID;

            ResetVotesPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.ResetVotes);
            PrintBallotsPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.PrintBallots);
            VotingListPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.ViewVotingList);

            // A non-admin user is refused only when lacking all three voting rights: ResetVotes
            // below Modify by the enum's underlying value, and both PrintBallots and
            // ViewVotingList at None. For example, ResetVotes at Modify with the other two at None
            // still enables the command.
            if (userType == Company_Admin_UserTypeID)
                e.CanExecute = true;
            else if (ResetVotesPermissionLevel < AccessPermission.Modify &&
                PrintBallotsPermissionLevel == AccessPermission.None &&
                VotingListPermissionLevel == AccessPermission.None)
                e.CanExecute = false;
            else
                e.CanExecute = true;

            // This check runs after the role check and can only turn CanExecute off. Even the
            // admin case is disabled when the options are null or the stock module is off.
            var companyOptions = RemoteObjects.Invoke<ICompany, CompanyStockOptionModel>(objCompany => objCompany.GetCompanyStockOptions(AccessManager.CompanyID));
            if (companyOptions == null)
            {
                e.CanExecute = false;
                return;
            }
            if (companyOptions.IsStockModuleEnabled == false)
                e.CanExecute = false;
        }

        private void StockModule_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // Validity comes straight from the license manager carried in the event args; the same
            // handler serves all four commands.
            e.IsValid = e.Manager.IsStockModuleLicensed;
        }

        private void StockModule_CanExecute(object sender, CanExecuteEventArgs<object> e)
        {

            // Enabled exactly when the server returns stock options for the current company and
            // IsStockModuleEnabled is true; a null result disables the command.
            var companyOptions = RemoteObjects.Invoke<ICompany, CompanyStockOptionModel>(objCompany => objCompany.GetCompanyStockOptions(AccessManager.CompanyID));
            if (companyOptions != null)
            {
                if (companyOptions.IsStockModuleEnabled)
                    e.CanExecute = true;
                else
                    e.CanExecute = false;
            }
            else
                e.CanExecute = false;

                }

        #endregion
    }
}
