/*
 * Runs the tax provider configuration controller against a fake server to check that it loads a
 * stored configuration and saves the edited one. The stored settings are XML inside an
 * ExternalTaxProvider with an encrypted password, and the fake server returns it together with the
 * list of taxable transaction types. The test then reads back the configuration passed to the save
 * call.
 */
using System.Linq;
using Nordabex.Ums.Adp.Client.Controllers;
using Nordabex.Ums.Adp.Shared.Models;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Companies;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// Provider settings screens as their menu or button runs them: the Adp sales/use tax configuration.
    /// </summary>
    public class ProviderConfigurationTests
    {
        [Fact]
        public void Adp_configuration_shows_the_stored_password_and_saves_the_entered_one_encrypted_with_the_checked_transaction_types()
        {
            // The password is stored encrypted, so the controller has to decrypt it to show "old"
            // in the password box.
            var stored = new AdpConfiguration { BaseUrl = "http://127.0.0.1:18466/", IsAuthenticationEnabled = true, UserName = "sut",
                EncryptedPassword = new TripleDesCryptography().Encrypt("old") };
            // The configuration travels as serialized XML inside the provider record, which the
            // fake server returns from GetExternalTaxProviderConfiguration.
            var provider = new ExternalTaxProvider { ProviderName = "ADPSUTWS", IsActive = true, ProviderConfiguration = stored.SerializeToXml() };
            var tranTypes = new ModelCollection<TranType> { new TranType { TranTypeID = 3, TranTypeDescription = "Charge" }, new TranType { TranTypeID = 4, TranTypeDescription = "Fee" } };
            using (var server = new ModuleRule.Server(("GetExternalTaxProviderConfiguration", provider), ("ListTaxableTranTypes", tranTypes)))
            {
                var controller = new AdpConfigurationController(new ModuleRule.View(), new ModuleRule.Messages(), null);
                Assert.True(controller.Initialize());

                // A stored configuration opens unchanged, its password in the box.
                Assert.Equal("old", controller.ViewModel.Password);
                // Loading a stored configuration must not mark the form changed, even though the
                // fields were filled in during Initialize.
                Assert.False(controller.HasChanges);

                controller.ViewModel.Password = "secret";
                controller.ViewModel.TaxableTranTypes.Single(t => t.TranTypeID == 4).IsSelected = true;
                // Save re-serializes the configuration with the new password encrypted, and only
                // transaction types marked selected are attached.
                Assert.True(controller.Save());

                // The last recorded call is the save, and its first argument is the provider
                // record being written.
                var saved = (ExternalTaxProvider)server.Arguments.Last()[0];
                Assert.Equal("ICompany.SaveExternalTaxProviderConfiguration", server.Calls.Last().Split('(')[0]);
                var configuration = ObjectSerializer.DeserializeFromXml<AdpConfiguration>(saved.ProviderConfiguration);
                // The saved password is decrypted for the check because it is never stored in
                // plain form.
                Assert.Equal("secret", TripleDesCryptography.Decipher(configuration.EncryptedPassword));
                Assert.Equal("sut", configuration.UserName);
                Assert.Equal(new[] { 4 }, saved.TaxableTranTypes.Select(t => t.TranTypeID));
            }
        }
    }
}
