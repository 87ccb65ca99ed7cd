/*
 * Partial code-behind class that only loads its XAML-defined content; any other behaviour comes
 * from its base control class.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Common
{
    /// <summary>
    /// Interaction logic for TesterMaintenanceControl.xaml
    /// </summary>
    public partial class TesterMaintenanceControl : NordabexUserControl
    {
        public TesterMaintenanceControl()
        {
            // Named elements from the XAML are unset until this call returns.
            InitializeComponent();
        }
    }
}
