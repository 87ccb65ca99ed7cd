/*
 * Hosts a new deposit transfer history report view in a resizable window with no icon and a client
 * area that starts at 585 by 550.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Reports;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public class DepositTransferHistoryReportHost : NordabexBaseElementHostForm
    {
        public DepositTransferHistoryReportHost() : base(new DepositTransferHistoryReportView()) => InitializeComponent();

        #region Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(585, 550);
            this.Name = "DepositTransferHistoryReport";
            this.ResumeLayout(false);

            Text = "Deposit Transfer History Report";
            FormBorderStyle = FormBorderStyle.Sizable;
            ShowIcon = false;
        }

        #endregion
    }
}
