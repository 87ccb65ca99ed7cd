using NORDABEX.UMS.Client.Commands.Managers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ActivityCodeTests
    {
        // Management > Service Orders opens the service order control panel only for a company whose
        // active work order provider works with it; a provider that only lists service orders keeps it shut.
        [Fact]
        public void ServiceOrdersOpenOnlyForAProviderCompatibleWithTheControlPanel()
        {
            var listOnly = InterfaceCapabilities.ListServiceOrders | InterfaceCapabilities.AddServiceOrders | InterfaceCapabilities.EditServiceOrders;
            var company = ModuleRule.Get(CompanyOptions.Instance, "_CompanyID");
            ModuleRule.Set(CompanyOptions.Instance, "_CompanyID", 3);
            try
            {
                var manager = new ManagementCommandManager();
                using (new ModuleRule.Server(("GetActiveProviderCapabilitiesForCompany", listOnly)))
                    manager.Initialize();
                Assert.False((bool)ModuleRule.Get(manager, "CanOpenServiceOrderControlPanel"));

                using (new ModuleRule.Server(("GetActiveProviderCapabilitiesForCompany", listOnly | InterfaceCapabilities.CompatibleWithSOControlPanel)))
                    manager.Initialize();
                Assert.True((bool)ModuleRule.Get(manager, "CanOpenServiceOrderControlPanel"));
            }
            finally
            {
                ModuleRule.Set(CompanyOptions.Instance, "_CompanyID", company);
            }
        }
    }
}
