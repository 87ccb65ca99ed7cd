#pragma warning disable 1591

namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    partial class NordabexBaseEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }


                Closing -= new System.ComponentModel.CancelEventHandler(this.NordabexBaseEditForm_Closing);
                this.SizeChanged -= new System.EventHandler(this.NordabexBaseEditForm_SizeChanged);
                Load -= new System.EventHandler(this.NordabexBaseEditForm_Load);


                // Dispose the data source when closing the window
                object formDataSource = this.DataSource;
                if (formDataSource != null && formDataSource is System.IDisposable)
                {
                    ((System.IDisposable)formDataSource).Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NordabexBaseEditForm));
            this.eprValidate = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.ocgOKCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.SuspendLayout();
            // 
            // eprValidate
            // 
            this.eprValidate.ContainerControl = this;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnCausesValidation = true;
            this.ocgOKCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ocgOKCancel.CancelBtnEnabled = true;
            this.ocgOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOKCancel.CancelBtnText = "Cancel";
            this.ocgOKCancel.Location = new System.Drawing.Point(127, 243);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnCausesValidation = true;
            this.ocgOKCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.OK;
            this.ocgOKCancel.OKBtnEnabled = false;
            this.ocgOKCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOKCancel.OKBtnText = "OK";
            this.ocgOKCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOKCancel.TabIndex = 0;
            this.ocgOKCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOKCancel_OKClicked);
            this.ocgOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // NordabexBaseEditForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.ocgOKCancel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "NordabexBaseEditForm";
            this.Text = "NordabexBaseEditForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NordabexBaseEditForm_Closing);
            this.SizeChanged += new System.EventHandler(this.NordabexBaseEditForm_SizeChanged);
            Load += new System.EventHandler(this.NordabexBaseEditForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprValidate;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgOKCancel;
    }
}
#pragma warning restore 1591
