/*
 * Exports invoice data for a chosen date range to an XML file, using two background workers that
 * run one after the other. Export builds an XML filter from the base form's limit options and the
 * From/To dates, then starts the first worker, which fetches the report definition and then a
 * two-table dataset from the report service. When that worker completes, its handler checks the
 * result and starts the second worker, which turns each header row and its matching item rows into
 * nested XML elements. The second completion handler saves the document into the folder captured
 * by IsValidData. If either worker is busy when the form closes, the user is asked whether to
 * cancel it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Custom.BraneZa
{
    public class GaldaTixExport : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        /// <summary>
        /// Set by IsValidData and read when the finished XML is saved, so it holds the folder
        /// chosen at the most recent successful validation.
        /// </summary>
        private string exportPath = String.Empty;
        /// <summary>
        /// Filled by PreLoadData with the limit options for this report and bound to the limit
        /// combo when restriction applies.
        /// </summary>
        private DataTable dtbLimitOption = new System.Data.DataTable();
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexOpenFileDialog ofdExportPath;
        private NordabexLblTxtGrp ltgExportFileLocation;
        private NordabexGroupBox grpDateRange;
        private NordabexGroupBox groupBox1;
        /// <summary>
        /// Both workers are kept as fields so that FormClosing can test IsBusy and request
        /// cancellation on whichever one is running.
        /// </summary>
        private BackgroundWorker bwDataConnection;
        private BackgroundWorker bwBraneZa;
        private IContainer components;

        public GaldaTixExport()
        {
            InitializeComponent();

            this.Text = "GaldaTix Export";

            // Both pickers start on today, so the default range covers a single day.
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = ldpFrom.DatePickerValue;

            // Only the export button stays visible, because this form produces a file rather than
            // a preview or printout.
            this.rbgReportBar.PreviewBtnVisible = false;
            this.rbgReportBar.PrintBtnVisible = false;

            this.FormClosing += new FormClosingEventHandler(GaldaTixExport_FormClosing);
        }

        private void GaldaTixExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is only intercepted while a worker runs; otherwise the form closes normally.
            if ((bwDataConnection != null && bwDataConnection.IsBusy) || (bwBraneZa != null && bwBraneZa.IsBusy))
            {
                if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("There is a long running process executing.  Are you sure you want to cancel the process?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    if (bwDataConnection != null && bwDataConnection.IsBusy)
                    {
                        // CancelAsync only sets CancellationPending; the DoWork methods poll that
                        // flag and stop at their next check.
                        bwDataConnection.CancelAsync();
                    }
                    if (bwBraneZa != null && bwBraneZa.IsBusy)
                    {
                        bwBraneZa.CancelAsync();
                    }

                    // Answering Yes lets the form close right away, without waiting for the
                    // workers to observe the cancellation.
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        #region IViewPart Members

        public override bool IsValidData()
        {
            bool isValid = base.IsValidData();

            if (isValid)
            {
                // Appends a "." segment and a trailing separator to the chosen folder, so a folder
                // of C:\Out becomes C:\Out\.\ and the file name can be combined onto it later.
                exportPath = Path.Combine(ofdExportPath.NordabexFileNameTextBox.Text, string.Format(".{0}", Path.DirectorySeparatorChar));
            }

            return isValid;
        }

        protected override void Export()
        {
            pbrProcess.Value = 0;
            pbrProcess.Show();
            pbrProcess.Maximum = 100;

            // The filter is built here on the UI thread because it reads the date pickers and the
            // base form's limit controls.
            string filterData = GetReportFilterData();

            // The export button is disabled so a second export cannot start while this one runs;
            // the error and completion paths enable it again.
            ExportButtonStatus(false);

            using (bwDataConnection = new BackgroundWorker())
            {
                bwDataConnection.WorkerReportsProgress = true;
                bwDataConnection.DoWork += new DoWorkEventHandler(this.bw_DoWork);
                bwDataConnection.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwDataConnection_RunWorkerCompleted);
                bwDataConnection.ProgressChanged += new ProgressChangedEventHandler(this.bw_ProgressChanged);
                bwDataConnection.WorkerSupportsCancellation = true;

                if (!bwDataConnection.IsBusy)
                {
                    // The filter XML string becomes e.Argument in bw_DoWork.
                    bwDataConnection.RunWorkerAsync(filterData);
                }
            }
        }

        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Increment adds to the bar's current value. The data phase reports 10, 20, 20, 30 and
            // 20, which add up to the bar's Maximum of 100.
            this.pbrProcess.Increment(e.ProgressPercentage);
        }

        private void bwDataConnection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.pbrProcess.Hide();

                if (e.Cancelled)
                {
                    return;
                }
                else if (e.Error != null)
                {
                    MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Publisher.Publish(e.Error);
                    this.ExportButtonStatus(true);
                    return;
                }

                // The dataset must contain exactly two tables: invoice headers first and invoice
                // items second. Throwing here sends control to the catch below, which enables the
                // export button again.
                var resultDS = e.Result as System.Data.DataSet;
                if (resultDS == null)
                {
                    throw new System.ArgumentException("Resultant dataset is null");
                }
                else if (resultDS.Tables.Count != 2)
                {
                    throw new System.ArgumentException("Invalid result set there should be 2.");
                }

                // The bar is reset to zero so that the XML-building phase fills it again from the
                // start.
                this.pbrProcess.Value = 0;
                this.pbrProcess.Show();
                this.ExportButtonStatus(false);

                bwBraneZa = new BackgroundWorker();
                bwBraneZa.WorkerReportsProgress = true;
                bwBraneZa.WorkerSupportsCancellation = true;
                bwBraneZa.DoWork += new DoWorkEventHandler(bwBraneZa_DoWork);
                bwBraneZa.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwBraneZa_RunWorkerCompleted);
                bwBraneZa.ProgressChanged += new ProgressChangedEventHandler(this.bw_ProgressChanged);

                if (!bwBraneZa.IsBusy)
                {
                    // The dataset is passed on as the second worker's argument.
                    bwBraneZa.RunWorkerAsync(resultDS);
                }
            }
            catch (Exception exe)
            {
                ExportButtonStatus(true);
                MessageBox.Show(this, exe.Message, this.Text, MessageBoxButtons.OK);
                Publisher.Publish(exe);
            }
        }

        private void bwBraneZa_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                else if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NORDABEX.UMS.ExceptionManager.Publisher.Publish(e.Error);
                    return;
                }

                // Errors thrown from here on are caught below. In every case the finally block
                // enables the export button again and hides the bar.
                var xmlExport = e.Result as System.Xml.XmlDocument;
                if (xmlExport == null)
                {
                    throw new System.ApplicationException("Result is no an XmlDocument");
                }

                // The file name is today's date as eight digits in year, month, day order,
                // followed by _NWUMS.xml. Exports made on the same day therefore use the same
                // name.
                string exportFileName = System.DateTime.Today.ToString("yyyyMMdd") + "_NWUMS.xml";
                string exportFullFilePath = Path.Combine(exportPath, exportFileName);

                ltgExportFileLocation.NordabexTextBox.Clear();

                // If the file exists and the user does not answer Yes, nothing is written and the
                // result box shows the cancellation message.
                if (File.Exists(exportFullFilePath) && System.Windows.Forms.DialogResult.Yes != MessageBox.Show("The file already exists do you want to overwrite it?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ltgExportFileLocation.TextBoxText = "Process cancelled.";
                    return;
                }

                // XmlDocument.Save replaces an existing file at this path.
                xmlExport.Save(exportFullFilePath);

                // The full path is shown in the read-only result box so the user can see where the
                // file was written.
                ltgExportFileLocation.TextBoxText = exportFullFilePath;
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, exe.Message, this.Text, MessageBoxButtons.OK);
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(exe);
            }
            finally
            {
                this.ExportButtonStatus(true);
                this.pbrProcess.Hide();
            }
        }

        private void bwBraneZa_DoWork(object sender, DoWorkEventArgs e)
        {
            this.GenerateBraneZaDocument(sender as System.ComponentModel.BackgroundWorker, e);
        }

        /// <summary>
        /// Builds a ROOT element holding one InvoiceHeader element per header row, with each column
        /// stored as an attribute. Each header element contains one InvoiceItem element per item
        /// row whose InvoiceNumber matches. Cancellation is checked at every loop level. A
        /// cancelled run leaves Result null and returns without throwing.
        /// </summary>
        private void GenerateBraneZaDocument(BackgroundWorker worker, DoWorkEventArgs e)
        {
            int recordCount = 0;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                e.Result = null;
                return;
            }

            var dataset = e.Argument as DataSet;
            // The tables are renamed because their names become the XML element names.
            dataset.Tables[0].TableName = "InvoiceHeader";
            dataset.Tables[1].TableName = "InvoiceItem";

            if (dataset == null)
            {
                throw new ArgumentException("Argument not of type DataSet");
            }
            else if (dataset.Tables[1].Rows.Count == 0)
            {
                throw new ApplicationException("No data returned.");
            }

            var xmlDoc = new System.Xml.XmlDocument();
            var rootNode = xmlDoc.CreateElement("ROOT");
            xmlDoc.AppendChild(rootNode);

            foreach (DataRow dr in dataset.Tables[0].Rows)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = null;
                    return;
                }

                var node = xmlDoc.CreateElement(dataset.Tables[0].TableName);
                foreach (DataColumn dc in dataset.Tables[0].Columns)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        e.Result = null;
                        return;
                    }

                    var attribute = xmlDoc.CreateAttribute(dc.ColumnName);
                    // The value is converted with ToString, so a DBNull value becomes an empty
                    // attribute.
                    attribute.Value = dr[dc.Ordinal].ToString();
                    node.Attributes.Append(attribute);
                }

                // Single quotes are doubled to escape them inside the Select filter expression, so
                // an invoice number AB'12 becomes the filter InvoiceNumber = 'AB''12'.
                foreach (var dChildr in dataset.Tables[1].Select(String.Format("InvoiceNumber = '{0}'", dr["InvoiceNumber"].ToString().Replace("'", "''"))))
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        e.Result = null;
                        return;
                    }

                    var childNode = xmlDoc.CreateElement(dataset.Tables[1].TableName);
                    foreach (DataColumn dc in dataset.Tables[1].Columns)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = null;
                            return;
                        }

                        // The item's InvoiceNumber is left out because the parent header element
                        // already carries it. The comparison ignores case.
                        if (!dc.ColumnName.Equals("InvoiceNumber", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var attribute = xmlDoc.CreateAttribute(dc.ColumnName);
                            attribute.Value = dChildr[dc].ToString();
                            childNode.Attributes.Append(attribute);
                        }
                    }

                    node.AppendChild(childNode);

                    recordCount++;
                    // Progress is item rows processed divided by all item rows, as a percentage.
                    // For example, 3 of 12 items gives 25.
                    var percComplete = Convert.ToInt32(((Convert.ToDouble(recordCount) / Convert.ToDouble(dataset.Tables[1].Rows.Count)) * 100));
                    worker.ReportProgress(percComplete);
                }

                // The header element is attached after all of its items have been added. A header
                // with no matching items is still written, as an element with attributes only.
                rootNode.AppendChild(node);

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = null;
                    return;
                }
            }

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                e.Result = null;
                return;
            }

            // Result is set only when every loop finishes without a cancellation.
            e.Result = xmlDoc;
        }

        private void ExportButtonStatus(bool enable)
        {
            // The export button lives on the report bar inherited from the base form.
            this.rbgReportBar.NordabexExportBtn.Enabled = enable;

        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            string filterData = string.Empty;

            // Any argument that is not a string leaves the filter empty.
            if (e.Argument.GetType() == typeof(string))
            {
                filterData = e.Argument as string;
            }

            // This is the first 10 percent of the data phase. The remaining 90 comes from
            // PrepareReport.
            this.bwDataConnection.ReportProgress(10);

            this.PrepareReport(filterData, sender as System.ComponentModel.BackgroundWorker, e);
        }

        /// <summary>
        /// Loads the base limit data and this report's limit options through two remote calls. Any
        /// exception is shown to the user and makes the method return false.
        /// </summary>
        public override bool PreLoadData()
        {
            DataSet dtbLimitOptions;
            int intReportTypeID;
            bool bPreload = true;

            try
            {
                dtbLimitOptions = new DataSet();
                // The delegate stores the service's result in the captured local, which is read
                // after Invoke returns.
                RemoteObjects.Invoke<ICommonUtils>(new Action<NORDABEX.UMS.Interfaces.ICommonUtils>(delegate(NORDABEX.UMS.Interfaces.ICommonUtils objCommonUtils)
                                    {
                                        dtbLimitOptions = objCommonUtils.PrePopulateLimitOptions(AccessManager.CompanyID);
                                    }));

                this.PreloadBaseLimitData(dtbLimitOptions);

                intReportTypeID = Convert.ToInt32(this.ReportID);

                RemoteObjects.Invoke<IReport>(new Action<NORDABEX.UMS.Interfaces.IReport>(delegate(NORDABEX.UMS.Interfaces.IReport objReportUtils)
                                                    {
                                                        dtbLimitOption = objReportUtils.GetReportLimitOptions(intReportTypeID);
                                                    }));

                if (dtbLimitOption.Rows.Count > 0)
                {
                    // A RestrictTypeID other than -1 binds the options to the limit combo and
                    // retitles the form from the CustomReportsRS resource string.
                    if (Convert.ToInt32(dtbLimitOption.Rows[0]["RestrictTypeID"]) != -1)
                    {
                        this.lcgLimitOptions.ComboBoxDisplayMember = "CONST_NAME";
                        this.lcgLimitOptions.ComboBoxValueMember = "CONST_VAL";
                        this.lcgLimitOptions.ComboBoxDataSource = dtbLimitOption;

                        string stReportFormName = ResourceHolder.GetString("CustomReportsRS");
                        this.Name = "CustomReportsRS";
                        this.Text = stReportFormName;
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException objException)
            {
                MessageBox.Show(this, objException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bPreload = false;
            }
            catch (Exception objException)
            {
                MessageBox.Show(this, objException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bPreload = false;
            }
            return bPreload;
        }

        /// <summary>
        /// Runs on the first worker's thread. It looks up the report list detail for ReportID,
        /// takes ReportQueryID from that detail's first row, and fetches the report dataset for the
        /// company and filter. The fetched dataset becomes the worker's result.
        /// </summary>
        protected void PrepareReport(string filterData, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                e.Result = null;
                return;
            }
            worker.ReportProgress(20);

            DataTable dtbReportListInfo = new DataTable();

            // As in PreLoadData, the lambda passes the service's result out through a captured
            // local.
            WcfFactoryController.Invoke<IReport>(new Action<NORDABEX.UMS.Interfaces.IReport>(objReport =>
            {
                dtbReportListInfo = objReport.GetReportListDetail(Convert.ToInt32(this.ReportID));
            }));

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                e.Result = null;
                return;
            }
            worker.ReportProgress(20);


            if (dtbReportListInfo != null && dtbReportListInfo.Rows.Count > 0)
            {
                DataSet dsReportData = new DataSet();

                WcfFactoryController.Invoke<IReport>(new Action<IReport>(objReport =>
                {
                    dsReportData = objReport.GetReportData(Convert.ToInt32(this.ReportID), AccessManager.CompanyID, filterData, Convert.ToInt32(dtbReportListInfo.Rows[0]["ReportQueryID"]));
                }));

                // Cancellation is checked only after the data call returns, so a slow query is not
                // interrupted.
                worker.ReportProgress(30);

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = null;
                    return;
                }

                e.Result = dsReportData;

                worker.ReportProgress(20);

            }
            else
            {
                // A missing report definition raises a FacadeException. It reaches
                // bwDataConnection_RunWorkerCompleted as e.Error, which shows the message and
                // enables the export button again.
                throw new FacadeException(string.Format("Unable to find report list info for ReportTypeID:{0}", this.ReportID.ToString()));
            }
        }

        private string GetReportFilterData()
        {
            // Starts from the base form's limit options dataset and adds a tblStatement table with
            // a single row holding the From and Through dates.
            DataSet dsFilterData = this.GetLimitOptions(true);

            DataTable dtbStatement = new DataTable("tblStatement");
            dtbStatement.Columns.Add("StmtDateFrom", typeof(System.DateTime));
            dtbStatement.Columns.Add("StmtDateThrough", typeof(System.DateTime));

            DataRow record = dtbStatement.NewRow();

            record["StmtDateFrom"] = this.ldpFrom.DatePickerValue;
            record["StmtDateThrough"] = this.ldpTo.DatePickerValue;

            dtbStatement.Rows.Add(record);

            dsFilterData.Tables.Add(dtbStatement);

            // GetXml serializes the data without a schema, with each table's rows appearing as
            // elements named after that table.
            string strXML = dsFilterData.GetXml();

            return strXML;
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components holds the group boxes created with it in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code
        /// <summary>
        /// Lays out the date range group, the mandatory folder picker whose text supplies the
        /// export folder, and the read-only multiline box that shows the saved file path.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ofdExportPath = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.ltgExportFileLocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.groupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(364, 390);
            this.pbrProcess.Size = new System.Drawing.Size(314, 23);
            this.pbrProcess.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(364, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(314, 79);
            this.grpDateRange.TabIndex = 10000;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(163, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
            this.ldpTo.Size = new System.Drawing.Size(141, 36);
            this.ldpTo.TabIndex = 1;
            this.ldpTo.Tag = "ldpTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(16, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
            this.ldpFrom.Size = new System.Drawing.Size(141, 36);
            this.ldpFrom.TabIndex = 0;
            this.ldpFrom.Tag = "ldpFrom";
            // 
            // ofdExportPath
            // 
            this.ofdExportPath.BrowseButtonHeight = 23;
            this.ofdExportPath.BrowseButtonLocationX = 210;
            this.ofdExportPath.BrowseButtonLocationY = 16;
            this.ofdExportPath.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdExportPath.BrowseButtonTag = "btnBrowse";
            this.ofdExportPath.BrowseButtonText = "Browse";
            this.ofdExportPath.FileFilter = "XML Files|*.xml";
            this.ofdExportPath.FileMode = NORDABEX.UMS.FWK.UI.FileMode.FolderBrowser;
            this.ofdExportPath.HeaderLabelText = "Export file path:";
            this.ofdExportPath.HeaderLabelWidth = 80;
            this.ofdExportPath.IsMandatory = true;
            this.ofdExportPath.Location = new System.Drawing.Point(380, 113);
            this.ofdExportPath.MessageKey = "";
            this.ofdExportPath.Name = "ofdExportPath";
            this.ofdExportPath.Size = new System.Drawing.Size(292, 67);
            this.ofdExportPath.TabIndex = 10001;
            this.ofdExportPath.TextBoxHeight = 20;
            this.ofdExportPath.TextBoxLocationY = 18;
            this.ofdExportPath.TextBoxWidth = 200;
            // 
            // ltgExportFileLocation
            // 
            this.ltgExportFileLocation.CurrencyDecimalDigits = 2;
            this.ltgExportFileLocation.IsMandatory = false;
            this.ltgExportFileLocation.IsRequired = false;
            this.ltgExportFileLocation.LabelTabIndex = 0;
            this.ltgExportFileLocation.LabelText = "Exported file:";
            this.ltgExportFileLocation.LabelWidth = 68;
            this.ltgExportFileLocation.Location = new System.Drawing.Point(16, 158);
            this.ltgExportFileLocation.Name = "ltgExportFileLocation";
            this.ltgExportFileLocation.Precision = ((byte)(15));
            this.ltgExportFileLocation.Scale = ((byte)(5));
            this.ltgExportFileLocation.Size = new System.Drawing.Size(290, 100);
            this.ltgExportFileLocation.TabIndex = 10002;
            this.ltgExportFileLocation.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgExportFileLocation.TextBoxCausesValidation = true;
            this.ltgExportFileLocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExportFileLocation.TextBoxEnabled = true;
            this.ltgExportFileLocation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExportFileLocation.TextBoxHeight = 75;
            this.ltgExportFileLocation.TextBoxMaxLength = 32767;
            this.ltgExportFileLocation.TextBoxMultiline = true;
            this.ltgExportFileLocation.TextBoxPasswordChar = '\0';
            this.ltgExportFileLocation.TextBoxReadOnly = true;
            this.ltgExportFileLocation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgExportFileLocation.TextBoxTabIndex = 2;
            this.ltgExportFileLocation.TextBoxText = "";
            this.ltgExportFileLocation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgExportFileLocation.TextBoxWidth = 285;
            this.ltgExportFileLocation.ViewEnabled = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.groupBox1.Controls.Add(this.ltgExportFileLocation);
            this.groupBox1.Location = new System.Drawing.Point(364, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(314, 273);
            this.groupBox1.TabIndex = 10003;
            this.groupBox1.TabStop = false;
            // 
            // GaldaTixExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 458);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.ofdExportPath);
            this.Controls.Add(this.groupBox1);
            this.Name = "GaldaTixExport";
            this.Text = "GaldaTixExport";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.ofdExportPath, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }
}
