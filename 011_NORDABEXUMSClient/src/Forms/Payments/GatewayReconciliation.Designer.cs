namespace NORDABEX.UMS.Client.Forms.Payments
{
    partial class GatewayReconciliation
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
            // GatewayReconciliation
            // 
            this.ClientSize = new System.Drawing.Size(850, 600);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(850, 600);
            this.Name = "GatewayReconciliation";
            this.Text = "Gateway Reconciliation";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
        #endregion
    }

}
