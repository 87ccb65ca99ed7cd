// Stand-in for the Crystal Reports runtime (CrystalDecisions.ReportAppServer.ReportDefModel): the print
// settings a report's print output controller hands back (margins and orientation).
namespace CrystalDecisions.ReportAppServer.ReportDefModel
{
    /// <summary>The report's current print settings.</summary>
    public class PrintOutputOptions
    {
        public PrintOutputOptions()
        {
            PageMargins = new PrintOutputMargins();
            PaperOrientation = CrPaperOrientationEnum.crPaperOrientationPortrait;
        }

        public PrintOutputMargins PageMargins { get; set; }

        public CrPaperOrientationEnum PaperOrientation { get; set; }
    }

    /// <summary>Page margins in twips.</summary>
    public class PrintOutputMargins
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
