/*
 * Passes a new CustomFieldSetupView and the flag true to the base form's constructor, then sets
 * font-based scaling and a caption, and disposes its component container along with the form.
 */
using NORDABEX.UMS.Client.Forms.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Views.Admin;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Admin
{
    public class SetupCustomFieldsPresenter : NordabexBaseElementHostForm
    {
        private System.ComponentModel.IContainer components;

        public SetupCustomFieldsPresenter() : base(new CustomFieldSetupView(), true)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when Dispose is called explicitly; the base form is
            // disposed either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SetupCustomFieldsPresenter";
        }
    }
}
