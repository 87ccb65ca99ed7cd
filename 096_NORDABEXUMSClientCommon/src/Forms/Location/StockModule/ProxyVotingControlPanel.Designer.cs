namespace NORDABEX.UMS.Client.Common.Forms.Location.StockModule
{
    partial class ProxyVotingControlPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.Name = "ProxyVotingControlPanel";
            this.Text = "Proxy Voting Control Panel";
            this.ResumeLayout(false);
        }
    }
}
