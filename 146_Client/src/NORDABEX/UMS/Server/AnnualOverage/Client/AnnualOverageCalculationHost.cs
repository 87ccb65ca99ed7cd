/*
 * Windows Forms window that embeds the WPF View through its element host, with a resizable 600 by
 * 460 client area.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Server.AnnualOverage.Client
{
    public class AnnualOverageCalculationHost : NordabexBaseElementHostForm
    {
        private System.ComponentModel.IContainer components = null;

        public AnnualOverageCalculationHost()
        {
            InitializeComponent();

            // Set after InitializeComponent so the controller can find the view through
            // ElementHost.Child.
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
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(600, 460);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "AnnualOverageForm";
            this.ShowIcon = false;
            this.Text = "Annual Overage Calculator";
            this.ResumeLayout(false);
        }
    }
}
