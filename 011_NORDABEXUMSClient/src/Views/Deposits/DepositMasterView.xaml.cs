/*
 * Adds nothing beyond the XAML layout and the NordabexUserControl base.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for DepositMasterView.xaml
    /// </summary>
    public partial class DepositMasterView : NordabexUserControl
    {
        public DepositMasterView()
        {
            // Builds the visual tree defined in XAML.
            InitializeComponent();
        }
    }
}
