/*
 * Checks the Authorize.Net client provider in both directions. CreateHostedFormParameter turns a
 * PaymentGatewayParameter with stored GatewaySettings into an auto-posting form.
 * ParseGatewayResponse turns a relayed AuthorizeNetGatewayResponse into a payment result. The form
 * test recomputes the HMAC-MD5 fingerprint from the form's own sequence and timestamp fields, so
 * it holds whatever values the provider picks for them. The response tests follow the registration
 * ID and response code into the result, and check that a missing ID is refused.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.PaymentProviders.AuthNetClient.Client;
using Nordabex.Ums.PaymentProviders.AuthorizeNet.Client;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The Authorize.Net client provider: the hosted form it builds from the stored gateway settings,
    /// and its reading of the relayed gateway response. (The client's gateway manager scans assemblies
    /// whose attributes need WPF, so it does not run here.)
    /// </summary>
    public class AuthNetClientProviderTests
    {
        [Fact]
        public void CheckForm_PostsToTheGatewayHost_SignedWithTheStoredTransactionKey()
        {
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.ECheck,
                Amount = 25.50m,
                FirstName = "Ann",
                Settings = new GatewaySettings { UserName = "LOGIN-1", Password = new TripleDesCryptography().Encrypt("KEY-1"), HostAddress = "http://127.0.0.1:18462/", TestMode = true }
            };
            var form = new AuthNetClientProvider().CreateHostedFormParameter(parameter);

            Assert.Equal("http://127.0.0.1:18462/", form.Action);
            Assert.True(form.AutoPost);
            // An ECheck parameter is expected to post x_method as ECHECK.
            Assert.Equal("ECHECK", form.HiddenFields["x_method"]);
            // The amount is written with exactly two decimals and a point.
            Assert.Equal("25.50", form.HiddenFields["x_amount"]);
            Assert.Equal("true", form.HiddenFields["x_test_request"]);
            // FirstName is set, yet x_first_name is expected empty, and no x_type field is
            // expected for this call.
            Assert.Equal("", form.HiddenFields["x_first_name"]);
            Assert.False(form.HiddenFields.ContainsKey("x_type"));
            // Login, sequence, timestamp and amount are joined with ^, ending in a ^ after the
            // amount.
            string signed = "LOGIN-1^" + form.HiddenFields["x_fp_sequence"] + "^" + form.HiddenFields["x_fp_timestamp"] + "^25.50^";
            // The hex digest is compared ignoring case, so the provider may emit either letter
            // case.
            using (var hmac = new HMACMD5(Encoding.ASCII.GetBytes("KEY-1")))
                Assert.Equal(string.Concat(hmac.ComputeHash(Encoding.ASCII.GetBytes(signed)).Select(b => b.ToString("x2"))), form.HiddenFields["x_fp_hash"], StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void RelayedDecline_BecomesADeclinedResultForThePendingPayment()
        {
            var registration = Guid.NewGuid();
            // The second argument, true, is what the last assertion sees as TestModePayment.
            var response = new AuthNetClientProvider().ParseGatewayResponse(new AuthorizeNetGatewayResponse
            {
                PaymentRegistrationID2 = registration,
                ResponseCode = 2,
                ResponseReasonCode = 27,
                ResponseReasonText = "The transaction has been declined because of an AVS mismatch.",
                TransID = "6001",
                AccountNumber = "XXXX1111"
            }, true);

            Assert.Equal(registration, response.PaymentIdentifier);
            Assert.Equal(PaymentGatewayResultType.Declined, response.ResultType);
            Assert.Equal("6001", response.TransactionResult.TransactionID);
            Assert.Equal("XXXX1111", response.TransactionResult.Last4);
            // CUSIUID carries the registration GUID in its string form.
            Assert.Equal(registration.ToString(), response.TransactionResult.CUSIUID);
            Assert.True(response.TransactionResult.TestModePayment);
        }

        [Fact]
        public void ResponseWithoutARegistrationId_IsRefused()
        {
            // With no registration ID set, ParseGatewayResponse throws ArgumentException instead
            // of returning a result.
            Assert.Throws<ArgumentException>(() => new AuthNetClientProvider().ParseGatewayResponse(new AuthorizeNetGatewayResponse { ResponseReasonCode = 1 }, false));
        }
    }
}
