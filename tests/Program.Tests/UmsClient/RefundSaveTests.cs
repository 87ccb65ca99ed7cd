/*
 * Saves an edited refund through the form's own Save, on an uninitialized form whose tables,
 * controls and saved records are set by field name. The one server call is captured, and its XML
 * argument is checked for the customer the line was sent under.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class RefundSaveTests
    {
        // Edit a saved refund (EditRefund) and save it with a nonzero line: the line goes to the
        // server under the refund's customer, as a new refund's lines do.
        [Fact]
        public void AnEditedRefundLineIsSentUnderTheCustomer()
        {
            var form = (EditRefund)FormatterServices.GetUninitializedObject(typeof(EditRefund));
            foreach (var table in new[] { "dtbTranMaster", "dtbRefundTran" })
                ModuleRule.Set(form, table, new DataTable(table.Substring(3)));
            ModuleRule.Set(form, "dsRefundTran", new DataSet("XmlDS"));
            // CreateTables runs only after the empty tables and data set it fills are in place.
            ModuleRule.Run(form, "CreateTables");
            ModuleRule.Set(form, "TranMasterMode", 2);
            ModuleRule.Set(form, "intCustomerID", 3);
            ModuleRule.Set(form, "ldpTranDate", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2026, 7, 1) });
            ModuleRule.Set(form, "ltgComment", new NordabexLblStrTxtGrp());
            var saved = new DataTable();
            foreach (var name in new[] { "TranMasterID", "DateAltered", "Version_No" })
                saved.Columns.Add(name);
            // The saved master row has TranMasterID 42, which the refund line below refers to.
            saved.Rows.Add(42, DBNull.Value, DBNull.Value);
            ModuleRule.Set(form, "dtbSetupTranRecord", saved);
            var lines = new DataTable();
            foreach (var name in new[] { "TranID", "TranMasterID", "TranTypeID", "ServiceLocationID", "Refund", "DateAltered", "Version_No" })
                lines.Columns.Add(name);
            // The line's Refund of "25.00" is the nonzero line the test needs.
            lines.Rows.Add(9, 42, 0, 7, "25.00", DBNull.Value, DBNull.Value);
            ModuleRule.Set(form, "dtbRefund", lines);

            using (var server = new ModuleRule.Server())
            {
                Assert.True((bool)ModuleRule.Run(typeof(EditRefund), form, "Save"));
                // Single() requires exactly one server call, and its first argument is parsed as
                // XML.
                var sent = XDocument.Parse((string)server.Arguments.Single()[0]);
                // The expected 3 is the intCustomerID set above.
                Assert.Equal("3", sent.Root.Element("RefundTran").Element("TransIdentifier").Value);
            }
        }
    }
}
