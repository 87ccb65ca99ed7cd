using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class SetupListSelectionTests
    {
        // Setup Custom Fields for an administrator: with no custom field table to select (the server lists none), the
        // screen's change and error state can be asked and reset.
        [Fact]
        public void CustomFieldsWithNoTableSelectedReportNoChanges()
        {
            var previous = AccessManager.User;
            AccessManager.User = new User { UserType = new UserType { UserTypeID = (int)UserTypeType.Administrator } };
            try
            {
                var setup = new SetupCustomFieldsViewModel(new CustomFieldTableViewModel[0]);

                Assert.Null(setup.SelectedCustomFieldTable);
                Assert.False(setup.HasChanges);
                Assert.False(setup.HasErrors);
                setup.ResetHasChanges();
            }
            finally
            {
                AccessManager.User = previous;
            }
        }

        // Setup Service Category: after a failed save the grid is sent back to the failed row; the row the user picks
        // next is the one selected, so Delete acts on it and not on the failed row.
        [Fact]
        public void AfterAFailedSaveTheNextPickedServiceTypeIsSelected()
        {
            // Made without its constructor, which loads the list from the server.
            var setup = ModuleRule.Without<SetupServiceTypesViewModel>(typeof(ViewModelBase));
            var failed = new ServiceTypeViewModel(new ServiceTypeModel { ServiceTypeID = 5 });
            var picked = new ServiceTypeViewModel(new ServiceTypeModel { ServiceTypeID = 7 });
            setup.ServiceTypes = new SortableBindingList<ServiceTypeViewModel> { failed, picked };
            // What the failed save leaves: the failed row's id, and a request that the grid select that row.
            ModuleRule.Set(setup, "SelectedServiceTypeID", 5);
            setup.SelectedServiceType = failed;

            setup.SelectedServiceType = picked;

            Assert.Same(picked, setup.SelectedServiceType);
        }
    }
}
