using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class TransactionReversalForwardMoveTests
    {
        // Transaction reversal wizard, moved on with Next as its buttons move it: the options page hands its comment
        // on, and the result page picks up the error records so the error report can be printed.
        [Fact]
        public void NextCarriesTheOptionsForwardAndTheResultPageSeesTheErrors()
        {
            var wizard = ModuleRule.Without<TransactionReversalWizard>(typeof(WizardFormViewModel));
            wizard.ErrorRecords = new ModelCollection<ReversibleTransactionErrorRecord> { new ReversibleTransactionErrorRecord { HasErrors = true } };
            var details = new TransactionReversalDetailsViewModel();
            var result = new TransactionReversalResultViewModel();
            wizard.PageModels.Add(details);
            wizard.PageModels.Add(result);
            details.Comment = "Posted twice";

            wizard.MoveNext();

            Assert.Same(result, wizard.ActivePageModel);
            Assert.Equal("Posted twice", wizard.ReversalTransactionOptions?.Comment);
            Assert.True(result.HasTransactionErrors);
        }
    }
}
