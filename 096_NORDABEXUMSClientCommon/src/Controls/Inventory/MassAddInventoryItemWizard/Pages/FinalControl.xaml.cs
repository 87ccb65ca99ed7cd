/*
 * Code-behind for the final page control of the mass-add inventory item wizard; it only loads its
 * markup and declares nothing else.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Interaction logic for FinalControl.xaml
    /// </summary>
    public partial class FinalControl : NordabexUserControl
    {
        public FinalControl()
        {
            InitializeComponent();
        }
    }
}
