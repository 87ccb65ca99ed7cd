/*
 * Hosts the edit configuration view in a sizable Windows Forms dialog without an icon, and turns
 * the view's close request into the dialog result that the caller reads.
 */
using System.Windows.Forms;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Views;
using NORDABEX.UMS.Client.Presentation.Forms;


namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client
{
    internal class EditTwilioSMSConfigHost : NordabexBaseElementHostForm
    {
        public EditTwilioSMSConfigHost() : base(new EditTwilioSMSConfigView(), false)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(425, 229);
            this.Name = "EditTwilioSMSConfig";
            this.ResumeLayout(false);
            this.Text = @"Add/Edit Twilio SMS Configuration";

            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
        public override void OnRequestClose(bool? result)
        {
            // Only an explicit true gives OK; false and null both give Cancel.
            DialogResult = (result == true) ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }
    }
}
