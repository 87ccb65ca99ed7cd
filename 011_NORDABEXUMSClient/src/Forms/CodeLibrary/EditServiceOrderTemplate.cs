/*
 * Edits a service order template: header fields bound to the "ServiceOrderTemplate" table of the
 * form's DataSet, plus a grid of its tasks. The form mode decides where tasks live. In Add mode
 * the tasks sit in a local DataTable added to the same DataSet, and Save sends them to the server
 * inside the header XML. In Edit mode each task add, edit or delete goes straight to the remote
 * code library, and the grid is reloaded from the server afterwards. Save refuses a template with
 * no tasks, and an Edit-mode delete refuses when the server lists exactly one task.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using NordabexFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Header and task grid for one template; every method that needs the template ID reads it from
    /// row 0 of the "ServiceOrderTemplate" table, so that table must hold at least one row.
    /// </summary>
    public class EditServiceOrderTemplate : NordabexBaseEditForm
    {
        private NordabexGroupBox grpServiceOrderTemplate;
        private NordabexLblStrTxtGrp ltgCode;
        private NordabexLblStrTxtGrp ltgDescription;
        private NordabexLblComboGrp lcgCategoryID;
        private NordabexLblStrTxtGrp lblComments;
        private NordabexGroupBox grpSOTTasks;
        private NordabexDataGridTbg grdSOTTasks;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnWorkCatCodeLookUp;
        private DataTable dtbWorkOrderType = new DataTable();      // Work order Type (Category)

        public EditServiceOrderTemplate()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpServiceOrderTemplate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnWorkCatCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgCategoryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpSOTTasks = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdSOTTasks = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.lblComments = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpServiceOrderTemplate.SuspendLayout();
            this.grpSOTTasks.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(463, 481);
            this.ocgOKCancel.TabIndex = 3;
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // grpServiceOrderTemplate
            // 
            this.grpServiceOrderTemplate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceOrderTemplate.Controls.Add(this.btnWorkCatCodeLookUp);
            this.grpServiceOrderTemplate.Controls.Add(this.lcgCategoryID);
            this.grpServiceOrderTemplate.Controls.Add(this.ltgDescription);
            this.grpServiceOrderTemplate.Controls.Add(this.ltgCode);
            this.grpServiceOrderTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServiceOrderTemplate.Location = new System.Drawing.Point(10, 10);
            this.grpServiceOrderTemplate.Name = "grpServiceOrderTemplate";
            this.grpServiceOrderTemplate.Size = new System.Drawing.Size(605, 249);
            this.grpServiceOrderTemplate.TabIndex = 0;
            this.grpServiceOrderTemplate.TabStop = false;
            this.grpServiceOrderTemplate.Tag = "grpServiceOrderTemplate";
            this.grpServiceOrderTemplate.Text = "Service Order Template";
            this.grpServiceOrderTemplate.ViewEnabled = false;
            // 
            // btnWorkCatCodeLookUp
            // 
            this.btnWorkCatCodeLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.frmWorkOrderCategory_Main;
            this.btnWorkCatCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnWorkCatCodeLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnWorkCatCodeLookUp.Image = null;
            this.btnWorkCatCodeLookUp.Location = new System.Drawing.Point(215, 126);
            this.btnWorkCatCodeLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Read;
            this.btnWorkCatCodeLookUp.Name = "btnWorkCatCodeLookUp";
            this.btnWorkCatCodeLookUp.SelectNextWhenDisabled = true;
            this.btnWorkCatCodeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnWorkCatCodeLookUp.TabIndex = 3;
            this.btnWorkCatCodeLookUp.Tag = "btnLookUp";
            this.btnWorkCatCodeLookUp.Text = "...";
            this.btnWorkCatCodeLookUp.Click += new System.EventHandler(this.btnWorkCatCodeLookUp_Click);
            // 
            // lcgCategoryID
            // 
            this.lcgCategoryID.AddBlankRow = false;
            this.lcgCategoryID.ComboBoxCausesValidation = true;
            this.lcgCategoryID.ComboBoxDataSource = null;
            this.lcgCategoryID.ComboBoxDescriptionMember = "";
            this.lcgCategoryID.ComboBoxDisplayMember = "";
            this.lcgCategoryID.ComboBoxEnabled = true;
            this.lcgCategoryID.ComboBoxItemHeight = 13;
            this.lcgCategoryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCategoryID.ComboBoxMaxLength = 0;
            this.lcgCategoryID.ComboBoxSelectedIndex = -1;
            this.lcgCategoryID.ComboBoxSelectedItem = null;
            this.lcgCategoryID.ComboBoxSelectedText = "";
            this.lcgCategoryID.ComboBoxSelectedValue = null;
            this.lcgCategoryID.ComboBoxShowDescription = false;
            this.lcgCategoryID.ComboBoxSorted = false;
            this.lcgCategoryID.ComboBoxTabIndex = 2;
            this.lcgCategoryID.ComboBoxText = "";
            this.lcgCategoryID.ComboBoxValueMember = "";
            this.lcgCategoryID.ComboBoxWidth = 200;
            this.lcgCategoryID.IsRequired = false;
            this.lcgCategoryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgCategoryID.LabelTabIndex = 0;
            this.lcgCategoryID.LabelText = "Category:";
            this.lcgCategoryID.LabelWidth = 52;
            this.lcgCategoryID.Location = new System.Drawing.Point(10, 109);
            this.lcgCategoryID.Name = "lcgCategoryID";
            this.lcgCategoryID.Size = new System.Drawing.Size(200, 37);
            this.lcgCategoryID.TabIndex = 2;
            this.lcgCategoryID.Tag = "lcgCategoryID";
            this.lcgCategoryID.ViewEnabled = false;
            // 
            // ltgDescription
            // 
            this.ltgDescription.Expression = "";
            this.ltgDescription.IsMandatory = true;
            this.ltgDescription.IsRequired = false;
            this.ltgDescription.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgDescription.LabelTabIndex = 0;
            this.ltgDescription.LabelText = "Description:";
            this.ltgDescription.LabelWidth = 63;
            this.ltgDescription.Length = 0;
            this.ltgDescription.Location = new System.Drawing.Point(10, 67);
            this.ltgDescription.Name = "ltgDescription";
            this.ltgDescription.Size = new System.Drawing.Size(289, 36);
            this.ltgDescription.TabIndex = 1;
            this.ltgDescription.Tag = "ltgDescription";
            this.ltgDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDescription.TextBoxCausesValidation = true;
            this.ltgDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDescription.TextBoxEnabled = true;
            this.ltgDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDescription.TextBoxHeight = 20;
            this.ltgDescription.TextBoxMaxLength = 25;
            this.ltgDescription.TextBoxMultiline = false;
            this.ltgDescription.TextBoxPasswordChar = '\0';
            this.ltgDescription.TextBoxReadOnly = false;
            this.ltgDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDescription.TextBoxTabIndex = 20;
            this.ltgDescription.TextBoxText = "";
            this.ltgDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDescription.TextBoxWidth = 278;
            this.ltgDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgDescription.ViewEnabled = false;
            // 
            // ltgCode
            // 
            this.ltgCode.Expression = "";
            this.ltgCode.IsMandatory = true;
            this.ltgCode.IsRequired = false;
            this.ltgCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgCode.LabelTabIndex = 0;
            this.ltgCode.LabelText = "Code:";
            this.ltgCode.LabelWidth = 35;
            this.ltgCode.Length = 0;
            this.ltgCode.Location = new System.Drawing.Point(10, 25);
            this.ltgCode.Name = "ltgCode";
            this.ltgCode.Size = new System.Drawing.Size(108, 41);
            this.ltgCode.TabIndex = 0;
            this.ltgCode.Tag = "ltgCode";
            this.ltgCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCode.TextBoxCausesValidation = true;
            this.ltgCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCode.TextBoxEnabled = true;
            this.ltgCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCode.TextBoxHeight = 20;
            this.ltgCode.TextBoxMaxLength = 6;
            this.ltgCode.TextBoxMultiline = true;
            this.ltgCode.TextBoxPasswordChar = '\0';
            this.ltgCode.TextBoxReadOnly = false;
            this.ltgCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCode.TextBoxTabIndex = 20;
            this.ltgCode.TextBoxText = "";
            this.ltgCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCode.TextBoxWidth = 100;
            this.ltgCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgCode.ViewEnabled = false;
            // 
            // grpSOTTasks
            // 
            this.grpSOTTasks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSOTTasks.Controls.Add(this.grdSOTTasks);
            this.grpSOTTasks.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSOTTasks.Location = new System.Drawing.Point(10, 265);
            this.grpSOTTasks.Name = "grpSOTTasks";
            this.grpSOTTasks.Size = new System.Drawing.Size(608, 206);
            this.grpSOTTasks.TabIndex = 2;
            this.grpSOTTasks.TabStop = false;
            this.grpSOTTasks.Tag = "grpSOTTasks";
            this.grpSOTTasks.Text = "Service Order Template Tasks";
            this.grpSOTTasks.ViewEnabled = false;
            // 
            // grdSOTTasks
            // 
            this.grdSOTTasks.AddBtnTag = "NordabexAddBtn";
            this.grdSOTTasks.AddBtnText = "";
            this.grdSOTTasks.AllowNavigation = true;
            this.grdSOTTasks.DataMember = "";
            this.grdSOTTasks.DataSource = null;
            this.grdSOTTasks.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSOTTasks.DeleteBtnText = "";
            this.grdSOTTasks.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSOTTasks.DeleteTitleID = 115;
            this.grdSOTTasks.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSOTTasks.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSOTTasks.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSOTTasks.EditBtnTag = "NordabexEditBtn";
            this.grdSOTTasks.EditBtnText = "";
            this.grdSOTTasks.EnableAddBtn = true;
            this.grdSOTTasks.EnableDeleteBtn = true;
            this.grdSOTTasks.EnableEditBtn = true;
            this.grdSOTTasks.EnableMultipleSelection = true;
            this.grdSOTTasks.FlatMode = false;
            this.grdSOTTasks.FormId = 0;
            this.grdSOTTasks.GridSize = new System.Drawing.Size(550, 180);
            this.grdSOTTasks.HeaderKey = null;
            this.grdSOTTasks.HeaderTextID = 0;
            this.grdSOTTasks.IsColumnResized = false;
            this.grdSOTTasks.Location = new System.Drawing.Point(10, 19);
            this.grdSOTTasks.MessageID = 132;
            this.grdSOTTasks.Name = "grdSOTTasks";
            this.grdSOTTasks.Position = -1;
            this.grdSOTTasks.PrimaryKey = null;
            this.grdSOTTasks.ReadOnly = true;
            this.grdSOTTasks.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowSelect;
            this.grdSOTTasks.Size = new System.Drawing.Size(593, 181);
            this.grdSOTTasks.TabIndex = 0;
            this.grdSOTTasks.TableName = "ServiceOrderTemplateTask";
            this.grdSOTTasks.Tag = "ServiceOrderTemplateTask";
            this.grdSOTTasks.TriBtnLocation = new System.Drawing.Point(560, 5);
            this.grdSOTTasks.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.TopRight;
            this.grdSOTTasks.WillNotifyStateChange = false;
            this.grdSOTTasks.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSOTTask_DeleteClick);
            this.grdSOTTasks.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSOTTask_EditClick);
            this.grdSOTTasks.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSOTTask_AddClick);
            this.grdSOTTasks.DoubleClick += new System.EventHandler(this.grdSOTTasks_DoubleClick);
            // 
            // lblComments
            // 
            this.lblComments.Expression = "";
            this.lblComments.IsMandatory = false;
            this.lblComments.IsRequired = false;
            this.lblComments.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.lblComments.LabelTabIndex = 0;
            this.lblComments.LabelText = "Comments:";
            this.lblComments.LabelWidth = 59;
            this.lblComments.Length = 0;
            this.lblComments.Location = new System.Drawing.Point(20, 162);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(589, 83);
            this.lblComments.TabIndex = 1;
            this.lblComments.Tag = "lblComments";
            this.lblComments.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.lblComments.TextBoxCausesValidation = true;
            this.lblComments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.lblComments.TextBoxEnabled = true;
            this.lblComments.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.lblComments.TextBoxHeight = 65;
            this.lblComments.TextBoxMaxLength = 1000;
            this.lblComments.TextBoxMultiline = true;
            this.lblComments.TextBoxPasswordChar = '\0';
            this.lblComments.TextBoxReadOnly = false;
            this.lblComments.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.lblComments.TextBoxTabIndex = 23;
            this.lblComments.TextBoxText = "";
            this.lblComments.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.lblComments.TextBoxWidth = 550;
            this.lblComments.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.lblComments.ViewEnabled = false;
            // 
            // EditServiceOrderTemplate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(628, 511);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.grpSOTTasks);
            this.Controls.Add(this.grpServiceOrderTemplate);
            this.Name = "EditServiceOrderTemplate";
            this.Tag = "EditServiceOrderTemplate";
            this.Text = "Edit Service Order Template - [New Item]";
            this.Controls.SetChildIndex(this.grpServiceOrderTemplate, 0);
            this.Controls.SetChildIndex(this.grpSOTTasks, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.lblComments, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpServiceOrderTemplate.ResumeLayout(false);
            this.grpSOTTasks.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region event handler
        #region public override bool PreLoadData()
        /// <summary>
        /// Fills the category combo from the server. Returns false after showing an error on any
        /// failure: a FacadeException message is shown as it is, and any other exception goes
        /// through CustomMessage as a general error.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PrePopulateSOCategoryCombo();
                return true;
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion

        #region public override void FormLoad()
        /// <summary>
        /// Prepares the form for its mode. Any exception, including one from the style or binding
        /// steps, is reported in a message box and not rethrown, so the form still opens.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // The base load runs first so the DataSet and form mode are in place before the
                // bindings and grid are set up.
                base.FormLoad();
                this.SetDataBindings();
                // Grid-level delete is allowed only in Add mode, where task rows exist only in the
                // local table.
                this.grdSOTTasks.AllowDelete = this.FormMode == NordabexFormMode.Add;

                if (this.FormMode == NordabexFormMode.Add)
                {
                    // In Add mode the grid starts with no server key or table name, and it reports
                    // state changes; ApplyGridStyles then gives the local table its own key.
                    this.grdSOTTasks.PrimaryKey = null;
                    this.grdSOTTasks.TableName = null;
                    this.grdSOTTasks.WillNotifyStateChange = true;
                }

                // Must run before PopulateGrid: the table style maps the
                // "ServiceOrderTemplateTask" columns, and in Add mode this call is what creates
                // the grid's data source.
                ApplyGridStyles();

                if (this.FormMode == NordabexFormMode.Edit)
                {
                    // In Edit mode the grid is tied to the server table and key, then filled from
                    // the server.
                    this.grdSOTTasks.PrimaryKey = "ServiceOrderTemplateTaskID";
                    this.grdSOTTasks.TableName = "ServiceOrderTemplateTask";
                    PopulateGrid();

                    // State-change notification is switched off in Edit mode, because task changes
                    // there are saved at once rather than on OK.
                    grdSOTTasks.WillNotifyStateChange = false;
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region private void ApplyGridStyles()
        /// <summary>
        /// Builds one table style with nine columns. The five ID and comment columns have width 0,
        /// so they are hidden but still exist in the style. The visible columns take 150 + 200 +
        /// 120 + 75 = 545 pixels, inside the 550-wide grid.
        /// </summary>
        private void ApplyGridStyles()
        {
            DataGridTableStyle dgtStyle = new DataGridTableStyle();
            dgtStyle.RowHeadersVisible = false;
            dgtStyle.MappingName = "ServiceOrderTemplateTask";

            // Add the DataGridColumnStyle to the DataGridTableStyle collection
            DataGridColumnStyle gridStyle;

            gridStyle = new DataGridIntegerColumn();
            gridStyle.MappingName = "ServiceOrderTemplateTaskID";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 0;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridIntegerColumn();
            gridStyle.MappingName = "ServiceOrderTemplateID";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 0;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridIntegerColumn();
            gridStyle.MappingName = "ServiceID";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 0;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridIntegerColumn();
            gridStyle.MappingName = "WorkOrderCodeID";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 0;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridStringColumn();
            gridStyle.MappingName = "Comments";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 0;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridStringColumn();
            gridStyle.MappingName = "WorkOrderCode";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 150;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridStringColumn();
            gridStyle.MappingName = "WorkOrder";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 200;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridStringColumn();
            gridStyle.MappingName = "Service";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 120;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            gridStyle = new DataGridCurrencyColumn();
            gridStyle.MappingName = "WorkOrderCost";
            gridStyle.HeaderText = "";
            gridStyle.NullText = "";
            gridStyle.Width = 75;
            gridStyle.ReadOnly = true;
            dgtStyle.GridColumnStyles.Add(gridStyle);

            // The style is added only if the grid has none, so a second load does not stack
            // duplicate styles.
            if (this.grdSOTTasks.TableStyles.Count <= 0)
            {
                grdSOTTasks.TableStyles.Add(dgtStyle);
            }

            if (this.FormMode == NordabexFormMode.Add)
            {
                // In Add mode an empty table is built from the column styles, so its columns match
                // the grid exactly, and it is added to the form's DataSet.
                DataTable dtbCriteriaResponses = grdSOTTasks.BuildDataSourceFromGridStyle(dgtStyle);
                this.AddToDataSource(dtbCriteriaResponses);

                // The table is fetched back from the DataSet by name, so the grid edits the very
                // table that Save serializes with GetXml.
                dtbCriteriaResponses = ((DataSet)this.DataSource).Tables["ServiceOrderTemplateTask"];
                // With a primary key set, a second row with the same ServiceOrderTemplateTaskID
                // throws a ConstraintException when added.
                dtbCriteriaResponses.PrimaryKey = new DataColumn[] { dtbCriteriaResponses.Columns["ServiceOrderTemplateTaskID"] };

                if (!(dtbCriteriaResponses.Columns.Contains("UserAltered")))
                {
                    // The third argument makes UserAltered an expression column, so every row
                    // reads the constant user number. For example, if UserIDNo is 42, each row
                    // evaluates to 42, and the column cannot be written directly.
                    dtbCriteriaResponses.Columns.Add("UserAltered", typeof(Int32), NORDABEXInit.UserIDNo.ToString());
                }

                this.grdSOTTasks.DataSource = dtbCriteriaResponses;
            }
        }
        #endregion
        #region private void PopulateGrid()
        /// <summary>
        /// Loads the tasks of the current template into the grid. Errors are shown here and not
        /// rethrown, so FormLoad carries on. A null result leaves the grid's current source in
        /// place.
        /// </summary>
        private void PopulateGrid()
        {
            string strSOTID;
            DataTable dtbSOTTask = null;

            strSOTID = ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"].ToString();

            try
            {
                dtbSOTTask = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                {
                    return objCodeLibrary.ListServiceOrderTemplateTasks(Convert.ToInt32(strSOTID));
                });

                if (dtbSOTTask != null)
                {
                    // The table is renamed to match the style's MappingName
                    // "ServiceOrderTemplateTask"; without this the column styles would not apply.
                    dtbSOTTask.TableName = "ServiceOrderTemplateTask";
                    this.grdSOTTasks.DataSource = dtbSOTTask;
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region private void grdSOTTask_AddClick()
        /// <summary>
        /// Opens the task editor for a new task. In Edit mode the editor gets the template ID. In
        /// Add mode it gets the local task table as ParentGridDetail instead.
        /// </summary>
        private void grdSOTTask_AddClick()
        {
            try
            {
                using (EditServiceOrderTemplateTask editForm = new EditServiceOrderTemplateTask())
                {
                    editForm.StartPosition = FormStartPosition.CenterParent;

                    if (this.FormMode == NordabexFormMode.Edit)
                    {
                        string strSOTID = ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"].ToString();
                        editForm.SOTID = Convert.ToInt32(strSOTID);
                    }

                    if (this.FormMode == NordabexFormMode.Add)
                    {
                        editForm.ParentGridDetail = (DataTable)this.grdSOTTasks.DataSource;
                    }

                    OpenAddDialog(editForm, this.grdSOTTasks);

                    // In Edit mode the grid is reloaded from the server after the dialog closes,
                    // whatever its result, so server-side changes appear.
                    if (this.FormMode == NordabexFormMode.Edit) { GridRefresh(); }
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region private void grdSOTTask_EditClick()
        /// <summary>
        /// Opens the same task editor on the selected row; unlike the add path, no template ID is
        /// passed in Edit mode.
        /// </summary>
        private void grdSOTTask_EditClick()
        {
            try
            {
                using (EditServiceOrderTemplateTask editForm = new EditServiceOrderTemplateTask())
                    {
                        editForm.StartPosition = FormStartPosition.CenterParent;

                        if (this.FormMode == NordabexFormMode.Add)
                        {
                            editForm.ParentGridDetail = (DataTable)this.grdSOTTasks.DataSource;
                        }

                        OpenEditDialog(editForm, this.grdSOTTasks);

                        // GridRefresh has no catch of its own, so a server error here reaches the
                        // handlers below.
                        if (this.FormMode == NordabexFormMode.Edit) { GridRefresh(); }
                    }
                }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region private void grdSOTTask_DeleteClick()
        /// <summary>
        /// Acts only in Edit mode; in Add mode this handler does nothing.
        /// </summary>
        private void grdSOTTask_DeleteClick()
        {
            try
            {
                if (this.FormMode == NordabexFormMode.Edit)
                {
                    // The check counts the tasks stored on the server, not the rows selected in
                    // the grid.
                    if (!(IsGridValidOnDelete())) { return; }

                    // The selected grid rows are turned into XML and deleted on the server in one
                    // call, then the grid is reloaded.
                    string strSOTTaskXml = grdSOTTasks.GetDeleteXML();
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                    {
                        objCodeLibrary.DeleteServiceOrderTemplateTask(strSOTTaskXml);
                    });
                    GridRefresh();
                }
            }
            catch (FacadeException exc)
            {
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                // Non-facade errors are worded through CustomMessage as a delete error.
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.Delete), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region protected override bool Save()
        /// <summary>
        /// Base class override, will be called automatically when the User presses the OK button. Returning
        /// false from this method will keep the form open.
        /// </summary>
        /// <returns> bool - true if none of the Save commands fail, false if they do. </returns>
        protected override bool Save()
        {
            try
            {
                // Nothing is sent unless the task check passes; otherwise Save returns false and
                // the form stays open.
                if (IsValidGridOnSave())
                {
                    ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                    // UserAltered is added as a plain Int32 column if missing, so the next line
                    // can set it on the header row before serialization.
                    if (!(((DataSet)DataSource).Tables["ServiceOrderTemplate"].Columns.Contains("UserAltered")))
                    {
                        ((DataSet)DataSource).Tables["ServiceOrderTemplate"].Columns.Add("UserAltered", typeof(Int32));
                    }
                    ((DataSet)DataSource).Tables["ServiceOrderTemplate"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                    // The XML covers the whole DataSet. In Add mode this includes the local task
                    // table, so the header and its tasks go to the server together.
                    string strSOTXml = ((DataSet)this.DataSource).GetXml();

                    // Create returns the new template ID, which is written back into the header
                    // row; edit sends the same XML with no result.
                    if (this.FormMode == NordabexFormMode.Add)
                    {
                        ((DataSet)DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"] = RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLibrary =>
                        {
                            return objCodeLibrary.CreateServiceOrderTemplate(strSOTXml);
                        });
                    }
                    else
                    {
                        RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary =>
                        {
                            objCodeLibrary.EditServiceOrderTemplate(strSOTXml);
                        });
                    }
                }
                else return false;

                return true;
            }
            catch (FacadeException exc)
            {
                // A FacadeException is passed to CustomMessage together with the error provider
                // and the form.
                MessageBox.Show(this, CustomMessage.Get(exc, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.Edit), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Requires at least one task before saving. Other form modes skip the check and return
        /// true.
        /// </summary>
        public bool IsValidGridOnSave()
        {
            if (this.FormMode == NordabexFormMode.Add)
            {
                // GetChanges returns null when no row is added or modified, so an empty local
                // table fails with message 652.
                DataTable dtbTemp = ((DataTable)grdSOTTasks.DataSource).GetChanges(DataRowState.Added | DataRowState.Modified);

                if ((dtbTemp == null) || (dtbTemp.Rows.Count == 0))
                {
                    MessageBox.Show(Globalization.GetMessage("652"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else if (this.FormMode == NordabexFormMode.Edit)
            {
                // In Edit mode the count comes from the server, so only tasks already saved
                // through the task editor count.
                string strSOTID = ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"].ToString();
                DataTable dtbTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                {
                    return objCodeLibrary.ListServiceOrderTemplateTasks(Convert.ToInt32(strSOTID));
                });
                if ((dtbTemp.Rows.Count == 0))
                {
                    MessageBox.Show(Globalization.GetMessage("652"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false, after showing message 652, when the server lists exactly one task for
        /// this template; any other count allows the delete.
        /// </summary>
        private bool IsGridValidOnDelete()
        {
            string strSOTID = ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"].ToString();
            DataTable dtbTemp = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
            {
                return objCodeLibrary.ListServiceOrderTemplateTasks(Convert.ToInt32(strSOTID));
            });
            if ((dtbTemp.Rows.Count == 1))
            {
                MessageBox.Show(Globalization.GetMessage("652"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region private void GridRefresh()
        /// <summary>
        /// Same load as PopulateGrid but without a catch, so exceptions go to the caller.
        /// OnRefreshControl calls it with no handler around it.
        /// </summary>
        private void GridRefresh()
        {
            string strSOTID;
            DataTable dtbSOTTask = null;

            strSOTID = ((DataSet)this.DataSource).Tables["ServiceOrderTemplate"].Rows[0]["ServiceOrderTemplateID"].ToString();

            dtbSOTTask = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
            {
                return objCodeLibrary.ListServiceOrderTemplateTasks(Convert.ToInt32(strSOTID));
            });

            if (dtbSOTTask != null)
            {
                dtbSOTTask.TableName = "ServiceOrderTemplateTask";
                this.grdSOTTasks.DataSource = dtbSOTTask;
            }
        }
        #endregion

        #region private void PrePopulateSOCategoryCombo()

        /// <summary>
        /// This method initializes the SOCategory combo-box.
        /// </summary>
        private void PrePopulateSOCategoryCombo()
        {
            // Each call fetches the work order types from the server again.
            DataTable dtbCategory = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
            {
                return objCodeLibrary.ListWorkOrderType();
            });

            // An empty result leaves the combo with no data source and no members.
            if (dtbCategory.Rows.Count > 0)
            {
                // The combo receives a copy of the fetched table, then the display and value
                // columns are named.
                lcgCategoryID.ComboBoxDataSource = dtbCategory.Copy();

                lcgCategoryID.ComboBoxDisplayMember = "WorkOrderType";
                lcgCategoryID.ComboBoxValueMember = "WorkOrderTypeID";
            }
        }
        #endregion

        /// <summary>
        /// Rebinds the category combo after a new category is added, and selects the entry with the
        /// highest WorkOrderTypeID.
        /// </summary>
        private void ReloadSOCategoryCombo()
        {
            DataTable dtbCategory = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
            {
                return objCodeLibrary.ListWorkOrderType();
            });

            if (dtbCategory.Rows.Count > 0)
            {
                lcgCategoryID.Bind(dtbCategory, "WorkOrderType", "WorkOrderTypeID");

                lcgCategoryID.AddBlankRow = false;

                // Compute returns the maximum as an object. For example, IDs 3, 7 and 12 give 12,
                // which becomes the selected value.
                object objMaxID = dtbCategory.Compute("Max(WorkOrderTypeID)", "");

                lcgCategoryID.ComboBoxSelectedValue = Convert.ToInt32(objMaxID);
                lcgCategoryID.Focus();
            }
        }
        #region protected override void OnRefreshControl(object sender)
        /// <summary>
        /// Only refresh requests from the task grid are handled; all other senders are ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSOTTasks)
            {
                GridRefresh();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Opens the category editor in Add mode with this form as parent. On OK the combo is
        /// reloaded and NotifyStateChange is called.
        /// </summary>
        private void btnWorkCatCodeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditWorkOrderCategory fmrEditWorkOrderCategory =
                    new EditWorkOrderCategory())
                {
                    fmrEditWorkOrderCategory.FormParent = this;
                    fmrEditWorkOrderCategory.FormMode = NordabexFormMode.Add;

                    if (fmrEditWorkOrderCategory.ShowDialog(this) == DialogResult.OK)
                    {
                        ReloadSOCategoryCombo();
                        this.NotifyStateChange();
                    }
                }
            }
            catch (Exception exc)
            {
                // Every exception, FacadeException included, is shown with its raw message.
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSOTTasks_DoubleClick(object sender, EventArgs e)
        {

        }
    }

}
