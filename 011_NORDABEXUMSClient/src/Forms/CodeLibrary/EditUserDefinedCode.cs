/*
 * Creates or edits one user-defined code (its type, caption and mandatory flag) together with the
 * list of values shown in grdUDCVal. The form's DataSource is a DataSet whose "UDC" table holds
 * the code in row 0; in add mode a local "UDCValue" table is added to it and the values are
 * collected there, then sent with the code as one XML document through CreateUDC2. In edit mode
 * each value add, edit or delete goes straight to the remote code library, and the grid is
 * reloaded from ListUDCValue afterwards. PreLoadData fills the type combo, FormLoad sets up
 * bindings and grid by mode, and Save checks that at least one value and a default exist before
 * saving. After a first successful add with IsSaveClicked set, Save switches the form into edit
 * mode in place.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using FormModeEnum = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Members such as FormMode, DataSource, IsSaveClicked, SaveButton, eprValidate, SetError,
    /// OpenAddDialog and OpenEditDialog are inherited from the base edit form and used throughout.
    /// </summary>
    public class EditUserDefinedCode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Designer
        private FWK.UI.GroupBox.NordabexGroupBox grpUserCode;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUDCTypeID;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCaption;
        private FWK.UI.GroupBox.NordabexGroupBox grpSearch;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        private FWK.UI.Button.NordabexButtonBase btnSearch;
        private FWK.UI.GroupBox.NordabexGroupBox grpUDCValue;
        private System.ComponentModel.IContainer components;
        private FWK.UI.Button.NordabexButtonBase btnSave;
        /// <summary>
        /// Its DataSource is swapped between the local "UDCValue" table (add mode) and tables
        /// fetched from the server (edit mode, search and refresh).
        /// </summary>
        private FWK.UI.DataGrid.NordabexDataGridTbg grdUDCVal;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsMandatory;

        public EditUserDefinedCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The group boxes and the check box are created with the components container, so
        /// disposing it releases them along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnSave gets no Click handler here; it is handed to the base form through SaveButton.
        /// ocgOKCancel and eprValidate are inherited and only adjusted here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpUserCode = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsMandatory = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgCaption = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgUDCTypeID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpSearch = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpUDCValue = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdUDCVal = new FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnSave = new FWK.UI.Button.NordabexButtonBase();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpUserCode.SuspendLayout();
            this.grpSearch.SuspendLayout();
            this.grpUDCValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(196, 465);
            this.ocgOKCancel.TabIndex = 90;
            // 
            // grpUserCode
            // 
            this.grpUserCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUserCode.Controls.Add(this.chkIsMandatory);
            this.grpUserCode.Controls.Add(this.ltgCaption);
            this.grpUserCode.Controls.Add(this.lcgUDCTypeID);
            this.grpUserCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUserCode.Location = new System.Drawing.Point(10, 10);
            this.grpUserCode.Name = "grpUserCode";
            this.grpUserCode.Size = new System.Drawing.Size(343, 113);
            this.grpUserCode.TabIndex = 1;
            this.grpUserCode.TabStop = false;
            this.grpUserCode.Tag = "grpUserCode";
            this.grpUserCode.Text = "User code";
            this.grpUserCode.ViewEnabled = false;
            // 
            // chkIsMandatory
            // 
            this.chkIsMandatory.AutoSize = true;
            this.chkIsMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsMandatory.Location = new System.Drawing.Point(243, 38);
            this.chkIsMandatory.MaximumSize = new System.Drawing.Size(120, 30);
            this.chkIsMandatory.Name = "chkIsMandatory";
            this.chkIsMandatory.Size = new System.Drawing.Size(93, 18);
            this.chkIsMandatory.TabIndex = 21;
            this.chkIsMandatory.Tag = "chkIsMandatory";
            this.chkIsMandatory.Text = "Is Mandatory";
            this.chkIsMandatory.UseVisualStyleBackColor = false;
            // 
            // ltgCaption
            // 
            this.ltgCaption.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCaption.TextBoxCausesValidation = true;
            this.ltgCaption.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCaption.TextBoxEnabled = true;
            this.ltgCaption.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCaption.TextBoxHeight = 20;
            this.ltgCaption.TextBoxMaxLength = 25;
            this.ltgCaption.TextBoxMultiline = false;
            this.ltgCaption.TextBoxPasswordChar = '\0';
            this.ltgCaption.TextBoxReadOnly = false;
            this.ltgCaption.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCaption.TextBoxTabIndex = 20;
            this.ltgCaption.TextBoxText = "";
            this.ltgCaption.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCaption.TextBoxWidth = 312;
            this.ltgCaption.Expression = "";
            this.ltgCaption.IsMandatory = true;
            this.ltgCaption.IsRequired = false;
            this.ltgCaption.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgCaption.LabelTabIndex = 0;
            this.ltgCaption.LabelText = "Caption:";
            this.ltgCaption.LabelWidth = 46;
            this.ltgCaption.Length = 0;
            this.ltgCaption.Location = new System.Drawing.Point(10, 67);
            this.ltgCaption.Name = "ltgCaption";
            this.ltgCaption.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Description;
            this.ltgCaption.Size = new System.Drawing.Size(312, 36);
            this.ltgCaption.TabIndex = 20;
            this.ltgCaption.Tag = "ltgCaption";
            this.ltgCaption.ViewEnabled = false;
            // 
            // lcgUDCTypeID
            // 
            this.lcgUDCTypeID.AddBlankRow = false;
            this.lcgUDCTypeID.ComboBoxCausesValidation = true;
            this.lcgUDCTypeID.ComboBoxDataSource = null;
            this.lcgUDCTypeID.ComboBoxDescriptionMember = "";
            this.lcgUDCTypeID.ComboBoxDisplayMember = "";
            this.lcgUDCTypeID.ComboBoxEnabled = true;
            this.lcgUDCTypeID.ComboBoxItemHeight = 13;
            this.lcgUDCTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgUDCTypeID.ComboBoxMaxLength = 0;
            this.lcgUDCTypeID.ComboBoxSelectedIndex = -1;
            this.lcgUDCTypeID.ComboBoxSelectedItem = null;
            this.lcgUDCTypeID.ComboBoxSelectedText = "";
            this.lcgUDCTypeID.ComboBoxSelectedValue = null;
            this.lcgUDCTypeID.ComboBoxShowDescription = false;
            this.lcgUDCTypeID.ComboBoxSorted = false;
            this.lcgUDCTypeID.ComboBoxTabIndex = 2;
            this.lcgUDCTypeID.ComboBoxText = "";
            this.lcgUDCTypeID.ComboBoxValueMember = "";
            this.lcgUDCTypeID.ComboBoxWidth = 224;
            this.lcgUDCTypeID.IsMandatory = true;
            this.lcgUDCTypeID.IsRequired = false;
            this.lcgUDCTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgUDCTypeID.LabelTabIndex = 0;
            this.lcgUDCTypeID.LabelText = "Type:";
            this.lcgUDCTypeID.LabelWidth = 34;
            this.lcgUDCTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgUDCTypeID.Name = "lcgUDCTypeID";
            this.lcgUDCTypeID.Size = new System.Drawing.Size(224, 37);
            this.lcgUDCTypeID.TabIndex = 1;
            this.lcgUDCTypeID.ViewEnabled = false;
            // 
            // grpSearch
            // 
            this.grpSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearch.Location = new System.Drawing.Point(10, 133);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(342, 66);
            this.grpSearch.TabIndex = 30;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            this.grpSearch.Text = "Search";
            this.grpSearch.ViewEnabled = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnSearch.ForeColor = System.Drawing.Color.Yellow;
            this.btnSearch.Location = new System.Drawing.Point(247, 35);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 50;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgFor
            // 
            this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFor.TextBoxCausesValidation = true;
            this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFor.TextBoxEnabled = true;
            this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFor.TextBoxHeight = 20;
            this.ltgFor.TextBoxMaxLength = 25;
            this.ltgFor.TextBoxMultiline = false;
            this.ltgFor.TextBoxPasswordChar = '\0';
            this.ltgFor.TextBoxReadOnly = false;
            this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFor.TextBoxTabIndex = 2;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 227;
            this.ltgFor.Expression = "";
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 25;
            this.ltgFor.Length = 0;
            this.ltgFor.Location = new System.Drawing.Point(10, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Description;
            this.ltgFor.Size = new System.Drawing.Size(227, 36);
            this.ltgFor.TabIndex = 40;
            this.ltgFor.ViewEnabled = true;
            // 
            // grpUDCValue
            // 
            this.grpUDCValue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUDCValue.Controls.Add(this.grdUDCVal);
            this.grpUDCValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUDCValue.Location = new System.Drawing.Point(10, 209);
            this.grpUDCValue.Name = "grpUDCValue";
            this.grpUDCValue.Size = new System.Drawing.Size(343, 243);
            this.grpUDCValue.TabIndex = 60;
            this.grpUDCValue.TabStop = false;
            this.grpUDCValue.Tag = "grpUDCValue";
            this.grpUDCValue.Text = "UDC values";
            this.grpUDCValue.ViewEnabled = false;
            // 
            // grdUDCVal
            // 
            this.grdUDCVal.Validate(true);
            this.grdUDCVal.AddBtnTag = "NordabexAddBtn";
            this.grdUDCVal.AddBtnText = "";
            this.grdUDCVal.AllowNavigation = true;
            this.grdUDCVal.DataMember = "";
            this.grdUDCVal.DataSource = null;
            this.grdUDCVal.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdUDCVal.DeleteBtnText = "";
            this.grdUDCVal.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdUDCVal.DeleteTitleID = 80;
            this.grdUDCVal.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdUDCVal.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdUDCVal.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdUDCVal.EditBtnTag = "NordabexEditBtn";
            this.grdUDCVal.EditBtnText = "";
            this.grdUDCVal.EnableAddBtn = true;
            this.grdUDCVal.EnableDeleteBtn = true;
            this.grdUDCVal.EnableEditBtn = true;
            this.grdUDCVal.EnableMultipleSelection = true;
            this.grdUDCVal.FlatMode = false;
            this.grdUDCVal.FormId = 0;
            this.grdUDCVal.GridSize = new System.Drawing.Size(323, 180);
            this.grdUDCVal.HeaderKey = null;
            this.grdUDCVal.HeaderTextID = 0;
            this.grdUDCVal.IsColumnResized = false;
            this.grdUDCVal.Location = new System.Drawing.Point(10, 20);
            this.grdUDCVal.MessageID = 132;
            this.grdUDCVal.Name = "grdUDCVal";
            this.grdUDCVal.Position = -1;
            this.grdUDCVal.PrimaryKey = null;
            this.grdUDCVal.ReadOnly = true;
            this.grdUDCVal.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeaderSelect;
            this.grdUDCVal.Size = new System.Drawing.Size(323, 212);
            this.grdUDCVal.TabIndex = 70;
            this.grdUDCVal.TableName = null;
            this.grdUDCVal.TriBtnLocation = new System.Drawing.Point(89, 190);
            this.grdUDCVal.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdUDCVal.WillNotifyStateChange = false;
            this.grdUDCVal.DeleteClick += new FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdUDCVal_DeleteClick);
            this.grdUDCVal.EditClick += new FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdUDCVal_EditClick);
            this.grdUDCVal.AddClick += new FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdUDCVal_AddClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(116, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 80;
            this.btnSave.Tag = "btnSave";
            this.btnSave.Text = "Save";
            // 
            // EditUserDefinedCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(361, 495);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpUDCValue);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.grpUserCode);
            this.Name = "EditUserDefinedCode";
            this.SaveButton = this.btnSave;
            this.Tag = "EditUserDefinedCode";
            this.Text = "Edit User Defined Code - [New Item]";
            this.Controls.SetChildIndex(this.grpUserCode, 0);
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.grpUDCValue, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpUserCode.ResumeLayout(false);
            this.grpUserCode.PerformLayout();
            this.grpSearch.ResumeLayout(false);
            this.grpUDCValue.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns false after showing the error so the caller can stop loading. A FacadeException
        /// shows its own message; any other exception is turned into a non-business message first.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The type combo is filled before bindings are set in FormLoad, so the bound type
                // ID can find its matching item.
                PrePopulateUDCTypeCombo();
                if (FormMode == FormModeEnum.FormModeAdd && DataSource != null)
                {
                    DataTable dtUDC = DataSource as DataTable;
                    // This check only passes when DataSource is a DataTable that has rows and an
                    // IsMandatory column. In that case a new code starts with the mandatory flag
                    // cleared.
                    if (dtUDC != null && dtUDC.Rows.Count > 0 && dtUDC.Columns.Contains("IsMandatory"))
                    {
                        dtUDC.Rows[0]["IsMandatory"] = false;
                    }
                }
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Order matters: the base load and the data bindings come first, then the grid is
        /// configured according to FormMode.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();
                base.SetDataBindings();
                // Deleting through the grid is allowed only in add mode, where rows exist only in
                // the local table. In edit mode, deletes go to the server through
                // grdUDCVal_DeleteClick.
                grdUDCVal.AllowDelete = FormMode == FormModeEnum.FormModeAdd;
                if (FormMode == FormModeEnum.FormModeAdd)
                {
                    // A new code has no UDCID yet, so the grid gets no key or table name, and
                    // searching is disabled until the first save.
                    grdUDCVal.PrimaryKey = null;
                    grdUDCVal.TableName = null;
                    ltgFor.TextBoxEnabled = false;
                    btnSearch.Enabled = false;
                    grdUDCVal.WillNotifyStateChange = true;
                }
                // In add mode this also creates the local "UDCValue" table the grid edits. In edit
                // mode only the style is applied, and PopulateGrid supplies the data.
                ApplyGridStyles();
                if (FormMode == FormModeEnum.FormModeEdit)
                {
                    // For an existing code, the grid is keyed by UDCValID and loaded from the
                    // server. The type is locked because values already belong to it.
                    grdUDCVal.PrimaryKey = "UDCValID";
                    grdUDCVal.TableName = "UDCVal";
                    PopulateGrid();
                    lcgUDCTypeID.ComboBoxEnabled = false;
                    grdUDCVal.WillNotifyStateChange = false;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Grid Methods

        /// <summary>
        /// The style maps to the table name "UDCValue", so any table shown in the grid must carry
        /// that name to pick up these columns. There are three columns: the ID (width 0, so
        /// hidden), the value text and the IsDefault check box.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
            dataGridTableStyle.RowHeadersVisible = false;
            dataGridTableStyle.MappingName = "UDCValue";

            DataGridColumnStyle dgIntULId = new FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            dgIntULId.MappingName = "UDCValID";
            dgIntULId.HeaderText = "";
            dgIntULId.NullText = "";
            dgIntULId.Width = 0;
            dgIntULId.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(dgIntULId);

            DataGridColumnStyle dgStrValue = new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgStrValue.MappingName = "UDCVal";
            dgStrValue.HeaderText = "";
            dgStrValue.NullText = "";
            dgStrValue.Width = 250;
            dgStrValue.ReadOnly = true;
            dataGridTableStyle.GridColumnStyles.Add(dgStrValue);

            DataGridColumnStyle dgChkDefault = new FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            dgChkDefault.HeaderText = "";
            dgChkDefault.MappingName = "IsDefault";
            dgChkDefault.NullText = "0";
            dgChkDefault.Width = 69;
            dgChkDefault.Alignment = HorizontalAlignment.Center;
            dataGridTableStyle.GridColumnStyles.Add(dgChkDefault);

            // The style is added only when the grid has none, so repeated calls do not stack
            // duplicate styles.
            if (grdUDCVal.TableStyles.Count <= 0)
            {
                grdUDCVal.TableStyles.Add(dataGridTableStyle);
            }

            if (FormMode == FormModeEnum.FormModeAdd)
            {
                // An empty table with the style's columns is built and added to the DataSet. The
                // table is then read back from the DataSet by name, so the grid edits the same
                // instance that Save serialises.
                DataTable dataSource = grdUDCVal.BuildDataSourceFromGridStyle(dataGridTableStyle);
                AddToDataSource(dataSource);
                dataSource = ((DataSet)DataSource).Tables["UDCValue"];
                // Keying on UDCValID lets rows be found and replaced by ID in the local table.
                dataSource.PrimaryKey = new DataColumn[] { dataSource.Columns["UDCValID"] };
                // This is an expression column whose expression is the current user ID number. For
                // example, with user 42 the expression "42" gives 42 on every row, so each value
                // carries the user without being set.
                if (!dataSource.Columns.Contains("UserALtered"))
                    dataSource.Columns.Add("UserALtered", typeof(int), NORDABEXInit.UserIDNo.ToString());

                grdUDCVal.DataSource = dataSource;
            }
        }

        /// <summary>
        /// Reads UDCID from row 0 of "UDC" and lists every value (empty filter). The result is
        /// renamed "UDCValue" so the grid style matches. A null result leaves the grid as it was.
        /// </summary>
        private void PopulateGrid()
        {
            string strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
            DataTable dtUDCValue = null;
            try
            {
                dtUDCValue = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                    objCodeLibrary.ListUDCValue(Convert.ToInt32(strUdcID), ""));

                if (dtUDCValue != null)
                {
                    dtUDCValue.TableName = "UDCValue";
                    grdUDCVal.DataSource = dtUDCValue;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the value dialog for a new value, then, if the new last row is the default, makes
        /// it the only default.
        /// </summary>
        private void grdUDCVal_AddClick()
        {
            try
            {
                using (EditUDCValue objEditUserDefCodeValue = new EditUDCValue())
                {
                    objEditUserDefCodeValue.StartPosition = FormStartPosition.CenterParent;
                    // When there are no values yet, the first one is forced to be the default and
                    // its check box is locked, so a code never starts without a default.
                    if (((DataSet)DataSource).Tables["UDCValue"] != null && ((DataSet)DataSource).Tables["UDCValue"].Rows.Count <= 0)
                    {
                        objEditUserDefCodeValue.IsDefault = true;
                        objEditUserDefCodeValue.IsDefaultEnabled = false;
                    }
                    else
                    {
                        objEditUserDefCodeValue.IsDefault = false;
                        objEditUserDefCodeValue.IsDefaultEnabled = true;
                    }

                    objEditUserDefCodeValue.EditValue = false;
                    // In edit mode the dialog gets the UDC ID to work against the server. In add
                    // mode it gets the local table so the new row lands there.
                    if (FormMode == FormModeEnum.FormModeEdit)
                    {
                        string strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
                        objEditUserDefCodeValue.UDCid = Convert.ToInt32(strUdcID);
                    }
                    if (FormMode == FormModeEnum.FormModeAdd)
                    {
                        objEditUserDefCodeValue.ParentGridDetail = (DataTable)grdUDCVal.DataSource;
                    }                    
                    OpenAddDialog(objEditUserDefCodeValue, grdUDCVal);
                    // In edit mode the grid is reloaded from the server after the dialog, keeping
                    // the current search text as filter.
                    if (FormMode == FormModeEnum.FormModeEdit)
                    {
                        GridRefresh();
                    }

                    // With two or more rows, if the last row is marked default, every other row is
                    // cleared. Example: rows A (default), B, C (new, default) end as A false, B
                    // false, C true. The values are written as the strings "false" and "true" into
                    // the column.
                    if (((DataSet)DataSource).Tables["UDCValue"] != null && ((DataSet)DataSource).Tables["UDCValue"].Rows.Count > 1)
                    {
                        if (Convert.ToBoolean(((DataSet)DataSource).Tables["UDCValue"].Rows[((DataSet)DataSource).Tables["UDCValue"].Rows.Count - 1]["IsDefault"]))
                        {
                            for (int i = 0; i < ((DataSet)DataSource).Tables["UDCValue"].Rows.Count; i++)
                            {
                                if (i != ((DataSet)DataSource).Tables["UDCValue"].Rows.Count - 1)
                                {
                                    ((DataSet)DataSource).Tables["UDCValue"].Rows[i]["IsDefault"] = "false";
                                }
                                else
                                {
                                    ((DataSet)DataSource).Tables["UDCValue"].Rows[i]["IsDefault"] = "true";
                                }
                            }

                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edits the selected value in the same dialog, then reconciles the default flag across
        /// rows.
        /// </summary>
        private void grdUDCVal_EditClick()
        {
            try
            {
                using (EditUDCValue objEditUserDefCodeValue = new EditUDCValue())
                {
                    objEditUserDefCodeValue.StartPosition = FormStartPosition.CenterParent;
                    // The value text is captured before the dialog opens; after it closes, this
                    // text identifies which rows become default.
                    String strUDCVal = (String)(grdUDCVal.EditRow().Rows[0]["UDCVal"]);
                    objEditUserDefCodeValue.EditValue = true;
                    objEditUserDefCodeValue.DataSource = grdUDCVal.EditRow();                    
                    // The cast needs IsDefault to hold a boolean. A value that is already default
                    // keeps its check box locked, so the default can only move by marking another
                    // value.
                    if ((bool)(grdUDCVal.EditRow().Rows[0]["IsDefault"]) == true)
                    {
                        objEditUserDefCodeValue.IsDefault = true;
                        objEditUserDefCodeValue.IsDefaultEnabled = false;
                    }
                    else
                    {
                        objEditUserDefCodeValue.IsDefault = false;
                        objEditUserDefCodeValue.IsDefaultEnabled = true;
                    }
                    if (FormMode == FormModeEnum.FormModeAdd)
                    {
                        objEditUserDefCodeValue.ParentGridDetail = (DataTable)grdUDCVal.DataSource;
                    }                                        
                    OpenEditDialog(objEditUserDefCodeValue, grdUDCVal);
                    if (FormMode == FormModeEnum.FormModeEdit)
                    {
                        GridRefresh();
                    }

                    // This runs only when the last row is marked default. In that case each row
                    // whose value text equals the captured text is set to default and every other
                    // row is cleared.
                    if (((DataSet)DataSource).Tables["UDCValue"] != null && ((DataSet)DataSource).Tables["UDCValue"].Rows.Count > 1)
                    {
                        if (Convert.ToBoolean(((DataSet)DataSource).Tables["UDCValue"].Rows[((DataSet)DataSource).Tables["UDCValue"].Rows.Count - 1]["IsDefault"]))
                        {
                            for (int i = 0; i < ((DataSet)DataSource).Tables["UDCValue"].Rows.Count; i++)
                            {
                                if (((DataSet)DataSource).Tables["UDCValue"].Rows[i]["UDCVal"].ToString() != strUDCVal)
                                {
                                    ((DataSet)DataSource).Tables["UDCValue"].Rows[i]["IsDefault"] = "false";
                                }
                                else
                                {
                                    ((DataSet)DataSource).Tables["UDCValue"].Rows[i]["IsDefault"] = "true";
                                }
                            }

                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acts only in edit mode; in add mode the grid's own delete handles the local rows.
        /// </summary>
        private void grdUDCVal_DeleteClick()
        {
            try
            {
                if (FormMode == FormModeEnum.FormModeEdit)
                {
                    // The default value can never be deleted; an information message is shown and
                    // nothing is sent.
                    if ((bool)(grdUDCVal.EditRow().Rows[0]["IsDefault"]) == true)
                    {
                        MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.DEFAULTCANTDELETE_EXP), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // IsGridValidOnDelete asks the server, and refuses when only one value is
                    // left.
                    if (!IsGridValidOnDelete())
                        return;

                    // The selected rows are sent as XML to DeleteUDCVal, and the grid is then
                    // reloaded so removed rows disappear.
                    string strUDCValXml = grdUDCVal.GetDeleteXML();
                    RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                    objCodeLibrary.DeleteUDCVal(strUDCValXml));
                    GridRefresh();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Facade), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the code was sent to the server. Validation failure, a cancelled
        /// confirmation or any exception returns false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The values must pass IsValidGridOnSave before anything on the UDC row is
                // changed.
                if (IsValidGridOnSave())
                {
                    ((DataSet)DataSource).Tables["UDC"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;

                    // CompanyID and UserAltered are stamped on the UDC row before GetXml, so both
                    // are part of the XML sent to the server.
                    if (!((DataSet)DataSource).Tables["UDC"].Columns.Contains("UserAltered"))
                        ((DataSet)DataSource).Tables["UDC"].Columns.Add("UserAltered", typeof(int));
                    ((DataSet)DataSource).Tables["UDC"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                    // In add mode this XML also contains the local "UDCValue" table, so the code
                    // and its values are created together.
                    string strUDCXml = ((DataSet)DataSource).GetXml();
                    // For a mandatory code, the user must confirm a message built from text 690,
                    // the lowercased type name and "s." (type "Region" gives "... regions.").
                    // Cancel aborts with nothing sent.
                    if (Convert.ToBoolean(((DataSet)DataSource).Tables["UDC"].Rows[0]["IsMandatory"].ToString()))
                    {
                        string message = Globalization.GetMessage(690.ToString()) + " " + 
                                         this.lcgUDCTypeID.ComboBoxText.ToString().ToLower() + "s.";
                        if (MessageBox.Show(this, message, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }

                    // CreateUDC2 returns the new ID, which is written into UDCID so the following
                    // refresh and grid calls can use it.
                    if (FormMode == FormModeEnum.FormModeAdd)
                    {
                        ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"] = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                        objCodeLibrary.CreateUDC2(strUDCXml));
                        // When IsSaveClicked is set, the form turns into an edit form in place.
                        // Search and server-side value handling are enabled, the type is locked,
                        // and the code row and values are reloaded from the server.
                        if (IsSaveClicked)
                        {
                            FormMode = FormModeEnum.FormModeEdit;
                            ltgFor.TextBoxEnabled = true;
                            btnSearch.Enabled = true;
                            grdUDCVal.PrimaryKey = "UDCValID";
                            grdUDCVal.TableName = "UDCVal";
                            RefreshFrmData();
                            PopulateGrid();
                            lcgUDCTypeID.ComboBoxEnabled = false;
                            grdUDCVal.WillNotifyStateChange = false;
                        }
                    }
                    else
                    {
                        // For an existing code, the whole DataSet XML goes to EditUDC2; the values
                        // themselves were already saved one by one.
                        RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                        objCodeLibrary.EditUDC2(strUDCXml));
                        if (IsSaveClicked)
                        {
                            RefreshFrmData();
                            PopulateGrid();
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors here go through the overload that also takes eprValidate and the
                // form.
                MessageBox.Show(this, CustomMessage.Get(ex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Business), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Add mode checks the local table: it needs at least one added or modified row (message
        /// 160) and at least one of them marked default (message 697, also set on the grid's error
        /// provider).
        /// </summary>
        private bool IsValidGridOnSave()
        {
            if (FormMode == FormModeEnum.FormModeAdd)
            {
                // GetChanges returns null when nothing was added or modified, so null and zero
                // rows are both treated as no values.
                DataTable dtChanges = ((DataTable)grdUDCVal.DataSource).GetChanges(DataRowState.Added | DataRowState.Modified);
                if (dtChanges == null || dtChanges.Rows.Count == 0)
                {
                    int messageCode = 160;
                    System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(messageCode.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                bool blnDefault = false;
                foreach (DataRow itmRow in dtChanges.Rows)
                {
                    if (Convert.ToBoolean(itmRow["IsDefault"].ToString()))
                    {
                        blnDefault = true;
                    }
                }
                if (!blnDefault)
                {
                    int messageCode = 697;
                    SetError(grdUDCVal, Globalization.GetMessage(messageCode.ToString()));
                    messageCode = 697;
                    System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(messageCode.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else if (FormMode == FormModeEnum.FormModeEdit)
            {
                // Edit mode checks the server's current list instead of the grid, since values
                // were saved one at a time.
                String strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
                DataTable dtUDCValue = null;
                dtUDCValue = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                    objCodeLibrary.ListUDCValue(Convert.ToInt32(strUdcID), ""));
                bool blnDefault = false;
                foreach (DataRow itmRow in dtUDCValue.Rows)
                {
                    if (Convert.ToBoolean(itmRow["IsDefault"].ToString()))
                    {
                        blnDefault = true;
                    }
                }
                // The default check runs before the emptiness check, so an empty list reports
                // message 697, not 160.
                if (!blnDefault)
                {
                    int messageCode = 697;
                    SetError(grdUDCVal, Globalization.GetMessage(messageCode.ToString()));
                    messageCode = 697;
                    System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(messageCode.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (dtUDCValue.Rows.Count == 0)
                {
                    int messageCode = 160;
                    System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(messageCode.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches the full value list from the server. Exactly one remaining value blocks the
        /// delete with message 160; two or more let it go ahead.
        /// </summary>
        private bool IsGridValidOnDelete()
        {
            String strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
            if (RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                objCodeLibrary.ListUDCValue(Convert.ToInt32(strUdcID), "")).Rows.Count == 1)
            {
                int messageCode = 160;
                System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(messageCode.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the grid from the server using the current search text from ltgFor, so a refresh
        /// keeps the active filter. A null result leaves the grid unchanged.
        /// </summary>
        private void GridRefresh()
        {
            String strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
            DataTable dtUDCValue = null;
            dtUDCValue = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                    objCodeLibrary.ListUDCValue(Convert.ToInt32(strUdcID), ltgFor.NordabexTextBox.Text.Trim()));
            if (dtUDCValue != null)
            {
                dtUDCValue.TableName = "UDCValue";
                grdUDCVal.DataSource = dtUDCValue;
            }
        }

        /// <summary>
        /// Filters values by the trimmed search text. A null result is not checked here, so it ends
        /// in the general exception handler.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            String strUdcID;
            try
            {
                strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
                DataTable dtUDCValue = null;
                dtUDCValue = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                    objCodeLibrary.ListUDCValue(Convert.ToInt32(strUdcID), ltgFor.TextBoxText.Trim()));
                dtUDCValue.TableName = "UDCValue";
                // The grid is unbound first and then bound to the new table.
                grdUDCVal.DataSource = null;
                grdUDCVal.DataSource = dtUDCValue;
                grdUDCVal.Refresh();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.NonBusiness), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the UDC types. Only when rows come back is the combo bound to a copy of the table,
        /// using "UDCType" as display and "UDCTypeID" as value; otherwise the combo stays unbound.
        /// </summary>
        private void PrePopulateUDCTypeCombo()
        {
            DataTable dtbUDCType = RemoteObjects.Invoke((ICodeLibraryUtils objCodeLibraryUtils) => 
                                   objCodeLibraryUtils.ListUDCFilter());

            if (dtbUDCType.Rows.Count > 0)
            {
                lcgUDCTypeID.ComboBoxDataSource = dtbUDCType.Copy();
                lcgUDCTypeID.ComboBoxDisplayMember = "UDCType";
                lcgUDCTypeID.ComboBoxValueMember = "UDCTypeID";                
            }
        }

        /// <summary>
        /// Replaces the "UDC" table with a fresh copy from FetchUDC, then rebinds the controls to
        /// it.
        /// </summary>
        private void RefreshFrmData()
        {
            String strUdcID = ((DataSet)DataSource).Tables["UDC"].Rows[0]["UDCID"].ToString();
            DataTable dtbUDC = RemoteObjects.Invoke((ICodeLibrary objCodeLibrary) =>
                                objCodeLibrary.FetchUDC(Convert.ToInt32(strUdcID)));
            dtbUDC.TableName = "UDC";

            // The old table must be removed first because a DataSet cannot hold two tables with
            // the same name.
            if (((DataSet)DataSource).Tables.Contains("UDC"))
            {
                ((DataSet)DataSource).Tables.Remove("UDC");
            }
            ((DataSet)DataSource).Tables.Add(dtbUDC);
            ((DataSet)DataSource).AcceptChanges();

            base.SetDataBindings();
            // Recomputed because Save may have just switched FormMode from add to edit.
            grdUDCVal.AllowDelete = FormMode == FormModeEnum.FormModeAdd;
        }

        /// <summary>
        /// Only a refresh request from the values grid does anything; it reloads the grid with the
        /// current filter.
        /// </summary>
        protected override void OnRefreshControl(Object sender)
        {
            if (sender == grdUDCVal)
                GridRefresh();
        }
    }
}
