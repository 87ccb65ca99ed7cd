/*
 * Builds an EditAdjustment form without running its constructor and fills its private fields with
 * controls and one adjustment line using the ModuleRule helpers. It then calls the private Save
 * twice against a test server and reads the header XML sent by the second
 * CreateAdjustmentTransaction call.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class AdjustmentSaveTests
    {
        // Enter an adjustment (EditAdjustment), company without a posting window: saving again
        // after changing the comment sends the new comment in the header.
        [Fact]
        public void ASecondSaveSendsTheCurrentHeader()
        {
            using (var host = new Form())
            {
                // The host form parents the controls built in Form, and disposing it disposes
                // them.
                var form = Form(host);
                var comment = (NordabexLblStrTxtGrp)ModuleRule.Get(form, "ltgComment");

                // The server records each call's name in Calls and its arguments in Arguments at
                // the same index.
                using (var server = new ModuleRule.Server(("GetCompanyPostDateRange", new DataTable())))
                {
                    comment.TextBoxText = "first";
                    Assert.True(Save(form));
                    comment.TextBoxText = "second";
                    Assert.True(Save(form));

                    // The index pairs each argument array with its call name; two matches mean
                    // both saves reached CreateAdjustmentTransaction.
                    var sent = server.Arguments.Where((a, i) => server.Calls[i].StartsWith("ITransaction.CreateAdjustmentTransaction")).ToList();
                    Assert.Equal(2, sent.Count);
                    // The first argument is XML text, and its root's TranMaster element carries
                    // the comment that was current at the second save.
                    Assert.Equal("second", XDocument.Parse((string)sent[1][0]).Root.Element("TranMaster").Element("Comment").Value);
                }
            }
        }

        private static EditAdjustment Form(Form host)
        {
            // GetUninitializedObject runs no constructor or field initializers, so every field the
            // save path reads has to be set by hand below.
            var form = (EditAdjustment)FormatterServices.GetUninitializedObject(typeof(EditAdjustment));
            // intFormMode is private to NordabexBaseForm, so it is reached through that type and
            // set to Insert.
            typeof(NordabexBaseForm).GetField("intFormMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, NordabexBaseForm.FormModes.Insert);
            var lines = new DataTable("AdjustmentDetails");
            lines.Columns.Add("Mode", typeof(int));
            lines.Columns.Add("TranMasterID", typeof(int));
            lines.Columns.Add("Version_No", typeof(byte[]));
            lines.Columns.Add("Adjustment", typeof(decimal));
            // One inserted line for transaction 42, the same ID the form is given below, with a
            // one-byte version stamp and an adjustment of 5.
            lines.Rows.Add(NordabexBaseForm.FormModes.Insert, 42, new byte[] { 1 }, 5m);
            var reason = new NordabexLblComboGrp();
            var day = new NordabexLblDatePickerControl { LabelText = "Date:" };
            var comment = new NordabexLblStrTxtGrp();
            // Parented to a form, the controls take its BindingContext, which the combo's data
            // binding below needs.
            host.Controls.AddRange(new Control[] { reason, day, comment });
            var reasons = new DataTable();
            reasons.Columns.Add("AdjReason");
            reasons.Columns.Add("AdjReasonID", typeof(int));
            reasons.Rows.Add("Leak", 1);
            // The display and value members are set before the data source, and index 0 selects
            // the single "Leak" reason, whose ID is 1.
            reason.ComboBoxDisplayMember = "AdjReason";
            reason.ComboBoxValueMember = "AdjReasonID";
            reason.ComboBoxDataSource = reasons;
            reason.ComboBoxSelectedIndex = 0;
            day.DatePickerValue = new DateTime(2026, 7, 1);
            // The field names are those EditAdjustment declares; each is set to the control or
            // table built above.
            ModuleRule.Set(form, "dtbAdjustment", lines);
            ModuleRule.Set(form, "dsAdjustment", new DataSet());
            ModuleRule.Set(form, "lcgAdjReasonCode", reason);
            ModuleRule.Set(form, "ldpTrandate", day);
            ModuleRule.Set(form, "ltgComment", comment);
            ModuleRule.Set(form, "chkOpenCredit", new NordabexCheckBox());
            form.TranMasterID = 42;
            form.CustomerID = 3;
            form.LocationID = 7;
            return form;
        }

        /// <summary>
        /// Save is a private instance method, and its boxed bool result is unboxed here.
        /// </summary>
        private static bool Save(EditAdjustment form) =>
            (bool)typeof(EditAdjustment).GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
    }
}
