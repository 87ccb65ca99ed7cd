using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class CustomFieldsPageControl : NordabexUserControl
    {
        public CustomFieldsPageControl()
        {
            // The XAML names no elements, so this call creates no named fields.
            InitializeComponent();
        }
    }
}
