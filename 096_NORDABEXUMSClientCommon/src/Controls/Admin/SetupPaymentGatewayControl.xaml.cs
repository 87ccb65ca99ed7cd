/*
 * Code-behind for the payment gateway setup view, a NordabexUserControl whose constructor only
 * loads its XAML markup and adds no state.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    /// Interaction logic for SetupPaymentGatewayControl.xaml
    /// </summary>
    public partial class SetupPaymentGatewayControl : NordabexUserControl
    {
        public SetupPaymentGatewayControl()
        {
            InitializeComponent();
        }
        
    }
}
