using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class EditFormValidationTests
    {
        // The mandatory code box of the fiscal period dialog (EditFiscalPeriod, opened from Edit
        // Company and Edit Property), set up as its designer sets it, is the check the dialog's
        // ValidateData runs on it: empty, it is refused with a message naming its caption; filled,
        // it passes. (The dialog itself can't be built under Mono: see the report.)
        [Fact]
        public void FiscalPeriodCodeLeftEmptyIsRefused()
        {
            using (var host = new Form())
            {
                var code = new NordabexLblStrTxtGrp
                {
                    IsMandatory = true,
                    LabelText = "Code",
                    Name = "txtCode",
                    TextBoxMaxLength = 10,
                    Type = StringValidationExpression.generic
                };
                host.Controls.Add(code);

                code.NordabexTextBox.Text = "  ";
                code.NordabexTextBox.ValidateData();
                Assert.False(code.NordabexTextBox.IsValid);
                Assert.Equal("Code is required.", code.NordabexTextBox.MessageKey);

                code.NordabexTextBox.Text = "FY26";
                code.NordabexTextBox.ValidateData();
                Assert.True(code.NordabexTextBox.IsValid);
                Assert.Equal("", code.NordabexTextBox.MessageKey);
            }
        }
    }
}
