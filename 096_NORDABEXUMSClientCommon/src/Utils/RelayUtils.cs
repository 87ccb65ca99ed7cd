/*
 * Registers a payment with a relay server and copies the registration results onto the gateway
 * parameter. RegisterRelayPayment writes the relay address into the parameter and may install the
 * host-limited certificate callback. It then calls the relay web API to build payment info,
 * register the payment and look up fee account data. The callback is added to the process-wide
 * ServicePointManager hook and removed in the finally block, so it covers only the calls made
 * during this method.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System;
using System.Net.Security;

namespace NORDABEX.UMS.Client.Common.Utils
{
	public static class RelayUtils
	{
		/// <summary>
		/// For a relay server set to ignore certificate errors: a certificate with errors is accepted
		/// only on requests to that server's host, so every other connection is still checked.
		/// </summary>
		public static RemoteCertificateValidationCallback RelayHostCertificateValidationCallback(RelayServer relayServer)
		{
			string relayHost = relayServer.RelayServerURL.Host;
			// The host is read once. The returned lambda compares each request's host with it,
			// ignoring case. A sender that is not an HttpWebRequest gives null, so it passes only
			// when there are no policy errors.
			return (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None ||
				String.Equals((sender as System.Net.HttpWebRequest)?.RequestUri.Host, relayHost, StringComparison.OrdinalIgnoreCase);
		}

		public static decimal RegisterRelayPayment(this RelayClientCredentials credentials, PaymentGatewayParameter parameter, IPaymentGatewayClientProvider provider)
		{
			RelayServer relayServer = credentials.RelayCompanyCredentials.RelayServer;
			// Set to the server address for now; below it is replaced by the gateway relay URL
			// returned for this registration.
			parameter.RelayPostback = relayServer.RelayServerURL.ToString();
			parameter.RelayWebApiPath = relayServer.WebApiPath;
			// registerHook records whether the callback was added, so finally removes only what
			// this call installed.
			bool registerHook = false;
			RemoteCertificateValidationCallback certificateCallback = null;
			try
			{
				if (relayServer.IgnoreCertificateErrors)
				{
					certificateCallback = RelayHostCertificateValidationCallback(relayServer);
					registerHook = true;
					System.Net.ServicePointManager.ServerCertificateValidationCallback += certificateCallback;
				}
				var paymentInfo = RelayServerWebApiUtility.InitializePaymentInfo(relayServer, credentials);
				paymentInfo.Populate(parameter, provider.ProviderName);
				PaymentRegistrationDto registration = RelayServerWebApiUtility.RegisterPayment(relayServer, paymentInfo);
				// Converting the invoice number and constructing the Guid both throw on malformed
				// values, and the finally block still removes the callback.
				parameter.InvoiceId = Convert.ToDecimal(registration.InvoiceNumber);
				var id = new Guid(registration.Identifier);
				parameter.ThirdPartyFee = registration.ServiceFee;
				parameter.RelayPostback = RelayServerWebApiUtility.GetGatewayRelayUrl(paymentInfo, registration);
				parameter.ReceiptData = RelayServerWebApiUtility.GetReceiptLink(paymentInfo, registration);
				var accountInfo = RelayServerWebApiUtility.GetNordabexServiceFeeInfo(new RelayFeeRequest
				{
					Amount = Convert.ToDecimal(paymentInfo.TotalPayment),
					RelayPostback = relayServer.RelayServerURL.ToString(),
					RelayWebApiPath = relayServer.WebApiPath,
					RelayUsername = paymentInfo.ClientUserName,
					RelayPassword = paymentInfo.ClientPassword
				},  "OnlineCreditCard");
				parameter.RelayUsername = paymentInfo.ClientUserName;
				parameter.RelayPassword = paymentInfo.ClientPassword;
				parameter.PaymentIdentifier = id;
				parameter.Description = RelayServerWebApiUtility.GetDescription(paymentInfo, registration);
				parameter.CustomData = RelayServerWebApiUtility.GetCustomData(paymentInfo);
				// A null fee lookup leaves the account type fields as they were.
				if (accountInfo != null)
				{
					parameter.PaymentServicesAccountTypeID = accountInfo.AccountTypeID;
					parameter.PaymentServicesAccountType = accountInfo.AccountType;
				}
				if (parameter.Vendor == GatewayVendor.USAePay) {
					parameter.ThirdPartyKey = MerchantServiceSettings.Instance.GetUSAePayKey(credentials);
				}
				return parameter.InvoiceId.Value;
			}
			finally
			{
				if (registerHook)
				{
					System.Net.ServicePointManager.ServerCertificateValidationCallback -= certificateCallback;
				}
			}
		}
	}
}
