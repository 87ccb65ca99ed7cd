/*
 * Declares the WCF service contract for shared lookups and documents: companies, users, billable
 * services, locations, customers and accounts, plus statements, reports, licenses, gateway tokens,
 * payments and reversals. Most reads are HTTP GET routes whose path segments carry the arguments,
 * and WebInvoke operations are POSTs because no Method is given. Location and customer searches
 * each come in three routes, with each wider route adding one trailing segment for the wildcard
 * option and then the record limit. Locations, customers and their accounts can each be reached
 * either by company id plus a business number or by a single numeric id.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using Nordabex.Ums.Integration.Api.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace Nordabex.Ums.Integration.Api.Shared.Contracts
{
    [WcfServicePath("sharedapi")]
    [ServiceContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public interface ICommonService
    {
        [OperationContract]
        [WebGet(UriTemplate = "companies/")]
        IEnumerable<CompanyInfo> ListCompanies();

        [OperationContract]
        [WebGet(UriTemplate = "companies/{Id}/")]
        CompanyInfo GetCompanyDetails(int Id);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/activeusers/")]
        IEnumerable<UserInfo> ListActiveUsersForCompany(int companyId);

        [OperationContract]
        [WebGet(UriTemplate = "users/{userId}/")]
        UserInfo GetUserInfo(string userId);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/billableservices/")]
        IEnumerable<ServiceInfo> ListBillableServices(int companyId);

        /// <summary>
        /// UriTemplate variables bind to parameters by name, so {filterType} and {filterText} fill
        /// the matching arguments. The filterType segment must convert to a LocationSearchOption
        /// member.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/search/{filterType}/{filterText}/")]
        IEnumerable<LocationSearchResult> FindLocations(int companyId, LocationSearchOption filterType, string filterText);

        /// <summary>
        /// Same path as FindLocations plus a wildcard segment. Because the three search templates
        /// differ in segment count, no URL can match more than one of them.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/search/{filterType}/{filterText}/{wildcardOption}/")]
        IEnumerable<LocationSearchResult> FindLocations2(int companyId, LocationSearchOption filterType, string filterText, WildcardOption wildcardOption);

        /// <summary>
        /// The final segment becomes the long noOfRecordsToReturn. An example is
        /// .../search/LocationNo/12/StartsWith/50/.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/search/{filterType}/{filterText}/{wildcardOption}/{noOfRecordsToReturn}/")]
        IEnumerable<LocationSearchResult> FindLocations3(int companyId, LocationSearchOption filterType, string filterText, WildcardOption wildcardOption, long noOfRecordsToReturn);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/customers/search/{filterType}/{filterText}/")]
        IEnumerable<CustomerSearchResult> FindCustomers(int companyId, CustomerSearchOption filterType, string filterText);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/customers/search/{filterType}/{filterText}/{wildcardOption}/")]
        IEnumerable<CustomerSearchResult> FindCustomers2(int companyId, CustomerSearchOption filterType, string filterText, WildcardOption wildcardOption);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/customers/search/{filterType}/{filterText}/{wildcardOption}/{noOfRecordsToReturn}/")]
        IEnumerable<CustomerSearchResult> FindCustomers3(int companyId, CustomerSearchOption filterType, string filterText, WildcardOption wildcardOption, long noOfRecordsToReturn);

        /// <summary>
        /// A URL such as companies/1/locations/search/ has only one segment after locations, so it
        /// matches this route with locationNo "search" rather than any search route.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/{locationNo}/")]
        LocationInfo GetLocationInfoByNo(int companyId, string locationNo);

        /// <summary>
        /// Unlike the by-number route, this one has no company segment; the numeric id is the only
        /// argument.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "locations/{Id}/")]
        LocationInfo GetLocationInfoById(int Id);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/customers/{accountNo}/")]
        CustomerInfo GetCustomerInfoByNo(int companyId, string accountNo);

        [OperationContract]
        [WebGet(UriTemplate = "customers/{Id}/")]
        CustomerInfo GetCustomerInfoById(int Id);

        /// <summary>
        /// Returns a collection, so a location number can yield several accounts.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/locations/{locationNo}/accounts/")]
        IEnumerable<AccountInfo> GetAccountInfoByLocationNo(int companyId, string locationNo);

        [OperationContract]
        [WebGet(UriTemplate = "locations/{Id}/accounts/")]
        IEnumerable<AccountInfo> GetAccountInfoByLocationId(int Id);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/customers/{accountNo}/accounts/")]
        IEnumerable<AccountInfo> GetAccountInfoByAccountNo(int companyId, string accountNo);

        [OperationContract]
        [WebGet(UriTemplate = "customers/{Id}/accounts/")]
        IEnumerable<AccountInfo> GetAccountInfoByCustomerId(int Id);

        /// <summary>
        /// Returns raw document bytes rather than a model. The statement id is a long, unlike the
        /// int ids on most other routes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "statements/{statementId}")]
        byte[] GetStatement(long statementId);

        /// <summary>
        /// WebInvoke without a Method means POST. None of the four arguments appears in the
        /// template, so all of them are read from the request body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "billreport/set")]
        string SetWebStatement(string reportName, string queryName, int companyId, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "billreport/upload")]
        void UploadReport(byte[] fileContents, string fileName);

        [OperationContract]
        [WebGet(UriTemplate = "licenses")]
        LicenseModulesInfo GetLicenseModulesInfo();

        [OperationContract]
        [WebGet(UriTemplate = "gateway/{gatewayId}/token/{paymentTokenId}")]
        GatewayTokenResult GetTokenData(int gatewayId, int paymentTokenId);

        [OperationContract]
        [WebGet(UriTemplate = "gateway/{locationId}/servicefee")]
        GatewayServiceFeeResult GetServiceFee(int locationId, decimal currentDue);

        /// <summary>
        /// The user, wallet item and SMS number come from the URL path, while paymentAmount has no
        /// template variable and arrives in the POST body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "payment/user/{userIdNo}/wallet/{userWalletItemId}/sms/{smsNumber}")]
        SmsPaymentResult ProcessSmsPayment(int userIdNo, int userWalletItemId, string smsNumber, decimal paymentAmount);

        [OperationContract]
        [WebGet(UriTemplate = "notices/delinquencies/{delqMasterId}")]
        byte[] GetDelinquencyNotice(long delqMasterId);

        /// <summary>
        /// Reversal and unposted-payment deletion each take one request object as the POST body and
        /// return a dedicated result type.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "payments/reversals")]
        PaymentReversalResult CreatePaymentReversal(CreatePaymentReversalRequest request);

        [OperationContract]
        [WebInvoke(UriTemplate = "payments/unposted")]
        DeleteUnpostedPaymentResult DeleteUnpostedPayment(DeleteUnpostedPaymentRequest request);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/service-orders/{serviceOrderId}/report/{reportId}")]
        byte[] GetServiceOrderReport(int companyId, int serviceOrderId, int reportId);

        /// <summary>
        /// The defaults for view and crystalParameters apply only to C# callers compiled against
        /// this interface. Neither is a template variable, and the parameters dictionary is not one
        /// either.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/reports/{reportId}")]
        byte[] GetReport(int companyId, int reportId, Dictionary<string, object> parameters, ReportView view = default(ReportView), IDictionary<string, object> crystalParameters = null);

        /// <summary>
        /// Same route shape as GetReport with a dataset segment appended. It takes the data as a
        /// DataSet instead of a parameters dictionary.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/reports/{reportId}/dataset")]
        byte[] GetReportFromDataSet(int companyId, int reportId, DataSet data, ReportView view = default(ReportView), IDictionary<string, object> crystalParameters = null);

        [OperationContract]
        [WebGet(UriTemplate = "companies/{companyId}/reports/{reportId}/report-data")]
        DataSet GetReportDataAsDataSet(int reportId, Dictionary<string, object> parameters);
    }
}
