// Stand-in for the Crystal Reports runtime (CrystalDecisions.ReportAppServer.ClientDoc): the client
// document behind a report, through which the project reaches the print output controller.
using CrystalDecisions.ReportAppServer.Controllers;

namespace CrystalDecisions.ReportAppServer.ClientDoc
{
    public class ISCDReportClientDocument
    {
        private readonly PrintOutputController printOutputController = new PrintOutputController();

        public PrintOutputController PrintOutputController
        {
            get { return printOutputController; }
        }
    }
}
