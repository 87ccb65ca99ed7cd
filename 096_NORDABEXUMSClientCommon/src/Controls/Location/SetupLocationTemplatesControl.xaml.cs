/*
 * Code-behind of the location templates setup control; the constructor only loads its XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Location
{
    /// <summary>
    /// Interaction logic for SetupLocationTemplatesControl.xaml
    /// </summary>
    public partial class SetupLocationTemplatesControl : NordabexUserControl
    {
        public SetupLocationTemplatesControl()
        {
            // Loads the markup; the control is empty without it.
            InitializeComponent();
        }
    }
}
