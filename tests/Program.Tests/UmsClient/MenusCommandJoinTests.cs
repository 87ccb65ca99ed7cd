using System.Data;
using NORDABEX.UMS.Client.Commands.Managers;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class MenusCommandJoinTests
    {
        // The access manager lets an administrator run the company, country, county, revenue
        // class, meter size, unit of measure and state setups before any company is chosen; the
        // admin menu's commands name those activities, so they can run with no company selected.
        [Fact]
        public void AdministratorWithoutCompanyCanRunTheBaseSetupEntries()
        {
            Assert.False(AccessManager.IsCompanySelected);
            var previous = AccessManager.User;
            AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.Administrator } };
            try
            {
                var admin = new AdminCommandManager();
                var file = new FileCommandManager();

                Assert.True(admin.FindCommand(MenuItemEntryType.SetupCompany).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupCountry).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupCounty).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupRevenueClass).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupUnitOfMeasureCommand).CanExecute(null));
                Assert.True(file.FindCommand(MenuItemEntryType.CodeLibrary_StateList).CanExecute(null));
                Assert.False(admin.FindCommand(MenuItemEntryType.SetupServices).CanExecute(null));
                // Entries built with no activity (None, NonApplicable, Empty) leave the check to their
                // own administrator test, as the access manager grants an activity of none.
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupSecurity).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.SetupCustomFields).CanExecute(null));
                Assert.True(admin.FindCommand(MenuItemEntryType.InactivateLocationsCommand).CanExecute(null));
            }
            finally
            {
                AccessManager.User = previous;
            }
        }

        // A user's rights come from the server as rows of activity codes; the code library's
        // Bank entry runs when the user holds the bank setup activity, and not otherwise.
        [Fact]
        public void UserRightToTheBankSetupEnablesTheCodeLibraryBankEntry()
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
                var bank = new LookupCommandManager().FindCommand(MenuItemEntryType.CodeLibraryBank);
                Assert.False(bank.CanExecute(null));

                rights.Rows.Add((int)UMSActivity.SETUP_BANK, (int)AccessPermission.View);
                Assert.True(bank.CanExecute(null));
            }
            finally
            {
                AccessManager.Permissions = previousRights;
                AccessManager.User = previousUser;
            }
        }

        // The device testing reports only show data: a user with view rights on their activities
        // can open them from the reports menu.
        [Fact]
        public void ViewRightsOpenTheDeviceTestingReports()
        {
            var previousUser = AccessManager.User;
            var previousRights = AccessManager.Permissions;
            var rights = new DataTable();
            rights.Columns.Add("ActivityID", typeof(int));
            rights.Columns.Add("PermissionID", typeof(int));
            rights.Rows.Add((int)UMSActivity.DeviceTestingScheduleReport, (int)AccessPermission.View);
            rights.Rows.Add((int)UMSActivity.DeviceTestingHistoryReport, (int)AccessPermission.View);
            AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.UMSUser } };
            AccessManager.Permissions = rights;
            try
            {
                var reports = new BackflowReportCommandManager();
                Assert.True(reports.FindCommand(MenuItemEntryType.DeviceTestingReport).CanExecute(null));
                Assert.True(reports.FindCommand(MenuItemEntryType.DeviceTestingHistoryReport).CanExecute(null));
            }
            finally
            {
                AccessManager.Permissions = previousRights;
                AccessManager.User = previousUser;
            }
        }

        // Rights come from the server under the activity codes it keeps: a saved meter size can be
        // changed by a user who holds the meter size setup with edit rights, and not with view
        // rights only.
        [Fact]
        public void SavedMeterSizeIsEditedUnderTheMeterSizeSetupRights()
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
                var saved = new MeterSizeViewModel(new MeterSize { MeterSizeID = 5 });
                rights.Rows.Add((int)UMSActivity.SETUP_METER_SIZE_TYPES, (int)AccessPermission.View);
                Assert.False(saved.CanEdit);

                rights.Rows[0]["PermissionID"] = (int)AccessPermission.Modify;
                Assert.True(saved.CanEdit);
            }
            finally
            {
                AccessManager.Permissions = previousRights;
                AccessManager.User = previousUser;
            }
        }
    }
}
