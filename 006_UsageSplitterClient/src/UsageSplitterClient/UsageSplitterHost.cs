using NORDABEX.UMS.Client.Presentation.Forms;
using System.Drawing;
using System.Windows.Forms;

namespace UsageSplitterClient
{
    /// <summary>
    /// Windows Forms MDI child that hosts the WPF UsageSplitterView through its ElementHost.
    /// </summary>
    public class UsageSplitterHost : NordabexBaseElementHostForm
    {
        private System.ComponentModel.IContainer components = null;

        public UsageSplitterHost()
        {
            InitializeComponent();

            // The add-in reads this child back as the UsageSplitterView.
            ElementHost.Child = new UsageSplitterView();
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
            this.Name = "UsageSplitterForm";
            this.ShowIcon = false;
            this.Text = "Usage Splitter";
            this.ResumeLayout(false);
        }
    }
}
