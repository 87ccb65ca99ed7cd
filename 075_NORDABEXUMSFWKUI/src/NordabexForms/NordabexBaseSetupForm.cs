using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// Base of the setup forms (a setup screen opened from a parent form, or a process or
    /// transaction form). It is a NordabexBaseForm with a Close button in its lower right corner
    /// that the derived designers place and number. AccessManager does not disable a setup form's
    /// controls wholesale in View mode: each control decides from the form's mode through
    /// StateController.CheckFormMode, and a setup form with no mode of its own takes its parent's.
    /// </summary>
    public class NordabexBaseSetupForm : NordabexBaseForm
    {
        public NORDABEX.UMS.FWK.UI.Button.ImageButton btnClose;

        public NordabexBaseSetupForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.CausesValidation = false;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(520, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 99;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // NordabexBaseSetupForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 430);
            this.Controls.Add(this.btnClose);
            this.Name = "NordabexBaseSetupForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Closes the form; FormClosing handlers may still keep it open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
