/*
 * Checks the import meter reads form's device type rule without building the form. The test binds
 * a handheld device type with no file configuration and a resequence list, puts them in the form's
 * fields by name, and runs the selection handler directly.
 */
using System.Data;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ImportMeterReadsTests
    {
        // Import meter reads: a device type with no file configuration sets resequence to 1 and
        // locks it, as the form's rule says.
        [Fact]
        public void DeviceTypeWithoutFileConfigLocksResequenceAtOne()
        {
            // No constructor runs, so the handler can only reach the fields set below.
            var form = (ImportMeterReads)FormatterServices.GetUninitializedObject(typeof(ImportMeterReads));
            var deviceTypes = new DataTable();
            deviceTypes.Columns.Add("AMRType", typeof(string));
            deviceTypes.Columns.Add("ApplicationType", typeof(string));
            deviceTypes.Columns.Add("ImportFileConfigID", typeof(long));
            // The null ImportFileConfigID is the case under test.
            deviceTypes.Rows.Add("Handheld", "HH", null);
            var resequence = new DataTable();
            resequence.Columns.Add("CONST_NAME", typeof(string));
            resequence.Columns.Add("CONST_VAL", typeof(int));
            resequence.Rows.Add("None", 1);
            resequence.Rows.Add("Route", 2);
            using (var host = new Form())
            {
                var deviceType = new NordabexLblComboGrp();
                var order = new NordabexLblComboGrp();
                host.Controls.Add(deviceType);
                host.Controls.Add(order);
                deviceType.Bind(deviceTypes, "AMRType", "ApplicationType");
                order.Bind(resequence, "CONST_NAME", "CONST_VAL");
                // Starting at Route (2) means the expected 1 can only come from the handler.
                order.ComboBoxSelectedValue = 2;
                ModuleRule.Set(form, "lcgDeviceType", deviceType);
                ModuleRule.Set(form, "lcgResequence", order);
                deviceType.ComboBoxSelectedIndex = 0;

                // The handler is called by name after index 0 is already selected, so it reads
                // that row.
                ModuleRule.Run(form, "lcgDeviceType_ComboBoxSelectedIndexChanged");

                Assert.Equal(1, order.ComboBoxSelectedValue);
                Assert.False(order.ComboBoxEnabled);
            }
        }
    }
}
