/*
 * Windows Forms dialog for adding, duplicating or editing one GL code. It has header fields for
 * the code, description, type and active flag, a grid of account rows for the chosen type, and a
 * hosted custom-fields view model. PreLoadData fetches combo data and the stored record through
 * RemoteObjects, binds the type combo, and then either loads the account grid for the selected
 * type (add) or shows the stored values (edit or duplicate). Save copies the header table and the
 * grid table into a new DataSet, serialises it to XML, and calls the create or edit service;
 * custom fields are saved after the main record under the resulting id. GLCodeID and GLType are
 * read by PreLoadData, so callers set them before the form loads.
 */
using NORDABEX.UMS.Client.Common.Controls.Admin;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.Presentation.Forms;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Effects changes to a GL Code.
    /// </summary>
    public class EditGLCodeDetails : NordabexBaseEditForm
    {
        #region Private Members
        
        /// <summary>
        /// Custom field state for this GL code. The constructor creates it while intGLCodeID is
        /// still 0, the GLCodeID setter reloads it for the real id, and SaveCustomFields writes it
        /// after the main record is stored.
        /// </summary>
        private readonly EditCustomFieldsViewModel EditCustomFieldsViewModel;

        private System.ComponentModel.IContainer components;
        private NordabexTabControl tabEditGLCD;
        private NordabexTabPage tpgCode;
        private NordabexTabPage tpgDetail;
        private NordabexTabPage tpgCustom;
        private NordabexDataGridBaseEx grdDetail;
        private NordabexLblComboGrp lcgGLCodeTypeID;
        private NordabexLblStrTxtGrp ltgGLCodeDesc;
        private NordabexCheckBox chkIsActive;
        private NordabexLblStrTxtGrp ltgGLCode;
        private NordabexGroupBox grpGeneralLedger;
        private FormElementHost ctrCustomFields;
        /// <summary>
        /// Account table currently bound to grdDetail. Each PopulateDetail call replaces it, and
        /// ApplyGridStyles maps its style by this table's TableName.
        /// </summary>
        private DataTable dtbGlCodeAccount;
        /// <summary>
        /// Id of the record being edited, 0 until GLCodeID is set. It is used by FetchGLCode,
        /// ListGlAccountDetails, the association check and the custom field save in edit mode.
        /// </summary>
        private int intGLCodeID;
        /// <summary>
        /// Result of FetchGLCode. Save reuses its "GlCode" table as the schema and row source for
        /// the record it sends, so PreLoadData must have filled it first.
        /// </summary>
        private System.Data.DataSet dsGlCodeDetails;
        /// <summary>
        /// Rebuilt on every Save from copies of the header and account tables, then serialised with
        /// GetXml for the service call.
        /// </summary>
        private System.Data.DataSet dsSaveGLCode;
        /// <summary>
        /// Type id preset by the caller through GLType. When it is above 0 and the combo has items,
        /// PreLoadData selects it and locks the combo.
        /// </summary>
        private int intGlType;
        /// <summary>
        /// Combo data from PrepopulateEditGLCodeDetail. Table 0 feeds the type combo and table 1
        /// feeds the grid's account combo.
        /// </summary>
        private System.Data.DataSet dsComboVals = new System.Data.DataSet();
        private System.Data.DataSet dsDetails = new System.Data.DataSet();        
        /// <summary>
        /// Current user, captured when the form is built and written into every UserAltered column
        /// on save.
        /// </summary>
        private int intUSR_ID = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        /// <summary>
        /// Active company, captured when the form is built and used for the prepopulate call and
        /// the CompanyID column.
        /// </summary>
        private int intACTIVE_COMP_ID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;       
        /// <summary>
        /// Active state as loaded, which is the baseline for the deactivation check. It defaults to
        /// true and is overwritten by FormLoad and DisplayGLCodeDetails.
        /// </summary>
        private bool blnIsActive = true;
        /// <summary>
        /// True only while editing a record that was loaded active and whose Active box is now
        /// unchecked. When it is true, Save checks associations before allowing the edit.
        /// </summary>
        private bool blninActive;
        /// <summary>
        /// Id reported back after saving. PreLoadData sets it to the loaded id, and create or
        /// duplicate replaces it with the id returned by CreateGLCode2.
        /// </summary>
        public int GLCodeID2;
        #endregion

        #region Events
        /// <summary>
        /// Raised by RaiseError when the custom fields fail validation.
        /// </summary>
        public event EventHandler RequestTextFocus;
        #endregion               

        #region Constructor

        #region public EditGLCodeDetails()

        /// <summary>
        /// Contsructs an instance of the Edit GL Code Details Class.
        /// </summary>
        public EditGLCodeDetails()
        {    
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //initialize the control with the records found in GlCode table
            EditCustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.GLCode, intGLCodeID);          
            // Any custom field edit marks the form state as changed through NotifyStateChange.
            EditCustomFieldsViewModel.Changed += EditCustomFieldsViewModel_Changed;
            // Must run after InitializeComponent, because it uses ctrCustomFields created there.
            InitializeCustomFields();
        }
        #endregion 
        #endregion    
        #region ViewModel functions 
        private void InitializeCustomFields()
        {
            // Gives the view model this form as its owner before the WPF control is bound to it.
            EditCustomFieldsViewModel.OwnerForm = this;
            // Creates the hosted control and binds it to the view model through DataContext.
            ctrCustomFields.Child = new CustomFieldsControl();
            ((CustomFieldsControl)ctrCustomFields.Child).DataContext = EditCustomFieldsViewModel;

            //Hide the custom fields host if no custom fields have been found
            if (EditCustomFieldsViewModel.Links.Count == 0)
                {
                // Visibility is decided here, at construction, from the links the view model holds
                // at that point; the GLCodeID setter reloads the model but does not touch this
                // flag.
                ctrCustomFields.Visible = false;
            }
            
        }
        
        private void EditCustomFieldsViewModel_Changed(object sender, EventArgs e)
        {
            NotifyStateChange();
        }
        private void EditCustomFieldsViewModel_CustomFieldsSaved(object sender, EventArgs e)
        {
            tpgCustom.Refresh();
        }

        /// <summary>
        /// Saves the custom fields
        /// </summary>
        /// <param name="GLCodeID"></param>
        private void SaveCustomFields(int GLCodeID)
        {

            // For new or duplicated codes the id passed in is the one returned by CreateGLCode2;
            // for edits it is intGLCodeID.
            EditCustomFieldsViewModel.Save(CustomFieldTableType.GLCode, GLCodeID);
        }
        #endregion
        #region Methods        
        #region Public Methods
        /// <summary>
        /// To Raise the Error for GL Code Detail Form.
        /// </summary>
        public void RaiseError()
        {
            // Raises RequestTextFocus through the shared Events helper, with this form as the
            // source.
            NORDABEX.UMS.SDK.Common.Utils.Extensions.Events.RaiseEvent(this, RequestTextFocus);
        }

        #endregion

        #region Protected Methods
        #region protected override void Dispose( bool disposing )

        /// <summary>
        /// Used to clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path releases the designer container; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Private Region
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabEditGLCD = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgCode = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgGLCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgGLCodeDesc = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgGLCodeTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgDetail = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grdDetail = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.tpgCustom = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ctrCustomFields = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.tabEditGLCD.SuspendLayout();
            this.tpgCode.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.tpgDetail.SuspendLayout();
            this.tpgCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            this.SuspendLayout();
            this.ocgOKCancel.Location = new System.Drawing.Point(230, 240);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 70;
            this.tabEditGLCD.Controls.Add(this.tpgCode);
            this.tabEditGLCD.Controls.Add(this.tpgDetail);
            this.tabEditGLCD.Controls.Add(this.tpgCustom);
            this.tabEditGLCD.Location = new System.Drawing.Point(10, 10);
            this.tabEditGLCD.Name = "tabEditGLCD";
            this.tabEditGLCD.SelectedIndex = 0;
            this.tabEditGLCD.Size = new System.Drawing.Size(450, 285);
            this.tabEditGLCD.TabIndex = 1;
            this.tpgCode.Controls.Add(this.grpGeneralLedger);
            this.tpgCode.Location = new System.Drawing.Point(4, 22);
            this.tpgCode.Name = "tpgCode";
            this.tpgCode.Size = new System.Drawing.Size(442, 249);
            this.tpgCode.TabIndex = 0;
            this.tpgCode.Tag = "tpgCode";
            this.tpgCode.Text = "Code";
            this.grpGeneralLedger.Controls.Add(this.ltgGLCode);
            this.grpGeneralLedger.Controls.Add(this.ltgGLCodeDesc);
            this.grpGeneralLedger.Controls.Add(this.lcgGLCodeTypeID);
            this.grpGeneralLedger.Controls.Add(this.chkIsActive);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 20);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(422, 159);
            this.grpGeneralLedger.TabIndex = 10;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            this.ltgGLCode.Expression = "";
            this.ltgGLCode.IsMandatory = true;
            this.ltgGLCode.IsRequired = false;
            this.ltgGLCode.LabelTabIndex = 0;
            this.ltgGLCode.LabelText = "GL Code group:";
            this.ltgGLCode.LabelWidth = 80;
            this.ltgGLCode.Length = 0;
            this.ltgGLCode.Location = new System.Drawing.Point(10, 20);
            this.ltgGLCode.Name = "ltgGLCode";
            this.ltgGLCode.Size = new System.Drawing.Size(95, 36);
            this.ltgGLCode.TabIndex = 20;
            this.ltgGLCode.Tag = "lcgCodeGroup";
            this.ltgGLCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGLCode.TextBoxCausesValidation = true;
            this.ltgGLCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGLCode.TextBoxEnabled = true;
            this.ltgGLCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGLCode.TextBoxHeight = 20;
            this.ltgGLCode.TextBoxMaxLength = 6;
            this.ltgGLCode.TextBoxMultiline = false;
            this.ltgGLCode.TextBoxPasswordChar = '\0';
            this.ltgGLCode.TextBoxReadOnly = false;
            this.ltgGLCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgGLCode.TextBoxTabIndex = 2;
            this.ltgGLCode.TextBoxText = "";
            this.ltgGLCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgGLCode.TextBoxWidth = 85;
            this.ltgGLCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.General;
            this.ltgGLCode.ViewEnabled = false;
            this.ltgGLCodeDesc.Expression = "";
            this.ltgGLCodeDesc.IsMandatory = true;
            this.ltgGLCodeDesc.IsRequired = false;
            this.ltgGLCodeDesc.LabelTabIndex = 0;
            this.ltgGLCodeDesc.LabelText = "Description:";
            this.ltgGLCodeDesc.LabelWidth = 62;
            this.ltgGLCodeDesc.Length = 0;
            this.ltgGLCodeDesc.Location = new System.Drawing.Point(10, 113);
            this.ltgGLCodeDesc.Name = "ltgGLCodeDesc";
            this.ltgGLCodeDesc.Size = new System.Drawing.Size(278, 36);
            this.ltgGLCodeDesc.TabIndex = 50;
            this.ltgGLCodeDesc.Tag = "ltgDescription";
            this.ltgGLCodeDesc.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGLCodeDesc.TextBoxCausesValidation = true;
            this.ltgGLCodeDesc.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGLCodeDesc.TextBoxEnabled = true;
            this.ltgGLCodeDesc.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGLCodeDesc.TextBoxHeight = 20;
            this.ltgGLCodeDesc.TextBoxMaxLength = 50;
            this.ltgGLCodeDesc.TextBoxMultiline = false;
            this.ltgGLCodeDesc.TextBoxPasswordChar = '\0';
            this.ltgGLCodeDesc.TextBoxReadOnly = false;
            this.ltgGLCodeDesc.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgGLCodeDesc.TextBoxTabIndex = 1;
            this.ltgGLCodeDesc.TextBoxText = "";
            this.ltgGLCodeDesc.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgGLCodeDesc.TextBoxWidth = 278;
            this.ltgGLCodeDesc.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.General;
            this.ltgGLCodeDesc.ViewEnabled = false;
            this.lcgGLCodeTypeID.AddBlankRow = false;
            this.lcgGLCodeTypeID.ComboBoxCausesValidation = true;
            this.lcgGLCodeTypeID.ComboBoxDataSource = null;
            this.lcgGLCodeTypeID.ComboBoxDisplayMember = "";
            this.lcgGLCodeTypeID.ComboBoxEnabled = true;
            this.lcgGLCodeTypeID.ComboBoxItemHeight = 13;
            this.lcgGLCodeTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgGLCodeTypeID.ComboBoxMaxLength = 0;
            this.lcgGLCodeTypeID.ComboBoxSelectedIndex = -1;
            this.lcgGLCodeTypeID.ComboBoxSelectedItem = null;
            this.lcgGLCodeTypeID.ComboBoxSelectedText = "";
            this.lcgGLCodeTypeID.ComboBoxSelectedValue = null;
            this.lcgGLCodeTypeID.ComboBoxSorted = false;
            this.lcgGLCodeTypeID.ComboBoxTabIndex = 1;
            this.lcgGLCodeTypeID.ComboBoxText = "";
            this.lcgGLCodeTypeID.ComboBoxValueMember = "";
            this.lcgGLCodeTypeID.ComboBoxWidth = 278;
            this.lcgGLCodeTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgGLCodeTypeID.IsMandatory = false;
            this.lcgGLCodeTypeID.IsRequired = false;
            this.lcgGLCodeTypeID.LabelTabIndex = 0;
            this.lcgGLCodeTypeID.LabelText = "Type:";
            this.lcgGLCodeTypeID.LabelWidth = 32;
            this.lcgGLCodeTypeID.Location = new System.Drawing.Point(10, 66);
            this.lcgGLCodeTypeID.Name = "lcgGLCodeTypeID";
            this.lcgGLCodeTypeID.Size = new System.Drawing.Size(278, 37);
            this.lcgGLCodeTypeID.TabIndex = 40;
            this.lcgGLCodeTypeID.Tag = "lcgGLCodeTypeID";
            this.lcgGLCodeTypeID.ViewEnabled = false;
            this.lcgGLCodeTypeID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgGLCodeTypeID_CmbBoxSelectionChangeCommitted);
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(115, 36);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(56, 20);
            this.chkIsActive.TabIndex = 30;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.CheckedChanged += new System.EventHandler(this.chkIsActive_CheckedChanged);
            this.tpgDetail.Controls.Add(this.grdDetail);
            this.tpgDetail.Location = new System.Drawing.Point(4, 22);
            this.tpgDetail.Name = "tpgDetail";
            this.tpgDetail.Size = new System.Drawing.Size(442, 249);
            this.tpgDetail.TabIndex = 1;
            this.tpgDetail.Tag = "tpgDetail";
            this.tpgDetail.Text = "Detail";
            this.grdDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.grdDetail.CaptionVisible = false;
            this.grdDetail.DataMember = "";
            this.grdDetail.EnableMultipleSelection = false;
            this.grdDetail.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDetail.IsColumnResized = false;
            this.grdDetail.Location = new System.Drawing.Point(10, 20);
            this.grdDetail.Name = "grdDetail";
            this.grdDetail.Position = -1;
            this.grdDetail.PrimaryKey = null;
            this.grdDetail.ReadOnly = false;
            this.grdDetail.RowHeadersVisible = false;
            this.grdDetail.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdDetail.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdDetail.Size = new System.Drawing.Size(422, 221);
            this.grdDetail.TabIndex = 60;
            this.grdDetail.TabStop = false;
            this.grdDetail.WillNotifyStateChange = false;
            this.tpgCustom.Controls.Add(this.ctrCustomFields);
            this.tpgCustom.Location = new System.Drawing.Point(4, 22);
            this.tpgCustom.Name = "tpgCustom";
            this.tpgCustom.Size = new System.Drawing.Size(442, 249);
            this.tpgCustom.TabIndex = 0;
            this.tpgCustom.Tag = "tpgCustom";
            this.tpgCustom.Text = "Custom";
            this.ctrCustomFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrCustomFields.Location = new System.Drawing.Point(0, 0);
            this.ctrCustomFields.Name = "ctrCustomFields";
            this.ctrCustomFields.Size = new System.Drawing.Size(330, 200);
            this.ctrCustomFields.TabIndex = 0;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(470, 340);
            this.Controls.Add(this.tabEditGLCD);
            this.Name = "EditGLCodeDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit GL Code Detail - [GL Code]";
            this.Controls.SetChildIndex(this.tabEditGLCD, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.tabEditGLCD.ResumeLayout(false);
            this.tpgCode.ResumeLayout(false);
            this.grpGeneralLedger.ResumeLayout(false);
            this.tpgDetail.ResumeLayout(false);
            this.tpgCustom.ResumeLayout(false);
            this.grdDetail.EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region private void chkIsActive_CheckedChanged(object sender, System.EventArgs e)

        /// <summary>
        /// CheckedChanged event of the chkIsActive control
        /// </summary>
        private void chkIsActive_CheckedChanged(object sender, System.EventArgs e)
        {
            // Tracks whether this edit deactivates the record. For example, editing a code loaded
            // as active and unchecking the box sets the flag to true, and checking it again sets
            // it back to false. In add or duplicate mode, or for a record loaded inactive, the
            // flag stays false.
            if (FormMode == FormModes.EditRecord && blnIsActive)
            {
                if (chkIsActive.Checked == false)
                {
                    blninActive = true;
                }
                else
                {
                    blninActive = false;
                }
            }
            else
            {
                blninActive = false;
            }
        }
        #endregion

        #region public override void FormLoad()
        /// <summary>
        /// Stores the initial active state when the form is showing for the first time
        /// </summary>
        public override void FormLoad()
        {
            // Records the checkbox state as shown when the form first appears, as the baseline for
            // the deactivation check.
            blnIsActive = Convert.ToBoolean(chkIsActive.Checked);
        }

        #endregion

        #region public override bool IsValidData()
        /// <summary>
        /// Ckeck the valid data
        /// </summary>
        /// <returns>Return true is the data valid</returns>
        public override bool IsValidData()
        {
            // Both checks always run, so the description error and the custom field error can
            // appear together.
            bool blnValid = true;
            // The description must have at least 4 characters after trimming. For example, "  ab "
            // trims to "ab", which has length 2 and is rejected.
            if (ltgGLCodeDesc.TextBoxText.Trim().Length < 4)
            {
                // The resource message is filled with the label text and "4", and ReplaceMessage
                // then strips colons, so the label "Description:" appears as "Description" in the
                // error.
                string strText = Globalization.GetMessage(Enumerations.ClientExceptionName.UCL_UMS_69);
                strText = CustomMessage.Get(strText, new string[] { ltgGLCodeDesc.LabelText, "4" });
                strText = ReplaceMessage(strText, ":", "");
                SetError(ltgGLCodeDesc, strText);
                blnValid = false;
            }
            else
            {
                ClearError(ltgGLCodeDesc);                
            }

            // When the custom fields are invalid, the Custom tab is brought forward and
            // RequestTextFocus is raised so the user sees the problem.
            if (!EditCustomFieldsViewModel.IsValid)
            {
                tabEditGLCD.SelectedTab =  tpgCustom;
                RaiseError();

                blnValid = false;
            }
            else
            {
                ClearError(ctrCustomFields);
            }

            return blnValid;
        }
        #endregion

        #region private string ReplaceMessage(string strText, string strFind, string strReplace)

        /// <summary>
        /// To replace the given text.
        /// </summary>
        private string ReplaceMessage(string strText, string strFind, string strReplace)
        {
            try
            {
                // Rebuilds strText by replacing every occurrence of strFind with strReplace (with
                // colons removed from the replacement), then appends "." if the result has none.
                // For example, "Description: too short" with ":" and "" becomes "Description too
                // short.".
                int intFoundPos1 = strText.IndexOf(strFind);
                string strNewValue = "";
                int intValue = 0;

                while (intFoundPos1 != -1)
                {
                    strNewValue = strNewValue + strText.Substring(0, intFoundPos1) + strReplace.Replace(":", "");
                    strText = strText.Substring(intFoundPos1 + strFind.Length);
                    intFoundPos1 = strText.IndexOf(strFind);
                }

                // Adds the text left after the last match, or the whole text when there was no
                // match.
                if (strText.Length > 0)
                {
                    strNewValue = strNewValue + strText;
                }

                intValue = strNewValue.IndexOf(".");
                if (intValue.Equals(-1))
                {
                    strNewValue = strNewValue + ".";
                }
                return strNewValue;
            }
            catch (Exception objex)
            {
                // Rethrows as a plain Exception carrying the caught message and the caught
                // exception's inner exception.
                throw new Exception(objex.Message, objex.InnerException);
            }
        }
        #endregion

        #region protected override bool Save()
        /// <summary>
        /// Method override is to save the GL Code Details
        /// </summary>
        protected override bool Save()
        {
            try
            {
                string strXml = string.Empty;
                // A new DataSet on each attempt, so a retry after a failed save does not add a
                // second table with the same name.
                dsSaveGLCode = new System.Data.DataSet();
                // Needs dsGlCodeDetails from PreLoadData and the grid bound by PopulateDetail.
                SaveGLCodedetails();
                strXml = dsSaveGLCode.GetXml();

                if (FormMode == FormModes.AddNew || FormMode == FormModes.Duplicate)
                {
                    // The new id is kept in GLCodeID2 for the caller and is used as the key for
                    // the custom fields.
                    GLCodeID2 = RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLib => objCodeLib.CreateGLCode2(strXml));

                    //Save the custom fields for the new GL code
                    SaveCustomFields(GLCodeID2);
                    return true;
                }
                else
                {
                    DataSet dsValidate = new DataSet();

                    // Returns the rows that reference this code within the active company.
                    DataTable dtbAssoc = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ValidateGLCodeAssoc(intGLCodeID, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID));
                    // The table name is the key the report data set is built around.
                    dtbAssoc.TableName = "AssoctdGLCode";

                    // Deactivating a code that has associations is blocked. The associations are
                    // shown in a report and Save returns false, so the record is not changed.
                    // Deactivating a code with no associations, or any edit that does not
                    // deactivate, goes on to EditGLCode2.
                    if (dtbAssoc.Rows.Count > 0 && blninActive == true)
                    {
                        if (!dsValidate.Tables.Contains("AssoctdGLCode"))
                        {
                            dsValidate.Tables.Add(dtbAssoc);
                        }
                        NordabexReportBaseForm objReportForm = new NordabexReportBaseForm(true);
                        objReportForm.ShowPrintDialog = false;
                        objReportForm.OpenForm = this;
                        objReportForm.Text = "";
                        // The saved printer for this user is applied only when a setting exists.
                        string strPrinterName = ClientSettingsManager.GetApplicationSettingValue("Printer", AccessManager.UserIDNo);

                        if (strPrinterName != null)
                        {
                            objReportForm.PrinterName = strPrinterName;
                        }

                        // Shows the report from GetReportDocument for the active company, passing
                        // dsValidate as both data arguments.
                        objReportForm.GenerateReport(ControlEnumerations.ReportAction.View, dsValidate, Client.Common.Utilities.GetReportDocument(144, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, 0), dsValidate);
                        return false;
                    }

                    // Serialises dsSaveGLCode again at call time; it holds the same content as
                    // strXml.
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.EditGLCode2(dsSaveGLCode.GetXml()));

                    SaveCustomFields(intGLCodeID);
                    return true;
                }
            }
            catch (FacadeException objEx)
            {
                // Service errors are formatted with the form's error provider and other errors as
                // generic errors. Both paths return false.
                MessageBox.Show(this, CustomMessage.Get(objEx, eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion 

        #region public override bool PreLoadData()

        /// <summary>
        /// Prepopulate the GL Code Details.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                //Display code in upper case if it has been set in settings
                DisplayTextInUpperCase();

                dsComboVals = RemoteObjects.Invoke<ICodeLibraryUtils, DataSet>(objCodeLibUtils => objCodeLibUtils.PrepopulateEditGLCodeDetail(intACTIVE_COMP_ID));
                DataTable dtbGLAccount = dsComboVals.Tables[1];
                // When the account list is not empty, it gets a first row with id -1 and empty
                // text, which gives the grid's account combo an empty choice.
                if (dtbGLAccount.Rows.Count > 0)
                {
                    System.Data.DataRow dtrEmptyGLAccount = dtbGLAccount.NewRow();
                    dtrEmptyGLAccount[0] = -1;
                    dtrEmptyGLAccount[1] = "";
                    dtbGLAccount.Rows.InsertAt(dtrEmptyGLAccount, 0);
                }

                FillTypeCombo(dsComboVals.Tables[0]);

                // A preset type selects that entry and fixes the combo, so the grid stays tied to
                // that type.
                if (lcgGLCodeTypeID.ComboBoxItems.Count > 0 && GLType > 0)
                {
                    lcgGLCodeTypeID.ComboBoxSelectedValue = GLType;

                    //Disable combo
                    lcgGLCodeTypeID.EnableControl(false);
                }

                // Fetched in every mode, because Save uses this data set's "GlCode" table even
                // when adding.
                dsGlCodeDetails = RemoteObjects.Invoke<ICodeLibrary, DataSet>(objCodeLib => objCodeLib.FetchGLCode(intGLCodeID));

                GLCodeID2 = intGLCodeID;
                if (FormMode == FormModes.AddNew)
                {
                    // In add mode the grid shows the accounts for the selected type; if no value
                    // is selected the cast throws and the generic handler shows the error.
                    PopulateDetail(intGLCodeID, (int)lcgGLCodeTypeID.ComboBoxSelectedValue);
                }
                else if (FormMode == FormModes.EditRecord || FormMode == FormModes.Duplicate)
                {
                    // Duplicate shows the source record's values; Save later clears that row and
                    // sends a new one.
                    DisplayGLCodeDetails();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Returns true even after a failure, once the message has been shown.
            return true;
        }
        #endregion

        #region private void DisplayGLCodeDetails()
        /// <summary>
        /// Displays General ledger detail information.
        /// </summary>
        private void DisplayGLCodeDetails()
        {
            try
            {
                // Both tables are read by name from the FetchGLCode result; a missing "GlCode"
                // table leaves the fields unchanged.
                DataTable dtbGlCode = dsGlCodeDetails.Tables["GlCode"];
                dtbGlCodeAccount = dsGlCodeDetails.Tables["GlCodeAccount"];

                if (dtbGlCode != null && dtbGlCode.Rows.Count > 0)
                {
                    DataRow dtrGlCode = dtbGlCode.Rows[0];
                    ltgGLCode.TextBoxText = dtrGlCode["GLCode"].ToString();
                    lcgGLCodeTypeID.ComboBoxSelectedValue = (int)dtrGlCode["GLCodeTypeID"];
                    ltgGLCodeDesc.TextBoxText = dtrGlCode["GLCodeDesc"].ToString();
                    // Set before Checked so that the CheckedChanged handler compares against the
                    // loaded state. For a record loaded as active, setting Checked to true leaves
                    // blninActive false.
                    blnIsActive = (bool)dtrGlCode["IsActive"];
                    chkIsActive.Checked = (bool)dtrGlCode["IsActive"];

                    // An existing record's type cannot be changed in this form.
                    lcgGLCodeTypeID.ComboBoxEnabled = false;

                    // Loads the account rows stored for this code and its type.
                    PopulateDetail(intGLCodeID, (int)lcgGLCodeTypeID.ComboBoxSelectedValue);

                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region public int GLCodeID
        /// <summary>
        ///Set/Get the value of the GLCodeID.
        /// </summary>
        public int GLCodeID
        {
            get
            {
                return this.intGLCodeID;
            }
            set
            {
                // Changing the id reloads the custom fields for it, so set this before the form
                // loads.
                intGLCodeID = value;
                EditCustomFieldsViewModel.Load(CustomFieldTableType.GLCode, intGLCodeID);                
            }
        }
        #endregion

        #region private void lcgGLCodeTypeID_CmbBoxSelectionChangeCommitted()
        /// <summary>
        /// Occur when creating an event handler that changes the value of the item selected by this combobox.
        /// </summary>
        /// <remarks>
        /// This is to be use to populate grid data.
        /// </remarks>
        private void lcgGLCodeTypeID_CmbBoxSelectionChangeCommitted()
        {
            try
            {
                // Selecting another type rebuilds the grid from the server for that type and
                // replaces the rows currently bound.
                if (lcgGLCodeTypeID.ComboBoxSelectedValue != null)
                {
                    PopulateDetail(intGLCodeID, (int)lcgGLCodeTypeID.ComboBoxSelectedValue);
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region private void SaveGLCodedetails()
        /// <summary>
        /// Save General Ledger code detail
        /// </summary>
        private void SaveGLCodedetails()
        {
            // Reads the table held in dsGlCodeDetails, so PreLoadData must have fetched it.
            DataTable dtbGLCode = dsGlCodeDetails.Tables["GlCode"];

            if (dtbGLCode != null)
            {
                if (FormMode == FormModes.AddNew || FormMode == FormModes.Duplicate)
                {
                    // Add and duplicate send exactly one new row. Clearing first drops any fetched
                    // source row, so a duplicate is inserted as a new record rather than sent as a
                    // change.
                    dtbGLCode.Clear();
                    DataRow dtrAddGlCode = dtbGLCode.NewRow();
                    dtrAddGlCode["CompanyID"] = intACTIVE_COMP_ID;
                    dtrAddGlCode["GLCodeDesc"] = ltgGLCodeDesc.TextBoxText.Trim();
                    dtrAddGlCode["GLCode"] = ltgGLCode.TextBoxText.Trim();
                    dtrAddGlCode["GLCodeTypeID"] = lcgGLCodeTypeID.ComboBoxSelectedValue;
                    dtrAddGlCode["UserAltered"] = intUSR_ID;
                    dtrAddGlCode["IsActive"] = chkIsActive.Checked;
                    dtbGLCode.Rows.Add(dtrAddGlCode);
                }
                else if (FormMode == FormModes.EditRecord)
                {
                    // Edit updates the fetched row in place, so it goes out as a modified row that
                    // still carries its original key columns.
                    DataRow eidtDtrGlCode = dtbGLCode.Rows[0];
                    eidtDtrGlCode.BeginEdit();
                    eidtDtrGlCode["CompanyID"] = intACTIVE_COMP_ID;
                    eidtDtrGlCode["GLCodeDesc"] = ltgGLCodeDesc.TextBoxText.Trim();
                    eidtDtrGlCode["GLCodeTypeID"] = lcgGLCodeTypeID.ComboBoxSelectedValue;
                    eidtDtrGlCode["UserAltered"] = intUSR_ID;
                    eidtDtrGlCode["GLCode"] = ltgGLCode.TextBoxText.Trim();
                    eidtDtrGlCode["IsActive"] = chkIsActive.Checked;
                    eidtDtrGlCode.EndEdit();
                }
            }

            DataTable dtbSaveGLCode = new DataTable();

            // A copy is added because the original table already belongs to dsGlCodeDetails, and a
            // DataTable can belong to only one DataSet.
            dtbSaveGLCode = dtbGLCode.Copy();
            dsSaveGLCode.Tables.Add(dtbSaveGLCode);
            saveGLAccountDetails();
        }

        /// <summary>
        /// Saves the data in Grid
        /// </summary>
        private void saveGLAccountDetails()
        {
            DataTable dtbAddGlAccount;

            // Works on the table bound by PopulateDetail, so the user's edits in the grid are
            // included.
            DataTable dtbglCodeAccount = (DataTable)grdDetail.DataSource;
            // Stamps the current user on the rows of the selected type. For example, type 3 gives
            // the filter "GLCodeTypeID = '3'".
            String strFilterExpression = "GLCodeTypeID = '" + lcgGLCodeTypeID.ComboBoxSelectedValue.ToString() + "'";
            DataRow[] dtrGLCodeAccount = dtbglCodeAccount.Select(strFilterExpression);
            if (dtrGLCodeAccount.Length != 0)
            {
                for (int i = 0; i < dtrGLCodeAccount.Length; i++)
                {
                    dtrGLCodeAccount[i].BeginEdit();
                    dtrGLCodeAccount[i]["UserAltered"] = intUSR_ID;
                    dtrGLCodeAccount[i].EndEdit();
                }
            }

            // Sends all grid rows under the name "GlCodeAccount", replacing any table already in
            // the data set with that name.
            dtbAddGlAccount = dtbglCodeAccount.Copy();
            dtbAddGlAccount.TableName = "GlCodeAccount";

            if (dsSaveGLCode.Tables.Contains(dtbAddGlAccount.TableName))
            {
                dsSaveGLCode.Tables.Remove(dtbAddGlAccount.TableName);
            }

            dsSaveGLCode.Tables.Add(dtbAddGlAccount);
        }
        #endregion

        #region private int GetAccountID(string strGLAccountNo)
        /// <summary>
        /// Returns General Ledger account id.
        /// </summary>
        /// <param name="strGLAccountNo">string GLAccountNo</param>
        private int GetAccountID(string strGLAccountNo)
        {
            // Returns 0 when the "GlAccount" table is missing or empty, -1 when no account number
            // matches, and otherwise the first match's GLAccountID.
            int intGLAccountID = 0;
            DataTable dtbGLAccount = dsComboVals.Tables["GlAccount"];

            if (dtbGLAccount != null && dtbGLAccount.Rows.Count > 0)
            {
                DataRow[] dtrGLAccount = dtbGLAccount.Select("GLAccountNo = '" + strGLAccountNo + "'");

                if (dtrGLAccount.Length != 0)
                {
                    intGLAccountID = (int)dtrGLAccount[0]["GLAccountID"];
                }
                else
                {
                    intGLAccountID = -1;
                }
            }
            return intGLAccountID;
        }
        #endregion

        #region private void FillTypeCombo(DataTable typeTable)
        /// <summary>
        /// fill General Ledger type combo box.
        /// </summary>
        /// <param name="typeTable">DataTable typeTable</param>
        private void FillTypeCombo(DataTable typeTable)
        {
            try
            {
                // An empty type table leaves the combo unbound.
                if (typeTable.Rows.Count > 0)
                {
                    lcgGLCodeTypeID.ComboBoxDataSource = typeTable.DefaultView;
                    lcgGLCodeTypeID.ComboBoxDisplayMember = "GLCodeType";
                    lcgGLCodeTypeID.ComboBoxValueMember = "GLCodeTypeID";
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion 
     
        #region private void ApplyGridStyles()
        /// <summary>
        /// Apply style to Data Grid 
        /// </summary>
        private void ApplyGridStyles()
        {
            try
            {
                // The style is keyed to the current account table's name. Three zero-width
                // read-only columns carry ids and dates, the type name is shown read-only, and the
                // account column is an editable combo.
                DataGridTableStyle dtgGLDetailStyle = new DataGridTableStyle();
                dtgGLDetailStyle.MappingName = dtbGlCodeAccount.TableName;
                dtgGLDetailStyle.RowHeadersVisible = false;
                dtgGLDetailStyle.RowHeaderWidth = 0;

                DataGridTextBoxColumn dtgGLCCodeAccID = new DataGridIntegerColumn();
                dtgGLCCodeAccID.HeaderText = "";
                dtgGLCCodeAccID.MappingName = "GLCodeAccountID";
                dtgGLCCodeAccID.NullText = "";
                dtgGLCCodeAccID.Width = 0;
                dtgGLCCodeAccID.ReadOnly = true;
                dtgGLDetailStyle.GridColumnStyles.Add(dtgGLCCodeAccID);

                DataGridTextBoxColumn dtgGLAccTypeID = new DataGridIntegerColumn();
                dtgGLAccTypeID.HeaderText = "";
                dtgGLAccTypeID.MappingName = "GLAccountTypeID";
                dtgGLAccTypeID.NullText = "";
                dtgGLAccTypeID.Width = 0;
                dtgGLAccTypeID.ReadOnly = true;
                dtgGLDetailStyle.GridColumnStyles.Add(dtgGLAccTypeID);

                DataGridTextBoxColumn dtgDateAltered = new DataGridDateTimeColumn();
                dtgDateAltered.HeaderText = "";
                dtgDateAltered.MappingName = "DateAltered";
                dtgDateAltered.NullText = "";
                dtgDateAltered.Width = 0;
                dtgDateAltered.ReadOnly = true;
                dtgGLDetailStyle.GridColumnStyles.Add(dtgDateAltered);

                DataGridTextBoxColumn dtgGLAccTypeRst = new DataGridStringColumn();
                dtgGLAccTypeRst.HeaderText = "";
                dtgGLAccTypeRst.MappingName = "GLAccountType";
                dtgGLAccTypeRst.NullText = "";
                dtgGLAccTypeRst.Width = 200;
                dtgGLAccTypeRst.ReadOnly = true;
                dtgGLDetailStyle.GridColumnStyles.Add(dtgGLAccTypeRst);

                DataGridComboBoxColumn dtgGLAccId = new DataGridComboBoxColumn();
                dtgGLAccId.MappingName = "GLAccountID";
                dtgGLAccId.HeaderText = "";
                dtgGLAccId.Width = 200;
                dtgGLAccId.NullText = "";
                dtgGLAccId.ReadOnly = false;
                DataTable dtbGLCodeCombo = dsComboVals.Tables[1];
                dtgGLAccId.ShowDescription = true;
                // The account combo uses column 1 of the combo table for display, column 0 as the
                // value and column 2 as the description shown in the list.
                dtgGLAccId.DisplayMember = dtbGLCodeCombo.Columns[1].ToString();
                dtgGLAccId.ValueMember = dtbGLCodeCombo.Columns[0].ToString();
                dtgGLAccId.ComboBoxDescriptionMember = dtbGLCodeCombo.Columns[2].ToString();
                dtgGLAccId.DataSource = dtbGLCodeCombo.DefaultView;
                dtgGLDetailStyle.GridColumnStyles.Add(dtgGLAccId);

                // Only the first style is kept; later grids must use the same TableName for it to
                // apply.
                if (grdDetail.TableStyles.Count <= 0)
                {
                    grdDetail.TableStyles.Add(dtgGLDetailStyle);
                }
                grdDetail.Refresh();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region private void PopulateDetail()
        /// <summary>
        /// Populates the Data Grid 
        /// </summary>
        private void PopulateDetail(int glCodeId, int accountType)
        {
            try
            {
                dtbGlCodeAccount = RemoteObjects.Invoke<ICodeLibraryUtils, DataTable>(objCodeLibUtils => objCodeLibUtils.ListGlAccountDetails(glCodeId, accountType));

                if (dtbGlCodeAccount != null)
                {
                    ApplyGridStyles();
                    // Turning off AllowNew stops the grid from offering an empty row for new
                    // entries, so only server-supplied account rows exist.
                    dtbGlCodeAccount.DefaultView.AllowNew = false;
                    grdDetail.DataSource = dtbGlCodeAccount;
                    grdDetail.Refresh();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region public int GLType
        /// <summary>
        /// Set the code type id.
        /// </summary>
        public int GLType
        {
            get
            {
                return intGlType;
            }
            set
            {
                // Read only by PreLoadData, so it must be set before the form loads.
                intGlType = value;
            }
        }
        #endregion 
        /// <summary>
        /// Displays GLCode uppercase if settings have this value turned on.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            // Only the code box is upper-cased when the user setting is on.
            if (NORDABEXInit.IsTextUpperCase)
            {              
                ltgGLCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
        #endregion
        #endregion

    }
}
