/*
 * Searches for general-ledger transactions and exports them through a server-side accounting
 * interface, then reports the outcome in the form. OnProcessStart sets ProcessType to Export, runs
 * the online-account checks when that package type is selected, and calls ProcessAsync.
 * ProcessAsync and SearchAsync both send an AccountingExportParameter to
 * ProcessAccountingInterface. When the work finishes, OnProcessCompleted routes the result by
 * ProcessType to OnSearchCompleted or OnExportCompleted. The fields dsGLTransactions and
 * dtbGLTransactions carry the search result into the export, and the export handlers read the row
 * count of dtbGLTransactions before OnExportCompleted clears it.
 */
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordabex.Ums.Client.ServiceProvider;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
    {

        #region Overriden Methods

        protected override Guid OnProcessStart()
        {
            // ProcessType is set before any check so that OnProcessCompleted treats the finished
            // job as an export, and so that the parameter built in ProcessAsync carries Export.
            ProcessType = GlExportProcessType.Export;
            // Enum.Parse throws when the combo value is not a GLInterfaceType member name or
            // number, so the package combo must hold such values.
            var selectedPackageInterfaceType = (GLInterfaceType)Enum.Parse(typeof(GLInterfaceType), lcgPackageType.ComboBoxSelectedValue.ToString());
            if (selectedPackageInterfaceType == GLInterfaceType.CunifyQuickBooksOnline)
            {
                // The online path needs the selected package row to carry an integer QBOConfigID;
                // the direct cast throws if that column holds DBNull or another type.
                var selectedPackageRow = GetSelectedPackageRow();
                var accountingID = (int)selectedPackageRow["QBOConfigID"];
                var config = WcfFactoryController.Invoke<IProcess, QBOConfiguration>(p => p.GetQBOConfiguration(accountingID));
                // The export stops here unless a configuration exists and has both a company ID
                // and an authorization redirect URL. An empty string fails the check just as null
                // does.
                if (config is null || string.IsNullOrEmpty(config.QBOCompanyID) || string.IsNullOrEmpty(config.AuthRedirectURL))
                {
                    var message = Globalization.GetMessage(ClientExceptionName.Gl_Export_NoInfoEntered);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return base.OnProcessStart();
                }

                // The starting value None is never used to decide anything: the catch block
                // returns, and a successful call overwrites it.
                var qboStatus = QBOStatus.None;
                try
                {
                    Publisher.Debug("Checking QBO subscription status.");
                    // A failed status call is logged and shown, and OnProcessStart then returns
                    // base.OnProcessStart() instead of starting ProcessAsync.
                    qboStatus = WcfFactoryController.Invoke<IProcess, QBOStatus>(p => p.CheckQBOStatus(config.QBOConfigID, AccessManager.UserIDNo));
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return base.OnProcessStart();
                }

                Publisher.Debug("QBO subscription status: " + qboStatus);

                // NotFound, NeedsAuthenticationSilent, None and Expired each show their own
                // message and stop. Any other status reaches the export below.
                if (qboStatus == QBOStatus.NotFound)
                {
                    var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_AccountNotFoundOnCunify);
                    MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return base.OnProcessStart();
                }
                else if (qboStatus == QBOStatus.NeedsAuthenticationSilent)
                {
                    var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_UserNeedsAuthenticationSilent);
                    MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return base.OnProcessStart();
                }
                else if (qboStatus == QBOStatus.None || qboStatus == QBOStatus.Expired)
                {
                    var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_NeedsAuthentication);
                    MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return base.OnProcessStart();
                }

                // qboConfigIDSelected is assigned only on this path, and ProcessAsync sends it as
                // ConfigID for both QuickBooks interface types.
                this.qboConfigIDSelected = accountingID;
                return ProcessAsync();
            }
            return ProcessAsync();
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // status.Result is cast with "as", so a result of the wrong type arrives as null, and
            // each handler treats null as no data or a failed export.
            if (ProcessType == GlExportProcessType.Search)
            {
                OnSearchCompleted(status.Result as DataSet);
            }
            else if (ProcessType == GlExportProcessType.Export)
            {
                OnExportCompleted(status.Result as AccountingExportResult);
            }
        }

        private void ApplyIntacctGridStyle()
        {
            // Clearing the styles first keeps a second call from adding a second style that maps
            // to the same table.
            this.grdTransactions.TableStyles.Clear();

            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;
            // "GLTable" must match the TableName that OnSearchCompleted gives the copied table,
            // because a DataGrid applies a table style only to a table with that mapping name.
            tsGridTableStyle.MappingName = "GLTable";
            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "LINE_NO";
                dgc.HeaderText = "";
                dgc.Width = 90;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "GLAccountNo";
                dgc.HeaderText = "";
                dgc.Width = 120;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "DEPT_ID";
                dgc.HeaderText = "";
                dgc.Width = 90;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {

                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();


                dgc.MappingName = "TRAN_DATE_DISP";
                dgc.HeaderText = "";
                dgc.Width = 80;
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);

            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "DESCRIP";
                dgc.HeaderText = "";
                dgc.Width = 200;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "JOURNAL_NAME";
                dgc.HeaderText = "";
                dgc.Width = 90;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "DEBIT";
                dgc.HeaderText = "";
                dgc.Width = 90;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                dgc.MappingName = "CREDIT";
                dgc.HeaderText = "";
                dgc.Width = 90;
                dgc.NullText = "";
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }

            {
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn dgc = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
                dgc.MappingName = "EXPORTED";
                dgc.HeaderText = "";
                dgc.Width = 62;
                dgc.ReadOnly = true;
                tsGridTableStyle.GridColumnStyles.Add(dgc);
            }
            // The style and every column are read-only, so the grid shows transactions but never
            // edits them.
            tsGridTableStyle.ReadOnly = true;


            grdTransactions.TableStyles.Add(tsGridTableStyle);

            // AllowNew = false on the view of the built data source stops the grid from offering a
            // blank row for new entries.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// Builds a comma-separated list from the first column of dtbSelectedCommunity. It returns
        /// null when the table has no rows.
        /// </summary>
        private string GetCommunityFilter()
        {
            string result = null;
            if (dtbSelectedCommunity.Rows.Count > 0)
            {
                // Blank and whitespace-only values are dropped and the rest are trimmed. For
                // example, " 12", "" and "7 " give "12,7". If every row is blank, the result is an
                // empty string, not null.
                var cidList = dtbSelectedCommunity.Rows.Cast<DataRow>().Select(x => x[0].ToString()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim());
                result = string.Join(",", cidList);
            }
            return result;
        }

        /// <summary>
        /// Follows the same rules as GetCommunityFilter, applied to dtbSelectedService: null for no
        /// rows, blanks skipped, values trimmed and joined with commas.
        /// </summary>
        private string GetServiceFilter()
        {
            string result = null;
            if (dtbSelectedService.Rows.Count > 0)
            {
                var serviceIDList = dtbSelectedService.Rows.Cast<DataRow>().Select(x => x[0].ToString()).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim());
                result = string.Join(",", serviceIDList);
            }
            return result;
        }

        /// <summary>
        /// Builds the search parameter from the form's filters and returns the Guid from
        /// ProcessAccountingInterface. It returns Guid.Empty after showing the error if building or
        /// sending fails.
        /// </summary>
        private Guid SearchAsync()
        {
            try
            {
                var parameter = new AccountingExportParameter
                {
                    CompanyID = NORDABEXInit.CompanyID,
                    ProcessType = ProcessType,
                    InterfaceType = InterfaceType,
                    CommunityFilter = GetCommunityFilter()
                };

                // The service filter is sent only for the two QuickBooks interface types. For
                // other types ServiceFilter is left at its default.
                if (InterfaceType == GLInterfaceType.QuickBooks
                    || InterfaceType == GLInterfaceType.CunifyQuickBooksOnline)
                {
                    parameter.ServiceFilter = GetServiceFilter();
                }

                // The three radio buttons map to All, Exported and Not_Exported. Not_Exported is
                // the fallback whenever neither of the first two is checked.
                if (rbtAll.Checked)
                {
                    parameter.Option = AccountingExportOption.All;
                }
                else if (rbtExported.Checked)
                {
                    parameter.Option = AccountingExportOption.Exported;
                }
                else
                {
                    parameter.Option = AccountingExportOption.Not_Exported;
                }

                AccountingFilterType filterType = AccountingFilterType.DateRange;
                // Enum.TryParse writes its out value even when it fails, so the DateRange
                // initializer does not survive a failed parse; filterType then holds the enum's
                // zero value. The (string) cast throws if the combo value is not a string, and the
                // general catch below handles that.
                Enum.TryParse<AccountingFilterType>((string)lcgFilterBy.ComboBoxSelectedValue, out filterType);
                parameter.FilterType = filterType;

                if (filterType == AccountingFilterType.SessionsRange)
                {
                    long sessionNo = 0;
                    // A session number that does not parse as a long is silently left off the
                    // parameter, and the search is still sent.
                    if (long.TryParse(ltgSessionNo.TextBoxText, out sessionNo))
                    {
                        parameter.SessionNo = sessionNo;
                    }
                }
                else
                {
                    // .Date drops the time of day, so both bounds are sent as midnight of the
                    // picked days.
                    parameter.FromDate = ldpFrom.DatePickerValue.Date;
                    parameter.ToDate = ldpTo.DatePickerValue.Date;
                }

                return WcfFactoryController.Invoke<IProcess, Guid>(p => p.ProcessAccountingInterface(parameter));
            }
            catch (FacadeException ex)
            {
                // A FacadeException's own message is shown as is, while other exceptions go
                // through CustomMessage.Get first.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Guid.Empty;
        }

        private void OnSearchCompleted(DataSet dataSet)
        {
            // The field is assigned even when the result is null, so a failed search also discards
            // any earlier result that ProcessAsync would otherwise reuse.
            dsGLTransactions = dataSet;
            if (dsGLTransactions != null)
            {
                // Copy gives the grid its own table, separate from the DataSet. Renaming it to
                // "GLTable" lets the grid style from ApplyIntacctGridStyle apply to it. Indexing
                // Tables[0] throws if the DataSet has no tables.
                dtbGLTransactions = dsGLTransactions.Tables[0].Copy();
                dtbGLTransactions.TableName = "GLTable";
                lcgGLAccountNo.ComboBoxSelectedValue = "A";
                PopulateGridData();
            }

            if (dsGLTransactions == null)
            {
                // With no DataSet, rows left from an earlier search are cleared and the grid is
                // repopulated, so an old result is not shown beside the error.
                if (this.dtbGLTransactions != null && this.dtbGLTransactions.Rows.Count > 0)
                {
                    dtbGLTransactions.Clear();
                }
                PopulateGridData();
                // A null result is reported as an error, while a table with no rows is reported as
                // information on the next branch.
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.QEnG_Acc_Qry_No_RcdFnd), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (dtbGLTransactions.Rows.Count == 0)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.QEn_Acc_Qry_No_RcdFnd), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                btnExport.Focus();
            }
        }

        /// <summary>
        /// Sends the searched transactions for export and returns the job Guid. It returns
        /// Guid.Empty when no file path is chosen or when building or sending the parameter fails.
        /// </summary>
        private Guid ProcessAsync()
        {
            try
            {
                var parameter = new AccountingExportParameter
                {
                    CompanyID = NORDABEXInit.CompanyID,
                    ProcessType = ProcessType,
                    InterfaceType = InterfaceType,
                    ExportData = dtbGLTransactions,
                    FileFormat = lcgFileFormat.ComboBoxSelectedValue.ToString(),
                    UserIdNo = NORDABEXInit.UserIDNo
                };

                //Setting the Export File path
                if (GetFilePath())
                {
                    parameter.ExportFilePath = strFileName;
                }
                else
                {
                    return Guid.Empty;
                }

                // Each interface type adds its own fields. The two QuickBooks types share entry
                // number, class reference and the configuration ID saved by OnProcessStart.
                if (InterfaceType == GLInterfaceType.CymaSoftware)
                {
                    parameter.Credentials = GetCymaCredentials();
                }
                else if(InterfaceType == GLInterfaceType.QuickBooks || InterfaceType == GLInterfaceType.CunifyQuickBooksOnline)
                {
                    parameter.EntryNo = ltgEntryNo.TextBoxText;
                    parameter.ClassRef = ltgClassRef.TextBoxText;
                    parameter.ConfigID = qboConfigIDSelected;
                }

                // The ledger data is read only from a second table of the search DataSet. If
                // dsGLTransactions is null, this line throws, and the general catch shows the
                // error.
                if (dsGLTransactions.Tables.Count > 1)
                {
                    parameter.LedgerData = dsGLTransactions.Tables[1];
                }

                return WcfFactoryController.Invoke<IProcess, Guid>(p => p.ProcessAccountingInterface(parameter));

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Chooses the result handler by InterfaceType. Every interface type that is neither
        /// QuickBooks type falls to the file-export handler.
        /// </summary>
        private void OnExportCompleted(AccountingExportResult accountingExportResult)
        {
            if (InterfaceType == GLInterfaceType.QuickBooks)
            {
                OnQuickBooksExportCompleted(accountingExportResult);
            }
            else if(InterfaceType == GLInterfaceType.CunifyQuickBooksOnline)
            {
                OnQuickBooksOnlineExportCompleted(accountingExportResult);
            }
            else
            {
                OnFileExportCompleted(accountingExportResult);
            }

            //Clean up the grid after 
            grdTransactions.BuildDataSourceFromGridStyle(grdTransactions.TableStyles[0]).DefaultView.AllowNew = false;
            this.dtbGLTransactions = null;
            EnableControls();
        }

        private void OnQuickBooksOnlineExportCompleted(AccountingExportResult accountingExportResult)
        {
            // The null-conditional chain yields a nullable int. Comparing null with > 0 gives
            // false, so a missing result or a missing error table counts as no errors.
            var errorsFound = accountingExportResult?.ErrorRecords?.Rows?.Count > 0;

            if (accountingExportResult is not null)
            {
                // Success and errorsFound pick one of four messages. A report and a refresh prompt
                // follow only when error rows exist.
                if (accountingExportResult.Success && !errorsFound)
                {
                    var statusMessage = Globalization.GetMessage(ClientExceptionName.Acc_Status_Records_Exported_Successfully);
                    // "~1" in the message is replaced with the number of rows sent, taken from
                    // dtbGLTransactions, not a count returned by the server.
                    statusMessage = statusMessage.Replace("~1", dtbGLTransactions.Rows.Count.ToString());
                    MessageBox.Show(this, statusMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else if (accountingExportResult.Success && errorsFound)
                {
                    var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_TransactionsExportedWithErrors);
                    MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GenerateQboErrorReport(accountingExportResult.ErrorRecords);
                    ShowRefreshMessage();
                }
                else if (!accountingExportResult.Success && errorsFound)
                {
                    var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_ExportProcessWithError);
                    MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GenerateQboErrorReport(accountingExportResult.ErrorRecords);
                    ShowRefreshMessage();
                }
                else
                {
                    var errorMessage = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_ExportProcessFailed);
                    MessageBox.Show(this, errorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                var errorMessage = Globalization.GetMessage(ClientExceptionName.Acc_Status_DB_Export_Error_Occured);
                MessageBox.Show(this, errorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowRefreshMessage()
        {
            var infoMessage = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_RefreshSearchResults);
            MessageBox.Show(this, infoMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Each error row must have Type, Code, Message and Detail columns, because a missing
        /// column makes the indexer throw. An empty table shows an error message instead of an
        /// empty report.
        /// </summary>
        private void GenerateQboErrorReport(DataTable errorRecords)
        {
            var fourStringData = new List<FourStrings>();
            foreach (DataRow row in errorRecords.Rows)
            {
                fourStringData.Add(new FourStrings(row["Type"].ToString(), row["Code"].ToString(), row["Message"].ToString(), row["Detail"].ToString()));
            }

            if (fourStringData.Any())
            {
                ReportingUtils.ShowGenericFourColumnReport(ResourceHolder.GetReportColumns("lblErrorReport"),
                                                    ResourceHolder.GetReportColumns("lblType"),
                                                    ResourceHolder.GetReportColumns("lblCode"),
                                                    ResourceHolder.GetReportColumns("lblMessage"),
                                                    ResourceHolder.GetReportColumns("lblDetail"), fourStringData, this);
            }
            else
            {
                var warning = Globalization.GetMessage(ClientExceptionName.Gl_Qbo_CannotGenerateReport);
                MessageBox.Show(this, warning, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns without any message when the result or its ErrorRecords table is null. Otherwise
        /// each row is either an error or a success count, with the count in Number.
        /// </summary>
        private void OnQuickBooksExportCompleted(AccountingExportResult accountingExportResult)
        {
            var errorTableRows = new StringBuilder();
            var errorsFound = false;
            int successfulRows = 0;
            var errorRecords = accountingExportResult?.ErrorRecords;
            if (errorRecords != null)
            {
                foreach (DataRow row in errorRecords.Rows)
                {
                    // Error rows are written as HTML fragments separated by <br>, giving the
                    // failed rows, how many failed, and the error message, so the page can be
                    // opened in a browser.
                    if ((bool)row["IsError"])
                    {
                        errorTableRows.Append(row["DataRows"]);
                        errorTableRows.Append("<br>");

                        errorTableRows.Append(row["Number"]);
                        // The text "&nbsp" is written without a semicolon; browsers still read it
                        // as a non-breaking space.
                        errorTableRows.Append("&nbsp");
                        errorTableRows.Append("Rows Failed");
                        errorTableRows.Append("<br>");

                        errorTableRows.Append("Error:");
                        errorTableRows.Append("&nbsp&nbsp&nbsp");
                        errorTableRows.Append(row["Message"]);
                        errorTableRows.Append("<br>");
                        errorTableRows.Append("<br>");

                        errorsFound = true;
                    }
                    else
                    {
                        // Each success row resets errorsFound, so after the loop the flag reflects
                        // only the last row. The check below also tests whether any error text was
                        // written.
                        successfulRows += Convert.ToInt32(row["Number"]);
                        errorsFound = false;
                    }
                }

                int success = 0;

                // This branch is taken only when no row was an error. The count then comes from
                // the grid table, not from the Number values. For example, one success row with
                // Number 10 and 12 rows in the grid reports 12. One error row with Number 3
                // followed by a success row with Number 10 reports 10.
                if (!errorsFound && errorTableRows.Length == 0)
                {
                    success = dtbGLTransactions.Rows.Count;
                }
                else
                {
                    success = successfulRows;
                }

                // A zero count shows no success message, so a result made only of error rows goes
                // straight to the HTML page.
                if (success > 0)
                {
                    string strMessage = Globalization.GetMessage(ClientExceptionName.Acc_Status_Records_Exported_Successfully);
                    strMessage = strMessage.Replace("~1", success.ToString());
                    MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }

                if (errorTableRows.Length > 0)
                {
                    // GetTempFileName creates an empty .tmp file. ChangeExtension only computes a
                    // new name ending in .html, which StreamWriter then creates; the .tmp file is
                    // left where it is.
                    string fileName = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), "html");
                    using (StreamWriter outputFile = new StreamWriter(fileName))
                    {
                        outputFile.Write(errorTableRows.ToString());
                        outputFile.Close();
                    }
                    // The HTML file path is given to Process.Start as the file name, so opening
                    // the page depends on the system having a program that handles that file type.
                    System.Diagnostics.Process proStarter = new System.Diagnostics.Process();
                    proStarter.StartInfo.FileName = fileName;
                    proStarter.Start();
                }
            }
        }
        #endregion
    }
}
