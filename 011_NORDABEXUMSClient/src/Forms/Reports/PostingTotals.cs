/*
 * Collects options for a posting-totals Crystal report: either a single session number, or a date
 * range that a batch and a user can narrow further. PreLoadData fills the combos from remote
 * services and resets Limits to session mode. PostingTotalsOptionChanged then switches which
 * inputs are shown and records the chosen mode in Limits. When a report is requested,
 * PrepareReport rebuilds the DataSource tables, copies the controls into Limits and asks the
 * server for the report document name and data. SetParams writes the dates, batch, user and a
 * group-by code into report parameters. CreateTables, run from FormLoad, must run before any
 * report is prepared, because the Get* helpers fill the tables it builds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Reports;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report options form based on NordabexReportBaseForm; the constructor hides the inherited
    /// limit-detail and code-filter groups, leaving this form's session, sort, view and include
    /// groups.
    /// </summary>
    public class PostingTotals : NordabexReportBaseForm
    {


        #region Controls
        /// <summary>
        /// Holds the mode combo, the session box, the two date pickers, and the batch and user
        /// combos.
        /// </summary>
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSession;
        /// <summary>
        /// The code branches on SelectedIndex rather than the bound value: index 0 is session mode
        /// and index 1 is date mode.
        /// </summary>
        NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSession;

        /// <summary>
        /// Captioned "Report type"; it holds cboReportView, whose value picks the report document
        /// in PrepareReport.
        /// </summary>
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportView;

        /// <summary>
        /// Captioned "Sort order"; it holds cboSortOrder, whose value goes into Limits.SortOrder.
        /// </summary>
        NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// begin is validated as less than or equal to this picker.
        /// </summary>
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl end;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl begin;

        /// <summary>
        /// Accepts integers from 0 up to int.MaxValue; GetLimitForPostingTotals parses the text as
        /// a long.
        /// </summary>
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp Session;

        /// <summary>
        /// Shown only in date mode; SetParams, UpdateDataSource and GetLimitForPostingTotals all
        /// treat index 0 as no selection.
        /// </summary>
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBatch;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgUser;
        #endregion

        #region Attributes
        [SuppressMessage("Microsoft.Design", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each of these tables holds at most one row, rebuilt from the controls every time a
        /// report is prepared.
        /// </summary>
        private DataTable dtbCompany;
        private DataTable dtbSortOrder;
        private DataTable dtbReportView;
        /// <summary>
        /// Its table name is also "tblTranMaster", the same as dtbTranMaster's, so UpdateDataSource
        /// adds only one of the two, depending on the mode.
        /// </summary>
        private DataTable dtbSessionID;
        /// <summary>
        /// Scratch holder that SetParams replaces with a new instance for every parameter it sets.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private DataTable dtbTranMaster;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpInclude;
        /// <summary>
        /// These two checkboxes map to TransactionOptions flags through GetTransactionOption.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkDepositTransactions;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkBillingTransactions;
        #endregion

        #region Constructor
        /// <summary>
        /// BringToFront puts this form's groups above the base-form controls that share the window.
        /// </summary>
        public PostingTotals()
        {
            InitializeComponent();
            grpSession.BringToFront();
            grpReportType.BringToFront();
            grpSortOrder.BringToFront();
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
            // These Tag strings are assigned after InitializeComponent, so they replace the tags
            // set there.
            grpSession.Tag = "grplimitOptions";
            Session.Tag = "lblSessionNo";
            end.Tag = "ldpDateRangeTo";
            begin.Tag = "ldpDateRangeInitial";
            grpSortOrder.Tag = "cboReportType";
            grpReportType.Tag = "lcgSortOrder";
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container's components only on an explicit dispose, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "reviewed - this method contains UI design information.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSession = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.Session = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.end = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.begin = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.cboSession = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.lcgBatch = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgUser = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportView = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkBillingTransactions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkDepositTransactions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSession.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(299, 231);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpSession
            // 
            this.grpSession.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSession.Controls.Add(this.Session);
            this.grpSession.Controls.Add(this.end);
            this.grpSession.Controls.Add(this.begin);
            this.grpSession.Controls.Add(this.cboSession);
            this.grpSession.Controls.Add(this.lcgBatch);
            this.grpSession.Controls.Add(this.lcgUser);
            this.grpSession.Location = new System.Drawing.Point(10, 10);
            this.grpSession.Name = "grpSession";
            this.grpSession.Size = new System.Drawing.Size(298, 219);
            this.grpSession.TabIndex = 1;
            this.grpSession.TabStop = false;
            this.grpSession.Tag = "grplimitOptions";
            this.grpSession.Text = "Limit options";
            // 
            // Session
            // 
            this.Session.AllowLeadingZero = false;
            this.Session.AllowNegative = false;
            this.Session.compareValidation = false;
            this.Session.ControlToCompare = null;
            this.Session.IsMandatory = true;
            this.Session.IsRequired = false;
            this.Session.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.Session.LabelTabIndex = 0;
            this.Session.LabelText = "Session #:";
            this.Session.LabelWidth = 57;
            this.Session.Location = new System.Drawing.Point(10, 51);
            this.Session.MaximumValue = 2147483647L;
            this.Session.MinimumValue = 0L;
            this.Session.Name = "Session";
            this.Session.Size = new System.Drawing.Size(278, 36);
            this.Session.TabIndex = 20;
            this.Session.Tag = "lblSessionNo";
            this.Session.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.Session.TextBoxCausesValidation = true;
            this.Session.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.Session.TextBoxEnabled = true;
            this.Session.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.Session.TextBoxHeight = 20;
            this.Session.TextBoxMaxLength = 32767;
            this.Session.TextBoxMultiline = false;
            this.Session.TextBoxPasswordChar = '\0';
            this.Session.TextBoxReadOnly = false;
            this.Session.TextBoxTabIndex = 2;
            this.Session.TextBoxText = "";
            this.Session.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Session.TextBoxWidth = 278;
            this.Session.ValueToCompare = null;
            this.Session.ViewEnabled = false;
            // 
            // end
            // 
            this.end.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.end.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.end.LabelText = "To:";
            this.end.Location = new System.Drawing.Point(110, 51);
            this.end.Name = "end";
            this.end.Size = new System.Drawing.Size(90, 36);
            this.end.TabIndex = 40;
            this.end.Tag = "ldpDateRangeTo";
            this.end.Visible = false;
            // 
            // begin
            // 
            this.begin.CompareWith = this.end;
            this.begin.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.begin.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.begin.LabelText = "From:";
            this.begin.Location = new System.Drawing.Point(10, 51);
            this.begin.Name = "begin";
            this.begin.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.begin.Size = new System.Drawing.Size(90, 36);
            this.begin.TabIndex = 30;
            this.begin.Tag = "ldpDateRangeInitial";
            this.begin.Visible = false;
            // 
            // cboSession
            // 
            this.cboSession.AddBlankRow = false;
            this.cboSession.DescriptionMember = "";
            this.cboSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSession.IsMandatory = false;
            this.cboSession.IsValid = true;
            this.cboSession.Location = new System.Drawing.Point(10, 20);
            this.cboSession.MessageKey = null;
            this.cboSession.Name = "cboSession";
            this.cboSession.ShowDescription = false;
            this.cboSession.Size = new System.Drawing.Size(278, 21);
            this.cboSession.TabIndex = 10;
            this.cboSession.ViewEnabled = false;
            this.cboSession.SelectedIndexChanged += new System.EventHandler(this.PostingTotalsOptionChanged);
            // 
            // lcgBatch
            // 
            this.lcgBatch.AddBlankRow = true;
            this.lcgBatch.ComboBoxCausesValidation = true;
            this.lcgBatch.ComboBoxDataSource = null;
            this.lcgBatch.ComboBoxDescriptionMember = "";
            this.lcgBatch.ComboBoxDisplayMember = "";
            this.lcgBatch.ComboBoxEnabled = true;
            this.lcgBatch.ComboBoxItemHeight = 13;
            this.lcgBatch.ComboBoxMaxDropDownItems = 8;
            this.lcgBatch.ComboBoxMaxLength = 0;
            this.lcgBatch.ComboBoxSelectedIndex = -1;
            this.lcgBatch.ComboBoxSelectedItem = null;
            this.lcgBatch.ComboBoxSelectedText = "";
            this.lcgBatch.ComboBoxSelectedValue = null;
            this.lcgBatch.ComboBoxShowDescription = false;
            this.lcgBatch.ComboBoxSorted = false;
            this.lcgBatch.ComboBoxTabIndex = 2;
            this.lcgBatch.ComboBoxText = "";
            this.lcgBatch.ComboBoxValueMember = "";
            this.lcgBatch.ComboBoxWidth = 278;
            this.lcgBatch.IsRequired = false;
            this.lcgBatch.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgBatch.LabelTabIndex = 0;
            this.lcgBatch.LabelText = "Batch:";
            this.lcgBatch.LabelWidth = 38;
            this.lcgBatch.Location = new System.Drawing.Point(10, 120);
            this.lcgBatch.Name = "lcgBatch";
            this.lcgBatch.SelectedValue = null;
            this.lcgBatch.Size = new System.Drawing.Size(278, 37);
            this.lcgBatch.TabIndex = 50;
            this.lcgBatch.Tag = "lcgBatch";
            this.lcgBatch.ViewEnabled = false;
            // 
            // lcgUser
            // 
            this.lcgUser.AddBlankRow = true;
            this.lcgUser.ComboBoxCausesValidation = true;
            this.lcgUser.ComboBoxDataSource = null;
            this.lcgUser.ComboBoxDescriptionMember = "";
            this.lcgUser.ComboBoxDisplayMember = "";
            this.lcgUser.ComboBoxEnabled = true;
            this.lcgUser.ComboBoxItemHeight = 13;
            this.lcgUser.ComboBoxMaxDropDownItems = 8;
            this.lcgUser.ComboBoxMaxLength = 0;
            this.lcgUser.ComboBoxSelectedIndex = -1;
            this.lcgUser.ComboBoxSelectedItem = null;
            this.lcgUser.ComboBoxSelectedText = "";
            this.lcgUser.ComboBoxSelectedValue = null;
            this.lcgUser.ComboBoxShowDescription = false;
            this.lcgUser.ComboBoxSorted = false;
            this.lcgUser.ComboBoxTabIndex = 2;
            this.lcgUser.ComboBoxText = "";
            this.lcgUser.ComboBoxValueMember = "";
            this.lcgUser.ComboBoxWidth = 278;
            this.lcgUser.IsRequired = false;
            this.lcgUser.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgUser.LabelTabIndex = 0;
            this.lcgUser.LabelText = "User:";
            this.lcgUser.LabelWidth = 32;
            this.lcgUser.Location = new System.Drawing.Point(10, 167);
            this.lcgUser.Name = "lcgUser";
            this.lcgUser.SelectedValue = null;
            this.lcgUser.Size = new System.Drawing.Size(278, 37);
            this.lcgUser.TabIndex = 60;
            this.lcgUser.Tag = "lcgUser";
            this.lcgUser.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboReportView);
            this.grpSortOrder.Location = new System.Drawing.Point(318, 129);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 90;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "cboReportType";
            this.grpSortOrder.Text = "Report type";
            // 
            // cboReportView
            // 
            this.cboReportView.AddBlankRow = false;
            this.cboReportView.DescriptionMember = "";
            this.cboReportView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportView.IsMandatory = false;
            this.cboReportView.IsValid = true;
            this.cboReportView.Location = new System.Drawing.Point(10, 20);
            this.cboReportView.MessageKey = null;
            this.cboReportView.Name = "cboSortOrder";
            this.cboReportView.ShowDescription = false;
            this.cboReportView.Size = new System.Drawing.Size(278, 21);
            this.cboReportView.TabIndex = 100;
            this.cboReportView.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboSortOrder);
            this.grpReportType.Location = new System.Drawing.Point(318, 68);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 70;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpSortOrder";
            this.grpReportType.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboReportType";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 80;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkDepositTransactions);
            this.grpInclude.Controls.Add(this.chkBillingTransactions);
            this.grpInclude.Location = new System.Drawing.Point(318, 10);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(298, 48);
            this.grpInclude.TabIndex = 65;
            this.grpInclude.TabStop = false;
            // 
            // chkBillingTransactions
            // 
            this.chkBillingTransactions.AutoSize = true;
            this.chkBillingTransactions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBillingTransactions.Location = new System.Drawing.Point(10, 20);
            this.chkBillingTransactions.Name = "chkBillingTransactions";
            this.chkBillingTransactions.Size = new System.Drawing.Size(138, 18);
            this.chkBillingTransactions.TabIndex = 0;
            this.chkBillingTransactions.Tag = "rbnBillingTransactions";
            this.chkBillingTransactions.Text = "chkBillingTransactions";
            this.chkBillingTransactions.UseVisualStyleBackColor = false;
            // 
            // chkDepositTransactions
            // 
            this.chkDepositTransactions.AutoSize = true;
            this.chkDepositTransactions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDepositTransactions.Location = new System.Drawing.Point(150, 20);
            this.chkDepositTransactions.Name = "chkDepositTransactions";
            this.chkDepositTransactions.Size = new System.Drawing.Size(147, 18);
            this.chkDepositTransactions.TabIndex = 1;
            this.chkDepositTransactions.Tag = "rbnDepositTransactions";
            this.chkDepositTransactions.Text = "chkDepositTransactions";
            this.chkDepositTransactions.UseVisualStyleBackColor = false;
            // 
            // PostingTotals
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(626, 257);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSession);
            this.Name = "PostingTotals";
            this.Tag = "PostingTotals";
            this.Text = "Posting Totals";
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpSession, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSession.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        /// <summary>
        /// Index 0 shows a mandatory session box and hides the dates, batch and user. Index 1 does
        /// the reverse. Any other index, such as -1, leaves the controls and Limits unchanged.
        /// Limits must already exist when this runs.
        /// </summary>
        private void PostingTotalsOptionChanged(object sender, EventArgs e)
        {
            if (cboSession.SelectedIndex == 0)
            {
                Session.EnableControl(true);
                Session.IsMandatory = true;

                Session.Visible = true;
                begin.Visible = false;
                end.Visible = false;

                begin.EnableControl(false);
                end.EnableControl(false);

                lcgBatch.Visible = false;
                lcgUser.Visible = false;

                Limits.PostingTotalsOption = NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsOption.Session;
            }
            if (cboSession.SelectedIndex == 1)
            {
                Session.EnableControl(false);

                Session.Visible = false;
                begin.Visible = true;
                end.Visible = true;

                begin.EnableControl(true);
                end.EnableControl(true);

                lcgBatch.Visible = true;
                lcgUser.Visible = true;

                Limits.PostingTotalsOption = NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsOption.Date;

            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only builds the empty tables; the combo data is loaded later, in PreLoadData.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Returns false after showing a message box if a service call or binding throws; controls
        /// bound before the failure keep their new state.
        /// </summary>
        public override bool PreLoadData()
        {
            bool ret = true;
            try
            {
                // Clears the inherited filters and disables the inherited limit-option group
                // before loading new data.
                this.IsExcludeEnabled = false;
                ClearCodeFilter();
                ClearLimitOption();
                lcgLimitOptions.EnableControl(false);
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // The returned set is expected to contain tblBatch, SortOrder, ReportView, tblUser
                // and FilterOptions.
                var ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.PostingTotalsPrepopulate(NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));

                // Inserts a "No Batch" entry with BatchID 0 as the first row of the batch table.
                DataRow r = ds.Tables["tblBatch"].NewRow();
                r["BatchID"] = 0;
                r["Batch"] = "No Batch";
                ds.Tables["tblBatch"].Rows.InsertAt(r, 0);

                cboSortOrder.DataSource = ds.Tables["SortOrder"];
                // The value and display members are the upper-case names CONST_VAL and CONST_NAME.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportView.DataSource = ds.Tables["ReportView"];
                cboReportView.ValueMember = "const_val".ToUpper();
                cboReportView.DisplayMember = "const_name".ToUpper();

                lcgBatch.Bind(ds.Tables["tblBatch"], "Batch", "BatchID");
                lcgUser.Bind(ds.Tables["tblUser"], "UserID", "UserIDNo");

                // If a Limits object already exists, its session number and transaction flags are
                // copied into the controls, and the session and include groups are disabled.
                if (Limits != null)
                {
                    Session.TextBoxText = Limits.SessionID.ToString();
                    chkBillingTransactions.Checked = ((Limits.TransactionOption & TransactionOptions.BillingTransaction) == TransactionOptions.BillingTransaction);
                    chkDepositTransactions.Checked = ((Limits.TransactionOption & TransactionOptions.DepositTransaction) == TransactionOptions.DepositTransaction);

                    this.grpSession.EnableControl(false);
                    this.grpInclude.EnableControl(false);
                }

                // Billing is then checked regardless of the branch above, and Limits is replaced
                // with a fresh session-mode object, so earlier values remain only in the controls.
                chkBillingTransactions.Checked = true;

                // Limits has to be assigned before cboSession is bound, because binding can raise
                // SelectedIndexChanged and the handler writes to Limits.
                Limits = new NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsLimitOption
                {
                    PostingTotalsOption = NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsOption.Session
                };
                cboSession.DataSource = ds.Tables["FilterOptions"];
                cboSession.ValueMember = "const_val".ToUpper();
                cboSession.DisplayMember = "const_name".ToUpper();

                // Because Limits was just set to Session, this always selects index 0.
                cboSession.SelectedIndex = (Limits.PostingTotalsOption == NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsOption.Session ? 0 : 1);
                begin.DatePickerValue = DateTime.Today;
                end.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// The table names matter: UpdateDataSource removes tables by these names before adding
        /// them again.
        /// </summary>
        private void CreateTables()
        {
            dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID", typeof(int));
            dtbCompany.Columns.Add("Company", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));

            dtbSessionID = new DataTable("tblTranMaster");
            dtbSessionID.Columns.Add("SessionID", typeof(string));

            // Cloning a new, empty table gives an empty table named "tblTranMaster"; the two date
            // columns are then added to it.
            dtbTranMaster = new DataTable("tblTranMaster").Clone();
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));


        }

        /// <summary>
        /// Each Get* helper clears its table and writes a single row from current state, so
        /// repeated runs never pile up rows.
        /// </summary>
        private void GetCompany()
        {
            dtbCompany.Clear();

            DataRow dr = dtbCompany.NewRow();

            dr["CompanyID"] = NORDABEXInit.CompanyID;
            dr["Company"] = NORDABEXInit.Company;

            dtbCompany.Rows.Add(dr);
        }

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow dr = dtbSortOrder.NewRow();
            // Stores both the selected value and its displayed text.
            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        private void GetReportView()
        {
            dtbReportView.Clear();

            DataRow dr = dtbReportView.NewRow();
            dr["ReportViewID"] = cboReportView.SelectedValue;
            dr["ReportView"] = cboReportView.Text;
            dtbReportView.Rows.Add(dr);
        }

        private void GetSessionID()
        {
            dtbSessionID.Clear();

            DataRow dr = dtbSessionID.NewRow();
            dr["SessionID"] = Session.TextBoxText;
            dtbSessionID.Rows.Add(dr);
        }

        /// <summary>
        /// Stores the time-stripped FromDate and ToDate, not the raw picker values.
        /// </summary>
        private void GetDates()
        {
            dtbTranMaster.Clear();

            DataRow dr = dtbTranMaster.NewRow();
            dr["TranDateFrom"] = FromDate;
            dr["TranDateThrough"] = ToDate;
            dtbTranMaster.Rows.Add(dr);
        }

        /// <summary>
        /// The data source is refreshed before Limits is filled, and Limits is filled before the
        /// data request that sends it. int.Parse throws if ReportID or the view value is not
        /// numeric. The method always returns true.
        /// </summary>
        protected override bool PrepareReport()
        {
            UpdateDataSource();
            GetLimitForPostingTotals();

            PrepareReportDocumentName((r) => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportView.SelectedValue.ToString())));

            PrepareReportData((r) => r.GetReportDataForPostingTotals(int.Parse(ReportID), NORDABEXInit.CompanyID, Utilities.ReportQueryID, Limits));

            return true;
        }

        /// <summary>
        /// Parameters are looked up by name, and any parameter the report lacks (Find returns null)
        /// is skipped.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField pf = Report.ParameterFields.Find("prmFromDate", null);

            // In date mode the raw picker values are passed, not FromDate or ToDate.
            if (cboSession.SelectedIndex == 1)
            {
                if (pf != null)
                {
                    pf.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = begin.DatePickerValue;
                    pf.CurrentValues.Add(objDiscerete);
                }

                pf = null;
                pf = Report.ParameterFields.Find("prmToDate", null);

                if (pf != null)
                {
                    pf.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = end.DatePickerValue;
                    pf.CurrentValues.Add(objDiscerete);
                }

                // Batch and user are passed as their displayed text, and only when an entry past
                // index 0 is chosen.
                if (lcgBatch.ComboBoxSelectedValue != null && lcgBatch.ComboBoxSelectedIndex > 0)
                {
                    pf = null;
                    pf = Report.ParameterFields.Find("prmBatch", null);
                    if (pf != null)
                    {
                        pf.CurrentValues.Clear();
                        objDiscerete = null;
                        objDiscerete = new ParameterDiscreteValue();
                        objDiscerete.Value = lcgBatch.ComboBoxText;
                        pf.CurrentValues.Add(objDiscerete);
                    }
                }

                if (lcgUser.ComboBoxSelectedValue != null && lcgUser.ComboBoxSelectedIndex > 0)
                {
                    pf = null;
                    pf = Report.ParameterFields.Find("prmUser", null);
                    if (pf != null)
                    {
                        pf.CurrentValues.Clear();
                        objDiscerete = null;
                        objDiscerete = new ParameterDiscreteValue();
                        objDiscerete.Value = lcgUser.ComboBoxText;
                        pf.CurrentValues.Add(objDiscerete);
                    }
                }
            }

            // The group-by code is "S" in session mode and "T" in date mode.
            pf = null;
            pf = Report.ParameterFields.Find("prmGroupBy", null);
            if (pf != null)
            {
                pf.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                if (cboSession.SelectedIndex == 0)
                {
                    objDiscerete.Value = "S";
                }
                else if (cboSession.SelectedIndex == 1)
                {
                    objDiscerete.Value = "T";
                }
                pf.CurrentValues.Add(objDiscerete);
            }

        }

        /// <summary>
        /// Creates a new table on every call; its untyped column defaults to string.
        /// </summary>
        private DataTable GetBatch()
        {
            DataTable dtbBatch = new DataTable("tblBatch");
            dtbBatch.Columns.Add("BatchID");

            DataRow dr = dtbBatch.NewRow();
            dr["BatchID"] = lcgBatch.ComboBoxSelectedValue;
            dtbBatch.Rows.Add(dr);

            return dtbBatch;
        }

        /// <summary>
        /// The table is named tblTran and its UserCreated column holds the selected UserIDNo.
        /// </summary>
        private DataTable GetUser()
        {
            DataTable dtbTran = new DataTable("tblTran");
            dtbTran.Columns.Add("UserCreated");

            DataRow dr = dtbTran.NewRow();
            dr["UserCreated"] = lcgUser.ComboBoxSelectedValue;
            dtbTran.Rows.Add(dr);

            return dtbTran;
        }

        #region Getter Limit
        /// <summary>
        /// The inherited GetLimitOptions fills the common limits first, and the posting-specific
        /// fields are then set on top of them.
        /// </summary>
        private void GetLimitForPostingTotals()
        {
            GetLimitOptions(Limits);
            Limits.LimitOptionType = NORDABEX.UMS.Shared.Models.Common.Limits.LimitType.Report;

            if (Limits.Company == null)
            {
                Limits.Company = new Company { CompanyID = NORDABEXInit.CompanyID };
            }

            if (Limits.PostingTotalsOption == NORDABEX.UMS.Shared.Models.Common.Limits.PostingTotalsOption.Session)
            {
                // long.Parse throws a FormatException on empty or non-numeric text, such as a
                // blank session box.
                Limits.SessionID = long.Parse(Session.TextBoxText);
            }
            else
            {
                Limits.FromDate = FromDate;
                Limits.ToDate = ToDate;

                // A user is set only for an ID above 0; for example "12" gives UserIDNo 12, while
                // "0" or text that does not parse gives null.
                if (lcgUser.ComboBoxSelectedValue != null && lcgUser.ComboBoxSelectedIndex > 0)
                {
                    int userID = 0;
                    if (int.TryParse(lcgUser.ComboBoxSelectedValue.ToString(), out userID) && userID > 0)
                    {
                        Limits.User = new NORDABEX.UMS.Shared.Models.User { UserIDNo = userID };
                    }
                    else
                    {
                        Limits.User = null;
                    }
                }
                else
                {
                    Limits.User = null;
                }

                // A batch ID of 0 is accepted here (batchId > -1), so "0" gives a Batch with
                // BatchID 0, while text that does not parse gives null.
                if (lcgBatch.ComboBoxSelectedValue != null && lcgBatch.ComboBoxSelectedIndex > 0)
                {
                    int batchId = -1;
                    if (int.TryParse(lcgBatch.ComboBoxSelectedValue.ToString(), out batchId) && batchId > -1)
                    {
                        Limits.Batch = new NORDABEX.UMS.Shared.Models.Batch { BatchID = batchId };
                    }
                    else
                    {
                        Limits.Batch = null;
                    }
                }
                else
                {
                    Limits.Batch = null;
                }
            }

            Limits.TransactionOption = GetTransactionOption();

            // Stores the sort combo's value as a string.
            Limits.SortOrder = cboSortOrder.SelectedValue.ToString();
        }
        #endregion

        /// <summary>
        /// Removing the old tables by name first lets the reused table objects be added again on
        /// later runs; DataSet.Tables.Add rejects a second table with a name already present.
        /// </summary>
        private void UpdateDataSource()
        {
            if (DataSource == null)
                DataSource = new DataSet();
            else
            {
                if (DataSource.Tables.Contains("tblCompany"))
                {
                    DataSource.Tables.Remove("tblCompany");
                }

                if (DataSource.Tables.Contains("SortBy"))
                {
                    DataSource.Tables.Remove("SortBy");
                }

                if (DataSource.Tables.Contains("ReportView"))
                {
                    DataSource.Tables.Remove("ReportView");
                }

                if (DataSource.Tables.Contains("tblTranMaster"))
                {
                    DataSource.Tables.Remove("tblTranMaster");
                }
                if (DataSource.Tables.Contains("tblBatch"))
                {
                    DataSource.Tables.Remove("tblBatch");
                }
                if (DataSource.Tables.Contains("tblTran"))
                {
                    DataSource.Tables.Remove("tblTran");
                }

                // Also removes the access manager's extra table, found by its name, if an earlier
                // run added it.
                if (!string.IsNullOrWhiteSpace(AccessManager.AdditionalInfo?.TableName) && DataSource.Tables.Contains(AccessManager.AdditionalInfo.TableName))
                {
                    DataSource.Tables.Remove(AccessManager.AdditionalInfo.TableName);
                }
            }

            GetCompany();
            GetOrderBy();
            GetReportView();

            DataSource.Tables.AddRange(new DataTable[] { dtbCompany, dtbSortOrder, dtbReportView });

            // In session mode the session table is added only when the box is not blank.
            if (cboSession.SelectedIndex == 0 && !string.IsNullOrWhiteSpace(Session.TextBoxText))
            {
                GetSessionID();
                DataSource.Tables.Add(dtbSessionID);
            }
            else if (cboSession.SelectedIndex == 1)
            {
                if (lcgBatch.ComboBoxSelectedValue != null && lcgBatch.ComboBoxSelectedIndex > 0)
                {
                    DataSource.Tables.Add(GetBatch());
                }
                if (lcgUser.ComboBoxSelectedValue != null && lcgUser.ComboBoxSelectedIndex > 0)
                {
                    DataSource.Tables.Add(GetUser());
                }
                GetDates();
                DataSource.Tables.Add(dtbTranMaster);
            }


            // For a cashier with an assigned route, a copy of the access manager's table is added,
            // so the original table does not join this DataSet.
            if (AccessManager.UserType == UserTypeType.CashierAssignedRoute && AccessManager.AdditionalInfo != null)
            {
                DataSource.Tables.Add(AccessManager.AdditionalInfo.Copy());
            }
        }

        /// <summary>
        /// Subtracts the hour, minute and second; for example, 14:30:15.250 becomes 00:00:00.250 on
        /// the same day, because milliseconds are left as they are.
        /// </summary>
        private DateTime FromDate
        {
            get
            {
                //Starting with 00:00.
                DateTime ret = begin.DatePickerValue;
                ret = ret.AddHours(-ret.Hour);
                ret = ret.AddMinutes(-ret.Minute);
                ret = ret.AddSeconds(-ret.Second);
                return ret;
            }
        }

        /// <summary>
        /// Stripped the same way as FromDate, so the upper bound is the start of the chosen day
        /// rather than its end.
        /// </summary>
        private DateTime ToDate
        {
            get
            {
                //Starting with 00:00.
                DateTime ret = end.DatePickerValue;
                ret = ret.AddHours(-ret.Hour);
                ret = ret.AddMinutes(-ret.Minute);
                ret = ret.AddSeconds(-ret.Second);
                return ret;
            }
        }

        /// <summary>
        /// Both boxes checked gives DepositTransaction | BillingTransaction; neither checked gives
        /// 0.
        /// </summary>
        private TransactionOptions GetTransactionOption()
        {
            TransactionOptions optionVal = 0x00;
            if (chkDepositTransactions.Checked)
            {
                optionVal = optionVal | TransactionOptions.DepositTransaction;
            }
            if (chkBillingTransactions.Checked)
            {
                optionVal = optionVal | TransactionOptions.BillingTransaction;
            }
            return optionVal;
        }

        /// <summary>
        /// Returns the Limits
        /// </summary>	
        public PostingTotalsLimitOption Limits
        {
            get;
            set;
        }
        #endregion
    }
}
