using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using SelectServices = NORDABEX.UMS.Client.Forms.Process.SelectServices;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public partial class BillProcess : BaseLimitOptions
    {
        #region Form load

        /// <summary>
        /// Loads the limit options and the action, sort and cycle lists, the company's preferred
        /// due date rule and whether bills may be exported to the outside printing service. A
        /// failure is shown and the form does not open.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // The cycle handler skips its server calls while the lists are bound.
                IsPopulatingComboBoxes = true;
                lcgAction.Bind(RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListBillProcessAction()), "CONST_NAME", "CONST_VAL");
                lcgSortOrder.Bind(RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListBillProcessSortOrder()), "CONST_NAME", "CONST_VAL");
                lcgStatementAction.Bind(RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListStatementAction()), "CONST_NAME", "CONST_VAL");
                lcgStatementSort.Bind(RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListStatementSortBy()), "CONST_NAME", "CONST_VAL");
                lcgCycle.Bind(RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCyclePeriodCycle(NORDABEXInit.CompanyID)), "CycleCode", "CycleID", "Cycle");
                IsPopulatingComboBoxes = false;

                // -1 means the company has no preferred due date rule.
                intPreferredDateID = RemoteObjects.Invoke<ICompany, int>(objCompany => objCompany.GetCompanyPreferredDate(NORDABEXInit.CompanyID, 1));
                _canDoExportToOSG = WcfFactoryController.Invoke<IAdministration, bool>(admin => admin.CanDoExternalBillExport(ExternalBillExportType.OSG));
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the data tables, sets today's dates and the first and regular bill types, applies
        /// the selected actions' control states, then hooks the limit option handlers.
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();

            ldpTransactiondate.DatePickerValue = DateTime.Today;
            ldpStatementFromDate.DatePickerValue = DateTime.Today;
            ldpStatementToDate.DatePickerValue = DateTime.Today;
            ldpStatementStatementDate.DatePickerValue = DateTime.Today;
            ldpStatementOptionalDate.DatePickerValue = DateTime.Today;

            chkBillTypeFirst.Checked = true;
            chkBillTypeRegular.Checked = true;
            chkStatementBillTypeFirst.Checked = true;
            chkStatementBillTypeRegular.Checked = true;

            // The cycle's unbilled and billed periods, which PreLoadData's binding skipped.
            if (lcgCycle.ComboBoxSelectedValue != null)
            {
                lcgCycle_ComboBoxSelectedIndexChanged();
            }
            if (lcgAction.ComboBoxSelectedValue != null)
            {
                lcgAction_ComboBoxSelectedIndexChanged();
            }
            SetStatementControls();

            // Hooked after the defaults above, so setting them raises no limit option handling.
            LimitOptionChanged += BillProcess_LimitOptionChanged;
            LimitOptionChanged += StatementProcess_LimitOptionChanged;
        }

        #endregion

        #region Process

        /// <summary>
        /// Starts the selected tab's run and returns its process ID. On the billing tab the review
        /// action shows the calculated transactions of the bill process limits and runs nothing;
        /// every other action goes to the server as the bill process limits, whose Action is the
        /// selected one. On the cycle tab the calculate and post-and-create actions first write
        /// their dates back to the cycle period. On the statement tab the print and preview jobs
        /// build their report here; every other job sends the limit options, bill types, dates,
        /// sort, action, comment, user, company, print options and auto-pay filter, as Generate
        /// Statements does, to its process: the bill export (to a file or, with Export to OSG
        /// ticked, to the vendor) to ProcessExportBill, the XML export to ProcessExportBillXML,
        /// the rest to ProcessStatement.
        /// </summary>
        public override int Process()
        {
            // A run that returned no records turned WillProcess off; each new run polls again.
            WillProcess = true;
            try
            {
                if (tabBillingProcess.SelectedIndex == 0)
                {
                    int action = Convert.ToInt32(lcgAction.ComboBoxSelectedValue);
                    if (action == (int)ControlEnumerations.BillProcessAction.ReviewCalculations)
                    {
                        using (NordabexBaseElementHostForm host = GetHost())
                        {
                            new ReviewTransactionsProcessController(host.View, new UmsMessageService(host), new UmsErrorService(host), null, -1, GetBillingLimits());
                            host.ShowDialog(this);
                        }
                        WillProcess = false;
                        return 0;
                    }

                    if (tabBillingType.SelectedIndex == 1 && (action == (int)Statements.ButtonAction.ModifyBillCyclePeriod
                        || action == (int)Statements.ButtonAction.BillStatementmentsDueDateChanged))
                    {
                        UpdateCyclePeriod();
                    }

                    // The statements that post-and-create makes are sent to their contacts when it
                    // completes, if the company communicates statements automatically.
                    statementReportListSelection = action == (int)ComboBoxSelection.BillPostCreate
                        && RemoteObjects.Invoke<IAMSService, bool>(ams => ams.GetAutomaticCommActivity(NORDABEXInit.CompanyID, (int)CommunicationActivity.Statements))
                        ? NORDABEX.UMS.Client.Common.Utils.ReportingUtils.GetReportList(ReportTypeEnum.StatementReportId, ReportView.AllReports)
                        : null;

                    return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.PostBillsAndCreateStatementsLegacyWrapper(GetBillingLimits(), null));
                }

                ds = GetLimitOptions(true);
                CreateStatementTables();
                GetStatementBillType();
                ds.Tables.Add(dtbBillStatus);
                int statementAction = Convert.ToInt32(lcgStatementAction.ComboBoxSelectedValue);
                switch (statementAction)
                {
                    case (int)jbDocumentAction.JobActionCodes.StandardBillingStatements:
                    case (int)jbDocumentAction.JobActionCodes.StandardBillingStatementsWithCoupons:
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Print, ReportTypeEnum.rptBillRunFormPaper);
                    case (int)jbDocumentAction.JobActionCodes.MinimumBillingStatementsWithCoupons:
                    case (int)jbDocumentAction.JobActionCodes.MinimumPaymentCoupons:
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Preview, ReportTypeEnum.rptBillRunFormPaper);
                    case (int)jbDocumentAction.JobActionCodes.FinalStatementPrintOnly:
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Preview, ReportTypeEnum.rptZipCodeTotals);
                }

                // The statement runs that take a due date write it back to the billed cycle period.
                if (tabBillingType.SelectedIndex == 1 && (statementAction == (int)BillActionEnum.PostingOnly
                    || statementAction == (int)BillActionEnum.PostingAndPrinting || statementAction == (int)BillActionEnum.PostingReconnect))
                {
                    UpdateCyclePeriod();
                }

                GetStatementDate();
                GetStatementFromToDate();
                GetSortBy();
                dtbAction.Clear();
                DataRow rowAction = dtbAction.NewRow();
                rowAction["ActionID"] = lcgStatementAction.ComboBoxSelectedValue;
                dtbAction.Rows.Add(rowAction);
                dtbComment.Clear();
                DataRow rowComment = dtbComment.NewRow();
                rowComment["Comment"] = ltgStatementComment.Text;
                dtbComment.Rows.Add(rowComment);
                dtbAltered.Clear();
                dtbAltered.Rows.Add(DateTime.Today, NORDABEXInit.UserIDNo);
                // The company is sent as 0, as Generate Statements sends it.
                dtbCompany.Clear();
                dtbCompany.Rows.Add(0);
                // A ticked option is sent as true and the others stay empty; the e-mail run's
                // e-mail and duplicate boxes are ticked under its disabled print group.
                dtbPrintOptions.Clear();
                DataRow rowPrint = dtbPrintOptions.NewRow();
                if (chkIncludeCreditBalance.Checked) rowPrint["IsCreditBalance"] = true;
                if (chkIncludeZeroBalance.Checked) rowPrint["IsZeroBalance"] = true;
                if (chkIncludeAutoPayment.Checked) rowPrint["IsAutoPayment"] = true;
                if (chkIncludeSuppressedStatements.Checked) rowPrint["IsSuppressed"] = true;
                if (chkPrintDuplicate.Checked) rowPrint["IsDuplicate"] = true;
                if (chkPrintEmail.Checked) rowPrint["IsEmail"] = true;
                if (chkPrintAddress.Checked) rowPrint["IsCertifyAddress"] = true;
                if (lcgStatementSort.Enabled) rowPrint["SortByID"] = lcgStatementSort.ComboBoxSelectedValue;
                dtbPrintOptions.Rows.Add(rowPrint);
                dtbAutoPayOnly.Clear();
                if (chkPrintAutoPayOnly.Checked) dtbAutoPayOnly.Rows.Add("IS NOT NULL");
                foreach (DataTable table in new[] { dtbStatementDate, dtbFromToDate, dtbSort, dtbAction, dtbComment, dtbAltered, dtbCompany, dtbPrintOptions, dtbAutoPayOnly })
                {
                    ds.Tables.Add(table.RemoveTableFromDataSet());
                }

                string statementXml = ds.GetXml();
                switch (statementAction)
                {
                    case (int)ComboBoxSelection.Export:
                        // The services to export, and the file for an export that is not sent
                        // to an outside vendor, are picked in the export's own dialog.
                        string serviceXml;
                        using (SelectServices frmSelectServices = new SelectServices { IsFileNameMandatory = !_isExternalExport })
                        {
                            if (OpenDialog(frmSelectServices) == DialogResult.Cancel)
                            {
                                WillProcess = false;
                                return 0;
                            }
                            strExpFile = _isExternalExport ? strExpFile : frmSelectServices.FilePath;
                            serviceXml = frmSelectServices.ServiceXML;
                        }
                        return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessExportBill(statementXml, serviceXml,
                            ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, Convert.ToString(lcgStatementSort.ComboBoxSelectedValue), strExpFile,
                            chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkPrintDuplicate.Checked,
                            chkPrintEmail.Checked, chkIncludeSuppressedStatements.Checked, NORDABEXInit.WillAllowBillSuppression, chkSetAsPrinted.Checked,
                            NORDABEXInit.UserIDNo, chkPrintAutoPayOnly.Checked, _externalBillExportType));
                    case (int)ComboBoxSelection.ExportEI:
                        return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessExportBillXML(statementXml,
                            ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, Convert.ToString(lcgStatementSort.ComboBoxSelectedValue), strExpFile,
                            chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkIncludeSuppressedStatements.Checked,
                            NORDABEXInit.WillAllowBillSuppression, chkSetAsPrinted.Checked, NORDABEXInit.UserIDNo));
                }
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessStatement(statementXml,
                    chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked,
                    chkPrintDuplicate.Checked, chkSetAsPrinted.Checked));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        #endregion

        #region Statement tab process

        /// <summary>
        /// The statement tab's process button runs the same process path as the billing tab's;
        /// Process and OnProcessComplete tell the two tabs apart by the selected tab.
        /// </summary>
        private void StatementProcess(object sender, EventArgs e)
        {
            OnProcess();
        }

        #endregion

        #region Data tables

        /// <summary>
        /// LockFormControls() disables or enables all of the form's enableable controls.
        /// </summary>
        /// <param name="state">denotes whether the form's controls are to be enabled or disabled</param>
        private void LockFormControls(bool state)
        {
            this.EnableControl(state);
        }

        /// <summary>
        /// Creates new statement tables (bill status, statement dates, from/to dates), so they can
        /// be added to a new data set.
        /// </summary>
        private void CreateStatementTables()
        {
            // Table names are the keys the services and reports look up.
            dtbBillStatus = new DataTable("tblBillStatus");
            dtbBillStatus.Columns.Add("BillStatusID", typeof(Int32));

            dtbStatementDate = new DataTable("Statement");
            dtbStatementDate.Columns.Add("StmtDate", typeof(System.DateTime));
            dtbStatementDate.Columns.Add("DueDate", typeof(System.DateTime));
            dtbStatementDate.Columns.Add("StmtDate2", typeof(System.DateTime));

            dtbFromToDate = new DataTable("tblStatement");
            dtbFromToDate.Columns.Add("StmtDateFrom", typeof(System.DateTime));
            dtbFromToDate.Columns.Add("StmtDateThrough", typeof(System.DateTime));
        }

        /// <summary>
        /// CreateTables() function creates datatables and defines their columns with respective datatypes.
        /// </summary>
        private void CreateTables()
        {
            CreateStatementTables();

            dtbComment = new DataTable("Comments");
            dtbComment.Columns.Add("Comment", typeof(System.String));

            dtbAltered = new DataTable("Altered");
            dtbAltered.Columns.Add("DateAltered", typeof(System.DateTime));
            dtbAltered.Columns.Add("UserAltered", typeof(System.Int32));

            dtbAction = new DataTable("Action");
            dtbAction.Columns.Add("ActionID", typeof(Int32));

            dtbCompany = new DataTable("Company");
            dtbCompany.Columns.Add("CompanyID", typeof(Int32));

            dtbPrintOptions = new DataTable("PrintOptions");
            dtbPrintOptions.Columns.Add("IsCreditBalance", typeof(bool));
            dtbPrintOptions.Columns.Add("IsZeroBalance", typeof(bool));
            dtbPrintOptions.Columns.Add("IsAutoPayment", typeof(bool));
            dtbPrintOptions.Columns.Add("IsDuplicate", typeof(bool));
            dtbPrintOptions.Columns.Add("IsEmail", typeof(bool));
            dtbPrintOptions.Columns.Add("IsCertifyAddress", typeof(bool));
            dtbPrintOptions.Columns.Add("IsSuppressed", typeof(bool));
            dtbPrintOptions.Columns.Add("SortByID", typeof(string));

            dtbAutoPayOnly = new DataTable("tblRecurringPayment");
            dtbAutoPayOnly.Columns.Add("RecurPayID", typeof(String));

            dtbSort = new DataTable("SortBy");
            dtbSort.Columns.Add("OrderBy", typeof(System.String));
            dtbSort.Columns.Add("OrderByDisplay", typeof(System.String));
        }

        /// <summary>
        /// GetBillType() enters the checked bill types of the billing tab into the bill status
        /// table, one row each (First = 1, Regular = 2, Final = 3).
        /// </summary>
        private void GetBillType()
        {
            if (chkBillTypeFirst.Checked)
            {
                DataRow rowFirst = dtbBillStatus.NewRow();
                rowFirst["BillStatusID"] = 1;
                dtbBillStatus.Rows.Add(rowFirst);
            }
            if (chkBillTypeRegular.Checked)
            {
                DataRow rowRegular = dtbBillStatus.NewRow();
                rowRegular["BillStatusID"] = 2;
                dtbBillStatus.Rows.Add(rowRegular);
            }
            if (chkBillTypeFinal.Checked)
            {
                DataRow rowFinal = dtbBillStatus.NewRow();
                rowFinal["BillStatusID"] = 3;
                dtbBillStatus.Rows.Add(rowFinal);
            }
        }

        /// <summary>
        /// GetStatementDate() enters the statement tab's statement, due and optional dates into the
        /// statement date table.
        /// </summary>
        private void GetStatementDate()
        {
            dtbStatementDate.Clear();
            DataRow row = dtbStatementDate.NewRow();
            row["StmtDate"] = ldpStatementStatementDate.DatePickerValue;
            row["DueDate"] = ldpStatementDueDate.DatePickerValue;
            row["StmtDate2"] = ldpStatementOptionalDate.DatePickerValue;
            dtbStatementDate.Rows.Add(row);
        }

        /// <summary>
        /// GetStatementFromToDate() enters the statement from and to dates into the from/to table.
        /// </summary>
        private void GetStatementFromToDate()
        {
            dtbFromToDate.Clear();
            DataRow row = dtbFromToDate.NewRow();
            row["StmtDateFrom"] = ldpStatementFromDate.DatePickerValue;
            row["StmtDateThrough"] = ldpStatementToDate.DatePickerValue;
            dtbFromToDate.Rows.Add(row);
        }

        /// <summary>
        /// Enters the statement sort order into the sort table; a disabled sort leaves it empty.
        /// </summary>
        private void GetSortBy()
        {
            dtbSort.Clear();
            if (lcgStatementSort.Enabled)
            {
                DataRow row = dtbSort.NewRow();
                row["OrderBy"] = lcgStatementSort.ComboBoxSelectedValue;
                row["OrderByDisplay"] = lcgStatementSort.ComboBoxText;
                dtbSort.Rows.Add(row);
            }
        }

        #endregion

        #region Cycle dates

        /// <summary>
        /// On the cycle billing tab, sets the date pickers from the selected cycle's unbilled
        /// period: the bill date as the transaction date, the read, advance and due dates as their
        /// own. UpdateCyclePeriod writes the same pickers back to the period.
        /// </summary>
        private void SetCycleDates()
        {
            if (tabBillingType.SelectedIndex != 1 || dtbCyclePeriod == null || dtbCyclePeriod.Rows.Count == 0
                || dtbCyclePeriod.Rows[0]["BillDate"].ToString() == "")
            {
                return;
            }
            DataRow row = dtbCyclePeriod.Rows[0];
            ldpTransactiondate.DatePickerValue = Convert.ToDateTime(row["BillDate"].ToString());
            ldpReadEndDate.DatePickerValue = Convert.ToDateTime(row["ReadDate"].ToString());
            ldpMinAdvanceDate.DatePickerValue = Convert.ToDateTime(row["AdvanceDate"].ToString());
            ldpBillStatementDueDate.DatePickerValue = Convert.ToDateTime(row["DueDate"].ToString());
            ldpStatementDueDate.DatePickerValue = Convert.ToDateTime(row["DueDate"].ToString());
        }

        #endregion
    }
}
