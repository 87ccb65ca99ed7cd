using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over PrintStockCertificate.rpt, the report that CachedPrintStockCertificate creates. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class PrintStockCertificate : ReportClass
    {
        public PrintStockCertificate()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "PrintStockCertificate.rpt"; }
            set { }
        }

        /// <summary>
        /// Always true, and assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The manifest name of the embedded .rpt; assignments are ignored.
        /// </summary>
        public override string FullResourceName
        {
            get { return "NORDABEX.UMS.Client.Reports.PrintStockCertificate.rpt"; }
            set { }
        }
    }
}
