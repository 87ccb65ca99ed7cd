/*
 * Code-behind for a WPF user control whose layout lives in its XAML; the class adds no logic of
 * its own.
 */
using NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.Controls.Gateway
{
    /// <summary>
    /// Interaction logic for PSWGListGatewaysControl.xaml
    /// </summary>
    public partial class PSWGListGatewaysControl : UserControl
    {
        public PSWGListGatewaysControl()
        {
            // Builds the elements declared in the XAML, so named parts exist only after this call.
            InitializeComponent();
        }
    }
}
