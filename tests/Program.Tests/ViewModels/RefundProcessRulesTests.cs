using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class RefundProcessRulesTests
    {
        [Fact]
        public void ProcessTypeChoiceReadsItsConstantValueAndUnreadableTextIsUndefined()
        {
            // The refund warnings page offers the server's process-type constants; each choice
            // stands for the process type its CONST_VAL numbers.
            var transfer = new ProcessTypeViewModel(new NORDABEXConstantEntry { CONST_VAL = "2", CONST_NAME = "Transfer Balance" });
            var unreadable = new ProcessTypeViewModel(new NORDABEXConstantEntry { CONST_VAL = "Transfer", CONST_NAME = "Transfer" });

            Assert.Equal(ControlEnumerations.ProcessType.TransferBalance, transfer.ProcessType);
            Assert.Equal(ControlEnumerations.ProcessType.undefined, unreadable.ProcessType);
        }
    }
}
