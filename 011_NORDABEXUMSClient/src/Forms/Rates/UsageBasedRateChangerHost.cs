/*
 * Hosts the usage based rate changer view in a resizable 850 by 600 form with no icon, titled
 * Usage Based Rate Changer.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Rates;
using System.Windows;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class UsageBasedRateChangerHost : NordabexBaseElementHostForm
    {
        public UsageBasedRateChangerHost()
            : base(new UsageBasedRateChangerView())
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(850, 600);
            Name = "UsageBasedRateChanger";
            ResumeLayout(false);
            Text = "Usage Based Rate Changer";
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            ShowIcon = false;

        }
    }
}
