/*
 * Lets the user choose an output path and an export format, then has the server run a CASS export
 * and reports the outcome once the server process finishes. FormLoad restores the last path and
 * binds the format list; Process picks one of three remote export calls and returns the server's
 * process ID. QueryStatus and GetTotalRecords take a process ID and ask the server for its status
 * and record count. OnProcessComplete then fetches the results, error rows and, for the MRTK
 * format, a report, and sets DataExported. State is shared across these steps through
 * intRecCounts, enmMRTKReportDestination and the selected format text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Facaderepository = NORDABEX.UMS.ExceptionManager.FacadeException;
using ClientUtils = NORDABEX.UMS.Client.Utils;
using CaptionManager = NORDABEX.UMS.Client.Common.Utilities;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Client.Utils; 
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    public class ExportCASSData : FWK.UI.NordabexForms.NordabexBaseProcessForm
    {
        #region Class Variables
        private FWK.UI.GroupBox.NordabexGroupBox grpNameExportCASS;
        /// <summary>
        /// Captured once when the form is built and passed unchanged to every export call.
        /// </summary>
        private int intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        private int intUserAltered = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
        private FWK.UI.NordabexOpenFileDialog dialog;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFormat;
        /// <summary>
        /// Written by GetTotalRecords and read in OnProcessComplete. Zero there means the
        /// no-records message is shown instead of a written file.
        /// </summary>
        private int intRecCounts;
        /// <summary>
        /// Stays false until OnProcessComplete reaches a success or a user-confirmed path. Callers
        /// read it through DataExported.
        /// </summary>
        private bool blnDataExported = false; //Added for MRTK.
        System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Starts as an empty table, so Process takes the no-customer export unless a caller
        /// supplies rows.
        /// </summary>
        private DataTable dtbCustomers = new DataTable();
        /// <summary>
        /// Set in Process to the trimmed path before the export runs, so FilePath holds it even
        /// when the export fails.
        /// </summary>
        private string strFilePathExported = "";
        private Enumerations.CASSApplicationType strApplicationType;
        private DataTable dtbProcessedRecords;
        /// <summary>
        /// Copied from the options dialog in Process. OnProcessComplete uses it to choose between
        /// saving the PDF report and opening it from a temporary file.
        /// </summary>
        private Enumerations.MRTKReportDestination enmMRTKReportDestination;
        /// <summary>
        /// Sent only with the file export that includes customers (ExportCassInterface3).
        /// </summary>
        public CommunicationActivity commPref;
        #endregion 

        #region Constructor
        public ExportCASSData()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        } 
        #endregion

        #region Disposer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.lcgFormat = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpNameExportCASS = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpNameExportCASS.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 128);
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(209, 128);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ProcessButton = this.ocgOKCancel.NordabexOKBtn;
            this.ocgOKCancel.TabIndex = 30;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(288, 128);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.Visible = false;
            // 
            // dialog
            // 
            this.dialog.BrowseButtonHeight = 23;
            this.dialog.BrowseButtonLocationX = 260;
            this.dialog.BrowseButtonLocationY = 14;
            this.dialog.BrowseButtonText = "Browse...";
            this.dialog.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.dialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.dialog.FileName = "";
            this.dialog.HeaderLabelText = "Path/filename:";
            this.dialog.HeaderLabelWidth = 75;
            this.dialog.IsMandatory = true;
            this.dialog.IsValid = true;
            this.dialog.Location = new System.Drawing.Point(10, 20);
            this.dialog.MessageKey = "";
            this.dialog.Name = "dialog";
            this.dialog.Size = new System.Drawing.Size(334, 36);
            this.dialog.TabIndex = 10;
            this.dialog.Tag = "NordabexFileNameTextBox";
            this.dialog.TextBoxEnabled = true;
            this.dialog.TextBoxHeight = 20;
            this.dialog.TextBoxLocationX = 0;
            this.dialog.TextBoxLocationY = 16;
            this.dialog.TextBoxMaxLength = 32767;
            this.dialog.TextBoxReadOnly = false;
            this.dialog.TextBoxWidth = 250;
            this.dialog.FileTextChanged += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.FileTextChangedHandler(this.dialog_FileTextChanged);
            this.dialog.NordabexFileNameTextBox.Leave += new System.EventHandler(this.NordabexFileNameTextBox_Leave);
            // 
            // lcgFormat
            // 
            this.lcgFormat.AddBlankRow = false;
            this.lcgFormat.ComboBoxCausesValidation = false;
            this.lcgFormat.ComboBoxDataSource = null;
            this.lcgFormat.ComboBoxDisplayMember = "";
            this.lcgFormat.ComboBoxEnabled = true;
            this.lcgFormat.ComboBoxItemHeight = 13;
            this.lcgFormat.ComboBoxMaxDropDownItems = 8;
            this.lcgFormat.ComboBoxMaxLength = 0;
            this.lcgFormat.ComboBoxSelectedIndex = -1;
            this.lcgFormat.ComboBoxSelectedItem = null;
            this.lcgFormat.ComboBoxSelectedText = "";
            this.lcgFormat.ComboBoxSelectedValue = null;
            this.lcgFormat.ComboBoxSorted = false;
            this.lcgFormat.ComboBoxTabIndex = 1;
            this.lcgFormat.ComboBoxText = "";
            this.lcgFormat.ComboBoxValueMember = "";
            this.lcgFormat.ComboBoxWidth = 250;
            this.lcgFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFormat.IsMandatory = false;
            this.lcgFormat.IsRequired = false;
            this.lcgFormat.LabelTabIndex = 0;
            this.lcgFormat.LabelText = "Format:";
            this.lcgFormat.LabelWidth = 42;
            this.lcgFormat.Location = new System.Drawing.Point(10, 66);
            this.lcgFormat.Name = "lcgFormat";
            this.lcgFormat.Size = new System.Drawing.Size(252, 37);
            this.lcgFormat.TabIndex = 20;
            this.lcgFormat.Tag = "lcgExpFormat";
            this.lcgFormat.ViewEnabled = false;
            // 
            // grpNameExportCASS
            // 
            this.grpNameExportCASS.Controls.Add(this.lcgFormat);
            this.grpNameExportCASS.Controls.Add(this.dialog);
            this.grpNameExportCASS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNameExportCASS.Location = new System.Drawing.Point(10, 10);
            this.grpNameExportCASS.Name = "grpNameExportCASS";
            this.grpNameExportCASS.Size = new System.Drawing.Size(354, 113);
            this.grpNameExportCASS.TabIndex = 1;
            this.grpNameExportCASS.TabStop = false;
            this.grpNameExportCASS.Tag = "grpNameExportCASS";
            this.grpNameExportCASS.Text = "Export File";
            // 
            // ExportCASSData
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(374, 163);
            this.Controls.Add(this.grpNameExportCASS);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ExportCASSData";
            this.Tag = "ExportCassData";
            this.Text = "Export to CASS";
            this.UseOKCancel = true;
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpNameExportCASS, 0);
            this.grpNameExportCASS.ResumeLayout(false);
            this.ResumeLayout(false);
            this.Activated += new EventHandler(ExportCASSData_Activated);
        }
        #endregion

        #region Implemented Virtual Methods

        /// <summary>
        /// Allow control caller to initialize the batch form
        /// </summary>
        public override void FormLoad()
        {
            DataTable dtbFormatType = new DataTable();
            // Restores the per-user path that Process saves under the same setting key.
            dialog.FileName = ClientSettingsManager.GetApplicationSettingValue("CASSExportDataFilePath", NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo);
            dialog.TextBoxFocus = true;
            //If the default Directory has been set, Enable the OK button of counter Billing.
            //Else Disable.
            //The default Directory will be the last directory it saved in.
            if (!dialog.FileName.Equals(string.Empty))
            {
                ocgOKCancel.NordabexOKBtn.Enabled = true;
            }
            else
            {
                ocgOKCancel.NordabexOKBtn.Enabled = false;
            }

            try
            {
                // Format names are shown from CONST_NAME and carry CONST_VAL as their value.
                dtbFormatType = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListFileFormatTypes());
                lcgFormat.Bind(dtbFormatType, "CONST_NAME", "CONST_VAL");
                //If CassIntFormat table is not existing, the first format will be MRTK.
                if (dtbFormatType.Rows.Count > 0)
                {
                    // Prefers the MRTK entry when the list has a row with that exact name, and
                    // otherwise the first entry. An empty list leaves nothing selected, so Process
                    // falls through to the non-MRTK export.
                    if (dtbFormatType.Select("CONST_NAME = '" + "Satori Mailroom Toolkit" + "'").Length == 0)
                    {
                        lcgFormat.ComboBoxSelectedIndex = 0;
                    }
                    else
                    {
                        lcgFormat.ComboBoxText = "Satori Mailroom Toolkit";
                        lcgFormat.Focus();
                    }
                }
            }
            catch (Exception err)
            {
                // On failure the combo stays unbound and the form stays open.
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.User), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Allow control caller to process current record or batch
        /// </summary>
        public override int Process()
        {
            string strFileName = dialog.FileName.Trim();
            strFilePathExported = strFileName;
            int intCASSportID = 0;
            // Starts true; only the cancel and error paths below clear it.
            WillProcess = true;//set to true to continue process
            // Saved before the export is tried, so a failed run still remembers the path.
            ClientSettingsManager.SetApplicationSettingValue("CASSExportDataFilePath", NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo, strFileName);
            try
            {
                // Rows in Customers select the MRTK or customer-file export. No rows selects
                // ExportCassInterface2, which receives no customer table.
                if (Customers.Rows.Count > 0)
                {
                    // Exact, case-sensitive match on the displayed text. The same comparison in
                    // OnProcessComplete must agree with it.
                    if (lcgFormat.ComboBoxText.Equals("Satori Mailroom Toolkit"))//Added for MRTK processing.
                    {
                        ApplicationType = Enumerations.CASSApplicationType.MailroomToolkit;
                        // The using block disposes the options dialog once its values have been
                        // read.
                        using (CASSOptions objCASSOptions = new CASSOptions())
                        {
                            objCASSOptions.FormID = FormID;
                            objCASSOptions.Parent = Parent;
                            objCASSOptions.StartPosition = FormStartPosition.CenterParent;
                            //Display CASS options form.
                            if ((objCASSOptions.ShowDialog(this) == DialogResult.OK))
                            {
                                // Kept in a field because OnProcessComplete needs the destination
                                // after this method has returned.
                                enmMRTKReportDestination = objCASSOptions.strMRTKReportDestination;
                                // Returns the server process ID. The destination enum is passed as
                                // an int, the mailing list order through Convert.ToInt32, and the
                                // application type as its enum name.
                                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ExportCassInterface((int)objCASSOptions.strMRTKReportDestination, Convert.ToInt32(objCASSOptions.strMRTKMailingListOrder), objCASSOptions.TemplateName, Enumerations.CASSApplicationType.MailroomToolkit.ToString(), intCompanyID, intUserAltered, Customers));
                            }
                        } 
                        // Reached only when the options dialog is cancelled. WillProcess is
                        // cleared so the base form does not go on with processing.
                        WillProcess = false;
                        return intCASSportID;
                    }
                    else
                    {
                        // Passes the trimmed path, an empty string, and the current commPref.
                        intCASSportID = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ExportCassInterface3(strFileName, "", intCompanyID, intUserAltered, Customers, commPref));
                        return intCASSportID;
                    }
                }
                else
                {
                    intCASSportID = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ExportCassInterface2(strFileName, "", intCompanyID, intUserAltered));
                    return intCASSportID;
                }
            }
            catch (Facaderepository err)
            {
                MessageBox.Show(this, err.Message, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a server-side exception the method falls through to return 0 with
                // WillProcess cleared.
                WillProcess = false;
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.User), Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                WillProcess = false;
            }
            return 0;
        }

        /// <summary>
        /// Allow control caller to query processing status
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            // The first argument is always 0 here; only the process ID varies.
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
        }

        /// <summary>
        /// Allow control caller to get total processing records
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            // Cached so OnProcessComplete can tell an empty export from one that produced output.
            intRecCounts = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
            return intRecCounts;
        }

        /// <summary>
        /// Allow control caller to report process completion
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                // Assigned first, so callers can read it even if a later step throws.
                ProcessedCassRecords = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetUsageGroupingData(processID));
                // The string returned here is what the non-MRTK branch writes to the chosen file.
                string strCASSErrorMessage = RemoteObjects.Invoke<IProcess, string>(objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));
                byte[] lstreportContent = null;
                if (lcgFormat.ComboBoxText.Equals("Satori Mailroom Toolkit"))
                {
                    // The report bytes are requested only for the MRTK format.
                    lstreportContent = RemoteObjects.Invoke<IProcess, byte[]>(objProcess => objProcess.DownloadMRTKReports(processID));
                }
                DataTable dtDataTable = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                if (lcgFormat.ComboBoxText.Equals("Satori Mailroom Toolkit"))
                {
                    // In the MRTK branch, a null error table counts as success and the form closes
                    // at once.
                    if (dtDataTable == null)
                    {    
                        blnDataExported = true;
                        Close();
                    }
                    else
                    {
                        // A null or zero-length report is skipped silently and the error-row
                        // handling below still runs.
                        if (lstreportContent != null && lstreportContent.Length != 0)
                        {
                            if (enmMRTKReportDestination == Enumerations.MRTKReportDestination.SaveToFile)
                            {
                                SaveFileDialog objSaveDialog = new SaveFileDialog();
                                // The title and PDF filter reflect that the MRTK report content is
                                // always written as a PDF.
                                objSaveDialog.Title = "Save Presort Reports";
                                objSaveDialog.Filter = "PDF (*.pdf)|*.pdf";
                                objSaveDialog.AddExtension = true;
                                objSaveDialog.DefaultExt = "pdf";
                                if (objSaveDialog.ShowDialog() == DialogResult.OK)
                                {
                                    // Overwrites any file the user picked. An access failure here
                                    // reaches the UnauthorizedAccessException handler.
                                    File.WriteAllBytes(objSaveDialog.FileName, lstreportContent);
                                    if (MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.OpenSavedReport.ToString()), Text,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        System.Diagnostics.Process.Start(objSaveDialog.FileName);
                                    }
                                }
                            }
                            else
                            {
                                // GetTempFileName creates a .tmp file, and ChangeExtension gives a
                                // sibling path ending in .pdf. For example, a temp name ending in
                                // tmp1.tmp becomes tmp1.pdf, and the bytes are written there.
                                string strTempFile = Path.ChangeExtension(Path.GetTempFileName(), "pdf");
                                File.WriteAllBytes(strTempFile, lstreportContent);
                                // Opens the PDF with whatever the shell associates with .pdf.
                                System.Diagnostics.Process.Start(strTempFile);
                            }
                        }
                        //Check it table output has any rows.
                        if (dtDataTable.Rows.Count > 0)
                        {
                            ///If error file is greater than zero. Show error file.
                            if (dtDataTable.Rows.Count > 0)
                            {
                                // The error table is copied because a DataTable can belong to only
                                // one DataSet.
                                DataSet dstFile = new DataSet();
                                objReportBase = new FWK.UI.NordabexReportBaseForm(true);
                                objReportBase.ShowModal = true;
                                objReportBase.Text = "";
                                dstFile.Tables.Add(dtDataTable.Copy());
                                this.Cursor = Cursors.WaitCursor;
                                // The report layout is looked up by the CASSError report type and
                                // the company, then previewed modally.
                                objReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Preview, dstFile
                                                                , CaptionManager.GetReportDocument((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.CASSError, NORDABEXInit.CompanyID, 0), dstFile);
                                this.Cursor = Cursors.Default;
                            }
                            //Asks user if he wants to continue with the process
                            string strMessage = "Do you want to continue with the remaining process?";
                            // Both answers end in Close. Yes returns here with DataExported true;
                            // No continues to the Close below with DataExported false.
                            if ((MessageBox.Show(this, strMessage, Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes)))
                            {
                                blnDataExported = true;
                                Close();
                                return;
                            }
                            else //Ends Process if user said No in the Question
                            {
                                blnDataExported = false;
                            }
                        }
                        else
                        {
                            // No error rows means success. A zero record count from
                            // GetTotalRecords adds an information message.
                            blnDataExported = true;
                            //If there's no matching record, display that there are no records to export.
                            if (intRecCounts == 0)
                            {
                                MessageBox.Show(this, "No addresses to certify with Mailroom Toolkit server.", Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        // Reached on every non-null MRTK path except the Yes answer, which has
                        // already closed the form.
                        Close();
                    }
                }
                else//Old codes. Not MRTK.
                {
                    // A null table ends the method without closing, leaving DataExported
                    // unchanged.
                    if (dtDataTable == null)
                        return;

                    if (dtDataTable.Rows.Count > 0)
                    {
                        blnDataExported = false;
                        // The first cell of the first row carries the server's message. An empty
                        // cell falls back to the generic user error.
                        if (!dtDataTable.Rows[0][0].ToString().Equals(String.Empty))
                        {
                            MessageBox.Show(this, dtDataTable.Rows[0][0].ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            MessageBox.Show(this, CustomMessage.Get(Enumerations.ErrorType.User), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        blnDataExported = true;
                        if (intRecCounts > 0)
                        {
                            // Deleting first and then appending replaces the file's content. If
                            // the path already holds old text, only strCASSErrorMessage remains
                            // afterwards.
                            FileInfo objFile = new FileInfo(dialog.FileName.Trim());
                            if (objFile.Exists)
                                objFile.Delete();
                            StreamWriter objStrWrite = objFile.AppendText();
                            objStrWrite.Write(strCASSErrorMessage);
                            objStrWrite.Flush();
                            objStrWrite.Close();
                            // Shown only after the file has been written and closed.
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.ExportSucceeded), Text,MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            // An empty export still counts as exported and closes the form, but
                            // writes no file.
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.EmptyRecordCount), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // The form closes only on this no-error path; error rows leave it open for
                        // another attempt.
                        Close();
                    }
                }
            }
            catch (Facaderepository err)
            {
                blnDataExported = false;
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException)
            {
                blnDataExported = false;
                // Typically raised by the file delete or write above when the folder denies
                // access.
                MessageBox.Show(this, "Write permission denied for the destination folder selected", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                blnDataExported = false;
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.User), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Allow control caller to save process changes
        /// </summary>
        protected override bool Save()
        {
            // Always false; this form keeps nothing locally.
            return false;
        }

        #endregion

        #region "Events"
       
        private void dialog_FileTextChanged()
        {
            // An empty path does not notify the base form.
            if (!dialog.FileName.Equals(String.Empty))
                NotifyStateChange();
        }

        #endregion

        #region Public Declarations
        /// <summary>
        /// Allow controls to pass Customer table
        /// </summary>
        public DataTable Customers
        {
            // Process reads this directly. A null value makes the Rows access throw inside its
            // try, and the generic handler reports it.
            get
            {
                return dtbCustomers;
            }
            set
            {
                dtbCustomers = value;
            }
        }
        public string FilePath
        {
            get
            {
                return strFilePathExported;
            }
            
        }
        /// <summary>
        /// Read by the caller after the form closes to learn whether the export completed or was
        /// accepted.
        /// </summary>
        public bool DataExported
        {
            get
            {
                return blnDataExported;
            }
            
        }
        /// <summary>
        /// Set to MailroomToolkit only when the MRTK branch of Process runs; otherwise it keeps its
        /// previous value.
        /// </summary>
        public Enumerations.CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }
        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }
        #endregion

        #region "Events"
       
        void ExportCASSData_Activated(object sender, EventArgs e)
        {
            // Enables OK on every activation, including after FormLoad disabled it because the
            // saved path was empty.
            ocgOKCancel.NordabexOKBtn.Enabled = true;
        }

        void NordabexFileNameTextBox_Leave(object sender, EventArgs e)
        {
            // Only enables OK; clearing the text never disables it here.
            if (!dialog.FileName.Equals(String.Empty))
            {
                ocgOKCancel.NordabexOKBtn.Enabled = true;
            }
        }
       
        #endregion


        
    } // Export CASS Data
    
}
