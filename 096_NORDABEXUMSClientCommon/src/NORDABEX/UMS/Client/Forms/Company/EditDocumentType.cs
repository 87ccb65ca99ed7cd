/*
 * A dialog for creating or editing a company document type with a code, a description and a
 * secured flag. PreLoadData defaults the company to the logged-in one, applies the upper-case
 * option to the code box, and either builds a new data source or binds the supplied one. Save
 * writes CompanyID into the first row of the bound DataSet, serialises it to XML and passes it to
 * ICompany.CreateOrEditDocumentType, a single call for both new and existing records. Errors in
 * either step are shown in a message box and reported as false.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// This form is used to create a new Document Type
    /// </summary>
    public class EditDocumentType : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDocumentTypeDetails;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDocumentCode;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDocumentType;
        NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsSecured;

        int intDocumentTypeID;

        /// <summary>
        /// Left at 0, it is replaced in PreLoadData by AccessManager.CompanyID.
        /// </summary>
        public int CompanyID { get; set; }

        public int DocumentTypeID
        {
            get { return this.intDocumentTypeID; }
            set { this.intDocumentTypeID = value; }
        }

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditDocumentType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the code box is affected, and only when the company option is on; the casing is
        /// never switched back to Normal here.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.IsTextUpperCase)
                ltgDocumentCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
        }

        /// <summary>
        /// Override the PreLoadData to initialise 
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                if (this.CompanyID == 0)
                    this.CompanyID = AccessManager.CompanyID;

                DisplayTextInUpperCase();

                // Unlike a mode check, the choice rests only on whether a data source was
                // supplied: null builds a new one, anything else is bound.
                if (DataSource == null)
                    BuildDataSource();
                else
                    SetDataBindings();

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message,
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Handled),
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
        }

        protected override bool Save()
        {
            try
            {
                // The cast requires a DataSet; a DataTable source would throw and be reported
                // through the general catch as Unhandled.
                System.Data.DataSet dsDocumentType = (System.Data.DataSet)DataSource;

                // The added column has no type, so it defaults to string. The company id is
                // written into row 0 of the live bound data, not a copy.
                if (!dsDocumentType.Tables[0].Columns.Contains("CompanyID"))
                    dsDocumentType.Tables[0].Columns.Add("CompanyID");
                dsDocumentType.Tables[0].Rows[0]["CompanyID"] = CompanyID;
                // AcceptChanges only resets row states; GetXml writes the current values either
                // way.
                dsDocumentType.Tables[0].AcceptChanges();

                string strDocumentTypeXML = dsDocumentType.GetXml();

                RemoteObjects.Invoke<ICompany>(
                    r => r.CreateOrEditDocumentType(strDocumentTypeXML));

                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, this.eprValidate, this),
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                // Failures fall through to the shared return false below.
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Unhandled),
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return false;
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
            this.components = new System.ComponentModel.Container();
            this.grpDocumentTypeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDocumentType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDocumentCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsSecured = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDocumentTypeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 137);
            this.ocgOKCancel.TabIndex = 1;
            // 
            // grpDocumentTypeDetails
            // 
            this.grpDocumentTypeDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpDocumentTypeDetails.Controls.Add(this.ltgDocumentType);
            this.grpDocumentTypeDetails.Controls.Add(this.ltgDocumentCode);
            this.grpDocumentTypeDetails.Controls.Add(this.chkIsSecured);
            this.grpDocumentTypeDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDocumentTypeDetails.Name = "grpDocumentTypeDetails";
            this.grpDocumentTypeDetails.Size = new System.Drawing.Size(276, 112);
            this.grpDocumentTypeDetails.TabIndex = 0;
            this.grpDocumentTypeDetails.TabStop = false;
            this.grpDocumentTypeDetails.Tag = "grpDocumentTypeDetails";
            this.grpDocumentTypeDetails.Text = "Document Type Details";
            // 
            // ltgDocumentType
            // 
            this.ltgDocumentType.IsMandatory = true;
            this.ltgDocumentType.IsRequired = true;
            this.ltgDocumentType.LabelText = "Document type:";
            this.ltgDocumentType.Location = new System.Drawing.Point(10, 66);
            this.ltgDocumentType.Name = "ltgDocumentType";
            this.ltgDocumentType.Size = new System.Drawing.Size(256, 36);
            this.ltgDocumentType.TabIndex = 2;
            this.ltgDocumentType.Tag = "lcgDocumentTypeID";
            this.ltgDocumentType.TextBoxMaxLength = 50;
            this.ltgDocumentType.TextBoxTabIndex = 20;
            // 
            // ltgDocumentCode
            // 
            this.ltgDocumentCode.IsMandatory = true;
            this.ltgDocumentCode.IsRequired = true;
            this.ltgDocumentCode.LabelText = "Code:";
            this.ltgDocumentCode.Location = new System.Drawing.Point(10, 20);
            this.ltgDocumentCode.Name = "ltgDocumentCode";
            this.ltgDocumentCode.Size = new System.Drawing.Size(86, 36);
            this.ltgDocumentCode.TabIndex = 0;
            this.ltgDocumentCode.Tag = "ltgDocumentCode";
            this.ltgDocumentCode.TextBoxMaxLength = 6;
            this.ltgDocumentCode.TextBoxTabIndex = 10;
            // 
            // chkIsSecured
            // 
            this.chkIsSecured.AutoSize = true;
            this.chkIsSecured.FlatStyle = FlatStyle.System;
            this.chkIsSecured.Location = new System.Drawing.Point(107, 38);
            this.chkIsSecured.Name = "chkIsSecured";
            this.chkIsSecured.Size = new System.Drawing.Size(151, 18);
            this.chkIsSecured.TabIndex = 1;
            this.chkIsSecured.Tag = "chkIsSecured";
            this.chkIsSecured.Text = "Secure Document Type?";
            this.chkIsSecured.UseVisualStyleBackColor = false;
            // 
            // EditDocumentType
            //  
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 167);
            this.Controls.Add(this.grpDocumentTypeDetails);
            this.Name = "EditDocumentType";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Document Type";
            this.Controls.SetChildIndex(this.grpDocumentTypeDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDocumentTypeDetails.ResumeLayout(false);
            this.grpDocumentTypeDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
