using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;
using ValidMethods = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods;

namespace Program.Tests.UmsClient
{
    public class TaxPercentRangeTests
    {
        // Edit Tax Detail's checks, as its ValidateData runs them on its bracket (a currency
        // group) and its percent (a decimal group): a percent of 150 is refused with the range
        // message; 7.5 passes.
        [Fact]
        public void TaxPercentOutsideItsRangeIsRefused()
        {
            using (var errors = new NordabexErrorProvider())
            using (var host = new Form())
            {
                var bracketMax = new NordabexLblCurTxtGrp { LabelText = "Bracket max:", TextBoxText = "1000.00" };
                var percent = new NordabexLblDecTxtGrp { LabelText = "Percent:", TextBoxText = "150" };
                host.Controls.Add(bracketMax);
                host.Controls.Add(percent);

                Assert.False(ValidateTaxDetail(errors, bracketMax, percent));
                Assert.Equal("Percent must be between 0.00001 and 100.", errors.GetError(percent));

                percent.TextBoxText = "7.5";
                Assert.True(ValidateTaxDetail(errors, bracketMax, percent));
                Assert.Equal("", errors.GetError(percent));
            }
        }

        private static bool ValidateTaxDetail(NordabexErrorProvider errors, Control bracketMax, Control percent)
        {
            var validator = new Validator(errors);
            validator.IsValidDecimalFormat(bracketMax, "15,5");
            validator.IsValid(percent, "0.00001", "100", ValidMethods.IsNotEmpty);
            if (validator.ValidationStatus)
            {
                validator.IsValidDecimalFormat(percent, "11,5");
            }

            return validator.ValidationStatus;
        }
    }
}
