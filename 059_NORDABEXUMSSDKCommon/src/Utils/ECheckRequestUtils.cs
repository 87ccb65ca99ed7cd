/*
 * Posts form-encoded data to a payment gateway and returns the response body as text.
 * GetWebRequestResponse builds the request through CreateWebRequest, which applies any proxy from
 * CreateWebProxy. If opening the request stream to the primary host fails, it retries against the
 * secondary host. Setup problems are reported through the errorType out parameter rather than as
 * an exception.
 */
using System;
using System.IO;
using System.Net;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.SDK.Common.Utils
{
	public static class ECheckRequestUtils
	{
		public static string GetWebRequestResponse(string postData, Proxy proxy, GatewaySettings gatewaySettings, out ECheckRequestErrorType errorType)
		{
			// A missing primary host, or one that is not HTTP, ends the call here. The result is
			// null and the error is already set by CreateWebRequest.
			HttpWebRequest webRequest = CreateWebRequest(gatewaySettings.HostAddress, proxy, out errorType);
			if (errorType != ECheckRequestErrorType.None)
			{
				return null;
			}
			if (webRequest == null)
			{
				errorType = ECheckRequestErrorType.PaymentGateWayConfigNotFound;
				return null;
			}

			webRequest.ContentLength = postData.Length;
			Stream dataStream; 
			try
			{
				dataStream = webRequest.GetRequestStream();
			}
			catch (WebException)
			{
				// The fallback is tried only for a WebException while connecting. If the secondary
				// host is unusable, the original exception is rethrown. Errors that occur later,
				// while writing or reading the response, go straight to the caller.
				webRequest = CreateWebRequest(gatewaySettings.SecondaryHostAddress, proxy, out errorType);
				if (errorType != ECheckRequestErrorType.None)
				{
					throw;
				}
				if (webRequest == null)
				{
					throw;
				}
				webRequest.ContentLength = postData.Length;
				dataStream = webRequest.GetRequestStream();
			}
			using (var requestStreamWriter = new StreamWriter(dataStream))
			{
				requestStreamWriter.Write(postData);
			}

			string result;
			// Disposing the writer above flushes the body and closes the request stream before
			// GetResponse sends the request.
			using (var streamReader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
			{
				result = streamReader.ReadToEnd();
			}

			errorType = ECheckRequestErrorType.None;
			return result;
		}

		public static HttpWebRequest CreateWebRequest(string hostAddress, Proxy proxy, out ECheckRequestErrorType errorType)
		{
			if (string.IsNullOrEmpty(hostAddress))
			{
				errorType = ECheckRequestErrorType.PaymentGatewayBadHttpRequest;
				return null;
			}

			HttpWebRequest result = WebRequest.Create(hostAddress) as HttpWebRequest;
			if (result == null)
			{
				errorType = ECheckRequestErrorType.PaymentGatewayBadHttpRequest;
				return null;
			}

			WebProxy webProxy = CreateWebProxy(proxy, hostAddress);
			if (webProxy != null)
			{
				result.Proxy = webProxy;
			}

			result.Method = "POST";
			result.ContentType = "application/x-www-form-urlencoded";
			errorType = ECheckRequestErrorType.None;
			return result;
		}

		public static WebProxy CreateWebProxy(Proxy proxy, string hostAddress)
		{
			// A null proxy or a ProxyID of zero or less means a direct connection, which is
			// signalled by returning null.
			if (proxy == null || proxy.ProxyID <= 0)
			{
				return null;
			}

			WebProxy webProxy = new WebProxy(new UriBuilder(proxy.Address) { Port = proxy.Port }.Uri);
			// The bypass list is left empty, so requests to the gateway host go through the
			// proxy.
			webProxy.BypassList = new string[0];
			if (proxy.RequireAuthentication)
			{
				// The stored password is kept enciphered and is deciphered only when credentials
				// are attached.
				string pw = TripleDesCryptography.Decipher(proxy.Password);
				webProxy.Credentials = new NetworkCredential(proxy.UserName, pw);
			}
			return webProxy;
		}
	}
}
