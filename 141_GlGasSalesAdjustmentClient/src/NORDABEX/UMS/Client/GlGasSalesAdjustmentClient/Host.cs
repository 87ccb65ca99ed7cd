/*
 * A resizable Windows Forms window, initially 460 by 460, that hosts a new WPF View inside its
 * ElementHost.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.GlGasSalesAdjustmentClient
{
    public class Host : NordabexBaseElementHostForm
    {
        public Host()
        {
            InitializeComponent();
            ElementHost.Child = new View();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GlSalesAdjustmentReport
            // 
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(460, 460);
            this.Name = "GlSalesAdjustmentReport";
            this.ResumeLayout(false);

            this.Text = "GL Sales Adjustment Report";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
