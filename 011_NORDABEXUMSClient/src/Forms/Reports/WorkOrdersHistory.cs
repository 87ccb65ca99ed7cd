/*
 * Drives a work-order history report form. The constructor links an "All Categories" checkbox and
 * a checked list of service categories so that exactly one of them expresses the category choice.
 * PreLoadData fills the combos and list from a dataset returned by the remote report service.
 * FormLoad builds the private filter tables, which PrepareReport needs, because its helpers write
 * into those tables. PrepareReport copies each current selection into small DataTables, adds some
 * of them to the base limit-options dataset, and sends that dataset as XML to fetch the report
 * data. SetParams then passes the From/To dates to the Crystal report parameters.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class WorkOrdersHistory : NordabexReportBaseForm
    {
        #region Instance Variables

        /// <summary>
        /// Set while LstServiceCategory_ItemCheck toggles the All checkbox, so
        /// ChkAllCategories_CheckedChanged leaves that change alone and neither clears the list nor
        /// reverts the box.
        /// </summary>
        bool IsCategoryItemChecking { get; set; }
        /// <summary>
        /// Set while the All handler unchecks list items, so LstServiceCategory_ItemCheck ignores
        /// those programmatic unchecks.
        /// </summary>
        bool IsCategoryReset { get; set; }
        /// <summary>
        /// Set while ChkAllCategories_CheckedChanged reverts the checkbox, so its own re-entrant
        /// CheckedChanged call returns at once.
        /// </summary>
        bool IsCategoryPreventCheck { get; set; }

        #endregion

        #region Main Form
        
        public WorkOrdersHistory()
        {
            InitializeComponent();
            // Stored in a static field that every instance reassigns; PreLoadData reads the
            // "chkAll1" label for the work-order-code "all" row from it.
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", System.Reflection.Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
            ValidateCustomerForLocation = false;

            // Initialize to current date -1 month
            ldpFrom.DatePickerValue = DateTime.Today.AddMonths(-1);

            // All starts checked before the handlers are attached, so this first assignment does
            // not run the reset logic.
            this.chkAllCategories.Checked = true;
            this.chkAllCategories.CheckedChanged += ChkAllCategories_CheckedChanged;
            this.lstServiceCategory.ItemCheck += LstServiceCategory_ItemCheck;
        }

        /// <summary>
        /// Checking All unchecks every list item. A direct attempt by the user to uncheck All is
        /// reverted, so All only turns off when a list item gets checked.
        /// </summary>
        private void ChkAllCategories_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsCategoryItemChecking && !IsCategoryPreventCheck)
            {
                if (this.chkAllCategories.Checked)
                {
                    IsCategoryReset = true;
                    // CheckedIndices is copied with ToArray first, because each SetItemChecked
                    // call changes that collection during the loop.
                    foreach (int index in this.lstServiceCategory.CheckedIndices.Cast<int>().ToArray())
                    {
                        this.lstServiceCategory.SetItemChecked(index, false);
                    }
                    IsCategoryReset = false;
                } else
                {
                    IsCategoryPreventCheck = true;
                    // The checkbox is set back to checked; the guard flag makes the nested
                    // CheckedChanged call skip all work.
                    chkAllCategories.Checked = !chkAllCategories.Checked;
                    IsCategoryPreventCheck = false;
                }

            }
        }

        /// <summary>
        /// ItemCheck fires before the new state is applied, so CheckedIndices still holds the old
        /// count. Example: with A and B checked (count 2), unchecking B changes nothing; then
        /// unchecking A sees count 1 with NewValue Unchecked and turns All back on.
        /// </summary>
        private void LstServiceCategory_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!IsCategoryReset)
            {
                IsCategoryItemChecking = true;
                // The first item being checked (old count 0) turns All off; IsCategoryItemChecking
                // keeps the All handler from reverting that.
                if (this.lstServiceCategory.CheckedIndices.Count == 0 && e.NewValue == CheckState.Checked)
                {
                    this.chkAllCategories.Checked = false;
                }
                else if (this.lstServiceCategory.CheckedIndices.Count == 1 && e.NewValue == CheckState.Unchecked)
                {
                    this.chkAllCategories.Checked = true;
                }
                IsCategoryItemChecking = false;
            }
        }
        #endregion


        #region Dispose

        /// <summary>
        /// Releases the designer container's components when disposing explicitly, then lets the
        /// base form dispose its own resources.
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
        /// Designer layout for the date, code, inclusion, sort, report-type and service-category
        /// groups. It also suspends and resumes the base form's inherited group boxes around the
        /// changes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.grpWorkOrderDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboWorkOrderDates = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpWorkOrderCode = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboWorkOrderCode = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpWorkOrderToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboWorkOrderToInclude = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpServiceCategory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.chkAllCategories = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.lstServiceCategory = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpWorkOrderDates.SuspendLayout();
            this.grpWorkOrderCode.SuspendLayout();
            this.grpWorkOrderToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpServiceCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(355, 477);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(228, 476);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(596, 477);
            // 
            // grpWorkOrderDates
            // 
            this.grpWorkOrderDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderDates.Controls.Add(this.cboWorkOrderDates);
            this.grpWorkOrderDates.Controls.Add(this.ldpTo);
            this.grpWorkOrderDates.Controls.Add(this.ldpFrom);
            this.grpWorkOrderDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWorkOrderDates.Location = new System.Drawing.Point(368, 10);
            this.grpWorkOrderDates.Name = "grpWorkOrderDates";
            this.grpWorkOrderDates.Size = new System.Drawing.Size(298, 97);
            this.grpWorkOrderDates.TabIndex = 200;
            this.grpWorkOrderDates.TabStop = false;
            this.grpWorkOrderDates.Tag = "grpWorkOrderDates";
            this.grpWorkOrderDates.Text = "Work order dates";
            // 
            // cboWorkOrderDates
            // 
            this.cboWorkOrderDates.AddBlankRow = false;
            this.cboWorkOrderDates.DescriptionMember = "";
            this.cboWorkOrderDates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderDates.IsMandatory = false;
            this.cboWorkOrderDates.IsValid = true;
            this.cboWorkOrderDates.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderDates.MessageKey = null;
            this.cboWorkOrderDates.Name = "cboWorkOrderDates";
            this.cboWorkOrderDates.ShowDescription = false;
            this.cboWorkOrderDates.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderDates.TabIndex = 210;
            this.cboWorkOrderDates.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = new System.DateTime(2011, 5, 11, 8, 29, 51, 273);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 23;
            this.ldpTo.Location = new System.Drawing.Point(110, 51);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 230;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 51);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 220;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpWorkOrderCode
            // 
            this.grpWorkOrderCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderCode.Controls.Add(this.cboWorkOrderCode);
            this.grpWorkOrderCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWorkOrderCode.Location = new System.Drawing.Point(10, 419);
            this.grpWorkOrderCode.Name = "grpWorkOrderCode";
            this.grpWorkOrderCode.Size = new System.Drawing.Size(348, 51);
            this.grpWorkOrderCode.TabIndex = 190;
            this.grpWorkOrderCode.TabStop = false;
            this.grpWorkOrderCode.Tag = "grpWorkOrderCode";
            this.grpWorkOrderCode.Text = "Work order code";
            // 
            // cboWorkOrderCode
            // 
            this.cboWorkOrderCode.AddBlankRow = false;
            this.cboWorkOrderCode.DescriptionMember = "";
            this.cboWorkOrderCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderCode.IsMandatory = false;
            this.cboWorkOrderCode.IsValid = true;
            this.cboWorkOrderCode.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderCode.MessageKey = null;
            this.cboWorkOrderCode.Name = "cboWorkOrderCode";
            this.cboWorkOrderCode.ShowDescription = false;
            this.cboWorkOrderCode.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderCode.TabIndex = 250;
            this.cboWorkOrderCode.ViewEnabled = false;
            // 
            // grpWorkOrderToInclude
            // 
            this.grpWorkOrderToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWorkOrderToInclude.Controls.Add(this.cboWorkOrderToInclude);
            this.grpWorkOrderToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWorkOrderToInclude.Location = new System.Drawing.Point(369, 290);
            this.grpWorkOrderToInclude.Name = "grpWorkOrderToInclude";
            this.grpWorkOrderToInclude.Size = new System.Drawing.Size(298, 51);
            this.grpWorkOrderToInclude.TabIndex = 260;
            this.grpWorkOrderToInclude.TabStop = false;
            this.grpWorkOrderToInclude.Tag = "grpWorkOrdersToInclude";
            this.grpWorkOrderToInclude.Text = "Work orders to include";
            // 
            // cboWorkOrderToInclude
            // 
            this.cboWorkOrderToInclude.AddBlankRow = false;
            this.cboWorkOrderToInclude.DescriptionMember = "";
            this.cboWorkOrderToInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkOrderToInclude.IsMandatory = false;
            this.cboWorkOrderToInclude.IsValid = true;
            this.cboWorkOrderToInclude.Location = new System.Drawing.Point(10, 20);
            this.cboWorkOrderToInclude.MessageKey = null;
            this.cboWorkOrderToInclude.Name = "cboWorkOrderToInclude";
            this.cboWorkOrderToInclude.ShowDescription = false;
            this.cboWorkOrderToInclude.Size = new System.Drawing.Size(278, 21);
            this.cboWorkOrderToInclude.TabIndex = 270;
            this.cboWorkOrderToInclude.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(369, 412);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 59);
            this.grpReportType.TabIndex = 300;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Items.AddRange(new object[] {
            "Detailed",
            "Condensed",
            "Summary"});
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 310;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(369, 351);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 280;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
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
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpServiceCategory
            // 
            this.grpServiceCategory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceCategory.Controls.Add(this.chkAllCategories);
            this.grpServiceCategory.Controls.Add(this.lstServiceCategory);
            this.grpServiceCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServiceCategory.Location = new System.Drawing.Point(369, 113);
            this.grpServiceCategory.Name = "grpServiceCategory";
            this.grpServiceCategory.Size = new System.Drawing.Size(297, 171);
            this.grpServiceCategory.TabIndex = 235;
            this.grpServiceCategory.TabStop = false;
            this.grpServiceCategory.Text = "Service Category";
            // 
            // chkAllCategories
            // 
            this.chkAllCategories.AutoSize = true;
            this.chkAllCategories.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllCategories.Location = new System.Drawing.Point(10, 20);
            this.chkAllCategories.Name = "chkAllCategories";
            this.chkAllCategories.Size = new System.Drawing.Size(96, 18);
            this.chkAllCategories.TabIndex = 1;
            this.chkAllCategories.Text = "All Categories";
            this.chkAllCategories.UseVisualStyleBackColor = true;
            // 
            // lstServiceCategory
            // 
            this.lstServiceCategory.CheckMember = null;
            this.lstServiceCategory.CheckOnClick = true;
            this.lstServiceCategory.FormattingEnabled = true;
            this.lstServiceCategory.Location = new System.Drawing.Point(10, 46);
            this.lstServiceCategory.Name = "lstServiceCategory";
            this.lstServiceCategory.Size = new System.Drawing.Size(277, 109);
            this.lstServiceCategory.TabIndex = 0;
            // 
            // WorkOrdersHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 510);
            this.Controls.Add(this.grpServiceCategory);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpWorkOrderToInclude);
            this.Controls.Add(this.grpWorkOrderCode);
            this.Controls.Add(this.grpWorkOrderDates);
            this.Name = "WorkOrdersHistory";
            this.Tag = "WorkOrdersHistory";
            this.Text = "Work Orders History";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderDates, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderCode, 0);
            this.Controls.SetChildIndex(this.grpWorkOrderToInclude, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpServiceCategory, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpWorkOrderDates.ResumeLayout(false);
            this.grpWorkOrderCode.ResumeLayout(false);
            this.grpWorkOrderToInclude.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpServiceCategory.ResumeLayout(false);
            this.grpServiceCategory.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Instance Variables

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderDates;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderCode;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboWorkOrderCode;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpWorkOrderToInclude;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboWorkOrderToInclude;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboWorkOrderDates;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// Designer container whose components Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Data.DataTable dtbSortOrder;
        private System.Data.DataTable dtbWorkOrder;
        private System.Data.DataTable dtbWorkOrderCode;
        private System.Data.DataTable dtbWorkOrderDetail;
        private System.Data.DataTable dtbReportView;
        /// <summary>
        /// Reused by SetParams for each report parameter value it assigns.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete = null;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceCategory;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstServiceCategory;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllCategories;
        private static ResourceManager labelResource;
        /// <summary>
        /// Built by CreateTables and refilled on each PrepareReport. The TableName of each of these
        /// tables becomes the element name in the XML that PrepareReport sends.
        /// </summary>
        private System.Data.DataTable dtbServiceCategory;
        #endregion
        
        #region Public Methods

        /// <summary>
        /// This method calls the initial load of dtata for the form
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Stays true unless a load step throws. The caller learns of a failure through the
            // false return after the error box has been shown.
            bool success = true;

            try
            {
                //Call the base methods to pre-populate the limit options when an single instance of the form is used.
                base.PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // The tables are looked up by name (SortOrder, WorkOrderCode, WrkOrd_Dates,
                // WrkOrd_Inclds, ReportView, tblWorkOrderType). A missing name leads to an
                // exception that the handlers below catch.
                DataSet dtsBaseSource = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.WorkOrdersHistoryPrepopulate(NORDABEXInit.CompanyID));
                cboSortOrder.DataSource = dtsBaseSource.Tables["SortOrder"];
                // The display and value members bind to the upper-case forms of the const_name and
                // const_val column names.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

                // Prepends an "all" row with ID -1 before binding. It becomes the first entry, and
                // PrepareReport checks for -1 to leave out the code filter table.
                DataRow drwAll = dtsBaseSource.Tables["WorkOrderCode"].NewRow();
                drwAll["WorkOrderCodeID"] = -1;
                drwAll["WorkOrderCode"] = labelResource.GetString("chkAll1");
                dtsBaseSource.Tables["WorkOrderCode"].Rows.InsertAt(drwAll, 0);

                cboWorkOrderCode.DataSource = dtsBaseSource.Tables["WorkOrderCode"];
                cboWorkOrderCode.ValueMember = "WorkOrderCodeID";
                cboWorkOrderCode.DisplayMember = "WorkOrderCode";

                cboWorkOrderDates.DataSource = dtsBaseSource.Tables["WrkOrd_Dates"];
                cboWorkOrderDates.ValueMember = "const_val".ToUpper();
                cboWorkOrderDates.DisplayMember = "const_name".ToUpper();

                cboWorkOrderToInclude.DataSource = dtsBaseSource.Tables["WrkOrd_Inclds"];
                cboWorkOrderToInclude.ValueMember = "ID";
                cboWorkOrderToInclude.DisplayMember = "Status";

                cboReportType.DataSource = dtsBaseSource.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                // The checked list binds to the work-order types; GetServiceCategories later reads
                // the DataRowView behind each checked item.
                this.lstServiceCategory.DataSource = dtsBaseSource.Tables["tblWorkOrderType"];
                this.lstServiceCategory.DisplayMember = "WorkOrderType";
                this.lstServiceCategory.ValueMember = "WorkOrderTypeID";

                // Prepends an "All" status row with ID 0 to the already bound table, then selects
                // it. GetStatusFilter treats value 0 as no status filter.
                DataRow drwDefault = dtsBaseSource.Tables["WrkOrd_Inclds"].NewRow();
                drwDefault["ID"] = 0;
                drwDefault["Status"] = "All";
                dtsBaseSource.Tables["WrkOrd_Inclds"].Rows.InsertAt(drwDefault, 0);
                cboWorkOrderToInclude.SelectedIndex = 0;
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message; any other exception goes through
                // CustomMessage.Get instead.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                success = false;
            }

            return success;
        }



        /// <summary>
        /// This method sets the form column set up.
        /// Initialize datatables.
        /// </summary>
        private void CreateTables()
        {
            // Called from FormLoad. Every Get* helper used by PrepareReport writes into these
            // fields, so this must run first.
            this.dtbSortOrder = new System.Data.DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(String));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(String));

            this.dtbWorkOrder = new System.Data.DataTable("tblWorkOrder");
            this.dtbWorkOrder.Columns.Add("DateIssuedFrom", typeof(DateTime));
            this.dtbWorkOrder.Columns.Add("DateIssuedThrough", typeof(DateTime));
            this.dtbWorkOrder.Columns.Add("DateScheduledFrom", typeof(DateTime));
            this.dtbWorkOrder.Columns.Add("DateScheduledThrough", typeof(DateTime));
            this.dtbWorkOrder.Columns.Add("DateCompleteFrom", typeof(DateTime));
            this.dtbWorkOrder.Columns.Add("DateCompleteThrough", typeof(DateTime));

            this.dtbWorkOrderDetail = new System.Data.DataTable("tblWorkOrderDetail");
            this.dtbWorkOrderDetail.Columns.Add("IsOpen", typeof(String));

            this.dtbWorkOrderCode = new System.Data.DataTable("tblWorkOrderCode");
            this.dtbWorkOrderCode.Columns.Add("WorkOrderCodeID", typeof(int));
            this.dtbWorkOrderCode.Columns.Add("WorkOrderCode", typeof(string));

            this.dtbReportView = new System.Data.DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", typeof(string));
            this.dtbReportView.Columns.Add("ReportView", typeof(string));

            this.dtbServiceCategory = new System.Data.DataTable("tblWorkOrderType");
            this.dtbServiceCategory.Columns.Add("WorkOrderType", typeof(string));
            this.dtbServiceCategory.Columns.Add("WorkOrderTypeID", typeof(int));
        }

        /// <summary>
        /// This method initializes the WorkOrderCode datatable
        /// </summary>
        private void GetWorkOrderCode()
        {
            // Writes one row holding the selected code ID and its display text; the ID is -1 when
            // the "all" entry is chosen.
            dtbWorkOrderCode.Clear();
            DataRow dtrWorkOrderCode = dtbWorkOrderCode.NewRow();
            dtrWorkOrderCode["WorkOrderCodeID"] = cboWorkOrderCode.SelectedValue;
            dtrWorkOrderCode["WorkOrderCode"] = cboWorkOrderCode.Text;

            dtbWorkOrderCode.Rows.Add(dtrWorkOrderCode);
        }

        /// <summary>
        /// This method initializes the Dates datatable
        /// </summary>
        private void GetDates()
        {
            dtbWorkOrder.Clear();
            DataRow dtrWorkOrder = dtbWorkOrder.NewRow();

            // The selected position picks which range gets the From/To dates: 0 = issued, 1 =
            // complete, 2 = scheduled. The other date columns stay null. For example, index 2
            // fills only DateScheduledFrom and DateScheduledThrough. Any other index, such as -1,
            // leaves the table with no rows.
            if (cboWorkOrderDates.SelectedIndex.ToString() == "0")
            {
                dtrWorkOrder["DateIssuedFrom"] = ldpFrom.DatePickerValue;
                dtrWorkOrder["DateIssuedThrough"] = ldpTo.DatePickerValue;
                dtbWorkOrder.Rows.Add(dtrWorkOrder);
            }

            if (cboWorkOrderDates.SelectedIndex.ToString() == "1")
            {
                dtrWorkOrder["DateCompleteFrom"] = ldpFrom.DatePickerValue;
                dtrWorkOrder["DateCompleteThrough"] = ldpTo.DatePickerValue;
                dtbWorkOrder.Rows.Add(dtrWorkOrder);
            }

            if (cboWorkOrderDates.SelectedIndex.ToString() == "2")
            {
                dtrWorkOrder["DateScheduledFrom"] = ldpFrom.DatePickerValue;
                dtrWorkOrder["DateScheduledThrough"] = ldpTo.DatePickerValue;
                dtbWorkOrder.Rows.Add(dtrWorkOrder);
            }
        }

        /// <summary>
        /// This method initializes the Status datatable
        /// </summary>
        private DataTable GetStatusFilter()
        {
            // Unlike the other filter tables, this one is rebuilt on every call.
            DataTable dtbWorkOrderStatus = new System.Data.DataTable("tblWorkOrder2");
            dtbWorkOrderStatus.Columns.Add("ServiceOrderStatusID", typeof(int));
            DataRow dtrWorkOrder = dtbWorkOrderStatus.NewRow();

            // Get status ID.  No row is created when all statuses (0) are selected.
            string Pick = this.cboWorkOrderToInclude.SelectedValue.ToString();
            // The string value is stored in an int column, so the DataRow converts it; for example
            // "3" is stored as 3.
            if (Pick != "0")
            {
                dtrWorkOrder["ServiceOrderStatusID"] = Pick;
                dtbWorkOrderStatus.Rows.Add(dtrWorkOrder);
            }

            return dtbWorkOrderStatus;
        }
        
        /// <summary>
        /// This method initializes the datatable for print.
        /// </summary>
        private void GetReportView()
        {
            // One row holding the chosen report type's value and its text.
            dtbReportView.Clear();
            DataRow dtrTable = dtbReportView.NewRow();
            dtrTable["ReportViewID"] = cboReportType.SelectedValue;
            dtrTable["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(dtrTable);
        }

        /// <summary>
        /// Copies the ID and name of each checked category into its own row. While All is checked
        /// the list has no checked items, so the table stays empty and PrepareReport leaves it out.
        /// </summary>
        private void GetServiceCategories()
        {
            dtbServiceCategory.Rows.Clear();
            foreach(int i in this.lstServiceCategory.CheckedIndices)
            {
                DataRow dtrTable = dtbServiceCategory.NewRow();
                var drv = this.lstServiceCategory.Items[i] as DataRowView;

                dtrTable["WorkOrderType"] = drv["WorkOrderType"];
                dtrTable["WorkOrderTypeID"] = drv["WorkOrderTypeID"];
                dtbServiceCategory.Rows.Add(dtrTable);
            }
        }

        /// <summary>
        /// This method initializes the OrderBy datatable
        /// </summary>
        private void GetOrderBy()
        {
            // One row holding the selected sort value and its display text.
            dtbSortOrder.Clear();
            DataRow dtrOrderBy = dtbSortOrder.NewRow();
            dtrOrderBy["OrderBy"] = cboSortOrder.SelectedValue;
            dtrOrderBy["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrOrderBy);
        }

        /// <summary>
        /// Gets the data required to prepare the report.
        /// </summary>
        /// <returns></returns>
        protected override bool PrepareReport()
        {
            // The report document name depends on the report ID and the report type value;
            // int.Parse throws if either is not numeric.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            // Initialize the order by datatable
            GetOrderBy();
            // Initialize the work order code datatable
            GetWorkOrderCode();
            // Initialize the workorder dates datasets
            GetDates();
            // Runs after the list state is final, so only categories checked at the time of the
            // report are sent.
            GetServiceCategories();
            // Initialize the report view datatable
            GetReportView();
            // Initialize status datatable
            DataTable dtbWorkOrderStatus = GetStatusFilter();
            // The base limit-options dataset is the container; the filter tables built above are
            // added to it.
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbWorkOrder);
            dtsBaseSource.Tables.Add(dtbWorkOrderStatus);
            // The work-order code table is left out when the "all" row (ID -1) is selected.
            if (cboWorkOrderCode.SelectedValue.ToString() != "-1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderCode);
            }
            dtsBaseSource.Tables.Add(dtbReportView);
            // tblWorkOrderDetail is added for every inclusion value except "1".
            if (cboWorkOrderToInclude.SelectedValue.ToString() != "1")
            {
                dtsBaseSource.Tables.Add(dtbWorkOrderDetail);
            }
            // Service categories are sent only when at least one is checked; no table means all
            // categories.
            if(dtbServiceCategory.Rows.Count> 0)
            {
                dtsBaseSource.Tables.Add(dtbServiceCategory);
            }
            // The dataset is set as the data source first, then serialized with GetXml and sent
            // with the report ID, company ID and Utilities.ReportQueryID to fetch the report data.
            base.SetDataSource(dtsBaseSource);
            base.PrepareReportData(c => c.GetReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }

        /// <summary>
        /// This method sets parameters that initialize the SPs.
        /// </summary>
        protected override void SetParams()
        {
            // For each of prmFromDate and prmToDate that the report defines, clears its current
            // values and adds one discrete value taken from the matching picker. A parameter the
            // report lacks is skipped.
            CrystalDecisions.Shared.ParameterField prmField =  base.Report.ParameterFields.Find("prmFromDate", null);
            if (prmField != null)
            {
                ((System.Collections.ArrayList)(prmField.CurrentValues)).Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                prmField.CurrentValues.Add(objDiscerete);
            }
            prmField = null;
            prmField = base.Report.ParameterFields.Find("prmToDate", null);
            if (prmField != null)
            {
                ((System.Collections.ArrayList)(prmField.CurrentValues)).Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                prmField.CurrentValues.Add(objDiscerete);
            }

        }
        #endregion

        #region Other Methods
        /// <summary>
        /// This method Inits the Form
        /// </summary>
        public override void FormLoad()
        {
            // Creates the filter tables that PrepareReport fills, then sets both date pickers to
            // today.
            CreateTables();
            ldpFrom.DatePickerValue = System.DateTime.Today;
            ldpTo.DatePickerValue = System.DateTime.Today;
        }
        #endregion

    }
}
