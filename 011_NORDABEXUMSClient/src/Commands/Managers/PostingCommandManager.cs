/*
 * Supplies three posting menu commands: post transactions, generate statements and export GL
 * transaction detail. Each is a form command tied to its own UMSActivity, and the class is
 * exported through MEF as an IUmsCommandManager. Only the GL export subscribes to VerifyLicense,
 * so it alone consults the accounting interface licence.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Forms.Process;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.UI;
using System.ComponentModel.Composition;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Commands.Managers
{
    [Export(typeof(IUmsCommandManager))]
    public class PostingCommandManager : CommandManagerBase
    {
        private readonly StandardFormMenuDelegateCommand<PostTransactions> _PostTransactionsCommand;
        private readonly StandardFormMenuDelegateCommand<StatementProcess> _GenerateStatementsCommand;
        private readonly StandardFormMenuDelegateCommand<ExportGLTransactionDetail> _ExportGLTransactionsCommand;

        [MenuItemEntryType(MenuItemEntryType.PostTransactionsForm)]
        public ICommand PostTransactionsCommand
        {
            get { return _PostTransactionsCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.GenerateStatementsForm)]
        public ICommand GenerateStatementsCommand
        {
            get { return _GenerateStatementsCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.ExportGLTransactions)]
        public ICommand ExportGLTransactionsCommand
        {
            get { return _ExportGLTransactionsCommand; }
        }

        public PostingCommandManager()
        {
            _PostTransactionsCommand = new StandardFormMenuDelegateCommand<PostTransactions>(UMSActivity.PostTransactions);
            _GenerateStatementsCommand = new StandardFormMenuDelegateCommand<StatementProcess>(UMSActivity.StatementProcess);

            _ExportGLTransactionsCommand = new StandardFormMenuDelegateCommand<ExportGLTransactionDetail>(UMSActivity.ExportGLTransactionDetailForm);
            // The handler is attached once, in the constructor. The other two commands get no
            // VerifyLicense handler here.
            _ExportGLTransactionsCommand.VerifyLicense += AccountingInterface_VerifyLicense;
        }

        /// <summary>
        /// Answers the check by copying IsAccountingInterfaceLicensed from the manager carried in
        /// the event args into e.IsValid. The answer goes back to the raiser through those same
        /// args, not through a return value.
        /// </summary>
        private void AccountingInterface_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            e.IsValid = e.Manager.IsAccountingInterfaceLicensed;
        }
    }
}
