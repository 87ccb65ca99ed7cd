/*
 * Checks the Soltera client provider. CreateHostedFormParameter builds the hosted payment page
 * form from a PaymentGatewayParameter and its stored GatewaySettings. ParseGatewayResponse turns a
 * relayed SolteraGatewayResponse into a result. The card test recomputes the SHA-256 signature
 * from the form's own timestamp, so it holds whatever time the provider stamps. The check test
 * shows how a profile-only request changes host, form ID and fields, and the response tests cover
 * a decline, an unknown approval value and a missing registration.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.PaymentProviders.Soltera.Client;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using GatewayType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The Soltera client provider: the hosted payment page it opens from the stored gateway settings,
    /// and its reading of the relayed gateway response.
    /// </summary>
    public class SolteraClientProviderTests
    {
        [Fact]
        public void CardForm_PostsToTheGatewayPage_SignedWithTheStoredKey_AndCarriesTheFee()
        {
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.CreditCard,
                Amount = 50m,
                ThirdPartyFee = 2.5m,
                InvoiceId = 77,
                RelayUsername = "GROUP-1",
                RelayPostback = "http://127.0.0.1:18463/relay",
                Settings = new GatewaySettings { UserName = "ACCT-1", Password = new TripleDesCryptography().Encrypt("KEY-1"), HostAddress = "http://127.0.0.1:18463/", FormID = 12 }
            };

            var form = new SolteraClientProvider().CreateHostedFormParameter(parameter);

            // The page path is appended to HostAddress.
            Assert.Equal("http://127.0.0.1:18463/paymentpage/enhanced/index.php", form.Action);
            Assert.True(form.AutoPost);
            // A credit card posts tender type C; the check test expects K.
            Assert.Equal("C", form.HiddenFields["tender_type"]);
            Assert.Equal("0", form.HiddenFields["card_present"]);
            Assert.Equal("12", form.HiddenFields["id"]);
            Assert.Equal("77", form.HiddenFields["identifier"]);
            // Amount and ThirdPartyFee are joined by a colon, each in its shortest form: 50 and
            // 2.5 give 50:2.5.
            Assert.Equal("50:2.5", form.HiddenFields["amount"]);
            // RelayUsername is sent as the group field.
            Assert.Equal("GROUP-1", form.HiddenFields["group"]);
            // Unlike the Soltera form in CardFormTests, this signature ends with the relay address
            // and hashes UTF-8 bytes.
            string signed = "ACCT-1,KEY-1," + form.HiddenFields["timestamp"] + ",http://127.0.0.1:18463/relay";
            using (var sha = SHA256.Create())
                Assert.Equal(string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(signed)).Select(b => b.ToString("x2"))), form.HiddenFields["hash"]);
        }

        [Fact]
        public void CheckForm_ForAProfileOnly_CarriesNeitherAmountNorGroup()
        {
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.ECheck,
                Amount = 10m,
                ProfileOnly = true,
                RelayUsername = "GROUP-1",
                Settings = new GatewaySettings { UserName = "ACCT-1", Password = new TripleDesCryptography().Encrypt("KEY-1"), SecondaryHostAddress = "http://127.0.0.1:18463/", FormID = 12, StoreFormID = 13 }
            };

            var form = new SolteraClientProvider().CreateHostedFormParameter(parameter);

            Assert.Equal("http://127.0.0.1:18463/paymentpage/enhanced/index.php", form.Action);
            Assert.Equal("K", form.HiddenFields["tender_type"]);
            // StoreFormID 13, not FormID 12, is used for a profile-only request.
            Assert.Equal("13", form.HiddenFields["id"]);
            // No amount or group is sent, even though Amount and RelayUsername are set.
            Assert.False(form.HiddenFields.ContainsKey("amount"));
            Assert.False(form.HiddenFields.ContainsKey("group"));
        }

        [Fact]
        public void RelayedDecline_BecomesADeclinedResultForThePendingPayment()
        {
            var registration = Guid.NewGuid();
            var response = new SolteraClientProvider().ParseGatewayResponse(new SolteraGatewayResponse
            {
                PaymentRegistrationID = registration,
                transaction_approved = "0",
                transaction_id = "T-1001",
                authorization_message = "DECLINED",
                last4 = 1111,
                Swiped = "true"
            }, false);

            Assert.Equal(registration, response.PaymentIdentifier);
            Assert.Equal(PaymentGatewayResultType.Declined, response.ResultType);
            Assert.Equal("T-1001", response.TransactionResult.TransactionID);
            Assert.Equal("DECLINED", response.TransactionResult.Reference);
            Assert.Equal("1111", response.TransactionResult.Last4);
            Assert.True(response.TransactionResult.CardPresent);
        }

        [Fact]
        public void RelayedResponse_WithAnUnknownApprovalValue_IsAnError_AndWithoutARegistrationIsRefused()
        {
            // An approval value of "x" gives an Error result rather than an exception.
            var response = new SolteraClientProvider().ParseGatewayResponse(new SolteraGatewayResponse { PaymentRegistrationID = Guid.NewGuid(), transaction_approved = "x" }, false);
            Assert.Equal(PaymentGatewayResultType.Error, response.ResultType);
            // Without PaymentRegistrationID the call throws ArgumentException, even for an
            // approved transaction.
            Assert.Throws<ArgumentException>(() => new SolteraClientProvider().ParseGatewayResponse(new SolteraGatewayResponse { transaction_approved = "1" }, false));
        }
    }
}
