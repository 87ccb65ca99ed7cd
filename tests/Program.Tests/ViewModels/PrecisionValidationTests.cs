using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using Xunit;

namespace Program.Tests.ViewModels
{
    public class PrecisionValidationTests
    {
        // DemographicVarianceViewModel.Amount is declared numeric(15, 5): ten digits before the
        // point and five after. The rule is read from the property as the view model's validation
        // reads it (its message text lives in the resource assembly, which is not here).
        [Theory]
        [InlineData("9999999999.99999", true)]
        [InlineData("10000000000", false)]
        [InlineData("1.123456", false)]
        public void AmountBeyondItsPrecisionOrScaleIsRejected(string amount, bool valid)
        {
            ValidationAttribute rule = typeof(DemographicVarianceViewModel).GetProperty("Amount")
                .GetCustomAttributes(typeof(ValidationAttribute), true).Cast<ValidationAttribute>().Single();

            Assert.IsType<NordabexPrecisionAttribute>(rule);
            Assert.Equal(valid, rule.IsValid(decimal.Parse(amount, CultureInfo.InvariantCulture)));
        }
    }
}
