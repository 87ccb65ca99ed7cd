/*
 * Report form that gathers a date range, sort order, report type, zero-balance option and contract
 * status, then hands a DataSet and a remote data request to the base report form. PreLoadData
 * fills the limit options and binds both combo boxes from remote services. FormLoad creates two
 * tables. On each run, PrepareReport refills those tables from the controls, adds them to the
 * limit-option DataSet and passes its XML, the dates and three include flags to the data call. The
 * event handlers keep those flags in step with the controls, and SetParams copies both dates into
 * the report's parameters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.JalviTec
{
    /// <summary>
    /// Summary description for JalviTec.
    /// </summary>
    public class JalviTec : NordabexReportBaseForm
    {
		private NordabexGroupBox grpDateRange;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
		private NordabexGroupBox grpSortOrder;
		private NordabexCombo cboSortOrder;
		private NordabexGroupBox grpReportType;
		private NordabexCombo cboReportType;
		private NordabexGroupBox grpInclude;
		private NordabexCheckBox chkIncludeZero;
		private NordabexGroupBox grpContractStatus;
		private NordabexRadioButton rbtPending;
		private NordabexRadioButton rbtBillable;
		private NordabexRadioButton rbtBoth;

		private DataTable dtbSortOrder;
        private DataTable dtbStatement;
        private ParameterDiscreteValue objDiscerete;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Mirrors chkIncludeZero. It starts false, which matches the unchecked box, and only
		/// chkIncludeZero_CheckChanged changes it.
		/// </summary>
		private bool includeZeroBalance;
		/// <summary>
		/// These two flags start true in InitializeComponent to match rbtBoth being checked.
		/// contractStatus_CheckChanged recomputes them afterwards.
		/// </summary>
		private bool includeBillableContract;
		private bool includePendingContract;

        #region Constructors
        /// <summary>
        /// Initialize Report with Report ID
        /// </summary>
        public JalviTec()
        {
            InitializeComponent();

            ReportID = "259";
            // The designer sets ldpTo to DateTime.Now and ldpFrom to 1900-01-01. This line
            // replaces the 1900 value, so both pickers open on the same date.
            ldpFrom.DatePickerValue = ldpTo.DatePickerValue;
        }
        #endregion  Constructors
        #region Nordabex Code
        /// Pre-populates the limit options and the report type and sort order lists.
        public override bool PreLoadData()
        {
            bool blnValid = true;
            try
            {
                // Loads the company's limit options into the base form, which GetLimitOptions
                // later returns for PrepareReport.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));


                var objds = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.ContractPaymentHistoryPrepopulate());

                cboReportType.DataSource = objds.Tables["ReportView"];
                // Binds by the upper-cased column names, CONST_NAME for display and CONST_VAL for
                // value.
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                cboSortOrder.DataSource = objds.Tables["SortOrder"];
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();



            }
            catch (FacadeException facadeException)
            {
                // A facade error is shown, but blnValid stays true. Only other exceptions make the
                // method return false.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, Enumerations.ErrorType.Default), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnValid = false;
            }
            return blnValid;
        }
        #endregion Nordabex Code

        #region Report
        /// <summary>
        /// The table names "tblTranMaster" and "SortBy" become table names inside the DataSet that
        /// SetDataSource receives and GetXml serializes. PrepareReport needs this method to have
        /// run, because otherwise both fields are null.
        /// </summary>
        private void CreateTables()
        {
            dtbStatement = new DataTable("tblTranMaster");

            dtbStatement.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("TranDateThrough", typeof(DateTime));




            dtbSortOrder = new DataTable("SortBy");

            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }
		private void GetDates()
		{
			// Clearing first keeps the table at a single row, however many times the report is
			// run.
			dtbStatement.Clear();
			DataRow dr = dtbStatement.NewRow();

			dr["TranDateFrom"] = ldpFrom.DatePickerValue;
			dr["TranDateThrough"] = ldpTo.DatePickerValue;

			dtbStatement.Rows.Add(dr);
		}

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();

            // SelectedValue is the CONST_VAL of the bound row, and Text is its displayed
            // CONST_NAME.
            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add(dr);
        }
        protected override bool PrepareReport()
        {
            // The selected report-type value chooses the report document. Convert.ToInt32 turns a
            // null SelectedValue into 0.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, Convert.ToInt32(cboReportType.SelectedValue)));
            // Both tables must be refilled before they are added, so that the XML built below
            // holds the current selections.
            GetOrderBy();
            GetDates();
            var dtsBaseSource = GetLimitOptions();
            dtsBaseSource.Tables.Add(dtbStatement);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);

			// GetXml serializes the limit options together with the date and sort tables. The same
			// dates and flags are also passed as separate arguments.
			PrepareReportData(r => r.GetReportDataForAmortizationReport(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpFrom.DatePickerValue,
			                                                       ldpTo.DatePickerValue, includeZeroBalance, includeBillableContract, includePendingContract,
			                                                       NORDABEX.UMS.Client.Common.Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            // Find returns null when the report has no field with this name, and the field is then
            // skipped. Clearing CurrentValues first leaves exactly one value in the field.
            ParameterField prm = Report.ParameterFields.Find("prmFromDate", null);
            if (prm != null)
            {
                prm.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                prm.CurrentValues.Add(objDiscerete);
            }

            prm = null;
            prm = Report.ParameterFields.Find("prmToDate", null);
            if (prm != null)
            {
                prm.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                prm.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion Report

		public override void FormLoad()
		{
            CreateTables();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here, and base.Dispose handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JalviTec));
			this.grpDateRange = new NordabexGroupBox(this.components);
			this.ldpTo = new NordabexLblDatePickerControl();
			this.ldpFrom = new NordabexLblDatePickerControl();
			this.grpSortOrder = new NordabexGroupBox(this.components);
			this.cboSortOrder = new NordabexCombo(this.components);
			this.grpReportType = new NordabexGroupBox(this.components);
			this.cboReportType = new NordabexCombo(this.components);
			this.grpInclude = new NordabexGroupBox(this.components);
			this.chkIncludeZero = new NordabexCheckBox(this.components);
			this.grpContractStatus = new NordabexGroupBox(this.components);
			this.rbtBillable = new NordabexRadioButton(this.components);
			this.rbtPending = new NordabexRadioButton(this.components);
			this.rbtBoth = new NordabexRadioButton(this.components);
			this.grpDateRange.SuspendLayout();
			this.grpSortOrder.SuspendLayout();
			this.grpReportType.SuspendLayout();
			this.grpInclude.SuspendLayout();
			this.grpContractStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbgReportBar
			// 
			this.rbgReportBar.CloseBtnVisible = true;
			this.rbgReportBar.ExportBtnVisible = true;
			this.rbgReportBar.Name = "rbgReportBar";
			this.rbgReportBar.PreviewBtnVisible = true;
			this.rbgReportBar.PrintBtnVisible = true;
			// 
			// grpLimitDetails
			// 
			this.grpLimitDetails.Name = "grpLimitDetails";
			this.grpLimitDetails.Tag = "grpLimitDetails";
			// 
			// lcgLimitOptions
			// 
			this.lcgLimitOptions.Name = "lcgLimitOptions";
			this.lcgLimitOptions.Tag = "lcgLimitOptions";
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
			this.grpCodeFilters.Tag = "grpCodeFilters";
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
			// grpDateRange
			// 
			this.grpDateRange.Controls.Add(this.ldpTo);
			this.grpDateRange.Controls.Add(this.ldpFrom);
			this.grpDateRange.FlatStyle = FlatStyle.System;
			this.grpDateRange.Location = new Point(368, 10);
			this.grpDateRange.Name = "grpDateRange";
			this.grpDateRange.Size = new Size(298, 66);
			this.grpDateRange.TabIndex = 200;
			this.grpDateRange.TabStop = false;
			this.grpDateRange.Tag = "grpDateRange";
			this.grpDateRange.Text = "Date range";
			// 
			// ldpTo
			// 
			this.ldpTo.CompareWith = null;
			this.ldpTo.DatePickerCausesValidation = true;
			this.ldpTo.DatePickerEnabled = true;
			this.ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
			this.ldpTo.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerValue = DateTime.Now;
			this.ldpTo.DatePickerWidth = 90;
			this.ldpTo.IsMandatory = false;
			this.ldpTo.IsRequired = false;
			this.ldpTo.LabelText = "To:";
			this.ldpTo.LabelWidth = 20;
			this.ldpTo.Location = new Point(110, 20);
			this.ldpTo.Name = "ldpTo";
			this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
			this.ldpTo.ShowUpDown = false;
			this.ldpTo.Size = new Size(90, 36);
			this.ldpTo.TabIndex = 220;
			this.ldpTo.Tag = "ldpDateRangeTo";
			this.ldpTo.ValueToCompare = null;
			// 
			// ldpFrom
			// 
            this.ldpFrom.CompareWith = this.ldpTo;
			this.ldpFrom.DatePickerCausesValidation = true;
			this.ldpFrom.DatePickerEnabled = true;
			this.ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
			this.ldpFrom.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerWidth = 90;
			this.ldpFrom.IsMandatory = false;
			this.ldpFrom.IsRequired = false;
			this.ldpFrom.LabelText = "From:";
			this.ldpFrom.LabelWidth = 33;
			this.ldpFrom.Location = new Point(10, 20);
			this.ldpFrom.Name = "ldpFrom";
			this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
			this.ldpFrom.ShowUpDown = false;
			this.ldpFrom.Size = new Size(90, 36);
			this.ldpFrom.TabIndex = 210;
			this.ldpFrom.Tag = "ldpDateRangeInitial";
			this.ldpFrom.ValueToCompare = null;

			// 
			// grpSortOrder
			// 
			this.grpSortOrder.Controls.Add(this.cboSortOrder);
			this.grpSortOrder.FlatStyle = FlatStyle.System;
			this.grpSortOrder.Location = new Point(368, 86);
			this.grpSortOrder.Name = "grpSortOrder";
			this.grpSortOrder.Size = new Size(298, 51);
			this.grpSortOrder.TabIndex = 230;
			this.grpSortOrder.TabStop = false;
			this.grpSortOrder.Tag = "grpSortOrder";
			this.grpSortOrder.Text = "Sort order";
			// 
			// cboSortOrder
			// 
			this.cboSortOrder.AddBlankRow = false;
			this.cboSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSortOrder.IsMandatory = false;
			this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Items.AddRange(new object[] { "Account#", "Location#", "Customer Name" });
            this.cboSortOrder.Location = new Point(10, 20);
			this.cboSortOrder.MessageKey = null;
			this.cboSortOrder.Name = "cboSortOrder";
			this.cboSortOrder.Size = new Size(278, 21);
			this.cboSortOrder.TabIndex = 240;
			this.cboSortOrder.ViewEnabled = false;
			// 
			// grpReportType
			// 
			this.grpReportType.Controls.Add(this.cboReportType);
			this.grpReportType.FlatStyle = FlatStyle.System;
			this.grpReportType.Location = new Point(368, 147);
			this.grpReportType.Name = "grpReportType";
			this.grpReportType.Size = new Size(298, 51);
			this.grpReportType.TabIndex = 250;
			this.grpReportType.TabStop = false;
			this.grpReportType.Tag = "cboReportType";
			this.grpReportType.Text = "Report type";
			// 
			// cboReportType
			// 
			this.cboReportType.AddBlankRow = false;
			this.cboReportType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboReportType.IsMandatory = false;
			this.cboReportType.IsValid = true;
            this.cboReportType.Items.AddRange(new object[] { "Detailed", "Condensed" });
            this.cboReportType.Location = new Point(10, 20);
			this.cboReportType.MessageKey = null;
			this.cboReportType.Name = "cboReportType";
			this.cboReportType.Size = new Size(278, 21);
			this.cboReportType.TabIndex = 260;
			this.cboReportType.ViewEnabled = false;
			// 
			// grpInclude
			// 
			this.grpInclude.Controls.Add(this.chkIncludeZero);
			this.grpInclude.FlatStyle = FlatStyle.System;
			this.grpInclude.Location = new Point(368, 206);
			this.grpInclude.Name = "grpInclude";
			this.grpInclude.Size = new Size(298, 51);
			this.grpInclude.TabIndex = 270;
			this.grpInclude.TabStop = false;
			this.grpInclude.Tag = "chkIncludeZero";
			this.grpInclude.Text = "Includes";
			// 
			// chkIncludeZero
			// 
			this.chkIncludeZero.AutoSize = true;
			this.chkIncludeZero.FlatStyle = FlatStyle.System;
			this.chkIncludeZero.Location = new Point(10, 20);
			this.chkIncludeZero.Name = "chkIncludeZero";
			this.chkIncludeZero.Size = new Size(278, 21);
			this.chkIncludeZero.TabIndex = 280;
			this.chkIncludeZero.Tag = "chkIncludeZero";
			this.chkIncludeZero.Text = "Includes zero balance accounts";
			this.chkIncludeZero.UseVisualStyleBackColor = true;
			this.chkIncludeZero.CheckedChanged += new EventHandler(chkIncludeZero_CheckChanged);
			this.grpContractStatus.Controls.Add(this.rbtBillable);
			this.grpContractStatus.Controls.Add(this.rbtPending);
			this.grpContractStatus.Controls.Add(this.rbtBoth);
			this.grpContractStatus.FlatStyle = FlatStyle.System;
			this.grpContractStatus.Location = new Point(368, 267);
			this.grpContractStatus.Name = "grpContractStatus";
			this.grpContractStatus.Size = new Size(298, 51);
			this.grpContractStatus.TabIndex = 280;
			this.grpContractStatus.TabStop = false;
			this.grpContractStatus.Tag = "grpContractStatus";
			this.grpContractStatus.Text = "Contract Status";
			// 
			// rbtBillable
			// 
			this.rbtBillable.AutoSize = true;
			this.rbtBillable.Location = new Point(10, 20);
			this.rbtBillable.Name = "rbtBillable";
			this.rbtBillable.Size = new Size(74, 17);
			this.rbtBillable.TabIndex = 290;
			this.rbtBillable.Tag = "rbtBillable";
			this.rbtBillable.Text = "Billable";
			this.rbtBillable.UseVisualStyleBackColor = true;
			this.rbtBillable.CheckedChanged += new EventHandler(contractStatus_CheckChanged);
			// 
			// rbtPending
			// 
			this.rbtPending.AutoSize = true;
			this.rbtPending.Location = new Point(94, 20);
			this.rbtPending.Name = "rbtPending";
			this.rbtPending.Size = new Size(74, 17);
			this.rbtPending.TabIndex = 300;
			this.rbtPending.Tag = "rbtPending";
			this.rbtPending.Text = "Pending";
			this.rbtPending.UseVisualStyleBackColor = true;
			this.rbtPending.CheckedChanged += new EventHandler(contractStatus_CheckChanged);
			// 
			// rbtBoth
			// 
			this.rbtBoth.AutoSize = true;
			this.rbtBoth.Location = new Point(178, 20);
			this.rbtBoth.Name = "rbtBoth";
			this.rbtBoth.Size = new Size(47, 17);
			this.rbtBoth.TabIndex = 310;
			this.rbtBoth.Tag = "rbtBoth";
			this.rbtBoth.Text = "Both";
			this.rbtBoth.UseVisualStyleBackColor = true;
			this.rbtBoth.Checked = true;
			this.rbtBoth.CheckedChanged += new EventHandler(contractStatus_CheckChanged);
			this.includeBillableContract = true;
			this.includePendingContract = true;

			// 
			// JalviTec
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(676, 458);
			this.Controls.Add(this.grpReportType);
			this.Controls.Add(this.grpSortOrder);
			this.Controls.Add(this.grpDateRange);
			this.Controls.Add(this.grpInclude);
			this.Controls.Add(this.grpContractStatus);
			this.Name = "JalviTec";
			this.Text = "JalviTec";
			this.Tag = "JalviTec";
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.Controls.SetChildIndex(this.rbgReportBar, 0);
			this.Controls.SetChildIndex(this.grpDateRange, 0);
			this.Controls.SetChildIndex(this.grpSortOrder, 0);
			this.Controls.SetChildIndex(this.grpReportType, 0);
			this.Controls.SetChildIndex(this.grpInclude, 0);
			this.Controls.SetChildIndex(this.grpContractStatus, 0);
			this.Controls.SetChildIndex(this.grpLimitDetails, 0);
			this.Controls.SetChildIndex(this.grpCodeFilters, 0);
			this.grpDateRange.ResumeLayout(false);
			this.grpSortOrder.ResumeLayout(false);
			this.grpReportType.ResumeLayout(false);
			this.grpInclude.ResumeLayout(false);
			this.grpContractStatus.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		private void contractStatus_CheckChanged(object sender, EventArgs e)
		{
			// Each radio change recomputes both flags from all three buttons. For example,
			// Billable sets billable true and pending false, and Both sets both true.
			includeBillableContract = rbtBillable.Checked || rbtBoth.Checked;
			includePendingContract = rbtPending.Checked || rbtBoth.Checked;

		}

		private void chkIncludeZero_CheckChanged(object sender, EventArgs e)
		{
			// Reads the sender's state, since this handler is wired only to chkIncludeZero.
			includeZeroBalance = ((NordabexCheckBox)(sender)).Checked;
		}

		#endregion
	}

}
