/*
 * Turns stored gateway configuration into Soltera credentials and sends form posts to the Soltera
 * host. A caller converts a Gateway or GatewaySettings to a SolteraSetting, then builds the base
 * fields with CreateDefaultPostData and adds its own. It then calls Execute, which posts the form
 * and returns the reply text. The generic Execute overloads deserialize that text as JSON.
 * GetSolteraNordabexFeeGroup reads a system setting over WCF.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace Nordabex.Ums.PaymentProviders.Soltera.Shared
{
    [Serializable]
    public class SolteraSetting
    {
        public string HostAddress { get; set; }
        public string AccountID { get; set; }
        public string ApiKey { get; set; }
        public string FormID { get; set; }
    }

    public static class SolteraUtils
    {
        public const string VendorName = "Soltera";
        public const string CertiPayConexQsapiUrl = "https://cert.payconex.net/api/qsapi/3.8.1/";
        public const string SecurePayConexQsapiUrl = "https://secure.payconex.net/api/qsapi/3.8.1/";

        /// <summary>
        /// Uses CardPresentSettings only when the authorization is card-present and the pay method
        /// is CreditCard or PinDebit. A null CardPresent counts as false, so such an authorization
        /// falls back to g.Settings.
        /// </summary>
        public static SolteraSetting ToSolteraSettings(this Gateway g, NORDABEX.UMS.Shared.Models.Payments.Authorization a)
        {
            var paymethod = a.PayMethodDetail.PayMethod;
            if (
                a.CardPresent.GetValueOrDefault() &&
                (paymethod.CorePayMethod == CorePayMethod.CreditCard || paymethod.CorePayMethod == CorePayMethod.PinDebit)
                )
            {
                return PaymentGatewayUtils.CreateGatewaySettings(g.CardPresentSettings).ToSolteraSettings();
            }
            return PaymentGatewayUtils.CreateGatewaySettings(g.Settings).ToSolteraSettings();
        }

        public static SolteraSetting ToSolteraSettings(this GatewaySettings s)
        {
            // UserName becomes the account id, and Password is decrypted through the settings
            // object into the API access key.
            var bs = new SolteraSetting()
            {
                AccountID = s.UserName,
                ApiKey = s.Decrypt(s.Password),
                FormID = s.FormID.ToString(),
                HostAddress = s.HostAddress
            };
            return bs;
        }

        public static NameValueCollection CreateDefaultPostDataJsonResponse(this SolteraSetting s, string transactionType)
        {
            return CreateDefaultPostData(s, transactionType, ResponseFormat.Json);
        }

        public static NameValueCollection CreateDefaultPostData(this SolteraSetting s, string transactionType, string format)
        {
            var postFields = new NameValueCollection();
            postFields.Add(SolteraConstants.AccountId, s.AccountID);
            postFields.Add(SolteraConstants.ApiAccessKey, s.ApiKey);
            // A null or empty transactionType leaves the transaction_type key out entirely,
            // instead of posting an empty value.
            if (!String.IsNullOrEmpty(transactionType))
            {
                postFields.Add(SolteraConstants.TransactionType, transactionType);
            }
            postFields.Add(SolteraConstants.ResponseFormat, format);
            return postFields;
        }

        public static string Execute(this SolteraSetting s, NameValueCollection data)
        {
            return s.Execute(null, data);
        }

        public static string Execute(this SolteraSetting s, string relativeUrl, NameValueCollection data)
        {
            // HostAddress must be an absolute URI, or this constructor throws UriFormatException
            // before any request is made.
            var uri = new Uri(s.HostAddress);
            if (!String.IsNullOrEmpty(relativeUrl))
            {
                uri = new Uri(uri, relativeUrl);
            }

            using (WebClient w = new WebClient())
            {
                // UploadValues sends an HTTP POST with form-urlencoded fields and throws
                // WebException on error statuses. The reply bytes are decoded as UTF-8.
                return Encoding.UTF8.GetString(w.UploadValues(uri, data));
            }
        }

        public static TResponse Execute<TResponse>(this SolteraSetting s, string relativeUrl, NameValueCollection data)
        {
            var json = s.Execute(relativeUrl, data);
            return ObjectSerializer.DeserializeFromJson<TResponse>(json);
        }

        /// <summary>
        /// With the flag left false, a three-argument call binds to the overload above, because C#
        /// prefers a candidate that needs no default arguments. That overload is also used here.
        /// </summary>
        public static TResponse Execute<TResponse>(this SolteraSetting s, string relativeUrl, NameValueCollection data, bool includesDateTimeResponse = false)
        {
            if (includesDateTimeResponse == false)
            {
                return Execute<TResponse>(s, relativeUrl, data);
            }
            var json = s.Execute(relativeUrl, data);
            // Used when the reply carries date-time values, in place of
            // ObjectSerializer.DeserializeFromJson.
            return json.DeserializeObject<TResponse>();

        }

	    public static string GetSolteraNordabexFeeGroup()
	    {
		    // Runs the lambda against the ISetting WCF service to fetch the
		    // SolteraNordabexFeeGroup system setting.
		    var response = WcfFactoryController.Invoke<ISetting, string>(ss =>
				ss.FetchSystemSettingValue(SystemSettingConstants.SolteraNordabexFeeGroup));

		    // A missing setting comes back as "" rather than null.
		    return response ?? string.Empty;
	    }
	}
}
