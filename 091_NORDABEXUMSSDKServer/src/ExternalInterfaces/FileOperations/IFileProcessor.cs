/*
 * Extends the batch processor contract with started, stopped and completed events, a status, a
 * table of error records and the raw file text. The application configuration can be set directly
 * or by name.
 */
using System.Data;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations
{
	/// <summary>
	/// All file processors should "inherit" this interface for uniformity, 
	/// </summary>
    public interface IFileProcessor:IBatchProcessor
	{
		#region Event
		event FileProcessEventHandler ProcessStarted;
		event FileProcessEventHandler ProcessStopped;
		event FileProcessEventHandler ProcessCompleted;
		#endregion
		#region Properties
		string ApplicationName { get; set; }
		IApplication Application { get; set; }
		FileProcessStatus Status { get;}
		DataTable ErrorRecords { get;}
		string FileText { get;set;}
		
		#endregion
	}
}
