using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;

namespace Program.Tests.UiFramework
{
    public class TextPatternTests
    {
        // A text box of the edit forms checks its text against the pattern its Type names (the validation
        // pattern table) when the form's OK runs ValidateData: a state's or a work order code's description
        // (AlphaNumeric), a name in letters (Alphabets, as the ACH setup's bank name), the company note
        // (Character), the bank's address (NameNotEmpty, the lines of its address) and the proxy address
        // (NoSpecialCharacters, refusing only the characters the framework's text boxes block as special) pass
        // with what they are for.
        [Fact]
        public void FreeTextIsRefusedOnlyForWhatItsPatternNames()
        {
            Assert.True(IsValid(StringValidationExpression.AlphaNumeric, "New York"));
            Assert.True(IsValid(StringValidationExpression.Alphabets, "First National Bank"));
            Assert.True(IsValid(StringValidationExpression.Character, "Office closed 12/25, call 555-0100.\r\nBack on the 26th."));
            Assert.True(IsValid(StringValidationExpression.NameNotEmpty, "12 Main St.\r\nSpringfield, IL 62701"));
            Assert.True(IsValid(StringValidationExpression.NoSpecialCharacters, "http://proxy.example.com"));
            Assert.False(IsValid(StringValidationExpression.NoSpecialCharacters, "proxy{1}"));
        }

        private static bool IsValid(StringValidationExpression type, string text)
        {
            using (var host = new Form())
            {
                var box = new NordabexLblStrTxtGrp { LabelText = "Text", Name = "ltgText", TextBoxMultiline = true, Type = type };
                host.Controls.Add(box);
                box.NordabexTextBox.Text = text;
                box.NordabexTextBox.ValidateData();
                return box.NordabexTextBox.IsValid;
            }
        }
    }
}
