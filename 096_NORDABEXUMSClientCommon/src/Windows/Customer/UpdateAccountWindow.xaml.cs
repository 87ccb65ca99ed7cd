using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Customer
{
    /// <summary>
    /// Asks for a customer's new account number or a location's new location number, as its
    /// UpdateAccountViewModel (set through ViewModel) is for; OK saves and closes with true.
    /// </summary>
    public partial class UpdateAccountWindow : NordabexWindow
    {
        public UpdateAccountWindow()
        {
            this.InitializeComponent();
        }
    }
}
