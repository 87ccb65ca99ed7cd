// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): a report's print
// settings, kept as the code sets them.
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Keeps print settings as plain properties; PageMargins reads as all-zero margins until
    /// ApplyPageMargins stores one.
    /// </summary>
    public class PrintOptions
    {
        public PrintOptions()
        {
            PrinterName = string.Empty;
            PaperSize = PaperSize.DefaultPaperSize;
            PaperOrientation = PaperOrientation.Portrait;
        }

        public string PrinterName { get; set; }

        public PaperSize PaperSize { get; set; }

        public PrinterPaperSource PaperSource { get; set; }

        public System.Drawing.Printing.PaperSource CustomPaperSource { get; set; }

        public PrinterDuplex PrinterDuplex { get; set; }

        public PaperOrientation PaperOrientation { get; set; }

        public PageMargins PageMargins { get; private set; }

        public void ApplyPageMargins(PageMargins margins)
        {
            PageMargins = margins;
        }
    }
}
