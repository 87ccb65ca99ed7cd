/*
 * WPF code-behind with no logic beyond loading the layout from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using Microsoft.Win32;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    public partial class ImportFileControl : NordabexUserControl
    {
        public ImportFileControl()
        {
            // Named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
