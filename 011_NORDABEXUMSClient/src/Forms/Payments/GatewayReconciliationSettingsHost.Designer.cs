namespace NORDABEX.UMS.Client.Forms.Payments
{
    partial class GatewayReconciliationSettingsHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // BackgroundImageLayout
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;

            // 
            // EditGatewayReconciliationSettings
            // 
            this.ClientSize = new System.Drawing.Size(350, 250);
            this.Name = "EditGatewayRecSettings";
            this.ResumeLayout(false);
            this.Text = "Edit Gateway Reconciliation Settings";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;

        }

        #endregion
    }
}
