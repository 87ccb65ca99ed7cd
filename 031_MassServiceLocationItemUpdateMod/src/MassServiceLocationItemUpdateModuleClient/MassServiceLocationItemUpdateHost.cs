/*
 * Windows Forms host that places MassServiceLocationItemUpdateView in its element host and sets
 * the window's size, title and resizable border.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;

namespace MassServiceLocationItemUpdateModuleClient
{
    public class MassServiceLocationItemUpdateHost : NordabexBaseElementHostForm
    {
        public MassServiceLocationItemUpdateHost()
        {
            InitializeComponent();
            this.ElementHost.Child = new MassServiceLocationItemUpdateView();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(400, 245);
            this.Name = "MassServiceLocationItemUpdate";
            this.ResumeLayout(false);
            Text = "Mass Service Location Item Update";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
