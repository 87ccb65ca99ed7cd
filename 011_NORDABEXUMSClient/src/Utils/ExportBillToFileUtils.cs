/*
 * Shows the outcome of an external bill export to the user in message boxes owned by the calling
 * process form. For errors, it asks the server for the process's error rows and shows them in one
 * message. For results, it switches on the export type and builds a success message for the types
 * it handles.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using static NORDABEX.UMS.ExceptionManager.Publisher;
using ExternalBillExportType = NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport.ExternalBillExportType;
using OSGExportResult = NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG.OSGExportResult;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Contains logic to handle the result of an export to a bill file.
    /// </summary>
    ///
    internal static class ExportBillToFileUtils
    {
        /// <summary>
        /// Handles the export errors.
        /// </summary>
        /// <param name="owner">Window that owns the export to file window.</param>
        /// <param name="processId">The process identifier.</param>
        public static void HandleExportErrors(NordabexBaseProcessForm owner, int processId)
        {
            try
            {
                // Every failure in this block, including the remote call, is published and
                // replaced by one general export error message.
                var processErrorsTable = WcfFactoryController.Invoke<IProcess, DataTable>(
                    objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processId));

                // A null table, null Rows or zero rows all make the comparison false, so the
                // method returns without showing anything.
                if (!(processErrorsTable?.Rows?.Count > 0))
                {
                    // No errors found.
                    return;
                }

                StringBuilder innerMsg = new StringBuilder();
                innerMsg.AppendLine(Globalization.GetMessage(Enumerations.ClientExceptionName.Billing_ViewPendingBillsWindow_ProcessErrorTitle));
                // Each row adds a blank line and then its text below the title line.
                foreach (DataRow dataRow in processErrorsTable?.Rows.Cast<DataRow>())
                {
                    // Only the first column is read. A DBNull cell becomes an empty string and is
                    // skipped, like blank text.
                    string message = dataRow[0]?.ToString();
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        continue;
                    }

                    innerMsg.AppendLine();
                    innerMsg.AppendLine(message);
                }

                MessageBox.Show(owner, innerMsg.ToString(), owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                Publish(ex);
                MessageBox.Show(
                    owner,
                    Globalization.GetMessage(Enumerations.ClientExceptionName.ExternalBillExport_General_Error),
                    owner.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles the external bill export result.
        /// </summary>
        /// <param name="owner">Window that owns the export to file window.</param>
        /// <param name="externalBillExportType">Type of the external bill export.</param>
        /// <param name="exportResult">The export result.</param>
        public static void HandleExternalBillExportResult(NordabexBaseProcessForm owner,
            ExternalBillExportType externalBillExportType, object exportResult)
        {
            // OSG is the only type handled; any other type shows nothing.
            switch (externalBillExportType)
            {
                case ExternalBillExportType.OSG:
                    // If the result is not an OSGExportResult, the cast gives null and the handler
                    // returns silently.
                    HandleOSGExportResult(owner, exportResult as OSGExportResult);
                    break;
            }
        }

        private static void HandleOSGExportResult(NordabexBaseProcessForm owner, OSGExportResult exportResult)
        {
            // A null result or a blank order number means no message is shown.
            if (string.IsNullOrWhiteSpace(exportResult?.OrderNumber))
            {
                return;
            }

            StringBuilder innerMsg = new StringBuilder();
            // The message template's placeholder is filled with the descriptive name of the OSG
            // export type.
            innerMsg.AppendLine(CustomMessage.Get(
                Globalization.GetMessage(Enumerations.ClientExceptionName.ExternalBillExport_AllRecordsExportedSuccessfully),
                new[]
                {
                    DescriptiveEnum<ExternalBillExportType>.Entries[ExternalBillExportType.OSG]
                }));

            innerMsg.AppendLine();
            // The order number is appended in plain text after a blank line.
            innerMsg.AppendLine("Order Number: " + exportResult.OrderNumber + ".");
            MessageBox.Show(owner, innerMsg.ToString(), owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
