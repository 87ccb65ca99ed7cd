/*
 * Declares a WCF contract for a property manager web site. It covers manager login and property
 * listings, resident information, moves in, out and between locations, meter information and
 * readings, final bills, statements and reports, demographics, and email. Most operations return a
 * DataSet, and many writes take one string argument and return an int, a bool or nothing. The
 * analysis report comes back as a byte array.
 */
using System;
using System.ServiceModel;
using System.Data;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
	[ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("webproperty")]
	[ExceptionMarshallingBehavior]
	public interface IWebProperty
	{
		[OperationContract]
		DataSet GetProperties(int managerID);
		[OperationContract]
		DataSet PrePopulateLeftPane(int managerID, string constType);
		[OperationContract]
		DataSet ValidateUser(string userId, byte[] password);
		[OperationContract]
		DataSet GetResidentInformation(int companyID, int customerID, int locationID);
		[OperationContract]
		DataSet GetTransferResidentInformation(int companyID, int customerID, int locationID);
		[OperationContract]
		DataSet GetServiceLocationMeterInfo(int companyID, int locationID);
		[OperationContract]
		int EditMeterInfo(string strXML, int moveinTransferID);
		[OperationContract]
		DataSet GetPropertyDetails(int PropertyID);
		[OperationContract]
		int MoveInOutTransferResident(string strXML);
		[OperationContract]
		DataSet GetReason();
		/// <summary>
		/// Here accountNo is an int, while the web customer contract takes a string, so a client
		/// cannot forward a string account number unchanged, and a class implementing both
		/// contracts ends up with two CreateCSREmail overloads that differ only in this parameter.
		/// </summary>
		[OperationContract]
		void CreateCSREmail(string propertyName, int propertyID, string firstName, string lastName, string phone, string fromEmailID, int type, string subject, string message, string toEmailID, int accountNo);
		[OperationContract]
		void SendEmail2(string strFrom, string strTo, string strSubject, string strBody, bool blnIsSMTP);
		[OperationContract]
		void SendEmail(string strFrom, string strTo, string strBCC, string strSubject, string strBody, bool blnIsSMTP);
		[OperationContract]
		DataSet GetStates();
		[OperationContract]
		DataSet GetConstants(string constType);

		/// <summary>
		/// Obsolete only raises compiler warnings for C# callers; the member still carries
		/// OperationContract, so it stays in the published contract and clients can still call it.
		/// </summary>
		[OperationContract]
		[Obsolete("This operation is no longer supported.")]
		int FinalBillPayment(string strXML);
		[OperationContract]
		int ReplicateMoveInOut(int CustomerID, int LocationID);

		[OperationContract]
		DataSet FetchLocationInformation(string strXML);

		[OperationContract]
		DataSet GetResidentInfo(string strXML);

		[OperationContract]
		DataSet ListLocationDemographic(int locationID, int rdTypeID);

		[OperationContract]
		int DeleteMoveInOut(int PropertyID, int CustomerID, int LocationID);

		[OperationContract]
		int ProcessFinalBill(string strXML);

		[OperationContract]
		void ApplyContractFinalMethod(string strXML);

		[OperationContract]
		DataSet FetchUtilitiesForFinalBill(int intCustomerID, int intLocationID);

		[OperationContract]
		DataSet ListMeterReadings(int intCompanyID, string strXML, bool mustReadMtrs);

		[OperationContract]
		bool UpdateMeterReadings(string strXML);

		[OperationContract]
		DataSet ListReview(string strXML, int TransType);

		[OperationContract]
		DataSet FetchPaymentDetails(string strXML);

		/// <summary>
		/// DateTime values are serialized together with their Kind, so a Local or Utc value carries
		/// an offset or Z marker while an Unspecified value carries none, and fromDate and toDate
		/// are read according to whichever form the caller sends.
		/// </summary>
		[OperationContract]
		DataSet GetStatementReportData(int reportID, int companyID, string filterData, bool creditBalance, bool zeroBalance, bool autoPayment, bool printDuplicate, bool previewAdjusted, DateTime fromDate, DateTime toDate, int ReportQueryID, bool suppressedStatements, bool allowSuppression);

		[OperationContract]
		string GetReportWebDocumentName(int companyID, int reportTypeID, int reportView);

		[OperationContract]
		DataSet ListCustomerBalance(int LocationID, int CustomerID);

		[OperationContract]
		void DeleteFinalBill(string strXML);

		[OperationContract]
		void UpdateUtilityOnFinalDelete(int CustomerID, int LocationID);

		[OperationContract]
		DataSet GetDemographicItemForType(int companyID, int demographicTypeID);

		[OperationContract]
		DataSet ListDemographicType();

		[OperationContract]
		DataSet GetMaxTranDateForCustomerLocation(int CustomerID, int LocationID);

		[OperationContract]
		void EditWebMoveInTransferDetails(string strXML);

		[OperationContract]
		DataSet ProcessWebMoveInTransfer(string strXML);

		/// <summary>
		/// Returns the whole report as a byte array in one message, so its size is limited by the
		/// client binding's maximum received message size.
		/// </summary>
		[OperationContract]
		byte[] GetPMAnalysisReport(int AnalysisYear, String PropertyCode, int CompanyID);

		/// <summary>
		/// StatementDate is a full DateTime, so any time-of-day part the caller sets is sent along
		/// with the date.
		/// </summary>
		[OperationContract]
		int GetStatementID(int CustomerID, int LocationID, DateTime StatementDate);
	}
}
