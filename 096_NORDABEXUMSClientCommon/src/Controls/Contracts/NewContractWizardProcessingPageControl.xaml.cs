using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardProcessingPageControl.xaml
    /// </summary>
    public partial class NewContractWizardProcessingPageControl : NordabexUserControl
    {
        /// <summary>
        /// Code-behind of the wizard's processing page, holding no logic beyond loading its XAML.
        /// </summary>
        public NewContractWizardProcessingPageControl()
        {
            // Builds the page from its generated markup.
            InitializeComponent();
        }
    }
}
