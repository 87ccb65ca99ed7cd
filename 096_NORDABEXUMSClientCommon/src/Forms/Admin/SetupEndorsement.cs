/*
 * Window sized 525 by 325 and titled Setup Endorsement; after its layout is set, it creates a
 * SetupEndorsementControl, keeps it in a field and places it in the element host.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Admin
{
    public class SetupEndorsement : NordabexBaseElementHostForm
    {
        // UI
        private SetupEndorsementControl ContentControl = null;

        public SetupEndorsement() : base()
        {
            InitializeComponent();

            //*************************************
            // Other UI Component Initialization
            //*************************************

            ContentControl = new SetupEndorsementControl();
            ElementHost.Child = ContentControl;          
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();            
            // 
            // SetupEndorsement
            //             
            this.ClientSize = new System.Drawing.Size(525, 325);
            this.Name = "SetupEndorsement";            
            this.Text = "Setup Endorsement";            
            this.ResumeLayout(false);
        }
    }
}
