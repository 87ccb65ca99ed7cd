using CrystalDecisions.CrystalReports.Engine;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.Reports
{
    /// <summary>
    /// The card-present receipt, printed from PayworksReceiptForReport rows; its layout
    /// (PayworksReceiptReport.rpt) is not in the sources.
    /// </summary>
    public class PayworksReceiptReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "PayworksReceiptReport.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Nordabex.Ums.PaymentProviders.LormeRex.Client.Reports.PayworksReceiptReport.rpt"; }
            set { }
        }
    }
}
