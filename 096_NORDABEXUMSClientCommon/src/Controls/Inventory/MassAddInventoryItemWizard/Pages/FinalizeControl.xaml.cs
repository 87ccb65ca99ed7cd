/*
 * WPF code-behind adding no logic; the paired XAML defines everything this control shows.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class FinalizeControl : NordabexUserControl
    {
        public FinalizeControl()
        {
            InitializeComponent();
        }
    }
}
