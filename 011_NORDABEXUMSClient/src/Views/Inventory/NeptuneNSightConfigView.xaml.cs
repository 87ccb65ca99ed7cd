/*
 * Only loads the control's XAML-defined layout through InitializeComponent; this code-behind adds
 * no behaviour of its own.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// Interaction logic for NeptuneNSightConfigView.xaml
    /// </summary>
    public partial class NeptuneNSightConfigView : NordabexUserControl
    {
        public NeptuneNSightConfigView()
        {
            InitializeComponent();
        }
    }
}
