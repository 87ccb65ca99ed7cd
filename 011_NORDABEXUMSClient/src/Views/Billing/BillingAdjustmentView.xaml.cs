namespace NORDABEX.UMS.Client.Views.Billing
{
    /// <summary>
    /// The bill correction view: the bill's header, its detail lines and the comment, with save and cancel.
    /// </summary>
    public partial class BillingAdjustmentView
    {
        public BillingAdjustmentView()
        {
            InitializeComponent();
        }
    }
}
