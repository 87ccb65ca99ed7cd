/*
 * Base for each API client. A static constructor reads the account ID, access key and base URL
 * from required app settings once per process and prebuilds the credential query. Process posts a
 * form-encoded body to a URL built from the subclass's APIType and APIVersion. That body holds
 * those credentials, the request's fields and an optional action string. Process always returns
 * query-string text, turning HTTP and transport failures into error fields. BuildResponse then
 * parses that text and upgrades it to a card or check response according to the tender type.
 */
using System;

using System.IO;
using System.Net;
using System.Text;
using System.Web;


using Soltera.Utilities.Configuration;

namespace Soltera.Web.Client
{
	public abstract class Gateway
	{
        private const string KEY_ACCOUNT_ID = "Soltera.Web.Client.AccountID";
        private const string KEY_ACCESS_KEY = "Soltera.Web.Client.AccessKey";
        private const string KEY_BASE_URL = "Soltera.Web.Client.BaseURL";
            
        private static readonly string apiVersion = "3.6.2";
        private static string accountID = null;
        private static string accessKey = null;
        private static string baseUrl = null;
        /// <summary>
        /// Built once in the static constructor and placed at the front of every body that Process
        /// sends.
        /// </summary>
        private static string accessQuery = null;

        internal abstract string APIType();

        /// <summary>
        /// If reading a setting throws, the exception is rethrown out of the type initializer, so
        /// every later use of Gateway or its subclasses in that process fails as well.
        /// </summary>
        static Gateway()
        {
            try
            {
                accountID = ConfigurationHelper.RequiredAppSettings(KEY_ACCOUNT_ID);
                accessKey = ConfigurationHelper.RequiredAppSettings(KEY_ACCESS_KEY);
                baseUrl = ConfigurationHelper.RequiredAppSettings(KEY_BASE_URL);

                // Normalizes the base so DestinationURI can append "api/..." directly; a base
                // ending in "x" becomes one ending in "x/".
                if (!baseUrl.EndsWith("/"))
                {
                    baseUrl += "/";
                }
                accessQuery = Request.ACCOUNT_ID + "=" + accountID 
                + "&" + Request.API_ACCESS_KEY + "=" + accessKey;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        internal virtual string AccessQuery()
        {
            return accessQuery;
        }
        /// <summary>
        /// Builds the same credential pair from caller-supplied values instead of the configured
        /// ones; Process itself always sends the configured accessQuery.
        /// </summary>
        internal virtual string AccessQuery(string requestAccountID, string requestAccessKey )
        {
            return Request.ACCOUNT_ID + "=" + requestAccountID
                + "&" + Request.API_ACCESS_KEY + "=" + requestAccessKey;
        }
        
        internal virtual string APIVersion()
        {
            return apiVersion;
        }
        /// <summary>
        /// Example: with base "B/" and APIType "tsapi", the result is "B/api/tsapi/" followed by
        /// APIVersion() and a final "/". Subclasses change the path only by overriding these two
        /// methods.
        /// </summary>
        internal virtual string DestinationURI()
        {
            return String.Format("{0}api/{1}/{2}/", baseUrl, this.APIType(), this.APIVersion());
        }

        /// <summary>
        /// Every construction sets the process-wide security protocol to TLS 1.2, replacing
        /// whatever protocols were set before.
        /// </summary>
        internal Gateway()
        {
            InitiateSSLTrust();
        }

        private static void InitiateSSLTrust()
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }
            catch (Exception e)
            {
                // A failure to set the protocol is only written to the console, and construction
                // continues.
                Console.WriteLine("Exception: {0}\n{1}", e.Message, e.StackTrace );
            }
        }

	    /// <summary>
	    /// On HTTP 200, returns the raw response body. A non-OK status becomes
	    /// "error=true&amp;error_code=&lt;status&gt;&amp;error_message=&lt;description&gt;". Any
	    /// exception becomes the same shape with code 40000 and the exception message, so callers
	    /// always get parseable text and never an exception from here.
	    /// </summary>
	    virtual internal string Process(Request request, String actionOrTransactionType)
		{
            String result = null;
            String requestString;
            WebRequest webRequest = null;
            Stream requestStream;
            HttpWebResponse response = null;
            StreamReader reader = null;

			try
			{
                webRequest = WebRequest.Create( DestinationURI() );
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                
                // Credentials come first, then the request's encoded fields, then the optional
                // action text appended verbatim, e.g. "account_id=A&api_accesskey=K&action=X".
                requestString = accessQuery + "&" + request.ToQueryString();

                if (!String.IsNullOrEmpty(actionOrTransactionType))
                {
                    requestString += "&" + actionOrTransactionType;
                }

                webRequest.ContentLength = requestString.Length;
                requestStream = webRequest.GetRequestStream();
                requestStream.Write(Encoding.UTF8.GetBytes( requestString ), 0, requestString.Length);

                response = (HttpWebResponse) webRequest.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
				{
                    Stream responseStream = response.GetResponseStream();
                    reader = new StreamReader(responseStream);
                    
                    result = reader.ReadToEnd();
				} 
				else
				{
					result = "error=true&error_code=" + response.StatusCode 
						+ "&error_message=" + response.StatusDescription;
				}
			}
			catch (Exception ze)
			{
					result = "error=" + bool.TrueString + "&error_code=40000&error_message=" + ze.Message;
					
			}
			finally
			{
                // Runs whether the call succeeded or threw, disposing the reader and closing the
                // response only if they were created.
                if(reader!= null) reader.Dispose();
                if (response != null) response.Close();
			}

			return result;		
		}

		virtual internal string Process(Request request)
		{
			return this.Process(request, null);
		}


        /// <summary>
        /// Parses the text once into a generic response. For card, EBT and gift tenders, or for
        /// ACH, it builds the specific type from that response and then disposes the generic one.
        /// Any other tender type returns the generic response itself.
        /// </summary>
        virtual internal TransactionResponse BuildResponse(String strResponse)
        {
            TransactionResponse response = null;

            //first, build a generic transaction response
            TransactionResponse genericResponse = null;
            genericResponse = response = new TransactionResponse(strResponse);

            if (response.TenderType == TenderType.CARD || response.TenderType == TenderType.EBT || response.TenderType == TenderType.GIFT)
            {
                //parse the generic transaction response into a card transaction response
                response = new CardTransactionResponse(response);
                genericResponse.Dispose();
            }
            else if (response.TenderType == TenderType.ACH)
            {
                //parse the generic transaction response into a check transaction response
                response = new CheckTransactionResponse(response);
                genericResponse.Dispose();
            }

            return response;
        }
	}
}
