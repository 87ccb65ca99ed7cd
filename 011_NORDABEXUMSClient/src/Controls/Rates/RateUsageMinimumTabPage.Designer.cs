using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    /// <summary>
    /// Rate usage minimum tab page
    /// </summary>
    partial class RateUsageMinimumTabPage
    {
        private Presentation.Forms.FormElementHost _rateUsageMinimumHost;
        private RateUsageMinimumControl _wpfControl;
        private void InitializeComponent() {
            this._rateUsageMinimumHost = new Presentation.Forms.FormElementHost();
            this._wpfControl = new RateUsageMinimumControl();
            this.SuspendLayout();
            // 
            // _rateUsageMinimumHost
            // 
            this._rateUsageMinimumHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rateUsageMinimumHost.Location = new System.Drawing.Point(0, 0);
            this._rateUsageMinimumHost.Name = "_rateUsageMinimumHost";
            this._rateUsageMinimumHost.Size = new System.Drawing.Size(200, 100);
            this._rateUsageMinimumHost.TabIndex = 0;
            this._rateUsageMinimumHost.Child = this._wpfControl;
            // 
            // RateUsageMinimumTabPage
            // 
            this.Controls.Add(this._rateUsageMinimumHost);
            this.Name = "RateUsageMinimumTabPage";
            this.Size = new System.Drawing.Size(478, 454);
            this._rateUsageMinimumHost.ResumeLayout(false);
            this.ResumeLayout(false);

        }

      
    }
}
