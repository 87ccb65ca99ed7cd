/*
 * Report form for the AMS call status list, built on a shared report base form. PreLoadData fills
 * the limit options, the sort order and report type drop-downs and the message template checklist
 * from remote calls, checks every template and defaults the date range to the past month.
 * IsValidData requires From <= To and at least one checked template, on top of the base checks.
 * PrepareReport adds the chosen sort order, report view and checked templates as tables to the
 * limit options DataSet and sends it as XML, with the dates, to the report data call. SetParams
 * then copies the same dates into the report's date parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// This is the main screen handling the input for search filters and
    /// the layout of the report for AMS call status showing the date/time, account number, service address, message template and AMS origin
    /// </summary>
    public class AMSCallStatusList : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        /// <summary>
        /// PrepareReport parses this back into an int, so it must stay numeric or report
        /// preparation throws InvalidOperationException.
        /// </summary>
        private const string AMSCallStatusListReportID = "180";

        NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _DateRangeLayout;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _AdditionalFilterLayout;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMessageTemplates;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _MessageTemplatesLayout;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel _MessageTemplateButtonsLayout;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAllMessageTemplates;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeselectMessageTemplates;
        /// <summary>
        /// Bound to a DataTable in PreLoadData; GetMessageTemplates casts each checked item to
        /// DataRowView, so the list depends on that kind of binding.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chkMessageTemplates;

        public AMSCallStatusList()
        {
            InitializeComponent();
            // The Select All and Deselect All buttons are wired here, after InitializeComponent
            // has created them, rather than inside the designer code.
            this.btnSelectAllMessageTemplates.Click += this.btnSelectAllMessageTemplates_Click;
            this.btnDeselectMessageTemplates.Click += this.btnDeselectMessageTemplates_Click;
            this.ReportID = AMSCallStatusListReportID;
        }

        #region INITIALIZE COMPONENTS

        /// <summary>
        /// This method initializes all components
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._DateRangeLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this._AdditionalFilterLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.grpMessageTemplates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._MessageTemplatesLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._MessageTemplateButtonsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.btnSelectAllMessageTemplates = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDeselectMessageTemplates = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkMessageTemplates = new System.Windows.Forms.CheckedListBox();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this._DateRangeLayout.SuspendLayout();
            this._AdditionalFilterLayout.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpMessageTemplates.SuspendLayout();
            this._MessageTemplatesLayout.SuspendLayout();
            this._MessageTemplateButtonsLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(273, 428);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 428);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this._DateRangeLayout);
            this.grpDateRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDateRange.Location = new System.Drawing.Point(3, 3);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Padding = new System.Windows.Forms.Padding(5);
            this.grpDateRange.Size = new System.Drawing.Size(307, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date range";
            // 
            // _DateRangeLayout
            // 
            this._DateRangeLayout.ColumnCount = 3;
            this._DateRangeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this._DateRangeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this._DateRangeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._DateRangeLayout.Controls.Add(this.ldpFrom, 0, 0);
            this._DateRangeLayout.Controls.Add(this.ldpTo, 1, 0);
            this._DateRangeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._DateRangeLayout.Location = new System.Drawing.Point(5, 18);
            this._DateRangeLayout.Name = "_DateRangeLayout";
            this._DateRangeLayout.RowCount = 1;
            this._DateRangeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._DateRangeLayout.Size = new System.Drawing.Size(297, 43);
            this._DateRangeLayout.TabIndex = 0;
            // 
            // ldpFrom
            // 
            this.ldpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(3, 3);
            this.ldpFrom.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Size = new System.Drawing.Size(90, 37);
            this.ldpFrom.TabIndex = 0;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // ldpTo
            // 
            this.ldpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(119, 3);
            this.ldpTo.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Size = new System.Drawing.Size(90, 37);
            this.ldpTo.TabIndex = 1;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // _AdditionalFilterLayout
            // 
            this._AdditionalFilterLayout.ColumnCount = 1;
            this._AdditionalFilterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._AdditionalFilterLayout.Controls.Add(this.grpDateRange, 0, 0);
            this._AdditionalFilterLayout.Controls.Add(this.grpSortOrder, 0, 2);
            this._AdditionalFilterLayout.Controls.Add(this.grpReportType, 0, 3);
            this._AdditionalFilterLayout.Controls.Add(this.grpMessageTemplates, 0, 1);
            this._AdditionalFilterLayout.Location = new System.Drawing.Point(365, 10);
            this._AdditionalFilterLayout.Name = "_AdditionalFilterLayout";
            this._AdditionalFilterLayout.RowCount = 4;
            this._AdditionalFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._AdditionalFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._AdditionalFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._AdditionalFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._AdditionalFilterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._AdditionalFilterLayout.Size = new System.Drawing.Size(313, 403);
            this._AdditionalFilterLayout.TabIndex = 200;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSortOrder.Location = new System.Drawing.Point(3, 306);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Padding = new System.Windows.Forms.Padding(5);
            this.grpSortOrder.Size = new System.Drawing.Size(307, 44);
            this.grpSortOrder.TabIndex = 240;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.FormattingEnabled = true;
            this.cboSortOrder.Location = new System.Drawing.Point(5, 18);
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(297, 21);
            this.cboSortOrder.TabIndex = 0;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpReportType.Location = new System.Drawing.Point(3, 356);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Padding = new System.Windows.Forms.Padding(5);
            this.grpReportType.Size = new System.Drawing.Size(307, 44);
            this.grpReportType.TabIndex = 260;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.FormattingEnabled = true;
            this.cboReportType.Location = new System.Drawing.Point(5, 18);
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(297, 21);
            this.cboReportType.TabIndex = 0;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpMessageTemplates
            // 
            this.grpMessageTemplates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMessageTemplates.Controls.Add(this._MessageTemplatesLayout);
            this.grpMessageTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMessageTemplates.Location = new System.Drawing.Point(3, 75);
            this.grpMessageTemplates.Name = "grpMessageTemplates";
            this.grpMessageTemplates.Padding = new System.Windows.Forms.Padding(5);
            this.grpMessageTemplates.Size = new System.Drawing.Size(307, 225);
            this.grpMessageTemplates.TabIndex = 220;
            this.grpMessageTemplates.TabStop = false;
            this.grpMessageTemplates.Text = "Message templates";
            // 
            // _MessageTemplatesLayout
            // 
            this._MessageTemplatesLayout.ColumnCount = 1;
            this._MessageTemplatesLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._MessageTemplatesLayout.Controls.Add(this._MessageTemplateButtonsLayout, 0, 0);
            this._MessageTemplatesLayout.Controls.Add(this.chkMessageTemplates, 0, 1);
            this._MessageTemplatesLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._MessageTemplatesLayout.Location = new System.Drawing.Point(5, 18);
            this._MessageTemplatesLayout.Name = "_MessageTemplatesLayout";
            this._MessageTemplatesLayout.RowCount = 2;
            this._MessageTemplatesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._MessageTemplatesLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._MessageTemplatesLayout.Size = new System.Drawing.Size(297, 202);
            this._MessageTemplatesLayout.TabIndex = 0;
            // 
            // _MessageTemplateButtonsLayout
            // 
            this._MessageTemplateButtonsLayout.AutoSize = true;
            this._MessageTemplateButtonsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._MessageTemplateButtonsLayout.ColumnCount = 3;
            this._MessageTemplateButtonsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._MessageTemplateButtonsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._MessageTemplateButtonsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._MessageTemplateButtonsLayout.Controls.Add(this.btnSelectAllMessageTemplates, 0, 0);
            this._MessageTemplateButtonsLayout.Controls.Add(this.btnDeselectMessageTemplates, 1, 0);
            this._MessageTemplateButtonsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._MessageTemplateButtonsLayout.Location = new System.Drawing.Point(3, 3);
            this._MessageTemplateButtonsLayout.Name = "_MessageTemplateButtonsLayout";
            this._MessageTemplateButtonsLayout.RowCount = 1;
            this._MessageTemplateButtonsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._MessageTemplateButtonsLayout.Size = new System.Drawing.Size(291, 29);
            this._MessageTemplateButtonsLayout.TabIndex = 0;
            // 
            // btnSelectAllMessageTemplates
            // 
            this.btnSelectAllMessageTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSelectAllMessageTemplates.Location = new System.Drawing.Point(3, 3);
            this.btnSelectAllMessageTemplates.Name = "btnSelectAllMessageTemplates";
            this.btnSelectAllMessageTemplates.ParentElement = null;
            this.btnSelectAllMessageTemplates.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAllMessageTemplates.TabIndex = 0;
            this.btnSelectAllMessageTemplates.Tag = "btnSelectAll";
            this.btnSelectAllMessageTemplates.Text = "Select All";
            this.btnSelectAllMessageTemplates.UseVisualStyleBackColor = true;
            // 
            // btnDeselectMessageTemplates
            // 
            this.btnDeselectMessageTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDeselectMessageTemplates.Location = new System.Drawing.Point(84, 3);
            this.btnDeselectMessageTemplates.Name = "btnDeselectMessageTemplates";
            this.btnDeselectMessageTemplates.ParentElement = null;
            this.btnDeselectMessageTemplates.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectMessageTemplates.TabIndex = 1;
            this.btnDeselectMessageTemplates.Tag = "btnDeselect";
            this.btnDeselectMessageTemplates.Text = "Deselect All";
            this.btnDeselectMessageTemplates.UseVisualStyleBackColor = true;
            // 
            // chkMessageTemplates
            // 
            this.chkMessageTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkMessageTemplates.FormattingEnabled = true;
            this.chkMessageTemplates.Location = new System.Drawing.Point(3, 38);
            this.chkMessageTemplates.Margin = new System.Windows.Forms.Padding(3, 3, 23, 3);
            this.chkMessageTemplates.Name = "chkMessageTemplates";
            this.chkMessageTemplates.Size = new System.Drawing.Size(271, 161);
            this.chkMessageTemplates.TabIndex = 1;
            // 
            // AMSCallStatusList
            // 
            this.ClientSize = new System.Drawing.Size(690, 458);
            this.Controls.Add(this._AdditionalFilterLayout);
            this.Name = "AMSCallStatusList";
            this.Tag = "AMSCallStatusList";
            this.Text = "AMS Call Status List";
            this.Controls.SetChildIndex(this._AdditionalFilterLayout, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this._DateRangeLayout.ResumeLayout(false);
            this._AdditionalFilterLayout.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpMessageTemplates.ResumeLayout(false);
            this._MessageTemplatesLayout.ResumeLayout(false);
            this._MessageTemplatesLayout.PerformLayout();
            this._MessageTemplateButtonsLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region SELECT ALL / DESELECT ALL
        /// <summary>
        /// Selects all message templates in the checked list box. Called by chkMessageTemplates select button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAllMessageTemplates_Click(object sender, EventArgs e)
        {
            this.SelectAllTemplates();
        }

        /// <summary>
        /// Deselects all message templates in the checked list box. Called by chkMessageTemplates deselect button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeselectMessageTemplates_Click(object sender, EventArgs e)
        {
            this.DeselectAllTemplates();
        }

        /// <summary>
        /// Selects all items in chkMessageTemplates
        /// </summary>
        private void SelectAllTemplates()
        {
            // Until PreLoadData binds the list there is nothing to check, and an empty bound table
            // also returns at once.
            if (chkMessageTemplates.DataSource == null)
                return;

            if (chkMessageTemplates.Items.Count == 0)
                return;

            // The checked indices are copied once before the loop, and only unchecked rows are
            // set. For example, with four rows where 1 and 3 are checked, only rows 0 and 2 get
            // SetItemChecked(true).
            int[] indices = chkMessageTemplates.CheckedIndices.Cast<int>().ToArray();
            for (int x = 0; x < chkMessageTemplates.Items.Count; x++)
            {
                if (!indices.Contains(x))
                {
                    chkMessageTemplates.SetItemChecked(x, true);
                }
            }
        }

        /// <summary>
        /// Deselects all items in chkMessageTemplates
        /// </summary>
        private void DeselectAllTemplates()
        {
            if (chkMessageTemplates.DataSource == null)
                return;

            if (chkMessageTemplates.Items.Count == 0)
                return;

            // Same snapshot as in SelectAllTemplates, used the other way round. With rows 1 and 3
            // checked out of four, only those two are unchecked.
            int[] indices = chkMessageTemplates.CheckedIndices.Cast<int>().ToArray();
            for (int x = 0; x < chkMessageTemplates.Items.Count; x++)
            {
                if (indices.Contains(x))
                {
                    chkMessageTemplates.SetItemChecked(x, false);
                }
            }
        }

        #endregion

        #region INHERITED METHODS
        /// <summary>
        /// This method pre-populates the modules being called by the form
        /// </summary>
        /// <returns>returns bool - True if succesfull, else false</returns>
        public override bool PreLoadData()
        {
            // A failure in any step shows an error box and returns false. Controls bound before
            // the failing step keep their data.
            try
            {
                //Populate the limit dropdowns
                DataSet dInit = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, DataSet>((CommonUtilsObject) =>
                {
                    // These limit options are handed to the base form, which fills its shared
                    // limit controls from them.
                    return CommonUtilsObject.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });
                base.PreloadBaseLimitData(dInit);

                //Load form drop downs
                DataSet ds = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IReport, DataSet>((ReportObject) =>
                {
                    return ReportObject.AMSCallStatusListPrepopulate(NORDABEXInit.CompanyID);
                });

                // The sort order and report view tables are read through upper-case member names
                // "CONST_VAL" and "CONST_NAME".
                cboSortOrder.DataSource = ds.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = ds.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                // The template table must also have MessageTemplateDescription and MessageText
                // columns, because GetMessageTemplates copies them from each checked row.
                chkMessageTemplates.DataSource = ds.Tables["AMSCallStatusListPrepopulate"];
                chkMessageTemplates.ValueMember = "MessageTemplateID";
                chkMessageTemplates.DisplayMember = "MessageTemplateCode";
                // All templates start checked, so the template check in IsValidData passes unless
                // the user clears them.
                SelectAllTemplates();

                // AddMonths(-1) gives the same day one month earlier, clamped to the last day of a
                // shorter month. The range covers that day through today.
                ldpFrom.DatePickerValue = DateTime.Today.AddMonths(-1);
                ldpTo.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifies that the customer search filters values are valid.
        /// </summary>
        /// <returns>True if everything is valid</returns>
        public override bool IsValidData()
        {
            // Equal dates count as valid, so a single-day range is allowed.
            bool isFromToValid = ldpFrom.DatePickerValue <= ldpTo.DatePickerValue;
            if (!isFromToValid)
            {
                // Both pickers are flagged with the same message, because either date may be the
                // one to change.
                SetError(ldpFrom, FWK.UI.ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.FromDateError));
                SetError(ldpTo, FWK.UI.ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.FromDateError));
            }
            else
            {
                // Clears any error left over from an earlier failed check.
                SetError(ldpFrom, string.Empty);
                SetError(ldpTo, string.Empty);
            }

            // Counts checked items, not highlighted ones.
            bool isMsgSelected = this.chkMessageTemplates.CheckedIndices.Count > 0;
            if (!isMsgSelected)
            {
                SetError(chkMessageTemplates, FWK.UI.ResourceHolder.GetMessage(FWK.UI.ControlEnumerations.ClientExceptionName.RequiredSelectMessageTemplate));
            }
            else
            {
                SetError(chkMessageTemplates, string.Empty);
            }

            // Both local checks run before this line, so all their error markers show at once,
            // whatever the base check returns.
            return base.IsValidData() && isFromToValid && isMsgSelected;
        }

        protected override bool PrepareReport()
        {
            // Get search criteria information from the UI to be used as queries in the Stored Procedures
            int ReportTypeID = Convert.ToInt32(cboReportType.SelectedValue);

            //Report ID
            int ReportID;
            // ReportID is stored as a string, so it is parsed here. The constant "180" gives 180.
            if (!int.TryParse(this.ReportID, out ReportID))
            {
                throw new InvalidOperationException("Cannot parse ReportID.");
            }

            // Prepare report document file name
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(ReportID, NORDABEXInit.CompanyID, ReportTypeID));

            //Get limit option dataset
            DataSet ReportDataSet = this.GetLimitOptions(true);

            // The tables "SortBy", "ReportView" and "tblMessageTemplate" join the limit option
            // tables. GetXml below writes them all into the XML sent to the report data call.
            ReportDataSet.Tables.Add(this.GetSortOrderData());

            ReportDataSet.Tables.Add(this.GetReportViewData());

            ReportDataSet.Tables.Add(GetMessageTemplates());

            // Set Report Data Source
            base.SetDataSource(ReportDataSet);

            // Prepare report data
            base.PrepareReportData(r => r.GetReportDataForAMSCallStatusList(ReportID, NORDABEXInit.CompanyID, ReportDataSet.GetXml(), Utilities.ReportQueryID, this.ldpFrom.DatePickerValue, this.ldpTo.DatePickerValue));

            return true;
        }

        protected override void SetParams()
        {
            // The base parameters are set first. The two date parameters are then replaced with
            // the picker values.
            base.SetParams();

            // set Date Range parameter values
            CrystalDecisions.Shared.ParameterField paramField = base.Report.ParameterFields.Find("prmFromDate", null);
            // Find returns null when the report has no parameter by that name, and that parameter
            // is then skipped.
            if (paramField != null)
            {
                // Clearing first leaves exactly one current value each time the report runs.
                paramField.CurrentValues.Clear();
                CrystalDecisions.Shared.ParameterDiscreteValue paramDisVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                paramDisVal.Value = this.ldpFrom.DatePickerValue;
                paramField.CurrentValues.Add(paramDisVal);
            }
            paramField = base.Report.ParameterFields.Find("prmToDate", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                CrystalDecisions.Shared.ParameterDiscreteValue paramDisVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                paramDisVal.Value = this.ldpTo.DatePickerValue;
                paramField.CurrentValues.Add(paramDisVal);
            }
        }

        /// <summary>
        /// Builds a one-row table holding the selected sort key and its displayed text.
        /// </summary>
        private System.Data.DataTable GetSortOrderData()
        {
            //Get Sort Order data table
            DataTable dtSortBy = new DataTable("SortBy")
            {
                Columns =
                {
                    "OrderBy",
                    "OrderByDisplay"
                }
            };

            DataRow drSortBy = dtSortBy.NewRow();

            // SelectedValue holds the bound CONST_VAL and Text holds the displayed CONST_NAME.
            drSortBy["OrderBy"] = this.cboSortOrder.SelectedValue;
            drSortBy["OrderByDisplay"] = this.cboSortOrder.Text;
            dtSortBy.Rows.Add(drSortBy);

            return dtSortBy;
        }

        /// <summary>
        /// Builds a one-row table with the chosen report view's value and display text, like
        /// GetSortOrderData.
        /// </summary>
        private System.Data.DataTable GetReportViewData()
        {
            //Get Report View data table
            DataTable dtReportView = new DataTable("ReportView")
            {
                Columns = { "ReportViewID", "ReportView" }
            };
            DataRow drReportView = dtReportView.NewRow();

            // This is the same value PrepareReport converts to ReportTypeID for the report
            // document name.
            drReportView["ReportViewID"] = this.cboReportType.SelectedValue;
            drReportView["ReportView"] = this.cboReportType.Text;
            dtReportView.Rows.Add(drReportView);

            return dtReportView;
        }

        /// <summary>
        /// Copies the four template columns from each checked row into a new table. The result is
        /// empty if nothing is checked, which IsValidData is meant to prevent.
        /// </summary>
        private System.Data.DataTable GetMessageTemplates()
        {
            DataTable dt = new DataTable("tblMessageTemplate");
            dt.Columns.Add("MessageTemplateID");
            dt.Columns.Add("MessageTemplateCode");
            dt.Columns.Add("MessageTemplateDescription");
            dt.Columns.Add("MessageText");

            // CheckedItems lists rows in list order, so the table follows the checklist order, not
            // the order in which they were checked.
            foreach (DataRowView drv in this.chkMessageTemplates.CheckedItems)
            {
                DataRow dr = dt.NewRow();
                dr["MessageTemplateID"] = drv["MessageTemplateID"];
                dr["MessageTemplateCode"] = drv["MessageTemplateCode"];
                dr["MessageTemplateDescription"] = drv["MessageTemplateDescription"];
                dr["MessageText"] = drv["MessageText"];
                dt.Rows.Add(dr);
            }

            return dt;
        }

        #endregion
    }
}
