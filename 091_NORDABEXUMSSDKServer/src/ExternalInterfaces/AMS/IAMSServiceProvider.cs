using System;
using System.Data;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
	/// <summary>
	/// Provides methods to handle AMS providers.  All modules are required to implement this interface.
	/// </summary>
	public interface IAMSServiceProvider
	{
		/// <summary>
		/// Both the input object and the returned object are untyped, so their shapes depend on the
		/// AMS type passed in.
		/// </summary>
		object ProcessRequest(int intCompanyID, object inObj, AMSType enmAMSType);
		IBatchProcessor CreateBatchProcessor(AMSType enmAMSType);
		/// <summary>
		/// Builds a processor that is already bound to company, export type, user, limits and
		/// template, and these match the processor's settable properties.
		/// </summary>
		IAmsBroadcastProcessor CreateBroadcastProcessor(int intCompanyID, AMSType enmAMSType, AMSExportType exportType, int user, string processLimits, NORDABEX.UMS.Shared.Models.AMS.MessageTemplate template);
		DataTable LoadProcessData(object inObj, AMSType enmAMSType);
		AmsProviderCapabilities GetProviderCapabilities(AMSType amsType);

		//only for the standard pass in AMSType.STANDARD
		// Method to run the broadcast test query
		bool TestBroadcast(int companyID, object inObj, AMSType amsType);
		// Method to start a broadcast
		bool StartBroadcast(AMSType amsType, int msgSystemBroadcastID);
		// Method to stop a broadcast
		bool StopBroadcast(AMSType amsType, int msgSystemBroadcastID);
		// Method to update broadcast status
		bool UpdateBroadcastStatus(int companyID, AMSType amsType, int msgSystemBroadcastID, int userAltered);

		/// <summary>
		/// Will run a broadcast external to a communication.  All normal validation rules applied
		/// </summary>
		/// <param name="companyID">The company being broadcast for</param>
		/// <param name="inObj"></param>
		/// <param name="amsType"></param>
		/// <param name="exportType"></param>
		/// <param name="user">The user performing the broadcast.  Passing 0 is acceptable.</param>
		/// <param name="messageTemplateID">OPTIONAL: If this value is not submitted or is null, then this will be ignored.  The messageTemplateID to use when checking if we should disable preferences.  CONTINUED IN REMARKS</param>
		/// <param name="processLimits">The process limits for this specific broadcast</param>
		/// <param name="markAsPrinted"></param>
		/// <param name="isScheduled">If true, this will not do the broadcast, but scheduled a job to run the broadcast</param>
		/// <param name="scheduleTime">The time at which to schedule to broadcast the run job</param>
		/// <returns>Returns a boolean value to indicate if the job was correctly started</returns>
		/// <remarks>
		/// When using preferences, this message template id is used to determine if we should respect preferences.
		/// If I was setup in a jurisdiction and that template was setup to DISABLE preferences, then i will always
		/// receive the message regardless of my communication settings.  If preferences are not respected, the 
		/// communication will be considered automated.  The System Broadcast/Plan Payment steps would provide an
		/// outside user this ability, but in those cases the templates are not a factor in the way communications 
		/// are processed.  This is the best that can be done unless the user decided to create a hard coded setup.
		/// When NO template is submitted to disable preferences, then SET_COMM_PREF will be used as the default
		/// setup for preferences of the AMS being broadcast.
		/// <para>
		/// In the event the string input passed to the limits param does not contain a value for the ReadFileProcessorEnabled
		/// or ReadTemplateProcessorEnabled, it will find it's own default setting to use.  It is therefore important to keep in 
		/// mind that setting either ReadFileProcessorEnabled or ReadTemplateProcessorEnabled to FALSE does not turn off read
		/// reciept for the specific module.  It simply ignores this setting in the event that the template or file processor
		/// are being used.
		/// </para>
		/// </remarks>
		bool ProcessAms(int companyID, object inObj, AMSType amsType, AMSExportType exportType, int user, int? messageTemplateID, string processLimits, bool markAsPrinted, bool isScheduled, DateTime scheduleTime);

		/// <summary>
		/// Gets the "Act as" user for the company from the COMPANY AMS_ACT_AS preference.
		/// </summary>
		/// <param name="companyID"></param>
		/// <returns></returns>
		User GetActAsUserValue(int companyID);

		/// <summary>
		/// Gets the value of COMPANY's AMS_USE_ALTERNATE_ID preference to determine if user must select an alternate ID for broadcasting.
		/// </summary>
		/// <param name="companyID"></param>
		/// <returns></returns>
		bool GetUseAlternateIDValue(int companyID);

		/// <summary>
		/// Returns a boolean value indicating if the AMS is configured for this company
		/// </summary>
		/// <param name="companyID"></param>
		/// <returns></returns>
		bool IsConfigured(int companyID);
	}
}
