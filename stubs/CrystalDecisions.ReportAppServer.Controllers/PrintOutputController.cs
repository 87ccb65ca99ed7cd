// Stand-in for the Crystal Reports runtime (CrystalDecisions.ReportAppServer.Controllers): the print
// output controller of a report and the print job options built from a PrintDocument. There is no
// renderer or printer here: the controller keeps the settings it is given and the last print job.
using System.Collections.Generic;
using CrystalDecisions.ReportAppServer.ReportDefModel;

namespace CrystalDecisions.ReportAppServer.Controllers
{
    public class PrintOutputController
    {
        private readonly PrintOutputOptions options = new PrintOutputOptions();

        // The options of the last PrintReport call; there is no printer to send the job to.
        private PrintReportOptions lastPrintJob;

        public PrintOutputOptions GetPrintOptions()
        {
            return options;
        }

        public void ModifyPageMargins(int left, int right, int top, int bottom)
        {
            options.PageMargins.Left = left;
            options.PageMargins.Right = right;
            options.PageMargins.Top = top;
            options.PageMargins.Bottom = bottom;
        }

        public void ModifyPaperOrientation(CrPaperOrientationEnum orientation)
        {
            options.PaperOrientation = orientation;
        }

        public void PrintReport(PrintReportOptions printReportOptions)
        {
            lastPrintJob = printReportOptions;
        }
    }

    /// <summary>Options of one print job.</summary>
    public class PrintReportOptions
    {
        private readonly List<KeyValuePair<int, int>> pageRanges = new List<KeyValuePair<int, int>>();

        public CrPrinterDuplexEnum PrinterDuplex { get; set; }
        public CrPaperSizeEnum PaperSize { get; set; }
        public CrPaperSourceEnum PaperSource { get; set; }
        public string JobTitle { get; set; }
        public short Bin { get; set; }
        public bool Collated { get; set; }
        public int NumberOfCopies { get; set; }
        public string PrinterName { get; set; }

        public void AddPrinterPageRange(int startPageN, int endPageN)
        {
            pageRanges.Add(new KeyValuePair<int, int>(startPageN, endPageN));
        }
    }

    /// <summary>The creatable form of PrintReportOptions.</summary>
    public class PrintReportOptionsClass : PrintReportOptions
    {
    }
}
