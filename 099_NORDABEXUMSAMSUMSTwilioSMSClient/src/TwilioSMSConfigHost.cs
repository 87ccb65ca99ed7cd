/*
 * Hosts the Twilio SMS configuration view in a sizable Windows Forms window of 615 by 385 without
 * an icon. Unlike the edit host, it does not override close handling to set a dialog result.
 */
using System.Windows.Forms;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Views;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client
{
    internal class TwilioSMSConfigHost : NordabexBaseElementHostForm
    {
        public TwilioSMSConfigHost() : base(new TwilioSMSConfigView(), false)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(615, 385);
            this.Name = "TwilioSMSConfig";
            this.ResumeLayout(false);
            this.Text = @"Twilio SMS Configuration";

            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
