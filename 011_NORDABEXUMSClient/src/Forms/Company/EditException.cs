/*
 * Edits one deposit exception row inside a DataTable that the caller supplies through
 * DepositException. The row is found by pairing a condition id with ExceptionType. PreLoadData
 * fills the condition combo from a remote list, and FormLoad then, in edit mode, copies the
 * matching row into the controls and locks the condition. Changing the condition switches the
 * count and months boxes between disabled zeros and mandatory values limited to 1 through 120. On
 * OK, Save runs IsValidData, which in add mode rejects a condition already present for this type,
 * and then AddEditExceptions updates the matching row or appends a new one in the in-memory table,
 * without any remote call.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>Allows the deposit type exceptions to be set to suspend posting a deposit.</summary>
    public class EditException : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>General UI element.</summary>
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExceptionDetails;

        /// <summary>Required UI element designer variable.</summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgMonths;

        /// <summary>Required UI element designer variable.</summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgCount;

        /// <summary>Required UI element designer variable.</summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCondition;

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set through ExceptionType; every row filter in this form pairs it with a condition id to
        /// find a row.
        /// </summary>
        private int intExceptionType = 0;
        /// <summary>
        /// Holds the caller's table object itself, so rows changed or added by AddEditExceptions
        /// are changes to that same table.
        /// </summary>
        private DataTable dtbDepositException = null;
        /// <summary>
        /// Identifies the row that DisplayExceptions shows and AddEditExceptions updates; it stays
        /// zero unless ConditionID is set, and choosing another condition in the combo does not
        /// change it.
        /// </summary>
        private int intConditionID = 0;

        #region Constructors
        /// <summary>Creates the form.</summary>
        public EditException()
        {
            InitializeComponent();
        }
        #endregion Constructors
        #region Component Designer generated code
        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpExceptionDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgCondition = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.grpExceptionDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(153, 138);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            //
            // grpExceptionDetails
            //
            this.grpExceptionDetails.Controls.Add(this.lcgCondition);
            this.grpExceptionDetails.Controls.Add(this.ltgCount);
            this.grpExceptionDetails.Controls.Add(this.ltgMonths);
            this.grpExceptionDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpExceptionDetails.Location = new System.Drawing.Point(10, 10);
            this.grpExceptionDetails.Name = "grpExceptionDetails";
            this.grpExceptionDetails.Size = new System.Drawing.Size(298, 113);
            this.grpExceptionDetails.TabIndex = 1;
            this.grpExceptionDetails.TabStop = false;
            this.grpExceptionDetails.Tag = "grpExceptionDetails";
            this.grpExceptionDetails.Text = "Exception details";
            //
            // lcgCondition
            //
            this.lcgCondition.AddBlankRow = false;
            this.lcgCondition.ComboBoxCausesValidation = true;
            this.lcgCondition.ComboBoxDataSource = null;
            this.lcgCondition.ComboBoxDisplayMember = "";
            this.lcgCondition.ComboBoxEnabled = true;
            this.lcgCondition.ComboBoxItemHeight = 13;
            this.lcgCondition.ComboBoxMaxDropDownItems = 8;
            this.lcgCondition.ComboBoxMaxLength = 0;
            this.lcgCondition.ComboBoxSelectedIndex = -1;
            this.lcgCondition.ComboBoxSelectedItem = null;
            this.lcgCondition.ComboBoxSelectedText = "";
            this.lcgCondition.ComboBoxSelectedValue = null;
            this.lcgCondition.ComboBoxSorted = false;
            this.lcgCondition.ComboBoxTabIndex = 1;
            this.lcgCondition.ComboBoxText = "";
            this.lcgCondition.ComboBoxValueMember = "";
            this.lcgCondition.ComboBoxWidth = 278;
            this.lcgCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCondition.IsMandatory = true;
            this.lcgCondition.IsRequired = false;
            this.lcgCondition.LabelTabIndex = 0;
            this.lcgCondition.LabelText = "Condition:";
            this.lcgCondition.LabelWidth = 53;
            this.lcgCondition.Location = new System.Drawing.Point(10, 20);
            this.lcgCondition.Name = "lcgCondition";
            this.lcgCondition.Size = new System.Drawing.Size(278, 37);
            this.lcgCondition.TabIndex = 10;
            this.lcgCondition.Tag = "lcgCondition";
            this.lcgCondition.ViewEnabled = false;
            this.lcgCondition.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCondition_ComboBoxSelectedIndexChanged);
            //
            // ltgCount
            //
            this.ltgCount.AllowNegative = false;
            this.ltgCount.compareValidation = false;
            this.ltgCount.ControlToCompare = null;
            this.ltgCount.IsMandatory = false;
            this.ltgCount.IsRequired = false;
            this.ltgCount.LabelTabIndex = 0;
            this.ltgCount.LabelText = "Count:";
            this.ltgCount.LabelWidth = 36;
            this.ltgCount.Location = new System.Drawing.Point(10, 67);
            this.ltgCount.MaximumValue = -1;
            this.ltgCount.MinimumValue = 1;
            this.ltgCount.Name = "ltgCount";
            this.ltgCount.Size = new System.Drawing.Size(50, 36);
            this.ltgCount.TabIndex = 20;
            this.ltgCount.Tag = "ltgCount";
            this.ltgCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCount.TextBoxCausesValidation = true;
            this.ltgCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCount.TextBoxEnabled = true;
            this.ltgCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCount.TextBoxHeight = 20;
            this.ltgCount.TextBoxMaxLength = 3;
            this.ltgCount.TextBoxMultiline = false;
            this.ltgCount.TextBoxPasswordChar = '\0';
            this.ltgCount.TextBoxReadOnly = false;
            this.ltgCount.TextBoxTabIndex = 20;
            this.ltgCount.TextBoxText = "0";
            this.ltgCount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCount.TextBoxWidth = 50;
            this.ltgCount.ValueToCompare = null;
            //
            // ltgMonths
            //
            this.ltgMonths.AllowNegative = false;
            this.ltgMonths.compareValidation = false;
            this.ltgMonths.ControlToCompare = null;
            this.ltgMonths.CausesValidation = true;
            this.ltgMonths.IsMandatory = false;
            this.ltgMonths.IsRequired = false;
            this.ltgMonths.LabelTabIndex = 0;
            this.ltgMonths.LabelText = "Months:";
            this.ltgMonths.LabelWidth = 43;
            this.ltgMonths.Location = new System.Drawing.Point(70, 67);
            this.ltgMonths.MaximumValue = -1;
            this.ltgMonths.MinimumValue = 1;
            this.ltgMonths.Name = "ltgMonths";
            this.ltgMonths.Size = new System.Drawing.Size(70, 36);
            this.ltgMonths.TabIndex = 30;
            this.ltgMonths.Tag = "ltgMonths";
            this.ltgMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMonths.TextBoxCausesValidation = true;
            this.ltgMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMonths.TextBoxEnabled = true;
            this.ltgMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMonths.TextBoxHeight = 20;
            this.ltgMonths.TextBoxMaxLength = 3;
            this.ltgMonths.TextBoxMultiline = false;
            this.ltgMonths.TextBoxPasswordChar = '\0';
            this.ltgMonths.TextBoxReadOnly = false;
            this.ltgMonths.TextBoxTabIndex = 30;
            this.ltgMonths.TextBoxText = "0";
            this.ltgMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMonths.TextBoxWidth = 50;
            this.ltgMonths.ValueToCompare = null;
            //
            // EditException
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 168);
            this.Controls.Add(this.grpExceptionDetails);
            this.Name = "EditException";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Exception - [New Exception]";
            this.Controls.SetChildIndex(this.grpExceptionDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpExceptionDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
        /// <summary>Clean up resources used.</summary>
        /// <param name="disposing">General purpose variable.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Base overrides
        #region FormLoad Method
        ///<Summary>Perform checks and setup at form load.</Summary>
        public override void FormLoad()
        {
            // Display record/folder.
            DisplayExceptions();
        }
        #endregion FormLoad Method

        #region FormPreLoad Method
        /// <summary>General purpose method used to setup form.</summary>
        public override Boolean PreLoadData()
        {
            // Binds with ExceptionCondition as the display text and ExceptionConditionID as the
            // value, so every selection and lookup elsewhere works with the id.
            try
            {
                // Exceptions condition combobox fill
                this.lcgCondition.Bind(RemoteObjects.Invoke<ICompanyUtils, DataTable>((objException) => objException.ListExcpConditions()), "ExceptionCondition", "ExceptionConditionID");
            }
            catch (FacadeException utilityException)
            {
                // FacadeException messages are shown as they are, while other exceptions go
                // through CustomMessage; in both cases the method still returns true, so the form
                // opens even without condition items.
                MessageBox.Show(this, utilityException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }
        #endregion FormPreLoad Method

        #region Save Method

        /// <summary>Called when the user clicks the OK button.</summary>
        /// <returns>True if the recording process is done.</returns>
        protected override Boolean Save()
        {
            // A missing parent or invalid data returns false so the dialog stays open. Exceptions
            // are shown to the user and also return false.
            try
            {
                // Validate the data objects.
                if (this.FormParent != null && this.IsValidData())
                {
                    // Add/Update the data object.
                    AddEditExceptions();
                }
                else
                {
                    return false;
                }
            }
            catch (FacadeException utilityException)
            {
                MessageBox.Show(this, utilityException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Reached only after AddEditExceptions has run without throwing.
            return true;
        }
        #endregion Save Method
        #endregion Base overrides
        #region Additional methods
        #region IsValidData method
        /// <summary>Called to validate form data.</summary>
        /// <returns>True if data is valid.</returns>
        public override Boolean IsValidData()
        {
            Boolean bIsDataValid = true;
            // Any mode other than Add passes with no checks; in edit mode DisplayExceptions has
            // disabled the condition combo, so the key cannot be changed there.
            if (this.FormMode != FormModes.Add)
            {
                // Valid.
                return true;
            }

            // Only add mode reaches this check. The filter concatenates the selected value
            // directly, so a missing selection is rejected before the filter is built.
            if (lcgCondition.ComboBoxSelectedValue == null)
            {
                this.lcgCondition.Focus();
                return false;
            }

            // Example: condition 3 selected with exception type 2 gives "ExceptionConditionID = 3
            // AND ExceptionTypeID = 2"; any matching row means that pair already exists in the
            // table.
            String filter = "ExceptionConditionID = " + lcgCondition.ComboBoxSelectedValue + " AND ExceptionTypeID = " + intExceptionType;
            if (dtbDepositException.Select(filter).Length != 0)
            {
                string error = string.Empty;
                if (lcgCondition.ComboBoxSelectedValue != null)
                {
                    // Message 436 is shown as the combo's error, and returning false keeps the
                    // dialog open.
                    SetError(this.lcgCondition, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(436.ToString()));
                    return false;
                }
                else
                {
                    MessageBox.Show(this, error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                bIsDataValid = false;
                this.lcgCondition.Focus();
            }
            else
            {
                // Removes an error left by an earlier duplicate choice once an unused condition is
                // selected.
                this.ClearError(this.lcgCondition);
                return true;
            }

            return bIsDataValid;
        }
        #endregion IsValidData method

        /// <summary>
        /// A cleared selection (null value) leaves both boxes as they are.
        /// </summary>
        private void lcgCondition_ComboBoxSelectedIndexChanged()
        {
            if (lcgCondition.ComboBoxSelectedValue != null)
            {
                // The comparison is numeric, so the selected value must convert to an int.
                if (Convert.ToInt32(lcgCondition.ComboBoxSelectedValue) == (int)Enumerations.ExceptionCondition.WO)
                {
                    // For the WO condition both boxes are disabled, made optional and reset to
                    // "0", and their errors are cleared so messages about earlier values do not
                    // stay shown.
                    this.ltgMonths.IsMandatory = false;
                    this.ltgMonths.TextBoxEnabled = false;
                    this.ltgMonths.TextBoxText = "0";
                    this.ltgCount.IsMandatory = false;
                    this.ltgCount.TextBoxEnabled = false;
                    this.ltgCount.TextBoxText = "0";

                    this.ClearError(this.ltgMonths);
                    this.ClearError(this.ltgCount);
                }
                else
                {
                    // Any other condition makes both boxes mandatory and limits them to 1 through
                    // 120; their text is not reset, so a "0" left from a WO selection stays until
                    // the user changes it.
                    this.ltgMonths.IsMandatory = true;
                    this.ltgMonths.TextBoxEnabled = true;
                    this.ltgMonths.MaximumValue = 120;
                    this.ltgMonths.MinimumValue = 1;

                    this.ltgCount.IsMandatory = true;
                    this.ltgCount.TextBoxEnabled = true;
                    this.ltgCount.MaximumValue = 120;
                    this.ltgCount.MinimumValue = 1;
                }
            }
        }

        #region Custom Properties
        ///<Summary>Get or set exception type.</Summary>
        public int ExceptionType
        {
            get
            {
                return intExceptionType;
            }

            set
            {
                intExceptionType = value;
            }
        }

        ///<Summary>Get or set datatable reference.</Summary>
        public DataTable DepositException
        {
            // Must be set before the form loads, since DisplayExceptions, IsValidData and
            // AddEditExceptions all read this table.
            get
            {
                return dtbDepositException;
            }

            set
            {
                dtbDepositException = value;
            }
        }

        ///<Summary>Get or set condition id.</Summary>
        public int ConditionID
        {
            get
            {
                return intConditionID;
            }

            set
            {
                intConditionID = value;
            }
        }
        #endregion Custom Properties

        /// <summary>Display selected exception information.</summary>
        private void DisplayExceptions()
        {
            // Runs only in edit mode with a non-empty table; otherwise the controls keep their
            // designer defaults of "0" and no selection.
            if (dtbDepositException != null &&
                FormMode == FormModes.Edit &&
                dtbDepositException.Rows.Count > 0)
            {
                string filter = "ExceptionConditionID = " + intConditionID + " AND ExceptionTypeID = " + intExceptionType;
                DataRow[] foundRows = dtbDepositException.Select(filter);

                // Only the first match is used; with no match the controls are left untouched and
                // the combo stays enabled.
                if (foundRows.Length != 0)
                {
                    // Selecting by value needs the list bound in PreLoadData to contain this id;
                    // disabling the combo afterwards keeps the key fixed for the later update.
                    this.lcgCondition.ComboBoxSelectedValue = foundRows[0]["ExceptionConditionID"];
                    this.lcgCondition.ComboBoxEnabled = false;
                    // ToString turns the column values into text for the integer boxes, and a
                    // DBNull value becomes an empty string.
                    this.ltgCount.TextBoxText = foundRows[0]["ExceptionCount"].ToString();
                    this.ltgMonths.TextBoxText = foundRows[0]["Months"].ToString();
                }
            }
        }

        /// <summary>Add/edit selected exception from data table.</summary>
        /// <remarks>If exception is new, add the exception.
        /// If exception exsist, edit the exception.</remarks>
        private void AddEditExceptions()
        {
            // Nothing is written when no table was supplied.
            if (dtbDepositException != null)
            {
                // Looks up by the ConditionID property rather than the combo's selection, so in
                // edit mode the row shown by DisplayExceptions is the one updated.
                string filter = "ExceptionConditionID = " + intConditionID + " AND ExceptionTypeID = " + intExceptionType;
                DataRow[] foundRows = dtbDepositException.Select(filter);

                if (foundRows.Length != 0)
                {
                    // BeginEdit and EndEdit group all the field writes into a single edit of the
                    // existing row.
                    foundRows[0].BeginEdit();
                    foundRows[0]["ExceptionConditionID"] = this.lcgCondition.ComboBoxSelectedValue;
                    foundRows[0]["ExceptionCondition"] = this.lcgCondition.ComboBoxText.Trim();
                    foundRows[0]["ExceptionTypeID"] = intExceptionType;
                    // Count and months are stored as the boxes' text, and the table's column types
                    // convert them on assignment.
                    foundRows[0]["ExceptionCount"] = this.ltgCount.TextBoxText;
                    foundRows[0]["Months"] = this.ltgMonths.TextBoxText;
                    // Records NORDABEXInit.UserIDNo as the user who last changed the row.
                    foundRows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    foundRows[0].EndEdit();
                }
                else
                {
                    // With no match, a new row is built from the controls; here the condition id
                    // is cast to int, while the update branch stores the selected value as it is.
                    DataRow dtrException = dtbDepositException.NewRow();
                    dtrException["ExceptionConditionID"] = (int)this.lcgCondition.ComboBoxSelectedValue;
                    dtrException["ExceptionCondition"] = this.lcgCondition.ComboBoxText.Trim();
                    dtrException["ExceptionTypeID"] = intExceptionType;
                    dtrException["ExceptionCount"] = this.ltgCount.TextBoxText;
                    dtrException["Months"] = this.ltgMonths.TextBoxText;
                    dtrException["UserAltered"] = NORDABEXInit.UserIDNo;

                    // Once added, the row belongs to the caller's table, so a later filter for the
                    // same condition and type finds it and IsValidData treats it as a duplicate.
                    dtbDepositException.Rows.Add(dtrException);
                }
            }
        }
        #endregion Additional methods
    }
}
