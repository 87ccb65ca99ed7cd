using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// The dialog in which DepositCodeController adds or edits one deposit code; its content, DepositCodeView, is the window's View.
    /// </summary>
    public partial class DepositCodeWindow : NordabexWindow
    {
        public DepositCodeWindow()
        {
            InitializeComponent();
        }
    }
}
