using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over ExpiringRecurringCreditCardsReport.rpt, the report that the expiring recurring credit cards controller shows. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class ExpiringRecurringCreditCardsReport : ReportClass
    {
        public ExpiringRecurringCreditCardsReport()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "ExpiringRecurringCreditCardsReport.rpt"; }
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
            get { return "NORDABEX.UMS.Client.Reports.ExpiringRecurringCreditCardsReport.rpt"; }
            set { }
        }
    }
}
