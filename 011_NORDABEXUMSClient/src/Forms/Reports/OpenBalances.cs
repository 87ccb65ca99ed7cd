/*
 * Builds and runs an open-balances report from an as-of date, balance and customer-status
 * checkboxes, a sort order and a report view. PreLoadData loads the base limit options and fills
 * the two combos from remote services. FormLoad resets the default checkboxes and creates two
 * empty DataTables, which PrepareReport needs because it clears and refills them. PrepareReport
 * merges these tables into the base limit DataSet and sends its XML, with the balance flags and
 * date, to fetch the report data. SetParams copies the date and three checkbox states into report
 * parameters, using "1" for checked and "0" for unchecked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Extends NordabexReportBaseForm, whose inherited controls (grpLimitDetails, rbgReportBar and
    /// others) are named and laid out in InitializeComponent next to this form's own groups.
    /// </summary>
    public class OpenBalances : NordabexReportBaseForm
    {

        #region Declarations
        private NordabexGroupBox grpDate;
        private NordabexGroupBox grpInclude;
        private NordabexCheckBox chkZeroBalance;
        private NordabexCheckBox chkPositiveBalance;
        private NordabexCheckBox chkCurrentCustomers;
        private NordabexCheckBox chkWaitingCustomers;
        private NordabexCheckBox chkNagativeBalance;
        private NordabexGroupBox grpReportType;
        private NordabexCombo lcgReport;
        private NordabexGroupBox grpSortOrder;
        private NordabexLblDatePickerControl dtpAsOf;
        private IContainer components;
        /// <summary>
        /// Holds one row with the chosen sort value and its display text; it is rebuilt on every
        /// PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Holds one row per checked customer-status box (current, waiting, final) and is sent to
        /// the server inside the report XML.
        /// </summary>
        private DataTable dtbUtilityStatus;
        private NordabexCheckBox chkFinalCustomers;
        private NordabexCombo lcgSortOrder;

        /// <summary>
        /// Reused for each report parameter, but a new ParameterDiscreteValue is created every
        /// time, so no value object is shared between parameters.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        #endregion


        #region Constructors
        /// <summary>
        /// Customer balance report
        /// </summary>
        public OpenBalances()
        {
            InitializeComponent();
        }
        #endregion


        #region Dispose form controls
        /// <summary>
        /// Clean up any resources being used.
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

        #region Initialize Form controls
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            grpDate = new NordabexGroupBox(components);
            dtpAsOf = new NordabexLblDatePickerControl();
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkZeroBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinalCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPositiveBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkCurrentCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWaitingCustomers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNagativeBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReport = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpDate.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            // grpDate
            // 
            this.grpDate.Controls.Add(this.dtpAsOf);
            this.grpDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDate.Location = new System.Drawing.Point(368, 10);
            this.grpDate.Name = "grpDate";
            this.grpDate.Size = new System.Drawing.Size(298, 66);
            this.grpDate.TabIndex = 200;
            this.grpDate.TabStop = false;
            this.grpDate.Tag = "MSC_DATE";
            this.grpDate.Text = "Date";
            // 
            // dtpAsOf
            // 
            this.dtpAsOf.CompareWith = null;
            this.dtpAsOf.DatePickerCausesValidation = true;
            this.dtpAsOf.DatePickerEnabled = true;
            this.dtpAsOf.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAsOf.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpAsOf.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpAsOf.DatePickerValue = new System.DateTime(2008, 9, 15, 19, 3, 15, 224);
            this.dtpAsOf.DatePickerWidth = 90;
            this.dtpAsOf.IsMandatory = false;
            this.dtpAsOf.IsRequired = false;
            this.dtpAsOf.LabelText = "As of:";
            this.dtpAsOf.LabelWidth = 33;
            this.dtpAsOf.Location = new System.Drawing.Point(10, 20);
            this.dtpAsOf.Name = "dtpAsOf";
            this.dtpAsOf.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.dtpAsOf.ShowUpDown = false;
            this.dtpAsOf.Size = new System.Drawing.Size(90, 36);
            this.dtpAsOf.TabIndex = 210;
            this.dtpAsOf.Tag = "dtpAsOf";
            this.dtpAsOf.ValueToCompare = null;
            // 
            // grpInclude
            // 
            this.grpInclude.Controls.Add(this.chkZeroBalance);
            this.grpInclude.Controls.Add(this.chkFinalCustomers);
            this.grpInclude.Controls.Add(this.chkPositiveBalance);
            this.grpInclude.Controls.Add(this.chkCurrentCustomers);
            this.grpInclude.Controls.Add(this.chkWaitingCustomers);
            this.grpInclude.Controls.Add(this.chkNagativeBalance);
            this.grpInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpInclude.Location = new System.Drawing.Point(368, 86);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(298, 170);
            this.grpInclude.TabIndex = 220;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpIncludes";
            this.grpInclude.Text = "Includes";
            // 
            // chkZeroBalance
            // 
            this.chkZeroBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkZeroBalance.Location = new System.Drawing.Point(10, 70);
            this.chkZeroBalance.Name = "chkZeroBalance";
            this.chkZeroBalance.Size = new System.Drawing.Size(110, 15);
            this.chkZeroBalance.TabIndex = 250;
            this.chkZeroBalance.Tag = "chkZeroBalances";
            this.chkZeroBalance.Text = "Zero balances";
            // 
            // chkFinalCustomers
            // 
            this.chkFinalCustomers.Checked = true;
            this.chkFinalCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFinalCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinalCustomers.Location = new System.Drawing.Point(10, 145);
            this.chkFinalCustomers.Name = "chkFinalCustomers";
            this.chkFinalCustomers.Size = new System.Drawing.Size(110, 15);
            this.chkFinalCustomers.TabIndex = 280;
            this.chkFinalCustomers.Tag = "chkFinalCustomers";
            this.chkFinalCustomers.Text = "Final customers";
            // 
            // chkPositiveBalance
            // 
            this.chkPositiveBalance.Checked = true;
            this.chkPositiveBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPositiveBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPositiveBalance.Location = new System.Drawing.Point(10, 45);
            this.chkPositiveBalance.Name = "chkPositiveBalance";
            this.chkPositiveBalance.Size = new System.Drawing.Size(110, 15);
            this.chkPositiveBalance.TabIndex = 240;
            this.chkPositiveBalance.Tag = "chkPositiveBalances";
            this.chkPositiveBalance.Text = "Positive balances";
            // 
            // chkCurrentCustomers
            // 
            this.chkCurrentCustomers.Checked = true;
            this.chkCurrentCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrentCustomers.Location = new System.Drawing.Point(10, 95);
            this.chkCurrentCustomers.Name = "chkCurrentCustomers";
            this.chkCurrentCustomers.Size = new System.Drawing.Size(126, 15);
            this.chkCurrentCustomers.TabIndex = 260;
            this.chkCurrentCustomers.Tag = "chkCurrentCustomers";
            this.chkCurrentCustomers.Text = "Current customers";
            // 
            // chkWaitingCustomers
            // 
            this.chkWaitingCustomers.Checked = true;
            this.chkWaitingCustomers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitingCustomers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaitingCustomers.Location = new System.Drawing.Point(10, 120);
            this.chkWaitingCustomers.Name = "chkWaitingCustomers";
            this.chkWaitingCustomers.Size = new System.Drawing.Size(126, 15);
            this.chkWaitingCustomers.TabIndex = 270;
            this.chkWaitingCustomers.Tag = "chkWaitingcustomers";
            this.chkWaitingCustomers.Text = "Waiting customers";
            // 
            // chkNagativeBalance
            // 
            this.chkNagativeBalance.Checked = true;
            this.chkNagativeBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNagativeBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNagativeBalance.Location = new System.Drawing.Point(10, 20);
            this.chkNagativeBalance.Name = "chkNagativeBalance";
            this.chkNagativeBalance.Size = new System.Drawing.Size(110, 15);
            this.chkNagativeBalance.TabIndex = 230;
            this.chkNagativeBalance.Tag = "chkNegativeBalances";
            this.chkNagativeBalance.Text = "Negative balances";
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.lcgReport);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 327);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 300;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // lcgReport
            // 
            this.lcgReport.AddBlankRow = false;
            this.lcgReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReport.IsMandatory = false;
            this.lcgReport.IsValid = true;
            this.lcgReport.Location = new System.Drawing.Point(10, 20);
            this.lcgReport.MessageKey = null;
            this.lcgReport.Name = "lcgReport";
            this.lcgReport.Size = new System.Drawing.Size(278, 21);
            this.lcgReport.TabIndex = 310;
            this.lcgReport.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 266);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 290;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 0;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // OpenBalances
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpDate);
            this.Name = "OpenBalances";
            this.Tag = "OpenBalances";
            this.Text = "Open Balances";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDate, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpDate.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region Event Loads
        /// <summary>
        /// Event triggered after the execution of the InitializeComponent, 
        /// on the form load.
        /// </summary>
        public override bool PreLoadData()
        {
            bool isOK = true;

            try
            {
                // Limit options are fetched for the current company and handed to the base form
                // before the report-specific combos are bound.
                DataSet objDts = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(objDts);

                DataSet dtsCombos = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.OpenBalancesPrepopulate());

                // Both combos read named tables from one service call and bind to the upper-cased
                // column names "CONST_NAME" for display and "CONST_VAL" for value.
                lcgSortOrder.DataSource = dtsCombos.Tables["SortOrder"];
                lcgSortOrder.DisplayMember = "const_name".ToUpper();
                lcgSortOrder.ValueMember = "const_val".ToUpper();

                lcgReport.DataSource = dtsCombos.Tables["ReportView"];
                lcgReport.DisplayMember = "const_name".ToUpper();
                lcgReport.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException fe)
            {
                // Facade errors show their own message, while any other exception goes through
                // CustomMessage.Get. Either way the method returns false.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK,
									   MessageBoxIcon.Error);
                isOK = false;
            }
            catch (Exception fe)
            {
                MessageBox.Show(this, CustomMessage.Get(fe), Text, MessageBoxButtons.OK,
									   MessageBoxIcon.Error);
                isOK = false;

            }
            return isOK;
        }

        /// <summary>
        /// Event triggered after the form load and the execution of the OnLoad() event, 
        /// to overwrite with the necessary validations when loading the form.
        /// </summary>
        public override void FormLoad()
        {
            // Restores the status and balance-sign defaults on load; the zero-balance box is not
            // touched here and keeps its designer state, which is unchecked.
            chkCurrentCustomers.Checked = true;
            chkWaitingCustomers.Checked = true;
            chkFinalCustomers.Checked = true;
            chkPositiveBalance.Checked = true;
            chkNagativeBalance.Checked = true;

            // Creating the tables here means PrepareReport can run only after FormLoad, since it
            // clears both tables at once.
            CreateTables();

        }
        #endregion


        #region Methods
        private void CreateTables()
        {

            // The table names "tblUtility" and "SortBy" become element names in the XML that
            // PrepareReport sends to the server.
            dtbUtilityStatus = new DataTable("tblUtility");

            dtbUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
            dtbUtilityStatus.Columns.Add("UtilityStatus", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }

        protected override bool PrepareReport()
        {
            // Clearing first keeps rows from an earlier run from building up in the shared tables.
            dtbUtilityStatus.Clear();
            dtbSortOrder.Clear();

            // The report document depends on the report view choice; int.Parse needs lcgReport to
            // have a numeric selected value.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReport.SelectedValue.ToString())));

            // Order matters: GetUtilityStatusCurrent clears the status table before adding its
            // row, while Waiting and Final only append. For example, with Current unchecked and
            // Waiting and Final checked, the table ends with two rows, Waiting then Final.
            GetOrderBy();
            if (chkCurrentCustomers.Checked)
                GetUtilityStatusCurrent();
            if (chkWaitingCustomers.Checked)
                GetUtilityStatusWaiting();
            if (chkFinalCustomers.Checked)
                GetUtilityStatusFinal();

            DataSet dtsBaseSource = GetLimitOptions(true);
            // The sort table is attached as it is, while Merge copies the status rows into a
            // "tblUtility" table inside the DataSet.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Merge(dtbUtilityStatus);
            SetDataSource(dtsBaseSource);

            // GetXml serializes every table in the set, so the limit options, sort order and
            // statuses travel as one XML string next to the three balance flags and the as-of
            // date.
            PrepareReportData(r => r.GetOpenBalanceReportData(
                int.Parse(ReportID),
                NORDABEXInit.CompanyID,
                dtsBaseSource.GetXml(),
                chkNagativeBalance.Checked,
                chkPositiveBalance.Checked,
                chkZeroBalance.Checked,
                dtpAsOf.DatePickerValue,
                Utilities.ReportQueryID));
            return true;
        }

        protected override void SetParams()
        {
            // Each parameter is looked up by name and set only if the report defines it, so a
            // report without a parameter is skipped and raises no error.
            CrystalDecisions.Shared.ParameterField parameterField = Report.ParameterFields.Find("prmDate", null);

            if (parameterField != null)
            {
                parameterField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = dtpAsOf.DatePickerValue;
                parameterField.CurrentValues.Add(objDiscerete);

            }

            // prmZeroBills follows the zero-balance box and is always set to either "1" or "0".
            if (chkZeroBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmZeroBills", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
            if (!chkZeroBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmZeroBills", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            // prmCreditBalance is driven by the negative-balance box.
            if (chkNagativeBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmCreditBalance", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
            if (!chkNagativeBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmCreditBalance", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }

            // prmNoCurrentBill is driven by the positive-balance box, with the same "1" or "0"
            // encoding.
            if (chkPositiveBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
            if (!chkPositiveBalance.Checked)
            {
                parameterField = null;
                parameterField = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (parameterField != null)
                {
                    parameterField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    parameterField.CurrentValues.Add(objDiscerete);
                }
            }
        }

        private void GetOrderBy()
        {
            // Clearing keeps exactly one sort row even if the method is called twice.
            dtbSortOrder.Clear();
            DataRow dtrOrderBy = dtbSortOrder.NewRow();

            // SelectedValue comes from the CONST_VAL column, and Text is the visible CONST_NAME
            // shown for that choice.
            dtrOrderBy["OrderBy"] = lcgSortOrder.SelectedValue;
            dtrOrderBy["OrderByDisplay"] = lcgSortOrder.Text;

            dtbSortOrder.Rows.Add(dtrOrderBy);
        }

        private void GetUtilityStatusCurrent()
        {
            // Only this method clears the status table, so it has to add the first row; see the
            // order in PrepareReport.
            dtbUtilityStatus.Clear();
            DataRow dtrOrderBy = dtbUtilityStatus.NewRow();

            dtrOrderBy["UtilityStatusID"] = (int)Enumerations.UtilityStatus.Current;
            // The stored status text is the enum member name from ToString, next to its integer
            // value.
            dtrOrderBy["UtilityStatus"] = Enumerations.UtilityStatus.Current.ToString();

            dtbUtilityStatus.Rows.Add(dtrOrderBy);
        }
				
        private void GetUtilityStatusWaiting()
        {
            // Appends without clearing, so it keeps any Current row already added.
            DataRow dtrOrderBy = dtbUtilityStatus.NewRow();

            dtrOrderBy["UtilityStatusID"] = (int)Enumerations.UtilityStatus.Waiting;
            dtrOrderBy["UtilityStatus"] = Enumerations.UtilityStatus.Waiting.ToString();

            dtbUtilityStatus.Rows.Add(dtrOrderBy);
        }

        private void GetUtilityStatusFinal()
        {
            DataRow dtrOrderBy = dtbUtilityStatus.NewRow();

            dtrOrderBy["UtilityStatusID"] = (int)Enumerations.UtilityStatus.Final;
            dtrOrderBy["UtilityStatus"] = Enumerations.UtilityStatus.Final.ToString();

            dtbUtilityStatus.Rows.Add(dtrOrderBy);
        }

        #endregion
    }
}
