/*
 * Batch job contract: load a table of records, start, stop, advance progress with Increment, and
 * return the error records.
 */
using System.Data;

namespace NORDABEX.UMS.SDK.Server
{
	public interface IBatchProcessor
	{
		int ProcessID { get; set; }
		int TotalRecords { get; }
		int ProcessedRecords { get; }
		void LoadProcessRecords(DataTable records);
		void StartProcess();
		void StopProcess();
		void Increment();
		DataTable GetErrorRecords();
	}
}
