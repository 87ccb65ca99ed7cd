using System.Data;
using NORDABEX.UMS.Client.Commands.Managers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ActivityCodeTests
    {
        // The server's rights rows carry the first commit's activity codes: Lookup > Company Note Category
        // and Payments > Make Payment run for a user who holds the company note category and enter payments
        // codes, and not without them.
        [Fact]
        public void MenusThatNameTheirActivityAnewRunUnderTheServersCode()
        {
            var previousUser = AccessManager.User;
            var previousRights = AccessManager.Permissions;
            var rights = new DataTable();
            rights.Columns.Add("ActivityID", typeof(int));
            rights.Columns.Add("PermissionID", typeof(int));
            AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.UMSUser } };
            AccessManager.Permissions = rights;
            try
            {
                var noteCategory = new LookupCommandManager().FindCommand(MenuItemEntryType.CodeLibraryCompanyNoteCategory);
                var makePayment = new PaymentCommandManager().FindCommand(MenuItemEntryType.MakePaymentForm);
                Assert.False(noteCategory.CanExecute(null));
                Assert.False(makePayment.CanExecute(null));

                rights.Rows.Add((int)UMSActivity.SETUP_COMPANY_NOTE_CATEGORY, (int)AccessPermission.View);
                rights.Rows.Add((int)UMSActivity.ENTER_PAYMENTS, (int)AccessPermission.View);
                Assert.True(noteCategory.CanExecute(null));
                Assert.True(makePayment.CanExecute(null));
            }
            finally
            {
                AccessManager.Permissions = previousRights;
                AccessManager.User = previousUser;
            }
        }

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
