/*
 * Parameters for a card payment form: the constructor sets the Action path and clears
 * HasFirstAndLastName, the field overrides name the card inputs, and HiddenFields turns the
 * payment context properties into a string map. That map is built on first read and then cached,
 * so the properties must be set before HiddenFields is first read. ProviderScripts and
 * PartialViewScripts name the script URL and the partial view.
 */
using Nordabex.Providers.Payments.Core;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeFormParameter : PaymentFormParameter
	{
		private IDictionary<string, string> _hiddenFields;

		public StripeFormParameter()
		{
			HasFirstAndLastName = false;
			Action = "api/v0/lormerex/process-stripe-payment";
		}

		public string publishable_key { get; set; }
		public string cardholder_name { get; set; }
		public string card_element { get; set; }
		public string expiration_date { get; set; }
		public string card_cvc { get; set; }
		public string postal_code { get; set; }
		public string emailAddress { get; set; }
		public decimal application_fee { get; set; }
		public string payment_token { get; set; }
		public string description { get; set; }
		public string invoice { get; set; }
		/// <summary>
		/// Read-only, so the vendor hidden field always carries this fixed value.
		/// </summary>
		public string vendor => "LormeRex";
		public string gatewayId { get; set; }
		public string relayUrl { get; set; }
		public string receiptUrl { get; set; }
		public bool save_to_wallet { get; set; }
		public int userId { get; set; }
		public int companyId { get; set; }
		public string amount { get; set; }
		public int accountTypeID { get; set; }
		public string accountType { get; set; }
		public string utilityName { get; set; }
		public string account_id { get; set; }

		/// <summary>
		/// Card inputs run through LormeRexUtils.Dashify, while the email field keeps its plain
		/// property name.
		/// </summary>
		public override string ExpirationDateField => LormeRexUtils.Dashify(nameof(expiration_date));
		public override string NameOnCardField => LormeRexUtils.Dashify(nameof(cardholder_name));
		public override string CardNumberField => LormeRexUtils.Dashify(nameof(card_element));
		public override string SecurityCodeField => LormeRexUtils.Dashify(nameof(card_cvc));
		public override string EmailAddressField => nameof(emailAddress);

		public override IEnumerable<string> ProviderScripts => new string[] { "https://js.stripe.com/v3/" };
		public override string PartialViewScripts => "_Stripe";

		public override IDictionary<string, string> HiddenFields
		{
			get
			{
				// Rebuilds only when no map exists or it is empty; a non-empty map is returned as
				// is, so later property changes are not picked up. Booleans become "1" or "0", and
				// numbers use ToString under the current culture, so an application_fee of 2.5 may
				// render as "2.5" or "2,5".
				if (_hiddenFields == null || _hiddenFields.Count == 0)
					_hiddenFields = new Dictionary<string, string>()
					{
						{ nameof(payment_token), payment_token },
						{ nameof(invoice), invoice },
						{ nameof(description), description },
						{ nameof(vendor), vendor },
						{ nameof(gatewayId), gatewayId },
						{ nameof(relayUrl), relayUrl },
						{ nameof(receiptUrl), receiptUrl },
						{ nameof(save_to_wallet), save_to_wallet ? "1" : "0" },
						{ nameof(companyId), (companyId).ToString() },
						{ nameof(userId), userId.ToString() },
						{ nameof(amount), amount },
						{ nameof(application_fee), application_fee.ToString() },
						{ nameof(accountTypeID), accountTypeID.ToString() },
						{ nameof(accountType), accountType },
						{ nameof(utilityName), utilityName },
						{ nameof(account_id), account_id }
					};
				return _hiddenFields;
			}
			set
			{
				// Null is ignored. With no map yet, the given dictionary is kept by reference and
				// later reads return it without the property values; otherwise its entries are
				// merged in, overwriting existing keys and adding new ones.
				if (value != null)
				{
					if (_hiddenFields == null)
					{
						_hiddenFields = value;
						return;
					}

					foreach (var item in value)
					{
						if (_hiddenFields.ContainsKey(item.Key))
							_hiddenFields[item.Key] = item.Value;
						else
							_hiddenFields.Add(item.Key, item.Value);
					}
				}
			}
		}
	}
}
