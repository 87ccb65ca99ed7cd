/*
 * Hosts the backdated transactions report view in a resizable 550 by 450 form without an icon. The
 * view is handed to the base constructor, and InitializeComponent then sets the size and title.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Transactions;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    public class BackdatedTransactionsReportHost : NordabexBaseElementHostForm
    {
        public BackdatedTransactionsReportHost() : base(new BackdatedTransactionsReportView())
        {
            InitializeComponent();
        }

        #region "InitializeComponent"

        /// <summary>
        /// Initialize Component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BackdatedTransactionsReport
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(550, 450);
            this.Name = "BackdatedTransactionsReport";
            this.ResumeLayout(false);
            this.Text = "Backdated Transactions Report";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }

        #endregion
    }
}
