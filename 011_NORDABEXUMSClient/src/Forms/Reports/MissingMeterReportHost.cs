/*
 * Hosts a new missing meter report view in a resizable window with no icon; its client area, 585
 * by 450, is shorter than its sibling hosts'.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Reports;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class MissingMeterReportHost : NordabexBaseElementHostForm
    {
        public MissingMeterReportHost() : base(new MissingMeterReportView()) => InitializeComponent();

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(585, 450);
            this.Name = "MissingMeterReport";
            this.ResumeLayout(false);

            Text = "Missing Meter Report";
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
        }

        #endregion
    }
}
