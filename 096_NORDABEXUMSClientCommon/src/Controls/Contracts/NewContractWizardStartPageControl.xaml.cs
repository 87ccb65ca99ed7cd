using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardStartPageControl.xaml
    /// </summary>
    public partial class NewContractWizardStartPageControl : NordabexUserControl
    {
        /// <summary>
        /// Code-behind of the new contract wizard's start page; only the XAML is loaded here.
        /// </summary>
        public NewContractWizardStartPageControl()
        {
            // Loads the markup and named elements.
            InitializeComponent();
        }
    }
}
