/*
 * Gathers the options for an aged receivables report and passes them to the inherited report
 * pipeline. PreLoadData fills the sort, report type, aging period and date basis combos from two
 * remote calls. FormLoad then re-checks the include boxes, builds the in-memory option tables and
 * sets the as-of date to now. PrepareReport refills those tables from the controls, merges them
 * with the base limit options into one DataSet, and sends its XML with the date, flags and aging
 * days to the report data call. SetParams copies the same choices into Crystal Reports parameter
 * fields by name. Aging days come from the text box when the aging period combo is at index 4, and
 * from the combo text otherwise.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using System.Resources;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Settings;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    #region AgedReceivables
    public class AgedReceivables : NordabexReportBaseForm
    {
        #region Windows Form Designer generated code

        private FWK.UI.GroupBox.NordabexGroupBox grpDateAsOf;
        private FWK.UI.GroupBox.NordabexGroupBox grpAgingPeriod;
        private FWK.UI.Label.NordabexLabel lblDate;
        private FWK.UI.GroupBox.NordabexGroupBox grpIncludes;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private System.ComponentModel.IContainer components;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpAsof;
        private FWK.UI.Label.NordabexLabel lblAgingBasedOf;
        private FWK.UI.ComboBox.NordabexCombo cboAgingBasedOf;
        private FWK.UI.TextBox.IntegerTextBox txtAgingdays;
        private FWK.UI.ComboBox.NordabexCombo cboAgingPeriod;
        private FWK.UI.CheckBox.NordabexCheckBox chkTaxDetails;
        private FWK.UI.CheckBox.NordabexCheckBox chkZeroBalance;
        private FWK.UI.CheckBox.NordabexCheckBox chkFinalCustomers;
        private FWK.UI.CheckBox.NordabexCheckBox chkPositiveBalances;
        private FWK.UI.CheckBox.NordabexCheckBox chkCurrentCustomers;
        private FWK.UI.CheckBox.NordabexCheckBox chkNegativeBalances;
        private FWK.UI.ComboBox.NordabexCombo cboReportType;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// The option tables are created only in CreateTables, so they stay null until FormLoad has
        /// run. PrepareReport merges the status table into the report DataSet and attaches the date
        /// and sort tables.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranType;
        private DataTable dtbUtilityStatus;
        private DataTable dtbTran;
        private DataTable dtbTranMaster;
        /// <summary>
        /// Scratch holder for SetParams. A fresh instance is built for each parameter before it is
        /// added, so no two parameter fields share one value object.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private FWK.UI.CheckBox.NordabexCheckBox chkWaitingCust;
        /// <summary>
        /// These bounds span the whole long range, so IsInteger's range test passes for any value
        /// long.Parse accepts; only a parse failure makes it return false.
        /// </summary>
        private long _minValue = long.MinValue;
        private long _maxValue = long.MaxValue;

        /// <summary>
        /// Builds the controls only; combo data and option tables are filled later by PreLoadData
        /// and FormLoad.
        /// </summary>
        public AgedReceivables()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit dispose. It releases the designer container
            // that every grouped control was registered with.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always reached, so the base form releases its own resources on both the disposing
            // and finalizer paths.
            base.Dispose(disposing);
        }


        #region "Designer generated code "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateAsOf = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpAsof = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpAgingPeriod = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblDate = new FWK.UI.Label.NordabexLabel(this.components);
            this.lblAgingBasedOf = new FWK.UI.Label.NordabexLabel(this.components);
            this.txtAgingdays = new FWK.UI.TextBox.IntegerTextBox(this.components);
            this.cboAgingPeriod = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpIncludes = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTaxDetails = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkZeroBalance = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinalCustomers = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPositiveBalances = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCurrentCustomers = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNegativeBalances = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWaitingCust = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.cboAgingBasedOf = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpDateAsOf.SuspendLayout();
            this.grpAgingPeriod.SuspendLayout();
            this.grpIncludes.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(355, 429);
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // grpDateAsOf
            // 
            this.grpDateAsOf.Controls.Add(this.dtpAsof);
            this.grpDateAsOf.Controls.Add(this.cboAgingBasedOf);
            this.grpDateAsOf.Controls.Add(this.lblAgingBasedOf);
            this.grpDateAsOf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateAsOf.Location = new System.Drawing.Point(368, 10);
            this.grpDateAsOf.Name = "grpDateAsOf";
            this.grpDateAsOf.Size = new System.Drawing.Size(298, 66);
            this.grpDateAsOf.TabIndex = 200;
            this.grpDateAsOf.TabStop = false;
            this.grpDateAsOf.Tag = "MSC_DATE";
            this.grpDateAsOf.Text = "Date";
            // 
            // dtpAsof
            // 
            this.dtpAsof.CompareWith = null;
            this.dtpAsof.DatePickerCausesValidation = true;
            this.dtpAsof.DatePickerEnabled = true;
            this.dtpAsof.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAsof.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpAsof.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpAsof.DatePickerValue = new System.DateTime(2004, 8, 12, 18, 2, 1, 981);
            this.dtpAsof.DatePickerWidth = 90;
            this.dtpAsof.IsMandatory = false;
            this.dtpAsof.IsRequired = false;
            this.dtpAsof.LabelText = "As of:";
            this.dtpAsof.LabelWidth = 32;
            this.dtpAsof.Location = new System.Drawing.Point(10, 20);
            this.dtpAsof.Name = "dtpAsof";
            this.dtpAsof.Operator = ValidationCompareOperator.GreaterThanEqual;
            this.dtpAsof.ShowUpDown = false;
            this.dtpAsof.Size = new System.Drawing.Size(90, 36);
            this.dtpAsof.TabIndex = 210;
            this.dtpAsof.Tag = "dtpAsOf";
            this.dtpAsof.ValueToCompare = null;
            // 
            // cboAgingBasedOf
            // 
            this.cboAgingBasedOf.AddBlankRow = false;
            this.cboAgingBasedOf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgingBasedOf.IsMandatory = false;
            this.cboAgingBasedOf.IsValid = true;
            this.cboAgingBasedOf.Location = new System.Drawing.Point(120, 35);
            this.cboAgingBasedOf.MessageKey = null;
            this.cboAgingBasedOf.Name = "cboAgingBasedOf";
            this.cboAgingBasedOf.Size = new System.Drawing.Size(130, 36);
            this.cboAgingBasedOf.TabIndex = 215;
            this.cboAgingBasedOf.ViewEnabled = false;
            this.cboAgingBasedOf.Tag = "cboAgingBasedOf";
            // 
            // grpAgingPeriod
            // 
            this.grpAgingPeriod.Controls.Add(this.lblDate);
            this.grpAgingPeriod.Controls.Add(this.txtAgingdays);
            this.grpAgingPeriod.Controls.Add(this.cboAgingPeriod);
            this.grpAgingPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAgingPeriod.Location = new System.Drawing.Point(368, 86);
            this.grpAgingPeriod.Name = "grpAgingPeriod";
            this.grpAgingPeriod.Size = new System.Drawing.Size(298, 81);
            this.grpAgingPeriod.TabIndex = 220;
            this.grpAgingPeriod.TabStop = false;
            this.grpAgingPeriod.Tag = "grpAgingPeriod";
            this.grpAgingPeriod.Text = "Aging period";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDate.Location = new System.Drawing.Point(120, 51);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(28, 16);
            this.lblDate.TabIndex = 250;
            this.lblDate.Text = "Days";
            // 
            // lblAgingBasedOf
            // 
            this.lblAgingBasedOf.AutoSize = true;
            this.lblAgingBasedOf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAgingBasedOf.Location = new System.Drawing.Point(120, 20);
            this.lblAgingBasedOf.Name = "lblAgingBasedOf";
            this.lblAgingBasedOf.Tag = "lblAgingBasedOf";
            this.lblAgingBasedOf.Size = new System.Drawing.Size(38, 16);
            this.lblAgingBasedOf.TabIndex = 250;
            this.lblAgingBasedOf.Text = "Based on :";
            // 
            // txtAgingdays
            // 
            this.txtAgingdays.AllowNegative = true;
            this.txtAgingdays.compareValidation = false;
            this.txtAgingdays.ControlToCompare = (UserControl)null;
            this.txtAgingdays.Enabled = false;
            this.txtAgingdays.IsMandatory = false;
            this.txtAgingdays.IsValid = true;
            this.txtAgingdays.IsValidated = false;
            this.txtAgingdays.Location = new System.Drawing.Point(10, 51);
            this.txtAgingdays.MessageKey = null;
            this.txtAgingdays.MinimumValue = 1L;
            this.txtAgingdays.Name = "txtAgingdays";
            this.txtAgingdays.TabIndex = 240;
            this.txtAgingdays.Text = "0";
            this.txtAgingdays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAgingdays.ValueToCompare = (string)null;
            this.txtAgingdays.ViewEnabled = false;
            // 
            // cboAgingPeriod
            // 
            this.cboAgingPeriod.AddBlankRow = false;
            this.cboAgingPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgingPeriod.IsMandatory = false;
            this.cboAgingPeriod.IsValid = true;
            this.cboAgingPeriod.Location = new System.Drawing.Point(10, 20);
            this.cboAgingPeriod.MessageKey = null;
            this.cboAgingPeriod.Name = "cboAgingPeriod";
            this.cboAgingPeriod.Size = new System.Drawing.Size(278, 21);
            this.cboAgingPeriod.TabIndex = 230;
            this.cboAgingPeriod.ViewEnabled = false;
            this.cboAgingPeriod.SelectedIndexChanged += new EventHandler(this.cboAgingPeriod_SelectedIndexChanged);
            // 
            // grpIncludes
            // 
            this.grpIncludes.Controls.Add(this.chkWaitingCust);
            this.grpIncludes.Controls.Add(this.chkTaxDetails);
            this.grpIncludes.Controls.Add(this.chkZeroBalance);
            this.grpIncludes.Controls.Add(this.chkFinalCustomers);
            this.grpIncludes.Controls.Add(this.chkPositiveBalances);
            this.grpIncludes.Controls.Add(this.chkCurrentCustomers);
            this.grpIncludes.Controls.Add(this.chkNegativeBalances);
            this.grpIncludes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpIncludes.Location = new System.Drawing.Point(368, 177);
            this.grpIncludes.Name = "grpIncludes";
            this.grpIncludes.Size = new System.Drawing.Size(298, 120);
            this.grpIncludes.TabIndex = 260;
            this.grpIncludes.TabStop = false;
            this.grpIncludes.Tag = "grpIncludes";
            this.grpIncludes.Text = "Includes";
            // 
            // chkTaxDetails
            // 
            this.chkTaxDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTaxDetails.Location = new System.Drawing.Point(10, 95);
            this.chkTaxDetails.Name = "chkTaxDetails";
            this.chkTaxDetails.Size = new System.Drawing.Size(110, 15);
            this.chkTaxDetails.TabIndex = 300;
            this.chkTaxDetails.Tag = "chkTaxDetails";
            this.chkTaxDetails.Text = "Tax details";
            // 
            // chkZeroBalance
            // 
            this.chkZeroBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkZeroBalance.Location = new System.Drawing.Point(10, 70);
            this.chkZeroBalance.Name = "chkZeroBalance";
            this.chkZeroBalance.Size = new System.Drawing.Size(110, 15);
            this.chkZeroBalance.TabIndex = 290;
            this.chkZeroBalance.Tag = "chkZeroBalance";
            this.chkZeroBalance.Text = "Zero balance";
            // 
            // chkFinalCustomers
            // 
            this.chkFinalCustomers.Checked = true;
            this.chkFinalCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFinalCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinalCustomers.Location = new System.Drawing.Point(130, 45);
            this.chkFinalCustomers.Name = "chkFinalCustomers";
            this.chkFinalCustomers.Size = new System.Drawing.Size(110, 15);
            this.chkFinalCustomers.TabIndex = 320;
            this.chkFinalCustomers.Tag = "chkFinalCustomers";
            this.chkFinalCustomers.Text = "Final customers";
            // 
            // chkPositiveBalances
            // 
            this.chkPositiveBalances.Checked = true;
            this.chkPositiveBalances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPositiveBalances.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPositiveBalances.Location = new System.Drawing.Point(10, 45);
            this.chkPositiveBalances.Name = "chkPositiveBalances";
            this.chkPositiveBalances.Size = new System.Drawing.Size(110, 15);
            this.chkPositiveBalances.TabIndex = 280;
            this.chkPositiveBalances.Tag = "chkPositiveBalances";
            this.chkPositiveBalances.Text = "Positive balances";
            // 
            // chkCurrentCustomers
            // 
            this.chkCurrentCustomers.Checked = true;
            this.chkCurrentCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrentCustomers.Location = new System.Drawing.Point(130, 20);
            this.chkCurrentCustomers.Name = "chkCurrentCustomers";
            this.chkCurrentCustomers.Size = new System.Drawing.Size(110, 15);
            this.chkCurrentCustomers.TabIndex = 310;
            this.chkCurrentCustomers.Tag = "chkCurrentCustomer";
            this.chkCurrentCustomers.Text = "Current customers";
            // 
            // chkNegativeBalances
            // 
            this.chkNegativeBalances.Checked = true;
            this.chkNegativeBalances.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNegativeBalances.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNegativeBalances.Location = new System.Drawing.Point(10, 20);
            this.chkNegativeBalances.Name = "chkNegativeBalances";
            this.chkNegativeBalances.Size = new System.Drawing.Size(110, 15);
            this.chkNegativeBalances.TabIndex = 270;
            this.chkNegativeBalances.Tag = "chkNegativeBalances";
            this.chkNegativeBalances.Text = "Negative balances";
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 368);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 360;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 370;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 307);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 340;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 350;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // chkWaitingCust
            // 
            this.chkWaitingCust.Checked = true;
            this.chkWaitingCust.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitingCust.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaitingCust.Location = new System.Drawing.Point(130, 70);
            this.chkWaitingCust.Name = "chkWaitingCust";
            this.chkWaitingCust.Size = new System.Drawing.Size(110, 15);
            this.chkWaitingCust.TabIndex = 330;
            this.chkWaitingCust.Tag = "chkWaitingcustomers";
            this.chkWaitingCust.Text = "Waiting customers";
            // 
            // AgedReceivables
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 459);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpIncludes);
            this.Controls.Add(this.grpAgingPeriod);
            this.Controls.Add(this.grpDateAsOf);
            this.Name = "AgedReceivables";
            this.Tag = "AgedReceivables";
            this.Text = "Aged Receivables";
            this.Controls.SetChildIndex(this.grpDateAsOf, 0);
            this.Controls.SetChildIndex(this.grpAgingPeriod, 0);
            this.Controls.SetChildIndex(this.grpIncludes, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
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
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpDateAsOf.ResumeLayout(false);
            this.grpAgingPeriod.ResumeLayout(false);
            this.grpIncludes.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        #endregion

        #region private methods
        /// <summary>
        /// Picking index 4 sets the days box mandatory. The flag is only ever set here, while
        /// enabling of the box follows every change through EnableDisableControls.
        /// </summary>
        private void cboAgingPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboAgingPeriod.SelectedIndex == 4)
            {
                this.txtAgingdays.IsMandatory = true;
            }

            EnableDisableControls();
        }

        /// <summary>
        /// Keeps the days box usable only while the aging period combo sits at index 4. Any other
        /// entry disables it, and SetParams then reads the period from the combo text instead.
        /// </summary>
        private void EnableDisableControls()
        {
            if (this.cboAgingPeriod.SelectedIndex == 4)
            {
                this.txtAgingdays.Enabled = true;
            }
            else
            {
                this.txtAgingdays.Enabled = false;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// The include boxes are checked again here although the designer already checks them. Tax
        /// details and zero balance are left as they are. CreateTables must run before
        /// PrepareReport, which fills and attaches those tables.
        /// </summary>
        public override void FormLoad()
        {
            this.chkCurrentCustomers.Checked = true;
            this.chkFinalCustomers.Checked = true;
            this.chkNegativeBalances.Checked = true;
            this.chkPositiveBalances.Checked = true;
            this.chkWaitingCust.Checked = true;
            this.CreateTables();
            this.dtpAsof.DatePickerValue = DateTime.Now;
        }

        /// <summary>
        /// Each output action runs the base behaviour and then re-applies the days box state, so
        /// the box again matches the aging period selection.
        /// </summary>
        protected override void Export()
        {
            base.Export();
            EnableDisableControls();
        }

        protected override void Print()
        {
            base.Print();
            EnableDisableControls();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
            EnableDisableControls();
        }

        /// <summary>
        /// Trims the days text and parses it as a long, for example " 45 " gives 45 and true. Text
        /// such as "", "abc" or "4.5" throws inside long.Parse and is caught, returning false.
        /// </summary>
        private Boolean IsInteger()
        {
            try
            {
                long i =  long.Parse(txtAgingdays.Text.Trim());
                if (i >= _minValue && i <= _maxValue)
                    return true;
                else
                    return false; 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Order matters here. The document name, include tables and sort table are settled first,
        /// then the combined DataSet is bound, and only then is report data requested. The method
        /// returns true on every path, including when no data call is made.
        /// </summary>
        protected override bool PrepareReport()
        {
            // The report layout is chosen from the report ID, the company and the numeric value of
            // the selected report type.
            this.PrepareReportDocumentName((r) => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(this.cboReportType.SelectedValue.ToString())));

            //Get the Includes checkbox status
            this.GetIncludes();
            // GetIncludes and GetOrderBy clear and refill the tables before they go into the
            // DataSet, so the XML reflects the current check boxes and sort choice.
            this.GetOrderBy();

            // Merge copies the utility status rows into the base set, while the date and sort
            // tables are attached as the same objects this form keeps.
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Merge(this.dtbUtilityStatus);
            dtsBaseSource.Tables.Add(this.dtbTranMaster);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            // The data source is bound before the aging branch, so it is set even when the days
            // box is empty and no report data is fetched.
            this.SetDataSource(dtsBaseSource);
            
            // At index 4 the days come from the text box. An empty box only sets IsMandatory, and
            // text that fails IsInteger sets base.IsValid false; in both cases the data call is
            // skipped.
            if (cboAgingPeriod.SelectedIndex == 4)
            {
                if (txtAgingdays.Text == string.Empty)
                {
                    this.txtAgingdays.IsMandatory = true;
                }
                else
                {
                    base.IsValid = IsInteger();
                    if (base.IsValid == true)
                    {
                        // The arguments are the combined options as XML, the as-of date, the tax
                        // flag, the positive, negative and zero balance flags, the typed days, the
                        // date basis value, the query ID and false.
                        this.PrepareReportData((r) => r.GetAgedReceivableReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), this.dtpAsof.DatePickerValue,
                                                                        chkTaxDetails.Checked,
                                                                        chkPositiveBalances.Checked, chkNegativeBalances.Checked, chkZeroBalance.Checked, Convert.ToInt32(this.txtAgingdays.Text),
                                                                        Convert.ToInt32(this.cboAgingBasedOf.SelectedValue.ToString()),Utilities.ReportQueryID, false));
                    }
                }
            }
            else
            {
                // For the other entries the combo's display text itself is converted, so an entry
                // shown as "60" sends 60 days. That text must therefore parse as an integer.
                this.PrepareReportData((r) => r.GetAgedReceivableReportData(int.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), this.dtpAsof.DatePickerValue,
                                                                    chkTaxDetails.Checked,
                                                                    chkPositiveBalances.Checked, chkNegativeBalances.Checked, chkZeroBalance.Checked, Convert.ToInt32(this.cboAgingPeriod.Text),
                                                                    Convert.ToInt32(this.cboAgingBasedOf.SelectedValue.ToString()),Utilities.ReportQueryID, false));
            }
            return true;
        }

        /// <summary>
        /// This method loads all necessary data at Page Load state
        /// </summary>
        public override bool PreLoadData()
        {
            // Copied into a local so the remote call's lambda captures a plain value.
            int companyID = NORDABEXInit.CompanyID;
            bool status = true;

            try
            {

                // The first call supplies the shared limit filters to the base form. The second
                // returns the named tables SortOrder, ReportView, AgingPeriod and DateBase that
                // feed this form's combos.
                DataSet dsPrePoulatedOption = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) => { return objCommonUtils.PrePopulateLimitOptions(companyID); });
                base.PreloadBaseLimitData(dsPrePoulatedOption);
                DataSet preLoadData = RemoteObjects.Invoke<IReport, DataSet>((objReport) => { return objReport.AgedReceivablesPrepopulate(); });

                // For SortOrder, column 0 is shown and column 1 is the value. GetOrderBy stores
                // that value, while SetParams sends the shown text.
                this.cboSortOrder.DataSource = preLoadData.Tables["SortOrder"];
                this.cboSortOrder.DisplayMember = preLoadData.Tables["SortOrder"].Columns[0].ColumnName;
                this.cboSortOrder.ValueMember = preLoadData.Tables["SortOrder"].Columns[1].ColumnName;

                // ReportView reverses the column roles: column 1 is shown and column 0 is the
                // value parsed as the report type in PrepareReport.
                this.cboReportType.DataSource = preLoadData.Tables["ReportView"];
                this.cboReportType.DisplayMember = preLoadData.Tables["ReportView"].Columns[1].ColumnName;
                this.cboReportType.ValueMember = preLoadData.Tables["ReportView"].Columns[0].ColumnName;
                
                // The AgingPeriod display column is the text PrepareReport converts to days and
                // SetParams sends as prmAgingPeriod.
                this.cboAgingPeriod.DataSource = preLoadData.Tables["AgingPeriod"];
                this.cboAgingPeriod.DisplayMember = preLoadData.Tables["AgingPeriod"].Columns[0].ColumnName;
                this.cboAgingPeriod.ValueMember = preLoadData.Tables["AgingPeriod"].Columns[1].ColumnName;

                this.cboAgingBasedOf.DataSource = preLoadData.Tables["DateBase"];
                this.cboAgingBasedOf.DisplayMember = preLoadData.Tables["DateBase"].Columns[0].ColumnName;
                this.cboAgingBasedOf.ValueMember = preLoadData.Tables["DateBase"].Columns[1].ColumnName;
            }
            catch (FacadeException facadeException)
            {
                // A FacadeException is shown and returns false. Any other exception also
                // returns false.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the combos may be partly bound, depending on which step threw.
                status = false;
            }
            catch (Exception exception)
            {
                // Exceptions other than FacadeException are turned into a user message by
                // CustomMessage before being shown.
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.OK), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                status = false;
            }

            // True only when both remote calls and every binding step completed.
            return status;
        }

        /// <summary>
        /// The table and column names become element names when PrepareReport serialises the
        /// DataSet with GetXml, so the report data call depends on them.
        /// </summary>
        private void CreateTables()
        {
            this.dtbTranType = new DataTable("tblTranType");
            this.dtbTranType.Columns.Add("TranTypeID", typeof(string));

            this.dtbUtilityStatus = new DataTable("tblUtility");
            // Typed as int although GetIncludes assigns strings such as "1"; the DataRow converts
            // them to the column type when they are set.
            this.dtbUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
            this.dtbUtilityStatus.Columns.Add("UtilityStatus", typeof(string));

            //Tran
            this.dtbTran = new DataTable("Tran");
            this.dtbTran.Columns.Add("Amount", typeof(string));

            //Date
            this.dtbTranMaster = new DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDate", typeof(DateTime));

            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }
        /// <summary>
        /// Each parameter is looked up by name, and one the report lacks is skipped. Values are
        /// cleared before one is added, so repeated runs leave a single current value. For the
        /// check-box parameters, an unchecked box leaves that parameter's values as they were.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField field = this.Report.ParameterFields.Find("prmDate", null);
            if(field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The as-of date is passed as a DateTime, the same value sent to the report data
                // call.
                this.objDiscerete.Value = Convert.ToDateTime(this.dtpAsof.DatePickerValue);
                field.CurrentValues.Add(this.objDiscerete);
            }

            field = null;
            field = this.Report.ParameterFields.Find("prmAgingPeriod", null);
            if(field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // Enabled is the signal for index 4 here, set by EnableDisableControls. The typed
                // days or the combo text is sent unconverted, as a string.
                if (this.txtAgingdays.Enabled)
                {
                    this.objDiscerete.Value = this.txtAgingdays.Text;
                }
                else
                {
                    this.objDiscerete.Value = this.cboAgingPeriod.Text;
                }
                field.CurrentValues.Add(this.objDiscerete);
            }
            
            // Every include flag below is sent as the string "1" only when its box is checked.
            if (this.chkTaxDetails.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmTaxDetails", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkNegativeBalances.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmNegativeBalances", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkPositiveBalances.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmPositiveBalances", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkZeroBalance.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmZeroBalances", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkFinalCustomers.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmFinalCustomers", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkCurrentCustomers.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmCurrentCustomers", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            if (this.chkWaitingCust.Checked)
            {
                field = null;
                field = this.Report.ParameterFields.Find("prmWaitingCustomer", null);
                if(field != null)
                {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "1";
                field.CurrentValues.Add(this.objDiscerete);
            }
            }
            field = null;
            field = this.Report.ParameterFields.Find("prmSortCriteria", null);
            if(field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // Sends the shown sort text, whereas the sort table carries the combo's value.
                this.objDiscerete.Value = this.cboSortOrder.Text;
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = this.Report.ParameterFields.Find("prmNo", null);
            if(field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // Fixed "No" and "Yes" strings are handed to the report as parameters.
                this.objDiscerete.Value = "No";
                field.CurrentValues.Add(this.objDiscerete);
            }
            field = null;
            field = this.Report.ParameterFields.Find("prmYes", null);
            if(field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = "Yes";
                field.CurrentValues.Add(this.objDiscerete);
            }
        }

        /// <summary>
        /// Replaces the date table contents with one row holding the inner date picker's value.
        /// </summary>
        private void GetDate()
        {
            this.dtbTranMaster.Clear();

            DataRow row = this.dtbTranMaster.NewRow();
            row["TranDate"] = this.dtpAsof.NordabexDatePicker.Value;

            this.dtbTranMaster.Rows.Add(row);
        }

        /// <summary>
        /// Always leaves exactly one row. OrderBy holds the selected value from column 1 of
        /// SortOrder, and OrderByDisplay holds the combo's SelectedText.
        /// </summary>
        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();

            DataRow row = this.dtbSortOrder.NewRow();
            row["OrderBy"] = this.cboSortOrder.SelectedValue;
            row["OrderByDisplay"] = this.cboSortOrder.SelectedText;

            this.dtbSortOrder.Rows.Add(row);
        }
        /// <summary>
        /// Rebuilds every include table from scratch, so earlier runs leave no rows behind.
        /// </summary>
        private void GetIncludes()
        {
            //tran
            this.dtbTran.Clear();
            this.dtbUtilityStatus.Clear();
            this.dtbTranType.Clear();

            DataRow row = null;

            // Adds one Amount row per checked balance box. With negative and zero checked, dtbTran
            // holds "-1" then "0".
            if (this.chkNegativeBalances.Checked)
            {
                row = this.dtbTran.NewRow();
                row["Amount"] = "-1";
                this.dtbTran.Rows.Add(row);
            }

            if (this.chkPositiveBalances.Checked)
            {
                row = this.dtbTran.NewRow();
                row["Amount"] = "1";
                this.dtbTran.Rows.Add(row);
            }

            if (this.chkZeroBalance.Checked)
            {
                row = this.dtbTran.NewRow();
                row["Amount"] = "0";
                this.dtbTran.Rows.Add(row);
            }

            // Status rows are added in the order Current (1), Final (3), Waiting (2). With the
            // default checks all three rows are present in that order.
            if (this.chkCurrentCustomers.Checked == true)
            {
                row = this.dtbUtilityStatus.NewRow();
                row["UtilityStatusID"] = "1";
                row["UtilityStatus"] = "Current";
                this.dtbUtilityStatus.Rows.Add(row);
            }

            if (this.chkFinalCustomers.Checked == true)
            {
                row = this.dtbUtilityStatus.NewRow();
                row["UtilityStatusID"] = "3";
                row["UtilityStatus"] = "Final";
                this.dtbUtilityStatus.Rows.Add(row);
            }

            if (this.chkWaitingCust.Checked == true)
            {
                row = this.dtbUtilityStatus.NewRow();
                row["UtilityStatusID"] = "2";
                row["UtilityStatus"] = "Waiting";
                this.dtbUtilityStatus.Rows.Add(row);
            }

            // Adds a single TranTypeID row of "3" only when tax details is checked; otherwise the
            // table stays empty.
            if (this.chkTaxDetails.Checked)
            {
                row = this.dtbTranType.NewRow();
                row["TranTypeID"] = "3";
                this.dtbTranType.Rows.Add(row);
            }
        }
        #endregion

    }
    #endregion
}
