using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over SubStmtLtrBillGrpDTLSection.rpt, the report that CachedSubStmtLtrBillGrpDTLSection creates. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class SubStmtLtrBillGrpDTLSection : ReportClass
    {
        public SubStmtLtrBillGrpDTLSection()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "SubStmtLtrBillGrpDTLSection.rpt"; }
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
            get { return "NORDABEX.UMS.Client.Reports.SubStmtLtrBillGrpDTLSection.rpt"; }
            set { }
        }
    }
}
