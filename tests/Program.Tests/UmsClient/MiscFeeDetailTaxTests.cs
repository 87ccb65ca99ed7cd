/*
 * Checks that a miscellaneous fee line switched to a code with no tax row loses the tax carried
 * from the previous code. The form is created without its constructor, its combos and text groups
 * are placed on a host Form, and its fields are set through ModuleRule.Set. PopulateTotalAmount
 * runs inside a ModuleRule.Server scope that answers FetchMiscCodeTax with an empty table and
 * records the calls made. The totals are then read back from the text boxes.
 */
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class MiscFeeDetailTaxTests
    {
        // Miscellaneous fee line (EditMiscellaneousFeeDetails): after a taxed code, a code for
        // which the server returns no tax row carries no tax, so the line total is quantity times
        // unit cost (2 x 10.00 = 20.00).
        [Fact]
        public void ACodeWithoutTaxDropsThePreviousCodesTax()
        {
            using (var host = new Form())
            {
                var form = (EditMiscellaneousFeeDetails)FormatterServices.GetUninitializedObject(typeof(EditMiscellaneousFeeDetails));
                var codes = new DataTable();
                codes.Columns.Add("MiscCode");
                codes.Columns.Add("MiscCodeID", typeof(int));
                codes.Rows.Add("WATER", 11);
                codes.Rows.Add("PERMIT", 12);
                var services = new DataTable();
                services.Columns.Add("Service");
                services.Columns.Add("ServiceID", typeof(int));
                services.Rows.Add("Water", 1);
                var code = new NordabexLblComboGrp();
                var service = new NordabexLblComboGrp();
                var quantity = new NordabexLblIntTxtGrp { TextBoxText = "2" };
                var unitCost = new NordabexLblCurTxtGrp { TextBoxText = "10" };
                var tax = new NordabexLblCurTxtGrp();
                var amount = new NordabexLblCurTxtGrp();
                host.Controls.AddRange(new Control[] { code, service, quantity, unitCost, tax, amount });
                code.ComboBoxDisplayMember = "MiscCode";
                code.ComboBoxValueMember = "MiscCodeID";
                code.ComboBoxDataSource = codes;
                // Index 1 selects PERMIT, ID 12.
                code.ComboBoxSelectedIndex = 1;
                service.ComboBoxDisplayMember = "Service";
                service.ComboBoxValueMember = "ServiceID";
                service.ComboBoxDataSource = services;
                service.ComboBoxSelectedIndex = 0;
                ModuleRule.Set(form, "lcgMiscCodeID", code);
                ModuleRule.Set(form, "lcgServiceId", service);
                ModuleRule.Set(form, "ltgQuantity", quantity);
                ModuleRule.Set(form, "ltgUnitCost", unitCost);
                ModuleRule.Set(form, "ltgTotalUnitCost", new NordabexLblCurTxtGrp());
                ModuleRule.Set(form, "ltgTax", tax);
                ModuleRule.Set(form, "ltgAmount", amount);
                // Both validated flags and currentUnitCost are preset to agree with the 2 and 10
                // already in the boxes.
                ModuleRule.Set(form, "blnQuantityValidated", true);
                ModuleRule.Set(form, "blnUnitCostValidated", true);
                ModuleRule.Set(form, "currentUnitCost", 10m);
                // The line is being edited (mode 2) and the previous code's tax was 1.50.
                typeof(NordabexBaseForm).GetField("intFormMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, NordabexBaseForm.FormModes.Edit);
                // 1.50 is the tax left over from the previous code, which must not survive the
                // code change.
                ModuleRule.Set(form, "miscCodeTax", 1.50m);

                using (var server = new ModuleRule.Server(("FetchMiscCodeTax", new DataTable())))
                {
                    ModuleRule.Run(form, "PopulateTotalAmount");
                    // The tax lookup is made for code 12 on the untaxed line amount, 2 x 10 = 20.
                    Assert.Contains("ITransaction.FetchMiscCodeTax(12, 20", server.Calls[0]);
                }

                // The boxes hold currency-formatted text, so they are parsed with the currency
                // style in the current culture.
                Assert.Equal(20m, decimal.Parse(amount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture));
                // Tax ends at 0, not at the 1.50 carried over.
                Assert.Equal(0m, decimal.Parse(tax.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture));
            }
        }
    }
}
