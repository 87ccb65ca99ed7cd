using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    /// <summary>
    /// The mass add deposit wizard's last page: reviews and posts the deposit transactions it created (MadwReviewPageViewModel).
    /// </summary>
    public partial class MadwReviewPage : NordabexUserControl
    {
        public MadwReviewPage()
        {
            this.InitializeComponent();
        }
    }
}
