/*
 * WinForms MDI host for the DrabeRio WPF view; Controller.Show relies on the element host child
 * being that view.
 */
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;

using NORDABEX.UMS.Client.DrabeRioClient;

namespace NORDABEX.UMS.Client.DrabeRioClient
{
    public class DrabeRioHost : NordabexBaseElementHostForm
    {
        public DrabeRioHost()
        {
            InitializeComponent();
            // The child is set after InitializeComponent so the base form's element host already
            // exists.
            this.ElementHost.Child = new View();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Popup += new System.Windows.Forms.PopupEventHandler(this.ttpCellInfo_Popup);
            // 
            // DrabeRioHost
            //
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(600, 483);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Name = "DrabeRioHost";
            this.ShowIcon = false;
            this.Text = "DrabeRio Distribution";
            this.ResumeLayout(false);
        }

        private void ttpCellInfo_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
        {

        }
    }
}
