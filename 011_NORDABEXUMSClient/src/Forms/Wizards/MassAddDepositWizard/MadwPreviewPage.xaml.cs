using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddDepositWizard
{
    /// <summary>
    /// The mass add deposit wizard's preview: the deposits it is about to add or change (MadwPreviewPageViewModel).
    /// </summary>
    public partial class MadwPreviewPage : NordabexUserControl
    {
        public MadwPreviewPage()
        {
            this.InitializeComponent();
        }
    }
}
