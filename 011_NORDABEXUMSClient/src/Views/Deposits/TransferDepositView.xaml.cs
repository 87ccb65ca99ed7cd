/*
 * Thin code-behind that only creates the layout described in its XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for TransferDepositView.xaml
    /// </summary>
    public partial class TransferDepositView : NordabexUserControl
    {
        public TransferDepositView()
        {
            // Without this call the view renders empty.
            InitializeComponent();
        }
    }
}
