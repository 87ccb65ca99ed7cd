using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Program.Tests.Modules;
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

        // Location permit (AddEditLocationPermit), laid out by its own designer: a permit number with
        // digits, as permit numbers are, and a description with them pass their boxes' checks.
        [Fact]
        public void LocationPermitNumberMayHoldDigits()
        {
            var form = ModuleRule.Without<AddEditLocationPermit>(typeof(Form));
            using (form)
            {
                // The OK/Cancel buttons hold WPF elements, so the group is made without them.
                var buttons = ModuleRule.Without<NordabexOKCancelBtnGrp>(typeof(NordabexUserControl));
                form.Controls.Add(buttons);
                typeof(NordabexBaseEditForm).GetField("ocgOKCancel", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, buttons);
                typeof(NordabexBaseEditForm).GetField("eprValidate", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, new NordabexErrorProvider());
                ModuleRule.Run(form, "InitializeComponent");
                var permit = (NordabexLblStrTxtGrp)ModuleRule.Get(form, "ltgPermitNo");

                permit.NordabexTextBox.Text = "BP-2024-17";
                permit.NordabexTextBox.ValidateData();
                Assert.True(permit.NordabexTextBox.IsValid, permit.NordabexTextBox.MessageKey);

                var description = (NordabexLblStrTxtGrp)ModuleRule.Get(form, "ltgDescription");
                description.NordabexTextBox.Text = "Sprinkler, 2nd floor";
                description.NordabexTextBox.ValidateData();
                Assert.True(description.NordabexTextBox.IsValid, description.NordabexTextBox.MessageKey);
            }
        }
    }
}
