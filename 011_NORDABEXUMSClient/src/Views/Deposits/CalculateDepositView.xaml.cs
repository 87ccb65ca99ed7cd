/*
 * NordabexUserControl code-behind; constructing it just builds the layout declared in XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Deposits
{
    /// <summary>
    /// Interaction logic for CalculateDepositView.xaml
    /// </summary>
    public partial class CalculateDepositView : NordabexUserControl
    {
        public CalculateDepositView()
        {
            // This must run before any code touches the controls declared in XAML.
            InitializeComponent();
        }
    }
}
