/*
 * Builds and caches the grid table styles for the account-level budget history and email history
 * views, and keeps the note box beside the grid filled from the selected email row. It also runs
 * the actions for the transaction history toolbar: opening link-column values, printing an
 * adjusted statement or a delinquency notice, moving an unposted payment to another batch, and
 * enabling paired buttons and context-menu items. Methods here share grdTranHistory, the cached
 * tables dtbAccountLevelBudget and dtbEmailHistory, and drvHistory, which the email-row handler
 * assigns and SelectedPayMasterID reads. ToggleEmailHistoryView keeps _isEmailHistoryView in step
 * with the layout of the grid's content panel.
 */
#region

using CrystalDecisions.CrystalReports.Engine;

using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Extensions;
using NORDABEX.UMS.Client.Common.Forms;
using NORDABEX.UMS.Client.Common.Forms.Payments;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Common.Cityworks;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Reports;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;


#endregion

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class HistoryControl : ControlPanelUserControlBase
    {
        #region  -  Constructor and Overrides  -

        /// <summary>
        ///     Configures the grid style for viewing Account Level Budget History.
        /// </summary>
        private void ApplyAccountLevelBudgetHistoryGridStyle()
        {
            // Detaches the grid's Navigate handler while the budget view is set up.
            grdTranHistory.Navigate -= grdTranHistory_Navigate;

            // Check to see if table style instance already exists.
            // Do Not Re-Construct the Table Style everytime.
            if (!grdTranHistory.TableStyles.Contains("AccountLevelBudgetHistory"))
            {
                // The mapping name must match the name of the table bound to the grid for this
                // style to apply.
                var tblStyle = new DataGridTableStyle
                {
                    RowHeadersVisible = false,
                    MappingName = "AccountLevelBudgetHistory"
                };

                var colBudgetCustomerHistoryID = new DataGridIntegerColumn { MappingName = "BudgetCustomerHistoryID", HeaderText = "", Width = 0 };

                // The date column has an empty header text.
                var colTranDate = new DataGridDateTimeColumn
                {
                    MappingName = "TranDate",
                    HeaderText = "",
                    Alignment = HorizontalAlignment.Left,
                    Width = 100
                };

                tblStyle.GridColumnStyles.Add(colTranDate);

                var colTranType = new DataGridStringColumn
                {
                    MappingName = "TranType",
                    HeaderText = "Tran. Type",
                    Alignment = HorizontalAlignment.Left,
                    Width = 100
                };

                tblStyle.GridColumnStyles.Add(colTranType);

                var colIsReconciled = new DataGridCheckBoxColumn { MappingName = "IsReconciled", HeaderText = "", Width = 100, ReadOnly = true };

                tblStyle.GridColumnStyles.Add(colIsReconciled);

                // ActualAmount is shown with scale 5, while the budget, difference and balance
                // columns use scale 2.
                var colActualAmount = new DataGridCurrencyColumn { MappingName = "ActualAmount", HeaderText = "", Precision = 15, Scale = 5, Width = 150 };

                tblStyle.GridColumnStyles.Add(colActualAmount);

                var colBudgetAmount = new DataGridCurrencyColumn { MappingName = "BudgetAmount", HeaderText = "", Precision = 15, Scale = 2, Width = 150 };

                tblStyle.GridColumnStyles.Add(colBudgetAmount);

                var colDifferenceAmount = new DataGridCurrencyColumn
                {
                    MappingName = "DifferenceAmount",
                    HeaderText = "Difference",
                    Precision = 15,
                    Scale = 2,
                    Width = 150
                };

                tblStyle.GridColumnStyles.Add(colDifferenceAmount);

                var colCumulativeBalance = new DataGridCurrencyColumn { MappingName = "CumulativeBalance", HeaderText = "", Precision = 15, Scale = 2, Width = 150 };

                colBudgetAmount.HeaderText = "";
                tblStyle.GridColumnStyles.Add(colCumulativeBalance);

                grdTranHistory.TableStyles.Add(tblStyle);

                // Builds a data table from the columns added to this style and keeps it in
                // dtbAccountLevelBudget. Any column not added to the style above is not part of
                // it.
                dtbAccountLevelBudget = grdTranHistory.BuildDataSourceFromGridStyle(tblStyle);
            }
        }

        /// <summary>
        ///     Apply the Email History Grid Style and setting the column widths
        /// </summary>
        private void ApplyEmailHistoryGridStyle()
        {
            // Detaches the Navigate handler, just as the budget view does, before the email layout
            // is applied.
            grdTranHistory.Navigate -= grdTranHistory_Navigate;

            // Check to see if table style instance already exists.
            // Do Not Re-Construct the Table Style everytime.
            if (!grdTranHistory.TableStyles.Contains("EmailHistory"))
            {
                // The style is built once and looked up by its "EmailHistory" mapping name on
                // later calls.
                var tblStyle = new DataGridTableStyle
                {
                    RowHeadersVisible = false,
                    MappingName = "EmailHistory",
                    ColumnHeadersVisible = true
                };

                // The three column widths add up to 902 pixels: 170 for the subject, 90 for the
                // date and 642 for the note.
                DataGridColumnStyle colSubject = new DataGridStringColumn { MappingName = "NoteSubject", Width = 170 };
                tblStyle.GridColumnStyles.Add(colSubject);

                var colEmailDate = new DataGridDateTimeColumn { MappingName = "DateEmailCreated", Width = 90 };
                // Joins the current culture's short date and short time patterns with a space, so
                // en-US shows values like "3/14/2024 2:05 PM".
                colEmailDate.CustomFormat = $"{CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern} {CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern}";
                tblStyle.GridColumnStyles.Add(colEmailDate);

                DataGridColumnStyle colNote = new DataGridStringColumn { MappingName = "Note", Width = 642 };
                tblStyle.GridColumnStyles.Add(colNote);

                grdTranHistory.TableStyles.Add(tblStyle);

                // dtbEmailHistory comes from this style's columns and is built only when the style
                // is first created.
                dtbEmailHistory = grdTranHistory.BuildDataSourceFromGridStyle(tblStyle);
            }

            // Shows the note label and box and shrinks the grid's row span before row selection
            // starts filling the note.
            ToggleEmailHistoryView(visible: true);
            // The handler checks the loaded view itself, so it does nothing while a non-email
            // history is shown.
            grdTranHistory.SelectedRowChange += ShowEmailHistoryNote_SelectedRowChanged;
        }

        private void ShowEmailHistoryNote_SelectedRowChanged()
        {
            try
            {
                // Returns unless the last loaded history is the email view, so rows in other views
                // never touch the note box.
                if (LastLoadedHistoryValue != (int)NORDABEX.UMS.Client.Utils.Enumerations.ControlPanelHistoryView.EmailHistory)
                {
                    return;
                }

                // With no data source or no rows, the note box is cleared so text from an earlier
                // row does not stay on screen.
                if (grdTranHistory.DataSource == null || grdTranHistory.Count == 0)
                {
                    tbNote.Text = string.Empty;
                    return;
                }

                // A position of -1 means the grid has no current row, and the note is left
                // unchanged.
                if (grdTranHistory.Position != -1)
                {
                    // Gets the currency manager for the grid's source and member. Its Current item
                    // is the selected row.
                    var c = grdTranHistory.BindingContext[grdTranHistory.DataSource, grdTranHistory.DataMember];

                    if (c.Count == 0)
                    {
                        tbNote.Text = string.Empty;
                        return;
                    }

                    // Saves the row in drvHistory, which SelectedPayMasterID also reads. If the
                    // current item is not a DataRowView, the cast throws and the catch below
                    // reports the error.
                    drvHistory = (DataRowView)c.Current;

                    // Rows without a Note column leave the previous text in the box.
                    if (drvHistory.Row.HasColumn("Note") && drvHistory != null)
                    {
                        tbNote.Text = drvHistory.Row["Note"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to the user through CustomMessage, with the control's Text as the
                // caption.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Handles the request for opening the web address or email
        /// </summary>
        private void AQ2History_LinkLabelClicked(object sender, LinkColumnClickEventArgs e)
        {
            // The sender is the link-label column that raised the click. Any other sender is
            // ignored.
            var mColumn = sender as DataGridLinkLabelColumn;
            if (mColumn == null)
            {
                return;
            }

            // The grid is reached through the column's table style, and negative cell indexes are
            // rejected before the grid is indexed.
            var mGrid = mColumn.DataGridTableStyle.DataGrid;
            if (mGrid == null || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Convert.ToString turns DBNull into an empty string, so empty cells stop at the next
            // check.
            var mUrl = Convert.ToString(mGrid[e.RowIndex, e.ColumnIndex]);
            if (string.IsNullOrEmpty(mUrl))
            {
                return;
            }

            // Hands the cell text, a web address or email link, to Process.Start to be opened by
            // the system's default handler.
            System.Diagnostics.Process.Start(mUrl);
        }

        #endregion

        #region  -  Private Methods  -

        #region "Menu Item Event Handlers"

        private void cntxAdjustedStatement_Click(object sender, EventArgs e)
        {
            // Only a DataRowView current row has a TranMasterID to read.
            var rowView = grdTranHistory.CurrentRow;

            if (rowView == null || !(rowView is DataRowView))
            {
                return;
            }

            // The cell must hold a boxed long. Any other type, including DBNull, makes this
            // unboxing cast throw, and nothing here catches it.
            var mTranMasterID = (long)((DataRowView)rowView)["TranMasterID"];

            // Prints a statement of account for that transaction, not a duplicate copy.
            PrintStatementCommon(ReportTypeEnum.StatementOfAccount, mTranMasterID, printDuplicate: false);
        }

        #endregion

        #region "SetContextToolbar"

        /// <summary>
        /// Each Set helper keeps a toolbar button and its context-menu twin in the same state. This
        /// one also ties the print-receipt and email-receipt actions to a single flag.
        /// </summary>
        private void SetPrintRcptEnabled(bool enabled)
        {
            btnPrintRcpt.EnableControl(enabled);
            btnEmailRcpt.EnableControl(enabled);
            cntxEmailRcpt.EnableControl(enabled);
            cntxPrintRcpt.EnableControl(enabled);
        }

        private void SetTransferPaymentEnabled(bool enabled)
        {
            btnTransferPayment.EnableControl(enabled);
            cntxTransferPayment.EnableControl(enabled);
        }

        private void SetAdjustBillEnabled(bool enabled)
        {
            btnAdjustBill.EnableControl(enabled);
            cntxAdjustBill.EnableControl(enabled);
        }

        private void SetPrintEnabled(bool enabled)
        {
            btnPrint.EnableControl(enabled);
            cntxPrint.EnableControl(enabled);
        }

        private void SetStatementEnabled(bool enabled)
        {
            // The normal and duplicate statement actions are always enabled or disabled together.
            btnStatement.EnableControl(enabled);
            btnStatementDuplicate.EnableControl(enabled);
            cntxStatement.EnableControl(enabled);
            cntxStatementDuplicate.EnableControl(enabled);
        }

        private void SetEmailStatementEnabled(bool enabled)
        {
            btnEmailStatement.EnableControl(enabled);
            cntxEmailStatement.EnableControl(enabled);
        }

        private void SetAdjustEnabled(bool enabled)
        {
            btnAdjust.EnableControl(enabled);
            cntxAdjust.EnableControl(enabled);
        }

        private void SetNsfEnabled(bool enabled)
        {
            btnNsf.EnableControl(enabled);
            cntxNsf.EnableControl(enabled);
        }

        private void SetReinstateBadDebtEnabled(bool enabled)
        {
            btnReinstateBadDebt.EnableControl(enabled);
            cntxReinstateBadDebt.EnableControl(enabled);
        }

        private void SetRefundEnabled(bool enabled)
        {
            btnRefund.EnableControl(enabled);
            cntxRefund.EnableControl(enabled);
        }

        private void SetDeleteUnpostedPaymentEnabled(bool enabled)
        {
            btnDeleteUnpostedPayment.EnableControl(enabled);
            cntxDeleteUnpostedPayment.EnableControl(enabled);
        }

        /// <summary>
        /// The activity form and minimum permission of the adjust button and menu item are set in
        /// pairs so the two stay in step.
        /// </summary>
        private void SetAdjustActivityForm(UMSActivity activity)
        {
            btnAdjust.ActivityForm = activity;
            cntxAdjust.ActivityForm = activity;
        }

        private void SetAdjustMinPermission(AccessPermission permission)
        {
            btnAdjust.MinPermission = permission;
            cntxAdjust.MinPermission = permission;
        }

        private void SetAdjustText(string value)
        {
            btnAdjust.Text = value;
            cntxAdjust.Text = value;
        }

        private void SetPrintActivityForm(UMSActivity activity)
        {
            btnPrint.ActivityForm = activity;
            cntxPrint.ActivityForm = activity;
        }

        private void SetChangeBatchEnabled(bool enabled)
        {
            btnChangeBatch.EnableControl(enabled);
            cntxChangeBatch.EnableControl(enabled);
        }

        private void SetPreviewLedgerEntries(bool enabled)
        {
            btnPreviewLedgerEntries.EnableControl(enabled);
            cntxPreviewLedgerEntries.EnableControl(enabled);
        }

        /// <summary>
        /// The adjusted statement exists only as a context-menu item, with no toolbar button.
        /// </summary>
        private void SetAdjustedStatementEnabled(bool enabled)
        {
            cntxAdjustedStatement.EnableControl(enabled);
        }

        private void SetDelinquencyEnabled(bool enabled)
        {
            btnPrintDelinquency.EnableControl(enabled);
            cntxPrintDelinquency.EnableControl(enabled);
        }

        #endregion

        private void btnChangeBatch_Click(object sender, EventArgs e)
        {
            try
            {
                // The batch picker opens as the ChangeBatch activity and lists only the current
                // user's batches.
                var batchForm = new BatchManagement();
                batchForm.FormID = (int)UMSActivity.ChangeBatch;
                batchForm.DisplayOnlyUserBatch = true;

                // The value is -1 when no history row has been selected.
                var payMasterID = SelectedPayMasterID;

                var paymentToAssign = WcfFactoryController.Invoke<IPayment, Payment>(p => p.FetchPayment(payMasterID));

                if (paymentToAssign != null)
                {
                    // For cash, check, credit or EFT debit card payments, the batch list is
                    // filtered to the payment date. Other methods show batches of every date.
                    if (paymentToAssign.PayMethodDetails.Any(x => x.PayMethod.CorePayMethod == CorePayMethod.Cash
                                                                  || x.PayMethod.CorePayMethod == CorePayMethod.Check
                                                                  || x.PayMethod.CorePayMethod == CorePayMethod.Credit
                                                                  || x.PayMethod.CorePayMethod == CorePayMethod.EFTDebitCard))
                    {
                        batchForm.BatchFilterDate = paymentToAssign.PaymentDate;
                    }
                }

                // The dialog is modal and centred on the parent form when there is one, or on the
                // screen otherwise.
                if (ParentForm != null)
                {
                    batchForm.StartPosition = FormStartPosition.CenterParent;
                    batchForm.ShowDialog(ParentForm);
                }
                else
                {
                    batchForm.StartPosition = FormStartPosition.CenterScreen;
                    batchForm.ShowDialog();
                }

                var batchId = 0;
                // A BatchID of 0 means the user closed the dialog without choosing a batch.
                if (batchForm.BatchID != 0)
                {
                    batchId = batchForm.BatchID;
                    // A change needs a real payment id, which must be greater than 0 and so
                    // excludes -1, and the change-batch permission.
                    if (payMasterID > 0 && HasChangeBatchPermission)
                    {
                        if (paymentToAssign != null)
                        {
                            // Picking the payment's current batch ends the method without a server
                            // call. The finally block still reloads the history.
                            if (paymentToAssign.Batch != null && paymentToAssign.Batch.BatchID == batchId)
                            {
                                return;
                            }

                            // Only the date parts are compared. When the batch date differs from
                            // the payment date, the user must answer Yes to continue.
                            if (paymentToAssign.PaymentDate.Date != batchForm.BatchDate.Date)
                            {
                                var confirmationMessage = ResourceHolder.GetMessage(ClientExceptionName.PaymentDateAndBatchDateMismatch).ToString();
                                if (MessageBox.Show(this, confirmationMessage, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                                    == DialogResult.No)
                                {
                                    return;
                                }
                            }

                            // Asks the service to move the unposted payment to the chosen batch,
                            // recording the current user.
                            WcfFactoryController.Invoke<IPayment>(p => p.ChangeBatchForUnpostedPayment(paymentToAssign, batchId, NORDABEXInit.UserIDNo));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // LoadHistory runs on every way out of this method, including early returns and
                // errors, so the grid always shows the server's current state.
                LoadHistory();
            }
        }

        /// <summary>
        /// Gives -1 when no row has been stored in drvHistory.
        /// </summary>
        private long SelectedPayMasterID => drvHistory?.GetValue<long>("PayMasterID") ?? -1;

        #endregion

        #region Dispose()

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed child objects, the designer components and tscHistory, are disposed only
            // when disposing is true. Base disposal runs in every case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            if (disposing)
            {
                tscHistory.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void btnPrintDelinquency_Click(object sender, EventArgs e)
        {
            try
            {
                var rowView = grdTranHistory.CurrentRow;

                if (rowView == null || !(rowView is DataRowView))
                {
                    return;
                }

                // TranDate and TotalAmount are unboxed as DateTime and decimal, so a DBNull or a
                // different type throws and the catch blocks report it.
                var tranType = ((DataRowView)rowView)["TranType"];
                var tranDate = (DateTime)((DataRowView)rowView)["TranDate"];
                var transAmount = (decimal)((DataRowView)rowView)["TotalAmount"];

                var objReportDoc = new ReportDocument();

                var objReportBase = new NordabexReportBaseForm(true);

                // The user's filter options are kept in dsReportFilter. The calls below allow it
                // to be null and then pass a null XML filter.
                dsReportFilter = RaiseRequestLimitOptions();

                var reportType = ReportTypeEnum.NoReportSelected;

                // Maps the transaction type text to a notice report. Any other type leaves
                // NoReportSelected, which is still passed to GetReportDocument.
                switch (tranType as string)
                {
                    case "Penalty":
                        reportType = ReportTypeEnum.PenaltyNotice;
                        break;
                    case "Interest":
                        reportType = ReportTypeEnum.InterestNotice;
                        break;
                    case "Shutoff":
                        reportType = ReportTypeEnum.Shutoff;
                        break;
                    case "Tax Lien":
                        reportType = ReportTypeEnum.HoldOffNotice;
                        break;
                    // Both collection types print the same collection notice.
                    case "Collection Write-Off":
                    case "Collections Sold":
                        reportType = ReportTypeEnum.CollectionNotice;
                        break;
                }

                objReportDoc = Utilities.GetReportDocument((int)reportType, NORDABEXInit.CompanyID);

                // If no report document is found for the type and company, nothing is printed and
                // no message is shown.
                if (objReportDoc != null)
                {
                    RemoteObjects.Invoke<IReport>(objReport =>
                    {
                        objReport.GetReportListDetail((int)reportType);

                        var dtReport = new DataSet();
                        // Collection notices are queried by the transaction amount. Every other
                        // notice is queried by the transaction date, with suppressed notices
                        // included but suppression not applied.
                        if (reportType == ReportTypeEnum.CollectionNotice)
                        {
                            dtReport = objReport.GetReportDataForCollectionNotice((int)reportType,
                                                                                  NORDABEXInit.CompanyID,
                                                                                  dsReportFilter?.GetXml(),
                                                                                  Utilities.ReportQueryID,
                                                                                  transAmount);
                        }
                        else
                        {
                            dtReport = objReport.GetReportDataForNotices((int)reportType,
                                                                         NORDABEXInit.CompanyID,
                                                                         dsReportFilter?.GetXml(),
                                                                         tranDate,
                                                                         printDuplicate: false,
                                                                         ReportQueryID: Utilities.ReportQueryID,
                                                                         IncludeWaivedfee: false,
                                                                         includeSuppressed: true,
                                                                         allowSuppression: false);
                        }

                        // Shows the report with the fetched data and filters, with
                        // ReportAction.None.
                        objReportBase.GenerateReport(ReportAction.None, dtReport, objReportDoc, dsReportFilter);
                    });
                }
            }
            catch (FacadeException Ex)
            {
                // Service facade errors show their own message. Any other exception is formatted
                // through CustomMessage.
                MessageBox.Show(this, Ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///     Toggles whether the Email History View should be displayed to a user
        /// </summary>
        /// <param name="visible">Email History View enabled</param>
        private void ToggleEmailHistoryView(bool visible)
        {
            // Returns when the state is unchanged, which avoids a needless layout pass when the
            // email view is applied again.
            if (_isEmailHistoryView == visible)
            {
                return;
            }

            _isEmailHistoryView = visible;

            // Layout is suspended so the span change and the visibility changes are applied in one
            // layout pass.
            _tscHistoryContentPanel.SuspendLayout();
            // In the email view the grid spans one row of the panel, leaving room for the note
            // label and box. Otherwise it spans three rows.
            _tscHistoryContentPanel.SetRowSpan(grdTranHistory, _isEmailHistoryView ? 1 : 3);
            lblNote.Visible = tbNote.Visible = _isEmailHistoryView;
            _tscHistoryContentPanel.ResumeLayout();
        }
    }
}
