/*
 * Exercises PaymentGatewayUtils in both directions: settings written as XML by
 * CreateGatewaySettingsXml are read back into a vendor configuration, vendors are mapped to
 * gateway vendors and back, and e-check settings are read from vendor-specific XML element names.
 * No real decryption takes place; every utils instance answers DecryptRequested by putting
 * "plain:" in front of the encrypted text, so any PIN or password that went through decryption can
 * be recognised in the result. A second class checks which paid methods IsGatewayVoidable accepts.
 */
using System;
using System.Text;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;
using Vendor = NORDABEX.Shared.Models.Vendor;

namespace Program.Tests.Foundation
{
    public class PaymentGatewayUtilsTests
    {
        /// <summary>
        /// Each call returns a new instance with exactly one DecryptRequested handler. The handler
        /// uses Encrypted when it is set and otherwise decodes EncryptedBytes as UTF-8, so the
        /// stored bytes of "secret" come back as "plain:secret".
        /// </summary>
        private static PaymentGatewayUtils Utils()
        {
            var utils = new PaymentGatewayUtils();
            utils.DecryptRequested += (s, e) => e.Decrypted = "plain:" + (e.Encrypted ?? Encoding.UTF8.GetString(e.EncryptedBytes));
            return utils;
        }

        [Fact]
        public void StoredSettingsReadBackIntoTheVendorConfig()
        {
            // HostAddress is given with surrounding spaces, and the expected Action below shows
            // that it is read back trimmed.
            var xml = PaymentGatewayUtils.CreateGatewaySettingsXml(new GatewaySettings
            {
                UserName = "merchant",
                Password = Encoding.UTF8.GetBytes("secret"),
                HostAddress = " https://gw.example/ ",
                SecondaryHostAddress = "https://gw2.example/",
                FormID = 12,
                StoreFormID = 34,
                AccountID = "acct-9"
            });

            // For Vendor.AuthorizeNet, the host becomes Action and UserName becomes LoginID. The
            // password goes through DecryptRequested into PIN, and FormID 12 is used rather than
            // StoreFormID 34.
            var config = Utils().CreateVendorConfig(Vendor.AuthorizeNet, xml);
            Assert.Equal(Vendor.AuthorizeNet, config.Vendor);
            Assert.Equal("https://gw.example/", config.Action);
            Assert.Equal("merchant", config.LoginID);
            Assert.Equal("plain:secret", config.PIN);
            Assert.Equal(12, config.FormID);

            // Only Soltera takes the store form; the NORDABEX relay logs in with the account and is
            // never asked to decrypt.
            Assert.Equal(34, Utils().CreateVendorConfig(Vendor.Soltera, xml, true).FormID);
            var relay = Utils().CreateVendorConfig(Vendor.NORDABEX, xml);
            Assert.Equal("acct-9", relay.LoginID);
            Assert.Null(relay.PIN);
            Assert.Throws<NotImplementedException>(() => Utils().CreateVendorConfig(Vendor.SelectPayment, xml));
        }

        [Fact]
        public void VendorsConvertToGatewayVendorsAndBackByName()
        {
            var utils = Utils();
            // For each of these eight vendors, the loop checks that the chain vendor → gateway
            // vendor → int → vendor ends where it started, so the two conversions stay inverse.
            // ConvertGatewayVendorToVendor is called with the numeric value.
            foreach (var vendor in new[] { Vendor.AuthorizeNet, Vendor.AllianceAch, Vendor.Soltera, Vendor.NORDABEX,
                Vendor.Giact, Vendor.SelectPayment, Vendor.USAePay, Vendor.PlugNPay })
            {
                var gatewayVendor = utils.ConvertVendorToGatewayVendor(vendor);
                Assert.Equal(vendor, utils.ConvertGatewayVendorToVendor((int)gatewayVendor));
            }
            // Not every pair shares a name: Vendor.NORDABEX maps to GatewayVendor.LormeRex.
            // Vendor.NPS has no gateway vendor and is refused with NotSupportedException.
            Assert.Equal(GatewayVendor.LormeRex, utils.ConvertVendorToGatewayVendor(Vendor.NORDABEX));
            Assert.Throws<NotSupportedException>(() => utils.ConvertVendorToGatewayVendor(Vendor.NPS));
        }

        [Fact]
        public void ECheckSettingsReadTheNamesOfTheirVendor()
        {
            // USAePay settings use SourceKey for the user name and PIN for the password.
            // HostAddress arrives padded and is expected back trimmed.
            const string usaepay = "<Settings><VendorSettings><SourceKey>key</SourceKey><PIN>1234</PIN>" +
                "<HostAddress> h1 </HostAddress><SecHostAddress>h2</SecHostAddress></VendorSettings></Settings>";
            var usa = Utils().CreateECheckGatewaySettings(GatewayVendor.USAePay, usaepay);
            Assert.Equal("key", usa.UserName);
            Assert.Equal("plain:1234", usa.Password);
            Assert.Equal("h1", usa.HostAddress);

            // Other vendors use GW-prefixed elements. GWHostPort is parsed to the integer 8443,
            // GWFormID stays the string "7", and a missing password yields an empty string rather
            // than a "plain:" value.
            const string general = "<Settings><VendorSettings><GWUser>u</GWUser><GWHostPort>8443</GWHostPort>" +
                "<GWFormID>7</GWFormID></VendorSettings></Settings>";
            var other = Utils().CreateECheckGatewaySettings(GatewayVendor.AllianceAch, general);
            Assert.Equal("u", other.UserName);
            Assert.Equal(8443, other.HostPort);
            Assert.Equal("7", other.FormID);
            Assert.Equal(string.Empty, other.Password);
            // A Settings root without a VendorSettings element yields null instead of an empty
            // settings object.
            Assert.Null(Utils().CreateECheckGatewaySettings(GatewayVendor.AllianceAch, "<Settings/>"));
        }
    }
}

namespace Program.Tests.Foundation
{
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Shared.Models;

    /// <summary>
    /// IsGatewayVoidable requires both a card or check pay method and an authorization with a
    /// transaction ID. Cash is refused, and so is a card whose transaction ID is null.
    /// </summary>
    public class GatewayVoidTests
    {
        /// <summary>
        /// Builds a detail that holds only the given core pay method and an authorization carrying
        /// the given transaction ID, which may be null.
        /// </summary>
        private static PayMethodDetail Paid(CorePayMethod method, string transactionID)
        {
            return new PayMethodDetail
            {
                PayMethod = new PaymentMethod(method),
                Authorization = new NORDABEX.UMS.Shared.Models.Payments.Authorization { TransactionID = transactionID }
            };
        }

        [Fact]
        public void OnlyAuthorizedCardAndCheckPaymentsAreVoidedAtTheGateway()
        {
            Assert.True(Paid(CorePayMethod.CreditCard, "T1").IsGatewayVoidable());
            Assert.True(Paid(CorePayMethod.Check, "T2").IsGatewayVoidable());
            Assert.False(Paid(CorePayMethod.Cash, "T3").IsGatewayVoidable());
            Assert.False(Paid(CorePayMethod.CreditCard, null).IsGatewayVoidable());
        }
    }
}
