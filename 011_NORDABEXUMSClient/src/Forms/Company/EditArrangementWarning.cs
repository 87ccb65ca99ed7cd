/*
 * A dialog that adds or edits one payment arrangement warning row in a DataTable the calling form
 * supplies. The caller sets dtbArrangementWarning, strWarningNumber, blnIsNewRecord and
 * ParentFormMode before the form loads. FormLoad fills the warning combo from the remote exception
 * condition list, then for an existing record copies the matching row into the controls. Save
 * rejects a condition already used by another row, then either appends a new row or updates the
 * matching row in place, sets its Mode, and notifies the parent form; it writes only to the
 * in-memory table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using SelectedGridMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{

    public class EditArrangementWarning : NordabexBaseEditForm
    {
    	private NordabexGroupBox grpPaymentArrangementWarning;

        private System.ComponentModel.IContainer components;

        private NordabexLblComboGrp lcgWarning;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NordabexLblIntTxtGrp ltgCountPaymentArgmt;
        private NordabexLblIntTxtGrp ltgMonthPaymentArgmt;

        /// <summary>
        /// Shared with the calling form, and Save changes this same table object, so the caller
        /// sees new and edited rows. It must be set before Save, because IsWarningValid filters it
        /// without a null check.
        /// </summary>
        public DataTable dtbArrangementWarning;
        public DataRow drSelectedRow;
        /// <summary>
        /// Controls the Mode that Save writes on an edited row: 1 gives New, 2 gives New or Update
        /// depending on ArrangementWarningID, and any other value gives Update.
        /// </summary>
        public int ParentFormMode = 0;
       
        /// <summary>
        /// Matched against each row's WarningNo as text. For an edit it is also placed unquoted
        /// into the filter in IsWarningValid, so it must be non-empty there.
        /// </summary>
        public string strWarningNumber = string.Empty;
        public bool blnIsNewRecord = true;

        public EditArrangementWarning()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPaymentArrangementWarning = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMonthPaymentArgmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgCountPaymentArgmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgWarning = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpPaymentArrangementWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(134, 148);
            this.ocgOKCancel.TabIndex = 1;
            // 
            // grpPaymentArrangementWarning
            // 
            this.grpPaymentArrangementWarning.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPaymentArrangementWarning.Controls.Add(this.ltgMonthPaymentArgmt);
            this.grpPaymentArrangementWarning.Controls.Add(this.ltgCountPaymentArgmt);
            this.grpPaymentArrangementWarning.Controls.Add(this.lcgWarning);
            this.grpPaymentArrangementWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPaymentArrangementWarning.Location = new System.Drawing.Point(10, 10);
            this.grpPaymentArrangementWarning.Name = "grpPaymentArrangementWarning";
            this.grpPaymentArrangementWarning.Size = new System.Drawing.Size(280, 121);
            this.grpPaymentArrangementWarning.TabIndex = 0;
            this.grpPaymentArrangementWarning.TabStop = false;
            this.grpPaymentArrangementWarning.Tag = "grpPaymentArrangementWarning";
            this.grpPaymentArrangementWarning.Text = "Payment Arrangement Warning";
            this.grpPaymentArrangementWarning.ViewEnabled = false;
            // 
            // ltgMonthPaymentArgmt
            // 
            this.ltgMonthPaymentArgmt.AllowLeadingZero = false;
            this.ltgMonthPaymentArgmt.AllowNegative = false;
            this.ltgMonthPaymentArgmt.compareValidation = true;
            this.ltgMonthPaymentArgmt.ControlToCompare = null;
            this.ltgMonthPaymentArgmt.IsMandatory = true;
            this.ltgMonthPaymentArgmt.IsRequired = false;
            this.ltgMonthPaymentArgmt.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgMonthPaymentArgmt.LabelTabIndex = 0;
            this.ltgMonthPaymentArgmt.LabelText = "Month:";
            this.ltgMonthPaymentArgmt.LabelWidth = 40;
            this.ltgMonthPaymentArgmt.Location = new System.Drawing.Point(77, 64);
            this.ltgMonthPaymentArgmt.MaximumValue = ((long)(60));
            this.ltgMonthPaymentArgmt.MinimumValue = ((long)(1));
            this.ltgMonthPaymentArgmt.Name = "ltgMonthPaymentArgmt";
            this.ltgMonthPaymentArgmt.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ltgMonthPaymentArgmt.Size = new System.Drawing.Size(50, 36);
            this.ltgMonthPaymentArgmt.TabIndex = 2;
            this.ltgMonthPaymentArgmt.Tag = "ltgCountPaymentArgmt";
            this.ltgMonthPaymentArgmt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMonthPaymentArgmt.TextBoxCausesValidation = true;
            this.ltgMonthPaymentArgmt.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMonthPaymentArgmt.TextBoxEnabled = true;
            this.ltgMonthPaymentArgmt.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMonthPaymentArgmt.TextBoxHeight = 20;
            this.ltgMonthPaymentArgmt.TextBoxMaxLength = 2;
            this.ltgMonthPaymentArgmt.TextBoxMultiline = false;
            this.ltgMonthPaymentArgmt.TextBoxPasswordChar = '\0';
            this.ltgMonthPaymentArgmt.TextBoxReadOnly = false;
            this.ltgMonthPaymentArgmt.TextBoxTabIndex = 1;
            this.ltgMonthPaymentArgmt.TextBoxText = "1";
            this.ltgMonthPaymentArgmt.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMonthPaymentArgmt.TextBoxWidth = 50;
            this.ltgMonthPaymentArgmt.ValueToCompare = "60";
            this.ltgMonthPaymentArgmt.ViewEnabled = false;
            // 
            // ltgCountPaymentArgmt
            // 
            this.ltgCountPaymentArgmt.AllowLeadingZero = false;
            this.ltgCountPaymentArgmt.AllowNegative = false;
            this.ltgCountPaymentArgmt.compareValidation = true;
            this.ltgCountPaymentArgmt.ControlToCompare = null;
            this.ltgCountPaymentArgmt.IsMandatory = true;
            this.ltgCountPaymentArgmt.IsRequired = false;
            this.ltgCountPaymentArgmt.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgCountPaymentArgmt.LabelTabIndex = 0;
            this.ltgCountPaymentArgmt.LabelText = "Count:";
            this.ltgCountPaymentArgmt.LabelWidth = 38;
            this.ltgCountPaymentArgmt.Location = new System.Drawing.Point(10, 64);
            this.ltgCountPaymentArgmt.MaximumValue = ((long)(60));
            this.ltgCountPaymentArgmt.MinimumValue = ((long)(1));
            this.ltgCountPaymentArgmt.Name = "ltgCountPaymentArgmt";
            this.ltgCountPaymentArgmt.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ltgCountPaymentArgmt.Size = new System.Drawing.Size(50, 36);
            this.ltgCountPaymentArgmt.TabIndex = 1;
            this.ltgCountPaymentArgmt.Tag = "ltgCountPaymentArgmt";
            this.ltgCountPaymentArgmt.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCountPaymentArgmt.TextBoxCausesValidation = true;
            this.ltgCountPaymentArgmt.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCountPaymentArgmt.TextBoxEnabled = true;
            this.ltgCountPaymentArgmt.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCountPaymentArgmt.TextBoxHeight = 20;
            this.ltgCountPaymentArgmt.TextBoxMaxLength = 2;
            this.ltgCountPaymentArgmt.TextBoxMultiline = false;
            this.ltgCountPaymentArgmt.TextBoxPasswordChar = '\0';
            this.ltgCountPaymentArgmt.TextBoxReadOnly = false;
            this.ltgCountPaymentArgmt.TextBoxTabIndex = 1;
            this.ltgCountPaymentArgmt.TextBoxText = "1";
            this.ltgCountPaymentArgmt.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCountPaymentArgmt.TextBoxWidth = 50;
            this.ltgCountPaymentArgmt.ValueToCompare = "60";
            this.ltgCountPaymentArgmt.ViewEnabled = false;
            // 
            // lcgWarning
            // 
            this.lcgWarning.AddBlankRow = false;
            this.lcgWarning.ComboBoxCausesValidation = true;
            this.lcgWarning.ComboBoxDataSource = null;
            this.lcgWarning.ComboBoxDescriptionMember = "";
            this.lcgWarning.ComboBoxDisplayMember = "";
            this.lcgWarning.ComboBoxEnabled = true;
            this.lcgWarning.ComboBoxItemHeight = 13;
            this.lcgWarning.ComboBoxMaxDropDownItems = 8;
            this.lcgWarning.ComboBoxMaxLength = 0;
            this.lcgWarning.ComboBoxSelectedIndex = -1;
            this.lcgWarning.ComboBoxSelectedItem = null;
            this.lcgWarning.ComboBoxSelectedText = "";
            this.lcgWarning.ComboBoxSelectedValue = null;
            this.lcgWarning.ComboBoxShowDescription = false;
            this.lcgWarning.ComboBoxSorted = false;
            this.lcgWarning.ComboBoxTabIndex = 1;
            this.lcgWarning.ComboBoxText = "";
            this.lcgWarning.ComboBoxValueMember = "";
            this.lcgWarning.ComboBoxWidth = 258;
            this.lcgWarning.IsMandatory = true;
            this.lcgWarning.IsRequired = false;
            this.lcgWarning.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgWarning.LabelTabIndex = 0;
            this.lcgWarning.LabelText = "Warning:";
            this.lcgWarning.LabelWidth = 50;
            this.lcgWarning.Location = new System.Drawing.Point(10, 21);
            this.lcgWarning.Name = "lcgWarning";
            this.lcgWarning.Size = new System.Drawing.Size(258, 37);
            this.lcgWarning.TabIndex = 0;
            this.lcgWarning.Tag = "lcgWarning";
            this.lcgWarning.ViewEnabled = false;
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = false;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 0);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(121, 21);
            this.NordabexCombo.TabIndex = 0;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(0, 16);
            this.NordabexLabel.TabIndex = 0;
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(0, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 16);
            this.lblMandatory.TabIndex = 0;
            // 
            // EditArrangementWarning
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(299, 178);
            this.Controls.Add(this.grpPaymentArrangementWarning);
            this.Name = "EditArrangementWarning";
            this.Tag = "EditArrangementWarning";
            this.Text = "Edit Payment Arrangement Warning";
            this.Controls.SetChildIndex(this.grpPaymentArrangementWarning, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpPaymentArrangementWarning.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both paths bind the combo before SetFieldsData, because an existing record's value can
        /// only be selected once the list is bound. SetFieldsData does nothing for a new record.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                if (this.blnIsNewRecord)
                {
                    this.Text = "New Payment Arrangement Warning";
                    PopulateCombo();
                    // Runs after the combo is populated, so a new record starts unchanged with OK
                    // disabled.
                    IsDirty = false;
                    ocgOKCancel.OKBtnEnabled = false;

                    SetFieldsData();
                }
                else
                {
                    this.Text = "Edit Payment Arrangement Warning";
                    PopulateCombo();
                    SetFieldsData();
                }
            }
            catch (FacadeException qex)
            {
                // Facade errors show their own message. Any other error is shown through
                // CustomMessage as a form-load error.
                MessageBox.Show(this, qex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.LoadForm), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateCombo()
        {
            // If the fetch returns null or no rows, the combo stays unbound.
            var dtbWarning = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.FetchExceptionCondition());

            if (dtbWarning != null && dtbWarning.Rows.Count > 0)
            {
                // Adds a blank entry and clears the selection, so no condition is chosen until the
                // user picks one.
                this.lcgWarning.AddBlankRow = true;
                this.lcgWarning.Bind(dtbWarning, "ExceptionCondition", "ExceptionConditionID");
                this.lcgWarning.ComboBoxSelectedIndex = -1;
            }
        }

        private void SetFieldsData()
        {
            #region Try - Catch

            // Only the first row whose WarningNo matches is copied. If none match, the count and
            // month boxes keep their designer default of "1".
            if (!this.blnIsNewRecord && this.dtbArrangementWarning != null && this.dtbArrangementWarning.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow row in this.dtbArrangementWarning.Rows)
                    {
                        if (row["WarningNo"].ToString() == this.strWarningNumber)
                        {
                            this.lcgWarning.ComboBoxSelectedValue = Convert.ToInt32(row["ExceptionConditionID"]);
                            this.ltgCountPaymentArgmt.TextBoxText = row["WarningCount"].ToString();
                            this.ltgMonthPaymentArgmt.TextBoxText = row["WarningMonths"].ToString();
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }

            #endregion
        }

        protected override bool Save()
        {
            bool isSaved = true;

            #region Try - Catch
            try
            {
                if (IsValid)
                {
                    // Runs before any row is touched, so a duplicate condition leaves the table
                    // unchanged.
                    if (!IsWarningValid())
                    {
                        return false;
                    }
                    DataTable dtbArrangement = this.dtbArrangementWarning;
                    if (this.blnIsNewRecord)
                    {
                        // A new row stores the count and month as raw text box text. The edit path
                        // below converts both to int after trimming.
                        this.drSelectedRow = dtbArrangement.NewRow();

                        this.drSelectedRow["CompanyID"] = NORDABEXInit.CompanyID;
                        this.drSelectedRow["ExceptionConditionID"] = this.lcgWarning.ComboBoxSelectedValue;
                        this.drSelectedRow["WarningCount"] = this.ltgCountPaymentArgmt.TextBoxText;
                        this.drSelectedRow["WarningMonths"] = this.ltgMonthPaymentArgmt.TextBoxText;
                        this.drSelectedRow["UserAltered"] = NORDABEXInit.UserIDNo;
                        this.drSelectedRow["Mode"] = (int)SelectedGridMode.New;
                        dtbArrangement.Rows.Add(this.drSelectedRow);
                    }
                    else
                    {
                        // Only the first matching row is updated. If no row matches, nothing
                        // changes, but the parent is still notified.
                        foreach (DataRow drw in dtbArrangement.Rows)
                        {
                            if (drw["WarningNo"].ToString() == this.strWarningNumber)
                            {
                                drw["CompanyID"] = NORDABEXInit.CompanyID;
                                drw["ExceptionConditionID"] = Convert.ToInt32(this.lcgWarning.ComboBoxSelectedValue);
                                drw["WarningCount"] = Convert.ToInt32(this.ltgCountPaymentArgmt.TextBoxText.Trim());
                                drw["WarningMonths"] = Convert.ToInt32(this.ltgMonthPaymentArgmt.TextBoxText.Trim());
                                drw["UserAltered"] = NORDABEXInit.UserIDNo;

                                // For example, ParentFormMode 2 with ArrangementWarningID 57 gives
                                // Update, while ParentFormMode 3 gives Update whatever the ID is.
                                if (ParentFormMode == 1) // if Insert Mode
                                {
                                    drw["Mode"] = (int)SelectedGridMode.New;
                                }
                                else if (ParentFormMode == 2)
                                {
                                    if (Convert.ToInt32(drw["ArrangementWarningID"]) == 0) // Add in Edit Mode if no records in DB.
                                    {
                                        drw["Mode"] = (int)SelectedGridMode.New;
                                    }
                                    else
                                    {
                                        drw["Mode"] = (int)SelectedGridMode.Update;
                                    }
                                }
                                else
                                {
                                    drw["Mode"] = (int)SelectedGridMode.Update;
                                }
                                break;
                            }
                        }
                    }
                    // This assigns the same object that was read at the start, so it has no effect
                    // on what the caller sees.
                    this.dtbArrangementWarning = dtbArrangement;
                    FormParent.NotifyStateChange();
                }
            }
            catch (FacadeException qex)
            {
                MessageBox.Show(this, CustomMessage.Get(qex, this.eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSaved = false;
            }
            #endregion

            return isSaved;
        }

        /// <summary>
        /// Builds a DataTable.Select filter for rows with the selected condition. For a new record,
        /// any such row counts as a duplicate. For an edit, the row being edited is excluded:
        /// editing warning 2 with condition 3 gives "ExceptionConditionID = '3' AND WarningNo
        /// &lt;&gt; 2". Rows added earlier in the same session are in the table too, so they are
        /// checked as well. The combo must have a selection, because ToString is called on its
        /// value.
        /// </summary>
        private bool IsWarningValid()
        {
            DataRow[] drr = new DataRow[1];
            if (this.blnIsNewRecord)
            { 
               drr = dtbArrangementWarning.Select("ExceptionConditionID = '" + this.lcgWarning.ComboBoxSelectedValue.ToString() + "'");
            }
            else {
               drr = dtbArrangementWarning.Select("ExceptionConditionID = '" + this.lcgWarning.ComboBoxSelectedValue.ToString() + "' AND WarningNo <> " + strWarningNumber);
            }
            
            if (drr.Length > 0)
            {
                // Marks the combo through the error provider, shows a message box and moves focus
                // back to the combo so the user can pick another condition.
                SetError(this.lcgWarning, Globalization.GetMessage("700")); //Warning Type Already exist
                MessageBox.Show(this, Globalization.GetMessage("123"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.lcgWarning.Focus();
                return false;
            }
            else
            {
                // Clears any error left on the combo by an earlier failed attempt.
                this.ClearError(this.lcgWarning);
            }
            return true;
        }
    }
}
