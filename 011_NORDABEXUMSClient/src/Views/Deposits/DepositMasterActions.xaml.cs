using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for DepositMasterActions.xaml
    /// </summary>
    public partial class DepositMasterActions : UserControl
    {
        /// <summary>
        /// Derives from plain UserControl rather than NordabexUserControl, unlike the other deposit
        /// screens.
        /// </summary>
        public DepositMasterActions()
        {
            InitializeComponent();
        }
    }
}
