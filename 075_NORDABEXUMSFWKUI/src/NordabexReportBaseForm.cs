/*
 * Base Windows Forms form for reports. Its report bar's Preview, Print, Export and Email buttons
 * start an asynchronous pipeline. A derived form registers, inside PrepareReport, how to get a
 * Crystal report document and its DataSet. Two chained BackgroundWorkers then fetch both over WCF
 * while the form's controls are disabled, and the UI-thread completion handlers dispatch to the
 * OnAfterPrepare method for the chosen action. That method ends in LaunchReport, which binds the
 * data, fits printer, page and parameters, and then prints, previews or exports. External callers
 * skip the workers through the GenerateReport overloads, and static flags shared by every report
 * form let only one report be prepared or generated at a time. When CerifyAddress is set and
 * Verified is not, an action first runs an address export job, waits on a FileSystemWatcher for
 * the import file, imports it, and then repeats the action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.Controllers;
using CrystalDecisions.ReportAppServer.ClientDoc;
using CrystalDecisions.ReportAppServer.ReportDefModel;
using CrystalDecisions.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.Utils.Taskbar;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using NLog;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Inherits the filter and limit controls from BaseLimitOptions. It implements ICustomNameForm
    /// so CustomReportName can rename it, and IWin32Window so it can be passed as a dialog owner.
    /// </summary>
    public class NordabexReportBaseForm : BaseLimitOptions, ICustomNameForm, IWin32Window
    {
        /// <summary>
        /// Written to only by CreateClientEmail, which logs the MAPI return code when an email
        /// cannot be created.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Private Variable Declaration
        /// <summary>
        /// When true, ShowExportCompleteMessage shows nothing. OnAfterPrepareExportReport2 sets it
        /// because that export goes to a temporary file whose path the user never chose.
        /// </summary>
        public bool HidePath;
        /// <summary>
        /// ExportReportByGroup attaches files one by one while there are fewer than this many; with
        /// 15 or more it zips the existing files into one archive and attaches that instead.
        /// </summary>
        const int MAX_ATTACHMENT_LIMIT = 15;
        /// <summary>
        /// True if the the report is printed successfully.
        /// </summary>
        private bool blnPrintSuccessful = false;
        /// <summary>
        /// True if the the report is emailed successfully.
        /// </summary>
        private bool blnEmailSuccessful = false;
        /// <summary>
        /// Denotes the type of showing the report.
        /// </summary>
        private bool blnIsModal = false;
        /// <summary>
        /// The report options group.
        /// </summary>
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp rbgReportBar;
        /// <summary>
        /// Save dailog reference for report export.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dlgSaveReport;
        /// <summary>
        /// Print dailog reference for report print.
        /// </summary>
        private System.Windows.Forms.PrintDialog dlgPrinter;
        /// <summary>
        /// Report source data.
        /// </summary>
        private System.Data.DataSet dtsReportData;
        /// <summary>
        /// Report source grouping data.
        /// </summary>
        private System.Data.DataSet dtsGroupReportData;
        /// <summary>
        /// Report Document.
        /// </summary>
        private ReportDocument rdcReportDoc;
        /// <summary>
        /// Eport Type.
        /// </summary>
        private ControlEnumerations.ExportFormat enmExportFormat;
        /// <summary>
        /// The report action perform for the report.
        /// </summary>
        protected ControlEnumerations.ReportAction enmReportAction;
        /// <summary>
        /// True if the export file should be emailed.
        /// </summary>
        private bool blnExportAsAttachment = false;
        /// <summary>
        /// ReportDelegate
        /// </summary>
        private ReportDelegate dlgViewReport;
        /// <summary>
        /// The count of duplicate report campaign.
        /// </summary>
        private int intNumberOfDuplicateRecords = 1;
        /// <summary>
        ///  Reportid while duplicating the report.
        /// </summary>
        private String strReportID = String.Empty;
        /// <summary>
        /// SPID while duplicating the report.
        /// </summary>
        private String strSPID = String.Empty;
        public Object TaskState = new Object();
        /// <summary>
        /// UserID while duplicating the report.
        /// </summary>
        private int intUserId = -1;
        /// <summary>
        /// ProcessExec While Cassifying.
        /// </summary>
        private string strProcess = String.Empty;
        /// <summary>
        /// Duplicate contact . true while duplicating.
        /// </summary>
        private int intDuplicateForContacts = -1;
        /// <summary>
        ///  SessionId While Cassifying.
        /// </summary>
        private int intSessionId = -1;
        /// <summary>
        /// List of selected 
        /// </summary>
        private System.Data.DataTable dtbCustomerList = new System.Data.DataTable();
        /// <summary>
        /// Column names available to forms in the same assembly. VerifyAddress reads
        /// CONST_ACCOUNTNO from the first report table to build the certification customer list.
        /// </summary>
        internal const string CONST_REVENUECLASS = "RevenueClass";
        internal const string CONST_ROUTE = "Route";
        internal const string CONST_PROPERTYNAME = "PropertyName";
        internal const string CONST_CYCLECODE = "Cycle";
        internal const string CONST_ACCOUNTNO = "AccountNo";
        internal const string CONST_LOCATIONNO = "LocationNo";
        /// <summary>
        /// Path that ExportComplete writes the export job's text to. PreLoadData reads it from the
        /// per-user setting, and ProcessExport refuses to run when it is blank.
        /// </summary>
        private string strFileName = null;
        /// <summary>
        /// File whose whole text ProcessImport sends to the import job; OnFileCreated and
        /// OnFileChanged start an import only when this file exists.
        /// </summary>
        private string strImpFileName = null;
        /// <summary>
        /// Program that ExportComplete starts after a successful export, but only when a file
        /// exists at this path.
        /// </summary>
        private string strCASSApplicationPath = null;
        /// <summary>
        /// Directory that SetVerified points the watcher at; without it, SetVerified shows a
        /// configuration message and stops.
        /// </summary>
        private string strImportFileDirectory = null;
        /// <summary>
        /// Backing field for Verified. ImportComplete sets it to true, which lets the pending
        /// action launch, and each OnAfterPrepare method sets it back to false after launching, so
        /// one certification covers one launch.
        /// </summary>
        private bool blnImported = false;
        /// <summary>
        /// Backing field for CerifyAddress: when true, an action launches only after Verified has
        /// been set.
        /// </summary>
        private bool blnNeedVerification=false;
        private bool blnImportSucessfull = true;
        private bool blnExportSucessfull = false;
        private bool blnReportLaunched = false;
        /// <summary>
        /// Created with the form and disposed in OnClosing. SetVerified gives it a path and filter
        /// and subscribes OnFileChanged, and ExportComplete turns its events on; most other paths
        /// turn them off.
        /// </summary>
        private System.IO.FileSystemWatcher fswWatcher = new System.IO.FileSystemWatcher();
        /// <summary>
        /// Holds Mdi parent form
        /// </summary>
        private Form frmObject = null;
        /// <summary>
        /// Space is fixed; the other static text fragments are filled once by the static
        /// constructor from report-column resources, and PreviewReport's window title appends
        /// Preview.
        /// </summary>
        public static string Space = " ";

        public static string CommaSeperator = string.Empty;

        public static string Preview = string.Empty;

        public static string ORSeperator = string.Empty;

        public static string AndEqual = string.Empty;

        public static string AppendEqualSign = string.Empty;

        public static string Before = string.Empty;

        public static string After = string.Empty;

        /// <summary>
        /// Last write time seen on the import file. OnFileChanged ignores change events that do not
        /// move it, so the several notifications one save can raise start one import.
        /// </summary>
        private DateTime dtModifiedTime;
        /// <summary>
        /// Whether showing the dialog
        /// </summary>
        private bool blnShowPrintDialog = true;
        /// <summary>
        /// The printer name.
        /// </summary>
        private string strPrinterName = null;
        /// <summary>
        /// ReportPrinterDefault
        /// </summary>
        private string strDefaultPrinterSetting;
        /// <summary>
        /// The printers name.
        /// </summary>
        private IEnumerable<Win32_Printer> Printers;
        /// <summary>
        /// The paper source.
        /// </summary>
        private string strPaperSource = null;
        /// <summary>
        /// The custom if any.
        /// </summary>
        private string strCustomReportName;
        /// <summary>
        /// Reference for report view info for the current report.
        /// </summary>
        private ReportView enmReportView;

        private int intReportQueryID;
        /// <summary>
        /// True while an email server job runs. ReportDataWorker_RunWorkerCompleted then leaves
        /// teardown to OnProcessCompleted or OnProcessStart, which clear it.
        /// </summary>
        private bool inProcessExAsync;
        private bool isEmailReport;

        /// <summary>
        /// -1 means no report list. Each report bar action resets it after dispatching, and
        /// ReportNameWorker_RunWorkerCompleted sets it from the report manager once the document is
        /// loaded.
        /// </summary>
        private int intReportListID = -1;
        /// <summary>
        /// The CommPref.
        /// </summary>
        private CommunicationActivity commPref;

        private System.ComponentModel.Container components;

        #endregion
        /// <summary>
        /// The export path chosen in the export dialog, the temporary PDF path, or, in
        /// ExportReportByGroup, the folder and then each group's file path.
        /// </summary>
        private string strExportFileName = String.Empty;
        /// <summary>
        /// Recipient, body and subject for CreateClientEmail; the GenerateReport overloads that
        /// take email arguments set them.
        /// </summary>
        private string strEmailAddress = String.Empty;
        private string strMessage = String.Empty;
        private string strSubject = String.Empty;

        /// <summary>
        /// Runs once, before the first use of the type, so every report form shares text fragments
        /// resolved from the current resources.
        /// </summary>
        static NordabexReportBaseForm()
        {
            CommaSeperator = ResourceHolder.GetReportColumns("lblSeperator");
            Preview = ResourceHolder.GetReportColumns("lblPreview");
            ORSeperator = ResourceHolder.GetReportColumns("lblOR");
            AndEqual = ResourceHolder.GetReportColumns("lblAndEqual");
            AppendEqualSign = ResourceHolder.GetReportColumns("lblAppendEqualSign");
            Before = ResourceHolder.GetReportColumns("lblBefore");
            After = ResourceHolder.GetReportColumns("lblAfter");
        }

        public NordabexReportBaseForm()
            : base()
        {
            // Report bar use starts with ExternalCall false, so filter validation runs; the
            // GenerateReport overloads switch it to true.
            this.ExternalCall = false;
            this.InitializeComponent();
            this.ConfirmProcessActiveCompany = false;
            this.ShowPrintDialog = true;
            // Escape closes the form through the report bar and Enter starts a preview.
            this.CancelButton = rbgReportBar.NordabexCloseButton;
            this.AcceptButton = rbgReportBar.NordabexPreviewButton;
            // In the designer, stops before reading user settings and querying printers.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            strDefaultPrinterSetting = ClientSettingsManager.GetApplicationSettingValue("Printer", AccessManager.UserIDNo);
            Printers = SharedUtilities.GetPrintersInfo();
            // A setting that matches no installed printer leaves strPrinterName null, so
            // LaunchReport keeps the default printer from new PrinterSettings.
            Win32_Printer defaultPrinter = SharedUtilities.GetPrinter(Printers, strDefaultPrinterSetting);
            if (defaultPrinter != null)
            {
                strPrinterName = defaultPrinter.Name;
            }
            strPaperSource = ClientSettingsManager.GetApplicationSettingValue("DefaultPaperSource", AccessManager.UserIDNo);

            // OpenForm defaults to this form; derived types keep that value.
            OpenForm = this;

            // Only an instance of exactly the base type looks for a host form. Form.ActiveForm is
            // read first, but when forms are open OpenForm ends up as Application.OpenForms[0], or
            // that form's active MDI child if it is an MDI container.
            if (OpenForm.GetType() == typeof(NordabexReportBaseForm))
            {
                OpenForm = Form.ActiveForm;
                // With no active form and no open forms, it returns with OpenForm null and before
                // HandleProcessComplete is set.
                if (OpenForm == null && Application.OpenForms.Count == 0) return;
                OpenForm = Application.OpenForms[0];
                if (OpenForm.IsMdiContainer && OpenForm.ActiveMdiChild != null)
                {
                    OpenForm = OpenForm.ActiveMdiChild;
                }
            }

            // Lets OnProcessCompleted show the email job summary; the early returns above skip
            // this line.
            this.HandleProcessComplete = true;
        }

        /// <summary>
        /// Gets the full printer name for a printer setting.
        /// </summary>
        /// <param name="strPrintSetting"></param>
        /// <returns></returns>
        private string GetPrinterName(string strPrintSetting)
        {
            // Session id of this process, used to build redirected client port names. For example,
            // session 2 with setting "LPT1" looks for PortName "Client:2:LPT1".
            int sessionId = System.Diagnostics.Process.GetCurrentProcess().SessionId;
            string strPrinterName = string.Empty;
            // Matches in three steps: port description first, then the session-qualified client
            // port, then the printer name with any "Local:" prefix removed; the first printer
            // found in each step wins.
            if (Printers.Where(o => o.PortDesc == strPrintSetting).Any())
                strPrinterName = Printers.Where(o => o.PortDesc == strPrintSetting).FirstOrDefault().Name;
            else if (Printers.Where(o => o.PortName == "Client:" + sessionId.ToString() + ":" + strPrintSetting).Any())
            {
                strPrintSetting = "Client:" + sessionId.ToString() + ":" + strPrintSetting;
                strPrinterName = Printers.Where(o => o.PortName == strPrintSetting).FirstOrDefault().Name;
            }
            else
            {
                strPrinterName = Printers.Where(o => o.Name == strPrintSetting.Replace("Local:", "")).FirstOrDefault().Name;
            }

            return strPrinterName;
        }

        public NordabexReportBaseForm(bool blnMaximizeParent)
            : this()
        {
        }

        /// <summary>
        /// Overridden dispose.  
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only when disposing is true; the finalizer path goes
            // straight to the base.
            if (disposing)
            {
                if (this.dlgSaveReport != null)
                {
                    this.dlgSaveReport.Dispose();
                }
                if (this.dlgPrinter != null)
                {
                    this.dlgPrinter.Dispose();
                }
                if (this.dlgViewReport != null)
                {
                    this.dlgViewReport = null;
                }
                if (this.dtbCustomerList != null)
                {
                    this.dtbCustomerList.Dispose();
                }
                // With ExternalCall true, the data set and report document came from a
                // GenerateReport caller that keeps ownership, so only report-bar data is disposed
                // here.
                if (!this.ExternalCall && this.dtsReportData != null)
                {
                    this.dtsReportData.Dispose();
                }
                if (!this.ExternalCall && this.rdcReportDoc != null)
                {
                    this.rdcReportDoc.Dispose();
                }
                // Drops the stored expressions, local callbacks and saved control states so their
                // references do not outlive the form.
                ClearPreparedReportValues();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Initialize Control
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rbgReportBar = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp();
            this.dlgSaveReport = new System.Windows.Forms.SaveFileDialog();
            this.dlgPrinter = new System.Windows.Forms.PrintDialog();
            this.dlgPrinter.UseEXDialog = true;
            this.dlgPrinter.AllowCurrentPage = true;
            this.dlgPrinter.AllowPrintToFile = true;
            this.dlgPrinter.AllowSelection = true;
            this.dlgPrinter.AllowSomePages = true;
            this.SuspendLayout();
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(596, 428);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.Visible = false;
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnText = "Close";
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnText = "Export";
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(355, 428);
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnText = "Preview";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnText = "Print";
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.EmailBtnText = "Email";
            this.rbgReportBar.EmailBtnVisible = false;
            this.rbgReportBar.Size = new System.Drawing.Size(315, 23);
            this.rbgReportBar.TabIndex = 9999;
            this.rbgReportBar.CloseClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp.ButtonClickHandler(this.rbgReportBar_CloseClicked);
            this.rbgReportBar.PrintClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp.ButtonClickHandler(this.rbgReportBar_PrintClicked);
            this.rbgReportBar.ExportClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp.ButtonClickHandler(this.rbgReportBar_ExportClicked);
            this.rbgReportBar.PreviewClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp.ButtonClickHandler(this.rbgReportBar_PreviewClicked);
            this.rbgReportBar.EmailClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexRptBtnGrp.ButtonClickHandler(this.rbgReportBar_EmailClicked);
            // 
            // NordabexReportBaseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(690, 458);
            this.Controls.Add(rbgReportBar);
            this.Name = "NordabexReportBaseForm";
            this.Text = "NordabexReportBaseForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NordabexReportBaseForm_Closing);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.ResumeLayout(false);
            this.btnClose.Visible = false;
        }

        #endregion

        #region Public Event Declaration
        /// <summary>
        ///  Occurs before each paper is printed in case of printing all pages of the document. 
        /// </summary>
        public event NordabexPrintHandler BeforePrint;

        /// <summary>
        ///  To Set Parameters for the report from external forms. 
        /// </summary>
        [CategoryAttribute("Action")]
        public event SetObjectParams SetParameters;
        /// <summary>
        /// Handlers take no arguments and return nothing. SetParams raises the event after the
        /// shared report parameters are set and before the action runs.
        /// </summary>
        public delegate void SetObjectParams();
        /// <summary>
        /// To Certify data .
        /// </summary>
        [CategoryAttribute("Action")]
        public event Certify GetVerifiedData;
        #endregion

        #region Private Methods
        private bool ValidateReportData()
        {
            // External callers bring their own data, so for them validation is skipped and the
            // result is true.
            var retVal = true;

            if (!ExternalCall)
            {
                //Set IsValid false if assumption fails
                IsValid = true;
                // IsValid is reset first so that ValidateData can clear it. Both IsValidData and
                // IsValid must be true for the action to start.
                ValidateData();
                retVal = IsValidData() && IsValid;
            }

            return retVal;
        }

        /// <summary>
        /// Export.
        /// </summary>
        private void rbgReportBar_ExportClicked()
        {
            // Re-entrancy guard. The flag is static, so while any report form is handling a bar
            // click, clicks on every report form's bar return at once.
            if (IsReportBarClicked)
                return;

            IsReportBarClicked = true;
            try
            {
                if (ValidateReportData())
                {
                    // Export only starts the asynchronous pipeline, so this returns before the
                    // report exists; errors later in the pipeline are shown by DisplayError, not
                    // thrown here.
                    Export();
                    // ReportListID returns to -1 after dispatch; the pipeline sets it again from
                    // the report manager when the document arrives.
                    intReportListID = -1;
                }
                else
                {
                    SetControlFocus();
                    // The error is owned by DynamicOwner, so it appears over a live window even
                    // when this form is hidden.
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // The finally block clears the guard even when validation or dispatch throws, so
                // the bar stays usable.
                IsReportBarClicked = false;
            }
        }

        /// <summary>
        /// Email.
        /// </summary>
        private void rbgReportBar_EmailClicked()
        {
            // Same guard as Export; Email leads to OnAfterPrepareEmailReport, which may start a
            // server job.
            if (IsReportBarClicked)
                return;

            IsReportBarClicked = true;
            try
            {
                if (ValidateReportData())
                {
                    Email();
                    intReportListID = -1;
                }
                else
                {
                    SetControlFocus();
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                IsReportBarClicked = false;
            }
        }

        /// <summary>
        /// Close.
        /// </summary>
        private void rbgReportBar_CloseClicked()
        {
            // Records the Close action before CloseFilter, so overrides of CloseFilter see the
            // form still open and the action set.
            this.enmReportAction = ControlEnumerations.ReportAction.Close;
            CloseFilter();
            Close();
        }

        /// <summary>
        /// Print.
        /// </summary>
        private void rbgReportBar_PrintClicked()
        {
            // Same guard as Export; Print leads to OnAfterPreparePrintReport.
            if(IsReportBarClicked)
                return;

            IsReportBarClicked = true;
            try
            {
                if (ValidateReportData())
                {
                    Print();

                    intReportListID = -1;
                }
                else
                {
                    SetControlFocus();
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                IsReportBarClicked = false;
            }
        }

        /// <summary>
        /// Preview.
        /// </summary>
        private void rbgReportBar_PreviewClicked()
        {
            // Same guard as Export; PreviewReport leads to OnAfterPreparePreviewReport.
            if(IsReportBarClicked)
                return;

            IsReportBarClicked = true;
            try
            {
                if (ValidateReportData())
                {
                    PreviewReport();
                    intReportListID = -1;
                }
                else
                {
                    SetControlFocus();
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                IsReportBarClicked = false;
            }
       }
        #endregion

        /// <summary>
        /// Perform the report action in a performant way with a back ground worker.
        /// </summary>
        /// <param name="reportAction"></param>
        private void PrepareReportAction(ControlEnumerations.ReportAction reportAction)
        {
            // Shared entry for Export, Print, Email and PreviewReport. It refuses while any report
            // form is generating or creating a report.
            if (NordabexReportBaseForm.IsGeneratingReport || NordabexReportBaseForm.IsCreatingReport) 
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_ALREADY_IN_PROGRESS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // IsCreatingReport stays set after a successful start; BreakDownCore clears it when
            // the pipeline ends. Here it is cleared only when the start returns false or throws.
            IsCreatingReport = true;

            try
            {
                if (!InnerPrepareReportAction(reportAction))
                    IsCreatingReport = false;
            }
            catch (FacadeException facadeException)
            {
                IsCreatingReport = false;
                // A FacadeException goes back to the caller as a new FacadeException with the same
                // message and inner exception; other exceptions are shown to the user.
                throw new FacadeException(facadeException.Message, facadeException.InnerException);
            }
            catch(Exception exception)
            {
                IsCreatingReport = false;
                DisplayError(exception);
            }
        }

        /// <summary>
        /// Perform the report action in a performant way with a back ground worker.
        /// </summary>
        /// <param name="reportAction"></param>
        /// <returns></returns>
        private bool InnerPrepareReportAction(ControlEnumerations.ReportAction reportAction)
        {
            // Clears the previous run's registrations before PrepareReport makes new ones;
            // otherwise leftovers from a run that used the other registration method would trip
            // the both-set checks below.
            ClearPreparedReportValues();
            // The completion handlers, local callbacks and control-state handling expect the UI
            // thread.
            if (InvokeRequired)
                throw new InvalidOperationException("Cannot call off the UI thread.");

            // Derived forms register their expressions inside PrepareReport. A false result
            // cancels the run, and PrepareReportAction then clears IsCreatingReport.
            if (!PrepareReport())
                return false;

            if (ReportDocumentNameExpression == null && LocalReportDocumentFunc == null)
                throw new InvalidOperationException("PrepareReportDocumentName was not called.");

            if (ReportDocumentNameExpression != null && LocalReportDocumentFunc != null)
                throw new InvalidOperationException("Cannot call both PrepareReportDocumentName and PrepareLocalReport.  PrepareReportDocumentName is highly recommended.");

            if (ReportDataExpression == null && LocalReportDataFunc == null)
                throw new InvalidOperationException("PrepareReportData was not called.");

            if (ReportDataExpression != null && LocalReportDataFunc != null)
                throw new InvalidOperationException("Cannot call both PrepareReportData and PrepareLocalReportData.  PrepareReportData is highly recommended.");

            // Only the network path has arguments to capture. With a local document callback,
            // ReportDocumentNameArguments stays null, so the name worker fetches nothing.
            var localReportNameExpr = ReportDocumentNameExpression;
            if (localReportNameExpr != null)
                EvaluateReportDocumentNameArguments(localReportNameExpr);

            var worker = new BackgroundWorker();
            worker.DoWork += ReportNameWorker_DoWork;
            worker.RunWorkerCompleted += ReportNameWorker_RunWorkerCompleted;

            // Controls are disabled before the worker starts, so the user cannot change filters or
            // start another action midway.
            SetupAsyncControlState();

            // Remembers the cursor so RestorePrepareCursor can put it back when the run ends.
            BeforePrepareCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            // The action value travels through e.Argument and back in e.Result, so each completion
            // handler knows which OnAfterPrepare method to call.
            worker.RunWorkerAsync(reportAction);

            return true;
        }

        /// <summary>
        /// Prepare report.  Called once before LaunchReport begins.
        /// </summary>
        protected virtual bool PrepareReport()
        {
            // Override point for registering the document and the data. The base registers
            // nothing, which makes InnerPrepareReportAction throw "PrepareReportDocumentName was
            // not called."
            return true;
        }

        private void SetupAsyncControlState()
        {
            // Sets the taskbar progress to indeterminate, then saves, for each direct child
            // control, a weak reference and its Enabled flag before disabling it. Nested controls
            // follow their parent's state.
            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.Indeterminate);

            AsyncControlState.Clear();

            foreach (Control c in Controls)
            {
                AsyncControlState.Push(new ControlState { ControlReference = new WeakReference(c), WasEnabled = c.Enabled });
                c.Enabled = false;
            }
        }

        private void DestroyAsyncControlState()
        {
            // Stops the taskbar progress first, so it is reset even when the form has closed.
            TaskbarUtils.SetProgressBarState(GetMainWindowHandle(), ProgressBarState.NoProgress);

            // After the form has closed there is nothing to re-enable, so the saved states are
            // dropped.
            if (IsFormClosed || IsDisposed)
            {
                AsyncControlState.Clear();
                return;
            }

            // Pops each saved entry and restores Enabled only on controls still reachable. Each
            // entry restores its own control, so the reversed order does not matter.
            while (AsyncControlState.Count > 0)
            {
                var state = AsyncControlState.Pop();
                var control = state.ControlReference.GetTarget<Control>();
                if (control != null)
                    control.Enabled = state.WasEnabled;
            }
        }

        private void ClearPreparedReportValues()
        {
            // Resets every per-run value set by the Prepare* and Evaluate* methods and by
            // SetupAsyncControlState; it runs before each run and on dispose.
            BeforePrepareCursor = null;
            ReportDocumentNameExpression = null;
            LocalReportDocumentFunc = null;
            LocalReportDataFunc = null;
            ReportDocumentNameArguments = null;
            ReportDataArguments = null;
            ReportDataExpression = null;
            AsyncControlState.Clear();
        }

        private void ReportNameWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread and reads only the integer array captured on the UI
            // thread. It returns null when a local document callback is used instead.
            DataTable reportName;

            var arguments = ReportDocumentNameArguments;
            if (arguments != null)
                reportName = FetchNetworkReportName(arguments);
            else
                reportName = null;

            e.Result = new object[] {e.Argument, reportName };
        }

        private void ReportNameWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. A worker error ends the run with a message. Otherwise the
            // document is resolved from the name table or the local callback and stored with the
            // query and list ids, and a second worker is started for the data.
            var worker = sender as BackgroundWorker;
            if (worker == null)
                return;

            if (e.Error != null)
            {
                BreakdownAsync(e.Error);
                return;
            }

            var result = e.Result as object[];
            if (result == null 
                || result.Length < 2)
            {
                // A result shorter than two items is rejected before either item is read.
                throw new ArgumentException("Invalid result", "e");
            }

            var reportAction = (ControlEnumerations.ReportAction)result[0];
            var reportName = result[1] as DataTable;

            try
            {
                // If the form closed while the name was loading, the run is torn down without
                // touching the form.
                if (!IsFormClosed && !IsDisposed)
                {
                    // Derived forms can reject the retrieved name through OnRetrievedReportName; a
                    // rejection ends the run without a message.
                    if (reportName != null && !OnRetrievedReportName(reportName))
                    {
                        BreakdownAsync(null);
                        return;
                    }

                    var localReportDocFunc = LocalReportDocumentFunc;
                    ReportDocument rdc;
                    // The local callback is used only when no name table came back, which happens
                    // when no network arguments were captured.
                    if (reportName == null && localReportDocFunc != null)
                        rdc = localReportDocFunc();
                    else
                        rdc = AccessManager.ReportManager.GetReportDocument(reportName);

                    Report = rdc;
                    // The query and list ids are read from the report manager right after it
                    // supplies the document.
                    ReportQueryID = AccessManager.ReportManager.GetReportQueryID();
                    ReportListID = AccessManager.ReportManager.GetReportListId();

                    if (rdc != null)
                    {
                        var localReportDataExpr = ReportDataExpression;
                        // The data arguments are evaluated here on the UI thread; the data worker
                        // then reads only the resulting object array.
                        if (localReportDataExpr != null)
                            EvaluateReportDataArguments(localReportDataExpr);

                        var inerWorker = new BackgroundWorker();
                        inerWorker.DoWork += ReportDataWorker_DoWork;
                        inerWorker.RunWorkerCompleted += ReportDataWorker_RunWorkerCompleted;
                        // The same action value is handed on to the data worker.
                        inerWorker.RunWorkerAsync(reportAction);
                    }
                    else
                        BreakdownAsync(null);
                }
                else
                    BreakdownAsync(null);
            }
            catch (Exception ex)
            {
                BreakdownAsync(ex);
            }
            finally
            {
                worker.DoWork -= ReportDataWorker_DoWork;
                worker.RunWorkerCompleted -= ReportDataWorker_RunWorkerCompleted;
                worker.Dispose();
            }
        }

        private void ReportDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Thread-pool step. It fetches the DataSet over WCF when both the expression and its
            // evaluated arguments exist; otherwise it returns null, and the completion handler
            // uses the local data callback.
            DataSet reportData;

            var dataExpression = ReportDataExpression;
            var dataArguments = ReportDataArguments;
            if (dataExpression != null && dataArguments != null)
                reportData = FetchNetworkReportData(dataExpression, dataArguments);
            else 
                reportData = null;

            e.Result = new object[] {e.Argument, reportData};
        }

        private void ReportDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // UI-thread completion of the data fetch. It fills in local data if needed, lets the
            // derived form check it, stores it in ReportData, runs the action's OnAfterPrepare
            // method and then OnAfterReportAction.
            var worker = sender as BackgroundWorker;
            if (worker == null)
                return;

            if (e.Error != null)
            {
                BreakdownAsync(e.Error);
                return;
            }
            
            var result = e.Result as object[];
            if (result == null
                || result.Length < 2)
            {
                throw new ArgumentException("Invalid result", "e");
            }

            var reportAction = (ControlEnumerations.ReportAction)result[0];
            var reportData = result[1] as DataSet;

            try
            {
                if (!IsFormClosed && !IsDisposed)
                {
                    var localReportDataFunc = LocalReportDataFunc;
                    // The local data callback runs here on the UI thread, not on the worker.
                    if (reportData == null && localReportDataFunc != null)
                        reportData = localReportDataFunc();

                    // When the derived form rejects the data, the method returns, but the finally
                    // block below still tears down the run.
                    if (reportData != null && !OnRetrievedReportData(reportData))
                        return;

                    ReportData = reportData;

                    switch (reportAction)
                    {
                        case ControlEnumerations.ReportAction.Preview:
                            OnAfterPreparePreviewReport();
                            break;
                        case ControlEnumerations.ReportAction.Print:
                            OnAfterPreparePrintReport();
                            break;
                        case ControlEnumerations.ReportAction.Export:
                            OnAfterPrepareExportReport();
                            break;
                        case ControlEnumerations.ReportAction.Email:
                            OnAfterPrepareEmailReport();
                            break;
                        // Only the four report bar actions are handled; any other value ends up in
                        // DisplayError through the catch below.
                        default:
                            throw new NotSupportedException(reportAction.ToString());
                    }

                    OnAfterReportAction(reportAction);
                }
            }
            catch (Exception ex)
            {
                // Errors from the action are shown here; the finally block then restores the form.
                DisplayError(ex);
            }
            finally
            {
                // Teardown is skipped while an email job runs, because OnProcessCompleted ends
                // that run, and when IsCreatingReport is already clear, because BreakdownAsync
                // would throw.
                if(!inProcessExAsync && IsCreatingReport)
                    BreakdownAsync(null);
                worker.DoWork -= ReportNameWorker_DoWork;
                worker.RunWorkerCompleted -= ReportNameWorker_RunWorkerCompleted;
                worker.Dispose();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ex"></param>
        private void BreakdownAsync(Exception ex)
        {
            // Guarded teardown for the pipeline: calling it when no run is in progress throws
            // InvalidOperationException.
            if (!IsCreatingReport)
                throw new InvalidOperationException("Cannot call unless creating a report.");

            BreakDownCore(ex);
        }

        private void BreakDownCore(Exception ex)
        {
            // Restores the cursor and controls, then clears IsCreatingReport so another report can
            // start, and shows the error if one is given. OnProcessStart and OnProcessCompleted
            // call it without the guard.
            RestorePrepareCursor();
            DestroyAsyncControlState();
            IsCreatingReport = false;

            if (ex != null)
                DisplayError(ex);
        }

        private void RestorePrepareCursor()
        {
            // Does nothing once the form is gone, or when no cursor was saved for this run.
            if (IsFormClosed || IsDisposed)
                return;

            var cursor = BeforePrepareCursor;
            if (cursor == null)
                return;
            Cursor = cursor;
        }

        /// <summary>
        /// Called after the action's OnAfterPrepare method returns on the asynchronous path; the
        /// GenerateReport overloads do not call it.
        /// </summary>
        protected virtual void OnAfterReportAction(ControlEnumerations.ReportAction reportAction)
        {
        }

        private DataTable FetchNetworkReportName(int[] arguments)
        {
            // Needs exactly three integers, passed with the current user id to
            // GetReportDocumentName2; the returned table is what the report manager turns into a
            // ReportDocument.
            if (arguments == null)
                throw new ArgumentNullException("arguments");

            if (arguments.Length != 3)
                throw new ArgumentException("Invalid arguments length.", "arguments");

            return WcfFactoryController.Invoke<IReport, DataTable>(c => c.GetReportDocumentName2(arguments[0], arguments[1], arguments[2], AccessManager.UserIDNo));
        }

        private DataSet FetchNetworkReportData(Expression<Func<IReport, DataSet>> dataExpression, object[] dataArguments)
        {
            // Rebuilds the registered call against a fresh WCF channel, taking the method from the
            // expression body and one constant per evaluated value. For c => c.M(x, y) with values
            // {3, 5}, it compiles and invokes channel.M(3, 5).
            if (dataExpression == null)
                throw new ArgumentNullException("dataExpression");

            if (dataArguments == null)
                throw new ArgumentNullException("dataArguments");

            var dataCallExpr = dataExpression.Body as MethodCallExpression;
            if (dataCallExpr == null)
                throw new ArgumentException("dataExpression body is not a MethodCallExpression", "dataExpression");

            // The counts must match because each constant is paired with its parameter by
            // position.
            if (dataCallExpr.Arguments.Count != dataArguments.Length)
                throw new ArgumentException("Data arguments count does not match body arguments count", "dataArguments");

            var argExpressions = new Expression[dataCallExpr.Arguments.Count];
            for (var a = 0; a < dataCallExpr.Arguments.Count; a++)
            {
                var dataCallArg = dataCallExpr.Arguments[a];
                // Each constant is typed as the parameter's declared type, so the call expression
                // binds to the method's signature.
                argExpressions[a] = Expression.Constant(dataArguments[a], dataCallArg.Type);
            }

            IClientChannel channel = null;
            try
            {
                // The lambda's own parameter is discarded; the call is rebound to a channel
                // created from the cached IReport factory.
                var controller = (WcfFactoryController.Instance as WcfFactoryController).CreateOrRetrieveFactory<IReport>();
                var report = controller.CurrentFactory.CreateChannel();

                var exprCallExpr = Expression.Call(Expression.Constant(report), dataCallExpr.Method, argExpressions);

                // DynamicInvoke wraps exceptions from the service call in
                // TargetInvocationException, which is handled below.
                var retVal = Expression.Lambda(exprCallExpr).Compile().DynamicInvoke() as DataSet;

                if (report != null)
                {
                    channel = report as IClientChannel;
                    // The channel is closed after the result has been read.
                    channel.Close();
                }
                return retVal;
            }
            catch (TargetInvocationException ex)
            {
                if (channel != null)
                    channel.Abort();

                // The inner exception is thrown in place of the wrapper, so DisplayError shows the
                // service's error.
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
            catch (Exception)
            {
                if (channel != null)
                    channel.Abort();

                throw;
            }
        }

        /// <summary>
        /// Prepare network report filter to find a specific report document.
        /// </summary>
        /// <param name="func"></param>
        protected void PrepareReportDocumentName(Expression<Func<IReport, DataTable>> func)
        {
            // Only stores the expression; its arguments are evaluated later on the UI thread by
            // InnerPrepareReportAction. Call it from PrepareReport, and not together with
            // PrepareLocalReport.
            if (func == null)
                throw new ArgumentNullException("func");

            ReportDocumentNameExpression = func;
        }

        private void EvaluateReportDocumentNameArguments(Expression<Func<IReport, DataTable>> func)
        {
            // Evaluates each call argument to a value and converts it to Int32 for
            // FetchNetworkReportName, which needs three. For example, (12, a company id of 4, 0L)
            // becomes {12, 4, 0}, and the string "7" converts to 7.
            if (func == null)
                throw new ArgumentNullException("func");

            var callExpr = func.Body as MethodCallExpression;
            if (callExpr == null)
                throw new ArgumentException("Expression does not contain a Method Call as its body.", "func");

            var array = callExpr.EvaluateMethodArguments().ToArray();
            var converted = new int[array.Length];
            for (var i = 0; i < array.Length; i++)
            {
                var value = array[i] as IConvertible;
                // A null argument fails here, since null is not IConvertible; a non-numeric string
                // fails later in Convert.ToInt32 with a FormatException.
                if (value == null)
                    throw new ArgumentException(string.Format("Argument {0} does not return an IConvertible", i.ToString(CultureInfo.InvariantCulture)), "func");

                converted[i] = Convert.ToInt32(value);
            }

            ReportDocumentNameArguments = converted;
        }

        /// <summary>
        /// Prepare request for network data filter.  It is recommended that the second chair to call this last as well as the last one to call for each overriden class.
        /// </summary>
        /// <param name="func"></param>
        protected void PrepareReportData(Expression<Func<IReport, DataSet>> func)
        {
            // The body is checked here, so a lambda that is not a single method call fails at
            // registration rather than on the worker.
            if (func == null)
                throw new ArgumentNullException("func");

            var callExpr = func.Body as MethodCallExpression;
            if (callExpr == null)
                throw new ArgumentException("Expression does not contain a Method Call as its body.", "func");

            ReportDataExpression = func;
        }

        private void EvaluateReportDataArguments(Expression<Func<IReport, DataSet>> func)
        {
            // Captures the argument values on the UI thread; FetchNetworkReportData later pairs
            // them with the call's parameters by position.
            if (func == null)
                throw new ArgumentNullException("func");

            var callExpr = func.Body as MethodCallExpression;
            if (callExpr == null)
                throw new ArgumentException("Expression does not contain a Method Call as its body.", "func");

            ReportDataArguments = callExpr.EvaluateMethodArguments().ToArray();
        }

        /// <summary>
        /// Prepare report to be find a local report.  This method should not be used unless you know what you are doing.
        /// </summary>
        /// <param name="func"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void PrepareLocalReport(Func<ReportDocument> func)
        {
            // The callback runs on the UI thread in ReportNameWorker_RunWorkerCompleted, and only
            // when no name arguments were captured.
            if (func == null)
                throw new ArgumentNullException("func");

            LocalReportDocumentFunc = func;
        }

        /// <summary>
        /// Prepare report data to find a local report data.  This method should not be used unless you know what you are doing.
        /// </summary>
        /// <param name="func"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void PrepareLocalReportData(Func<DataSet> func)
        {
            // The callback runs on the UI thread in ReportDataWorker_RunWorkerCompleted, and only
            // when the network step returned no data.
            if (func == null)
                throw new ArgumentNullException("func");

            LocalReportDataFunc = func;
        }

        /// <summary>
        /// Called when the report name was retrieved.  Returns a bool if the report name is valid.
        /// </summary>
        /// <param name="reportName"></param>
        /// <returns></returns>
        protected virtual bool OnRetrievedReportName(DataTable reportName)
        {
            // The pipeline calls this only with a non-null table. Overrides return false to end
            // the run without a message.
            if (reportName == null)
                throw new ArgumentNullException("reportName");

            return true;
        }

        /// <summary>
        /// Called when the report data was retrieved.  Returns a bool if the report data is valid.
        /// </summary>
        /// <param name="reportData"></param>
        /// <returns></returns>
        protected virtual bool OnRetrievedReportData(DataSet reportData)
        {
            // The pipeline calls this only with a non-null DataSet. Overrides return false to skip
            // the action; the run is still torn down.
            if (reportData == null)
                throw new ArgumentNullException("reportData");

            return true;
        }

        protected virtual void Export()
        {
            // Starts the asynchronous export; the result arrives in OnAfterPrepareExportReport.
            PrepareReportAction(ControlEnumerations.ReportAction.Export);
        }

        private void OnAfterPrepareExportReport()
        {
            // Opens the export options dialog, hosted by OpenForm, and when it is confirmed takes
            // the action, format, file name and attach flag from it, then launches the report. A
            // pending certification starts SetVerified instead, and ImportComplete later calls
            // Export again.
            enmReportAction = ControlEnumerations.ReportAction.Export;
            // The report launches when certification is off or already done; the condition is the
            // same as !CerifyAddress || Verified.
            if ((CerifyAddress && Verified) || CerifyAddress == false)
            {
                using (NordabexExportReportOptionsDialog dialog = new NordabexExportReportOptionsDialog())
                {
                    ((NordabexBaseForm)OpenForm).OpenDialog(dialog);

                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        // The dialog's action replaces Export, so a dialog that returns
                        // ExportByGroup routes LaunchReport to the grouped export.
                        enmReportAction = dialog.ReportAction;
                        enmExportFormat = dialog.ExportFormat;
                        strExportFileName = dialog.ExportFileName;

                        blnExportAsAttachment = dialog.ExportAsAttachment;
                        LaunchReport(null, this.MdiParent);
                        // Verified covers one launch; the next action needs a new certification.
                        Verified = false;
                        EnableReportFormControls(true);
                    }
                }
            }
            else
            {
                SetVerified();
            }
        }

        private void OnAfterPrepareExportReport2()
        {
            // Variant for the GenerateReport overload that takes showExportPath. The dialog gets a
            // temporary .pdf path with the path and attach controls hidden and attaching turned
            // on, no completion message is shown, and the file is deleted after the launch.
            HidePath = true;
            enmReportAction = ControlEnumerations.ReportAction.Export;
            if ((CerifyAddress && Verified) || CerifyAddress == false)
            {
                using (NordabexExportReportOptionsDialog dialog = new NordabexExportReportOptionsDialog())
                {
                    // GetTempFileName creates an empty .tmp file; ChangeExtension changes only the
                    // string, so tmp1A2.tmp becomes the separate path tmp1A2.pdf that the export
                    // writes.
                    string strDeleteFile = Path.GetTempFileName();
                    strDeleteFile = Path.ChangeExtension(strDeleteFile, "pdf");
                    dialog.ofdExportPath.NordabexFileNameTextBox.Text = strDeleteFile;

                    dialog.HidePath = true;
                    dialog.ofdExportPath.Visible = false;
                    dialog.chkEmailAsAttachment.Visible = false;
                    dialog.chkEmailAsAttachment.Checked = true;

                    ((NordabexBaseForm)OpenForm).OpenDialog(dialog);

                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        enmReportAction = dialog.ReportAction;
                        enmExportFormat = dialog.ExportFormat;
                        strExportFileName = dialog.ExportFileName;

                        blnExportAsAttachment = dialog.ExportAsAttachment;
                        LaunchReport(null, this.MdiParent);
                        Verified = false;
                        EnableReportFormControls(true);
                        try
                        {
                            // A file that is still in use stays behind; the IOException is ignored
                            // so the flow finishes.
                            File.Delete(strDeleteFile);
                        }
                        catch (IOException)
                        {

                        }

                    }
                }
            }
            else
            {
                SetVerified();
            }
        }

        private string OnAfterPreparePdf()
        {
            // Email variant for GenerateReportPdf. Without showing the dialog, it uses the
            // dialog's default format to export to a temporary .pdf and returns that path, leaving
            // the file for the caller. With certification pending, it returns an empty string and
            // starts no certification.
            enmReportAction = ControlEnumerations.ReportAction.Email;

            if ((CerifyAddress && Verified) || CerifyAddress == false)
            {
                using (NordabexExportReportOptionsDialog dialog = new NordabexExportReportOptionsDialog())
                {
                    string strDeleteFile = Path.GetTempFileName();
                    strDeleteFile = Path.ChangeExtension(strDeleteFile, "pdf");
                    dialog.ofdExportPath.NordabexFileNameTextBox.Text = strDeleteFile;

                    dialog.HidePath = true;
                    dialog.ofdExportPath.Visible = false;
                    dialog.chkEmailAsAttachment.Visible = false;
                    dialog.chkEmailAsAttachment.Checked = true;
                    // The format is read from the dialog's initial state, since the dialog is
                    // never shown.
                    enmExportFormat = dialog.ExportFormat;
                    strExportFileName = strDeleteFile;
                    blnExportAsAttachment = dialog.ExportAsAttachment;
                    LaunchReport(null, this.MdiParent);
                    Verified = false;
                    EnableReportFormControls(true);
                    // The path is returned even if LaunchReport showed an error, so a caller
                    // cannot tell success from this value alone.
                    return strDeleteFile;
                }   
            }
            return string.Empty;
        }


        /// <summary>
        /// Display a user friendly error by looking to see if the facade exception has a server message.
        /// </summary>
        /// <param name="ex"></param>
        protected void DisplayError(Exception ex)
        {
            // Falls back to this form so the message box below has a title.
            if (OpenForm == null)
                OpenForm = this;

            Publisher.Publish(ex);
            // The server's own text is shown only when the exception message equals that server
            // message exactly; any other error shows the general error text.
            string strMsg = ResourceHolder.GetServerMessage("90076");
            if (!ex.Message.Equals(strMsg))
                strMsg = ResourceHolder.GetMessage(NORDABEX.UMS.Client.Utils.Constants.ERR_GENERAL);
            MessageBox.Show(DynamicOwner, strMsg,
                OpenForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Print the report.
        /// </summary>
        protected virtual void Print()
        {
            // Starts the asynchronous print; the result arrives in OnAfterPreparePrintReport.
            PrepareReportAction(ControlEnumerations.ReportAction.Print);
        }

        private void OnAfterPreparePrintReport()
        {
            // Keeps Process, which GenerateReport sets for certification; otherwise the action
            // becomes Print before it launches or certification starts.
            if (enmReportAction != ControlEnumerations.ReportAction.Process)
                enmReportAction = ControlEnumerations.ReportAction.Print;
            if ((CerifyAddress && Verified) || CerifyAddress == false)
            {
                LaunchReport(null, this.MdiParent);
                Verified = false;
                EnableReportFormControls(true);
            }
            else
            {
                SetVerified();
            }
        }

        protected virtual void Email()
        {
            // Starts the asynchronous email run; the result arrives in OnAfterPrepareEmailReport.
            PrepareReportAction(ControlEnumerations.ReportAction.Email);
        }

        private void OnAfterPrepareEmailReport()
        {
            this.enmReportAction = ControlEnumerations.ReportAction.Email;

            // Sums the rows of all tables; for example, 3 rows in one table and 2 in another give
            // 5 emails.
            var rowCount = ReportData.Tables.Cast<DataTable>()
                .SelectMany(dt => dt.Rows.Cast<DataRow>()).Count();

            if (rowCount <= 0)
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // With no rows there is nothing to send; the data worker's finally block then
                // restores the form.
                return;
            }
           
            var warningMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ATTEMPT_TO_SEND_N_EMAILS);
            // ~1 takes the count and ~2 a plural suffix: a count of 1 gives "" and 5 gives "s".
            warningMessage = warningMessage.Replace("~1", rowCount.ToString());
            warningMessage = warningMessage.Replace("~2", (rowCount != 1) ? "s" : "");

            if (DialogResult.Yes == MessageBox.Show(DynamicOwner, warningMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
            {
                WillProcess = true;
                this.UpgradeToProcessEx<IProcess>();
                // The flag is set before the job starts, so the data worker's finally block leaves
                // teardown to OnProcessCompleted or OnProcessStart.
                this.inProcessExAsync = true;
                StartProcessEx(OnProcessStart);
                // When no job was started (the start failed or gave no id), OnProcessCompleted
                // never runs, so the data worker tears down instead.
                if (!IsProcessing)
                    this.inProcessExAsync = false;
            }


        }

        protected virtual System.Collections.Generic.Dictionary<string, string> GetReportParameters()
        {
            // Override point for named report parameters; the base returns null.
            return null;
        }

        protected override Guid OnProcessStart()
        {
            try
            {
                // When starting fails, the report state is torn down and the error is shown.
                return base.OnProcessStart();
            }
            catch (Exception ex)
            {
                // BreakDownCore clears IsCreatingReport, so the data worker's finally block then
                // skips its own teardown.
                this.inProcessExAsync = false;
                BreakDownCore(ex);
                return Guid.Empty;
            }
        }

        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // Ends the email run before anything else, so the form is usable again even when
            // showing the summary fails.
            this.inProcessExAsync = false;
            BreakDownCore(null);
            base.OnProcessCompleted(status);

            // The constructor sets this to true; a caller that sets it false handles the job
            // result itself.
            if (!this.HandleProcessComplete)
                return;
            try
            {
                if (status != null)
                {
                    if (status.Result == null || !(status.Result is DataSet))
                        throw new ArgumentException("Invalid result", "result");

                    // Table 0 holds the rows counted as sent and table 1 the failures; a result
                    // with fewer than two tables throws IndexOutOfRangeException, which is shown
                    // by the general catch.
                    var results = status.Result as DataSet;
                    var failureTable = results.Tables[1];
                    int success = results.Tables[0].Rows.Count;
                    int failed = failureTable.Rows.Count;
                    MessageBoxIcon icon = MessageBoxIcon.Information;

                    var message = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_SENT_N_EMAILS);
                    // For example, 4 sent and 1 failed give the sent message with "4" and "s",
                    // followed by the failure message with "1" and no suffix, shown with an
                    // exclamation icon.
                    message = message.Replace("~1", success.ToString());
                    message = message.Replace("~2", (success != 1) ? "s" : "");

                    if (failed > 0)
                    {
                        message += " " + ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_FOR_N_FAILURES);
                        message = message.Replace("~1", failed.ToString());
                        message = message.Replace("~2", (failed != 1) ? "s" : "");

                        icon = MessageBoxIcon.Exclamation;
                    }

                    MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);

                    if (failed > 0)
                    {
                        // The failure rows are copied into a fresh DataSet, which serves as both
                        // report data and filter data for the preview.
                        var ds = new DataSet();
                        ds.Tables.Add(failureTable.Copy());

                        var results1 = FetchNetworkReportName(new int[] { 79, AccessManager.CompanyID, 0 });

                        // GenerateReport runs directly here; BreakDownCore has already cleared
                        // IsCreatingReport, so its in-progress check lets it through.
                        GenerateReport(ControlEnumerations.ReportAction.Preview, ds, AccessManager.ReportManager.GetReportDocument(results1), ds);

                        // GenerateReport disables the limit options group, so it is re-enabled
                        // once the failure preview has been launched.
                        lcgLimitOptions.Enabled = true;
                    }
                }
                else
                    throw new ArgumentException("Invalid process status result", "status");
            }
            catch (ArgumentException aex)
            {
                MessageBox.Show(this, aex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void PreviewReport()
        {
            // Starts the asynchronous preview; the result arrives in OnAfterPreparePreviewReport.
            PrepareReportAction(ControlEnumerations.ReportAction.Preview);
        }

        private void OnAfterPreparePreviewReport()
        {
            // Keeps Process during certification from GenerateReport; otherwise the action becomes
            // Preview.
            if (enmReportAction != ControlEnumerations.ReportAction.Process)
                enmReportAction = ControlEnumerations.ReportAction.Preview;
            if (((CerifyAddress && Verified) || CerifyAddress == false))
            {
                LaunchReport(null, this.MdiParent);
                Verified = false;
                EnableReportFormControls(true);
            }
            else
            {
                SetVerified();
            }
        }

        protected virtual void CloseFilter()
        {
            // The base only turns off OK/Cancel mode; overrides add their own filter cleanup.
            UseOKCancel = false;
        }

        private CrystalDecisions.Shared.ParameterField FindParameterField(string paramName)
        {
            // Linear search by exact, case-sensitive name; returns null when no field matches.
            foreach (CrystalDecisions.Shared.ParameterField field in rdcReportDoc.ParameterFields)
            {
                if (field.Name.Equals(paramName))
                    return field;
            }
            return null;
        }

        protected virtual void SetParams()
        {
            // Lets other forms set report parameters after the shared ones, so the values they set
            // are the ones the action uses.
            if (SetParameters != null)
                SetParameters();//To Set Parameters for the report from external forms. 
        }

        protected virtual void VerifiedData()
        {
            // Raises GetVerifiedData, the callback for certification done in Process mode; its int
            // result is discarded.
            if (GetVerifiedData != null)
                GetVerifiedData();
        }

        private void ReportLaunchComplete(IAsyncResult result)
        {
            // EndInvoke completes the asynchronous dlgViewReport call and rethrows any exception
            // it raised.
            dlgViewReport.EndInvoke(result);
        }

        private static void SetDataSource(ReportDocument rdc, DataSet dataSource)
        {
            // A report with several database tables has each table bound to the data table of the
            // same name, and tables without a match are left alone. A single-table report takes
            // the first data table whatever its name; for example, report tables Header and Lines
            // with data tables Header, Lines and Extra ignore Extra.
            if (rdc.Database.Tables.Count > 1) // new version
            {
                foreach (CrystalDecisions.CrystalReports.Engine.Table table in rdc.Database.Tables)
                {
                    if (dataSource.Tables.Contains(table.Name))
                    {
                        SetDataSource(table, dataSource.Tables[table.Name]);
                    }
                }
            }
            else
                rdc.SetDataSource(dataSource.Tables[0]);
        }

        private static void SetDataSource(CrystalDecisions.CrystalReports.Engine.Table table, DataTable dataSource)
        {
            table.SetDataSource(dataSource);
        }

        private void LaunchReport(string strXml, Form parentForm)
        {
            try
            {
                // Performs the chosen action on the prepared document. A mail-merge document goes
                // to Word or to export. Any other document needs at least one row in some table,
                // then gets its data, page, printer, paper source and parameters set before the
                // action runs.
                if (rdcReportDoc != null)
                {
                    if (rdcReportDoc is ReportMailMerge)
                    {
                        // Mail merge checks only the first table for rows; actions other than
                        // Preview and Export do nothing for it.
                        if (dtsReportData.Tables[0].Rows.Count > 0)
                        {
                            switch (enmReportAction)
                            {
                                case ControlEnumerations.ReportAction.Preview:
                                    LoadMailMergeDocument();
                                    break;
                                case ControlEnumerations.ReportAction.Export:
                                    ExportReportData(false);
                                    ShowExportCompleteMessage(strExportFileName);
                                    break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        // Set before any row check, so ReportLaunched is true even when the
                        // zero-records message follows.
                        blnReportLaunched = true;
                        if (ExternalCall)
                        {
                            // External data is checked across all tables; the next check repeats
                            // the test and also treats null data or tables as no rows.
                            if (!dtsReportData.Tables.Cast<DataTable>().SelectMany(x => x.Rows.Cast<DataRow>()).Any())
                            {
                                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (dtsReportData?.Tables?.Cast<DataTable>()?.SelectMany(x => x.Rows.Cast<DataRow>())?.Any() ?? false)
                        {
                            // ExportByGroup binds each group's subset itself, so the full data is
                            // not bound here.
                            if (enmReportAction != ControlEnumerations.ReportAction.ExportByGroup)
                                SetReportAndSubReportDataSource(rdcReportDoc, this.dtsReportData);
                            // Captures the report's margins before any change, for the page
                            // settings and for the comparison when printing.
                            PageMargins pageMargin = new PageMargins(rdcReportDoc.PrintOptions.PageMargins.leftMargin, rdcReportDoc.PrintOptions.PageMargins.topMargin, rdcReportDoc.PrintOptions.PageMargins.rightMargin, rdcReportDoc.PrintOptions.PageMargins.bottomMargin);

                            PrinterSettings printer = new PrinterSettings();
                            // A new PrinterSettings refers to the system default printer, so the
                            // page starts from that printer's defaults.
                            PageSettings page = new PageSettings(printer);
                            if (enmReportAction != ControlEnumerations.ReportAction.ExportByGroup)
                            {
                                var landscapeKind = rdcReportDoc?.ReportClientDocument?.PrintOutputController?.GetPrintOptions()?.PaperOrientation;

                                // Orientation follows the report: a landscape report sets
                                // Landscape, any other orientation sets portrait, and nothing
                                // changes when they already agree.
                                if (page.ToCrPaperOrientationEnum() != landscapeKind)
                                {
                                    page.Landscape = false;

                                    if (landscapeKind == CrPaperOrientationEnum.crPaperOrientationLandscape)
                                        page.Landscape = true;
                                }
                            }
                            page.Margins = PrintingConverter.PageMarginsToMargins(pageMargin);

                            // The printer switches to strPrinterName only when that name differs,
                            // ignoring case, from the report's PrintOptions.PrinterName.
                            if (!String.IsNullOrEmpty(strPrinterName))
                                if (!rdcReportDoc.PrintOptions.PrinterName.Equals(strPrinterName, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    printer.PrinterName = strPrinterName;
                                }

                            // The printer check runs for every action, so an invalid printer also
                            // stops preview and export here.
                            if (printer == null || !printer.IsValid)
                            {
                                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_NO_PRINTER_INSTALLED),
                                    OpenForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // The first source whose name matches, ignoring case, is applied. A
                            // custom kind is passed as the PaperSource object; a standard kind
                            // goes through the converter with the custom source cleared.
                            if (strPaperSource != null && strPaperSource != String.Empty)
                            {
                                foreach (System.Drawing.Printing.PaperSource source in printer.PaperSources)
                                {
                                    if (source.SourceName.Equals(strPaperSource, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (source.Kind == System.Drawing.Printing.PaperSourceKind.Custom)
                                        {
                                            rdcReportDoc.PrintOptions.CustomPaperSource = source;
                                        }
                                        else
                                        {
                                            rdcReportDoc.PrintOptions.PaperSource = PrintingConverter.PaperSourceKindToPaperSource(source.Kind);
                                            rdcReportDoc.PrintOptions.CustomPaperSource = null;
                                        }
                                        break;
                                    }
                                }
                            }
                            // Shared parameters come from the filter DataSource serialised as XML,
                            // the report view and the company.
                            SharedReportingUtils.SetReportParameters(rdcReportDoc, DataSource.GetXml(), this.ReportView, AccessManager.Company);

                            SetParams();
                            switch (enmReportAction)
                            {
                                case ControlEnumerations.ReportAction.Print:
                                    PrintDocument prtDoc = new PrintDocument();
                                    prtDoc.PrinterSettings = printer;
                                    prtDoc.DefaultPageSettings = page;
                                    this.dlgPrinter.Document = prtDoc;
                                    // With ShowPrintDialog false the dialog is skipped and the
                                    // prepared printer is used directly; cancelling the dialog
                                    // sets PrintSuccessful to false.
                                    if (this.blnShowPrintDialog && this.dlgPrinter.ShowDialog(this.DynamicOwner) != DialogResult.OK)
                                    {
                                        blnPrintSuccessful = false;
                                        return;
                                    }
                                    // Converted after the dialog, so the options reflect whatever
                                    // the user changed in prtDoc's settings.
                                    var printOption = prtDoc.CreatePrintReportOptions();
                                    NordabexPrintEventArgs printEventArgs = new NordabexPrintEventArgs(printer.PrinterName, this.Text);
                                    // A BeforePrint handler may cancel the print; PrintSuccessful
                                    // keeps its previous value in that case.
                                    this.OnBeforePrint(printEventArgs);
                                    if (printEventArgs.Cancel)
                                        return;
                                    var reportClient = rdcReportDoc.ReportClientDocument;
                                    var printOptions = reportClient.PrintOutputController.GetPrintOptions();
                                    // Margins and orientation are written to the print controller
                                    // only when they differ from the report's current print
                                    // options.
                                    if (printOptions.PageMargins.Left != pageMargin.leftMargin
                                        || printOptions.PageMargins.Right != pageMargin.rightMargin
                                        || printOptions.PageMargins.Top != pageMargin.topMargin
                                        || printOptions.PageMargins.Bottom != pageMargin.bottomMargin)
                                    {
                                        reportClient.PrintOutputController.ModifyPageMargins(pageMargin.leftMargin, pageMargin.rightMargin, pageMargin.topMargin, pageMargin.bottomMargin);
                                    }
                                    var portraitKind = page.ToCrPaperOrientationEnum();
                                    if (printOptions.PaperOrientation != portraitKind)
                                    {
                                        reportClient.PrintOutputController.ModifyPaperOrientation(portraitKind);
                                    }
                                    reportClient.PrintOutputController.PrintReport(printOption);
                                    blnPrintSuccessful = true;
                                    // A finished print turns the import watcher's events off.
                                    fswWatcher.EnableRaisingEvents = false;
                                    this.Verified = true;
                                    break;
                                case ControlEnumerations.ReportAction.Preview:
                                    ReportPreview preview = new ReportPreview(this.rdcReportDoc, ReportPreview.PREVIEW);
                                    preview.Text = this.Text + Preview;
                                    // ShowModal decides whether the preview blocks until it is
                                    // closed or opens as an owned, non-modal window.
                                    if (this.blnIsModal)
                                    {
                                        preview.ShowDialog(this.DynamicOwner);
                                    }
                                    else
                                    {
                                        preview.Owner = this.DynamicOwner as Form;
                                        preview.Show();
                                    }
                                    break;
                                case ControlEnumerations.ReportAction.Export:
                                    ExportReportData(false);
                                    ShowExportCompleteMessage(strExportFileName);
                                    break;
                                case ControlEnumerations.ReportAction.Email:
                                    // The Email action only writes the file to strExportFileName;
                                    // no email client is opened on this path.
                                    SharedReportingUtils.ExportToDisk(this.rdcReportDoc, this.dtsGroupReportData ?? this.dtsReportData, strExportFileName, this.enmExportFormat.ToCrExportFormat());
                                    break;
                                case ControlEnumerations.ReportAction.ExportByGroup:
                                    this.ExportReportByGroup();
                                    break;
                            }
                        }
                        else
                        {
                            MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            catch (FacadeException faex)
            {
                // A FacadeException goes back to the caller as a new FacadeException; other errors
                // are shown, and the caller carries on after a failed launch.
                throw new FacadeException(faex.Message, faex.InnerException);
            }

            catch (Exception ex)
            {
                DisplayError(ex);

            }
        }

        private void LoadMailMergeDocument()
        {
            // Writes the first table to a temporary comma-separated text file, opens the merge
            // template in a visible Word instance, merges into a new document, closes the template
            // unsaved and deletes the data file.
            ReportMailMerge merge = rdcReportDoc as ReportMailMerge;
            // GetTempFileName creates a .tmp file; the .txt path derived from it is the file
            // written and later deleted.
            string strDataFile = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), ".txt");
            CreateMailMergeDataFile(merge.MergeFieldList, strDataFile);
            object fileFormat = Microsoft.Office.Interop.Word.WdOpenFormat.wdOpenFormatText;
            object missing = Missing.Value;
            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

            try
            {
                wordApp.Visible = true;
                object isFalse = false;
                object mailMergePath = merge.MailMergePath;
                Microsoft.Office.Interop.Word._Document doc = wordApp.Documents.Add(ref mailMergePath, ref missing, ref missing, ref missing);
                doc.MailMerge.OpenDataSource(strDataFile, ref fileFormat, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // The merge output goes to a new document rather than to a printer or email.
                doc.MailMerge.Destination = Microsoft.Office.Interop.Word.WdMailMergeDestination.wdSendToNewDocument;
                doc.MailMerge.Execute(ref isFalse);
                doc.Saved = true;
                doc.Close(ref isFalse, ref missing, ref missing);
                try
                {
                    System.IO.File.Delete(strDataFile);
                }
                catch (Exception ex)
                {
                    DisplayError(ex);
                }
            }
            finally
            {
                ((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref missing, ref missing, ref missing);
                // Word is quit and its COM object released in finally, so an error during the
                // merge does not leave the instance running.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
                // Collect, wait for finalizers, collect again: the usual sequence for finalising
                // the remaining runtime callable wrappers.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        private void CreateMailMergeDataFile(System.Collections.Generic.List<string> mergeFieldList, string path)
        {
            // The first line holds the quoted merge field names. Each following line holds, for
            // each field in order, the quoted value of the first column whose lowercased name
            // matches the field, or "<<field>>" when none does. Fields [name, city] with columns
            // Name and Zip give "Ann","<<city>>".
            System.Collections.Generic.List<string> columnNameList = new System.Collections.Generic.List<string>();
            StreamWriter sw = new StreamWriter(path);
            StringBuilder strColumnHeader = new StringBuilder();
            int column;
            bool blnValueAssigned;
            for (column = 0; column < mergeFieldList.Count; column++)
            {
                strColumnHeader.Append("\"");
                strColumnHeader.Append(mergeFieldList[column].ToString());
                strColumnHeader.Append("\"");
                strColumnHeader.Append(",");
            }
            //remove the last comma and then append new line.
            strColumnHeader.Remove(strColumnHeader.Length - 1, 1);
            // The header is written with this writer; each data row then reopens the file for
            // appending.
            using (sw)
            {
                sw.Write(strColumnHeader.ToString());
                sw.Write(Environment.NewLine);
            }
            foreach (DataColumn dataColumn in dtsReportData.Tables[0].Columns)
            {
                // Column names longer than 39 characters keep only their first 39, lowercased.
                // Because the match is an exact, case-sensitive comparison, only lowercase field
                // names can match.
                int maxLimit = 39;
                if (dataColumn.ColumnName.Length > maxLimit)
                {
                    string strColumnName = dataColumn.ColumnName.ToLower();
                    strColumnName= strColumnName.Remove(maxLimit, strColumnName.Length - maxLimit);
                    columnNameList.Add(strColumnName.ToLower());
                }
                else
                    columnNameList.Add(dataColumn.ColumnName.ToLower());
            }
            column = 0;
            blnValueAssigned = false;
            for (int currentRow = 0; currentRow < dtsReportData.Tables[0].Rows.Count; currentRow++)
            {
                using (sw = sw = File.AppendText(path))
                {
                    strColumnHeader = new StringBuilder();
                    for (int requiredColumn = 1; requiredColumn <= mergeFieldList.Count; requiredColumn++)
                    {
                        for (int actualColumn = 0; actualColumn < columnNameList.Count() && !blnValueAssigned; actualColumn++)
                        {
                            if (string.Compare(columnNameList[actualColumn].ToString(), (mergeFieldList[requiredColumn - 1].ToString())) == 0)
                            {
                                strColumnHeader.Append("\"");
                                strColumnHeader.Append(dtsReportData.Tables[0].Rows[currentRow].ItemArray[actualColumn]);
                                strColumnHeader.Append("\",");
                                blnValueAssigned = true;
                            }
                        }
                        // A field with no matching column gets a visible placeholder, so the
                        // merged document shows which field had no data.
                        if (!blnValueAssigned)
                        {
                            strColumnHeader.Append("\"<<" + mergeFieldList[requiredColumn-1].ToString() + ">>\",");
                        }
                        blnValueAssigned = false;
                    }
                    //remove the last comma and append new line.
                    strColumnHeader.Remove(strColumnHeader.Length - 1, 1);
                    sw.Write(strColumnHeader);
                    // No newline follows the last row, so the file ends without a trailing line
                    // break.
                    if (currentRow != dtsReportData.Tables[0].Rows.Count - 1)
                        sw.Write(Environment.NewLine);
                    strColumnHeader.Remove(0, strColumnHeader.Length);
                }
            }
        }

        /// <summary>
        /// Set a data table to a report.
        /// </summary>
        /// <param name="rdc"></param>
        /// <param name="dataSource"></param>
        public static void SetReportAndSubReportDataSource(ReportDocument rdc, DataSet dataSource)
        {
            // Binds the main report, then each subreport. The subreport named CompanyLogo gets the
            // company logo data; every other subreport gets the same DataSet, matched by table
            // name as for the main report.
            SetDataSource(rdc, dataSource);
            if (rdc.Subreports.Count > 0)
            {
                for (int iTemp = 0; iTemp < rdc.Subreports.Count; iTemp++)
                {
                    if (rdc.Subreports[iTemp].Name == "CompanyLogo")
                    {
                        SetDataSource(rdc.Subreports[iTemp], AccessManager.CompanyLogo);
                    }
                    else
                    {
                        SetDataSource(rdc.Subreports[iTemp], dataSource);
                    }
                }
            }
        }

        /// <summary>
        /// Perform export.
        /// </summary>
        /// <param name="isGrouping"></param>
        private void ExportReportData(bool isGrouping)
        {
            // Exports using the current group's data while ExportReportByGroup has one set,
            // otherwise the full data. After a single, ungrouped export marked as an attachment,
            // it opens an email once the file exists; email errors are only published.
            SharedReportingUtils.ExportToDisk(rdcReportDoc, dtsGroupReportData ?? dtsReportData, strExportFileName, enmExportFormat.ToCrExportFormat());
            if (!isGrouping &&
                 blnExportAsAttachment && (File.Exists(strExportFileName)))
            {
                try
                {
                    CreateClientEmail(strExportFileName, new[] { new AttachmentFileInfo() { Path = strExportFileName } });
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                }
            }
        }

        private void ExportReportByGroup()
        {
            // Asks which columns to group by. For each distinct combination of their values it
            // filters the first table, copies the other tables unchanged, binds the subset, and
            // exports it to its own file in the folder given by strExportFileName.
            List<AttachmentFileInfo> emailAttachments = new List<AttachmentFileInfo>();

            // strExportFileName holds the folder at this point and is overwritten with each
            // group's path; the saved value is passed to CreateClientEmail so a failed email can
            // open the folder.
            var strOldExportFile = strExportFileName;
            //First Build the ExporPath
            using (NordabexExportReportGroupingDialog dialog = new NordabexExportReportGroupingDialog(this.dtsReportData))
            {
                if (((NordabexBaseForm)this.OpenForm).OpenDialog(dialog) == DialogResult.OK)
                {
                    var strReportExportFolderPath = strExportFileName;
                    var selectedGroup = dialog.SelectedGroup;
                    // Group keys are the selected columns' values joined with '|'; a row with
                    // Region North and Year 2020 falls in group "North|2020".
                    var groupedReportData = dtsReportData.Tables[0].AsEnumerable()
                        .GroupBy(rptData => GroupData(rptData, selectedGroup))
                        .Select(groupedTable => new { GroupKey = groupedTable.Key, Count = groupedTable.Count() });

                    var dataView = new DataView(dtsReportData.Tables[0]);
                    foreach (var groupedData in groupedReportData)
                    {
                        var selectedReportData = new DataSet();
                        // Splitting the key by '|' gives one value per selected DataColumn by
                        // position, in the same order GroupData used.
                        var args = groupedData.GroupKey.Split('|');
                        var filter = new StringBuilder();
                        for (var groupIndex = 0; groupIndex < selectedGroup.Count; groupIndex++)
                        {
                            var column = selectedGroup[groupIndex] as DataColumn;
                            if (column == null)
                                continue;

                            if (filter.Length > 0)
                                filter.Append(" and ");

                            // Single quotes are doubled for the RowFilter literal, so O'Neil
                            // becomes 'O''Neil'.
                            filter.Append(string.Format("{0} = '{1}'", column.ColumnName, args[groupIndex].Replace("'", "''")));
                        }

                        dataView.RowFilter = filter.ToString();
                        var dataTable = dataView.ToTable();
                        // The subset keeps the original table name, so SetDataSource can match it
                        // to the report table.
                        dataTable.TableName = dtsReportData.Tables[0].TableName;
                        selectedReportData.Tables.Add(dataTable);

                        if (dtsReportData.Tables.Count > 1)
                            for(var tableIndex = 1; tableIndex < dtsReportData.Tables.Count; tableIndex++)
                                selectedReportData.Tables.Add(dtsReportData.Tables[tableIndex].Copy());

                        selectedReportData.AcceptChanges();
                        SetReportAndSubReportDataSource(rdcReportDoc, selectedReportData);
                        //Update Export FileName to reflect Grouping
                        var fileNameFromGroup = String.Join("_", groupedData.GroupKey.Split(Path.GetInvalidFileNameChars()));
                        // The group key is split at characters not allowed in file names and
                        // joined with '_', so "A/B|C" becomes "A_B_C". Only the digits of the
                        // short date and time are kept as a stamp, so the stamp depends on the
                        // current culture.
                        var serialPart = new string((DateTime.Now.ToShortDateString() + DateTime.Now.ToShortTimeString()).Where(c => char.IsDigit(c)).ToArray());
                        // The name is title_key_stamp plus the format's extension, with spaces
                        // removed; for example, a title of "Sales Report" and a key of "North"
                        // give "SalesReport_North_<digits>.pdf".
                        var strPath = String.Format("{0}_{1}_{2}{3}", this.Text, fileNameFromGroup, serialPart, this.GetExtension()).Replace(" ", "");

                        strExportFileName = Path.Combine(strReportExportFolderPath, strPath);
                        // Add this report to the collection.
                        emailAttachments.Add(new AttachmentFileInfo() { Path = this.strExportFileName });
                        SharedReportingUtils.SetReportParameters(rdcReportDoc, DataSource.GetXml(), this.ReportView, AccessManager.Company);
                        SetParams();
                        // The group's data is set only around ExportReportData, so later exports
                        // go back to the full data.
                        dtsGroupReportData = selectedReportData;
                        ExportReportData(true);
                        dtsGroupReportData = null;
                    }

                    if (blnExportAsAttachment)
                    {
                        string tempPath = null;
                        try
                        {
                            var attachments = emailAttachments.Where(o => File.Exists(o.Path));

                            IList<AttachmentFileInfo> selectedAttachments;
                            // Fewer than 15 files are attached as they are. Otherwise the files
                            // that exist are packed into one temporary zip package named after the
                            // form title, or "Report.zip" when the title is empty.
                            if (emailAttachments.Count < MAX_ATTACHMENT_LIMIT)
                                selectedAttachments = emailAttachments;
                            else
                            {
                                selectedAttachments = new List<AttachmentFileInfo>();
                                // GetTempFileName creates an empty .tmp file; the .zip path beside
                                // it is the one written, and the finally block deletes it.
                                tempPath = Path.GetTempFileName() + ".zip";
                                using (var package = System.IO.Packaging.Package.Open(tempPath, System.IO.FileMode.Create))
                                {
                                    foreach (var attachment in attachments)
                                    {
                                        // Each file becomes a package part at the package root,
                                        // named by its file name.
                                        var destinationUrlString = new Uri("." + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(attachment.Path),
                                            UriKind.Relative);
                                        var partUri = PackUriHelper.CreatePartUri(destinationUrlString);
                                        var packagePart = package.CreatePart(partUri, "", CompressionOption.Normal);
                                        var bufferSize = 4096;
                                        var writeByteOffset = 0;
                                        var readBytes = new byte[bufferSize];

                                        using (var destinationStream = packagePart.GetStream())
                                        {
                                            using (var fileStream = File.OpenRead(attachment.Path))
                                            {
                                                // Copies in 4096-byte chunks, with the last chunk
                                                // cut to what remains: 10000 bytes copy as 4096,
                                                // 4096 and 1808.
                                                while (writeByteOffset < fileStream.Length)
                                                {

                                                    if ((fileStream.Length - writeByteOffset) < bufferSize)
                                                        bufferSize = (int)(fileStream.Length - writeByteOffset);

                                                    fileStream.Read(readBytes, 0, bufferSize);
                                                    destinationStream.Write(readBytes, 0, bufferSize);
                                                    writeByteOffset += bufferSize;
                                                }
                                            }
                                        }
                                    }
                                }
                                var displayName = !String.IsNullOrEmpty(this.Text) ? this.Text + ".zip" : "Report.zip";
                                selectedAttachments.Add(new AttachmentFileInfo() { Path = tempPath, DisplayName = displayName });
                            }

                            // Passes the folder rather than a file, so a failed email opens the
                            // export folder in Explorer.
                            CreateClientEmail(strOldExportFile, selectedAttachments.ToArray());
                        }
                        catch (Exception ex)
                        {
                            Publisher.Publish(ex);
                        }
                        finally
                        {
                            if (!String.IsNullOrEmpty(tempPath))
                                try
                                {
                                    File.Delete(tempPath);
                                }
                                catch
                                {
                                    //ignored
                                }
                        }
                    }
                    // The completion message names the folder, not the individual group files.
                    ShowExportCompleteMessage(strReportExportFolderPath);
                }
            }
        }

        private bool CreateClientEmail(string originalExportPath, AttachmentFileInfo[] attachmentFilePaths)
        {
            // Opens a MAPI email with the attachments, recipient, subject and body set by
            // GenerateReport. A non-empty subject also becomes the form's title before it is used
            // as the email subject.
            if (!String.IsNullOrEmpty(strSubject))
                this.Text = strSubject;
            var retVal = MAPIUtils.CreateClientEmail(
                new CreateClientEmailParameters
                    {AttachmentFileInfos = attachmentFilePaths.ToArray(), OwnerHandle = this.Handle, Subject = this.Text,ToAddresses = new[] { strEmailAddress }, Body = strMessage});

            // Success sets EmailSuccessful; a user cancel counts as handled and returns true
            // without setting it.
            if (retVal == MAPIReturnCode.Success)
            {
                blnEmailSuccessful = true;
                return true;
            }
            if (retVal == MAPIReturnCode.UserAbort)
                return true;

            // Any other return code shows an error, opens the export location in Explorer, logs
            // the code and returns false.
            MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_CREATE_EMAIL_FAILED), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

            if (!String.IsNullOrEmpty(originalExportPath))
                SharedUtilities.ShowInExplorer(originalExportPath);

            logger.Error("Failed to create email: " + retVal);
            return false;
        }

        private string GroupData(DataRow dataRow, System.Collections.IList groupItems)
        {
            // Builds the grouping key from the row's values for each DataColumn in groupItems, in
            // order, joined with '|'. Items that are not DataColumns are skipped, and DBNull adds
            // an empty string.
            var groupKey = new StringBuilder();
            foreach (var groupItem in groupItems)
            {
                var column = groupItem as DataColumn;
                if (column == null)
                    continue;

                if (groupKey.Length > 0)
                    groupKey.Append("|");

                groupKey.Append(dataRow[column.ColumnName].ToString());
            }
            return groupKey.ToString();
        }

        private string GetExtension()
        {  
            string extension = "";
            // Extension for grouped file names: both Excel formats share .xls, and an unlisted
            // format gives no extension.
            switch (enmExportFormat)
            {
                case ControlEnumerations.ExportFormat.CrystalReport:
                    extension = ".rpt";
                    break;
                case ControlEnumerations.ExportFormat.MSExcel:
                case ControlEnumerations.ExportFormat.ExcelRecord:
                    extension = ".xls";
                    break;
                case ControlEnumerations.ExportFormat.MSWord:
                    extension = ".doc";
                    break;
                case ControlEnumerations.ExportFormat.PDF:
                    extension = ".pdf";
                    break;
                case ControlEnumerations.ExportFormat.RTF:
                    extension = ".rtf";
                    break;
                case ControlEnumerations.ExportFormat.Text:
                    extension = ".txt";
                    break;
                case ControlEnumerations.ExportFormat.XML:
                    extension = ".xml";
                    break;
                case ControlEnumerations.ExportFormat.CSV:
                    extension = ".csv";
                    break;
                default:
                    extension = "";
                    break;
            }
            return extension;
        }

        private void ShowExportCompleteMessage(string fileName)
        {
            // Shows the exported path unless HidePath is set. The base form's designer title is
            // replaced by the host form's title.
            if (!HidePath)
            {
                String strMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_DATA_EXPORTED.ToString());
                strMessage = strMessage.Replace("~1", fileName);

                MessageBox.Show(DynamicOwner, strMessage, (this.Text == "NordabexReportBaseForm") ? OpenForm.Text : this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        #region Public Propery Declaration

        /// <summary>
        /// Gets or Sets the ReportListID.
        /// </summary>
        public int ReportListID
        {
            get
            {
                return intReportListID;
            }
            set
            {
                intReportListID = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ReportData.
        /// The report data for the current report.
        /// </summary>
        public System.Data.DataSet ReportData
        {
            get
            {
                return dtsReportData;
            }
            set
            {
                dtsReportData = value;
            }
        }
        /// <summary>
        /// Gets or Sets the Report.
        /// The report document for the current report.
        /// </summary>
        public ReportDocument Report
        {
            get
            {
                return rdcReportDoc;
            }
            set
            {
                rdcReportDoc = value;
            }
        }
        /// <summary>
        /// Get or Sets the ExportType.
        /// The Export File type for the current report.
        /// </summary>
        protected ControlEnumerations.ExportFormat ExportType
        {
            get
            {
                return enmExportFormat;
            }
            set
            {
                enmExportFormat = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ReportAction.
        /// The report actions associated with the current report.
        /// </summary>
        public ControlEnumerations.ReportAction ReportAction
        {
            set
            {
                enmReportAction = value;
            }
            get
            {
                return enmReportAction;
            }
        }
        /// <summary>
        /// Gets or Sets the ReportView.
        /// The reportview of the current report.
        /// </summary>
        public ReportView ReportView
        {
            set
            {
                enmReportView = value;
            }
            get
            {
                return enmReportView;
            }
        }
        /// <summary>
        /// Gets or Sets the DuplicateCount.
        /// The count for the duplication while duplcating the current report.
        /// </summary>
        public int NumberOfDuplicateRecords
        {
            get
            {
                return intNumberOfDuplicateRecords;
            }
            set
            {
                // Values below 2 are stored as 1: 0 or -5 become 1, and 3 stays 3.
                if (value > 1)
                    intNumberOfDuplicateRecords = value;
                else
                    intNumberOfDuplicateRecords = 1;
            }
        }
        /// <summary>
        /// Gets or Sets the ReportID.
        /// The reportID while duplcating the current report.
        /// </summary>
        public String ReportID
        {
            get
            {
                return strReportID;
            }
            set
            {
                strReportID = value;
            }
        }
        /// <summary>
        /// Gets or Sets the SPID.
        /// The SPID while duplcating the current report.
        /// </summary>
        public String SPID
        {
            get
            {
                return strSPID;
            }
            set
            {
                strSPID = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ShowModal.
        /// Whether showing the dialog.
        /// </summary>
        public bool ShowModal
        {
            get
            {
                return blnIsModal;
            }
            set
            {
                blnIsModal = value;
            }
        }
        /// <summary>
        /// Gets or Sets the ProcessExc.
        /// The process to be executed.
        /// </summary>
        public String ProcessExc
        {
            get
            {
                return strProcess;
            }
            set
            {
                strProcess = value;
            }

        }
        /// <summary>
        /// True once a GenerateReport overload supplied data and document. Validation is then
        /// skipped, Dispose leaves both to the caller, and OnProcess goes straight to the base.
        /// </summary>
        public bool ExternalCall { get; set; }
        public int UserID
        {
            get
            {
                return intUserId;
            }
            set
            {
                intUserId = value;
            }
        }

        public bool IsEmailReport
        {
            get 
            { 
                return isEmailReport; 
            }
            set
            {
                if (isEmailReport != value)
                {
                    isEmailReport = value;
                }
            }
        }
        /// <summary>
        /// Gets or Sets the DublicateForContacts.
        /// </summary>
        public int DuplicateForContacts
        {
            get
            {
                return intDuplicateForContacts;
            }
            set
            {
                intDuplicateForContacts = value;
            }
        }
        /// <summary>
        /// Gets or Sets the SessionID.
        /// </summary>
        public int SessionId
        {
            get
            {
                return intSessionId;
            }
            set
            {
                intSessionId = value;
            }
        }
        public DataTable CustomerList
        {
            get
            {
                return dtbCustomerList;
            }
            set
            {
                dtbCustomerList = value;
            }
        }
        /// <summary>
        /// Certification status, stored in blnImported; see that field for when it changes.
        /// </summary>
        public bool Verified
        {
            get
            {
                return blnImported;
            }
            set
            {
                blnImported = value;
            }
        }
        public bool CerifyAddress
        {
            get
            {
                return blnNeedVerification;
            }
            set
            {
                blnNeedVerification = value;
            }
        }
        public bool AddressImported
        {
            get
            {
                return blnImportSucessfull;
            }
            set
            {
                blnImportSucessfull = value;
            }
        }
        public bool AddressExported
        {
            get
            {
                return blnExportSucessfull;
            }
            set
            {
                blnExportSucessfull = value;
            }
        }
        public bool ReportLaunched
        {
            get
            {
                return blnReportLaunched;
            }
            set
            {
                blnReportLaunched = value;
            }
        }
        /// <summary>
        ///  Mdi parent form.
        /// </summary>
        public Form OpenForm
        {
            get
            {
                return frmObject;
            }
            set
            {
                frmObject = value;
            }
        }
        /// <summary>
        /// Whether showing the dialog.
        /// </summary>
        public bool ShowPrintDialog
        {
            get
            {
                return blnShowPrintDialog;
            }
            set
            {
                blnShowPrintDialog = value;
            }
        }

        /// <summary>
        /// Gets/sets the custom name option.
        /// </summary>
        public string CustomReportName
        {
            get { return strCustomReportName; }
            set { strCustomReportName = value;}
        }

        public int ReportQueryID
        {
            get
            {
                return intReportQueryID;
            }
            set
            {
                intReportQueryID = value;
            }
        }

        public CommunicationActivity CommPref
        {
            get
            {
                return commPref;
            }
            set
            {
                commPref = value;
            }
        }
        #endregion Public Propery Declaration

        #region Recommended Public Methods

        /// <summary>
        /// Static, so shared by every report form in the process. PrepareReportAction and the
        /// GenerateReport overloads refuse to start while either of these two flags is set.
        /// </summary>
        public static bool IsCreatingReport { get; private set; }
        public static bool IsGeneratingReport { get; private set; }
        /// <summary>
        /// Set while a report bar click is being handled; during that time, clicks on any report
        /// form's bar are ignored.
        /// </summary>
        public static bool IsReportBarClicked { get; private set; }

        public void GenerateReport(ControlEnumerations.ReportAction reportAction, DataSet reportData, ReportDocument reportDocument, DataSet reportFilterData)
        {
            // Synchronous entry for callers that already hold data and document. It stores them,
            // sets ExternalCall, and runs the Preview, Export or Print step directly without the
            // workers; other actions do nothing. IsGeneratingReport is cleared in finally.
            if (NordabexReportBaseForm.IsGeneratingReport || NordabexReportBaseForm.IsCreatingReport) 
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_ALREADY_IN_PROGRESS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IsGeneratingReport = true;

            try
            {
                // The limit options group stays disabled after this call returns.
                lcgLimitOptions.Enabled = false;
                this.DataSource = reportFilterData;
                this.ReportData = reportData;
                this.Report = reportDocument;
                this.ExternalCall = true;
                // Certification pending turns the stored action into Process, so certification
                // errors are thrown to the caller as FacadeException instead of being shown.
                // Preview and Print keep Process, while Export sets its own action.
                if (CerifyAddress && !Verified)
                {
                    enmReportAction = ControlEnumerations.ReportAction.Process;
                }
                else
                {
                    enmReportAction = reportAction;
                }
                // Turns off events from a watcher left running by an earlier certification cycle.
                fswWatcher.EnableRaisingEvents = false;
                switch (reportAction)
                {
                    case ControlEnumerations.ReportAction.Preview:
                        OnAfterPreparePreviewReport();
                        break;
                    case ControlEnumerations.ReportAction.Export:
                        OnAfterPrepareExportReport();
                        break;
                    case ControlEnumerations.ReportAction.Print:
                        OnAfterPreparePrintReport();
                        break;
                    default:
                        break;
                }
            }
            catch (FacadeException faex)
            {
                throw new FacadeException(faex.Message, faex.InnerException);
            }
            catch (Exception exc)
            {
                DisplayError(exc);
            }
            finally
            {
                IsGeneratingReport = false;
            }
        }

        public void GenerateReport(ControlEnumerations.ReportAction reportAction, DataSet reportData, ReportDocument reportDocument, DataSet reportFilterData,string emailAddress,string message,string subject)
        {
            // Same flow as the first overload, plus the recipient, body and subject for the email
            // opened after an attached export. They are stored before the in-progress check, so
            // they remain set even when the call is refused.
            strEmailAddress = emailAddress;
            strMessage = message;
            strSubject = subject;
            if (NordabexReportBaseForm.IsGeneratingReport || NordabexReportBaseForm.IsCreatingReport) 
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_ALREADY_IN_PROGRESS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IsGeneratingReport = true;

            try
            {
                lcgLimitOptions.Enabled = false;
                this.DataSource = reportFilterData;
                this.ReportData = reportData;
                this.Report = reportDocument;
                this.ExternalCall = true;
                if (CerifyAddress && !Verified)
                {
                    enmReportAction = ControlEnumerations.ReportAction.Process;
                }
                else
                {
                    enmReportAction = reportAction;
                }
                fswWatcher.EnableRaisingEvents = false;
                switch (reportAction)
                {
                    case ControlEnumerations.ReportAction.Preview:
                        OnAfterPreparePreviewReport();
                        break;
                    case ControlEnumerations.ReportAction.Export:
                        OnAfterPrepareExportReport();
                        break;
                    case ControlEnumerations.ReportAction.Print:
                        OnAfterPreparePrintReport();
                        break;
                    default:
                        break;
                }
            }
            catch (FacadeException faex)
            {
                throw new FacadeException(faex.Message, faex.InnerException);
            }
            catch (Exception exc)
            {
                DisplayError(exc);
            }
            finally
            {
                IsGeneratingReport = false;
            }
        }

        public void GenerateReport(ControlEnumerations.ReportAction reportAction, DataSet reportData, ReportDocument reportDocument, DataSet reportFilterData, string emailAddress, string message, string subject,bool showExportPath)
        {
            // Same flow as the overload with email arguments, except that Export uses the hidden
            // temporary-PDF dialog of OnAfterPrepareExportReport2.
            strMessage = message;
            strSubject = subject;
            strEmailAddress = emailAddress;
            if (NordabexReportBaseForm.IsGeneratingReport || NordabexReportBaseForm.IsCreatingReport) 
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_ALREADY_IN_PROGRESS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IsGeneratingReport = true;

            try
            {
                lcgLimitOptions.Enabled = false;
                this.DataSource = reportFilterData;
                this.ReportData = reportData;
                this.Report = reportDocument;
                this.ExternalCall = true;
                if (CerifyAddress && !Verified)
                {
                    enmReportAction = ControlEnumerations.ReportAction.Process;
                }
                else
                {
                    enmReportAction = reportAction;
                }
                fswWatcher.EnableRaisingEvents = false;
                switch (reportAction)
                {
                    case ControlEnumerations.ReportAction.Preview:
                        OnAfterPreparePreviewReport();
                        break;
                    case ControlEnumerations.ReportAction.Export:
                        OnAfterPrepareExportReport2();
                        break;
                    case ControlEnumerations.ReportAction.Print:
                        OnAfterPreparePrintReport();
                        break;
                    default:
                        break;
                }
            }
            catch (FacadeException faex)
            {
                throw new FacadeException(faex.Message, faex.InnerException);
            }
            catch (Exception exc)
            {
                DisplayError(exc);
            }
            finally
            {
                IsGeneratingReport = false;
            }
        }

        public string GenerateReportPdf(ControlEnumerations.ReportAction reportAction, DataSet reportData, ReportDocument reportDocument, DataSet reportFilterData, string emailAddress, string message, string subject, bool showExportPath)
        {
            // Exports the given report to a temporary PDF and returns its path, or an empty string
            // when the call is refused, certification is pending or an error occurs.
            // OnAfterPreparePdf replaces the requested action with Email.
            strMessage = message;
            strSubject = subject;
            strEmailAddress = emailAddress;
            if (NordabexReportBaseForm.IsGeneratingReport || NordabexReportBaseForm.IsCreatingReport) 
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_ALREADY_IN_PROGRESS), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return string.Empty;
            }

            IsGeneratingReport = true;

            try
            {
                lcgLimitOptions.Enabled = false;
                this.DataSource = reportFilterData;
                this.ReportData = reportData;
                this.Report = reportDocument;
                this.ExternalCall = true;
                if (CerifyAddress && !Verified)
                {
                    enmReportAction = ControlEnumerations.ReportAction.Process;
                }
                else
                {
                    enmReportAction = reportAction;
                }
                fswWatcher.EnableRaisingEvents = false;
                return OnAfterPreparePdf();
            }
            catch (FacadeException faex)
            {
                throw new FacadeException(faex.Message, faex.InnerException);
            }
            catch (Exception exc)
            {
                DisplayError(exc);
                return string.Empty;
            }
            finally
            {
                IsGeneratingReport = false;
            }
        }

        private void CopyPrinterSettings(PrinterSettings printer, PageSettings page)
        {
            // Copies duplex, paper size (a custom size falls back to the default size), printer
            // name, orientation, paper source and margins from .NET printing settings into the
            // report's print options.
            rdcReportDoc.PrintOptions.PrinterDuplex = PrintingConverter.DuplexToPrinterDuplex(printer.Duplex);

            if (page.PaperSize.Kind != PaperKind.Custom)
            {
                rdcReportDoc.PrintOptions.PaperSize = PrintingConverter.PaperKindToPaperSize(page.PaperSize.Kind);
            }
            else
            {
                rdcReportDoc.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.DefaultPaperSize;
            }

            rdcReportDoc.PrintOptions.PrinterName = printer.PrinterName;
            rdcReportDoc.PrintOptions.PaperOrientation = page.Landscape ? PaperOrientation.Landscape : PaperOrientation.Portrait;
            if (page.PaperSource.Kind == PaperSourceKind.Custom)
            {
                rdcReportDoc.PrintOptions.CustomPaperSource = page.PaperSource;
            }
            else
            {
                rdcReportDoc.PrintOptions.PaperSource = PrintingConverter.PaperSourceKindToPaperSource(page.PaperSource.Kind);
                rdcReportDoc.PrintOptions.CustomPaperSource = null;
            }
            rdcReportDoc.PrintOptions.ApplyPageMargins(PrintingConverter.MarginsToPageMargins(page.Margins));
        }

        #endregion Recommended Public Methods

        #region Private functions

        private void NordabexReportBaseForm_Closing(object sender, CancelEventArgs e)
        {
            // Forwards the Closing event to OnClosing.
            OnClosing();
        }

        public void OnClosing()
        {
            // Disposing the watcher stops import events from reaching a closed form.
            fswWatcher.Dispose();
        }

        //**************** To set Address/Export Verification Flags *********************
        public override bool PreLoadData()
        {
            // Reads the four per-user certification settings used by the export, import and
            // watcher steps, and returns true so loading continues.
            strFileName = ClientSettingsManager.GetApplicationSettingValue("CASSAddressExportFilePath", AccessManager.UserIDNo);
            strImpFileName = ClientSettingsManager.GetApplicationSettingValue("CASSAddressImportFilePath", AccessManager.UserIDNo);
            strCASSApplicationPath = ClientSettingsManager.GetApplicationSettingValue("CASSApplicationPath", AccessManager.UserIDNo);
            strImportFileDirectory = ClientSettingsManager.GetApplicationSettingValue("CASSAddressImportDirectoryPath", AccessManager.UserIDNo);

            return true;
        }

        protected override void PostFormLoad()
        {
            base.PostFormLoad();
            // A custom name replaces the title after the base has finished loading the form.
            if (!string.IsNullOrEmpty(this.CustomReportName))
            {
                this.Text = this.CustomReportName;
            }
        }

        #endregion Private functions

        #region Public Methods
        public bool PrintSuccessful
        {
            get
            {
                return blnPrintSuccessful;
            }
            set
            {
                blnPrintSuccessful = value;
            }
        }
        public bool EmailSuccessful
        {
            get
            {
                return blnEmailSuccessful;
            }
            set
            {
                blnEmailSuccessful = value;
            }
        }
        public string PrinterName
        {
            get
            {
                return strPrinterName;
            }
            set
            {
                // Only a name that GetPrinter finds among the installed printers is taken, stored
                // as that printer's full name; any other value leaves the current name in place.
                Win32_Printer printerName = SharedUtilities.GetPrinter(Printers, value);
                if (printerName != null)
                {
                    strPrinterName = printerName.Name;
                }
            }

        }
        public string PaperSource
        {
            get
            {
                return strPaperSource;
            }
            set
            {
                strPaperSource = value;
            }
        }
        #endregion Public Methods

        #region Private Methods

        protected override void OnProcess()
        {
            // External calls run the base processing unchanged; otherwise CustomerList is rebuilt
            // from the report data first.
            if (this.ExternalCall)
            {
                base.OnProcess();
                return;
            }

            this.WillProcess = true;
            this.VerifyAddress();

            // VerifyAddress adds a control row whenever report data exists, so this zero-records
            // branch is reached only when ReportData is null or has no tables.
            if (this.CustomerList.Rows.Count <= 0)
            {
                this.fswWatcher.EnableRaisingEvents = false;
                this.EnableReportFormControls(true);
                if (this.enmReportAction == ControlEnumerations.ReportAction.Process)
                {
                    // In Process mode the error goes back to the GenerateReport caller; otherwise
                    // it is shown and processing does not start.
                    throw new FacadeException(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS));
                }
                MessageBox.Show(this.DynamicOwner, 
                    ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_REPORT_RETURNS_ZERO_RECORDS), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
                base.OnProcess();
        }

        public override int Process()
        {
            try
            {
                // Runs the server job named by ProcessExc and returns its process id; any value
                // other than "EXPORT" or "IMPORT" returns 0.
                if (ProcessExc == "EXPORT")
                {
                    return this.ProcessExport();
                }
                else if (ProcessExc == "IMPORT")
                {
                    return this.ProcessImport();
                }
                return 0;
            }
            catch (Exception ex)
            {
                // A failure is published and the watcher's events are turned off. In Process mode
                // it is thrown as a FacadeException, using the inner exception's message when
                // there is one; otherwise it is shown and 0 is returned.
                Publisher.Publish(ex);
                Verified = true;
                fswWatcher.EnableRaisingEvents = false;
                EnableReportFormControls(true);
                if (ProcessExc == "EXPORT")
                {
                    string strException;
                    if (ex.InnerException != null)
                        strException = ex.InnerException.Message;
                    else
                        strException = ex.Message;

                    if (enmReportAction == ControlEnumerations.ReportAction.Process)
                    {
                        Verified = false;
                        fswWatcher.EnableRaisingEvents = false;
                        throw new FacadeException(strException);

                    }
                    Verified = false;
                    MessageBox.Show(DynamicOwner, strException, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return 0;
                }
                else
                {
                    string strException;
                    if (ex.InnerException != null)
                        strException = ex.InnerException.Message;
                    else
                        strException = ex.Message;

                    if (enmReportAction == ControlEnumerations.ReportAction.Process)
                    {
                        throw new FacadeException(strException);

                    }
                    else
                    {
                        MessageBox.Show(DynamicOwner, strException, this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return 0;
                    }
                }
            }
        }

        protected override int QueryStatus(int processID)
        {
            try
            {
                // Polls the IProcess service for the job's status. A failure gives the
                // certification error, thrown in Process mode and shown otherwise.
                return WcfFactoryController.Invoke<IProcess, int>(c => c.QueryStatus(0, processID));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                Verified = true;
                fswWatcher.EnableRaisingEvents = false;
                EnableReportFormControls(true);
                if (enmReportAction == ControlEnumerations.ReportAction.Process)
                {
                    throw new FacadeException(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS));

                }
                else
                {
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return 0;
                }
            }
        }

        protected override int GetTotalRecords(int processID)
        {
            try
            {
                // Asks the IProcess service for the job's record count, with the same error
                // handling as QueryStatus.
                return WcfFactoryController.Invoke<IProcess, int>(c => c.TotalRecords(0, processID));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                Verified = true;
                fswWatcher.EnableRaisingEvents = false;
                EnableReportFormControls(true);
                if (enmReportAction == ControlEnumerations.ReportAction.Process)
                {
                    throw new FacadeException(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS));

                }
                else
                {
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return 0;
                }
            }
        }

        protected override void OnProcessComplete(int processID)
        {
            // Called when a certification job finishes. A finished export writes the file and
            // waits for the import; a finished import repeats the original action.
            if (ProcessExc == "EXPORT")
            {
                try
                {
                    this.ExportComplete(processID);
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                    Verified = false;
                    fswWatcher.EnableRaisingEvents = false;
                    EnableReportFormControls(true);
                    string strException;
                    if (ex.InnerException != null)
                        strException = ex.InnerException.Message;
                    else
                        strException = ex.Message;
                    if (enmReportAction == ControlEnumerations.ReportAction.Process)
                    {
                        throw new FacadeException(strException);

                    }
                    else
                    {
                        MessageBox.Show(DynamicOwner, strException,
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else if (ProcessExc == "IMPORT")
            {
                try
                {
                    this.ImportComplete(processID);
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                    Verified = false;
                    fswWatcher.EnableRaisingEvents = false;
                    EnableReportFormControls(true);
                    string strException;
                    if (ex.InnerException != null)
                        strException = ex.InnerException.Message;
                    else
                        strException = ex.Message;

                    if (enmReportAction == ControlEnumerations.ReportAction.Process)
                    {
                        AddressImported = false;
                        AddressExported = false;
                        fswWatcher.EnableRaisingEvents = false;
                        // An import that fails in Process mode still calls VerifiedData, so the
                        // external caller gets its callback after both address flags are cleared.
                        VerifiedData();
                    }
                    else
                    {
                        AddressImported = false;
                        AddressExported = false;
                        MessageBox.Show(DynamicOwner, strException,
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        private int ProcessExport()
        {
            // Needs a configured export path, then sends CustomerList, company, user and
            // communication preference to the export job and returns its id.
            if (strFileName == null || strFileName.Trim().Length == 0)
            {
                EnableReportFormControls(true);
                throw new Exception(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_NO_EXPORTFILE_CONFIGURED), null);
            }
            SetStatusBarMessage(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_FETCH_ADDRESS));
            return WcfFactoryController.Invoke<IProcess, int>(c => c.ExportCassInterface3(strFileName, string.Empty, CompanyID, UserID, CustomerList, this.CommPref));
        }

        private int ProcessImport()
        {
            // Reads the whole import file into memory and sends its text to the import job; a
            // missing file throws, and Process reports the error.
            SetStatusBarMessage(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CERT_ADDRESS));
            StreamReader s = File.OpenText(strImpFileName);
            string strData = s.ReadToEnd();
            s.Close();
            return WcfFactoryController.Invoke<IProcess, int>(c => c.ImportCassInterface(strData, string.Empty, CompanyID, UserID));
        }

        public void OnFileCreated(object source, FileSystemEventArgs e)
        {
            try
            {
                // Starts the import whenever the configured import file exists, whichever file
                // raised the event.
                System.IO.FileInfo file = new System.IO.FileInfo(strImpFileName);
                if (file.Exists)
                {
                    ProcessExc = "IMPORT";
                    OnProcess();
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        public void OnFileChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                // A missing import setting is reported and ends the handler. FileSystemWatcher
                // raises Changed on a thread-pool thread unless a SynchronizingObject is set, so
                // this may run off the UI thread.
                if (strImpFileName == null || strImpFileName.Trim().Length == 0)
                {
                    EnableReportFormControls(true);
                    MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_NO_IMPORTFILE_CONFIGURED),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                System.IO.FileInfo file = new System.IO.FileInfo(strImpFileName);
                // Any change in the directory raises the event, but only a new write time on the
                // import file gets through; two Changed events for one save start one import.
                if (file.Exists && dtModifiedTime != file.LastWriteTime)
                {
                    dtModifiedTime = file.LastWriteTime;
                    if (enmReportAction == ControlEnumerations.ReportAction.Process)
                    {
                        // In Process mode with no OpenForm, the import starts without asking;
                        // otherwise the user confirms before the existing data is overwritten.
                        if (OpenForm != null)
                        {
                            if (MessageBox.Show(DynamicOwner,
                                                ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CERT_ADDRESS_OVER),
                                                OpenForm.Text, MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                // The watcher's events are turned off before the import job
                                // starts.
                                fswWatcher.EnableRaisingEvents = false;
                                ProcessExc = "IMPORT";
                                OnProcess();
                            }
                            else
                            {
                                EnableReportFormControls(true);
                                return;
                            }
                        }
                        else
                        {
                            fswWatcher.EnableRaisingEvents = false;
                            ProcessExc = "IMPORT";
                            OnProcess();
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(DynamicOwner,
                                            ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_CERT_ADDRESS_OVER),
                                            this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            fswWatcher.EnableRaisingEvents = false;
                            ProcessExc = "IMPORT";
                            OnProcess();
                        }
                        else
                        {
                            EnableReportFormControls(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void WaitForImport()
        {
            try
            {
                // Shows the waiting message, then blocks for at most 10 milliseconds; the actual
                // import is started by the watcher's events.
                SetStatusBarMessage(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_WAIT_ADDRESS));
                fswWatcher.WaitForChanged(WatcherChangeTypes.Changed, 10);
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        private void ExportComplete(int processID)
        {
            // Fetches the export text and the job's error records. Any error row means failure: a
            // non-empty first cell is the message, and an empty one gives the general
            // certification error with Verified set.
            string strData = WcfFactoryController.Invoke<IProcess, string>(c => c.GetEIExportData(SessionId, processID));
            System.Data.DataTable dataTable = WcfFactoryController.Invoke<IProcess, DataTable>(c => c.GetProcessErrorRecords(SessionId, processID));
            if (dataTable != null)
            {
                if (dataTable.Rows.Count > 0)
                {
                    if (!dataTable.Rows[0][0].ToString().Equals(string.Empty))
                    {
                        EnableReportFormControls(true);
                        if (enmReportAction == ControlEnumerations.ReportAction.Process)
                        {
                            throw new FacadeException(dataTable.Rows[0][0].ToString());
                        }
                        else
                            MessageBox.Show(this.DynamicOwner, dataTable.Rows[0][0].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);

                    }
                    else
                    {
                        Verified = true;
                        fswWatcher.EnableRaisingEvents = false;
                        EnableReportFormControls(true);
                        if (enmReportAction == ControlEnumerations.ReportAction.Process)
                        {
                            throw new FacadeException(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS));

                        }
                        else
                            MessageBox.Show(this.DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ERROR_CERITIFICATION_ADDRESS),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }
                }
                else
                {
                    fswWatcher.EnableRaisingEvents = false;
                    System.IO.FileInfo file = new System.IO.FileInfo(strFileName);
                    if (file.Exists)
                    {
                        file.Delete();
                    }
                    // The old file was deleted just before, so AppendText starts a new file with
                    // only the export text.
                    System.IO.StreamWriter sw = file.AppendText();
                    sw.Write(strData);
                    sw.Flush();
                    sw.Close();
                    AddressExported = true;
                    // The external program starts only when its configured path exists.
                    if (strCASSApplicationPath.Trim().Length > 0 && (new System.IO.FileInfo(strCASSApplicationPath).Exists))
                    {
                        System.Diagnostics.Process.Start(strCASSApplicationPath);
                    }
                    // With events on, OnFileChanged picks up the import file once it is written.
                    fswWatcher.EnableRaisingEvents = true;
                    EnableReportFormControls(false);
                    WaitForImport();
                    String strMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_ADDRESS_EXPORTED);
                    strMessage = strMessage.Replace("~1", strFileName);

                    MessageBox.Show(this.DynamicOwner, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void ImportComplete(int processID)
        {
            // Marks the data verified and repeats the action that started certification; with
            // Verified true, the OnAfterPrepare step now launches. In Process mode it notifies
            // through VerifiedData instead.
            Verified = true;
            fswWatcher.EnableRaisingEvents = false;
            AddressExported = false;
            SetStatusBarMessage("");
            switch (enmReportAction)
            {
                case ControlEnumerations.ReportAction.Print:
                    this.Print();
                    break;
                case ControlEnumerations.ReportAction.Preview:
                    this.PreviewReport();
                    break;
                case ControlEnumerations.ReportAction.Export:
                    this.Export();
                    break;
                case ControlEnumerations.ReportAction.Process:
                    VerifiedData();
                    break;
                default:
                    break;
            }
        }

        private void VerifyAddress()
        {
            // Builds a two-column table. The first row holds DuplicateForContacts in ExportContact
            // with no account, then comes one row per distinct account number from the first
            // report table. Accounts 10, 10, 12 give the control row, then 10 and 12.
            System.Data.DataTable tempCustomerList = new System.Data.DataTable();
            if ((ReportData != null) && (ReportData.Tables.Count > 0))
            {
                if (!tempCustomerList.Columns.Contains(CONST_ACCOUNTNO))
                {
                    tempCustomerList.Columns.Add(CONST_ACCOUNTNO);
                }
                if (!tempCustomerList.Columns.Contains("ExportContact"))
                {
                    tempCustomerList.Columns.Add("ExportContact");
                }
                DataRow tempRow = tempCustomerList.NewRow();
                tempRow["ExportContact"] = this.DuplicateForContacts;
                tempCustomerList.Rows.Add(tempRow);
                tempCustomerList.AcceptChanges();
                for (int iTemp = 0; iTemp < ReportData.Tables[0].Rows.Count; iTemp++)
                {
                    // Apostrophes are doubled so an account such as A'1 stays a valid Select
                    // filter; an account already present is skipped.
                    if (tempCustomerList.Select(CONST_ACCOUNTNO + " = '" + ReportData.Tables[0].Rows[iTemp][CONST_ACCOUNTNO].ToString().Replace("'", "''") + "'").Length == 0)
                    {
                        DataRow tempRowUpdate = tempCustomerList.NewRow();
                        tempRowUpdate[CONST_ACCOUNTNO] = ReportData.Tables[0].Rows[iTemp][CONST_ACCOUNTNO];
                        tempCustomerList.Rows.Add(tempRowUpdate);
                        tempCustomerList.AcceptChanges();
                    }
                }
            }
            CustomerList = tempCustomerList;
        }

        private void EnableReportFormControls(bool state)
        {
        }

        private void SetVerified()
        {
            // Starts certification. It needs a configured import directory, points the watcher at
            // it for last-write changes, subscribes OnFileChanged, and runs the export job through
            // OnProcess; events stay off until ExportComplete turns them on.
            if (strImportFileDirectory == null || strImportFileDirectory.Trim().Length == 0)
            {
                MessageBox.Show(DynamicOwner, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG_NO_IMPORTFILEDIR_CONFIGURED),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                fswWatcher.EnableRaisingEvents = false;
                EnableReportFormControls(true);
                return;
            }
            fswWatcher.Path = strImportFileDirectory;
            fswWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            fswWatcher.Changed += new FileSystemEventHandler(OnFileChanged);
            fswWatcher.EnableRaisingEvents = false;
            ProcessExc = "EXPORT";
            this.WillProcess = true;
            if (enmReportAction == ControlEnumerations.ReportAction.Process)
            {
                // Process mode comes from GenerateReport, so the filter inputs are not validated
                // when processing.
                this.WillValidateOnProcess = false;
            }
            OnProcess();
        }

        #endregion Private Methods

        protected virtual void OnBeforePrint(NordabexPrintEventArgs e)
        {
            // Copying the event to a local before the null check keeps a handler removed
            // concurrently from causing a null call.
            NordabexPrintHandler localBeforePrintEvent = this.BeforePrint;
            if (localBeforePrintEvent != null) { localBeforePrintEvent(this, e); }
        }

        string ICustomNameForm.CustomName
        {
            get
            {
                // Exposes CustomReportName as the ICustomNameForm name.
                return this.CustomReportName;
            }
        }
        IWin32Window DynamicOwner
        {
            get
            {
                // Picks a live owner in this order: this form, OpenForm, PreviewOwnerForm as a
                // Form, the active form, the first open form. An MDI container is replaced by its
                // active child. A PreviewOwnerForm that is not a Form is returned only if it has a
                // handle, and null lets MessageBox use its default owner.
                Form form = this;
                if (!form.IsAlive())
                    form = this.OpenForm;
                if (!form.IsAlive())
                    form = this.PreviewOwnerForm as Form;
                if (form == null && this.PreviewOwnerForm != null && this.PreviewOwnerForm.Handle != IntPtr.Zero)
                {
                    return this.PreviewOwnerForm;
                }
                if (!form.IsAlive())
                    form = Form.ActiveForm;
                if (form == null && Application.OpenForms.Count == 0)
                    return null;
                if (!form.IsAlive())
                    form = Application.OpenForms[0];

                if (form != null && form.IsMdiContainer && form.ActiveMdiChild != null)
                {
                    form = form.ActiveMdiChild;
                }

                if(form.IsAlive())
                    return form;

                return null;
            }
        }
        /// <summary>
        /// Owner window that DynamicOwner falls back to after this form and OpenForm.
        /// </summary>
        public IWin32Window PreviewOwnerForm
        {
            get;
            set;
        }
        
        /// <summary>
        /// When false, OnProcessCompleted skips the email result summary and failure preview.
        /// </summary>
        public bool HandleProcessComplete { get; set; }

        /// <summary>
        /// Signature of GetVerifiedData handlers; VerifiedData discards the returned value.
        /// </summary>
        public delegate int Certify();
        /// <summary>
        /// Same signature as LaunchReport; dlgViewReport holds a delegate of this type.
        /// </summary>
        public delegate void ReportDelegate(string strXml, Form parentForm);
        public delegate AsyncCallback DelegateTaskOver(IAsyncResult result);
        /// <summary>
        /// Cursor saved before the workers start; RestorePrepareCursor puts it back.
        /// </summary>
        private Cursor BeforePrepareCursor;

        /// <summary>
        /// Per-run registration: set by the Prepare* methods, filled in by the Evaluate* methods,
        /// and cleared by ClearPreparedReportValues.
        /// </summary>
        private Expression<Func<IReport, DataTable>> ReportDocumentNameExpression;
        /// <summary>
        /// Three integers once evaluated, passed to GetReportDocumentName2.
        /// </summary>
        private int[] ReportDocumentNameArguments;
        private Expression<Func<IReport, DataSet>> ReportDataExpression;
        /// <summary>
        /// Argument values in parameter order for the registered data call.
        /// </summary>
        private object[] ReportDataArguments;

        /// <summary>
        /// One saved entry per child control; the weak reference does not keep a disposed control
        /// alive while a run is in progress.
        /// </summary>
        private struct ControlState
        {
            public WeakReference ControlReference;
            public bool WasEnabled;
        }
        /// <summary>
        /// Filled by SetupAsyncControlState and emptied by DestroyAsyncControlState or
        /// ClearPreparedReportValues.
        /// </summary>
        private readonly Stack<ControlState> AsyncControlState = new Stack<ControlState>();

        /// <summary>
        /// Local alternatives to the network registrations; each is mutually exclusive with its
        /// expression counterpart.
        /// </summary>
        private Func<ReportDocument> LocalReportDocumentFunc;
        private Func<DataSet> LocalReportDataFunc;
    }
}
