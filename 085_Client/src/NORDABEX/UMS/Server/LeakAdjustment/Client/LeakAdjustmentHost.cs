/*
 * Windows Forms window hosting the leak adjustment WPF view in its ElementHost;
 * LeakAdjustmentController.Show takes the view from here, then replaces this border and size.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    public class LeakAdjustmentHost : NordabexBaseElementHostForm
    {
        private System.ComponentModel.IContainer components = null;
        public LeakAdjustmentHost()
        {
            InitializeComponent();
            // Show reads this child back as the IUmsView it binds.
            ElementHost.Child = new View();
        }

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
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(600, 675);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "LeakAdjustmentForm";
            this.ShowIcon = false;
            this.Text = "Leak Adjustment";

            this.ResumeLayout(false);
        }
    }
}
