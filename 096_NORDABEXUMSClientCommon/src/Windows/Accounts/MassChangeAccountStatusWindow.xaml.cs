/*
 * Code-behind for a NordabexWindow that takes all of its content and layout from the XAML half of
 * this partial class.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Windows.Accounts
{
    /// <summary>
    /// Interaction logic for MassChangeAccountStatusWindow.xaml
    /// </summary>
    public partial class MassChangeAccountStatusWindow : NordabexWindow
    {
        public MassChangeAccountStatusWindow()
        {
            // Any code that touches the window's named controls must come after this call.
            this.InitializeComponent();
        }
    }
}
