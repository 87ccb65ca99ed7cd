/*
 * Builds the Customer Payment History report from user choices on one form. PreLoadData makes two
 * remote calls: one for the base limit options, and one that returns a DataSet of named tables,
 * which it binds to the sort, report type, user, payment method and payment source controls.
 * PrepareReport picks the report document, turns the checked items and the date and amount inputs
 * into small DataTables, adds them to the base limit DataSet, and sends that DataSet's XML with
 * the report data request. SetParams fills the report's Crystal parameters with the raw dates and
 * readable lists. CreateTables, run by FormLoad, must run before PrepareReport, because GetOrderBy
 * refills the table it creates.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Creates the Customer Payment History Report
    /// </summary>
    public class CustomerPaymentHistory : FWK.UI.NordabexReportBaseForm
    {
        #region IControlForm Members
        private FWK.UI.GroupBox.NordabexGroupBox grpTranDateRange;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private FWK.UI.ComboBox.NordabexCombo cboReportType;
        private FWK.UI.GroupBox.NordabexGroupBox grpPayType;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstPayType;
        private FWK.UI.GroupBox.NordabexGroupBox grpPaymentSource;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstPaymentSource;
        private FWK.UI.GroupBox.NordabexGroupBox grpFilterBy;
        private FWK.UI.CheckedListBox.NordabexCheckedListBox lstUser;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filter tables that PrepareReport adds to the outgoing DataSet. Each Get method creates
        /// its table anew on every call, except dtbSortOrder, which CreateTables creates once and
        /// GetOrderBy refills.
        /// </summary>
        private DataTable dtbSortOrder, dtbPayMaster, master, dtbPayMethod, dtbPaymentSource, dtbUser;
        /// <summary>
        /// Reused by SetParams: a new discrete value is assigned to it for each report parameter it
        /// fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgThroughAmount;
        private FWK.UI.Label.NordabexLabel NordabexLabel;
        private FWK.UI.Label.NordabexLabel lblMandatory;
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgFromAmount;
        private FWK.UI.Label.NordabexLabel object_6383ac66_7df6_498d_a642_e9f47a2cef85;
        private FWK.UI.Label.NordabexLabel object_128dd88a_913f_4c06_962c_a8dac8cfdc2b;
        private FWK.UI.CheckBox.NordabexCheckBox chkAmountFilter;
        private FWK.UI.RadioButton.NordabexRadioButton rbtDateCreated;
        private FWK.UI.RadioButton.NordabexRadioButton rbtTranDate;
        private FWK.UI.Button.ImageButton btnDeselect;
        private FWK.UI.Button.ImageButton btnSelectAll;
        /// <summary>
        /// Number format of the culture current at construction, used by PreLoadData to show the
        /// zero starting amounts as currency.
        /// </summary>
        NumberFormatInfo numberFormatInfo;
        /// <summary>
        /// Separator that the Get…Parameter methods put between item names, each time followed by
        /// strSpace.
        /// </summary>
        private String strORSeperator = ",";
        private String strSpace = " ";
        /// <summary>
        /// Text passed to a report parameter when no item in that list is checked.
        /// </summary>
        private String strAll = "All";
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor for the CustomerPaymentHistory
        /// </summary>
        public CustomerPaymentHistory()
        {
            // InitializeComponent must run first, because every control field is null until it
            // creates it.
            this.InitializeComponent();
            // Starting value only; PreLoadData sets the range again to today at midnight through
            // 23:59:59.
            this.ldpFrom.DatePickerValue = DateTime.Now;
            CultureInfo ci = CultureInfo.CurrentCulture;
            this.numberFormatInfo = ci.NumberFormat;
        }
        #endregion
        #region Overriden Form Class Methods

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the container that the designer passed to most of the child controls,
            // so disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion
        #region InitializeComponent
        /// <summary>
        /// This method initializes the CustomerPaymentHistory form
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.rbtDateCreated = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            this.rbtTranDate = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            this.ltgThroughAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.ltgFromAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.chkAmountFilter = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpPayType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grpPaymentSource = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.btnDeselect = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lstPayType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            this.lstPaymentSource = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            this.lstUser = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(components);
            this.grpFilterBy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTranDateRange.SuspendLayout();
            this.ltgThroughAmount.SuspendLayout();
            this.ltgFromAmount.SuspendLayout();
            this.grpPayType.SuspendLayout();
            this.grpPaymentSource.SuspendLayout();
            this.grpFilterBy.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(380, 523);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(21, 523);
            this.pbrProcess.Size = new System.Drawing.Size(337, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(620, 523);
            // 
            // grpTranDateRange
            // 
            this.grpTranDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranDateRange.Controls.Add(this.rbtDateCreated);
            this.grpTranDateRange.Controls.Add(this.rbtTranDate);
            this.grpTranDateRange.Controls.Add(this.ltgThroughAmount);
            this.grpTranDateRange.Controls.Add(this.ltgFromAmount);
            this.grpTranDateRange.Controls.Add(this.chkAmountFilter);
            this.grpTranDateRange.Controls.Add(this.ldpTo);
            this.grpTranDateRange.Controls.Add(this.ldpFrom);
            this.grpTranDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpTranDateRange.Name = "grpTranDateRange";
            this.grpTranDateRange.Size = new System.Drawing.Size(327, 158);
            this.grpTranDateRange.TabIndex = 200;
            this.grpTranDateRange.TabStop = false;
            this.grpTranDateRange.Tag = "grpTransactionDateRange";
            this.grpTranDateRange.Text = "Transaction date range";
            // 
            // rbtDateCreated
            // 
            this.rbtDateCreated.AutoSize = true;
            this.rbtDateCreated.Location = new System.Drawing.Point(165, 20);
            this.rbtDateCreated.Name = "rbtDateCreated";
            this.rbtDateCreated.Size = new System.Drawing.Size(126, 17);
            this.rbtDateCreated.TabIndex = 185;
            this.rbtDateCreated.Text = "Limit by Date Created";
            this.rbtDateCreated.UseVisualStyleBackColor = true;
            this.rbtDateCreated.ViewEnabled = false;
            // 
            // rbtTranDate
            // 
            this.rbtTranDate.AutoSize = true;
            this.rbtTranDate.Checked = true;
            this.rbtTranDate.Location = new System.Drawing.Point(10, 20);
            this.rbtTranDate.Name = "rbtTranDate";
            this.rbtTranDate.Size = new System.Drawing.Size(145, 17);
            this.rbtTranDate.TabIndex = 184;
            this.rbtTranDate.TabStop = true;
            this.rbtTranDate.Text = "Limit by Transaction Date";
            this.rbtTranDate.UseVisualStyleBackColor = true;
            this.rbtTranDate.ViewEnabled = false;
            this.rbtTranDate.CheckedChanged += new System.EventHandler(this.rbtTranDate_CheckedChanged);
            // 
            // ltgThroughAmount
            // 
            this.ltgThroughAmount.AllowNegative = false;
            this.ltgThroughAmount.Controls.Add(this.NordabexLabel);
            this.ltgThroughAmount.Controls.Add(this.lblMandatory);
            this.ltgThroughAmount.LabelText = "To:";
            this.ltgThroughAmount.Location = new System.Drawing.Point(165, 111);
            this.ltgThroughAmount.MaximumValue = new decimal(new int[] { 999999999, 0, 0, 131072 });
            this.ltgThroughAmount.Name = "ltgThroughAmount";
            this.ltgThroughAmount.Precision = ((byte)(10));
            this.ltgThroughAmount.Scale = ((byte)(2));
            this.ltgThroughAmount.Size = new System.Drawing.Size(67, 36);
            this.ltgThroughAmount.TabIndex = 190;
            this.ltgThroughAmount.TabStop = false;
            this.ltgThroughAmount.TextBoxEnabled = false;
            this.ltgThroughAmount.TextBoxText = "0.00";
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(23, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "To:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // ltgFromAmount
            // 
            this.ltgFromAmount.AllowNegative = false;
            this.ltgFromAmount.compareValidation = true;
            this.ltgFromAmount.Controls.Add(this.object_6383ac66_7df6_498d_a642_e9f47a2cef85);
            this.ltgFromAmount.Controls.Add(this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b);
            this.ltgFromAmount.ControlToCompare = this.ltgThroughAmount;
            this.ltgFromAmount.LabelText = "From:";
            this.ltgFromAmount.Location = new System.Drawing.Point(10, 111);
            this.ltgFromAmount.MaximumValue = new decimal(new int[] { 999999999, 0, 0, 131072 });
            this.ltgFromAmount.Name = "ltgFromAmount";
            this.ltgFromAmount.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ltgFromAmount.Precision = ((byte)(10));
            this.ltgFromAmount.Scale = ((byte)(2));
            this.ltgFromAmount.Size = new System.Drawing.Size(67, 36);
            this.ltgFromAmount.TabIndex = 189;
            this.ltgFromAmount.TabStop = false;
            this.ltgFromAmount.TextBoxEnabled = false;
            this.ltgFromAmount.TextBoxText = "0.00";
            // 
            // object_6383ac66_7df6_498d_a642_e9f47a2cef85
            // 
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.IsLabelFromResource = true;
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.Location = new System.Drawing.Point(0, 0);
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.Name = "object_6383ac66_7df6_498d_a642_e9f47a2cef85";
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.Size = new System.Drawing.Size(33, 13);
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.TabIndex = 0;
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85.Text = "From:";
            // 
            // object_128dd88a_913f_4c06_962c_a8dac8cfdc2b
            // 
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b.IsLabelFromResource = true;
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b.Location = new System.Drawing.Point(50, 0);
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b.Name = "object_128dd88a_913f_4c06_962c_a8dac8cfdc2b";
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b.Size = new System.Drawing.Size(0, 13);
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b.TabIndex = 1;
            // 
            // chkAmountFilter
            // 
            this.chkAmountFilter.AutoSize = true;
            this.chkAmountFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAmountFilter.Location = new System.Drawing.Point(10, 87);
            this.chkAmountFilter.Name = "chkAmountFilter";
            this.chkAmountFilter.Size = new System.Drawing.Size(107, 18);
            this.chkAmountFilter.TabIndex = 188;
            this.chkAmountFilter.Text = "Filter by Amount";
            this.chkAmountFilter.UseVisualStyleBackColor = false;
            this.chkAmountFilter.CheckedChanged += new System.EventHandler(this.chkAmountFilter_CheckedChanged);
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(165, 45);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpTo.Size = new System.Drawing.Size(154, 36);
            this.ldpTo.TabIndex = 187;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 45);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ldpFrom.Size = new System.Drawing.Size(149, 36);
            this.ldpFrom.TabIndex = 186;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpPayType
            // 
            this.grpPayType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPayType.Controls.Add(this.btnDeselect);
            this.grpPayType.Controls.Add(this.btnSelectAll);
            this.grpPayType.Controls.Add(this.lstPayType);
            this.grpPayType.Location = new System.Drawing.Point(368, 174);
            this.grpPayType.Name = "grpPayType";
            this.grpPayType.Size = new System.Drawing.Size(327, 128);
            this.grpPayType.TabIndex = 230;
            this.grpPayType.TabStop = false;
            this.grpPayType.Tag = "grpPayType";
            this.grpPayType.Text = "Select transactions";
            // 
            // grpPaymentSource
            // 
            this.grpPaymentSource.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPaymentSource.Controls.Add(this.lstPaymentSource);
            this.grpPaymentSource.Location = new System.Drawing.Point(10, 420);
            this.grpPaymentSource.Name = "grpPaymentSource";
            this.grpPaymentSource.Size = new System.Drawing.Size(348, 128);
            this.grpPaymentSource.TabIndex = 230;
            this.grpPaymentSource.TabStop = false;
            this.grpPaymentSource.Tag = "grpPaymentSource";
            this.grpPaymentSource.Text = "Select payment sources";
            // 
            // btnDeselect
            // 
            this.btnDeselect.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.BorderSize = 0;
            this.btnDeselect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselect.Location = new System.Drawing.Point(294, 81);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ParentElement = null;
            this.btnDeselect.Size = new System.Drawing.Size(25, 25);
            this.btnDeselect.TabIndex = 192;
            this.btnDeselect.Tag = "ocgDeselect";
            this.btnDeselect.UseVisualStyleBackColor = false;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAll.Location = new System.Drawing.Point(294, 38);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAll.TabIndex = 191;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lstPayType
            // 
            this.lstPayType.CheckMember = null;
            this.lstPayType.CheckOnClick = true;
            this.lstPayType.Location = new System.Drawing.Point(10, 23);
            this.lstPayType.Name = "lstPayType";
            this.lstPayType.ScrollAlwaysVisible = true;
            this.lstPayType.Size = new System.Drawing.Size(278, 94);
            this.lstPayType.TabIndex = 193;
            // 
            // lstUser
            // 
            this.lstUser.CheckMember = null;
            this.lstUser.CheckOnClick = true;
            this.lstUser.Location = new System.Drawing.Point(10, 20);
            this.lstUser.Name = "lstUser";
            this.lstUser.ScrollAlwaysVisible = true;
            this.lstUser.Size = new System.Drawing.Size(278, 64);
            this.lstUser.TabIndex = 194;
            this.lstUser.Tag = "lcgUser";
            // 
            // lstPaymentSource
            // 
            this.lstPaymentSource.CheckMember = null;
            this.lstPaymentSource.CheckOnClick = true;
            this.lstPaymentSource.Location = new System.Drawing.Point(10, 23);
            this.lstPaymentSource.Name = "lstPaymentSource";
            this.lstPaymentSource.ScrollAlwaysVisible = true;
            this.lstPaymentSource.Size = new System.Drawing.Size(328, 94);
            this.lstPaymentSource.TabIndex = 193;
            // 
            // grpFilterBy
            // 
            this.grpFilterBy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFilterBy.Controls.Add(this.lstUser);
            this.grpFilterBy.Location = new System.Drawing.Point(368, 305);
            this.grpFilterBy.Name = "grpFilterBy";
            this.grpFilterBy.Size = new System.Drawing.Size(327, 98);
            this.grpFilterBy.TabIndex = 260;
            this.grpFilterBy.TabStop = false;
            this.grpFilterBy.Tag = "grpUser";
            this.grpFilterBy.Text = "s";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 466);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(327, 51);
            this.grpReportType.TabIndex = 9992;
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
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(283, 21);
            this.cboReportType.TabIndex = 9993;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 409);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(327, 51);
            this.grpSortOrder.TabIndex = 9990;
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
            this.cboSortOrder.TabIndex = 9991;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // CustomerPaymentHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(704, 557);
            this.Controls.Add(this.grpFilterBy);
            this.Controls.Add(this.grpPayType);
            this.Controls.Add(this.grpPaymentSource);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpTranDateRange);
            this.Name = "CustomerPaymentHistory";
            this.Tag = "CustomerPaymentHistory";
            this.Text = "Customer Payment History";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpTranDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpPayType, 0);
            this.Controls.SetChildIndex(this.grpPaymentSource, 0);
            this.Controls.SetChildIndex(this.grpFilterBy, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTranDateRange.ResumeLayout(false);
            this.grpTranDateRange.PerformLayout();
            this.ltgThroughAmount.ResumeLayout(false);
            this.ltgThroughAmount.PerformLayout();
            this.ltgFromAmount.ResumeLayout(false);
            this.ltgFromAmount.PerformLayout();
            this.grpPayType.ResumeLayout(false);
            this.grpPaymentSource.ResumeLayout(false);
            this.grpFilterBy.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Preload Method
        /// <summary>
        /// This method initializes the form with the default values and user limits
        /// if user has limits, else populate all users
        /// </summary>
        public override bool PreLoadData()
        {
            // Stays true unless one of the catch blocks runs. On false the user has already seen
            // the error message.
            var blnPreload = true;
            try
            {
                // Loads the company's limit options and hands them to the base form's shared limit
                // controls.
                this.PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // A single call returns every lookup below as a named table of one DataSet. A
                // missing table gives a null lookup, which the general catch reports.
                DataSet dstPrePopulateReport = RemoteObjects.Invoke(
                    (IReport objReportUtils) => objReportUtils.CustomerPaymentHistoryPrepopulate(NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));

                // Populate Sort Order By Combo
                this.cboSortOrder.DataSource = dstPrePopulateReport.Tables["SortOrder"];
                // The member names used are the upper-cased strings CONST_VAL and CONST_NAME. The
                // value member becomes the OrderBy cell that GetOrderBy writes.
                this.cboSortOrder.ValueMember = "const_val".ToUpper();
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();
                // Clear and repopulate the Report Type Combo Box
                this.cboReportType.DataSource = dstPrePopulateReport.Tables["ReportView"];
                // Columns are bound by position: column 1 is shown and column 0 is the value.
                // PrepareReport parses that value with int.Parse, so it must be a whole number.
                this.cboReportType.DisplayMember = dstPrePopulateReport.Tables["ReportView"].Columns[1].ColumnName;
                this.cboReportType.ValueMember = dstPrePopulateReport.Tables["ReportView"].Columns[0].ColumnName;
                // Clear and Repopulate the User Box
                this.lstUser.DisplayMember = "UserID";
                this.lstUser.ValueMember = "UserIDNo";
                this.lstUser.DataSource = dstPrePopulateReport.Tables["Users"];
                // Clear and Repopulate the PayType Box
                this.lstPayType.DisplayMember = dstPrePopulateReport.Tables["PaymentMethods"].Columns[1].ToString();
                this.lstPayType.ValueMember = dstPrePopulateReport.Tables["PaymentMethods"].Columns[0].ToString();
                this.lstPayType.DataSource = dstPrePopulateReport.Tables["PaymentMethods"];
                // Same binding for payment sources. GetPaymentSource reads PaymentSourceID by
                // name.
                this.lstPaymentSource.DisplayMember = dstPrePopulateReport.Tables["PaymentSource"].Columns[1].ToString();
                this.lstPaymentSource.ValueMember = dstPrePopulateReport.Tables["PaymentSource"].Columns[0].ToString();
                this.lstPaymentSource.DataSource = dstPrePopulateReport.Tables["PaymentSource"];
                // Ends the range at 23:59:59 today, so date-created mode, which keeps times,
                // covers the whole day. The From value is midnight today.
                this.ldpTo.DatePickerValue = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
                this.ldpFrom.DatePickerValue = DateTime.Today;
                // Shows zero as currency in the captured culture, for example "$0.00" under en-US.
                // GetDatesAndAmounts parses this text back with NumberStyles.Currency.
                ltgFromAmount.TextBoxText = decimal.Parse("0.00").ToString("c", this.numberFormatInfo);
                ltgThroughAmount.TextBoxText = decimal.Parse("0.00").ToString("c", this.numberFormatInfo);
            }
            catch (FacadeException facadeException)
            {
                // Facade errors show their own message. Any other exception goes through
                // CustomMessage as an unhandled error.
                MessageBox.Show(this, facadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreload = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreload = false;
            }
            return blnPreload;
        }
        #endregion
        #region CreateTables
        /// <summary>
        /// This method creates the datatables for the dataset
        /// </summary>
        private void CreateTables()
        {
            // The table name SortBy and these two columns become the element names of the sort
            // choice in the DataSet XML.
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }
        #endregion
        #region GetDatesAndAmounts
        /// <summary>
        /// This method gets the date and amount values from the user
        /// </summary>
        private void GetDatesAndAmounts()
        {
            // Creates both tables afresh on each call. The radio button decides where the dates
            // go: transaction dates go into "master", date-created values into tblPayMaster.
            this.master = new DataTable("master");
            dtbPayMaster = new DataTable("tblPayMaster");
            if (this.rbtTranDate.Checked)
            {
                master.Columns.Add("TranDateFrom", typeof(DateTime));
                master.Columns.Add("TranDateThrough", typeof(DateTime));
            }
            else
            {
                dtbPayMaster.Columns.Add("DateCreatedFrom", typeof(DateTime));
                dtbPayMaster.Columns.Add("DateCreatedThrough", typeof(DateTime));
            }
            // The amount columns are always in tblPayMaster, whichever date mode is chosen.
            dtbPayMaster.Columns.Add("AmountFrom", typeof(Decimal));
            dtbPayMaster.Columns.Add("AmountThrough", typeof(Decimal));
            dtbPayMaster.Clear();
            this.master.Clear();
            DataRow drPayMaster = dtbPayMaster.NewRow();
            DataRow drPayMaster2 = this.master.NewRow();
            if (this.rbtTranDate.Checked)
            {
                // .Date drops the time, because transaction-date mode shows only the day.
                // Date-created mode below keeps the full picker time.
                drPayMaster2["TranDateFrom"] = ldpFrom.DatePickerValue.Date;
                drPayMaster2["TranDateThrough"] = ldpTo.DatePickerValue.Date;
            }
            else
            {
                drPayMaster["DateCreatedFrom"] = ldpFrom.DatePickerValue;
                drPayMaster["DateCreatedThrough"] = ldpTo.DatePickerValue;
            }
            // When the filter is off, both amount cells stay DBNull. DataSet.GetXml leaves null
            // columns out, so no amount bounds are sent. Under en-US, "$1,250.00" parses to
            // 1250.00.
            if (this.chkAmountFilter.Checked)
            {
                drPayMaster["AmountFrom"] = Decimal.Parse(ltgFromAmount.TextBoxText, NumberStyles.Currency);
                drPayMaster["AmountThrough"] = Decimal.Parse(ltgThroughAmount.TextBoxText, NumberStyles.Currency);
            }
            // Each table gets exactly one row. In transaction-date mode the tblPayMaster row holds
            // no values unless the amount filter is on.
            dtbPayMaster.Rows.Add(drPayMaster);
            this.master.Rows.Add(drPayMaster2);
        }
        #endregion
        #region GetOrderBy
        /// <summary>
        /// This method gets the user select Order by options pass it to the report
        /// </summary>
        private void GetOrderBy()
        {
            // Needs the table from CreateTables. It keeps a single row holding the selected
            // CONST_VAL and the visible text.
            dtbSortOrder.Clear();
            DataRow drWorkOrderSort = dtbSortOrder.NewRow();
            drWorkOrderSort["OrderBy"] = cboSortOrder.SelectedValue;
            drWorkOrderSort["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drWorkOrderSort);
        }
        #endregion
        #region GetUserCreated
        /// <summary>
        /// Gets the list of User the report has to be filtered on.
        /// </summary>
        private void GetUserCreated()
        {
            // Adds one row per checked user, in CheckedItems order. With none checked the table
            // has no rows.
            dtbUser = new DataTable("tblUser");
            dtbUser.Columns.Add("UserIDNo");
            {
                DataRow drUser;
                DataRowView objDataRow;
                for (int iLoop = 0; iLoop < lstUser.CheckedIndices.Count; iLoop++)
                {
                    drUser = dtbUser.NewRow();
                    objDataRow = (DataRowView)lstUser.CheckedItems[iLoop];
                    drUser["UserIDNo"] = objDataRow["UserIDNo"];
                    dtbUser.Rows.Add(drUser);
                    dtbUser.AcceptChanges();
                }
            }
        }
        #endregion
        #region GetPayMethod
        /// <summary>
        /// Gets the list of Pay Methods the report has to be filtered on.
        /// </summary>
        private void GetPayMethod()
        {
            // Unlike users, pay methods are packed into a single row of comma-joined IDs. For
            // example, checked IDs 3 and 7 give "3,7", and nothing checked gives one row with an
            // empty string.
            dtbPayMethod = new DataTable("tblPayMethod");
            dtbPayMethod.Columns.Add("PayMethodID");
            DataRow payMethodName = dtbPayMethod.NewRow();
            var payMethodIDs = string.Empty;
            for (int iLoop = 0; iLoop < lstPayType.CheckedIndices.Count; iLoop++)
            {
                DataRowView objDataRow = (DataRowView)lstPayType.CheckedItems[iLoop];
                payMethodIDs += objDataRow["PayMethodID"]?.ToString();
                // Adds the comma only between items, never after the last one.
                if (iLoop < lstPayType.CheckedIndices.Count - 1)
                {
                    payMethodIDs += ",";
                }
            }
            payMethodName["PayMethodID"] = payMethodIDs;
            dtbPayMethod.Rows.Add(payMethodName);
            dtbPayMethod.AcceptChanges();
        }
        #endregion
        #region GetPaymentSource
        /// <summary>
        /// Gets the list of Credit sources the report has to be filtered on.
        /// </summary>
        private void GetPaymentSource()
        {
            // Same single-row, comma-joined form as GetPayMethod. For example, source IDs 2 and 5
            // give "2,5".
            dtbPaymentSource = new DataTable("tblPaymentSource");
            dtbPaymentSource.Columns.Add("PaymentSourceID");
            DataRow PaymentSourceName = dtbPaymentSource.NewRow();
            var paymentSourceIDs = string.Empty;
            for (int iLoop = 0; iLoop < lstPaymentSource.CheckedIndices.Count; iLoop++)
            {
                DataRowView objDataRow = (DataRowView)lstPaymentSource.CheckedItems[iLoop];
                paymentSourceIDs += objDataRow["PaymentSourceID"]?.ToString();
                if (iLoop < lstPaymentSource.CheckedIndices.Count - 1)
                {
                    paymentSourceIDs += ",";
                }
            }
            PaymentSourceName["PaymentSourceID"] = paymentSourceIDs;
            dtbPaymentSource.Rows.Add(PaymentSourceName);
            dtbPaymentSource.AcceptChanges();
        }
        #endregion

        #region Form Action Methods.
        /// <summary>
        /// Form Action methods.
        /// </summary>
        #region FormLoad
        /// <summary>
        /// Form Load functionalities
        /// </summary>
        public override void FormLoad()
        {
            // Creates the sort table that GetOrderBy needs, then sets the picker format.
            // rbtTranDate starts checked, so the format is date only.
            CreateTables();
            SetDatePickerFormat();
        }
        #endregion
        #region PrepareReport
        /// <summary>
        /// PrepareReport functionalities
        /// </summary>
        /// <returns>true if sucess false if failed</returns>
        protected override bool PrepareReport()
        {
            // Chooses the report document from the report ID, the company and the selected report
            // type. A null SelectedValue would throw at ToString.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            // Each builder replaces the table field it owns from the current control state. All
            // must run before the tables are added below.
            GetUserCreated();
            GetPayMethod();
            GetPaymentSource();
            GetOrderBy();
            GetDatesAndAmounts();

            // Starts from the base limit DataSet, then adds the filter tables. Their table names
            // become element names in the XML sent below.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            dtsBaseSource.Tables.Add(this.dtbPayMaster);
            dtsBaseSource.Tables.Add(this.dtbPayMethod);
            dtsBaseSource.Tables.Add(this.dtbPaymentSource);
            dtsBaseSource.Tables.Add(this.dtbUser);
            dtsBaseSource.Tables.Add(this.master);
            // The assembled DataSet is passed to both SetDataSource and, as XML with the report
            // query ID, to the remote report data call.
            SetDataSource(dtsBaseSource);
            base.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Common.Utilities.ReportQueryID));
            // Always returns true. Failures in the steps above surface as exceptions to the
            // caller.
            return true;
        }

        #endregion
        #region SetParams
        /// <summary>
        /// This method sends the parameters to the report
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is looked up by name and filled only if the report layout defines it,
            // so a layout may leave out any of the five.
            ParameterField paramFld = Report.ParameterFields.Find("prmFromDate", null);
            if (paramFld != null)
            {
                paramFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Passes the raw picker value with its time, unlike the day-only dates written to
                // "master" in transaction-date mode.
                objDiscerete.Value = ldpFrom.DatePickerValue;
                paramFld.CurrentValues.Add(objDiscerete);
            }
            paramFld = null;
            paramFld = Report.ParameterFields.Find("prmToDate", null);
            if (paramFld != null)
            {
                paramFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                paramFld.CurrentValues.Add(objDiscerete);
            }
            paramFld = null;
            paramFld = Report.ParameterFields.Find("prmPayments", null);
            if (paramFld != null)
            {
                paramFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Readable list of checked pay methods, or "All".
                objDiscerete.Value = GetPaymentListParameter();
                paramFld.CurrentValues.Add(objDiscerete);
            }
            paramFld = null;
            paramFld = Report.ParameterFields.Find("prmUsers", null);
            if (paramFld != null)
            {
                paramFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Readable list of checked users, or "All".
                objDiscerete.Value = GetUserListParameter();
                paramFld.CurrentValues.Add(objDiscerete);
            }
            paramFld = null;
            paramFld = Report.ParameterFields.Find("prmPaymentSource", null);
            if (paramFld != null)
            {
                paramFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Readable list of checked payment sources, or "All".
                objDiscerete.Value = GetPaymentSourceParameter();
                paramFld.CurrentValues.Add(objDiscerete);
            }

        }
        #endregion
        #region GetPaymentListParameter
        /// <summary>
        /// This method gets the PayType list parameter for the Report
        /// </summary>
        /// <returns>returns the Formatted String containing PayType list</returns>
        private String GetPaymentListParameter()
        {
            // Walks every item in list order and joins the column-1 text of the checked ones. The
            // first is followed by a space, and each later one is preceded by ", ". Checking
            // "Cash" and "Check" gives "Cash , Check".
            StringBuilder strBuild = new StringBuilder();
            try
            {
                for (int i = 0; i < this.lstPayType.Items.Count; i++)
                {
                    if (lstPayType.GetItemChecked(i))
                    {
                        // The first-item test uses the trimmed builder text, so while it is still
                        // blank the next checked item is also treated as first.
                        if (strBuild.ToString().Trim() == string.Empty)
                        {
                            strBuild.Append(((DataRowView)this.lstPayType.Items[i])[1].ToString());
                            strBuild.Append(strSpace);
                        }
                        else
                        {
                            strBuild.Append(strORSeperator);
                            strBuild.Append(strSpace);
                            strBuild.Append(((DataRowView)this.lstPayType.Items[i])[1].ToString());
                        }
                    }
                }
                // Nothing checked means no filter, so the report shows "All".
                if (this.lstPayType.CheckedItems.Count == 0)
                {
                    strBuild.Append(strAll);
                }
            }
            catch (Exception ex)
            {
                // On error the message is shown and whatever text was built so far is returned.
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return strBuild.ToString();
        }
        #endregion
        #region GetPaymentSourceParameter
        /// <summary>
        /// This method gets the PaymentSource list parameter for the Report
        /// </summary>
        /// <returns>returns the Formatted String containing PaymentSource list</returns>
        private String GetPaymentSourceParameter()
        {
            // Same joining rules as GetPaymentListParameter, applied to payment sources. Nothing
            // checked gives "All".
            StringBuilder strBuild = new StringBuilder();
            try
            {
                for (int i = 0; i < this.lstPaymentSource.Items.Count; i++)
                {
                    if (lstPaymentSource.GetItemChecked(i))
                    {
                        if (strBuild.ToString().Trim() == string.Empty)
                        {
                            strBuild.Append(((DataRowView)this.lstPaymentSource.Items[i])[1].ToString());
                            strBuild.Append(strSpace);
                        }
                        else
                        {
                            strBuild.Append(strORSeperator);
                            strBuild.Append(strSpace);
                            strBuild.Append(((DataRowView)this.lstPaymentSource.Items[i])[1].ToString());
                        }
                    }
                }
                if (this.lstPaymentSource.CheckedItems.Count == 0)
                {
                    strBuild.Append(strAll);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return strBuild.ToString();
        }
        #endregion
        #region GetUserListParameter
        /// <summary>
        /// This method gets the UserFilter list parameter for the Report
        /// </summary>
        /// <returns>returns the Formatted String containing user list</returns>
        private String GetUserListParameter()
        {
            // Same joining rules, using column index 1 of each Users row, which is read by
            // position and not through the list's DisplayMember.
            StringBuilder strBuild = new StringBuilder();
            try
            {
                for (int i = 0; i < this.lstUser.Items.Count; i++)
                {
                    if (lstUser.GetItemChecked(i))
                    {
                        if (strBuild.ToString().Trim() == string.Empty)
                        {
                            strBuild.Append(((DataRowView)this.lstUser.Items[i])[1].ToString());
                            strBuild.Append(strSpace);
                        }
                        else
                        {
                            strBuild.Append(strORSeperator);
                            strBuild.Append(strSpace);
                            strBuild.Append(((DataRowView)this.lstUser.Items[i])[1].ToString());
                        }
                    }
                }
                if (this.lstUser.CheckedItems.Count == 0)
                {
                    strBuild.Append(strAll);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return strBuild.ToString();
        }
        #endregion
        #region chkAmountFilter_CheckedChanged
        /// <summary>
        /// This method makes the link between Amount Filter checkbox and the Amount fields.
        /// </summary>
        private void chkAmountFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Enables both amount boxes together and makes them mandatory only while the filter is
            // checked. Unchecking leaves their text but GetDatesAndAmounts then ignores it.
            this.ltgFromAmount.TextBoxEnabled = chkAmountFilter.Checked;
            this.ltgFromAmount.IsMandatory = chkAmountFilter.Checked;
            this.ltgThroughAmount.TextBoxEnabled = chkAmountFilter.Checked;
            this.ltgThroughAmount.IsMandatory = chkAmountFilter.Checked;

        }
        #endregion
        #region ltgFromAmount_TextBoxValidated
        /// <summary>
        /// This function changes the Textbbox text to Formatted string.
        /// </summary>
        private void ltgFromAmount_TextBoxValidated()
        {
            // Rewrites the From text as currency in the current culture. Blank text becomes 0, for
            // example "$0.00" under en-US.
            try
            {
                decimal decimalData = decimal.Zero;
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
                if (this.ltgFromAmount.TextBoxText.Trim() != "")
                {
                    decimalData = decimal.Parse(ltgFromAmount.TextBoxText, NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    decimalData = 0;
                }
                ltgFromAmount.TextBoxText = decimalData.ToString("c", numberFormatInfo);
            }
            catch (Exception exception)
            {
                // Text that cannot be parsed is cleared, focus returns to the box and the parse
                // error is shown.
                ltgFromAmount.TextBoxText = "";
                this.ltgFromAmount.Focus();
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        #region ltgThroughAmount_TextBoxValidated
        /// <summary>
        /// This function changes the Textbbox text to Formatted string.
        /// </summary>
        private void ltgThroughAmount_TextBoxValidated()
        {
            // First runs the text box's own validation. If that fails, the box is cleared and the
            // method returns with no message.
            try
            {
                decimal decimalData = decimal.Zero;
                NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
                ltgThroughAmount.NordabexTextBox.ValidateData();
                if (!ltgThroughAmount.NordabexTextBox.IsValid)
                {
                    ltgThroughAmount.TextBoxText = "";
                    return;
                }
                // Blank text becomes zero, and anything else is parsed as currency before being
                // reformatted, as in the From handler.
                if (ltgThroughAmount.TextBoxText.Trim() != "")
                {
                    decimalData = decimal.Parse(ltgThroughAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
                }
                else
                {
                    decimalData = 0;
                }
                ltgThroughAmount.TextBoxText = decimalData.ToString("c", numberFormatInfo);
            }
            catch (Exception exception)
            {
                ltgThroughAmount.TextBoxText = "";
                this.ltgThroughAmount.Focus();
                MessageBox.Show(this, exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region btnSelectAll_Click
        /// <summary>
        /// This method is to check all pay types
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checks every pay type. The user and payment source lists are not affected.
            try
            {
                for (int i = 0; i < this.lstPayType.Items.Count; i++)
                {
                    this.lstPayType.SetItemChecked(i, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
        #region btnDeselect_Click
        /// <summary>
        /// This method is to deselect all pay types
        /// </summary>
        private void btnDeselect_Click(object sender, EventArgs e)
        {
            // Unchecks every pay type, which makes the report parameter "All" and the PayMethodID
            // cell an empty string.
            try
            {
                for (int i = 0; i < this.lstPayType.Items.Count; i++)
                {
                    this.lstPayType.SetItemChecked(i, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex,ErrorType.UnhandleException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region rbtTranDate_CheckedChanged
        /// <summary>
        /// Event hander for the radio button checked changed event of the transaction date option
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtTranDate_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on each change of this radio button. With two buttons in the group, that covers
            // switching into either mode.
            SetDatePickerFormat();
        }

        /// <summary>
        /// Transaction-date mode shows the culture's short date only. Date-created mode adds a
        /// 12-hour time, "hh:mm tt", matching the time that GetDatesAndAmounts keeps in that mode.
        /// </summary>
        private void SetDatePickerFormat()
        {
            if (this.rbtTranDate.Checked)
            {
                ldpFrom.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                ldpTo.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
            else 
            {
                ldpFrom.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + "hh:mm tt";
                ldpTo.DatePickerCustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + "hh:mm tt";
            }
        }
        #endregion
        #endregion

    }
}
