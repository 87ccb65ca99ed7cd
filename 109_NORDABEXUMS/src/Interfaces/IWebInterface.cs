/*
 * Declares a smaller WCF contract for web account pages, with account, recurring payment and
 * transaction lookups, e-bill status, and company and customer lookups. GetCompanies,
 * GetCustomerDetails and the recurring payment operations match names and signatures in the web
 * customer contract, but operation names are scoped to their own contract, so they do not clash.
 */
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("webinterface")]
	[ExceptionMarshallingBehavior]
	public interface IWebInterface
	{
		[OperationContract]
		DataSet ManageAccountDetails(int CustomerID, int CompanyID);
		[OperationContract]
		DataSet RecurringPaymentDetails(int CustomerID);
		[OperationContract]
		DataSet TransactionDetails(int CustomerID, int LocationID, int TranMasterID);
		[OperationContract]
		DataTable EbillStatus(string strXML);
		[OperationContract]
		DataSet PrePopulateReccurPayment();
		[OperationContract]
		DataSet PopulateRecurringPaymentDetails(int customerID);

		[OperationContract]
		DataSet GetCompanies();

		[OperationContract]
		DataSet GetCustomerDetails(int companyID, string accountno, int locationID);
	}
}
