/*
 * Collects the filters for a batch totals report, turns them into a DataSet of small
 * single-purpose tables, serializes it to XML and sends it with the report request. PreLoadData
 * fills the sort order, report type and payment method pickers from a remote call. FormLoad must
 * run CreateTables before PrepareReport, because the report steps write rows into those tables.
 * PrepareReport takes the base limit options, swaps in the payment method, sort order and batch
 * tables, and posts the XML; SetParams then copies the date range, batch number and payment method
 * names into Crystal report parameters. Two radio buttons switch between a date range and a single
 * batch, and a batch picked through the lookup dialog is kept in batchFilter so that its numeric
 * ID is sent instead of the typed text.
 */
using NORDABEX.UMS.Client.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Builds on NordabexReportBaseForm, which supplies the shared limit controls that
    /// InitializeComponent repositions, plus GetLimitOptions, SetDataSource and the report
    /// preparation calls used below.
    /// </summary>
    public class BatchTotals : NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSort;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBatchDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker ldpDate;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblLabel1;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblLabel2;
        /// <summary>
        /// Date range table named tblBatch. It gets its columns lazily in GetBatch, so it is empty
        /// of columns until the first report run in date range mode.
        /// </summary>
        private DataTable dtbBatch;
        /// <summary>
        /// Table named BatchDetail that carries either a batch ID or a typed batch number, and
        /// optionally a second row holding the batch reference.
        /// </summary>
        private DataTable dtbBatchNo;
        private DataTable dtbPaymentMethod;
        private DataTable dtbSortOrder;
        private DataTable dtbReportType;
        private DataTable dtbCompany;
        /// <summary>
        /// Holds the value of whichever Crystal parameter SetParams is filling; a fresh instance is
        /// created for each parameter.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPayType;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstPayType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgSelectDeselect;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtBatchNo;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBatchNo;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBatchReference;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLookupBatch;
        /// <summary>
        /// Set only by LookupBatch when a batch is picked, and cleared when the batch number box
        /// gets focus. While it is non-null, GetBatch sends the batch ID instead of the box text.
        /// </summary>
        private Batch batchFilter;
        /// <summary>
        /// Replaced on every PrepareReport by the result of GetLimitOptions, so no table added here
        /// survives from one run to the next through this field.
        /// </summary>
        private DataSet dtsBaseSource = new DataSet();
        #region Constructor
        public BatchTotals()
        {
            InitializeComponent();
            // Both dates start at today. PreLoadData and FormLoad set them again later.
            ldpFrom.DatePickerValue = DateTime.Now.Date;
            ldpTo.DatePickerValue = DateTime.Now.Date;
        }
        #endregion
        #region Dispose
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBatchDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ltgBatchReference = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.rbtBatchNo = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtDateRange = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDate = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.lblLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgBatchNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnLookupBatch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSort = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpPayType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstPayType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.ocgSelectDeselect = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpBatchDateRange.SuspendLayout();
            this.ldpTo.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpPayType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(353, 490);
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
            // grpCodeFilters
            // 
            this.grpCodeFilters.Size = new System.Drawing.Size(348, 171);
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
            // ltgBillGroup
            // 
            this.ltgBillGroup.IsMandatory = false;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            this.btnSelectRoutes.UseVisualStyleBackColor = false;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            this.btnClear.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(226, 463);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            this.btnClose.Location = new System.Drawing.Point(594, 464);
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // grpBatchDateRange
            // 
            this.grpBatchDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBatchDateRange.Controls.Add(this.ldpToTime);
            this.grpBatchDateRange.Controls.Add(this.ldpFromTime);
            this.grpBatchDateRange.Controls.Add(this.ltgBatchReference);
            this.grpBatchDateRange.Controls.Add(this.rbtBatchNo);
            this.grpBatchDateRange.Controls.Add(this.rbtDateRange);
            this.grpBatchDateRange.Controls.Add(this.ldpTo);
            this.grpBatchDateRange.Controls.Add(this.ldpFrom);
            this.grpBatchDateRange.Controls.Add(this.ltgBatchNo);
            this.grpBatchDateRange.Controls.Add(this.btnLookupBatch);
            this.grpBatchDateRange.Location = new System.Drawing.Point(366, 12);
            this.grpBatchDateRange.Name = "grpBatchDateRange";
            this.grpBatchDateRange.Size = new System.Drawing.Size(300, 168);
            this.grpBatchDateRange.TabIndex = 180;
            this.grpBatchDateRange.TabStop = false;
            this.grpBatchDateRange.Tag = "grpBatchDateRange";
            this.grpBatchDateRange.Text = "Batch date range";
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(140, 92);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(120, 20);
            this.ldpToTime.TabIndex = 41;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 9, 16, 549);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 92);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(120, 20);
            this.ldpFromTime.TabIndex = 31;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 9, 16, 551);
            // 
            // ltgBatchReference
            // 
            this.ltgBatchReference.LabelText = "Batch Reference:";
            this.ltgBatchReference.Location = new System.Drawing.Point(10, 118);
            this.ltgBatchReference.Name = "ltgBatchReference";
            this.ltgBatchReference.Size = new System.Drawing.Size(278, 35);
            this.ltgBatchReference.TabIndex = 10000;
            this.ltgBatchReference.Tag = "ltgBatchReference";
            this.ltgBatchReference.TextBoxMaxLength = 50;
            // 
            // rbtBatchNo
            // 
            this.rbtBatchNo.AutoSize = true;
            this.rbtBatchNo.Location = new System.Drawing.Point(140, 20);
            this.rbtBatchNo.Name = "rbtBatchNo";
            this.rbtBatchNo.Size = new System.Drawing.Size(63, 17);
            this.rbtBatchNo.TabIndex = 20;
            this.rbtBatchNo.Tag = "ltgBatchNo";
            this.rbtBatchNo.Text = "Batch #";
            this.rbtBatchNo.UseVisualStyleBackColor = true;
            this.rbtBatchNo.ViewEnabled = false;
            // 
            // rbtDateRange
            // 
            this.rbtDateRange.AutoSize = true;
            this.rbtDateRange.Checked = true;
            this.rbtDateRange.Location = new System.Drawing.Point(10, 20);
            this.rbtDateRange.Name = "rbtDateRange";
            this.rbtDateRange.Size = new System.Drawing.Size(78, 17);
            this.rbtDateRange.TabIndex = 10;
            this.rbtDateRange.TabStop = true;
            this.rbtDateRange.Tag = "rbtDateRange";
            this.rbtDateRange.Text = "Date range";
            this.rbtDateRange.UseVisualStyleBackColor = true;
            this.rbtDateRange.ViewEnabled = false;
            // 
            // ldpTo
            // 
            this.ldpTo.Controls.Add(this.ldpDate);
            this.ldpTo.Controls.Add(this.lblLabel1);
            this.ldpTo.Controls.Add(this.lblLabel2);
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2009, 1, 6, 9, 36, 49, 377);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(140, 47);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.Size = new System.Drawing.Size(120, 36);
            this.ldpTo.TabIndex = 40;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpDate
            // 
            this.ldpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDate.Location = new System.Drawing.Point(0, 20);
            this.ldpDate.Name = "ldpDate";
            this.ldpDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpDate.Size = new System.Drawing.Size(96, 20);
            this.ldpDate.TabIndex = 2;
            // 
            // lblLabel1
            // 
            this.lblLabel1.IsLabelFromResource = true;
            this.lblLabel1.Location = new System.Drawing.Point(0, 0);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(23, 13);
            this.lblLabel1.TabIndex = 0;
            this.lblLabel1.Text = "To:";
            // 
            // lblLabel2
            // 
            this.lblLabel2.IsLabelFromResource = true;
            this.lblLabel2.Location = new System.Drawing.Point(50, 0);
            this.lblLabel2.Name = "lblLabel2";
            this.lblLabel2.Size = new System.Drawing.Size(0, 13);
            this.lblLabel2.TabIndex = 1;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(2009, 1, 6, 9, 36, 49, 377);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 47);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(120, 36);
            this.ldpFrom.TabIndex = 30;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // ltgBatchNo
            // 
            this.ltgBatchNo.LabelText = "Batch #:";
            this.ltgBatchNo.Location = new System.Drawing.Point(10, 47);
            this.ltgBatchNo.Name = "ltgBatchNo";
            this.ltgBatchNo.Size = new System.Drawing.Size(250, 36);
            this.ltgBatchNo.TabIndex = 50;
            this.ltgBatchNo.Tag = "ltgBatchNo";
            this.ltgBatchNo.TextBoxMaxLength = 35;
            this.ltgBatchNo.Visible = false;
            this.ltgBatchNo.TextBoxGotFocus += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxGotFocusHandler(this.ltgBatchNo_GotFocus);
            // 
            // btnLookupBatch
            // 
            this.btnLookupBatch.Location = new System.Drawing.Point(266, 63);
            this.btnLookupBatch.Name = "btnLookupBatch";
            this.btnLookupBatch.ParentElement = null;
            this.btnLookupBatch.Size = new System.Drawing.Size(23, 20);
            this.btnLookupBatch.TabIndex = 51;
            this.btnLookupBatch.Text = "...";
            this.btnLookupBatch.Visible = false;
            this.btnLookupBatch.Click += new System.EventHandler(this.btnLookupBatch_Click);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSort);
            this.grpSortOrder.Location = new System.Drawing.Point(366, 349);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(300, 51);
            this.grpSortOrder.TabIndex = 200;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort Order";
            // 
            // lcgSort
            // 
            this.lcgSort.AddBlankRow = false;
            this.lcgSort.DescriptionMember = "";
            this.lcgSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSort.IsMandatory = false;
            this.lcgSort.IsValid = true;
            this.lcgSort.Location = new System.Drawing.Point(10, 20);
            this.lcgSort.MessageKey = null;
            this.lcgSort.Name = "lcgSort";
            this.lcgSort.ShowDescription = false;
            this.lcgSort.Size = new System.Drawing.Size(278, 21);
            this.lcgSort.TabIndex = 0;
            this.lcgSort.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(366, 406);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(300, 51);
            this.grpReportType.TabIndex = 210;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report Type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(284, 21);
            this.lcgReportType.TabIndex = 0;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpPayType
            // 
            this.grpPayType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPayType.Controls.Add(this.lstPayType);
            this.grpPayType.Controls.Add(this.ocgSelectDeselect);
            this.grpPayType.Location = new System.Drawing.Point(366, 186);
            this.grpPayType.Name = "grpPayType";
            this.grpPayType.Size = new System.Drawing.Size(300, 157);
            this.grpPayType.TabIndex = 190;
            this.grpPayType.TabStop = false;
            this.grpPayType.Tag = "grpPayType";
            this.grpPayType.Text = "Select transactions";
            // 
            // lstPayType
            // 
            this.lstPayType.CausesValidation = false;
            this.lstPayType.CheckMember = null;
            this.lstPayType.CheckOnClick = true;
            this.lstPayType.Location = new System.Drawing.Point(10, 53);
            this.lstPayType.Name = "lstPayType";
            this.lstPayType.ScrollAlwaysVisible = true;
            this.lstPayType.Size = new System.Drawing.Size(280, 94);
            this.lstPayType.TabIndex = 20;
            // 
            // ocgSelectDeselect
            // 
            this.ocgSelectDeselect.CancelBtnCausesValidation = true;
            this.ocgSelectDeselect.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgSelectDeselect.CancelBtnEnabled = true;
            this.ocgSelectDeselect.CancelBtnTag = "ocgDeselect";
            this.ocgSelectDeselect.CancelBtnText = "&Cancel";
            this.ocgSelectDeselect.CancelBtnVisible = true;
            this.ocgSelectDeselect.Location = new System.Drawing.Point(10, 20);
            this.ocgSelectDeselect.Name = "ocgSelectDeselect";
            this.ocgSelectDeselect.OKBtnCausesValidation = true;
            this.ocgSelectDeselect.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgSelectDeselect.OKBtnEnabled = true;
            this.ocgSelectDeselect.OKBtnTag = "ocgSelect";
            this.ocgSelectDeselect.OKBtnText = "Select All";
            this.ocgSelectDeselect.Size = new System.Drawing.Size(155, 23);
            this.ocgSelectDeselect.TabIndex = 10;
            this.ocgSelectDeselect.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgSelectDeselect_OKClicked);
            this.ocgSelectDeselect.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgSelectDeselect_CancelClicked);
            // 
            // BatchTotals
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(676, 519);
            this.Controls.Add(this.grpPayType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpBatchDateRange);
            this.Name = "BatchTotals";
            this.Controls.SetChildIndex(this.grpBatchDateRange, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpPayType, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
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
            this.grpBatchDateRange.ResumeLayout(false);
            this.grpBatchDateRange.PerformLayout();
            this.ldpTo.ResumeLayout(false);
            this.ldpTo.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpPayType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void btnLookupBatch_Click(object sender, EventArgs e)
        {
            LookupBatch();
        }

        /// <summary>
        /// Entering the box means the user may type a different number, so the earlier lookup
        /// result is dropped and GetBatch falls back to the typed text.
        /// </summary>
        private void ltgBatchNo_GotFocus()
        {
            batchFilter = null;
        }

        #region IDataRequired Members
        public override bool PreLoadData()
        {

            bool isSuccess = true;
            try
            {
                // Hands the company's limit options to the base form so its shared filter controls
                // are populated before this form's own pickers.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsReportPrePopulate = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BatchTotalsPrepopulate(NORDABEXInit.CompanyID));

                lcgSort.DataSource = dtsReportPrePopulate.Tables["BatchSortOrder"];
                // The prepopulate tables expose upper-case column names, so the member names are
                // upper-cased to match, as in CONST_VAL.
                lcgSort.ValueMember = "const_val".ToUpper();
                lcgSort.DisplayMember = "const_name".ToUpper();
                lcgReportType.DataSource = dtsReportPrePopulate.Tables["ReportView"];
                lcgReportType.ValueMember = "const_val".ToUpper();
                lcgReportType.DisplayMember = "const_name".ToUpper();
                // Columns are taken by position, with column 1 shown and column 0 used as the
                // value. GetPaymentMethod and SetParams read the checked rows by the names
                // PayMethodID and PayMethod, so the server table must use those names.
                lstPayType.DisplayMember = dtsReportPrePopulate.Tables["BatchPaymentMethod"].Columns[1].ToString();
                lstPayType.ValueMember = dtsReportPrePopulate.Tables["BatchPaymentMethod"].Columns[0].ToString();
                lstPayType.DataSource = dtsReportPrePopulate.Tables["BatchPaymentMethod"];
                // A single handler covers both radio buttons, because checking one unchecks the
                // other in the same group box and both states are recomputed from scratch.
                rbtDateRange.CheckedChanged += new EventHandler(rbtDateRange_CheckedChanged);

                // Builds the To time as today 00:00 plus 23h 59m 59s, which gives 23:59:59. From
                // time stays at midnight, so the default range covers all of today.
                ldpToTime.Value = DateTime.Today;
                ldpToTime.Value = ldpToTime.Value.AddHours(23);
                ldpToTime.Value = ldpToTime.Value.AddMinutes(59);
                ldpToTime.Value = ldpToTime.Value.AddSeconds(59);
                ldpFromTime.Value = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
                ldpFrom.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ex)
            {
                // Facade errors carry a message meant for the user and are shown as is.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
            }
            catch (Exception ex)
            {
                // Any other error is formatted by CustomMessage without a stack trace; returning
                // false tells the caller that loading failed.
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.NotDisplayStackTrace), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
            }

            return isSuccess;
        }

        private void rbtDateRange_CheckedChanged(object sender, EventArgs e)
        {
            ldpFrom.Visible = rbtDateRange.Checked;
            ldpTo.Visible = rbtDateRange.Checked;
            ldpFromTime.Visible = rbtDateRange.Checked;
            ldpToTime.Visible = rbtDateRange.Checked;
            ltgBatchNo.Visible = rbtBatchNo.Checked;
            btnLookupBatch.Visible = rbtBatchNo.Checked;
            // The batch number is required only in batch mode, so an empty box does not block a
            // date range report.
            ltgBatchNo.IsMandatory = rbtBatchNo.Checked;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Must run before PrepareReport, whose helpers clear these tables and add rows to them.
        /// Table names matter because they become the element names in the XML sent to the server.
        /// </summary>
        private void CreateTables()
        {
            dtbCompany = new DataTable("tblCompany");
            dtbCompany.Columns.Add("CompanyID", typeof(Int32));
            dtbCompany.Columns.Add("Company", typeof(string));

            dtbBatch = new DataTable("tblBatch");

            dtbBatchNo = new DataTable("BatchDetail");

            dtbPaymentMethod = new DataTable("tblPayMethod");
            dtbPaymentMethod.Columns.Add("PayMethodID", typeof(string));
            dtbPaymentMethod.Columns.Add("PayMethod", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }

        /// <summary>
        /// Adds the batch filter tables to dtsBaseSource for whichever mode is checked, plus an
        /// optional reference row. Both tables are first detached by name so that the later Add
        /// calls never meet an existing table with the same name.
        /// </summary>
        private void GetBatch()
        {
            if (dtsBaseSource.Tables.Contains("tblBatch"))
                dtsBaseSource.Tables.Remove("tblBatch");

            if (dtsBaseSource.Tables.Contains("BatchDetail"))
                dtsBaseSource.Tables.Remove("BatchDetail");

            if (rbtBatchNo.Checked == true)
            {
                dtbBatchNo.Rows.Clear();

                DataRow rowBatchNumber = dtbBatchNo.NewRow();

                // A looked-up batch is sent by numeric ID. The column stays on the table after
                // this run, so on later runs the row has it as null when the typed text is used
                // instead.
                if (batchFilter != null)
                {
                    if (!dtbBatchNo.Columns.Contains("BatchID"))
                    {
                        dtbBatchNo.Columns.Add("BatchID", typeof(Int32));
                    }
                    rowBatchNumber["BatchID"] = batchFilter.BatchID;
                }
                else
                {
                    if (!dtbBatchNo.Columns.Contains("Batch"))
                    {
                        dtbBatchNo.Columns.Add("Batch", typeof(string));
                    }
                    // Without a lookup, the raw text of the box is sent under the Batch column.
                    rowBatchNumber["Batch"] = ltgBatchNo.TextBoxText;
                }
                dtbBatchNo.Rows.Add(rowBatchNumber);
                dtbBatchNo.AcceptChanges();

                if (!dtsBaseSource.Tables.Contains("BatchDetail"))
                    dtsBaseSource.Tables.Add(dtbBatchNo);
            }
            if (rbtDateRange.Checked == true)
            {
                if (!dtbBatch.Columns.Contains("BatchDateFrom"))
                {
                    dtbBatch.Columns.Add("BatchDateFrom", typeof(DateTime));
                }
                if (!dtbBatch.Columns.Contains("BatchDateThrough"))
                {
                    dtbBatch.Columns.Add("BatchDateThrough", typeof(DateTime));
                }
                dtbBatch.Rows.Clear();

                DataRow rowDates = dtbBatch.NewRow();
                // Removes hour, minute and second from the picked date, then adds the From time's
                // hour and minute. For example, a date of the 5th at 14:20:10 with a From time of
                // 08:30 gives the 5th at 08:30:00. The From time's seconds are ignored, so the
                // lower bound always falls on a whole minute.
                DateTime selectedDateFrom = ldpFrom.DatePickerValue;
                selectedDateFrom = selectedDateFrom.AddHours(-selectedDateFrom.Hour);
                selectedDateFrom = selectedDateFrom.AddMinutes(-selectedDateFrom.Minute);
                selectedDateFrom = selectedDateFrom.AddSeconds(-selectedDateFrom.Second);

                selectedDateFrom = selectedDateFrom.AddHours(ldpFromTime.Value.Hour);
                selectedDateFrom = selectedDateFrom.AddMinutes(ldpFromTime.Value.Minute);

                // Strips the To date's time the same way before the To time is applied.
                DateTime selectedDateTo = ldpTo.DatePickerValue;
                selectedDateTo = selectedDateTo.AddHours(-selectedDateTo.Hour);
                selectedDateTo = selectedDateTo.AddMinutes(-selectedDateTo.Minute);
                selectedDateTo = selectedDateTo.AddSeconds(-selectedDateTo.Second);

                // The To bound keeps hour, minute and second. The default 23:59:59 set in
                // PreLoadData stays 23:59:59, so the final minute of the To date is included.
                selectedDateTo = selectedDateTo.AddHours(ldpToTime.Value.Hour);
                selectedDateTo = selectedDateTo.AddMinutes(ldpToTime.Value.Minute);
                selectedDateTo = selectedDateTo.AddSeconds(ldpToTime.Value.Second);

                rowDates["BatchDateFrom"] = selectedDateFrom;
                rowDates["BatchDateThrough"] = selectedDateTo;


                dtbBatch.Rows.Add(rowDates);
                dtbBatch.AcceptChanges();

                if (!dtsBaseSource.Tables.Contains("tblBatch"))
                    dtsBaseSource.Tables.Add(dtbBatch);
            }

            // A reference is sent in either mode. In batch mode it becomes a second row in
            // BatchDetail, with the batch columns null and only Reference set.
            if (!string.IsNullOrEmpty(ltgBatchReference.TextBoxText.Trim()))
            {
                if (!dtbBatchNo.Columns.Contains("Reference"))
                { dtbBatchNo.Columns.Add("Reference"); }
                DataRow rowBatch = dtbBatchNo.NewRow();
                rowBatch["Reference"] = ltgBatchReference.TextBoxText;
                dtbBatchNo.Rows.Add(rowBatch);
                dtbBatchNo.AcceptChanges();
                if (!dtsBaseSource.Tables.Contains("BatchDetail"))
                    dtsBaseSource.Tables.Add(dtbBatchNo);
            }
        }

        /// <summary>
        /// Writes exactly one row holding the chosen sort value and its display text. Clear first
        /// removes the row from the previous run.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow rowOrderBy = dtbSortOrder.NewRow();
            rowOrderBy["OrderBy"] = lcgSort.SelectedValue;
            rowOrderBy["OrderByDisplay"] = lcgSort.Text;
            dtbSortOrder.Rows.Add(rowOrderBy);
        }

        private void GetReportType()
        {
            dtbReportType.Clear();
            DataRow rowReportType = dtbReportType.NewRow();
            rowReportType["ReportViewID"] = lcgReportType.SelectedValue;
            rowReportType["ReportView"] = lcgReportType.Text;
            dtbReportType.Rows.Add(rowReportType);
        }

        /// <summary>
        /// Copies each checked list row into tblPayMethod by column name. If nothing is checked the
        /// table stays empty, and PrepareReport then leaves it out of the XML.
        /// </summary>
        private void GetPaymentMethod()
        {
            dtbPaymentMethod.Clear();

            for (int i = 0; i < lstPayType.CheckedIndices.Count; i++)
            {
                DataRow rowPayMethod = dtbPaymentMethod.NewRow();
                rowPayMethod["PayMethodID"] = ((DataRowView)lstPayType.CheckedItems[i])["PayMethodID"];
                rowPayMethod["PayMethod"] = ((DataRowView)lstPayType.CheckedItems[i])["PayMethod"];
                dtbPaymentMethod.Rows.Add(rowPayMethod);
            }

            dtbPaymentMethod.AcceptChanges();
        }

        #endregion

        #region IDataRequired Members

        /// <summary>
        /// CreateTables runs here, so these tables exist before any report can be prepared.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
            ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Order matters: the tables are cleared and refilled, the limit options become the new
        /// dtsBaseSource, and then the same-named tables are removed and re-added. GetBatch runs
        /// last so that its tables land in the new set before it is bound and serialized.
        /// </summary>
        protected override bool PrepareReport()
        {
            // ReportID and the chosen report type value must both parse as integers. They select
            // the report document that is rendered.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));
            dtsBaseSource.Clear();

            dtbBatch.Clear();

            dtbBatchNo.Clear();

            dtbCompany.Clear();

            dtbPaymentMethod.Clear();

            GetPaymentMethod();

            GetOrderBy();

            // From here on, dtsBaseSource is the set returned by the base form, not the one
            // cleared above.
            dtsBaseSource = base.GetLimitOptions(true);

            if (dtsBaseSource.Tables.Contains(dtbPaymentMethod.TableName))
                dtsBaseSource.Tables.Remove(dtbPaymentMethod.TableName);

            // The payment method table is added only when at least one method is checked.
            if (dtbPaymentMethod.Rows.Count > 0)
                dtsBaseSource.Tables.Add(dtbPaymentMethod);

            if (dtsBaseSource.Tables.Contains(dtbSortOrder.TableName))
                dtsBaseSource.Tables.Remove(dtbSortOrder.TableName);
            // The sort order table is always sent, even if no sort is selected.
            dtsBaseSource.Tables.Add(dtbSortOrder);

            if (dtsBaseSource.Tables.Contains(dtbBatch.TableName))
                dtsBaseSource.Tables.Remove(dtbBatch.TableName);

            if (dtsBaseSource.Tables.Contains(dtbBatchNo.TableName))
                dtsBaseSource.Tables.Remove(dtbBatchNo.TableName);
            GetBatch();
            SetDataSource(dtsBaseSource);

            // The whole filter set travels to the server as a single XML string produced by
            // GetXml.
            base.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Common.Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Fills report parameters only when the report defines them. Find returns null for a
        /// missing name, and that parameter is then skipped.
        /// </summary>
        protected override void SetParams()
        {
            CrystalDecisions.Shared.ParameterField prmDate = null;

            if (rbtDateRange.Checked)
            {
                prmDate = Report.ParameterFields.Find("prmFromDate", null);
                if (prmDate != null)
                {
                    prmDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    // Only the date picker values are passed here; the time pickers are not.
                    objDiscerete.Value = ldpFrom.DatePickerValue;
                    prmDate.CurrentValues.Add(objDiscerete);
                }

                prmDate = null;
                prmDate = Report.ParameterFields.Find("prmToDate", null);
                if (prmDate != null)
                {
                    prmDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    objDiscerete.Value = ldpTo.DatePickerValue;
                    prmDate.CurrentValues.Add(objDiscerete);
                }
            }

            if (rbtBatchNo.Checked)
            {
                prmDate = null;
                prmDate = Report.ParameterFields.Find("prmLimitBatchNo", null);
                if (prmDate != null)
                {
                    prmDate.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                    // Passes the text shown in the box, which after a lookup is the looked-up
                    // batch number.
                    objDiscerete.Value = ltgBatchNo.TextBoxText.ToString();
                    prmDate.CurrentValues.Add(objDiscerete);
                }
            }

            prmDate = null;
            prmDate = Report.ParameterFields.Find("prmPaymentMethod", null);
            StringBuilder str = new StringBuilder();
            if (prmDate != null)
            {
                prmDate.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // Joins the checked method names with commas and no trailing comma; for example,
                // two checked items Cash and Check give "Cash,Check". With nothing checked, an
                // empty string is passed.
                if (lstPayType.CheckedIndices.Count > 0)
                {
                    for (int i = 0; i < lstPayType.CheckedIndices.Count; i++)
                    {
                        DataRowView row = (DataRowView)lstPayType.CheckedItems[i];
                        if (i != lstPayType.CheckedItems.Count - 1)
                            str.Append(row["PayMethod"].ToString() + ",");
                        else
                            str.Append(row["PayMethod"].ToString());
                    }
                }

                objDiscerete.Value = str.ToString();
                prmDate.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion

        private void ocgSelectDeselect_OKClicked()
        {
            SelectPayType(true);
        }

        private void ocgSelectDeselect_CancelClicked()
        {
            SelectPayType(false);
        }

        /// <summary>
        /// Backs both buttons of the group: OK, labelled Select All, checks every item, and Cancel
        /// unchecks every item.
        /// </summary>
        private void SelectPayType(bool isSelectAll)
        {
            for (int i = 0; i < lstPayType.Items.Count; i++)
            {
                lstPayType.SetItemChecked(i, isSelectAll);
            }
        }

        /// <summary>
        /// Opens the batch management form modally, limited to the user's own batches, and waits
        /// for it to close.
        /// </summary>
        public void LookupBatch()
        {
            Common.Forms.Payments.BatchManagement frmLookup = new Common.Forms.Payments.BatchManagement();
            frmLookup.FormID = 164;
            frmLookup.DisplayOnlyUserBatch = true;
            frmLookup.StartPosition = FormStartPosition.CenterParent;
            frmLookup.ShowDialog(Owner);
            // A BatchID of 0 means nothing was picked, so the previous filter and text stay as
            // they were.
            if (frmLookup.BatchID != 0)
            {
                batchFilter = new Batch()
                {
                    BatchID = frmLookup.BatchID,
                    BatchNo = frmLookup.BatchNo
                };
                // Shows the picked batch number in the box, while batchFilter keeps the ID that
                // GetBatch will send.
                ltgBatchNo.TextBoxText = batchFilter.BatchNo;
            }
        }
    }
}
