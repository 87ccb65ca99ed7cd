using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// The dialog (not an MDI child) in which DepositMasterController shows one deposit; its content, EditDepositMaster, is the window's View.
    /// </summary>
    public partial class DepositMasterWindow : NordabexWindow
    {
        public DepositMasterWindow()
        {
            InitializeComponent();
        }
    }
}
