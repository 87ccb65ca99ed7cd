/*
 * Code-behind for the WPF charge rounding view. It only loads its XAML, and its data comes from
 * the view model that the hosting form supplies.
 */
using NORDABEX.UMS.Client.ChargeRoundingModuleClient.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace NORDABEX.UMS.Client.ChargeRoundingModuleClient.Controls
{
    /// <summary>
    /// Interaction logic for ChargeRoundingModuleControl.xaml
    /// </summary>
    public partial class ChargeRoundingModuleControl : NordabexUserControl
    {
        public ChargeRoundingModuleControl()
        {
            InitializeComponent();
        }
    }
}
