/*
 * Code-behind for the Twilio SMS configuration view; its constructor only loads the layout defined
 * in XAML through InitializeComponent.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Views
{
    /// <summary>
    /// Interaction logic for TwilioSMSConfigView.xaml
    /// </summary>
    public partial class TwilioSMSConfigView : NordabexUserControl
    {
        public TwilioSMSConfigView()
        {
            this.InitializeComponent();
        }
    }
}
