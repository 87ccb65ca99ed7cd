using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Server.LeakAdjustment.Client;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The leak adjustment module's previous-period averages, as its view shows them beside the current readings.
    /// </summary>
    public class LeakAdjustmentTests
    {
        [Fact]
        public void Previous_averages_leave_out_ignored_readings_and_give_each_month_its_rounded_mean_in_first_seen_order()
        {
            var usages = new DeepObservableCollection<LeakAdjustmentUsageViewModel>();
            foreach (var (month, amount, ignore) in new[]
            {
                ("Mar", 10m, true), ("Jan", 100m, false), ("Feb", 200m, true), ("Jan", 100.01m, false),
                ("Feb", 50m, false), ("Jan", 100.01m, false)
            })
                usages.Add(new LeakAdjustmentUsageViewModel { MonthName = month, Amount = amount, IgnoreAmount = ignore });
            var viewModel = new LeakAdjustmentViewModel { PreviousUsages = usages };

            var averages = viewModel.PreviousAverages;

            // March has only an ignored reading, so it has no average; February's ignored 200 does not count.
            Assert.Equal(new[] { "Jan", "Feb" }, averages.Select(a => a.MonthName));
            Assert.Equal(new[] { 100.01m, 50m }, averages.Select(a => a.Avg));
        }
    }
}
