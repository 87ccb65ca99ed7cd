/*
 * Sends report requests to the reporting endpoint and turns the HTTP reply into a typed response.
 * Transactions hands its request to Process, which posts the access query joined with the
 * request's query string as a form body. On status 200, Process builds a success response from
 * locally made text, then saves and/or parses the body as PersistMode says. Any other status, and
 * any exception, goes through the BuildResponse overloads, which only handle
 * TransactionsReportRequest.
 */
using System;
using System.Linq;
using System.Text;

using System.Net;
using System.IO;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Defines a gateway  for the Soltera service for reporting services.
    /// </summary>
    public class ReportingServiceGateway : Gateway
    {
        /// <summary>
        /// Constructor is internal, as it is instantiated through the static method inherited from Gateway.
        /// </summary>
        internal ReportingServiceGateway() : base()
        {
        }

        /// <summary>
        /// Provides the API Type value
        /// </summary>
        /// <returns></returns>
        internal override string APIType()
        {
            return "rsapi";
        }


        ///
        /// Transactions
        /// 

        /// <summary>
        /// Request for a list of Transactions. 
        /// 
        /// The resonse will either have an error code o 0 and have a list of transactions, or a
        /// non-zero error code and error message explaining.
        /// </summary>
        /// <param name="request">a Transactions report request</param>
        /// <returns>Transactions response</returns>
        public TransactionsReportResponse Transactions(TransactionsReportRequest request)
        {
            // The cast holds because both the success path and BuildResponse create a
            // TransactionsReportResponse for this request type.
            return (TransactionsReportResponse)Process(request);
        }
       
        
        /// <summary>
        /// Process an ST request.
        /// </summary>
        /// <param name="request">the request to process</param>
        /// <returns>the response</returns>
        internal Response Process(ReportRequest request)
        {
            WebRequest webRequest = null;
            HttpWebResponse response = null;
            StreamReader responseStream = null;
            Response returnResponse;

            try
            {
                webRequest = WebRequest.Create(DestinationURI());
                webRequest.Method = "POST";               
                webRequest.ContentType = "application/x-www-form-urlencoded";

                // Access parameters come first, joined by '&' to the request's own fields, so the
                // whole body is one form-encoded string.
                string data = AccessQuery() + "&" + request.ToQueryString();
                webRequest.ContentLength = data.Length;
                
                Stream outputStream = webRequest.GetRequestStream();
                outputStream.Write(Encoding.UTF8.GetBytes(data), 0, data.Length);

                try
                {
                    response = (HttpWebResponse)webRequest.GetResponse();
                }
                catch (WebException wex)
                {
                    // A WebException raised for a non-success status still carries the server's
                    // reply, which is kept so its status code can be read below. Only failures
                    // with no HTTP reply are rethrown, and they end in the outer catch.
                    response = wex.Response as HttpWebResponse;
                    if (response == null)
                    {
                        throw;
                    }
                }

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The success text is built here rather than read from the server: error is
                    // false, error_code is 0, and file_name is the name the request asked for. The
                    // report body is read separately.
                    string responseText = "error=" + bool.FalseString + "&error_code=0&file_name=" + request.FileName;
                    Stream responseHttpStream = response.GetResponseStream();
                    responseStream = new StreamReader(responseHttpStream);
                    
                    string content = responseStream.ReadToEnd();
                    TransactionsReportResponse innerResposne = new TransactionsReportResponse(responseText);

                    // PersistMode is a flag set, and masking with FILE yields FILE only when that
                    // bit is on. FILE and MEMORY can both apply: the file is written first, then
                    // the same content is parsed.
                    if (ReportRequest.PersistModeOptions.FILE.Equals(request.PersistMode & ReportRequest.PersistModeOptions.FILE))
                    {
                        File.WriteAllText(request.FileName, content);
                    }
                    if ((request.PersistMode & ReportRequest.PersistModeOptions.MEMORY) == ReportRequest.PersistModeOptions.MEMORY)
                    {
                        // FetchDetails fills Details only for CSV content. Any other format leaves
                        // an empty list.
                        innerResposne.FetchDetails(content, request.ReportFormat);
                    }
                    returnResponse = innerResposne;
                }
                else
                {
                    int errorCode = (int)response.StatusCode;
                    string errorDescription = null;

                    // For the listed codes, the reply body is read as the error text. Any other
                    // status falls back to the HTTP status description.
                    switch (errorCode)
                    {
                        case 601:
                        case 607:
                        case 608:
                        case 611:
                        case 621:
                        case 622:
                        case 623:
                            Stream errorHttpStream = response.GetResponseStream();
                            responseStream = new StreamReader(errorHttpStream);
                            errorDescription = responseStream.ReadToEnd();
                            break;

                        default:
                            errorDescription = response.StatusDescription;
                            break;

                    }
                    returnResponse = BuildResponse(errorCode, errorDescription, request);
                }

            }
            catch (Exception ex)
            {
                // Any failure while sending, reading or writing the file becomes error code 40000
                // with the exception message. For a request type BuildResponse does not handle,
                // this call throws again and the exception leaves Process.
                returnResponse = BuildResponse(40000, ex.Message, request);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                }
            }

            return returnResponse;
        }

        /// <summary>
        /// Maps response text to the response class matching the request. Any other request type
        /// throws NotSupportedException naming that type.
        /// </summary>
        internal virtual Response BuildResponse(string quirySting, ReportRequest request)
        {
            if (request is TransactionsReportRequest)
            {
                return new TransactionsReportResponse(quirySting);
            }
            
            throw new NotSupportedException(request.GetType().ToString());
        }

        internal virtual Response BuildResponse(int errorCode, string errorMessage, ReportRequest request)
        {
            if (request is TransactionsReportRequest)
            {
                return new TransactionsReportResponse(errorCode, errorMessage);
            }

            throw new NotSupportedException(request.GetType().ToString());
        }
    }
}
