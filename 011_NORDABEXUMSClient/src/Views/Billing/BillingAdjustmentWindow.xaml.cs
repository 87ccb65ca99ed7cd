using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Billing
{
    /// <summary>
    /// The dialog in which AdjustedBillController.AdjustBill shows one bill for correction; its content, BillingAdjustmentView, is the window's View.
    /// </summary>
    public partial class BillingAdjustmentWindow : NordabexWindow
    {
        public BillingAdjustmentWindow()
        {
            InitializeComponent();
        }
    }
}
