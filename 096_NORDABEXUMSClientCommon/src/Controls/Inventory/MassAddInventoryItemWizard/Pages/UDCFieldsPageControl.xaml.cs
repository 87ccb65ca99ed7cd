/*
 * Code-behind for the UDCFieldsPageControl page of the mass-add inventory item wizard, which only
 * loads its markup.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Interaction logic for UDCFieldsPageControl.xaml
    /// </summary>
    public partial class UDCFieldsPageControl : NordabexUserControl
    {
        public UDCFieldsPageControl()
        {
            InitializeComponent();
        }
    }
}
