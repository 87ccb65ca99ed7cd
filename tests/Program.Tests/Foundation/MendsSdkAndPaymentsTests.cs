using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.PaymentProviders.UsaePay.Client;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils.FileConfiguration;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;

namespace Program.Tests.Foundation
{
    /// <summary>
    /// Mended faults of the SDK common part and the payment providers, on plain input.
    /// </summary>
    public class MendsSdkAndPaymentsTests
    {
        // A USA ePay e-check form posts UMcommand "check", and the gateway checks the hash against it.
        [Fact]
        public void UsaePayECheckForm_IsSignedWithTheCheckCommandItPosts()
        {
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.ECheck,
                Amount = 40m,
                InvoiceId = 9,
                RelayPostback = "http://127.0.0.1:18466/relay",
                Settings = new GatewaySettings { UserName = "SOURCE-1", Password = new TripleDesCryptography().Encrypt("PIN-1"), HostAddress = "http://127.0.0.1:18466/" }
            };

            var form = new UsaePayClientProvider().CreateHostedFormParameter(parameter);

            Assert.Equal("check", form.HiddenFields["UMcommand"]);
            string[] hash = form.HiddenFields["UMhash"].Split('/');
            using (var md5 = MD5.Create())
                Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes("check:PIN-1:40:9:" + hash[1])).Select(b => b.ToString("x2"))), hash[2], StringComparer.OrdinalIgnoreCase);
        }

        // An import layout whose meter number is encrypted and quoted keeps both after it is saved
        // and read again.
        [Fact]
        public void ImportLayout_KeepsItsEncryptedQuotedFieldThroughARoundTrip()
        {
            const string layout =
                "<ums:UMS xmlns:ums=\"urn:UMS-Schema\"><ums:Configuration>" +
                "<ums:Application Name=\"NSIGHT\" Format=\"FixedWidth\" Direction=\"Import\">" +
                "<ums:Section Name=\"Reads\" MappingName=\"READ\" TrackingField=\"MeterNo\" TrackingType=\"OnStart\">" +
                "<ums:Field Name=\"MeterNo\" MappingName=\"meterno\" StartPosition=\"1\" Size=\"10\" DataType=\"String\" IsTrackingField=\"true\" QuoteString=\"true\" CryptoProvider=\"Encrypt\" />" +
                "</ums:Section></ums:Application></ums:Configuration></ums:UMS>";
            var available = new[]
            {
                new AvailableFileConfigField
                {
                    Name = "MeterNo",
                    FileConfigContexts = new ModelCollection<FileConfigContext> { new FileConfigContext(FileConfigContextEnum.ClientImport) }
                }
            };

            var config = AmrFileConfigConverter.FromLegacyXml(layout, FileConfigContextEnum.Import, available, Enumerable.Empty<Preprocessor>()).Single();
            var again = AmrFileConfigConverter.FromLegacyXml(AmrFileConfigConverter.ToLegacyXml(config), FileConfigContextEnum.Import, available, Enumerable.Empty<Preprocessor>()).Single();

            var field = again.RootFileConfigSection.ChildSections.Single().FileConfigFields.Single();
            Assert.Equal((int)CryptoProviderEnum.Encrypt, field.CryptoProvider.CryptoProviderID);
            Assert.True(field.QuoteString);
        }
    }
}
