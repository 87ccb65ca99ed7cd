/*
 * WPF control whose constructor only loads its XAML markup into the visual tree.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class ItemBackflowPageControl : NordabexUserControl
    {
        public ItemBackflowPageControl()
        {
            InitializeComponent();
        }
    }
}
