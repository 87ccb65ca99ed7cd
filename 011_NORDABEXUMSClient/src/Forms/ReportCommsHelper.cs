/*
 * Starts server-side communication batches for report data and returns the Guid of the started
 * process. The delinquency path first fetches the report list definition by id and sends it along
 * with the data, the current CompanyID and UserIDNo, and the optional templates, limits and
 * contacts flag. The high-usage path passes only the data, company, user and limits.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.AMS;
using System;
using System.Collections.Generic;
using System.Data;
using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using static NORDABEX.UMS.FWK.UI.AccessManager;

namespace NORDABEX.UMS.Client.Forms
{
    public class ReportCommsHelper
    {
        public static Guid StartDelinquencyCommunicationProcess(int reportListId, DataSet reportData, IEnumerable<MessageTemplateTypeSelection> templates = null, string processLimits = null, bool sendCommstoContacts = true)
        {
            try
            {
                // An id of 0 makes no remote call and returns Guid.Empty, so callers can treat
                // Guid.Empty as "nothing started".
                if (reportListId == 0)
                {
                    return Guid.Empty;
                }

                // The full report list is fetched first because the batch call needs the
                // definition object, not just its id.
                var reportList = Invoke<IAdministration, Shared.Models.ReportList>(a => a.GetReportList(reportListId));

                return Invoke<IProcess, Guid>(p => p.ProcessDelinquencyCommunicationBatch(reportData, CompanyID, UserIDNo, reportList, templates, processLimits, sendCommstoContacts));
            }
            catch
            {
                throw;
            }
        }

        public static Guid StartHighUsageCommunicationProcess(DataSet reportData, string processLimits = null)
        {
            try
            {
                return Invoke<IProcess, Guid>(p => p.ProcessHighUsageNotificationsCommunicationBatch(reportData, CompanyID, UserIDNo, processLimits));
            }
            catch
            {
                throw;
            }
        }
    }
}
