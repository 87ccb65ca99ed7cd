/*
 * Plugs the LormeRex gateway into the host's payment gateway framework for both card and e-check
 * payments. Initialize must run first. It loads the managed account into Account, enforces the
 * card-present rules and settles which terminal reader the user will use, storing that choice in
 * the per-user StripeTerminalDevice setting. Form creation then builds a
 * LormeRexFormConfiguration, copies its hidden fields into an auto-posting form aimed at the
 * payment page and adds the stored reader id. It uses the account's reader type and the static
 * capability set to decide whether the form is card-present.
 */
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Nordabex.Ums.PaymentProviders.LormeRex.Common;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Helpers;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.Controllers;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client
{
	[ExternalInterfaceProviderExport(typeof(IPaymentGatewayClientProvider), "LormeRex")]
	public partial class LormeRexProvider : ICreditCardGatewayClientProvider, IEcheckGatewayClientProvider
	{
		#region Consts

		/// <summary>
		/// Reader type that needs no location or reader lookup and that always rules out the hosted
		/// form for card-present payments.
		/// </summary>
		private const string MiuraReader = "miura_M010";

		#endregion

		#region Collection Property Fields

		/// <summary>
		/// Static, so every instance shares it; all capability queries answer from this one value,
		/// and GetProviderCapabilities ignores its vendor argument.
		/// </summary>
		private static GatewayProviderCapabilities Capabilities = (GatewayProviderCapabilities)2015;

		/// <summary>
		/// Null until Initialize runs; set per instance and read by CanDoHostedPaymentForm.
		/// </summary>
		private ManagedAccountDto Account { get; set; }

		#endregion

		#region CTR

		public LormeRexProvider()
		{
		}

		#endregion

		#region Properties

		public string ProviderName
		{
			get { return "LormeRex"; }
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// To initialize the provider plugin in preparation for a credit card transaction.
		/// </summary>
		public bool Initialize(PaymentGatewayParameter parameter)
		{
			var setting = parameter.Settings.ToStripeSetting();

			// Fetch settings
			Account = PaymentServicesHelper.GetAccountDetails(setting);

			if (parameter.CardPresent)
			{
				// Rejects card-present use when the account does not accept it, or when the reader
				// is not the Miura type and has no location id; Miura readers pass without a
				// location. A null Account fails the first test and also throws.
				if (Account?.acceptCardPresent != true ||
					(Account?.readerType != MiuraReader &&
					 Account?.location?.id == null)) // Need a location id if using non-Miura hardware (assume likely to use something else)
				{
					throw new SDKException("Account is missing location information. Ensure accept card present setting is enabled in the payment services configuration.");
				}

				if (Account?.acceptCardPresent == true)
				{
					// Miura accounts skip reader selection and fall through to the final return
					// true.
					if (Account?.readerType != MiuraReader)
					{
						// Get connected readers to add to terminal list.
						var readerId = ClientSettingsManager.GetApplicationSettingValue("StripeTerminalDevice", AccessManager.UserIDNo);

						var readers = PaymentServicesHelper.ListTerminalReaders(setting);
						if (readers == null || readers.data?.Any() != true)
						{
							throw new SDKException("There are no readers associated with this account and location.");
						}

						// Selection order: a saved id found in the list wins; otherwise a single
						// reader is saved and used; otherwise the dialog's answer becomes the
						// result. For example, a saved id missing from a list of two readers leads
						// to the dialog.
						if (!string.IsNullOrEmpty(readerId) && readers.data.Any(r => r.id == readerId))
						{
							// Have a setting for readerId and it exists, we are done.
							return true;
						}
						if (readers.data.Length == 1)
						{
							// Only one reader exists:  we'll use it and save the setting
							ClientSettingsManager.SetApplicationSettingValue("StripeTerminalDevice", AccessManager.UserIDNo, readers.data.First().id);
							return true;
						}
						// Otherwise use the GUI interface to present to user.
						return StripeTerminalController.Show(readers.data.ToList());
					}
				}
			}


			// Requests that are not card-present only need the account loaded.
			return true;
		}

		public HostedPaymentFormParameter CreateCreditCardFormParameter(PaymentGatewayParameter parameter)
		{
			return CreatePaymentForm(parameter);
		}

		private HostedPaymentFormParameter CreatePaymentForm(PaymentGatewayParameter parameter)
		{
			// For card-present parameters Initialize must already have run, because
			// CanDoHostedPaymentForm reads Account.readerType without a null check.
			var config = new LormeRexFormConfiguration(parameter);
			var formData = new HostedPaymentFormParameter
			{
				Action = config.payment_form_url,
				AutoPost = true,
				CardPresentForm = !CanDoHostedPaymentForm(parameter),
				HiddenFields = new Dictionary<string, string>()
			};
			// Dictionary.Add throws on a repeated key, so hidden field names must stay unique and
			// must not include readerId, which is added next.
			config.HiddenFields.Do(a => formData.HiddenFields.Add(new KeyValuePair<string, string>(a.Name, a.Value)));

			// readerId goes onto every form, card-present or not, carrying whatever the user's
			// setting holds.
			formData.HiddenFields.Add("readerId", ClientSettingsManager.GetApplicationSettingValue("StripeTerminalDevice", AccessManager.UserIDNo));

			return formData;
		}

		public HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter)
		{
			// The same payment page takes checks; the form configuration sends parameter.Type as payment_type.
			return CreatePaymentForm(parameter);
		}

		public PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment)
		{
			// This provider does not offer relay registration; every call throws.
			throw new NotSupportedException();
		}

		public HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter)
		{
			// Only GatewayType.ECheck takes the check path; every other type is handled as a card
			// payment.
			if (parameter.Type == GatewayType.ECheck)
				return CreateECheckFormParameter(parameter);
			else
				return CreateCreditCardFormParameter(parameter);
		}

		public GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor)
		{
			return Capabilities;
		}

		public bool HasCapabilities(GatewayProviderCapabilities requested)
		{
			return PaymentGatewayHelper.HasCapabilities(Capabilities, requested);
		}

		/// <summary>
		/// Credentials passed in are ignored.
		/// </summary>
		public void SetCredential(RelayClientCredentials cred)
		{
		}

		public GatewayAuthorization AuthorizeCardPresent(PaymentGatewayParameter parameter, IWin32Window owner)
		{
			// Runs PayworksController.Authorize through ThreadingHelper.SyncInvoke and returns its
			// authorization.
			return ThreadingHelper.SyncInvoke(() => PayworksController.Authorize(parameter, owner));
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Only certain capabilities are support via processing in the browser.
		/// </summary>
		public bool CanDoHostedPaymentForm(PaymentGatewayParameter parameter)
		{
			// When the payment is not card-present, the answer comes only from the static
			// capability set. When it is card-present, a Miura reader always means no hosted form,
			// and other readers depend on the Hosted and Tokenization capabilities.
			// CreatePaymentForm inverts the result into CardPresentForm.
			if (!parameter.CardPresent)
				return HasCapabilities(GatewayProviderCapabilities.External | GatewayProviderCapabilities.Eft);
			if (Account.readerType == MiuraReader)
				return false;
			return HasCapabilities(GatewayProviderCapabilities.Hosted | GatewayProviderCapabilities.Tokenization);
		}

		#endregion
	}
}
