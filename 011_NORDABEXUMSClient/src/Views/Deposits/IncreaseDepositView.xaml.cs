/*
 * Holds no state; all content comes from the XAML loaded here.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for IncreaseDepositView.xaml
    /// </summary>
    public partial class IncreaseDepositView : NordabexUserControl
    {
        public IncreaseDepositView()
        {
            // Runs once per instance.
            InitializeComponent();
        }
    }
}
