/*
 * Loads one customer or location history view at a time into the shared grid grdTranHistory and
 * sets the toolbar to match. Each OnLoad method resets the grid keys and caption, switches off the
 * account-changing toolbar actions, turns printing on, usually picks a print activity, and then
 * calls its Populate method. A Populate method prepares a grid table style, fetches rows through
 * RemoteObjects.Invoke with CustomerID, LocationID or NORDABEXInit.CompanyID, names the table,
 * binds it to the grid and often sets the print button from the row count. A FacadeException is
 * shown with its own message. Any other exception is shown through CustomMessage.Get, so a failed
 * load never propagates past the Populate method.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// Summary description for HistoryControl.
    /// </summary>
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// OnLoadAgedReceivablesByDueDate 
        /// </summary>
        private void OnLoadAgedReceivablesByDueDate()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // The grid keys and caption are reset on every load, so values left by the previously
            // shown history do not carry over to the aged receivables table.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            // All account-changing toolbar actions are turned off for this view, and only printing
            // is left available.
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            // Print is switched on here, but PopulateAgedReceivables then sets it from the row
            // count. A result with 0 rows turns it off again. A failed fetch leaves it on, because
            // neither catch block changes it.
            SetPrintEnabled(true);
            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);
            // Sets the print activity the print button uses for this view. Both aged receivables
            // loaders use the same activity.
            SetPrintActivityForm(UMSActivity.PrintAgedReceivables);

            //Populating Resultset to Grid
            PopulateAgedReceivables(1);
        }
        /// <summary>
        /// OnLoadAgedReceivablesByTranDate 
        /// </summary>
        private void OnLoadAgedReceivablesByTranDate()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This matches OnLoadAgedReceivablesByDueDate step for step, up to the value it hands
            // to PopulateAgedReceivables.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintEnabled(true);
            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);
            SetPrintActivityForm(UMSActivity.PrintAgedReceivables);

            //Populating Resultset to Grid
            PopulateAgedReceivables(2);
        }
        /// <summary>
        /// OnLoadContractPayment
        /// </summary>
        private void OnLoadContractPayment()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the contract balance data
            // is bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // These calls run in a different order from the aged receivables loaders, but they end
            // with the same set of actions enabled and disabled.
            SetRefundEnabled(false);
            SetPrintEnabled(true);
            // The payment plan summary is the print activity for this view.
            // PopulateContractPayment may still disable printing when no rows come back.
            SetPrintActivityForm(UMSActivity.PrintPaymentPlanSummary);

            //Populating Resultset to Grid
            PopulateContractPayment();
        }
        /// <summary>
        /// OnLoadCustomerPayment
        /// </summary>
        private void OnLoadCustomerPayment()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before customer payment rows are
            // bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            SetPrintEnabled(true);
            // Print starts enabled with the customer payment history activity.
            // PopulateCustomerPayment then turns it off if the result has 0 rows.
            SetPrintActivityForm(UMSActivity.PrintCustomerPaymentHistory);

            //Populating Resultset to Grid
            PopulateCustomerPayment();
        }
        /// <summary>
        /// OnLoadBudgetBilling
        /// </summary>
        private void OnLoadBudgetBilling()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the budget billing data set
            // is bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            SetPrintEnabled(true);
            // Print is kept on only if PopulateBudgetBilling finds at least one master row.
            SetPrintActivityForm(UMSActivity.PrintBudgetBillingStatement);

            //Populating Resultset to Grid
            PopulateBudgetBilling();
        }
        /// <summary>
        /// OnLoadDepositHistory
        /// </summary>
        private void OnLoadDepositHistory()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before deposit rows are bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            SetPrintEnabled(true);
            // Print starts enabled here. PopulateDepositHistory sets it again from the row count.
            SetPrintActivityForm(UMSActivity.DepositHistory);

            //Populating Resultset to Grid
            PopulateDepositHistory();
        }

        /// <summary>
        /// OnLoadAMSHistory
        /// </summary>
        private void OnLoadAMSHistory()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the AMS rows are bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // This loader calls no SetPrintActivityForm, and neither do the AQ2, account status,
            // account level budget and email loaders below.
            SetPrintEnabled(true);

            //Populating Resultset to Grid
            PopulateAMSHistory();
        }
        /// <summary>
        /// OnLoadAQ2History
        /// </summary>
        private void OnLoadAQ2History()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the AQ2 rows are bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // Print stays enabled when PopulateAQ2History gets a null result, because that method
            // only changes print inside its null check.
            SetPrintEnabled(true);

            //Populating Resultset to Grid
            PopulateAQ2History();
        }
        /// <summary>
        /// OnLoadAccountStatusHistory
        /// </summary>
        private void OnLoadAccountStatusHistory()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the account status rows are
            // bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // This is immediately overridden on success: PopulateAccountStatusHistory calls
            // SetPrintEnabled(false) after binding. Printing therefore stays on only if the fetch
            // throws first.
            SetPrintEnabled(true);

            //Populating Resultset to Grid
            PopulateAccountStatusHistory();
        }
        /// <summary>
        /// OnLoadAccountLevelBudgetHistory
        /// </summary>
        private void OnLoadAccountLevelBudgetHistory()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the account level budget
            // rows are bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // PopulateAccountLevelBudgetHistory disables print on both its null and non-null
            // paths, so this value lasts only when the fetch throws.
            SetPrintEnabled(true);

            //Populating Resultset to Grid
            PopulateAccountLevelBudgetHistory();
        }
        /// <summary>
        /// OnLoadEmailHistory
        /// </summary>
        private void OnLoadEmailHistory()
        {
            //Setting Properity of Grid Control
            grdTranHistory.PrimaryKey = null;
            // This is the same grid reset as the other loaders, before the email rows are bound.
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;

            //Setting Properities of toolbars
            SetAdjustEnabled(false);
            SetStatementEnabled(false);
            SetNsfEnabled(false);
            SetReinstateBadDebtEnabled(false);
            SetRefundEnabled(false);

            SetPrintRcptEnabled(false);
            SetDeleteUnpostedPaymentEnabled(false);
            SetPreviewLedgerEntries(false);
            SetAdjustedStatementEnabled(false);
            SetEmailStatementEnabled(false);
            SetTransferPaymentEnabled(false);

            // Print starts enabled here. PopulateEmailHistory turns it off when it receives a
            // non-null table with 0 rows.
            SetPrintEnabled(true);

            //Populating Resultset to Grid
            PopulateEmailHistory();
        }
        /// <summary>
        /// PopulateTransactionHistory
        /// </summary>
        private void PopulateTransactionHistory()
        {

            // The style is built only the first time. Later calls find a table style under this
            // name and reuse it. The string checked is the same one assigned as TableName below.
            if (!grdTranHistory.TableStyles.Contains("AccountHistory"))
                ApplyTransactionHistoryGridStyle();
            try
            {
                //Retrieving account history records for the selected customer
                dtbAccountHist = RemoteObjects.Invoke((ICommonUtils r) => r.getAccountHistorydtls(CustomerID, LocationID));

                // The result is kept in the dtbAccountHist field rather than a local, so it stays
                // reachable after this method returns. A null result throws at this assignment and
                // is reported by the general catch.
                dtbAccountHist.TableName = "AccountHistory";

                // Refresh follows the binding so the grid redraws with the new rows straight away.
                grdTranHistory.DataSource = dtbAccountHist;
                grdTranHistory.Refresh();

                // An empty result turns off the statement, adjustment, receipt, transfer,
                // unposted-payment delete, batch, ledger-preview, adjusted-statement and
                // statement-email actions. The non-empty branch does not turn any of them back on.
                if (grdTranHistory.Count == 0)
                {
                    SetStatementEnabled(false);
                    SetAdjustEnabled(false);
                    SetPrintRcptEnabled(false);
                    SetTransferPaymentEnabled(false);
                    SetDeleteUnpostedPaymentEnabled(false);
                    SetChangeBatchEnabled(false);
                    SetPreviewLedgerEntries(false);
                    SetAdjustedStatementEnabled(false);
                    SetEmailStatementEnabled(false);
                }
                else
                {
                    // When at least one row exists, this moves the current position to the first
                    // record.
                    grdTranHistory.Position = 0;
                }
            }
            catch (FacadeException facadeException)
            {
                // A FacadeException message is shown as it is, with this control's Text as the
                // caption. When the fetch itself throws, the grid keeps its previous data source.
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other exception is turned into display text by CustomMessage.Get, classed as
                // ErrorType.System.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateAgedReceivables
        /// </summary>
        private void PopulateAgedReceivables(int AgedDateBase)
        {
            // asOfDate is declared outside the try and starts empty, but it is always replaced
            // before it is used in the call.
            var asOfDate = string.Empty;
            // 30 is passed as the age argument on every call, and callers have no way to change
            // it.
            const int age = 30;

            try
            {
                // The style check and the TableName assigned below use the same string, including
                // its spelling.
                if (!grdTranHistory.TableStyles.Contains("AgedRecievables"))
                    ApplyAgedReceivablesGridStyle();

                // Today's date is formatted with the current culture's short date pattern. The
                // text sent to the server therefore depends on the machine's regional settings.
                asOfDate = DateTime.Today.ToShortDateString();

                // The company comes from NORDABEXInit.CompanyID, and AgedDateBase is passed on
                // exactly as received from the OnLoad caller.
                var dtbAgedReceivables = RemoteObjects.Invoke(
                    (ICommonUtils r) => r.GetAgedRecievables(CustomerID, LocationID, false, asOfDate, age,
                                                        NORDABEXInit.CompanyID, AgedDateBase));

                dtbAgedReceivables.TableName = "AgedRecievables";

                // Print follows the row count. 0 rows disables it and 1 or more enables it,
                // replacing the value the OnLoad method set.
                if (dtbAgedReceivables.Rows.Count > 0)
                    SetPrintEnabled(true);
                else
                    SetPrintEnabled(false);

                // The table is bound after the print state is set, with no Refresh or Position
                // reset, unlike PopulateTransactionHistory.
                grdTranHistory.DataSource = dtbAgedReceivables;
            }
            catch (FacadeException facadeException)
            {
                // If the remote call fails, the grid is not rebound and keeps showing the previous
                // view's data.
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateContractPayment
        /// </summary>
        private void PopulateContractPayment()
        {

            // The ContractPayment style is created once and reused on later loads.
            if (!grdTranHistory.TableStyles.Contains("ContractPayment"))
                ApplyContractPaymentGridStyle();
            try
            {
                // The limit options are turned into XML with GetXml and passed to the report call
                // as text.
                var dsLimits = RaiseRequestLimitOptions();
                // Only the first table of the returned report data set is shown. No CustomerID or
                // LocationID is passed directly, so anything specific to the customer can only
                // come through the XML limits.
                DataTable dtbTemp = RemoteObjects.Invoke((IReport r) => r.GetContractBalanceReportReportData(69, NORDABEXInit.CompanyID,
                                                                                     dsLimits.GetXml(),
                                                                                     new DateTime(1900, 1, 1),
                                                                                     new DateTime(1900, 1, 1), 69)).Tables[0];
                // Naming the table ContractPayment ties it to the style checked above.
                dtbTemp.TableName = "ContractPayment";
                if (dtbTemp != null && dtbTemp.Rows.Count > 0)
                    SetPrintEnabled(true);
                else
                    SetPrintEnabled(false);
                // The table is bound after print is decided. An empty table still replaces the
                // previous grid contents.
                grdTranHistory.DataSource = dtbTemp;
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateCustomerPayment
        /// </summary>
        private void PopulateCustomerPayment()
        {
            // The CustomerPayment style is created once and reused on later loads.
            if (!grdTranHistory.TableStyles.Contains("CustomerPayment"))
                ApplyCustomerPaymentGridStyle();
            try
            {
                // This fetch goes through ICustomerUtils, while most other views here use
                // ICommonUtils.
                DataTable dtbTemp = RemoteObjects.Invoke((ICustomerUtils r) => r.GetCustomerPaymentHistory(CustomerID, LocationID));
                dtbTemp.TableName = "CustomerPayment";
                if (dtbTemp != null && dtbTemp.Rows.Count > 0)
                    SetPrintEnabled(true);
                else
                    SetPrintEnabled(false);
                // The table is bound even with 0 rows, which clears the grid of the previous view.
                grdTranHistory.DataSource = dtbTemp;
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateBudgetBilling
        /// </summary>
        private void PopulateBudgetBilling()
        {

            // The style name matches the master table name that the server returns. This method
            // never renames that table.
            if (!grdTranHistory.TableStyles.Contains("Budget Billing Master"))
                ApplyBudgetBillingGridStyle();

            try
            {
                // The server returns a data set that must contain both a Budget Billing Master
                // table and a BudgetBillingDetail table. A missing table makes the relation below
                // throw, which the general catch reports.
                DataSet dsTemp = RemoteObjects.Invoke((ICommonUtils r) => r.GetBudgetBillingDetails(CustomerID, LocationID));
                // The relation named Details joins master and detail rows on TranMasterID. Created
                // this way, it also brings constraints: duplicate TranMasterID values in the
                // master, or detail rows with no matching master, make the Add below throw.
                DataRelation dtrChild = new DataRelation("Details", dsTemp.Tables["Budget Billing Master"].Columns["TranMasterID"], dsTemp.Tables["BudgetBillingDetail"].Columns["TranMasterID"]);
                dsTemp.Relations.Add(dtrChild);
                grdTranHistory.DataSource = dsTemp;
                // DataSource is set first and DataMember second, so the grid shows master rows at
                // the top level and reaches detail rows through the Details relation.
                grdTranHistory.DataMember = "Budget Billing Master";
                // Print depends only on the number of master rows. Detail rows do not count.
                if (dsTemp != null && dsTemp.Tables["Budget Billing Master"].Rows.Count > 0)
                    SetPrintEnabled(true);
                else
                    SetPrintEnabled(false);
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateDepositHistory
        /// </summary>
        private void PopulateDepositHistory()
        {
            // The DepositHistory style is created once and reused on later loads.
            if (!grdTranHistory.TableStyles.Contains("DepositHistory"))
                ApplyDepositHistoryGridStyle();

            try
            {
                // Deposits are fetched for the selected customer and location.
                DataTable dtbTemp = RemoteObjects.Invoke((ICommonUtils r) => r.GetDepositHistoryDetails(CustomerID, LocationID));

                dtbTemp.TableName = "DepositHistory";
                if (dtbTemp != null && dtbTemp.Rows.Count > 0)
                    SetPrintEnabled(true);
                else
                    SetPrintEnabled(false);
                // The table is bound after print is set, even when it has 0 rows.
                grdTranHistory.DataSource = dtbTemp;
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PopulateAMSHistory
        /// </summary>
        private void PopulateAMSHistory()
        {

            // Unlike the guarded styles, this style is applied on every load without checking
            // TableStyles first.
            ApplyAMSHistoryGridStyle();
            try
            {
                // AMS history is keyed by company and customer only, so LocationID plays no part.
                DataTable dtbTemp = RemoteObjects.Invoke((ICommonUtils r) => r.GetAMSHistoryDetails(NORDABEXInit.CompanyID, CustomerID));

                // When the result is null, the table is not renamed and print keeps whatever state
                // the OnLoad method left.
                if (dtbTemp != null)
                {
                    dtbTemp.TableName = "AMSHistory";
                    if (dtbTemp.Rows.Count > 0)
                        SetPrintEnabled(true);
                    else
                        SetPrintEnabled(false);
                }
                // The table is bound outside the null check, so a null result clears the grid.
                grdTranHistory.DataSource = dtbTemp;
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///PopulateAQ2History
        /// </summary>
        private void PopulateAQ2History()
        {

            // This style is applied on every load, with no TableStyles check.
            ApplyAQ2HistoryGridStyle();
            try
            {
                // Only CustomerID is sent, so rows are not filtered by location.
                DataTable dtbTemp = RemoteObjects.Invoke((ICommonUtils r) => r.GetDocumentImagingHistoryDetails(CustomerID));
                if (dtbTemp != null)
                {
                    dtbTemp.TableName = "AQ2History";
                    if (dtbTemp.Rows.Count > 0)
                        SetPrintEnabled(true);
                    else
                        SetPrintEnabled(false);
                    // Binding happens only inside the null check. A null result leaves the
                    // previous view's data in the grid.
                    grdTranHistory.DataSource = dtbTemp;
                }
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateAccountStatusHistory
        /// </summary>
        private void PopulateAccountStatusHistory()
        {

            // This style is applied on every load, with no TableStyles check.
            ApplyAccountStatusHistoryGridStyle();
            try
            {
                // This fetch goes through ICodeLibrary, while most other views here use
                // ICommonUtils.
                DataTable dtbTemp = RemoteObjects.Invoke((ICodeLibrary r) => r.GetAccountStatusHistoryDetails(CustomerID, LocationID));

                if (dtbTemp != null)
                {
                    dtbTemp.TableName = "AccountStatusHistory";
                }
                grdTranHistory.DataSource = dtbTemp;
                // Print is disabled whatever the fetch returns, including a table with rows.
                SetPrintEnabled(false);
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateAccountLevelBudgetHistory
        /// </summary>
        private void PopulateAccountLevelBudgetHistory()
        {

            // The AccountLevelBudgetHistory style is created once and reused on later loads.
            if (!grdTranHistory.TableStyles.Contains("AccountLevelBudgetHistory"))
                ApplyAccountLevelBudgetHistoryGridStyle();
            try
            {
                // The result is stored in the dtbAccountLevelBudget field rather than a local, so
                // it stays available after this method returns.
                dtbAccountLevelBudget = RemoteObjects.Invoke((ICommonUtils r) => r.GetAccountLevelBudgetDetails(CustomerID, LocationID));

                // Both branches disable print, so the null check only decides whether the table
                // gets renamed.
                if (dtbAccountLevelBudget != null)
                {
                    dtbAccountLevelBudget.TableName = "AccountLevelBudgetHistory";
                    SetPrintEnabled(false);
                }
                else
                    SetPrintEnabled(false);
                // The table is bound and the grid refreshed even when the result is null, which
                // empties the grid.
                grdTranHistory.DataSource = dtbAccountLevelBudget;
                grdTranHistory.Refresh();
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// PopulateEmailHistory
        /// </summary>
        private void PopulateEmailHistory()
        {

            // This style is applied on every load, with no TableStyles check.
            ApplyEmailHistoryGridStyle();
            try
            {
                // Emails are fetched for the selected customer and location.
                DataTable dtbTemp = RemoteObjects.Invoke((ICommonUtils r) => r.GetEmailHistoryDetails(CustomerID, LocationID));

                if (dtbTemp != null)
                {
                    dtbTemp.TableName = "EmailHistory";
                    if (dtbTemp.Rows.Count > 0)
                        SetPrintEnabled(true);
                    else
                        SetPrintEnabled(false);
                }
                // The table is bound outside the null check. A null result clears the grid and
                // leaves print as the OnLoad method set it.
                grdTranHistory.DataSource = dtbTemp;
            }
            catch (FacadeException facadeException)
            {
                MessageBox.Show(this, facadeException.Message, this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.System), this.Text,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
