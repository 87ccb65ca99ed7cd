using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Skins;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Utils
{
    public static class ReportingUtils
    {
        #region IReport Methods

        #region ShowReportNoQuery - Default to Default, Preview

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, ReportDataSource ReportDataSource, IWin32Window OwnerWindow)
        {
            ShowReportNoQuery(ReportType, ReportView, ReportDataSource, (ReportParameter)null, OwnerWindow);
        }

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, ReportDataSource ReportDataSource, ReportParameter ReportParameter, IWin32Window OwnerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            // When no parameter is given, the list still holds one entry, which is null. It is
            // passed on as is.
            listOfParameters.Add(ReportParameter);
            ShowReportNoQuery(ReportType, ReportView, ReportDataSource, listOfParameters, OwnerWindow);
        }

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, ReportDataSource ReportDataSource, IEnumerable<ReportParameter> ReportParameters, IWin32Window OwnerWindow)
        {
            var listOfDataSources = new List<ReportDataSource>();
            listOfDataSources.Add(ReportDataSource);
            ShowReportNoQuery(ReportType, ReportView, listOfDataSources, ReportParameters, OwnerWindow);
        }

        #endregion ShowReportNoQuery - Default to Default, Preview

        #region ShowModalReportNoQuery - Default to Default, Preview

        public static void ShowModalReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, ReportDataSource ReportDataSource, IEnumerable<ReportParameter> ReportParameters, IWin32Window OwnerWindow)
        {
            var listOfDataSources = new List<ReportDataSource>();
            listOfDataSources.Add(ReportDataSource);
            ShowModalReportNoQuery(ReportType, ReportView, listOfDataSources, ReportParameters, OwnerWindow);
        }

        #endregion ShowModalReportNoQuery - Default to Default, Preview

        #region Multiple DataSource versions

        #region ShowReportNoQuery - Default to Default, Preview

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, IEnumerable<ReportDataSource> ReportDataSources, IWin32Window OwnerWindow)
        {
            ShowReportNoQuery(ReportType, ReportView, ReportDataSources, (ReportParameter)null, OwnerWindow);
        }

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, IEnumerable<ReportDataSource> ReportDataSources, ReportParameter ReportParameter, IWin32Window OwnerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            // When no parameter is given, the list still holds one entry, which is null. It is
            // passed on as is.
            listOfParameters.Add(ReportParameter);
            ShowReportNoQuery(ReportType, ReportView, ReportDataSources, listOfParameters, OwnerWindow);
        }

        public static void ShowReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, IEnumerable<ReportDataSource> ReportDataSources, IEnumerable<ReportParameter> ReportParameters, IWin32Window OwnerWindow)
        {
            GenerateReportNoQuery(ReportType, ReportView, ReportDataSources, ReportParameters, OwnerWindow, false, ReportAction.Preview);
        }

        #endregion ShowReportNoQuery - Default to Default, Preview

        #region ShowModalReportNoQuery - Default to Default, Preview

        public static void ShowModalReportNoQuery(ReportTypeEnum ReportType, ReportView ReportView, IEnumerable<ReportDataSource> ReportDataSources, IEnumerable<ReportParameter> ReportParameters, IWin32Window OwnerWindow)
        {
            GenerateReportNoQuery(ReportType, ReportView, ReportDataSources, ReportParameters, OwnerWindow, true, ReportAction.Preview);
        }

        #endregion ShowModalReportNoQuery - Default to Default, Preview

        #endregion Multiple DataSource versions

        /// <summary>
        /// This is the single entry point for all the ReportTypeEnum overloads. It checks for data
        /// before resolving the report, so an empty data set never triggers a server lookup or the
        /// report selector.
        /// </summary>
        private static void GenerateReportNoQuery(ReportTypeEnum reportType, ReportView reportView, IEnumerable<ReportDataSource> reportDataSources, IEnumerable<ReportParameter> reportParameters, IWin32Window ownerWindow, bool isModal, ReportAction action)
        {
            if (!reportDataSources.AnyDataExists())
            {
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.NoRecordsForReport), "Reporting", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }
            else
            {
                // The report list is resolved here, before any document is loaded. Resolving it
                // may contact the server or show a report selector form.
                GenerateReportNoQuery(GetReportList(reportType, reportView), reportView, reportDataSources, reportParameters, ownerWindow, isModal, action, null);
            }
        }

        internal static void GenerateReportNoQuery(ReportList report, ReportView reportView, IEnumerable<ReportDataSource> reportDataSources, IEnumerable<ReportParameter> reportParameters, IWin32Window ownerWindow, bool isModal, ReportAction action, string limitsXml)
        {
            // This repeats the empty-data check because this overload is internal and can be
            // reached without going through the private overload. An empty set shows an
            // information box and produces no report.
            if (!reportDataSources.AnyDataExists())
            {
                System.Windows.MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.NoRecordsForReport), "Reporting", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                return;
            }

            // For an export this opens the options dialog before any report is loaded. If the
            // dialog is cancelled, nothing is loaded or produced.
            var actionData = PrepareReportAction(action, ownerWindow);
            if (actionData == null)
                return;
            // IsModal is set after PrepareReportAction because that method builds a fresh
            // ReportActionData each time.
            actionData.IsModal = isModal;

            var parametersWithTypeData = reportDataSources.ToList();
            var metadataDataSource = GetMetadata();
            // The metadata source is appended after the caller's sources, so index 0 stays the
            // caller's first data source. The mail-merge and export steps read index 0 and rely on
            // that order.
            parametersWithTypeData.Add(metadataDataSource);

            ReportDocument reportDocument = GetReportDocument(report, reportView);

            // A null document means no report was chosen or it has no file name. In that case
            // nothing is shown and no message is given.
            if (reportDocument != null)
            {
                #region resize images if needed
                // PATCH: Need to resize images before passing it through to the report-document.
                //  Large images would make Crystal Reports throw an "unhandled-exceptions" and make the report fail.
                if (reportDocument is ReportMailMerge) // ref: ports -> MSWord
                {
                    // Word mail-merge templates take a separate path. They always preview,
                    // whatever the requested action, and only the first caller data source goes to
                    // them. The metadata, limits XML and report parameters are never applied, and
                    // the return skips the Crystal steps below.
                    ShowReportNoQueryGenerateReport(ReportAction.Preview, parametersWithTypeData[0].DataSource as IEnumerable, reportDocument);
                    return;
                }
                else
                {
                    // Logos are scaled from the single metadata row before the data sources are
                    // bound, so the report receives the already resized image. GetMetadata always
                    // builds a one-item collection, so First() has a row to read.
                    SharedReportingUtils.ScaleCompanyLogos(reportDocument, (metadataDataSource.DataSource as IList<ReportMetadata>).First());
                }
                #endregion


                // Data sources must be bound before parameters are set and the action is run.
                // Crystal needs the tables in place before the report can be rendered.
                SharedReportingUtils.SetAllDataSources(reportDocument, parametersWithTypeData.ToArray());
                SharedReportingUtils.SetReportParameters(reportDocument, limitsXml, reportView, AccessManager.Company);
                SharedReportingUtils.PassParametersToReport(reportDocument, reportParameters);
                // Only the first data source is converted to a DataSet for the export path. Other
                // caller sources and the metadata reach the export only through the report
                // document.
                ProcessReportAction(actionData, reportDocument, parametersWithTypeData[0].ToDataSet());
            }
        }

        private static void ProcessReportAction(ReportActionData actionData, ReportDocument reportDocument, DataSet reportData)
        {
            // Any action other than these three does nothing. The export dialog may replace the
            // action with whatever it returns.
            switch (actionData.Action)
            {
                case ReportAction.Preview:
                    {
                        PreviewReport(actionData, reportDocument);
                        break;
                    }
                case ReportAction.Print:
                    {
                        PrintReport(actionData, reportDocument);
                        break;
                    }
                case ReportAction.ExportToFile:
                    {
                        SharedReportingUtils.ExportToDisk(reportDocument, reportData, actionData.FileName, actionData.Format.ToCrExportFormat());
                        break;
                    }
            }
        }

        private static void PreviewReport(ReportActionData actionData, ReportDocument reportDocument)
        {
            var previewForm = new NORDABEX.UMS.FWK.UI.ReportPreview(reportDocument);
            // A modal preview is disposed once its dialog closes. A modeless preview stays open
            // after this returns, so its owner window is responsible for it.
            if (actionData.IsModal)
            {
                using (previewForm)
                    previewForm.ShowDialog(actionData.Owner);
            }
            else
            {
                previewForm.Show(actionData.Owner);
            }
        }

        /// <summary>
        /// Printing goes through the standard Windows print dialog. The chosen printer settings are
        /// copied into Crystal print options only after the user confirms.
        /// </summary>
        private static void PrintReport(ReportActionData actionData, ReportDocument reportDocument)
        {
            // Prepare print settings
            var printerSettings = new System.Drawing.Printing.PrinterSettings();
            var pageSettings = new System.Drawing.Printing.PageSettings(printerSettings);
            var printDocument = new System.Drawing.Printing.PrintDocument();
            printDocument.PrinterSettings = printerSettings;
            printDocument.DefaultPageSettings = pageSettings;

            using (var printDialog = new PrintDialog() { Document = printDocument, UseEXDialog = true })
            {
                // If the user cancels, the method returns and nothing is sent to the printer.
                if (printDialog.ShowDialog(actionData.Owner) != DialogResult.OK)
                {
                    // Printing aborted by user.
                    return;
                }
            }

            var crPrintReportOptions = printDocument.CreatePrintReportOptions();

            var clientDoc = reportDocument.ReportClientDocument;
            // The current print options are read from the report here but are not used further in
            // this method.
            var currentPrintOptionsFromReport = clientDoc.PrintOutputController.GetPrintOptions();
            // The orientation comes from the page settings tied to the printer settings the dialog
            // edited. It is applied to the report before printing.
            var tempPO = pageSettings.ToCrPaperOrientationEnum();
            clientDoc.PrintOutputController.ModifyPaperOrientation(tempPO);

            clientDoc.PrintOutputController.PrintReport(crPrintReportOptions);
        }

        private static ReportActionData PrepareReportAction(ReportAction action, IWin32Window owner)
        {
            var result = new ReportActionData();
            result.Owner = owner;
            result.Action = action;
            if (action == ReportAction.ExportToFile)
            {
                using (var exportDialog = new NordabexExportReportOptionsDialog())
                {
                    // The attachment checkbox is hidden but checked. If the user chooses email,
                    // the report is sent as an attachment.
                    exportDialog.chkEmailAsAttachment.Visible = false;
                    exportDialog.chkEmailAsAttachment.Checked = true; // if email is chosen, preselected to attachment
                    // The dialog's action, format, file name and attachment flag are taken only
                    // when the user confirms with OK.
                    if (exportDialog.ShowDialog(owner) == DialogResult.OK)
                    {
                        result.Action = exportDialog.ReportAction;
                        result.Format = exportDialog.ExportFormat;
                        result.FileName = exportDialog.ExportFileName;
                        result.IsAttachment = exportDialog.ExportAsAttachment;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return result;
        }

        #region Generic Reports

        #region Generic Two Column Report

        /// <summary>
        ///  Modeless generic report task list showing two columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="data">List of two strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericTwoColumnReport(string title, string columnHeader1, string columnHeader2, IEnumerable<TwoStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.GenericTwoColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        /// <summary>
        ///  Modal generic report task list showing two columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="data">List of two strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericModalTwoColumnReport(string title, string columnHeader1, string columnHeader2, IEnumerable<TwoStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowModalReportNoQuery(ReportTypeEnum.GenericTwoColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        #endregion

        #region Generic Three Column Report

        /// <summary>
        ///  Modeless generic report showing three columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="data">List of three strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericThreeColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, IEnumerable<ThreeStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.GenericThreeColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        /// <summary>
        ///  Modal generic report showing three columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="data">List of three strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericModalThreeColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, IEnumerable<ThreeStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowModalReportNoQuery(ReportTypeEnum.GenericThreeColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        #endregion

        #region Generic Four Column Report

        /// <summary>
        ///  Modeless generic report showing four columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="columnHeader4">Column header 4</param>
        /// <param name="data">List of four strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericFourColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, string columnHeader4, IEnumerable<FourStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));
            listOfParameters.Add(new ReportParameter("ColumnHeader4", columnHeader4));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.GenericFourColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        /// <summary>
        ///  Modal generic report showing four columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="columnHeader4">Column header 4</param>
        /// <param name="data">List of four strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericModalFourColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, string columnHeader4, IEnumerable<FourStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));
            listOfParameters.Add(new ReportParameter("ColumnHeader4", columnHeader4));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowModalReportNoQuery(ReportTypeEnum.GenericFourColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        #endregion

        #region Generic Five Column Report

        /// <summary>
        ///  Modeless generic report showing five columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="columnHeader4">Column header 4</param>
        /// <param name="columnHeader5">Column header 5</param>
        /// <param name="data">List of five strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericFiveColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, string columnHeader4, string columnHeader5, IEnumerable<FiveStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));
            listOfParameters.Add(new ReportParameter("ColumnHeader4", columnHeader4));
            listOfParameters.Add(new ReportParameter("ColumnHeader5", columnHeader5));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.GenericFiveColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        /// <summary>
        ///  Modal generic report showing five columns of data.
        /// </summary>
        /// <param name="title">Title above first column</param>
        /// <param name="columnHeader1">Column header 1</param>
        /// <param name="columnHeader2">Column header 2</param>
        /// <param name="columnHeader3">Column header 3</param>
        /// <param name="columnHeader4">Column header 4</param>
        /// <param name="columnHeader5">Column header 5</param>
        /// <param name="data">List of five strings.</param>
        /// <param name="ownerWindow">IWin32Window owner</param>
        public static void ShowGenericModalFiveColumnReport(string title, string columnHeader1, string columnHeader2, string columnHeader3, string columnHeader4, string columnHeader5, IEnumerable<FiveStrings> data, System.Windows.Forms.IWin32Window ownerWindow)
        {
            var listOfParameters = new List<ReportParameter>();
            listOfParameters.Add(new ReportParameter("Title", title));
            listOfParameters.Add(new ReportParameter("ColumnHeader1", columnHeader1));
            listOfParameters.Add(new ReportParameter("ColumnHeader2", columnHeader2));
            listOfParameters.Add(new ReportParameter("ColumnHeader3", columnHeader3));
            listOfParameters.Add(new ReportParameter("ColumnHeader4", columnHeader4));
            listOfParameters.Add(new ReportParameter("ColumnHeader5", columnHeader5));

            var reportDataSource = new ReportDataSource("Data", data);

            ReportingUtils.ShowModalReportNoQuery(ReportTypeEnum.GenericFiveColumnReport, ReportView.Default, reportDataSource, listOfParameters, ownerWindow);
        }

        #endregion

        #endregion

        #region Private Methods

        private static ReportDocument GetReportDocument(ReportTypeEnum ReportType, ReportView ReportView)
        {
            ReportList Report = GetSingleReportFromAllReportsOfType(ReportType, ReportView);
            return !string.IsNullOrEmpty(Report.ReportFileName) ? GetLatestReportDocument(Report, ReportView) : null;
        }

        /// <summary>
        /// The server's default report for this company and user is preferred. Only when there is
        /// none does the user pick one from the selector form, which may return null if nothing is
        /// chosen.
        /// </summary>
        private static ReportList GetSingleReportFromAllReportsOfType(ReportTypeEnum ReportType, ReportView ReportView)
        {
            ReportList report = null;

            //  Try to get the specified default report from the server
            var retValue = RemoteObjects.Invoke<IReport, ReportList>(r => r.TryGetDefaultReportOfType((int)ReportType, AccessManager.CompanyID, AccessManager.UserIDNo));

            if (retValue != null)
            {
                report = retValue;
            }
            else
            {
                report = AccessManager.ReportManager.GetReportInfoViaReportSelectorForm(ReportType);
            }

            return report;
        }

        private static ReportDocument GetLatestReportDocument(ReportList Report, ReportView ReportView)
        {
            ReportDocument reportDocument = null;

            // System reports are loaded through SharedReportingUtils and never downloaded. Custom
            // reports are first synced from the server into the local report directory.
            if (Report.IsSystem)
            {
                reportDocument = SharedReportingUtils.GetSystemReportDocument(Report.ReportFileName, ReportView);
            }
            else
            {
                // The view and file extension are added to the name before the download, so the
                // local file and the server request use the same name.
                var actualReportFileName = SharedReportingUtils.AppendReportViewAndFileExtension(Report.ReportFileName, ReportView);
                DownloadAndSaveNewerVersionIfNeeded(actualReportFileName);
                reportDocument = GetLocalReportDocument(SharedReportingUtils.ReportDirectory + actualReportFileName);
            }

            return reportDocument;
        }

        /// <summary>
        /// An empty or null download means the local copy is current, and the existing file is
        /// kept. A failed save is logged, then rethrown so no stale or partial report is opened.
        /// </summary>
        private static void DownloadAndSaveNewerVersionIfNeeded(string ReportFileName)
        {
            byte[] ReportInBytes = DownloadNewerVersionIfNeeded(ReportFileName);
            if (ReportInBytes != null && ReportInBytes.Length > 0)
            {
                try
                {
                    SharedReportingUtils.SaveReportToLocalMachine(ReportFileName, ReportInBytes);
                }
                catch (IOException ie)
                {
                    Publisher.Publish(new Exception(ResourceHolder.GetMessage(ClientExceptionName.MachineCannotSaveFiles), ie));
                    throw;
                }
            }
        }

        /// <summary>
        /// The local file's last write time is sent so the server can return bytes only when its
        /// copy is newer. DateTime.MinValue forces a full download when no local file exists yet.
        /// </summary>
        private static byte[] DownloadNewerVersionIfNeeded(string ReportFileName)
        {
            string FullLocalReportFilePath = SharedReportingUtils.ReportDirectory + ReportFileName;
            if (File.Exists(FullLocalReportFilePath))
            {
                return RemoteObjects.Invoke<IAdministration, byte[]>(r => r.DownloadCustomReport(ReportFileName, File.GetLastWriteTime(FullLocalReportFilePath)));
            }
            else
            {
                return RemoteObjects.Invoke<IAdministration, byte[]>(r => r.DownloadCustomReport(ReportFileName, DateTime.MinValue));
            }
        }

        /// <summary>
        /// Files ending in .dot or .dotx, in any letter case, are treated as Word mail-merge
        /// templates. Everything else is loaded as a Crystal report file.
        /// </summary>
        private static ReportDocument GetLocalReportDocument(string FullLocalReportFilePath)
        {
            var localReportExtension = Path.GetExtension(FullLocalReportFilePath);

            if (string.Equals(localReportExtension, ".dot", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(localReportExtension, ".dotx", StringComparison.OrdinalIgnoreCase))
            {
                //load the control that is needed for the word docuemnt support or the app will crash
                new NordabexReportBaseForm(true);

                // Reading the template starts Word through COM. This can take a while and may
                // shorten merge fields in the open copy.
                var fieldNames = ReadMSWordTemplate(FullLocalReportFilePath);
                return new ReportMailMerge(FullLocalReportFilePath, fieldNames);
            }
            else
            {
                ReportDocument reportDocument = new ReportDocument();
                reportDocument.Load(FullLocalReportFilePath);
                return reportDocument;
            }
        }

        /// <summary>
        /// The company logo is optional. Any failure while fetching it leaves the logo null and the
        /// report is still built with company and user.
        /// </summary>
        private static ReportMetadata BuildReportMetadataWithCompanyInfo()
        {
            var companyId = AccessManager.Company;
            var userId = AccessManager.UserID;
            byte[] companyLogo;

            //  HACK: This is a fix-catch just incase the CompanyLogo is null. This is to handle
            //      crystal-report crashes that would happen when getting the Stream object.
            try
            {
                companyLogo = AccessManager.GetCompanyLogoBytes();
            }
#pragma warning disable 168
            catch
            {
                companyLogo = null;
            }
#pragma warning restore 168

            return new ReportMetadata(companyId, userId, companyLogo);
        }

        /// <summary>
        /// Build the Metadata collection for the reports.
        /// </summary>
        /// <returns>Returns ReportDataSource for the metadata to be added the reports to generate.</returns>
        private static ReportDataSource GetMetadata()
        {
            // The metadata is wrapped as a one-element collection under the name "Metadata". The
            // reports bind their company, user and logo fields to this source.
            var reportMetadataCollection = BuildReportMetadataWithCompanyInfo().AsCollection();
            return new ReportDataSource("Metadata", reportMetadataCollection);
        }

        #endregion Private Methods

        #region Old, Non-Reporting Task Methods - refactor to Preview with API

        /// <summary>
        /// Posting totals allowing view (add to Reports.rpt if buttons are needed; search Transaction Register UI for desired buttons menu).
        /// </summary>
        /// <param name="sessionID"></param>
        public static void ShowPostingTotalsPreview(int sessionID)
        {
            // This older path loads the report document and data itself and hands both to
            // NordabexReportBaseForm. It does not go through GenerateReportNoQuery.
            var ReportBaseForm = new NordabexReportBaseForm();
            int reportTypeID = (int)ReportTypeEnum.PostTranTotalsReport;

            //  Have to put a temporary irrelevant tblTranMaster table for this report
            DataSet postTranOptionsDataSet = GetPostTranOptionsDataSet(sessionID);

            DataTable tbl = RemoteObjects.Invoke<IReport, DataTable>(r => r.GetReportListDetail(reportTypeID));

            // If the server returns no detail rows, reportQueryID stays 0. It is read from the
            // first row only and is not used further here.
            int reportQueryID = 0;
            if (tbl.Rows.Count > 0)
            {
                reportQueryID = (int)tbl.Rows[0]["ReportQueryID"];
            }

            ReportBaseForm.Text = string.Empty;

            // The report name is looked up for the Preview view, the current company and the
            // current user.
            ReportDocument reportDocument = AccessManager.ReportManager.GetReportDocument(GetReportDocumentNameDataTable(reportTypeID, AccessManager.CompanyID, (int)ReportView.Preview, AccessManager.UserIDNo));

            if (reportDocument != null)
            {
                // The session options are sent to the server as DataSet XML. If no data comes
                // back, no preview is shown.
                DataSet reportData = RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportData(reportTypeID, AccessManager.CompanyID, postTranOptionsDataSet.GetXml(), AccessManager.ReportManager.GetReportQueryID()));

                // A null result ends the method quietly, with no message to the user.
                if (reportData != null)
                {
                    ReportBaseForm.GenerateReport(ReportAction.Preview, reportData, reportDocument, postTranOptionsDataSet);
                }
            }
        }

        /// <summary>
        /// Creates a SessionID wrapped as a DataTable within a DataSet.
        /// </summary>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        private static DataSet GetPostTranOptionsDataSet(int sessionID)
        {
            // The table holds exactly one row with the session ID. The column is declared as long
            // even though the session ID is an int.
            DataSet postTranOptionsDataSet = new DataSet();

            //  Have to put a temporary irrelevant tblTranMaster table for this report
            DataTable tblTranMaster = new DataTable("tblTranMaster");            
            tblTranMaster.Columns.Add("SessionID", typeof(long));
            DataRow row = tblTranMaster.NewRow();
            row["SessionID"] = sessionID;
            tblTranMaster.Rows.Add(row);
            postTranOptionsDataSet.Tables.Add(tblTranMaster);

            return postTranOptionsDataSet;
        }

        #endregion

        #region word-template reporting

        /// <summary>
        /// Read an MS-Word template-file's merge-fields (field names only). This specific function also has built-in
        /// code to handle Crystal Reports to MS-Word transfer limitation: max characters is set to 39.
        /// <para>Ref: CU00015636</para>
        /// </summary>
        /// <remarks>
        /// <para>CU00015636 - Description:</para>
        /// <para>"Crystal Reports fails to interpret certain functions, even simple expressions, as
        ///     is the case here where the report is trying to consume the long {Siginficant_TransactionsList_Withdrawals.Reference} inside a MERGEFIELD
        ///     statement. This results in Crystal Reports failing to render anything as is the case here and presenting a "Report Data Error"
        ///     dialog instead. The motive behind making this a issue in UMS is that this error is only presented for newly created
        ///     accounts as most account type accounts starting at ~#100 are all set to PAYROLL TYPE. Thus the issue stands that they don't
        ///     reproduce the issue. There is no workaround from the Crystal Reports side, hence since Word has no such limitation, the
        ///     parser that reads the MERGEFIELD name from Word gets confused when it sees the name with the prefix 'Siginficant_'. So the
        ///     parser does hit the limit on that spindle. After removing that prefix, the field name in Word decreases to a point where
        ///     it is below the limit where Crystal Reports starts failing and when the report is re-ported, it has no issues interpreting
        ///     the field name and hence no longer fails with presenting the error. Thus a proper implementation would filter out the prefix
        ///     before sending it off to the SQL Server to query for data."</para>
        /// </remarks>
        /// <param name="path"></param>
        /// <returns>Distinct List of Field Names</returns>
        public static List<string> ReadMSWordTemplate(string path)
        {
            // Each call starts its own hidden Word instance. The finally block always quits and
            // releases it, even when the template fails to open.
            Microsoft.Office.Interop.Word._Document document;
            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();
            List<string> fieldNames = new List<string>();
            object missing = Type.Missing;

            try
            {
                //  Headless tag
                wordApp.Visible = false;

                object readOnly = false;
                object documentPath = path;

                //  Open the document into the application
                document = wordApp.Documents.Add(ref documentPath, ref missing, ref missing, ref missing);
                document.Select();

                var sel = wordApp.Selection;
                var docFieldColl = document.MailMerge.Fields;

                foreach (Microsoft.Office.Interop.Word.Field field in document.Fields)
                {
                    var fieldCode = field.Code.Text;

                    //  Ensure we are dealing with the right type of field; we only want 'MERGEFIELD' types
                    if (fieldCode.StartsWith(" MERGEFIELD"))
                    {
                        //  Parse field-code, strip out only the field name
                        System.Text.RegularExpressions.Match mm = System.Text.RegularExpressions.Regex.Match(fieldCode, @"\s*MERGEFIELD\s*""?([^""\s\\]*)");

                        string tempFieldName = string.Empty;
                        if (mm.Success && mm.Groups.Count > 1)
                        {
                            tempFieldName = mm.Groups[1].Value;
                        }

                        //  Set the scratch buffer "actualFieldName" to null right away and then set it according
                        //      to boolean logic below:
                        string actualFieldName = string.Empty;
                        
                        //  ensure!: the temp-fieldname is NOT null:
                        if (!string.IsNullOrEmpty(tempFieldName))
                        {
                            actualFieldName = tempFieldName;
                        }

                        //  Ensure that the buffered string "actualFieldName" has no dual or leading spaces
                        actualFieldName = actualFieldName.Trim();

                        //  CU00015636 HACK: The maximum number of field-characters that Word can emit before Crystal
                        //      decides to fail by presenting a Crystal Report "data-error" popup-form incident. Specific
                        //      Bugzilla records identifying the issue are: 8922 (initial), 15635 (this HACK), 15636 (the actual issue).
                        int MAX_FIELD_NAME_LEN_ALLOWED = 39;
                        if (actualFieldName.Length > MAX_FIELD_NAME_LEN_ALLOWED)
                        {
                            // As a worked example, a 45-character name is cut to its first 39
                            // characters. Those 39 characters are also typed over the field in the
                            // Word copy, so the document and the returned list match.
                            actualFieldName = actualFieldName.Remove(MAX_FIELD_NAME_LEN_ALLOWED, actualFieldName.Length - MAX_FIELD_NAME_LEN_ALLOWED);

                            //  HACK: If we don't do the below, Crystal will fail with a report-data error popup-form.     // CU00015636
                            field.Select();
                            sel.TypeText(actualFieldName);
                        }

                        // Names are lowercased here, so names that differ only in letter case
                        // become duplicates. The Distinct call below then removes them.
                        fieldNames.Add(actualFieldName.ToLower());
                    }
                }

                // Distinct keeps the first occurrence of each name, so the list stays in the order
                // the fields appear in the document.
                fieldNames = fieldNames.Distinct().ToList();       // remove duplicated entires just incase; it's good measures

                //  This will close the Word document (via Primary Interop Assembly API)
                document.Saved = true;
                document.Close(ref readOnly, ref missing, ref missing);
            }
            finally
            {
                //  Close the Word process and begin instant garbage-collection;
                ((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref missing, ref missing, ref missing);

                //  Release the COM object
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);

                // The collect, wait and collect sequence lets the finalizers of released COM
                // wrappers run, so the Word process can exit.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            return fieldNames;
        }

        /// <summary>
        /// Can trigger, based on ReportAction, a Preview by default
        /// </summary>
        /// <param name="reportAction">Report Action.</param>
        /// <param name="parameterDataSource">Report data.</param>
        /// <param name="ReportDocument">Report Document.</param>
        private static void ShowReportNoQueryGenerateReport(ReportAction reportAction, IEnumerable parameterDataSource, ReportDocument ReportDocument)
        {
            // The skinned form is created before generating the output, so the Word output window
            // uses the application skin.
            var ReportBaseForm = new NordabexReportBaseForm(true);  //always skin the Word Form window to match the UMS skin

            ReportDocument reportDocument = new ReportDocument();
            reportDocument = ReportDocument;

            DataSet reportData = new DataSet();
            DataSet postTranOptionsDataSet = new DataSet();
            DataTable tempDT = new DataTable();

            //copy the datasource to a datatable that can be added to the dataset
            tempDT = SharedReportingUtils.ToDataTable(parameterDataSource);

            //place the datatable in datatset table collection                 
            reportData.Tables.Add(tempDT);

            ReportBaseForm.GenerateReport(reportAction, reportData, reportDocument, postTranOptionsDataSet);
        }

        #endregion word-template reporting

        #region Report helpers

        /// <summary>
        /// helper to short-cut calls
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="reportView"></param>
        /// <returns></returns>
        public static ReportList GetReportList(this ReportTypeEnum reportType, ReportView reportView)
        {
            return GetSingleReportFromAllReportsOfType(reportType, reportView);
        }

        public static DataTable GetReportDocumentNameDataTable(int reportTypeID, int comapnyID, int reportView, int userIDNo)
        {
            return RemoteObjects.Invoke<IReport, DataTable>(r => r.GetReportDocumentName2(reportTypeID, comapnyID, reportView, userIDNo));
        }

        public static ReportDocument GetReportDocument(this ReportList report, ReportView reportView)
        {
            // A report without a file name yields null rather than an exception. Callers must
            // check for null before using the document.
            return report != null && !string.IsNullOrEmpty(report.ReportFileName) ? GetLatestReportDocument(report, reportView) : null;
        }

        #endregion Report helpers

        #endregion IReport Methods
    }
}
