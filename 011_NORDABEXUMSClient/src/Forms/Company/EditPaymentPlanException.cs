/*
 * Shows a dialog for picking a bill plan condition and entering a count and a number of months for
 * a payment plan exception, then sends the record to a remote company service. FormLoad fills the
 * condition list from a remote call and binds the controls, seeds default values when adding, and
 * locks the condition when editing. Changing the condition resets the allowed ranges of the two
 * number boxes. Save stamps the current user on the first PaymentPlanExc row, turns the data into
 * XML and calls create or edit according to FormMode.
 */
namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// EditPaymentPlanException_frm class.
    /// Form to add or edit a payment plan exception.
    /// </summary>
    public class EditPaymentPlanException : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPaymentPlanException;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBillPlanConditionID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgExcptCount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMonths;
        private System.ComponentModel.IContainer components;

        public EditPaymentPlanException()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Flag to eliminate controls.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            components = new System.ComponentModel.Container();
            this.grpPaymentPlanException = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgExcptCount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgBillPlanConditionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpPaymentPlanException.SuspendLayout();
            this.SuspendLayout();

            this.ocgOKCancel.Location = new System.Drawing.Point(151, 136);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            // 
            // grpPaymentPlanException
            // 
            this.grpPaymentPlanException.Controls.Add(this.ltgMonths);
            this.grpPaymentPlanException.Controls.Add(this.ltgExcptCount);
            this.grpPaymentPlanException.Controls.Add(this.lcgBillPlanConditionID);
            this.grpPaymentPlanException.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPaymentPlanException.Location = new System.Drawing.Point(10, 10);
            this.grpPaymentPlanException.Name = "grpPaymentPlanException";
            this.grpPaymentPlanException.Size = new System.Drawing.Size(298, 113);
            this.grpPaymentPlanException.TabIndex = 10;
            this.grpPaymentPlanException.TabStop = false;
            this.grpPaymentPlanException.Tag = "grpPaymentPlanException";
            this.grpPaymentPlanException.Text = "Payment plan exception";
            // 
            // ltgMonths
            // 
            this.ltgMonths.AllowNegative = false;
            this.ltgMonths.CausesValidation = true;
            this.ltgMonths.compareValidation = false;
            this.ltgMonths.ControlToCompare = null;
            this.ltgMonths.IsMandatory = true;
            this.ltgMonths.IsRequired = false;
            this.ltgMonths.LabelTabIndex = 0;
            this.ltgMonths.LabelText = "Months:";
            this.ltgMonths.LabelWidth = 43;
            this.ltgMonths.Location = new System.Drawing.Point(70, 67);
            this.ltgMonths.MaximumValue = ((long)(60));
            this.ltgMonths.MinimumValue = ((long)(1));
            this.ltgMonths.Name = "ltgMonths";
            this.ltgMonths.Size = new System.Drawing.Size(70, 36);
            this.ltgMonths.TabIndex = 40;
            this.ltgMonths.Tag = "ltgMonths";
            this.ltgMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMonths.TextBoxCausesValidation = true;
            this.ltgMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMonths.TextBoxEnabled = true;
            this.ltgMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMonths.TextBoxHeight = 20;
            this.ltgMonths.TextBoxMaxLength = 2;
            this.ltgMonths.TextBoxMultiline = false;
            this.ltgMonths.TextBoxPasswordChar = '\0';
            this.ltgMonths.TextBoxReadOnly = false;
            this.ltgMonths.TextBoxTabIndex = 2;
            this.ltgMonths.TextBoxText = "";
            this.ltgMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMonths.TextBoxWidth = 50;
            this.ltgMonths.ValueToCompare = null;
            // 
            // ltgExcptCount
            // 
            this.ltgExcptCount.AllowNegative = false;
            this.ltgExcptCount.CausesValidation = true;
            this.ltgExcptCount.compareValidation = false;
            this.ltgExcptCount.ControlToCompare = null;
            this.ltgExcptCount.IsMandatory = true;
            this.ltgExcptCount.IsRequired = false;
            this.ltgExcptCount.LabelTabIndex = 0;
            this.ltgExcptCount.LabelText = "Count:";
            this.ltgExcptCount.LabelWidth = 36;
            this.ltgExcptCount.Location = new System.Drawing.Point(10, 67);
            this.ltgExcptCount.MaximumValue = ((long)(60));
            this.ltgExcptCount.MinimumValue = ((long)(0));
            this.ltgExcptCount.Name = "ltgExcptCount";
            this.ltgExcptCount.Size = new System.Drawing.Size(50, 36);
            this.ltgExcptCount.TabIndex = 30;
            this.ltgExcptCount.Tag = "ltgCount";
            this.ltgExcptCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgExcptCount.TextBoxCausesValidation = true;
            this.ltgExcptCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExcptCount.TextBoxEnabled = true;
            this.ltgExcptCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExcptCount.TextBoxHeight = 20;
            this.ltgExcptCount.TextBoxMaxLength = 2;
            this.ltgExcptCount.TextBoxMultiline = false;
            this.ltgExcptCount.TextBoxPasswordChar = '\0';
            this.ltgExcptCount.TextBoxReadOnly = false;
            this.ltgExcptCount.TextBoxTabIndex = 2;
            this.ltgExcptCount.TextBoxText = "";
            this.ltgExcptCount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgExcptCount.TextBoxWidth = 50;
            this.ltgExcptCount.ValueToCompare = null;
            // 
            // lcgBillPlanConditionID
            // 
            this.lcgBillPlanConditionID.AddBlankRow = false;
            this.lcgBillPlanConditionID.ComboBoxCausesValidation = true;
            this.lcgBillPlanConditionID.ComboBoxDataSource = null;
            this.lcgBillPlanConditionID.ComboBoxDisplayMember = "";
            this.lcgBillPlanConditionID.ComboBoxEnabled = true;
            this.lcgBillPlanConditionID.ComboBoxItemHeight = 13;
            this.lcgBillPlanConditionID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPlanConditionID.ComboBoxMaxLength = 0;
            this.lcgBillPlanConditionID.ComboBoxSelectedIndex = -1;
            this.lcgBillPlanConditionID.ComboBoxSelectedItem = null;
            this.lcgBillPlanConditionID.ComboBoxSelectedText = "";
            this.lcgBillPlanConditionID.ComboBoxSelectedValue = null;
            this.lcgBillPlanConditionID.ComboBoxSorted = false;
            this.lcgBillPlanConditionID.ComboBoxTabIndex = 2;
            this.lcgBillPlanConditionID.ComboBoxText = "";
            this.lcgBillPlanConditionID.ComboBoxValueMember = "";
            this.lcgBillPlanConditionID.ComboBoxWidth = 278;
            this.lcgBillPlanConditionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillPlanConditionID.IsMandatory = true;
            this.lcgBillPlanConditionID.IsRequired = false;
            this.lcgBillPlanConditionID.LabelTabIndex = 0;
            this.lcgBillPlanConditionID.LabelText = "Condition:";
            this.lcgBillPlanConditionID.LabelWidth = 53;
            this.lcgBillPlanConditionID.Location = new System.Drawing.Point(10, 20);
            this.lcgBillPlanConditionID.Name = "lcgBillPlanConditionID";
            this.lcgBillPlanConditionID.Size = new System.Drawing.Size(278, 37);
            this.lcgBillPlanConditionID.TabIndex = 20;
            this.lcgBillPlanConditionID.Tag = "lcgCondition";
            this.lcgBillPlanConditionID.ViewEnabled = false;
            this.lcgBillPlanConditionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgBillPlanConditionID_ComboBoxSelectedIndexChanged);

            // 
            // EditPaymentPlanException
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(316, 166);
            this.Controls.Add(this.grpPaymentPlanException);
            this.Name = "EditPaymentPlanException";
            this.Tag = "EditPaymentPlanException";
            this.Text = "Edit Payment Plan Exception - [New Exception]";
            this.Controls.SetChildIndex(this.grpPaymentPlanException, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpPaymentPlanException.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// This method initializes the form.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();

                // Condition rows come from the remote utility service; the display and value
                // member names below must match this table's columns.
                System.Data.DataTable dtbBillPlanCondition = NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompanyUtils objComUtil) => objComUtil.ListBillPlanCondition());

                lcgBillPlanConditionID.ComboBoxDisplayMember = "BillPlanCondition";
                lcgBillPlanConditionID.ComboBoxValueMember = "BillPlanConditionID";
                lcgBillPlanConditionID.ComboBoxDataSource = dtbBillPlanCondition.DefaultView;

                // Bindings are set after the combo has its data source, so a bound condition ID
                // can be matched to a list entry.
                SetDataBindings();

                // New records get condition 1, 1 month and a count of 0; AcceptChanges makes these
                // the row's original values, so they are not held as pending edits.
                if (FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.ADD && DataSource != null)
                {
                    ((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Rows[0]["BillPlanConditionID"] = 1;
                    ((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Rows[0]["Months"] = System.Convert.ToInt32("1");
                    ((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Rows[0]["ExcptCount"] = System.Convert.ToInt32("0");
                    ((System.Data.DataSet)DataSource).AcceptChanges();
                }

                // In EDIT mode the condition cannot be changed, but count and months stay
                // editable.
                if (FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.EDIT)
                {
                    lcgBillPlanConditionID.EnableControl(false);
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Fex)
            {
                // Facade errors show their own message; other errors get a general message from
                // CustomMessage, and the form stays open either way.
                System.Windows.Forms.MessageBox.Show(this, Fex.Message, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.General), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method adjusts the months and count limits
        /// for the selected bill plan condition.
        /// </summary>
        private void lcgBillPlanConditionID_ComboBoxSelectedIndexChanged()
        {
            // The type check skips the moments when the selected value is a whole DataRowView
            // rather than an ID, which short.Parse could not read.
            if (lcgBillPlanConditionID.ComboBoxSelectedValue != null && !lcgBillPlanConditionID.ComboBoxSelectedValue.GetType().Equals(typeof(System.Data.DataRowView)))
            {
                short billPlanCondiction = short.Parse(lcgBillPlanConditionID.ComboBoxSelectedValue.ToString());
                // Condition 6 fixes months at 1 and disables that box, and lowers the count cap
                // from 60 to 24; for example, choosing it while Months shows 12 resets Months to
                // 1.
                if (billPlanCondiction == 6)
                {
                    ltgMonths.TextBoxEnabled = false;
                    ltgMonths.TextBoxText = "1";
                    ltgExcptCount.MinimumValue = 0;
                    ltgExcptCount.MaximumValue = 24;
                }
                else
                {
                    // Any other condition re-enables months and restores the designer's ranges:
                    // count 0 to 60, months 1 to 60.
                    ltgMonths.TextBoxEnabled = true;
                    ltgExcptCount.MinimumValue = 0;
                    ltgExcptCount.MaximumValue = 60;
                    ltgMonths.MinimumValue = 1;
                    ltgMonths.MaximumValue = 60;                  
                }
            }
        }

        /// <summary>
        /// Saves the record.
        /// </summary>
        /// <returns>True if it was saved successfully, False if not.</returns>
        protected override bool Save()
        {
            try
            {
                // The column is added only when missing, so calling Save more than once does not
                // add it twice, and the assignment below always has a column to write to.
                if (!((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Columns.Contains("UserAltered"))
                {
                    ((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Columns.Add("UserAltered", typeof(System.Int32));
                }

                ((System.Data.DataSet)DataSource).Tables["PaymentPlanExc"].Rows[0]["UserAltered"] = Client.Common.NORDABEXInit.UserIDNo;

                // The XML is taken after the UserAltered stamp, so the stamp is sent with the
                // record.
                string strBillPlanExcpt = GetXML();
                if (FormMode == NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes.ADD)
                {
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompany objCom) => objCom.CreateBillPlanExcpt(strBillPlanExcpt));
                }
                else
                {
                    NORDABEX.UMS.Client.Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompany objCom) => objCom.EditBillPlanException(strBillPlanExcpt));
                }
                // True is returned only when the remote call finishes without an exception.
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                // Facade errors are passed with eprValidate and the form to CustomMessage.Get; any
                // other error is reported as a save error.
                System.Windows.Forms.MessageBox.Show(this, Client.Common.CustomMessage.Get(ex, eprValidate, this), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, Client.Common.CustomMessage.Get(ex, Client.Utils.Enumerations.ErrorType.DataSave), Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Reached only after an error message has been shown.
            return false;
        }

    }

}
