/*
 * Edits one billing cycle and its list of cycle periods in a single dialog built on the
 * framework's base edit form. PreLoadData fills the bill period combo. FormLoad then either uses
 * the DataSource it was given or builds a one-row CycleList table with defaults, binds the
 * controls, styles the grid and loads the cycle's periods into dtbBillCyclePeriod. The grid shows
 * those periods through dtvPeriods, a view filtered by the From/To pickers. Adding, editing,
 * deleting and generating periods all change that in-memory table, and removed rows are copied
 * into dtbDeletedRecs. Save places the cycle row, the period table and the deleted table in the
 * DataSet, serializes it to XML and calls the create or edit service according to FormMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public class EditCycle : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region "Fields"
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCycleCode;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBillPeriodID;
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCycle;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillCycle;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillCyclePeriod;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdBillCyclePeriod;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblGenerateCyclePeriod;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgGenerateCyclePeriod;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnGenerate;
        /// <summary>
        /// Periods of the current cycle, as loaded by PopulateGrid or handed back by the period
        /// dialog. PopulateGrid also adds this table to the DataSource DataSet as BillCyclePeriod.
        /// Save re-adds whichever table this field holds at that moment, so rows added by the
        /// dialog or by the generator are saved with the cycle.
        /// </summary>
        private DataTable dtbBillCyclePeriod;
        /// <summary>
        /// View over dtbBillCyclePeriod that the grid is bound to. Its RowFilter keeps only periods
        /// whose BillDate falls between the From and To pickers. Rows outside that range stay in
        /// the table and are still saved, but they are not shown.
        /// </summary>
        private DataView dtvPeriods;
        /// <summary>
        /// Rows removed through the grid, sent with the save under the table name
        /// DeletedBillCyclePeriod. The designer creates this table with no columns, and the first
        /// delete replaces it with a schema clone of dtbBillCyclePeriod.
        /// </summary>
        private DataTable dtbDeletedRecs;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPostingDateRange;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsOverridePostingDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeInitial;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeFinal;
        /// <summary>
        /// Cycle key returned by CreateBillCycle after an insert and exposed through CycleID.
        /// GenerateCyclePeriods also overwrites it with the CycleID of the bound row.
        /// </summary>
        private int intCycleID;
        #endregion

        public EditCycle()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call and not during
            // finalization. base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with three group boxes: the cycle fields, the posting date range
        /// override, and the period grid with its search and generate controls. It also wires the
        /// Search button, the Generate button, the grid's add, edit and delete buttons and the
        /// override checkbox to the handlers below. The From/To pair and the posting Initial/Final
        /// pair are linked through CompareWith and a comparison operator.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillCycle = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCycle = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgBillPeriodID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIsActive = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgCycleCode = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpBillCyclePeriod = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpFromDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpToDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.btnSearch = new FWK.UI.Button.NordabexButtonBase();
            this.ltgGenerateCyclePeriod = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lblGenerateCyclePeriod = new FWK.UI.Label.NordabexLabel(this.components);
            this.btnGenerate = new FWK.UI.Button.NordabexButtonBase();
            this.grdBillCyclePeriod = new FWK.UI.DataGrid.NordabexDataGridTbg();
            this.dtbDeletedRecs = new System.Data.DataTable();
            this.grpPostingDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpDateRangeFinal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateRangeInitial = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.chkIsOverridePostingDateRange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpBillCycle.SuspendLayout();
            this.grpBillCyclePeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbDeletedRecs)).BeginInit();
            this.grpPostingDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(552, 509);
            this.ocgOKCancel.TabIndex = 3;
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // grpBillCycle
            // 
            this.grpBillCycle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillCycle.Controls.Add(this.ltgCycle);
            this.grpBillCycle.Controls.Add(this.lcgBillPeriodID);
            this.grpBillCycle.Controls.Add(this.chkIsActive);
            this.grpBillCycle.Controls.Add(this.ltgCycleCode);
            this.grpBillCycle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillCycle.Location = new System.Drawing.Point(10, 10);
            this.grpBillCycle.Name = "grpBillCycle";
            this.grpBillCycle.Size = new System.Drawing.Size(346, 159);
            this.grpBillCycle.TabIndex = 0;
            this.grpBillCycle.TabStop = false;
            this.grpBillCycle.Tag = "grpBillCycle";
            this.grpBillCycle.Text = "Cycle";
            // 
            // ltgCycle
            // 
            this.ltgCycle.Expression = "";
            this.ltgCycle.IsMandatory = true;
            this.ltgCycle.IsRequired = false;
            this.ltgCycle.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Center;
            this.ltgCycle.LabelTabIndex = 0;
            this.ltgCycle.LabelText = "Description:";
            this.ltgCycle.LabelWidth = 63;
            this.ltgCycle.Length = 0;
            this.ltgCycle.Location = new System.Drawing.Point(10, 66);
            this.ltgCycle.Name = "ltgCycle";
            this.ltgCycle.Size = new System.Drawing.Size(324, 36);
            this.ltgCycle.TabIndex = 2;
            this.ltgCycle.Tag = "ltgDescription";
            this.ltgCycle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCycle.TextBoxCausesValidation = true;
            this.ltgCycle.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCycle.TextBoxEnabled = true;
            this.ltgCycle.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCycle.TextBoxHeight = 20;
            this.ltgCycle.TextBoxMaxLength = 25;
            this.ltgCycle.TextBoxMultiline = false;
            this.ltgCycle.TextBoxPasswordChar = '\0';
            this.ltgCycle.TextBoxReadOnly = false;
            this.ltgCycle.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCycle.TextBoxTabIndex = 2;
            this.ltgCycle.TextBoxText = "";
            this.ltgCycle.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCycle.TextBoxWidth = 324;
            this.ltgCycle.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Name;
            this.ltgCycle.ViewEnabled = false;
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.AddBlankRow = false;
            this.lcgBillPeriodID.ComboBoxCausesValidation = true;
            this.lcgBillPeriodID.ComboBoxDataSource = null;
            this.lcgBillPeriodID.ComboBoxDescriptionMember = "";
            this.lcgBillPeriodID.ComboBoxDisplayMember = "";
            this.lcgBillPeriodID.ComboBoxEnabled = true;
            this.lcgBillPeriodID.ComboBoxItemHeight = 13;
            this.lcgBillPeriodID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPeriodID.ComboBoxMaxLength = 0;
            this.lcgBillPeriodID.ComboBoxSelectedIndex = -1;
            this.lcgBillPeriodID.ComboBoxSelectedItem = null;
            this.lcgBillPeriodID.ComboBoxSelectedText = "";
            this.lcgBillPeriodID.ComboBoxSelectedValue = null;
            this.lcgBillPeriodID.ComboBoxShowDescription = false;
            this.lcgBillPeriodID.ComboBoxSorted = false;
            this.lcgBillPeriodID.ComboBoxTabIndex = 2;
            this.lcgBillPeriodID.ComboBoxText = "";
            this.lcgBillPeriodID.ComboBoxValueMember = "";
            this.lcgBillPeriodID.ComboBoxWidth = 324;
            this.lcgBillPeriodID.IsMandatory = true;
            this.lcgBillPeriodID.IsRequired = false;
            this.lcgBillPeriodID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Center;
            this.lcgBillPeriodID.LabelTabIndex = 0;
            this.lcgBillPeriodID.LabelText = "Bill period:";
            this.lcgBillPeriodID.LabelWidth = 55;
            this.lcgBillPeriodID.Location = new System.Drawing.Point(10, 112);
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.lcgBillPeriodID.Size = new System.Drawing.Size(324, 37);
            this.lcgBillPeriodID.TabIndex = 3;
            this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
            this.lcgBillPeriodID.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(152, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 1;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // ltgCycleCode
            // 
            this.ltgCycleCode.Expression = "";
            this.ltgCycleCode.IsMandatory = true;
            this.ltgCycleCode.IsRequired = false;
            this.ltgCycleCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Center;
            this.ltgCycleCode.LabelTabIndex = 0;
            this.ltgCycleCode.LabelText = "Code:";
            this.ltgCycleCode.LabelWidth = 35;
            this.ltgCycleCode.Length = 0;
            this.ltgCycleCode.Location = new System.Drawing.Point(10, 20);
            this.ltgCycleCode.Name = "ltgCycleCode";
            this.ltgCycleCode.Size = new System.Drawing.Size(90, 36);
            this.ltgCycleCode.TabIndex = 0;
            this.ltgCycleCode.Tag = "ltgCode";
            this.ltgCycleCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCycleCode.TextBoxCausesValidation = true;
            this.ltgCycleCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCycleCode.TextBoxEnabled = true;
            this.ltgCycleCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCycleCode.TextBoxHeight = 20;
            this.ltgCycleCode.TextBoxMaxLength = 6;
            this.ltgCycleCode.TextBoxMultiline = false;
            this.ltgCycleCode.TextBoxPasswordChar = '\0';
            this.ltgCycleCode.TextBoxReadOnly = false;
            this.ltgCycleCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCycleCode.TextBoxTabIndex = 2;
            this.ltgCycleCode.TextBoxText = "";
            this.ltgCycleCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCycleCode.TextBoxWidth = 67;
            this.ltgCycleCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Code;
            this.ltgCycleCode.ViewEnabled = false;
            // 
            // grpBillCyclePeriod
            // 
            this.grpBillCyclePeriod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillCyclePeriod.Controls.Add(this.ldpFromDate);
            this.grpBillCyclePeriod.Controls.Add(this.ldpToDate);
            this.grpBillCyclePeriod.Controls.Add(this.btnSearch);
            this.grpBillCyclePeriod.Controls.Add(this.ltgGenerateCyclePeriod);
            this.grpBillCyclePeriod.Controls.Add(this.lblGenerateCyclePeriod);
            this.grpBillCyclePeriod.Controls.Add(this.btnGenerate);
            this.grpBillCyclePeriod.Controls.Add(this.grdBillCyclePeriod);
            this.grpBillCyclePeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillCyclePeriod.Location = new System.Drawing.Point(10, 175);
            this.grpBillCyclePeriod.Name = "grpBillCyclePeriod";
            this.grpBillCyclePeriod.Size = new System.Drawing.Size(696, 320);
            this.grpBillCyclePeriod.TabIndex = 2;
            this.grpBillCyclePeriod.TabStop = false;
            this.grpBillCyclePeriod.Tag = "grpBillCyclePeriod";
            this.grpBillCyclePeriod.Text = "Period";
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerCausesValidation = true;
            this.ldpFromDate.DatePickerEnabled = true;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerWidth = 90;
            this.ldpFromDate.IsMandatory = false;
            this.ldpFromDate.IsRequired = false;
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.LabelWidth = 33;
            this.ldpFromDate.Location = new System.Drawing.Point(10, 20);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFromDate.ShowUpDown = false;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 0;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            this.ldpFromDate.ValueToCompare = null;
            this.ldpFromDate.ViewEnabled = true;
            // 
            // ldpToDate
            // 
            this.ldpToDate.CompareWith = this.ldpFromDate;
            this.ldpToDate.DatePickerCausesValidation = true;
            this.ldpToDate.DatePickerEnabled = true;
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpToDate.DatePickerMaxDate = new System.DateTime(2072, 1, 1, 0, 0, 0, 0);
            this.ldpToDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpToDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpToDate.DatePickerWidth = 90;
            this.ldpToDate.IsMandatory = false;
            this.ldpToDate.IsRequired = false;
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.LabelWidth = 23;
            this.ldpToDate.Location = new System.Drawing.Point(110, 20);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpToDate.ShowUpDown = false;
            this.ldpToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpToDate.TabIndex = 1;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            this.ldpToDate.ValueToCompare = null;
            this.ldpToDate.ViewEnabled = true;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSearch.ForeColor = System.Drawing.Color.Yellow;
            this.btnSearch.Location = new System.Drawing.Point(210, 35);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgGenerateCyclePeriod
            // 
            this.ltgGenerateCyclePeriod.AllowLeadingZero = false;
            this.ltgGenerateCyclePeriod.AllowNegative = false;
            this.ltgGenerateCyclePeriod.compareValidation = false;
            this.ltgGenerateCyclePeriod.ControlToCompare = null;
            this.ltgGenerateCyclePeriod.IsMandatory = false;
            this.ltgGenerateCyclePeriod.IsRequired = false;
            this.ltgGenerateCyclePeriod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Center;
            this.ltgGenerateCyclePeriod.LabelTabIndex = 0;
            this.ltgGenerateCyclePeriod.LabelText = "";
            this.ltgGenerateCyclePeriod.LabelWidth = 0;
            this.ltgGenerateCyclePeriod.Location = new System.Drawing.Point(219, 272);
            this.ltgGenerateCyclePeriod.MaximumValue = 9223372036854775807L;
            this.ltgGenerateCyclePeriod.MinimumValue = 0;
            this.ltgGenerateCyclePeriod.Name = "ltgGenerateCyclePeriod";
            this.ltgGenerateCyclePeriod.Size = new System.Drawing.Size(33, 38);
            this.ltgGenerateCyclePeriod.TabIndex = 5;
            this.ltgGenerateCyclePeriod.Tag = "ltgGenerateCyclePeriod";
            this.ltgGenerateCyclePeriod.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgGenerateCyclePeriod.TextBoxCausesValidation = true;
            this.ltgGenerateCyclePeriod.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgGenerateCyclePeriod.TextBoxEnabled = true;
            this.ltgGenerateCyclePeriod.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgGenerateCyclePeriod.TextBoxHeight = 20;
            this.ltgGenerateCyclePeriod.TextBoxMaxLength = 2;
            this.ltgGenerateCyclePeriod.TextBoxMultiline = false;
            this.ltgGenerateCyclePeriod.TextBoxPasswordChar = '\0';
            this.ltgGenerateCyclePeriod.TextBoxReadOnly = false;
            this.ltgGenerateCyclePeriod.TextBoxTabIndex = 2;
            this.ltgGenerateCyclePeriod.TextBoxText = "";
            this.ltgGenerateCyclePeriod.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgGenerateCyclePeriod.TextBoxWidth = 25;
            this.ltgGenerateCyclePeriod.ValueToCompare = null;
            this.ltgGenerateCyclePeriod.ViewEnabled = true;
            // 
            // lblGenerateCyclePeriod
            // 
            this.lblGenerateCyclePeriod.AutoSize = true;
            this.lblGenerateCyclePeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGenerateCyclePeriod.IsValueFromResource = false;
            this.lblGenerateCyclePeriod.Location = new System.Drawing.Point(13, 292);
            this.lblGenerateCyclePeriod.Name = "lblGenerateCyclePeriod";
            this.lblGenerateCyclePeriod.Size = new System.Drawing.Size(201, 13);
            this.lblGenerateCyclePeriod.TabIndex = 4;
            this.lblGenerateCyclePeriod.Tag = "lblGenerateCyclePeriod";
            this.lblGenerateCyclePeriod.Text = "Number of new cycle periods to generate";
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnGenerate.ForeColor = System.Drawing.Color.Yellow;
            this.btnGenerate.Location = new System.Drawing.Point(264, 287);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 6;
            this.btnGenerate.Text = "&Generate";
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.GenerateCyclePeriods);
            // 
            // grdBillCyclePeriod
            // 
            this.grdBillCyclePeriod.AddBtnTag = "NordabexAddBtn";
            this.grdBillCyclePeriod.AddBtnText = "";
            this.grdBillCyclePeriod.AllowNavigation = true;
            this.grdBillCyclePeriod.DataMember = "";
            this.grdBillCyclePeriod.DataSource = null;
            this.grdBillCyclePeriod.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdBillCyclePeriod.DeleteBtnText = "";
            this.grdBillCyclePeriod.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdBillCyclePeriod.DeleteTitleID = 118;
            this.grdBillCyclePeriod.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdBillCyclePeriod.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdBillCyclePeriod.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdBillCyclePeriod.EditBtnTag = "NordabexEditBtn";
            this.grdBillCyclePeriod.EditBtnText = "";
            this.grdBillCyclePeriod.EnableAddBtn = true;
            this.grdBillCyclePeriod.EnableDeleteBtn = true;
            this.grdBillCyclePeriod.EnableEditBtn = true;
            this.grdBillCyclePeriod.EnableMultipleSelection = true;
            this.grdBillCyclePeriod.FlatMode = false;
            this.grdBillCyclePeriod.FormId = 0;
            this.grdBillCyclePeriod.GridSize = new System.Drawing.Size(675, 200);
            this.grdBillCyclePeriod.HeaderKey = null;
            this.grdBillCyclePeriod.HeaderTextID = 0;
            this.grdBillCyclePeriod.IsColumnResized = false;
            this.grdBillCyclePeriod.Location = new System.Drawing.Point(10, 70);
            this.grdBillCyclePeriod.MessageID = 132;
            this.grdBillCyclePeriod.Name = "grdBillCyclePeriod";
            this.grdBillCyclePeriod.Position = -1;
            this.grdBillCyclePeriod.PrimaryKey = null;
            this.grdBillCyclePeriod.ReadOnly = false;
            this.grdBillCyclePeriod.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdBillCyclePeriod.Size = new System.Drawing.Size(685, 229);
            this.grdBillCyclePeriod.TabIndex = 3;
            this.grdBillCyclePeriod.TableName = "BillCyclePeriod";
            this.grdBillCyclePeriod.Tag = "grdBillCyclePeriod";
            this.grdBillCyclePeriod.TriBtnLocation = new System.Drawing.Point(435, 205);
            this.grdBillCyclePeriod.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdBillCyclePeriod.WillNotifyStateChange = false;
            this.grdBillCyclePeriod.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdBillCyclePeriod_DeleteClick);
            this.grdBillCyclePeriod.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdBillCyclePeriod_EditClick);
            this.grdBillCyclePeriod.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdBillCyclePeriod_AddClick);
            // 
            // dtbDeletedRecs
            // 
            this.dtbDeletedRecs.TableName = "DeletedBillCyclePeriod";
            // 
            // grpPostingDateRange
            // 
            this.grpPostingDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPostingDateRange.Controls.Add(this.ldpDateRangeFinal);
            this.grpPostingDateRange.Controls.Add(this.ldpDateRangeInitial);
            this.grpPostingDateRange.Controls.Add(this.chkIsOverridePostingDateRange);
            this.grpPostingDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpPostingDateRange.Location = new System.Drawing.Point(365, 10);
            this.grpPostingDateRange.Name = "grpPostingDateRange";
            this.grpPostingDateRange.Size = new System.Drawing.Size(342, 159);
            this.grpPostingDateRange.TabIndex = 1;
            this.grpPostingDateRange.TabStop = false;
            this.grpPostingDateRange.Tag = "grpPostingDateRange";
            this.grpPostingDateRange.Text = "Posting date range";
            // 
            // ldpDateRangeFinal
            // 
            this.ldpDateRangeFinal.CompareWith = null;
            this.ldpDateRangeFinal.DatePickerCausesValidation = true;
            this.ldpDateRangeFinal.DatePickerEnabled = true;
            this.ldpDateRangeFinal.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeFinal.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeFinal.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeFinal.DatePickerValue = new System.DateTime(2011, 5, 18, 11, 11, 32, 839);
            this.ldpDateRangeFinal.DatePickerWidth = 90;
            this.ldpDateRangeFinal.IsMandatory = false;
            this.ldpDateRangeFinal.IsRequired = false;
            this.ldpDateRangeFinal.LabelText = "Through:";
            this.ldpDateRangeFinal.LabelWidth = 50;
            this.ldpDateRangeFinal.Location = new System.Drawing.Point(110, 66);
            this.ldpDateRangeFinal.Name = "ldpDateRangeFinal";
            this.ldpDateRangeFinal.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
            this.ldpDateRangeFinal.ShowUpDown = false;
            this.ldpDateRangeFinal.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeFinal.TabIndex = 2;
            this.ldpDateRangeFinal.Tag = "ldpDateRangeFinal";
            this.ldpDateRangeFinal.ValueToCompare = null;
            // 
            // ldpDateRangeInitial
            // 
            this.ldpDateRangeInitial.CompareWith = this.ldpDateRangeFinal;
            this.ldpDateRangeInitial.DatePickerCausesValidation = true;
            this.ldpDateRangeInitial.DatePickerEnabled = true;
            this.ldpDateRangeInitial.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeInitial.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeInitial.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeInitial.DatePickerValue = new System.DateTime(2011, 5, 18, 11, 7, 49, 672);
            this.ldpDateRangeInitial.DatePickerWidth = 90;
            this.ldpDateRangeInitial.IsMandatory = false;
            this.ldpDateRangeInitial.IsRequired = false;
            this.ldpDateRangeInitial.LabelText = "From:";
            this.ldpDateRangeInitial.LabelWidth = 33;
            this.ldpDateRangeInitial.Location = new System.Drawing.Point(10, 66);
            this.ldpDateRangeInitial.Name = "ldpDateRangeInitial";
            this.ldpDateRangeInitial.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpDateRangeInitial.ShowUpDown = false;
            this.ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeInitial.TabIndex = 1;
            this.ldpDateRangeInitial.Tag = "ldpDateRangeInitial";
            this.ldpDateRangeInitial.ValueToCompare = null;
            // 
            // chkIsOverridePostingDateRange
            // 
            this.chkIsOverridePostingDateRange.AutoSize = true;
            this.chkIsOverridePostingDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOverridePostingDateRange.Location = new System.Drawing.Point(10, 20);
            this.chkIsOverridePostingDateRange.Name = "chkIsOverridePostingDateRange";
            this.chkIsOverridePostingDateRange.Size = new System.Drawing.Size(240, 18);
            this.chkIsOverridePostingDateRange.TabIndex = 0;
            this.chkIsOverridePostingDateRange.Tag = "chkEnableCyclePostingDateRange";
            this.chkIsOverridePostingDateRange.Text = "Enable posting date range override for cycle";
            this.chkIsOverridePostingDateRange.UseVisualStyleBackColor = true;
            this.chkIsOverridePostingDateRange.CheckedChanged += new System.EventHandler(this.chkEnableCyclePostingDateRange_CheckedChanged);
            // 
            // EditCycle
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(717, 539);
            this.Controls.Add(this.grpPostingDateRange);
            this.Controls.Add(this.grpBillCycle);
            this.Controls.Add(this.grpBillCyclePeriod);
            this.Name = "EditCycle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditCycle";
            this.Text = "Edit Cycle";
            this.Controls.SetChildIndex(this.grpBillCyclePeriod, 0);
            this.Controls.SetChildIndex(this.grpBillCycle, 0);
            this.Controls.SetChildIndex(this.grpPostingDateRange, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpBillCycle.ResumeLayout(false);
            this.grpBillCycle.PerformLayout();
            this.grpBillCyclePeriod.ResumeLayout(false);
            this.grpBillCyclePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtbDeletedRecs)).EndInit();
            this.grpPostingDateRange.ResumeLayout(false);
            this.grpPostingDateRange.PerformLayout();
            this.ResumeLayout(false);

        }

        #region "Public Methods"

        /// <summary>
        /// Runs before FormLoad and fills the bill period combo, which FormLoad binds to and which
        /// the period handlers read later. On any failure it shows the error and returns false
        /// instead of throwing.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                this.PrePopulateBillCombo();
                return true;
            }
            catch (FacadeException fex)
            {
                // A FacadeException's own message is shown as it is, while any other exception is
                // converted to text by CustomMessage.Get.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Prepares the cycle row, binds the controls and then loads and filters the period grid.
        /// All failures are caught and shown in a message box, so the form can stay open with some
        /// steps not done.
        /// </summary>
        public override void FormLoad()
        {
            try
            {

                // The grid's add, edit and delete buttons are switched on before base.FormLoad
                // runs.
                this.grdBillCyclePeriod.AddBtnEnable = true;
                this.grdBillCyclePeriod.EditBtnEnable = true;
                this.grdBillCyclePeriod.DeleteBtnVisible = true;

                base.FormLoad();
                // Upper-case display depends on a global setting and is applied after the base
                // load.
                this.displayTextUpperCase();

                // A non-null DataSource means the caller supplied the cycle. In Insert mode it
                // arrives as a DataTable whose first row still needs its defaults.
                if (this.DataSource != null)
                {
                    if (this.FormMode == FWK.UI.NordabexForms.NordabexBaseForm.Mode.Insert && this.DataSource is DataTable)
                    {
                        ((DataTable)this.DataSource).Rows[0]["IsActive"] = Convert.ToBoolean(true);
                        ((DataTable)this.DataSource).Rows[0]["CompanyID"] = Convert.ToInt32(NORDABEXInit.CompanyID);
                        ((DataTable)this.DataSource).Rows[0]["IsOverridePostingDateRange"] = Convert.ToBoolean(false);
                        // Fetches the company's posting date range so that a new cycle starts with
                        // it as its override values. Only the first row of the result is read.
                        DataTable dtbDateRange = RemoteObjects.Invoke<IProcessUtils, DataTable>(delegate(IProcessUtils objProcessUtils)
                        {
                            return objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID);
                        });
                        ((DataTable)this.DataSource).Rows[0]["DateRangeInitial"] = dtbDateRange.Rows[0]["DateRangeInitial"];
                        ((DataTable)this.DataSource).Rows[0]["DateRangeFinal"] = dtbDateRange.Rows[0]["DateRangeFinal"];

                    }

                    ((DataTable)this.DataSource).Rows[0]["UserAltered"] = Convert.ToInt32(NORDABEXInit.UserIDNo);
                    ((DataTable)this.DataSource).AcceptChanges();
                    // The AcceptChanges call just above runs before binding, so the defaults
                    // written here do not count as pending edits.
                    base.SetDataBindings();

                    // An existing cycle's bill period cannot be changed. During load this line is
                    // what disables the combo, because SetBillPeriod is not called from FormLoad.
                    if (this.FormMode == FWK.UI.NordabexForms.NordabexBaseForm.Mode.Edit)
                    {
                        this.lcgBillPeriodID.ComboBoxEnabled = false;
                    }
                }
                else
                {
                    // No DataSource was supplied, so an empty single-row CycleList table is built
                    // and the form is switched to Insert mode.
                    DataTable dtbCycleList = new DataTable();
                    dtbCycleList.TableName = "CycleList";


                    // Defaults are passed as strings, and DataColumn converts each one to its
                    // column type: "0" becomes an int, "true" a bool, and
                    // DateTime.Today.ToString() a date. A column that already exists is left
                    // untouched.
                    AddColumnsToDataTable(dtbCycleList, new string[] { "CycleID", "UserAltered", "CompanyID", "BillPeriodID" }, typeof(Int32), "0");
                    AddColumnsToDataTable(dtbCycleList, new string[] { "CycleCode", "Cycle", "BillPeriod" }, typeof(string), string.Empty);
                    AddColumnsToDataTable(dtbCycleList, new string[] { "DateAltered" }, typeof(DateTime), DateTime.Today.ToString());
                    AddColumnsToDataTable(dtbCycleList, new string[] { "IsActive" }, typeof(bool), "true");

                    //Cycle Posting Date
                    AddColumnsToDataTable(dtbCycleList, new string[] { "IsOverridePostingDateRange" }, typeof(bool), "false");
                    AddColumnsToDataTable(dtbCycleList, new string[] { "DateRangeInitial", "DateRangeFinal" }, typeof(DateTime), DateTime.Today.ToString());


                    dtbCycleList.AcceptChanges();

                    // The row is added after all columns exist so that it picks up every default.
                    // CycleID is then set to DBNull, which Convert.ToString turns into an empty
                    // string. PopulateGrid and the grid handlers read that as an unsaved cycle and
                    // use ID 0.
                    dtbCycleList.Rows.Add(dtbCycleList.NewRow());
                    dtbCycleList.Rows[0]["CycleID"] = DBNull.Value;
                    dtbCycleList.Rows[0]["CompanyID"] = Convert.ToInt32(NORDABEXInit.CompanyID);
                    dtbCycleList.Rows[0]["UserAltered"] = Convert.ToInt32(NORDABEXInit.UserIDNo);
                    dtbCycleList.Rows[0]["IsOverridePostingDateRange"] = Convert.ToBoolean(false);
                    DataTable dtbDateRange = RemoteObjects.Invoke<IProcessUtils, DataTable>(delegate(IProcessUtils objProcessUtils)
                    {
                        return objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID);
                    });
                    dtbCycleList.Rows[0]["DateRangeInitial"] = dtbDateRange.Rows[0]["DateRangeInitial"];
                    dtbCycleList.Rows[0]["DateRangeFinal"] = dtbDateRange.Rows[0]["DateRangeFinal"];
                    // Marks the new row as Unchanged so that the generated defaults do not count
                    // as user edits.
                    dtbCycleList.AcceptChanges();

                    this.FormMode = FWK.UI.NordabexForms.NordabexBaseForm.Mode.Insert;
                    this.DataSource = dtbCycleList;

                    this.SetDataBindings();
                }

                // The grid styles come first and then the From/To dates, because PopulateGrid
                // builds its filter from the pickers. SetGenerateButton has to follow PopulateGrid
                // since it checks the table just fetched.
                this.ApplyGridStyles();

                this.SetFromAndToDate();
                this.PopulateGrid();

                this.SetGenerateButton();

                // Sets the posting date pickers to match the checkbox state once the controls are
                // bound.
                this.EnableDisableCyclePostingDates();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds one DataSet holding the cycle, its periods and its deleted periods, sends it as
        /// XML, and returns true only when the service call succeeds.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Copies the combo's displayed text into BillPeriod so that the XML carries the
                // period's name as well as its ID.
                if (((DataSet)this.DataSource).Tables.Contains("CycleList"))
                {
                    ((DataSet)this.DataSource).Tables["CycleList"].Rows[0]["BillPeriod"] = this.lcgBillPeriodID.NordabexCombo.Text;
                    ((DataSet)this.DataSource).Tables["CycleList"].AcceptChanges();
                }

                // DataSet.Tables.Add rejects a second table with the same name, so a copy left by
                // an earlier save is removed before the current deleted-rows table is added.
                if (((DataSet)this.DataSource).Tables.Contains("DeletedBillCyclePeriod"))
                {
                    ((DataSet)this.DataSource).Tables.Remove("DeletedBillCyclePeriod");
                }
                ((DataSet)this.DataSource).Tables.Add(dtbDeletedRecs);

                // The period table is replaced the same way, so the XML holds the rows that
                // dtbBillCyclePeriod contains right now.
                if (((DataSet)this.DataSource).Tables.Contains("BillCyclePeriod"))
                {
                    ((DataSet)this.DataSource).Tables.Remove("BillCyclePeriod");
                }
                ((DataSet)this.DataSource).Tables.Add(dtbBillCyclePeriod);
                // GetXml serializes every table in the DataSet, so the cycle row, its periods and
                // the deleted periods travel in one document.
                string strCycleXml = ((DataSet)this.DataSource).GetXml();

                //Get the result of CreateBillCycle service.
                if (this.FormMode == FWK.UI.NordabexForms.NordabexBaseForm.Mode.Insert)
                {
                    // An insert returns the new key. The key is written back into the cycle row so
                    // that later period fetches, PopulateGrid included, use the saved ID instead
                    // of 0.
                    this.intCycleID = RemoteObjects.Invoke<ICodeLibrary, int>(delegate(ICodeLibrary objCodeLibrary)
                    {
                        return objCodeLibrary.CreateBillCycle(strCycleXml);
                    });
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"] = this.intCycleID;
                    ((DataSet)this.DataSource).Tables[0].AcceptChanges();
                }
                else
                {
                    RemoteObjects.Invoke<ICodeLibrary>(delegate(ICodeLibrary objCodeLibrary)
                    {
                        objCodeLibrary.EditBillCycle(strCycleXml);
                    });
                }

                // When IsSaveClicked is set, the period grid is reloaded from the service for the
                // cycle just saved.
                if (this.IsSaveClicked)
                {
                    this.PopulateGrid();
                }
                return true;
            }
            catch (FacadeException fex)
            {
                // Unlike the other handlers, this one passes the facade error to CustomMessage.Get
                // together with eprValidate and the form. Any other exception is reported as a
                // stored-procedure error. Both paths return false.
                MessageBox.Show(this, CustomMessage.Get(fex, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.StoreProcess), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Prepopulate Bill Combo
        /// </summary>
        private void PrePopulateBillCombo()
        {
            // Fills the combo from ListBillPeriod. The combo is bound only when the list has rows.
            // Its table also supplies the MedianDays, MinDays and MaxDays columns that the grid
            // handlers and the generator look up later.
            DataTable dtbBill = RemoteObjects.Invoke<ICodeLibrary, DataTable>(delegate(ICodeLibrary objCodeLibrary)
            {
                return objCodeLibrary.ListBillPeriod();
            });
            if (dtbBill.Rows.Count > 0)
            {
                this.lcgBillPeriodID.ComboBoxDataSource = dtbBill.DefaultView;
                this.lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
                this.lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
            }
        }

        /// <summary>
        /// Adds the given columns with a default value to the table when they are missing.
        /// </summary>
        /// <param name="dtb"></param>
        /// <param name="columnName"></param>
        /// <param name="type"></param>
        /// <param name="defaultValue"></param>
        private void AddColumnsToDataTable(DataTable dtb, string[] columnName, Type type, string defaultValue)
        {
            // Columns that already exist keep their type and default. Calling this on a table that
            // already has one of the named columns never replaces or retypes that column.
            foreach (string strColumnName in columnName)
            {
                if (!dtb.Columns.Contains(strColumnName))
                {
                    DataColumn objDataColumn = new DataColumn(strColumnName, type);
                    objDataColumn.DefaultValue = defaultValue;
                    dtb.Columns.Add(objDataColumn);
                }
            }
        }
        #endregion

        #region "Public Properties"
        /// <summary>
        /// Holds 0 until an insert save, or a generate, stores a cycle key in intCycleID.
        /// </summary>
        protected internal int CycleID
        {
            get
            {
                return this.intCycleID;
            }

        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Method that will display the text of the control to uppercase.
        /// </summary>
        private void displayTextUpperCase()
        {
            // used in displaying text in upper case
            if (NORDABEXInit.IsTextUpperCase)
            {
                // Only the code box is switched to upper case. When the setting is off, it keeps
                // the Normal casing set by the designer.
                ltgCycleCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Client side date validation
        /// if date is empty or not
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Re-filters the existing view without fetching again, so any unsaved added or
            // generated periods stay in place.
            try
            {
                // set from date validation
                ldpFromDate.NordabexDatePicker.ValidateData();
                // Only the From picker is validated. An invalid value shows the empty-field
                // message, marks the picker with the date-format error and leaves the current
                // filter unchanged.
                if (ldpFromDate.NordabexDatePicker.IsValid == false)
                {
                    string msg = Globalization.GetMessage(((int)(ClientExceptionName.MSG_ISEMPTY)).ToString());
                    MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.SetError(ldpFromDate, Globalization.GetMessage(((int)(ClientExceptionName.MSG_INVALID_DATEFORMAT)).ToString()));
                    return;
                }

                // "s" produces the sortable yyyy-MM-ddTHH:mm:ss form inside # delimiters, which
                // DataView filter expressions read as a date whatever the user's culture. .Date
                // drops the pickers' time part.
                dtvPeriods.RowFilter = "BillDate >= #" + ldpFromDate.DatePickerValue.Date.ToString("s") + "# AND BillDate <= #" + ldpToDate.DatePickerValue.Date.ToString("s") + "#";
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Setting the datefrom and date to default values.
        /// </summary>
        private void SetFromAndToDate()
        {
            // The range runs from the first day of the current month to the day before the same
            // month one year later. For a day in March, for example, From becomes 1 March and To
            // becomes the last day of February of the next year.
            DateTime systemDate = DateTime.Today;
            this.ldpFromDate.DatePickerValue = new DateTime(systemDate.Year, systemDate.Month, 1, 0, 0, 0);
            DateTime dteLastDayOfMonth = new DateTime(systemDate.Year + 1, systemDate.Month, 1, 0, 0, 0);
            this.ldpToDate.DatePickerValue = dteLastDayOfMonth.AddDays(-1);
        }

        /// <summary>
        /// Set the datagrid style 
        /// </summary>
        private void ApplyGridStyles()
        {
            // MappingName has to match the period table's name, BillCyclePeriod, which
            // PopulateGrid sets. Otherwise the grid ignores these column styles.
            System.Windows.Forms.DataGridTableStyle grdLeftTableStyle = new System.Windows.Forms.DataGridTableStyle();
            grdLeftTableStyle.RowHeadersVisible = false;
            grdLeftTableStyle.MappingName = "BillCyclePeriod";
            grdLeftTableStyle.ReadOnly = false;

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgsCode = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            // Every column is read-only. Periods change only through the add/edit dialog, delete
            // and generate.
            dgsCode.MappingName = "Code";
            dgsCode.Alignment = HorizontalAlignment.Center;
            dgsCode.Width = 55;
            dgsCode.ReadOnly = true;

            grdLeftTableStyle.GridColumnStyles.Add(dgsCode);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgsCyclePeriod = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgsCyclePeriod.MappingName = "CyclePeriod";
            dgsCyclePeriod.Alignment = HorizontalAlignment.Center;
            dgsCyclePeriod.Width = 165;
            dgsCyclePeriod.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsCyclePeriod);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsBillDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsBillDate.MappingName = "BillDate";
            dgsBillDate.Alignment = HorizontalAlignment.Center;
            dgsBillDate.Width = 80;
            dgsBillDate.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsBillDate);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsFrom = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsFrom.MappingName = "StartDate";
            dgsFrom.Alignment = HorizontalAlignment.Center;
            dgsFrom.Width = 80;
            dgsFrom.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsFrom);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsTo = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsTo.MappingName = "EndDate";
            dgsTo.Alignment = HorizontalAlignment.Center;
            dgsTo.Width = 80;
            dgsTo.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsTo);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsDueDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsDueDate.MappingName = "DueDate";
            dgsDueDate.Alignment = HorizontalAlignment.Center;
            dgsDueDate.Width = 80;
            dgsDueDate.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsDueDate);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsReadDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsReadDate.MappingName = "ReadDate";
            dgsReadDate.Alignment = HorizontalAlignment.Center;
            dgsReadDate.Width = 80;
            dgsReadDate.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsReadDate);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgsAdvanceDate = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgsAdvanceDate.MappingName = "AdvanceDate";
            dgsAdvanceDate.Alignment = HorizontalAlignment.Center;
            dgsAdvanceDate.Width = 80;
            dgsAdvanceDate.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsAdvanceDate);

            NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn dgsIsBilled = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            dgsIsBilled.MappingName = "IsBilled";
            dgsIsBilled.Alignment = HorizontalAlignment.Center;
            dgsIsBilled.Width = 50;
            dgsIsBilled.ReadOnly = true;
            grdLeftTableStyle.GridColumnStyles.Add(dgsIsBilled);

            // Existing styles are cleared first because this method runs again after each add and
            // edit. The new style then never sits next to an older one with the same mapping name.
            if (this.grdBillCyclePeriod.TableStyles.Count > 0)
            {
                this.grdBillCyclePeriod.TableStyles.Clear();
            }
            this.grdBillCyclePeriod.TableStyles.Add(grdLeftTableStyle);
            this.grdBillCyclePeriod.ReadOnly = true;
        }

        /// <summary>
        /// Populate datagrid
        /// </summary>
        private void PopulateGrid()
        {
            // An empty CycleID, which is DBNull for a new cycle, is passed to FetchBillCyclePeriod
            // as 0.
            int intCycleID = 0;
            if (Convert.ToString(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]) != String.Empty)
            {
                intCycleID = Convert.ToInt32(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]);
            }

            // These bounds use the picker values as they are, time included. OnRefreshControl
            // reapplies the filter with date-only bounds after calling this method.
            String strDateFrom = ldpFromDate.NordabexDatePicker.Value.ToString("s");
            String strDateTo = ldpToDate.NordabexDatePicker.Value.ToString("s");


            dtbBillCyclePeriod = RemoteObjects.Invoke<ICodeLibrary, DataTable>(delegate(ICodeLibrary objCodeLibrary)
            {
                return objCodeLibrary.FetchBillCyclePeriod(intCycleID);
            });
            // The table is renamed so that the DataSet entry, the replacement done in Save and the
            // grid style mapping all find it under BillCyclePeriod.
            dtbBillCyclePeriod.TableName = "BillCyclePeriod";

            // A new view is built on every load. AllowNew false stops the grid from adding rows
            // directly, and the BillDate sort orders the periods shown.
            dtvPeriods = new DataView(dtbBillCyclePeriod);
            dtvPeriods.AllowNew = false;
            dtvPeriods.Sort = "BillDate";
            dtvPeriods.RowFilter = string.Format("BillDate >= #{0}# AND BillDate <= #{1}#", strDateFrom, strDateTo);

            grdBillCyclePeriod.DataSource = dtvPeriods;

            // Replaces any earlier period table in the DataSet so that HasChanges, Save and GetXml
            // all see the table just fetched.
            if (((DataSet)this.DataSource).Tables.Contains("BillCyclePeriod"))
            {
                ((DataSet)this.DataSource).Tables.Remove("BillCyclePeriod");
            }
            ((DataSet)this.DataSource).Tables.Add(dtbBillCyclePeriod);

        }

        /// <summary>
        /// Add Click Event. Adding record. Call Add Cycle Form.
        /// </summary>
        private void grdBillCyclePeriod_AddClick()
        {
            // Opens the period dialog with the whole period table and the selected bill period's
            // day limits, then rebinds the grid to the table the dialog returns.
            try
            {
                using (EditCyclePeriod frmEditCyclePeriod = new EditCyclePeriod())
                {
                    // With no bill period selected, the add is refused and an error is shown on
                    // the combo, because the dialog's day limits come from that bill period's row.
                    if (this.lcgBillPeriodID.ComboBoxSelectedIndex == -1)
                    {
                        string msg = Globalization.GetMessage(((int)(ClientExceptionName.MSG_CYCLEPERIOD_SELECT_BILLPERIOD)).ToString());
                        this.SetError(this.lcgBillPeriodID, msg);
                        return;
                    }
                    else
                    {
                        this.ClearError(this.lcgBillPeriodID);
                    }

                    frmEditCyclePeriod.StartPosition = FormStartPosition.CenterParent;
                    if (Convert.ToString(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]) == String.Empty)
                    {
                        frmEditCyclePeriod.CycleID = 0;
                    }
                    else
                    {
                        frmEditCyclePeriod.CycleID = Convert.ToInt32(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]);
                    }

                    // The view's underlying table is passed, so the dialog also sees periods
                    // outside the current date filter.
                    frmEditCyclePeriod.CyclePeriod = ((DataView)this.grdBillCyclePeriod.DataSource).Table;
                    // Finds the selected bill period's row in the combo's own table by matching
                    // BillPeriodID to SelectedValue, then reads its day limits from the first
                    // match.
                    DataRow dtrBillPeriod = ((DataView)lcgBillPeriodID.NordabexCombo.DataSource).Table.Select("BillPeriodID = " + lcgBillPeriodID.NordabexCombo.SelectedValue)[0];
                    frmEditCyclePeriod.BillMedianDays = Convert.ToInt32(dtrBillPeriod["MedianDays"].ToString());
                    frmEditCyclePeriod.BillMinDays = Convert.ToInt32(dtrBillPeriod["MinDays"].ToString());
                    frmEditCyclePeriod.BillMaxDays = Convert.ToInt32(dtrBillPeriod["MaxDays"].ToString());
                    OpenAddDialog(frmEditCyclePeriod, this.grdBillCyclePeriod);

                    // The table is read back from the dialog, and a fresh view with the current
                    // date filter is built over it.
                    dtbBillCyclePeriod = frmEditCyclePeriod.CyclePeriod;

                    dtvPeriods = new DataView(dtbBillCyclePeriod);
                    dtvPeriods.RowFilter = "BillDate >= #" + ldpFromDate.DatePickerValue.Date.ToString("s") + "# AND BillDate <= #" + ldpToDate.DatePickerValue.Date.ToString("s") + "#";
                    grdBillCyclePeriod.DataSource = dtvPeriods;
                    // AcceptChanges marks the dialog's rows as Unchanged. Whether the form is
                    // flagged as modified is therefore decided by the dialog's IsPeriodCreated
                    // flag, not by HasChanges.
                    dtbBillCyclePeriod.AcceptChanges();

                    if (frmEditCyclePeriod.IsPeriodCreated)
                    {
                        this.NotifyStateChange();
                    }

                    this.ApplyGridStyles();

                    // Disables the bill period combo once periods exist and shows the generate
                    // controls.
                    this.SetBillPeriod();
                    this.SetGenerateButton();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edit click event
        /// </summary>
        private void grdBillCyclePeriod_EditClick()
        {
            // Same handoff as the add path, but in Edit mode and without the bill period check.
            // Whether anything changed is judged by the DataSet's HasChanges.
            try
            {
                using (EditCyclePeriod frmEditCyclePeriod = new EditCyclePeriod())
                {
                    frmEditCyclePeriod.StartPosition = FormStartPosition.CenterParent;
                    frmEditCyclePeriod.FormMode = FWK.UI.NordabexForms.NordabexBaseForm.Mode.Edit;
                    // An unsaved cycle, whose CycleID is DBNull, is passed as 0.
                    frmEditCyclePeriod.CycleID = Convert.ToString(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]) == String.Empty ? 0 : Convert.ToInt32(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]);
                    frmEditCyclePeriod.CyclePeriod = ((DataView)this.grdBillCyclePeriod.DataSource).Table;
                    DataRow dtrBillPeriod = ((DataView)lcgBillPeriodID.NordabexCombo.DataSource).Table.Select("BillPeriodID = " + lcgBillPeriodID.NordabexCombo.SelectedValue)[0];
                    frmEditCyclePeriod.BillMedianDays = Convert.ToInt32(dtrBillPeriod["MedianDays"].ToString());
                    frmEditCyclePeriod.BillMinDays = Convert.ToInt32(dtrBillPeriod["MinDays"].ToString());
                    frmEditCyclePeriod.BillMaxDays = Convert.ToInt32(dtrBillPeriod["MaxDays"].ToString());
                    OpenEditDialog(frmEditCyclePeriod, grdBillCyclePeriod);



                    this.ApplyGridStyles();
                    dtbBillCyclePeriod = frmEditCyclePeriod.CyclePeriod;
                    dtvPeriods = new DataView(dtbBillCyclePeriod);
                    dtvPeriods.RowFilter = "BillDate >= #" + ldpFromDate.DatePickerValue.Date.ToString("s") + "# AND BillDate <= #" + ldpToDate.DatePickerValue.Date.ToString("s") + "#";
                    grdBillCyclePeriod.DataSource = dtvPeriods;

                    // No AcceptChanges runs before this check, so rows edited in the dialog count
                    // as pending changes here.
                    if (((DataSet)this.DataSource).HasChanges())
                    {
                        this.NotifyStateChange();
                    }

                    // The grid styles are applied again after the grid has been rebound to the new
                    // view.
                    this.ApplyGridStyles();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Datagrid delete event
        /// </summary>
        private void grdBillCyclePeriod_DeleteClick()
        {
            // Deletes one period from the in-memory table, but only after the service confirms
            // that no transactions reference it. The removed row is copied into dtbDeletedRecs and
            // goes to the service with the next save.
            try
            {
                int intCyclePeriodID = 0;
                // While no deletions are held, the table is cloned again from dtbBillCyclePeriod
                // so that it has the period schema. Once it holds rows it keeps them, and later
                // deletions add to it.
                if (dtbDeletedRecs == null || dtbDeletedRecs.Rows.Count == 0)
                {
                    dtbDeletedRecs = dtbBillCyclePeriod.Clone();
                }

                if (this.grdBillCyclePeriod.GetSelectedRows() != null && this.grdBillCyclePeriod.GetSelectedRows().Rows.Count > 0)
                {
                    // Only the first selected row is processed, even though the grid allows
                    // multiple selection.
                    DataRow dtrSelectedRow = this.grdBillCyclePeriod.GetSelectedRows().Rows[0];
                    // A row with no CyclePeriodID, one not saved yet, is checked as ID 0.
                    if (!dtrSelectedRow["CyclePeriodID"].ToString().Equals(""))
                    {
                        intCyclePeriodID = Convert.ToInt32(dtrSelectedRow["CyclePeriodID"].ToString());
                    }
                    // A positive count from CheckCyclePeriodTransaction blocks the delete and
                    // shows an error message. Nothing else changes.
                    if (RemoteObjects.Invoke<ICodeLibrary, int>(delegate(ICodeLibrary objCodeLibrary)
                    {
                        return objCodeLibrary.CheckCyclePeriodTransaction(intCyclePeriodID);
                    }) > 0)
                    {
                        MessageBox.Show(this, Globalization.GetMessage(((int)(ClientExceptionName.MSG_CYCLEPERIOD_DELETE_NOTALLOWED)).ToString()), "Delete Cycle Period", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // export the selected record to dtbDeletedRecs.
                        dtbDeletedRecs.ImportRow(dtrSelectedRow);

                        // The row is matched in dtbBillCyclePeriod by Code, with single quotes
                        // doubled for the filter. The first match is removed outright rather than
                        // marked Deleted, so dtbDeletedRecs is what tells the service about it.
                        string Code = dtrSelectedRow["Code"].ToString();
                        DataRow[] deletedBillCyclePeriod = dtbBillCyclePeriod.Select("Code = '" + Code.Replace("'", "''") + "'");
                        if (deletedBillCyclePeriod.Length > 0)
                        {
                            dtbBillCyclePeriod.Rows.Remove(deletedBillCyclePeriod[0]);
                        }
                        grdBillCyclePeriod.DataSource = dtvPeriods;
                        dtbDeletedRecs.TableName = "DeletedBillCyclePeriod";
                        // AcceptChanges only sets the imported rows to Unchanged; the rows stay in
                        // the table.
                        dtbDeletedRecs.AcceptChanges();

                        this.grdBillCyclePeriod.Refresh();

                        this.NotifyStateChange();

                        this.SetBillPeriod();
                        this.SetGenerateButton();
                    }
                }
                // The table name and the date-only filter are set again whether or not a row was
                // removed.
                dtbDeletedRecs.TableName = "DeletedBillCyclePeriod";

                dtvPeriods.RowFilter = "BillDate >= #" + ldpFromDate.DatePickerValue.Date.ToString("s") + "# AND BillDate <= #" + ldpToDate.DatePickerValue.Date.ToString("s") + "#";
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ForeignKey), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Repopulates the datagrid and reapplies the date filter.
        /// </summary>
        /// <param name="sender"></param>
        protected override void OnRefreshControl(object sender)
        {
            // A refresh of the period grid fetches the periods again, which drops unsaved changes.
            // The filter is then reapplied with date-only bounds.
            if (sender == grdBillCyclePeriod)
            {
                this.PopulateGrid();
                dtvPeriods.RowFilter = "BillDate >= #" + ldpFromDate.DatePickerValue.Date.ToString("s") + "# AND BillDate <= #" + ldpToDate.DatePickerValue.Date.ToString("s") + "#";
            }
        }

        /// <summary>
        /// Set billperiod activation
        /// </summary>
        private void SetBillPeriod()
        {
            // The combo is enabled only while the cycle has no periods. Adding a first period
            // locks it, and deleting the last one unlocks it.
            if (this.dtbBillCyclePeriod.Rows.Count > 0)
            {
                this.lcgBillPeriodID.ComboBoxEnabled = false;
            }
            else
            {
                this.lcgBillPeriodID.ComboBoxEnabled = true;
            }
        }


        // Generate Cycle Periods
        // Business Logic : From the given template year for Cycle Periods to be generated, 
        //                  Generate Cycle periods based from the filled cycle period year 
        //                  by same month and day of month interval base on the bill period setup of selected cycle.
        private void GenerateCyclePeriods(object sender, EventArgs e)
        {
            // Appends 1 to 12 new periods to the in-memory table, using the last existing period
            // as the template. Nothing reaches the service until Save.
            try
            {
                this.ClearError(this.ltgGenerateCyclePeriod);
                DataRow dtrBillPeriod = ((DataView)lcgBillPeriodID.NordabexCombo.DataSource).Table.Select("BillPeriodID = " + lcgBillPeriodID.NordabexCombo.SelectedValue)[0];
                // Months between generated periods, from the bill period's MedianDays. 365 /
                // MedianDays is rounded to the nearest whole number before the ceiling
                // is taken. With MedianDays 30 or 31, the quotient rounds to 12 and 12/12 gives 1 month. With
                // MedianDays 60, 365/60 = 6 and the interval is 2 months. With MedianDays 45,
                // 365/45 = 8 and ceil(1.5) gives 2. MedianDays of 730 or more makes the divisor 0 and
                // throws, and MedianDays of 0 throws too.
                int intInterval = System.Convert.ToInt32(Math.Ceiling(12m / Math.Round(365m / System.Convert.ToInt32(dtrBillPeriod["MedianDays"].ToString()))));
                intCycleID = System.Convert.ToInt32(((DataSet)this.DataSource).Tables[0].Rows[0]["CycleID"]);
                int intNumToGenerate;
                // Empty or non-numeric text shows the empty-field error, and a number outside 1 to
                // 12 shows the out-of-range error. In both cases no rows are added.
                if (int.TryParse(this.ltgGenerateCyclePeriod.NordabexTextBox.Text.ToString(), out intNumToGenerate))
                {
                    if (intNumToGenerate > 0 && intNumToGenerate <= 12)
                    {
                        // The template is the last row in table order, not in the view's BillDate
                        // sort. Every new period is offset from this one row by interval * i
                        // months, not from the previous new row.
                        DataRow dtrLastPeriod = dtbBillCyclePeriod.Rows[dtbBillCyclePeriod.Rows.Count - 1];
                        for (int i = 1; i <= intNumToGenerate; i++)
                        {

                            DataRow dtrInsert = dtbBillCyclePeriod.NewRow();

                            dtrInsert["CycleID"] = intCycleID;
                            // AddMonths clamps to the last day of the month, and every offset
                            // starts again from the template. So a BillDate on the 31st with
                            // interval 1 gives the 30th when i = 1 lands in a 30-day month, but
                            // the 31st again when i = 2 lands in a 31-day month.
                            dtrInsert["BillDate"] = System.Convert.ToDateTime(dtrLastPeriod["BillDate"].ToString()).AddMonths(intInterval * i);
                            dtrInsert["ReadDate"] = System.Convert.ToDateTime(dtrLastPeriod["ReadDate"].ToString()).AddMonths(intInterval * i);
                            dtrInsert["DueDate"] = System.Convert.ToDateTime(dtrLastPeriod["DueDate"].ToString()).AddMonths(intInterval * i);
                            dtrInsert["EndDate"] = System.Convert.ToDateTime(dtrLastPeriod["EndDate"].ToString()).AddMonths(intInterval * i);
                            // StartDate runs one step behind the other dates. For i = 1 it equals
                            // the template's EndDate, and for i = 2 it is that EndDate plus one
                            // interval, so each new period starts on the previous one's EndDate.
                            dtrInsert["StartDate"] = System.Convert.ToDateTime(dtrLastPeriod["EndDate"].ToString()).AddMonths(intInterval * (i - 1));
                            dtrInsert["AdvanceDate"] = System.Convert.ToDateTime(dtrLastPeriod["AdvanceDate"].ToString()).AddMonths(intInterval * i);
                            dtrInsert["IsBilled"] = false;
                            // Code is "CP" followed by the two-digit month and two-digit year of
                            // the new BillDate, so a March BillDate gives CP03 plus the year's
                            // last two digits. CyclePeriod reads like "Mar <four-digit year>
                            // Billing", with the month name taken from the current culture.
                            dtrInsert["Code"] = "CP" + System.Convert.ToDateTime(dtrInsert["BillDate"].ToString()).ToString("MM") + System.Convert.ToDateTime(dtrInsert["BillDate"].ToString()).ToString("yy");
                            dtrInsert["CyclePeriod"] = System.Convert.ToDateTime(dtrInsert["BillDate"].ToString()).ToString("MMM") + " " + System.Convert.ToDateTime(dtrInsert["BillDate"].ToString()).ToString("yyyy") + " Billing";
                            dtrInsert["DateAltered"] = DateTime.Today;
                            dtrInsert["UserAltered"] = NORDABEXInit.UserIDNo;
                            // ID is the row count before the add plus one, so rows added in the
                            // loop get consecutive values.
                            dtrInsert["ID"] = dtbBillCyclePeriod.Rows.Count + 1;
                            dtbBillCyclePeriod.Rows.Add(dtrInsert);
                        }

                        // The form is marked as changed once, after all rows have been added.
                        this.NotifyStateChange();
                    }
                    else
                    {
                        this.SetError(this.ltgGenerateCyclePeriod, Globalization.GetMessage(((int)(ClientExceptionName.MSG_GENERATE_CYCLEPERIOD_OUTOF_RANGE)).ToString()));
                    }
                }
                else
                {
                    this.SetError(this.ltgGenerateCyclePeriod, Globalization.GetMessage(((int)(ClientExceptionName.MSG_GENERATE_CYCLEPERIOD_ISEMPTY)).ToString()));
                }

            }
            catch (Exception ex)
            {
                // FacadeException is not handled separately here; every failure, including a
                // missing bill period row, goes through CustomMessage.Get.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void SetGenerateButton()
        {
            // Generating needs a template row, so the label, count box and button are hidden while
            // the period table is missing or empty.
            if (dtbBillCyclePeriod == null || dtbBillCyclePeriod.Rows.Count == 0)
            {
                this.lblGenerateCyclePeriod.Visible = false;
                this.ltgGenerateCyclePeriod.Visible = false;
                this.btnGenerate.Visible = false;
            }
            else
            {
                this.lblGenerateCyclePeriod.Visible = true;
                this.ltgGenerateCyclePeriod.Visible = true;
                this.btnGenerate.Visible = true;
            }
        }

        ///<summary>
        ///Purpose       : Set Enabling Cycle Posting Date Range
        ///</summary>
        private void chkEnableCyclePostingDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of the override checkbox, whether from the user or from data
            // binding.
            this.EnableDisableCyclePostingDates();
        }

        ///<summary>
        ///Purpose       : Set Enabling/Disabling Cycle Posting Date Range
        ///</summary>
        private void EnableDisableCyclePostingDates()
        {
            // Final copies Initial's enabled state, so both pickers are enabled only while the
            // override checkbox is checked.
            this.ldpDateRangeInitial.DatePickerEnabled = this.chkIsOverridePostingDateRange.Checked;
            this.ldpDateRangeFinal.DatePickerEnabled = this.ldpDateRangeInitial.DatePickerEnabled;
        }

        #endregion
    }
}
