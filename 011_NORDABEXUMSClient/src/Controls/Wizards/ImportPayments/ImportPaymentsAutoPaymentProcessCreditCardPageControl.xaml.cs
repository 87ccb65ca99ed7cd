using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// Interaction logic for ImportPaymentsAutoPaymentProcessCreditCardPageControl.xaml
    /// </summary>
    public partial class ImportPaymentsAutoPaymentProcessCreditCardPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public ImportPaymentsAutoPaymentProcessCreditCardPageControl()
        {
            InitializeComponent();
        }
    }
}
