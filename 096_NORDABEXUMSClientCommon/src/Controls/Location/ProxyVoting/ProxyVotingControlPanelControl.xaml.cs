using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Location.ProxyVoting
{
    /// <summary>
    /// Interaction logic for ProxyVotingControlPanelControl.xaml: the page list on the left, the
    /// active page on the right.
    /// </summary>
    public partial class ProxyVotingControlPanelControl : NordabexUserControl
    {
        public ProxyVotingControlPanelControl()
        {
            InitializeComponent();
        }
    }
}
