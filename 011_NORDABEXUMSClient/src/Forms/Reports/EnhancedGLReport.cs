/*
 * Collects the filters for an enhanced general ledger report and sends them as DataSet XML to the
 * remote report service. PreLoadData fills the combos, checked lists and cached DataTables, and
 * the GL filter combo switches lstGLCodes between GL codes and GL accounts and the report-type
 * combo between all views and a Detailed-only view. Export, print and preview first pass
 * IsValidData. PrepareReport then picks a report ID, rebuilds the single-row filter tables through
 * the Get* helpers and adds them to the base limit DataSet. SetParams copies the dates and the
 * include choice into Crystal Reports parameter fields found by name.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    #region Namespace Imports

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Button;
    using NORDABEX.UMS.FWK.UI.CheckBox;
    using NORDABEX.UMS.FWK.UI.CheckedListBox;
    using NORDABEX.UMS.FWK.UI.ComboBox;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.DateTimePicker;
    using NORDABEX.UMS.FWK.UI.GroupBox;
    using NORDABEX.UMS.FWK.UI.Label;
    using NORDABEX.UMS.FWK.UI.RadioButton;
    using NORDABEX.UMS.Interfaces;

    #endregion Namespace Imports

    /// \addtogroup Presentation  NORDABEX.UMS.Client.Forms.Reports.GeneralLedgerReport
    /// @{
    
    /// <summary>
    /// Class EnhancedGLReport .
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.FWK.UI.NordabexReportBaseForm" />
    public class EnhancedGLReport : NordabexReportBaseForm
    {
        /// <summary>
        /// The DTB sort order
        /// </summary>
        private DataTable dtbSortOrder;

        /// <summary>
        /// The DTB tran master
        /// </summary>
        private DataTable dtbTranMaster;

        /// <summary>
        /// The DTB ledger
        /// </summary>
        private DataTable dtbLedger;

        /// <summary>
        /// The DTB session
        /// </summary>
        private DataTable dtbSession;

        /// <summary>
        /// The DTB tran type
        /// </summary>
        private DataTable dtbTranType = new DataTable();

        /// <summary>
        /// The DTB tran type selected
        /// </summary>
        private DataTable dtbTranTypeSelected = new DataTable();

        /// <summary>
        /// The DTB payment type
        /// </summary>
        private DataTable dtbPaymentType = new DataTable();

        /// <summary>
        /// The DTB payment type selected
        /// </summary>
        private DataTable dtbPaymentTypeSelected = new DataTable();

        /// <summary>
        /// The DTB gl codes
        /// </summary>
        private DataTable dtbGLCodes = new DataTable();

        /// <summary>
        /// The DTB gl codes selected
        /// </summary>
        private DataTable dtbGLCodesSelected = new DataTable();

        /// <summary>
        /// The DTB deposit tran type
        /// </summary>
        private DataTable dtbDepositTranType = new DataTable();

        /// <summary>
        /// The DTB deposit tran type selected
        /// </summary>
        private DataTable dtbDepositTranTypeSelected = new DataTable();

        /// <summary>
        /// The DTB gl code filter options
        /// </summary>
        private DataTable dtbGLCodeFilterOptions = new DataTable();

        /// <summary>
        /// The DTB gl accounts
        /// </summary>
        private DataTable dtbGLAccounts = new DataTable();

        /// <summary>
        /// The DTB gl accounts selected
        /// </summary>
        private DataTable dtbGLAccountsSelected = new DataTable();

        /// <summary>
        /// The DTB empty table
        /// </summary>
        private DataTable dtbEmptyTable = new DataTable();
        /// <summary>
        /// The DTB report type standard
        /// </summary>
        private DataTable dtbReportTypeStandard = new DataTable();
        /// <summary>
        /// The DTB report type for gl accounts
        /// </summary>
        private DataTable dtbReportTypeForGLAccounts = new DataTable();

        /// <summary>
        /// Initializes a new instance of the <see cref="EnhancedGLReport"/> class.
        /// </summary>
        public EnhancedGLReport()
        {
            // Builds the designer controls only; the filter tables stay null until FormLoad runs
            // CreateTables, and the lists and combos stay empty until PreLoadData.
            InitializeComponent();
        }

        /// <summary>
        /// Exports this instance.
        /// </summary>
        protected override void Export()
        {
            // When validation fails nothing is exported, and the errors that IsValidData set on
            // the controls stay visible to the user.
            if (IsValidData())
            {
                base.Export();
            }
        }

        /// <summary>
        /// Print this instance.
        /// </summary>
        protected override void Print()
        {
            // Printing follows the same rule as Export: the base print runs only after every check
            // in IsValidData passes.
            if (IsValidData())
            {
                base.Print();
            }
        }

        /// <summary>
        /// Previews the report.
        /// </summary>
        protected override void PreviewReport()
        {
            // Preview is gated the same way, so a preview can never start with no export status,
            // no transaction types or no GL entries checked.
            if (IsValidData())
            {
                base.PreviewReport();
            }
        }

        /// <summary>
        /// Form Load Event.
        /// </summary>
        public override void FormLoad()
        {
            // The tables made here are reused by GetOrderBy, GetDates and GetInclude, which clear
            // and refill them on each report run, so this must run before PrepareReport or those
            // methods hit null fields.
            this.CreateTables();
            // Starting with "not exported" checked means the include check in IsValidData passes
            // until the user clears both boxes.
            this.chkTransactionsNotExported.Checked = true;
        }

        /// <summary>
        /// Prepopulates the comboboxes.
        /// set report ID.
        /// </summary>
        /// <returns>A value of <c>true</c> if preload is successful else return <c>false</c>.</returns>
        public override bool PreLoadData()
        {
            // Stays true unless one of the catch blocks below runs; each catch shows the error
            // before returning false.
            bool blnNoError = true;

            try
            {
                // The limit options are fetched for the current company and handed to the base
                // form, which owns the shared limit controls.
                DataSet dtsBaseLimits = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(AccessManager.CompanyID));
                this.PreloadBaseLimitData(dtsBaseLimits);

                // One call returns both the ReportView and SortOrder tables that the next steps
                // read by name.
                DataSet dtsCombo = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GeneralLedgerPrepopulate());

                // This must come before the combo is bound below, because it keeps the full
                // ReportView table as the standard list and builds the Detailed-only list that GL
                // account mode switches to.
                this.CreateReportTypeTables(dtsCombo.Tables["ReportView"]);

                this.lcgReportType.DataSource = dtsCombo.Tables["ReportView"];
                // "const_val".ToUpper() gives "CONST_VAL", the upper-case column name the returned
                // tables use; the same pattern is used for every list and combo in this form.
                this.lcgReportType.ValueMember = "const_val".ToUpper();
                this.lcgReportType.DisplayMember = "const_name".ToUpper();

                this.lcgSortOrder.DataSource = dtsCombo.Tables["SortOrder"];
                this.lcgSortOrder.DisplayMember = "const_name".ToUpper();
                this.lcgSortOrder.ValueMember = "const_val".ToUpper();

                // The default To time is 23:59:59 today. ToDate keeps its seconds, so the upper
                // bound is 23:59:59.
                this.ldpToTime.Value = DateTime.Today;
                // Adding 23 hours, 59 minutes and 59 seconds to midnight gives 23:59:59 on the
                // same day, never the next day.
                this.ldpToTime.Value = this.ldpToTime.Value.AddHours((double)23);
                this.ldpToTime.Value = this.ldpToTime.Value.AddMinutes((double)59);
                this.ldpToTime.Value = this.ldpToTime.Value.AddSeconds((double)59);

                // The From time starts at midnight, so with both dates set to today the default
                // range covers the whole of today.
                this.ldpFromTime.Value = DateTime.Today;
                this.ldpToDate.DatePickerValue = DateTime.Today;
                this.ldpFromDate.DatePickerValue = DateTime.Today;

                // PrePopulateCombo catches and shows its own errors, so a failure there does not
                // make this method return false.
                this.PrePopulateCombo();
                // This ID is only a placeholder: PrepareReport sets ReportID again from the GL
                // mode before the report is built.
                this.ReportID = "EnhancedGLReport";
                // Called last because it reads the GL filter combo, which PrePopulateCombo binds
                // through PopulateGLFilterOptionCombo.
                this.ToggleListBoxEnabled();
            }
            catch (FacadeException ex)
            {
                // FacadeException messages are shown as they are; any other exception is shown
                // through CustomMessage.Get below.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnNoError = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Main), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnNoError = false;
            }

            return blnNoError;
        }

        /// <summary>
        /// Gets the order by.
        /// </summary>
        private void GetOrderBy()
        {
            // The table always holds exactly one row: the sort value and its display text from
            // lcgSortOrder.
            this.dtbSortOrder.Clear();
            DataRow dtrSortOrder = this.dtbSortOrder.NewRow();
            dtrSortOrder["OrderBy"] = this.lcgSortOrder.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = this.lcgSortOrder.Text;
            this.dtbSortOrder.Rows.Add(dtrSortOrder);
        }

        /// <summary>
        /// Gets from date.
        /// </summary>
        /// <returns>The local from date.</returns>
        private DateTime FromDate
        {
            get
            {
                // Only the date part of the date picker and the hour and minute of the time picker
                // are used; seconds are dropped, so a From time of 08:30:45 gives a lower bound of
                // 08:30:00 on the chosen day.
                DateTime fromDateValue = this.ldpFromDate.DatePickerValue;
                fromDateValue = fromDateValue.Date;
                fromDateValue = fromDateValue.AddHours((double)this.ldpFromTime.Value.Hour);
                return fromDateValue.AddMinutes((double)this.ldpFromTime.Value.Minute);
            }
        }

        /// <summary>
        /// Gets to date.
        /// </summary>
        /// <returns>THe local to date.</returns>
        private DateTime ToDate
        {
            get
            {
                // This combines the pickers the same way as FromDate, plus the time picker's
                // seconds, so the default 23:59:59 To time stays 23:59:59.
                DateTime toDateValue = this.ldpToDate.DatePickerValue;
                toDateValue = toDateValue.Date;
                toDateValue = toDateValue.AddHours((double)this.ldpToTime.Value.Hour);
                toDateValue = toDateValue.AddMinutes((double)this.ldpToTime.Value.Minute);
                return toDateValue.AddSeconds((double)this.ldpToTime.Value.Second);
            }
        }

        /// <summary>
        /// Gets the dates.
        /// </summary>
        private void GetDates()
        {
            // Both tables are emptied and only one gets a row, so the data set always has one
            // dated table and one empty one.
            this.dtbTranMaster.Clear();
            this.dtbSession.Rows.Clear();
            // With rbTranDate checked the range filters on transaction date; otherwise
            // (rbPostDate) the same FromDate and ToDate go into the session table.
            if (this.rbTranDate.Checked)
            {
                DataRow dtrTranMaster = this.dtbTranMaster.NewRow();
                dtrTranMaster["TranDateFrom"] = this.FromDate;
                dtrTranMaster["TranDateThrough"] = this.ToDate;
                this.dtbTranMaster.Rows.Add(dtrTranMaster);
            }
            else
            {
                DataRow dtrTranMaster = this.dtbSession.NewRow();
                dtrTranMaster["SessionDateFrom"] = this.FromDate;
                dtrTranMaster["SessionDateThrough"] = this.ToDate;
                this.dtbSession.Rows.Add(dtrTranMaster);
            }
        }

        /// <summary>
        /// Determines whether [is valid data].
        /// </summary>
        /// <returns>A value of <c>true</c> if the data is valid else return <c>false</c>.</returns>
        public override bool IsValidData()
        {
            // Each check runs on its own and sets its error on its control, so all problems show
            // at once; any failure makes the result false.
            bool blnIsValid = true;

            // At least one export-status box must be checked; GetInclude and SetParams expect one
            // of the three states both, exported only, or not exported only.
            if (!(this.chkTransactionsExported.Checked || this.chkTransactionsNotExported.Checked))
            {
                string errorMessage = Globalization.GetMessage(ClientExceptionName.NORDABEX_UMS_Client_EMPTY_INCLUDE_OPTION);
                this.SetError(this.grpInclude, errorMessage);

                blnIsValid = false;
            }

            // Transaction and deposit types are checked only while lstTranType is enabled, which
            // ToggleListBoxEnabled turns off in payment-method mode; one checked entry in either
            // list is enough.
            if (lstTranType.Enabled && this.lstTranType.CheckedIndices.Count == 0 && this.lstDepositType.CheckedIndices.Count == 0)
            {
                string errorMessage = Globalization.GetMessage("189");
                this.SetError(this.lstTranType, errorMessage);
                this.SetError(this.lstDepositType, errorMessage);

                blnIsValid = false;
            }

            // ItemArray[0] is the CONST_VAL column made in PopulateGLFilterOptionCombo; that
            // column has no type, so the stored 1 or 2 reads back as the string "1" or "2".
            string selGLFilterOption = ((DataRowView)this.cmbGLFilterOption.SelectedItem).Row.ItemArray[0].ToString();
            // Payment methods are required only in GL code mode with the payment box checked,
            // which is exactly when the payment list is enabled.
            if (this.chkIncludePaymentMethods.CheckState == CheckState.Checked && lstPaymentType.CheckedIndices.Count == 0 && selGLFilterOption == "1")
            {
                string errorMessage = Globalization.GetMessage("191");
                this.SetError(this.lstPaymentType, errorMessage);

                blnIsValid = false;
            }

            // The same list holds GL codes in mode "1" and GL accounts in mode "2", so the message
            // key follows the mode.
            if (lstGLCodes.CheckedIndices.Count == 0)
            {
                string errorMessage = "";
                if (selGLFilterOption == "2")
                {
                    errorMessage = Globalization.GetMessage("193");
                } else {
                    errorMessage = Globalization.GetMessage("192");
                }
                this.SetError(this.lstGLCodes, errorMessage);
                blnIsValid = false;
            }

            return blnIsValid;
        }

        /// <summary>
        /// Gets the include.
        /// </summary>
        private void GetInclude()
        {
            // One row means "filter by IsExport"; no rows means no export filter.
            this.dtbLedger.Clear();
            DataRow dtrLedger = this.dtbLedger.NewRow();
            // Both boxes checked means both states are wanted, so the table is left empty and the
            // new row is never added.
            if (this.chkTransactionsExported.Checked && this.chkTransactionsNotExported.Checked)
            {
                this.dtbLedger.Clear();
            }
            else if (this.chkTransactionsExported.Checked)
            {
                // Exported only gives IsExport = 1; not exported only gives IsExport = 0 below.
                dtrLedger["IsExport"] = 1;
                this.dtbLedger.Rows.Add(dtrLedger);
            }
            else if (this.chkTransactionsNotExported.Checked)
            {
                dtrLedger["IsExport"] = 0;
                this.dtbLedger.Rows.Add(dtrLedger);
            }
        }

        /// <summary>
        /// Creates the tables.
        /// </summary>
        private void CreateTables()
        {
            // The table names set here become element names when PrepareReport serializes the
            // DataSet with GetXml, so renaming a table or column changes what the report service
            // receives.
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            // The column lists match the fields that GetOrderBy, GetDates and GetInclude write; a
            // column removed here makes those row writes throw.
            this.dtbTranMaster = new DataTable("tblTranMaster").Clone();
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(System.DateTime));
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(System.DateTime));

            this.dtbLedger = new DataTable("tblLedgerMaster");
            this.dtbLedger.Columns.Add("IsExport", typeof(int));

            this.dtbSession = new DataTable("tblSession");
            this.dtbSession.Columns.Add("SessionDateFrom", typeof(System.DateTime));
            this.dtbSession.Columns.Add("SessionDateThrough", typeof(System.DateTime));
        }

        /// <summary>
        /// Prepares the report.
        /// </summary>
        /// <returns>A value of <c>true</c> if report preparation is successful else return <c>false</c>.</returns>
        protected override bool PrepareReport()
        {
            // Reads the GL mode the same way as IsValidData: "1" for GL codes, "2" for GL
            // accounts.
            string strGLSearchType = ((DataRowView)this.cmbGLFilterOption.SelectedItem).Row.ItemArray[0].ToString();

            // Payment methods count only in GL code mode; in GL account mode the payment box is
            // ignored here.
            bool isGLByCodeWithMethodsOfPayments = this.chkIncludePaymentMethods.CheckState == CheckState.Checked && strGLSearchType.Equals("1");
            // Worked choice: GL account mode gives "241"; GL code mode with payment methods
            // checked gives "223"; GL code mode without them gives "222".
            if (strGLSearchType == "2")
            {
                this.ReportID = "241";
            }
            else if (isGLByCodeWithMethodsOfPayments)
            {
                this.ReportID = "223";
            }
            else
            {
                this.ReportID = "222";
            }

            try
            {
                // The report type combo value goes to the service with the report ID and company
                // to pick the report document; int.Parse requires both values to be numeric
                // strings.
                this.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), AccessManager.CompanyID, int.Parse(this.lcgReportType.SelectedValue.ToString())));

                // The base limit options form the starting DataSet, and the filter tables below
                // are added to it.
                DataSet dtsBaseSource = this.GetLimitOptions();

                // Each Get* helper clears or replaces its own table before refilling it, so the
                // order of these calls does not matter, but they must all run before the tables
                // are added below.
                this.GetOrderBy();
                this.GetInclude();
                this.GetTranTypes();
                this.GetDates();
                this.GetDepositTranTypes();

                dtsBaseSource.Tables.Add(this.dtbSession);
                dtsBaseSource.Tables.Add(this.dtbTranMaster);
                dtsBaseSource.Tables.Add(this.dtbLedger);
                dtsBaseSource.Tables.Add(this.dtbSortOrder);

                // In payment-method mode the transaction and deposit type tables are left out,
                // since those lists are disabled; the payment table is added in the GL code branch
                // instead.
                if (isGLByCodeWithMethodsOfPayments)
                {
                    this.GetPaymentTypes();
                }
                else
                {
                    dtsBaseSource.Tables.Add(this.dtbTranTypeSelected);
                    dtsBaseSource.Tables.Add(this.dtbDepositTranTypeSelected);
                }

                // Only one of the GL tables is sent: GLAccount in mode "2", GLCode otherwise, both
                // built from the checked entries of lstGLCodes.
                if (strGLSearchType == "2")
                {
                    this.GetGLAccounts();
                    dtsBaseSource.Tables.Add(this.dtbGLAccountsSelected);
                }
                else
                {
                    this.GetGLCodes();
                    dtsBaseSource.Tables.Add(this.dtbGLCodesSelected);

                    if (isGLByCodeWithMethodsOfPayments)
                    {
                        dtsBaseSource.Tables.Add(this.dtbPaymentTypeSelected);
                    }
                }

                // The same DataSet is given to the base form and, as XML, to GetReportData,
                // together with the report ID, company ID and ReportQueryID.
                this.SetDataSource(dtsBaseSource);
                this.PrepareReportData(r => r.GetReportData(int.Parse(this.ReportID), AccessManager.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            }
            catch (FacadeException ex)
            {
                // Unlike the general catch below, a FacadeException falls through to return true
                // after its message is shown.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Main), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the required embedded items in the report.
        /// </summary>
        protected override void SetParams()
        {
            // From Date
            ParameterField reportParameterFromDate = this.Report.ParameterFields.Find("prmFromDate", null);
            // Find returns null when the report has no parameter of that name; each step below is
            // then skipped, so a report without a given parameter still runs.
            if (reportParameterFromDate != null)
            {
                reportParameterFromDate.CurrentValues.Clear();
            }

            ParameterDiscreteValue itemValueFromDate = null;
            if (reportParameterFromDate != null)
            {
                itemValueFromDate = new ParameterDiscreteValue();
                // Only the date picker value goes into the parameter, without the time from the
                // time picker that FromDate adds for the data filter.
                itemValueFromDate.Value = this.ldpFromDate.DatePickerValue;
                reportParameterFromDate.CurrentValues.Add(itemValueFromDate);
            }

            // To Date
            reportParameterFromDate = null;
            // The same local variables are reused for each parameter: looked up, cleared, then
            // given one new discrete value.
            reportParameterFromDate = this.Report.ParameterFields.Find("prmToDate", null);
            if (reportParameterFromDate != null)
            {
                reportParameterFromDate.CurrentValues.Clear();
            }

            itemValueFromDate = null;
            if (reportParameterFromDate != null)
            {
                itemValueFromDate = new ParameterDiscreteValue();
                itemValueFromDate.Value = this.ldpToDate.DatePickerValue;
                reportParameterFromDate.CurrentValues.Add(itemValueFromDate);
            }

            // Include
            reportParameterFromDate = null;
            reportParameterFromDate = this.Report.ParameterFields.Find("prmInclude", null);
            if (reportParameterFromDate != null)
            {
                reportParameterFromDate.CurrentValues.Clear();
            }

            itemValueFromDate = null;
            if (reportParameterFromDate != null)
            {
                itemValueFromDate = new ParameterDiscreteValue();
                // Worked values: both boxes give "3", exported only gives "1", not exported only
                // gives "2"; IsValidData makes sure at least one box is checked.
                if (this.chkTransactionsExported.Checked && this.chkTransactionsNotExported.Checked)
                {
                    itemValueFromDate.Value = "3";
                }
                else if (this.chkTransactionsExported.Checked)
                {
                    itemValueFromDate.Value = "1";
                }
                else if (this.chkTransactionsNotExported.Checked)
                {
                    itemValueFromDate.Value = "2";
                }

                reportParameterFromDate.CurrentValues.Add(itemValueFromDate);
            }
        }
        /// <summary>
        /// Toggles the list box enabled.
        /// </summary>
        private void ToggleListBoxEnabled()
        {
            // Payment mode needs the box checked and GL code mode; SelectedValue is compared to
            // the string "1" because the filter option column is untyped and stores strings.
            bool paymentCheckboxChecked = this.chkIncludePaymentMethods.Checked && this.cmbGLFilterOption.SelectedValue.Equals("1");

            // The payment list and the transaction and deposit lists are always enabled in
            // opposite ways, so exactly one side is active at a time.
            this.lstPaymentType.Enabled = paymentCheckboxChecked;
            this.btnSelectAllPaymentTypes.Enabled = paymentCheckboxChecked;
            this.btnDeselectAllPaymentTypes.Enabled = paymentCheckboxChecked;
            
            this.lstDepositType.Enabled = !paymentCheckboxChecked;
            this.btnSelectAllDepositTranTypes.Enabled = !paymentCheckboxChecked;
            this.btnDeselectAllDepositTranTypes.Enabled = !paymentCheckboxChecked;
            
            this.lstTranType.Enabled = !paymentCheckboxChecked;
            this.btnSelectAllTranTypes.Enabled = !paymentCheckboxChecked;
            this.btnDeselectAllTranTypes.Enabled = !paymentCheckboxChecked;
        }

        /// <summary>
        /// Handles the Click event of the chkIncludePaymentMethods control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void chkIncludePaymentMethods_Click(object sender, EventArgs e)
        {
            // Runs on Click, so the enabled state updates each time the user toggles the
            // payment-method box.
            this.ToggleListBoxEnabled();
        }

        /// <summary>
        /// Toggles the list entries.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ToggleListEntries(object sender, EventArgs e)
        {
            // Starts from lstTranType, so the two transaction-type buttons need no branch of their
            // own.
            NordabexCheckedListBox list = this.lstTranType;

            if (sender == btnSelectAllDepositTranTypes || sender == btnDeselectAllDepositTranTypes)
            {
                list = this.lstDepositType;
            }
            else if (sender == btnSelectAllGLCodes || sender == btnDeselectAllGLCodes)
            {
                list = this.lstGLCodes;
            }
            else if (sender == btnSelectAllPaymentTypes || sender == btnDeselectAllPaymentTypes)
            {
                list = this.lstPaymentType;
            }

            // Any of the four Select All buttons checks every entry; any Deselect All button
            // clears every entry in the list chosen above.
            bool selectAll = (sender == btnSelectAllDepositTranTypes || sender == btnSelectAllGLCodes || sender == btnSelectAllPaymentTypes || sender == btnSelectAllTranTypes);
            for (int i = 0; i < list.Items.Count; i++)
            {
                list.SetItemChecked(i, selectAll);
            }
        }

        /// <summary>
        /// Gets the tran types.
        /// </summary>
        private void GetTranTypes()
        {
            // A new table replaces the old one on each call, so PrepareReport must add the table
            // only after this runs or it adds the stale instance.
            this.dtbTranTypeSelected.Clear();
            this.dtbTranTypeSelected = new DataTable("TranType");
            this.dtbTranTypeSelected.Columns.Add("TranTypeID");

            DataRowView item;
            string selItem = string.Empty;

            // Checked values are joined with a leading comma each time; for checked values 3, 7
            // and 12 the string becomes ",3,7,12".
            for (int iIndex = 0; iIndex < this.lstTranType.CheckedIndices.Count; iIndex++)
            {
                item = (DataRowView)this.lstTranType.CheckedItems[iIndex];
                selItem = selItem + "," + item["CONST_VAL"].ToString();
            }

            DataRow drNew = this.dtbTranTypeSelected.NewRow();
            // Substring(1) drops the first comma, giving "3,7,12"; with nothing checked the column
            // stays DBNull but the row is still added, so the table always has one row.
            if (selItem.Trim().Length > 0)
            {
                drNew["TranTypeID"] = selItem.Substring(1);
            }

            this.dtbTranTypeSelected.Rows.Add(drNew);
            this.dtbTranTypeSelected.AcceptChanges();
        }

        /// <summary>
        /// Gets the deposit tran types.
        /// </summary>
        private void GetDepositTranTypes()
        {
            // Builds the same single comma-joined row as GetTranTypes, from the checked entries in
            // the deposit type list.
            this.dtbDepositTranTypeSelected.Clear();
            this.dtbDepositTranTypeSelected = new DataTable("DepositTranMasterType");
            this.dtbDepositTranTypeSelected.Columns.Add("DepositTranMasterTypeID");

            DataRowView item;
            string selItem = string.Empty;

            for (int iIndex = 0; iIndex < this.lstDepositType.CheckedIndices.Count; iIndex++)
            {
                item = (DataRowView)this.lstDepositType.CheckedItems[iIndex];
                selItem = selItem + "," + item["CONST_VAL"].ToString();
            }

            DataRow drNew = this.dtbDepositTranTypeSelected.NewRow();
            if (selItem.Trim().Length > 0)
            {
                drNew["DepositTranMasterTypeID"] = selItem.Substring(1);
            }

            this.dtbDepositTranTypeSelected.Rows.Add(drNew);
            this.dtbDepositTranTypeSelected.AcceptChanges();
        }

        /// <summary>
        /// Gets the payment types.
        /// </summary>
        private void GetPaymentTypes()
        {
            // Same single-row pattern for payment methods; PrepareReport calls this only in
            // payment-method mode.
            this.dtbPaymentTypeSelected.Clear();
            this.dtbPaymentTypeSelected = new DataTable("PayMethod");
            this.dtbPaymentTypeSelected.Columns.Add("PayMethodID");

            DataRowView item;
            string selItem = string.Empty;

            for (int iIndex = 0; iIndex < this.lstPaymentType.CheckedIndices.Count; iIndex++)
            {
                item = (DataRowView)this.lstPaymentType.CheckedItems[iIndex];
                selItem = selItem + "," + item["CONST_VAL"].ToString();
            }

            DataRow drNew = this.dtbPaymentTypeSelected.NewRow();
            if (selItem.Trim().Length > 0)
            {
                drNew["PayMethodID"] = selItem.Substring(1);
            }

            this.dtbPaymentTypeSelected.Rows.Add(drNew);
            this.dtbPaymentTypeSelected.AcceptChanges();
        }
        /// <summary>
        /// Gets the gl codes.
        /// </summary>
        private void GetGLCodes()
        {
            // Same single-row pattern for lstGLCodes in GL code mode, when the list is bound to
            // the GL code table.
            this.dtbGLCodesSelected.Clear();
            this.dtbGLCodesSelected = new DataTable("GLCode");
            this.dtbGLCodesSelected.Columns.Add("GLCodeID");

            DataRowView item;
            string selItem = string.Empty;

            for (int iIndex = 0; iIndex < this.lstGLCodes.CheckedIndices.Count; iIndex++)
            {
                item = (DataRowView)this.lstGLCodes.CheckedItems[iIndex];
                selItem = selItem + "," + item["CONST_VAL"].ToString();
            }

            DataRow drNew = this.dtbGLCodesSelected.NewRow();
            if (selItem.Trim().Length > 0)
            {
                drNew["GLCodeID"] = selItem.Substring(1);
            }

            this.dtbGLCodesSelected.Rows.Add(drNew);
            this.dtbGLCodesSelected.AcceptChanges();
        }
        /// <summary>
        /// Gets the gl accounts.
        /// </summary>
        private void GetGLAccounts()
        {
            // Reads lstGLCodes too; in GL account mode that list is bound to the GL account table,
            // so the values here are account IDs.
            this.dtbGLAccountsSelected.Clear();
            this.dtbGLAccountsSelected = new DataTable("GLAccount");
            this.dtbGLAccountsSelected.Columns.Add("GLAccountID");

            DataRowView item;
            string selItem = string.Empty;

            for (int iIndex = 0; iIndex < this.lstGLCodes.CheckedIndices.Count; iIndex++)
            {
                item = (DataRowView)this.lstGLCodes.CheckedItems[iIndex];
                selItem = selItem + "," + item["CONST_VAL"].ToString();
            }

            DataRow drNew = this.dtbGLAccountsSelected.NewRow();
            if (selItem.Trim().Length > 0)
            {
                drNew["GLAccountID"] = selItem.Substring(1);
            }

            this.dtbGLAccountsSelected.Rows.Add(drNew);
            this.dtbGLAccountsSelected.AcceptChanges();
        }

        /// <summary>
        /// Prepopulates the combos for tran type fields, payment type and gl codes
        /// </summary>
        private void PrePopulateCombo()
        {
            try
            {
                // One call returns the TranType, PayMethod, GLCode, DepositTranType and GLAccount
                // tables, all read by name below.
                DataSet dsReturn = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.PrePopulateEnhancedGLReportCombos(AccessManager.CompanyID));
                if (dsReturn != null)
                {
                    // The DataTableCollection indexer returns null for a missing table name, so
                    // Copy would throw here; the catch below then shows the error and stops
                    // filling the rest.
                    this.dtbTranType = dsReturn.Tables["TranType"].Copy();

                    // A list is bound only when its table has rows; an empty table leaves that
                    // list with its previous contents.
                    if (this.dtbTranType != null && this.dtbTranType.Rows.Count > 0)
                    {
                        this.lstTranType.DisplayMember = "const_name".ToUpper();
                        this.lstTranType.ValueMember = "const_val".ToUpper();
                        // DisplayMember and ValueMember are set before DataSource, so the list
                        // uses the upper-case columns when the data is bound.
                        this.lstTranType.DataSource = this.dtbTranType;
                    }

                    this.dtbPaymentType = dsReturn.Tables["PayMethod"].Copy();
                    if (this.dtbPaymentType != null && this.dtbPaymentType.Rows.Count > 0)
                    {
                        this.lstPaymentType.DisplayMember = "const_name".ToUpper();
                        this.lstPaymentType.ValueMember = "const_val".ToUpper();
                        this.lstPaymentType.DataSource = this.dtbPaymentType;
                    }

                    this.dtbGLCodes = dsReturn.Tables["GLCode"].Copy();
                    if (this.dtbGLCodes != null && this.dtbGLCodes.Rows.Count > 0)
                    {
                        this.lstGLCodes.DisplayMember = "const_name".ToUpper();
                        this.lstGLCodes.ValueMember = "const_val".ToUpper();
                        this.lstGLCodes.DataSource = this.dtbGLCodes;
                    }

                    this.dtbDepositTranType = dsReturn.Tables["DepositTranType"].Copy();
                    if (this.dtbDepositTranType != null && this.dtbDepositTranType.Rows.Count > 0)
                    {
                        this.lstDepositType.DisplayMember = "const_name".ToUpper();
                        this.lstDepositType.ValueMember = "const_val".ToUpper();
                        this.lstDepositType.DataSource = this.dtbDepositTranType;
                    }

                    this.dtbGLCodes = dsReturn.Tables["GLCode"].Copy();
                    // The GL code and GL account copies are kept as fields because the filter
                    // combo handler swaps lstGLCodes between them later.
                    this.dtbGLAccounts = dsReturn.Tables["GLAccount"].Copy();

                    // Built last so that both GL tables are ready when the filter combo gets its
                    // data and its handler binds lstGLCodes.
                    this.PopulateGLFilterOptionCombo();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Main), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
         /// <summary>
        /// Populates the GL code and GL account modes
        /// </summary>
        private void PopulateGLFilterOptionCombo()
        {
            // The table is rebuilt with fixed rows: value 1 for GL codes and value 2 for GL
            // accounts.
            this.dtbGLCodeFilterOptions.Clear();
            this.dtbGLCodeFilterOptions = new DataTable("GLCodeFilterOption");
            // CONST_VAL must stay the first column, because IsValidData, PrepareReport and the
            // change handler read the mode through ItemArray[0].
            this.dtbGLCodeFilterOptions.Columns.Add("CONST_VAL");
            this.dtbGLCodeFilterOptions.Columns.Add("CONST_NAME");

            DataRow drGLCodeFilter = this.dtbGLCodeFilterOptions.NewRow();
            drGLCodeFilter["CONST_VAL"] = 1;
            drGLCodeFilter["CONST_NAME"] = "GL Code:";
            this.dtbGLCodeFilterOptions.Rows.Add(drGLCodeFilter);

            DataRow drGLAccountFilter = this.dtbGLCodeFilterOptions.NewRow();
            drGLAccountFilter["CONST_VAL"] = 2;
            drGLAccountFilter["CONST_NAME"] = "GL Account:";
            this.dtbGLCodeFilterOptions.Rows.Add(drGLAccountFilter);

            this.dtbGLCodeFilterOptions.AcceptChanges();

            // Binding fixes the data source of the combo whose SelectedValueChanged handler
            // switches the GL list between codes and accounts.
            this.cmbGLFilterOption.DataSource = this.dtbGLCodeFilterOptions;
            this.cmbGLFilterOption.DisplayMember = "const_name".ToUpper();
            this.cmbGLFilterOption.ValueMember = "const_val".ToUpper();
        }

        /// <summary>
        /// Handles the SelectedValueChanged event of the cmbGLFilterOption control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbGLFilterOption_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reads the mode from the first column of the selected row; any value other than "1"
            // or "2" leaves the lists unchanged and only updates the enabled states.
            string selGLSearchType = ((DataRowView)this.cmbGLFilterOption.SelectedItem).Row.ItemArray[0].ToString();

            try
            {
                // GL code mode binds the code table, shows the payment controls and restores the
                // full report-type list.
                if (selGLSearchType == "1")
                {
                    if (this.dtbGLCodes != null)
                    {
                        this.lstGLCodes.DisplayMember = "const_name".ToUpper();
                        this.lstGLCodes.ValueMember = "const_val".ToUpper();
                        this.lstGLCodes.DataSource = this.dtbGLCodes;
                    }

                    this.lblPaymentType.Visible = true;
                    this.lstPaymentType.Visible = true;
                    this.btnSelectAllPaymentTypes.Visible = true;
                    this.btnDeselectAllPaymentTypes.Visible = true;

                    if (this.dtbReportTypeStandard != null && this.dtbReportTypeStandard.Rows.Count > 0)
                    {
                        this.lcgReportType.DataSource = this.dtbReportTypeStandard;
                        this.lcgReportType.ValueMember = "const_val".ToUpper();
                        this.lcgReportType.DisplayMember = "const_name".ToUpper();
                    }

                    // Errors are cleared when the list is rebound, since the old message refers to
                    // a list that has just been replaced.
                    this.ClearError(this.lstGLCodes);
                }
                else if (selGLSearchType == "2")
                {
                    // GL account mode binds the account table and limits report types to the
                    // Detailed-only table; the payment controls stay visible but
                    // ToggleListBoxEnabled disables them.
                    if (this.dtbGLAccounts != null)
                    {
                        this.lstGLCodes.DisplayMember = "const_name".ToUpper();
                        this.lstGLCodes.ValueMember = "const_val".ToUpper();
                        this.lstGLCodes.DataSource = this.dtbGLAccounts;
                    }

                    if (this.dtbReportTypeForGLAccounts != null && this.dtbReportTypeForGLAccounts.Rows.Count > 0)
                    {
                        this.lcgReportType.DataSource = this.dtbReportTypeForGLAccounts;
                        this.lcgReportType.ValueMember = "const_val".ToUpper();
                        this.lcgReportType.DisplayMember = "const_name".ToUpper();
                    }

                    this.ClearError(this.lstGLCodes);
                }

                // Payment mode depends on this combo as well as on the checkbox, so the enabled
                // states are recalculated after every switch.
                this.ToggleListBoxEnabled();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Main), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Create ReportType tables
        /// </summary>
        ///<param name="dtReportType">Report Type. of type DataTable</param> 
        private void CreateReportTypeTables(DataTable dtReportType)
        {
            try
            {
                // The standard list is the same ReportView table that PreLoadData then binds to
                // lcgReportType, not a copy.
                this.dtbReportTypeStandard = dtReportType;

                this.dtbReportTypeForGLAccounts.Clear();
                this.dtbReportTypeForGLAccounts = new DataTable("ReportView");
                this.dtbReportTypeForGLAccounts.Columns.Add("const_val".ToUpper());
                this.dtbReportTypeForGLAccounts.Columns.Add("const_name".ToUpper());
                // Select finds the row named 'Detailed'; if none exists FirstOrDefault returns
                // null, reading it throws, and the catch shows the message and leaves the account
                // list with no rows.
                DataRow rowReportTypeDetailed = dtReportType.Select("CONST_NAME='Detailed'").FirstOrDefault();
                DataRow rowReportTypeForGLAccounts = this.dtbReportTypeForGLAccounts.NewRow();
                // The account list gets one row with the Detailed value and name, so in GL account
                // mode the report type combo offers only that choice.
                rowReportTypeForGLAccounts["const_val".ToUpper()] = rowReportTypeDetailed["const_val".ToUpper()];
                rowReportTypeForGLAccounts["const_name".ToUpper()] = rowReportTypeDetailed["const_name".ToUpper()];
                this.dtbReportTypeForGLAccounts.Rows.Add(rowReportTypeForGLAccounts);
                this.dtbReportTypeForGLAccounts.AcceptChanges();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Main), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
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
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTransactionsExported = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkTransactionsNotExported = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludePaymentMethods = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSelectTran = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSelectAllGLCodes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnDeselectAllGLCodes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.cmbGLFilterOption = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.lstGLCodes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.lblBillingTransactions = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstTranType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnSelectAllTranTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnDeselectAllTranTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lblDepositTransactions = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstDepositType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnSelectAllDepositTranTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnDeselectAllDepositTranTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lblPaymentType = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstPaymentType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnSelectAllPaymentTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnDeselectAllPaymentTypes = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.rbTranDate = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.rbPostDate = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSelectTran.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Size = new System.Drawing.Size(348, 327);
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(630, 595);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 280;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(15, 19);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(192, 595);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(584, 595);
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpToTime);
            this.grpDateRange.Controls.Add(this.ldpFromTime);
            this.grpDateRange.Controls.Add(this.ldpToDate);
            this.grpDateRange.Controls.Add(this.ldpFromDate);
            this.grpDateRange.Controls.Add(this.rbPostDate);
            this.grpDateRange.Controls.Add(this.rbTranDate);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(286, 120);
            this.grpDateRange.TabIndex = 210;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpFilterOptions";
            this.grpDateRange.Text = "Limit options";
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(149, 90);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(129, 20);
            this.ldpToTime.TabIndex = 324;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 90);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(129, 20);
            this.ldpFromTime.TabIndex = 323;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpToDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.Location = new System.Drawing.Point(149, 48);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Size = new System.Drawing.Size(129, 36);
            this.ldpToDate.TabIndex = 230;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 48);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpFromDate.Size = new System.Drawing.Size(129, 36);
            this.ldpFromDate.TabIndex = 220;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            // 
            // rbPostDate
            // 
            this.rbPostDate.Location = new System.Drawing.Point(149, 20);
            this.rbPostDate.Size = new System.Drawing.Size(129, 18);
            this.rbPostDate.TabIndex = 20;
            this.rbPostDate.Tag = "rbPostDate";
            // 
            // rbTranDate
            // 
            this.rbTranDate.Checked = true;
            this.rbTranDate.Location = new System.Drawing.Point(10, 20);
            this.rbTranDate.Size = new System.Drawing.Size(129, 18);
            this.rbTranDate.TabIndex = 10;
            this.rbTranDate.Tag = "rbtTransactionDate";
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkTransactionsExported);
            this.grpInclude.Controls.Add(this.chkTransactionsNotExported);
            this.grpInclude.Controls.Add(this.chkIncludePaymentMethods);
            this.grpInclude.Location = new System.Drawing.Point(660, 10);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(285, 120);
            this.grpInclude.TabIndex = 240;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // chkTransactionsExported
            // 
            this.chkTransactionsExported.AutoSize = true;
            this.chkTransactionsExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransactionsExported.Location = new System.Drawing.Point(10, 45);
            this.chkTransactionsExported.Name = "chkTransactionsExported";
            this.chkTransactionsExported.Size = new System.Drawing.Size(262, 18);
            this.chkTransactionsExported.TabIndex = 250;
            this.chkTransactionsExported.Tag = "chkTransactionsExported";
            this.chkTransactionsExported.Text = global::NORDABEX.UMS.Client.Properties.Resources.chkTransactionsExported;
            this.chkTransactionsExported.UseVisualStyleBackColor = false;
            // 
            // chkTransactionsNotExported
            // 
            this.chkTransactionsNotExported.AutoSize = true;
            this.chkTransactionsNotExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransactionsNotExported.Location = new System.Drawing.Point(10, 20);
            this.chkTransactionsNotExported.Name = "chkTransactionsNotExported";
            this.chkTransactionsNotExported.Size = new System.Drawing.Size(230, 18);
            this.chkTransactionsNotExported.TabIndex = 240;
            this.chkTransactionsNotExported.Tag = "chkTransactionsNotExported";
            this.chkTransactionsNotExported.Text = global::NORDABEX.UMS.Client.Properties.Resources.chkTransactionsNotExported;
            this.chkTransactionsNotExported.UseVisualStyleBackColor = false;
            // 
            // chkIncludePaymentMethods
            // 
            this.chkIncludePaymentMethods.AutoSize = true;
            this.chkIncludePaymentMethods.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludePaymentMethods.Location = new System.Drawing.Point(10, 70);
            this.chkIncludePaymentMethods.Name = "chkIncludePaymentMethods";
            this.chkIncludePaymentMethods.Size = new System.Drawing.Size(262, 18);
            this.chkIncludePaymentMethods.TabIndex = 255;
            this.chkIncludePaymentMethods.Tag = "chkIncludePaymentMethods";
            this.chkIncludePaymentMethods.Text = global::NORDABEX.UMS.Client.Properties.Resources.chkIncludePaymentMethods;
            this.chkIncludePaymentMethods.UseVisualStyleBackColor = false;
            this.chkIncludePaymentMethods.Click += new System.EventHandler(this.chkIncludePaymentMethods_Click);
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 529);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(286, 53);
            this.grpSortOrder.TabIndex = 260;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(267, 21);
            this.lcgSortOrder.TabIndex = 260;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(660, 529);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(285, 53);
            this.grpReportType.TabIndex = 270;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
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
            this.lcgReportType.Size = new System.Drawing.Size(263, 21);
            this.lcgReportType.TabIndex = 270;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpSelectTran
            // 
            this.grpSelectTran.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSelectTran.Controls.Add(this.btnSelectAllGLCodes);
            this.grpSelectTran.Controls.Add(this.btnDeselectAllGLCodes);
            this.grpSelectTran.Controls.Add(this.cmbGLFilterOption);
            this.grpSelectTran.Controls.Add(this.lstGLCodes);
            this.grpSelectTran.Controls.Add(this.lblBillingTransactions);
            this.grpSelectTran.Controls.Add(this.lstTranType);
            this.grpSelectTran.Controls.Add(this.btnSelectAllTranTypes);
            this.grpSelectTran.Controls.Add(this.btnDeselectAllTranTypes);
            this.grpSelectTran.Controls.Add(this.lblDepositTransactions);
            this.grpSelectTran.Controls.Add(this.lstDepositType);
            this.grpSelectTran.Controls.Add(this.btnSelectAllDepositTranTypes);
            this.grpSelectTran.Controls.Add(this.btnDeselectAllDepositTranTypes);
            this.grpSelectTran.Controls.Add(this.lblPaymentType);
            this.grpSelectTran.Controls.Add(this.lstPaymentType);
            this.grpSelectTran.Controls.Add(this.btnSelectAllPaymentTypes);
            this.grpSelectTran.Controls.Add(this.btnDeselectAllPaymentTypes);
            this.grpSelectTran.Location = new System.Drawing.Point(368, 136);
            this.grpSelectTran.Name = "grpSelectTran";
            this.grpSelectTran.Size = new System.Drawing.Size(577, 384);
            this.grpSelectTran.TabIndex = 230;
            this.grpSelectTran.TabStop = false;
            this.grpSelectTran.Tag = "grpSelectTran";
            this.grpSelectTran.Text = "Select transactions";
            // 
            // btnSelectAllGLCodes
            // 
            this.btnSelectAllGLCodes.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllGLCodes.FlatAppearance.BorderSize = 0;
            this.btnSelectAllGLCodes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllGLCodes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllGLCodes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAllGLCodes.Location = new System.Drawing.Point(540, 85);
            this.btnSelectAllGLCodes.Name = "btnSelectAllGLCodes";
            this.btnSelectAllGLCodes.ParentElement = null;
            this.btnSelectAllGLCodes.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAllGLCodes.TabIndex = 251;
            this.btnSelectAllGLCodes.UseVisualStyleBackColor = false;
            this.btnSelectAllGLCodes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // btnDeselectAllGLCodes
            // 
            this.btnDeselectAllGLCodes.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllGLCodes.FlatAppearance.BorderSize = 0;
            this.btnDeselectAllGLCodes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllGLCodes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllGLCodes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselectAllGLCodes.Location = new System.Drawing.Point(540, 120);
            this.btnDeselectAllGLCodes.Name = "btnDeselectAllGLCodes";
            this.btnDeselectAllGLCodes.ParentElement = null;
            this.btnDeselectAllGLCodes.Size = new System.Drawing.Size(25, 25);
            this.btnDeselectAllGLCodes.TabIndex = 252;
            this.btnDeselectAllGLCodes.UseVisualStyleBackColor = false;
            this.btnDeselectAllGLCodes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // cmbGLFilterOption
            // 
            this.cmbGLFilterOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGLFilterOption.Location = new System.Drawing.Point(297, 14);
            this.cmbGLFilterOption.Name = "cmbGLFilterOption";
            this.cmbGLFilterOption.Size = new System.Drawing.Size(233, 21);
            this.cmbGLFilterOption.TabIndex = 249;
            this.cmbGLFilterOption.Tag = "cmbGLFilterOption";
            this.cmbGLFilterOption.ViewEnabled = false;
            this.cmbGLFilterOption.SelectedValueChanged += new System.EventHandler(this.cmbGLFilterOption_SelectedValueChanged);
            // 
            // lstGLCodes
            // 
            this.lstGLCodes.CheckMember = null;
            this.lstGLCodes.CheckOnClick = true;
            this.lstGLCodes.Location = new System.Drawing.Point(297, 38);
            this.lstGLCodes.Name = "lstGLCodes";
            this.lstGLCodes.Size = new System.Drawing.Size(233, 154);
            this.lstGLCodes.TabIndex = 250;
            // 
            // lblBillingTransactions
            // 
            this.lblBillingTransactions.IsLabelFromResource = true;
            this.lblBillingTransactions.Location = new System.Drawing.Point(12, 22);
            this.lblBillingTransactions.Name = "lblBillingTransactions";
            this.lblBillingTransactions.Size = new System.Drawing.Size(16, 13);
            this.lblBillingTransactions.TabIndex = 122;
            this.lblBillingTransactions.Tag = "lblBillingTransactions";
            this.lblBillingTransactions.Text = "b:";
            // 
            // lstTranType
            // 
            this.lstTranType.CheckMember = null;
            this.lstTranType.CheckOnClick = true;
            this.lstTranType.Location = new System.Drawing.Point(10, 38);
            this.lstTranType.Name = "lstTranType";
            this.lstTranType.Size = new System.Drawing.Size(233, 154);
            this.lstTranType.TabIndex = 250;
            // 
            // btnSelectAllTranTypes
            // 
            this.btnSelectAllTranTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllTranTypes.FlatAppearance.BorderSize = 0;
            this.btnSelectAllTranTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllTranTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllTranTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAllTranTypes.Location = new System.Drawing.Point(252, 85);
            this.btnSelectAllTranTypes.Name = "btnSelectAllTranTypes";
            this.btnSelectAllTranTypes.ParentElement = null;
            this.btnSelectAllTranTypes.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAllTranTypes.TabIndex = 251;
            this.btnSelectAllTranTypes.UseVisualStyleBackColor = false;
            this.btnSelectAllTranTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // btnDeselectAllTranTypes
            // 
            this.btnDeselectAllTranTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllTranTypes.FlatAppearance.BorderSize = 0;
            this.btnDeselectAllTranTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllTranTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllTranTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselectAllTranTypes.Location = new System.Drawing.Point(252, 120);
            this.btnDeselectAllTranTypes.Name = "btnDeselectAllTranTypes";
            this.btnDeselectAllTranTypes.ParentElement = null;
            this.btnDeselectAllTranTypes.Size = new System.Drawing.Size(25, 25);
            this.btnDeselectAllTranTypes.TabIndex = 252;
            this.btnDeselectAllTranTypes.UseVisualStyleBackColor = false;
            this.btnDeselectAllTranTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // lblDepositTransactions
            // 
            this.lblDepositTransactions.IsLabelFromResource = true;
            this.lblDepositTransactions.Location = new System.Drawing.Point(12, 202);
            this.lblDepositTransactions.Name = "lblDepositTransactions";
            this.lblDepositTransactions.Size = new System.Drawing.Size(16, 13);
            this.lblDepositTransactions.TabIndex = 121;
            this.lblDepositTransactions.Tag = "lblDepositTransactions";
            this.lblDepositTransactions.Text = "d:";
            // 
            // lstDepositType
            // 
            this.lstDepositType.CheckMember = null;
            this.lstDepositType.CheckOnClick = true;
            this.lstDepositType.Location = new System.Drawing.Point(10, 218);
            this.lstDepositType.Name = "lstDepositType";
            this.lstDepositType.Size = new System.Drawing.Size(233, 156);
            this.lstDepositType.TabIndex = 260;
            // 
            // btnSelectAllDepositTranTypes
            // 
            this.btnSelectAllDepositTranTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllDepositTranTypes.FlatAppearance.BorderSize = 0;
            this.btnSelectAllDepositTranTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllDepositTranTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllDepositTranTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAllDepositTranTypes.Location = new System.Drawing.Point(252, 266);
            this.btnSelectAllDepositTranTypes.Name = "btnSelectAllDepositTranTypes";
            this.btnSelectAllDepositTranTypes.ParentElement = null;
            this.btnSelectAllDepositTranTypes.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAllDepositTranTypes.TabIndex = 261;
            this.btnSelectAllDepositTranTypes.UseVisualStyleBackColor = false;
            this.btnSelectAllDepositTranTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // btnDeselectAllDepositTranTypes
            // 
            this.btnDeselectAllDepositTranTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllDepositTranTypes.FlatAppearance.BorderSize = 0;
            this.btnDeselectAllDepositTranTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllDepositTranTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllDepositTranTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselectAllDepositTranTypes.Location = new System.Drawing.Point(252, 301);
            this.btnDeselectAllDepositTranTypes.Name = "btnDeselectAllDepositTranTypes";
            this.btnDeselectAllDepositTranTypes.ParentElement = null;
            this.btnDeselectAllDepositTranTypes.Size = new System.Drawing.Size(25, 25);
            this.btnDeselectAllDepositTranTypes.TabIndex = 252;
            this.btnDeselectAllDepositTranTypes.UseVisualStyleBackColor = false;
            this.btnDeselectAllDepositTranTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.IsLabelFromResource = true;
            this.lblPaymentType.Location = new System.Drawing.Point(299, 202);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(78, 13);
            this.lblPaymentType.TabIndex = 262;
            this.lblPaymentType.Tag = "lblPaymentType";
            this.lblPaymentType.Text = "Payment Method:";
            // 
            // lstPaymentType
            // 
            this.lstPaymentType.CheckMember = null;
            this.lstPaymentType.CheckOnClick = true;
            this.lstPaymentType.Location = new System.Drawing.Point(297, 218);
            this.lstPaymentType.Name = "lstPaymentType";
            this.lstPaymentType.Size = new System.Drawing.Size(233, 156);
            this.lstPaymentType.TabIndex = 270;
            // 
            // btnSelectAllPaymentTypes
            // 
            this.btnSelectAllPaymentTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllPaymentTypes.FlatAppearance.BorderSize = 0;
            this.btnSelectAllPaymentTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllPaymentTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAllPaymentTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAllPaymentTypes.Location = new System.Drawing.Point(540, 266);
            this.btnSelectAllPaymentTypes.Name = "btnSelectAllPaymentTypes";
            this.btnSelectAllPaymentTypes.ParentElement = null;
            this.btnSelectAllPaymentTypes.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAllPaymentTypes.TabIndex = 271;
            this.btnSelectAllPaymentTypes.UseVisualStyleBackColor = false;
            this.btnSelectAllPaymentTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // btnDeselectAllPaymentTypes
            // 
            this.btnDeselectAllPaymentTypes.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllPaymentTypes.FlatAppearance.BorderSize = 0;
            this.btnDeselectAllPaymentTypes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllPaymentTypes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselectAllPaymentTypes.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselectAllPaymentTypes.Location = new System.Drawing.Point(540, 301);
            this.btnDeselectAllPaymentTypes.Name = "btnDeselectAllPaymentTypes";
            this.btnDeselectAllPaymentTypes.ParentElement = null;
            this.btnDeselectAllPaymentTypes.Size = new System.Drawing.Size(25, 25);
            this.btnDeselectAllPaymentTypes.TabIndex = 272;
            this.btnDeselectAllPaymentTypes.UseVisualStyleBackColor = false;
            this.btnDeselectAllPaymentTypes.Click += new System.EventHandler(this.ToggleListEntries);
            // 
            // EnhancedGLReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 630);
            this.Controls.Add(this.grpSelectTran);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpDateRange);
            this.Name = "EnhancedGLReport";
            this.Text = "Enhanced General Ledger Report";
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSelectTran, 0);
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
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSelectTran.ResumeLayout(false);
            this.grpSelectTran.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The GRP date range
        /// </summary>
        private NordabexGroupBox grpDateRange;

        /// <summary>
        /// The GRP include
        /// </summary>
        private NordabexGroupBox grpInclude;

        /// <summary>
        /// The GRP sort order
        /// </summary>
        private NordabexGroupBox grpSortOrder;

        /// <summary>
        /// The GRP report type
        /// </summary>
        private NordabexGroupBox grpReportType;

        /// <summary>
        /// The LDP to date
        /// </summary>
        private NordabexLblDatePickerControl ldpToDate;

        /// <summary>
        /// The LDP from date
        /// </summary>
        private NordabexLblDatePickerControl ldpFromDate;

        /// <summary>
        /// The LCG sort order
        /// </summary>
        private NordabexCombo lcgSortOrder;

        /// <summary>
        /// The LCG report type
        /// </summary>
        private NordabexCombo lcgReportType;

        /// <summary>
        /// The CHK transactions exported
        /// </summary>
        private NordabexCheckBox chkTransactionsExported;

        /// <summary>
        /// The CHK transactions not exported
        /// </summary>
        private NordabexCheckBox chkTransactionsNotExported;

        /// <summary>
        /// The CHK include payment methods
        /// </summary>
        private NordabexCheckBox chkIncludePaymentMethods;

        /// <summary>
        /// The LDP to time
        /// </summary>
        private NordabexDateTimePicker ldpToTime;

        /// <summary>
        /// The LDP from time
        /// </summary>
        private NordabexDateTimePicker ldpFromTime;

        /// <summary>
        /// The GRP select tran
        /// </summary>
        private NordabexGroupBox grpSelectTran;

        /// <summary>
        /// The LST tran type
        /// </summary>
        private NordabexCheckedListBox lstTranType;

        /// <summary>
        /// The LST payment type
        /// </summary>
        private NordabexCheckedListBox lstPaymentType;

        /// <summary>
        /// The LST gl codes
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstGLCodes;

        /// <summary>
        /// The BTN select all tran types
        /// </summary>
        private ImageButton btnSelectAllTranTypes;

        /// <summary>
        /// The BTN deselect all tran types
        /// </summary>
        private ImageButton btnDeselectAllTranTypes;

        /// <summary>
        /// The BTN select all payment types
        /// </summary>
        private ImageButton btnSelectAllPaymentTypes;

        /// <summary>
        /// The BTN deselect all payment types
        /// </summary>
        private ImageButton btnDeselectAllPaymentTypes;

        /// <summary>
        /// The BTN select all deposit tran types
        /// </summary>
        private ImageButton btnSelectAllDepositTranTypes;

        /// <summary>
        /// The BTN deselect all deposit tran types
        /// </summary>
        private ImageButton btnDeselectAllDepositTranTypes;

        /// <summary>
        /// The BTN select all gl codes
        /// </summary>
        private ImageButton btnSelectAllGLCodes;

        /// <summary>
        /// The BTN deselect all gl codes
        /// </summary>
        private ImageButton btnDeselectAllGLCodes;

        /// <summary>
        /// The LST deposit type
        /// </summary>
        private NordabexCheckedListBox lstDepositType;

        /// <summary>
        /// The LBL billing transactions
        /// </summary>
        private NordabexLabel lblBillingTransactions;

        /// <summary>
        /// The LBL deposit transactions
        /// </summary>
        private NordabexLabel lblDepositTransactions;

        /// <summary>
        /// The LBL payment type
        /// </summary>
        private NordabexLabel lblPaymentType;

        /// <summary>
        /// The CMB gl filter option
        /// </summary>
        private NordabexComboBox cmbGLFilterOption;

        /// <summary>
        /// The rb tran date
        /// </summary>
        private NordabexRadioButton rbTranDate;

        /// <summary>
        /// The rb post date
        /// </summary>
        private NordabexRadioButton rbPostDate;
    }

    /// @}
}
