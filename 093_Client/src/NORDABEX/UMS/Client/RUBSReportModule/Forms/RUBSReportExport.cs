/*
 * Lets the user pick a community and one of its bill history rows, starts a remote RUBS report
 * export for that pair, and writes the returned text to the chosen CSV file. Process starts the
 * remote job and returns its ID, and GetTotalRecords, QueryStatus and OnProcessComplete each pass
 * that ID back to the same remote export service. PreLoadData adds the bill date column that
 * PopulateBillHistory later sorts on. Changing the community reloads the bill history grid. While
 * the form is open it keeps the add-in assembly resolver hooked to the app domain.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Common.RUBSReportModule;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.RUBSReportModule.Forms
{
    public partial class RUBSReportExport : UMS.FWK.UI.NordabexForms.NordabexBaseProcessForm
    {
        public RUBSReportExport()
        {
            InitializeComponent();
            // The handler is static on the app domain, so it is removed again in OnClosing;
            // without that, each opened form would leave one more subscription behind.
            AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base runs first so that any handler that cancels the close is seen before the
            // resolver is unhooked; a cancelled close keeps the form open and still needing it.
            base.OnClosing(e);
            if (!e.Cancel)
            {
                AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
            }
        }
        
        public override bool PreLoadData()
        {
            try
            {
                // The column is added before base loading so that colBillDate exists when
                // PopulateBillHistory sorts on it; a failure here shows the error and returns
                // false.
                ApplyDataGridViewColumn();

                return base.PreLoadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void ApplyDataGridViewColumn()
        {
            colBillDate = new UMS.FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn();
            colBillDate.Name = "BillDate";
            colBillDate.DataPropertyName = "BillDate";
            colBillDate.HeaderText = "Bill Date";
            colBillDate.ReadOnly = true;
            colBillDate.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colBillDate.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvPropertyBillHistory.Columns.Add(colBillDate);
        }

        #region forms overriden methods
        public override void FormLoad()
        {
            try
            {
                base.FormLoad();

                DataTable dtbAllProperty = RemoteObjects.Invoke<IProperty, DataTable>(x => x.ListProperties(AccessManager.CompanyID));
                // Each item shows PropertyName, and its value is PropertyID, which Process and
                // PopulateBillHistory parse as an int.
                cmbCommunity.Bind(dtbAllProperty, "PropertyName", "PropertyID", "PropertyCode");
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool IsValidData()
        {
            // The old error is cleared first so a mark from an earlier failed check does not stay
            // once a row is selected.
            eprValidate.SetError(dgvPropertyBillHistory, string.Empty);
            var isValid = base.IsValidData();

            // Base validation still runs, so a missing bill date adds to the other errors rather
            // than replacing them.
            if (dgvPropertyBillHistory.Rows.Count == 0 || dgvPropertyBillHistory.SelectedRows.Count == 0)
            {
                eprValidate.SetError(dgvPropertyBillHistory, "A bill date must be selected.");
                isValid = false;
            }

            return isValid;
        }

        public override int Process()
        {
            int processID = 0;
            try
            {
                base.WillProcess = true;
                int propertyId = 0;
                int propertyBillHistoryId = 0;
                // If parsing fails, propertyId stays 0 and is still sent to the server.
                int.TryParse(cmbCommunity.SelectedValue.ToString(), out propertyId);

                if(dgvPropertyBillHistory.SelectedRows.Count > 0)
                {
                    // With no selected row the history ID stays 0; IsValidData rejects that case,
                    // since it requires a selected row.
                    int.TryParse((dgvPropertyBillHistory.SelectedRows[0].DataBoundItem as DataRowView)["PropertyBillHistoryID"].ToString(), out propertyBillHistoryId);
                }

                // The returned ID identifies the server job; on any exception this method shows
                // the message and returns 0 instead.
                processID = RemoteObjects.Invoke<IRUBSReportExport, int>(x => x.ExportRUBSReport(propertyId, propertyBillHistoryId));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            return processID;
        }

        /// <summary>
        /// Method that gets the total processed record.
        /// </summary>
        /// <returns></returns>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // Errors are shown and reported as 0 records.
                return RemoteObjects.Invoke<IRUBSReportExport, int>(x => x.GetTotalRecords(processID));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        /// <summary>
        /// Query the status of the process.
        /// </summary>
        /// <param name="processID">Unique process ID to use in query.</param>
        /// <returns></returns>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // Errors are shown and reported as status 0.
                return RemoteObjects.Invoke<IRUBSReportExport, int>(x => x.QueryStatus(processID));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        protected override void OnProcessComplete(int processID)
        {
            try
            {
                string exportData = RemoteObjects.Invoke<IRUBSReportExport, string>(x => x.GetExportData(processID));
                // An empty result shows a no-records message and returns without touching the
                // file; the finally block still releases the process.
                if(exportData.Length == 0)
                {
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ERR_NO_RECORD_TO_EXPORT), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string filePath = ofgExportFile.FileName;
                // An existing file at the chosen path is deleted first, so a failed write
                // afterwards leaves no file rather than the old one.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.Write(exportData);
                    sw.Close();
                }

                if (MessageBox.Show(this, string.Format("Data sucessfully exported to {0}. Do you want to open the file now?", filePath), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The file is opened in whatever application the shell associates with its
                    // extension.
                    System.Diagnostics.Process.Start(filePath);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, empty data and error alike, so the server-side job is released
                // once its result has been read or abandoned.
                RemoteObjects.Invoke<IRUBSReportExport>(x => x.ReleaseProcess(processID));
            }
        }
        #endregion

        #region Events
        private void cmbCommunity_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateBillHistory();
        }
        #endregion

        #region Private Methods
        private void PopulateBillHistory()
        {
            try
            {
                int propertyID = 0;

                // While the combo has no selection, the grid is left as it is.
                if(cmbCommunity.SelectedValue == null)
                {
                    return;
                }

                if (int.TryParse(cmbCommunity.SelectedValue.ToString(), out propertyID))
                {
                    DataSet dsPropertyBillHistory = RemoteObjects.Invoke<IPropertyUtils, DataSet>(x => x.GetPropertyBillHistoryInfo(propertyID, DateTime.Today, DateTime.Today, false));
                    // Only the second table of the returned set holds the rows shown; with fewer
                    // than two tables, the grid keeps its previous data source.
                    if (dsPropertyBillHistory.Tables.Count > 1)
                    {
                        dgvPropertyBillHistory.DataSource = dsPropertyBillHistory.Tables[1];
                    }
                }
                // The newest bill date comes first, so the top row is the most recent bill.
                dgvPropertyBillHistory.Sort(colBillDate, ListSortDirection.Descending);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(ex, ErrorType.Other), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
