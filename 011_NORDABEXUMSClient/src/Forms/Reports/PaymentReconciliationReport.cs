/*
 * Collects the criteria for a payment reconciliation report and hands them to the report service
 * and to a Crystal Reports document. PreLoadData fills the sort, report-type, user and
 * payment-method lists from one prepopulate DataSet and sets today's dates and zero amounts.
 * PrepareReport turns the current selections into four small DataTables, adds them to the base
 * form's limit DataSet and sends that set as XML with the dates and cutoff time. SetParams then
 * pushes readable date, payment and user values into the report's parameter fields. FormLoad must
 * run before PrepareReport, because GetOrderBy reuses the sort table that FormLoad creates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.Button;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.Label;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Inherits the report bar, progress bar, limit groups, validation provider and the report
    /// hooks from NordabexReportBaseForm; InitializeComponent configures those inherited controls
    /// alongside its own.
    /// </summary>
    public class PaymentReconciliationReport : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region constants
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranDateRange;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFilterAmount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpCutoffTime;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblCutOffTime;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPayType;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstPayType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFilterBy;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstUser;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created once in CreateTables and cleared and refilled by each GetOrderBy call; the other
        /// criteria tables are rebuilt from scratch on every call.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbPayMaster;
        private DataTable dtbPayMethod;
        /// <summary>
        /// Used only by the two display-string builders below to join the checked item names.
        /// </summary>
        private string strORSeperator = ",";
        private string strSpace = " ";
        /// <summary>
        /// Shown in a report parameter when nothing is checked in the matching list.
        /// </summary>
        private string strAll = "All";
        /// <summary>
        /// Shared scratch holder that SetParams replaces for each parameter it fills.
        /// </summary>
        ParameterDiscreteValue objDiscerete;
        private DataTable dtbUser;      
        #endregion
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgThroughAmount;
        NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgFromAmount;
        NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_6383ac66_7df6_498d_a642_e9f47a2cef85;
        NORDABEX.UMS.FWK.UI.Label.NordabexLabel object_128dd88a_913f_4c06_962c_a8dac8cfdc2b;
        NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAmountFilter;
        NORDABEX.UMS.FWK.UI.Button.ImageButton btnDeselect;
        NORDABEX.UMS.FWK.UI.Button.ImageButton btnSelectAll;
        /// <summary>
        /// Captured from the current culture at construction and used by PreLoadData to format the
        /// zero amounts as currency.
        /// </summary>
        private System.Globalization.NumberFormatInfo numberFormatInfo;

        public PaymentReconciliationReport()
        {
            InitializeComponent();
            // PreLoadData later overwrites this with today's date at midnight.
            ldpFrom.DatePickerValue = DateTime.Now;
            CultureInfo ci = CultureInfo.CurrentCulture;
            numberFormatInfo = ci.NumberFormat;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpFilterAmount = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgThroughAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgFromAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.object_6383ac66_7df6_498d_a642_e9f47a2cef85 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.object_128dd88a_913f_4c06_962c_a8dac8cfdc2b = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkAmountFilter = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpCutoffTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker();
            this.lblCutOffTime = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel();
            this.grpPayType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDeselect = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lstPayType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.lstUser = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpFilterBy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
         
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTranDateRange.SuspendLayout();
            this.grpFilterAmount.SuspendLayout();
            this.ltgThroughAmount.SuspendLayout();
            this.ltgFromAmount.SuspendLayout();
            this.grpPayType.SuspendLayout();
           
            this.grpFilterBy.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(380, 503);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(21, 503);
            this.pbrProcess.Size = new System.Drawing.Size(337, 23);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(620, 503);
            // 
            // grpTranDateRange
            // 
            this.grpTranDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranDateRange.Controls.Add(this.ldpTo);
            this.grpTranDateRange.Controls.Add(this.ldpFrom);
            this.grpTranDateRange.Controls.Add(this.lblCutOffTime);
            this.grpTranDateRange.Controls.Add(this.ldpCutoffTime);
            this.grpTranDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpTranDateRange.Name = "grpTranDateRange";
            this.grpTranDateRange.Size = new System.Drawing.Size(327, 96);
            this.grpTranDateRange.TabIndex = 201;
            this.grpTranDateRange.TabStop = false;
            this.grpTranDateRange.Tag = "grpTransactionDateRange";
            this.grpTranDateRange.Text = "Transaction date range";
            // 
            // grpFilterAmount
            // 
            this.grpFilterAmount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFilterAmount.Controls.Add(this.chkAmountFilter);
            this.grpFilterAmount.Controls.Add(this.ltgThroughAmount);
            this.grpFilterAmount.Controls.Add(this.ltgFromAmount);
            this.grpFilterAmount.Location = new System.Drawing.Point(10, 423);
            this.grpFilterAmount.Name = "grpFilterAmount";
            this.grpFilterAmount.Size = new System.Drawing.Size(348, 70);
            this.grpFilterAmount.TabIndex = 200;
            this.grpFilterAmount.TabStop = false;
            this.grpFilterAmount.Tag = "grpFilterAmount";
            this.grpFilterAmount.Text = "Filter options";
            // 
            // ltgThroughAmount
            // 
            this.ltgThroughAmount.AllowNegative = false;
            this.ltgThroughAmount.Controls.Add(this.NordabexLabel);
            this.ltgThroughAmount.Controls.Add(this.lblMandatory);
            this.ltgThroughAmount.LabelText = "To:";
            this.ltgThroughAmount.Location = new System.Drawing.Point(252, 10);
            this.ltgThroughAmount.MaximumValue = new decimal(new int[] {999999999,0,0,
            131072});
            this.ltgThroughAmount.Name = "ltgThroughAmount";
            this.ltgThroughAmount.Precision = ((byte)(10));
            this.ltgThroughAmount.Scale = ((byte)(2));
            this.ltgThroughAmount.Size = new System.Drawing.Size(67, 36);
            this.ltgThroughAmount.TabIndex = 188;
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
            this.ltgFromAmount.Location = new System.Drawing.Point(165, 10);
            this.ltgFromAmount.MaximumValue = new decimal(new int[] {999999999,0,0,
            131072});
            this.ltgFromAmount.Name = "ltgFromAmount";
            this.ltgFromAmount.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserThanEqual;
            this.ltgFromAmount.Precision = ((byte)(10));
            this.ltgFromAmount.Scale = ((byte)(2));
            this.ltgFromAmount.Size = new System.Drawing.Size(67, 36);
            this.ltgFromAmount.TabIndex = 187;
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
            this.chkAmountFilter.Location = new System.Drawing.Point(10, 20);
            this.chkAmountFilter.Name = "chkAmountFilter";
            this.chkAmountFilter.Size = new System.Drawing.Size(107, 18);
            this.chkAmountFilter.TabIndex = 186;
            this.chkAmountFilter.Text = "Filter by Amount";
            this.chkAmountFilter.UseVisualStyleBackColor = false;
            this.chkAmountFilter.CheckedChanged += new System.EventHandler(this.chkAmountFilter_CheckedChanged);
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(169, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.Size = new System.Drawing.Size(148, 36);
            this.ldpTo.TabIndex = 190;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.DatePickerCustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(149, 36);
            this.ldpFrom.TabIndex = 189;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.DatePickerCustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // 
            // ldpCutoffTime
            // 
            this.ldpCutoffTime.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);    
            this.ldpCutoffTime.Location = new System.Drawing.Point(70, 66);
            this.ldpCutoffTime.Name = "ldpCutoffTime";
            this.ldpCutoffTime.Size = new System.Drawing.Size(89, 36);
            this.ldpCutoffTime.TabIndex = 191;
            this.ldpCutoffTime.CustomFormat = "hh:mm tt";
            this.ldpCutoffTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpCutoffTime.ShowUpDown = true;
            // 
            // lblCutOffTime
            // 
            this.lblCutOffTime.Text = "Cutoff time:";
            this.lblCutOffTime.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblCutOffTime.Location = new System.Drawing.Point(5, 69);
          
            // 
            // grpPayType
            // 
            this.grpPayType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPayType.Controls.Add(this.btnDeselect);
            this.grpPayType.Controls.Add(this.btnSelectAll);
            this.grpPayType.Controls.Add(this.lstPayType);
            this.grpPayType.Location = new System.Drawing.Point(368, 116);
            this.grpPayType.Name = "grpPayType";
            this.grpPayType.Size = new System.Drawing.Size(327, 147);
            this.grpPayType.TabIndex = 230;
            this.grpPayType.TabStop = false;
            this.grpPayType.Tag = "grpPayType";
            this.grpPayType.Text = "Select transactions";
            // 
            // btnDeselect
            // 
            this.btnDeselect.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.BorderSize = 0;
            this.btnDeselect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselect.Location = new System.Drawing.Point(294, 79);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ParentElement = null;
            this.btnDeselect.Size = new System.Drawing.Size(25, 25);
            this.btnDeselect.TabIndex = 193;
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
            this.btnSelectAll.Location = new System.Drawing.Point(294, 44);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAll.TabIndex = 192;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lstPayType
            // 
            this.lstPayType.CheckMember = null;
            this.lstPayType.CheckOnClick = true;
            this.lstPayType.Location = new System.Drawing.Point(10, 20);
            this.lstPayType.Name = "lstPayType";
            this.lstPayType.ScrollAlwaysVisible = true;
            this.lstPayType.Size = new System.Drawing.Size(278, 117);
            this.lstPayType.TabIndex = 194;
            // 
            // lstUser
            // 
            this.lstUser.CheckMember = null;
            this.lstUser.CheckOnClick = true;
            this.lstUser.Location = new System.Drawing.Point(10, 20);
            this.lstUser.Name = "lstUser";
            this.lstUser.ScrollAlwaysVisible = true;
            this.lstUser.Size = new System.Drawing.Size(278, 68);
            this.lstUser.TabIndex = 195;
            this.lstUser.Tag = "lcgUser";
            // 
            // grpFilterBy
            // 
            this.grpFilterBy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFilterBy.Controls.Add(this.lstUser);
            this.grpFilterBy.Location = new System.Drawing.Point(368, 273);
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
            this.grpReportType.Location = new System.Drawing.Point(368, 442);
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
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 9993;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 381);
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
            // PaymentReconciliationReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(704, 533);
            this.Controls.Add(this.grpFilterBy);
            this.Controls.Add(this.grpPayType);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpTranDateRange);
            this.Controls.Add(this.grpFilterAmount);
            this.Name = "";
            this.Tag = "PaymentReconciliationReport";
            this.Text = "Payment Reconciliation Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpTranDateRange, 0);
            this.Controls.SetChildIndex(this.grpFilterAmount, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpPayType, 0);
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
            this.grpFilterAmount.ResumeLayout(false);
            this.grpFilterAmount.PerformLayout();
            this.ltgThroughAmount.ResumeLayout(false);
            this.ltgThroughAmount.PerformLayout();
            this.ltgFromAmount.ResumeLayout(false);
            this.ltgFromAmount.PerformLayout();
            this.grpPayType.ResumeLayout(false);
         
            this.grpFilterBy.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns false after showing an error if either remote call or the list binding fails, so
        /// the caller can tell the form was not populated.
        /// </summary>
        public override bool PreLoadData()
        {
            bool status = true;

            try
            {
                // Base limit options come first, then the report-specific lists from a second
                // service call.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(u => u.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                DataSet dsetInput = RemoteObjects.Invoke<IReport, DataSet>(reportSvc => reportSvc.CustomerPaymentHistoryPrepopulate(NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));
              
                cboSortOrder.DataSource = dsetInput.Tables["SortOrder"];
                // The sort table's columns are addressed in upper case, so its column names must
                // match CONST_VAL and CONST_NAME.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dsetInput.Tables["ReportView"];
                // Report views are bound by position: the second column is displayed and the first
                // is the value that PrepareReport parses as an int.
                cboReportType.DisplayMember = dsetInput.Tables["ReportView"].Columns[1].ColumnName;
                cboReportType.ValueMember = dsetInput.Tables["ReportView"].Columns[0].ColumnName;

                // Display and value members are set before DataSource so the list binds straight
                // to the right columns.
                lstUser.DisplayMember = "UserID";
                lstUser.ValueMember = "UserIDNo";
                lstUser.DataSource = dsetInput.Tables["Users"];


                lstPayType.DisplayMember = dsetInput.Tables["PaymentMethods"].Columns[1].ToString();
                lstPayType.ValueMember = dsetInput.Tables["PaymentMethods"].Columns[0].ToString();
                lstPayType.DataSource = dsetInput.Tables["PaymentMethods"];

                // Sets the end of today's range, e.g. 23:59:59 today; PrepareReport sends only its
                // Date part to the service, while SetParams passes the full value to the report.
                this.ldpTo.DatePickerValue = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
                this.ldpFrom.DatePickerValue = DateTime.Today;
                // Formats zero as currency in the captured culture, e.g. "$0.00" under en-US,
                // which GetAmounts later parses back with NumberStyles.Currency.
                this.ltgFromAmount.TextBoxText = Decimal.Parse("0.00").ToString("c", numberFormatInfo);
                this.ltgThroughAmount.TextBoxText = Decimal.Parse("0.00").ToString("c", numberFormatInfo);
                
            }
            catch (FacadeException ex)
            {
                MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                status = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show( this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                status = false;
            }
            return status;
        }

        #region Local Methods

        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Always adds exactly one row; when the amount filter is unchecked both columns stay
        /// DBNull, which is how "no amount limit" is sent.
        /// </summary>
        private void GetAmounts()
        {
            dtbPayMaster = new DataTable("tblPayMaster");
            dtbPayMaster.Columns.Add("AmountFrom", typeof(decimal));
            dtbPayMaster.Columns.Add("AmountThrough", typeof(decimal));

            dtbPayMaster.Clear();
            DataRow dr = dtbPayMaster.NewRow();

            if (this.chkAmountFilter.Checked) {
                // decimal.Parse uses the current culture here, so "$1,234.50" becomes 1234.50;
                // text that does not parse throws out of PrepareReport.
                dr["AmountFrom"] = decimal.Parse(ltgFromAmount.TextBoxText, NumberStyles.Currency);
                dr["AmountThrough"] = decimal.Parse(ltgThroughAmount.TextBoxText, NumberStyles.Currency);
            }
                
            dtbPayMaster.Rows.Add( dr );
        }

        /// <summary>
        /// Writes a single row holding both the selected sort value and the text shown in the
        /// combo.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();

            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add( dr );
        }


        /// <summary>
        /// Produces one row per checked user, so with no users checked the table is sent empty.
        /// </summary>
        private void GetUserCreated()
        {
            dtbUser = new DataTable("tblUser");
            dtbUser.Columns.Add("UserIDNo");
      
            for (int intCount = 0; intCount < lstUser.CheckedIndices.Count; intCount++)
            {
                DataRow dr = dtbUser.NewRow();
                var drv = (DataRowView)lstUser.CheckedItems[intCount];
                dr["UserIDNo"] = drv["UserIDNo"];
                dtbUser.Rows.Add(dr);
                dtbUser.AcceptChanges();
            }

        }

        /// <summary>
        /// Unlike the user table, this always sends one row: the checked PayMethodID values joined
        /// by commas with no spaces, e.g. "3,7,9", or an empty string when none are checked.
        /// </summary>
        private void GetPayMethod()
        {
            dtbPayMethod = new DataTable("tblPayMethod");
            dtbPayMethod.Columns.Add("PayMethodID");

            DataRow dr = dtbPayMethod.NewRow();

            string sPayMethodIDs = string.Empty;
            for (int intCount = 0; intCount < lstPayType.CheckedIndices.Count; intCount++)
            {
                sPayMethodIDs = sPayMethodIDs + ((DataRowView)lstPayType.CheckedItems[intCount])["PayMethodID"];
                // Adds a comma after every item except the last, so the result has no trailing
                // separator.
                if (intCount < lstPayType.CheckedIndices.Count - 1)
                    sPayMethodIDs = sPayMethodIDs + ",";
            }

            dr["PayMethodID"] = sPayMethodIDs;
            dtbPayMethod.Rows.Add(dr);
            dtbPayMethod.AcceptChanges();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Creates the sort table that GetOrderBy clears and fills; no other table is built here.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// Always returns true; failures in parsing or in the remote calls surface as exceptions
        /// rather than a false result.
        /// </summary>
        protected override bool PrepareReport()
        {
            // The report document is chosen from the report ID, the company and the selected
            // report type, so a report type must be selected.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // Each Get method rebuilds or refills its table from the current control state before
            // the tables are added to the limit DataSet.
            GetUserCreated();
            GetPayMethod();
            GetOrderBy();
            GetAmounts();

            // Each criteria table is added under its own name (SortBy, tblPayMaster, tblPayMethod,
            // tblUser) next to the base limit tables, so the whole set serializes to XML in one
            // piece.
            DataSet dsetBaseLimitData = base.GetLimitOptions(true);
            dsetBaseLimitData.Tables.Add(this.dtbSortOrder);
            dsetBaseLimitData.Tables.Add(this.dtbPayMaster);
            dsetBaseLimitData.Tables.Add(this.dtbPayMethod);
            dsetBaseLimitData.Tables.Add(this.dtbUser);
            
            base.SetDataSource(dsetBaseLimitData);

            // The dates go as date-only values and the cutoff time goes as the full picker value,
            // so the service receives the time of day separately from the range.
            PrepareReportData(r => r.GetReportDataForCustomerPaymentHistoryReport(int.Parse(ReportID), NORDABEXInit.CompanyID, dsetBaseLimitData.GetXml(), Utilities.ReportQueryID,
                this.ldpFrom.DatePickerValue.Date,
                this.ldpTo.DatePickerValue.Date,
                this.ldpCutoffTime.Value));
       
            return true;
        }

        /// <summary>
        /// Fills each parameter only if the loaded report defines it, replacing any earlier value
        /// with one discrete value.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField objParam = Report.ParameterFields.Find("prmFromDate", null);
            if (!Equals(objParam, null))
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Passes the full picker value, including its time part, unlike the date-only
                // value sent to the data service.
                objDiscerete.Value = ldpFrom.DatePickerValue;
                objParam.CurrentValues.Add(objDiscerete);
            }

            objParam = null;
            objParam = Report.ParameterFields.Find("prmToDate", null);
            if (!Equals(objParam, null))
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                objParam.CurrentValues.Add(objDiscerete);
            }

            objParam = null;
            objParam = Report.ParameterFields.Find("prmPayments", null);
            if (!Equals(objParam, null))
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = GetPaymentListParameter();
                objParam.CurrentValues.Add(objDiscerete);
            }

            objParam = null;
            objParam = Report.ParameterFields.Find("prmUsers", null);
            if (!Equals(objParam, null))
            {
                objParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = GetUserListParameter();
                objParam.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion

        #region "Control Procedures"

        /// <summary>
        /// Builds the display text from the second column of each checked row; checked A, B and C
        /// give "A , B, C" because the first name is followed by a space and later ones are
        /// preceded by ", ".
        /// </summary>
        private string GetPaymentListParameter()
        {
            StringBuilder sbParameterList = new StringBuilder();
            try
            {
                for (int intCount = 0; intCount < lstPayType.Items.Count; intCount++)
                {
                    if (lstPayType.GetItemChecked(intCount) == true)
                    {
                        // An empty builder marks the first checked item, which is the only one not
                        // preceded by a separator.
                        if (sbParameterList.ToString().Trim() == string.Empty)
                        {
                            sbParameterList.Append(((DataRowView)lstPayType.Items[intCount])[1].ToString());
                            sbParameterList.Append(strSpace);
                        }
                        else {
                            sbParameterList.Append(strORSeperator);
                            sbParameterList.Append(strSpace);
                            sbParameterList.Append(((DataRowView)lstPayType.Items[intCount])[1].ToString());                          
                        }
                    }
                }

                // With nothing checked the loop appends nothing, so the parameter reads "All".
                if (lstPayType.CheckedItems.Count == 0)
                {
                    sbParameterList.Append(strAll);
                }
            }
            catch (Exception ex)
            {
                // On error the message is shown and whatever text was built so far is still
                // returned.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sbParameterList.ToString();
        }

        /// <summary>
        /// Same joining rules as GetPaymentListParameter, applied to the second column of each
        /// checked user row, with "All" when no user is checked.
        /// </summary>
        private string GetUserListParameter()
        {
            StringBuilder sbParameterList = new StringBuilder();
            try
            {
                for (int intCount = 0; intCount < lstUser.Items.Count; intCount++)
                {
                    if (lstUser.GetItemChecked(intCount) == true)
                    {
                        if (sbParameterList.ToString().Trim() == string.Empty)
                        {
                            sbParameterList.Append(((DataRowView)lstUser.Items[intCount])[1].ToString());
                            sbParameterList.Append(strSpace);
                        }
                        else {
                            sbParameterList.Append(strORSeperator);
                            sbParameterList.Append(strSpace);
                            sbParameterList.Append(((DataRowView)lstUser.Items[intCount])[1].ToString());
                        }
                    }
                }

                if (lstUser.CheckedItems.Count == 0)
                {
                    sbParameterList.Append(strAll);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sbParameterList.ToString();
        }

        /// <summary>
        /// The amount boxes become editable and required only while the filter is checked, matching
        /// when GetAmounts reads them.
        /// </summary>
        private void chkAmountFilter_CheckedChanged(object sender, EventArgs e)
        {
            ltgFromAmount.TextBoxEnabled = chkAmountFilter.Checked;
            ltgFromAmount.IsMandatory = chkAmountFilter.Checked;
            ltgThroughAmount.TextBoxEnabled = chkAmountFilter.Checked;
            ltgThroughAmount.IsMandatory = chkAmountFilter.Checked;
        }

        /// <summary>
        /// Rewrites the From amount in currency format, treating a blank box as 0; text that cannot
        /// be parsed clears the box, returns focus to it and shows the parse error.
        /// </summary>
        private void ltgFromAmount_TextBoxValidated()
        {
			try
			{
				decimal Temp = 0;
				NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
				
				if (ltgFromAmount.TextBoxText.Trim() != "")
				{
					Temp = decimal.Parse(ltgFromAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
				}
				else
				{
					Temp = 0;
				}
                
                // Uses the culture's currency format, e.g. 12.5 becomes "$12.50" under en-US, so
                // GetAmounts can parse it back.
                ltgFromAmount.TextBoxText = Temp.ToString("c", nfi);
            
            }
            catch (Exception ex)
            {
                ltgFromAmount.TextBoxText = "";
                ltgFromAmount.Focus();
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same reformatting as the From handler, but the control's own validation runs first.
        /// </summary>
        private void ltgThroughAmount_TextBoxValidated()
        {
            try
            {
                decimal Temp = 0;
                NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;

                ((NORDABEX.UMS.FWK.UI.TextBox.DecimalTextBox)this.ltgThroughAmount.NordabexTextBox).ValidateData();
                // When the control reports invalid data the box is cleared and the handler returns
                // without showing a message.
                if (!this.ltgThroughAmount.NordabexTextBox.IsValid)
                {
                    this.ltgThroughAmount.TextBoxText = "";
                    return;
                }

                if (ltgThroughAmount.TextBoxText.Trim() != "")
                {
                    Temp = decimal.Parse(ltgThroughAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
                }
                else
                {
                    Temp = 0;
                }

                ltgThroughAmount.TextBoxText = Temp.ToString("c", nfi);

            }
            catch (Exception ex)
            {
                ltgThroughAmount.TextBoxText = "";
                ltgThroughAmount.Focus();
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks every payment method; the user list is not affected.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int intCount = 0; intCount < lstPayType.Items.Count; intCount++)
                {
                    lstPayType.SetItemChecked(intCount, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears every payment-method check, after which both GetPayMethod and the payment
        /// parameter treat the selection as all.
        /// </summary>
        private void btnDeselect_Click(object sender, EventArgs e)
        {
            try
            {
                for (int intCount = 0; intCount < lstPayType.Items.Count; intCount++)
                {
                    lstPayType.SetItemChecked(intCount, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        
    }
}
