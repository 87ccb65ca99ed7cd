/*
 * Code-behind for a user control that does nothing beyond loading its markup through
 * InitializeComponent when it is constructed.
 */
namespace NORDABEX.UMS.Client.Common.Controls.WaterConservation
{
    using System.Windows.Controls;


    /// <summary>
    /// Interaction logic for EditUtilityCalculatedConservationsControl.xaml
    /// </summary>
    public partial class EditUtilityCalculatedConservationsControl : UserControl
    {
        public EditUtilityCalculatedConservationsControl()
        {
            InitializeComponent();
        }
    }
}
