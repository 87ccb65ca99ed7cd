/*
 * Edits one certificate number and its active flag in a dialog opened from an EditTestingCompany
 * form. FormLoad prepares the first row of DataSource and binds it to the controls. IsValidData
 * asks the parent form whether the number is unique. Save runs that check first. If the parent is
 * still adding its own record, the data is merged into the parent's dataset. Otherwise the data is
 * sent as XML to the remote code library service. The outcome depends on both this form's mode and
 * the parent's mode.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditTestingCertificate : NordabexBaseEditForm
    {
        DataTable dtbTestingCertificate = new DataTable();
        private NordabexGroupBox grpCertificateDetails;
        private NordabexCheckBox chkIsActive;
        private NordabexLblStrTxtGrp ltgCertificateNo;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public EditTestingCertificate()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCertificateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCertificateNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCertificateDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(223, 89);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpCertificateDetails
            // 
            this.grpCertificateDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCertificateDetails.Controls.Add(this.ltgCertificateNo);
            this.grpCertificateDetails.Controls.Add(this.chkIsActive);
            this.grpCertificateDetails.Location = new System.Drawing.Point(10, 10);
            this.grpCertificateDetails.Name = "grpCertificateDetails";
            this.grpCertificateDetails.Size = new System.Drawing.Size(370, 66);
            this.grpCertificateDetails.TabIndex = 0;
            this.grpCertificateDetails.TabStop = false;
            this.grpCertificateDetails.Tag = "grpCertificateDetails";
            this.grpCertificateDetails.Text = "Certificate number details";
            // 
            // ltgCertificateNo
            // 
            this.ltgCertificateNo.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ltgCertificateNo.CausesValidation = false;
            this.ltgCertificateNo.IsMandatory = true;
            this.ltgCertificateNo.LabelText = "Certificate number:";
            this.ltgCertificateNo.Location = new System.Drawing.Point(10, 20);
            this.ltgCertificateNo.Name = "ltgCertificateNo";
            this.ltgCertificateNo.Size = new System.Drawing.Size(285, 36);
            this.ltgCertificateNo.TabIndex = 10;
            this.ltgCertificateNo.Tag = "ltgCertificateNo";
            this.ltgCertificateNo.TextBoxMaxLength = 10;
            this.ltgCertificateNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(305, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // EditTestingCertificate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(388, 119);
            this.Controls.Add(this.grpCertificateDetails);
            this.Name = "EditTestingCertificate";
            this.Text = "Edit Testing Certificate";
            this.Controls.SetChildIndex(this.grpCertificateDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCertificateDetails.ResumeLayout(false);
            this.grpCertificateDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Stamps the current user on the first row before binding, so every save carries who made
        /// the change.
        /// </summary>
        public override void FormLoad()
        {
            base.FormLoad();
            if (DataSource != null)
            {
                ((DataTable)DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                // New certificates start active, whatever the designer's checkbox default is.
                if (FormMode == (int)Enumerations.FormMode.ADD)
                {
                    ((DataTable)DataSource).Rows[0]["IsActive"] = true;
                }
                // Only when the parent company already exists does this record get a key column,
                // used for saving edits on the server.
                if (FormParent.FormMode == (int)Enumerations.FormMode.EDIT)
                {
                    // When the parent is in edit mode and this form is adding, the certificate
                    // number is seeded with "0".
                    if (FormMode == (int)Enumerations.FormMode.ADD)
                    {
                        ((DataTable)DataSource).Rows[0]["CertificateNo"] = "0";
                    }
                    PrimaryKey = "CertID";
                }
                ((DataTable)DataSource).AcceptChanges();
                // AcceptChanges just before this call marks the stamped and defaulted values as
                // unchanged, so they are not treated as edits the user made.
                SetDataBindings();
            }
        }

        public override bool IsValidData()
        {
            // The uniqueness check runs only while the parent is adding or editing; in any other
            // parent mode the data is accepted.
            if ((FormParent.FormMode == (int)Enumerations.FormMode.ADD) || (FormParent.FormMode == (int)Enumerations.FormMode.EDIT))
            {
                // The trimmed text, this form's mode (converted by name to the enum) and the first
                // row's TestingCertID are passed to the parent. The parent decides uniqueness, so
                // an empty entry is judged there too.
                bool blnValidate = ((EditTestingCompany)FormParent).ValidateUniqueness(ltgCertificateNo.TextBoxText.Trim(), (Enumerations.FormMode)Enum.Parse(typeof(Enumerations.FormMode), FormMode.ToString()), Convert.ToInt64(((DataSet)DataSource).Tables["TestingCompanyCertificate"].Rows[0]["TestingCertID"]));
                if (blnValidate == false)
                {
                    SetError(ltgCertificateNo, Globalization.GetMessage(128.ToString()));
                    return blnValidate;
                }
                else
                {
                    // The error is cleared only if the text box itself is valid, so a mandatory or
                    // format error raised by the control stays visible.
                    if (ltgCertificateNo.NordabexTextBox.IsValid)
                    {
                        this.ClearError(ltgCertificateNo);
                    }
                }
                return blnValidate;
            }
            return true;
        }

        protected override bool Save()
        {
            try
            {
                if (IsValidData())
                {
                    // If the parent record is still unsaved, nothing goes to the server yet; the
                    // rows travel with the parent's dataset instead.
                    if (FormParent.FormMode == (int)Enumerations.FormMode.ADD)
                    {
                        FormParent.MergeInfo((DataSet)DataSource);
                    }
                    else
                    {
                        // GetXML is called before branching, so create and edit send the same
                        // serialized payload.
                        string strXmlTestingCompany = GetXML();
                        if (FormMode == (int)Enumerations.FormMode.ADD)
                        {
                            RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.CreateTestingCompanyCertificate(strXmlTestingCompany));
                        }
                        else
                        {
                            RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditTestingCompanyCertificate(strXmlTestingCompany));
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (FacadeException fe)
            {
                // Facade errors are turned into a message by CustomMessage.Get, which also
                // receives eprValidate and this form.
                MessageBox.Show(this, CustomMessage.Get(fe, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception et)
            {
                MessageBox.Show(this, CustomMessage.Get(et, Enumerations.ErrorType.UNKNOWN_ERROR), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only after an exception, so a failed save reports false and the dialog can
            // stay open.
            return false;
        }

        #endregion

    }
}
