/*
 * Code-behind holding no state; everything displayed is declared in the matching XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class StartPageControl : NordabexUserControl
    {
        public StartPageControl()
        {
            InitializeComponent();
        }
    }
}
