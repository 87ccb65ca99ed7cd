using CrystalDecisions.CrystalReports.Engine;

namespace NORDABEX.UMS.Client.Reports
{
    /// <summary>
    /// Typed wrapper over PaymentReceiptFormat2TMH6000III.rpt, the report that CachedPaymentReceiptFormat2TMH6000III creates. The layout, sections and
    /// parameters all come from the embedded report named by FullResourceName.
    /// </summary>
    public class PaymentReceiptFormat2TMH6000III : ReportClass
    {
        public PaymentReceiptFormat2TMH6000III()
        {
        }

        /// <summary>
        /// The report file name is fixed; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get { return "PaymentReceiptFormat2TMH6000III.rpt"; }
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
            get { return "NORDABEX.UMS.Client.Reports.PaymentReceiptFormat2TMH6000III.rpt"; }
            set { }
        }
    }
}
