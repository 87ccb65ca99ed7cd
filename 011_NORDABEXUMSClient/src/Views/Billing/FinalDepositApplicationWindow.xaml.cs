using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Billing
{
    /// <summary>
    /// The dialog (not an MDI child) in which FinalDepositApplicationController shows the final deposit applications; its content, FinalDepositApplicationView, is the window's View.
    /// </summary>
    public partial class FinalDepositApplicationWindow : NordabexWindow
    {
        public FinalDepositApplicationWindow()
        {
            InitializeComponent();
        }
    }
}
