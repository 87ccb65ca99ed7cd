using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.CreditReview
{	
	/// <summary>
	/// Provides methods to handle Credit Bureau providers.  All modules are required to implemeted this interface.
	/// </summary>
	public interface ICreditReviewServiceProvider
	{
		/// <summary>
		/// A null company ID is allowed by the signature, and settings are passed and returned as
		/// untyped objects.
		/// </summary>
		void SaveSettings(object inObj, int? intCompanyID);
		object ReadSettings(int? intCompanyID);
		/// <summary>
		/// One overload works from a customer ID alone, the other from a company ID plus a request
		/// object.
		/// </summary>
		object ReviewCreditStatus(int intCustomerID);
		object ReviewCreditStatus(int intCompanyID,object inObj);
		object ProcessRequest(int intCompanyID, object inObj);
		/// <summary>
		/// Returned processors follow IFileProcessor, which means they are also IBatchProcessor
		/// batch jobs.
		/// </summary>
		FileOperations.IFileProcessor CreateFileProcessor(CreditReviewExportParameter param);
		System.Data.DataTable LoadProcessData(CreditReviewExportParameter param);
		object UploadFile(int intCompanyID, string filetext, string fileType);
		CreditReviewProviderCapabilities GetProviderCapabilities(CreditReviewProvider provider);
	}
}
