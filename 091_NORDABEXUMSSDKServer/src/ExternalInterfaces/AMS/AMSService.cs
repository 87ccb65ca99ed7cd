namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
	using System.Collections;
	#region Using Statements

	using System;
	using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
	using Nordabex.Ums.Security;
	using NORDABEX.UMS.Shared.Models.AMS;
	using SDK.Common.Wcf.Serialization;
	using NORDABEX.UMS.Server.Services.Common;
	using NORDABEX.UMS.Common.WcfServices.Interfaces;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using NORDABEX.UMS.FCL.DAL;
	using System.Linq;
	using ExternalInterfaces.FileOperations;
	using NORDABEX.UMS.Shared.Models;
	using NORDABEX.UMS.ExceptionManager;
	using NORDABEX.UMS.SDK.Common.Utils.Extensions;


	#endregion

	/// <summary>
	/// Provides external interfaces for NORDABEX Management System Broadcasting
	/// and Mailmerging capabilities.
	/// </summary>
	[NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [SerializationSurrogate]
    [WcfServiceExport(typeof(IAMSService), "ams")]
    public class AMSService : MarshalByRefObject, IAMSService, IWcfService
    {
		/// <summary>
		/// Registry of running batch processors, keyed by the random process ID; shared by every
		/// service instance and read by the status, stop, error and shutdown calls.
		/// </summary>
		private static Hashtable htProcess;
		private static Random rndProcess;
       

        /// <summary>
        /// The static constructor runs once per AppDomain, so the registry and random source exist
        /// before any call reaches an instance method.
        /// </summary>
        static AMSService()
        {
            htProcess = new Hashtable();
            rndProcess = new Random();
        }
		
		#region Common Methods
		/// <summary>
		/// Sends a specified message using one of the protocols.
		/// </summary>
		///	<param name="intCompanyID">Object of the Company ID</param> 
		/// <param name="inObj">Object of the message to be send</param>
		///	<param name="enmAMSType">enum AMSType of value</param>
		/// <returns>Processid value</returns>
		/// <example>
		/// To batch process records to Email
		/// AMSType as Email
		/// Create an object containing the email parameters.  The object type is
		/// dependent on the AMSType parameter.  In this instance, the object is a
		/// DataTable which is bound to the output of the broadcast view selection
		/// in the Messaging application.
		/// ProcessID syntax (Email protocol is used in this example)
		/// Here is the code taken from the frmEMAIL application.
        /// AMSService amsService = new AMSService();
		/// 
		/// ImsgSys_BroadcastRequest objMsgSys_BroadcastRequest = new 
		/// LMsgSys_BroadcastRequest();
		/// objMsgSys_BroadcastRequest.EmailSendType = 1;
		/// objMsgSys_BroadcastRequest.ExternalTable = (DataTable)objDataSet.Tables["Request"];
		/// if(objMsgSys_BroadcastRequest.ExternalTable.Columns.Contains("From_email") == false)
		/// 	objMsgSys_BroadcastRequest.FromEmail = m_ghCompany.PrimaryEmail;
		/// else
		/// 	objMsgSys_BroadcastRequest.FromEmail = objMsgSys_BroadcastRequest.ExternalTable.Columns.Contains("From_email");
		///	objMsgSys_BroadcastRequest.IsHTMLFormat = false;
		///	objMsgSys_BroadcastRequest.IsStopping = false;
		///
		/// objListMsgSys_BroadcastRequest.Add(objMsgSys_BroadcastRequest);
		///
		/// ProcessID = amsService.ProcessAMS((int)m_ghCompany.CompanyID, (object)objListMsgSys_BroadcastRequest, (int)AMSType.Email);
		///
		///
		/// To Get Total No Records Processed
		/// use the ProcessID from the previous call. If the enumeration valid for the AMSType used,
		/// appropriate total will be returned. Otherwise ZERO (0) is returned.
		/// 
		/// int totalRecs = amsWorker.GetTotalRecords(iProcessId);
		/// 
		/// To Get Total No Error Records Processed
		/// use the ProcessID from the previous call. If the enumeration valid for the AMSType used,
		/// appropriate total will be returned. Otherwise ZERO (0) is returned.
		/// 
		/// DataTable errorTbl = amsWorker.GetProcessErrorRecords(iProcessId);
		/// 
		/// To Get Query Status
		/// use the ProcessID from the previous call. If the enumeration valid for the AMSType used,
		/// appropriate total will be returned. Otherwise ZERO (0) is returned.
		/// 
		/// int Status = amsWorker.QueryStatus(iProcessId);
		/// 
		/// 
		/// To Get FileText Status
		/// use the ProcessID from the previous call. If the enumeration valid for the AMSType used,
		/// appropriate total will be returned. Otherwise ZERO (0) is returned.
		/// 
		/// string fileText = amsWorker.GetFileText(iProcessId);
		/// </example>
		public int ProcessAMS(int intCompanyID, Object inObj, AMSType enmAMSType, AMSExportType exportType, int user, int? messageTemplateID, string processLimits, bool markAsPrinted, bool isScheduled, DateTime scheduleTime)
        {
            // Returns 0 when no provider is exported for the type; callers cannot tell this apart
            // from a non-batch send, which also returns 0.
            var amsProvider = GetServerObject(enmAMSType);
            if (amsProvider == null)
				return 0;


            var capabilities = amsProvider.GetProviderCapabilities(enmAMSType);

			// A scheduled request returns the fixed value 999999 without touching the provider or
			// the registry, so that value is no lookup key for the status methods.
			if (isScheduled)
			{
                return 999999;
			}
			else if (AmsHelper.HasCapabilities(capabilities, AmsProviderCapabilities.ProvidesBatchProcessing) == true)
			{
                // Batch path: the processor is registered under a new process ID before records
                // are loaded, so status calls can find it as soon as the ID is returned.
                IBatchProcessor batchProcessor = amsProvider.CreateBatchProcessor(enmAMSType);

				InitializeBatchProcessor(batchProcessor);

				// Broadcast settings apply only when the provider advertises formatting and the
				// processor implements IAmsBroadcastProcessor; otherwise the processor runs with
				// its own defaults.
				if (AmsHelper.HasCapabilities(capabilities, AmsProviderCapabilities.ProvidesBroadcastFormatting) == true)
			    {
					IAmsBroadcastProcessor broadCastProcessor = batchProcessor as IAmsBroadcastProcessor;
					if (broadCastProcessor != null)
					{
                        broadCastProcessor.AmsType = enmAMSType;
                        broadCastProcessor.CompanyID = intCompanyID;
                        broadCastProcessor.ExportType = exportType;
                        // messageTemplateID.Value throws InvalidOperationException when no
                        // template ID is given, so broadcast-formatting providers need a non-null
                        // template.
                        broadCastProcessor.Template = AmsHelper.GetMessageTemplateFromDb(messageTemplateID.Value);
                        broadCastProcessor.User = user;
                        broadCastProcessor.ProcessLimits = processLimits;
                        broadCastProcessor.MarkAsPrinted = markAsPrinted;
					}
				}

				// inObj is cast with "as", so anything other than a DataTable reaches the
				// processor as null.
				batchProcessor.LoadProcessRecords(inObj as DataTable);

				// The processor must be fully set up before this point because it then runs on its
				// own thread while this call returns.
				StartBatchProcessThread(batchProcessor);

				return batchProcessor.ProcessID;
			}
			else
			{
                // Providers without batch processing handle the send themselves and no process ID
                // is issued, so 0 is returned.
                amsProvider.ProcessAms(intCompanyID, inObj, enmAMSType, exportType, user, messageTemplateID, processLimits, markAsPrinted, isScheduled, scheduleTime);
				return 0;
			}
        }

		/// <summary>
		/// Sends a test message using one of the protocols.
		/// </summary>
		///	<param name="companyID">Object of the Company ID</param> 
		/// <param name="inObj">Object of the message to be send</param>
		///	<param name="amsType">enum AMSType of value</param>
		/// <returns>Boolean value</returns>
		public Boolean TestAMS(int companyID, Object inObj, AMSType amsType)
		{
			Boolean result = false;

			try
			{

				// A missing provider makes this throw NullReferenceException, which the general
				// handler below wraps in a FacadeException.
				result = GetServerObject(amsType).TestBroadcast(companyID, inObj, amsType);

			}
			catch ( FacadeException ex )
			{
				// FacadeExceptions are published and rethrown unchanged; any other exception is
				// published and then replaced by a FacadeException carrying only its message.
				ExceptionManager.Publisher.Publish(ex);
				throw;
			}
			catch ( Exception ex )
			{
				ExceptionManager.Publisher.Publish(ex);
				throw new FacadeException(ex.Message);
			}

			return result;
		}

		/// <summary>
		/// Updates the configuration for a specified protocol.
		/// </summary>
		///	<param name="AMSType">enum AMSType of value</param>
		/// <param name="AMSConfigurationObject">object of the AMSConfigurationBase</param>
		public void UpdateAMSConfiguration(AMSType AMSType, AMSConfigurationBase AMSConfigurationObject)
		{
            // Always throws; there is no update path for configuration through this service.
            throw new FacadeException();
		}

		/// <summary>
		/// Processes a request from operational components.
		/// </summary>
		///	<param name="intCompanyID">Object of the Company ID</param> 
		/// <param name="inObj">Object from which the request needs to be fetched</param>
		///	<param name="enmAMSType">enum AMSType of value</param>
		/// <returns>object of the request</returns>
		public Object ProcessRequest(int intCompanyID,Object inObj,AMSType enmAMSType)
		{
            var amsProvider = GetServerObject(enmAMSType);
		    if (amsProvider == null)
                return null;
            
		    return amsProvider.ProcessRequest(intCompanyID, inObj, enmAMSType);
		}


		/// <summary>
		/// Get Total Records processed by the stored procedure.
		/// </summary>
		///	<param name="processID">ID of the process</param> 
		/// <returns>Integer value for the number of records</returns>
		public int GetTotalRecords(int processID) 
		{
			// Every lookup below returns 0 or null for an unknown or shut-down process ID rather
			// than throwing.
			if(htProcess == null)
				return 0;

			IBatchProcessor batchProcessor = htProcess[processID] as IBatchProcessor;
			if(batchProcessor != null)
			{
				return batchProcessor.TotalRecords;
			}

			return 0;
		}

		/// <summary>
		///Get Query Status.
		/// </summary>
		///	<param name="processID">ID of the process</param> 
		/// <returns>Integer value for number or records procesed</returns>
		public int QueryStatus(int processID) 
		{
			if(htProcess == null)
				return 0;

			IBatchProcessor batchProcessor = htProcess[processID] as IBatchProcessor;
			if(batchProcessor != null)
			{
				return batchProcessor.ProcessedRecords;
			}

			return 0;
		}

		/// <summary>
		/// Set the Stop Process Flag.
		/// </summary>
		///	<param name="processID">ID of the process</param> 
		public void StopProcess(int processID) 
		{
			if(htProcess == null)
				return;

			IBatchProcessor batchProcessor = htProcess[processID] as IBatchProcessor;
			if(batchProcessor != null)
			{
				batchProcessor.StopProcess();
			}
		}

		/// <summary>
		/// Get Error Total Records processed by the stored procedure.
		/// </summary>
		///	<param name="processID">ID of the process</param> 
		/// <returns>DataTable of the error records</returns>
		public DataTable GetProcessErrorRecords(int processID) 
		{
			if(htProcess == null)
				return null;			
			
			IBatchProcessor batchProcessor = htProcess[processID] as IBatchProcessor;
			if(batchProcessor != null)
			{
				return batchProcessor.GetErrorRecords();
			}

			return null;
		}

		/// <summary>
		/// Gets the file text of a process.
		/// </summary>
		///	<param name="processID">ID of the process</param>
		///	<returns>FileText</returns>
		public string GetFileText(int processID) 
		{
			if(htProcess == null)
				return null;

			// Only processors that also implement IFileProcessor have file text; a plain batch
			// processor yields null here.
			IFileProcessor fileProc = htProcess[processID] as IFileProcessor;
			if(fileProc != null)
			{
				return fileProc.FileText;
			}

			return null;
		}


		/// <summary>
		/// This method will clear the memory.
		/// </summary>
		///	<param name="processID">ID of the process</param>
		public void ShutDownProcess(int processID) 
		{
			if(htProcess == null)
				return;

			// Entries are removed only here, so a finished processor stays in the shared registry
			// until the caller shuts it down.
			lock (htProcess)
			{
				if(htProcess.ContainsKey(processID))
					htProcess.Remove(processID);
			}
		}

		
		/// <summary>
		///This function will return a datatable of all the AMS providers
		/// </summary>
		///<returns>datatable</returns>
		public DataTable ListAMSProviders()
		{
			// Type 0 means all providers; ReadAMSProviders then omits the type filter parameter.
			return ReadAMSProviders(AMSType.None);
		}
		/// <summary>
		/// Gets the configuration for a specified protocol.
		/// </summary>
		///	<param name="AMSType">enum AMSType of value</param>
		///	<returns>AMSConfigurationBase</returns>
		public AMSConfigurationBase GetAMSConfiguration(AMSType AMSType)
		{
			// Always returns null.
			return null;
		}

		/// <summary>
		/// Stops broadcasting to a specified AMS type.
		/// </summary>
		public void StopBroadcast(AMSType amsType, int msgSystemBroadcastID)
		{
			GetServerObject(amsType).StopBroadcast(amsType,msgSystemBroadcastID);
		}
		#endregion

		#region Private Methodes
		/// <summary>
        /// Gets the ams service provider for the given type
		/// </summary>
        /// <param name="enmAMSType"></param>
		/// <returns>object</returns>
        private IAMSServiceProvider GetServerObject(AMSType enmAMSType)
		{
            return AmsServiceManager.Instance.GetProvider(enmAMSType);
		}

		
		/// <summary>
		/// to list the requested AMS Provider
		/// </summary>
		/// <param name="AMSType"></param>
		/// <returns></returns>
		private DataTable ReadAMSProviders(AMSType AMSType)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			// The predicate AMSType == AMSType.None is handed to the extension together with the value, so
			// type None is treated as "no filter".
			parms.Add("@i_AMSTypeID", SqlDbType.Int, (int)AMSType, () => AMSType == AMSType.None);
			SQLHelperEX dal = new SQLHelperEX();
			return dal.ExecuteDataTable("[dbo].[cusip_GetAMSProviders_rd]", parms.ToArray());
		}

		/// <summary>
		/// Adds process to the group and initializes it with process id
		/// </summary>
		/// <param name="processor"></param>
		private void InitializeBatchProcessor(IBatchProcessor processor) 
		{
			// Random.Next gives a non-negative int. A repeat of an ID already registered makes
			// Hashtable.Add throw ArgumentException before the process starts.
			lock (htProcess)
			{
				processor.ProcessID = rndProcess.Next();
				htProcess.Add(processor.ProcessID, processor);
			}
		}

		/// <summary>
		/// Starts the batch process in a separate thread.
		/// </summary>
		/// <param name="processor"></param>
		private void StartBatchProcessThread(IBatchProcessor processor) 
		{
            System.Threading.ThreadStart tStart = new System.Threading.ThreadStart(processor.StartProcess);
			System.Threading.Thread thrStart = new System.Threading.Thread(tStart);
			// Naming the thread with the process ID lets it be matched to its registry entry.
			thrStart.Name = processor.ProcessID.ToString();
			thrStart.Start();			
		}

        /// <summary>
        /// Toggles the Delivery status of a broadcast in msgSys_Broadcast table
        /// </summary>
        /// <param name="amsType">The AMSType enum value for the type of AMS used in the broadcast.</param>
        /// <param name="msgSystemBroadcastID">The int value of the msgSys_Broadcast primary key.</param>
        /// <returns></returns>
        public bool UpdateBroadcastStatus(int companyID, AMSType amsType, int msgSystemBroadcastID, int userAltered)
        {
            var provider = GetServerObject(amsType);
            return provider.UpdateBroadcastStatus(companyID, amsType, msgSystemBroadcastID, userAltered);
        }
		#endregion

        #region Capability determination methods

        public AmsProviderCapabilities GetProviderCapabilities(AMSType amsType)
        {
            var provider = GetServerObject(amsType);
            return provider.GetProviderCapabilities(amsType);
        }

        #endregion

        /// <summary>
        /// Gets a broadcast and a list of details 
        /// </summary>
        /// <param name="broadcastID"></param>
        /// <returns></returns>
        public BroadcastData GetBroadcastData(int broadcastID)
        {
            // The broadcast details are fetched in a second call and attached to the broadcast
            // object before it is returned.
            BroadcastData broadcastData = CBroadcast.GetByBroadcastID(broadcastID);
            ModelCollection<BroadcastDetail> broadcastDetails = CBroadcastDetail.List(broadcastID);
            broadcastData.BroadcastDetails = broadcastDetails;

            return broadcastData;
        }

        public ModelCollection<AmsProvider> GetExternalAMSProviders()
        {
            // Only providers flagged IsManagedExternally are returned.
            return AmsHelper.GetAMSProviders().Where(p => p.IsManagedExternally).ToModelCollection();
        }

        /// <summary>
        /// Gets Datatable of all message templates.
        /// </summary>
        /// <param name="companyID">ID of the company.</param>
        /// <returns>DataTable</returns>
        public DataTable GetMessageTemplates(int companyID)
        {
            return AmsHelper.GetMessageTemplates(companyID);
        }

        public ModelCollection<MessageTemplate> GetMessageTemplateModels(int companyID)
        {
            return AmsHelper.GetMessageTemplateModels(companyID);
        }

        /// <summary>
        /// Gets list of the Communication Preference Message Templates.
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="propertyID"></param>
        /// <returns></returns>
        public ModelCollection<CommunicationPreferenceMessageTemplate> GetCommunicationPreferenceMessageTemplateModels(int companyID, int? propertyID = null)
        {
            return AmsHelper.GetCommunicationPreferenceMessageTemplateModels(companyID, propertyID);
        }

        public void SaveCommunicationPreferenceMessageTemplates(ModelCollection<CommunicationPreferenceMessageTemplate> templates, int UserAltered, int? companyID = null, int? propertyID = null)
        {
            AmsHelper.SaveCommunicationPreferenceMessageTemplates(templates, UserAltered, companyID, propertyID);
        }

        /// <summary>
        /// Gets the automatic communication setting for an activity.
        /// </summary>
        /// <param name="companyID">ID of the company.</param>
        /// <param name="activityID">Type of the activity for which the setting is requested.</param>
        /// <returns>bool</returns>
        public bool GetAutomaticCommActivity(int companyID, int activityID)
        {
            return AmsHelper.GetAutomaticCommActivity(companyID, activityID);
        }

        public bool CheckAskEachTimeByActivity(int activityID, int companyID, int? propertyID = null)
        {
            return AmsHelper.CheckAskEachTimeByActivity(activityID, companyID, propertyID);
        }

    }
}
