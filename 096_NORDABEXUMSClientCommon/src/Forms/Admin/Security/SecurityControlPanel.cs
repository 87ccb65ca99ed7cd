/*
 * Window sized 750 by 500 and titled Security Control Panel; it creates a
 * SecurityControlPanelControl, keeps it in a read-only field and shows it in the element host.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin.Security;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin.Security
{
    public class SecurityControlPanel : NordabexBaseElementHostForm
    {
        private readonly SecurityControlPanelControl SecurityControlPanelControl;

        public SecurityControlPanel()
        {            
            InitializeComponent();
            SecurityControlPanelControl = new SecurityControlPanelControl();
            ElementHost.Child = SecurityControlPanelControl;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();            
            // 
            // SecurityControlPanel
            //             
            this.ClientSize = new System.Drawing.Size(750, 500);
            this.Name = "SecurityControlPanel";
            this.Text = "Security Control Panel";
            this.ResumeLayout(false);

        }
    }
}
