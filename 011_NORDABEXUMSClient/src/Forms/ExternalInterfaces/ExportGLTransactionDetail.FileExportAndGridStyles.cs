/*
 * Finishes a general-ledger export on this form and lays out the transaction grid for several
 * interface formats. The file path in strFileName is chosen and stored per user before the export
 * runs. When the export result comes back, its error rows are reported; if there are none, its
 * content is written to that path for most interface types. For one type the written file is then
 * handed to an external application. After that, the transaction count from dtbGLTransactions is
 * reported. Each grid layout replaces the single "GLTable" table style held in tsGridTableStyle
 * with its own fixed set of read-only columns, then builds the grid's data source from that style.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using static NORDABEX.UMS.Client.Utils.Enumerations;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.ExternalInterfaces.Accounting;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Common = NORDABEX.UMS.Client.Common;
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable CS0169 // Remove unused private members
    public partial class ExportGLTransactionDetail : NordabexBaseProcessForm
	{
        #region Private Methods

        /// <summary>
        /// Error rows take priority over everything else. If the result has any, only the first one
        /// is reported and nothing is written. Without errors, the file is written unless the
        /// interface type is excluded, the Eden hand-off may run, and the success message is shown.
        /// </summary>
        private void OnFileExportCompleted(AccountingExportResult accountingExportResult)
        {
            if (accountingExportResult.ErrorRecords.Rows.Count > 0)
            {
                // Only the first cell of the first error row is read. An empty string there is
                // replaced by the generic database error message.
                if (!accountingExportResult.ErrorRecords.Rows[0][0].ToString().Equals(string.Empty))
                {
                    MessageBox.Show(this, accountingExportResult.ErrorRecords.Rows[0][0].ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show(this, Common.CustomMessage.Get(ErrorType.Database), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Returning here means no file is written and no success message is shown, however
                // many error rows there are.
                return;
            }               
            else if (InterfaceType != GLInterfaceType.CashierAssignment && InterfaceType != GLInterfaceType.APEasyV8 && InterfaceType != GLInterfaceType.FinancialStateEasyHcs)
            {
                // Relies on strFileName already holding a path. GetFilePath sets it, except for
                // the types it skips, which keep whatever value the field had.
                FileInfo flInfo = new FileInfo(strFileName);
                // Deleting first and then appending makes this a replace: AppendText creates the
                // missing file, so it holds only this export's content.
                if (flInfo.Exists)
                    flInfo.Delete();

                using (StreamWriter swFileExport = flInfo.AppendText())
                {
                    swFileExport.Write(accountingExportResult.FileContent);
                    swFileExport.Flush();
                    swFileExport.Close();
                }
            }

            // Only the Eden branch can change this. If the Eden application is not found as
            // installed, result stays true and success is still reported.
            bool result = true;

            if (InterfaceType == GLInterfaceType.Eden)
            {
                // The file just written is passed to the Eden export only after the installation
                // check succeeds.
                if (AccountingExport.IsApplicationInstalled(GLInterfaceType.Eden.ToString(), false, this))
                    result = AccountingExport.ExportGeneralLedger(strFileName, GLInterfaceType.Eden.ToString(), this);
            }

            if (result)
            {
                // The "~1" placeholder in the localized message is replaced with the row count of
                // dtbGLTransactions, not with a count taken from the export result. With 42 rows,
                // "~1" becomes "42".
                string message = Globalization.GetMessage(ClientExceptionName.GLInterfaceSuccesfullyCompleted);
                message = message.Replace("~1", dtbGLTransactions.Rows.Count.ToString());

                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Returns false only when the dialog is cancelled or the chosen folder does not exist. It
        /// returns true in every other case, including the skipped types and an empty path.
        /// </summary>
        private bool GetFilePath()
        {
            // These three types need no path, so they return without prompting and leave
            // strFileName unchanged.
            if (InterfaceType == GLInterfaceType.ArmourAssignment || InterfaceType == GLInterfaceType.CashierAssignment  || InterfaceType == GLInterfaceType.Huber)
                return true;

            using (EnterPathAndFilename frmEnterPathAndFilename = new EnterPathAndFilename())
            {
                frmEnterPathAndFilename.CheckFileExists = false;
                frmEnterPathAndFilename.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;

                // On first use the dialog starts from the per-user "AIDataFilePath" setting. After
                // that it starts from the path chosen before.
                if (string.IsNullOrEmpty(strFileName))
                {
                    strFileName = ClientSettingsManager.GetApplicationSettingValue("AIDataFilePath", AccessManager.UserIDNo).Trim();
                }
                
                // CheckFileExists is false and FileMode is Save, so a file that does not exist yet
                // can be named.
                frmEnterPathAndFilename.FileNamePath = strFileName;

                // Apply filter
                if (lcgFileFormat.ComboBoxSelectedValue.Equals("CD"))
                    frmEnterPathAndFilename.FileFilter = "CSV File(*.csv)|*.csv|All Files(*.*)|*.*";

                // On cancel, strFileName keeps its prefilled value, which may be the setting
                // loaded just above.
                if (OpenDialog(frmEnterPathAndFilename) == DialogResult.Cancel)
                    return false;

                strFileName = frmEnterPathAndFilename.FileNamePath; 
            }

            // An empty path skips both the folder check and saving the setting, and the method
            // still returns true.
            if (!string.IsNullOrEmpty(strFileName))
            {
                FileInfo flInfo = new FileInfo(strFileName);

                // Only the parent folder is checked, because the export creates the file itself.
                if (!flInfo.Directory.Exists)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.FileDoesNotExists), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // Stores the path under the same per-user key read above, so the next prompt
                // starts from it.
                ClientSettingsManager.SetApplicationSettingValue("AIDataFilePath", AccessManager.UserIDNo, strFileName);
            }

            return true;
        }

        /// <summary>
        /// This is for CYMA Only. 
        /// </summary>
        private Credentials GetCymaCredentials()
        {
            // Reads the CYMA configuration for the current company through the WCF service
            // factory.
            var cyma = WcfFactoryController.Invoke<IExternalInterfaceUtils, CYMAConfiguration>(eiu => eiu.GetCYMAConfiguration(NORDABEXInit.CompanyID));

            // Credentials are requested through CommonUtils.GetCredentials, with this form passed
            // in, only when CYMA authentication is enabled. Otherwise the method returns null.
            return cyma.UseCYMAAuthentication ? CommonUtils.GetCredentials(this) : null;
        }

		#endregion


        #region Grid Style Setup

        /// <summary>
        /// Harris layout: session, journal, posting date, description, GL account, a single amount
        /// column and an exported flag.
        /// </summary>
        private void ApplyHarrisGridStyle()
        {
            // Clearing first keeps exactly one style. DataGrid rejects a second table style with
            // the same MappingName.
            grdTransactions.TableStyles.Clear();
            // The field is replaced on each call, so it always refers to the style currently
            // applied.
            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;

            // A table style only takes effect when its MappingName matches the name of the bound
            // table, here "GLTable".
            tsGridTableStyle.MappingName = "GLTable";

            DataGridStringColumn tsSessionID = new DataGridStringColumn();
            tsSessionID.MappingName = "SESSIONID";
            // Header captions are left empty in this method.
            tsSessionID.HeaderText = "";
            tsSessionID.Width = 120;
            tsSessionID.NullText = "";
            tsSessionID.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsSessionID);

            DataGridStringColumn tsJournalName = new DataGridStringColumn();
            tsJournalName.MappingName = "JOURNAL_NAME";
            tsJournalName.HeaderText = "";
            tsJournalName.Width = 120;
            tsJournalName.NullText = "";
            tsJournalName.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsJournalName);

            // The date column sets no NullText, unlike the string columns around it.
            DataGridDateTimeColumn tsPostingDate = new DataGridDateTimeColumn();
            tsPostingDate.MappingName = "POSTING_DATE";
            tsPostingDate.HeaderText = "";
            tsPostingDate.Width = 80;
            tsPostingDate.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsPostingDate);

            DataGridStringColumn tsDescrip = new DataGridStringColumn();
            tsDescrip.MappingName = "DESCRIP";
            tsDescrip.HeaderText = "";
            tsDescrip.Width = 200;
            tsDescrip.NullText = "";
            tsDescrip.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsDescrip);

            DataGridStringColumn tsGLAccountNo = new DataGridStringColumn();
            tsGLAccountNo.MappingName = "GLAccountNo";
            tsGLAccountNo.HeaderText = "";
            tsGLAccountNo.Width = 120;
            tsGLAccountNo.NullText = "";
            tsGLAccountNo.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsGLAccountNo);

            // Here the amount is a plain string column; the other layouts use currency columns.
            DataGridStringColumn tsAmount = new DataGridStringColumn();
            tsAmount.MappingName = "AMOUNT";
            tsAmount.HeaderText = "";
            tsAmount.Width = 90;
            tsAmount.NullText = "";
            tsAmount.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsAmount);

            // EXPORTED is shown as a read-only check box.
            DataGridCheckBoxColumn tsExported = new DataGridCheckBoxColumn();
            tsExported.MappingName = "EXPORTED";
            tsExported.HeaderText = "";
            tsExported.Width = 62;
            tsExported.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsExported);

            // Read-only is set on the table style as well as on each column.
            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);

            // Setting AllowNew to false on the view stops the grid from offering a row for new
            // entries.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// DataQuest layout: the amount is split into DEBIT and CREDIT currency columns, FUND and
        /// FUNCTION_COLUMN are added, and the session column is narrower than in the Harris layout.
        /// </summary>
        private void ApplyDataQuestGridStyle()
        {
            // Cleared first for the same reason as in the Harris layout.
            grdTransactions.TableStyles.Clear();
            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;

            tsGridTableStyle.MappingName = "GLTable";

            DataGridStringColumn tsSessionID = new DataGridStringColumn();
            tsSessionID.MappingName = "SESSIONID";
            tsSessionID.HeaderText = "";
            tsSessionID.Width = 90;
            tsSessionID.NullText = "";
            tsSessionID.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsSessionID);

            DataGridStringColumn tsJournalName = new DataGridStringColumn();
            tsJournalName.MappingName = "JOURNAL_NAME";
            tsJournalName.HeaderText = "";
            tsJournalName.Width = 120;
            tsJournalName.NullText = "";
            tsJournalName.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsJournalName);

            DataGridStringColumn tsFund = new DataGridStringColumn();
            tsFund.MappingName = "FUND";
            tsFund.HeaderText = "";
            tsFund.Width = 90;
            tsFund.NullText = "";
            tsFund.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsFund);

            DataGridStringColumn tsFunction = new DataGridStringColumn();
            tsFunction.MappingName = "FUNCTION_COLUMN";
            tsFunction.HeaderText = "";
            tsFunction.Width = 90;
            tsFunction.NullText = "";
            tsFunction.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsFunction);

            // Debit and credit use currency columns so that amounts display as money.
            DataGridCurrencyColumn tsDebit = new DataGridCurrencyColumn();
            tsDebit.MappingName = "DEBIT";
            tsDebit.HeaderText = "";
            tsDebit.Width = 90;
            tsDebit.NullText = "";
            tsDebit.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsDebit);

            DataGridCurrencyColumn tsCredit = new DataGridCurrencyColumn();
            tsCredit.MappingName = "CREDIT";
            tsCredit.HeaderText = "";
            tsCredit.Width = 90;
            tsCredit.NullText = "";
            tsCredit.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsCredit);

            DataGridCheckBoxColumn tsExported = new DataGridCheckBoxColumn();
            tsExported.MappingName = "EXPORTED";
            tsExported.HeaderText = "";
            tsExported.Width = 90;
            tsExported.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsExported);

            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);

            // Same data source build and no-new-row rule as the other layouts.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// DataQuest2 layout: no session or exported columns. It adds transaction type, reference,
        /// description and a NET_CHANGE column after debit and credit.
        /// </summary>
        private void ApplyDataQuest2GridStyle()
        {
            // Cleared first so only this layout's style remains.
            grdTransactions.TableStyles.Clear();
            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;

            tsGridTableStyle.MappingName = "GLTable";

            DataGridStringColumn tsTranType = new DataGridStringColumn();
            tsTranType.MappingName = "TRAN_TYPE";
            tsTranType.HeaderText = "";
            tsTranType.Width = 90;
            tsTranType.NullText = "";
            tsTranType.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsTranType);

            DataGridStringColumn tsReference = new DataGridStringColumn();
            tsReference.MappingName = "REFERENCE";
            tsReference.HeaderText = "";
            tsReference.Width = 90;
            tsReference.NullText = "";
            tsReference.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsReference);

            DataGridStringColumn tsDescription = new DataGridStringColumn();
            tsDescription.MappingName = "DESCRIPTION";
            tsDescription.HeaderText = "";
            tsDescription.Width = 120;
            tsDescription.NullText = "";
            tsDescription.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsDescription);

            DataGridStringColumn tsFund = new DataGridStringColumn();
            tsFund.MappingName = "FUND";
            tsFund.HeaderText = "";
            tsFund.Width = 90;
            tsFund.NullText = "";
            tsFund.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsFund);

            DataGridStringColumn tsFunction = new DataGridStringColumn();
            tsFunction.MappingName = "FUNCTION_COLUMN";
            tsFunction.HeaderText = "";
            tsFunction.Width = 90;
            tsFunction.NullText = "";
            tsFunction.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsFunction);

            DataGridCurrencyColumn tsDebit = new DataGridCurrencyColumn();
            tsDebit.MappingName = "DEBIT";
            tsDebit.HeaderText = "";
            tsDebit.Width = 90;
            tsDebit.NullText = "";
            tsDebit.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsDebit);

            DataGridCurrencyColumn tsCredit = new DataGridCurrencyColumn();
            tsCredit.MappingName = "CREDIT";
            tsCredit.HeaderText = "";
            tsCredit.Width = 90;
            tsCredit.NullText = "";
            tsCredit.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsCredit);

            // NET_CHANGE sets no NullText, unlike DEBIT and CREDIT.
            DataGridCurrencyColumn tsNetChange = new DataGridCurrencyColumn();
            tsNetChange.MappingName = "NET_CHANGE";
            tsNetChange.HeaderText = "";
            tsNetChange.Width = 90;
            tsNetChange.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsNetChange);

            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);

            // Builds the data source from this style and blocks new rows.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        /// <summary>
        /// ParkGL layout: GL account first, then fund, cost center, a wide 280-pixel description,
        /// the amount and the transaction type.
        /// </summary>
        private void ApplyParkGLGridStyle()
        {
            // Cleared first so only this layout's style remains.
            grdTransactions.TableStyles.Clear();
            tsGridTableStyle = new DataGridTableStyle();
            tsGridTableStyle.RowHeadersVisible = false;

            tsGridTableStyle.MappingName = "GLTable";

            DataGridStringColumn tsGLAccountNo = new DataGridStringColumn();
            tsGLAccountNo.MappingName = "GLAccountNo";
            tsGLAccountNo.HeaderText = "";
            tsGLAccountNo.Width = 120;
            tsGLAccountNo.NullText = "";
            tsGLAccountNo.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsGLAccountNo);

            DataGridStringColumn tsFund = new DataGridStringColumn();
            tsFund.MappingName = "FUND";
            tsFund.HeaderText = "";
            tsFund.Width = 90;
            tsFund.NullText = "";
            tsFund.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsFund);

            DataGridStringColumn tsCostCenter = new DataGridStringColumn();
            tsCostCenter.MappingName = "COST_CENTER";
            tsCostCenter.HeaderText = "";
            tsCostCenter.Width = 90;
            tsCostCenter.NullText = "";
            tsCostCenter.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsCostCenter);

            DataGridStringColumn tsDescrip = new DataGridStringColumn();
            tsDescrip.MappingName = "DESCRIP";
            tsDescrip.HeaderText = "";
            tsDescrip.Width = 280;
            tsDescrip.NullText = "";
            tsDescrip.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsDescrip);

            DataGridCurrencyColumn tsAmount = new DataGridCurrencyColumn();
            // This layout reads AMOUNT_DISP rather than AMOUNT, so the bound table must provide
            // that column.
            tsAmount.MappingName = "AMOUNT_DISP";
            tsAmount.HeaderText = "";
            tsAmount.Width = 90;
            tsAmount.NullText = "";
            tsAmount.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsAmount);

            DataGridStringColumn tsTranType = new DataGridStringColumn();
            // The mapping name must match the data column name as given here, "TranType".
            tsTranType.MappingName = "TranType";
            tsTranType.HeaderText = "";
            tsTranType.Width = 90;
            tsTranType.NullText = "";
            tsTranType.ReadOnly = true;
            tsGridTableStyle.GridColumnStyles.Add(tsTranType);

            tsGridTableStyle.ReadOnly = true;
            grdTransactions.TableStyles.Add(tsGridTableStyle);

            // Builds the data source from this style and blocks new rows, as the other layouts do.
            grdTransactions.BuildDataSourceFromGridStyle(tsGridTableStyle).DefaultView.AllowNew = false;
        }

        #endregion

    }
#pragma warning restore CS0169 
#pragma warning restore CS0612 
#pragma warning restore CS0618 
}
