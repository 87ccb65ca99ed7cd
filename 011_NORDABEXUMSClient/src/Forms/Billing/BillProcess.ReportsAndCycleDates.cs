/*
 * Builds and runs the paper bill-run and zip-code-totals reports for the billing form, and keeps
 * the cycle-period controls and labels in step with the selected tab and cycle row. PrepareReport
 * fills in the shared ReportBase and adds the statement-date tables to the form-level ds. It can
 * send the selection through CASS address export and import dialogs, then fetches report data from
 * a remote IReport call and passes it to ReportBase.GenerateReport. For paper bill runs it can
 * then flag the printed statements on the server. The cycle helpers read dtbCyclePeriod and
 * dtbBilledCyclePeriod to show, clear or edit a cycle period, and send edits as XML to
 * ICodeLibrary.EditBillCyclePeriod.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Search;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    #region BillProcess
    public partial class BillProcess : BaseLimitOptions
    {
        /// <summary>
        /// Every exit returns 0, so the return value carries no status; the outcome shows up only
        /// as message boxes, ReportBase state and the server-side print flag update.
        /// </summary>
        private byte PrepareReport(ReportAction reportAction, ReportTypeEnum reportType)
        {
            // Without an imported address nothing is printed: the user is told, ReportBase is set
            // to null and the method leaves before ds is touched.
            if (!ReportBase.AddressImported)
            {
                MessageBox.Show(this.Parent, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.STATEMENT_NEEDS_TO_BE_IMPORTED), this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                ReportBase = null;
                LockFormControls(true);
                return 0;
            }

            ReportBase.UserID = NORDABEXInit.UserIDNo;
            ReportBase.SessionId = NORDABEXInit.SessionID;
            // The duplicate checkbox is sent as 0 when unchecked and 1 when checked.
            ReportBase.DuplicateForContacts = Convert.ToInt32(chkPrintDuplicate.Checked);

            if (reportType == ReportTypeEnum.rptBillRunFormPaper)
            {
                // Only the paper bill-run report takes a paper source, read from the current
                // user's BillPaperSource application setting.
                ReportBase.PaperSource = ClientSettingsManager.GetApplicationSettingValue("BillPaperSource", AccessManager.UserIDNo);
            }
            NordabexReportBaseForm.SetObjectParams getReportDataObject = null;
            ReportBase.SetParameters += null;
            // For other report types SetStatementParams is hooked onto SetParameters for the
            // GenerateReport call and unhooked again further down, inside the report != null
            // block.
            if (reportType != ReportTypeEnum.rptBillRunFormPaper)
            {
                getReportDataObject = new NordabexReportBaseForm.SetObjectParams(SetStatementParams);
                ReportBase.SetParameters += getReportDataObject;
            }


            if (ReportBase.CerifyAddress)
            {
                ReportBase.OpenForm = this;
            }

            // The statement-date tables go into ds before any call that serializes ds with GetXml,
            // so CertifyAddress, GetReportData and GetZipCodeTotalsData all send them to the
            // server.
            GetStatementDate();
            ds.Tables.Add(dtbStatementDate);
            GetStatementFromToDate();
            ds.Tables.Add(dtbFromToDate);
            // Controls get false while the run is in progress; every exit after this point passes
            // true again.
            LockFormControls(false);
            int reportId = 0;
            CrystalDecisions.CrystalReports.Engine.ReportDocument report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            ReportBase.Text = string.Empty;

            // reportId is read from Utilities.ReportQueryID right after GetReportDocument and is
            // passed to both the address certification and the data fetch.
            report = Utilities.GetReportDocument((int)reportType, NORDABEXInit.CompanyID
                , 0);
            reportId = Utilities.ReportQueryID;

            // With address printing on, the run goes on only if blnAddressExported is true after
            // CertifyAddress and blnAddressImported is true after ImportCertifiedAddress; either
            // one being false ends the run here.
            if (chkPrintAddress.Checked)
            {
                CertifyAddress(reportId);

                if (blnAddressExported)
                {
                    ImportCertifiedAddress();

                    if (!blnAddressImported)
                    {
                        LockFormControls(true);
                        return 0;
                    }
                }
                else
                {
                    LockFormControls(true);
                    return 0;
                }
            }

            DataSet statementDataSet = null;
            if (report != null)
            {
                // Only these two report types load data; any other type leaves statementDataSet
                // null and ends at the cannot-be-printed message below.
                if (reportType == ReportTypeEnum.rptBillRunFormPaper)
                {
                    statementDataSet = GetReportData(reportId);
                }
                else if (reportType == ReportTypeEnum.rptZipCodeTotals)
                {
                    statementDataSet = GetZipCodeTotalsData(reportId);
                }
                if (report != null && statementDataSet != null)
                {
                    ReportBase.GenerateReport(reportAction, statementDataSet, report, ds);
                }
                if (reportType != ReportTypeEnum.rptBillRunFormPaper)
                {
                    ReportBase.SetParameters -= getReportDataObject;
                }
                // A null data set means nothing was generated, so the user is warned and the
                // print-flag step is skipped.
                if (statementDataSet == null)
                {
                    string Message = ResourceHolder.GetMessage(ClientExceptionName.REPORT_CANNOT_BE_PRINTED.ToString()); ;
                    MessageBox.Show(this, Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LockFormControls(true);
                    return 0;
                }
                if (reportAction == ReportAction.REPORT_PREVIEW || reportAction == ReportAction.REPORT_PRINT)
                {
                    if (reportType == ReportTypeEnum.rptBillRunFormPaper)
                    {
                        // Statements are marked as printed only for the paper bill run, on preview
                        // or print, and only when chkSetAsPrinted is checked.
                        if (chkSetAsPrinted.Checked)
                        {
                            ArrayList objStatements = new ArrayList();
                            int idx = 0;
                            // The first table with a StatementID column supplies the ids; if no
                            // table has one, idx stays 0 and table 0 is used.
                            for (int i = 0; i < statementDataSet.Tables.Count; i++)
                            {
                                if (statementDataSet.Tables[i].Columns.Contains("StatementID"))
                                {
                                    idx = i;
                                    break;
                                }
                            }
                            // Ids are kept as strings, de-duplicated in first-seen order; rows
                            // with StatementID 12, 12, 15 give 12 and 15.
                            for (int i = 0; i < statementDataSet.Tables[idx].Rows.Count; i++)
                            {
                                if (!objStatements.Contains(statementDataSet.Tables[idx].Rows[i]["StatementID"].ToString()))
                                {
                                    objStatements.Add(statementDataSet.Tables[idx].Rows[i]["StatementID"].ToString());
                                }
                            }
                            // A print flags the statements unconditionally here; a preview flags
                            // them only when ReportBase.PrintSuccessful is true.
                            if (reportAction == ReportAction.REPORT_PRINT || ReportBase.PrintSuccessful)
                            {
                                objStatements.TrimToSize();
                                string[] statements = new string[objStatements.Count];
                                for (int i = 0; i < objStatements.Count; i++)
                                {
                                    statements[i] = objStatements[i].ToString();
                                }
                                // The ids reach the server as one comma-joined string, "12,15" in
                                // the example above, together with the current user's id.
                                RemoteObjects.Invoke<IReport>(
                                    objReport => objReport.UpdateStatementPrintFlag
                                    (string.Join(",", statements)
                                    , AccessManager.UserIDNo));
                            }
                            // The LockFormControls(true) at the end of the method runs after this
                            // on every path that reaches it, so it follows whichever call is made
                            // here.
                            if (ReportBase.ReportLaunched)
                            {
                                LockFormControls(true);
                                ReportBase = null;
                            }
                            else
                            {
                                LockFormControls(false);
                            }
                        }
                    }
                }
            }
            LockFormControls(true);
            return 0;
        }

        /// <summary>
        /// Fetches CASS certification rows for the current selection and, when any come back, shows
        /// the ExportCASSData dialog modally. PrepareReport reads blnAddressExported afterwards;
        /// this method sets it to false itself only when there is nothing to export.
        /// </summary>
        private void CertifyAddress(int reportQueryID)
        {
            DataTable dtblCerifyAddress = new DataTable();
            dtblCerifyAddress = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(
                objUtils => objUtils.ListCASSCertifyAddressData(ds.GetXml()
                    , chkIncludeCreditBalance.Checked
                    , chkIncludeZeroBalance.Checked
                    , chkIncludeAutoPayment.Checked
                    , chkPrintEmail.Checked
                    , ldpStatementFromDate.DatePickerValue
                    , ldpStatementToDate.DatePickerValue
                    , chkIncludeSuppressedStatements.Checked
                    , NORDABEXInit.WillAllowBillSuppression, reportQueryID
                    , chkPrintDuplicate.Checked));
            // A non-empty result gets the AccountNo, ExportContact and LocationNo columns if they
            // are missing. It also gets one extra row at index 0 whose only value is
            // ExportContact, the duplicate flag as 0 or 1. AcceptChanges marks that insert as
            // unchanged.
            if (dtblCerifyAddress.Rows.Count > 0)
            {
                if (!dtblCerifyAddress.Columns.Contains("AccountNo"))
                {
                    dtblCerifyAddress.Columns.Add("AccountNo");
                }
                if (!dtblCerifyAddress.Columns.Contains("ExportContact"))
                {
                    dtblCerifyAddress.Columns.Add("ExportContact");
                }
                if (!dtblCerifyAddress.Columns.Contains("LocationNo"))
                {
                    dtblCerifyAddress.Columns.Add("LocationNo");
                }
                DataRow row = dtblCerifyAddress.NewRow();
                row["ExportContact"] = Convert.ToInt32(chkPrintDuplicate.Checked);
                dtblCerifyAddress.Rows.InsertAt(row, 0);
                dtblCerifyAddress.AcceptChanges();
            }
            // Because of the extra row, a count above one means at least one record came back: one
            // returned row becomes 2 and opens the dialog, while zero returned rows stay 0 and
            // lead to the no-records message.
            if (dtblCerifyAddress.Rows.Count > 1)
            {
                ExportCASSData frmExpCass = new ExportCASSData { Customers = dtblCerifyAddress };

                frmExpCass.Closing += new System.ComponentModel.CancelEventHandler(objExpCass_Closing);
                frmExpCass.Closed += new EventHandler(objExpCass_Closed);
                frmExpCass.commPref = CommunicationActivity.Manual_Statement;
                frmExpCass.ShowDialog(this);
            }
            else
            {
                blnAddressExported = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.NO_RECORDS_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Loads the paper bill-run data through IReport.GetStatementReportData; the arguments are
        /// positional, so their order must match that remote signature exactly.
        /// </summary>
        private DataSet GetReportData(int reportQueryID)
        {
            bool blnPreviewAdjusted = false;
            // The statement-action combo value must parse as an int; the two reprint-adjusted
            // actions set the preview-adjusted flag, and every other action leaves it false.
            int statementActionId = int.Parse(lcgStatementAction.ComboBoxSelectedValue.ToString());
            if (statementActionId == (int)StatementAction.REPRINT_ADJUSTED_STATEMENTS
                || statementActionId == (int)StatementAction.REPRINT_ADJUSTED_DUPLICATE_STATEMENTS)
            {
                blnPreviewAdjusted = true;
            }
            // When LimitOptionsSelectedValue is 2 the filter checkboxes are ignored and fixed
            // values take their places. Only the dates, report query id, preview-adjusted flag and
            // auto-pay-only checkbox still come from the form.
            if (LimitOptionsSelectedValue == 2)
            {
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetStatementReportData((int)ReportTypeEnum.rptBillRunFormPaper
            , NORDABEXInit.CompanyID, ds.GetXml(), true, true, true, true, blnPreviewAdjusted
            , ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue
            , reportQueryID, true, true, false, chkPrintAutoPayOnly.Checked));
            }
            return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetStatementReportData((int)ReportTypeEnum.rptBillRunFormPaper
            , NORDABEXInit.CompanyID, ds.GetXml(), chkIncludeCreditBalance.Checked
            , chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked
            , chkPrintDuplicate.Checked, blnPreviewAdjusted, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, reportQueryID, chkPrintEmail.Checked, chkIncludeSuppressedStatements.Checked, NORDABEXInit.WillAllowBillSuppression, chkPrintAutoPayOnly.Checked));
        }

        /// <summary>
        /// Follows the pattern of GetReportData for the zip-code totals report, but the
        /// preview-adjusted slot is false in both branches. The email flag comes before
        /// reportQueryID here and after it in GetStatementReportData, so the two argument lists
        /// cannot be swapped.
        /// </summary>
        private DataSet GetZipCodeTotalsData(int reportQueryID)
        {
            // With LimitOptionsSelectedValue 2 the four include flags are true and the email flag
            // is false; unlike GetReportData, the last argument is false rather than
            // chkPrintAutoPayOnly.
            if (LimitOptionsSelectedValue == 2)
            {
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForZipCodeTotals((int)ReportTypeEnum.rptZipCodeTotals
            , NORDABEXInit.CompanyID, ds.GetXml(), true, true, true, true, false,
            ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue
            , false, reportQueryID, true, false, false));
            }
            return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForZipCodeTotals((int)ReportTypeEnum.rptZipCodeTotals
            , NORDABEXInit.CompanyID, ds.GetXml(), chkIncludeCreditBalance.Checked
            , chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked
            , chkPrintDuplicate.Checked, false, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, chkPrintEmail.Checked, reportQueryID, false, false, chkPrintAutoPayOnly.Checked));
        }

        /// <summary>
        /// Opens the ImportCASSData dialog modally on the file in strExportFilePath. PrepareReport
        /// checks blnAddressImported as soon as ShowDialog returns, so the import result must be
        /// recorded by then.
        /// </summary>
        private void ImportCertifiedAddress()
        {
            ImportCASSData frmImpCass = new ImportCASSData
            {
                ImportFilePath = strExportFilePath,
                ApplicationType = ApplicationType
                ,
                ProcessedCassRecords = ProcessedCassRecords
            };
            frmImpCass.Closing += new System.ComponentModel.CancelEventHandler(objImpCass_Closing);
            frmImpCass.ShowDialog(this);
        }

        #region Private Methods

        /// <summary>
        /// Switches the statement controls between billing-type tabs. Tab 0 uses an explicit
        /// from/to date range with the cycle combo optional, while any other tab requires a cycle
        /// and hides the range; SetCycleDates runs afterwards in both cases.
        /// </summary>
        private void SetControls()
        {
            if (tabBillingType.SelectedIndex == 0)
            {
                lcgCycle.IsMandatory = false;
                lcgCycle.CausesValidation = false;
                lcgCyclePeriod.Visible = false;
                ldpStatementFromDate.Visible = true;
                ldpStatementToDate.Visible = true;
                chkStatementBillTypeEmail.Visible = false;
                ldpStatementStatementDate.Visible = true;
                ldpStatementOptionalDate.Visible = true;
                // The minimum is set first, so the value assigned next, taken a moment later from
                // DateTime.Now, is not below it.
                ldpStatementDate.DatePickerMinDate = DateTime.Now;
                ldpStatementDate.DatePickerValue = DateTime.Now;
                ldpOptionalDate.DatePickerValue = DateTime.Now;
                // An intPreferredDateID of -1 shows the due-date picker set to today; any other
                // value leaves its visibility as it was on this tab.
                if (intPreferredDateID == -1)
                {
                    ldpStatementDueDate.Visible = true;
                    ldpStatementDueDate.DatePickerValue = DateTime.Today;
                }
            }
            else
            {
                lcgCycle.IsMandatory = true;
                lcgCycle.CausesValidation = true;
                lcgCyclePeriod.Visible = true;
                ldpStatementFromDate.Visible = false;
                ldpStatementToDate.Visible = false;
                chkStatementBillTypeEmail.Visible = true;
                ldpStatementStatementDate.EnableControl(true);
                ldpStatementOptionalDate.EnableControl(true);
                // On the cycle tab the due date is editable only when intPreferredDateID is -1.
                if (intPreferredDateID == -1)
                {
                    ldpStatementDueDate.EnableControl(true);
                }
                else
                {
                    ldpStatementDueDate.EnableControl(false);
                }
            }
            SetCycleDates();
        }

        /// <summary>
        /// Appends one BillStatusID row to dtbBillStatus for each checked bill type, in the order
        /// First 1, Regular 2, Final 3; with First and Final checked the table gains 1 then 3.
        /// Nothing here clears dtbBillStatus, and nothing is added when no box is checked.
        /// </summary>
        private void GetStatementBillType()
        {
            if (chkStatementBillTypeFinal.Checked
                || chkStatementBillTypeRegular.Checked
                || chkStatementBillTypeFirst.Checked)
            {
                // This row is added only for Final; otherwise it stays detached from the table.
                DataRow row = dtbBillStatus.NewRow();
                if (chkStatementBillTypeFirst.Checked)
                {
                    DataRow rowFirst = dtbBillStatus.NewRow();
                    rowFirst["BillStatusID"] = 1;
                    dtbBillStatus.Rows.Add(rowFirst);
                }

                if (chkStatementBillTypeRegular.Checked)
                {
                    DataRow rowRegular = dtbBillStatus.NewRow();
                    rowRegular["BillStatusID"] = 2;
                    dtbBillStatus.Rows.Add(rowRegular);
                }

                if (chkStatementBillTypeFinal.Checked)
                {
                    row["BillStatusID"] = 3;
                    dtbBillStatus.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Shows the first row of dtbCyclePeriod in the cycle labels, but only when that row's
        /// BillDate is non-empty. A DBNull BillDate turns into an empty string, so the labels keep
        /// their previous text.
        /// </summary>
        private void DisplayCycleDates()
        {
            if (dtbCyclePeriod.Rows.Count > 0 && dtbCyclePeriod.Rows[0]["BillDate"].ToString() != "")
            {
                // The label joins Code and CyclePeriod with " - ", e.g. "C1 - March";
                // UpdateCyclePeriod later splits this text at the first '-' to recover the code.
                lblCyclePeriod.Text = dtbCyclePeriod.Rows[0]["Code"].ToString() + " - " + dtbCyclePeriod.Rows[0]["CyclePeriod"].ToString();
                lblCycleStartDate.Text = "Start Date:";
                lblCycleEndDate.Text = "End Date:";
                lblCycleReadDate.Text = "Read Date:";
                lblCycleBillingDate.Text = "Billing Date:";
                lblCycleDueDate.Text = "Billing Due Date:";
                lblCycleAdvanceDate.Text = "Advance Date:";
                // Each date is turned into a string, parsed back with Convert.ToDateTime and shown
                // in short form. Once BillDate is set, the other date columns must hold parseable
                // values, because an empty one makes Convert.ToDateTime throw.
                lblStartDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["StartDate"].ToString()).ToShortDateString();
                lblEndDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["EndDate"].ToString()).ToShortDateString();
                lblReadDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["ReadDate"].ToString()).ToShortDateString();
                lblBillDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["BillDate"].ToString()).ToShortDateString();
                lblDueDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["DueDate"].ToString()).ToShortDateString();
                lblAdvanceDateValue.Text = Convert.ToDateTime(dtbCyclePeriod.Rows[0]["AdvanceDate"].ToString()).ToShortDateString();
            }
        }

        /// <summary>
        /// Copies the chosen cycle-period row into a new table shaped like dtbBilledCyclePeriod and
        /// applies form dates by tab and action. It stamps the current user in UserAltered and
        /// sends the row as DataSet XML to EditBillCyclePeriod with the selected cycle id.
        /// </summary>
        private void UpdateCyclePeriod()
        {
            char[] separator = { '-' };

            string[] strSplit;
            string strFilter = string.Empty;
            DataRow rowEditBillCyclePeriod = dtbCyclePeriod.NewRow();
            if (tabBillingProcess.SelectedIndex == 0)
            {
                strSplit = lblCyclePeriod.Text.Split(separator, 2);

                // "C1 - March" splits into "C1 " and " March", and the first part is trimmed to
                // "C1". Single quotes are doubled so the Select filter stays a valid string
                // literal. At least one row must match, since dr[0] is read unchecked.
                strFilter = "Code = '" + strSplit[0].Trim().Replace("'", "''") + "'";
                DataRow[] dr = dtbCyclePeriod.Select(strFilter);
                rowEditBillCyclePeriod = dtbCyclePeriod.NewRow();
                rowEditBillCyclePeriod = dr[0];
            }
            else
            {
                // On other tabs the row is looked up in dtbBilledCyclePeriod by the CyclePeriodID
                // chosen in lcgCyclePeriod, compared as a quoted string.
                strFilter = "CyclePeriodID = '" + lcgCyclePeriod.ComboBoxSelectedValue.ToString() + "'";
                DataRow[] dr = dtbBilledCyclePeriod.Select(strFilter);
                rowEditBillCyclePeriod = dtbBilledCyclePeriod.NewRow();
                rowEditBillCyclePeriod = dr[0];
            }
            // Clone copies only the schema, so the new table belongs to no DataSet and can be
            // added to objCyclePeriod below. ImportRow copies values by column name, and edits
            // change only this copy, not the source table.
            DataTable dtBillCyclePeriod = dtbBilledCyclePeriod.Clone();

            dtBillCyclePeriod.ImportRow(rowEditBillCyclePeriod);
            dtBillCyclePeriod.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            if (tabBillingProcess.SelectedIndex == 0)
            {
                // On tab 0 the action combo decides which dates change: ModifyBillCyclePeriod
                // writes the bill, read and advance dates, and BillStatementmentsDueDateChanged
                // writes only the due date. Any other action sends the row with only UserAltered
                // changed. Dates are stored as short date strings.
                if (int.Parse(lcgAction.ComboBoxSelectedValue.ToString()) == (int)Statements.ButtonAction.ModifyBillCyclePeriod)
                {
                    dtBillCyclePeriod.Rows[0]["BillDate"] = ldpTransactiondate.DatePickerValue.ToShortDateString();
                    dtBillCyclePeriod.Rows[0]["ReadDate"] = ldpReadEndDate.DatePickerValue.ToShortDateString();
                    dtBillCyclePeriod.Rows[0]["AdvanceDate"] = ldpMinAdvanceDate.DatePickerValue.ToShortDateString();
                }
                else if (int.Parse(lcgAction.ComboBoxSelectedValue.ToString()) == (int)Statements.ButtonAction.BillStatementmentsDueDateChanged)
                {
                    dtBillCyclePeriod.Rows[0]["DueDate"] = ldpBillStatementDueDate.DatePickerValue.ToShortDateString();
                }
            }
            else
            {
                // Outside tab 0 only the due date is replaced, taken from ldpStatementDueDate.
                dtBillCyclePeriod.Rows[0]["DueDate"] = ldpStatementDueDate.DatePickerValue.ToShortDateString();
            }

            DataSet objCyclePeriod = new DataSet();
            objCyclePeriod.Tables.Add(dtBillCyclePeriod);
            string strXML = objCyclePeriod.GetXml();
            // The lcgCycle value must parse as an int for the cycle id argument.
            RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.EditBillCyclePeriod(strXML, Convert.ToInt32(lcgCycle.ComboBoxSelectedValue.ToString())));
        }

        /// <summary>
        /// Blanks both the captions and the values that DisplayCycleDates fills, so the cycle panel
        /// stays empty until DisplayCycleDates runs again on a row with a BillDate.
        /// </summary>
        private void ClearCycleDates()
        {
            lblCyclePeriod.Text = "";
            lblCycleStartDate.Text = "";
            lblCycleEndDate.Text = "";
            lblCycleReadDate.Text = "";
            lblCycleBillingDate.Text = "";
            lblCycleDueDate.Text = "";
            lblCycleAdvanceDate.Text = "";
            lblStartDateValue.Text = "";
            lblEndDateValue.Text = "";
            lblReadDateValue.Text = "";
            lblBillDateValue.Text = "";
            lblDueDateValue.Text = "";
            lblAdvanceDateValue.Text = "";
        }

        #endregion
    }
    #endregion BillProcess
}
