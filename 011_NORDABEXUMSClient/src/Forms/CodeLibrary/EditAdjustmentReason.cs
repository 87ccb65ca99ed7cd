/*
 * Edits one adjustment reason record. The designer lays out a code box, a description box and an
 * Active check box inside a group box, and the base edit form supplies the OK/Cancel group and the
 * error provider. PreLoadData builds or reuses the "AdjustmentReason" data source and binds the
 * controls. Save then stamps the first row of that table with the user, company, active flag and,
 * for new rows, a timestamp, and sends the data set's XML to the remote code library service. Save
 * depends on that table having been prepared with at least one row.
 */
namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.Interfaces;

    public class EditAdjustmentReason : NordabexBaseEditForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Description entry: mandatory, alphanumeric, at most 25 characters.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAdjReason;
        /// <summary>
        /// Code entry: mandatory, alphanumeric with no spaces, at most 6 characters;
        /// DisplayTextInUpperCase may switch it to upper case.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAdjReasonCode;
        /// <summary>
        /// Starts checked, so a new record defaults to active; Save turns its state into the
        /// IsActive column.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAdjustmentReason;

        // <summary>
        // Constructor for EditAdjustmentReason
        // </summary>
        public EditAdjustmentReason()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Form.CancelButton makes the Esc key click the shared Cancel button.
            this.CancelButton = this.ocgOKCancel.NordabexCancelBtn;
        }

        // <summary>
        // Handle overall Dispose of this form
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the designer container; the base class is disposed
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Designer generated code
        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAdjustmentReason = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAdjReason = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAdjReasonCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpAdjustmentReason.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 137);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpAdjustmentReason
            // 
            this.grpAdjustmentReason.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAdjustmentReason.Controls.Add(this.ltgAdjReason);
            this.grpAdjustmentReason.Controls.Add(this.ltgAdjReasonCode);
            this.grpAdjustmentReason.Controls.Add(this.chkIsActive);
            this.grpAdjustmentReason.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAdjustmentReason.Location = new System.Drawing.Point(10, 10);
            this.grpAdjustmentReason.Name = "grpAdjustmentReason";
            this.grpAdjustmentReason.Size = new System.Drawing.Size(276, 112);
            this.grpAdjustmentReason.TabIndex = 1;
            this.grpAdjustmentReason.TabStop = false;
            this.grpAdjustmentReason.Tag = "grpAdjustmentReason";
            this.grpAdjustmentReason.Text = "";
            // 
            // ltgAdjReason
            // 
            this.ltgAdjReason.Expression = "";
            this.ltgAdjReason.IsMandatory = true;
            this.ltgAdjReason.IsRequired = false;
            this.ltgAdjReason.LabelTabIndex = 0;
            this.ltgAdjReason.LabelText = "Description:";
            this.ltgAdjReason.LabelWidth = 62;
            this.ltgAdjReason.Location = new System.Drawing.Point(10, 66);
            this.ltgAdjReason.Name = "ltgAdjReason";
            this.ltgAdjReason.Size = new System.Drawing.Size(256, 36);
            this.ltgAdjReason.TabIndex = 20;
            this.ltgAdjReason.Tag = "ltgDescription";
            this.ltgAdjReason.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAdjReason.TextBoxCausesValidation = true;
            this.ltgAdjReason.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAdjReason.TextBoxEnabled = true;
            this.ltgAdjReason.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAdjReason.TextBoxHeight = 20;
            this.ltgAdjReason.TextBoxMaxLength = 25;
            this.ltgAdjReason.TextBoxMultiline = false;
            this.ltgAdjReason.TextBoxPasswordChar = '\0';
            this.ltgAdjReason.TextBoxReadOnly = false;
            this.ltgAdjReason.TextBoxTabIndex = 1;
            this.ltgAdjReason.TextBoxText = "";
            this.ltgAdjReason.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAdjReason.TextBoxWidth = 256;
            this.ltgAdjReason.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgAdjReason.ViewEnabled = false;
            // 
            // ltgAdjReasonCode
            // 
            this.ltgAdjReasonCode.Expression = "";
            this.ltgAdjReasonCode.IsMandatory = true;
            this.ltgAdjReasonCode.IsRequired = false;
            this.ltgAdjReasonCode.LabelTabIndex = 0;
            this.ltgAdjReasonCode.LabelText = "Code:";
            this.ltgAdjReasonCode.LabelWidth = 32;
            this.ltgAdjReasonCode.Location = new System.Drawing.Point(10, 20);
            this.ltgAdjReasonCode.Name = "ltgAdjReasonCode";
            this.ltgAdjReasonCode.Size = new System.Drawing.Size(67, 36);
            this.ltgAdjReasonCode.TabIndex = 10;
            this.ltgAdjReasonCode.Tag = "ltgCode";
            this.ltgAdjReasonCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAdjReasonCode.TextBoxCausesValidation = true;
            this.ltgAdjReasonCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAdjReasonCode.TextBoxEnabled = true;
            this.ltgAdjReasonCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAdjReasonCode.TextBoxHeight = 20;
            this.ltgAdjReasonCode.TextBoxMaxLength = 6;
            this.ltgAdjReasonCode.TextBoxMultiline = false;
            this.ltgAdjReasonCode.TextBoxPasswordChar = '\0';
            this.ltgAdjReasonCode.TextBoxReadOnly = false;
            this.ltgAdjReasonCode.TextBoxTabIndex = 1;
            this.ltgAdjReasonCode.TextBoxText = "";
            this.ltgAdjReasonCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAdjReasonCode.TextBoxWidth = 67;
            this.ltgAdjReasonCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericNoSpace;
            this.ltgAdjReasonCode.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 10;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 137);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 30;
            // 
            // EditAdjustmentReason
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 167);
            this.Controls.Add(this.grpAdjustmentReason);
            this.Name = "EditAdjustmentReason";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Adjustment Reason";
            this.Controls.SetChildIndex(this.grpAdjustmentReason, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAdjustmentReason.ResumeLayout(false);
            this.grpAdjustmentReason.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        // <summary>
        // Method for Pre Loading Form Data
        // Returns false if there was a loading problem
        // </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Runs first, so the code box's casing is set before the data is bound.
                this.DisplayTextInUpperCase();
                // A data source handed in by the caller is kept; an "AdjustmentReason" source is
                // built only when none is present.
                if (this.DataSource == null)
                {
                    this.BuildDataSource("AdjustmentReason");
                }

                this.SetDataBindings();
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fcx)
            {
                // Facade errors show their own message, while other exceptions are formatted by
                // CustomMessage.Get; either way the caller gets false instead of an exception.
                MessageBox.Show(this, fcx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
        }

        // <summary>
        // Adds the current user, company and active flag to the DataSet before saving
        // on ADD or EDIT
        // Bring up Message Box if the data save did not work...Return false!
        // </summary>
        protected override bool Save()
        {
            try
            {
                // The table may lack the audit columns, so each is added as Int32 on the first
                // save; later saves find them and skip the add.
                if (!((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Add(new DataColumn("UserAltered", typeof(Int32)));
                }
                if (!((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Contains("CompanyID"))
                {
                    ((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Add(new DataColumn("CompanyID", typeof(Int32)));
                }                
                ((DataSet)DataSource).Tables["AdjustmentReason"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                ((DataSet)DataSource).Tables["AdjustmentReason"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

                // IsActive is stored as an integer flag: a checked box writes 1 and an unchecked
                // box writes 0. Only Rows[0] is written here and above, so the table must hold at
                // least one row.
                if ( !((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Contains("IsActive"))
                {
                        ((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Add(new DataColumn("IsActive", typeof(Int32)));
                }
                ((DataSet)DataSource).Tables["AdjustmentReason"].Rows[0]["IsActive"] = chkIsActive.Checked == true ? 1 : 0;
                

                // Only new rows get DateAltered, set to the local clock time; an edit leaves any
                // existing DateAltered value as it is.
                if (FormMode == (int)Globals.eFormMode.AddRow)
                {
                    if (!((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Contains("DateAltered"))
                    {
                        ((DataSet)DataSource).Tables["AdjustmentReason"].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                    }
                    ((DataSet)DataSource).Tables["AdjustmentReason"].Rows[0]["DateAltered"] = DateTime.Now;
                    // The service receives the whole data set as GetXML output, including the
                    // columns set above, so they must be filled in before this call.
                    RemoteObjects.Invoke<ICodeLibrary>(
                        delegate (ICodeLibrary objCodeLibrary)
                        {
                            objCodeLibrary.CreateAdjustmentReason(GetXML());
                        }
                    );

                }
                else
                {
                    RemoteObjects.Invoke<ICodeLibrary>(
                        delegate (ICodeLibrary objCodeLibrary)
                        {
                            objCodeLibrary.EditAdjustmentReason(GetXML());
                        }
                    );
                }
                // This line is reached only when the remote call finished without throwing.
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fcx)
            {
                // For save errors, the error provider and the form are passed to CustomMessage.Get
                // together with the exception.
                MessageBox.Show(this, CustomMessage.Get(fcx, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
            }
        }

        /// <summary>
        /// Forces upper-case input in the code box only when the global setting is on; the
        /// description box keeps its designer casing of Normal.
        /// </summary>
        private void DisplayTextInUpperCase()
        {           
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgAdjReasonCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;               
            }
        }
    }
}
