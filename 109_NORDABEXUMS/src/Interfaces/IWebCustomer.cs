/*
 * Declares a WCF service contract for a customer-facing web site. It covers lookups of companies,
 * service locations, customer details, history and report data, as well as account creation and
 * editing, password recovery, recurring and one-off payments, and sending email. Most reads return
 * a whole DataSet, and several writes take a single string argument instead of typed parameters.
 * Passwords and security answers cross the wire as byte arrays. No operation is one-way, so void
 * operations such as the email sends still block the caller until the service returns or faults.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("webcustomer")]
	[ExceptionMarshallingBehavior]
	public interface IWebCustomer
	{
		[OperationContract]
		DataSet GetServiceLocations(int customerID);

		[OperationContract]
		DataSet ValidateUser(string xmlUserDetails);

		[OperationContract]
		DataSet GetCompanies();

		/// <summary>
		/// Returns the logo as a raw byte array, which WCF encodes as base64 in text messages, so a
		/// large image grows the message by about a third and must fit within the binding's size
		/// limits.
		/// </summary>
		[OperationContract]
		byte[] GetCompanyLogo(int CompanyID);

		[OperationContract]
		DataSet GetSecurityQuestion();

		[OperationContract]
		DataSet GetCustomerDetails(int companyID, string accountno, int locationID);

		[OperationContract]
		int CreateCustomerAccount(int customerID, int questionID, byte[] password, byte[] answer, string strEmailAdrs);

		[OperationContract]
		DataSet GetLocationSummary(int customerID, int companyID, int locationID);

		[OperationContract]
		DataSet GetCustomerHistory(int customerID, int locationID);

		[OperationContract]
		int EditCustomerAccount(string paramXML);

		[OperationContract]
		DataSet GetCustLocPaymentHistory(int customerID, int locationID);

		[OperationContract]
		DataSet GetCustLocCurrentInfo(int customerID, int locationID);

		[OperationContract]
		DataSet GetConstants(string constType);

		[OperationContract]
		DataSet PrePopulatePaymentOptionBank();

		[OperationContract]
		DataSet PrePopulateReccurPayment();

		[OperationContract]
		DataSet PopulateRecurringPaymentDetails(int customerID);

		[OperationContract]
		bool RecurrPaymentUpdate(string xmlRecurrPayment);

		[OperationContract]
		void CreateCSREmail(string propertyName, int propertyID, string firstName, string lastName, string phone, string fromEmailID, int type, string subject, string message, string toEmailID, string accountNo);

		/// <summary>
		/// Operation names must be unique within a WCF contract, so SendEmail2 and SendEmail cannot
		/// share one name as C# overloads unless Name is set on OperationContract; otherwise
		/// building the service description fails.
		/// </summary>
		[OperationContract]
		void SendEmail2(string strFrom, string strTo, string strSubject, string strBody, bool blnIsSMTP);

		[OperationContract]
		void SendEmail(string strFrom, string strTo, string strBCC, string strSubject, string strBody, bool blnIsSMTP);

		[OperationContract]
		DataSet getSecAnswer(int companyID, string accountno, string userId);

		[OperationContract]
		int ForgetPasswordUpdate(string userId, byte[] password);

		[OperationContract]
		string ResetCustomerLogin(string strXML);

		[OperationContract]
		string GetReportDocumentName(int companyID, int reportTypeID, int reportView);

		[OperationContract]
		DataSet GetReportDataForStatement(int companyID, int reportTypeID, int statementID);

		[OperationContract]
		DataSet GetReportDataForUsageHistory(int locationID, int reportTypeID, int customerID);

		[OperationContract]
		DataSet GetConvenienceFee(string strXml);

		[OperationContract]
		DataSet GetNotes(string strXml);

		[OperationContract]
		DataSet getSecAnswer2(string accountno, string locationno, string userId);

		[OperationContract]
		int UpdateSignUpSecAnswer(string accountno, string emailArds, byte[] secAns);

		[OperationContract]
		string GetStatementReceiptPath();

		[OperationContract]
		DataSet PaymentUpdate(string xmlPayment);

		[OperationContract]
		int ProcessCustomerPayment(string strXmlForPayment);

		[OperationContract]
		DataSet AuthorizeAndProcessPayments(string strAuthXML, string strPayXML);
    }
}
