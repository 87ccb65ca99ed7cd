using System;
using System.ComponentModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.Runtime.Serialization;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview
{
    //This flags enum is intended to indicate the capabilities of various other classes.
    [Flags, DataContract, Serializable]
    public enum CreditReviewProviderCapabilities
    {
        /// <summary>
        /// Bits run 1, 2, 4, 8, 16; a new capability should take 32. CanReviewCreditStatus |
        /// CanUploadFile = 1 + 16 = 17.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The provider allows queries on customers to determine their credit status.
        /// </summary>
        [EnumMember]
        CanReviewCreditStatus = 1,

        /// <summary>
        /// The provider can export new customers as part of a credit review.
        /// </summary>
        [EnumMember]
        CanExportNewCustomers = 2,

        /// <summary>
        /// The provider can export delinquent customers as part of a credit review.
        /// </summary>
        [EnumMember]
        CanExportDelinquents = 4,

        /// <summary>
        /// This provider must accept credentials before it can be used.
        /// </summary>
        [EnumMember]
        MustConfigure = 8,

        /// <summary>
        /// Uploads a text file to the provider.
        /// </summary>
        [EnumMember]
        CanUploadFile = 16,
        // The entries above under the names their callers use.
        CustomerReview = CanReviewCreditStatus,
        FileUpload = CanUploadFile,
        ProviderConfigurable = MustConfigure,
        // The account export's names: new-customer restrictions need the new-customer export, the
        // export is of delinquent (past-due) customers, and the export file is uploaded.
        RestrictionsByNewCustomer = CanExportNewCustomers,
        Exports = CanExportDelinquents,
        ExportFile = CanUploadFile,
        // The control panel's customer and owner tabs (umsclient): loading a customer's credit
        // review details is reviewing its credit status (the server reports a provider's
        // capabilities in the bits above); a provider with no details control returns null, and
        // the tabs then add nothing.
        LoadCreditReview = CanReviewCreditStatus,
        CustomerDetails = CanReviewCreditStatus
	}

    //This is intended to be the semantically friendly way to refer to a given provider.
    [DataContract, Serializable]
    public enum CreditReviewProvider
    {
        /// <summary>
        /// Zero marks no provider selected. The Description text on the other members is what gets
        /// shown for them, so a change there alters what users see.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The provider maintained by the National Rental Screening Service.
        /// </summary>
        [EnumMember, Description("ONLINE Utility Exchange - http://www.onlineutilityexchange.com")]
        OnlineUtilityExchange = 1,

        /// <summary>
        /// The provider maintained by ARRO
        /// </summary>
        [EnumMember, Description("Water Utility Database System (WUDB) https://www.wudb.com/")]
        WaterUtilityDatabase = 2
    }

    /// <summary>
    /// Represents the type of parameters for the export file.
    /// </summary>
    [DataContract, Serializable]
    public enum CreditReviewExport
    {
        /// <summary>
        /// Represents an invalid export.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Represents a file meant to detect delinquent customers.
        /// </summary>
        [EnumMember]
        DelinquentCustomers = 1,

        /// <summary>
        /// Represents a file meant to monitor new customer applications.
        /// </summary>
        [EnumMember]
        NewCustomer = 2,
        // The entries above under the names their callers use.
        InitialCreditReport = NewCustomer,
        PastDueAccounts = DelinquentCustomers
    }


    /// <summary>
    /// Operations taking or returning object depend on the known types listed here, plus any others
    /// the service adds, to serialize; an unlisted runtime type fails when the message is
    /// serialized.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
	[WcfServicePath("creditreview")]
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
	[ServiceKnownType(typeof(string))]
	[ServiceKnownType(typeof(System.Data.DataTable))]
	public interface ICreditReviewService
	{
		#region Interface Actions

		/// <summary>
		/// Saves the output parameters for the credit review interface.
		/// </summary>
		/// <param name="intCreditAppID">ID of the database credit review provider.</param>
		/// <param name="inObj">Output object.</param>
		/// <param name="intCompanyID">Company ID to save settings for.</param>
		[OperationContract]
		void SaveSettings(int intCreditAppID, object inObj, int? intCompanyID);

		/// <summary>
		/// Reads the input parameters for the credit review interface.
		/// </summary>
		/// <param name="intCreditAppID">ID for configured app.</param>
		/// <param name="intCompanyID">Company ID to read from.</param>
		/// <returns></returns>
		[OperationContract]
		object ReadSettings(int intCreditAppID, int? intCompanyID);

		/// <summary>
		/// Check the credit status for a given customer.
		/// </summary>
		/// <param name="intCustomerID">Customer's identifier.  This cannot be merely a name.</param>
		/// <returns>A subclass of CreditReviewResult depending on what the result for identification was.</returns>
		[OperationContract]
		object ReviewCreditStatus(Int32 intCustomerID);

		/// <summary>
		/// Check the credit status for a given customer.
		/// </summary>
		/// <param name="intCompanyID">Company identifier.</param>
		/// <param name="inObj">Input object </param>
		/// <returns>A subclass of CreditReviewResult depending on what the result for identification was.</returns>
		[OperationContract]
		object ReviewCreditStatus2(Int32 intCompanyID, object inObj);
		#endregion

		#region Process Manipulation

		/// <summary>
		/// Processes the selected request.
		/// </summary>
		/// <param name="intCompanyID">Company's Identifier for the request.</param>
		/// <param name="inObj">Cast of the user control</param>
		/// <returns>Returns richer data depending on the provider.</returns>
		[OperationContract]
		object ProcessRequest(Int32 intCompanyID, object inObj);

		/// <summary>
		/// Returns the counts of records in the export.
		/// </summary>
		/// <param name="processID"></param>
		/// <returns></returns>
		[OperationContract]
		int GetTotalRecords(int processID);

		/// <summary>
		/// Gets the Status of the Credit Review Interface process by process ID.
		/// </summary>
		/// <param name="processID"></param>
		/// <returns></returns>
		[OperationContract]
		int QueryStatus(int processID);

		/// <summary>
		/// Stops the process with the matching Process ID.
		/// </summary>
		/// <param name="processID"></param>
		[OperationContract]
		void StopProcess(int processID);

		/// <summary>
		///  Returns the records with the errors.
		/// </summary>
		/// <param name="processID"></param>
        [OperationContract]
        System.Data.DataTable GetProcessErrorRecords(int processID);

        /// <summary>
        /// Generates the export file for the credit review.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [OperationContract]
        int ProcessExport(CreditReviewExportParameter param);

        /// <summary>
        /// Gets the file contents of a report.
        /// </summary>
        /// <param name="processID"></param>
        /// <returns></returns>
        [OperationContract]
        string GetFileText(int processID);

        /// <summary>
        /// Returns whether the current provider within a given company can upload a file to its server.
        /// </summary>
        /// <param name="intCompanyID">Company ID to determine whether an upload capable 3rd party is active.</param>
        /// <returns></returns>
        [OperationContract]
        bool CanUploadFile(int intCompanyID);

        /// <summary>
        /// Uploads a file to the active provider for the given company, if it supports it.
        /// </summary>
        /// <param name="intCompanyID">The company ID to upload a file for.</param>
        /// <param name="processID">The process identifier.</param>
        /// <param name="fileType">The type of file to create and upload.</param>
        /// <returns>The resulting class from the uploaded file.</returns>
        [OperationContract]
        object UploadFile(int intCompanyID, int processID, string fileType);

        /// <summary>
        /// Shuts down the process and releases any resources.
        /// </summary>
        /// <param name="processID"></param>
        [OperationContract]
        void ShutDownProcess(int processID);
        #endregion

        #region Provider Management

        /// <summary>
        /// Indicates the capabilities of a given CreditReviewProvider.
        /// </summary>
        /// <param name="provider">The provider to check.</param>
        /// <returns>The flags value indicating the capabilities of the provider.</returns>
        [OperationContract]
        CreditReviewProviderCapabilities GetProviderCapabilities(CreditReviewProvider provider);

        #endregion Provider Management
    }
}
