/*
 * Builds auto-posting hosted payment form parameters for card and electronic check payments, and
 * maps the gateway's relayed reply back to a relay gateway response. CreateHostedFormParameter
 * routes by payment type to the eCheck or credit card builder. Both builders start from Create,
 * which fills the shared hidden fields through CreateCommonEntries: billing data, key, amount,
 * invoice and a seeded MD5 hash. Each builder then adds a UMcommand field that must agree with the
 * command inside that hash. ParseGatewayResponse maps the reply's duplicate flag and result code
 * to a result type. Capabilities come from one static flag set, and card-present authorization,
 * relay registration and report data throw NotSupportedException.
 */
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Nordabex.Ums.PaymentProviders.UsaePay.Client
{
	[ExternalInterfaceProviderExport(typeof(IPaymentGatewayClientProvider), "USA ePay")]
	public class UsaePayClientProvider : ICreditCardGatewayClientProvider, IPaymentGatewayClientProvider, IEcheckGatewayClientProvider
	{
		#region Private Fields
		/// <summary>
		/// Single flag set shared by every instance. GetProviderCapabilities returns it whatever
		/// vendor is passed, and HasCapabilities and CanDoHostedPaymentForm test against it.
		/// </summary>
		private static GatewayProviderCapabilities USAePayCapabilities =
			GatewayProviderCapabilities.CreditCard |
			GatewayProviderCapabilities.AVS |
			GatewayProviderCapabilities.CVV |
			GatewayProviderCapabilities.ECheck |
			GatewayProviderCapabilities.HostedPayForm |
			GatewayProviderCapabilities.CardPresent;
		#endregion

		/// <summary>
		/// Name of payment provider.  This will be displayed in the UI
		///  along with the name of the payment folder.
		/// </summary>
		public string ProviderName
		{
			get
			{
				return "USA ePay";
			}
		}
		/// <summary>
		/// Registers new pending credit card payment.
		/// </summary>
		/// <param name="parameter">The payment gateway parameter.</param>
		/// <returns></returns>
		public bool Initialize(PaymentGatewayParameter parameter)
		{
			// There is no registration step needed with USAePay
			return true;
		}

		/// <summary>
		/// Gets the provider capabilities.
		/// </summary>
		/// <param name="vendor">The vendor.</param>
		/// <returns></returns>
		public GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor)
		{
			return USAePayCapabilities;
		}
		/// <summary>
		/// Determines whether the specified vendor has capabilities.
		/// </summary>
		/// <param name="requested">The requested capabilities.</param>
		public bool HasCapabilities(GatewayProviderCapabilities requested)
		{
			return PaymentGatewayHelper.HasCapabilities(USAePayCapabilities, requested);
		}
		private HostedPaymentFormParameter Create(PaymentGatewayParameter parameter)
		{
			// The form posts itself to the primary host address, or to the secondary one when the
			// primary is null. The builders add UMcommand to HiddenFields afterwards, so this
			// dictionary must accept further entries.
			return new HostedPaymentFormParameter
			{
				HiddenFields = CreateCommonEntries(parameter),
				AutoPost = true,
				Action = parameter.Settings.HostAddress ?? parameter.Settings.SecondaryHostAddress,
			};
		}
		/// <summary>
		/// Creates the common entries.
		/// </summary>
		/// <param name="parameter">The payment gateway parameter.</param>
		/// <returns></returns>
		private IDictionary<string, string> CreateCommonEntries(PaymentGatewayParameter parameter)
		{
			// Billing values default to empty strings, so every billing key is still sent when
			// PopulateBillingInfo is false; UMname is then a single space.
			var firstName = string.Empty;
			var lastName = string.Empty;
			var address1 = string.Empty;
			var city = string.Empty;
			var state = string.Empty;
			var zip = string.Empty;
			var country = string.Empty;

			if (parameter.PopulateBillingInfo)
			{
				firstName = parameter.FirstName;
				lastName = parameter.LastName;
				address1 = parameter.AddressLine1;
				city = parameter.City;
				state = parameter.State;
				zip = parameter.ZipCode;
				country = parameter.Country;
			}

			var userName = parameter.Settings.UserName;
			// The stored password is deciphered into the source key, which only enters the hash
			// input. UMkey carries the user name instead.
			var sourceKey = Ums.Security.Cryptography.TripleDesCryptography.Decipher(parameter.Settings.Password);
			var seed = CreateSeed();
			// Rounded to two places and printed in the invariant culture so that the hash and
			// UMamount use identical text. For example, 12.345 rounds half-to-even to 12.34.
			var amount = Math.Round(parameter.Amount, 2).ToString(CultureInfo.InvariantCulture);
			//cmdvalue is command value in case of check is just "check" 
			//the cmd in the md5 hash must match the UMcommand field added to the hosted form
			var cmdvalue = parameter.Type == GatewayType.ECheck ? "check" : (parameter.AuthOnly ? "authonly" : "sale");

			// The hash is "m/", the seed, "/", the MD5 of command:sourceKey:amount:invoice:seed,
			// then "/n". The invoice part is InvoiceId when present, otherwise PaymentIdentifier,
			// which is the same value sent as UMinvoice and UMorderid. For example, seed 42, sale,
			// amount 10.00 and invoice 7 hash "sale:<key>:10.00:7:42".
			string hash = "m/" + seed + "/" + Ums.Security.Utils.HashHelper.ComputeStandardMD5(cmdvalue + ":" + sourceKey + ":" + amount + ":" + (parameter.InvoiceId == null ? parameter.PaymentIdentifier.ToString() : parameter.InvoiceId.ToString()) + ":" + seed) + "/n";

			// UMtestmode is lower-cased so it reads "true" or "false". A null RelayPostback
			// becomes an empty redirect value.
			var result = new Dictionary<string, string>
			{
				{ "UMname", firstName + " " + lastName },
				{ "UMstreet", address1 },
				{ "UMzip", zip },
				{ "UMbillfname", firstName },
				{ "UMbilllname", lastName },
				{ "UMbillstreet", address1 },
				{ "UMbillcity", city },
				{ "UMbillstate", state },
				{ "UMbillzip", zip },
				{ "UMbillcountry", country },
				{ "UMkey", userName },
				{ "UMamount", amount },
				{ "UMinvoice", parameter.InvoiceId == null ? parameter.PaymentIdentifier.ToString() : parameter.InvoiceId.ToString() },
				{ "UMorderid", parameter.InvoiceId == null ? parameter.PaymentIdentifier.ToString() : parameter.InvoiceId.ToString() },
				{ "UMhash", hash },
				{ "UMtestmode", parameter.Settings.TestMode.ToString(CultureInfo.InvariantCulture).ToLower() },
				{ "UMredirApproved", parameter.RelayPostback ?? string.Empty },
			};

			// Fee fields are added only when a fee is set, non-zero and flagged. A missing
			// ThirdPartyKey then throws before any fee is added.
			if (parameter.ThirdPartyFee != null && parameter.ThirdPartyFee != 0.00M && parameter.HasThirdPartyFee)
			{
				if (string.IsNullOrEmpty(parameter.ThirdPartyKey))
				{
					throw new ArgumentException(NORDABEX.UMS.Client.Utils.Globalization.GetServerMessage(NORDABEX.UMS.Client.Utils.Enumerations.ServerExceptionName.ThirdPartyFeeMissingKey.ToString()));
				}
				result.Add("UM02key", parameter.ThirdPartyKey);
				result.Add("UM02amount", parameter.ThirdPartyFee.Value.ToString(CultureInfo.InvariantCulture));
				result.Add("UMonError", "Void");
			}

			// A non-null customer token wins, even an empty one. In that case CustomData is not
			// sent as UMdescription.
			if (parameter.CustomerToken != null)
			{
				result.Add("UMcustid", parameter.CustomerToken);
			}
			else if (!string.IsNullOrEmpty(parameter.CustomData))
			{
				result.Add("UMdescription", parameter.CustomData);
			}

			return result;
		}

		/// <summary>
		/// Reads four cryptographically random bytes as an unsigned 32-bit integer, giving a
		/// decimal seed from 0 to 4294967295. The same seed appears inside the hashed text and in
		/// the hash prefix.
		/// </summary>
		private static string CreateSeed()
		{
			var bytes = new byte[4];
			using (var rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			return BitConverter.ToUInt32(bytes, 0).ToString(CultureInfo.InvariantCulture);
		}

		public HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter)
		{
			var formParameters = Create(parameter);
			// Matches the "check" command hashed by CreateCommonEntries when Type is ECheck, which
			// CreateHostedFormParameter ensures before calling here.
			formParameters.HiddenFields.Add("UMcommand", "check");
			return formParameters;
		}
		public HostedPaymentFormParameter CreateCreditCardFormParameter(PaymentGatewayParameter parameter)
		{
			var formParameters = Create(parameter);
			// Card-present forms also carry the swipe and card-present flags.
			if (parameter.CardPresent)
			{
				formParameters.HiddenFields.Add("UMswipecard", "true");
				formParameters.HiddenFields.Add("UMcardpresent", "true");

			}
			// Uses the same authonly/sale choice as the hash command, so the form and the hash
			// agree for card payments.
			formParameters.HiddenFields.Add("UMcommand", parameter.AuthOnly ? "authonly" : "sale");
			return formParameters;
		}


		public HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter)
		{
			if (parameter.Type == GatewayType.ECheck)
			{
				return CreateECheckFormParameter(parameter);
			}
			return CreateCreditCardFormParameter(parameter);
		}
		public RelayGatewayResponse ParseGatewayResponse(object response, bool testMode)
		{
			// Any object that is not a USAePayGatewayResponse becomes null through the cast and is
			// rejected by the null check below.
			return ParseUSAePayGatewayResponse(response as USAePayGatewayResponse, testMode);
		}
		private RelayGatewayResponse ParseUSAePayGatewayResponse(USAePayGatewayResponse USAePayGatewayResponse, bool testMode)
		{
			if (USAePayGatewayResponse == null)
			{
				throw new ArgumentNullException("USAePayGatewayResponse");
			}
			// A reply without a registration identifier cannot be tied back to a payment, so it is
			// refused.
			if (!USAePayGatewayResponse.PaymentRegistrationID2.HasValue)
			{
				throw new ArgumentException(NORDABEX.UMS.FWK.UI.Properties.Resources.NoPayIdentifier, "USAePayGatewayResponse");
			}

			var paymentRegistrationID = USAePayGatewayResponse.PaymentRegistrationID2.Value;

			// Used only to hold the chosen reference text; a fresh Authorization is built for the
			// returned response.
			var parameter = new NORDABEX.UMS.Shared.Models.Payments.Authorization();
			var result = PaymentGatewayResultType.None;

			// Checked before Result, so a duplicate maps to Duplicate whatever its result code,
			// with Status as the reference.
			if (string.Equals(USAePayGatewayResponse.IsDuplicate, "Y", StringComparison.OrdinalIgnoreCase))
			{ 
				result = PaymentGatewayResultType.Duplicate;
				parameter.Reference = USAePayGatewayResponse.Status;
			}
			else
			{
				// "A" is approved with Status as the reference. "D" is rejected, and any other
				// code, including null, is a failure; both take Error as the reference.
				switch (USAePayGatewayResponse.Result)
				{
					case "A":
						result = PaymentGatewayResultType.Approved;
						parameter.Reference = USAePayGatewayResponse.Status;
						break;
					case "D":
						result = PaymentGatewayResultType.Rejected;
						parameter.Reference = USAePayGatewayResponse.Error;
						break;
					default:
						result = PaymentGatewayResultType.Failure;
						parameter.Reference = USAePayGatewayResponse.Error;
						break;
				}
			}
			// The registration ID serves as the response identifier and as the CUSIUID string, and
			// testMode is passed through as given.
			return new RelayGatewayResponse(
				identifier: paymentRegistrationID,
				resultType: result,
				fullAuthorization: new NORDABEX.UMS.Shared.Models.Payments.Authorization()
				{
					AuthCode = USAePayGatewayResponse.AuthCode,
					TransactionID = USAePayGatewayResponse.RefNum,
					Result = USAePayGatewayResponse.Result,
					AVSResponse = USAePayGatewayResponse.AvsResult,
					CVVResponse = USAePayGatewayResponse.Cvv2Result,
					CUSIUID = paymentRegistrationID.ToString(),
					FullResponse = USAePayGatewayResponse.fullResponse,
					TestModePayment = testMode,
					Reference = parameter.Reference,
				}
			);
		}

		public GatewayAuthorization AuthorizeCardPresent(PaymentGatewayParameter parameter, IWin32Window owner)
		{
			// This provider works through hosted forms only and offers no direct card-present
			// authorization.
			throw new NotSupportedException();
		}

		public PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<NORDABEX.Shared.Models.NORDABEXPayAuthorization> GetReportData(NORDABEX.Shared.Models.GatewayReportParameters parameters)
		{
			throw new NotSupportedException();
		}

		public bool CanDoHostedPaymentForm(PaymentGatewayParameter parameter)
		{
			// Without a card present, this needs the credit card and hosted form flags; with one,
			// it needs the hosted form and card-present flags. The static set holds both pairs, so
			// either branch currently returns true.
			if (!parameter.CardPresent)
			{
				return HasCapabilities(GatewayProviderCapabilities.CreditCard | GatewayProviderCapabilities.HostedPayForm);
			}
			else
			{
				return HasCapabilities(GatewayProviderCapabilities.HostedPayForm | GatewayProviderCapabilities.CardPresent);
			}
		}
	}
}
