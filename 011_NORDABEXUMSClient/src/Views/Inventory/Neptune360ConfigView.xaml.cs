/*
 * Only loads the control's XAML-defined layout through InitializeComponent; the code-behind adds
 * no behaviour of its own.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// Interaction logic for Neptune360ConfigView.xaml
    /// </summary>
    public partial class Neptune360ConfigView : NordabexUserControl
    {
        public Neptune360ConfigView()
        {
            InitializeComponent();
        }
    }
}
