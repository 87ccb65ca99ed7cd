using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS
{
    /// <summary>
    /// Determines where the resulting export message is displayed or sent.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// The export results in a file.
        /// </summary>
        ExportFile = 1,

        /// <summary>
        /// The export results in an email.
        /// </summary>
        Email = 2
    }


    /// <summary>
    /// Flags enum: each member is a distinct power of two so a provider can report several
    /// capabilities in one value, e.g. FileExport | CanSendSMS = 1 + 128 = 129. A new member must
    /// take the next unused bit (512), or existing combinations become ambiguous.
    /// </summary>
    [Flags]
    public enum AmsProviderCapabilities
    {
        /// <summary>
        /// Zero means no capability; test membership with (value &amp; flag) != 0 rather than
        /// HasFlag(None), which is true for every value.
        /// </summary>
        None = 0,
        FileExport = 1,
        CanProcess = 2,
        /// <summary>
        /// MustConfigure is a requirement rather than an ability, but it shares the same bit space,
        /// so callers that want only abilities have to mask it out.
        /// </summary>
        MustConfigure = 4, 
        CanQueueBroadcast = 8,
        CanUpdateBroadcastStatus = 16, 
        CanStartBroadcast = 32,
        CanStopBroadcast = 64,
        CanSendSMS = 128, 
        CanScheduleBroadcast = 256,
        ProvidesBroadcastFormatting = 512,
        SupportsMessageTemplates = 1024,
        TracksProcessStatus = 2048,

        // The abilities above under the names the AMS service and process check.
        ExportToFile = FileExport,
        ProvidesBatchProcessing = CanProcess,
        ScheduledBroadcasting = CanScheduleBroadcast
    }
    
    /// <summary>
    /// Every contract here shares the "NORDABEX.UMS.Interfaces" namespace; WCF matches operations
    /// on namespace and name, so changing it breaks existing clients and services together.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfServicePath("ams")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [ServiceKnownType(typeof(string))]
    [ServiceKnownType(typeof(System.Data.DataTable))]
    [ServiceKnownType(typeof(System.Data.DataSet))]
    [ServiceKnownType(typeof(BroadcastData))]
    [ServiceKnownType(typeof(BroadcastDetail))]
    [ServiceKnownType(typeof(MessageTemplate))]
    [ServiceKnownType(typeof(ModelCollection<MessageTemplate>))]
    public interface IAMSService
    {
        ///<summary>
        /// This method returns richer data from the processing of an AMS.
        /// </summary>
        /// <param name="intCompanyID">Company's Identifier.</param>
        /// <param name="inObj">Input object from StandardAMSInput UserControl.</param>
        /// <param name="enmAMSType">Type of AMS to process.</param>
        /// <returns></returns>
        [OperationContract]
        object ProcessRequest(int intCompanyID, object inObj, AMSType enmAMSType);

        /// <summary>
        /// Performs the processing necessary to return the requested AMS provider messages.
        /// </summary>
        /// <param name="intCompanyID">Company's Identifier</param>
        /// <param name="inObj">An object cast from the input implementation of this AMS provider</param>
        /// <param name="enmAMSType">AMSType requested by the user for processing.</param>
        /// <returns>Returns an integer representing the process ID.  This value can be used to query status or call the cancel method.</returns>
        [OperationContract]
        Int32 ProcessAMS(Int32 intCompanyID, object inObj, AMSType enmAMSType, AMSExportType exportType, int user, int? messageTemplateID, string processLimits, bool markAsPrinted, bool isScheduled, DateTime scheduleTime);

        /// <summary>
        /// Test Connection for second level AMS providers
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="inObj"></param>
        /// <param name="AMSType"></param>
        /// <returns></returns>
        [OperationContract]
        bool TestAMS(int companyID, object inObj, AMSType AMSType); 

        /// <summary>
        /// Method to return a list of AMS Providers.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataTable ListAMSProviders(); 

        /// <summary>
        /// Get the specific configuration data for the AMS provider.
        /// </summary>
        /// <param name="AMSType"></param>
        /// <returns></returns>
        [OperationContract]
        AMSConfigurationBase GetAMSConfiguration(AMSType AMSType);

        /// <summary>
        /// Stop Broadcast
        /// </summary>
        /// <param name="AMSType"></param>
        /// <param name="msgSystemBroadcastID"></param>
        [OperationContract]
        void StopBroadcast(AMSType AMSType, int msgSystemBroadcastID);

        /// <summary>
        /// Updates the AMS provider configuration data.
        /// </summary>
        /// <param name="AMSType">The type of AMS Provider to save.</param>
        /// <param name="AMSConfiguration">The AMSconfiguration to save.</param>
        [OperationContract]
        void UpdateAMSConfiguration(AMSType AMSType, AMSConfigurationBase AMSConfiguration);

        /// <summary>
        /// Returns the counts of records in the export.
        /// </summary>
        /// <param name="processID"></param>
        /// <returns></returns>
        [OperationContract]
        int GetTotalRecords(int processID);

        /// <summary>
        /// Gets the Status of the AMS process by process ID.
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
        void StopProcess(Int32 processID);

        /// <summary>
        ///  Returns the records with the errors.
        /// </summary>
        /// <param name="processID"></param>
        [OperationContract]
        System.Data.DataTable GetProcessErrorRecords(int processID);

        /// <summary>
        /// Get the file text that was created
        /// 
        /// </summary>
        /// <param name="processID"></param>
        /// <returns></returns>
        [OperationContract]
        string GetFileText(Int32 processID);

        /// <summary>
        /// Alerts the process to release any lingering resources so that the process can be ended.
        /// </summary>
        /// <param name="processID">Identifies the process to be shut down.</param>
        [OperationContract]
        void ShutDownProcess(Int32 processID);

        /// <summary>
        /// Updates the broadcast status
        /// </summary>
        /// <param name="companyID">Company to update.</param>
        /// <param name="amsType">The provider type of AMS</param>
        /// <param name="msgSystemBroadcastID">The broadcast to update.</param>
        /// <param name="userAltered">The user performing the operation.</param>
        /// <returns>True if the process completed successfully.</returns>
        [OperationContract]
        bool UpdateBroadcastStatus(int companyID, AMSType amsType, int msgSystemBroadcastID, int userAltered);

        /// <summary>
        /// Gets the capabilities of the given provider
        /// </summary>
        /// <param name="amsType">The provider to check the capabilities for.</param>
        /// <returns>The capabilities of the provider.</returns> 
        [OperationContract]
        AmsProviderCapabilities GetProviderCapabilities(AMSType amsType);

        /// <summary>
        /// Gets the broadcast database information by broadcastID.
        /// </summary>
        /// <param name="broadcastID"></param>
        /// <returns></returns>
        [OperationContract]
        BroadcastData GetBroadcastData(int broadcastID);

        /// <summary>
        /// Get external Providers and their description
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<AmsProvider> GetExternalAMSProviders();

        /// <summary>
        /// Returns a list of Email Topics based on the company
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<MessageTemplate> GetMessageTemplateModels(int companyID);

        /// <summary>
        /// Returns a list of CommunicationPreferenceMessageTemplate based on the company
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ModelCollection<CommunicationPreferenceMessageTemplate> GetCommunicationPreferenceMessageTemplateModels(int companyID, int? propertyID = null);

        /// <summary>
        /// Saves the CommunicationPreferenceMessageTemplate
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        void SaveCommunicationPreferenceMessageTemplates(ModelCollection<CommunicationPreferenceMessageTemplate> templates, int userAlterd, int? companyID = null, int? propertyID = null);

        /// <summary>
        /// Return the datatable list of message templates
        /// </summary>
        /// <param name="companyID"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable GetMessageTemplates(int companyID);

        /// <summary>
        /// Gets the automatic Comm activity.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="activityId">The activity identifier.</param>
        /// <returns>CanSendWithoutAsking.</returns>
        [OperationContract]
        bool GetAutomaticCommActivity(int companyID, int activityId);

        /// <summary>
        /// Checks the ask each time by activity.
        /// </summary>
        /// <param name="activityID">The activity identifier.</param>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="propertyID">The property identifier.</param>
        /// <returns></returns>
        [OperationContract]
        bool CheckAskEachTimeByActivity(int activityID, int companyID, int? propertyID = null);
    }
}
