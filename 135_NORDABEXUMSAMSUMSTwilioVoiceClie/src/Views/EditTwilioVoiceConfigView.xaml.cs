using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Views
{
    /// <summary>
    /// Interaction logic for EditTwilioVoiceConfigView.xaml
    /// </summary>
    public partial class EditTwilioVoiceConfigView : NordabexUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditTwilioVoiceConfigView"/> class.
        /// </summary>
        public EditTwilioVoiceConfigView()
        {
            // Builds the controls declared in the matching XAML; it must run before the view is
            // shown.
            this.InitializeComponent();
        }
    }
}
