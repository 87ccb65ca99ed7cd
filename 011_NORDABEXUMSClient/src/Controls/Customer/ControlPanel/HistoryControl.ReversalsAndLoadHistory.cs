/*
 * Handles the customer control panel's history commands: opening refunds, gating each command by
 * activity permission, creating and editing payment reversals and NSF entries, and loading
 * whichever history view is chosen in the view combo. A customer data load leads into the history
 * load. The view combo is filled once, and its selected value picks a per-view loader; the
 * transaction-history loader then switches commands on or off depending on whether any rows came
 * back. The code shares state through fields such as drvHistory, dtbAccountHist, accountingType
 * and LastLoadedHistoryValue, and through the grid's DataTable. Reversal and NSF creation refuse
 * to start while the control is dirty, build their models from the control's customer and location
 * plus the chosen row, and show modal windows whose OwnerForm links are cleared once they close.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
using NORDABEX.UMS.Client.Common.Windows.Transactions;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Common = NORDABEX.UMS.Client.Common;
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        #region Events

        // +---------------+
        // | E V E N T S   |
        // +---------------+

        private void btnRefund_Click(object sender, EventArgs e)
        {
            // Two paths share this handler. An open-credit row that is not yet posted is edited in
            // place, after its record is confirmed to still exist. Any other row starts a new
            // refund for the row's customer and location. Both paths write the row's Reference
            // into a Comment column on the first row of the grid's DataTable, adding that column
            // only when it is missing, so repeated clicks do not add it twice.
            try
            {
                //check if its credit memo and not yet posted, edit instead of refund
                if (Convert.ToInt32(drvHistory["TranTypeID"]) == (byte)NORDABEX.UMS.Shared.Models.Transactions.TransactionType.OpenCredit
                    && !Convert.ToBoolean(drvHistory["IsPosted"]))
                {

                    // first check if still exist
                    if (IsTranRecordExists())
                    {
                        // Reached only when IsTranRecordExists found the grid's edit row on its
                        // master table. A record that is gone gets message 408 instead of an edit
                        // window.
                        using (EditRefund frmEdt = new EditRefund())
                        {
                            // create and bind the refund comment to the cell
                            if(((DataTable)grdTranHistory.DataSource).Columns.Contains("Comment") == false)
                                ((DataTable)grdTranHistory.DataSource).Columns.Add("Comment");

                            ((DataTable)grdTranHistory.DataSource).Rows[0]["Comment"] = drvHistory["Reference"];

                            // open the credit memo html using EditRefund form
                            frmEdt.SetupTranRecord = grdTranHistory.EditRow();
                            // In Edit mode the form receives the grid's edit-row table with row
                            // and position 0, while the full account history serves as its data
                            // source.
                            frmEdt.RowSelected = 0;
                            frmEdt.StartPosition = FormStartPosition.CenterParent;
                            frmEdt.FormMode = UMSConstants.Edit;
                            frmEdt.Position = 0;
                            frmEdt.DataSource = dtbAccountHist;
                            frmEdt.FormID = (int)UMSActivity.Refund;
                            frmEdt.FormParent = this.FindFormEx() as NordabexBaseForm;
                            frmEdt.ShowDialog(this);
                        }

                    }
                    else
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // open the refund html using EditRefund form
                    using (EditRefund frmEdt = new EditRefund())
                    {
                        // create and bind the refund comment to the cell
                        if (((DataTable)grdTranHistory.DataSource).Columns.Contains("Comment") == false)
                            ((DataTable)grdTranHistory.DataSource).Columns.Add("Comment");

                        ((DataTable)grdTranHistory.DataSource).Rows[0]["Comment"] = drvHistory["Reference"];

                        // The new refund takes its customer and location keys, IDs and numbers
                        // alike, from the row held in drvHistory, and the form opens in Add mode.
                        frmEdt.CustomerID = Convert.ToInt32(drvHistory["CustomerID"]);
                        frmEdt.LocationID = Convert.ToInt32(drvHistory["LocationID"]);
                        frmEdt.AccountNo = Convert.ToString(drvHistory["AccountNo"]);
                        frmEdt.LocationNo = Convert.ToString(drvHistory["LocationNo"]);
                        frmEdt.StartPosition = FormStartPosition.CenterParent;
                        frmEdt.FormMode = UMSConstants.Add;

                        // Copy brings both schema and rows, and clearing the rows keeps only the
                        // columns. dtbAccountHist itself is left untouched while the form gets a
                        // table with the same shape.
                        DataTable newTable = dtbAccountHist.Copy();
                        newTable.Rows.Clear();

                        // The single blank row is the record the refund form fills in at position
                        // 0.
                        DataRow row = newTable.NewRow();

                        newTable.Rows.Add(row);
                        // AcceptChanges turns the blank row's state from Added into Unchanged
                        // before the table is handed to the form.
                        newTable.AcceptChanges();

                        frmEdt.Position = 0;
                        frmEdt.DataSource = newTable;
                        frmEdt.FormID = (int)UMSActivity.Refund;
                        frmEdt.FormParent = this.FindFormEx() as NordabexBaseForm;
                        frmEdt.ShowDialog(this);
                    }
                }

                // Runs after either dialog closes, whatever the user chose, so the grid and
                // account details pick up a saved refund. An exception thrown earlier skips it.
                this.RefreshTransactionHistoryAndAccountInfo();
            }
            catch (FacadeException ex)
            {
                // Facade errors carry a message meant to be shown as is. Any other exception is
                // formatted by CustomMessage.Get below.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnHistoryLoad_Click(object sender, System.EventArgs e)
        {
            // Reloads whichever view is currently selected in the view combo.
            LoadHistory();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Assigns the Activity and Min Permission required for the buttons in the History Control
        /// </summary>
        internal override void AssignControlActivities()
        {
            // Each toolbar button and its context-menu item get the same activity and minimum
            // permission, so both entry points are gated alike. Refund, Reinstate Bad Debt, NSF
            // and Adjust need Write; Adjust Bill and Transfer Payment need Execute.
            base.AssignControlActivities();
            this.btnRefund.ActivityForm = UMSActivity.Refund;
            this.btnRefund.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.cntxRefund.ActivityForm = UMSActivity.Refund;
            this.cntxRefund.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.btnReinstateBadDebt.ActivityForm = UMSActivity.ReinstateBadDebt;
            this.btnReinstateBadDebt.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.cntxReinstateBadDebt.ActivityForm = UMSActivity.ReinstateBadDebt;
            this.cntxReinstateBadDebt.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.btnNsf.ActivityForm = UMSActivity.Nsf;
            this.btnNsf.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.cntxNsf.ActivityForm = UMSActivity.Nsf;
            this.cntxNsf.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.btnAdjust.ActivityForm = UMSActivity.Adjust;
            this.btnAdjust.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.cntxAdjust.ActivityForm = UMSActivity.Adjust;
            this.cntxAdjust.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Write;
            this.btnAdjustBill.ActivityForm = UMSActivity.AdjustBill;
            this.btnAdjustBill.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Execute;
            this.cntxAdjustBill.ActivityForm = UMSActivity.AdjustBill;
            this.cntxAdjustBill.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Execute;
            this.btnTransferPayment.ActivityForm = UMSActivity.TransferPayment;
            this.btnTransferPayment.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Execute;
            this.cntxTransferPayment.ActivityForm = UMSActivity.TransferPayment;
            this.cntxTransferPayment.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Execute;
        } 
        #endregion

        #region Internals

        internal override void OnFormLoad()
        {
            base.OnFormLoad();
            this.ApplyTransactionHistoryGridStyle();

            // With a CustomerID of zero, every history command, the load button included, is
            // turned off here. The view loaders are where commands are switched back on.
            if (this.CustomerID == 0)
            {
                this.SetPrintEnabled(false);
                this.SetPrintRcptEnabled(false);
                this.SetTransferPaymentEnabled(false);
                this.SetRefundEnabled(false);
                this.SetReinstateBadDebtEnabled(false);
                this.SetStatementEnabled(false);
                this.SetNsfEnabled(false);
                this.SetAdjustEnabled(false);
                this.SetPreviewLedgerEntries(false);
                this.btnHistoryLoad.EnableControl(false);
                this.SetEmailStatementEnabled(false);
            }
        }


        internal void ResetGridPosition()
        {
            // The guard keeps Position from being set on an empty grid. The refresh redraws the
            // header for the first row.
            if (this.grdTranHistory.Count > 0)
            {
                this.grdTranHistory.Position = 0;
                //update so header updated
                this.grdTranHistory.Refresh();
            }
        }

        internal void SetToolStripFont(Font toolStripFont)
        {
            // The font is applied only when the command strip exists.
            if (this.tsCommands != null)
                this.tsCommands.Font = toolStripFont;
        }

        #endregion

        #region Privates

        /// <summary>
        /// A reversal can be created only for a posted payment. Both IsPayment and IsPosted must be
        /// true, so an unposted payment returns false.
        /// </summary>
        bool CanCreateReversal(DataRowView SelectedRow)
        {
            bool isPayment = SelectedRow.GetValue<bool>("IsPayment");
            bool isPosted = SelectedRow.GetValue<bool>("IsPosted");
            return isPayment && isPosted;
        }

        void CreateReversal(DataRowView SelectedRow)
        {
            // Execute the reversal wizard.
            // Initialize the wizard data.
            // Retrieve info from the transaction history we need to create the reversal.
            if (IsDirty)
            {
                // Unsaved changes on the control stop the reversal before any model is built, and
                // the user sees a warning.
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.DIRTY_REVERSAL_WINDOW), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the payment key and date come from the row. The customer and location come from
            // the control's own properties.
            long payMasterID = SelectedRow.GetValue<long>("PayMasterID");
            DateTime paymentDate = SelectedRow.GetValue<DateTime>("PaymentDate");

            var customer = new NORDABEX.UMS.Shared.Models.Customer { CustomerID = CustomerID, AccountNo = AccountNumber };
            var location = new Shared.Models.Location { LocationID = LocationID, LocationNo = LocationNumber };

            // The reversal is dated today and starts with an empty comment.
            var paymentReversal = new NORDABEX.UMS.Shared.Models.Transactions.PaymentReversal
            {
                ReversalCustomer = customer,
                ReversalLocation = location,
                PayMasterID = payMasterID,
                PaymentDate = paymentDate,
                ReversalDate = DateTime.Today,
                Comment = string.Empty
            };

            PaymentReversalViewModel paymentReversalModel = new PaymentReversalViewModel(paymentReversal);

            using (var viewmodel = new EditReversalWindowViewModel())
            {
                viewmodel.OwnerForm = this;
                viewmodel.ActivePaymentReversal = paymentReversalModel;
                // The payment details are populated after ActivePaymentReversal has been assigned
                // to the view model.
                viewmodel.PopulatePaymentDetails();

                using (var win = new EditReversalWindow())
                {
                    win.ViewModel = viewmodel;
                    win.OwnerForm = this;
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    win.ShowDialog();
                    // OwnerForm is cleared on the window after the modal dialog returns and on the
                    // view model before it is disposed, so neither keeps a link back to this
                    // control.
                    win.OwnerForm = null;
                }
                viewmodel.OwnerForm = null;
            }
        }

        /// <summary>
        /// The reverse of CanCreateReversal. Editing needs a TranTypeID listed in
        /// EditReversalViewModelBase.RelatedTransactionTypes on a row that is not yet posted, and
        /// the column is read as a short before it is mapped to the enum.
        /// </summary>
        bool CanEditReversal(DataRowView SelectedRow)
        {
            NORDABEX.UMS.Shared.Models.Transactions.TransactionType tranType = SelectedRow.GetValue<short>("TranTypeID").ToEnum<NORDABEX.UMS.Shared.Models.Transactions.TransactionType>();
            bool isRelatedTransaction = EditReversalViewModelBase.RelatedTransactionTypes.Contains(tranType);
            bool isPosted = SelectedRow.GetValue<bool>("IsPosted");
            return isRelatedTransaction && isPosted == false;
        }

        /// <summary>
        /// The row passed in is not used. The wizard opens only from the activity and transaction
        /// type.
        /// </summary>
        void EditReversal(DataRowView SelectedRow)
        {
            // Execute the Edit History wizard.
                TransactionsWizardController.Show(UMSActivity.EditAdjustReversal, TransactionsType.Reversal);
        }

        /// <summary>
        /// Same rule as for reversals: only a posted payment row can get an NSF.
        /// </summary>
        bool CanCreateNSF(DataRowView SelectedRow)
        {
            bool canCreateNSF = SelectedRow.GetValue<bool>("IsPayment");
            bool isPosted = SelectedRow.GetValue<bool>("IsPosted");
            return canCreateNSF && isPosted;
        }

        void CreateNSF(DataRowView SelectedRow)
        {
            if (IsDirty)
            {
                // As with reversals, unsaved changes stop the NSF before any dialog opens.
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.DIRTY_REVERSAL_WINDOW), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            long payMasterID = SelectedRow.GetValue<long>("PayMasterID");

            // Execute the NSF wizard.
            // Initialize the wizard data.
			ModelCollection<PayMethodDetail> payMethodDetails;
            // The first dialog lets the user pick which payment methods of this PayMaster bounced.
            using (var select = new SelectNSFPayMethodsWindowViewModel())
            {
                var paymentRecord = new PaymentRecord { PayMasterID = payMasterID };
                select.ActivePaymentRecord = new PaymentRecordViewModel(paymentRecord);
                select.PopulatePayMethodDetails();

                using (var win = new SelectNSFPayMethodsWindow())
                {
                    win.ViewModel = select;
                    win.OwnerForm = this;
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    bool? dialogResult = win.ShowDialog();
                    // A null or false dialog result, meaning cancel or close, ends the NSF with
                    // nothing created.
                    if (dialogResult.HasValue == false || dialogResult.Value == false)
                    {
                        return;
                    }
                    // The selected details are unwrapped into a new collection while the selection
                    // view model is still alive, before the using block disposes it.
                    payMethodDetails = new ModelCollection<PayMethodDetail>(select.SelectedPayMethodDetails.Select(o => o.Model));
                }                
            }

            // Retrieve info from the transaction history to properly populate the Payment Reversal Details panel
            DateTime paymentDate = SelectedRow.GetValue<DateTime>("PaymentDate");

			// Retrieve company parameters.
            var company = new NORDABEX.UMS.Shared.Models.Company { CompanyID = AccessManager.CompanyID };
            // Company, customer and location together form the account that the fee lookup is
            // charged against.
            var customer = new NORDABEX.UMS.Shared.Models.Customer { CustomerID = CustomerID, AccountNo = AccountNumber };
            var location = new NORDABEX.UMS.Shared.Models.Location { LocationID = LocationID, LocationNo = LocationNumber };

            // Retrieve the NSF Fee.
            var Parameters = new NsfFeeParameters
            {
                NsfAccount = new Account { Company = company, Customer = customer, Location = location },
                NsfDetails = payMethodDetails
            };

            // The fee comes from the remote transaction service, based on the account and the
            // chosen methods. The code then stamps the payment key, payment date, today's reversal
            // date, an empty comment and the chosen details onto the returned object.
            NORDABEX.UMS.Shared.Models.Transactions.NsfFee nsfFee = RemoteObjects.Invoke((ITransaction r) => r.FetchNsfFee(Parameters));
            nsfFee.PayMasterID = payMasterID;
            nsfFee.PaymentDate = paymentDate;
            nsfFee.ReversalDate = DateTime.Today;
            nsfFee.Comment = string.Empty;
            nsfFee.NsfPayMethodDetails = payMethodDetails;

            // A second remote call lists every pay-method detail of the payment for NSF. These
            // fill AllPaymentPayMethodDetails, while NsfPayMethodDetails keeps only the user's
            // selection.
            var nsfPayMethodDetails = RemoteObjects.Invoke((ITransaction r) => r.ListPayMethodDetailsForNSF(payMasterID));

            NsfFeeViewModel nsfModel = new NsfFeeViewModel(nsfFee);
            nsfModel.AllPaymentPayMethodDetails.AddRange(nsfPayMethodDetails.Select(o => new PayMethodDetailViewModel(o)));

            using (var viewmodel = new EditNSFWindowViewModel())
            {
                viewmodel.OwnerForm = this;
                viewmodel.ActiveNsfFee = nsfModel;
                viewmodel.PopulatePaymentDetails();
                // The edit window is told to show the pay-method detail editor, so the choice can
                // still be changed there.
                viewmodel.ShowEditPayMethodDetails = true;

                using (var win = new EditNSFWindow())
                {
                    win.ViewModel = viewmodel;
                    win.OwnerForm = this;
                    win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    // Same ownership pattern as the reversal window: links are set before the
                    // modal dialog opens and cleared after it closes.
                    win.ShowDialog();
                    win.OwnerForm = null;
                }
                viewmodel.OwnerForm = null;
            }
        }

        /// <summary>
        /// Mirrors CanEditReversal, using EditNSFViewModelBase.RelatedTransactionTypes. Only
        /// unposted rows of those types can be edited.
        /// </summary>
        bool CanEditNSF(DataRowView SelectedRow)
        {
            NORDABEX.UMS.Shared.Models.Transactions.TransactionType tranType = SelectedRow.GetValue<short>("TranTypeID").ToEnum<NORDABEX.UMS.Shared.Models.Transactions.TransactionType>();
            bool isRelatedTransaction = EditNSFViewModelBase.RelatedTransactionTypes.Contains(tranType);
            bool isPosted = SelectedRow.GetValue<bool>("IsPosted");
            return isRelatedTransaction && isPosted == false;
        }

        /// <summary>
        /// As with EditReversal, the row is ignored and the wizard opens by activity and type.
        /// </summary>
        void EditNSF(DataRowView SelectedRow)
        {
            // Execute the Edit History wizard.
            TransactionsWizardController.Show(UMSActivity.Nsf, TransactionsType.NSF);
        }

        #endregion

        #region Privates

        /// <summary>
        /// Checks if the record Exists on the master table or on the DepositMaster
        /// </summary>
        private bool IsTranRecordExists()
        {
            // Renames the grid's edit-row table to TranMaster and places it in a new DataSet. The
            // DataSet's XML is the key data sent to the remote existence check.
            bool isRecordExist = false;
            DataTable dtbEditRow = grdTranHistory.EditRow();

            // create new dataset and add its datatable
            DataSet dsEdtTran = new DataSet();
            dtbEditRow.TableName = "TranMaster";
            dsEdtTran.Tables.Add(dtbEditRow);

            // check if its a deposit transaction
            bool isDeposit = (bool)dsEdtTran.Tables["TranMaster"].Rows[0]["IsDeposit"];
            // The IsDeposit flag on the first row chooses the table to check. Deposits are looked
            // up in DepositTranMaster by DepositTranMasterID, other rows in TranMaster by
            // TranMasterID.
            if (isDeposit)
            {
                // if deposit, edit on the deposit table
                isRecordExist = RemoteObjects.Invoke((ICommonUtils r) => r.IsRecordExist("DepositTranMaster", "DepositTranMasterID", dsEdtTran.GetXml()));
            }
            else
            {
                // if NOT deposit, edit on the tranmaster table
                isRecordExist = RemoteObjects.Invoke((ICommonUtils r) => r.IsRecordExist("TranMaster", "TranMasterID", dsEdtTran.GetXml()));
            }
            // Stays false only when the remote check reports that no record exists.
            return isRecordExist;
        }

        #endregion

        #region Histories Support
        protected override void LoadCustomerDataCore()
        {
            // The base customer data loads first, then the history view is reloaded for that
            // customer.
            base.LoadCustomerDataCore();
            LoadHistory();
        }

        private void LoadHistory()
        {
            // The accounting type is fetched again for the company on every load, before the combo
            // is filled and before any view loads.
            accountingType = RemoteObjects.Invoke((ICodeLibrary c) => c.GetAccountingType(AccessManager.CompanyID));
            PopulateHistoryViewCore();
            // Load stays available only when both CustomerID and LocationID are positive. For
            // example, a customer with LocationID 0 leaves it disabled.
            this.btnHistoryLoad.Enabled = (CustomerID > 0 && LocationID > 0);

            try
            {
                // Load selected History based on ViewComboBox selection
                if (this.lcgTransactionType.ComboBoxSelectedValue != null)
                {
                    // The combo value is converted to an int and then to the view enum. That int
                    // is saved in LastLoadedHistoryValue, or -1 further down when nothing is
                    // selected.
                    ControlPanelHistoryView selectedHistoryView = (ControlPanelHistoryView)Enum.ToObject(typeof(ControlPanelHistoryView), Convert.ToInt32(this.lcgTransactionType.ComboBoxSelectedValue));

                    LastLoadedHistoryValue = (int)selectedHistoryView;

                    if (selectedHistoryView != ControlPanelHistoryView.EmailHistory)
                    {
                        // Any view other than email history hides the email pane and detaches the
                        // email-note selection handler from the grid.
                        ToggleEmailHistoryView(false);
                        grdTranHistory.SelectedRowChange -= ShowEmailHistoryNote_SelectedRowChanged;
                    }

                    // Each view has its own loader. A value not matched here loads nothing but
                    // still goes through the button checks below.
                    switch (selectedHistoryView)
                    {
                        case ControlPanelHistoryView.TransactionHistory:
                            OnLoadTransactionHistory();
                            break;
                        case ControlPanelHistoryView.AgedReceivablesByDueDate:
                            OnLoadAgedReceivablesByDueDate();
                            break;
                        case ControlPanelHistoryView.AgedReceivablesByTranDate:
                            OnLoadAgedReceivablesByTranDate();
                            break;
                        case ControlPanelHistoryView.ContractPayment:
                            OnLoadContractPayment();
                            break;
                        case ControlPanelHistoryView.CustomerPayment:
                            OnLoadCustomerPayment();
                            break;
                        case ControlPanelHistoryView.BudgetBilling:
                            OnLoadBudgetBilling();
                            break;
                        case ControlPanelHistoryView.DepositHistory:
                            OnLoadDepositHistory();
                            break;
                        case ControlPanelHistoryView.AMSHistory:
                            OnLoadAMSHistory();
                            break;
                        case ControlPanelHistoryView.AQ2History:
                            OnLoadAQ2History();
                            break;
                        case ControlPanelHistoryView.AccountStatusHistory:
                            OnLoadAccountStatusHistory();
                            break;
                        case ControlPanelHistoryView.AccountLevelBudgetHistory:
                            OnLoadAccountLevelBudgetHistory();
                            break;
                        case ControlPanelHistoryView.EmailHistory:
                            OnLoadEmailHistory();
                            break;
                        default:
                            break;
                    }

                    // Adjust Bill
                    if (selectedHistoryView != ControlPanelHistoryView.TransactionHistory)
                    {
                        // Adjust Bill is turned off in every view except transaction history, and
                        // there as well when the user lacks permission. Otherwise it keeps
                        // whatever state the loader gave it.
                        SetAdjustBillEnabled(false);
                    }
                    else if (btnAdjustBill.HasPermission == false)
                    {
                        SetAdjustBillEnabled(false);
                    }

                    // Transfer Payment
                    if (btnTransferPayment.HasPermission == false)
                    {
                        // Whatever the loader did, Transfer Payment is turned off when the user
                        // lacks its permission.
                        SetTransferPaymentEnabled(false);
                    }

                    // disable these buttons if data is empty
                    if (grdTranHistory.Count == 0)
                    {
                        SetAdjustBillEnabled(false);
                        // An empty grid also clears drvHistory, so later commands have no row left
                        // over from an earlier load.
                        drvHistory = null;
                    }

                }
                else
                {
                    LastLoadedHistoryValue = -1;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Unexpected errors are formatted as warnings but shown with the error icon, and
                // the control stays usable.
                MessageBox.Show(this, Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Warning), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the view combo once with the history views that LoadHistory can load, and selects
        /// the transaction history.
        /// </summary>
        private void PopulateHistoryViewCore()
        {
            // The view list is built only once per control, so later reloads keep the user's
            // current selection.
            if (HasPopulatedHistoryView)
                return;

            DataTable dtbViews = new DataTable("HistoryView");
            dtbViews.Columns.Add("ViewID", typeof(int));
            dtbViews.Columns.Add("ViewName", typeof(string));
            ControlPanelHistoryView[] views =
            {
                ControlPanelHistoryView.TransactionHistory, ControlPanelHistoryView.AgedReceivablesByDueDate,
                ControlPanelHistoryView.AgedReceivablesByTranDate, ControlPanelHistoryView.ContractPayment,
                ControlPanelHistoryView.CustomerPayment, ControlPanelHistoryView.BudgetBilling,
                ControlPanelHistoryView.DepositHistory, ControlPanelHistoryView.AMSHistory,
                ControlPanelHistoryView.AQ2History, ControlPanelHistoryView.AccountStatusHistory,
                ControlPanelHistoryView.AccountLevelBudgetHistory, ControlPanelHistoryView.EmailHistory
            };
            foreach (ControlPanelHistoryView view in views)
            {
                // The regex puts a space wherever a lowercase letter is followed by an uppercase
                // one. "AgedReceivablesByDueDate" becomes "Aged Receivables By Due Date", while
                // "AMSHistory" and "AQ2History" stay unchanged because they have no
                // lowercase-to-uppercase boundary.
                dtbViews.Rows.Add((int)view, System.Text.RegularExpressions.Regex.Replace(view.ToString(), "(?<=[a-z])(?=[A-Z])", " "));
            }

            lcgTransactionType.ComboBoxDisplayMember = "ViewName";
            lcgTransactionType.ComboBoxValueMember = "ViewID";
            // Display and value members are set before the data source, and the initial selection
            // after it. This way the first load shows transaction history.
            lcgTransactionType.ComboBoxDataSource = dtbViews;
            lcgTransactionType.ComboBoxSelectedValue = (int)ControlPanelHistoryView.TransactionHistory;
            HasPopulatedHistoryView = true;
        }

        private void OnLoadTransactionHistory()
        {
            // Keys and the caption left over from other views are cleared for the plain
            // transaction list.
            grdTranHistory.PrimaryKey = null;
            grdTranHistory.HeaderKey = null;
            grdTranHistory.CaptionVisible = false;
            // Commands are switched on first and then switched off again if the history comes back
            // empty.
            SetAdjustEnabled(true);
            SetStatementEnabled(true);
            SetPrintEnabled(true);
            SetNsfEnabled(true);
            SetReinstateBadDebtEnabled(true);
            SetRefundEnabled(true);
            SetPrintRcptEnabled(true);
            SetTransferPaymentEnabled(true);
            SetAdjustedStatementEnabled(true);
            SetPrintActivityForm(UMSActivity.PrintDeposit);

            PopulateTransactionHistory();
            // With a null or empty dtbAccountHist, the commands that need a row are turned off,
            // along with the statement and print commands.
            if (dtbAccountHist == null || dtbAccountHist.Rows.Count == 0)
            {
                SetPrintEnabled(false);
                SetAdjustEnabled(false);
                SetStatementEnabled(false);
                SetNsfEnabled(false);
                SetReinstateBadDebtEnabled(false);
                SetRefundEnabled(false);
                SetAdjustedStatementEnabled(false);
                SetEmailStatementEnabled(false);
            }
            else
            {
                SetPrintEnabled(true);
                // With rows present, the selection handler runs directly so the row-dependent
                // commands match the current row.
                grdTranHistory_SelectedRowChanged();
            }
        }
        #endregion
    }
}
