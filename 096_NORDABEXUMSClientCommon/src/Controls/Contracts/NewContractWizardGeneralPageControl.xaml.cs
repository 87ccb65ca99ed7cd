using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardGeneralPageControl.xaml
    /// </summary>
    public partial class NewContractWizardGeneralPageControl : NordabexUserControl
    {
        /// <summary>
        /// Code-behind of the wizard's general page; the constructor only loads the page's XAML
        /// markup.
        /// </summary>
        public NewContractWizardGeneralPageControl()
        {
            // Without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
