using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using Xunit;
using ValidMethods = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods;

namespace Program.Tests.Foundation
{
    public class ClientValidatorTests
    {
        // As the tax detail and rate forms check an amount against "precision,scale": digits left
        // of the point count against precision minus scale, and trailing zeros don't count as scale.
        [Fact]
        public void DecimalFormat_AcceptsAValueThatFitsPrecisionAndScale_IgnoringTrailingZeros()
        {
            using (var errors = new NordabexErrorProvider())
            using (var amount = new TextBox())
            {
                var validator = new Validator(errors);

                amount.Text = "123.45";
                Assert.True(validator.IsValidDecimalFormat(amount, "5,2"));

                amount.Text = "12.50";
                Assert.True(validator.IsValidDecimalFormat(amount, "4,1"));

                Assert.True(validator.ValidationStatus);
                Assert.Equal("", errors.GetError(amount));
            }
        }

        // A value too wide for its column is refused with the validator's own message, which shows the widest value allowed.
        [Fact]
        public void DecimalFormat_RefusesTooManyDigitsLeftOfThePoint_WithAMessageShowingTheWidestValue()
        {
            using (var errors = new NordabexErrorProvider())
            using (var amount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp { LabelText = "Amount:", TextBoxText = "1234.5" })
            {
                var validator = new Validator(errors);

                Assert.False(validator.IsValidDecimalFormat(amount, "5,2"));
                Assert.Equal("Enter a number no wider than 999.99.", errors.GetError(amount));
            }
        }

        // Edit Conservation Tier by Allocation Rate checks its prior months with IsNumeric, then
        // with IsNumeric and the bounds 0 to 255: letters are refused with the numeric message,
        // and a number past the bounds with the range message.
        [Fact]
        public void NumericChecks_RefuseLettersAndNumbersOutsideTheirBounds()
        {
            using (var errors = new NordabexErrorProvider())
            using (var months = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp { LabelText = "Past no. of months:", TextBoxText = "abc" })
            {
                Assert.False(new Validator(errors).IsValid(months, ValidMethods.IsNumeric));
                Assert.Equal("Past no. of months can contain only digits.", errors.GetError(months));

                months.TextBoxText = "300";
                Assert.False(new Validator(errors).IsValid(months, "0", "255", ValidMethods.IsNumeric));
                Assert.Equal("Past no. of months must be between 0 and 255.", errors.GetError(months));

                months.TextBoxText = "12";
                Assert.True(new Validator(errors).IsValid(months, "0", "255", ValidMethods.IsNumeric));
                Assert.Equal("", errors.GetError(months));
            }
        }

        // A currency box holding text that is not an amount is refused with the box's message, not a thrown
        // FormatException, by the greater-than-zero, positive and range checks.
        [Fact]
        public void CurrencyChecks_RefuseTextThatIsNotAnAmount()
        {
            using (var errors = new NordabexErrorProvider())
            using (var amount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp { LabelText = "Amount:", ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency })
            {
                amount.TextBoxText = "abc";

                Assert.False(new Validator(errors).IsValid(amount, ValidMethods.GREATER_THAN_ZERO));
                Assert.NotEqual("", errors.GetError(amount));
                Assert.False(new Validator(errors).IsValid(amount, ValidMethods.IS_POSITIVE));
                Assert.False(new Validator(errors).IsValid(amount, "0", "255", ValidMethods.RANGE_VALUE));
            }
        }

        // A form checks several boxes with one validator: a box that fails after another already
        // failed is refused too, so a chained check on it is not run.
        [Fact]
        public void IsValid_RefusesASecondFailingBoxInTheSamePass()
        {
            using (var errors = new NordabexErrorProvider())
            using (var name = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp { LabelText = "Name:" })
            using (var months = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp { LabelText = "Past no. of months:", TextBoxText = "abc" })
            {
                var validator = new Validator(errors);

                Assert.False(validator.IsValid(name, ValidMethods.IsEmpty));
                Assert.False(validator.IsValid(months, ValidMethods.IsNumeric));
            }
        }
    }
}
