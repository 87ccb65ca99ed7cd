/*
 * Creates or edits a single GL account, which has an account number, a description and an active
 * flag, through the base edit form's data binding. PreLoadData takes one of two paths. In New mode
 * it builds an empty source. Otherwise it reads the account ID from the first row of the supplied
 * DataSource, fetches that account remotely and binds the result. IsValidData checks only the
 * description length. Save writes the current user and company into the bound data, then calls
 * create or edit on the remote code library, unless an edited account that is being made inactive
 * still has associations, in which case it shows a report of them and does not save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Derives from the base edit form, which supplies the OK/Cancel group, FormMode, DataSource,
    /// binding, GetXML and SetError used below.
    /// </summary>
    public class EditGLAccount : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Captured once when the form is built, so the save path reads the user and company
        /// directly from NORDABEXInit instead of these copies.
        /// </summary>
        private int intUserID = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        private int intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        /// <summary>
        /// Starts empty and is replaced in PreLoadData, either by the built empty source or by the
        /// fetched account.
        /// </summary>
        private DataTable dtbGlAccountDetails = new DataTable();
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGLAccountDetails;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgGLAccount;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgGLAccountNo;
        /// <summary>
        /// Set from the incoming DataSource in PreLoadData and reused by Save for the association
        /// check; stays 0 in New mode.
        /// </summary>
        private int intGLAccountID = 0;
        /// <summary>
        /// True only while the form is in Edit mode with Active unchecked; Save reads it to decide
        /// whether existing associations block the save.
        /// </summary>
        private bool blninActive = false;
        NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;

        /// <summary>
        /// public method EditGLAccount
        /// setting controls and resource manager
        /// </summary>
		public EditGLAccount ()
		{
            InitializeComponent();
		}

        /// <summary>
        /// protected method Dispose
        /// release the components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// private method InitializeComponent
        /// modify control only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditGLAccount));
            this.grpGLAccountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgGLAccount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgGLAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpGLAccountDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(385, 137);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpGLAccountDetails
            // 
            this.grpGLAccountDetails.Controls.Add(this.ltgGLAccount);
            this.grpGLAccountDetails.Controls.Add(this.ltgGLAccountNo);
            this.grpGLAccountDetails.Controls.Add(this.chkIsActive);
            this.grpGLAccountDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGLAccountDetails.Location = new System.Drawing.Point(10, 10);
            this.grpGLAccountDetails.Name = "grpGLAccountDetails";
            this.grpGLAccountDetails.Size = new System.Drawing.Size(530, 112);
            this.grpGLAccountDetails.TabIndex = 1;
            this.grpGLAccountDetails.TabStop = false;
            this.grpGLAccountDetails.Text = "GL account details";
            // 
            // ltgGLAccount
            // 
            this.ltgGLAccount.Expression = "^[a-zA-Z0-9\\s.\\-_]+$";
            this.ltgGLAccount.IsMandatory = true;
            this.ltgGLAccount.IsRequired = false;
            this.ltgGLAccount.LabelTabIndex = 0;
            this.ltgGLAccount.LabelText = "Description:";
            this.ltgGLAccount.LabelWidth = 62;
            this.ltgGLAccount.Length = 0;
            this.ltgGLAccount.Location = new System.Drawing.Point(10, 66);
            this.ltgGLAccount.Name = "ltgGLAccount";
            this.ltgGLAccount.Size = new System.Drawing.Size(510, 36);
            this.ltgGLAccount.TabIndex = 30;
            this.ltgGLAccount.Tag = "ltgDescription";
            this.ltgGLAccount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGLAccount.TextBoxCausesValidation = true;
            this.ltgGLAccount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGLAccount.TextBoxEnabled = true;
            this.ltgGLAccount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGLAccount.TextBoxHeight = 20;
            this.ltgGLAccount.TextBoxMaxLength = 50;
            this.ltgGLAccount.TextBoxMultiline = false;
            this.ltgGLAccount.TextBoxPasswordChar = '\0';
            this.ltgGLAccount.TextBoxReadOnly = false;
            this.ltgGLAccount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgGLAccount.TextBoxTabIndex = 1;
            this.ltgGLAccount.TextBoxText = "";
            this.ltgGLAccount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgGLAccount.TextBoxWidth = 510;
            this.ltgGLAccount.Type = ((NORDABEX.UMS.FWK.UI.StringValidationExpression)(15));
            this.ltgGLAccount.ViewEnabled = false;
            // 
            // ltgGLAccountNo
            // 
            this.ltgGLAccountNo.Expression = "^[a-zA-Z0-9\\s\\.\\-_]+$";
            this.ltgGLAccountNo.IsMandatory = true;
            this.ltgGLAccountNo.IsRequired = false;
            this.ltgGLAccountNo.LabelTabIndex = 0;
            this.ltgGLAccountNo.LabelText = "Account#:";
            this.ltgGLAccountNo.LabelWidth = 55;
            this.ltgGLAccountNo.Length = 0;
            this.ltgGLAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgGLAccountNo.Name = "ltgGLAccountNo";
            this.ltgGLAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgGLAccountNo.TabIndex = 10;
            this.ltgGLAccountNo.Tag = "ltgGLAccountNo";
            this.ltgGLAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGLAccountNo.TextBoxCausesValidation = true;
            this.ltgGLAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGLAccountNo.TextBoxEnabled = true;
            this.ltgGLAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGLAccountNo.TextBoxHeight = 20;
            this.ltgGLAccountNo.TextBoxMaxLength = 50;
            this.ltgGLAccountNo.TextBoxMultiline = false;
            this.ltgGLAccountNo.TextBoxPasswordChar = '\0';
            this.ltgGLAccountNo.TextBoxReadOnly = false;
            this.ltgGLAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgGLAccountNo.TextBoxTabIndex = 1;
            this.ltgGLAccountNo.TextBoxText = "";
            this.ltgGLAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgGLAccountNo.TextBoxWidth = 256;
            this.ltgGLAccountNo.Type = ((NORDABEX.UMS.FWK.UI.StringValidationExpression)(15));
            this.ltgGLAccountNo.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(276, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(51, 15);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.CheckedChanged += new System.EventHandler(this.chkIsActive_CheckedChanged);
            // 
            // EditGLAccount
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(550, 167);
            this.Controls.Add(this.grpGLAccountDetails);
            this.Name = "EditGLAccount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditGLAccount";
            this.Text = "Edit GL Account";
            this.Controls.SetChildIndex(this.grpGLAccountDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpGLAccountDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region Event Handling
        /// <summary>
        /// event method chkIsActive_CheckedChanged
        /// validate for the inactive GL Account.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIsActive_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Active again, or any change in New mode, clears the flag, so in New mode an
            // unchecked box never triggers the association check.
            if ((this.FormMode == NORDABEX.UMS.FWK.UI.ControlEnumerations.ControlState.Edit)
                        && (chkIsActive.Checked == false))
            {
                blninActive = true;
            }
            else
            {
                blninActive = false;
            }
        }
        #endregion
        #region Method
        /// <summary>
        /// Public method PreLoadData
        /// fetch GL Account detail and show it to the control.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            try
            {
                if (this.FormMode == NORDABEX.UMS.FWK.UI.ControlEnumerations.ControlState.New)
                {
                    dtbGlAccountDetails = this.BuildDataSource(dtbGlAccountDetails);
                }
                else
                {
                    // The caller must supply a DataTable whose first row has GLAccountID; an empty
                    // table or a missing column falls to the general catch, which returns false.
                    this.intGLAccountID = Convert.ToInt32(((DataTable)this.DataSource).Rows[0]["GLAccountID"]);
                    // The fetched table replaces the caller's DataSource, so the bindings show the
                    // stored values rather than what was passed in.
                    dtbGlAccountDetails = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLib) => objCodeLib.FetchGLAccount(this.intGLAccountID));
                    DataSource = dtbGlAccountDetails;
                }
                // Bindings are set only after the source is settled in either branch.
                this.SetDataBindings();

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                // Server-side errors show their own message; any other failure gets a generic
                // retrieve message.
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Retrieve), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Protected method Save
        /// Save GL Account detail
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            
            try
            {
                DataSet dstGLVoid = new DataSet();

                // Both columns must exist before the two assignments below write into the first
                // row; AddColumns adds each only when missing, so a second Save does not add them
                // again.
                AddColumns();
                ((DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo.ToString();
                ((DataSet)this.DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID.ToString();

                if (this.FormMode == NORDABEX.UMS.FWK.UI.ControlEnumerations.ControlState.New)
                {
                    // New accounts skip the association check, and the serialized form data is
                    // sent as is.
                    RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLib) => objCodeLib.CreateGLAccount(this.GetXML()));
                }
                else
                {
                    // Asks the server for records tied to this account in the current company; any
                    // returned row counts as an association.
                    DataTable Dtb = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLib) => objCodeLib.ValidateGLAccountAssoc(this.intGLAccountID, NORDABEXInit.CompanyID));
                    Dtb.TableName = "AssoctdGLAccount";
                    // Example: an account with 2 associated rows and Active unchecked stops here;
                    // the same account with Active checked, or with 0 rows, goes on to
                    // EditGLAccount.
                    if ((Dtb.Rows.Count > 0) && (blninActive))
                    {
                        if (!dstGLVoid.Tables.Contains("AssoctdGLAccount"))
                            dstGLVoid.Tables.Add(Dtb);
                        // The report form opens over this form without a print dialog and lists
                        // the associated rows held in dstGLVoid.
                        NordabexReportBaseForm AssociatedGLAccount = new NordabexReportBaseForm(true) { ShowPrintDialog = false, OpenForm = this, Text = "" };
                        AssociatedGLAccount.GenerateReport(ControlEnumerations.ReportAction.RefreshReport,
                                            dstGLVoid, NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(156, // Associated GL Accounts
                                            NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0), dstGLVoid);
                        // The save is reported as not done, and nothing is sent to the server.
                        return false;
                    }
                    else
                    {
                        RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary objCodeLib) => objCodeLib.EditGLAccount(this.GetXML()));
                        return true;
                    }
                }
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                // Server exceptions go through CustomMessage with the form's error provider and
                // the form itself; other errors get a generic save message.
                MessageBox.Show(this, CustomMessage.Get(exp, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Only the first table of the DataSet held in DataSource is touched, and the columns are
        /// added without a type.
        /// </summary>
        private void AddColumns()
        {
            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("UserAltered"))
            {
                ((DataSet)this.DataSource).Tables[0].Columns.Add("UserAltered");
            }
            if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("CompanyID"))
            {
                ((DataSet)this.DataSource).Tables[0].Columns.Add("CompanyID");
            }
        }
        /// <summary>
        /// Public method IsValidData
        /// Validate GL Account detail
        /// </summary>
        /// <returns></returns>
        public override bool IsValidData()
        {
            try
            {
                // Only the description is length-checked; this method does not check the account
                // number. Example: " ab " trims to "ab", whose length is 2, so it fails; "Cash"
                // passes.
                if (this.ltgGLAccount.TextBoxText.Trim().Length < 4)
                {
                    // The message template is filled with the label without its trailing colon,
                    // "Description", and the minimum "4".
                    this.SetError(ltgGLAccount, CustomMessage.Get(Globalization.GetMessage
                                     (((int)Enumerations.ClientExceptionName.MSG_ISMINIMUMLENGTH).ToString()),
                                      new[] { this.ltgGLAccount.LabelText.TrimEnd(':'), "4" }));
                    return false;
                }
                else
                    return true;
            }
            catch (Exception exp)
            {
                // Any unexpected error during the check is shown as a load error and counts as
                // invalid.
                MessageBox.Show(this, CustomMessage.Get(exp, ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
