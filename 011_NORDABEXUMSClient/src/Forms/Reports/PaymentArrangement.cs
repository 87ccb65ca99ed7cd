/*
 * Lets the user pick one of three payment-arrangement notice types, a date filter, a sort order
 * and optionally an AMS provider, then either builds a Crystal report through the base report form
 * or hands the same filters to an AMS provider. PreLoadData fills the report-type, sort-order and
 * AMS combos from remote services, and FormLoad sets the range pickers to today and builds the
 * working tables. Changing the report type switches the screen between a single due-before date
 * and a From/To range. PrepareReport and SetParams read those pickers to fetch report data and
 * fill report parameters. Export diverts to ProcessAMS when an AMS provider is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Reports;
using System.Resources;
using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;
using LetterType = NORDABEX.UMS.Shared.Models.DelinquencyType;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;

    public class PaymentArrangement : NordabexReportBaseForm
    {
        private NordabexGroupBox grpReportType;
        private NordabexGroupBox grpAmsType;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboSortOrder;
        private NordabexGroupBox grpArrDate;
        private NordabexLblDatePickerControl To;
        private NordabexLabel nordabexLabel1;
        private NordabexLabel nordabexLabel2;
        private NordabexLblDatePickerControl From;
        private NordabexLblDatePickerControl DueBeforeDate;
        private NordabexLabel nordabexLabel3;
        private NordabexLabel nordabexLabel4;
        private NordabexCombo cboReportType;
        private NordabexCombo cboAmsType;

        private System.ComponentModel.IContainer components = null;

        #region Private Fields

        /// <summary>
        /// One-row table holding the chosen sort value and its shown text; GetOrderBy refills it
        /// and it is added to the dataset sent for report data or AMS export.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// One-row table of the From/To range, built in CreateTables and refilled by GetDates.
        /// </summary>
        private DataTable dtbStatement;
        /// <summary>
        /// Scratch value reused by SetParams; a new instance is created for each report parameter
        /// before it is added.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private SaveFileDialog saveDeliquencyDialog;
        private NordabexCheckBox chkWaivedFee;
        private NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType strApplicationType;
        private DataTable dtbProcessedRecords;

        #endregion

        #region Public Properties

        public NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType ApplicationType
        {
            get { return this.strApplicationType; }
            set { this.strApplicationType = value; }
        }

        public DataTable ProcessedCassRecords
        {
            get { return this.dtbProcessedRecords; }
            set { this.dtbProcessedRecords = value; }
        }

        #endregion

        #region Class Constructor

        public PaymentArrangement()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Places four group boxes in a right-hand column at x 368: report type at y 10,
        /// arrangement dates at y 70, AMS type at y 146 and sort order at y 226. DueBeforeDate sits
        /// at the same spot as From and starts hidden, so only one of them shows at a time. From is
        /// compared with To using LessThanEqual, so From is checked not to fall after To.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.Resources.ResourceManager(typeof(ShutoffNotice)); // resource manager
			this.grpReportType = new NordabexGroupBox(this.components);
            this.cboReportType = new NordabexCombo(this.components);
            this.cboAmsType = new NordabexCombo(this.components);
            this.grpAmsType = new NordabexGroupBox(this.components);
            this.chkWaivedFee = new NordabexCheckBox(this.components);
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.cboSortOrder = new NordabexCombo(this.components);
            this.grpArrDate = new NordabexGroupBox(this.components);
            this.To = new NordabexLblDatePickerControl();
            this.nordabexLabel1 = new NordabexLabel(this.components);
            this.nordabexLabel2 = new NordabexLabel(this.components);
            this.From = new NordabexLblDatePickerControl();
            this.DueBeforeDate = new NordabexLblDatePickerControl();
            this.nordabexLabel3 = new NordabexLabel(this.components);
            this.nordabexLabel4 = new NordabexLabel(this.components);
            this.saveDeliquencyDialog = new System.Windows.Forms.SaveFileDialog();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpAmsType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpArrDate.SuspendLayout();
            this.To.SuspendLayout();
            this.From.SuspendLayout();
            this.DueBeforeDate.SuspendLayout();
            this.SuspendLayout();
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            this.ltgLocation.Name = "ltgLocation";
            this.ltgCustomer.Name = "ltgCustomer";
            this.btnSearchLocation.Name = "btnSearchLocation";
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.lstCodeFilters.Name = "lstCodeFilters";
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            this.grpSearchCycles.Name = "grpSearchCycles";
            this.lstSearchCycles.Name = "lstSearchCycles";
            this.btnSelectCycles.Name = "btnSelectCycles";
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            this.ltgBillGroup.Name = "ltgBillGroup";
            this.grpCompany.Name = "grpCompany";
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            this.btnClear.Name = "btnClear";
            this.pbrProcess.Location = new System.Drawing.Point(96, 427);
            this.pbrProcess.Name = "pbrProcess";
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.btnClose.Name = "btnClose";
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 10);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 50);
            this.grpReportType.TabIndex = 200;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report Type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 210;
            this.cboReportType.ViewEnabled = false;
            this.cboReportType.SelectedIndexChanged += new System.EventHandler(this.cboReportType_SelectedIndexChanged);
            // 
            // grpAmsType
            // 
            this.grpAmsType.Controls.Add(this.cboAmsType);
            this.grpAmsType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAmsType.Location = new System.Drawing.Point(368, 146);
            this.grpAmsType.Name = "grpAmsType";
            this.grpAmsType.Size = new System.Drawing.Size(298, 70);
            this.grpAmsType.TabIndex = 250;
            this.grpAmsType.TabStop = false;
            this.grpAmsType.Tag = "grpAmsType";
            this.grpAmsType.Text = "AMS Type";
            // 
            // cboAmsType
            // 
            this.cboAmsType.AddBlankRow = true;
            this.cboAmsType.DescriptionMember = "";
            this.cboAmsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmsType.IsMandatory = false;
            this.cboAmsType.IsValid = true;
            this.cboAmsType.Items.AddRange(new object[] {
            string.Empty});
            this.cboAmsType.Location = new System.Drawing.Point(10, 20);
            this.cboAmsType.MessageKey = null;
            this.cboAmsType.Name = "cboReportType";
            this.cboAmsType.ShowDescription = false;
            this.cboAmsType.Size = new System.Drawing.Size(278, 21);
            this.cboAmsType.TabIndex = 210;
            this.cboAmsType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 226);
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
            this.cboSortOrder.Items.AddRange(new object[] {
            "Account #",
            "Customer Name",
            "Location #",
            "Reading Sequence",
            "Zip Code"});
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 290;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpArrDate
            // 
            this.grpArrDate.Controls.Add(this.To);
            this.grpArrDate.Controls.Add(this.From);
            this.grpArrDate.Controls.Add(this.DueBeforeDate);
            this.grpArrDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpArrDate.Location = new System.Drawing.Point(368, 70);
            this.grpArrDate.Name = "grpArrDate";
            this.grpArrDate.Size = new System.Drawing.Size(298, 66);
            this.grpArrDate.TabIndex = 220;
            this.grpArrDate.TabStop = false;
            this.grpArrDate.Tag = "grpArrDate";
            this.grpArrDate.Text = "Arrangement dates:";
            // 
            // To
            // 
            this.To.CompareWith = null;
            this.To.Controls.Add(this.nordabexLabel1);
            this.To.Controls.Add(this.nordabexLabel2);
            this.To.DatePickerCausesValidation = true;
            this.To.DatePickerEnabled = true;
            this.To.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.To.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.To.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.To.DatePickerValue = new System.DateTime(2004, 12, 23, 18, 13, 31, 904);
            this.To.DatePickerWidth = 90;
            this.To.IsMandatory = false;
            this.To.IsRequired = false;
            this.To.LabelText = "To:";
            this.To.LabelWidth = 21;
            this.To.Location = new System.Drawing.Point(110, 20);
            this.To.Name = "To";
            this.To.Operator = ValidationCompareOperator.GreaterThanEqual;
            this.To.ShowUpDown = false;
            this.To.Size = new System.Drawing.Size(90, 36);
            this.To.TabIndex = 240;
            this.To.Tag = "ldpDateRangeTo";
            this.To.ValueToCompare = null;
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.AutoSize = true;
            this.nordabexLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(20, 16);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "To:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.AutoSize = true;
            this.nordabexLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel2.TabIndex = 1;
            // 
            // From
            // 
            this.From.CompareWith = this.To;
            this.From.Controls.Add(this.nordabexLabel3);
            this.From.Controls.Add(this.nordabexLabel4);
            this.From.DatePickerCausesValidation = true;
            this.From.DatePickerEnabled = true;
            this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.From.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerWidth = 90;
            this.From.IsMandatory = false;
            this.From.IsRequired = false;
            this.From.LabelText = "From:";
            this.From.LabelWidth = 34;
            this.From.Location = new System.Drawing.Point(10, 20);
            this.From.Name = "From";
            this.From.Operator = ValidationCompareOperator.LessThanEqual;
            this.From.ShowUpDown = false;
            this.From.Size = new System.Drawing.Size(90, 36);
            this.From.TabIndex = 230;
            this.From.Tag = "ldpDateRangeInitial";
            this.From.ValueToCompare = null;
            // 
            // DueBeforeDate
            // 
            this.DueBeforeDate.CompareWith = this.To;
            this.DueBeforeDate.Controls.Add(this.nordabexLabel3);
            this.DueBeforeDate.Controls.Add(this.nordabexLabel4);
            this.DueBeforeDate.DatePickerCausesValidation = false;
            this.DueBeforeDate.DatePickerEnabled = true;
            this.DueBeforeDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DueBeforeDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.DueBeforeDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DueBeforeDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DueBeforeDate.DatePickerWidth = 90;
            this.DueBeforeDate.IsMandatory = false;
            this.DueBeforeDate.IsRequired = false;
            this.DueBeforeDate.LabelText = "Due Before Date:";
            this.DueBeforeDate.LabelWidth = 34;
            this.DueBeforeDate.Location = new System.Drawing.Point(10, 20);
            this.DueBeforeDate.Name = "Due Before Date:";
            this.DueBeforeDate.Operator = ValidationCompareOperator.LessThanEqual;
            this.DueBeforeDate.ShowUpDown = false;
            this.DueBeforeDate.Size = new System.Drawing.Size(90, 36);
            this.DueBeforeDate.TabIndex = 230;
            this.DueBeforeDate.Tag = "DueBeforeDate";
            this.DueBeforeDate.ValueToCompare = null;
            this.DueBeforeDate.Visible = false;
            // 
            // nordabexLabel3
            // 
            this.nordabexLabel3.AutoSize = true;
            this.nordabexLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel3.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel3.Name = "nordabexLabel3";
            this.nordabexLabel3.Size = new System.Drawing.Size(33, 16);
            this.nordabexLabel3.TabIndex = 0;
            this.nordabexLabel3.Text = "From:";
            // 
            // nordabexLabel4
            // 
            this.nordabexLabel4.AutoSize = true;
            this.nordabexLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexLabel4.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel4.Name = "nordabexLabel4";
            this.nordabexLabel4.Size = new System.Drawing.Size(0, 16);
            this.nordabexLabel4.TabIndex = 1;
            // 
            // saveDeliquencyDialog
            // 
            this.saveDeliquencyDialog.DefaultExt = "txt";
            // 
            // PaymentArrangement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpArrDate);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpAmsType);
            this.Controls.Add(this.grpReportType);
            this.Name = "PaymentArrangement";
            this.Tag = "PaymentArrangement";
            this.Text = "Payment Arrangement Notice";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpAmsType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpArrDate, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpAmsType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpArrDate.ResumeLayout(false);
            this.To.ResumeLayout(false);
            this.From.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Both pre-break notices filter on one due-before date, so the From/To range is hidden and
        /// disabled. The broken notice filters on the range instead. DueBeforeDate is reset to
        /// today in both branches, so a value picked earlier is lost on each switch; any other
        /// report type leaves the controls unchanged.
        /// </summary>
        private void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTypeEnum reportType = this.GetSelectedReportType();
            switch (reportType)
            {
                case ReportTypeEnum.PaymentArrangementPreBreakArrNotice:
                case ReportTypeEnum.PaymentArrangementPreBreakBrokenNotice:
                    this.To.Enabled = false;
                    this.To.Visible = false;
                    this.From.Enabled = false;
                    this.From.Visible = false;
                    this.DueBeforeDate.Enabled = true;
                    this.DueBeforeDate.DatePickerValue = DateTime.Today;
                    this.DueBeforeDate.Visible = true;
                    break;
                case ReportTypeEnum.PaymentArrangementBrokenNotice:
                    this.To.Enabled = true;
                    this.To.Visible = true;
                    this.From.Enabled = true;
                    this.From.Visible = true;
                    this.DueBeforeDate.Enabled = false;
                    this.DueBeforeDate.DatePickerValue = DateTime.Today;
                    this.DueBeforeDate.Visible = false;
                    break;
            }
        }

        #region Override Methods

        /// <summary>
        /// Any exception is shown to the user and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            var retVal = true;
            try
            {
                // Loads the company's limit options into the shared limit controls of the base
                // form; the second call supplies the dataset whose SortOrder table fills the sort
                // combo.
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                var dsReportData = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.InterestNoticePrepopulate());

                this.cboReportType.DisplayMember = "DisplayName";
                this.cboReportType.ValueMember = "ReportType";

                // The three report types are built locally rather than fetched; list order is the
                // order shown, and display names come from resource strings.
                var reportTypes = new BindingList<ArrangementNoticeReportType>();

                reportTypes.AddRange(new List<ArrangementNoticeReportType>()
                {
                    new ArrangementNoticeReportType{ DisplayName = ResourceHolder.GetString("PaymentArrangement.PreBreakNotice"), ReportType = ReportTypeEnum.PaymentArrangementPreBreakArrNotice},
                    new ArrangementNoticeReportType{ DisplayName = ResourceHolder.GetString("PaymentArrangement.PreBreakArrangement"), ReportType = ReportTypeEnum.PaymentArrangementPreBreakBrokenNotice},
                    new ArrangementNoticeReportType{ DisplayName = ResourceHolder.GetString("PaymentArrangement.BrokenArrangementNotice"), ReportType = ReportTypeEnum.PaymentArrangementBrokenNotice}
                });

                this.cboReportType.DataSource = reportTypes;

                // Starts on the first pre-break notice, which uses the due-before date.
                this.cboReportType.SelectedValue = ReportTypeEnum.PaymentArrangementPreBreakArrNotice;

                this.cboSortOrder.DataSource = dsReportData.Tables["SortOrder"];
                // Members are given in upper case, so the bound SortOrder table is addressed as
                // CONST_NAME for the text and CONST_VAL for the value that GetOrderBy stores.
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();
                this.cboSortOrder.ValueMember = "const_val".ToUpper();              

                var dtbAMSTypes = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objEIUtils => objEIUtils.ListAMSProviders());
                // Hosting providers are dropped so they cannot be chosen as an export target; the
                // remaining rows are bound with AMSType shown and AMSTypeID as value.
                foreach (DataRow row in dtbAMSTypes.Rows)
                {
                    if (row.GetValue<int>("AMSTypeID") == (int)AMSType.Hosting)
                    {
                        row.Delete();
                    }
                }

                this.cboAmsType.Bind(dtbAMSTypes, "AMSType", "AMSTypeID");
                // The handler is attached only after binding, so filling the combo does not toggle
                // the preview and print buttons.
                this.cboAmsType.SelectedValueChanged += new EventHandler(this.cboAmsType_SelectedValueChanged);
                // The AMS group shows only when the AMS interface is licensed; Export and
                // cboAmsType_SelectedValueChanged both test this visibility.
                this.grpAmsType.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.System), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Table names and column names end up in the XML built from the dataset, so renaming them
        /// changes what the server receives.
        /// </summary>
        private void CreateTables()
        {
            this.dtbStatement = new DataTable("tns");
            this.dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            this.dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));

            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Clear runs before adding, so the table always holds exactly one row per call.
        /// </summary>
        private void GetDates()
        {

            this.dtbStatement.Clear();
            var row = this.dtbStatement.NewRow();

            row["TranDateFrom"] = this.From.DatePickerValue;
            row["TranDateThrough"] = this.To.DatePickerValue;

            this.dtbStatement.Rows.Add(row);

        }

        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            var rowOrderBy = this.dtbSortOrder.NewRow();
            // Stores the bound value (CONST_VAL) and the text the user saw, both as strings.
            rowOrderBy["OrderBy"] = this.cboSortOrder.SelectedValue;
            rowOrderBy["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(rowOrderBy);
        }

        /// <summary>
        /// Conditions short-circuit, so ProcessAMS runs only when licensed, visible and a positive
        /// AMSTypeID is selected, e.g. an ID of 2. If ProcessAMS returns true the normal export is
        /// skipped; if it returns false (no row or no provider) the base export still runs.
        /// </summary>
        protected override void Export()
        {
            if (NORDABEXInit.IsLicensed(NORDABEXInit.AMSInterface)
                && this.grpAmsType.Visible
                && this.cboAmsType.SelectedValue != null
                && (int)this.cboAmsType.SelectedValue > 0
                && this.ProcessAMS())
            {
                return;
            }

            base.Export();
        }

        protected override bool PrepareReport()
        {
            // User and session are set on the base form before any data is requested.
            this.UserID = NORDABEXInit.UserIDNo;
            this.SessionId = NORDABEXInit.SessionID;

            var dsPreUpdateData = this.SetBaseSource();

            var ReportType = this.GetSelectedReportType();

            // The enum's integer value doubles as the report ID and as the key for looking up the
            // report document name, with the company ID and 0.
            this.ReportID = ((int)ReportType).ToString();

            this.PrepareReportDocumentName(r => r.GetReportDocumentName((int)ReportType, NORDABEXInit.CompanyID, 0));


            // Pre-break notices send the due-before date; the broken notice sends the From and To
            // dates. Any other type returns false without fetching data.
            switch (ReportType)
            {
                case ReportTypeEnum.PaymentArrangementPreBreakArrNotice:
                case ReportTypeEnum.PaymentArrangementPreBreakBrokenNotice:
                    this.PrepareReportData(r => r.GetReportDataForNotices((int)ReportType, NORDABEXInit.CompanyID, dsPreUpdateData.GetXml(), this.DueBeforeDate.DatePickerValue, true, Common.Utilities.ReportQueryID, true, true, false, false));
                    break;
                case ReportTypeEnum.PaymentArrangementBrokenNotice:
                    this.PrepareReportData(r => r.GetReportDataForNotices2((int)ReportType, NORDABEXInit.CompanyID, dsPreUpdateData.GetXml(), this.From.DatePickerValue, this.To.DatePickerValue, true, Common.Utilities.ReportQueryID, true));
                    break;
                default:                    
                    return false;
            }                        

            return true;
        }

        /// <summary>
        /// The sort and date tables are refreshed first, then the sort table is appended to the
        /// limit-options dataset, which becomes the report data source and whose XML is sent in
        /// PrepareReport.
        /// </summary>
        private DataSet SetBaseSource()
        {

            this.GetOrderBy();
            this.GetDates();

            DataSet dsBaseSource = this.GetLimitOptions(true);
            dsBaseSource.Tables.Add(this.dtbSortOrder);
            this.SetDataSource(dsBaseSource);
            return dsBaseSource;
        }

        /// <summary>
        /// Unboxes SelectedValue directly, so it needs the bound combo to have a selection; a null
        /// value would throw rather than return a default.
        /// </summary>
        private ReportTypeEnum GetSelectedReportType()
        {
            return (ReportTypeEnum)this.cboReportType.SelectedValue;
        }

        /// <summary>
        /// Each parameter is set only when the loaded report defines it. Clearing CurrentValues
        /// before Add keeps exactly one value per parameter. prmFromDate holds the due-before date
        /// for pre-break notices and From for the broken notice; for any other type its value is
        /// left unset. prmToDate and prmDisconnectDate both take To, prmAsOfDate takes the
        /// due-before date, and prmDelinquencyType a fixed letter type.
        /// </summary>
        protected override void SetParams()
        {
            var reportType = this.GetSelectedReportType();

            var parameter = this.Report.ParameterFields.Find("prmFromDate", null);

            if (parameter != null)
            {
                parameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();

                switch (reportType)
                {
                    case ReportTypeEnum.PaymentArrangementPreBreakArrNotice:
                    case ReportTypeEnum.PaymentArrangementPreBreakBrokenNotice:
                        this.objDiscerete.Value = this.DueBeforeDate.DatePickerValue;
                        break;
                    case ReportTypeEnum.PaymentArrangementBrokenNotice:
                        this.objDiscerete.Value = this.From.DatePickerValue;
                        break;                    
                }

                parameter.CurrentValues.Add(this.objDiscerete);
            }

            parameter = null;
            parameter = this.Report.ParameterFields.Find("prmToDate", null);

            if (parameter != null)
            {
                parameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.To.DatePickerValue;
                parameter.CurrentValues.Add(this.objDiscerete);
            }

            parameter = null;
            parameter = this.Report.ParameterFields.Find("prmAsOfDate", null);

            if (parameter != null)
            {
                parameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.DueBeforeDate.DatePickerValue;
                parameter.CurrentValues.Add(this.objDiscerete);
            }

            parameter = null;
            parameter = this.Report.ParameterFields.Find("prmDisconnectDate", null);

            if (parameter != null)
            {
                parameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.To.DatePickerValue;
                parameter.CurrentValues.Add(this.objDiscerete);
            }

            parameter = null;
            parameter = this.Report.ParameterFields.Find("prmDelinquencyType", null);

            if (parameter != null)
            {
                parameter.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = (int)LetterType.DeliquenyReminder;
                parameter.CurrentValues.Add(this.objDiscerete);
            }

        }

        /// <summary>
        /// Returns false when no combo row is selected or no provider exists for the type, letting
        /// Export fall back to the normal report. Otherwise it returns true even when the provider
        /// reports errors; those are shown in an error report owned by this form's owner.
        /// </summary>
        private bool ProcessAMS()
        {
            var ReportType = this.GetSelectedReportType();

            var rowView = this.cboAmsType.SelectedItem as DataRowView;
            if (rowView == null)
            {
                return false;
            }

            // The ID is parsed from its string form, so a numeric ID maps to the enum even without
            // a named member.
            var amsType = (AMSType)Enum.Parse(typeof(AMSType), rowView["AMSTypeID"].ToString());
            var provider = AmsClientManager.Instance.GetProvider(amsType);

            if (provider == null)
            {
                return false;
            }

            // Only the sort table is refreshed here; the dataset carries limit options, sort order
            // and a ChargeDueBefore table initially holding the due-before date.
            this.GetOrderBy();
            var dsBaseSource = this.GetLimitOptions(true);
            dsBaseSource.Tables.Add(this.dtbSortOrder);

            var dtbChgDueBefore = new DataTable("ChargeDueBefore");
            DataColumn dtcParamValue = new DataColumn("ChargeDueBefore", typeof(DateTime));
            dtbChgDueBefore.Columns.Add(dtcParamValue);
            var newRow = dtbChgDueBefore.NewRow();
            newRow[0] = this.DueBeforeDate.DatePickerValue;
            dtbChgDueBefore.Rows.Add(newRow);
            dsBaseSource.Tables.Add(dtbChgDueBefore);                                                                                       

            ModelCollection<AmsError> errors = new ModelCollection<AmsError>();

            switch (ReportType)
            {
                case ReportTypeEnum.PaymentArrangementPreBreakArrNotice:
                    errors = provider.ProcessAMS(this, dsBaseSource.GetXml(), amsType, AMSExportType.PreBreakArrangementNoticeWithFee, false);
                    break;
                case ReportTypeEnum.PaymentArrangementPreBreakBrokenNotice:
                    errors = provider.ProcessAMS(this, dsBaseSource.GetXml(), amsType, AMSExportType.PreBreakArrangement, false);
                    break;
                // For the broken notice the From date goes in a TranMasterDate table and
                // ChargeDueBefore is overwritten with To. Removing and re-adding ChargeDueBefore
                // moves it after TranMasterDate, so it comes last in the XML passed to the
                // provider.
                case ReportTypeEnum.PaymentArrangementBrokenNotice:
                    var dtbArrangementDates = new DataTable("TranMasterDate");
                    DataColumn dtcParamValueFrom = new DataColumn("TranMasterDate", typeof(DateTime));
                    dtbArrangementDates.Columns.Add(dtcParamValueFrom);
                    newRow = dtbArrangementDates.NewRow();
                    newRow[0] = this.From.DatePickerValue;
                    dtbArrangementDates.Rows.Add(newRow);
                    dsBaseSource.Tables.Add(dtbArrangementDates);

                    dtbChgDueBefore.Rows[0][0] = this.To.DatePickerValue;

                    dsBaseSource.Tables.Remove("ChargeDueBefore");
                    dsBaseSource.Tables.Add(dtbChgDueBefore);

                    errors = provider.ProcessAMS(this, dsBaseSource.GetXml(), amsType, AMSExportType.BrokenArrangement, false);
                    break;                
            }

            if (errors != null && errors.Count > 0)
            {
                Common.Utilities.GenerateAmsErrorReport(errors, this.Owner);
            }

            return true;
        }

        /// <summary>
        /// Both range pickers start at today. CreateTables must run here because GetOrderBy and
        /// GetDates write into the tables it creates and would fail on null fields before it.
        /// </summary>
        public override void FormLoad()
        {
            this.From.DatePickerValue = DateTime.Today;
            this.To.DatePickerValue = DateTime.Today;
            this.CreateTables();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Does nothing while the AMS group is hidden. With a positive AMS type selected, preview
        /// and print are hidden because output goes to the provider; a null, zero or negative value
        /// shows them again, and print always follows preview.
        /// </summary>
        private void cboAmsType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!this.grpAmsType.Visible)
            {
                return;
            }

            this.rbgReportBar.PreviewBtnVisible = this.cboAmsType.SelectedValue == null || !((int)this.cboAmsType.SelectedValue > 0);
            this.rbgReportBar.PrintBtnVisible = this.rbgReportBar.PreviewBtnVisible;
        }

        #endregion

        /// <summary>
        /// Builds a fresh one-row tblTranMaster table of the From/To range; AcceptChanges leaves
        /// the row in the Unchanged state.
        /// </summary>
        private DataTable GetTranDates()
        {
            var dtbDates = new DataTable("tblTranMaster")
            {
                Columns =
                           {
                               { "TranDateFrom", typeof(DateTime) },
                               { "TranDateThrough", typeof(DateTime) }
                           }
            };

            var dr = dtbDates.NewRow();

            dr["TranDateFrom"] = this.From.DatePickerValue;
            dr["TranDateThrough"] = this.To.DatePickerValue;

            dtbDates.Rows.Add(dr);
            dtbDates.AcceptChanges();
            return dtbDates;
        }

        /// <summary>
        /// Item bound to the report-type combo: DisplayName is shown and ReportType is the
        /// SelectedValue that GetSelectedReportType unboxes.
        /// </summary>
        private class ArrangementNoticeReportType: ModelBase
        {
            public String DisplayName
            {
                get;
                set;
            }

            public ReportTypeEnum ReportType
            {
                get;
                set;
            }
        }
    }
}
