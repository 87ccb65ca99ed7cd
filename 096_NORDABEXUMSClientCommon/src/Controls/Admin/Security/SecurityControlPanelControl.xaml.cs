using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    /// <summary>
    /// Interaction logic for SecurityControlPanelControl.xaml: the page list on the left, the
    /// active page on the right.
    /// </summary>
    public partial class SecurityControlPanelControl : NordabexUserControl
    {
        public SecurityControlPanelControl()
        {
            InitializeComponent();
        }
    }
}
