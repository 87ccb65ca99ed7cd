using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class PrecisionValidationTests
    {
        // DemographicVarianceViewModel.Amount is a numeric(15, 5): ten digits before the point and
        // five after.
        [Theory]
        [InlineData("9999999999.99999", false)]
        [InlineData("-9999999999.5", false)]
        [InlineData("10000000000", true)]
        [InlineData("1.123456", true)]
        public void AmountBeyondItsPrecisionOrScaleIsRejected(string amount, bool rejected)
        {
            using (var vm = new DemographicVarianceViewModel(new DemographicVariance()))
            {
                vm.Amount = decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture);

                Assert.Equal(rejected, vm.HasPropertyError("Amount"));
            }
        }
    }
}
