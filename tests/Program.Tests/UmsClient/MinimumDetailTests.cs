/*
 * Checks the charge-amount rule of the rate minimum-detail form's ValidateData. The form is
 * created without its constructor, and its controls are placed on a host Form so they have a
 * parent. Set then assigns them to the form's fields, and Validate invokes the private
 * ValidateData and returns its bool. Volume and meter size hold valid values, so the charge amount
 * alone decides the result: empty fails, -2.50 passes.
 */
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Rates;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class MinimumDetailTests
    {
        // Rate minimum detail (EditMinimumDetail), OK: the mandatory charge amount left empty is refused, a
        // negative charge (the form allows it) passes. (The form's buttons need WPF, so its fields are set as
        // its designer sets them.)
        [Fact]
        public void ChargeAmountIsCheckedOnOk()
        {
            using (var host = new Form())
            {
                var form = (EditMinimumDetail)FormatterServices.GetUninitializedObject(typeof(EditMinimumDetail));
                // A mandatory currency field whose text box accepts negative values.
                var amount = new NordabexLblTxtGrp { LabelText = "Charge amount:", IsMandatory = true, ValueType = DataType.Currency, Precision = 18, Scale = 8 };
                amount.NordabexTextBox.AllowNegative = true;
                // Volume is given 1 so its own mandatory check passes.
                var volume = new NordabexLblTxtGrp { LabelText = "Volume:", IsMandatory = true, ValueType = DataType.Decimal, TextBoxText = "1" };
                var sizes = new DataTable();
                sizes.Columns.Add("MeterSize");
                sizes.Rows.Add("5/8");
                var size = new NordabexLblCmbGrp { LabelText = "Meter size:", DropDownStyle = ComboBoxStyle.DropDownList };
                host.Controls.AddRange(new Control[] { amount, volume, size });
                size.ComboBoxDisplayMember = "MeterSize";
                size.ComboBoxDataSource = sizes;
                // With one row and DropDownList style, selecting index 0 gives the meter size a
                // value.
                size.ComboBoxSelectedIndex = 0;
                Set(form, "eprMinimumDetail", new NordabexErrorProvider());
                Set(form, "ltgCostPerUnit", amount);
                Set(form, "ltgVolumeAllocation", volume);
                Set(form, "lcgMeterSizeID", size);
                Set(form, "ldgEffectiveDate", new NordabexLblDatePicker { LabelText = "Effective date:" });

                amount.TextBoxText = "";
                Assert.False(Validate(form));

                amount.TextBoxText = "-2.50";
                Assert.True(Validate(form));
            }
        }

        /// <summary>
        /// Searches public and non-public instance fields on EditMinimumDetail.
        /// </summary>
        private static void Set(object o, string name, object value) =>
            typeof(EditMinimumDetail).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);

        /// <summary>
        /// ValidateData takes no arguments; its result is unboxed to bool.
        /// </summary>
        private static bool Validate(EditMinimumDetail form) =>
            (bool)typeof(EditMinimumDetail).GetMethod("ValidateData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
    }
}
