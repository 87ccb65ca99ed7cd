using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the payment arrangements report and its print buttons, bound to PaymentArrangementsReportController.
    /// </summary>
    public partial class PaymentArrangementsReportView : NordabexUserControl
    {
        public PaymentArrangementsReportView()
        {
            InitializeComponent();
        }
    }
}
