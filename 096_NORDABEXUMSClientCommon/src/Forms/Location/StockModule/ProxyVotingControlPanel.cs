/*
 * Windows Forms window that hosts a ProxyVotingControlPanelControl through the base form's
 * ElementHost. The layout is built first, then the control is created, kept in a field and set as
 * the host's child.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Location.ProxyVoting;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    public partial class ProxyVotingControlPanel : NordabexBaseElementHostForm
    {
        private readonly ProxyVotingControlPanelControl ProxyVotingControlPanelControl;

        public ProxyVotingControlPanel()
        {
            InitializeComponent();

            ProxyVotingControlPanelControl = new ProxyVotingControlPanelControl();
            this.ElementHost.Child = ProxyVotingControlPanelControl;
        }

    }
}
