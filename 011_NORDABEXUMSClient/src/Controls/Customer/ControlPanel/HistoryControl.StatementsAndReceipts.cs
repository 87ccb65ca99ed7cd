/*
 * Builds and shows the reports reached from the customer history: statement previews, payment
 * receipts sent to a printer or by email, and the grid layouts for the transaction history and
 * aged receivables tables. Statements flow from PrintStatementCommon into GetStatementReportData,
 * which rebuilds the shared dsReportFilter set, adds a one-row statement table and asks the remote
 * IReport service for data. Receipts read PayMasterID from the current drvHistory row, fetch the
 * receipt data remotely and let SetParams fill the report parameters through the form's
 * SetParameters delegate. After a successful print, or once the contact wizard has been opened for
 * an email, the payment's receipt is fetched again and flagged. The two grid style methods add
 * their table style to grdTranHistory only once, keyed by mapping name.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using MailMessage = NORDABEX.UMS.Shared.Models.Common.MailMessage;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class HistoryControl: ControlPanelUserControlBase
    {
        #region [ Private Methods ]
            /// <summary>
            /// Loads the company's template for statementType and, only if one is found, fetches
            /// the data and opens it in a preview owned by the containing form. tranmasterID and
            /// printDuplicate are passed straight through to GetStatementReportData. Any
            /// FacadeException shows its own text; every other exception is shown through
            /// CustomMessage, so nothing escapes to the caller.
            /// </summary>
            private void PrintStatementCommon(ReportTypeEnum statementType, long? tranmasterID = null, bool printDuplicate = false)
            {
                try
                {
                    ReportDocument itcStatement = new ReportDocument();
                    NordabexReportBaseForm objReportBase = new NordabexReportBaseForm(true);
                    // Only the document returned here is used. A null result skips the data call
                    // and the preview entirely.
                    itcStatement = Utilities.GetReportDocument((int)statementType,  NORDABEXInit.CompanyID, 0);
                    if (itcStatement != null)
                    {
                        // This call also replaces dsReportFilter as a side effect. It must
                        // therefore run before GenerateReport, which receives that set as its
                        // filter argument.
                        DataSet dsStatementData = GetStatementReportData(statementType, tranmasterID, printDuplicate);
                        objReportBase.OpenForm = this.FindForm();
                        // The filter set passed here already holds the tblStatement table added
                        // during the data fetch, so the preview sees the same statement ID the
                        // data was built for.
                        objReportBase.GenerateReport(ControlEnumerations.ReportAction.Preview, dsStatementData, itcStatement, dsReportFilter);
                    }
                }
                catch (FacadeException fe)
                {
                    // Service-layer failures carry a message that is meant to be shown as it is.
                    MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // Any other failure is shown here, including an empty statement list or a null
                    // tranmasterID on the Adjust Bill path.
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Reassigns dsReportFilter from RaiseRequestLimitOptions and appends a one-row
            /// tblStatement table holding the chosen statement ID. It then sends the set's XML to
            /// the remote report service. The 254 case uses the adjusted-statement call with the
            /// latest statement's date; every other type uses the standard statement call with
            /// dtStatementDate.
            /// </summary>
            private DataSet GetStatementReportData(ReportTypeEnum statementType, long? tranmasterID = null, bool printDuplicate = false)
            {
                // Everything below adds to the set returned here, and the caller reads
                // dsReportFilter after this method returns.
                dsReportFilter = this.RaiseRequestLimitOptions();;

                // Stays 0 unless the 254 branch picks an ID. The other branch writes
                // intStatementID to the row instead.
                int stmtID = 0;

                //Create a table for cluding the StatementID in the Report Dataset and add the StatementID to the table
                DataTable dtbReportFilterStmtID = new DataTable("tblStatement");
                // GetXml writes the table and column names as element names, so renaming either
                // changes the XML sent to the service.
                dtbReportFilterStmtID.Columns.Add("StatementID", typeof(int));

                DataRow dr = dtbReportFilterStmtID.NewRow();

                if ((int)statementType == 254) // Adjust Bill
                {
                    // Field<int?> turns DBNull into null, so rows without a statement are dropped
                    // before the IDs are de-duplicated. Example: StatementID values 12, 12,
                    // DBNull, 15 give the list [12, 15].
                    var lstStmtIDs = dtbAccountHist.AsEnumerable().Where(r => r.Field<int?>("StatementID") != null).Select(i => i.Field<int>("StatementID")).Distinct().ToList();

                    // Takes the highest ID; with [12, 15] this gives 15. An empty list makes Max
                    // throw InvalidOperationException, which reaches the general catch in
                    // PrintStatementCommon.
                    stmtID = lstStmtIDs.Max();

                    dr["StatementID"] = stmtID;
                }
                else
                {
                    // For every type other than 254, the statement ID comes from the
                    // intStatementID field, not from the history table.
                    dr["StatementID"] = intStatementID;
                }


                // The row only becomes part of the table here. Without this call the XML would
                // carry an empty tblStatement.
                dtbReportFilterStmtID.Rows.Add(dr);

                dsReportFilter.Tables.Add(dtbReportFilterStmtID);
                // Commits the added table and row, so the set has no pending changes when it is
                // serialised below.
                dsReportFilter.AcceptChanges();

                // Passed as false in both remote calls below.
                bool blnPreviewAdjusted = false;

                if ((int)statementType == 254) // Adjust Bill
                {

                    // Reads the date of the statement picked above. stmtID came from this same
                    // table, so at least one row matches. If those rows hold different dates, the
                    // first one in table order wins. Field<DateTime> throws if the matching
                    // StatementDate is DBNull.
                    DateTime stmtDate = dtbAccountHist.AsEnumerable().Where(r => r.Field<int?>("StatementID") == stmtID).Select(r => r.Field<DateTime>("StatementDate")).Distinct().FirstOrDefault();

                    // The same date is passed as both range bounds. tranmasterID.Value throws
                    // InvalidOperationException when no ID was given, so any caller using the 254
                    // type must supply one.
                    return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetAdjustedStatementReportData(254, NORDABEXInit.CompanyID, dsReportFilter.GetXml(), true, true, true, false, blnPreviewAdjusted, stmtDate, stmtDate, Utilities.ReportQueryID, true, true, false, tranmasterID.Value, false));
                }
                else
                {
                    // Sends ReportTypeEnum._88 whatever statementType was, and uses
                    // dtStatementDate for both dates. printDuplicate only has an effect in this
                    // branch, and tranmasterID is not used here.
                    return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetStatementReportData((int)(ReportTypeEnum._88), NORDABEXInit.CompanyID, dsReportFilter.GetXml(), true, true, true, printDuplicate, blnPreviewAdjusted, dtStatementDate, dtStatementDate, Utilities.ReportQueryID, true, true, false, false));
                }
            }

            /// <summary>
            /// Prints the receipt for the payment in the current history row, without a preview. If
            /// the form reports success, it marks that payment's receipt as printed. Errors are
            /// shown in message boxes in the same way as for statements.
            /// </summary>
            private void PrintReceipt()
            {
                try
                {
                    // The using block disposes the report form once printing and flagging are
                    // done, even when an exception is thrown.
                    using (NordabexReportBaseForm objReportBase = new NordabexReportBaseForm(true))
                    {
                        objReportBase.ShowPrintDialog = false;
                        // The delegate is kept in a local so the same instance can be removed at
                        // the end; a new lambda there would not match and would not be removed.
                        // SetParams runs against this form whenever the form invokes
                        // SetParameters.
                        NordabexReportBaseForm.SetObjectParams setObjectParams = () => this.SetParams(objReportBase);
                        objReportBase.SetParameters += setObjectParams;
                        objReportBase.OpenForm = this.FindFormEx();
                        objReportBase.Text = "";
                        // This is a per-user setting read for AccessManager.UserIDNo. When it is
                        // null or empty, the print dialog is switched back on so the user can pick
                        // a printer.
                        string receiptPrinter = ClientSettingsManager.GetApplicationSettingValue("ReceiptPrinter", AccessManager.UserIDNo);
                        if (!string.IsNullOrEmpty(receiptPrinter))
                        {
                            objReportBase.PrinterName = receiptPrinter;
                        }
                        else
                        {
                            objReportBase.ShowPrintDialog = true;
                        }

                        ReportDocument objRptDoc = null;
                        objRptDoc = Utilities.GetReportDocument((int)ReportTypeEnum._19, NORDABEXInit.CompanyID, 0); //Payment Receipt Report
                        if (objRptDoc != null)
                        {
                            // PayMasterID ties the receipt data to the later IsPrinted update, so
                            // both act on the same payment.
                            long PayMasterID = drvHistory.GetValue<long>("PayMasterID");
                            var dsReceiptData = RemoteObjects.Invoke<IPaymentsUtils, DataSet>(r => r.GetReceiptData(PayMasterID, Utilities.ReportQueryID));
                            // The receipt data set is passed both as the report data and as the
                            // filter argument.
                            objReportBase.GenerateReport(ControlEnumerations.ReportAction.Print, dsReceiptData, objRptDoc, dsReceiptData);

                            //Mark Receipt as 'IsPrinted' after print is successful to give option to reprint if it wasn't.
                            if (objReportBase.PrintSuccessful)
                            {
                                // The payment is fetched again so the update sends its current
                                // receipt. If either the payment or its receipt is null, no update
                                // is made.
                                Payment PaymentDetails = RemoteObjects.Invoke<IPayment, Payment>(r => r.FetchPayment(PayMasterID));
                                if (PaymentDetails != null && PaymentDetails.Receipt != null)
                                {
                                    PaymentDetails.Receipt.IsPrinted = true;
                                    RemoteObjects.Invoke<IPaymentsUtils, PaymentReceipt>(r => r.UpdateReceiptIsPrinted(PaymentDetails.Receipt));
                                }
                            }
                        }
                        // Removes the handler before the form is disposed. If an exception is
                        // thrown earlier, this line is skipped, but the using block still disposes
                        // the form.
                        objReportBase.SetParameters -= setObjectParams;
                    }
                }
                catch (FacadeException fe)
                {
                    MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Renders the receipt for the current history row to a PDF and wraps it as a mail
            /// attachment. It deletes the temporary file and then, if the customer contact wizard
            /// is available, opens that wizard with the address, subject, body and attachment
            /// filled in, and flags the receipt as emailed.
            /// </summary>
            private void EmailReceipt()
            {
                // The address, subject and body are read before the try block, so a failure in
                // these lookups is not caught by the handlers below.
                string email = GetCustomerEmailAddress();
                string subject = ResourceHolder.GetString("EmailReceiptSubject");
                string body = ResourceHolder.GetString("EmailReceiptBody");

                try
                {
                    using (NordabexReportBaseForm objReportBase = new NordabexReportBaseForm(true))
                    {
                        objReportBase.ShowPrintDialog = false;
                        NordabexReportBaseForm.SetObjectParams setObjectParams = () => this.SetParams(objReportBase);
                        objReportBase.SetParameters += setObjectParams;
                        objReportBase.OpenForm = this.FindFormEx();
                        objReportBase.Text = "";

                        ReportDocument objRptDoc = null;
                        objRptDoc = Utilities.GetReportDocument((int)(ReportTypeEnum._19), NORDABEXInit.CompanyID, 0); //Payment Receipt Report
                        if (objRptDoc != null)
                        {
                            long PayMasterID = drvHistory.GetValue<long>("PayMasterID");
                            var dsReceiptData = RemoteObjects.Invoke<IPaymentsUtils, DataSet>(r => r.GetReceiptData(PayMasterID, Utilities.ReportQueryID));
                            // Returns the path of the generated PDF; that path is the only link to
                            // the attachment built next.
                            string strReportFileName = objReportBase.GenerateReportPdf(ControlEnumerations.ReportAction.Email, dsReceiptData, objRptDoc, dsReceiptData, email, body, subject, false);

                            // The attachment is built while the PDF still exists; the file is
                            // deleted a few lines below.
                            var attachment = AttachmentViewModel.Create(strReportFileName).Model;
                            var message = new MailMessage();
                            message.To = email;
                            message.Subject = subject;
                            message.Body = body;
                            // The attachment's display name comes from resources, not from the
                            // temporary file's path.
                            attachment.FileName = ResourceHolder.GetString("PaymentReceiptFile");
                            message.Attachments = new ModelCollection<AttachmentModel>();
                            message.Attachments.Add(attachment);

                            var mailMessageViewModel = new MailMessageViewModel(message);

                            // The temporary PDF is removed whichever branch follows, including
                            // when the wizard is not shown.
                            if (File.Exists(strReportFileName))
                            {
                                File.Delete(strReportFileName);
                            }

                            // The wizard is only opened while the toolbar Save button is disabled.
                            // Otherwise an error is shown and the receipt is not flagged.
                            if (CustomerControlPanel.tsbSave.Enabled == false)
                            {
                                CustomerContactWizardController.Show(UMSActivity.EmailReceipt, true, customerID: CustomerID, locationID: LocationID, emailAddress: email, accountNo: AccountNumber, locationNo: LocationNumber, subject: message.Subject, messagebody: message.Body, attachment: attachment);
                                // The IsEmailed flag is set right after Show returns, whatever the
                                // wizard's outcome. As with printing, a null payment or receipt
                                // skips the update.
                                Payment PaymentDetails = RemoteObjects.Invoke<IPayment, Payment>(r => r.FetchPayment(PayMasterID));
                                if (PaymentDetails != null && PaymentDetails.Receipt != null)
                                {
                                    PaymentDetails.Receipt.IsEmailed = true;
                                    RemoteObjects.Invoke<IPaymentsUtils, PaymentReceipt>(r => r.UpdateReceiptIsEmailed(PaymentDetails.Receipt));
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.CustomerContactNotAvailable), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // Removes the handler added above. This only happens when a template
                            // was found.
                            objReportBase.SetParameters -= setObjectParams;
                        }
                    }
                }
                catch (FacadeException fe)
                {
                    MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Fills each known parameter on the form's report if that parameter exists, and skips
            /// names the template lacks. Each parameter is cleared and then given exactly one
            /// discrete value. The values come from AccountNumber, LocationNumber and columns of
            /// the current drvHistory row. Customer name, cheque number, total due, amount
            /// tendered, change and the first and last name parameters always get an empty string.
            /// </summary>
            private void SetParams(NordabexReportBaseForm objReportBase)
            {
                ////Set Params
                ParameterField paramfield = objReportBase.Report.ParameterFields.Find("prmAccountNumber", null);
                ParameterDiscreteValue discretevalue = null;
                if (paramfield != null)
                {
                    // Clearing first keeps the parameter at a single value even if the form
                    // invokes this method more than once.
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = AccountNumber;
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmLocationNumber", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = LocationNumber;
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmCustomerName", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // Set to an empty string, as are several fields below, so those fields print
                    // blank on the receipt.
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmPayTranID", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // Convert.ToString turns DBNull into an empty string, so a missing PayTranID
                    // prints blank rather than failing.
                    discretevalue.Value = Convert.ToString(drvHistory["PayTranID"]);
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("pdtPaymentDate", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // Unlike the string conversions, Convert.ToDateTime throws
                    // InvalidCastException on DBNull, so the row must hold a PaymentDate.
                    discretevalue.Value = Convert.ToDateTime(drvHistory["PaymentDate"]);
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmPaidWith", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // Fed from the PayMethod column; DBNull becomes an empty string.
                    discretevalue.Value = Convert.ToString(drvHistory["PayMethod"]);
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmChequeNumber", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmTotalDue", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmPaymentAmount", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // The amount is passed as text in the current culture's format, not as a
                    // number.
                    discretevalue.Value = Convert.ToString(drvHistory["PaymentAmount"]);
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmAmountTendered", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmChange", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmPaidWithTypeID", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    // This parameter is fed from the PaymentDistributionID column of the history
                    // row.
                    discretevalue.Value = Convert.ToString(drvHistory["PaymentDistributionID"]);
                    paramfield.CurrentValues.Add(discretevalue);
                }

                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmCustomerLName", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }
                paramfield = null;
                paramfield = objReportBase.Report.ParameterFields.Find("prmCustomerFName", null);
                if (paramfield != null)
                {
                    paramfield.CurrentValues.Clear();
                    discretevalue = null;
                    discretevalue = new ParameterDiscreteValue();
                    discretevalue.Value = "";
                    paramfield.CurrentValues.Add(discretevalue);
                }
            }

            /// <summary>
            /// Reloads the history grid first and then asks the owner to refresh the utility
            /// information.
            /// </summary>
            private void RefreshTransactionHistoryAndAccountInfo()
            {
                this.PopulateTransactionHistory();
                this.RaiseRequestPopulateUtilityInfo();
            }

            /// <summary>
            /// Defines the Formatting for the Transaction History grid
            /// </summary>
            private void ApplyTransactionHistoryGridStyle()
            {
                // Both style methods detach the Navigate handler, and neither of them attaches it
                // again.
                this.grdTranHistory.Navigate -= new NavigateEventHandler(this.grdTranHistory_Navigate);

                // A style is only built when none with this mapping name exists yet, so later
                // calls just detach the handler. The DataGrid style collection rejects a second
                // style with the same mapping name.
                if (!this.grdTranHistory.TableStyles.Contains("AccountHistory"))
                {
                    DataGridTableStyle dbtls = new DataGridTableStyle();
                    dbtls.RowHeadersVisible = false;
                    // This must match the name of the bound table exactly, or the grid falls back
                    // to its default layout.
                    dbtls.MappingName = "AccountHistory";
                    DataGridColumnStyle dc = new DataGridIntegerColumn();
                    dc.MappingName = "TranMasterID";
                    // A zero width hides the column while keeping TranMasterID in the style.
                    dc.Width = 0;
                    dbtls.GridColumnStyles.Add(dc);

                    DataGridDateTimeColumn ddtc = new DataGridDateTimeColumn();
                    ddtc.MappingName = "TranDate";
                    // The header is left blank; the intended text is kept only in the trailing
                    // comment.
                    ddtc.HeaderText = "";//"Transaction Date";                    
                    ddtc.Width = 100;
                    dbtls.GridColumnStyles.Add(ddtc);

                    DataGridColumnStyle ddc = new DataGridStringColumn();
                    ddc.MappingName = "TranType";
                    ddc.HeaderText = "";//"Transaction Type";                    
                    ddc.Width = 120;
                    dbtls.GridColumnStyles.Add(ddc);

                    DataGridStringColumn dgsc = new DataGridStringColumn();
                    dgsc.DataAlignment = HorizontalAlignment.Center;
                    dgsc.MappingName = "Posted";
                    dgsc.HeaderText = "";//"Posted";                    
                    dgsc.Width = 60;
                    dbtls.GridColumnStyles.Add(dgsc);

                    DataGridColumnStyle ref1 = new DataGridStringColumn();
                    ref1.MappingName = "Reference";
                    ref1.HeaderText = "";//"Reference";                    
                    ref1.Width = 210;
                    dbtls.GridColumnStyles.Add(ref1);

                    DataGridColumnStyle adjreason = new DataGridStringColumn();
                    adjreason.MappingName = "AdjReason";
                    adjreason.HeaderText = "";//"Reason";                    
                    adjreason.Width = 212;
                    dbtls.GridColumnStyles.Add(adjreason);

                    DataGridCurrencyColumn ddc1 = new DataGridCurrencyColumn();
                    ddc1.MappingName = "TotalAmount";
                    ddc1.HeaderText = "";//"Total Amount";                    
                    ddc1.Width = 100;
                    dbtls.GridColumnStyles.Add(ddc1);

                    DataGridCurrencyColumn ddc2 = new DataGridCurrencyColumn();
                    ddc2.MappingName = "Balance";
                    ddc2.HeaderText = "";//"Balance";                    
                    ddc2.Width = 100;
                    dbtls.GridColumnStyles.Add(ddc2);

                    this.grdTranHistory.TableStyles.Add(dbtls);

                    // Runs only on the first build, right after the style is registered.
                    this.grdTranHistory.BuildDataSourceFromGridStyle(dbtls);
                }
            }

            /// <summary>
            /// Builds the aged receivables layout once: a service column followed by seven currency
            /// columns that share the same precision and scale. The trailing Balance column is
            /// slightly wider than the others.
            /// </summary>
            private void ApplyAgedReceivablesGridStyle()
            {
                this.grdTranHistory.Navigate -= new NavigateEventHandler(this.grdTranHistory_Navigate);

                if (!this.grdTranHistory.TableStyles.Contains("AgedRecievables"))
                {
                    DataGridTableStyle dbtls = new DataGridTableStyle();
                    dbtls.RowHeadersVisible = false;
                    // The mapping name is spelled exactly as the table it binds to must be named.
                    dbtls.MappingName = "AgedRecievables";
                    DataGridColumnStyle dc = new DataGridStringColumn();
                    dc.MappingName = "Service";
                    dc.Width = 120;
                    dbtls.GridColumnStyles.Add(dc);

                    DataGridCurrencyColumn ddc1 = new DataGridCurrencyColumn();
                    ddc1.MappingName = "Current";
                    ddc1.HeaderText = "";//"Current";
                    // Every currency column in this layout sets Precision 15 and Scale 5; the
                    // transaction history layout sets neither.
                    ddc1.Precision = 15;
                    ddc1.Scale = 5;
                    ddc1.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc1);

                    DataGridCurrencyColumn ddc2 = new DataGridCurrencyColumn();
                    ddc2.MappingName = "Amount1";
                    ddc2.HeaderText = "";//"Amount1";
                    ddc2.Precision = 15;
                    ddc2.Scale = 5;
                    ddc2.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc2);

                    DataGridCurrencyColumn ddc3 = new DataGridCurrencyColumn();
                    ddc3.MappingName = "Amount2";
                    ddc3.HeaderText = "";//"Amount2";
                    ddc3.Precision = 15;
                    ddc3.Scale = 5;
                    ddc3.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc3);

                    DataGridCurrencyColumn ddc4 = new DataGridCurrencyColumn();
                    ddc4.MappingName = "Amount3";
                    ddc4.HeaderText = "";//"Amount3";
                    ddc4.Precision = 15;
                    ddc4.Scale = 5;
                    ddc4.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc4);

                    DataGridCurrencyColumn ddc5 = new DataGridCurrencyColumn();
                    ddc5.MappingName = "Amount4";
                    ddc5.HeaderText = "";//"Amount4";
                    ddc5.Precision = 15;
                    ddc5.Scale = 5;
                    ddc5.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc5);

                    DataGridCurrencyColumn ddc6 = new DataGridCurrencyColumn();
                    ddc6.MappingName = "Amount5";
                    ddc6.HeaderText = "";//"Amount5";
                    ddc6.Precision = 15;
                    ddc6.Scale = 5;
                    ddc6.Width = 110;
                    dbtls.GridColumnStyles.Add(ddc6);

                    DataGridCurrencyColumn ddc7 = new DataGridCurrencyColumn();
                    ddc7.MappingName = "Balance";
                    ddc7.HeaderText = "";//"Balance";
                    ddc7.Precision = 15;
                    ddc7.Scale = 5;
                    // Balance is 122 wide, while the other amount columns are 110.
                    ddc7.Width = 122;
                    dbtls.GridColumnStyles.Add(ddc7);

                    this.grdTranHistory.TableStyles.Add(dbtls);

                    // As with the history layout, this runs only when the style is first added.
                    this.grdTranHistory.BuildDataSourceFromGridStyle(dbtls);
                }
            }


            #endregion
            #region [ Properties ]
            #endregion

            #region [ Events ]
            #endregion

            #region [ Events Handlers ]
            #endregion

    }
}
