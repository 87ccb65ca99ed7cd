using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client
{

    /// <summary>
    /// EditTwilioVoiceConfigHost serves as host to the EditTwilioVoiceConfig view. 
    /// The view allows the user to add/edit a twilio voice configuration.
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.Presentation.Forms.NordabexBaseElementHostForm" />
    internal class EditTwilioVoiceConfigHost : NordabexBaseElementHostForm
    {
        /// <summary>
        /// The view is created here and handed to the base form. The second constructor argument is
        /// false, just as it is for the management screen host.
        /// </summary>
        public EditTwilioVoiceConfigHost()
            : base(new NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Views.EditTwilioVoiceConfigView(), false)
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
            // EditTwilioVoiceConfig
            // 
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(425, 340);
            this.Name = "EditTwilioVoiceConfig";
            this.ResumeLayout(false);
            this.Text = "Add/Edit Twilio Voice Configuration";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
        #endregion

        /// <summary>
        /// Forces Form to close.
        /// </summary>
        public override void OnRequestClose(bool? result)
        {
            // Only an explicit true counts as OK; both false and null close the dialog as Cancel,
            // so callers can test for DialogResult.OK alone.
            DialogResult = (result == true) ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
