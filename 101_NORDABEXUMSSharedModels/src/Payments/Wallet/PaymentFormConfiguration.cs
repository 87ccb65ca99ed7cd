/*
 * Base configuration for a payment form. Virtual properties expose the form and wallet actions,
 * the names of the card and bank fields, hidden fields, provider scripts and a partial view, and
 * derived classes can override them with gateway-specific values. Two static helpers build the
 * text that PaymentInfo's Description and CustomData can hold.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class PaymentFormConfiguration
    {
        public bool HasFirstAndLastName { get; set; }
        public virtual string FormAction { get; set; }
        public virtual string WalletAction { get; set; }
        /// <summary>
        /// Empty by default. FirstNameOnCardField falls back to it, so a subclass that overrides
        /// only NameOnCardField changes both.
        /// </summary>
        public virtual string NameOnCardField => string.Empty;
        /// <summary>
        /// Getter-only virtual members like this return null unless a derived class overrides them.
        /// </summary>
        public virtual string LastNameOnCardField { get; }
        public virtual string FirstNameOnCardField => NameOnCardField;
        public virtual string CardNumberField { get; }
        public virtual string ExpirationDateField { get; }
        public virtual string SecurityCodeField { get; }
        public virtual string PostalCodeField { get; }
        public virtual string RoutingNumberField { get; }
        public virtual string AccountNumberField { get; }
        public virtual string BankAccountTypeField { get; }
        public virtual string CheckNumberField { get; }

        public virtual IEnumerable<PaymentFormField> HiddenFields { get; set; }

        public virtual PaymentType PaymentType { get; set; }

        /// <summary>
        /// Both arguments must be non-empty, or an ArgumentException is thrown. Example: invoice
        /// "123" and location "A7" give "Online - Invoice:123-Loc:A7".
        /// </summary>
        public static string GetDescription(string invoice, string locationNumber)
        {
            if (string.IsNullOrEmpty(invoice))
            {
                throw new ArgumentException("payment invoice is null or empty");
            }
            if (string.IsNullOrEmpty(locationNumber))
            {
                throw new ArgumentException("payment LocationNumber is null or empty");
            }
            return string.Format("Online - Invoice:{0}-Loc:{1}", invoice, locationNumber);

        }

        /// <summary>
        /// The username part is optional: with username "u1" and account "55" the result is
        /// "User:u1 Acct:55"; without a username it is "Acct:55". A null or empty account number
        /// still produces "Acct:" with nothing after it.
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

        public virtual string PartialView { get; set; }
        public virtual IEnumerable<string> ProviderScripts { get; }
        public virtual int GatewayId { get; set; }
        public virtual int ReturnCode { get; set; }
        public virtual string Message { get; set; }
    }
}
