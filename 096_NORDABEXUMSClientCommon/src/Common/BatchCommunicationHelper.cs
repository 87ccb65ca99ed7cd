/*
 * Sends statement communications as a server-side batch and then reports the outcome of such a
 * batch to the user. Both send overloads return the batch id produced by the remote IProcess call,
 * with the current company and user ids taken from AccessManager; the limit-based overload first
 * asks ITransaction for the communication seeds matching the limit XML and the ignore flags.
 * HandleCommunicationBatchResult takes a finished CommunicationBatchResult and presents
 * batch-level errors, per-type errors and per-communication results in turn through message boxes
 * and an optional five-column report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Views.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.Common
{
    public static class BatchCommunicationHelper
    {
        public static Guid SendStatementCommunication(ReportList statementReport, IEnumerable<CommunicationSeedStatement> communicationSeeds,
            bool markAsPrinted = true, IEnumerable<MessageTemplateTypeSelection> templates = null, string limitXml = null, bool sendCommsToContacts = true)
        {
            var batchId = Guid.Empty;
            // The Guid.Empty assigned above is always replaced by the value the remote call
            // returns.
            batchId =  RemoteObjects.Invoke((IProcess p) => p.ProcessStatementCommunicationBatch(communicationSeeds,
                AccessManager.CompanyID, AccessManager.UserIDNo, markAsPrinted, statementReport, templates, limitXml, sendCommsToContacts));
            return batchId;
        }

        public static Guid SendStatementCommunication(ReportList statementReport, string limitXml, bool ignoreCreditBalance, bool ignoreZeroBalance, bool ignoreAutoPayment, bool markAsPrinted, IEnumerable<MessageTemplateTypeSelection> templates = null, bool sendCommsToContacts = true)
        {

            var batchId = Guid.Empty;
            var seeds = RemoteObjects.Invoke((ITransaction t) => t.GetCommunicationSeedsFromLimits(limitXml, ignoreCreditBalance, ignoreZeroBalance, ignoreAutoPayment));
            // limitXml is passed on as well as the seeds derived from it, so the batch call
            // receives both.
            batchId = SendStatementCommunication(statementReport, seeds, markAsPrinted, templates, limitXml, sendCommsToContacts);
            return batchId;
        }

        public static void HandleCommunicationBatchResult(IWin32Window owner, CommunicationBatchResult result)
        {
            // The three checks below are independent, so one result can produce two error boxes
            // and then the results prompt, while a null result shows nothing at all.
            if (!string.IsNullOrEmpty(result?.BatchLevelErrorMessage))
            {
                MessageBox.Show(owner, result.BatchLevelErrorMessage, Globalization.GetMessage("MSG_COMMUNICATION_BATCH_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (result?.TypeLevelErrors != null && result.TypeLevelErrors.Any())
            {
                string allErrorsString = string.Empty;
                string formatString = "{0}: {1}";

                // Builds one line per failed type joined by newlines with no leading separator:
                // errors A and B give "A: msgA", a newline, then "B: msgB".
                foreach (TypeLevelError error in result.TypeLevelErrors)
                {
                    string errorString = string.Format(formatString, error.CommunicationType.GetDescription(), error.ErrorMessage);
                    if (allErrorsString != string.Empty)
                    {
                        allErrorsString += Environment.NewLine + errorString;
                    }
                    else
                    {
                        allErrorsString = errorString;
                    }
                }

                allErrorsString = "The following communication types failed:" + Environment.NewLine + Environment.NewLine + allErrorsString;

                MessageBox.Show(owner, allErrorsString, Globalization.GetMessage("MSG_COMMUNICATION_BATCH_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (result?.Results != null)
            {
                // Leading zeros are trimmed from account and location numbers, and a location that
                // is null or all zeros becomes "N/A ", so location "000" with account "00123"
                // yields the key "N/A /123".
                var resultInfos = result.Results.Select(x => new { HasError = !x.CommunicationSucceeded, TrimmedAccountNo = x.Communication.Account?.Customer?.AccountNo?.TrimStart('0'), TrimmedLocationNo = string.IsNullOrEmpty(x.Communication.Account?.Location?.LocationNo?.TrimStart('0')) ? "N/A " : x.Communication.Account?.Location?.LocationNo?.TrimStart('0'), x.Communication.Account?.Customer?.FullName, CommType = x.Communication.CommunicationType.ToString(), x.Communication.Destination, x.ErrorMessage })
                        .Select(y => new { y.HasError, FiveStrings = new FiveStrings(y.TrimmedLocationNo + "/" +  y.TrimmedAccountNo, y.FullName, y.CommType, y.Destination, y.ErrorMessage) }).ToList();

                // total counts only failed communications and feeds the Show Errors label, while
                // overallCount covers every result.
                var total = resultInfos.Where(x => x.HasError).Count();
                var overallCount = resultInfos.Count();
                CustomizableMessageBox.Answer showAll = new CustomizableMessageBox.Answer(string.Format("Show All ({0})", overallCount));
                CustomizableMessageBox.Answer showErrors = new CustomizableMessageBox.Answer(string.Format("Show Errors ({0})", total));
                CustomizableMessageBox.Answer dontShow = new CustomizableMessageBox.Answer("Don't Show");


                CustomizableMessageBox.Answer answer = CustomizableMessageBox.GetAnswerFromUser(owner,
                    "View Communication Results",
                    "Customer communication has been completed. Would you like to view the results?",
                    showAll, showErrors, dontShow);

                // Answers are matched by reference to the three objects built above; Don't Show,
                // or any other answer, opens no report.
                if (answer == showErrors)
                {
                    var resultInfosToPrint = resultInfos.Where(x => x.HasError).Select(x => x.FiveStrings);
                    ReportingUtils.ShowGenericModalFiveColumnReport("Communication Errors", "LocationNo/AccountNo", "Name", "Communication Type", "Destination", "Error", resultInfosToPrint, owner);
                }
                else if (answer == showAll)
                {
                    ReportingUtils.ShowGenericModalFiveColumnReport("Communication Results", "LocationNo/AccountNo", "Name", "Communication Type", "Destination", "Error", resultInfos.Select(x => x.FiveStrings), owner);
                }
            }
        }
    }
}
