/*
 * Imports address data into UMS, either from a text file the user picks or, when ApplicationType
 * is NORDABEX, from a DataTable the caller supplies in ProcessedCassRecords. Process sends the
 * table as XML or the whole file as one string to a server-side IProcess call and returns its
 * integer result, or 0 when nothing was sent or a call failed. QueryStatus and GetTotalRecords
 * pass a process ID on to the same remote interface. OnProcessComplete fetches that run's error
 * rows into dtbErrorRecs, which the error report button prints. FormLoad reads ImportFilePath and
 * ApplicationType, so callers set them before it runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    ///Summary description for ImportCASSData.
    /// </summary>
    public class ImportCASSData : NordabexBaseProcessForm
    {
        #region HEADER
        //******************************************************************************
        //  Form Name : Import CASS Data.cs  
        //
        //  Description : This form handles the functionality for importing a text file
        // from CASS certification off-line application.
        //
        // For instructionson using CASS Interface please refer to Design specification.
        // *****************************************************************************

        #endregion // HEADER
        #region Instance Variables

        //group box for Name import
        private NordabexGroupBox grpNameImportCASS;
        /// <summary>
        /// File picker whose trimmed FileName is the path Process reads and saves; its two text
        /// events enable or disable the Update UMS button.
        /// </summary>
        private NordabexOpenFileDialog dialog;
        private NordabexButtonBase NordabexUpdateUMSButton;
        /// <summary>
        /// Disabled in FormLoad and again each time a report is printed; only OnProcessComplete
        /// enables it, and only when the run returned error rows.
        /// </summary>
        private NordabexButtonBase NordabexErrorReportButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// True only after a completed run with zero error rows; every failure path in
        /// OnProcessComplete sets it back to false.
        /// </summary>
        private bool blnDataImported = false;
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Error rows from the last completed run; stays null until OnProcessComplete gets a result
        /// from the server.
        /// </summary>
        private DataTable dtbErrorRecs = null;
        /// <summary>
        /// An empty value makes FormLoad fall back to the path saved in the per-user application
        /// settings.
        /// </summary>
        private string strFilePathImp = string.Empty;
        private NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType strApplicationType;
        System.Data.DataTable dtbProcessedRecords = null;
        /// <summary>
        /// Both values are read when the form is constructed; FormLoad reads the company ID again,
        /// but the user ID keeps its construction-time value.
        /// </summary>
        int intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
        int intUserAltered = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;

        #endregion // End of Member Variables

        #region Constructors/Destructors

        public ImportCASSData()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();		

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Public Method

        /// <summary>
        /// Sets the import file name and the initial state of the controls.
        /// </summary>
        public override void FormLoad()
        {
            // A path set through ImportFilePath wins over the saved one; with it empty, the
            // trimmed "CASSImportDataFilePath" setting for the current user fills the box.
            if (ImportFilePath == string.Empty)
            {
                dialog.FileName = NORDABEX.UMS.Client.Settings.Controllers.ClientSettingsManager.GetApplicationSettingValue("CASSImportDataFilePath", NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo).Trim();
            }
            else
            {
                dialog.FileName = ImportFilePath;
            }

            this.NordabexErrorReportButton.Enabled = false;
            this.intCompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
            // For NORDABEX type the records come in through ProcessedCassRecords, so file
            // selection is turned off.
            if (this.ApplicationType == Utils.Enumerations.CASSApplicationType.NORDABEX)
                this.dialog.Enabled = false;

        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.NordabexUpdateUMSButton = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexErrorReportButton = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpNameImportCASS = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpNameImportCASS.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 114);
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(289, 114);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 40;
            // 
            // dialog
            // 
            this.dialog.BrowseButtonHeight = 23;
            this.dialog.BrowseButtonLocationX = 260;
            this.dialog.BrowseButtonLocationY = 14;
            this.dialog.BrowseButtonText = "Browse...";
            this.dialog.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.dialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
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
            this.dialog.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.TextBoxLeaveHandler(this.dialog_TextBoxLeave);
            // 
            // NordabexUpdateUMSButton
            // 
            this.NordabexUpdateUMSButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NordabexUpdateUMSButton.Image = null;
            this.NordabexUpdateUMSButton.Location = new System.Drawing.Point(159, 66);
            this.NordabexUpdateUMSButton.Name = "NordabexUpdateUMSButton";
            this.NordabexUpdateUMSButton.Size = new System.Drawing.Size(75, 23);
            this.NordabexUpdateUMSButton.TabIndex = 20;
            this.NordabexUpdateUMSButton.Tag = "NordabexUpdateUMSButton";
            this.NordabexUpdateUMSButton.Text = "Update UMS";
            // 
            // NordabexErrorReportButton
            // 
            this.NordabexErrorReportButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.NordabexErrorReportButton.Image = null;
            this.NordabexErrorReportButton.Location = new System.Drawing.Point(244, 66);
            this.NordabexErrorReportButton.Name = "NordabexErrorReportButton";
            this.NordabexErrorReportButton.Size = new System.Drawing.Size(100, 23);
            this.NordabexErrorReportButton.TabIndex = 30;
            this.NordabexErrorReportButton.Text = "Print Error Report";
            this.NordabexErrorReportButton.Click += new System.EventHandler(this.btnPrintErrorReport_Click);
            // 
            // grpNameImportCASS
            // 
            this.grpNameImportCASS.Controls.Add(this.NordabexErrorReportButton);
            this.grpNameImportCASS.Controls.Add(this.NordabexUpdateUMSButton);
            this.grpNameImportCASS.Controls.Add(this.dialog);
            this.grpNameImportCASS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNameImportCASS.Location = new System.Drawing.Point(10, 10);
            this.grpNameImportCASS.Name = "grpNameImportCASS";
            this.grpNameImportCASS.Size = new System.Drawing.Size(354, 99);
            this.grpNameImportCASS.TabIndex = 0;
            this.grpNameImportCASS.TabStop = false;
            this.grpNameImportCASS.Tag = "grpNameImportCASS";
            this.grpNameImportCASS.Text = "Import file";
            // 
            // ImportCASSData
            // 
            this.AcceptButton = this.NordabexUpdateUMSButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(374, 149);
            this.Controls.Add(this.grpNameImportCASS);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ImportCASSData";
            this.ProcessButton = this.NordabexUpdateUMSButton;
            this.Tag = "ImportFromCass";
            this.Text = "Import From CASS";
            this.Activated += new System.EventHandler(this.ImportCASSData_Activated);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpNameImportCASS, 0);
            this.grpNameImportCASS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Base Methods
        /// <summary>
        /// Returns the server's result for the submitted data; returns 0 when the file is empty or
        /// an exception is caught.
        /// </summary>
        public override int Process()
        {

            // Set up front and cleared only in the catch blocks below, so an empty file returns 0
            // with WillProcess still true.
            WillProcess = true;

            // The processed records are sent to the server as xml in a string,
            // since the call is marshalled over the wire. Client--------> Server


            if (ApplicationType == Utils.Enumerations.CASSApplicationType.NORDABEX)
            {
                // With NORDABEX type and records supplied, the file is never read or its path
                // saved. If ProcessedCassRecords is null, the code falls through to the file
                // import below.
                if (this.ProcessedCassRecords != null)
                {
                    // Wrapping the table in a DataSet lets GetXml produce one XML document for the
                    // server call.
                    DataSet dsAddresses = new DataSet();
                    // A copy is added because a table can belong to only one DataSet.
                    dsAddresses.Tables.Add(this.ProcessedCassRecords.Copy());
                    return RemoteObjects.Invoke<IProcess, int>(objProcess =>  objProcess.UpdatePostalPresortedData(dsAddresses.GetXml(), 
                        intUserAltered, NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType.NORDABEX.ToString()));
                }
            }
            // From here on this is the file path, reached for other application types and for
            // NORDABEX when no records were supplied.
            string strFileName = dialog.FileName.Trim();
            // The path is saved before the file is opened, so even a path that fails to open is
            // shown again by the next FormLoad.
            NORDABEX.UMS.Client.Settings.Controllers.ClientSettingsManager.SetApplicationSettingValue("CASSImportDataFilePath", NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo, strFileName);
            // Only the file read and the import call are inside this try; an exception from the
            // NORDABEX call above reaches the caller unhandled.
            try
            {
            //this will open the standard streamreader object
            StreamReader sr = System.IO.File.OpenText(strFileName);
            //this will put the data int a string
            string strData = sr.ReadToEnd();
            //close streamreader object
            sr.Close();



                // An empty file makes no server call: the user sees a not-found message and 0 is
                // returned.
                if (strData.Equals(string.Empty))
                {
                    MessageBox.Show(this,NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.RECORD_NOT_FOUND), this.Text, 
                        MessageBoxButtons.OK, MessageBoxIcon.None);
                    return 0;
                }
                else
                {
                    //call previous code to parse each record in the string
                    return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ImportCassInterface(strData, "", this.intCompanyID, this.intUserAltered));
                }

            }
            catch (FacadeException o_FacadeException)
            {
                MessageBox.Show(this, o_FacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // WillProcess is cleared here and in the general catch, which tells a failed call
                // apart from the empty-file return of 0.
                WillProcess = false;
            }
            catch( Exception exp )
            {
                MessageBox. Show( this,  NORDABEX.UMS.Client.Common.CustomMessage.Get( exp , Utils.Enumerations.ErrorType.DataProcessing ), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                WillProcess = false;
            }

            // Reached only after one of the catch blocks has handled an exception.
            return 0;
        }

        /// <summary>
        /// Query status
        /// </summary>
        /// 

        protected override int QueryStatus(int processID)
        {
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));  
        }
        /// <summary>
        /// overridable function to get total record count for process
        /// derived classes should override this to query records
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
        }
        /// <summary>
        /// Executed on Completion of any process 
        /// </summary>
        /// 

        protected override void OnProcessComplete(int processID)
        {
            // Enable error Button
            // check for Error Messages
            try
            {
                // Error rows are looked up by the current session ID together with the process ID
                // of the run that just finished.
                dtbErrorRecs = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(Common.NORDABEXInit.SessionID, processID));

                if (dtbErrorRecs == null)
                {
                    // With no table returned, no message is shown and the button and DataImported
                    // flag keep their current state.
                    return;
                }
                if (dtbErrorRecs.Rows.Count > 0)
                {
                    // With errors the form stays open so the user can print the error report.
                    this.blnDataImported = false;
                    MessageBox.Show( this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.US_VALIDATION_FAILURES), this.Text, MessageBoxButtons.OK, MessageBoxIcon.None );
                    this.NordabexErrorReportButton.Enabled = true;
                }
                else
                {
                    this.blnDataImported = true;
                    MessageBox.Show( this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.PROCESS_COMPLETED), this.Text, MessageBoxButtons.OK, MessageBoxIcon.None );
                    // The form closes itself only after a run with no error rows.
                    this.Close(); // close process screen
                }
            }
            catch (FacadeException o_FacadeException)
            {
                this.blnDataImported = false;
                MessageBox.Show(this, o_FacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                this.blnDataImported = false;
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, Utils.Enumerations.ErrorType.DataProcessing), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Events

        private void ImportCASSData_Activated(object sender, System.EventArgs e)
        {
            // Runs each time the form is activated, so the base form re-checks its state whenever
            // it regains focus.
            NotifyStateChange();
        }


        /// <summary>
        /// Prints the Error Report.
        /// </summary>
        private void btnPrintErrorReport_Click(object sender, System.EventArgs e)
        {
            // Disabled before printing and not re-enabled here, even if report generation fails;
            // only a later run with errors turns it back on.
            this.NordabexErrorReportButton.Enabled = false;

            DataSet objDataSet = new DataSet();
            objReportBase = new NordabexReportBaseForm(true);
            // Runs outside the try, after the button has been enabled only when dtbErrorRecs held
            // rows.
            objDataSet.Tables.Add(dtbErrorRecs.Copy());
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // NORDABEX-type runs use a different report layout from file imports.
                if (ApplicationType == Utils.Enumerations.CASSApplicationType.NORDABEX)
                {
                    //added to check report type.
                    objReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Display, objDataSet, Common.Utilities.GetReportDocument(154, Common.NORDABEXInit.CompanyID, 0), objDataSet);
                }
                else
                {
                    // Same call as the NORDABEX branch; only the report document number passed to
                    // GetReportDocument differs.
                    objReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Display, objDataSet, Common.Utilities.GetReportDocument(81, Common.NORDABEXInit.CompanyID, 0), objDataSet);
                }

                this.Cursor = System.Windows.Forms.Cursors.Default;
          
            }
            catch (FacadeException o_FacadeException)
            {
                MessageBox.Show(this, o_FacadeException.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp, Utils.Enumerations.ErrorType.DataProcessing), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Fires as the file text changes; a non-empty name enables Update UMS and notifies the
        /// base form, while an empty one only disables the button.
        /// </summary>
        private void dialog_FileTextChanged()
        {
            if (!dialog.FileName.Equals(string.Empty))
            {
                NordabexUpdateUMSButton.Enabled = true;
                this.NotifyStateChange();
            }
            else
            {
                NordabexUpdateUMSButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same rule as dialog_FileTextChanged, applied again when focus leaves the text box.
        /// </summary>
        private void dialog_TextBoxLeave()
        {
            if (!dialog.FileName.Equals(string.Empty))
            {
                NordabexUpdateUMSButton.Enabled = true;
                this.NotifyStateChange();
            }
            else
            {
                NordabexUpdateUMSButton.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Read only in FormLoad to fill the file box; Process uses the box's current text, not
        /// this value.
        /// </summary>
        public string ImportFilePath
        {
            get
            {
                return strFilePathImp;
            }
            set
            {
                strFilePathImp = value;
            }
        }

        /// <summary>
        /// Read-only to callers; it is set only in OnProcessComplete.
        /// </summary>
        public bool DataImported
        {
            get
            {
                return blnDataImported;
            }
        }
        /// <summary>
        /// Chooses between the supplied-records path and the file path in FormLoad, Process and the
        /// error report; unset, it keeps the enum's default value.
        /// </summary>
        public NORDABEX.UMS.Client.Utils.Enumerations.CASSApplicationType ApplicationType
        {
            get
            {
                return strApplicationType;
            }
            set
            {
                strApplicationType = value;
            }
        }

        /// <summary>
        /// Used only when ApplicationType is NORDABEX; Process sends a copy, so changes to this
        /// table after the call have no effect on what was sent.
        /// </summary>
        public System.Data.DataTable ProcessedCassRecords
        {
            get
            {
                return dtbProcessedRecords;
            }
            set
            {
                dtbProcessedRecords = value;
            }
        }

    }

}
