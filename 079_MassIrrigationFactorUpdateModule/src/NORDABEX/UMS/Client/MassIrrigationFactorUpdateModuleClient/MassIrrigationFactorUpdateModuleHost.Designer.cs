using System.ComponentModel;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient
{
    public partial class MassIrrigationFactorUpdateModuleHost
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MassIrrigationFactorUpdateModuleHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 487);
            this.Name = "MassIrrigationFactorUpdateModuleHost";
            this.Text = "Mass Irrigation Factor Update";
            this.ResumeLayout(false);
        }
    }
}
