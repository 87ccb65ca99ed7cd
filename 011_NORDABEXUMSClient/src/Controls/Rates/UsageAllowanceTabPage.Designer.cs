using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// Usage allowance tab page
    /// </summary>
    partial class UsageAllowanceTabPage
    {
        private Presentation.Forms.FormElementHost _usageAllowanceHost;
        private UsageAllowanceControl _wpfControl;
        private void InitializeComponent() {
            this._usageAllowanceHost = new Presentation.Forms.FormElementHost();
            this._wpfControl = new UsageAllowanceControl();
            this.SuspendLayout();
            this._usageAllowanceHost.SuspendLayout();
            // 
            // _usageAllowanceHost
            // 
            this._usageAllowanceHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._usageAllowanceHost.Location = new System.Drawing.Point(0, 0);
            this._usageAllowanceHost.Name = "_usageAllowanceHost";
            this._usageAllowanceHost.Size = new System.Drawing.Size(200, 100);
            this._usageAllowanceHost.TabIndex = 0;
            this._usageAllowanceHost.Child = this._wpfControl;
            this.Controls.Add(this._usageAllowanceHost);
            this.Name = "UsageAllowanceTabPage";
            this.Size = new System.Drawing.Size(370, 369);
            this._usageAllowanceHost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
