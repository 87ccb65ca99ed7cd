/*
 * Holds the settings for one broadcast (company, AMS type, export type, user, process limits,
 * print flag, template) and exposes an initialize step, a per-communication step and a completion
 * step. The last two take a data store that defaults to null.
 */
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
	public interface IAmsBroadcastProcessor
	{
		AMSExportType ExportType { get; set; }
		AMSType AmsType { get; set; }
		int CompanyID { get; set; }
		int User { get; set; }
		string ProcessLimits { get; set; }
		bool MarkAsPrinted { get; set; }
		MessageTemplate Template { get; set; }

		void InitializeBroadcast();
		void ProcessBroadcast(SendableCommunication communication, IDataStore store = null);
		void CompleteBroadcast(IDataStore store = null);
	}
}
