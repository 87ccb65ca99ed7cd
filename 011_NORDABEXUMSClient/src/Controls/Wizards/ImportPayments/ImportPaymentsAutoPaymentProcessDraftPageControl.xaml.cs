using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// Interaction logic for ImportPaymentsAutoPaymentProcessDraftPageControl.xaml
    /// </summary>
    public partial class ImportPaymentsAutoPaymentProcessDraftPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public ImportPaymentsAutoPaymentProcessDraftPageControl()
        {
            InitializeComponent();
        }
    }
}
