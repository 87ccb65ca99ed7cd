/*
 * Code-behind for a relay server editing window. Its constructor only loads the XAML-defined
 * content, with no extra state, bindings or event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// Interaction logic for EditRelayServerWindow.xaml
    /// </summary>
    public partial class EditRelayServerWindow : NordabexWindow
    {
        public EditRelayServerWindow()
        {
            InitializeComponent();
        }
    }
}
