using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Defines partial form to execute staging and processing of the import and export file of Work Orders.
    /// </summary>
    public partial class WorkOrderInterface : BaseLimitOptions
    {
        #region Private Members Declaration

        /// <summary>
        /// File types from the server, in the same row order as the combo bound to them, so a combo
        /// SelectedIndex is also a row index here.
        /// </summary>
        private DataTable dtbWOInterfaceFileTypes = null;
        private DataTable dtbWOCodes = null;
        private DataTable dtbWorkOrder = null;

        private FWK.UI.NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Defines the intProcessId.
        /// </summary>
        protected int intProcessId;
        /// <summary>
        /// Record count read when an import starts; OnProcessComplete uses it to choose the success
        /// or no-records message.
        /// </summary>
        private int _recsToProcess;

        #endregion Private Members Declaration

        #region Private Methods Definition

        /// <summary>
        /// Sets up the single-row date table schema and starts both pickers on today, replacing the
        /// fixed values set in the designer.
        /// </summary>
        private void CreateTables()
        {
            //Create datatables with required schema.
            dtbWorkOrder = new DataTable("tblWorkOrder");
            dtbWorkOrder.Columns.Add(new DataColumn("DateScheduledFrom", typeof(DateTime)));
            dtbWorkOrder.Columns.Add(new DataColumn("DateScheduledThrough", typeof(DateTime)));

            //Populate dates with current date.
            ldpFromDate.DatePickerValue = System.DateTime.Today;
            ldpToDate.DatePickerValue = System.DateTime.Today;
        }

        /// <summary>
        /// Rebuilds the date table so it always holds exactly one row with the current picker
        /// range.
        /// </summary>
        private void GetDates()
        {
            if (dtbWorkOrder != null)
            {
                //Set the date range of the work orders.
                dtbWorkOrder.Clear();
                DataRow dtrWorkOrder = dtbWorkOrder.NewRow();
                dtrWorkOrder["DateScheduledFrom"] = ldpFromDate.DatePickerValue;
                // One day is added so the whole To date is included: from 5 Mar to 5 Mar becomes 5
                // Mar 00:00 through 6 Mar 00:00.
                dtrWorkOrder["DateScheduledThrough"] = ldpToDate.DatePickerValue.AddDays(1); //Inclusive the To Date date value as well.
                dtbWorkOrder.Rows.Add(dtrWorkOrder);
            }
        }

        #endregion Private Methods Definition

        #region WorkOrderInterface members

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkOrderInterface"/> class.
        /// </summary>
        public WorkOrderInterface()
        {
            InitializeComponent();
            AcceptButton = btnProcess;
            ProcessButton = btnProcess;
            rbExportFile.CheckedChanged += ImportExport_CheckedChanged;
            rbImportFile.CheckedChanged += ImportExport_CheckedChanged;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the ImportExport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ImportExport_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment, so every export-only control is shown and enabled exactly
            // when Export is checked, and hidden otherwise.
            grpWOCode.Visible = chkReExport.Enabled = chkReExport.Visible =
                ldpFromDate.Enabled = ldpFromDate.Visible =
                ldpToDate.Enabled = ldpToDate.Visible = rbExportFile.Checked;
            grpWOCode.EnableControl(grpWOCode.Visible);
            // Import has to pick an existing file and export a target file; the name is cleared so
            // a path chosen in one mode is not carried into the other.
            ofdWOFile.FileMode = rbImportFile.Checked ? FWK.UI.FileMode.Open : FWK.UI.FileMode.Save;
            ofdWOFile.FileName = string.Empty;
        }

        /// <summary>
        /// Gets the checked work order codes.
        /// </summary>
        /// <returns>The checked work order codes from dtbWOCodes.</returns>
        private DataTable GetCheckedWorkOrderCodes()
        {
            // Only the WorkOrderCodeID column is defined, so ImportRow below copies just that
            // column, matched by name, from each checked row.
            DataTable dtbWorkOrderCode = new DataTable("tblWorkOrderCode");
            var codeId = new DataColumn("WorkOrderCodeID");
            dtbWorkOrderCode.Columns.Add(codeId);
            foreach (DataRowView drv in clbWrkOrdCat.CheckedItems)
            {
                dtbWorkOrderCode.ImportRow(drv.Row);
                dtbWorkOrderCode.AcceptChanges();
            }
            // This row is added whether or not any code is checked, so the table always has at
            // least one row.
            var dtrWorkOrderCode = dtbWorkOrderCode.NewRow();
            dtrWorkOrderCode["WorkOrderCodeID"] = -1;
            dtbWorkOrderCode.Rows.Add(dtrWorkOrderCode);
            dtbWorkOrderCode.AcceptChanges();
            return dtbWorkOrderCode;
        }

        /// <summary>
        /// Prepares the data for the user interface.
        /// </summary>
        /// <returns><c>True</c> if the preparation was successful; <c>False</c>, if the preparation failed.</returns>
        public override bool PreLoadData()
        {
            try
            {
                DataSet dstTemplateLimits = RemoteObjects.Invoke<ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dstTemplateLimits);

                PreLoadControls();
                return true;
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Prepares controls for the user interface.
        /// </summary>
        public void PreLoadControls()
        {
            try
            {
                CreateTables();

                DataSet dtsWOInterface = RemoteObjects.Invoke<IWorkOrderInterface, DataSet>(
                    objWOInterface => objWOInterface.FetchWOInterfaceFormOptions(NORDABEXInit.CompanyID));

                if (dtsWOInterface != null)
                {
                    // The server must return exactly two tables, file types first and work order
                    // codes second; any other shape stops loading.
                    if (dtsWOInterface.Tables.Count != 2)
                    {
                        throw new FacadeException("Work Order Interface Form Options not returned as expected.");
                    }

                    // Copies are bound so the controls do not hold the tables of the returned
                    // DataSet.
                    dtbWOInterfaceFileTypes = dtsWOInterface.Tables[0].Copy();
                    dtbWOCodes = dtsWOInterface.Tables[1].Copy();
                    // Renamed to match the table name used for checked codes in
                    // GetCheckedWorkOrderCodes.
                    dtbWOCodes.TableName = "tblWorkOrderCode";

                    lcgFileType.Bind(dtbWOInterfaceFileTypes, "WOInterfaceType", "WOInterfaceID");
                    clbWrkOrdCat.DataSource = dtbWOCodes;
                    clbWrkOrdCat.ValueMember = "WorkOrderCodeID";
                    clbWrkOrdCat.DisplayMember = "WOCode";
                }
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines what occurs when user clicks on Process Button.
        /// </summary>
        protected override void OnProcess()
        {
            // Perform Validation of data.
            base.OnProcess();
            // On export, a run with zero records completes at once, so the user still gets the
            // no-records message. On import, the count is kept for the message shown when the
            // process finishes.
            if (IsValid && GetTotalRecords(intProcessId) == 0 && rbExportFile.Checked)
            {
                // Raise Process Completed event if no records to process on Export.
                OnProcessComplete(intProcessId);
            }
            else if (IsValid && GetTotalRecords(intProcessId) != 0 && rbImportFile.Checked)
            {
                // Store the records to processed;
                _recsToProcess = GetTotalRecords(intProcessId);
            }
        }

        /// <summary>
        /// Implements OnProcessComplete method.
        /// </summary>
        /// <param name="processID"></param>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                //Fetch the export data and the error records of the process.
                string strExportData = RemoteObjects.Invoke<IProcess, string>(
                    objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));
                DataTable dtbExportError = RemoteObjects.Invoke<IProcess, DataTable>(
                    objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

                // Any error row takes priority over the success and no-record messages below.
                if (dtbExportError != null && dtbExportError.Rows.Count > 0)
                {
                    if (rbExportFile.Checked)
                    {
                        // The first column of the first error row holds the message to show; when
                        // it is empty a generic client error is shown instead.
                        if (!dtbExportError.Rows[0][0].ToString().Equals(string.Empty))
                        {
                            MessageBox.Show(this, dtbExportError.Rows[0][0].ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show(this, CustomMessage.Get(ErrorType.ClientException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Import errors are shown as a print-preview report. The table is copied
                        // because a DataTable can belong to only one DataSet.
                        objReportBase = new FWK.UI.NordabexReportBaseForm();
                        DataSet dtsReportExceptionsData = new DataSet();
                        objReportBase.Text = @"";
                        dtsReportExceptionsData.Tables.Add(dtbExportError.Copy());
                        // The wait cursor covers only report generation; an exception here skips
                        // the reset, leaving the cursor as it is.
                        Cursor = Cursors.WaitCursor;
                        objReportBase.GenerateReport(ControlEnumerations.ReportAction.PrintPreview, dtsReportExceptionsData,
                            Utilities.GetReportDocument(145, NORDABEXInit.CompanyID, 0), dtsReportExceptionsData);
                        Cursor = Cursors.Default;
                    }
                }
                else if (rbImportFile.Checked)
                {
                    if (_recsToProcess > 0)
                    {
                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Client_Recs_Import_Success), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Client_No_Recs_Import), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (rbExportFile.Checked)
                {
                    // A null or whitespace-only export produces no file, only a message.
                    if ((strExportData != null) && (strExportData.Trim().Length > 0))
                    {
                        // The old file is deleted first because AppendText would otherwise add
                        // this export to the end of its contents.
                        if (File.Exists(ofdWOFile.FileName))
                        {
                            File.Delete(ofdWOFile.FileName);
                        }

                        FileInfo objFileInfo = new FileInfo(ofdWOFile.FileName);
                        using (StreamWriter objStreamWriter = objFileInfo.AppendText())
                        {
                            objStreamWriter.Write(strExportData);
                            objStreamWriter.Flush();
                        }

                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Client_Recs_Export_Success), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.Client_No_WO_Records), Text,
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Defines the process on clicking on Process button.
        /// </summary>
        /// <returns></returns>
        public override int Process()
        {
            try
            {
                // Cleared first so that any exception before the remote call leaves the business
                // process disabled.
                WillProcess = false;
                // Commit values.
                base.Commit();

                if (rbExportFile.Checked)
                {
                    // The limit options are sent as XML under the root name WHERE.
                    DataSet dstWhere = GetLimitOptions(true);
                    dstWhere.DataSetName = "WHERE";

                    DataTable dtbCheckedWorkOrders = GetCheckedWorkOrderCodes();
                    // DataSet.Tables.Add throws on a duplicate table name, so an existing table of
                    // the same name is removed before adding.
                    if (dstWhere.Tables.Contains(dtbCheckedWorkOrders.TableName))
                    {
                        dstWhere.Tables.Remove(dtbCheckedWorkOrders.TableName);
                    }
                    dstWhere.Tables.Add(dtbCheckedWorkOrders);

                    DataTable dtbApplicationType = new DataTable("ApplicationType");
                    DataColumn dacApplicationType = new DataColumn("ApplicationTyp");

                    dacApplicationType.DataType = typeof(string);
                    dtbApplicationType.Columns.Add(dacApplicationType);
                    // The combo row order matches dtbWOInterfaceFileTypes (no blank row is added),
                    // so SelectedIndex picks the matching file type row. An index of -1 would
                    // throw here.
                    dtbApplicationType.Rows.Add(new object[]{
                            dtbWOInterfaceFileTypes.Rows[lcgFileType.NordabexCombo.SelectedIndex]["ApplicationType"]});
                    if (dstWhere.Tables.Contains("ApplicationType"))
                    {
                        dstWhere.Tables.Remove("ApplicationType");
                    }
                    dstWhere.Tables.Add(dtbApplicationType);

                    WillProcess = true;
                    // The To date is sent one day later here as well, so the last day is included
                    // in full.
                    intProcessId = RemoteObjects.Invoke<IProcess, int>(
                        objProcess => objProcess.ProcessExportWorkOrders(dstWhere.GetXml(), ldpFromDate.DatePickerValue, 
                        ldpToDate.DatePickerValue.AddDays(1), chkReExport.Checked, ofdWOFile.FileName));
                    // A nonzero process id lets the base form track the run and later raise
                    // OnProcessComplete.
                    return intProcessId; // Return the ProcessId to fire the Process Complete event.
                }
                else
                {
                    // The whole file is read into memory and sent as text. A missing or locked
                    // file raises an exception, which is caught below and ends with WillProcess
                    // false.
                    string txtData = File.ReadAllText(ofdWOFile.FileName);
                    WillProcess = true;
                    intProcessId = RemoteObjects.Invoke<IProcess, int>(
                        objProcess => objProcess.ProcessImportWorkOrders(txtData,
                            dtbWOInterfaceFileTypes.Rows[lcgFileType.NordabexCombo.SelectedIndex]["ApplicationType"].ToString(),
                            dtbWOInterfaceFileTypes.Rows[lcgFileType.NordabexCombo.SelectedIndex]["ParserType"].ToString(),
                            NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));
                }
                return intProcessId;
                    // Return the ProcessId to fire the Process Complete event.
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, CustomMessage.Get(objFacadeException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // If there was some exception, disable the Business Process run.
            WillProcess = false;
            // Zero means no process was started.
            return 0;
        }

        /// <summary>
        /// Handles the Click event of the btnSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Only unchecked items are set, so items that are already checked raise no further
            // check events.
            for (int intCounter = 0; intCounter < clbWrkOrdCat.Items.Count; intCounter++)
            {
                if (clbWrkOrdCat.GetItemChecked(intCounter) != true)
                {
                    clbWrkOrdCat.SetItemChecked(intCounter, true);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDeselectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            for (int intCounter = 0; intCounter < clbWrkOrdCat.Items.Count; intCounter++)
            {
                if (clbWrkOrdCat.GetItemChecked(intCounter) == true)
                {
                    clbWrkOrdCat.SetItemChecked(intCounter, false);
                }
            }
        }

        /// <summary>
        /// Verifies if the data is correct otherwise shows the corresponding validation error message.
        /// </summary>
        /// <returns><c>True</c> if the data is correct; otherwise <c>False</c> if the data is invalid.</returns>
        public override bool IsValidData()
        {
            try
            {
                bool blnValidateData = true;
                // Base validation failing does not stop here, so the work order code error can
                // still be flagged in the same pass.
                if (!base.IsValidData())
                {
                    blnValidateData = false;
                }

                // At least one code is needed only for export; import ignores the code list.
                if (rbExportFile.Checked && clbWrkOrdCat.CheckedItems.Count == 0)
                {
                    // At least one check box should be checked
                    string strWoCatMsg = Globalization.GetMessage(ClientExceptionName.Client_Work_Order_Checked);
                    SetError(clbWrkOrdCat, strWoCatMsg);
                    blnValidateData = false;
                }

                return blnValidateData;
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Gets the total records.
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>The total number of records to process.</returns>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // On failure 0 is returned after the message, which OnProcess treats as no
                // records.
                return RemoteObjects.Invoke<IProcess, int>(
                    objProcess => objProcess.TotalRecords(0, processID));
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Queries the status.
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>An Integer indicating the number of records that have been processed.</returns>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // Returns the number of records processed so far, or 0 after an error message.
                return RemoteObjects.Invoke<IProcess, int>(
                    objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (FacadeException objFacadeException)
            {
                MessageBox.Show(this, objFacadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, CustomMessage.Get(objException, ErrorType.ClientException), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion WorkOrderInterface members
    }
}
