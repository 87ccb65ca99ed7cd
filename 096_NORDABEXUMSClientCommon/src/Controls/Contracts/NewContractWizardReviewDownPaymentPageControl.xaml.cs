/*
 * Code-behind for the down-payment review content control of the new-contract wizard, which only
 * loads its markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;


namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    /// <summary>
    /// Interaction logic for NewContractWizardReviewDownPaymentPageControl.xaml
    /// </summary>
    public partial class NewContractWizardReviewDownPaymentPageControl : NordabexUserControl
    {
        public NewContractWizardReviewDownPaymentPageControl()
        {
            InitializeComponent();
        }
    }
}
