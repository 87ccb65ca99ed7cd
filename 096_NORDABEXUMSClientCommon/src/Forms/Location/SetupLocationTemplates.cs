/*
 * Window sized 523 by 400 whose element host shows a new SetupLocationTemplatesControl; its layout
 * code sets no caption text.
 */
using NORDABEX.UMS.Client.Common.Controls.Location;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Common.Forms.Location
{
    public class SetupLocationTemplates : NordabexBaseElementHostForm
    {
        public SetupLocationTemplates()
        {            
            InitializeComponent();
            ElementHost.Child = new SetupLocationTemplatesControl();            
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SetupLocationTemplates
            // 
            this.ClientSize = new System.Drawing.Size(523, 400);
            this.Name = "SetupLocationTemplates";           
            this.ResumeLayout(false);

        }
    }
}
