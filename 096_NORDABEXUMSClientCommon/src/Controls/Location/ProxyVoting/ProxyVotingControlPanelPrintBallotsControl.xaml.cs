/*
 * Code-behind for a plain UserControl whose layout lives wholly in its XAML. Construction only
 * loads that markup, and the control adds no events, properties or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.Windows;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.Controls.Location;

namespace NORDABEX.UMS.Client.Common.Controls.Location.ProxyVoting
{
    /// <summary>
    /// Interaction logic for ProxyVotingControlPanelPrintBallotsControl.xaml
    /// </summary>
    public partial class ProxyVotingControlPanelPrintBallotsControl : UserControl
    {
	    public ProxyVotingControlPanelPrintBallotsControl()
	    {
		    InitializeComponent();
	    }
    }
}
