/*
 * Code-behind of the new contract wizard's finish page, with no logic beyond loading its XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardFinishPageControl.xaml
    /// </summary>
    public partial class NewContractWizardFinishPageControl : NordabexUserControl
    {
        public NewContractWizardFinishPageControl()
        {
            // Loads the generated markup.
            InitializeComponent();
        }
    }
}
