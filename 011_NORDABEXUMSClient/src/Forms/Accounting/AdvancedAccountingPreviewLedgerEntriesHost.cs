/*
 * Shows the ledger-entry preview view inside a sizable 700 by 500 form with no icon, attaching the
 * view after the form's own settings are applied.
 */
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Forms.Accounting
{
    public class AdvancedAccountingPreviewLedgerEntriesHost: NordabexBaseElementHostForm
    {
        public AdvancedAccountingPreviewLedgerEntriesHost() {
            InitializeComponent();
            this.ElementHost.Child = new AdvancedAccountingPreviewLedgerEntriesView();
        }

        void InitializeComponent()
        {
            SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(700, 500);
            this.Name = "PreviewLedgerEntries";
            this.ResumeLayout(false);
            this.Text = "Preview Ledger Entries";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }

}
