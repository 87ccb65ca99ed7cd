/*
 * Checks that each Is...Verified property of PhoneConfigurationViewModel turns on or off only its
 * own flag in the model's VerificationType. The model starts with Address and SSN. Clearing SSN
 * leaves Address, setting Spouse adds Spouse, and clearing Address and Spouse gives
 * NoVerification.
 */
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Shared.Models.VOIP;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class VoipPhoneConfigurationTests
    {
        [Fact]
        public void EachVerificationCheckSetsOnlyItsOwnFlagOnTheCompanysPhoneConfiguration()
        {
            // The incoming-call wizard adds its verify page unless the configuration's type is NoVerification.
            var model = new VOIPConfiguration { VerificationType = CustomerVerificationType.Address | CustomerVerificationType.SSN };
            var viewModel = new PhoneConfigurationViewModel(model);

            viewModel.IsSSNVerified = false;
            Assert.Equal(CustomerVerificationType.Address, model.VerificationType);

            viewModel.IsSpouseVerified = true;
            Assert.Equal(CustomerVerificationType.Address | CustomerVerificationType.Spouse, model.VerificationType);
            // Setting Spouse does not bring back the cleared SSN flag.
            Assert.False(viewModel.IsSSNVerified);

            viewModel.IsAddressVerified = false;
            viewModel.IsSpouseVerified = false;
            Assert.Equal(CustomerVerificationType.NoVerification, model.VerificationType);
        }
    }
}
