/*
 * Fetches e-check transactions from a SOAP transaction-reporting service and maps each returned
 * row to a NORDABEXPayAuthorization. GetReportData builds an HTTPS client for an endpoint read
 * from remote settings during static initialization. It requests a fixed set of display fields and
 * statuses for one location and an effective-date window, then hands the DataSet to ParseResponse.
 * The static endpoint field is the only state shared between calls.
 */
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client
{
    public static class ProfitStarsClientUtils
    {
        //NOTE: This value is needed to match up what we store in the DB with what
        //the Profit Star SDKs reports. 
        public const string VendorName = "Select Payment- Real Time Gateway";

        public static IEnumerable<NORDABEXPayAuthorization> GetReportData(GatewayReportParameters parameters)
        {
            // A new binding and client are built on every call, and only the endpoint string is
            // reused.
            var binding = new BasicHttpsBinding();
            var reportEndpointAddress = new EndpointAddress(reportEndpoint);
            var reportClient = new TransactionReportingSoapClient(binding, reportEndpointAddress);

            var displayFields = GetDisplayFields();
            var transTypes = GetTransStatuses();

            // LoginID, MerchantID and GatewayLocationID are parsed from strings, so a missing or
            // non-numeric value throws before any request is sent. The location filter is a
            // one-element array, and FromDate and ToDate are matched as effective dates.
            var response = reportClient.TransactionReport(long.Parse(parameters.VendorConfig.LoginID), parameters.VendorConfig.PIN, int.Parse(parameters.VendorConfig.MerchantID),
                displayFields, new[] { int.Parse(parameters.VendorConfig.GatewayLocationID) }, transTypes, null,
                WSPaymentType.__NONE, null, null, WSAuthResponseCode.__NONE,
                WSOperationType.__NONE,
                parameters.FromDate, parameters.ToDate, WSReportDateType.Effective_Dates, null, null);

            return ParseResponse(response);
        }

        /// <summary>
        /// Gets the display fields to request in the report
        /// </summary>
        /// <returns></returns>
        private static WSDisplayFields[] GetDisplayFields()
        {
            // ParseResponse reads the status, reference number, amount, date, auth response and
            // settlement status columns, which correspond to these fields.
            var result = new[] {
                WSDisplayFields.Transaction_Status_Name,
                WSDisplayFields.Payment_Type_Name,
                WSDisplayFields.Name_On_Account,
                WSDisplayFields.Transaction_Number,
                WSDisplayFields.Reference_Number,
                WSDisplayFields.Transaction_DateTime,
                WSDisplayFields.Total_Amount,
                WSDisplayFields.Auth_Response_Type_Name,
                WSDisplayFields.Settlement_Status_Name
                                };

            return result;
        }

        /// <summary>
        /// Gets the transaction statuses we will report from PayCenter
        /// </summary>
        /// <returns></returns>
        private static WSTransactionStatus[] GetTransStatuses()
        {
            // Only rows in these four statuses are requested, so other statuses never reach
            // ParseResponse.
            var transStatuses = new[] { 
                WSTransactionStatus.Approved,
                WSTransactionStatus.Processed,
                WSTransactionStatus.Collected,
                WSTransactionStatus.Uncollected_NSF,
            };

            return transStatuses;
        }

        /// <summary>
        /// Parses a data set and maps it to a list of NORDABEXPayAuthorization
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private static List<NORDABEXPayAuthorization> ParseResponse(DataSet response)
        {
            var payAuthorizations = new List<NORDABEXPayAuthorization>();

            // Only the first table is read. The explicit casts below throw on a DBNull or mistyped
            // cell, which aborts the whole parse.
            foreach (DataRow row in response.Tables[0].Rows.Cast<DataRow>())
            {
                var auth = new NORDABEXPayAuthorization();

                // TransactionID and AuthCode both hold the reference number, while Reference holds
                // the auth response name.
                auth.TransactionID = (string)row["ReferenceNumber"];
                auth.AuthCode = (string)row["ReferenceNumber"];
                auth.Reference = (string)row["AuthResponseTypeName"];
                // The decimal amount is widened to double, for example 15.00m becomes 15.0.
                auth.AuthorizedAmount = Convert.ToDouble((decimal)row["TotalAmount"]);
                auth.DateCreated = (DateTime)row["TransactionDateTime"];
                // Fields with no source column get a fixed e-check label or an empty string.
                auth.TransactionType = "E-CHECK";
                auth.TenderType = "E-CHECK";
                auth.CUSIUID = string.Empty;
                auth.FullResponse = string.Empty;
                auth.Last4 = string.Empty;
                auth.Result = (string)row["TransactionStatusName"];
                auth.Info = (string)row["SettlementStatusName"];

                payAuthorizations.Add(auth);
            }

            return payAuthorizations;
        }

        /// <summary>
        /// This is evaluated once during static initialization, so a settings failure surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static string reportEndpoint = RemoteSettingsManager.GetRemoteSettings().ProfitStars.Soap;
    }
}
