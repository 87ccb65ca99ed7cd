using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    /// <summary>
    /// The mass add deposit wizard's limit page: which accounts get the deposit (MadwLimitOptionsPageViewModel).
    /// </summary>
    public partial class MadwLimitOptionsPage : NordabexUserControl
    {
        public MadwLimitOptionsPage()
        {
            this.InitializeComponent();
        }
    }
}
