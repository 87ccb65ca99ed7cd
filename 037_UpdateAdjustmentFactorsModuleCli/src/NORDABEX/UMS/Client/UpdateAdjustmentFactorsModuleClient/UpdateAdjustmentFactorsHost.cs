/*
 * Resizable 600 by 460 Windows Forms window whose element host carries the WPF View that
 * Controller.Show binds to its controller.
 */
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient
{
    internal class UpdateAdjustmentFactorsHost : NordabexBaseElementHostForm
    {
        public UpdateAdjustmentFactorsHost()
        {
            this.InitializeComponent();

            base.ElementHost.Child = new View();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            base.ClientSize = new System.Drawing.Size(600, 460);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            base.Name = "UpdateAdjustmentFactorsHost";
            base.ShowIcon = false;
            this.Text = "Update Adjustment Factors";
            base.ResumeLayout(false);
        }
    }
}
