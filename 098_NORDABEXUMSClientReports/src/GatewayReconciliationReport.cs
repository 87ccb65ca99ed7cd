using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over GatewayReconciliationReport.rpt, the report that CachedGatewayReconciliationReport creates. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class GatewayReconciliationReport : ReportClass
    {
        public GatewayReconciliationReport()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "GatewayReconciliationReport.rpt"; }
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
            get { return "NORDABEX.UMS.Client.Reports.GatewayReconciliationReport.rpt"; }
            set { }
        }
    }
}
