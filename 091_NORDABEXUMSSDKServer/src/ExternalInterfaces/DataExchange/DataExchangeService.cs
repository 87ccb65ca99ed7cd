/*
 * Runs data-exchange work as a service: stored-procedure reads and writes of provider, property
 * and charge-code settings, plus two kinds of background jobs tracked in static tables that every
 * instance shares. File jobs start in ExportFileProcess, which builds a provider from a type name
 * stored in the database, registers its file processor in htProcess under a random id, keeps the
 * provider's ExportTrans rows in htExportData and runs the processor on its own thread. Callers
 * poll by that id and finish with UpdateExportedTrans and ShutDownProcess. Community jobs start in
 * ProcessInterface, which returns a parent id at once while a thread walks the selected
 * properties, calls ImportCommunity or ExportCommunity for each and records the child ids under
 * the parent in dictProcessAssociation. GetStatus, TotalRecords and GetErrorRecords read those
 * tables, and ClearCompletedProcess drops the parent and its children.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection.Emit;
using System.Threading;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Server.Services.Common;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations;
using NORDABEX.UMS.Common.WcfServices.Interfaces;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.FCL.Utils;


namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DataExchange
{
	/// <summary>
    /// This class is used for Data Exchange features.
	/// </summary>
	[ExceptionMarshallingBehavior]
	[NORDABEX.UMS.SDK.Common.Wcf.Serialization.SerializationSurrogate]
	[WcfServiceExport(typeof(IDataExchangeService2), "dataexchange")]
	public class DataExchangeService : MarshalByRefObject, IDataExchangeService2
	{
	   /// <summary>
		/// Holds the  processes.
		/// </summary>
        private static Dictionary<int, IProcessController> dictProcess;
        /// <summary>
        /// Maps a parent id from ProcessInterface to the child ids that StartProcessThread appends
        /// as each property is handed off, so the list length is the progress that GetStatus
        /// reports.
        /// </summary>
        private static Dictionary<int, List<int>> dictProcessAssociation;

        /// <summary>
        /// Parent id to the number of ProcessProperties rows, written in ProcessInterface and
        /// unboxed by TotalRecords.
        /// </summary>
        private static Hashtable htTotalRecords;
		/// <summary>
		/// File process id to the provider's ExportTrans table, captured when the export starts;
		/// UpdateExportedTrans reads its TranID column and ShutDownProcess removes the entry.
		/// </summary>
		private static Hashtable htExportData;

		/// <summary>
		/// Keyed by the id from InitializeFileProcessor; the lookup methods cast the entry with as,
		/// so an unknown id reads as null and they return 0 or null.
		/// </summary>
		private static Hashtable htProcess;	// store file processor
		/// <summary>
		/// Random store file process id.
		/// </summary>
		private static Random rndProcess;
		/// <summary>
		/// Set to the parent id of each community run that ProcessInterface starts, so it holds the
		/// most recent one.
		/// </summary>
		private static int dataExchangeProc=0;

        /// <summary>
        /// Runs once before the type is first used, so every instance shares the same tables, and
        /// an id issued through one instance can be looked up through another.
        /// </summary>
        static DataExchangeService()
        {
            htProcess = new Hashtable();
            htExportData = new Hashtable();
            htTotalRecords = new Hashtable();
            rndProcess = new Random();

            dictProcess = new Dictionary<int, IProcessController>();
            dictProcessAssociation = new Dictionary<int, List<int>>();
        }

		/// <summary>
		/// Initialize the server-side's objects
		/// </summary>
		private IDataExchangeServiceProvider GetServerObject(int intFilterTypeID, int? intDataExchangeFilterID)
		{
			// Only the first row's ServerModuleType is used, as a type name for Type.GetType;
			// later rows are ignored.
			DataTable dtbModuleType = this.GetDataExchangeProviders(intFilterTypeID, intDataExchangeFilterID);
			
			// No row, a DBNull or an empty type name gives null, which PreviewExportData turns
			// into null and ExportFileProcess into 0.
			if (dtbModuleType == null || dtbModuleType.Rows.Count==0) return null;
			if (dtbModuleType.Rows[0]["ServerModuleType"] == System.DBNull.Value || dtbModuleType.Rows[0]["ServerModuleType"].ToString().Length==0) return null;

			// The false argument makes an unknown name return null here instead of throwing, and
			// CreateInstance then throws ArgumentNullException for that null type; the as cast
			// gives null when the created object is not an IDataExchangeServiceProvider.
			Type type = Type.GetType(dtbModuleType.Rows[0]["ServerModuleType"].ToString(), false);
			return Activator.CreateInstance(type) as IDataExchangeServiceProvider;
		}

		private void InitializeFileProcessor(IFileProcessor processor)
		{
			// The lock keeps drawing the id and adding the entry together for concurrent starts;
			// Hashtable.Add throws ArgumentException if the drawn id is already a key.
			lock (htProcess)
			{
				processor.ProcessID = rndProcess.Next();
				htProcess.Add(processor.ProcessID, processor);
			}
		}

		private void StartFileProcessThread(IFileProcessor processor)
		{
			// The processor runs on a new foreground thread named after its id and the method
			// returns without waiting; a foreground thread keeps the process alive until
			// StartProcess returns.
			ThreadStart StartFileProcess = new ThreadStart(processor.StartProcess);
			Thread FileProcessorThread = new Thread(StartFileProcess);
			FileProcessorThread.Name = processor.ProcessID.ToString();
			FileProcessorThread.Start();
		}


		#region IDataExchangeService Members
		/// <summary>
		/// Returns the total processed records.
		/// </summary>
		/// <param name="processID">Store process handle.</param>
		/// <returns>int</returns>
		public int GetTotalRecords(int processID)
		{
			// Polled with the id from ExportFileProcess; an unknown or already shut-down id gives
			// 0, the same value a processor reports before it has counted anything.
			if (htProcess == null) return 0;

			IFileProcessor fileProcessor = htProcess[processID] as IFileProcessor;
			if (fileProcessor != null)
			{
				return fileProcessor.TotalRecords;
			}
			
			return 0;
		}

		/// <summary>
		/// Returns the status records.
		/// </summary>
		/// <param name="processID">Store process handle.</param>
		/// <returns>int</returns>
		public int QueryStatus(int processID)
		{
			if (htProcess == null) return 0;

			// Progress is the processor's ProcessedRecords, read against GetTotalRecords; for
			// example, 40 against 100 means 40 of 100 records are done.
			IFileProcessor fileProcessor = htProcess[processID] as IFileProcessor;
            if (fileProcessor != null)
			{
				return fileProcessor.ProcessedRecords;
			}
			
            return 0;
		}

		/// <summary>
		/// Stops processing records.
		/// </summary>
		/// <param name="processID">Store process handle.</param>
		public void StopProcess(int processID)
		{
			// Only signals the processor; its entry stays in htProcess, so counts, text and error
			// records can still be read until ShutDownProcess.
			if (htProcess == null) return;

			IFileProcessor fileProcessor = htProcess[processID] as IFileProcessor;
			if (fileProcessor != null)
			{
				fileProcessor.StopProcess();
			}
		}

        /// <summary>
        /// Retrieve the error records of a process.
        /// </summary>
        /// <param name="processID">Store process handle.</param>
        /// <returns>DataTable</returns>
        public DataTable GetProcessErrorRecords(int processID)
        {
            if (htProcess == null) return null;

            // Null for an unknown id and also when the processor itself returns no error table.
            IFileProcessor fileProcessor = htProcess[processID] as IFileProcessor;
            if (fileProcessor != null)
            {
                return fileProcessor.GetErrorRecords();
            }

            return null;
        }

		/// <summary>
		/// Returns the file text.
		/// </summary>
		/// <param name="processID">Store process handle.</param>
		/// <returns>string</returns>
		public string GetFileText(int processID)
		{
			if (htProcess == null) return null;

			// Returns the processor's FileText at the moment of the call; null both for an unknown
			// id and when FileText is null.
			IFileProcessor fileProcessor = htProcess[processID] as IFileProcessor;
			if (fileProcessor != null)
			{
				return fileProcessor.FileText;
			}
			
			return null;
		}


		/// <summary>
		/// Shuts down the process.
		/// </summary>
		/// <param name="processID">Store process handle.</param>
		public void ShutDownProcess(int processID)
		{
			// Removal takes the same lock as InitializeFileProcessor; afterwards every lookup
			// method answers 0 or null for this id. An unknown id is ignored.
			if (htProcess != null)
			{
				lock (htProcess)
				{
					if (htProcess.ContainsKey(processID))
						htProcess.Remove(processID);
				}
			}

			// The ExportTrans rows share the process id as key and go at the same time, after
			// which UpdateExportedTrans finds nothing for this id.
			if (htExportData != null && htExportData.ContainsKey(processID))
				htExportData.Remove(processID);
		}

		/// <summary>
		/// Returns the data exchange providers.
		/// </summary>
		/// <param name="intFilterTypeID"></param>
		/// <param name="intDataExchangeFilterID"></param>
		/// <returns>DataTable</returns>
		public DataTable GetDataExchangeProviders(int intFilterTypeID, int? intDataExchangeFilterID)
		{
			// Also called by GetServerObject and GetCommunityProvider, which read only
			// ServerModuleType from the first row.
			SqlParameter inFilterType = new SqlParameter("@i_FilterType", intFilterTypeID);
			SqlParameter inDataExchangeFilterID = new SqlParameter("@i_DataExchangeFilterID", intDataExchangeFilterID);
			return DBHelper.ExecuteDataTable("[dbo].[cusip_GetDataExchangeProviders_rd]", inFilterType, inDataExchangeFilterID);
		}


		/// <summary>
		/// Returns all the Properties of a Provider that is Listed.
		/// </summary>
		/// <param name="intCompanyID"></param>
		/// <param name="intDataExchangeProviderID"></param>
		/// <returns></returns>
		public DataTable ListPropertiesForProvider(int intCompanyID, int intDataExchangeProviderID)
		{
			SqlParameter inCompanyID = new SqlParameter("@i_CompanyID", intCompanyID);
			SqlParameter inDataExchangeProviderID = new SqlParameter("@i_DataExchangeProviderID", intDataExchangeProviderID);
			return DBHelper.ExecuteDataTable("[dbo].[cusip_GetPropertiesForDataExchangeProvider_rd]", inCompanyID, inDataExchangeProviderID);
		}

		/// <summary>
		/// Returns all the Charge Codes that will be exported during a specific time period.
		/// </summary>
		/// <param name="intDataExchangeProviderID"></param>
		/// <param name="inXml"></param>
		/// <param name="blnIncludeExported"></param>
		/// <returns></returns>
		public DataTable PreviewExportData(int intDataExchangeProviderID, string inXml, bool blnIncludeExported)
		{
			// Filter type 1 is the one ExportFileProcess uses, so the preview comes from the same
			// LoadProcessData call that feeds a real export; null when no provider type resolves.
			IDataExchangeServiceProvider provider = GetServerObject(1, intDataExchangeProviderID);
			if (provider == null) return null;
			return provider.LoadProcessData(inXml, blnIncludeExported);
		}

		/// <summary>
		/// Queries the RealPage Interface.
		/// </summary>
		/// <param name="intPropertyManagementPropertyID"></param>
		/// <returns></returns>
		public DataTable GetPropertyInterfaceData(int intPropertyManagementPropertyID)
		{
			// StartProcessThread reads ConnDetails from row 0 of this table, so a property with no
			// row fails there and is skipped.
			SqlParameter inPropertyManagementPropertyID = new SqlParameter("@i_PropertyID", intPropertyManagementPropertyID);
			return DBHelper.ExecuteDataTable("[dbo].[cusip_PropMgmtInterface_rd]", inPropertyManagementPropertyID);
		}

		/// <summary>
		/// Gets the export day descriptions.
		/// </summary>
		/// <returns></returns>
		public DataTable GetExportDayDesc()
		{
			return DBHelper.ExecuteDataTable("[dbo].[cusip_ExportDayDesc_rd]");
		}

		/// <summary>
		/// Starts the export file process.
		/// </summary>
		/// <param name="intDataExchangeProviderID"></param>
		/// <param name="inXml"></param>
		/// <param name="blnIncludeExported"></param>
		/// <returns></returns>
		public int ExportFileProcess(int intDataExchangeProviderID, string inXml, bool blnIncludeExported)
		{
			// Returns 0 when no provider type resolves, before any processor is created or
			// registered.
			IDataExchangeServiceProvider provider = GetServerObject(1, intDataExchangeProviderID);

			if (provider == null) return 0;
			IFileProcessor processor = provider.CreateFileProcessor();

			// The id must be set before htExportData.Add, the thread start and the return, all of
			// which use it.
			InitializeFileProcessor(processor);

			// Records are loaded on the calling thread before the worker starts, and ExportTrans
			// is read only after LoadProcessData has run for this provider.
			processor.LoadProcessRecords(provider.LoadProcessData(inXml, blnIncludeExported));
			htExportData.Add(processor.ProcessID, provider.ExportTrans);
			StartFileProcessThread(processor);
			return processor.ProcessID;
		}

		/// <summary>
		/// Resets the Has Exported flag for the Ledger Transactions.
		/// </summary>
		/// <param name="processID"></param>
		/// <param name="intUserID"></param>
		public void UpdateExportedTrans(int processID, int intUserID)
		{
			// Works only while the id is still in htExportData, so it must run before
			// ShutDownProcess. Each TranID is a separate procedure call, and the first nonzero
			// return code throws, leaving earlier rows already updated.
			DataTable dtb = htExportData[processID] as DataTable;

			if (dtb != null && dtb.Rows.Count > 0) {
				foreach(DataRow dr in dtb.Rows) {
					// The cell goes through ToString first, so a DBNull becomes an empty string
					// and Convert.ToInt64 throws FormatException.
					long intTranID = Convert.ToInt64(dr["TranID"].ToString());

					UpdateTranExported(intTranID, intUserID);
				}
			}

		}



		/// <summary>
		/// Resets the Has Exported flag for the Ledger Transactions.
		/// </summary>
		/// <param name="intTranID"></param>
		/// <param name="intUserID"></param>
		private void UpdateTranExported(long intTranID, int intUserID)
		{
			// The return code and message are InputOutput parameters seeded with 0 and an empty
			// string.
			int intError = 0;
			string strError = string.Empty;

			SqlParameter[] paramCollect = new SqlParameter[4];
			paramCollect[0] = new SqlParameter("@i_TranID", intTranID); 
			paramCollect[1] = new SqlParameter("@i_UserAltered", intUserID);
			paramCollect[2] = new SqlParameter("@o_ReturnCode", intError);
			paramCollect[2].Direction = ParameterDirection.InputOutput;
			paramCollect[3] = new SqlParameter("@o_ErrorMsg", strError);
			paramCollect[3].Direction = ParameterDirection.InputOutput;
			// A string output parameter needs an explicit Size; without it SqlClient rejects the
			// parameter at execution, since the empty seed gives no length.
			paramCollect[3].Size = 1024;      
			DBHelper.ExecuteNonQuery("[dbo].[cusip_UpdateExportedTrans_upd]", paramCollect);

			// 0 means success; any other code is thrown as FacadeException with the procedure's
			// message.
			intError = Convert.ToInt32(paramCollect[2].Value);
			if (intError != 0) {
				strError = paramCollect[3].Value.ToString();
				throw new ExceptionManager.FacadeException(intError, strError, new Exception());
			}
		}



		/// <summary>
		/// Persists the property management interface of a property.
		/// </summary>
		/// <param name="intPropertyManagementPropertyID"></param>
		/// <param name="intPropertyManagementExportTypeID"></param>
		/// <param name="intPropertyManagementVersionNo"></param>
		public void PropMgmtInterfacePersist(int intPropertyManagementPropertyID
			, int intPropertyManagementExportTypeID
			, byte[] intPropertyManagementVersionNo)
		{
			// Uses the same return-code and message pattern as UpdateTranExported.
			int intError = 0; 
			string strError = string.Empty; 

			SqlParameter[] paramCollect = new SqlParameter[5];
			paramCollect[0] = new SqlParameter("@i_PropertyID", intPropertyManagementPropertyID);
			paramCollect[1] = new SqlParameter("@i_ExportTypeID", intPropertyManagementExportTypeID);
			paramCollect[2] = new SqlParameter("@i_Version_No", intPropertyManagementVersionNo);
			// Timestamp is the SQL Server rowversion type, so the byte array is sent as a row
			// version rather than as a date or plain binary value.
			paramCollect[2].SqlDbType = SqlDbType.Timestamp;
			paramCollect[3] = new SqlParameter("@o_ReturnCode", intError);
			paramCollect[3].Direction = ParameterDirection.InputOutput;
			paramCollect[4] = new SqlParameter("@o_ErrorMsg", strError);
			paramCollect[4].Direction = ParameterDirection.InputOutput;
			paramCollect[4].Size = 1024;      
			DBHelper.ExecuteNonQuery("[dbo].[cusip_PropMgmtInterface_persist]", paramCollect);

			intError = Convert.ToInt32(paramCollect[3].Value);
			if (intError != 0) {
				strError = paramCollect[4].Value.ToString();
				throw new ExceptionManager.FacadeException(intError, strError, new Exception());
			}
		}

		/// <summary>
		/// Saves the RealPage/EIDC details back to the Database.
		/// </summary>
		/// <param name="intPropertyManagementPropertyID"></param>
		/// <param name="intUserAltered"></param>
		/// <param name="dtbPropMgmtInterfaceData"></param>
		public void SavePropMgmtInterfaceDetails(int intPropertyManagementPropertyID, int intUserAltered, DataTable dtbPropMgmtInterfaceData)
		{
			// Only row 0 of the table is used; extra rows are ignored, and an empty table that
			// passes the column check throws IndexOutOfRangeException at the first Rows[0].
			int intError = 0;
			string strError = string.Empty;

			// The column check comes before any conversion, so a missing column gives this message
			// instead of an ArgumentException from the row indexer.
			if (!PropMgmtInterfaceDataIsValid(dtbPropMgmtInterfaceData)) {
				throw new ExceptionManager.FacadeException("DataTable does not meet schema expectations for PropMgmtInterface");
			}

		
			SqlParameter[] paramCollect = new SqlParameter[17];
			paramCollect[0] = new SqlParameter("@i_Mode", 2); 
			paramCollect[1] = new SqlParameter("@i_PropertyID", intPropertyManagementPropertyID);
			// ExportTypeID goes through ToString, so a DBNull there throws FormatException; the
			// other fields use Convert directly, where a DBNull throws InvalidCastException before
			// the procedure runs.
			paramCollect[2] = new SqlParameter("@i_ExportTypeID", Convert.ToInt32(dtbPropMgmtInterfaceData.Rows[0]["ExportTypeID"].ToString()));
			paramCollect[3] = new SqlParameter("@i_ExportStartDate", Convert.ToDateTime(dtbPropMgmtInterfaceData.Rows[0]["ExportStartDate"]));
			paramCollect[4] = new SqlParameter("@i_ExportDays", Convert.ToInt32(dtbPropMgmtInterfaceData.Rows[0]["ExportDays"]));
			paramCollect[5] = new SqlParameter("@i_IsImportCharge", Convert.ToBoolean(dtbPropMgmtInterfaceData.Rows[0]["IsImportCharge"]));
			paramCollect[6] = new SqlParameter("@i_IsUpdateBalance", Convert.ToBoolean(dtbPropMgmtInterfaceData.Rows[0]["IsUpdateBalance"]));
			paramCollect[7] = new SqlParameter("@i_IsPaymentSummary", Convert.ToBoolean(dtbPropMgmtInterfaceData.Rows[0]["IsPaymentSummary"]));
			paramCollect[8] = new SqlParameter("@i_ChargeTranDateID", Convert.ToInt16(dtbPropMgmtInterfaceData.Rows[0]["ChargeTranDateID"]));

			// DayOfMonth is the one optional field: an empty string or DBNull becomes a null
			// value, otherwise the raw cell is sent without conversion.
			paramCollect [9] = new SqlParameter("@i_DayOfMonth", System.String.IsNullOrEmpty(dtbPropMgmtInterfaceData.Rows[0]["DayOfMonth"].ToString()) ? null : dtbPropMgmtInterfaceData.Rows[0]["DayOfMonth"]);
			paramCollect[10] = new SqlParameter("@i_IsPrintPropertyCharge", Convert.ToBoolean(dtbPropMgmtInterfaceData.Rows[0]["IsPrintPropertyCharge"]));
			paramCollect[11] = new SqlParameter("@i_IsNewCustomerEBill", Convert.ToBoolean(dtbPropMgmtInterfaceData.Rows[0]["IsNewCustomerEBill"]));
			paramCollect[12] = new SqlParameter();
			paramCollect[12].ParameterName = "@i_ConnDetails";
			paramCollect[12].DbType = DbType.Xml;
			// ConnDetails is sent as an XML parameter built from the cell's string form;
			// StartProcessThread parses a column of the same name as XML into a DataSet.
			paramCollect[12].Value = dtbPropMgmtInterfaceData.Rows[0]["ConnDetails"].ToString();

			paramCollect[13] = new SqlParameter("@i_UserAltered", intUserAltered);

			paramCollect[14] = new SqlParameter("@i_Version_No", dtbPropMgmtInterfaceData.Rows[0]["Version_No"]); 
			paramCollect[14].SqlDbType = SqlDbType.Timestamp;
			// Unlike the InputOutput pair in UpdateTranExported, these are pure Output parameters,
			// and the message still needs its Size.
			paramCollect[15] = new SqlParameter("@o_ReturnCode", intError);
			paramCollect[15].Direction = ParameterDirection.Output;
			paramCollect[16] = new SqlParameter("@o_ErrorMsg", strError);
			paramCollect[16].Size = 1024;
			paramCollect[16].Direction = ParameterDirection.Output;

			DBHelper.ExecuteNonQuery("cusip_PropMgmtInterface_upd", paramCollect);

			intError = Convert.ToInt32(paramCollect[15].Value);
			if (intError != 0) {
				strError = paramCollect[16].Value.ToString();
				throw new ExceptionManager.FacadeException(intError, strError, new Exception());
			}
		}
    
		/// <summary>
		/// Saves the RealPage/EIDC charge codes.
		/// </summary>
		/// <param name="intUserAltered"></param>
		/// <param name="dtbExportChargeCodes"></param>
		public void SaveExportChargeCodes(int intUserAltered, DataTable dtbExportChargeCodes)
		{
			// One procedure call per row with fresh parameters; the first nonzero return code
			// throws, and rows before it have already been written. An empty table makes no calls.
			foreach (DataRow dr in dtbExportChargeCodes.Rows) {
				SqlParameter[] paramCollect = new SqlParameter[7];

				int intError = 0;
				string strError = "";

				paramCollect[0] = new SqlParameter("@i_PropertyServiceID", dr["PropertyServiceID"]);				
				paramCollect[1] = new SqlParameter("@i_ExportService", dr["ExportService"]);				
				paramCollect[2] = new SqlParameter("@i_ExportChargeCode", dr["ExportChargeCode"]);				
				paramCollect[3] = new SqlParameter("@i_UserAltered", intUserAltered);				
				paramCollect[4] = new SqlParameter("@i_Version_No", dr["Version_No"]); 
				paramCollect[4].SqlDbType = SqlDbType.Timestamp;
				paramCollect[5] = new SqlParameter("@o_ReturnCode", intError);
				paramCollect[5].Direction = ParameterDirection.Output;
				paramCollect[6] = new SqlParameter("@o_ErrorMsg", strError);
				paramCollect[6].Size = 1024;
				paramCollect[6].Direction = ParameterDirection.Output;
				DBHelper.ExecuteNonQuery("cusip_PropertyServiceChargeCode_upd", paramCollect);

				intError = Convert.ToInt32(paramCollect[5].Value);
				if (intError != 0) {
					strError = paramCollect[6].Value.ToString();
					throw new ExceptionManager.FacadeException(intError, strError, new Exception());
				}
			}
		}
		#endregion

    /// <summary>
    /// Builds The Process Details Dataset
    /// </summary>
	/// <param name="processType">Type of the process.</param>
	/// <returns></returns>
	public DataSet BuildProcessDetails(ProcessType processType)
	{
		//prepare the ProcessProperties Data Table
		DataTable allProperties = this.GetPropertiesByProcessType(null, null, processType);
		// companyID and propertyID are null, leaving the process type as the only filter; only
		// rows whose Selected column equals 1 are kept.
		DataRow[] propRows = allProperties.Select("Selected = 1");
		// Clone copies the schema without rows, so ImportRow can copy each selected row with its
		// values into the renamed table.
		DataTable processProperties = allProperties.Clone();
		DataSet dsProcessDetails = new DataSet();

		processProperties.TableName = "ProcessProperties";

		// When nothing is selected the DataSet is returned with no tables, so ProcessInterface
		// counts zero properties and starts no thread.
		if (propRows.Length > 0){
			foreach(DataRow dr in propRows)
			{
				processProperties.ImportRow(dr);
			}

			dsProcessDetails.Tables.Add(processProperties);
			// Export adds a one-row ExportProperties table of defaults: empty path, a parsed start
			// date up to now, company 0 and no scheduler; StartProcessThread copies this row into
			// each property's DataSet.
			if(processType == ProcessType.Export)
			{
				DataTable exportProperties = new DataTable("ExportProperties");
				DataRow dr = exportProperties.NewRow();
				dr.Table.Columns.Add("exportPath", typeof(string));
				dr.Table.Columns.Add("fromDate", typeof(DateTime));
				dr.Table.Columns.Add("toDate", typeof(DateTime));
				dr.Table.Columns.Add("companyID", typeof(int));
				dr.Table.Columns.Add("isScheduler", typeof(bool));

				dr["exportPath"] = string.Empty;
				dr["fromDate"] = DateTime.Parse("01/01/1900");
				dr["toDate"] = DateTime.Now;
				dr["companyID"] = 0;
				dr["isScheduler"] = false;

				exportProperties.Rows.Add(dr);
				dsProcessDetails.Tables.Add(exportProperties);
			}			
		}

		return dsProcessDetails;

	}

		/// <summary>
		/// Starts the process thread.
		/// </summary>
		/// <param name="args">DataSet dsProcessDetails, ProcessType processType, int parentProcessID</param>
		private void StartProcessThread(object args)
		{
      // The argument is the list that ProcessInterface builds in a fixed order of DataSet,
      // ProcessType and parent id; the casts depend on that order.
      List<object> objectList = (List<object>)args;
			DataSet dsProcessDetails = (DataSet)objectList[0];
      ProcessType processType = (ProcessType)objectList[1];
      int parentProcessID = (int)objectList[2];

			int processID = 0;
			// Properties are handled one after another on this thread; each ImportCommunity or
			// ExportCommunity call returns before the next property starts.
			foreach(DataRow dr in dsProcessDetails.Tables["ProcessProperties"].Rows)
			{
				// The try is per property, so a failure is published and the loop goes on; a
				// failed property adds no child id, which keeps GetStatus below TotalRecords.
				try
				{
					DataSet dsInterface = new DataSet();
					DataTable interfaceData = GetPropertyInterfaceData(Int32.Parse(dr["PropertyID"].ToString()));
					interfaceData.TableName = "InterfaceData";
					dsInterface.Tables.Add(interfaceData);
					if(processType == ProcessType.Export)
					{
						// Each property gets its own copy of the shared ExportProperties row
						// rather than a reference to it.
						DataTable exportProperties = dsProcessDetails.Tables["ExportProperties"].Clone();
						exportProperties.ImportRow(dsProcessDetails.Tables["ExportProperties"].Rows[0]);
						dsInterface.Tables.Add(exportProperties);
					}

					// A non-empty ConnDetails XML is read into dsInterface as further data; the
					// column is removed first so the raw XML text is not repeated in the GetXml
					// output.
					if (interfaceData.Rows[0]["ConnDetails"].ToString() != string.Empty){
						XmlReader xmlRead = XmlReader.Create(new StringReader(interfaceData.Rows[0]["ConnDetails"].ToString()));
						interfaceData.Columns.Remove("ConnDetails");
						dsInterface.ReadXml(xmlRead);
					}
					
					// The parent's list is created in ProcessInterface before this thread starts,
					// so the lookup finds it unless ClearCompletedProcess removed it meanwhile, in
					// which case the exception is published.
					if (processType == ProcessType.Import){
						processID = ImportCommunity(dsInterface.GetXml());
            dictProcessAssociation[parentProcessID].Add(processID);
					}
					else if (processType == ProcessType.Export){
						processID = ExportCommunity(dsInterface.GetXml());
            dictProcessAssociation[parentProcessID].Add(processID);
					}
				}
				catch(Exception ex)
				{
					ExceptionManager.Publisher.Publish(ex);
				}
			}
		}

	/// <summary>
	/// ProcessInterface
	/// </summary>
	/// <param name="dsProcessDetails">DataSet dsProcessDetails</param>
	/// <param name="processType">ProcessType processType</param>
	/// <returns></returns>
	public int ProcessInterface(DataSet dsProcessDetails, ProcessType processType)
	{
		// Both license checks run before any work and outside the try, so an unlicensed or expired
		// server throws its own message unwrapped and touches no table.
		if (!Nordabex.Ums.Licensing.LicenseManager.ServerLicense.RealPageInterfaceLicense.IsLicensed)
			throw new ExceptionManager.FacadeException(NORDABEX.UMS.FCL.Utils.Globalization.GetServerMessage(NORDABEX.UMS.FCL.Utils.Enumerations.ServerExceptionName.RealPageInterfaceAbsent));
			
		if (Nordabex.Ums.Licensing.LicenseManager.ServerLicense.RealPageInterfaceLicense.IsExpired)
            throw new ExceptionManager.FacadeException(NORDABEX.UMS.FCL.Utils.Globalization.GetServerMessage(NORDABEX.UMS.FCL.Utils.Enumerations.ServerExceptionName.RealPageInterfaceExpired));

		try{
			// A null DataSet means every selected property, as built by BuildProcessDetails.
			if(dsProcessDetails == null)
			{
				dsProcessDetails = this.BuildProcessDetails(processType);
			}

			List<object> parameters = new List<object>();

			parameters.Add(dsProcessDetails);
			parameters.Add(processType);

			ParameterizedThreadStart startProcess = new ParameterizedThreadStart(StartProcessThread);
			Thread CommunityThread = new Thread(startProcess);

			// The parent id comes from a new local Random; if it is already a key,
			// htTotalRecords.Add or dictProcessAssociation.Add throws and the caller gets a
			// FacadeException.
			Random rndProcess = new Random();
			
			int processID = rndProcess.Next();
			CommunityThread.Name = processType.ToString();

			// With no ProcessProperties table or no rows nothing is registered and no thread
			// starts, yet the id is still returned, and TotalRecords, GetStatus and
			// GetErrorRecords then throw for it.
			int propCount = dsProcessDetails.Tables.Contains("ProcessProperties") ? dsProcessDetails.Tables["ProcessProperties"].Rows.Count : 0;
			if(propCount > 0){
				// All entries are written before Start so the thread and pollers find them; the id
				// becomes the third list item here, which StartProcessThread reads as
				// parentProcessID.
				htTotalRecords.Add(processID, propCount);
				dataExchangeProc = processID;
        dictProcessAssociation.Add(processID, new List<int>());

				parameters.Add(processID);

				CommunityThread.Start(parameters);
			}


			return processID;
		}
		catch(Exception ex){
            // Any failure inside the try, such as a duplicate key, reaches the caller wrapped as
            // FacadeException.
            throw new ExceptionManager.FacadeException("Data Exchange", ex);
        }
        
	}

	/// <summary>
	/// Checks validity of PropMgmtInterface dataset
	/// Only checks for existence of required columns. Does not infer about column content or order.
	/// </summary>
	/// <param name="dbtPropMgmtInterfaceData"></param>
	/// <returns></returns>
	private bool PropMgmtInterfaceDataIsValid(DataTable dbtPropMgmtInterfaceData)
	{
		// Every column that SavePropMgmtInterfaceDetails reads is listed here, so a new column
		// read there needs a matching check.
		return (dbtPropMgmtInterfaceData.Columns.Contains("ExportTypeID") &&
				dbtPropMgmtInterfaceData.Columns.Contains("ExportStartDate") &&
				dbtPropMgmtInterfaceData.Columns.Contains("ExportDays") &&
				dbtPropMgmtInterfaceData.Columns.Contains("IsImportCharge") &&
				dbtPropMgmtInterfaceData.Columns.Contains("IsUpdateBalance") &&
				dbtPropMgmtInterfaceData.Columns.Contains("IsPaymentSummary") &&
				dbtPropMgmtInterfaceData.Columns.Contains("ChargeTranDateID") &&
				dbtPropMgmtInterfaceData.Columns.Contains("DayOfMonth") &&
		        dbtPropMgmtInterfaceData.Columns.Contains("IsPrintPropertyCharge") &&
                dbtPropMgmtInterfaceData.Columns.Contains("IsNewCustomerEBill") &&
				dbtPropMgmtInterfaceData.Columns.Contains("ConnDetails") &&
				dbtPropMgmtInterfaceData.Columns.Contains("Version_No"));
	}

	/// <summary>
	/// Returns the requested RealPage Properties with the given Interface Type
	/// given Interface Type is an option, will return the Property Details if no Interface Type is given.
	/// </summary>
	/// <param name="exportTypeFilter"></param>
	/// <returns></returns>
	public DataTable GetPropertiesWithInterfaceTypes(int? companyID, int exportTypeFilter)
	{
		// Setting SqlDbType to Int fixes the parameter type even when companyID is null and the
		// type cannot be inferred from the value.
		SqlParameter[] paramCollect = new SqlParameter[2];
		paramCollect[0] = new SqlParameter("@i_CompanyID", companyID);
		paramCollect[0].SqlDbType = SqlDbType.Int;
		paramCollect[1] = new SqlParameter("@i_ExportTypeFilter", exportTypeFilter);
		paramCollect[1].SqlDbType = SqlDbType.Int;
		return DBHelper.ExecuteDataTable("[dbo].[cusip_GetPMIProperties_rd]",paramCollect);
	}

	/// <summary>
	/// Returns the requested RealPage Properties with the given Interface Type
	/// given Interface Type is an option, will return the Property Details if no Interface Type is given.
	/// </summary>
	/// <param name="companyID"></param>
	/// <param name="propertyID"></param>
	/// <param name="exportTypeFilter"></param>
	/// <returns></returns>
	public DataTable GetPropertiesByProcessType(int? companyID, int? propertyID, ProcessType exportTypeFilter)
	{
		// Same procedure as GetPropertiesWithInterfaceTypes, with a property filter added and the
		// ProcessType value passed as an Int parameter.
		SqlParameter[] paramCollect = new SqlParameter[3];
		paramCollect[0] = new SqlParameter("@i_CompanyID", companyID);
		paramCollect[0].SqlDbType = SqlDbType.Int;
		paramCollect[1] = new SqlParameter("@i_PropertyID", propertyID);
		paramCollect[1].SqlDbType = SqlDbType.Int;
		paramCollect[2] = new SqlParameter("@i_ExportTypeFilter", exportTypeFilter);
		paramCollect[2].SqlDbType = SqlDbType.Int;
		

		return DBHelper.ExecuteDataTable("[dbo].[cusip_GetPMIProperties_rd]",paramCollect);
	}
    
	/// <summary>
	/// Returns the total records from a process
	/// </summary>
	/// <returns></returns>
	public int TotalRecords(int processID)
	{

		// Unboxes the count stored by ProcessInterface; an unregistered id gives a null entry, and
		// the cast throws NullReferenceException.
		return (int)htTotalRecords[processID];
	}

	/// <summary>
	/// Returns the current status of the process.
	/// This value indicates the property number currently being pcoressed.
	/// </summary>
	/// <param name="processID"></param>
	/// <returns></returns>
	public int GetStatus(int processID)
	{    
     // Counts the child ids added so far; with 5 selected properties, 3 means three have been
     // handed off. An unknown parent id throws KeyNotFoundException.
     return dictProcessAssociation[processID].Count();
	}

	/// <summary>
	/// Returns all the errors of the current process
	/// </summary>
	/// <returns></returns>
	public DataSet GetErrorRecords(int processID)
	{
		// Merges every child's error table into one DataSet; children no longer in dictProcess are
		// skipped, and MissingSchemaAction.Add lets columns missing from the result be added
		// during the merge.
		DataSet errorRecords = new DataSet();

    foreach (int ctr in dictProcessAssociation[processID])
    {
      IProcessController masterProcess;
      if (!dictProcess.TryGetValue(ctr, out masterProcess)) continue;
      DataTable errorRec = masterProcess.GetProcessErrorRecords();
      if (errorRec != null && errorRec.Rows.Count > 0)
      {
        errorRecords.Merge(errorRec, true, MissingSchemaAction.Add);
      }
    }

		return errorRecords;
	}

	/// <summary>
	/// Adds Process to dictionary and set the Process ID.
	/// </summary>
	/// <param name="processor"></param>
	/// <returns></returns>
	private static int AddProcess(IProcessController processor)
	{
		// The processor gets its id before it is added, and the key is read back through
		// GetProcessID; the lock keeps the uniqueness check and the Add together.
		int processID = -1;

		// The seed comes from a new Guid, and an id that is already a key in dictProcess is
		// drawn again.
		Random rnd = new Random(Guid.NewGuid().GetHashCode());
		lock (dictProcess)
		{
			do
			{
				processID = rnd.Next();
			} while (dictProcess.ContainsKey(processID));

			processor.SetProcessID(processID);

			dictProcess.Add(processor.GetProcessID(),processor);
		}

		return processID;
	}

	private static void RemoveProcess(int processID)
	{
		dictProcess.Remove(processID);
	}

	/// <summary>
	/// Drops every child controller and then the parent list, after which GetStatus and
	/// GetErrorRecords throw for this id; the entry in htTotalRecords is left in place.
	/// </summary>
	public void ClearCompletedProcess(int processID)
	{
    
    foreach (int ctr in dictProcessAssociation[processID])
    {
      dictProcess.Remove(ctr);
    }
    dictProcessAssociation.Remove(processID);
	}

	/// <summary>
	/// Get Community Provider
	/// </summary>
	/// <param name="intFilterTypeID"></param>
	/// <param name="intDataExchangeFilterID"></param>
	/// <param name="processType"></param>
    /// <returns></returns>
	private object GetCommunityProvider(int intFilterTypeID, int? intDataExchangeFilterID, ProcessType processType)
	{
		// Resolves the type as GetServerObject does but returns a plain object, so ImportCommunity
		// and ExportCommunity cast to their own interfaces and a mismatch throws
		// InvalidCastException instead of giving null.
		DataTable dtbModuleType = this.GetDataExchangeProviders(intFilterTypeID, intDataExchangeFilterID);
			
        if (dtbModuleType == null || dtbModuleType.Rows.Count == 0) return null;
        if (dtbModuleType.Rows[0]["ServerModuleType"] == System.DBNull.Value || dtbModuleType.Rows[0]["ServerModuleType"].ToString().Length==0) return null;

        Type type = Type.GetType(dtbModuleType.Rows[0]["ServerModuleType"].ToString(), false);

		string strRPTypeName = string.Empty;
		// Provider id 1 ignores the database type name and builds the name from the process type
		// instead.
		if (intDataExchangeFilterID.HasValue && intDataExchangeFilterID == 1)
		{
			// For example, ProcessType.Import gives
			// "NORDABEX.UMS.ExternalInterfaces.RP.RPDataImporter" in assembly
			// NORDABEX.UMS.Server.RealPage, and Export gives "...RPDataExporter".
			strRPTypeName = @"NORDABEX.UMS.ExternalInterfaces.RP.RPData" + processType.ToString() + @"er, NORDABEX.UMS.Server.RealPage";
			type = Type.GetType(strRPTypeName);                
		}

		// The resolved type needs a public parameterless constructor.
		return Activator.CreateInstance(type);
	}

	/// <summary>
	/// Process Import Community
	/// </summary>
	/// <param name="connectionDetails"></param>
	/// <returns></returns>
	public int ImportCommunity(string connectionDetails)
	{
		// The XML is the GetXml output built in StartProcessThread; the first ExportTypeID element
		// anywhere in it picks the provider, and a missing element leaves SelectSingleNode null,
		// so InnerText throws.
		XmlDocument xmlConnectionDetsils = new XmlDocument();
		xmlConnectionDetsils.LoadXml(connectionDetails);
		int exportTypeID =  int.Parse(xmlConnectionDetsils.SelectSingleNode("//ExportTypeID").InnerText);

		ICommunityImportProvider remoteServer = (ICommunityImportProvider)GetCommunityProvider(1, exportTypeID, ProcessType.Import);

		int processID;
        try
        {
            // A missing provider returns 0 before any registration, and StartProcessThread still
            // records that 0 as a child id.
            if (remoteServer == null) return 0;

            // An exception from the provider or from Process is only published, and the processor
            // is still registered by AddProcess, so its error records stay reachable through
            // GetErrorRecords.
            remoteServer.ImportCommunity(xmlConnectionDetsils.DocumentElement);
            remoteServer.Processor.Process();
        }
        catch (Exception ex)
        {
            ExceptionManager.Publisher.Publish(ex);
        }

        processID = AddProcess(remoteServer.Processor);

		return processID;
	}

	/// <summary>
	/// Process Export Community
	/// </summary>
	/// <param name="connectionDetails"></param>
	/// <returns></returns>
	public int ExportCommunity(string connectionDetails)
	{
		// Follows ImportCommunity step for step, with the export interface and ProcessType.Export
		// choosing the provider type.
		XmlDocument xmlConnectionDetsils = new XmlDocument();
		xmlConnectionDetsils.LoadXml(connectionDetails);
		int exportTypeID =  int.Parse(xmlConnectionDetsils.SelectSingleNode("//ExportTypeID").InnerText);

		ICommunityExportProvider remoteServer = (ICommunityExportProvider)GetCommunityProvider(1, exportTypeID, ProcessType.Export);

		int processID;
        try
        {
            // As in ImportCommunity, a missing provider gives 0 and nothing is added to
            // dictProcess.
            if (remoteServer == null) return 0;

            remoteServer.ExportCommunity(xmlConnectionDetsils.DocumentElement);
            remoteServer.Processor.Process();
        }
        catch (Exception ex)
        {
            ExceptionManager.Publisher.Publish(ex);
        }

        // Registered even when export or Process threw, so the parent's error merge can include
        // this processor.
        processID = AddProcess(remoteServer.Processor);

		return processID;
	}
  }
}
