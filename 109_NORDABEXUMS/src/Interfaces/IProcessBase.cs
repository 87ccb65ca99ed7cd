/*
 * Declares a WCF service contract with two operations for polling and releasing a process
 * identified by a Guid, plus two plain controller interfaces. The controller interfaces carry no
 * contract attributes, so none of their members are exposed as service operations. QueryStatusEx
 * takes a Guid and an object and returns ProcessStatus, the same types that
 * IProcessControllerEx.ProcessID and RequestStatus use.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("process")]
    public interface IProcessBase
    {
        [OperationContract]
        ProcessStatus QueryStatusEx( Guid ProcessExID, object data );
        [OperationContract]
        void FreeProcessEx(Guid ProcessExID); 
    }

	public interface IProcessController
	{
		int GetTotalRecordCount();
        int GetProcessedRecordCount();
        int GetProcessID();
        void SetProcessID( int processID );
        int GetSessionID();
        void SetSessionID( int sessionID );
        DataTable GetProcessRecords();
        DataTable GetProcessErrorRecords();
        DataTable GetEmailStatementData();
        string GetEIExportData();
        void PreLoadProcessData( string processXml );
        void Increment();
        void Process();
        void StartProcess();
	}

	/// <summary>
	/// Unlike IProcessController, identifies its process by a Guid rather than an int and offers no
	/// setter for it.
	/// </summary>
	public interface IProcessControllerEx
	{
		int TotalRecordCount { get; }
		int ProcessedRecordCount { get; }
        Guid ProcessID { get; }
        Object Result { get; }
        bool IsProcessing { get; }
        event EventHandler Processed;
        
		void Increment();
		void Reset();
        void Process( Object data );
        void ProcessAsync( Object data );
        ProcessStatus RequestStatus(object data);
	}
}
