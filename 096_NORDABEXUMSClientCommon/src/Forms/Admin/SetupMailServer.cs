/*
 * Window sized 400 by 325 and titled Setup Mail Server; the constructor lays out the form first
 * and then places a new SetupMailServerControl, also kept in a field, in the element host.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupMailServer : NordabexBaseElementHostForm
    {        
        // UI
        private SetupMailServerControl ContentControl = null;

        public SetupMailServer()
            : base()
        {
            InitializeComponent();

            //*************************************
            // Other UI Component Initialization
            //*************************************

            ContentControl = new SetupMailServerControl();
            ElementHost.Child = ContentControl;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();            
            // 
            // SetupMailServer
            //             
            this.ClientSize = new System.Drawing.Size(400, 325);
            this.Name = "SetupMailServer";
            this.Text = "Setup Mail Server";
            this.ResumeLayout(false);

        }
    }
}
