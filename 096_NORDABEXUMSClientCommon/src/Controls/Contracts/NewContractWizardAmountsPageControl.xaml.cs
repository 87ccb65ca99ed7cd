/*
 * Code-behind for the amounts page of the new-contract wizard; it only loads its markup and adds
 * no members.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardAmountsPageControl.xaml
    /// </summary>
    public partial class NewContractWizardAmountsPageControl : NordabexUserControl
    {
        public NewContractWizardAmountsPageControl()
        {
            InitializeComponent();
        }
    }
}
