/*
 * Carries the settings and outcome of one report job: the kind of report, whether to print it or
 * save it as PDF, printer options and free-form parameters. The class has no behavior, and its
 * three enums give the status, report kind and render mode, with status values numbered like HTTP
 * 200 and 500.
 */
using NORDABEX.UMS.SDK.Common;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace NORDABEX.UMS.Shared.Reports
{
    public class PrintReportModel
    {
        public ReportStatus Status { get; set; }
        public ReportType Type { get; set; }
        public ReportRenderType RenderType { get; set; }
        public string FilePath { get; set; }
        public string PdfPath { get; set; }
        public string PrinterName { get; set; }
        /// <summary>
        /// Typed as short to match the Copies setting of System.Drawing.Printing.PrinterSettings.
        /// </summary>
        public short NumberOfCopies { get; set; }
        public bool Collate { get; set; }
        public Duplex Duplex { get; set; }
        public object Parameters { get; set; }
        public Dictionary<object, object> PropertyBag { get; set; }
        public PaperSourceKind PaperTray { get; set; }

        public PrintReportModel() {

        }
    }
    public enum ReportStatus {
        Success = 200,
        Failed = 500,
    }
    public enum ReportType
    {
        CrystalReport = 01,
        ExcelReport = 02
    }

    public enum ReportRenderType
    {
        Print = 1,
        SavePdf = 2,
    }
}
