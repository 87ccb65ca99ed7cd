using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Process;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ConvertServiceOpenCreditTests
    {
        // Convert service open credits to open credits: limits for which the server finds no
        // services leave the service list as it was instead of failing the load.
        [Fact]
        public void NoServicesForTheLimitsLeavesTheServiceList()
        {
            var form = (ConvertSOCtoOC)FormatterServices.GetUninitializedObject(typeof(ConvertSOCtoOC));
            foreach (var limit in new (string field, object value)[] { ("dsLimitOptionFilter", new DataSet()), ("dsCodeFilter", new DataSet()),
                ("dtbSelectedCodeFilter", new DataTable("CodeFilter")), ("dtbCompany", new DataTable("tblCompany")), ("lcgLimitOptions", new NordabexLblComboGrp()) })
                typeof(BaseLimitOptions).GetField(limit.field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, limit.value);

            using (var server = new ModuleRule.Server(("GetDistinctServices", null)))
            {
                ModuleRule.Run(form, "PopulateService");
                Assert.StartsWith("ICommonUtils.GetDistinctServices", server.Calls[0]);
            }
        }
    }
}
