/*
 * Collects meter-read limit options and sends them to one of several outputs chosen by the
 * output-type value. PreLoadData loads the limit data and binds the combos. The output-type
 * handler then sets which sort-order table and which controls are enabled. Process builds
 * dsMeterRead from the base limit options plus one named table per meter filter, then does one of
 * four things: opens the entry form, previews a report, shows the direct-provider dialog, or
 * starts a server export. For the export, Process returns the server process id; QueryStatus,
 * GetTotalRecords and OnProcessComplete all take that id. strExpFile and intRecCount carry the
 * export file path and the record count from Process into OnProcessComplete, which writes the
 * exported text to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.NumericUpDown;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using UtilityStatus = NORDABEX.UMS.Client.Utils.Enumerations.UtilityStatus;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    /// <summary>
    /// Builds on BaseLimitOptions, whose inherited groups and GetLimitOptions supply the shared
    /// limit tables; this class adds the meter-specific filters and the output dispatch.
    /// </summary>
    public class PrepareForMeterReads : BaseLimitOptions
    {
        #region Constructors and Destructors

        public PrepareForMeterReads()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// components holds only the designer-created components, so disposing it releases them
        /// before the base form disposes the rest.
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
        /// Besides creating this form's controls, this repositions inherited base controls and
        /// hands btnProcess to the base as ProcessButton. The exception list, both select buttons,
        /// the suppressions box and the read-type list all start disabled. The sequence spinners
        /// and their labels start hidden, and both status groups start on "All", so by default no
        /// filter tables are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpMeterDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.tctFilters = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgGeneralFilters = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.lstMeterExceptions = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.cmbMeterSelectionModifiers = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.chkCurrentCustomer = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkMustReadMtrs = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeSuppressions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgStatusFilters = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpMeterOnStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtMeterOffOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtMeterOnOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtMeterOnAndOff = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpUtilityActiveStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtUtilityInactiveOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUtilityActiveOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUtilityActiveAndInactive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.tpgReadTypeFilters = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.readTypeFiltersLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkFilterOnReadType = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstReadTypes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOutputType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpSequenceRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexLabelFrom = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabelThrough = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nudSequenceThrough = new NORDABEX.UMS.FWK.UI.NumericUpDown.NordabexNumericUpDown(this.components);
            this.nudSequenceFrom = new NORDABEX.UMS.FWK.UI.NumericUpDown.NordabexNumericUpDown(this.components);
            this.chkLimitSequence = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpIncludeServices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpMeterDetails.SuspendLayout();
            this.tctFilters.SuspendLayout();
            this.tpgGeneralFilters.SuspendLayout();
            this.tpgStatusFilters.SuspendLayout();
            this.grpMeterOnStatus.SuspendLayout();
            this.grpUtilityActiveStatus.SuspendLayout();
            this.tpgReadTypeFilters.SuspendLayout();
            this.readTypeFiltersLayoutPanel.SuspendLayout();
            this.grpSequenceRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequenceThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequenceFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // grpIncludeServices
            // 
            this.grpIncludeServices.Location = new System.Drawing.Point(10, 477);
            this.grpIncludeServices.TabIndex = 190;
            // 
            // rbtBoth
            // 
            this.rbtBoth.Size = new System.Drawing.Size(47, 17);
            this.rbtBoth.TabIndex = 191;
            // 
            // rbtActive
            // 
            this.rbtActive.TabIndex = 192;
            // 
            // rbtInactive
            // 
            this.rbtInactive.TabIndex = 193;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 533);
            this.pbrProcess.Size = new System.Drawing.Size(595, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(611, 533);
            this.btnClose.TabIndex = 400;
            // 
            // grpMeterDetails
            // 
            this.grpMeterDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMeterDetails.Controls.Add(this.tctFilters);
            this.grpMeterDetails.Controls.Add(this.btnProcess);
            this.grpMeterDetails.Controls.Add(this.lcgSortOrder);
            this.grpMeterDetails.Controls.Add(this.lcgOutputType);
            this.grpMeterDetails.Location = new System.Drawing.Point(368, 10);
            this.grpMeterDetails.Name = "grpMeterDetails";
            this.grpMeterDetails.Size = new System.Drawing.Size(318, 517);
            this.grpMeterDetails.TabIndex = 200;
            this.grpMeterDetails.TabStop = false;
            this.grpMeterDetails.Tag = "grpMeterDetails";
            // 
            // tctFilters
            // 
            this.tctFilters.Controls.Add(this.tpgGeneralFilters);
            this.tctFilters.Controls.Add(this.tpgStatusFilters);
            this.tctFilters.Controls.Add(this.tpgReadTypeFilters);
            this.tctFilters.Location = new System.Drawing.Point(10, 120);
            this.tctFilters.Name = "tctFilters";
            this.tctFilters.SelectedIndex = 0;
            this.tctFilters.Size = new System.Drawing.Size(302, 359);
            this.tctFilters.TabIndex = 391;
            // 
            // tpgGeneralFilters
            // 
            this.tpgGeneralFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgGeneralFilters.Controls.Add(this.lstMeterExceptions);
            this.tpgGeneralFilters.Controls.Add(this.btnDeSelectAll);
            this.tpgGeneralFilters.Controls.Add(this.cmbMeterSelectionModifiers);
            this.tpgGeneralFilters.Controls.Add(this.chkCurrentCustomer);
            this.tpgGeneralFilters.Controls.Add(this.btnSelectAll);
            this.tpgGeneralFilters.Controls.Add(this.chkMustReadMtrs);
            this.tpgGeneralFilters.Controls.Add(this.chkIncludeSuppressions);
            this.tpgGeneralFilters.Location = new System.Drawing.Point(4, 25);
            this.tpgGeneralFilters.Name = "tpgGeneralFilters";
            this.tpgGeneralFilters.Size = new System.Drawing.Size(294, 330);
            this.tpgGeneralFilters.TabIndex = 0;
            this.tpgGeneralFilters.Tag = "tpgGeneralFilters";
            this.tpgGeneralFilters.Text = "General filters";
            // 
            // lstMeterExceptions
            // 
            this.lstMeterExceptions.CheckMember = null;
            this.lstMeterExceptions.CheckOnClick = true;
            this.lstMeterExceptions.Enabled = false;
            this.lstMeterExceptions.Location = new System.Drawing.Point(6, 77);
            this.lstMeterExceptions.Name = "lstMeterExceptions";
            this.lstMeterExceptions.Size = new System.Drawing.Size(268, 124);
            this.lstMeterExceptions.TabIndex = 270;
            this.lstMeterExceptions.Tag = "lstMeterExceptions";
            // 
            // btnDeSelectAll
            // 
            this.btnDeSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnDeSelectAll.Enabled = false;
            this.btnDeSelectAll.Location = new System.Drawing.Point(145, 36);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.ParentElement = null;
            this.btnDeSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeSelectAll.TabIndex = 260;
            this.btnDeSelectAll.Tag = "ocgDeselect";
            this.btnDeSelectAll.Text = "De-Select All";
            this.btnDeSelectAll.UseVisualStyleBackColor = false;
            this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
            // 
            // cmbMeterSelectionModifiers
            // 
            this.cmbMeterSelectionModifiers.AddBlankRow = false;
            this.cmbMeterSelectionModifiers.DescriptionMember = "";
            this.cmbMeterSelectionModifiers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeterSelectionModifiers.IsMandatory = true;
            this.cmbMeterSelectionModifiers.IsValid = true;
            this.cmbMeterSelectionModifiers.Location = new System.Drawing.Point(6, 9);
            this.cmbMeterSelectionModifiers.MessageKey = null;
            this.cmbMeterSelectionModifiers.Name = "cmbMeterSelectionModifiers";
            this.cmbMeterSelectionModifiers.ShowDescription = false;
            this.cmbMeterSelectionModifiers.Size = new System.Drawing.Size(268, 21);
            this.cmbMeterSelectionModifiers.TabIndex = 240;
            this.cmbMeterSelectionModifiers.Tag = "cmbMeterSelectionModifiers";
            this.cmbMeterSelectionModifiers.ViewEnabled = false;
            this.cmbMeterSelectionModifiers.SelectedIndexChanged += new System.EventHandler(this.cmbMeterSelectionModifiers_SelectedIndexChanged);
            // 
            // chkCurrentCustomer
            // 
            this.chkCurrentCustomer.AutoSize = true;
            this.chkCurrentCustomer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrentCustomer.Location = new System.Drawing.Point(6, 231);
            this.chkCurrentCustomer.Name = "chkCurrentCustomer";
            this.chkCurrentCustomer.Size = new System.Drawing.Size(139, 18);
            this.chkCurrentCustomer.TabIndex = 290;
            this.chkCurrentCustomer.Tag = "chkCurrentCustomer";
            this.chkCurrentCustomer.Text = "Current customers only";
            this.chkCurrentCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Location = new System.Drawing.Point(64, 36);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 250;
            this.btnSelectAll.Tag = "ocgSelect";
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // chkMustReadMtrs
            // 
            this.chkMustReadMtrs.AutoSize = true;
            this.chkMustReadMtrs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMustReadMtrs.Location = new System.Drawing.Point(148, 231);
            this.chkMustReadMtrs.Name = "chkMustReadMtrs";
            this.chkMustReadMtrs.Size = new System.Drawing.Size(113, 18);
            this.chkMustReadMtrs.TabIndex = 300;
            this.chkMustReadMtrs.Tag = "chkMustReadMtrs";
            this.chkMustReadMtrs.Text = "Must read meters";
            this.chkMustReadMtrs.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressions
            // 
            this.chkIncludeSuppressions.AutoSize = true;
            this.chkIncludeSuppressions.Enabled = false;
            this.chkIncludeSuppressions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressions.Location = new System.Drawing.Point(6, 207);
            this.chkIncludeSuppressions.Name = "chkIncludeSuppressions";
            this.chkIncludeSuppressions.Size = new System.Drawing.Size(226, 18);
            this.chkIncludeSuppressions.TabIndex = 280;
            this.chkIncludeSuppressions.Tag = "chkIncludeSuppressions";
            this.chkIncludeSuppressions.Text = "Include Reading Exception Suppressions";
            this.chkIncludeSuppressions.UseVisualStyleBackColor = false;
            // 
            // tpgStatusFilters
            // 
            this.tpgStatusFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgStatusFilters.Controls.Add(this.grpMeterOnStatus);
            this.tpgStatusFilters.Controls.Add(this.grpUtilityActiveStatus);
            this.tpgStatusFilters.Location = new System.Drawing.Point(4, 25);
            this.tpgStatusFilters.Name = "tpgStatusFilters";
            this.tpgStatusFilters.Size = new System.Drawing.Size(294, 330);
            this.tpgStatusFilters.TabIndex = 1;
            this.tpgStatusFilters.Tag = "tpgStatusFilters";
            this.tpgStatusFilters.Text = "Status filters";
            // 
            // grpMeterOnStatus
            // 
            this.grpMeterOnStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMeterOnStatus.Controls.Add(this.rbtMeterOffOnly);
            this.grpMeterOnStatus.Controls.Add(this.rbtMeterOnOnly);
            this.grpMeterOnStatus.Controls.Add(this.rbtMeterOnAndOff);
            this.grpMeterOnStatus.Location = new System.Drawing.Point(154, 8);
            this.grpMeterOnStatus.Name = "grpMeterOnStatus";
            this.grpMeterOnStatus.Size = new System.Drawing.Size(134, 92);
            this.grpMeterOnStatus.TabIndex = 310;
            this.grpMeterOnStatus.TabStop = false;
            this.grpMeterOnStatus.Tag = "grpMeterOnStatus";
            this.grpMeterOnStatus.Text = "Meter on status";
            // 
            // rbtMeterOffOnly
            // 
            this.rbtMeterOffOnly.AutoSize = true;
            this.rbtMeterOffOnly.Location = new System.Drawing.Point(10, 67);
            this.rbtMeterOffOnly.Name = "rbtMeterOffOnly";
            this.rbtMeterOffOnly.Size = new System.Drawing.Size(61, 17);
            this.rbtMeterOffOnly.TabIndex = 340;
            this.rbtMeterOffOnly.TabStop = true;
            this.rbtMeterOffOnly.Tag = "rbtOffOnly";
            this.rbtMeterOffOnly.Text = "Off only";
            this.rbtMeterOffOnly.UseVisualStyleBackColor = true;
            this.rbtMeterOffOnly.ViewEnabled = false;
            // 
            // rbtMeterOnOnly
            // 
            this.rbtMeterOnOnly.AutoSize = true;
            this.rbtMeterOnOnly.Location = new System.Drawing.Point(10, 43);
            this.rbtMeterOnOnly.Name = "rbtMeterOnOnly";
            this.rbtMeterOnOnly.Size = new System.Drawing.Size(61, 17);
            this.rbtMeterOnOnly.TabIndex = 330;
            this.rbtMeterOnOnly.TabStop = true;
            this.rbtMeterOnOnly.Tag = "rbtOnOnly";
            this.rbtMeterOnOnly.Text = "On only";
            this.rbtMeterOnOnly.UseVisualStyleBackColor = true;
            this.rbtMeterOnOnly.ViewEnabled = false;
            // 
            // rbtMeterOnAndOff
            // 
            this.rbtMeterOnAndOff.AutoSize = true;
            this.rbtMeterOnAndOff.Checked = true;
            this.rbtMeterOnAndOff.Location = new System.Drawing.Point(10, 20);
            this.rbtMeterOnAndOff.Name = "rbtMeterOnAndOff";
            this.rbtMeterOnAndOff.Size = new System.Drawing.Size(36, 17);
            this.rbtMeterOnAndOff.TabIndex = 320;
            this.rbtMeterOnAndOff.TabStop = true;
            this.rbtMeterOnAndOff.Tag = "rbtAll";
            this.rbtMeterOnAndOff.Text = "All";
            this.rbtMeterOnAndOff.UseVisualStyleBackColor = true;
            this.rbtMeterOnAndOff.ViewEnabled = false;
            // 
            // grpUtilityActiveStatus
            // 
            this.grpUtilityActiveStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUtilityActiveStatus.Controls.Add(this.rbtUtilityInactiveOnly);
            this.grpUtilityActiveStatus.Controls.Add(this.rbtUtilityActiveOnly);
            this.grpUtilityActiveStatus.Controls.Add(this.rbtUtilityActiveAndInactive);
            this.grpUtilityActiveStatus.Location = new System.Drawing.Point(6, 8);
            this.grpUtilityActiveStatus.Name = "grpUtilityActiveStatus";
            this.grpUtilityActiveStatus.Size = new System.Drawing.Size(134, 92);
            this.grpUtilityActiveStatus.TabIndex = 350;
            this.grpUtilityActiveStatus.TabStop = false;
            this.grpUtilityActiveStatus.Text = "Utility active status";
            // 
            // rbtUtilityInactiveOnly
            // 
            this.rbtUtilityInactiveOnly.AutoSize = true;
            this.rbtUtilityInactiveOnly.Location = new System.Drawing.Point(10, 67);
            this.rbtUtilityInactiveOnly.Name = "rbtUtilityInactiveOnly";
            this.rbtUtilityInactiveOnly.Size = new System.Drawing.Size(85, 17);
            this.rbtUtilityInactiveOnly.TabIndex = 380;
            this.rbtUtilityInactiveOnly.TabStop = true;
            this.rbtUtilityInactiveOnly.Tag = "rbtInactiveOnly";
            this.rbtUtilityInactiveOnly.Text = "Inactive only";
            this.rbtUtilityInactiveOnly.UseVisualStyleBackColor = true;
            this.rbtUtilityInactiveOnly.ViewEnabled = false;
            // 
            // rbtUtilityActiveOnly
            // 
            this.rbtUtilityActiveOnly.AutoSize = true;
            this.rbtUtilityActiveOnly.Location = new System.Drawing.Point(10, 43);
            this.rbtUtilityActiveOnly.Name = "rbtUtilityActiveOnly";
            this.rbtUtilityActiveOnly.Size = new System.Drawing.Size(77, 17);
            this.rbtUtilityActiveOnly.TabIndex = 370;
            this.rbtUtilityActiveOnly.TabStop = true;
            this.rbtUtilityActiveOnly.Tag = "rbtActiveOnly";
            this.rbtUtilityActiveOnly.Text = "Active only";
            this.rbtUtilityActiveOnly.UseVisualStyleBackColor = true;
            this.rbtUtilityActiveOnly.ViewEnabled = false;
            // 
            // rbtUtilityActiveAndInactive
            // 
            this.rbtUtilityActiveAndInactive.AutoSize = true;
            this.rbtUtilityActiveAndInactive.Checked = true;
            this.rbtUtilityActiveAndInactive.Location = new System.Drawing.Point(10, 20);
            this.rbtUtilityActiveAndInactive.Name = "rbtUtilityActiveAndInactive";
            this.rbtUtilityActiveAndInactive.Size = new System.Drawing.Size(36, 17);
            this.rbtUtilityActiveAndInactive.TabIndex = 360;
            this.rbtUtilityActiveAndInactive.TabStop = true;
            this.rbtUtilityActiveAndInactive.Tag = "rbtAll";
            this.rbtUtilityActiveAndInactive.Text = "All";
            this.rbtUtilityActiveAndInactive.UseVisualStyleBackColor = true;
            this.rbtUtilityActiveAndInactive.ViewEnabled = false;
            // 
            // tpgReadTypeFilters
            // 
            this.tpgReadTypeFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgReadTypeFilters.Controls.Add(this.readTypeFiltersLayoutPanel);
            this.tpgReadTypeFilters.Location = new System.Drawing.Point(4, 22);
            this.tpgReadTypeFilters.Name = "tpgReadTypeFilters";
            this.tpgReadTypeFilters.Size = new System.Drawing.Size(294, 333);
            this.tpgReadTypeFilters.TabIndex = 2;
            this.tpgReadTypeFilters.Tag = "tpgReadTypeFilters";
            this.tpgReadTypeFilters.Text = "Read type filters";
            // 
            // readTypeFiltersLayoutPanel
            // 
            this.readTypeFiltersLayoutPanel.AutoSize = true;
            this.readTypeFiltersLayoutPanel.ColumnCount = 1;
            this.readTypeFiltersLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.readTypeFiltersLayoutPanel.Controls.Add(this.chkFilterOnReadType, 0, 0);
            this.readTypeFiltersLayoutPanel.Controls.Add(this.lstReadTypes, 0, 1);
            this.readTypeFiltersLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readTypeFiltersLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.readTypeFiltersLayoutPanel.Name = "readTypeFiltersLayoutPanel";
            this.readTypeFiltersLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this.readTypeFiltersLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.readTypeFiltersLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.readTypeFiltersLayoutPanel.Size = new System.Drawing.Size(294, 333);
            this.readTypeFiltersLayoutPanel.TabIndex = 0;
            // 
            // chkFilterOnReadType
            // 
            this.chkFilterOnReadType.AutoSize = true;
            this.chkFilterOnReadType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFilterOnReadType.Location = new System.Drawing.Point(10, 10);
            this.chkFilterOnReadType.Margin = new System.Windows.Forms.Padding(5);
            this.chkFilterOnReadType.Name = "chkFilterOnReadType";
            this.chkFilterOnReadType.Size = new System.Drawing.Size(116, 18);
            this.chkFilterOnReadType.TabIndex = 0;
            this.chkFilterOnReadType.Tag = "chkFilterOnReadType";
            this.chkFilterOnReadType.Text = "Filter on read type";
            this.chkFilterOnReadType.UseVisualStyleBackColor = false;
            this.chkFilterOnReadType.CheckedChanged += new System.EventHandler(this.ChkFilterOnReadType_CheckedChanged);
            // 
            // lstReadTypes
            // 
            this.lstReadTypes.CheckMember = null;
            this.lstReadTypes.CheckOnClick = true;
            this.lstReadTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstReadTypes.Enabled = false;
            this.lstReadTypes.Location = new System.Drawing.Point(10, 38);
            this.lstReadTypes.Margin = new System.Windows.Forms.Padding(5);
            this.lstReadTypes.Name = "lstReadTypes";
            this.lstReadTypes.Size = new System.Drawing.Size(274, 285);
            this.lstReadTypes.TabIndex = 1;
            this.lstReadTypes.Tag = "lstReadTypes";
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnProcess.Location = new System.Drawing.Point(122, 485);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 390;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.ComboBoxCausesValidation = true;
            this.lcgSortOrder.ComboBoxDataSource = null;
            this.lcgSortOrder.ComboBoxDescriptionMember = "";
            this.lcgSortOrder.ComboBoxDisplayMember = "";
            this.lcgSortOrder.ComboBoxEnabled = false;
            this.lcgSortOrder.ComboBoxItemHeight = 13;
            this.lcgSortOrder.ComboBoxMaxDropDownItems = 8;
            this.lcgSortOrder.ComboBoxMaxLength = 0;
            this.lcgSortOrder.ComboBoxSelectedIndex = -1;
            this.lcgSortOrder.ComboBoxSelectedItem = null;
            this.lcgSortOrder.ComboBoxSelectedText = "";
            this.lcgSortOrder.ComboBoxSelectedValue = null;
            this.lcgSortOrder.ComboBoxShowDescription = false;
            this.lcgSortOrder.ComboBoxSorted = false;
            this.lcgSortOrder.ComboBoxTabIndex = 1;
            this.lcgSortOrder.ComboBoxText = "";
            this.lcgSortOrder.ComboBoxValueMember = "";
            this.lcgSortOrder.ComboBoxWidth = 278;
            this.lcgSortOrder.IsMandatory = true;
            this.lcgSortOrder.IsRequired = false;
            this.lcgSortOrder.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgSortOrder.LabelTabIndex = 0;
            this.lcgSortOrder.LabelText = "Sort order:";
            this.lcgSortOrder.LabelWidth = 56;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 67);
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.SelectedValue = null;
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 37);
            this.lcgSortOrder.TabIndex = 220;
            this.lcgSortOrder.TabStop = false;
            this.lcgSortOrder.Tag = "lcgSortOrder";
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // lcgOutputType
            // 
            this.lcgOutputType.AddBlankRow = true;
            this.lcgOutputType.ComboBoxCausesValidation = true;
            this.lcgOutputType.ComboBoxDataSource = null;
            this.lcgOutputType.ComboBoxDescriptionMember = "";
            this.lcgOutputType.ComboBoxDisplayMember = "";
            this.lcgOutputType.ComboBoxEnabled = true;
            this.lcgOutputType.ComboBoxItemHeight = 13;
            this.lcgOutputType.ComboBoxMaxDropDownItems = 8;
            this.lcgOutputType.ComboBoxMaxLength = 0;
            this.lcgOutputType.ComboBoxSelectedIndex = -1;
            this.lcgOutputType.ComboBoxSelectedItem = null;
            this.lcgOutputType.ComboBoxSelectedText = "";
            this.lcgOutputType.ComboBoxSelectedValue = null;
            this.lcgOutputType.ComboBoxShowDescription = false;
            this.lcgOutputType.ComboBoxSorted = false;
            this.lcgOutputType.ComboBoxTabIndex = 1;
            this.lcgOutputType.ComboBoxText = "";
            this.lcgOutputType.ComboBoxValueMember = "";
            this.lcgOutputType.ComboBoxWidth = 278;
            this.lcgOutputType.IsMandatory = true;
            this.lcgOutputType.IsRequired = false;
            this.lcgOutputType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgOutputType.LabelTabIndex = 0;
            this.lcgOutputType.LabelText = "Output type:";
            this.lcgOutputType.LabelWidth = 65;
            this.lcgOutputType.Location = new System.Drawing.Point(10, 20);
            this.lcgOutputType.Name = "lcgOutputType";
            this.lcgOutputType.SelectedValue = null;
            this.lcgOutputType.Size = new System.Drawing.Size(278, 37);
            this.lcgOutputType.TabIndex = 210;
            this.lcgOutputType.Tag = "lcgOutputType";
            this.lcgOutputType.ViewEnabled = false;
            this.lcgOutputType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOutputType_ComboBoxSelectedIndexChanged);
            // 
            // grpSequenceRange
            // 
            this.grpSequenceRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSequenceRange.Controls.Add(this.nordabexLabelFrom);
            this.grpSequenceRange.Controls.Add(this.nordabexLabelThrough);
            this.grpSequenceRange.Controls.Add(this.nudSequenceThrough);
            this.grpSequenceRange.Controls.Add(this.nudSequenceFrom);
            this.grpSequenceRange.Controls.Add(this.chkLimitSequence);
            this.grpSequenceRange.Location = new System.Drawing.Point(10, 420);
            this.grpSequenceRange.Name = "grpSequenceRange";
            this.grpSequenceRange.Size = new System.Drawing.Size(348, 51);
            this.grpSequenceRange.TabIndex = 185;
            this.grpSequenceRange.TabStop = false;
            this.grpSequenceRange.Tag = "grpSequenceRange";
            this.grpSequenceRange.Text = "Sequence Range";
            // 
            // nordabexLabelFrom
            // 
            this.nordabexLabelFrom.IsLabelFromResource = true;
            this.nordabexLabelFrom.Location = new System.Drawing.Point(118, 21);
            this.nordabexLabelFrom.Name = "nordabexLabelFrom";
            this.nordabexLabelFrom.Size = new System.Drawing.Size(30, 13);
            this.nordabexLabelFrom.TabIndex = 189;
            this.nordabexLabelFrom.Tag = "nordabexLabelFrom";
            this.nordabexLabelFrom.Text = "From";
            this.nordabexLabelFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.nordabexLabelFrom.Visible = false;
            // 
            // nordabexLabelThrough
            // 
            this.nordabexLabelThrough.IsLabelFromResource = true;
            this.nordabexLabelThrough.Location = new System.Drawing.Point(216, 21);
            this.nordabexLabelThrough.Name = "nordabexLabelThrough";
            this.nordabexLabelThrough.Size = new System.Drawing.Size(47, 13);
            this.nordabexLabelThrough.TabIndex = 3;
            this.nordabexLabelThrough.Tag = "nordabexLabelThrough";
            this.nordabexLabelThrough.Text = "Through";
            this.nordabexLabelThrough.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.nordabexLabelThrough.Visible = false;
            // 
            // nudSequenceThrough
            // 
            this.nudSequenceThrough.Location = new System.Drawing.Point(267, 17);
            this.nudSequenceThrough.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudSequenceThrough.Name = "nudSequenceThrough";
            this.nudSequenceThrough.Size = new System.Drawing.Size(60, 20);
            this.nudSequenceThrough.TabIndex = 188;
            this.nudSequenceThrough.Tag = "nudSequenceThrough";
            this.nudSequenceThrough.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSequenceThrough.Visible = false;
            this.nudSequenceThrough.Enter += new System.EventHandler(this.nudSequence_Enter);
            // 
            // nudSequenceFrom
            // 
            this.nudSequenceFrom.Location = new System.Drawing.Point(152, 17);
            this.nudSequenceFrom.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudSequenceFrom.Name = "nudSequenceFrom";
            this.nudSequenceFrom.Size = new System.Drawing.Size(60, 20);
            this.nudSequenceFrom.TabIndex = 187;
            this.nudSequenceFrom.Tag = "NordabexNumericUpDown";
            this.nudSequenceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSequenceFrom.Visible = false;
            this.nudSequenceFrom.Enter += new System.EventHandler(this.nudSequence_Enter);
            // 
            // chkLimitSequence
            // 
            this.chkLimitSequence.AutoSize = true;
            this.chkLimitSequence.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLimitSequence.Location = new System.Drawing.Point(20, 19);
            this.chkLimitSequence.Name = "chkLimitSequence";
            this.chkLimitSequence.Size = new System.Drawing.Size(105, 18);
            this.chkLimitSequence.TabIndex = 186;
            this.chkLimitSequence.Tag = "chkLimitSequence";
            this.chkLimitSequence.Text = "Limit Sequence";
            this.chkLimitSequence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkLimitSequence.UseVisualStyleBackColor = false;
            this.chkLimitSequence.CheckedChanged += new System.EventHandler(this.chkLimitSequence_CheckedChanged);
            // 
            // PrepareForMeterReads
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 565);
            this.Controls.Add(this.grpSequenceRange);
            this.Controls.Add(this.grpMeterDetails);
            this.Name = "PrepareForMeterReads";
            this.ProcessButton = this.btnProcess;
            this.Text = "Prepare For Meter Reads";
            this.ValidateCustomerForLocation = false;
            this.Controls.SetChildIndex(this.grpMeterDetails, 0);
            this.Controls.SetChildIndex(this.grpSequenceRange, 0);
            this.Controls.SetChildIndex(this.grpIncludeServices, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpIncludeServices.ResumeLayout(false);
            this.grpIncludeServices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpMeterDetails.ResumeLayout(false);
            this.tctFilters.ResumeLayout(false);
            this.tpgGeneralFilters.ResumeLayout(false);
            this.tpgGeneralFilters.PerformLayout();
            this.tpgStatusFilters.ResumeLayout(false);
            this.grpMeterOnStatus.ResumeLayout(false);
            this.grpMeterOnStatus.PerformLayout();
            this.grpUtilityActiveStatus.ResumeLayout(false);
            this.grpUtilityActiveStatus.PerformLayout();
            this.tpgReadTypeFilters.ResumeLayout(false);
            this.tpgReadTypeFilters.PerformLayout();
            this.readTypeFiltersLayoutPanel.ResumeLayout(false);
            this.readTypeFiltersLayoutPanel.PerformLayout();
            this.grpSequenceRange.ResumeLayout(false);
            this.grpSequenceRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequenceThrough)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSequenceFrom)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Process and IsValidData test the checkbox, not the list's Enabled state, so ticking the
        /// box is what turns the read-type filter on.
        /// </summary>
        private void ChkFilterOnReadType_CheckedChanged(object sender, EventArgs e)
        {
            this.lstReadTypes.Enabled = this.chkFilterOnReadType.Checked;
        }
        /// <summary>
        /// Returns false after showing the error if either remote load fails, so callers can stop
        /// opening the form.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Loads the company's base limit data first, so the inherited groups are populated
                // before this form's own combos are bound.
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // Binds the output, sort-order, selection-modifier, read-exception and read-type
                // lists.
                this.PrePopulateCombo();

                // Preselects index 1 after binding, so Process and the output-type handler find a
                // selected value to read.
                this.lcgOutputType.ComboBoxSelectedIndex = 1;

                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors already carry a user message and are shown as-is; any other
                // exception is translated through CustomMessage as a client error.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Picks the sort table by output value. "12" uses the SortOrderForReports copy, "14" uses
        /// the meter-reading sort table, and any other value, "13" included, uses the
        /// meter-exception sort table.
        /// </summary>
        private void LoadSortByForReports()
        {
            // Requires a selected output value, since ToString is called on it directly.
            string outputValue = this.lcgOutputType.ComboBoxSelectedValue.ToString();

            // The display and value members are set before the data source, so every sort table
            // binds by its CONST_NAME and CONST_VAL columns.
            this.lcgSortOrder.NordabexCombo.DisplayMember = "CONST_NAME";
            this.lcgSortOrder.NordabexCombo.ValueMember = "CONST_VAL";

            switch (outputValue)
            {
                case "12":
                    this.lcgSortOrder.ComboBoxDataSource = this.dtbRouteSortBy;
                    break;
                case "14":
                    this.lcgSortOrder.ComboBoxDataSource = this.dtbMeterReadingReportSortBy;
                    break;
                default:
                    this.lcgSortOrder.ComboBoxDataSource = this.dtbReportSortBy;
                    break;
            }
        }

        /// <summary>
        /// Binds dtbOtherSortBy, the copy of the prepare-read SortOrder table. In the file-export
        /// branch, GetSortOrderForExportAMR reads this list's CONST_VAL.
        /// </summary>
        private void LoadSortByForOthers()
        {
            this.lcgSortOrder.NordabexCombo.DisplayMember = "CONST_NAME";
            this.lcgSortOrder.NordabexCombo.ValueMember = "CONST_VAL";
            this.lcgSortOrder.ComboBoxDataSource = this.dtbOtherSortBy;
        }

        /// <summary>
        /// Puts the exception controls back into their disabled state and creates the SortBy
        /// template that GetOrderBY fills. GetOrderBY needs this template to exist first.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                this.btnDeSelectAll.Enabled = false;
                this.btnSelectAll.Enabled = false;
                this.lstMeterExceptions.Enabled = false;
                this.chkIncludeSuppressions.Enabled = false;

                this.dtbSortOrderReport = new DataTable("SortBy");
                this.dtbSortOrderReport.Columns.Add("OrderBy", typeof(String));
                this.dtbSortOrderReport.Columns.Add("OrderByDisplay", typeof(String));

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns a non-zero value only from the file-export branch, where it is the server
        /// process id. Every other branch, a cancelled save dialog and any caught exception all
        /// return 0.
        /// </summary>
        public override int Process()
        {
            try
            {
                // WillProcess stays false unless the export branch gets a file name. That branch
                // sets it true and calls Commit again.
                this.WillProcess = false;
                this.Commit();

                // The base dataset is the starting point; each ticked filter below adds one more
                // named table to it.
                this.dsMeterRead = base.GetLimitOptions(true);

                if (chkLimitSequence.Checked)
                {
                    // Adds a tblReadSequence table only when the box is ticked; whether the
                    // spinners are visible plays no part.
                    dsMeterRead.Tables.Add(GetSequenceLimit());
                }
                if (this.chkCurrentCustomer.Checked)
                {
                    // replace the utility status limit with "Active" only
                    if (this.dsMeterRead.Tables.Contains("tblUtilityStatus"))
                    {
                        this.dsMeterRead.Tables.Remove("tblUtilityStatus");
                    }
                    // The new table holds one row, ID 1 with the Active status name, so ticking
                    // Current customers replaces whatever utility-status table the base produced.
                    DataTable dtblUtilityStatus = new DataTable("tblUtilityStatus");
                    dtblUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
                    dtblUtilityStatus.Columns.Add("UtilityStatus", typeof(string));
                    DataRow dr1 = dtblUtilityStatus.NewRow();
                    dr1["UtilityStatusID"] = 1;
                    dr1["UtilityStatus"] = UtilityStatus.Active.ToString();
                    dtblUtilityStatus.Rows.Add(dr1);
                    dtblUtilityStatus.AcceptChanges();
                    this.dsMeterRead.Tables.Add(dtblUtilityStatus);
                }
                // Added only when "All" is not selected. IsItemOn is true for On only and false
                // for Off only, so one row carries either choice.
                if (!this.rbtMeterOnAndOff.Checked)
                {
                    DataTable dtblInventoryItem = new DataTable("tblInventoryItem");
                    dtblInventoryItem.Columns.Add("IsItemOn", typeof(bool));
                    DataRow dr1 = dtblInventoryItem.NewRow();
                    dr1["IsItemOn"] = this.rbtMeterOnOnly.Checked;
                    dtblInventoryItem.Rows.Add(dr1);
                    dtblInventoryItem.AcceptChanges();
                    this.dsMeterRead.Tables.Add(dtblInventoryItem);
                }
                // Same pattern as the meter-on filter: IsActive true means Active only, false
                // means Inactive only, and "All" adds no table.
                if (!this.rbtUtilityActiveAndInactive.Checked)
                {
                    DataTable dtblUtility = new DataTable("tblUtility");
                    dtblUtility.Columns.Add("IsActive", typeof(bool));
                    DataRow dr1 = dtblUtility.NewRow();
                    dr1["IsActive"] = this.rbtUtilityActiveOnly.Checked;
                    dtblUtility.Rows.Add(dr1);
                    dtblUtility.AcceptChanges();
                    this.dsMeterRead.Tables.Add(dtblUtility);
                }
                if (this.chkFilterOnReadType.Checked)
                {
                    var readTypeFilter = this.GetReadTypeFilter();
                    this.dsMeterRead.Tables.Add(readTypeFilter);
                }

                // The copy is taken before the exception tables are added. The entry form
                // therefore gets both an exception-free and an exception-filtered set of limits;
                // only output "1" uses the copy.
                DataSet dsMeterReadWithoutException = this.dsMeterRead.Copy();

                // Index 1 of the modifier combo switches on exception filtering. The selection
                // handler enables the exception controls for any non-zero index, but this check
                // and IsValidData act only on index 1.
                if (cmbMeterSelectionModifiers.SelectedIndex == 1)
                {
                    this.dsMeterRead.Tables.Add(this.GetReadException());

                    // The suppression table is added only when the box is unchecked, so whenever
                    // it is present its IsSuppressed value is false.
                    if (!this.chkIncludeSuppressions.Checked)
                    {
                        this.dsMeterRead.Tables.Add(this.GetMeterReadExceptions());
                    }
                }

                // The raw CONST_VAL string of the output type decides the branch below.
                string strOutPut = lcgOutputType.ComboBoxSelectedValue.ToString();

                switch (strOutPut)
                {
                    case "1":
                        {
                            // Output "1" opens the entry form only if PopulateGrid returns true.
                            // FormID 3 and the must-read flag are passed along with both limit
                            // sets.
                            EnterMeterReadings objEMtrRead = new EnterMeterReadings();

                            objEMtrRead.LimitOptions = dsMeterReadWithoutException.GetXml();
                            objEMtrRead.LimitOptionsForExceptions = this.dsMeterRead.GetXml();

                            //Set the dataset
                            objEMtrRead.LimitOptionsForExceptionsDataSet = this.dsMeterRead;
                           
                            objEMtrRead.MustReadMeters = this.chkMustReadMtrs.Checked;
                            objEMtrRead.FormID = 3;
                            
                            this.Cursor = Cursors.WaitCursor;
                            if (objEMtrRead.PopulateGrid(true))
                                this.OpenAdd(objEMtrRead);
                        }
                        break;

                    case "12":
                        // GetOrderBY appends a SortBy table from the current sort selection before
                        // each report is launched. Values 12, 13 and 14 map to report IDs 89, 232
                        // and 1.
                        this.GetOrderBY();
                        this.LaunchReport(this.dsMeterRead, 89);
                        break;

                    case "13":
                        this.GetOrderBY();
                        this.LaunchReport(this.dsMeterRead, 232);
                        break;

                    case "14":
                        this.GetOrderBY();
                        this.LaunchReport(this.dsMeterRead, 1);
                        break;

                    default:
                        // Enum.TryParse accepts member names case-insensitively and also any
                        // integer string. IsDefined rejects numbers without a member; for example
                        // "99" parses but is refused. None is excluded here as well.
                        if (Enum.TryParse(strOutPut, true, out AmrDirectProvider provider) && provider != AmrDirectProvider.None && Enum.IsDefined(typeof(AmrDirectProvider), provider))
                        {
                            AmrDirectController.Show(this.Owner, provider, this.dsMeterRead.GetXml());
                        }
                        else
                        {
                            // Any value that is not a known provider falls through to the file
                            // export path.
                            SaveFileDialog objSaveFile = new SaveFileDialog();

                            objSaveFile.Filter = @"All Files|*.*|Text Files|*.txt";

                            // The last export path saved for this user is split into directory and
                            // file name to seed the dialog.
                            objSaveFile.FileName = ClientSettingsManager.GetApplicationSettingValue("AMRExportDataFilePath", AccessManager.UserIDNo);

                            // get the file name and directory name
                            string savedPath = objSaveFile.FileName.Trim();
                            objSaveFile.InitialDirectory = Path.GetDirectoryName(savedPath);
                            objSaveFile.FileName = Path.GetFileName(savedPath);

                            // Cancelling returns 0 before anything is sent to the server.
                            if (objSaveFile.ShowDialog() == DialogResult.OK)
                            {
                                this.strExpFile = objSaveFile.FileName;
                                FileInfo fi = new FileInfo(this.strExpFile);

                                this.WillProcess = true;
                            }
                            else
                                return 0;
                            this.Commit();

                            // save the export file path
                            ClientSettingsManager.SetApplicationSettingValue("AMRExportDataFilePath", AccessManager.UserIDNo, this.strExpFile);
                            // ApplicationType holds the raw output value. Tables.Add throws on a
                            // duplicate table name, so any existing copy is removed first; the
                            // same applies to SortOrder below.
                            DataTable dtAppType = new DataTable("ApplicationType");
                            dtAppType.Columns.Add("ApplicationTyp");
                            DataRow dr = dtAppType.NewRow();
                            dr["ApplicationTyp"] = this.GetApplicationType();
                            dtAppType.Rows.Add(dr);

                            if (dsMeterRead.Tables.Contains("ApplicationType"))
                                dsMeterRead.Tables.Remove("ApplicationType");
                            dsMeterRead.Tables.Add(dtAppType);

                            if (dsMeterRead.Tables.Contains("SortOrder"))
                                dsMeterRead.Tables.Remove("SortOrder");

                            // In this branch the sort list was bound by LoadSortByForOthers, so
                            // this value is a CONST_VAL from dtbOtherSortBy.
                            string sortOrderConstValue = this.lcgSortOrder.ComboBoxSelectedValue.ToString();
                            dsMeterRead.Tables.Add(GetSortOrderForExportAMR(sortOrderConstValue));
                            this.Cursor = Cursors.WaitCursor;

                            // The record count is fetched right after the export starts. Zero
                            // shows the no-records message, but the process id is still returned.
                            int processId = RemoteObjects.Invoke((IProcess objProcess) => objProcess.ProcessExportAMR(this.dsMeterRead.GetXml(), NORDABEXInit.SessionID.ToString()));
                            int recordCount = this.GetTotalRecords(processId);

                            if (recordCount == 0)
                            {
                                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.MDMNoRecordsFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            return processId;
                        }
                        break;
                }

                return 0;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                // Runs on every path, including the early return from a cancelled dialog, so the
                // wait cursor never sticks.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the shared template and writes one row from the sort combo's value and text. A
        /// copy is added to dsMeterRead so the template can be reused. Process rebuilds dsMeterRead
        /// on each run, so each run gets one SortBy table.
        /// </summary>
        protected void GetOrderBY()
        {
            try
            {
                this.dtbSortOrderReport.Clear();
                DataRow dr = this.dtbSortOrderReport.NewRow();
                dr["OrderBy"] = this.lcgSortOrder.ComboBoxSelectedValue;
                dr["OrderByDisplay"] = this.lcgSortOrder.ComboBoxText;
                dtbSortOrderReport.Rows.Add(dr);
                this.dsMeterRead.Tables.Add(dtbSortOrderReport.Copy());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the count in intRecCount so OnProcessComplete can pass it on. After a failure it
        /// shows the error and returns 0, the same value as an empty export.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                this.intRecCount = RemoteObjects.Invoke((IProcess objProcess) => objProcess.TotalRecords(0, processID));
                return this.intRecCount;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Passes the server status straight through; after a failure it shows the error and
        /// returns 0.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                return RemoteObjects.Invoke((IProcess objProcess) => objProcess.QueryStatus(0, processID));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Fetches the export text and the error records for the finished process. It then hands
        /// them, together with the file chosen in Process and the stored count, to the shared
        /// handler, which shows the file location.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                var detail = RemoteObjects.Invoke((IProcess objProcess) => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));
                var table = RemoteObjects.Invoke((IProcess objProcess) => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

                HandleAmrExportResults(
                    ownerForm: this,
                    exportFilePath: strExpFile,
                    fileContents: detail,
                    errorRecords: table,
                    recordCount: intRecCount,
                    mode: HandleAmrExportResultsMode.ShowFileLocation);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Static and driven only by its arguments, so it uses no state from this form. Error
        /// records are reported first; the file is written next if there is content; the no-records
        /// message appears only when there is no content and recordCount is 0.
        /// </summary>
        public static void HandleAmrExportResults(
            Form ownerForm,
            string exportFilePath,
            string fileContents,
            DataTable errorRecords,
            int recordCount,
            HandleAmrExportResultsMode mode)
        {
            if (errorRecords != null && errorRecords.Rows.Count > 0)
            {
                // Only the first cell of the first error row is shown. An empty cell falls back to
                // the generic client error text.
                if (!errorRecords.Rows[0][0].ToString().Equals(string.Empty))
                {
                    MessageBox.Show(
                        ownerForm,
                        errorRecords.Rows[0][0].ToString(),
                        ownerForm.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show(
                        ownerForm,
                        CustomMessage.Get(ErrorType.Client),
                        ownerForm.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            if (fileContents != null)
            {
                // Deleting first and then calling AppendText, which creates the file, means the
                // file holds only this export's text rather than text appended to an older file.
                FileInfo file = new FileInfo(exportFilePath);
                if (file.Exists)
                {
                    file.Delete();
                }

                using (var sw = file.AppendText())
                {
                    sw.Write(fileContents);
                }

                // ShowFileLocation reports the path in a message. LaunchFile opens the file with
                // its associated program and deletes it once that program exits.
                if (mode == HandleAmrExportResultsMode.ShowFileLocation)
                {
                    MessageBox.Show(
                        ownerForm,
                        CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.MDMExportSuccess), exportFilePath),
                        ownerForm.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None);
                }
                else
                {
                    var process = System.Diagnostics.Process.Start(exportFilePath);
                    process.EnableRaisingEvents = true;
                    process.Exited += (sender, e) =>
                    {
                        try
                        {
                            File.Delete(exportFilePath);
                        }
                        catch
                        {
                            // We don't care if this fails. This operation is best effort.
                            // Don't show any messages to the user about it, because it
                            // can end up being a very confusing experience for the user.
                        }
                    };
                }
            }
            else if (recordCount == 0)
            {
                // Reached only when there is no file content. With no content and a non-zero
                // count, nothing is shown.
                MessageBox.Show(
                    ownerForm,
                    Globalization.GetMessage(ClientExceptionName.MDMNoRecordsFound),
                    ownerForm.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        public override bool IsValidData()
        {
            try
            {
                bool isvalid = true;

                // Returns as soon as the base validation fails, so the meter-specific errors are
                // not set in that case.
                if (!base.IsValidData())
                {
                    isvalid = false;
                    return isvalid;
                }

                // Both checks below always run, so the exception list and the read-type list can
                // each get an error mark in the same pass.
                if (cmbMeterSelectionModifiers.SelectedIndex == 1 && lstMeterExceptions.CheckedItems.Count == 0)
                {
                    base.SetError(lstMeterExceptions, Globalization.GetMessage(ClientExceptionName.MDMMeterReadingExReadException.ToString()));
                    isvalid = false;
                }

                if (this.chkFilterOnReadType.Checked && this.lstReadTypes.CheckedItems.Count == 0)
                {
                    base.SetError(this.lstReadTypes, Globalization.GetMessage(ClientExceptionName.ReadTypeMandatory.ToString()));
                    isvalid = false;
                }
                return isvalid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PrePopulateCombo()
        {
            // Three remote loads. Binding happens only when the first two datasets are non-null;
            // otherwise every combo stays unbound.
            var dsMeterRead = RemoteObjects.Invoke((IBillingUtils objBillUtils) => objBillUtils.PrepareMeterReadPrePopulate());
            var dsMeterException = RemoteObjects.Invoke((IReport objReport) => objReport.MeterExceptionsPrepopulate());
            var dsMeterReading = RemoteObjects.Invoke((IReport objReport) => objReport.MeterReadingPrepopulate());

            if (dsMeterRead != null && dsMeterException != null)
            {
                // Each table is copied so the bound lists and the inserted row change only the
                // copies.
                DataTable dtbMeterOutput = dsMeterRead.Tables["OutputType"].Copy();
                DataTable dtbMeterSortOrder = dsMeterRead.Tables["SortOrder"].Copy();
                DataTable dtbMeterSelectionModifiers = dsMeterRead.Tables["MeterSelectionModifier"].Copy();
                DataTable dtbReadException = dsMeterRead.Tables["ReadException"].Copy();

                this.dtbReportSortBy = dsMeterException.Tables["SortOrder"].Copy();
                this.dtbRouteSortBy = dsMeterRead.Tables["SortOrderForReports"].Copy();
                this.dtbMeterReadingReportSortBy = dsMeterReading.Tables["SortOrder"].Copy();
                // A separate copy from the one bound below, so switching back to the other sort
                // list later binds a different instance.
                this.dtbOtherSortBy = dtbMeterSortOrder.Copy();

                this.lcgOutputType.Bind(dtbMeterOutput, "CONST_NAME", "CONST_VAL");

                this.lcgSortOrder.NordabexCombo.DisplayMember = "CONST_NAME";
                this.lcgSortOrder.NordabexCombo.ValueMember = "CONST_VAL";
                this.lcgSortOrder.ComboBoxDataSource = dtbMeterSortOrder;

                this.cmbMeterSelectionModifiers.DisplayMember = "CONST_NAME";
                this.cmbMeterSelectionModifiers.ValueMember = "CONST_VAL";
                this.cmbMeterSelectionModifiers.DataSource = dtbMeterSelectionModifiers;

                // A "No Exception" row with ID -1 goes first. Once checked, it flows into
                // tblReadException with ID -1 like any other exception.
                DataRow row = dtbReadException.NewRow();
                row["ReadExceptionID"] = -1;
                row["ReadException"] = "No Exception";
                dtbReadException.Rows.InsertAt(row, 0);
                this.lstMeterExceptions.DisplayMember = "ReadException";
                this.lstMeterExceptions.ValueMember = "ReadExceptionID";
                this.lstMeterExceptions.DataSource = dtbReadException;

                // The read types bind as ReadType objects, which is why GetReadTypeFilter casts
                // the checked items to ReadType rather than to DataRowView.
                var readTypes = RemoteObjects.Invoke((IInventory inv) => inv.ListReadTypes());
                this.lstReadTypes.DisplayMember = "Description";
                this.lstReadTypes.ValueMember = "ReadTypeID";
                this.lstReadTypes.DataSource = readTypes;
            }
        }

        /// <summary>
        /// The exception list is bound to a DataTable, so each checked item is a DataRowView. Its
        /// ID and name are copied into untyped columns, one row per checked entry.
        /// </summary>
        private DataTable GetReadException()
        {

            DataTable dtbReadException = new DataTable("tblReadException");
            dtbReadException.Columns.Add("ReadExceptionID");
            dtbReadException.Columns.Add("ReadException");

            DataRow drRdException;
            DataRowView drExceptions;

            for (int i = 0; i < this.lstMeterExceptions.CheckedIndices.Count; i++)
            {
                drRdException = dtbReadException.NewRow();
                drExceptions = (DataRowView)this.lstMeterExceptions.CheckedItems[i];

                drRdException["ReadExceptionID"] = drExceptions["ReadExceptionID"];
                drRdException["ReadException"] = drExceptions["ReadException"];
                dtbReadException.Rows.Add(drRdException);
                dtbReadException.AcceptChanges();
            }

            return dtbReadException;
        }

        /// <summary>
        /// Writes one row per checked ReadType. An empty selection gives an empty table, but
        /// IsValidData blocks that while the filter box is ticked.
        /// </summary>
        private DataTable GetReadTypeFilter()
        {
            var table = new DataTable("tblReadType");
            table.Columns.Add(new DataColumn("ReadTypeID", typeof(int)));
            table.Columns.Add(new DataColumn("ReadType", typeof(string)));

            foreach (ReadType readType in this.lstReadTypes.CheckedItems)
            {
                table.Rows.Add(readType.ReadTypeID, readType.Description);
            }

            return table;
        }

        /// <summary>
        /// Writes a single row carrying the suppressions checkbox state as IsSuppressed.
        /// </summary>
        private DataTable GetMeterReadExceptions()
        {
            DataTable dt = new DataTable("tblRegisterReadExceptions");
            dt.Columns.Add("IsSuppressed");

            DataRow row = dt.NewRow();
            row["IsSuppressed"] = this.chkIncludeSuppressions.Checked;
            dt.Rows.Add(row);

            return dt;
        }

        /// <summary>
        /// Builds ORDER BY clause text for the export. "1" gives "ORDER BY CYCLE, ROUTE_NO ,
        /// #tblMeterDetail.ROUTE_SEQUENCE"; any other value, null included, gives "ORDER BY CYCLE,
        /// LOCATION_ADDR".
        /// </summary>
        public static DataTable GetSortOrderForExportAMR(string sortOrderConstValue)
        {
            string orderByValue = "ORDER BY " + "Cycle".ToUpper();

            var dt = new DataTable("SortOrder");

            if (!dt.Columns.Contains("OrderBy"))
            {
                dt.Columns.Add("OrderBy");
            }

            DataRow dr = dt.NewRow();

            if (sortOrderConstValue == "1")
            {
                orderByValue = orderByValue + ", ROUTE_NO , #tblMeterDetail.ROUTE_SEQUENCE";
                dr["OrderBy"] = orderByValue;
            }
            else
            {
                orderByValue = orderByValue + ", LOCATION_ADDR";
                dr["OrderBy"] = orderByValue;
            }
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Index 0 disables the exception controls and unchecks every item and the suppressions
        /// box, so no stale selection survives. Any other index enables them all.
        /// </summary>
        private void cmbMeterSelectionModifiers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbMeterSelectionModifiers.SelectedIndex == 0)
            {
                this.btnDeSelectAll.Enabled = false;
                this.btnSelectAll.Enabled = false;
                this.lstMeterExceptions.Enabled = false;

                for (int i = 0; i < this.lstMeterExceptions.Items.Count; i++)
                {
                    this.lstMeterExceptions.SetItemCheckState(i, CheckState.Unchecked);
                }

                this.chkIncludeSuppressions.Enabled = false;
                this.chkIncludeSuppressions.Checked = false;
            }
            else
            {
                this.btnDeSelectAll.Enabled = true;
                this.btnSelectAll.Enabled = true;
                this.lstMeterExceptions.Enabled = true;
                this.chkIncludeSuppressions.Enabled = true;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checks every exception row, the "No Exception" row included.
            for (int i = 0; i <= this.lstMeterExceptions.Items.Count - 1; i++)
            {
                this.lstMeterExceptions.SetItemChecked(i, true);
            }
        }

        private void btnDeSelectAll_Click(object sender, EventArgs e)
        {
            // Unchecks every exception row.
            for (int i = 0; i <= this.lstMeterExceptions.Items.Count - 1; i++)
            {
                this.lstMeterExceptions.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// For "1", sort order is disabled and optional. For "12", "13" and "14", sort order is
        /// enabled, mandatory and fed from the report sort tables, and the filter tabs are left as
        /// they were. Any other value uses the other sort list and leaves btnProcess untouched.
        /// </summary>
        private void lcgOutputType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (this.lcgOutputType.ComboBoxSelectedValue.ToString() == "1")
                {
                    this.lcgSortOrder.EnableControl(false);
                    this.lcgSortOrder.IsMandatory = false;
                    this.tctFilters.EnableControl(true);
                    this.btnProcess.Enabled = true;

                    this.LoadSortByForOthers();
                }
                else if (this.lcgOutputType.ComboBoxSelectedValue.ToString() == "12")
                {
                    this.lcgSortOrder.EnableControl(true);
                    this.lcgSortOrder.IsMandatory = true;
                    this.btnProcess.Enabled = true;

                    this.LoadSortByForReports();
                }
                else if (this.lcgOutputType.ComboBoxSelectedValue.ToString() == "13")
                {
                    this.lcgSortOrder.EnableControl(true);
                    this.lcgSortOrder.IsMandatory = true;
                    this.btnProcess.Enabled = true;

                    this.LoadSortByForReports();
                }
                else if (this.lcgOutputType.ComboBoxSelectedValue.ToString() == "14")
                {
                    this.lcgSortOrder.EnableControl(true);
                    this.lcgSortOrder.IsMandatory = true;
                    this.btnProcess.Enabled = true;

                    this.LoadSortByForReports();
                }
                else
                {
                    this.lcgSortOrder.EnableControl(true);
                    this.lcgSortOrder.IsMandatory = true;
                    this.tctFilters.EnableControl(true);

                    this.LoadSortByForOthers();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a new preview form on each call. Report 1 is requested with report type 3 and
        /// every other report with 0. Nothing is shown when no report document comes back.
        /// </summary>
        private void LaunchReport(DataSet meterRead, int reportID)
        {
            try
            {
                int reportType = 0;

                if (reportID == 1)
                {
                    reportType = 3;
                }

                this.objReportBase = new NordabexReportBaseForm(true);
                this.objReportBase.Text = "";

                DataTable dtbReportDetail = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail(reportID));

                if (dtbReportDetail.Rows.Count != 0)
                {
                    int queryID = (int)dtbReportDetail.Rows[0]["ReportQueryID"];
                }

                ReportDocument reportDocument = new ReportDocument();
                reportDocument = Utilities.GetReportDocument(reportID, NORDABEXInit.CompanyID, reportType);

                if (reportDocument != null)
                {
                    // The report data comes from the server using the limit dataset's XML and
                    // Utilities.ReportQueryID, and the dataset itself is also handed to the
                    // preview.
                    this.objReportBase.GenerateReport(ReportAction.Preview,
                        RemoteObjects.Invoke((IReport objReport) => objReport.GetReportData(
                            reportID,
                            NORDABEXInit.CompanyID,
                            meterRead.GetXml(),
                            Utilities.ReportQueryID
                            )), reportDocument, meterRead);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Client), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The application type sent with the export is the raw output-type value.
        /// </summary>
        private string GetApplicationType()
        {
            return this.lcgOutputType.ComboBoxSelectedValue.ToString();
        }

        /// <summary>
        /// Only shows or hides the From and Through spinners and their labels; Process decides
        /// whether to filter by the checkbox alone.
        /// </summary>
        private void chkLimitSequence_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLimitSequence.Checked)
            {
                this.nordabexLabelFrom.Visible = true;
                this.nudSequenceFrom.Visible = true;
                this.nordabexLabelThrough.Visible = true;
                this.nudSequenceThrough.Visible = true;
            }
            else
            {
                this.nordabexLabelFrom.Visible = false;
                this.nudSequenceFrom.Visible = false;
                this.nordabexLabelThrough.Visible = false;
                this.nudSequenceThrough.Visible = false;
            }
        }

        /// <summary>
        /// Selects the full text of the number on entry so typing replaces it. A value of 1234, for
        /// example, selects 4 characters.
        /// </summary>
        private void nudSequence_Enter(object sender, EventArgs e)
        {
            NordabexNumericUpDown nudSequence = sender as NordabexNumericUpDown;
            if (nudSequence != null)
            {
                nudSequence.Select(0, nudSequence.Value.ToString().Length);
            }
        }

        /// <summary>
        /// The decimal spinner values are stored in string columns, so 10 becomes "10". The table
        /// is also kept in dtbSequenceLimit.
        /// </summary>
        private DataTable GetSequenceLimit()
        {
            this.dtbSequenceLimit = new DataTable("tblReadSequence");
            this.dtbSequenceLimit.Columns.Add("ReadSequence" + "From", typeof(string));
            this.dtbSequenceLimit.Columns.Add("ReadSequence" + "Through", typeof(string));

            DataRow dr = this.dtbSequenceLimit.NewRow();
            dr["ReadSequence" + "From"] = this.nudSequenceFrom.Value;
            dr["ReadSequence" + "Through"] = this.nudSequenceThrough.Value;

            this.dtbSequenceLimit.Rows.Add(dr);
            return this.dtbSequenceLimit;
        }
        #endregion

        #region Fields

        private NordabexGroupBox grpMeterDetails;
        private NordabexButtonBase btnProcess;
        private NordabexCheckedListBox lstMeterExceptions;
        private NordabexCheckedListBox lstReadTypes;
        private NordabexCheckBox chkFilterOnReadType;
        private TableLayoutPanel readTypeFiltersLayoutPanel;
        private NordabexButtonBase btnDeSelectAll;
        private NordabexButtonBase btnSelectAll;
        private NordabexCombo cmbMeterSelectionModifiers;
        private NordabexLblComboGrp lcgSortOrder;
        private NordabexLblComboGrp lcgOutputType;
        private NordabexCheckBox chkCurrentCustomer;
        private NordabexCheckBox chkMustReadMtrs;
        private NordabexReportBaseForm objReportBase;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Replaced by the file chosen in the save dialog. OnProcessComplete writes the export to
        /// whatever path this holds at that point.
        /// </summary>
        private string strExpFile = @"C:\Export.txt";
        /// <summary>
        /// Rebuilt by each Process call; GetOrderBY adds its SortBy table to the current instance.
        /// </summary>
        private DataSet dsMeterRead;
        private DataTable dtbSequenceLimit;

        /// <summary>
        /// Template created in FormLoad; GetOrderBY refills it on every use.
        /// </summary>
        private DataTable dtbSortOrderReport;

        /// <summary>
        /// Sort tables chosen by the output type: the meter-exception, other, route and
        /// meter-reading sort sources.
        /// </summary>
        private DataTable dtbReportSortBy;
        private DataTable dtbOtherSortBy;
        private DataTable dtbRouteSortBy;
        private DataTable dtbMeterReadingReportSortBy;

        /// <summary>
        /// Record count from the last GetTotalRecords call, passed on to the export result handler.
        /// </summary>
        private int intRecCount;
        #endregion

        #region Nested Types

        /// <summary>
        /// ShowFileLocation reports where the export was saved; LaunchFile opens the file and
        /// deletes it when the opened program exits.
        /// </summary>
        public enum HandleAmrExportResultsMode
        {
            ShowFileLocation,
            LaunchFile
        }

        private NordabexGroupBox grpMeterOnStatus;
        private NordabexRadioButton rbtMeterOffOnly;
        private NordabexRadioButton rbtMeterOnOnly;
        private NordabexRadioButton rbtMeterOnAndOff;
        private NordabexGroupBox grpUtilityActiveStatus;
        private NordabexRadioButton rbtUtilityInactiveOnly;
        private NordabexRadioButton rbtUtilityActiveOnly;
        private NordabexRadioButton rbtUtilityActiveAndInactive;
        private NordabexGroupBox grpSequenceRange;
        private NordabexNumericUpDown nudSequenceFrom;
        private NordabexCheckBox chkLimitSequence;
        private NordabexLabel nordabexLabelThrough;
        private NordabexNumericUpDown nudSequenceThrough;
        private NordabexLabel nordabexLabelFrom;
        private NordabexTabControl tctFilters;
        private NordabexTabPage tpgGeneralFilters;
        private NordabexTabPage tpgStatusFilters;
        private NordabexTabPage tpgReadTypeFilters;
        private NordabexCheckBox chkIncludeSuppressions;
        #endregion
    }
}
