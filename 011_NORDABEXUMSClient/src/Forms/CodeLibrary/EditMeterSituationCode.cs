/*
 * A WinForms edit dialog for one meter situation code record, holding a code, a description and an
 * optional work order code. PreLoadData sets up upper-case entry and fills the work order combo
 * from the remote code library. FormLoad then either stamps company and user values onto a
 * supplied DataTable and binds it, or builds a fresh "MeterSituation" data set. Save sends the
 * DataSource, read as a DataSet, as XML to the create or edit call, chosen by FormMode. The lookup
 * button opens a work order code dialog, writes the new ID into the bound row and reloads the
 * combo.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// EditMeterSituationCode inherits NordabexBaseEditForm
    /// </summary>
    public class EditMeterSituationCode : NordabexBaseEditForm
    {
        #region Private Fields

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSituationCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSituation;
        /// <summary>
        /// Combo whose selected value is a WorkOrderCodeID; it is filled by
        /// PrePopulateWorkOrderCodeCombo, not by the designer.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgWorkOrderCodeID;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLookUp;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMeterSituation;
        private System.ComponentModel.IContainer components;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EditMeterSituationCode()
        {
            // Builds the controls and hooks the lookup click and PermissionChanged handlers.
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose(true), not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Designer Generated Code

        /// <summary>
        /// Tab order runs code (0), description (1), work order combo (2), lookup button (3), then
        /// OK/Cancel (4); the code box takes at most 6 characters and the description at most 25.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpMeterSituation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgWorkOrderCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgSituation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgSituationCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpMeterSituation.SuspendLayout();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 182);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 4;
            //
            // grpMeterSituation
            //
            this.grpMeterSituation.Controls.Add(this.btnLookUp);
            this.grpMeterSituation.Controls.Add(this.lcgWorkOrderCodeID);
            this.grpMeterSituation.Controls.Add(this.ltgSituation);
            this.grpMeterSituation.Controls.Add(this.ltgSituationCode);
            this.grpMeterSituation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpMeterSituation.Location = new System.Drawing.Point(10, 10);
            this.grpMeterSituation.Name = "grpMeterSituation";
            this.grpMeterSituation.Size = new System.Drawing.Size(276, 159);
            this.grpMeterSituation.TabIndex = 0;
            this.grpMeterSituation.TabStop = false;
            this.grpMeterSituation.Tag = "grpMeterSituation";
            this.grpMeterSituation.Text = "Meter situation";
            //
            // btnLookUp
            //
            this.btnLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLookUp.Image = null;
            this.btnLookUp.Location = new System.Drawing.Point(110, 128);
            this.btnLookUp.Name = "btnLookUp";
            this.btnLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnLookUp.TabIndex = 3;
            this.btnLookUp.Tag = "btnLookUp";
            this.btnLookUp.Text = "...";
            this.btnLookUp.Click += new System.EventHandler(this.btnLookUp_Click);
            //
            // lcgWorkOrderCodeID
            //
            this.lcgWorkOrderCodeID.AddBlankRow = false;
            this.lcgWorkOrderCodeID.ComboBoxCausesValidation = true;
            this.lcgWorkOrderCodeID.ComboBoxDataSource = null;
            this.lcgWorkOrderCodeID.ComboBoxDisplayMember = "";
            this.lcgWorkOrderCodeID.ComboBoxEnabled = true;
            this.lcgWorkOrderCodeID.ComboBoxItemHeight = 13;
            this.lcgWorkOrderCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgWorkOrderCodeID.ComboBoxMaxLength = 0;
            this.lcgWorkOrderCodeID.ComboBoxSelectedIndex = -1;
            this.lcgWorkOrderCodeID.ComboBoxSelectedItem = null;
            this.lcgWorkOrderCodeID.ComboBoxSelectedText = "";
            this.lcgWorkOrderCodeID.ComboBoxSelectedValue = null;
            this.lcgWorkOrderCodeID.ComboBoxSorted = false;
            this.lcgWorkOrderCodeID.ComboBoxTabIndex = 2;
            this.lcgWorkOrderCodeID.ComboBoxText = "";
            this.lcgWorkOrderCodeID.ComboBoxValueMember = "";
            this.lcgWorkOrderCodeID.ComboBoxWidth = 90;
            this.lcgWorkOrderCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgWorkOrderCodeID.IsMandatory = false;
            this.lcgWorkOrderCodeID.IsRequired = false;
            this.lcgWorkOrderCodeID.LabelTabIndex = 0;
            this.lcgWorkOrderCodeID.LabelText = "Work order code:";
            this.lcgWorkOrderCodeID.LabelWidth = 89;
            this.lcgWorkOrderCodeID.Location = new System.Drawing.Point(10, 112);
            this.lcgWorkOrderCodeID.Name = "lcgWorkOrderCodeID";
            this.lcgWorkOrderCodeID.Size = new System.Drawing.Size(90, 37);
            this.lcgWorkOrderCodeID.TabIndex = 2;
            this.lcgWorkOrderCodeID.Tag = "lcgWorkOrderCodeID";
            this.lcgWorkOrderCodeID.ViewEnabled = false;
            //
            // ltgSituation
            //
            this.ltgSituation.Expression = "";
            this.ltgSituation.IsMandatory = true;
            this.ltgSituation.IsRequired = false;
            this.ltgSituation.LabelTabIndex = 0;
            this.ltgSituation.LabelText = "Description:";
            this.ltgSituation.LabelWidth = 62;
            this.ltgSituation.Length = 0;
            this.ltgSituation.Location = new System.Drawing.Point(10, 66);
            this.ltgSituation.Name = "ltgSituation";
            this.ltgSituation.Size = new System.Drawing.Size(256, 36);
            this.ltgSituation.TabIndex = 1;
            this.ltgSituation.Tag = "ltgDescription";
            this.ltgSituation.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSituation.TextBoxCausesValidation = true;
            this.ltgSituation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSituation.TextBoxEnabled = true;
            this.ltgSituation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSituation.TextBoxHeight = 20;
            this.ltgSituation.TextBoxMaxLength = 25;
            this.ltgSituation.TextBoxMultiline = false;
            this.ltgSituation.TextBoxPasswordChar = '\0';
            this.ltgSituation.TextBoxReadOnly = false;
            this.ltgSituation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgSituation.TextBoxTabIndex = 2;
            this.ltgSituation.TextBoxText = "";
            this.ltgSituation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSituation.TextBoxWidth = 256;
            this.ltgSituation.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgSituation.ViewEnabled = false;
            //
            // ltgSituationCode
            //
            this.ltgSituationCode.Expression = "";
            this.ltgSituationCode.IsMandatory = true;
            this.ltgSituationCode.IsRequired = false;
            this.ltgSituationCode.LabelTabIndex = 0;
            this.ltgSituationCode.LabelText = "Code:";
            this.ltgSituationCode.LabelWidth = 32;
            this.ltgSituationCode.Length = 0;
            this.ltgSituationCode.Location = new System.Drawing.Point(10, 20);
            this.ltgSituationCode.Name = "ltgSituationCode";
            this.ltgSituationCode.Size = new System.Drawing.Size(67, 36);
            this.ltgSituationCode.TabIndex = 0;
            this.ltgSituationCode.Tag = "ltgCode";
            this.ltgSituationCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSituationCode.TextBoxCausesValidation = true;
            this.ltgSituationCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSituationCode.TextBoxEnabled = true;
            this.ltgSituationCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSituationCode.TextBoxHeight = 20;
            this.ltgSituationCode.TextBoxMaxLength = 6;
            this.ltgSituationCode.TextBoxMultiline = false;
            this.ltgSituationCode.TextBoxPasswordChar = '\0';
            this.ltgSituationCode.TextBoxReadOnly = false;
            this.ltgSituationCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgSituationCode.TextBoxTabIndex = 2;
            this.ltgSituationCode.TextBoxText = "";
            this.ltgSituationCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgSituationCode.TextBoxWidth = 67;
            this.ltgSituationCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgSituationCode.ViewEnabled = false;
            //
            // EditMeterSituationCode
            //
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.EditMeterSituationCode_PermissionChanged);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 212);
            this.Controls.Add(this.grpMeterSituation);
            this.Name = "EditMeterSituationCode";
            this.Tag = "EditMeterSituationCode";
            this.Text = "Edit Meter Situation Code - [New Meter Situation Code]";
            this.Controls.SetChildIndex(this.grpMeterSituation, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpMeterSituation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer Generated Code

        #region Private Methods

        /// <summary>
        /// PreLoadData
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Any failure is shown to the user and turns into a false return rather than an
            // exception.
            try
            {
                DisplayTextInUpperCase();
                // This method catches its own exceptions, so a failed combo load shows a message
                // but still lets PreLoadData return true.
                PrePopulateWorkOrderCodeCombo();
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                 MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// FormLoad
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // A supplied DataSource means an existing record, or a new one prepared by the
                // caller.
                if (DataSource != null)
                {
                    // CompanyID is stamped only for a new record held as a DataTable; an existing
                    // row keeps its own value.
                    if (FormMode == FormModes.New && DataSource is DataTable)
                    {
                        ((DataTable)DataSource).Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    }                    
                    ((DataTable)DataSource).Columns.Add("UserAltered");
                    ((DataTable)DataSource).Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    ((DataTable)DataSource).AcceptChanges();
                    // AcceptChanges above resets the row state to Unchanged, so the stamped
                    // CompanyID and UserAltered do not show up as pending user edits before
                    // binding.
                    SetDataBindings();
                }
                else
                {
                    // The code that follows requires BuildDataSource to leave a DataSet whose
                    // first table has at least one row; otherwise the indexers throw and the catch
                    // below shows a load error.
                    BuildDataSource("MeterSituation");
                    ((DataSet)DataSource).Tables[0].Columns.Add("CompanyID");
                    ((DataSet)DataSource).Tables[0].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    ((DataSet)DataSource).Tables[0].Columns.Add("UserAltered");
                    ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // Setting DataMember points the bindings and the lookup handler at this table.
                    DataMember = "MeterSituation";
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                 MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            try
            {
                // The whole DataSource is cast to DataSet and sent as one XML string.
                string strMeterSituationXml = ((DataSet)DataSource).GetXml();

                if (FormMode == FormModes.New)
                {
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => { objCodeLibrary.CreateMeterSituationCode(strMeterSituationXml); });
                }
                else
                {
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => { objCodeLibrary.EditMeterSituationCode(strMeterSituationXml); });
                }
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                 // Facade errors are turned into a message with the eprValidate provider and this
                 // form.
                 MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// PrePopulateWorkOrderCodeCombo
        /// </summary>
        private void PrePopulateWorkOrderCodeCombo()
        {
            try
            {

                // Fetches the work order codes of the current company only.
                DataTable dtWOCode = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => { return objCodeLibrary.ListWorkOrderCode(NORDABEXInit.CompanyID); });
                // A blank row with ID 0 goes in at index 0 so the user can pick no work order
                // code.
                DataRow newRow = dtWOCode.NewRow();
                newRow["WorkOrderCodeID"] = 0;
                newRow["WorkOrderCode"] = "";
                newRow["WorkOrder"] = "";
                dtWOCode.Rows.InsertAt(newRow, 0);
                dtWOCode.AcceptChanges();

                if (dtWOCode.Rows.Count > 0)
                {
                    // The combo gets a copy of the table, with WorkOrderCode as display and
                    // WorkOrderCodeID as value.
                    lcgWorkOrderCodeID.Bind(dtWOCode.Copy(), "WorkOrderCode", "WorkOrderCodeID", "WorkOrder");
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException exp)
            {
                 MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Load), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// btnLookUp_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLookUp_Click(object sender, EventArgs e)
        {
            // The using block disposes the child dialog once it closes.
            using (EditWorkOrderCode objWorkOrderCode = new EditWorkOrderCode())
            {
                objWorkOrderCode.FormMode = FormModes.New;
                objWorkOrderCode.FormID = this.FormID;

                // Only OK changes anything; cancelling leaves the row and combo as they were.
                if (objWorkOrderCode.ShowDialog(this) == DialogResult.OK)
                {
                    (DataSource as DataSet).Tables[DataMember].Rows[0]["WorkOrderCodeID"] = objWorkOrderCode.WorkOrderCodeID;
                    // The list is reloaded before rebinding so the new ID is already among the
                    // combo items when the binding selects it.
                    PrePopulateWorkOrderCodeCombo();
                    DataBindingManager.SetDataBindings(DataSource, DataMember, lcgWorkOrderCodeID);
                    NotifyStateChange();
                }
            }
        }

        /// <summary>
        /// EditMeterSituationCode_PermissionChanged
        /// </summary>
        /// <param name="enmMode"></param>
        private void EditMeterSituationCode_PermissionChanged(FormMode enmMode)
        {
            // Only View mode disables lookup; other modes leave the button's state unchanged.
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.View)
            {
                btnLookUp.Enabled = false;                
            }
        }

        /// <summary>
        /// DisplayTextInUpperCase
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                // Only the code box is forced to upper case; the description keeps normal casing.
                ltgSituationCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }        

        #endregion Private Methods
    }
}
