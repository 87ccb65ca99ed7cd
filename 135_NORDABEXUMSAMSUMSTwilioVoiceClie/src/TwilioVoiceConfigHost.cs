using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client
{

    /// <summary>
    /// TwilioVoiceConfigHost serves as host to the TwilioVoiceConfig view. 
    /// The view allows the user to manage the twilio voice configurations.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.Presentation.Forms.NordabexBaseElementHostForm" />
    internal class TwilioVoiceConfigHost : NordabexBaseElementHostForm
    {
        /// <summary>
        /// Hosts the list view for managing configurations. It passes false to the base form, like
        /// the edit host does, and it does not override OnRequestClose.
        /// </summary>
        public TwilioVoiceConfigHost()
            : base(new NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Views.TwilioVoiceConfigView(), false)
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TwilioVoiceConfig
            // 
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(615, 385);
            this.Name = "TwilioVoiceConfig";
            this.ResumeLayout(false);
            this.Text = "Twilio Voice Configuration";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
        #endregion
    }
}
