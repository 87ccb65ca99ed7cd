/*
 * Shows a new View inside the form's element host, in a resizable, iconless window with a 400 by
 * 245 client area and a fixed caption.
 */
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Addin.BraraLin
{
    public class BraraLinHost : NordabexBaseElementHostForm
    {
        public BraraLinHost()
        {
            InitializeComponent();
            // The controller takes this view from ElementHost.Child and sets its DataContext.
            this.ElementHost.Child = new View();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(400, 245);
            this.Name = "BraraLin";
            this.ResumeLayout(false);
            Text = "Finaled Accounts - Deposit Refunds";
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
        }
    }
}
