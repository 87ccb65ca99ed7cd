/*
 * Hosts a DeleteWebLoginView in a Windows Forms window by passing the view and false to the
 * NordabexBaseElementHostForm constructor. The designer code sets only the size, scaling, name and
 * title. Dispose releases the components container before the base.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Common;

namespace NORDABEX.UMS.Client.Forms.Common
{
    public class DeleteWebLoginHost : NordabexBaseElementHostForm
    {
        private System.ComponentModel.IContainer components;

        public DeleteWebLoginHost()
            : base(new DeleteWebLoginView(), false)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DeleteWebLoginHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 273);
            this.Name = "DeleteWebLoginHost";
            this.Text = "Delete Location Associations";
            ResumeLayout(false);

        }
    }
}
