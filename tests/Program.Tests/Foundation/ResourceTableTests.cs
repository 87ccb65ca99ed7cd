using System;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.Foundation
{
    /// <summary>
    /// Jobs that read the message, label and pattern tables of the resource assembly
    /// (NORDABEX.UMS.Shared.FCL.Resource): a missing pattern or message makes their checks pass silently.
    /// </summary>
    public class ResourceTableTests
    {
        // The e-mail edit (customer and contact e-mail addresses) checks the address against the e-mail
        // pattern (key 0) and reports the invalid-address message; without the pattern any text was saved.
        [Fact]
        public void EmailAddress_IsCheckedAgainstTheEmailPattern()
        {
            // As the e-mail edit window asks when its OK button is pressed.
            using (var email = new EmailViewModel(new Email()) { IsValidating = true })
            {
                email.EmailAddress = "pat.smith@example.com";
                Assert.False(email.HasPropertyError("EmailAddress"));

                email.EmailAddress = "pat.smith at example";
                Assert.True(email.HasPropertyError("EmailAddress"));
                Assert.Contains("The email address is not valid.", email["EmailAddress"]);
            }
        }

        // The refund wizard's options page refuses to go on with no utility status chosen, with its message.
        [Fact]
        public void RefundOptions_WithoutAUtilityStatus_AreRefusedWithTheirMessage()
        {
            var page = new RefundProcessRefundOptionsPageViewModel { IsCurrent = false, IsValidated = true };

            Assert.Contains("Select at least one utility status", page[nameof(RefundProcessRefundOptionsPageViewModel.HasUtilityStatus)]);

            page.IsFinal = true;
            Assert.Equal(string.Empty, page[nameof(RefundProcessRefundOptionsPageViewModel.HasUtilityStatus)]);
        }

        // The special conditions report's date range: its from date (CompareFrom) may not be later than its
        // to date, and a later one is refused with the less-or-equal message naming both dates.
        [Fact]
        public void FromDate_LaterThanItsToDate_IsRefusedWithTheComparisonMessage()
        {
            using (var to = new NordabexLblDatePickerControl { LabelText = "To:" })
            using (var from = new NordabexLblDatePickerControl { LabelText = "From:", CompareWith = to, Operator = ValidationCompareOperator.CompareFrom })
            {
                to.DatePickerValue = new DateTime(2026, 3, 31);
                from.DatePickerValue = new DateTime(2026, 3, 1);
                from.NordabexDatePicker.ValidateData();
                Assert.True(from.NordabexDatePicker.IsValid);

                from.DatePickerValue = new DateTime(2026, 4, 1);
                from.NordabexDatePicker.ValidateData();
                Assert.False(from.NordabexDatePicker.IsValid);
                Assert.Equal("From must be less than or equal to To.", from.NordabexDatePicker.MessageKey);
            }
        }
    }
}
