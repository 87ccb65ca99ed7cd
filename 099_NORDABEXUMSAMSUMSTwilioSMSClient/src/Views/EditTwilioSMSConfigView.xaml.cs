/*
 * Code-behind for the Twilio SMS configuration edit view; its constructor only loads the layout
 * defined in XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Views
{
    /// <summary>
    /// Interaction logic for EditTwilioSMSConfigView.xaml
    /// </summary>
    public partial class EditTwilioSMSConfigView : NordabexUserControl
    {
        public EditTwilioSMSConfigView()
        {
            this.InitializeComponent();
        }
    }
}
