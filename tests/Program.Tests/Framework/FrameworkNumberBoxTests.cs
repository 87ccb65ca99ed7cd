/*
 * Checks validation and input handling in DecimalTextBox and IntegerTextBox. Malformed text fails
 * ValidateData, and a bound value keeps all four decimals when Scale is 4. The paste character
 * passes the key-press filter. Comparing against a control that holds a non-integer marks the box
 * invalid rather than throwing.
 */
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.TextBox;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Framework
{
    public class FrameworkNumberBoxTests
    {
        [Fact]
        public void DecimalBoxRejectsTextThatIsNoNumber()
        {
            using (var box = new DecimalTextBox { Text = "1.2.3" })
            {
                box.ValidateData();

                Assert.False(box.IsValid);
            }
        }

        [Fact]
        public void DecimalBoxStoresEveryDecimalOfItsScale()
        {
            // A rate kept to four places reaches the row as typed, not cut to two.
            var table = new DataTable("Rates");
            table.Columns.Add("Rate", typeof(decimal));
            table.Rows.Add(0m);
            using (var form = new Form())
            {
                var box = new DecimalTextBox { Precision = 9, Scale = 4 };
                form.Controls.Add(box);
                // The Text binding ties the box to the Rate column. WriteValue below pushes the
                // current text into the row at once, without waiting for a focus change.
                box.SetBinding(new Binding("Text", table, "Rate"));
                form.Show();

                box.Text = (1.2345m).ToString();
                box.DataBindings["Text"].WriteValue();

                Assert.Equal(1.2345m, table.Rows[0]["Rate"]);
                form.Close();
            }
        }

        [Fact]
        public void DecimalBoxLetsThePasteKeyThrough()
        {
            using (var box = new DecimalTextBox { Text = "12" })
            {
                box.SelectionStart = 1;
                // Character 22 is the one the test treats as paste. Handled staying false means
                // the key-press handler let it through to the box.
                var paste = new KeyPressEventArgs((char)22);

                ModuleRule.Run(box, "DecimalTextBox_KeyPress", box, paste);

                Assert.False(paste.Handled);
            }
        }

        [Fact]
        public void IntegerBoxComparedWithABoxHoldingNoWholeNumberIsInvalidInsteadOfThrowing()
        {
            using (var form = new Form())
            {
                var other = new UserControl { Text = "1.5" };
                var box = new IntegerTextBox { Text = "5" };
                form.Controls.Add(other);
                form.Controls.Add(box);
                // compareValidation, ControlToCompare and Operator are set together. ValidateData
                // then compares 5 with the other control's text 1.5, which is not a whole number.
                box.compareValidation = true;
                box.ControlToCompare = other;
                box.Operator = ValidationCompareOperator.LessThan;

                box.ValidateData();

                Assert.False(box.IsValid);
            }
        }
    }
}
