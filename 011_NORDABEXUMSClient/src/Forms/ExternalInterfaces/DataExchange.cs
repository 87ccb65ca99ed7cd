/*
 * Lets the user pick Import or Export, tick properties in a grid and send them to the remote
 * IPropertyManagement service as one process. The combo is bound to a two-row table, and each
 * selection change runs PopulateProperties, which shows or hides the panel holding the export
 * folder and date range, resizes the form to match, and reloads the property table from the
 * service. Process copies the ticked rows, adds an export-settings table for Export, and returns
 * the service's process ID, or 0 when nothing is sent. GetTotalRecords, QueryStatus and
 * OnProcessComplete take a process ID and ask the service for its record count, progress and error
 * records. The export folder is kept in PropertyExport.xml in the application folder: PreLoadData
 * reads it and Process rewrites it.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProcessType = NORDABEX.UMS.SDK.Common.ExternalInterfaces.DataExchange.ProcessType;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public class DataExchange : NordabexBaseProcessForm
    {
        #region Constructor
        
        /// <summary>
        /// Builds the combo's data, binds it, wires the change handler, then calls the handler
        /// directly so the grid is filled for the initial selection before the form is shown.
        /// </summary>
        public DataExchange()
        {
            InitializeComponent();

            //Load combo data
            this.dtbExchangeProcess = new DataTable("ExchangeProcess");
            // ExchProcID holds the ProcessType value as an int and ExchProcDescr the display text;
            // PopulateProperties and Process cast the combo's selected value back to ProcessType.
            this.dtbExchangeProcess.Columns.Add("ExchProcID", typeof(int));
            this.dtbExchangeProcess.Columns.Add("ExchProcDescr", typeof(string));
            this.dtbExchangeProcess.AcceptChanges();
            
            // NewRow only creates detached rows; the order of the Rows.Add calls below puts Import
            // first in the combo.
            DataRow dtrImport = this.dtbExchangeProcess.NewRow();
            dtrImport[0] = (int)ProcessType.Import;
            dtrImport[1] = "Import";
            
            DataRow dtrExport = this.dtbExchangeProcess.NewRow();
            dtrExport[0] = (int)ProcessType.Export;
            dtrExport[1] = "Export";

            this.dtbExchangeProcess.Rows.Add(dtrImport);
            this.dtbExchangeProcess.Rows.Add(dtrExport);
            
            dtbExchangeProcess.AcceptChanges();
            this.lcgExchangeProcess.NordabexCombo.Bind(dtbExchangeProcess, "ExchProcDescr", "ExchProcID");
            // The handler is attached after Bind, so index changes during binding do not reach
            // PopulateProperties; the direct call below does the first load.
            this.lcgExchangeProcess.NordabexCombo.SelectedIndexChanged += new System.EventHandler(NordabexCombo_SelectedIndexChanged);

            //Load properties
            NordabexCombo_SelectedIndexChanged(this.lcgExchangeProcess.NordabexCombo, new EventArgs());

            //Make datagrid editable
            this.grdProperty.ReadOnly = false;
            this.intPropertyID = null;
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Every change of exchange process reloads the list and toggles the export panel for the
        /// new type.
        /// </summary>
        private void NordabexCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateProperties();
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// PropertyID - Wrapper for member intPropertyID
        /// </summary>
        public int? PropertyID
        {
            get
            {
                return intPropertyID;
            }
            // Only a different value triggers a reload, so assigning the current ID again makes no
            // service call; null is passed to the service as is.
            set
            {
                if (value != intPropertyID)
                {
                    intPropertyID = value;
                    PopulateProperties();
                }
            }
        }
        /// <summary>
        /// PropertyName - Wrapper for member strPropertyName
        /// </summary>
        public string PropertyName
        {
            get
            {
                return strPropertyName;
            }
            set
            {
                strPropertyName = value;
            }
        }
        /// <summary>
        /// ExportPath - wrapper for member strExportFilePath
        /// </summary>
        public string ExportPath
        {
            get
            {
                return this.strExportFilePath;
            }
            // Process overwrites this with the text box value before building the export table, so
            // a value set from outside does not survive a Process call.
            set
            {
                this.strExportFilePath = value;
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// PreLoadData
        /// </summary>
        /// <returns>true</returns>
        public override bool PreLoadData()
        {
            // Both pickers start on today, so the default range is a single day and passes the
            // To-not-before-From check in IsValidData.
            this.ldpFrom.DatePickerValue = DateTime.Today;
            this.ldpTo.DatePickerValue = DateTime.Today;
            ApplyPropertyGridStyle();
            GetExportPath();
            return true;
        }

        /// <summary>
        /// Method to populate Datatable
        /// </summary>
        /// <returns> no value</returns>
        private void PopulateProperties()
        {
            // formMinimized records whether the panel height has already been taken off the form.
            // With the designer's 106-pixel panel and 422-pixel group box, choosing Import shrinks
            // the group to 316 and the form by 106; choosing Export adds both back. The flag keeps
            // repeated Import selections from shrinking the form again.
            ProcessType exportTypeFilter;
            try
            {
                // The combo value is the boxed int from ExchProcID; if nothing is selected the
                // unboxing cast throws and the catch below shows the error.
                exportTypeFilter = (ProcessType)lcgExchangeProcess.ComboBoxSelectedValue;
                if (exportTypeFilter == ProcessType.Import)
                {
                    pexImport.Visible = false;
                    if(!formMinimized)
                    {
                        this.Height = this.Height - pexImport.Height;
                        this.grpDataExchange.Height = this.grpDataExchange.Height - pexImport.Height;
                        this.Refresh();
                        formMinimized = true;
                    }
                }
                else if (exportTypeFilter == ProcessType.Export)
                {
                    pexImport.Visible = true;
                    if (formMinimized)
                    {
                        this.Height = this.Height + pexImport.Height;
                        this.grpDataExchange.Height = this.grpDataExchange.Height + pexImport.Height;
                        this.Refresh();
                        formMinimized = false;
                    }
                }
                // The table comes back filtered by company, the optional property ID and the
                // process type.
                dtbProperties = Utils.RemoteObjects.Invoke<IPropertyManagement, DataTable>(objIPropertyManagement =>
                {
                    return objIPropertyManagement.GetPropertiesByProcessType(NORDABEXInit.CompanyID, intPropertyID, exportTypeFilter);
                });
                // The grid applies a table style only when its MappingName matches the table name,
                // so this name must stay equal to the one set in ApplyPropertyGridStyle.
                this.dtbProperties.TableName = "InterfaceProperties";
                // The grid is editable for the check boxes, so new rows are switched off to stop
                // it appending blank ones.
                this.dtbProperties.DefaultView.AllowNew = false;
                this.grdProperty.DataSource = this.dtbProperties;
                // The panel takes part in validation only while it is shown, which happens only
                // for Export.
                this.pexImport.CausesValidation = this.pexImport.Visible;
                // Process and the select buttons are enabled only when the service returned at
                // least one property.
                if (this.dtbProperties.Rows.Count > 0)
                {
                    btnProcess.Enabled = true;
                    btnDeselectAll.Enabled = true;
                    btnSelectAll.Enabled = true;
                }
                else
                {
                    btnProcess.Enabled = false;
                    btnDeselectAll.Enabled = false;
                    btnSelectAll.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and the method returns; assignments made before
                // the failure stay in place.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// IsValidData
        /// </summary>
        /// <returns>true is all validations are sucessful</returns>
        public override bool IsValidData()
        {
            // All checks run, each failing one setting its own error, so the user sees every
            // problem at once rather than only the first.
            bool isValid = true;

            this.ClearError(this.ltgExportPath.NordabexTextBox);
            //Check Export Path
            if (this.ltgExportPath.Visible && this.ltgExportPath.IsMandatory)
            {
                if (string.IsNullOrEmpty(this.ltgExportPath.TextBoxText))
                {
                    this.SetError(this.btnExportPath, Utils.Globalization.GetMessage(ClientExceptionName.ExportPathRequired));
                    isValid = false;
                }
                else if (!Directory.Exists(ltgExportPath.TextBoxText))
                {
                    SetError(this.btnExportPath, Utils.Globalization.GetMessage(ClientExceptionName.ExportPathNotFound));
                    isValid = false;
                }
            }

            // Selected is the Boolean column behind the grid's check boxes; the filter matches
            // rows whose value is true.
            DataRow[] drm = this.dtbProperties.Select("Selected = 1");
            if (drm == null || drm.Length == 0)
            {
                this.SetError(this.grdProperty, Utils.Globalization.GetMessage(ClientExceptionName.SelectAtLeastOneProperty));
                isValid = false;
            }
            else
            {
                this.SetError(this.ltgExportPath, "");
            }

            // A negative result means To is earlier than From, and equal values pass. Full
            // DateTime values are compared, time of day included.
            if (System.DateTime.Compare(this.ldpTo.NordabexDatePicker.Value, this.ldpFrom.NordabexDatePicker.Value) < 0)
            {
                //Validate Dates
                this.SetError(this.ldpTo, CustomMessage.Get(Utils.Globalization.GetMessage(ClientExceptionName.DateToShouldBeGreaterThanDateFrom), new string[] { this.ldpFrom.NordabexDatePicker.Value.ToShortDateString(), this.ldpTo.NordabexDatePicker.Value.ToShortDateString() }));
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// GetTotalRecords
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>TotalRecords</returns>
        protected override int GetTotalRecords(int processID)
        {
            // Returns the service's total record count for the process; on any failure the message
            // is shown and 0 is returned. A FacadeException's own message is shown as is, while
            // other exceptions go through CustomMessage.
            try
            {
                return Utils.RemoteObjects.Invoke<IPropertyManagement, int>(objPropertyManagement =>
                {
                    return objPropertyManagement.TotalRecords(processID);
                });
            }
            catch (FacadeException fEx)
            {
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// QueryStatus
        /// </summary>
        /// <param name="processID">Process ID</param>
        /// <returns>ProcessedRecords</returns>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // Same error handling as GetTotalRecords, giving the count of processed records,
                // or 0 on failure.
                return Utils.RemoteObjects.Invoke<IPropertyManagement, int>(objPropertyManagement => 
                {
                    return objPropertyManagement.GetStatus(processID);
                });
            }
            catch (FacadeException fEx)
            {
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// LockFormControls
        /// </summary>
        /// <param name="state">state</param>
        private void LockFormControls(bool state)
        {
            // Forwards the flag to the base EnableControl.
            this.EnableControl(state);
        }

        /// <summary>
        /// Process
        /// </summary>
        /// <returns>ProcessId</returns>
        public override int Process()
        {
            try
            {
                // The folder is saved to the XML file before the selection is checked, so it is
                // kept even when nothing is sent.
                this.WillProcess = true;
                SaveExportPath();
                // BuildExportPropertiesTable reads ExportPath, so this assignment must come before
                // it.
                ExportPath = ltgExportPath.TextBoxText;

                DataRow[] drcm = this.dtbProperties.Select("Selected = 1");
                DataTable dtbExportProperties = new DataTable();
                // Clone copies only the columns, and ImportRow then copies each ticked row with
                // its values, so the service receives only the checked properties.
                DataTable dtbProcessProperties = this.dtbProperties.Clone();
                dtbProcessProperties.TableName = "ProcessProperties";
                bool isValid = true;

                // Stored in a field so OnProcessComplete can name the type in its completion
                // message.
                processType = (ProcessType)lcgExchangeProcess.ComboBoxSelectedValue;


                // With no ticked rows there is no service call and the method falls through to
                // return 0.
                if (drcm.Length > 0)
                {
                    if (isValid)
                    {
                        foreach (DataRow dr in drcm)
                        {
                            dtbProcessProperties.ImportRow(dr);
                        }

                        DataSet dtsProcessDetails = new DataSet();
                        dtsProcessDetails.Tables.Add(dtbProcessProperties);

                        if (processType == ProcessType.Export)
                        {
                            dtbExportProperties = BuildExportPropertiesTable();
                            dtsProcessDetails.Tables.Add(dtbExportProperties);
                        }

                        // The data set holds ProcessProperties, plus ExportProperties for Export;
                        // the returned int is the process ID used by the status and completion
                        // methods.
                        return Utils.RemoteObjects.Invoke<IPropertyManagement, int>(objPropertyManagement =>
                        {
                            return objPropertyManagement.ProcessInterface(dtsProcessDetails, processType);
                        });
                    }

                }
            }
            catch (FacadeException fEx)
            {
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Method to buld Export properties table
        /// </summary>
        /// <returns></returns>
        private DataTable BuildExportPropertiesTable()
        {
            // Builds a one-row table carrying the export folder, the date range, the company ID
            // and an isScheduler flag set to false.
            DataTable dtbExportProperties = new DataTable("ExportProperties");
            DataRow drwNew = dtbExportProperties.NewRow();
            drwNew.Table.Columns.Add("exportPath", System.Type.GetType("System.String"));
            drwNew.Table.Columns.Add("fromDate", Type.GetType("System.DateTime"));
            drwNew.Table.Columns.Add("toDate", Type.GetType("System.DateTime"));
            drwNew.Table.Columns.Add("companyID", Type.GetType("System.Int32"));
            drwNew.Table.Columns.Add("isScheduler", Type.GetType("System.Boolean"));

            drwNew["exportPath"] = ExportPath;
            drwNew["fromDate"] = this.ldpFrom.DatePickerValue;
            drwNew["toDate"] = this.ldpTo.DatePickerValue;
            drwNew["companyID"] = NORDABEXInit.CompanyID;
            drwNew["isScheduler"] = false;
            dtbExportProperties.Rows.Add(drwNew);
            return dtbExportProperties;
        }
        /// <summary>
        /// Private method to apply DataGrid style
        /// </summary>
        private void ApplyPropertyGridStyle()
        {
            // Three columns are styled: the Selected check box is editable while PropertyName and
            // ExportType are read-only, so only the tick can change even though the grid is not
            // read-only. Their widths of 80, 251 and 120 add up to 451 pixels, within the grid's
            // 456.
            DataGridTableStyle dgtGrid = new DataGridTableStyle();

            dgtGrid.RowHeadersVisible = false;
            dgtGrid.MappingName = "InterfaceProperties";
            dgtGrid.ReadOnly = false;

            //Add Checkbox Column
            DataGridCheckBoxColumn ckbSelected = new DataGridCheckBoxColumn();
            ckbSelected.MappingName = "Selected";
            ckbSelected.HeaderText = "";
            ckbSelected.Width = 80;
            ckbSelected.ReadOnly = false;
            dgtGrid.GridColumnStyles.Add(ckbSelected);

            //Add Property Name column
            DataGridStringColumn txtPropertyName = new DataGridStringColumn();
            txtPropertyName.MappingName = "PropertyName";
            txtPropertyName.HeaderText = "";
            txtPropertyName.Width = 251;
            txtPropertyName.ReadOnly = true;
            dgtGrid.GridColumnStyles.Add(txtPropertyName);

            //Add Export type column
            DataGridStringColumn txtExportType = new DataGridStringColumn();
            txtExportType.MappingName = "ExportType";
            txtExportType.HeaderText = "";
            // A null ExportType shows as blank.
            txtExportType.NullText = "";
            txtExportType.Width = 120;
            txtExportType.ReadOnly = true;
            dgtGrid.GridColumnStyles.Add(txtExportType);
            this.grdProperty.TableStyles.Add(dgtGrid);
        }

        /// <summary>
        /// OnProcessComplete
        /// </summary>
        /// <param name="processID">processID</param>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                // When the result holds any table, the error count is the number of tables unless
                // a PMIErrorRecords table exists, in which case its row count is used. For
                // example, a PMIErrorRecords table with 3 rows reports 3, and two tables with
                // other names report 2. A PMIErrorRecords table with no rows still takes the error
                // branch and reports 0.
                DataSet dstErrorRecords = Utils.RemoteObjects.Invoke<IPropertyManagement, DataSet>(objPropertyManagement =>
                {
                    return objPropertyManagement.GetErrorRecords(processID);
                });

                if (dstErrorRecords != null && dstErrorRecords.Tables.Count > 0)
                {
                    int totalErrors = dstErrorRecords.Tables.Count;

                    if (dstErrorRecords.Tables.Contains("PMIErrorRecords"))
                    {
                        totalErrors = dstErrorRecords.Tables["PMIErrorRecords"].Rows.Count;
                    }

                    MessageBox.Show(this, CustomMessage.Get(Utils.Globalization.GetMessage(ClientExceptionName.TotalErrorsDuringImport), new string[] { totalErrors.ToString() }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Shown only when no error tables came back; processType prints as its enum
                    // name.
                    MessageBox.Show(this, CustomMessage.Get(Utils.Globalization.GetMessage(ClientExceptionName.ProcessCompleted), new string[] { processType.ToString() }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The completed process is cleared whether or not errors were reported; a failure
                // in an earlier call skips this.
                Utils.RemoteObjects.Invoke<IPropertyManagement>(objPropertyManagement =>
                {
                    objPropertyManagement.ClearCompletedProcess(processID);
                });
            }
            catch (FacadeException fEx)
            {
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Method to handle deselect all button click event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDeselectAll_Click(object sender, System.EventArgs e)
        {
            // Replaces the Selected column with a new Boolean column whose default is false;
            // adding a column with a default fills that value into every existing row. The grid
            // style maps columns by name, so the column's new position at the end does not change
            // the display.
            DataColumn dcSelect = new DataColumn("Selected", System.Type.GetType("System.Boolean"));
            dcSelect.DefaultValue = false;
            this.dtbProperties.Columns.Remove("Selected");
            this.dtbProperties.Columns.Add(dcSelect);
        }

        /// <summary>
        /// Method to handle select all button click event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            // Same replacement as Deselect all, with a default of true, so every row becomes
            // ticked.
            DataColumn dcSelect = new DataColumn("Selected", System.Type.GetType("System.Boolean"));
            dcSelect.DefaultValue = true;
            this.dtbProperties.Columns.Remove("Selected");
            this.dtbProperties.Columns.Add(dcSelect);
        }

        /// <summary>
        /// Method to handle export path button click event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnExportPath_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fbxExportPath = new FolderBrowserDialog();
            // Only OK copies the chosen folder; cancelling leaves the text box unchanged.
            if (fbxExportPath.ShowDialog() == DialogResult.OK)
            {
                this.ltgExportPath.TextBoxText = fbxExportPath.SelectedPath;
            }
        }

        /// <summary>
        /// GetExportPath from XML file
        /// </summary>
        private void GetExportPath()
        {
            // Reads the format SaveExportPath writes: an ExportDetails table whose first row's
            // ExportPath value is used. A missing file or table leaves the text box unchanged.
            string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            filePath = Path.Combine(filePath, "PropertyExport.xml");
            DataSet dstPropertyExportFilePath = new DataSet();
            if (File.Exists(filePath))
            {
                dstPropertyExportFilePath.ReadXml(filePath);
                DataTable mytable = dstPropertyExportFilePath.Tables["ExportDetails"];
                if (mytable != null && mytable.Rows.Count > 0)
                {
                    ltgExportPath.TextBoxText = mytable.Rows[0]["ExportPath"].ToString();
                }
            }
        }

        /// <summary>
        /// SaveExportPath to XML file
        /// </summary>
        private void SaveExportPath()
        {
            // Rewrites the whole file with a single row holding the current text box value, empty
            // text included.
            FileInfo fifSmtpFilePath = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "PropertyExport.xml");
            DataSet dstPropertyExportFile = new DataSet("PropertyExport");
            DataTable dtbSmtpFilePath = new DataTable("ExportDetails");
            if (dtbSmtpFilePath != null)
            {
                dtbSmtpFilePath.Columns.Add("ExportPath", System.Type.GetType("System.String"));
                DataRow drnewRow = dtbSmtpFilePath.NewRow();
                drnewRow["ExportPath"] = this.ltgExportPath.TextBoxText;
                dtbSmtpFilePath.Rows.Add(drnewRow);
                dstPropertyExportFile.Tables.Add(dtbSmtpFilePath);
                dstPropertyExportFile.WriteXml(fifSmtpFilePath.FullName);
            }
        }

        #endregion Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.grpDataExchange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.pexImport = new NORDABEX.UMS.FWK.UI.NordabexPanelEx(this.components);
            this.btnExportPath = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgExportPath = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lblProperty = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdProperty = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnDeselectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgExchangeProcess = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDataExchange.SuspendLayout();
            this.pexImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProperty)).BeginInit();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 491);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(411, 491);
            this.btnClose.TabIndex = 120;
            // 
            // grpDataExchange
            // 
            this.grpDataExchange.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.grpDataExchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDataExchange.Controls.Add(this.pexImport);
            this.grpDataExchange.Controls.Add(this.lblProperty);
            this.grpDataExchange.Controls.Add(this.grdProperty);
            this.grpDataExchange.Controls.Add(this.btnDeselectAll);
            this.grpDataExchange.Controls.Add(this.btnSelectAll);
            this.grpDataExchange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDataExchange.Location = new System.Drawing.Point(10, 61);
            this.grpDataExchange.Name = "grpDataExchange";
            this.grpDataExchange.Padding = new System.Windows.Forms.Padding(0);
            this.grpDataExchange.Size = new System.Drawing.Size(476, 422);
            this.grpDataExchange.TabIndex = 100;
            this.grpDataExchange.TabStop = false;
            this.grpDataExchange.Text = "Data exchange";
            // 
            // pexImport
            // 
            this.pexImport.Controls.Add(this.btnExportPath);
            this.pexImport.Controls.Add(this.ltgExportPath);
            this.pexImport.Controls.Add(this.ldpFrom);
            this.pexImport.Controls.Add(this.ldpTo);
            this.pexImport.Location = new System.Drawing.Point(0, 313);
            this.pexImport.Name = "pexImport";
            this.pexImport.Size = new System.Drawing.Size(476, 106);
            this.pexImport.TabIndex = 61;
            // 
            // btnExportPath
            // 
            this.btnExportPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportPath.Location = new System.Drawing.Point(248, 21);
            this.btnExportPath.Name = "btnExportPath";
            this.btnExportPath.Size = new System.Drawing.Size(23, 23);
            this.btnExportPath.TabIndex = 40;
            this.btnExportPath.Tag = "btnLookUp";
            this.btnExportPath.Text = "...";
            this.btnExportPath.Click += new System.EventHandler(this.btnExportPath_Click);
            // 
            // ltgExportPath
            // 
            this.ltgExportPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ltgExportPath.Expression = "";
            this.ltgExportPath.IsMandatory = false;
            this.ltgExportPath.IsRequired = false;
            this.ltgExportPath.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgExportPath.LabelTabIndex = 0;
            this.ltgExportPath.LabelText = "Enter export file path:";
            this.ltgExportPath.LabelWidth = 107;
            this.ltgExportPath.Length = 0;
            this.ltgExportPath.Location = new System.Drawing.Point(9, 8);
            this.ltgExportPath.Name = "ltgExportPath";
            this.ltgExportPath.Size = new System.Drawing.Size(247, 36);
            this.ltgExportPath.TabIndex = 35;
            this.ltgExportPath.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgExportPath.TextBoxCausesValidation = true;
            this.ltgExportPath.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExportPath.TextBoxEnabled = true;
            this.ltgExportPath.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExportPath.TextBoxHeight = 20;
            this.ltgExportPath.TextBoxMaxLength = 32767;
            this.ltgExportPath.TextBoxMultiline = false;
            this.ltgExportPath.TextBoxPasswordChar = '\0';
            this.ltgExportPath.TextBoxReadOnly = false;
            this.ltgExportPath.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgExportPath.TextBoxTabIndex = 35;
            this.ltgExportPath.TextBoxText = "";
            this.ltgExportPath.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgExportPath.TextBoxWidth = 234;
            this.ltgExportPath.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Path;
            this.ltgExportPath.ViewEnabled = false;
            // 
            // ldpFrom
            // 
            this.ldpFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ldpFrom.CompareWith = null;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(2006, 9, 26, 10, 40, 59, 304);
            this.ldpFrom.DatePickerWidth = 102;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(9, 50);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterOrEqualThan;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(102, 36);
            this.ldpFrom.TabIndex = 50;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // ldpTo
            // 
            this.ldpTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = new System.DateTime(2006, 9, 26, 10, 40, 59, 304);
            this.ldpTo.DatePickerWidth = 102;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 23;
            this.ldpTo.Location = new System.Drawing.Point(117, 50);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterOrEqualThan;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(102, 36);
            this.ldpTo.TabIndex = 60;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // lblProperty
            // 
            this.lblProperty.AutoSize = true;
            this.lblProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblProperty.Location = new System.Drawing.Point(9, 20);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Size = new System.Drawing.Size(90, 13);
            this.lblProperty.TabIndex = 0;
            this.lblProperty.Tag = "lblPropertyLabel";
            this.lblProperty.Text = "Select a property:";
            // 
            // grdProperty
            // 
            this.grdProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.grdProperty.CaptionVisible = false;
            this.grdProperty.DataMember = "";
            this.grdProperty.EnableMultipleSelection = true;
            this.grdProperty.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdProperty.HeaderKey = null;
            this.grdProperty.IsColumnResized = false;
            this.grdProperty.Location = new System.Drawing.Point(9, 53);
            this.grdProperty.Name = "grdProperty";
            this.grdProperty.Position = -1;
            this.grdProperty.PrimaryKey = null;
            this.grdProperty.ReadOnly = true;
            this.grdProperty.RowHeadersVisible = false;
            this.grdProperty.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultipleSelection;
            this.grdProperty.Size = new System.Drawing.Size(456, 254);
            this.grdProperty.TabIndex = 30;
            this.grdProperty.TabStop = false;
            this.grdProperty.WillNotifyStateChange = false;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeselectAll.Location = new System.Drawing.Point(396, 23);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 20;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.Location = new System.Drawing.Point(316, 23);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 10;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Location = new System.Drawing.Point(321, 491);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(85, 23);
            this.btnProcess.TabIndex = 110;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "Process";
            // 
            // lcgExchangeProcess
            // 
            this.lcgExchangeProcess.AddBlankRow = false;
            this.lcgExchangeProcess.ComboBoxCausesValidation = true;
            this.lcgExchangeProcess.ComboBoxDataSource = null;
            this.lcgExchangeProcess.ComboBoxDescriptionMember = "";
            this.lcgExchangeProcess.ComboBoxDisplayMember = "";
            this.lcgExchangeProcess.ComboBoxEnabled = true;
            this.lcgExchangeProcess.ComboBoxItemHeight = 13;
            this.lcgExchangeProcess.ComboBoxMaxDropDownItems = 8;
            this.lcgExchangeProcess.ComboBoxMaxLength = 0;
            this.lcgExchangeProcess.ComboBoxSelectedIndex = -1;
            this.lcgExchangeProcess.ComboBoxSelectedItem = null;
            this.lcgExchangeProcess.ComboBoxSelectedText = "";
            this.lcgExchangeProcess.ComboBoxSelectedValue = null;
            this.lcgExchangeProcess.ComboBoxShowDescription = false;
            this.lcgExchangeProcess.ComboBoxSorted = false;
            this.lcgExchangeProcess.ComboBoxTabIndex = 2;
            this.lcgExchangeProcess.ComboBoxText = "";
            this.lcgExchangeProcess.ComboBoxValueMember = "";
            this.lcgExchangeProcess.ComboBoxWidth = 119;
            this.lcgExchangeProcess.IsRequired = false;
            this.lcgExchangeProcess.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgExchangeProcess.LabelTabIndex = 0;
            this.lcgExchangeProcess.LabelText = "Exchange process:";
            this.lcgExchangeProcess.LabelWidth = 98;
            this.lcgExchangeProcess.Location = new System.Drawing.Point(19, 13);
            this.lcgExchangeProcess.Name = "lcgExchangeProcess";
            this.lcgExchangeProcess.Size = new System.Drawing.Size(119, 37);
            this.lcgExchangeProcess.TabIndex = 121;
            this.lcgExchangeProcess.ViewEnabled = false;
            // 
            // DataExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 527);
            this.Controls.Add(this.lcgExchangeProcess);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.grpDataExchange);
            this.Name = "DataExchange";
            this.ProcessButton = this.btnProcess;
            this.RightToLeftLayout = true;
            this.Text = "Data Exchange";
            this.Controls.SetChildIndex(this.grpDataExchange, 0);
            this.Controls.SetChildIndex(this.btnProcess, 0);
            this.Controls.SetChildIndex(this.lcgExchangeProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDataExchange.ResumeLayout(false);
            this.grpDataExchange.PerformLayout();
            this.pexImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProperty)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDataExchange;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgExportPath;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblProperty;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnExportPath;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeselectAll;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdProperty;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgExchangeProcess;
        /// <summary>
        /// Holds the export folder controls and the date range; PopulateProperties hides it for
        /// Import and shows it for Export.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexPanelEx pexImport;

        #endregion Variables

        /// <summary>
        /// Set in Process and read by OnProcessComplete.
        /// </summary>
        private ProcessType processType;
        private DataTable dtbExchangeProcess;
        /// <summary>
        /// Replaced on each PopulateProperties call and bound to the grid. Its Selected column is
        /// changed through the grid and the select buttons, and read by IsValidData and Process.
        /// </summary>
        private DataTable dtbProperties;
        /// <summary>
        /// Property filter passed to GetPropertiesByProcessType; a new value set through PropertyID
        /// reloads the list.
        /// </summary>
        private int? intPropertyID;
        private string strPropertyName;
        private string strExportFilePath;
        /// <summary>
        /// True while the form is shrunk by the panel height; it starts false, matching the
        /// designer layout where the panel is shown.
        /// </summary>
        private bool formMinimized;

        private System.ComponentModel.IContainer components;
    }
}
