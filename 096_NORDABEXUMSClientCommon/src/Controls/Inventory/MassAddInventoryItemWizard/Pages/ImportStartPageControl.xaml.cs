/*
 * Code-behind for a NordabexUserControl; its content and behaviour live in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class ImportStartPageControl : NordabexUserControl
    {
        public ImportStartPageControl()
        {
            InitializeComponent();
        }
    }
}
