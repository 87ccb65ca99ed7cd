/*
 * Resizable 630×575 window whose element host child, a new ManageInstallationsMasterView, is
 * assigned after size, name and title are set.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Inventory.ManageInstallations;

namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public class ManageInstallationsHost : NordabexBaseElementHostForm
    {
        public ManageInstallationsHost()
        {
            InitializeComponent();

            ElementHost.Child = new ManageInstallationsMasterView();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(630, 575);
            this.Name = "ManageInstallations";
            this.ResumeLayout(false);
            
            this.Text = "Manage Installations";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
