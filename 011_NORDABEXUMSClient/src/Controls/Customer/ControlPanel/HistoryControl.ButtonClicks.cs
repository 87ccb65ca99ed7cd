/*
 * Handles the command buttons of the customer control panel's transaction-history view. Most
 * handlers read the selected history row (drvHistory or the grid's current or selected row) or the
 * transaction-type combo, open a modal transaction form, report or controller call, and then
 * reload the history and account info. Most handlers catch FacadeException and show its own
 * message, and show any other exception through CustomMessage.Get. Some handlers first check
 * button permission or the IsDirty flag and return before doing anything. Emailing a statement
 * runs in order: read the stored address, prompt, validate, look up the report, build the seed,
 * send it through WCF, then report the batch result.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controllers.AMS;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using FWKControlEnums = NORDABEX.UMS.FWK.UI.ControlEnumerations;
using Globalization = NORDABEX.UMS.Client.Utils.Globalization;
using RemoteObjects = NORDABEX.UMS.Client.Utils.RemoteObjects;
using SharedModels = NORDABEX.UMS.Shared.Models;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for HistoryControl.
    /// </summary>
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        #region Events

        /// <summary>
        /// Opens the transfer-payment dialog in Edit mode, filled from the selected history row's
        /// IDs and deposit flag.
        /// </summary>
        private void btnTransferPayment_Click(object sender, EventArgs e)
        {
            try
            {
                // Without permission the button is also disabled, and the return skips the refresh
                // at the end.
                if (!btnTransferPayment.HasPermission)
                {
                    MessageBox.Show(this, "You do not have permission to perform this activity", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetTransferPaymentEnabled(false);
                    return;
                }

                // The dialog opens only when IsTranRecordExists returns true; otherwise message
                // 408 is shown.
                if (IsTranRecordExists())
                {
                    using (var transferPayment = new Forms.Transactions.TransferPayment())
                    {
                        transferPayment.StartPosition = FormStartPosition.CenterParent;
                        transferPayment.FormMode = (int)FormMode.Edit;
                        transferPayment.Position = 0;
                        // Convert on a DBNull column value throws InvalidCastException, which the
                        // general catch below shows as a message. PayMasterID is read as Int64
                        // while the other IDs are read as Int32.
                        transferPayment.IsDeposit = Convert.ToBoolean(drvHistory["IsDeposit"]);
                        transferPayment.TranMasterID = Convert.ToInt32(drvHistory["TranMasterID"]);
                        transferPayment.PayMasterID = Convert.ToInt64(drvHistory["PayMasterID"]);
                        transferPayment.CustomerID = Convert.ToInt32(drvHistory["CustomerID"]);
                        transferPayment.LocationID = Convert.ToInt32(drvHistory["LocationID"]);
                        transferPayment.FormID = 235;
                        transferPayment.FormParent = this.FindFormEx() as NordabexBaseForm;
                        transferPayment.ShowDialog(this);
                    }
                }
                else
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // This sits after both branches, so the history and account info reload even when
                // the dialog was cancelled or the record was missing.
                RefreshTransactionHistoryAndAccountInfo();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adjusts the bill of the grid's current row through AdjustedBillController. Unlike most
        /// handlers here, this method catches no exceptions.
        /// </summary>
        private void btnAdjustBill_Click(object sender, EventArgs e)
        {
            if (!btnAdjustBill.HasPermission)
            {
                MessageBox.Show(this, "You do not have permission to perform this activity", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetAdjustBillEnabled(false);
                return;
            }

            // This reads the grid's CurrentRow instead of drvHistory. When there is no current
            // row, or it is not a DataRowView, the method returns without a message.
            if (!(grdTranHistory.CurrentRow is DataRowView drvHist))
                return;

            // The unboxing cast needs the column to hold an Int64. An Int32 or DBNull value throws
            // InvalidCastException here.
            long tranMasterID = (long)drvHist["TranMasterID"];

            // Customer info and history are repopulated only when AdjustBill returns true; a false
            // result leaves the view as it was.
            if (Controllers.AdjustedBillController.AdjustBill(CustomerControlPanel, tranMasterID))
            {
                RaiseRequestPopulateCustomerInfo();
                PopulateTransactionHistory();
            }
        }

        /// <summary>
        /// Shows the ledger entries for the selected transaction. Only combo values 1 and 10 do
        /// anything; any other value leaves the method without effect.
        /// </summary>
        private void btnPreviewLedgerEntries_Click(object sender, EventArgs e)
        {
            try
            {
                int tranType = Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue);

                if (tranType == 1) // Billing
                {
                    // Billing mode uses drvHistory and passes its TranMasterID and IsDeposit flag
                    // to the controller.
                    var tranMasterId = (long) drvHistory["TranMasterID"];
                    var isDebit = Convert.ToBoolean(drvHistory["IsDeposit"]);
                    Controllers.Accounting.AdvancedAccountingPreviewLedgerEntriesController.Show(this, tranMasterId, isDebit);
                }
                else if (tranType == 10) // Deposit Transactions
                {
                    // Deposit mode uses the first selected grid row and its DepositTranMasterID
                    // column. If no row is selected, First throws InvalidOperationException, and
                    // the catch shows it as a message.
                    var row = (from r in grdTranHistory.GetSelectedRows().AsEnumerable() select r).First();
                    long tranId = (long)row["DepositTranMasterID"];
                    Controllers.Accounting.AdvancedAccountingPreviewLedgerEntriesController.Show(this, tranId, isDeposit: true);
                }
            }
            catch (Exception ex)
            {
                string message = CustomMessage.Get(ex);
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Payment-plan (9) and deposit (10) reports are generated straight into a report form and
        /// return early. Every other combo value goes through the UMSDashboardPrintReport dialog.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 9) // Payment Plan
                {
                    using (var crForm = new NordabexReportBaseForm(true))
                    {
                        var reportDocument = new ReportDocument();
                        // The limit options are serialized with GetXml for the server query and
                        // also passed whole to GenerateReport.
                        var dsLimits = RaiseRequestLimitOptions();

                        reportDocument = Utilities.GetReportDocument(92, NORDABEXInit.CompanyID);

                        // Report data comes from IReport.GetReportData through
                        // RemoteObjects.Invoke and is merged with the loaded report document for
                        // report 92.
                        crForm.GenerateReport(FWKControlEnums.ReportAction.None, 
                            RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportData(92, NORDABEXInit.CompanyID, dsLimits.GetXml(), Utilities.ReportQueryID)),
                            reportDocument, dsLimits);

                        // Returning inside the using block still disposes crForm.
                        return;
                    }
                }

                if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 10) // Deposit
                {
                    using (var crForm = new NordabexReportBaseForm(true))
                    {
                        var reportDocument = new ReportDocument();
                        var dsLimits = RaiseRequestLimitOptions();

                        // The deposit report loads report 96 with reportView 3. Its data comes
                        // from a dedicated call keyed by CustomerID and LocationID, so here
                        // dsLimits goes only to GenerateReport and not to the server.
                        reportDocument = Utilities.GetReportDocument(96, NORDABEXInit.CompanyID, reportView: 3);

                        crForm.GenerateReport(FWKControlEnums.ReportAction.None,
                            RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForDepositHistory(96, NORDABEXInit.CompanyID, Utilities.ReportQueryID, CustomerID, LocationID, 0)),
                            reportDocument, dsLimits);
                        return;
                    }
                }

                // Each recognized combo value sets the print type and a matching report ID. A
                // value not listed, such as 3, leaves the form's own defaults and still shows the
                // dialog.
                using (var transaction = new Forms.Customer.UMSDashboardPrintReport())
                {
                    DataTable statement = null;
                    if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 1) // Billing
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.Billing;
                        // In every branch CurrentReportID and ReportQueryID get the same number.
                        // Payment and Reinstatement share 32 and differ only in TypeOfPrint.
                        transaction.CurrentReportID = 64;
                        transaction.ReportQueryID = 64;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 2) // Payment
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.Payment;
                        transaction.CurrentReportID = 32;
                        transaction.ReportQueryID = 32;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 11) // Reinstatement
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.Reinstatement;
                        transaction.CurrentReportID = 32;
                        transaction.ReportQueryID = 32;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 5) // Adjustments
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.Adjustments;
                        transaction.CurrentReportID = 69;
                        transaction.ReportQueryID = 69;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 8) // NSF
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.NSF;
                        transaction.CurrentReportID = 15;
                        transaction.ReportQueryID = 15;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 12) // Bad Debt
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.BadDebt;
                        transaction.CurrentReportID = 180;
                        transaction.ReportQueryID = 180;
                    }
                    else if (Convert.ToInt32(lcgTransactionType.ComboBoxSelectedValue) == 16) // Check Out
                    {
                        transaction.TypeOfPrint = ControlPanelPrintType.CheckOut;
                        transaction.CurrentReportID = 38;
                        transaction.ReportQueryID = 38;
                    }

                    // LimitOptions is assigned after the type and report IDs, so the dialog has
                    // all of them before ShowDialog.
                    transaction.LimitOptions = RaiseRequestLimitOptions();

                    if (statement != null)
                        transaction.LimitOptions.Tables.Add(statement);

                    transaction.ShowDialog(this);
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both statement buttons go through PrintStatementCommon with the customer-statement type
        /// and no extra data; only the last flag differs, and it is true for the duplicate button.
        /// </summary>
        private void btnStatement_Click(object sender, EventArgs e) => PrintStatementCommon(ReportTypeEnum.CustomerStatement, null, false);
        private void btnStatementDuplicate_Click(object sender, EventArgs e) => PrintStatementCommon(ReportTypeEnum.CustomerStatement, null, true);

        /// <summary>
        /// Emails the current statement to an address the user confirms or edits. Cancelling the
        /// prompt or entering a malformed address sends nothing.
        /// </summary>
        private void btnEmailStatement_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt is pre-filled with the customer's stored address, or with an empty
                // string when none is stored.
                var destinationEmailAddress = GetCustomerEmailAddress();

                // The prompt writes the edited address back through ref. A false result means the
                // user cancelled, and the method returns at the else branch.
                if (AskUserToConfirmOrEnterEmailAddress(ref destinationEmailAddress))
                {
                    // A malformed address shows message 248 and stops before any report lookup or
                    // send.
                    if (!CustomerControlPanel.IsValidMailFormat(destinationEmailAddress))
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("248"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    return;
                }

                // This looks up the customer-statement report definition in its blank view. A null
                // result ends the method without a message.
                var statementReport = Common.Utils.ReportingUtils.GetReportList(ReportTypeEnum.CustomerStatement, ReportView.BlankView);

                if (statementReport == null)
                {
                    return;
                }

                // The seed names the customer and location, sets ForceEmail to true, and carries
                // the intStatementID field as the statement to send.
                var statementSeed = new CommunicationSeedStatement
                {
                    Seed = new CommunicationSeed
                    {
                        CustomerId = CustomerID,
                        LocationId = LocationID,
                        ForceEmail = true
                    },
                    StatementId = intStatementID
                };

                // The send runs through IProcessUtils over WCF with the company and user from
                // AccessManager and the confirmed address. The returned batch result is passed to
                // HandleCommunicationBatchResult, with the parent form as owner of any messages.
                var result = WcfFactoryController.Invoke<IProcessUtils, CommunicationBatchResult>(p => p.SendStatementEmailWithAttachment(statementSeed, statementReport, AccessManager.CompanyID, AccessManager.UserIDNo, destinationEmailAddress));

                Common.Common.BatchCommunicationHelper.HandleCommunicationBatchResult(this.ParentForm, result);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                var message = CustomMessage.Get(ex);
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the bytes of the document as saved in .rpt format. The file exists only between
        /// SaveAs and Delete, and the new Guid name keeps separate calls from writing to the same
        /// path.
        /// </summary>
        byte[] ConvertToByteArray(ReportDocument reportDocument)
        {
            //Create temp path.
            var tempPath = Path.GetTempPath();
            // Generate a unique file name for the report file.
            var reportName = Guid.NewGuid() + ".rpt";
            // Save the report to a temp file.
            var reportTempPath = Path.Combine(tempPath, reportName);
            reportDocument.SaveAs(reportTempPath);
            // Read the bytes of the report from the temp file.
            var reportFileBytes = File.ReadAllBytes(reportTempPath);
            // Delete the temp file.
            File.Delete(reportTempPath);
            // Return the report bytes.
            return reportFileBytes;
        }

        /// <summary>
        /// Shows the prompt with localized label and title, using the current address as its
        /// default value. The out argument overwrites destinationEmail with what the user entered,
        /// and the prompt's result becomes this method's result.
        /// </summary>
        private bool AskUserToConfirmOrEnterEmailAddress(ref string destinationEmail)
        {
            return Common.Utils.CommonUtils.ShowPromptWindow(this, NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("DestinationEmailPromptLabel"),
                                                        NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("DestinationEmailPromptTitle"), destinationEmail,
                                                        true, 0, out destinationEmail);
        }

        /// <summary>
        /// Reads EmailAdrs from the first row of the Customer table. DBNull.ToString returns an
        /// empty string, so a null address also yields string.Empty. An empty Customer table makes
        /// Rows[0] throw IndexOutOfRangeException, which the email handler catches.
        /// </summary>
        private string GetCustomerEmailAddress()
        {
            var emailAddress = string.Empty;

            if (!string.IsNullOrEmpty(CustomerData.Tables["Customer"].Rows[0]["EmailAdrs"].ToString()))
            {
                emailAddress = CustomerData.Tables["Customer"].Rows[0]["EmailAdrs"].ToString();
            }

            return emailAddress;
        }

        #endregion end Events

        #region Methods

        /// <summary>
        /// Opens an adjustment or reversal action that depends on the row's TranTypeID and IsPosted
        /// flag, then reloads the history. For example, TranTypeID 24 with IsPosted false opens the
        /// edit form. The same type when posted skips the first branch, is not in the view list,
        /// and falls to the reversal checks.
        /// </summary>
        private void btnAdjust_Click(object sender, EventArgs e)
        {
            // Unsaved changes block the action with a warning, and this check runs before the try
            // block.
            if (IsDirty)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RecordIsDirtyByUser), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // PropertyID comes from the first CustomerLocation row and is handed to whichever
                // EditAdjustment form opens.
                var propertyID = CustomerData.Tables["CustomerLocation"].Rows[0].GetValue<int>("PropertyID");

                // The confirmation appears only for rows with OnArrangement set, because &&
                // short-circuits. Answering No cancels the action without a refresh.
                if (Convert.ToBoolean(drvHistory["OnArrangement"]) && MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.TranIsInArrangement), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Unposted rows of type 1 or 24 open the existing adjustment in Edit mode, bound
                // to the full dtbAccountHist table.
                if ((Convert.ToInt32(drvHistory["TranTypeID"]) == 1 || Convert.ToInt32(drvHistory["TranTypeID"]) == 24) && !Convert.ToBoolean(drvHistory["IsPosted"]))
                {
                    if (IsTranRecordExists())
                    {
                        using (var adjust = new Forms.Transactions.EditAdjustment())
                        {
                            adjust.FormParent = this.FindFormEx() as NordabexBaseForm;
                            adjust.StartPosition = FormStartPosition.CenterParent;
                            adjust.TranMasterID = Convert.ToInt32(drvHistory["TranMasterID"]);
                            adjust.TranDate = Convert.ToDateTime(drvHistory["TranDate"]);
                            adjust.CustomerID = Convert.ToInt32(drvHistory["CustomerID"]);
                            adjust.LocationID = Convert.ToInt32(drvHistory["LocationID"]);
                            adjust.PropertyID = propertyID;
                            adjust.StartPosition = FormStartPosition.CenterParent;
                            adjust.FormMode = (int)FormMode.Edit;
                            adjust.Position = 0;
                            adjust.DataSource = dtbAccountHist;
                            adjust.FormID = 173;
                            adjust.ShowDialog(this);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (Convert.ToInt32(drvHistory["TranTypeID"]) == 2 || Convert.ToInt32(drvHistory["TranTypeID"]) == 3 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 5 || Convert.ToInt32(drvHistory["TranTypeID"]) == 6 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 7 || Convert.ToInt32(drvHistory["TranTypeID"]) == 8 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 9 || Convert.ToInt32(drvHistory["TranTypeID"]) == 10 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 28 || Convert.ToInt32(drvHistory["TranTypeID"]) == 29 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 33 || Convert.ToInt32(drvHistory["TranTypeID"]) == 40 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 41 || Convert.ToInt32(drvHistory["TranTypeID"]) == 42 ||
                        Convert.ToInt32(drvHistory["TranTypeID"]) == 43 || Convert.ToInt32(drvHistory["TranTypeID"]) == 48)
                {
                    using (var adjust = new Forms.Transactions.EditAdjustment())
                    {
                        adjust.FormParent = this.FindFormEx() as NordabexBaseForm;
                        adjust.StartPosition = FormStartPosition.CenterParent;
                        adjust.TranMasterID = Convert.ToInt32(drvHistory["TranMasterID"]);
                        adjust.TranTypeID = 0;
                        adjust.TranDate = Convert.ToDateTime(drvHistory["TranDate"]);
                        adjust.CustomerID = Convert.ToInt32(drvHistory["CustomerID"]);
                        adjust.LocationID = Convert.ToInt32(drvHistory["LocationID"]);
                        adjust.FormMode = (int)FormMode.View;
                        adjust.PropertyID = propertyID;
                        // Copy and then Clear keep the history table's columns but drop its rows.
                        // AcceptChanges leaves the single new empty row Unchanged, so Position 0
                        // points at it.
                        var dtResult = dtbAccountHist.Copy();
                        dtResult.Rows.Clear();
                        var drResult = dtResult.NewRow();
                        dtResult.Rows.Add(drResult);
                        dtResult.AcceptChanges();
                        adjust.Position = 0;
                        adjust.DataSource = dtResult;
                        adjust.FormID = 173;
                        adjust.ShowDialog(this);
                    }
                }
                else if (CanCreateReversal(drvHistory))
                {
                    CreateReversal(drvHistory);
                }
                else if (CanEditReversal(drvHistory))
                {
                    if (IsTranRecordExists())
                    {
                        EditReversal(drvHistory);
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // This runs after every branch, including when no branch matched or a dialog was
                // cancelled.
                RefreshTransactionHistoryAndAccountInfo();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edit is checked before create, so a row that meets both conditions is edited. When
        /// neither holds, the method only refreshes.
        /// </summary>
        private void btnNsf_Click(object sender, EventArgs e)
        {
            try
            {
                if (CanEditNSF(drvHistory))
                {
                    EditNSF(drvHistory);
                }
                else if (CanCreateNSF(drvHistory))
                {
                    CreateNSF(drvHistory);
                }

                RefreshTransactionHistoryAndAccountInfo();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unposted rows of type 22 or 40 open their existing reinstatement details in Edit mode.
        /// Every other row, including posted 22 or 40 rows, opens a new bad-debt reinstatement for
        /// the current customer and location.
        /// </summary>
        private void btnReinstateBadDebt_Click(object sender, EventArgs e)
        {
            if (IsDirty)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.RecordIsDirtyByUser), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if ((Convert.ToInt32(drvHistory["TranTypeID"]) == 22 || Convert.ToInt32(drvHistory["TranTypeID"]) == 40) && !Convert.ToBoolean(drvHistory["IsPosted"]))
                {
                    if (IsTranRecordExists())
                    {
                        using (var reinstateBadDebt = new Forms.Transactions.EditBadDebtReinstatementDetails())
                        {
                            reinstateBadDebt.CustomerNumber = AccountNumber;
                            reinstateBadDebt.LocationNumber = LocationNumber;
                            // TransactionID is read from the first row returned by the grid's
                            // EditRow, not from drvHistory.
                            reinstateBadDebt.TransactionID = Convert.ToInt32(grdTranHistory.EditRow().Rows[0]["TranMasterID"]);
                            reinstateBadDebt.StartPosition = FormStartPosition.CenterParent;
                            reinstateBadDebt.FormMode = (int)FormMode.Edit;
                            reinstateBadDebt.Position = 0;
                            // The cast needs grdTranHistory to derive from DataGrid, or it throws
                            // InvalidCastException, which the catch reports. The form gets the
                            // grid's whole data source, starting at position 0.
                            reinstateBadDebt.DataSource = ((DataGrid)grdTranHistory).DataSource;
                            reinstateBadDebt.FormID = 178;
                            reinstateBadDebt.FormParent = this.FindFormEx() as NordabexBaseForm;
                            reinstateBadDebt.ShowDialog(this);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // The create path skips the IsTranRecordExists check and passes only account,
                    // location numbers and IDs.
                    using (var reinstateBadDebt = new Forms.Transactions.EditBadDebtReinstatement())
                    {
                        reinstateBadDebt.FormID = 178;
                        reinstateBadDebt.AccountNo = AccountNumber;
                        reinstateBadDebt.LocationNo = LocationNumber;
                        reinstateBadDebt.CustomerID = CustomerID;
                        reinstateBadDebt.LocationID = LocationID;
                        reinstateBadDebt.ShowDialog(this);
                    }
                }

                // The history and account info reload after either form closes, or after the
                // missing-record message.
                RefreshTransactionHistoryAndAccountInfo();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion end Methods
    }
}
