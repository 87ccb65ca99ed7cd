using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardVerifyPageControl.xaml
    /// </summary>
    public partial class NewContractWizardVerifyPageControl : NordabexUserControl
    {
        /// <summary>
        /// Code-behind of the wizard's verify page, which adds nothing beyond loading its XAML.
        /// </summary>
        public NewContractWizardVerifyPageControl()
        {
            // The generated loader for the page's markup.
            InitializeComponent();
        }
    }
}
