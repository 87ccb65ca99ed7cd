/*
 * Code-behind for the down-payment content control of the new-contract wizard, which only loads
 * its markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;


namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardDownPaymentPageControl.xaml
    /// </summary>
    public partial class NewContractWizardDownPaymentPageControl : NordabexUserControl
    {
        public NewContractWizardDownPaymentPageControl()
        {
            InitializeComponent();
        }
    }
}
