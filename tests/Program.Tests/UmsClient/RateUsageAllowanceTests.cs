/*
 * Checks that AddCommand's CanExecute follows the count of penalties against the available
 * demographic items. The allowance starts with one penalty and two items are available, so one
 * more can be added; once a second penalty is in the view model's collection, the same command
 * refuses.
 */
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class RateUsageAllowanceTests
    {
        // A rate's usage allowance: a penalty can be added for every demographic item, the last one included, and no more.
        [Fact]
        public void APenaltyCanBeAddedUntilEveryDemographicItemHasOne()
        {
            var controller = new RateUsageAllowanceController(null, null, null, 0, 0);
            var allowance = new RateUsageAllowance();
            allowance.PenaltyDemographics.Add(new RateOveragePenaltyDemographic());
            // The view model is assigned through reflection because the controller was built with
            // null services.
            typeof(RateUsageAllowanceController).GetProperty("ViewModel").SetValue(controller, new RateUsageAllowanceViewModel(allowance)
            {
                AvailableDemographics = new DemographicItemViewModelCollection(new[] { new DemographicItem(), new DemographicItem() })
            });
            ICommand add = controller.AddCommand;

            Assert.True(add.CanExecute(null));

            // The add goes straight to the view model's collection; the command object taken
            // earlier sees it without being fetched again.
            controller.ViewModel.PenaltyDemographics.Add(new RateOveragePenaltyDemographicViewModel(new RateOveragePenaltyDemographic()));
            Assert.False(add.CanExecute(null));
        }
    }
}
