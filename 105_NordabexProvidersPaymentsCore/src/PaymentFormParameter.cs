/*
 * Base class for each provider's payment form description, returned by CreatePaymentForm and
 * CreateWalletForm. It holds the post target, the hidden fields and the names of the form inputs a
 * provider expects. Static helpers build the payment description and the custom data text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Nordabex.Providers.Payments.Core
{
    public abstract class PaymentFormParameter
    {
        public string Action { get; set; }
        public virtual IDictionary<string, string> HiddenFields { get; set; }
        public bool AutoPost { get; set; }
        public bool CardPresentForm { get; set; }
        public string WalletAction { get; set; }

        public virtual PaymentType PaymentType { get; set; }

        /// <summary>
        /// NameOnCardField defaults to empty, and FirstNameOnCardField returns it unless it is
        /// overridden, so a subclass that overrides only NameOnCardField changes both.
        /// </summary>
        public virtual string NameOnCardField => string.Empty;
        /// <summary>
        /// Get-only virtual properties without a body return null unless a subclass overrides them.
        /// </summary>
        public virtual string LastNameOnCardField { get; }
        public bool HasFirstAndLastName { get; set; }
        public virtual string FirstNameOnCardField => NameOnCardField;
        public virtual string CardNumberField { get; }
        public virtual string ExpirationDateField { get; }
        public virtual string SecurityCodeField { get; }
        public virtual string EmailAddressField { get; }
        public virtual string RoutingNumberField { get; }
        public virtual string AccountNumberField { get; }
        public virtual string BankAccountTypeField { get; }
        public virtual string CheckNumberField { get; }

        /// <summary>
        /// For example, invoice "123" with location "7" gives "Online - Invoice:123-Loc:7". An
        /// empty location drops the suffix, and an empty invoice throws.
        /// </summary>
        public static string GetDescription(string invoice, string locationNumber)
        {
            if (string.IsNullOrEmpty(invoice))
            {
                throw new ArgumentException("payment invoice is null or empty");
            }
            if (string.IsNullOrEmpty(locationNumber))
            {
                return $"Online - Invoice:{invoice}";
            }
            return $"Online - Invoice:{invoice}-Loc:{locationNumber}";
        }

        /// <summary>
        /// For example, account "A1" with username "u1" gives "User:u1 Acct:A1". Without a username
        /// the result is "Acct:A1", and a null account gives "Acct:".
        /// </summary>
        public static string GetCustomData(string accountNumber, string username)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(username))
            {
                sb.AppendFormat("User:{0} ", username);
            }
            sb.AppendFormat("Acct:{0}", accountNumber);
            return sb.ToString();
        }
        public virtual string PostActionName { get; set; }
        public virtual string Identifier { get; set; }
        public virtual string PublicClientKey { get; set; }
        public virtual int ReturnCode { get; set; }
        public virtual string Message { get; set; }
        public virtual int GatewayId { get; set; }

        public virtual string PartialViewScripts => string.Empty;
        
        /// <summary>
        /// Defaults to a one-item sequence holding an empty string, not an empty sequence, so
        /// callers that loop over it see one item.
        /// </summary>
        public virtual IEnumerable<string> ProviderScripts => new[] { string.Empty };
    }
}
