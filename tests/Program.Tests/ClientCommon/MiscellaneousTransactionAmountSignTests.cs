using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class MiscellaneousTransactionAmountSignTests
    {
        // Miscellaneous transaction wizard: an amount typed as a charge, then Back to switch the filter to credit and
        // Next again, is carried forward as a credit.
        [Fact]
        public void AnAmountEnteredAsAChargeBecomesACreditWhenTheFilterTurnsToCredit()
        {
            var wizard = ModuleRule.Without<MiscellaneousTransactionWizard>(typeof(WizardFormViewModel));
            wizard.SelectedFilterOption = MiscellaneousTransactionOption.Charge;
            var details = new MiscellaneousTransactionDetailsViewModel();
            wizard.PageModels.Add(details);
            details.Amount = 40m;

            wizard.SelectedFilterOption = MiscellaneousTransactionOption.Credit;
            ModuleRule.Run(details, "OnActivated", MoveDirection.Next);

            Assert.Equal(-40m, details.Amount);
        }
    }
}
