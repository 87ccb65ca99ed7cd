/*
 * Runs deposit and interest work for a company: starting a server-side deposit or post process,
 * opening a review dialog, or producing deposit and interest reports. PreLoadData fills the date
 * and combo boxes and IsValidData checks them. OnProcessStart then acts on the selected action.
 * When it returns a server process Guid it sets WillProcess, and GetTotalRecords, QueryStatus and
 * the completion overrides read progress, results and error records for that process.
 * GetDepositLimits and GetLimitsForReviewOrPost turn the base limit options plus this form's date,
 * month, radio state and checked categories into the objects sent to the server.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Transactions;
using System.Data;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using DepositProcessAction = NORDABEX.UMS.Client.Utils.Enumerations.DepositProcessAction;

namespace NORDABEX.UMS.Client.Forms.Process
{
    using BaseLimitOptions = NORDABEX.UMS.FWK.UI.BaseLimitOptions;
    using Company = NORDABEX.UMS.Shared.Models.Company;
    public partial class DepositProcess : BaseLimitOptions
    {
        #region Constructor(s)

        /// <summary>
        /// Default constructor: the category list shows each DepositCategory's Description and uses
        /// DepositTypeID as its value. The members are set before DataSource, so binding the remote
        /// list applies them straight away.
        /// </summary>
        public DepositProcess()
        {
            InitializeComponent();
            _depositTypes.DisplayMember = "Description";
            _depositTypes.ValueMember = "DepositTypeID";
            _depositTypes.DataSource = RemoteObjects.Invoke<ICompanyUtils, ModelCollection<DepositCategory>>(objCompanyUtils => objCompanyUtils.ListDepositCategories());
        }

        /// <summary>
        /// Constructor used when the form is opened for one account and one category. It fixes the
        /// limit option, location, customer and category, and locks those controls so only that
        /// account's deposit or interest can be processed.
        /// </summary>
        public DepositProcess(AccountViewModel account, bool calcInterest, DepositCategory depositType)
        {
            InitializeComponent();
            // If this changes the radio state, rdbInterest_CheckChanged runs now and reloads the
            // action list to match.
            rdbInterest.Checked = calcInterest;
            // Selects limit option value 2 and calls the base handler directly, so the base form
            // reacts to the new selection before the combo is disabled against further change.
            lcgLimitOptions.ComboBoxSelectedValue = 2;            
            comeFromDepositMaster = true;
            base.lcgLimitOptions_ComboBoxSelectedIndexChanged();
            lcgLimitOptions.Enabled = false;
            ltgLocation.TextBoxText = account.LocationNo;            
            // Populate the Location & Customer information            
            ltgCustomer.TextBoxText = account.CustomerAccountNo;
            this.CustomerID = account.CustomerID;
            this.LocationID = account.LocationID;

            _depositTypes.DisplayMember = "Description";
            _depositTypes.ValueMember = "DepositTypeID";
            _depositTypes.DataSource = RemoteObjects.Invoke<ICompanyUtils, ModelCollection<DepositCategory>>(objCompanyUtils => objCompanyUtils.ListDepositCategories());
            // Checks the item at index DepositTypeID minus one. This relies on the remote list
            // being ordered by ID starting at 1; for example, DepositTypeID 3 checks the third
            // item.
            _depositTypes.SetItemChecked(depositType.DepositTypeID - 1, true);
            // The list is disabled but keeps its checked item, and GetDepositLimits and
            // GetLimitsForReviewOrPost still read it through their CheckedItems.Count test.
            _depositTypes.Enabled = false;
            //Allow user to process selected deposit type only, so disabled the search button
            grpSearchLocationCustomer.Enabled = false;
            //Allow user to process selected deposit type either deposit or interest
            rdbDeposit.Enabled = false;
            // Remove clear button
            btnClear.Visible = false;
        }

        #endregion
        
        #region Properties(s)

        /// <summary>
        /// Title text that GetHost gives to the review host window.
        /// </summary>
        public string DisplayName
        {
            get { return "Review Transactions"; }
        }
        
        #endregion
        
        #region Public Method(s)

        /// <summary>
        /// Prepares the form before it is shown: today's date, base limit data for the current
        /// company, and the action and month lists. Any exception is shown to the user and reported
        /// by returning false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                IsExcludeEnabled = false;
                // Default all date fields to today's date
                ldpTranDate.DatePickerValue = DateTime.Today;

                // PrePopulate all comboboxes
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // PrePopulateCombo catches and shows its own errors, so a failure there does not
                // make this method return false.
                PrePopulateCombo();
                UpgradeToProcessEx<IProcess>();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs base validation first and stops if it fails. Otherwise it checks the transaction
        /// date against the company's posting range and requires at least one checked category.
        /// Both checks run, so both errors can be flagged at once.
        /// </summary>
        public override bool IsValidData()
        {
            try 
            {
                bool valid = base.IsValidData();
                if (!valid)
                {
                    return valid;
                }
                // validate transaction date.
                DataTable dtDateRange = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
                // If the server returns no range row, the date is not range-checked at all.
                if (dtDateRange.Rows.Count > 0)
                {
                    DataRow dr = dtDateRange.Rows[0];                
                    // The bounds are inclusive: a date equal to DateRangeInitial or DateRangeFinal
                    // passes.
                    if (ldpTranDate.DatePickerValue < dr.Field<DateTime>("DateRangeInitial") || ldpTranDate.DatePickerValue > dr.Field<DateTime>("DateRangeFinal"))
                    {
                        // Message 332 is formatted with the label text minus its colon, so
                        // "Transaction date:" becomes "Transaction date".
                        string message = Globalization.GetMessage(332.ToString());
                        message = CustomMessage.Get(message, ldpTranDate.LabelText.Replace(":", ""));
                        SetError(ldpTranDate, message);
                        valid = false;
                    }
                }
                if (_depositTypes.CheckedItems.Count == 0)
                {
                    SetError(_depositTypes, "Please select one or more deposit type(s)");
                    valid = false;
                }
                else
                {
                    ClearError(_depositTypes);
                }
                return valid;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }            
        }

        /// <summary>
        /// Returns 0 without doing any work. The server work is started in OnProcessStart, which
        /// returns a process Guid.
        /// </summary>
        public override int Process()
        {
            // do nothing
            return 0;
        }

        /// <summary>
        /// Asks the server for the record count of the given process, passing 0 as the first
        /// argument. Any error is shown in a message box and the count falls back to 0.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, int>(x => x.TotalRecords(0, processID));
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Polls the server status of the given process with the same 0 first argument. On error it
        /// shows the message and returns 0.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, int>(x => x.QueryStatus(0, processID));
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// After a process finishes, fetches its error records for the current session and shows
        /// them as report 79 if there are any rows. A null or empty table produces no report.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                DataTable errorRecordsTable = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                if (errorRecordsTable != null && errorRecordsTable.Rows.Count > 0)
                {
                    DataSet errorRecordsSet = new DataSet();
                    objReportBase = new NordabexReportBaseForm(true);
                    // The table is copied because a DataTable can belong to only one DataSet, and
                    // the returned table may already have one.
                    errorRecordsSet.Tables.Add(errorRecordsTable.Copy());
                    // A new report form replaces any earlier objReportBase, so PrepareReport later
                    // reuses this instance.
                    objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, errorRecordsSet, Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0), errorRecordsSet);
                }
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        #endregion

        #region Private Method(s)

        /// <summary>
        /// Loads the action list that matches the radio state, CONST_NAME for display and CONST_VAL
        /// as value, and the month list from ListMonths(true). Errors are shown here and not
        /// rethrown.
        /// </summary>
        private void PrePopulateCombo()
        {
            try
            {
                DataTable dtAction = rdbInterest.Checked
                    ? RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => (objProcessUtils.ListDepositInterestProcessAction()))
                    : RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => (objProcessUtils.ListDepositProcessAction()));
                lcgAction.NordabexCombo.DisplayMember = "CONST_NAME";
                lcgAction.NordabexCombo.ValueMember = "CONST_VAL";
                lcgAction.ComboBoxDataSource = dtAction;
                lcgTranMonth.ComboBoxDisplayMember = "Description";
                lcgTranMonth.NordabexCombo.ValueMember = "ItemID";
                lcgTranMonth.ComboBoxDataSource = RemoteObjects.Invoke<ICommonUtils, ModelCollection<PickListItem>>(obj => obj.ListMonths(true));
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows a report instead of starting a server process, so WillProcess is cleared.
        /// Deposit-side actions map to report type 131, which uses deposit or refund data with
        /// GetDepositLimits. Interest actions map to report type 231, which uses interest data with
        /// GetLimitsForReviewOrPost. Any other action returns without a report.
        /// </summary>
        private void PrepareReport(ReportView reportView, DepositProcessAction action)
        {
            int reportTypeID = -1;
            base.WillProcess = false;
            // The report form is created once and reused on later calls unless OnProcessComplete
            // or OnProcessCompleted has replaced it.
            if (objReportBase == null)
                objReportBase = new NordabexReportBaseForm(true);

            objReportBase.Text = lcgAction.ComboBoxSelectedText;          
            if (action == DepositProcessAction.DepositProcessActionReport || action == DepositProcessAction.RefundProcessAction || action == DepositProcessAction.InterestProcessAction)
            {
                reportTypeID = 131;
            }
            else if (action == DepositProcessAction.InterestProcessActionReport || action == DepositProcessAction.InterestProcessSelectableAction)
            {
                reportTypeID = 231;
            }
            else
            {
                return;
            }

            // Both limit objects are built before the branch. GetDepositLimits reads the selected
            // month, so a month must be chosen even when the interest report is produced.
            ProcessDepositLimitOption depositLimits = GetDepositLimits();
            PostDepositTransactionLimitOption postInterestLimits = GetLimitsForReviewOrPost();
            DataTable dateTable = GetDate();
            // The limit-option DataSet, extended with the date table, becomes both the base form's
            // data source and the parameter set passed to the report.
            DataSet myDataSetLimits = GetLimitOptions(true);
            myDataSetLimits.Tables.Add(dateTable);
            SetDataSource(myDataSetLimits);
            // The ReportView value is passed as an int to pick the view, print or export layout of
            // the report type.
            ReportDocument report = Utilities.GetReportDocument(reportTypeID, NORDABEXInit.CompanyID, (int)reportView);
            if (reportTypeID == 131)
            {
                DataSet myDataSet = RemoteObjects.Invoke<IReport, DataSet>(
                objReport =>
                    objReport.GetReportDataForDepositRefund(reportTypeID, NORDABEXInit.CompanyID, Utilities.ReportQueryID, depositLimits));

                objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, myDataSet, report, myDataSetLimits);
            }
            else
            {
                DataSet myDataSet = RemoteObjects.Invoke<IReport, DataSet>(
                    objReport =>
                        objReport.GetReportDataForDepositInterest(reportTypeID, NORDABEXInit.CompanyID, Utilities.ReportQueryID, postInterestLimits));

                objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, myDataSet, report, myDataSetLimits);
            }
        }

        /// <summary>
        /// Builds a one-row table named tblTranMaster whose range runs from 1900-01-01 up to the
        /// chosen transaction date, giving the report an open start date.
        /// </summary>
        private DataTable GetDate()
        {
            DataTable dataTable = new DataTable("tblTranMaster")
            {
                Columns = 
                {
                    { "TranDateFrom", typeof (DateTime) }, 
                    { "TranDateThrough", typeof (DateTime) }
                }
            };
            DataRow dataRow = dataTable.NewRow();
            dataRow["TranDateFrom"]     = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dataRow["TranDateThrough"]  = ldpTranDate.DatePickerValue;
            dataTable.Rows.Add(dataRow);
            return dataTable;
        }

        /// <summary>
        /// Disables the month combo for the refund and interest-process actions and enables it for
        /// all others. The selected value is compared as a string against each enum member's
        /// integer value.
        /// </summary>
        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            if (lcgAction.ComboBoxSelectedValue.ToString() == ((int)DepositProcessAction.RefundProcessAction).ToString() || 
                lcgAction.ComboBoxSelectedValue.ToString() == ((int)DepositProcessAction.InterestProcessAction).ToString())
            {
                // The month stays selected while disabled, and GetDepositLimits still reads it.
                lcgTranMonth.ComboBoxEnabled = false;
            }
            else
            {
                lcgTranMonth.ComboBoxEnabled = true;
            }
        }        
        #endregion

        #region Event Method(s)

        /// <summary>
        /// Acts on the selected action. Only Deposit Process and Post Deposit start server
        /// processes: they set WillProcess and return the server's Guid. Review opens a modal
        /// dialog, and the report actions call PrepareReport. These paths, any errors and an action
        /// matching no case all fall through to base.OnProcessStart with WillProcess false.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            base.WillProcess = false;
            try
            {
                // Convert.ToInt32 turns a null selected value into 0, which is then cast to the
                // enum.
                DepositProcessAction action = (DepositProcessAction)Convert.ToInt32(lcgAction.ComboBoxSelectedValue);
                switch (action)
                {
                    // Process Deposit
                    case DepositProcessAction.DepositProcessAction:
                        base.WillProcess = true;
                        return RemoteObjects.Invoke<IProcess, Guid>(objProcess => objProcess.DepositProcess(GetDepositLimits()));

                    // Review & Post Deposit
                    case DepositProcessAction.ReviewAndPost:
                        PostDepositTransactionLimitOption postDepositTransactions = GetLimitsForReviewOrPost();
                        // The review dialog gets post-style limits covering a single day for the
                        // chosen date.
                        ReviewTransactionsProcessController.ShowDialog(this, postDepositTransactions);
                        base.WillProcess = false;
                        break;

                    // Post Deposit
                    case DepositProcessAction.PostDeposit:
                        base.WillProcess = true;
                        return RemoteObjects.Invoke<IProcess, Guid>(objProcess => objProcess.PostDepositTransactions(GetLimitsForReviewOrPost()));
                        
                    // Deposit Report
                    case DepositProcessAction.DepositProcessActionReport:
                        PrepareReport(ReportView.View, action);
                        break;

                    // Refund prints a report. With interest checked it is swapped for the
                    // selectable interest action, so PrepareReport uses report type 231 instead of
                    // 131.
                    case DepositProcessAction.RefundProcessAction:
                        if (!rdbInterest.Checked) {
                            PrepareReport(ReportView.Print, action);
                        } else {
                            PrepareReport(ReportView.Print, DepositProcessAction.InterestProcessSelectableAction);
                        }
                        break;

                    // Interest Report
                    case DepositProcessAction.InterestProcessAction:
                        if (!rdbInterest.Checked) {
                            PrepareReport(ReportView.Export, action);
                        } else {
                            PrepareReport(ReportView.Export, DepositProcessAction.InterestProcessActionReport);
                        }
                        break;
                }
            }
            catch (FacadeException facadeEx)
            {
                MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                base.WillProcess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                base.WillProcess = false;
            }

            return base.OnProcessStart();
        }

        /// <summary>
        /// Handles a finished server process. If the result is not a deposit result but is a post
        /// result, and the selected action value is 3, the user is asked whether to view posting
        /// totals for that post's session. Deposit results with errors show either the error
        /// message or an error-record report. In this override the base completion handler runs
        /// only on that error path.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // A null status is ignored.
            if (status == null) { return; }
            ProcessDepositResult depositResult = status.Result as ProcessDepositResult;
            if (depositResult == null)
            {
                PostTransactionResult postResult = status.Result as PostTransactionResult;
                if (lcgAction.ComboBoxSelectedValue.ToString() == "3" && postResult != null)
                {
                    string message = Globalization.GetMessage(ClientExceptionName.PostTotalsMessage);
                    DialogResult result = MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (result == DialogResult.Yes)
                    {
                        using (PostingTotals post = new PostingTotals())
                        {
                            PostingTotalsLimitOption limits = new PostingTotalsLimitOption 
                            {
                                PostingTotalsOption = PostingTotalsOption.Selected,
                                SessionID = postResult.SessionID,
                                TransactionOption = TransactionOptions.SpecifiedLocationOrCustomerAccount
                            };
                            // The totals dialog gets report ID "33", selected-session limits and
                            // the current limit-option data set. It is disposed when the using
                            // block ends.
                            post.ReportID = 33.ToString();
                            post.Limits = limits;
                            post.DataSource = GetLimitOptions(true);
                            post.ShowDialog(this);
                        }
                    }
                }
                return;
            }
            // An error message takes precedence: the error-record report is built only when
            // ErrorMessage is null or empty and ErrorRecords has rows.
            if (((BatchProcessResult)depositResult).HasError)
            {
                if (!string.IsNullOrEmpty(((BatchProcessResult)depositResult).ErrorMessage))
                {
                    MessageBox.Show(this, ((BatchProcessResult)depositResult).ErrorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (((BatchProcessResult)depositResult).ErrorRecords != null && ((BatchProcessResult)depositResult).ErrorRecords.Rows.Count > 0)
                {
                    try
                    {
                        DataSet errorRecordsSet = new DataSet(); 
                        objReportBase = new NordabexReportBaseForm(true);
                        // Copied for the same reason as in OnProcessComplete: the table may
                        // already belong to another DataSet.
                        errorRecordsSet.Tables.Add(((BatchProcessResult)depositResult).ErrorRecords.Copy());
                        objReportBase.GenerateReport(ControlEnumerations.ReportAction.View, errorRecordsSet, Utilities.GetReportDocument(79, NORDABEXInit.CompanyID, 0), errorRecordsSet);
                    }
                    catch (FacadeException facadeEx)
                    {
                        MessageBox.Show(this, facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                base.OnProcessCompleted(status);
            }
        }

        /// <summary>
        /// Builds the limits for the deposit process and the deposit report from the base options.
        /// It adds the date with its time stripped, the interest flag, the selected month's ItemID,
        /// the current user and the checked categories. A selected month item is required, because
        /// it is cast and read directly.
        /// </summary>
        private ProcessDepositLimitOption GetDepositLimits()
        {
            ProcessDepositLimitOption limits = base.GetLimitOptions<ProcessDepositLimitOption>();
            limits.TranDate = ldpTranDate.DatePickerValue.Date;
            limits.IsInterest = rdbInterest.Checked;
            limits.Month = ((PickListItem)lcgTranMonth.ComboBoxSelectedItem).ItemID;
            limits.CurrentUser = AccessManager.User;
            // If the base options carry no company, the current company from AccessManager fills
            // it in.
            if (limits.Company == null)
            {
                limits.Company = new Company() { CompanyID = AccessManager.CompanyID };
            }
                
            // Deposit types are added while the list is enabled, and also while it is disabled
            // with checked categories, as when the deposit master opened the form with one
            // category locked.
            if (_depositTypes.Enabled || _depositTypes.CheckedItems.Count > 0)
            {
                limits.DepositTypes = _depositTypes.CheckedItems.Cast<DepositCategory>().ToModelCollection();
            }
            return limits;
        }

        /// <summary>
        /// Builds limits for reviewing or posting deposit transactions. FromDate and ToDate are
        /// both the chosen date, so the range covers exactly one day. DepositTypes holds a single
        /// transaction master type, 2 when interest is checked and 6 otherwise. The checked
        /// categories go into DepositCategories, whereas GetDepositLimits puts them in
        /// DepositTypes.
        /// </summary>
        private PostDepositTransactionLimitOption GetLimitsForReviewOrPost()
        {
            PostDepositTransactionLimitOption limits = base.GetLimitOptions<PostDepositTransactionLimitOption>();

            /* Need to modify Limits for Post Transaction */
            limits.TransactionOption = TransactionOptions.SpecifiedLocationOrCustomerAccount;
            limits.FromDate = ldpTranDate.DatePickerValue.Date;
            limits.ToDate = ldpTranDate.DatePickerValue.Date;
            // Only the user's ID number is sent, not the full AccessManager user object that
            // GetDepositLimits passes.
            limits.CurrentUser = new Shared.Models.User { UserIDNo = AccessManager.UserIDNo, };
            if (limits.Company == null)
            {
                limits.Company = new Company() { CompanyID = AccessManager.CompanyID };
            }
            if (rdbInterest.Checked)
            {
                limits.DepositTypes = ModelCollectionExtentions.ToModelCollection(
                    new DepositTranMasterType[] { new DepositTranMasterType() { DepositTranMasterTypeID = 2 } });
            }
            else
            {
                limits.DepositTypes = ModelCollectionExtentions.ToModelCollection(
                            new DepositTranMasterType[] { new DepositTranMasterType() { DepositTranMasterTypeID = 6 } });
            }

            // Uses the same rule as GetDepositLimits for when checked categories are included.
            if (_depositTypes.Enabled || _depositTypes.CheckedItems.Count > 0)
            {
                limits.DepositCategories = _depositTypes.CheckedItems.Cast<DepositCategory>().ToModelCollection();
            }
            return limits;
        }
        
        /// <summary>
        /// Creates a resizable 800 by 400 host window that wraps a new ReviewTransactionsControl
        /// and takes its title from DisplayName.
        /// </summary>
        private NordabexBaseElementHostForm GetHost()
        {
            NordabexBaseElementHostForm form =
                new NordabexBaseElementHostForm(new Client.Controls.Transactions.ReviewTransactionsControl(), false) { FormBorderStyle = FormBorderStyle.Sizable };
            form.Text = DisplayName;
            form.Size = new System.Drawing.Size(800, 400);
            form.ShowIcon = false;
            return form;
        }

        /// <summary>
        /// Fires on both checking and unchecking. It reloads the action list from the interest or
        /// deposit source, and the new data source replaces the previous list along with its
        /// selection.
        /// </summary>
        private void rdbInterest_CheckChanged(object sender, EventArgs e)
        {
            if (rdbInterest.Checked)
            {
                DataTable dtAction = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => (objProcessUtils.ListDepositInterestProcessAction()));
                lcgAction.NordabexCombo.DisplayMember = "CONST_NAME";
                lcgAction.NordabexCombo.ValueMember = "CONST_VAL";
                lcgAction.ComboBoxDataSource = dtAction;
            }
            else
            {
                DataTable dtAction = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => (objProcessUtils.ListDepositProcessAction()));
                lcgAction.NordabexCombo.DisplayMember = "CONST_NAME";
                lcgAction.NordabexCombo.ValueMember = "CONST_VAL";
                lcgAction.ComboBoxDataSource = dtAction;
            }
        }
        #endregion
    }
}
