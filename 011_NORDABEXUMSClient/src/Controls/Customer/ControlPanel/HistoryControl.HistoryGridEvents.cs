using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.Reports;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using GatewayType = NORDABEX.UMS.Shared.Models.GatewayType;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel {
    /// <summary>
    /// Overrides the ControlPanelUserControlBase class
    /// Handles the interactikon of the data griod and the tool strip buttons
    /// Loads all co0ntrols of the tabpage for customer history
    /// </summary>
    public partial class HistoryControl : ControlPanelUserControlBase {
        #region Methods
        /// <summary>
        /// Handles the navigation of the data grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ne"></param>
        private void grdTranHistory_Navigate(object sender, NavigateEventArgs ne) {
            try {
                ((DataGrid)sender).CaptionVisible = ne.Forward;
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Make sure Deposits tab only display the toolstrip buttons if it has rows in the data grid
        /// </summary>
        private void SetDepositViewButtons() {
            //check if the Tran History data grid is empty
            if (grdTranHistory.Position != -1) {
                // The row position is read through the grid's own binding context, so it matches
                // the selected row.
                CurrencyManager cm = (CurrencyManager)grdTranHistory.BindingContext[grdTranHistory.DataSource, grdTranHistory.DataMember];
                if (cm.Count == 0) {
                    drvHistory = null;
                    return;
                } else {
                    var currentRow = (DataRowView)cm.Current;
                    //enable preview ledger entries button for unposted entries under dual posting
                    if (currentRow != null && (string)currentRow["IsPosted"] == "0" && accountingType == AccountingType.DualPosting) {
                        SetPreviewLedgerEntries(true);
                    } else {
                        SetPreviewLedgerEntries(false);
                    }
                }
            } else {
                SetPreviewLedgerEntries(false);
            }
        }

        /// <summary>
        /// Handles the selecting of a row
        /// </summary>
        private void grdTranHistory_SelectedRowChanged() {
            try {

                //Make sure Deposits tab only display the toolstrip buttons if it has rows in the data grid
                if (LastLoadedHistoryValue == 10) {
                    SetDepositViewButtons();
                }

                //Income History
                if (LastLoadedHistoryValue != 1) {
                    return;
                }

                // Clearing the cached row keeps the action handlers, which read drvHistory, from
                // acting on a row that is no longer shown.
                if (grdTranHistory.DataSource == null || grdTranHistory.Count == 0) {
                    drvHistory = null;
                    return;
                }


                if (grdTranHistory.Position != -1) {
                    // The CurrencyManager must use the same DataSource and DataMember pair as the
                    // grid to get the grid's current row.
                    CurrencyManager cm = (CurrencyManager)grdTranHistory.BindingContext[grdTranHistory.DataSource, grdTranHistory.DataMember];
                    if (cm.Count == 0) {
                        drvHistory = null;
                        return;
                    }
                    drvHistory = (DataRowView)cm.Current;
                    SetHistoryButtonsEnabled(drvHistory);
                }
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines which buttons should be enabled and what text they should use based on the transaction type and permissions
        /// </summary>
        /// <param name="currentRow">Current data row</param>
        private void SetHistoryButtonsEnabled(DataRowView currentRow) {
            // Callers pass the current row only after checking that the grid has rows.
            if (currentRow == null) {
                throw new ArgumentNullException("currentRow");
            }

            //set values based on selected item in grdTranHistory
            this.dtStatementDate = currentRow.GetValue<DateTime>("StatementDate");
            this.intStatementID = currentRow.GetValue<int>("StatementID");
            Int32 isDeposit = currentRow.GetValue<Int32>("IsDeposit");
            ControlEnumerations.TransactionType tranType = currentRow.GetValue<Int32>("TranTypeID").ToEnum<ControlEnumerations.TransactionType>();
            bool isPosted = currentRow.GetValue<Boolean>("IsPosted");
            long payMasterID = currentRow.GetValue<Int64>("PayMasterID");
            bool isUnpostedPayment = currentRow.GetValue<Boolean>("IsUnpostedPayment");

            if (isDeposit != 1) {
                #region IsAdjustableTran lists the two main types of payments; Adjustment or Transaction types 
                // The checks run in order, and the first match sets the adjust button: a voidable
                // posted type first, then payments (Reverse Payment), then unposted consumption or
                // change-in-billing charges.
                if (this.IsAdjustableTran(tranType, isPosted)) //Adjust button to void transaction
                {
                    SetAdjustActivityForm(UMSActivity.AdjustHistory);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(true);
                    SetAdjustText(ResourceHolder.GetString("btnAdjust"));
                } else if ((bool)currentRow["IsPayment"]) {
                    // if user selects a payment type, then enable 'revsere Payment' button
                    SetAdjustActivityForm(UMSActivity.ReverseHistoricalPayment);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(currentRow.GetValue<Boolean>("IsReversable"));
                    SetAdjustText(ResourceHolder.GetString("btnReversePayment"));
                } else  //Consumption, LateFee, Tax
                  {
                    //Enable adjust button for charges on unposted ChangeInBilling
                    if ((tranType == ControlEnumerations.TransactionType.Consumption ||
                        tranType == ControlEnumerations.TransactionType.ChangeinBilling) && !(bool)currentRow["IsPosted"]) {
                        SetAdjustActivityForm(UMSActivity.ReverseHistoricalPayment);
                        SetAdjustMinPermission(AccessPermission.AddEdit);
                        SetAdjustEnabled(currentRow.GetValue<Boolean>("IsAdjust"));
                        SetAdjustText(ResourceHolder.GetString("btnAdjust"));
                    } else {
                        SetAdjustEnabled(false);
                    }
                }
                #endregion
                //if we selected a Charge type transaction
                if (tranType == ControlEnumerations.TransactionType.ConsumptionCharge
                    || tranType == ControlEnumerations.TransactionType.Miscellaneous
                    || tranType == ControlEnumerations.TransactionType.NordabexLogTax) {
                    //Enable adjust for charges as long as they are posted (so that we do not void nothing)
                    SetAdjustActivityForm(UMSActivity.AdjustHistory);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(isPosted && currentRow.GetValue<Boolean>("IsAdjust"));
                    SetAdjustText(ResourceHolder.GetString("btnAdjust"));
                }
                //Enable the Delinquency button for posted transactions of these types
                if (tranType == ControlEnumerations.TransactionType.OnlineMiscellaneous ||
                    tranType == ControlEnumerations.TransactionType.OnlineLateFee ||
                    tranType == ControlEnumerations.TransactionType.OnlineConsumptionCharge ||
                    tranType == ControlEnumerations.TransactionType.OnlineLogTax) {
                    SetDelinquencyEnabled(isPosted);
                } else {
                    SetDelinquencyEnabled(false);
                }
            } else {
                //this was a deposit transaction (IsDeposit == true)
                ControlEnumerations.DepositTranType depositTranType = currentRow.GetValue<Int32>("TranTypeID").ToEnum<ControlEnumerations.DepositTranType>();
                if (this.IsAdjustableTran(depositTranType, isPosted)) {
                    SetAdjustActivityForm(UMSActivity.AdjustHistory);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(true);
                    SetAdjustText(ResourceHolder.GetString("btnAdjust"));
                } else if ((bool)currentRow["IsPayment"]) {
                    // if user selects a payment type, then enable 'revsere Payment' button
                    SetAdjustActivityForm(UMSActivity.ReverseHistoricalPayment);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(currentRow.GetValue<Boolean>("IsReversable"));
                    SetAdjustText(ResourceHolder.GetString("btnReversePayment"));
                } else if (depositTranType == ControlEnumerations.DepositTranType.DepositRefund && !(bool)currentRow["IsPosted"]) {
                    SetAdjustActivityForm(UMSActivity.ReverseHistoricalPayment);
                    SetAdjustMinPermission(AccessPermission.AddEdit);
                    SetAdjustEnabled(currentRow.GetValue<Boolean>("IsAdjust"));
                    SetAdjustText(ResourceHolder.GetString("btnAdjust"));
                } else {
                    SetAdjustEnabled(false);
                }
            }

            #region Set the rest of the buttons
            //set state of NSF button
            if (currentRow.GetValue<Boolean>("IsPayment") && currentRow.GetValue<Boolean>("IsReversable")) {
                SetNsfEnabled(true);
            } else {
                SetNsfEnabled(false);
            }

            SetAdjustBillEnabled(currentRow.GetValue<Boolean>("CanAdjustBill"));

            //set state of Print Receipt button
            //some payment types will not have a receipt, such as consumption adjustment
            //we will enable/disable based on the existance of a PayMasterID, instead of payment type
            SetPrintRcptEnabled(!Convert.IsDBNull(currentRow["PayMasterID"]));

            //enable Refund button
            SetRefundEnabled(currentRow.GetValue<Boolean>("IsRefund"));

            //enable Reinstate Bad Debt button
            SetReinstateBadDebtEnabled(currentRow.GetValue<Boolean>("IsReinstatable"));

            //enable statement view button
            SetStatementEnabled(currentRow.GetValue<Boolean>("HasStatement"));

            //enable email statement view button
            SetEmailStatementEnabled(currentRow.GetValue<Boolean>("HasStatement"));
            SetTransferPaymentEnabled(currentRow.GetValue<Boolean>("IsPaymentTransfer"));
            // Delete and Change Batch both need the permission, a real PayMasterID (greater than
            // 0) and an unposted payment row.
            SetDeleteUnpostedPaymentEnabled(this.HasDeletePaymentPermission && payMasterID > 0 && isUnpostedPayment);
            SetChangeBatchEnabled(this.HasChangeBatchPermission && payMasterID > 0 && isUnpostedPayment);
            // Under dual posting, unposted rows can preview their ledger entries. Every other case
            // disables the preview, so that the state left by the previous row is cleared.
            SetPreviewLedgerEntries(!isPosted && accountingType == AccountingType.DualPosting);
            SetAdjustedStatementEnabled(currentRow.GetValue<Boolean>("EnableAdjStatement"));
            #endregion
        }

        /// <summary>
        /// Returns true if the transaction is an 'Adjustment' (Voidable) type transaction 
        /// Used with the dataGrid SelectedRowChanged
        /// </summary>
        /// <param name="tranTypeID">integer value of the transaction type</param>
        /// <param name="isPosted">boolean value of transaction status</param>
        /// <returns></returns>
        private bool IsAdjustableTran(ControlEnumerations.TransactionType tranTypeID, bool isPosted) {
            //if user selects one of these payment types and the transaction is 'posted'
            //then enable 'Adjust' button to void transaction
            switch (tranTypeID) {
                // Adjustments are voidable whether or not they are posted.
                case ControlEnumerations.TransactionType.Adjustment:
                    return true;
                case ControlEnumerations.TransactionType.CashReceived:
                case ControlEnumerations.TransactionType.OnlineLateFee:
                case ControlEnumerations.TransactionType.OnlineLogTax:
                case ControlEnumerations.TransactionType.CheckReceived:
                case ControlEnumerations.TransactionType.CreditCardReceived:
                case ControlEnumerations.TransactionType.CashAdjustment:
                case ControlEnumerations.TransactionType.OnlinePayment:
                case ControlEnumerations.TransactionType.ECheckReceived:
                case ControlEnumerations.TransactionType.EftPayment:
                case ControlEnumerations.TransactionType.GroupPayment:
                case ControlEnumerations.TransactionType.BankReceipt:
                case ControlEnumerations.TransactionType.InterStateSales:
                    // These payment and receipt types count as adjustable only once they are
                    // posted. An unposted one falls through to return false.
                    if (isPosted) {
                        return true;
                    }
                    break;
                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the deposit transaction is an 'Adjustment' (Voidable) type transaction 
        /// Used with the dataGrid SelectedRowChanged
        /// </summary>
        /// <param name="tranTypeID">integer value of the transaction type</param>
        /// <param name="isPosted">boolean value of transaction status</param>
        /// <returns></returns>
        private bool IsAdjustableTran(ControlEnumerations.DepositTranType tranTypeID, bool isPosted) {
            return false;
        }

        /// <summary>
        /// Handles the DoubleClick event of the grdTranHistory control
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdTranHistory_DoubleClick(object sender, EventArgs e) {
            try {
                //Income History
                if (LastLoadedHistoryValue != 1) {
                    return;
                }

                if (grdTranHistory.DataSource != null && grdTranHistory.Position != -1) {
                    // Deposit rows have no detail or edit dialog, so a double click on them does
                    // nothing.
                    if (Convert.ToBoolean(drvHistory["IsDeposit"])) {
                        return;
                    }
                    // Unposted miscellaneous fees open the fee editor. Every other row opens the
                    // read-only history detail.
                    if (Convert.ToInt32(drvHistory["TranTypeID"]) == (int)ControlEnumerations.TransactionType.Miscellaneous && !Convert.ToBoolean(drvHistory["IsPosted"])) {
                        // The record is checked again before editing, so a fee removed since the
                        // grid loaded is not opened.
                        if (IsTranRecordExists()) {
                            using (EditAMiscellaneousFee frmMisc = new EditAMiscellaneousFee()) {
                                frmMisc.FormMode = (int)FormMode.Update;
                                frmMisc.FormParent = this.FindFormEx() as NordabexBaseForm;
                                frmMisc.EditTranMasterID = Convert.ToInt32(drvHistory["TranMasterID"]);
                                frmMisc.CustomerID = CustomerID;
                                frmMisc.LocationID = LocationID;
                                frmMisc.LocationNo = LocationNumber;
                                frmMisc.AccountNo = AccountNumber;
                                frmMisc.RowSelected = 0;
                                frmMisc.StartPosition = FormStartPosition.CenterParent;
                                frmMisc.FormMode = (int)FormMode.Update;
                                frmMisc.DataSource = grdTranHistory.DataSource as DataSet;
                                frmMisc.FormID = (int)UMSActivity.EditMiscFeeCharge;
                                frmMisc.FormParent = this.FindFormEx() as NordabexBaseForm;
                                frmMisc.ShowDialog(this);
                            }
                            // The history and account info are reloaded after the editor closes,
                            // because the fee amount may have changed.
                            RefreshTransactionHistoryAndAccountInfo();
                        }
                    } else {
                        using (CustomerLocationHistoryDetail ufm = new CustomerLocationHistoryDetail()) {
                            ufm.TranMasterID = Convert.ToInt32(drvHistory["TranMasterID"]);
                            ufm.CustomerID = CustomerID;
                            ufm.LocationID = LocationID;
                            ufm.FormParent = this.FindFormEx() as NordabexBaseForm;
                            ufm.ShowDialog();
                        }
                    }
                }
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the ContextMenuStrip.Opening event of the grdTranHistory control
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void grdTranHistory_ContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            var cms = sender as ContextMenuStrip;
            if (cms == null) {
                return;
            }

            var dataGrid = cms.SourceControl as NordabexDataGridBaseEx;
            if (dataGrid == null) {
                return;
            }

            var dataTable = dataGrid.DataSource as DataTable;
            // The menu is suppressed when the grid has no rows, because every item acts on a
            // selected row.
            if (dataTable == null || dataTable.Rows.Count == 0) {
                e.Cancel = true;
                return;
            }

            // If all the items are hidden, then cancel the event.
            e.Cancel = !cms.Items.Cast<ToolStripItem>().Any(o => o.Available);
        }

        /// <summary>
        /// Handles the Click event of the btnDeleteUnpostedPayment control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDeleteUnpostedPayment_Click(object sender, EventArgs e) {
            var row = this.drvHistory;
            if (row == null) {
                return;
            }

            long payMasterID = this.SelectedPayMasterID;
            // The button state alone is not relied on. The permission and a positive PayMasterID
            // are checked again at click time, matching the rule used to enable the button.
            if (payMasterID <= 0 || !this.HasDeletePaymentPermission) {
                return;
            }

            var detail = new StringBuilder();
            detail.Append(row.GetValue<string>("PayMethod"));
            detail.Append(" - ");
            detail.Append(Math.Abs(row.GetValue<decimal>("TotalAmount")).ToString("c2"));
            // Button2 (No) is the default, so pressing Enter does not delete. The detail text
            // shows the pay method and the absolute total, for example "Check - $25.00" for a
            // stored amount of -25.
            if (MessageBox.Show(this, CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UNPOSTED_PAYMENT_VOID_QUESTION), detail.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes) {
                return;
            }

            try {
                bool performVoid = false;

                var UnpostedPaymentModels = WcfFactoryController.Invoke<IPayment2, ModelCollection<UnpostedPayment>>(p => p.ListUnpostedPayments3(payMasterID));

                // Any payment method other than eCheck takes this branch. Only a set made up
                // entirely of eCheck payments goes through the eCheck gateway provider lookup
                // below.
                if (UnpostedPaymentModels.Any(o => o.PayMethodType != CorePayMethod.eCheck)) {

                    // The void prompt is shown only when at least one unposted payment reports it
                    // can be voided. Otherwise performVoid stays false and the payment is deleted
                    // without a gateway void.
                    if (UnpostedPaymentModels.Any(o => o.IsVoidable)) {
                        var result = MessageBox.Show(this, NORDABEX.UMS.FWK.UI.Properties.Resources.MSG_CONFIRM_VOID, detail.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        performVoid = result == DialogResult.Yes ? true : false;
                    }

                    // Only the first unposted payment returned for this PayMasterID is passed to
                    // the delete call.
                    WcfFactoryController.Invoke<IPayment2>(p => p.DeleteUnpostedPayment2(UnpostedPaymentModels.First(), performVoid));
                } else {
                    Gateway gateway;
                    // A location-level gateway association is used when a location is selected.
                    // Otherwise the customer-level association decides which eCheck provider
                    // handles the void.
                    if (LocationID > 0) {
                        gateway = WcfFactoryController.Invoke<IAdministration, Gateway>(a => a.FetchLocationGatewayAssociation(LocationID, GatewayType.Payment));
                    } else {
                        gateway = WcfFactoryController.Invoke<IAdministration, Gateway>(a => a.FetchCustomerGatewayAssociation(CustomerID, GatewayType.Payment));
                    }

                    var echeckGatewayProvider = PaymentGatewayClientManager.Instance.GetEcheckProvider(gateway.Vendor);
                    // Voiding is offered only when a payment is voidable and the eCheck provider
                    // declares AllowVoid. Answering No still deletes the payment, just without the
                    // void.
                    if (UnpostedPaymentModels.Any(o => o.IsVoidable) && echeckGatewayProvider.HasCapabilities(GatewayProviderCapabilities.AllowVoid)) {
                        var result = MessageBox.Show(this, NORDABEX.UMS.FWK.UI.Properties.Resources.MSG_CONFIRM_VOID, detail.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        performVoid = result == DialogResult.Yes ? true : false;

                        WcfFactoryController.Invoke<IPayment2>(p => p.DeleteUnpostedPayment2(UnpostedPaymentModels.First(), performVoid));
                    } else if (MessageBox.Show(this, NORDABEX.UMS.FWK.UI.Properties.Resources.MSG_GATEWAY_NOT_SUPPORT_VOID, detail.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        WcfFactoryController.Invoke<IPayment2>(p => p.DeleteUnpostedPayment2(UnpostedPaymentModels.First(), false));
                    }
                }
            } catch (FacadeException ex) {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The gateway call has already failed at this point, so this fallback asks only
                // whether to remove the payment locally. It refetches the unposted payments inside
                // the same remote call and deletes the first one without any gateway void.
                if (MessageBox.Show(this, "Would you like to delete the payment from UMS?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
                    try {
                        RemoteObjects.Invoke<IPayment2>(r => {
                            r.DeleteUnpostedPayment(r.ListUnpostedPayments3(payMasterID).First());
                        });
                    } catch (Exception deleteEx) {
                        MessageBox.Show(this, CustomMessage.Get(deleteEx, ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // Runs on every path after the confirmation, including success, cancel at the void
                // prompt and errors, so the grid always reflects the server state after a delete
                // attempt.
                LoadHistory();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnPrintRcpt control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPrintRcpt_Click(object sender, EventArgs e) {
            try {
                this.PrintReceipt();
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnEmailRcpt control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEmailRcpt_Click(object sender, EventArgs e) {
            try {
                this.EmailReceipt();
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Methods
    }
}
