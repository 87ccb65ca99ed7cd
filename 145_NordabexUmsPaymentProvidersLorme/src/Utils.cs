/*
 * Response helpers for the payment service client. StatusCodeIndicatesSuccess decides which
 * replies count as success. GetGoodException turns a failed reply into an exception message, and
 * ParseTokenResponse maps a charge reply onto a GatewayAuthorization.
 */
using System;
using System.Net;
using RestSharp;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Newtonsoft.Json;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NLog;

namespace Nordabex.Ums.PaymentProviders.LormeRex
{
    public static class Utils
    {
        /// <summary>
        /// Accepts the whole 2xx range: 204 is true, while 302 and a transport failure's 0 are
        /// false.
        /// </summary>
        public static bool StatusCodeIndicatesSuccess(HttpStatusCode statusCode)
        {
            var statusInt = (int)statusCode;
            return statusInt >= 200 && statusInt < 300;
        }

        /// <summary>
        /// Picks a message by status and appends the body's error message when there is one. For
        /// example, a 401 whose body holds the error message "x" gives "Unauthorized: Make sure
        /// your credentials are valid. Stripe Error: x".
        /// </summary>
        public static Exception GetGoodException(IRestResponse response, string backupMessage)
        {
            StripeError stripeError = null;
            // A body that is not valid JSON is ignored, which leaves only the status-based text.
            try { stripeError = JsonConvert.DeserializeObject<StripeError>(response.Content); }
            catch (JsonException) { }


            var errorMessage = string.Empty;
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    errorMessage = "Unauthorized: Make sure your credentials are valid.";
                    break;
                case HttpStatusCode.NotFound:
                    errorMessage = "Server not found: Make sure your host address is valid.";
                    break;

                default:
                    errorMessage = backupMessage;
                    break;
            }

            if (stripeError != null && stripeError.error != null)
            {
                errorMessage = errorMessage + " Stripe Error: " + stripeError.error.message;
            }
            return new Exception(errorMessage);
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Fills a GatewayAuthorization from either a charge or an error body. ShouldSavePayment is
        /// true only on the success path.
        /// </summary>
        public static GatewayAuthorization ParseTokenResponse(IRestResponse response)
        {
            var authorization = new GatewayAuthorization();

           
                // Only 200 counts as success here, unlike StatusCodeIndicatesSuccess, so a 201
                // goes to the error branch.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var charge = JsonConvert.DeserializeObject<StripeCharge>(response.Content); ;
                    authorization.TransactionID = charge.id;
                    authorization.AuthCode = charge.id;
                    authorization.Result = charge.outcome.type;
                    authorization.ShouldSavePayment = true;
                }
                else
                {
                    var error = JsonConvert.DeserializeObject<StripeError>(response.Content);
                    // With no error object in the body, RestSharp's ErrorMessage is used, and it
                    // can be null.
                    if (error == null || error.error == null)
                    {
                        authorization.ErrorMessage = response.ErrorMessage;
                        authorization.ShouldSavePayment = false;
                        return authorization;
                    }
                    authorization.Result = error.error.type;
                    authorization.ErrorMessage = error.error.type;
                    authorization.ShouldSavePayment = false;
                    logger.Error(error.error.message);
                }
            return authorization;
            
           
            
        }
    }
}
