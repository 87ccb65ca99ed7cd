using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Views
{
    /// <summary>
    /// Interaction logic for TwilioVoiceConfigView.xaml
    /// </summary>
    public partial class TwilioVoiceConfigView : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TwilioVoiceConfigView"/> class.
        /// </summary>
        public TwilioVoiceConfigView()
        {
            // Builds the controls declared in the matching XAML; it must run before the view is
            // shown.
            this.InitializeComponent();
        }
    }
}
