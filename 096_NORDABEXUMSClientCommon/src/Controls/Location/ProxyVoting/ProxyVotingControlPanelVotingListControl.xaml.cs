/*
 * Code-behind for a UserControl whose visuals and bindings all come from its XAML. Constructing it
 * only loads that markup, with no events, properties or state added.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.Controls.Location;

namespace NORDABEX.UMS.Client.Common.Controls.Location.ProxyVoting
{
    /// <summary>
    /// Interaction logic for ProxyVotingControlPanelVotingListControl.xaml
    /// </summary>
    public partial class ProxyVotingControlPanelVotingListControl : UserControl
    {
	    public ProxyVotingControlPanelVotingListControl()
	    {
		    InitializeComponent();
	    }
    }
}
