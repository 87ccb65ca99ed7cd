/*
 * Only loads the control's XAML-defined layout through InitializeComponent; this code-behind adds
 * no further behaviour of its own.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// Interaction logic for SetupAmrTypesView.xaml
    /// </summary>
    public partial class SetupAmrTypesView : NordabexUserControl
    {
        public SetupAmrTypesView()
        {
            InitializeComponent();
        }
    }
}
