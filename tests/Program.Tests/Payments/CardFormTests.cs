/*
 * Checks the HTML forms that CCardProcessing.AuthorizePayment returns for each vendor's hosted
 * payment page, chosen by the VendorConfig's Vendor. Payment builds the one card payment every
 * test shares. The regex helpers Action and Field pull the form action and a named hidden input's
 * decoded value out of the HTML. Each test recomputes the vendor's signature from the same inputs
 * and the form's own timestamp or sequence fields, then compares it with the posted hash.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using NORDABEX.Shared.Models;
using NORDABEX.Shared.Payments.PaymentProcessing;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// Card payment processing: the auto-posting forms it builds for each gateway's hosted page, as
    /// picked by the configured vendor.
    /// </summary>
    public class CardFormTests
    {
        /// <summary>
        /// Every vendor gets the same login, key, form ID and loopback action, so only the vendor
        /// decides which fields and signature appear.
        /// </summary>
        private static GatewayCardPayment Payment(Vendor vendor) => new GatewayCardPayment
        {
            VendorInfo = new VendorConfig { Vendor = vendor, LoginID = "LOGIN-1", PIN = "KEY-1", FormID = 42, Action = "http://127.0.0.1:18462/" },
            ChargeAmount = "25.50",
            InvoiceId = 77,
            UserID = "clerk",
            AccountNo = "A-9"
        };

        /// <summary>
        /// Matches single-quoted attributes only. A form written with double quotes gives no match,
        /// and so an empty string.
        /// </summary>
        private static string Action(string html) => Regex.Match(html, "action='([^']*)'").Groups[1].Value;

        /// <summary>
        /// The input must have name before value, both single-quoted. The value is HTML-decoded so
        /// that entities compare as their characters.
        /// </summary>
        private static string Field(string html, string name) =>
            System.Net.WebUtility.HtmlDecode(Regex.Match(html, "name='" + name + "' value='([^']*)'").Groups[1].Value);

        /// <summary>
        /// Two lowercase hex digits per byte.
        /// </summary>
        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));

        [Fact]
        public void SolteraForm_PostsToThePaymentPage_SignedWithTheAccountKey_AndTheFeeAfterTheAmount()
        {
            // The fee 1.956 is passed after the three flags and comes out rounded to 1.96, giving
            // the amount field 25.50:1.96.
            string html = CCardProcessing.AuthorizePayment(Payment(Vendor.Soltera), false, false, false, 1.956m, null, null);

            // The vendor's page path is appended to the configured action.
            Assert.Equal("http://127.0.0.1:18462/paymentpage/enhanced/index.php", Action(html));
            Assert.Equal("LOGIN-1", Field(html, "aid"));
            Assert.Equal("42", Field(html, "id"));
            Assert.Equal("77", Field(html, "identifier"));
            Assert.Equal("25.50:1.96", Field(html, "amount"));
            // The user ID and account number are combined with exactly this spacing and colon.
            Assert.Equal("User: clerk Acct : A-9", Field(html, "custom_id"));
            string timestamp = Field(html, "timestamp");
            using (var sha = SHA256.Create())
                Assert.Equal(Hex(sha.ComputeHash(Encoding.Default.GetBytes("LOGIN-1,KEY-1," + timestamp))), Field(html, "hash"));
        }

        [Fact]
        public void AuthorizeNetForm_CarriesTheTransactionKeyFingerprint_AndAuthOnlyWhenAsked()
        {
            // The third argument, true, asks for AUTH_ONLY; the fee is zero.
            string html = CCardProcessing.AuthorizePayment(Payment(Vendor.AuthorizeNet), false, true, false, 0m, null, null);

            Assert.Equal("http://127.0.0.1:18462/", Action(html));
            Assert.Equal("AUTH_ONLY", Field(html, "x_type"));
            Assert.Equal("25.50", Field(html, "x_amount"));
            // The fingerprint string uses the same ^ layout as the hosted Authorize.Net form, with
            // a ^ after the amount.
            string signed = "LOGIN-1^" + Field(html, "x_fp_sequence") + "^" + Field(html, "x_fp_timestamp") + "^25.50^";
            using (var hmac = new HMACMD5(Encoding.ASCII.GetBytes("KEY-1")))
                Assert.Equal(Hex(hmac.ComputeHash(Encoding.ASCII.GetBytes(signed))), Field(html, "x_fp_hash"), StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void UsaePayForm_OnACommaDecimalMachine_PostsAndSignsTheAmountWithAPoint()
        {
            // The thread's culture is saved here and restored in finally, so later tests on this
            // thread keep their own.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var payment = Payment(Vendor.USAePay);
                // Formatted under de-DE, ChargeAmount becomes 25,50, so the asserts check that the
                // form converts it back to a point.
                payment.ChargeAmount = 25.50m.ToString("0.00");

                string html = CCardProcessing.AuthorizePayment(payment, false, false, false, 0m, null, null);

                Assert.Equal("25.50", Field(html, "UMamount"));
                // UMhash splits on /, with the seed at index 1 and the MD5 digest at index 2. The
                // digest covers sale, the key, the amount, invoice 77 and the seed, joined by
                // colons.
                string[] hash = Field(html, "UMhash").Split('/');
                using (var md5 = MD5.Create())
                    Assert.Equal(Hex(md5.ComputeHash(Encoding.UTF8.GetBytes("sale:KEY-1:25.50:77:" + hash[1]))), hash[2], StringComparer.OrdinalIgnoreCase);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void VendorWithoutAHostedForm_IsRefused()
        {
            // Vendor.PlugNPay has no hosted form, so the two-argument overload throws
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => CCardProcessing.AuthorizePayment(Payment(Vendor.PlugNPay), false));
        }
    }
}
