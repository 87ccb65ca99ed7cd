using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Accounting
{
    /// <summary>
    /// The list of QuickBooks Online configurations and its add, edit, delete, OK and close buttons, bound to QuickBooksOnlineSetupController.
    /// </summary>
    public partial class QuickBooksOnlineSetupView : NordabexUserControl
    {
        public QuickBooksOnlineSetupView()
        {
            InitializeComponent();
        }
    }
}
