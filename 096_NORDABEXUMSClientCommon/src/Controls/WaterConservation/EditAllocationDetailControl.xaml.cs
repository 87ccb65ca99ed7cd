/*
 * Code-behind for a user control; its constructor loads the markup through InitializeComponent,
 * and no other logic runs here.
 */
namespace NORDABEX.UMS.Client.Common.Controls.WaterConservation
{
    using System.Windows.Controls;


    /// <summary>
    /// Interaction logic for EditAllocationDetailControl.xaml
    /// </summary>
    public partial class EditAllocationDetailControl : UserControl
    {
        public EditAllocationDetailControl()
        {
            InitializeComponent();

        }
    }
}
