using UsageSplitterClient;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The usage splitter's one input: the longest usage period, in days, that a split may leave.
    /// </summary>
    public class UsageSplitterTests
    {
        [Fact]
        public void Max_usage_period_takes_whole_days_from_1_to_100_and_reports_anything_else_as_invalid()
        {
            var viewModel = new UsageSplitterViewModel();

            viewModel.MaxUsagePeriodDaysString = "1";
            Assert.Equal(1, viewModel.MaxUsagePeriodDays);
            Assert.True(viewModel.MaxUsagePeriodDaysIsValid);

            // The validation attribute on the text reads MaxUsagePeriodDaysIsValid.
            foreach (var text in new[] { "0", "101", "7.5" })
            {
                viewModel.MaxUsagePeriodDaysString = text;
                Assert.Null(viewModel.MaxUsagePeriodDays);
                Assert.False(viewModel.MaxUsagePeriodDaysIsValid);
            }
        }
    }
}
