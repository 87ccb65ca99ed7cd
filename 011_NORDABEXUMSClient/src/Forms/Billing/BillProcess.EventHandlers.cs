/*
 * Event handlers for the billing screen, which has a billing tab and a statement tab. Switching
 * tabs or billing type changes the form ID and which cycle fields must be filled in. It also
 * stashes or restores the shared ReportBase. The CASS export and import dialogs pass their results
 * back into form fields through one-shot Closing and Closed handlers. Date pickers chain the
 * transaction date, the statement date and the due date. The base-class hooks report server record
 * counts and status. When a process finishes, they print exception reports, offer a bill register,
 * start statement communication or write export files. That work relies on intSessionID,
 * strExpFile and the external-export fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;

using NORDABEX.UMS.Interfaces;

using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NLog;

using ReportList = NORDABEX.UMS.Shared.Models.ReportList;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class BillProcess : BaseLimitOptions
    {
        #region Event Handlers

        /// <summary>
        /// Handles the SelectedIndexChanged event of the tabBillingProcess control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void tabBillingProcess_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the billing tab; any other index is treated as the statement tab, which
            // uses the enquiry/statement-generation form ID and the customer status list.
            if (tabBillingProcess.SelectedIndex == 0)
            {
                // On the billing tab the cycle period is never required, so its mandatory flag and
                // validation are cleared whatever the billing type.
                FormID = (int)ScreenName.BillProcess;
                IsCutomerStatusListActive = false;
                lcgCyclePeriod.IsMandatory = false;
                lcgCyclePeriod.CausesValidation = false;
                DisplayCycleDates();
                // Puts back the report base that the else branch parked in objReportBaseTemp when
                // the user left the billing tab.
                if (objReportBaseTemp != null)
                {
                    ReportBase = objReportBaseTemp;
                }
            }
            else
            {
                FormID = (int)ScreenName.EnquiryStatementGeneration;
                IsCutomerStatusListActive = true;
                // The cycle period becomes mandatory only when the statement tab and billing type
                // 1 are both selected. tabBillingType_SelectedIndexChanged applies the same pair
                // check, so the result is the same whichever tab is switched first.
                if (tabBillingType.SelectedIndex == 1)
                {
                    lcgCyclePeriod.IsMandatory = true;
                    lcgCyclePeriod.CausesValidation = true;
                }
                // The guard tests the objReportBase field, but what gets parked is the ReportBase
                // property, which is then cleared while the statement tab is active.
                if (objReportBase != null)
                {
                    this.objReportBaseTemp = ReportBase;
                    ReportBase = null;
                }
            }
            // Runs after either branch, so the cycle dates are refreshed with the FormID and flags
            // just set.
            SetCycleDates();
        }

        /// <summary>
        /// Handles the <see cref="E:objExpCass_Closing"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void objExpCass_Closing(object sender, CancelEventArgs e)
        {
            // Removing the handler first means it runs at most once per dialog instance. The
            // dialog's chosen file path and application type are copied into form fields for the
            // later export steps.
            try
            {
                ((ExportCASSData)sender).Closing -= new CancelEventHandler(objExpCass_Closing);
                strExportFilePath = ((ExportCASSData)sender).FilePath;
                ApplicationType = ((ExportCASSData)sender).ApplicationType;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:objExpCass_Closed"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void objExpCass_Closed(object sender, EventArgs e)
        {
            ((ExportCASSData)sender).Closed -= new EventHandler(objExpCass_Closed);
            // The Closed handler also unsubscribes itself. It records whether the dialog exported
            // anything and how many CASS records it processed.
            blnAddressExported = ((ExportCASSData)sender).DataExported;
            ProcessedCassRecords = ((ExportCASSData)sender).ProcessedCassRecords;
        }

        /// <summary>
        /// Handles the <see cref="E:objImpCass_Closing"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void objImpCass_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ((ImportCASSData)sender).Closing -= new CancelEventHandler(objImpCass_Closing);
                // Keeps the import dialog's DataImported flag so the form knows whether addresses
                // were imported.
                blnAddressImported = ((ImportCASSData)sender).DataImported;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:tabBillingType_SelectedIndexChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tabBillingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Controls are rebuilt before the mandatory flags below are set, so those flags are
            // not overwritten by the rebuild.
            SetControls();
            SetStatementControls();

            // Billing type 1 makes the cycle mandatory, and the cycle period too when the
            // statement tab is active. Any other type clears both requirements and resets both
            // statement dates to the current time.
            if (tabBillingType.SelectedIndex == 1)
            {
                this.lcgCycle.IsMandatory = true;
                this.lcgCycle.CausesValidation = true;

                    if (tabBillingProcess.SelectedIndex == 1)
                    {
                        lcgCyclePeriod.IsMandatory = true;
                        lcgCyclePeriod.CausesValidation = true;
                    }
            }
            else
            {
                this.lcgCycle.IsMandatory = false;
                this.lcgCycle.CausesValidation = false;
                this.lcgCyclePeriod.IsMandatory = false;
                this.lcgCyclePeriod.CausesValidation = false;
                ldpStatementToDate.DatePickerValue = DateTime.Now;
                ldpStatementFromDate.DatePickerValue = DateTime.Now;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:lcgCyclePeriod.ComboBoxSelectedIndexChanged"/> event.
        /// </summary>
        private void lcgCyclePeriod_ComboBoxSelectedIndexChanged()
        {
            // Acts only on the statement tab with billing type 1, when the cycle period index is
            // above 0 and billed cycle periods are loaded. Index 0 is never looked up.
            if (tabBillingProcess.SelectedIndex == 1 && tabBillingType.SelectedIndex == 1 && lcgCyclePeriod.ComboBoxSelectedIndex > 0
                && dtbBilledCyclePeriod.Rows.Count > 0)
            {
                // The filter is built by joining the selected value into the expression; for
                // example, value 12 gives "CyclePeriodID = 12", and the first matching row is
                // used.
                DataRow[] drFindDates = dtbBilledCyclePeriod.Select("CyclePeriodID = " + lcgCyclePeriod.ComboBoxSelectedValue);
                // From and To both take the same BillDate, so the statement range covers that
                // single bill date.
                ldpStatementFromDate.DatePickerValue = Convert.ToDateTime(drFindDates[0]["BillDate"].ToString());
                ldpStatementToDate.DatePickerValue = Convert.ToDateTime(drFindDates[0]["BillDate"].ToString());
            }
        }
        
        /// <summary>
        /// Handles the <see cref="E:ldpTransactiondate_DatePickerValueChanged"/> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ldpTransactiondate_DatePickerValueChanged(object sender, EventArgs e)
        {
            // Only applies when the action value is 4 and billing type 1 is selected; otherwise
            // changing the transaction date leaves the statement dates alone.
            if (Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()) == 4 && tabBillingType.SelectedIndex == 1)
            {
                // The minimum is set before the value, so the statement date can never be earlier
                // than the transaction date.
                ldpStatementDate.DatePickerMinDate = ldpTransactiondate.DatePickerValue;
                ldpStatementDate.DatePickerValue = ldpTransactiondate.DatePickerValue;

                // -1 means no preferred date is configured. Otherwise the server computes the due
                // date from the preferred date ID and the new statement date.
                if (intPreferredDateID != -1)
                {
                    ldpBillStatementDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(objCompany =>
                        objCompany.GetStatementPreferredDate(intPreferredDateID, ldpStatementDate.DatePickerValue));
                }
                else
                {
                    // Without a preferred date, the due date defaults to the statement date and
                    // cannot be set earlier than it.
                    ldpBillStatementDueDate.DatePickerMinDate = ldpStatementDate.DatePickerValue;
                    ldpBillStatementDueDate.DatePickerValue = ldpStatementDate.DatePickerValue;
                }
            }
        }

        /// <summary>
        /// OSG export is chosen only while the checkbox is both visible and checked. A checked but
        /// hidden box counts as None.
        /// </summary>
        private void ChkExportToOSG_ValueChanged(object sender, EventArgs e)
        {
            if (chkExportToOSG.Visible && chkExportToOSG.Checked)
                _externalBillExportType = ExternalBillExportType.OSG;
            else
                _externalBillExportType = ExternalBillExportType.None;
        }

        #endregion

        #region Base Class Event Handlers

        /// <summary>
        /// Called when this.ViewProcess completes.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // The buttons are re-enabled only if no process is still running. A chained process,
            // such as the statement communication started in OnProcessComplete, keeps them
            // disabled.
            if (!IsProcessing)
            {
                btnStatementProcess.Enabled = true;
                btnProcess.Enabled = true;
            }
            base.OnProcessCompleted(status);

            // Runs after the base completion logic, on every completion whatever the status.
            Downgrade();


            // The "as" cast yields null when the result is not a CommunicationBatchResult, and
            // that null is passed to the helper as well.
            var result = status.Result as CommunicationBatchResult;
            BatchCommunicationHelper.HandleCommunicationBatchResult(this, result);
        }

        /// <summary>
        /// Gets the total records.
        /// </summary>
        /// <param name="processID">The process ID.</param>
        /// <returns></returns>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // The server count is requested with 0 as the first argument and the given process
                // ID.
                int totalRecords = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));


                // A zero count for a real process (ID not 0) is reported as a process error, but 0
                // is still returned. For process ID 0 a zero count stays silent.
                if (totalRecords == 0 && processID != 0)
                {
                        System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Err_ProcessError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                return totalRecords;
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Reached only after an exception has been shown, so callers get 0 records on any
            // failure.
            return 0;
        }

        /// <summary>
        /// Queries the status.
        /// </summary>
        /// <param name="processID">The process ID.</param>
        /// <returns></returns>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // On a facade or other exception the message is shown and 0 is returned instead of
                // a status.
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return 0;
        }

        /// <summary>
        /// Called when the this.ViewProcess is completed.
        /// </summary>
        /// <param name="processID">The process ID.</param>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
				logger.Debug($"BillProcess.OnProcessComplete: Ending ProcessID: {processID}");

				logger.Debug($"BillProcess.OnProcessComplete: Session ID before fetch: {intSessionID}");

				// The billing tab handles bill post results; the else branch handles statement
				// actions on the statement tab.
				if (tabBillingProcess.SelectedIndex == 0)
                {
					logger.Debug($"BillProcess.OnProcessComplete: Selected Action: {this.lcgAction.ComboBoxSelectedValue.ToString()}");

					// The session ID is fetched only for Post and Post-and-Create. For other
					// actions intSessionID keeps whatever value it already held.
					if (this.lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPost).ToString() |
						this.lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPostCreate).ToString())
					{
						logger.Debug($"BillProcess.OnProcessComplete: Before get session ID from process ID: {processID}");

						intSessionID = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.GetSessionID(processID));

						logger.Debug($"BillProcess.OnProcessComplete: After get session ID from process ID: {processID}");
					}
					else
						logger.Debug($"BillProcess.OnProcessComplete: Billing action is not a Post or Post-And-Create Process with process ID: {processID}");

					logger.Debug($"BillProcess.OnProcessComplete: Session ID after fetch: {intSessionID}");

					// Error records are looked up with the login session ID, not intSessionID. If
					// any exist, the exception report is printed and the bill register offer below
					// is skipped.
					DataTable dtbErrorRecords = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                    if (dtbErrorRecords != null && dtbErrorRecords.Rows.Count > 0)
                    {
                        DataSet dsExceptions = new DataSet();
                        // A copy is added because a DataTable can belong to only one DataSet, and
                        // adding the returned table directly would fail if it already belonged to
                        // another.
                        dsExceptions.Tables.Add(dtbErrorRecords.Copy());
                        ReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, dsExceptions,
                            Common.Utilities.GetReportDocument((int)ControlEnumerations.ReportNames.ExceptionReport, NORDABEXInit.CompanyID),
                            dsExceptions);
                    }
                    else if ((this.lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPost).ToString()) ||
                        (this.lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPostCreate).ToString()))
                    {
                        //if there is no error generated during Process then show
                        // IntermediateCalculationBillRegister()
                        String message = Globalization.GetMessage(ClientExceptionName.Msg_ShowBillRegister);
                        // The bill register is produced only if the user answers Yes.
                        DialogResult result = System.Windows.Forms.MessageBox.Show(this, message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Yes)
                        {
                            DataSet dsPost = GetBillingLimitOptions();
                            CreateTables();

                            // The table ends up with one SessionID column and one row; for
                            // example, intSessionID 57 gives one row with SessionID 57. It is sent
                            // to the report query as part of dsPost.
                            DataTable dtbTransaction = new DataTable("tblTranMaster");
                            if (dtbTransaction.Columns.Count == 0)
                            {
                                if (!dtbTransaction.Columns.Contains("SessionID"))
                                {
                                    dtbTransaction.Columns.Add("SessionID", typeof(int));
                                }
                            }

                            if (dtbTransaction.Rows.Count == 0)
                            {
                                DataRow dr = dtbTransaction.NewRow();
                                dr["SessionID"] = intSessionID;
                                dtbTransaction.Rows.Add(dr);
                            }
                            else
                            {
                                dtbTransaction.Rows[0]["SessionID"] = intSessionID;
                            }

                            const Int32 intReportID = (int)ControlEnumerations.ReportNames.BillRegisterCal;
                            dsPost.Tables.Add(dtbTransaction);

                            // SetParams is attached only while this report is generated and
                            // removed afterwards, so repeated completions do not stack duplicate
                            // handlers on the shared ReportBase.
                            NordabexReportBaseForm.SetObjectParams delSetObjParams = new NordabexReportBaseForm.SetObjectParams(SetParams);
                            ReportBase.SetParameters += delSetObjParams;
                            ReportBase.Text = string.Empty;

                            ReportDocument objReportDocument = new ReportDocument();
                            // The report document is requested with an extra argument of 1. If it
                            // comes back null, no bill register is generated, but the handler is
                            // still detached.
                            objReportDocument = Common.Utilities.GetReportDocument(intReportID, NORDABEXInit.CompanyID, 1);

                            if (objReportDocument != null)
                            {
                                ReportBase.GenerateReport(ControlEnumerations.ReportAction.Print,
                                    RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportID, NORDABEXInit.CompanyID, dsPost.GetXml(), Common.Utilities.ReportQueryID)),
                                    objReportDocument, dsPost);
                            }
                            ReportBase.SetParameters -= delSetObjParams;
                        }
                    }

					// Statement communication follows only Post-and-Create with a report list
					// chosen (non-zero ID). It uses the intSessionID fetched above to find the
					// accounts to contact.
					if (this.lcgAction.ComboBoxSelectedValue.ToString() == ((int)ComboBoxSelection.BillPostCreate).ToString() &&
						statementReportListSelection != null && statementReportListSelection.ReportListID != 0)
					{
						var accounts = RemoteObjects.Invoke<ITransaction, List<CommunicationSeedStatement>>(t => t.GetCommunicationSeedsForSessionId(intSessionID));

						// The form is upgraded before the new process starts. OnProcessCompleted
						// later calls Downgrade and passes status.Result to the batch
						// communication helper.
						UpgradeToProcessEx<IProcess>();
						StartProcessEx(() =>
						{
							logger.Debug($"BillProcess.OnProcessComplete: Sending statement information to contacts for process ID: {processID}");
							return BatchCommunicationHelper.SendStatementCommunication(statementReportListSelection, accounts, true, null, null, true);
						});
					}
				}
                else
                {
					logger.Debug($"BillProcess.OnProcessComplete: Billing tab not selected for process ID: {processID}");

					// On the statement tab the form controls are locked and the action-dependent
					// state is refreshed before the chosen action ID is parsed.
					LockFormControls(true);
                    lcgStatementAction_ComboBoxSelectedIndexChanged();
                    int intActionID = int.Parse(this.lcgStatementAction.ComboBoxSelectedValue.ToString());
                    switch (intActionID)
                    {
                        //statement export
                        case (int)ComboBoxSelection.Export:
                            // Builds the report limit options from the base options plus the bill
                            // type, statement from/to dates and sort order. Each Get... call fills
                            // a table field that is then added here.
                            DataSet dsLimitOptions = base.GetLimitOptions(true);
                            GetBillType();
                            dsLimitOptions.Tables.Add(dtbBillStatus.RemoveTableFromDataSet());
                            GetStatementFromToDate();
                            dsLimitOptions.Tables.Add(dtbFromToDate.RemoveTableFromDataSet());
                            GetSortBy();
                            dsLimitOptions.Tables.Add(dtbSort.RemoveTableFromDataSet());

                            //Export DataSet file will be created only when the BTF is CORE
                            if (strBTFFormat == "CORE")
                            {
                                // Only the CORE bill format prints the export report, fed with the
                                // server's export bill data for this process. SetParams is
                                // attached just for this call.
                                NordabexReportBaseForm.SetObjectParams delSetObjParams = new NordabexReportBaseForm.SetObjectParams(SetParams);
                                ReportBase.SetParameters += delSetObjParams;
                                ReportBase.UserID = NORDABEXInit.UserIDNo; 
                                ReportBase.SessionId = NORDABEXInit.SessionID;
                                ReportBase.CerifyAddress = false;
                                ReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, RemoteObjects.Invoke<IProcess,
                                                    DataSet>(objProcess => objProcess.GetExportBillData(processID)), 
                                                        Common.Utilities.GetReportDocument((int)ControlEnumerations.ReportNames.BillProcessErrors, NORDABEXInit.CompanyID), dsLimitOptions);
                                ReportBase.SetParameters -= delSetObjParams;
                            }

                            // Plain exports fetch text data, while external exports fetch an
                            // opaque result object. HandleExportErrors runs in both cases, before
                            // the data is used.
                            object exportData = null;
                            if (!_isExternalExport)
                            {
                                exportData = WcfFactoryController.Invoke<IProcess, string>(objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));
                            }
                            else
                            {
                                exportData = WcfFactoryController.Invoke<IProcess, object>(objProcess => objProcess.GetExternalBillExportResult(processID));
                            }

                            ExportBillToFileUtils.HandleExportErrors(this, processID);

                            if (exportData != null)
                            {
                                if (!_isExternalExport)
                                {
                                    // Deleting first and then calling AppendText makes a fresh
                                    // file, so an earlier export is replaced rather than extended.
                                    FileInfo objFile = new FileInfo(strExpFile);
                                    if (objFile.Exists)
                                    {
                                        objFile.Delete();
                                    }
                                    StreamWriter objStreamWriter = objFile.AppendText();
                                    // If the returned object is not a string, "as" gives null and
                                    // nothing is written, though the success message is still
                                    // shown.
                                    objStreamWriter.Write(exportData as String);
                                    objStreamWriter.Flush();
                                    objStreamWriter.Close();

                                    System.Windows.Forms.MessageBox.Show(this,
                                            CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.Msg_DataExportedToLocation), new string[] { strExpFile }),
                                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                                }
                                else
                                {
                                    // The external result is handed on with the export type chosen
                                    // through the OSG checkbox.
                                    ExportBillToFileUtils.HandleExternalBillExportResult(this, _externalBillExportType, exportData);
                                }
                            }
                            else
                            {
                                // With no data, zero records gives a "no records found" message;
                                // otherwise a separate message says bill generation produced no
                                // records.
                                if (intRecCount == 0)
                                {
                                    System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Info_NoRecordsFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(ClientMessageName.Info_BillGenerationNoRecords), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;

                        case (int)ComboBoxSelection.ExportEI:
                            // The EI export data is fetched before the error records, so both are
                            // handled in one pass.
                            string strExportData = RemoteObjects.Invoke<IProcess, string>(objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));

                            DataTable dtbCassExceptions = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                            if (dtbCassExceptions != null && dtbCassExceptions.Rows.Count > 0)
                            {
                                // The first cell of the first error row is shown as the message
                                // when it is not empty; otherwise a generic error is shown.
                                if (!dtbCassExceptions.Rows[0][0].ToString().Equals(String.Empty))
                                {
                                    System.Windows.Forms.MessageBox.Show(this, dtbCassExceptions.Rows[0][0].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }

                            // The file is still written after an error message if export text came
                            // back; text that is only whitespace counts as no data.
                            if (strExportData != null && strExportData.Trim().Length > 0)
                            {
                                FileInfo objEIFile = new FileInfo(this.strExpFile);
                                if (objEIFile.Exists)
                                {
                                    objEIFile.Delete();
                                }
                                StreamWriter objEIStreamWriter = objEIFile.AppendText();
                                objEIStreamWriter.Write(strExportData);
                                objEIStreamWriter.Flush();
                                objEIStreamWriter.Close();

                                System.Windows.Forms.MessageBox.Show(this,
                                        CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.Msg_DataExportedToLocation), new string[] { strExpFile }),
                                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                            }
                            else
                            {
                                // Unlike the Export branch, no message is shown when records exist
                                // but no text came back.
                                if (intRecCount == 0)
                                {
                                    System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Info_NoRecordsFound), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            break;

                        default:
                            // Every other statement action only reports errors: a single-column
                            // result gives a plain message, and wider results are printed as the
                            // exception report.
                            DataTable dtbStatementException = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

                            if (dtbStatementException != null && dtbStatementException.Rows.Count > 0)
                            {
                                if (dtbStatementException.Columns.Count == 1)
                                {
                                    System.Windows.Forms.MessageBox.Show(this, Globalization.GetMessage(((Int32)ClientExceptionName.Err_StatementProcessWithException).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    DataSet dsExceptions = new DataSet();
                                    dsExceptions.Tables.Add(dtbStatementException.Copy());
                                    ReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, dsExceptions,
                                        Common.Utilities.GetReportDocument((int)ControlEnumerations.ReportNames.ExceptionReport, NORDABEXInit.CompanyID),
                                        dsExceptions);
                                }
                                // The statements whose e-mail failed can be printed instead.
                                if (intActionID == (int)BillActionEnum.Email)
                                {
                                    // For the email action, statements whose e-mail failed are
                                    // offered for printing, and this happens only when error rows
                                    // exist.
                                    PrintFailedEmails(false);
                                }
                            }
                            break;
                    }
                    // Statement controls are rebuilt after whichever action ran.
                    SetStatementControls();
                }
                // Both tabs finish by re-running the cycle and action handlers, so the dependent
                // controls match the current selections after the process.
                lcgCycle_ComboBoxSelectedIndexChanged();
                lcgAction_ComboBoxSelectedIndexChanged();

                if (!IsProcessing)
                {
                    btnStatementProcess.Enabled = true;
                    btnProcess.Enabled = true;
                }
            }
            catch (FacadeException ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        
        #endregion

        #region Helper Methods

        /// <summary>
        /// Enables or disables to controls.
        /// </summary>
        private void ldpStatementDueDate_DatePickerEnabledChanged()
        {
            // The due date is visible only for Post-and-Create. It is editable only when no
            // preferred date is configured (-1), since otherwise the transaction date handler
            // computes it.
            if (this.lcgAction.ComboBoxSelectedValue.ToString() != ((int)ComboBoxSelection.BillPostCreate).ToString())
            {
                this.ldpBillStatementDueDate.Visible = false;
                this.ldpBillStatementDueDate.EnableControl(false);
                this.ldpBillStatementDueDate.DatePickerEnabled = false;
            }
            else
            {
                this.ldpBillStatementDueDate.Visible = true;
                if (intPreferredDateID == -1)
                {
                    this.ldpBillStatementDueDate.EnableControl(true);
                    this.ldpBillStatementDueDate.DatePickerEnabled = true;
                }
                else
                {
                    this.ldpBillStatementDueDate.EnableControl(false);
                }
            }
        }

        /// <summary>
        /// Enables or disables to controls.
        /// </summary>
        private void ldpStatementDate_DatePickerEnabledChanged()
        {
            // The statement date is shown and editable only for Post-and-Create; for any other
            // action it is hidden and disabled.
            if (this.lcgAction.ComboBoxSelectedValue.ToString() != ((int)ComboBoxSelection.BillPostCreate).ToString())
            {
                this.ldpStatementDate.Visible = false;
                this.ldpStatementDate.EnableControl(false);
                this.ldpStatementDate.DatePickerEnabled = false;
            }
            else
            {
                this.ldpStatementDate.Visible = true;
                this.ldpStatementDate.EnableControl(true);
                this.ldpStatementDate.DatePickerEnabled = true;
            }
        }

        /// <summary>
        /// Enables or disables to controls.
        /// </summary>
        private void ldpOptionalDate_DatePickerEnabledChanged()
        {
            // Same rule as the statement date: the optional date is used only for Post-and-Create.
            if (this.lcgAction.ComboBoxSelectedValue.ToString() != ((int)ComboBoxSelection.BillPostCreate).ToString())
            {
                this.ldpOptionalDate.Visible = false;
                this.ldpOptionalDate.EnableControl(false);
                this.ldpOptionalDate.DatePickerEnabled = false;
            }
            else
            {
                this.ldpOptionalDate.Visible = true;
                this.ldpOptionalDate.EnableControl(true);
                this.ldpOptionalDate.DatePickerEnabled = true;
            }
        }

        #endregion
    }
}
