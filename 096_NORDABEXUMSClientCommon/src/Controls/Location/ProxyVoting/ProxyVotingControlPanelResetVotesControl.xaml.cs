/*
 * Code-behind for a UserControl defined entirely by its XAML. The constructor just loads the
 * markup; no events, properties or state are added here.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.Controls.Location;

namespace NORDABEX.UMS.Client.Common.Controls.Location.ProxyVoting
{
    /// <summary>
    /// Interaction logic for ProxyVotingControlPanelResetVotesControl.xaml
    /// </summary>
    public partial class ProxyVotingControlPanelResetVotesControl : UserControl
    {
	    public ProxyVotingControlPanelResetVotesControl()
	    {
		    InitializeComponent();
	    }
    }
}
