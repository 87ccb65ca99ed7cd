/*
 * Window sized 800 by 550 and titled Application Setup; once its layout is set, its element host
 * shows a new ApplicationSetupControl.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class ApplicationSetup : NordabexBaseElementHostForm
    {       
        public ApplicationSetup()
        {           
            InitializeComponent(); 
            ElementHost.Child = new ApplicationSetupControl();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();           
            // 
            // ApplicationSetup
            // 
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.Name = "ApplicationSetup";
            this.Text = "Application Setup";
            this.ResumeLayout(false);
        }
    }
}
