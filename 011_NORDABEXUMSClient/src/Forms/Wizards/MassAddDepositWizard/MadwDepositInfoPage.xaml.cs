using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    /// <summary>
    /// The mass add deposit wizard's first page: the deposit code, amount and transaction date (MadwDepositInfoPageViewModel).
    /// </summary>
    public partial class MadwDepositInfoPage : NordabexUserControl
    {
        public MadwDepositInfoPage()
        {
            this.InitializeComponent();
        }
    }
}
