using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class CustomFieldsPageControl : NordabexUserControl
    {
        public CustomFieldsPageControl()
        {
            // The XAML holds only an empty Grid, so this call creates no named elements.
            InitializeComponent();
        }
    }
}
