/*
 * Checks UsaePayClientProvider in both directions: the hidden fields of the hosted payment form it
 * builds from a PaymentGatewayParameter, and the result it reads from a relayed
 * USAePayGatewayResponse. The form tests rebuild UMhash from the known PIN, amount and invoice
 * plus the seed the provider placed in the hash, so whatever seed the provider picks is accepted.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.PaymentProviders.UsaePay.Client;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The USA ePay client provider: the hosted form it posts from the stored gateway settings, and its
    /// reading of the relayed gateway response.
    /// </summary>
    public class UsaePayClientProviderTests
    {
        [Fact]
        public void CardPresentForm_PostsToTheGatewayHost_SignedWithTheSourceKeyAndSeed()
        {
            // The PIN is stored encrypted with TripleDesCryptography, so the hash below matches
            // only if the provider decrypts it back to PIN-1.
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.CreditCard,
                CardPresent = true,
                Amount = 25.5m,
                InvoiceId = 77,
                RelayPostback = "http://127.0.0.1:18466/relay",
                Settings = new GatewaySettings { UserName = "SOURCE-1", Password = new TripleDesCryptography().Encrypt("PIN-1"), HostAddress = "http://127.0.0.1:18466/" }
            };

            var form = new UsaePayClientProvider().CreateHostedFormParameter(parameter);

            Assert.Equal("http://127.0.0.1:18466/", form.Action);
            Assert.Equal("sale", form.HiddenFields["UMcommand"]);
            Assert.Equal("true", form.HiddenFields["UMcardpresent"]);
            Assert.Equal("SOURCE-1", form.HiddenFields["UMkey"]);
            // The decimal 25.5m is posted as "25.5", the same text that goes into the hash.
            Assert.Equal("25.5", form.HiddenFields["UMamount"]);
            Assert.Equal("http://127.0.0.1:18466/relay", form.HiddenFields["UMredirApproved"]);
            // UMhash has four slash-separated parts: "m", the seed, the hex MD5 digest and "n".
            string[] hash = form.HiddenFields["UMhash"].Split('/');
            Assert.Equal("m", hash[0]);
            Assert.Equal("n", hash[3]);
            // Recomputes the digest of command:PIN:amount:invoice:seed, here "sale:PIN-1:25.5:77:"
            // plus the seed, as lowercase hex, and compares it ignoring case.
            using (var md5 = MD5.Create())
                Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes("sale:PIN-1:25.5:77:" + hash[1])).Select(b => b.ToString("x2"))), hash[2], StringComparer.OrdinalIgnoreCase);
        }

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
            // Same scheme with the posted command: "check:PIN-1:40:9:" plus the seed, where 40m is
            // written without decimals.
            using (var md5 = MD5.Create())
                Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes("check:PIN-1:40:9:" + hash[1])).Select(b => b.ToString("x2"))), hash[2], StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void RelayedDecline_BecomesARejectedResult_UnlessMarkedDuplicate()
        {
            var registration = Guid.NewGuid();
            var decline = new USAePayGatewayResponse { PaymentRegistrationID2 = registration, Result = "D", Error = "Card Declined", RefNum = "3001" };

            // Result "D" with an Error text reads as Rejected; the Error text becomes the
            // reference and RefNum becomes the transaction id.
            var response = new UsaePayClientProvider().ParseGatewayResponse(decline, false);

            Assert.Equal(registration, response.PaymentIdentifier);
            Assert.Equal(PaymentGatewayResultType.Rejected, response.ResultType);
            Assert.Equal("Card Declined", response.TransactionResult.Reference);
            Assert.Equal("3001", response.TransactionResult.TransactionID);

            // The same declined response flagged with IsDuplicate "y" is reported as Duplicate
            // instead.
            decline.IsDuplicate = "y";
            Assert.Equal(PaymentGatewayResultType.Duplicate, new UsaePayClientProvider().ParseGatewayResponse(decline, false).ResultType);
        }
    }
}
