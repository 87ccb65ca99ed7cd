using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over GLCodeGroupDTL.rpt, the report that CachedGLCodeGroupDTL creates. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class GLCodeGroupDTL : ReportClass
    {
        public GLCodeGroupDTL()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "GLCodeGroupDTL.rpt"; }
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
            get { return "NORDABEX.UMS.Client.Reports.GLCodeGroupDTL.rpt"; }
            set { }
        }
    }
}
