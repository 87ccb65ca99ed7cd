/*
 * Runs a statement job from a Windows Forms screen. The limit options from the base form, the
 * ticked bill types, the statement, due, from, to and optional dates, the include and print boxes,
 * the sort, the action and a comment are gathered into one DataSet made of small single-purpose
 * DataTables. The print, preview and zip code totals actions turn that DataSet into a Crystal
 * report on the client through PrepareReport, running the CASS export and import dialogs first
 * when Certify address is ticked. Every other action sends the DataSet's XML to a server process
 * and returns its ID. GetTotalRecords, QueryStatus and OnProcessComplete then use that ID to read
 * the record count, the status and the results, writing export text to strExpFile or showing error
 * records. PreLoadData must bind the action and sort combos and read the preferred due date
 * setting before FormLoad, because every layout handler parses the selected action value with
 * int.Parse.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LiveCharts.Wpf;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models.AMS;
using static NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg;
using System.ComponentModel;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;

namespace NORDABEX.UMS.Client.Forms.Process
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Displays the screen for a Statement Process that 
    /// calls the web service method ProcessStatement.
    /// </summary>
    public class StatementProcess : BaseLimitOptions
    {
        #region Form Variables

        /// <summary>
        /// Statement period and date pickers. FormLoad sets From, To and Optional to today.
        /// GetStatementDate and GetStatementFromToDate copy them into the Statement and
        /// tblStatement tables, and SetParams passes From and To to non-statement reports as
        /// prmFromDate and prmToDate.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStatementToDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStatementFromDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStatementDueDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpStatementDate;
        /// <summary>
        /// GetBillType turns each ticked bill type box into one BillStatusID row: First gives 1,
        /// Regular gives 2 and Final gives 3. FormLoad ticks Regular and First, so a default run
        /// sends rows 1 and 2.
        /// </summary>
        private NordabexCheckBox chkBillTypeFinal;
        private NordabexCheckBox chkBillTypeRegular;
        private NordabexCheckBox chkBillTypeFirst;
        /// <summary>
        /// Giving its Enabled property a new value raises btnProcess_EnabledChanged, which applies
        /// its own per-action layout at that moment. The action handlers set Enabled first and
        /// change groups afterwards, so their later lines win over that layout.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        /// <summary>
        /// Every layout handler, Process and OnProcessComplete parse its selected value with
        /// int.Parse. It must therefore hold a numeric CONST_VAL from ListStatementAction before
        /// any of them run, or they throw.
        /// </summary>
        private NordabexLblComboGrp lcgAction;
        /// <summary>
        /// Print boxes. Duplicates, E-mail and Certify address reach the server both as loose call
        /// arguments and as IsDuplicate, IsEmail and IsCertifyAddress in the PrintOptions table.
        /// Certify address also makes PrepareReport run the CASS dialogs.
        /// </summary>
        private NordabexCheckBox chkPrintAddress;
        private NordabexCheckBox chkPrintEmail;
        private NordabexCheckBox chkPrintDuplicate;
        private NordabexCheckBox chkPrintAutoPayOnly;
        private NordabexCheckBox chkSetAsPrinted;
        private NordabexCheckBox chkIncludeAutoPayment;
        /// <summary>
        /// Include flags travel twice: as arguments to the server calls and as IsCreditBalance,
        /// IsZeroBalance, IsAutoPayment and IsSuppressed in the PrintOptions table. GetPrintOptions
        /// records them there only while the box is enabled.
        /// </summary>
        private NordabexCheckBox chkIncludeZeroBalance;
        private NordabexCheckBox chkIncludeCreditBalance;
        private NordabexCheckBox chkIncludeSuppressedStatements;
        private NordabexGroupBox grpOption;
        private NordabexGroupBox grpAction;
        private NordabexGroupBox grpPrint;
        private NordabexGroupBox grpInclude;
        private NordabexGroupBox grpBillType;
        /// <summary>
        /// PrePopulateCombo binds it to CONST_NAME and CONST_VAL. While it is disabled, GetSortBy
        /// leaves the SortBy table empty and GetPrintOptions leaves SortByID null.
        /// </summary>
        private NordabexLblComboGrp lcgSort;
        private System.ComponentModel.IContainer components = null;
        private NordabexGroupBox grpComment;
        private StringTextBox ltgComment;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdTotals;
        /// <summary>
        /// Created lazily by PrepareReport and kept between runs. It is set back to null when it
        /// reports AddressImported false or after a launched print. OnProcessComplete replaces it
        /// outright for the CORE preview and the error report. The action handler keeps the form
        /// locked while it exists with ReportLaunched false, and the Closing handler asks it to
        /// close.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        private NordabexCheckBox chkExportToOSG;
        /// <summary>
        /// SetParams reuses this field for each new discrete value. A fresh instance is made for
        /// every parameter, so values added to different parameters are separate objects.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Per-run DataTables built by CreateTables. Each Get method fills one of them from the
        /// controls, and Process or PrepareReport adds them to ds, so their rows reach the server
        /// inside ds.GetXml().
        /// </summary>
        private DataTable dtbBillStatus;
        private DataTable dtbRecurringPaymentToken;
        private DataTable dtbStatementDate;
        private DataTable dtbAction;
        private DataTable dtbPrintOptions;
        private DataTable dtbAutoPayOnly;
        private DataTable dtbSort;
        private DataTable dtbFromToDate;
        private DataTable dtbComment;
        private DataTable dtbAltered;
        private NordabexGroupBox grpChoose;
        private DataTable dtbCompany;
        /// <summary>
        /// Holds the limit options plus the option tables of the current run. Process rebuilds it
        /// from GetLimitOptions at the start of every call, and CertifyAddress, GetReportData and
        /// GetZipCodeTotalsData later read it through GetXml.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Holds the last count read by GetTotalRecords. When no export data comes back,
        /// OnProcessComplete uses a value of 0 to choose the no-records message over the
        /// exported-successfully message.
        /// </summary>
        private int intRecCount;
        /// <summary>
        /// Only OnProcessComplete sets this, just before the CORE preview. SetParams passes it as
        /// prmSummary and then clears it, so a true value lasts for a single parameter pass.
        /// </summary>
        private bool blnSummary;

        // Variables used to import out of processed CASS and statement records
        private bool blnAddressExported;
        /// <summary>
        /// blnAddressExported and this flag are written by the CASS dialogs' Closed and Closing
        /// handlers while those modal dialogs close. PrepareReport reads them right after
        /// ShowDialog returns, so each run sees the result of its own dialogs.
        /// </summary>
        private bool blnAddressImported;
        /// <summary>
        /// Carries the export dialog's ApplicationType to the import dialog through the
        /// ApplicationType property.
        /// </summary>
        private Enumerations.CASSApplicationType strApplicationType;
        /// <summary>
        /// Records handed back by the CASS export dialog when it closes and passed on to the import
        /// dialog. They are exposed through ProcessedCassRecords.
        /// </summary>
        private DataTable dtbProcessedRecords;
        public Enumerations.CASSApplicationType ApplicationType
        {
            get { return strApplicationType; }
            set { strApplicationType = value; }
        }
        /// <summary>
        /// Set by objExpCass_Closed from the export dialog and read by ImportCertifiedAddress to
        /// seed the import dialog.
        /// </summary>
        public DataTable ProcessedCassRecords
        {
            get { return dtbProcessedRecords; }
            set { dtbProcessedRecords = value; }
        }
        /// <summary>
        /// OnProcessComplete previews report document 116 only when this holds exactly "CORE". It
        /// starts as an empty string.
        /// </summary>
        private string strBTFFormat = "";

        //constants
        private string strParameter = "1";
        /// <summary>
        /// Default export path. A plain file export replaces it with the path picked in
        /// SelectServices, while an external export keeps whatever it already holds.
        /// OnProcessComplete deletes and rewrites the file at this path.
        /// </summary>
        private string strExpFile = "C:\\Export.txt";
        /// <summary>
        /// Its value goes into StmtDate2 of the Statement table.
        /// lcgAction_ComboBoxSelectedIndexChanged enables it only for actions 1 and 15 and disables
        /// it for the others.
        /// </summary>
        private NordabexLblDatePickerControl ldpStatementOptionalDate;
        private NordabexDatePicker NordabexDatePicker;
        private NordabexLabel NordabexLabel;
        private NordabexLabel lblMandatory;
        private NordabexDatePicker nordabexDatePicker1;
        private NordabexLabel nordabexLabel1;
        private NordabexLabel nordabexLabel2;
        /// <summary>
        /// Path chosen in the CASS export dialog. It is captured as the dialog closes and then used
        /// as the import dialog's ImportFilePath.
        /// </summary>
        private string strExportFilePath = "";
        /// <summary>
        /// A value of -1 means the company has no preferred due date. Any other value locks the due
        /// date picker and makes it follow the statement date through GetStatementPreferredDate.
        /// </summary>
        private int intPreferredDateID;
        /// <summary>
        /// Read once in PreLoadData. SetExportToOSGVisibility shows the Export to OSG box only
        /// while this is true.
        /// </summary>
        private bool _canDoExportToOSG;
        /// <summary>
        /// Only ChkExportToOSG_ValueChanged sets this. None means a plain file export. OSG is
        /// passed to ProcessExportBill and makes Process keep strExpFile and OnProcessComplete
        /// fetch a result object instead of file text.
        /// </summary>
        private ExternalBillExportType _externalBillExportType = ExternalBillExportType.None;
        /// <summary>
        /// Computed on each read, so it always matches the current export type.
        /// </summary>
        private bool _isExternalExport => _externalBillExportType != ExternalBillExportType.None;
        #endregion Form Variables

        /// <summary>
        /// Only builds the controls. Server data is loaded later by PreLoadData and the layout is
        /// set by FormLoad.
        /// </summary>
        public StatementProcess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Detaches both export box handlers before disposing the box, so late VisibleChanged or
        /// CheckedChanged events do not call back into this form. The base class then disposes the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (chkExportToOSG != null)
                {
                    chkExportToOSG.VisibleChanged -= ChkExportToOSG_ValueChanged;
                    chkExportToOSG.CheckedChanged -= ChkExportToOSG_ValueChanged;
                    chkExportToOSG.Dispose();
                }
            }

            // Runs for both disposing and finalizer calls. Only the disposing path touches managed
            // controls.
            base.Dispose(disposing);
        }

        #region Windows generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpChoose = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpStatementOptionalDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.NordabexDatePicker = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexDatePicker1 = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(this.components);
            this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ldpStatementToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpStatementFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpStatementDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpBillType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkBillTypeFinal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkBillTypeRegular = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkBillTypeFirst = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpAction = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgSort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpPrint = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkPrintAddress = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrintEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrintDuplicate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkSetAsPrinted = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPrintAutoPayOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIncludeAutoPayment = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeZeroBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeCreditBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeSuppressedStatements = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpComment = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgComment = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.chkExportToOSG = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpChoose.SuspendLayout();
            this.ldpStatementOptionalDate.SuspendLayout();
            this.grpBillType.SuspendLayout();
            this.grpOption.SuspendLayout();
            this.grpAction.SuspendLayout();
            this.grpPrint.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.TabIndex = 0;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(11, 552);
            this.pbrProcess.Size = new System.Drawing.Size(590, 19);
            this.pbrProcess.TabIndex = 900;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(611, 550);
            this.btnClose.TabIndex = 410;
            // 
            // grpChoose
            // 
            this.grpChoose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChoose.Controls.Add(this.ldpStatementOptionalDate);
            this.grpChoose.Controls.Add(this.ldpStatementToDate);
            this.grpChoose.Controls.Add(this.ldpStatementFromDate);
            this.grpChoose.Controls.Add(this.ldpStatementDueDate);
            this.grpChoose.Controls.Add(this.ldpStatementDate);
            this.grpChoose.Location = new System.Drawing.Point(10, 443);
            this.grpChoose.Name = "grpChoose";
            this.grpChoose.Size = new System.Drawing.Size(348, 112);
            this.grpChoose.TabIndex = 200;
            this.grpChoose.TabStop = false;
            this.grpChoose.Tag = "grpChoose";
            this.grpChoose.Text = "Choose";
            // 
            // ldpStatementOptionalDate
            // 
            this.ldpStatementOptionalDate.Controls.Add(this.NordabexDatePicker);
            this.ldpStatementOptionalDate.Controls.Add(this.NordabexLabel);
            this.ldpStatementOptionalDate.Controls.Add(this.lblMandatory);
            this.ldpStatementOptionalDate.Controls.Add(this.nordabexDatePicker1);
            this.ldpStatementOptionalDate.Controls.Add(this.nordabexLabel1);
            this.ldpStatementOptionalDate.Controls.Add(this.nordabexLabel2);
            this.ldpStatementOptionalDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStatementOptionalDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStatementOptionalDate.LabelText = "Optional date:";
            this.ldpStatementOptionalDate.Location = new System.Drawing.Point(210, 20);
            this.ldpStatementOptionalDate.Name = "ldpStatementOptionalDate";
            this.ldpStatementOptionalDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpStatementOptionalDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStatementOptionalDate.TabIndex = 252;
            this.ldpStatementOptionalDate.Tag = "ldpStatementOptionalDate";
            // 
            // NordabexDatePicker
            // 
            this.NordabexDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
            this.NordabexDatePicker.Name = "NordabexDatePicker";
            this.NordabexDatePicker.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.NordabexDatePicker.Size = new System.Drawing.Size(90, 20);
            this.NordabexDatePicker.TabIndex = 2;
            this.NordabexDatePicker.Value = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(73, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Optional date:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Visible = false;
            // 
            // nordabexDatePicker1
            // 
            this.nordabexDatePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.nordabexDatePicker1.Location = new System.Drawing.Point(0, 16);
            this.nordabexDatePicker1.Name = "nordabexDatePicker1";
            this.nordabexDatePicker1.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.nordabexDatePicker1.Size = new System.Drawing.Size(90, 20);
            this.nordabexDatePicker1.TabIndex = 2;
            this.nordabexDatePicker1.Value = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            // 
            // nordabexLabel1
            // 
            this.nordabexLabel1.IsLabelFromResource = true;
            this.nordabexLabel1.Location = new System.Drawing.Point(0, 0);
            this.nordabexLabel1.Name = "nordabexLabel1";
            this.nordabexLabel1.Size = new System.Drawing.Size(73, 13);
            this.nordabexLabel1.TabIndex = 0;
            this.nordabexLabel1.Text = "Optional date:";
            // 
            // nordabexLabel2
            // 
            this.nordabexLabel2.IsLabelFromResource = true;
            this.nordabexLabel2.Location = new System.Drawing.Point(50, 0);
            this.nordabexLabel2.Name = "nordabexLabel2";
            this.nordabexLabel2.Size = new System.Drawing.Size(0, 13);
            this.nordabexLabel2.TabIndex = 1;
            this.nordabexLabel2.Visible = false;
            // 
            // ldpStatementToDate
            // 
            this.ldpStatementToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStatementToDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStatementToDate.LabelText = "To date:";
            this.ldpStatementToDate.Location = new System.Drawing.Point(110, 66);
            this.ldpStatementToDate.Name = "ldpStatementToDate";
            this.ldpStatementToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpStatementToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStatementToDate.TabIndex = 240;
            this.ldpStatementToDate.Tag = "ldpStatementToDate";
            // 
            // ldpStatementFromDate
            // 
            this.ldpStatementFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStatementFromDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStatementFromDate.LabelText = "From date:";
            this.ldpStatementFromDate.Location = new System.Drawing.Point(10, 66);
            this.ldpStatementFromDate.Name = "ldpStatementFromDate";
            this.ldpStatementFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpStatementFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStatementFromDate.TabIndex = 230;
            this.ldpStatementFromDate.Tag = "ldpStatementFromDate";
            // 
            // ldpStatementDueDate
            // 
            this.ldpStatementDueDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStatementDueDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStatementDueDate.LabelText = "Due date:";
            this.ldpStatementDueDate.Location = new System.Drawing.Point(110, 20);
            this.ldpStatementDueDate.Name = "ldpStatementDueDate";
            this.ldpStatementDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpStatementDueDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStatementDueDate.TabIndex = 220;
            this.ldpStatementDueDate.Tag = "ldpBillStatementDueDate";
            // 
            // ldpStatementDate
            // 
            this.ldpStatementDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpStatementDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpStatementDate.LabelText = "Statement date:";
            this.ldpStatementDate.Location = new System.Drawing.Point(10, 20);
            this.ldpStatementDate.Name = "ldpStatementDate";
            this.ldpStatementDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.NotEqual;
            this.ldpStatementDate.Size = new System.Drawing.Size(90, 36);
            this.ldpStatementDate.TabIndex = 210;
            this.ldpStatementDate.Tag = "ldpStatementDate";
            this.ldpStatementDate.DatePickerValueChanged += new System.EventHandler(this.ldpStatementDate_DatePickerValueChanged);
            // 
            // grpBillType
            // 
            this.grpBillType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillType.Controls.Add(this.chkBillTypeFinal);
            this.grpBillType.Controls.Add(this.chkBillTypeRegular);
            this.grpBillType.Controls.Add(this.chkBillTypeFirst);
            this.grpBillType.Location = new System.Drawing.Point(542, 135);
            this.grpBillType.Name = "grpBillType";
            this.grpBillType.Size = new System.Drawing.Size(144, 121);
            this.grpBillType.TabIndex = 250;
            this.grpBillType.TabStop = false;
            this.grpBillType.Tag = "grpBillTypes";
            this.grpBillType.Text = "Bill types";
            // 
            // chkBillTypeFinal
            // 
            this.chkBillTypeFinal.AutoSize = true;
            this.chkBillTypeFinal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBillTypeFinal.Location = new System.Drawing.Point(10, 70);
            this.chkBillTypeFinal.Name = "chkBillTypeFinal";
            this.chkBillTypeFinal.Size = new System.Drawing.Size(54, 18);
            this.chkBillTypeFinal.TabIndex = 270;
            this.chkBillTypeFinal.Tag = "chkBillTypeFinal";
            this.chkBillTypeFinal.Text = "Final";
            this.chkBillTypeFinal.UseVisualStyleBackColor = false;
            // 
            // chkBillTypeRegular
            // 
            this.chkBillTypeRegular.AutoSize = true;
            this.chkBillTypeRegular.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBillTypeRegular.Location = new System.Drawing.Point(10, 45);
            this.chkBillTypeRegular.Name = "chkBillTypeRegular";
            this.chkBillTypeRegular.Size = new System.Drawing.Size(69, 18);
            this.chkBillTypeRegular.TabIndex = 260;
            this.chkBillTypeRegular.Tag = "chkBillTypeRegular";
            this.chkBillTypeRegular.Text = "Regular";
            this.chkBillTypeRegular.UseVisualStyleBackColor = false;
            // 
            // chkBillTypeFirst
            // 
            this.chkBillTypeFirst.AutoSize = true;
            this.chkBillTypeFirst.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBillTypeFirst.Location = new System.Drawing.Point(10, 20);
            this.chkBillTypeFirst.Name = "chkBillTypeFirst";
            this.chkBillTypeFirst.Size = new System.Drawing.Size(51, 18);
            this.chkBillTypeFirst.TabIndex = 250;
            this.chkBillTypeFirst.Tag = "chkBillTypeFirst";
            this.chkBillTypeFirst.Text = "First";
            this.chkBillTypeFirst.UseVisualStyleBackColor = false;
            // 
            // grpAction
            // 
            this.grpAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAction.Controls.Add(this.btnProcess);
            this.grpAction.Controls.Add(this.lcgAction);
            this.grpAction.Controls.Add(this.chkExportToOSG);
            this.grpAction.Controls.Add(this.lcgSort);
            this.grpAction.Location = new System.Drawing.Point(368, 266);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(318, 147);
            this.grpAction.TabIndex = 370;
            this.grpAction.TabStop = false;
            this.grpAction.Tag = "grpAction";
            this.grpAction.Text = "Choose action";
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnProcess.ForeColor = System.Drawing.Color.Yellow;
            this.btnProcess.Location = new System.Drawing.Point(121, 114);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.ParentElement = null;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 400;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.EnabledChanged += new System.EventHandler(this.btnProcess_EnabledChanged);
            // 
            // lcgAction
            // 
            this.lcgAction.AddBlankRow = false;
            this.lcgAction.ComboBoxCausesValidation = true;
            this.lcgAction.ComboBoxDataSource = null;
            this.lcgAction.ComboBoxDescriptionMember = "";
            this.lcgAction.ComboBoxDisplayMember = "";
            this.lcgAction.ComboBoxEnabled = true;
            this.lcgAction.ComboBoxItemHeight = 13;
            this.lcgAction.ComboBoxMaxDropDownItems = 8;
            this.lcgAction.ComboBoxMaxLength = 0;
            this.lcgAction.ComboBoxSelectedIndex = -1;
            this.lcgAction.ComboBoxSelectedItem = null;
            this.lcgAction.ComboBoxSelectedText = "";
            this.lcgAction.ComboBoxSelectedValue = null;
            this.lcgAction.ComboBoxShowDescription = false;
            this.lcgAction.ComboBoxSorted = false;
            this.lcgAction.ComboBoxTabIndex = 2;
            this.lcgAction.ComboBoxText = "";
            this.lcgAction.ComboBoxValueMember = "";
            this.lcgAction.ComboBoxWidth = 278;
            this.lcgAction.IsRequired = false;
            this.lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAction.LabelTabIndex = 0;
            this.lcgAction.LabelText = "Action:";
            this.lcgAction.LabelWidth = 40;
            this.lcgAction.Location = new System.Drawing.Point(10, 67);
            this.lcgAction.Name = "lcgAction";
            this.lcgAction.SelectedValue = null;
            this.lcgAction.Size = new System.Drawing.Size(278, 37);
            this.lcgAction.TabIndex = 390;
            this.lcgAction.Tag = "lcgAction";
            this.lcgAction.ViewEnabled = false;
            this.lcgAction.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgAction_ComboBoxSelectedIndexChanged);
            // 
            // lcgSort
            // 
            this.lcgSort.AddBlankRow = false;
            this.lcgSort.ComboBoxCausesValidation = true;
            this.lcgSort.ComboBoxDataSource = null;
            this.lcgSort.ComboBoxDescriptionMember = "";
            this.lcgSort.ComboBoxDisplayMember = "";
            this.lcgSort.ComboBoxEnabled = true;
            this.lcgSort.ComboBoxItemHeight = 13;
            this.lcgSort.ComboBoxMaxDropDownItems = 8;
            this.lcgSort.ComboBoxMaxLength = 0;
            this.lcgSort.ComboBoxSelectedIndex = -1;
            this.lcgSort.ComboBoxSelectedItem = null;
            this.lcgSort.ComboBoxSelectedText = "";
            this.lcgSort.ComboBoxSelectedValue = null;
            this.lcgSort.ComboBoxShowDescription = false;
            this.lcgSort.ComboBoxSorted = false;
            this.lcgSort.ComboBoxTabIndex = 2;
            this.lcgSort.ComboBoxText = "";
            this.lcgSort.ComboBoxValueMember = "";
            this.lcgSort.ComboBoxWidth = 278;
            this.lcgSort.IsRequired = false;
            this.lcgSort.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgSort.LabelTabIndex = 0;
            this.lcgSort.LabelText = "Sorting:";
            this.lcgSort.LabelWidth = 43;
            this.lcgSort.Location = new System.Drawing.Point(10, 20);
            this.lcgSort.Name = "lcgSort";
            this.lcgSort.SelectedValue = null;
            this.lcgSort.Size = new System.Drawing.Size(278, 37);
            this.lcgSort.TabIndex = 380;
            this.lcgSort.Tag = "lcgSort";
            this.lcgSort.ViewEnabled = false;
            // 
            // grpPrint
            // 
            this.grpPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPrint.Controls.Add(this.chkSetAsPrinted);
            this.grpPrint.Controls.Add(this.chkPrintAutoPayOnly);
            this.grpPrint.Controls.Add(this.chkPrintAddress);
            this.grpPrint.Controls.Add(this.chkPrintEmail);
            this.grpPrint.Controls.Add(this.chkPrintDuplicate);
            this.grpPrint.Location = new System.Drawing.Point(368, 135);
            this.grpPrint.Name = "grpPrint";
            this.grpPrint.Size = new System.Drawing.Size(164, 130);
            this.grpPrint.TabIndex = 330;
            this.grpPrint.TabStop = false;
            this.grpPrint.Tag = "grpPrint";
            this.grpPrint.Text = "Print";
            // 
            // chkSetAsPrinted
            // 
            this.chkSetAsPrinted.AutoSize = true;
            this.chkSetAsPrinted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSetAsPrinted.Location = new System.Drawing.Point(10, 106);
            this.chkSetAsPrinted.Name = "chkSetAsPrinted";
            this.chkSetAsPrinted.Size = new System.Drawing.Size(101, 18);
            this.chkSetAsPrinted.TabIndex = 360;
            this.chkSetAsPrinted.Tag = "chkSetAsPrinted";
            this.chkSetAsPrinted.Text = "Mark as printed";
            this.chkSetAsPrinted.UseVisualStyleBackColor = false;
            // 
            // chkPrintAutoPayOnly
            // 
            this.chkPrintAutoPayOnly.AutoSize = true;
            this.chkPrintAutoPayOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintAutoPayOnly.Location = new System.Drawing.Point(10, 84);
            this.chkPrintAutoPayOnly.Name = "chkPrintAutoPayOnly";
            this.chkPrintAutoPayOnly.Size = new System.Drawing.Size(101, 18);
            this.chkPrintAutoPayOnly.TabIndex = 360;
            this.chkPrintAutoPayOnly.Tag = "chkPrintAutoPayOnly";
            this.chkPrintAutoPayOnly.Text = "Auto Pay Only";
            this.chkPrintAutoPayOnly.UseVisualStyleBackColor = false;
            this.chkPrintAutoPayOnly.CheckedChanged += new System.EventHandler(this.chkPrintAutoPayOnly_CheckedChanged);
            // 
            // chkPrintAddress
            // 
            this.chkPrintAddress.AutoSize = true;
            this.chkPrintAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintAddress.Location = new System.Drawing.Point(10, 62);
            this.chkPrintAddress.Name = "chkPrintAddress";
            this.chkPrintAddress.Size = new System.Drawing.Size(101, 18);
            this.chkPrintAddress.TabIndex = 360;
            this.chkPrintAddress.Tag = "chkPrintAddress";
            this.chkPrintAddress.Text = "Certify address";
            this.chkPrintAddress.UseVisualStyleBackColor = false;
            // 
            // chkPrintEmail
            // 
            this.chkPrintEmail.AutoSize = true;
            this.chkPrintEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintEmail.Location = new System.Drawing.Point(10, 40);
            this.chkPrintEmail.Name = "chkPrintEmail";
            this.chkPrintEmail.Size = new System.Drawing.Size(109, 18);
            this.chkPrintEmail.TabIndex = 350;
            this.chkPrintEmail.Tag = "chkPrintEmail";
            this.chkPrintEmail.Text = "E-mail statement";
            this.chkPrintEmail.UseVisualStyleBackColor = false;
            // 
            // chkPrintDuplicate
            // 
            this.chkPrintDuplicate.AutoSize = true;
            this.chkPrintDuplicate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrintDuplicate.Location = new System.Drawing.Point(10, 18);
            this.chkPrintDuplicate.Name = "chkPrintDuplicate";
            this.chkPrintDuplicate.Size = new System.Drawing.Size(141, 18);
            this.chkPrintDuplicate.TabIndex = 340;
            this.chkPrintDuplicate.Tag = "chkPrintDuplicate";
            this.chkPrintDuplicate.Text = "Duplicates for contacts";
            this.chkPrintDuplicate.UseVisualStyleBackColor = false;
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkIncludeAutoPayment);
            this.grpInclude.Controls.Add(this.chkIncludeZeroBalance);
            this.grpInclude.Controls.Add(this.chkIncludeCreditBalance);
            this.grpInclude.Controls.Add(this.chkIncludeSuppressedStatements);
            this.grpInclude.Location = new System.Drawing.Point(368, 10);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(318, 119);
            this.grpInclude.TabIndex = 290;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // chkIncludeAutoPayment
            // 
            this.chkIncludeAutoPayment.AutoSize = true;
            this.chkIncludeAutoPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeAutoPayment.Location = new System.Drawing.Point(10, 70);
            this.chkIncludeAutoPayment.Name = "chkIncludeAutoPayment";
            this.chkIncludeAutoPayment.Size = new System.Drawing.Size(148, 18);
            this.chkIncludeAutoPayment.TabIndex = 320;
            this.chkIncludeAutoPayment.Tag = "chkIncludeAutoPayment";
            this.chkIncludeAutoPayment.Text = "Auto payment customers";
            this.chkIncludeAutoPayment.UseVisualStyleBackColor = false;
            // 
            // chkIncludeZeroBalance
            // 
            this.chkIncludeZeroBalance.AutoSize = true;
            this.chkIncludeZeroBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeZeroBalance.Location = new System.Drawing.Point(10, 45);
            this.chkIncludeZeroBalance.Name = "chkIncludeZeroBalance";
            this.chkIncludeZeroBalance.Size = new System.Drawing.Size(148, 18);
            this.chkIncludeZeroBalance.TabIndex = 310;
            this.chkIncludeZeroBalance.Tag = "chkIncludeZeroBalance";
            this.chkIncludeZeroBalance.Text = "0.00 balance statements";
            this.chkIncludeZeroBalance.UseVisualStyleBackColor = false;
            // 
            // chkIncludeCreditBalance
            // 
            this.chkIncludeCreditBalance.AutoSize = true;
            this.chkIncludeCreditBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeCreditBalance.Location = new System.Drawing.Point(10, 20);
            this.chkIncludeCreditBalance.Name = "chkIncludeCreditBalance";
            this.chkIncludeCreditBalance.Size = new System.Drawing.Size(154, 18);
            this.chkIncludeCreditBalance.TabIndex = 300;
            this.chkIncludeCreditBalance.Tag = "chkIncludeCreditBalance";
            this.chkIncludeCreditBalance.Text = "Credit balance statements";
            this.chkIncludeCreditBalance.UseVisualStyleBackColor = false;
            // 
            // chkIncludeSuppressedStatements
            // 
            this.chkIncludeSuppressedStatements.AutoSize = true;
            this.chkIncludeSuppressedStatements.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressedStatements.Location = new System.Drawing.Point(10, 95);
            this.chkIncludeSuppressedStatements.Name = "chkIncludeSuppressedStatements";
            this.chkIncludeSuppressedStatements.Size = new System.Drawing.Size(142, 18);
            this.chkIncludeSuppressedStatements.TabIndex = 330;
            this.chkIncludeSuppressedStatements.Tag = "chkIncludeSuppressedStatements";
            this.chkIncludeSuppressedStatements.Text = "Suppressed statements";
            this.chkIncludeSuppressedStatements.UseVisualStyleBackColor = false;
            // 
            // grpComment
            // 
            this.grpComment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpComment.Controls.Add(this.ltgComment);
            this.grpComment.Location = new System.Drawing.Point(368, 423);
            this.grpComment.Name = "grpComment";
            this.grpComment.Size = new System.Drawing.Size(318, 112);
            this.grpComment.TabIndex = 401;
            this.grpComment.TabStop = false;
            this.grpComment.Tag = "grpComment";
            this.grpComment.Text = "Comment";
            // 
            // ltgComment
            // 
            this.ltgComment.AcceptsReturn = true;
            this.ltgComment.Location = new System.Drawing.Point(10, 20);
            this.ltgComment.MaxLength = 200;
            this.ltgComment.Multiline = true;
            this.ltgComment.Name = "ltgComment";
            this.ltgComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgComment.Size = new System.Drawing.Size(278, 69);
            this.ltgComment.TabIndex = 402;
            this.ltgComment.Tag = "";
            // 
            // chkExportToOSG
            // 
            this.chkExportToOSG.AutoSize = true;
            this.chkExportToOSG.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExportToOSG.Location = new System.Drawing.Point(200, 84);
            this.chkExportToOSG.Name = "chkExportToOSG";
            this.chkExportToOSG.TabIndex = 391;
            this.chkExportToOSG.Tag = "chkExportToOSG";
            this.chkExportToOSG.UseVisualStyleBackColor = false;
            this.chkExportToOSG.Visible = false;
            this.chkExportToOSG.IsLabelFromResource = true;
            this.chkExportToOSG.VisibleChanged += new System.EventHandler(this.ChkExportToOSG_ValueChanged);
            this.chkExportToOSG.CheckedChanged += new System.EventHandler(this.ChkExportToOSG_ValueChanged);
            // 
            // StatementProcess
            // 
            this.AcceptButton = this.btnProcess;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 580);
            this.Controls.Add(this.grpComment);
            this.Controls.Add(this.grpBillType);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.grpPrint);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpChoose);
            this.Name = "StatementProcess";
            this.ProcessButton = this.btnProcess;
            this.Text = "Statement Process";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.StatementProcess_Closing);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpChoose, 0);
            this.Controls.SetChildIndex(this.grpComment, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpChoose.ResumeLayout(false);
            this.ldpStatementOptionalDate.ResumeLayout(false);
            this.ldpStatementOptionalDate.PerformLayout();
            this.grpBillType.ResumeLayout(false);
            this.grpBillType.PerformLayout();
            this.grpOption.ResumeLayout(false);
            this.grpAction.ResumeLayout(false);
            this.grpPrint.ResumeLayout(false);
            this.grpPrint.PerformLayout();
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.grpComment.ResumeLayout(false);
            this.grpComment.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows generated code

        #region Public Class Methods

        /// <summary>
        /// Called to preload the form with some base data
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Order matters here. The limit data and combos are loaded first, then the preferred
            // date, whose due date is computed from the statement picker's current value.
            try
            {
                // The server's limit option data for the current company fills the base form's
                // limit controls before anything else reads them.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // PrePopulateCombo shows its own errors and returns normally, so a failed combo
                // load does not make this method return false.
                PrePopulateCombo();
                // Grab the location of the preferred date
                intPreferredDateID = RemoteObjects.Invoke<ICompany, int>(objCompany => objCompany.GetCompanyPreferredDate(NORDABEXInit.CompanyID, 1));
                // Check if it returned the value
                if (intPreferredDateID != -1)
                {
                    // A configured preferred date locks the due date picker. The action handlers
                    // keep it locked for the same reason whenever intPreferredDateID is not -1.
                    ldpStatementDueDate.EnableControl(false);
                    // With a configured ID, the server turns the statement date shown in the
                    // picker into the due date. ldpStatementDate_DatePickerValueChanged repeats
                    // this each time the statement date changes.
                    ldpStatementDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(
                        objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, ldpStatementDate.DatePickerValue));
                }

                // Decides once per form whether the Export to OSG box may ever be shown. This call
                // goes through WcfFactoryController rather than RemoteObjects.
                _canDoExportToOSG = WcfFactoryController.Invoke<IAdministration, bool>(admin => admin.CanDoExternalBillExport(ExternalBillExportType.OSG));
            }
            catch (Exception exp)
            {
                // A failure in any call above is shown and reported as false. Steps after the
                // failing one are skipped, so, for example, _canDoExportToOSG stays false.
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(exp), Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        #endregion Public Class Methods

        #region Protected Class Methods

        /// <summary>
        /// Call the base class' form load event handler and perform this form's form load
        /// event handling.
        /// </summary>
        public override void FormLoad()
        {
            // Lays out the controls for the action selected when the combo was bound. This needs
            // PreLoadData to have filled lcgAction, because the handler parses its value.
            cmgrAction_PositionChanged(lcgAction, new EventArgs());
            // Builds the option tables so the Get methods have tables to fill before the first
            // Process call.
            CreateTables();

            // set the statement date = today;
            ldpStatementDate.DatePickerMinDate = DateTime.Today;

            // set the due date 
            ldpStatementDueDate.DatePickerMinDate = DateTime.Today;

            // From, To and Optional start at today. The statement and due dates are only limited
            // above to today or later.
            ldpStatementToDate.DatePickerValue = DateTime.Today;
            ldpStatementFromDate.DatePickerValue = DateTime.Today;
            ldpStatementOptionalDate.DatePickerValue = DateTime.Today;

            // Regular and First start ticked, which GetBillType turns into BillStatusID rows 2 and
            // 1.
            chkBillTypeRegular.Checked = true;
            chkBillTypeFirst.Checked = true;

            // Subscribed last, so none of the setup above reaches
            // StatementProcess_LimitOptionChanged.
            LimitOptionChanged += StatementProcess_LimitOptionChanged;
        }

        /// <summary>
        /// Called when the process has completed
        /// </summary>
        /// <param name="status"></param>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            // Runs the base completion handling and Downgrade before the batch result is read.
            base.OnProcessCompleted(status);
            base.Downgrade();
            // The result is read with as, so a status whose Result is not a
            // CommunicationBatchResult reaches the helper as null.
            var result = status.Result as CommunicationBatchResult;
            BatchCommunicationHelper.HandleCommunicationBatchResult(this, result);
        }

        /// <summary>
        /// SetParams() is a delegate method of objReportBase of type SetObjectParams and 
        /// is used to call the report server and specify which ByRef parameters are to be 
        /// passed to the report server.
        /// </summary>
        private void SetParams()
        {
            // Each block finds a Crystal parameter by name, clears its current values and adds one
            // discrete value. A parameter the report does not define comes back null and is
            // skipped, so one routine serves reports with different parameter sets.
            ParameterField paramField = objReportBase.Report.ParameterFields.Find("prmFromDate", null);
            if (!(paramField == null))
            {

                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Dates are passed as DateTime.ToString() text, so their format follows the
                // current culture.
                objDiscerete.Value = ldpStatementFromDate.DatePickerValue.ToString();
                paramField.CurrentValues.Add(objDiscerete);
            }
            paramField = null;
            paramField = objReportBase.Report.ParameterFields.Find("prmToDate", null);
            if (!(paramField == null))
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpStatementToDate.DatePickerValue.ToString();
                paramField.CurrentValues.Add(objDiscerete);
            }

            // Flag parameters are set to strParameter, "1", only when their box is ticked. An
            // unticked box leaves that parameter's existing values untouched by this method.
            if (chkBillTypeRegular.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmRegularBills", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }

            }
            if (chkBillTypeFirst.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmFirstBills", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }
            if (chkBillTypeFinal.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmFinalBills", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }
            // Credit balance, auto payment, zero balance and suppressed each set two parameter
            // names, so whichever of the two the report defines receives the flag.
            if (chkIncludeCreditBalance.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmCreditBalaceStatements", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmCreditBalance", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }
            if (chkIncludeAutoPayment.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmAutoPaymentCustomers", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmAutoPayment", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }
            if (chkIncludeZeroBalance.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmZeroBalanceStatements", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmZeroBalance", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }

            }
            if (chkIncludeSuppressedStatements.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmSuppressedStatements", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }

                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmSuppressed", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkIncludeAutoPayment.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmAutoPaymentCustomers", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }

            paramField = null;
            // prmSummary is always written, true or false, unlike the flag parameters above.
            paramField = objReportBase.Report.ParameterFields.Find("prmSummary", null);
            if (!(paramField == null))
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = blnSummary;
                paramField.CurrentValues.Add(objDiscerete);
            }
            // Cleared right after use, so a later report run sees false unless OnProcessComplete
            // sets it again.
            blnSummary = false;

            if (chkPrintEmail.Checked)
            {
                paramField = null;
                paramField = objReportBase.Report.ParameterFields.Find("prmEmailBills", null);
                if (!(paramField == null))
                {
                    paramField.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = strParameter;
                    paramField.CurrentValues.Add(objDiscerete);
                }
            }

        }

        /// <summary>
        /// Shortcut for the statement report, used by the print and preview actions in Process.
        /// </summary>
        private byte PrepareReport(ControlEnumerations.ReportAction reportAction)
        {
            return PrepareReport(reportAction, ReportTypeEnum.NewC2CStatement);
        }

        /// <summary>
        /// Builds and shows one client-side report and returns 0 on every path. Process passes that
        /// value back together with WillProcess set to false, so no process ID reaches the polling
        /// methods.
        /// </summary>
        private byte PrepareReport(ControlEnumerations.ReportAction reportAction, ReportTypeEnum reportType)
        {
            // Kept between calls. A new report form is made only when the last one was dropped.
            if (objReportBase == null)
            {
                objReportBase = new NordabexReportBaseForm(true);
            }

            // A report form that reports AddressImported false is dropped after the message, so
            // the next run creates a new one, and the form's controls are re-enabled.
            if (!objReportBase.AddressImported)
            {
                MessageBox.Show(Parent, Globalization.GetMessage(Enumerations.ClientExceptionName.NoReportGrid), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                objReportBase = null;
                this.LockFormControls(true);
                return 0;
            }

            // The report form receives the current user and session before any report is
            // generated.
            objReportBase.UserID = NORDABEXInit.UserIDNo;
            objReportBase.SessionId = NORDABEXInit.SessionID;
            // Convert.ToInt32 of a bool gives 1 when Duplicates is ticked and 0 otherwise.
            objReportBase.DuplicateForContacts = Convert.ToInt32(chkPrintDuplicate.Checked);
            if (reportType == ReportTypeEnum.NewC2CStatement)
            {
                // Only the statement report takes its paper source from the user's BillPaperSource
                // setting.
                objReportBase.PaperSource = ClientSettingsManager.GetApplicationSettingValue("BillPaperSource", AccessManager.UserIDNo);
            }

            // SetParams is attached only for reports other than the statement report, such as zip
            // code totals. The statement report runs without it.
            NordabexReportBaseForm.SetObjectParams setObjParamDelegate = null;
            if (reportType != ReportTypeEnum.NewC2CStatement)
            {
                setObjParamDelegate = new NordabexReportBaseForm.SetObjectParams(SetParams);
                objReportBase.SetParameters += setObjParamDelegate;
            }


            // With address certification on, the report form is told which form opened it.
            if (objReportBase.CerifyAddress)
            {
                objReportBase.OpenForm = this;
            }

            // The date tables are added to this.ds here because Process returns to this method
            // before it adds its own date tables. The Get methods refill the tables CreateTables
            // made for this run.
            GetStatementDate();
            ds.Tables.Add(dtbStatementDate);

            GetStatementFromToDate();
            ds.Tables.Add(dtbFromToDate);

            // Controls stay disabled while the data is gathered and any dialogs run. Each exit
            // below re-enables them.
            LockFormControls(false);

            int intReportQueryID = 0;
            ReportDocument objReport = new ReportDocument();
            objReportBase.Text = String.Empty;
            // GetReportDocument takes the report type as a number plus the company. A null
            // document skips straight to the final unlock and return.
            objReport = Common.Utilities.GetReportDocument((int)reportType, NORDABEXInit.CompanyID);
            if (objReport != null)
            {
                // The query ID read from Common.Utilities right after fetching the document is
                // passed to CertifyAddress and to the data queries.
                intReportQueryID = Common.Utilities.ReportQueryID;

                // Certify address runs the CASS export dialog and then, only if it exported, the
                // import dialog. If either step fails, the run ends with the form unlocked and no
                // report.
                if (chkPrintAddress.Checked)
                {
                    CertifyAddress(intReportQueryID);

                    // Both flags are set by the dialogs' close handlers during ShowDialog, so they
                    // describe this run's dialogs.
                    if (blnAddressExported)
                    {
                        ImportCertifiedAddress();

                        if (!blnAddressImported)
                        {
                            LockFormControls(true);
                            return 0;
                        }
                    }
                    else
                    {
                        LockFormControls(true);
                        return 0;
                    }
                }

                // This local ds holds the report rows and hides the field of the same name. The
                // field, still holding the limit and option tables, is passed as this.ds to
                // GenerateReport.
                DataSet ds = null;
                // Check for the report type and call respective data preparation
                if (reportType == ReportTypeEnum.NewC2CStatement)
                {
                    ds = GetReportData(intReportQueryID);
                }
                else if (reportType == ReportTypeEnum.NewC2CZipCodeTotals)
                {
                    ds = GetZipCodeTotalsData(intReportQueryID);
                }

                // A report is generated only when both the document and its data exist. Any report
                // type other than the two above leaves ds null and ends at the message below.
                if (objReport != null && ds != null)
                {
                    objReportBase.GenerateReport(reportAction, ds, objReport, this.ds);
                }

                // To remove the set object params delegate instance
                if (reportType != ReportTypeEnum.NewC2CStatement)
                {
                    // Detached after generation, so a later run on the same report form does not
                    // call SetParams a second time.
                    objReportBase.SetParameters -= setObjParamDelegate;
                }

                // When no data comes back, the resource message looked up by the key 291 is shown
                // and the form is unlocked.
                if (ds == null)
                {
                    string msgInfo = ResourceHolder.GetMessage(291.ToString());
                    MessageBox.Show(this, msgInfo, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LockFormControls(true);
                    return 0;
                }

                // Mark as printed applies only to statement reports sent with the Direct or
                // Printer action.
                if (chkSetAsPrinted.Checked)
                {
                    if (reportAction == ControlEnumerations.ReportAction.Direct || reportAction == ControlEnumerations.ReportAction.Printer)
                    {
                        if (reportType == ReportTypeEnum.NewC2CStatement)
                        {
                            System.Collections.ArrayList objStmt = new System.Collections.ArrayList();

                            // Find the table holding the statement ids
                            int intStatementTable = 0;
                            // The first table with a StatementID column is the one read. If no
                            // table has one, index 0 is used.
                            for (int j = 0; j < ds.Tables.Count; j++)
                            {
                                if (ds.Tables[j].Columns.Contains("StatementID"))
                                {
                                    intStatementTable = j;
                                    break;
                                }
                            }

                            // Collect the distinct statement ids
                            for (int k = 0; k < ds.Tables[intStatementTable].Rows.Count; k++)
                            {
                                // Example: rows with StatementID 5, 5 and 7 collect as 5 and 7,
                                // and are later joined into "5,7" for UpdateStatementPrintFlag.
                                string strStatementID = ds.Tables[intStatementTable].Rows[k]["StatementID"].ToString();
                                if (!objStmt.Contains(strStatementID))
                                {
                                    objStmt.Add(strStatementID);
                                }
                            }

                            // With the Printer action the flags are updated without further
                            // checks. With Direct, the update waits for the report form's
                            // PrintSuccessful.
                            if (reportAction == ControlEnumerations.ReportAction.Printer || objReportBase.PrintSuccessful)
                            {
                                objStmt.TrimToSize();
                                string[] objStatements = new string[objStmt.Count];
                                for (int i = 0; i < objStmt.Count; i++)
                                {
                                    objStatements[i] = objStmt[i].ToString();
                                }

                                // All collected IDs go in one comma-separated call, together with
                                // the current user ID.
                                RemoteObjects.Invoke<IReport>(objReportService => objReportService.UpdateStatementPrintFlag(string.Join(",", objStatements), AccessManager.UserIDNo));
                            }

                            // A launched report re-enables the form and drops the report form, so
                            // the next run creates a new one.
                            if (objReportBase.ReportLaunched)
                            {
                                LockFormControls(true);
                                objReportBase = null;
                            }
                            else
                            {
                                LockFormControls(false);
                            }
                        }
                    }
                }
            }

            // Every path that fetched a document ends here with the form unlocked and 0 returned.
            LockFormControls(true);
            return 0;
        }

        /// <summary>
        /// Runs the selected statement action. The print and preview actions build their report
        /// here and start no process; every other action sends the limit options with the bill
        /// types, dates, sort, action, comment, user, company, print options and auto-pay filter
        /// to its process and returns the process ID: the bill export (to a file or, with Export
        /// to OSG ticked, to the vendor) to ProcessExportBill, the XML export to
        /// ProcessExportBillXML, the rest to ProcessStatement.
        /// </summary>
        public override int Process()
        {
            // A run that returned no records turned WillProcess off; each new run polls again.
            WillProcess = true;
            // Any exception, including int.Parse on an action combo with no value, is shown and
            // the method returns 0.
            try
            {
                // A fresh DataSet and fresh tables are made for every run. A DataTable can belong
                // to only one DataSet, so the previous run's tables could not be added to the new
                // one.
                ds = GetLimitOptions(true);
                CreateTables();
                // GetBillType does not clear its table, so it relies on the new empty table that
                // CreateTables just made.
                GetBillType();
                ds.Tables.Add(dtbBillStatus);
                // Report actions stop here with only the limit options and bill types in ds.
                // PrepareReport adds the two date tables itself.
                switch (int.Parse(lcgAction.ComboBoxSelectedValue.ToString()))
                {
                    case (int)Enumerations.StatementProcessAction.PrintStatements:
                    case (int)Enumerations.StatementProcessAction.PrintAdjustedStatement:
                        // Report actions run entirely on the client, so WillProcess is turned off
                        // before PrepareReport.
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Print);
                    case (int)Enumerations.StatementProcessAction.PreviewStatements:
                    case (int)Enumerations.StatementProcessAction.PreviewAdjustedStatement:
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Preview);
                    case (int)Enumerations.StatementProcessAction.PreviewZipCodeTotals:
                        WillProcess = false;
                        return PrepareReport(ControlEnumerations.ReportAction.Preview, ReportTypeEnum.NewC2CZipCodeTotals);
                }

                // For server actions all nine option tables are filled and then added. Their table
                // names become the element names in the XML.
                GetStatementDate();
                GetStatementFromToDate();
                GetSortBy();
                GetAction();
                GetComment();
                GetAltered();
                GetCompany();
                GetPrintOptions();
                GetAutoPayOnly();
                // The order of this array is the order the tables are added, and so the order they
                // appear in the serialized XML.
                foreach (DataTable table in new[] { dtbStatementDate, dtbFromToDate, dtbSort, dtbAction, dtbComment, dtbAltered, dtbCompany, dtbPrintOptions, dtbAutoPayOnly })
                {
                    ds.Tables.Add(table);
                }

                // Serialized once, so every server action below receives the same XML.
                string statementXml = ds.GetXml();
                switch (int.Parse(lcgAction.ComboBoxSelectedValue.ToString()))
                {
                    case (int)Enumerations.StatementProcessAction.ExportBillToFile:
                        // The services to export, and the file for an export that is not sent
                        // to an outside vendor, are picked in the export's own dialog.
                        string serviceXml;
                        // IsFileNameMandatory is false for an external export, because that export
                        // is not written to a file chosen in the dialog.
                        using (SelectServices frmSelectServices = new SelectServices { IsFileNameMandatory = !_isExternalExport })
                        {
                            // Cancel starts no process: WillProcess is turned off and 0 is
                            // returned, so nothing is polled.
                            if (OpenDialog(frmSelectServices) == DialogResult.Cancel)
                            {
                                WillProcess = false;
                                return 0;
                            }
                            // Example: a plain export saves to the dialog's FilePath. With Export
                            // to OSG ticked, strExpFile keeps its previous value, which is
                            // C:\Export.txt on the first run.
                            strExpFile = _isExternalExport ? strExpFile : frmSelectServices.FilePath;
                            serviceXml = frmSelectServices.ServiceXML;
                        }
                        // The export call repeats the dates, sort value, target path and every
                        // flag as separate arguments beside the XML and the chosen services, and
                        // returns the new process ID.
                        return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessExportBill(statementXml, serviceXml,
                            ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, Convert.ToString(lcgSort.ComboBoxSelectedValue), strExpFile,
                            chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkPrintDuplicate.Checked,
                            chkPrintEmail.Checked, chkIncludeSuppressedStatements.Checked, NORDABEXInit.WillAllowBillSuppression, chkSetAsPrinted.Checked,
                            NORDABEXInit.UserIDNo, chkPrintAutoPayOnly.Checked, _externalBillExportType));
                    // The XML export takes no service list, and no duplicates, e-mail,
                    // auto-pay-only or export type arguments.
                    case (int)Enumerations.StatementProcessAction.ExportBillToXML:
                        return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessExportBillXML(statementXml,
                            ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, Convert.ToString(lcgSort.ComboBoxSelectedValue), strExpFile,
                            chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkIncludeSuppressedStatements.Checked,
                            NORDABEXInit.WillAllowBillSuppression, chkSetAsPrinted.Checked, NORDABEXInit.UserIDNo));
                }
                // Every other action goes to ProcessStatement with five flags. The remaining
                // options reach it only through the PrintOptions and other tables inside the XML.
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessStatement(statementXml,
                    chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked,
                    chkPrintDuplicate.Checked, chkSetAsPrinted.Checked));
            }
            catch (FacadeException fe)
            {
                // Failures wrapped as FacadeException show their own message. Anything else is
                // formatted through CustomMessage.
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Use method name as a key to get the total records required to process.
        /// </summary>
        /// <returns>Number of records to process.</returns>
        protected override int GetTotalRecords(int processID)
        {
            // The count is also kept in intRecCount for OnProcessComplete. On failure the error is
            // shown and 0 is returned, while intRecCount keeps its previous value.
            try
            {
                // The first argument is passed as 0, and the process ID identifies the run whose
                // records are counted.
                intRecCount = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
                return intRecCount;
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Returns the status of the Statement Process
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                // Failures are shown and reported as status 0.
                return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return 0;
        }

        /// <summary>
        /// Call the web service method associated with the form and
        /// write to file(if the option is selected) and launch the preview in desktop crystal
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            try
            {
                // Unlocks the form first, so it is usable whatever branch follows, even if that
                // branch throws.
                LockFormControls(true);
                //Refresh the action name, because sometime statement failure also leads to bill export.
                lcgAction_ComboBoxSelectedIndexChanged();
                // The action is read again from the combo, so changing the action while the
                // process ran changes which branch handles the result.
                int intActionID = int.Parse(lcgAction.ComboBoxSelectedValue.ToString());

                switch (intActionID)
                {
                    #region Export
                    //Print Statements
                    case 8:
                        // SetParams reads this during the CORE preview below and passes it as
                        // prmSummary.
                        blnSummary = true;

                        // Built only as the limit set for the CORE preview below.
                        DataSet dstGetLimits = GetLimitOptions(true);

                        GetBillType();
                        dstGetLimits.Tables.Add(dtbBillStatus);

                        GetStatementFromToDate();
                        dstGetLimits.Tables.Add(dtbFromToDate);

                        GetSortBy();
                        dstGetLimits.Tables.Add(dtbSort);

                        // Only for "CORE" is report document 116 previewed with the export rows
                        // from GetExportBillData. A new report form with SetParams attached is
                        // created for it, and certify address is turned off.
                        if (strBTFFormat == "CORE")
                        {
                            objReportBase = new NordabexReportBaseForm(true);
                            NordabexReportBaseForm.SetObjectParams setObjParamDelegate = new NordabexReportBaseForm.SetObjectParams(SetParams);
                            objReportBase.SetParameters += setObjParamDelegate;
                            objReportBase.UserID = NORDABEXInit.UserIDNo;
                            objReportBase.SessionId = NORDABEXInit.SessionID;
                            objReportBase.CerifyAddress = false;
                            objReportBase.GenerateReport(ControlEnumerations.ReportAction.Preview,
                                RemoteObjects.Invoke<IProcess, DataSet>(objProcess => objProcess.GetExportBillData(processID)),
                                Common.Utilities.GetReportDocument(116, NORDABEXInit.CompanyID), dstGetLimits);
                        }

                        object exportBillData = null;
                        // A plain export fetches the file text. An external export instead fetches
                        // a result object, which HandleExternalBillExportResult receives.
                        if (!_isExternalExport)
                        {
                            exportBillData =
                                WcfFactoryController.Invoke<IProcess, string>(objProcess =>
                                    objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));
                        }
                        else
                        {
                            exportBillData = WcfFactoryController.Invoke<IProcess, object>(objProcess => objProcess.GetExternalBillExportResult(processID));
                        }
                        // Export errors for this process are handled for both kinds before the
                        // data is written or passed on.
                        ExportBillToFileUtils.HandleExportErrors(this, processID);
                        // create the file
                        if (exportBillData != null)
                        {
                            if (!_isExternalExport)
                            {
                                // The old file is deleted first, so AppendText starts an empty
                                // file and the new text replaces the last export rather than
                                // extending it.
                                FileInfo outFile = new FileInfo(strExpFile);
                                if (outFile.Exists)
                                {
                                    outFile.Delete();
                                }

                                StreamWriter file;
                                // AppendText creates the file when it does not exist. After the
                                // delete above, this always writes into a new file.
                                file = outFile.AppendText();
                                file.Write(exportBillData as string);
                                file.Flush();
                                file.Close();

                                MessageBox.Show(this,
                                    NORDABEX.UMS.Client.Common.CustomMessage.Get(
                                        Globalization.GetMessage(Enumerations.ClientExceptionName.ExportedFileSavedAt),
                                        new string[] { strExpFile }), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                                // Leaves the switch, so the external result handler below is
                                // skipped for plain exports.
                                break;
                            }

                            // Reached only for external exports that returned a result object.
                            ExportBillToFileUtils.HandleExternalBillExportResult(this, _externalBillExportType,
                                exportBillData);
                        }
                        else
                        {
                            // With no data back, intRecCount from GetTotalRecords chooses between
                            // the no-records and exported-successfully messages.
                            if (intRecCount == 0)
                            {
                                string msgNoRecs = Globalization.GetMessage(Enumerations.ClientExceptionName.NoRecordsToProcess);
                                MessageBox.Show(this, msgNoRecs, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                string msgProcessed = Globalization.GetMessage(Enumerations.ClientMessageName.ExportedSuccessfully);
                                MessageBox.Show(this, msgProcessed, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        break;
                    #endregion Export

                    #region Export External
                    //Export To OSG
                    case 13:
                        // This branch writes the archive text to strExpFile even after an error is
                        // shown, so an error record does not stop the file from being written.
                        string strEOArchive = RemoteObjects.Invoke<IProcess, string>(objProcess => objProcess.GetEIExportData(NORDABEXInit.SessionID, processID));

                        // The error records are read for the same session and process as the
                        // archive.
                        DataTable dtb = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                        if (dtb != null && dtb.Rows.Count > 0)
                        {
                            // A non-empty first cell is shown as the message. An empty one falls
                            // back to the general error text.
                            if (!dtb.Rows[0][0].ToString().Equals(string.Empty))
                            {
                                MessageBox.Show(this, dtb.Rows[0][0].ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                            }
                            else
                            {
                                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // Whitespace-only data counts as none. With no data and no records the
                        // no-records message is shown; with no data but some records, nothing is
                        // shown.
                        if (strEOArchive != null && strEOArchive.Trim().Length > 0)
                        {
                            FileInfo outFile = new FileInfo(strExpFile);
                            if (outFile.Exists)
                            {
                                outFile.Delete();
                            }

                            StreamWriter file;
                            file = outFile.AppendText();

                            file.Write(strEOArchive);
                            file.Flush();
                            file.Close();

                            MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(Globalization.GetMessage(Enumerations.ClientExceptionName.ExportedFileSavedAt), new string[] { strExpFile }), Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            if (intRecCount == 0)
                            {
                                string msgNoRecs = Globalization.GetMessage(Enumerations.ClientExceptionName.NoRecordsToProcess);
                                MessageBox.Show(this, msgNoRecs, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        break;
                    #endregion Export External

                    #region Address
                    // Action 16 has no client follow-up after the process ends.
                    case 16:

                        break;
                    #endregion Address
                    #region Statement
                    default:
                        // Fetch Process Error Table from web service
                        DataTable dtbError = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                        // A single-column error table only triggers the report-generation-failed
                        // message. A wider table is shown as the error message report.
                        if (dtbError != null && dtbError.Rows.Count > 0)
                        {
                            if (dtbError.Columns.Count == 1)
                            {
                                // If there is a fault on the transaction, then this block is called to
                                // show the error in message dialog
                                string msgError = Globalization.GetMessage(((int)Enumerations.ClientExceptionName.ReportGenerationFailed).ToString());
                                MessageBox.Show(this, msgError, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                // Dataset to pass the error information into the error generation report
                                DataSet dstError = new DataSet();
                                objReportBase = new NordabexReportBaseForm(true);
                                // The same DataSet, holding a copy of the error table, is passed
                                // as both the report data and the limit set.
                                dstError.Tables.Add(dtbError.Copy());
                                objReportBase.GenerateReport(ControlEnumerations.ReportAction.Preview, dstError,
                                    Common.Utilities.GetReportDocument((int)ReportTypeEnum.ErrorMessageReport, NORDABEXInit.CompanyID), dstError);
                            }
                        }

                        break;
                    #endregion Statement
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a single row datatable containing the text entered in the comment box.
        /// </summary>
        private void GetComment()
        {
            // Clears and adds one row, so the Comments table always holds exactly one row after
            // this call, even for an empty comment. The box's MaxLength limits the text to 200
            // characters.
            dtbComment.Clear();
            DataRow objDataRow = this.dtbComment.NewRow();
            objDataRow["Comment"] = ltgComment.Text;
            this.dtbComment.Rows.Add(objDataRow);
        }

        /// <summary>
        /// Creates a single row datatable containing the value of the selected 
        /// company id from the company combo box.
        /// </summary>
        private void GetCompany()
        {
            // The row always carries CompanyID 0.
            dtbCompany.Clear();
            DataRow row = this.dtbCompany.NewRow();
            row["CompanyID"] = 0;
            this.dtbCompany.Rows.Add(row);
        }

        /// <summary>
        /// Creates a single row datatable containing the value of the currently 
        /// logged in user's user id and the value of today's date.
        /// </summary>
        private void GetAltered()
        {
            // DateTime.Today has no time part, so DateAltered is midnight of the current day.
            dtbAltered.Clear();
            DataRow row = this.dtbAltered.NewRow();
            row["DateAltered"] = DateTime.Today;
            row["UserAltered"] = NORDABEXInit.UserIDNo;
            this.dtbAltered.Rows.Add(row);
        }

        /// <summary>
        /// Creates a single row datatable containing the value of the selected 
        /// action id from the action combo box.
        /// </summary>
        private void GetAction()
        {
            // Stores the selected action value as it stands in the Int32 ActionID column, one row
            // per call.
            dtbAction.Clear();
            DataRow row = this.dtbAction.NewRow();
            row["ActionID"] = lcgAction.ComboBoxSelectedValue;
            this.dtbAction.Rows.Add(row);
        }

        

        /// <summary>
        /// Creates a datatable containing the selected sort by option, 
        /// from the sort by combo box.
        /// </summary>
        private void GetSortBy()
        {
            // While the sort combo is disabled the table stays empty, so no SortBy row appears in
            // the XML.
            dtbSort.Clear();
            if (lcgSort.Enabled)
            {
                dtbSort.Clear();
                DataRow row = dtbSort.NewRow();
                row["OrderBy"] = lcgSort.ComboBoxSelectedValue;
                // OrderByDisplay is the first column of the selected bound row, so it depends on
                // the column order of the table from ListStatementSortBy.
                row["OrderByDisplay"] = ((DataRowView)lcgSort.ComboBoxSelectedItem).Row.ItemArray[0].ToString();
                dtbSort.Rows.Add(row);
            }
        }

        /// <summary>
        /// GetBillType() creates a datatable and enter the values of all the checked bill types into
        /// respective rows in the datatable.
        /// </summary>
        private void GetBillType()
        {
            // Adds one row per ticked type without clearing first, so it must run on a fresh
            // table. With no type ticked, the table stays empty.
            if (chkBillTypeFinal.Checked || chkBillTypeRegular.Checked || chkBillTypeFirst.Checked)
            {
                // This row is created up front but added only when Final is ticked, carrying 3.
                DataRow row = dtbBillStatus.NewRow();
                if (chkBillTypeFirst.Checked)
                {
                    DataRow rowFirst = dtbBillStatus.NewRow();
                    rowFirst["BillStatusID"] = 1;
                    this.dtbBillStatus.Rows.Add(rowFirst);
                }
                if (chkBillTypeRegular.Checked)
                {
                    DataRow rowRegular = dtbBillStatus.NewRow();
                    rowRegular["BillStatusID"] = 2;
                    this.dtbBillStatus.Rows.Add(rowRegular);
                }
                if (chkBillTypeFinal.Checked)
                {
                    row["BillStatusID"] = 3;
                    this.dtbBillStatus.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// GetStatementDate() creates a datatable and enters the value of all the statement Due date and 
        /// optional date into the table.
        /// </summary>
        private void GetStatementDate()
        {
            // Clears and adds one row holding the statement, due and optional dates as the pickers
            // show them.
            dtbStatementDate.Clear();
            DataRow row = dtbStatementDate.NewRow();
            row["StmtDate"] = ldpStatementDate.DatePickerValue;
            row["DueDate"] = ldpStatementDueDate.DatePickerValue;
            row["StmtDate2"] = ldpStatementOptionalDate.DatePickerValue;
            this.dtbStatementDate.Rows.Add(row);
        }

        /// <summary>
        /// GetStatementFromToDate() creates a datatable and enters the value of statement from and to date into 
        /// the table.
        /// </summary>
        private void GetStatementFromToDate()
        {
            // Clears and adds one row with the From and To dates. IsValidData has already rejected
            // a To date before From.
            dtbFromToDate.Clear();
            DataRow row = this.dtbFromToDate.NewRow();
            row["StmtDateFrom"] = ldpStatementFromDate.DatePickerValue;
            row["StmtDateThrough"] = ldpStatementToDate.DatePickerValue;
            this.dtbFromToDate.Rows.Add(row);
        }

        /// <summary>
        /// Creates a datatable containing a single row of the style of statement printing
        /// </summary>
        private void GetPrintOptions()
        {
            // Always adds exactly one row. Each flag becomes true only when its box is both
            // enabled and ticked; otherwise it stays DBNull rather than false.
            dtbPrintOptions.Clear();
            DataRow row = dtbPrintOptions.NewRow();
            // Example: Zero balance ticked but disabled by the current layout leaves IsZeroBalance
            // null, so the tick does not reach the server through this table.
            if (chkIncludeZeroBalance.Enabled)
            {
                if (chkIncludeZeroBalance.Checked)
                {
                    row["IsZeroBalance"] = true;
                }
            }
            if (chkIncludeCreditBalance.Enabled)
            {
                if (chkIncludeCreditBalance.Checked)
                {
                    row["IsCreditBalance"] = true;
                }
            }
            if (chkIncludeAutoPayment.Enabled)
            {
                if (chkIncludeAutoPayment.Checked)
                {
                    row["IsAutoPayment"] = true;
                }
            }
            if (chkIncludeSuppressedStatements.Enabled)
            {
                if (chkIncludeSuppressedStatements.Checked)
                {
                    row["IsSuppressed"] = true;
                }
            }
            if (chkPrintDuplicate.Enabled)
            {
                if (chkPrintDuplicate.Checked)
                {
                    row["IsDuplicate"] = true;
                }
            }
            if (chkPrintEmail.Enabled)
            {
                if (chkPrintEmail.Checked)
                {
                    row["IsEmail"] = true;
                }
            }
            if (chkPrintAddress.Enabled)
            {
                if (chkPrintAddress.Checked)
                {
                    row["IsCertifyAddress"] = true;
                }
            }
            // SortByID is filled only while the sort combo is enabled, mirroring GetSortBy.
            if (lcgSort.Enabled)
            {
                row["SortByID"] = lcgSort.ComboBoxSelectedValue;
            }

            // The single row is added after all flags are set. Running this twice without clearing
            // never doubles it, because the table is cleared at the start.
            dtbPrintOptions.Rows.Add(row);
        }

        /// <summary>
        /// GetAutoPayOnly() function creates a datatable and accepts the AutoPayment selection value specified 
        /// by the user.
        /// </summary>
        private void GetAutoPayOnly()
        {
            // Clears first, so an unticked box leaves the table empty and sends no row.
            dtbAutoPayOnly.Clear();

            if (chkPrintAutoPayOnly.Checked)
            {
                DataRow PayBy = dtbAutoPayOnly.NewRow();

                // The row holds the literal text "IS NOT NULL" in RecurPayID. This table's name,
                // tblRecurringPayment, is how the row appears in the XML.
                PayBy["RecurPayID"] = "IS NOT NULL";

                this.dtbAutoPayOnly.Rows.Add(PayBy);
            }
        }

        /// <summary>
        /// Pre-populates the Sort By combo box from the sort constants
        /// located in the application settings
        /// </summary>
        private void PrePopulateCombo()
        {
            // Both combos are bound from server lists. A failure is shown here and not passed on,
            // so PreLoadData carries on with whatever was bound.
            try
            {
                // Fetch the report sorting options from processutils web service
                DataTable dtbSortBy = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListStatementSortBy());

                // Set the datasource for the sortby combobox
                lcgSort.ComboBoxDisplayMember = "CONST_NAME";
                // The display and value members are set before DataSource, so the combo binds to
                // CONST_NAME and CONST_VAL from the start.
                lcgSort.ComboBoxValueMember = "CONST_VAL";
                lcgSort.ComboBoxDataSource = dtbSortBy;

                // The action list is bound the same way. Its CONST_VAL values are the numbers the
                // layout handlers and Process switch on.
                DataTable dtbProcessActions = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.ListStatementAction());
                lcgAction.ComboBoxDisplayMember = "CONST_NAME";
                lcgAction.ComboBoxValueMember = "CONST_VAL";
                lcgAction.ComboBoxDataSource = dtbProcessActions;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// CreateTables() function creates datatables and defines their columns with respective datatypes.
        /// </summary>
        private void CreateTables()
        {
            #region dtbBillStatus
            //BillStatus
            dtbBillStatus = new DataTable("tblBillStatus");
            // tblBillStatus takes one Int32 row per ticked bill type.
            dtbBillStatus.Columns.Add("BillStatusID", typeof(Int32));
            #endregion dtbBillStatus

            #region dtbRecurringPaymentToken
            //Recurring Payment
            dtbRecurringPaymentToken = new DataTable("tblRecurringPayment");
            dtbRecurringPaymentToken.Columns.Add("RecurPayID");
            #endregion dtbRecurringPaymentToken

            #region dtbStatementDate
            // Statement
            dtbStatementDate = new DataTable("Statement");
            // The Statement table holds StmtDate, DueDate and StmtDate2 from the statement, due
            // and optional pickers.
            dtbStatementDate.Columns.Add("StmtDate", typeof(System.DateTime));
            dtbStatementDate.Columns.Add("DueDate", typeof(System.DateTime));
            dtbStatementDate.Columns.Add("StmtDate2", typeof(System.DateTime));
            #endregion dtbStatementDate

            #region dtbFromToDate
            // Statement
            dtbFromToDate = new DataTable("tblStatement");
            // tblStatement holds the From and To dates as StmtDateFrom and StmtDateThrough.
            dtbFromToDate.Columns.Add("StmtDateFrom", typeof(System.DateTime));
            dtbFromToDate.Columns.Add("StmtDateThrough", typeof(System.DateTime));
            #endregion dtbFromToDate

            #region dtbComment
            // Satatement
            dtbComment = new DataTable("Comments");
            // Comments has one string column, filled by GetComment.
            dtbComment.Columns.Add("Comment", Type.GetType("System.String"));
            #endregion dtbComment

            #region dtbAltered
            //Altered
            dtbAltered = new DataTable("Altered");
            // Altered records today's date and the current user ID.
            dtbAltered.Columns.Add("DateAltered", typeof(System.DateTime));
            dtbAltered.Columns.Add("UserAltered", typeof(System.Int32));
            #endregion dtbAltered

            #region dtbAction
            //Action
            dtbAction = new DataTable("Action");
            // Action carries the selected action as an Int32 ActionID.
            dtbAction.Columns.Add("ActionID", typeof(Int32));
            #endregion dtbAction

            #region dtbCompany
            //Company
            dtbCompany = new DataTable("Company");
            // Company carries the CompanyID written by GetCompany.
            dtbCompany.Columns.Add("CompanyID", typeof(Int32));
            #endregion dtbCompany

            #region dtbPrintOptions
            //Statement
            dtbPrintOptions = new DataTable("PrintOptions");
            // The PrintOptions columns are nullable bools. GetPrintOptions fills only the ones
            // that are ticked and enabled.
            dtbPrintOptions.Columns.Add("IsCreditBalance", typeof(bool));
            dtbPrintOptions.Columns.Add("IsZeroBalance", typeof(bool));
            dtbPrintOptions.Columns.Add("IsAutoPayment", typeof(bool));
            dtbPrintOptions.Columns.Add("IsDuplicate", typeof(bool));
            dtbPrintOptions.Columns.Add("IsEmail", typeof(bool));
            dtbPrintOptions.Columns.Add("IsCertifyAddress", typeof(bool));
            dtbPrintOptions.Columns.Add("IsSuppressed", typeof(bool));
            // SortByID is a string column, so the sort value goes in as text.
            dtbPrintOptions.Columns.Add("SortByID", typeof(string));
            #endregion dtbPrintOptions

            #region dtbAutoPayOnly
            //Recurring Payment
            dtbAutoPayOnly = new DataTable("tblRecurringPayment");
            // The auto-pay-only table holds a single string column, RecurPayID.
            dtbAutoPayOnly.Columns.Add("RecurPayID", typeof(String));
            #endregion dtbAutoPayOnly

            #region dtbSort
            //SortBy
            dtbSort = new DataTable("SortBy");
            // SortBy keeps both the sort value and its display text.
            dtbSort.Columns.Add("OrderBy", typeof(System.String));
            dtbSort.Columns.Add("OrderByDisplay", typeof(System.String));
            #endregion dtbSort

        }

        /// <summary>
        /// LockFormControls() disables or enables all of the form's enableable controls.
        /// </summary>
        /// <param name="state">denotes whether the form's controls are to be enabled or disabled</param>
        private void LockFormControls(bool state)
        {
            // false disables and true enables the form's controls through EnableControl.
            // PrepareReport and OnProcessComplete bracket their work with it.
            this.EnableControl(state);
        }

        /// <summary>
        /// Event handler for the combo box that stores the combo's current statement action type.
        /// The handler ensures that the components of the Statement Process form that exist for the
        /// selected action type are enabled and all other form components are disabled.
        /// </summary>
        private void cmgrAction_PositionChanged(System.Object sender, System.EventArgs e)
        {
            // FormLoad's first layout pass. It enables the Process button, bill types and
            // statement date and hides Export to OSG, then each action value turns groups on or
            // off. lcgAction_ComboBoxSelectedIndexChanged and btnProcess_EnabledChanged switch on
            // the same values, so changing one action's layout usually means updating all three.
            btnProcess.Enabled = true;
            grpBillType.EnableControl(true);
            this.ldpStatementDate.EnableControl(true);
            // Hidden by default. Only action 8 shows it again.
            SetExportToOSGVisibility(false);
			
            //=1 for generation C2C Statement
            switch (int.Parse((lcgAction.ComboBoxSelectedValue.ToString())))
            {
                // Print
                case 1:
                    // Print and OSG Print clear every include and print flag and leave the
                    // comment, statement date and bill types editable.
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    // The due date is editable only when no preferred date is configured.
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // OSG Print
                case 15:
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // Preview
                case 2:
                    // Preview opens the sort, print and include groups and the From and To dates,
                    // and locks the statement and due dates and the comment.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    break;
                // Auto Preview
                case 3:
                    // Auto Preview opens the same groups as Preview but keeps the comment editable
                    // and applies the preferred due date rule.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(true);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }

                    break;
                case 4:
                    // Suppressed statements are left as they were here unless bill suppression is
                    // not allowed.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    // Suppressed statements stay available only if bill suppression is allowed.
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;
                case 5:
                    // Here the Process button starts disabled and Duplicates starts ticked.
                    // lcgAction_ComboBoxSelectedIndexChanged enables the button for the same
                    // value.
                    btnProcess.Enabled = false;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(false);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = true;
                    chkPrintDuplicate.EnableControl(true);
                    chkPrintEmail.Checked = false;
                    chkPrintAutoPayOnly.Checked = false;
                    chkPrintAutoPayOnly.EnableControl(true);

                    break;
                case 6:
                    // Action 6 disables the Process button and every group, clearing all include
                    // and print flags.
                    btnProcess.Enabled = false;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    grpBillType.EnableControl(false);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;

                    break;
                case 7:
                    // Actions 7, 8 and 9 share a layout: sort and include open, print group
                    // closed, From and To editable.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    break;

                // Action 8 is the only one that may show Export to OSG, which also depends on
                // _canDoExportToOSG.
                case 8:
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    // Asks for the export box. SetExportToOSGVisibility still hides it unless the
                    // company may export externally.
                    SetExportToOSGVisibility(true);

                    break;

                case 9:
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 10:
                    // Action 10 clears and disables Suppressed statements regardless of bill
                    // suppression.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;

                    break;

                case 16:
                    // Action 16 turns off Duplicates, Certify address and Auto Pay Only while
                    // leaving the rest of the print group open.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    this.chkPrintDuplicate.EnableControl(false);
                    chkPrintDuplicate.Checked = false;
                    this.chkPrintAddress.EnableControl(false);
                    chkPrintAddress.Checked = false;
                    chkPrintAutoPayOnly.Checked = false;
                    chkPrintAutoPayOnly.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                default:
                    // Unknown actions disable the Process button and every group, bill types
                    // included.
                    btnProcess.Enabled = false;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    grpBillType.EnableControl(false);
                    this.ldpStatementDate.EnableControl(false);

                    break;
            }
        }

        /// <summary>
        /// Event handler called when the select form is changed. The event handler ensure that the 
        /// form enables only the relevant selected option.
        /// </summary>
        private void StatementProcess_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
        {
            //if the limit selection is report batch
            if (LimitOptionsSelectedValue == (Constants.RB_LIMIT_SELECTED))
            {
                // For report batch limits, the action layout runs first and the flags are cleared
                // after it, so the include and print groups end disabled whatever the action
                // enabled.
                lcgAction_ComboBoxSelectedIndexChanged();
                chkIncludeCreditBalance.Checked = false;
                chkIncludeZeroBalance.Checked = false;
                chkIncludeAutoPayment.Checked = false;
                chkIncludeSuppressedStatements.Checked = false;
                chkIncludeSuppressedStatements.Enabled = false;
                chkPrintEmail.Checked = false;
                chkPrintAddress.Checked = false;
                grpInclude.EnableControl(false);
                grpPrint.EnableControl(false);
            }
            //otherwise
            else
            {
                // Other limits enable both groups before the action layout, which may then disable
                // parts of them again.
                grpInclude.EnableControl(true);
                grpPrint.EnableControl(true);
                lcgAction_ComboBoxSelectedIndexChanged();

                // Bill suppression not allowed overrides any action that opened Suppressed
                // statements.
                if (!NORDABEXInit.WillAllowBillSuppression)
                {
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Event handler called when the selected action changes. Enables the components
        /// of the form that apply to the selected action and disables the others.
        /// </summary>
        private void lcgAction_ComboBoxSelectedIndexChanged()
        {
            // Sets the base state first: Process on, bill types and statement date on, Mark as
            // printed hidden and Export to OSG hidden. Each case then adjusts that state for the
            // chosen action.
            btnProcess.Enabled = true;
            grpBillType.EnableControl(true);
            this.ldpStatementDate.EnableControl(true);
            // Mark as printed is shown again only for actions 4, 5, 6, 8, 13 and 16.
            chkSetAsPrinted.Visible = false;
            // Hiding the export box here also resets the export type to None through its
            // VisibleChanged handler when the box was shown.
            SetExportToOSGVisibility(false);
            
            //=1 for generation C2C Statement
            switch (int.Parse((lcgAction.ComboBoxSelectedValue.ToString())))
            {
                // Print
                case 1:
                    // Print and OSG Print clear all include and print flags and leave only the
                    // comment, dates and bill types editable.
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    // Only actions 1 and 15 enable the optional date. Every other case here
                    // disables it.
                    ldpStatementOptionalDate.EnableControl(true);
                    // The due date is editable only when no preferred date is configured.
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // OSG Print
                case 15:
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    ldpStatementOptionalDate.EnableControl(true);
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // Preview
                case 2:
                    // Here Preview leaves the print group disabled, while
                    // cmgrAction_PositionChanged enables it for the same value.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    grpBillType.EnableControl(true);
                    ldpStatementOptionalDate.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    break;
                // Auto Preview
                case 3:
                    // Auto Preview keeps the comment editable, unlike Preview, and applies the
                    // preferred due date rule.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(true);
                    ldpStatementOptionalDate.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }

                    break;
                // Export
                case 4:
                    // check if modal lock
                    if (objReportBase != null && !objReportBase.ReportLaunched)
                    {
                        // A report form that exists but has not launched keeps the whole form
                        // locked instead of applying this action's layout.
                        this.LockFormControls(false);
                    }
                    else
                    {
                        // Without a pending report, the export layout opens sort, print and
                        // include and the From and To dates.
                        lcgSort.EnableControl(true);
                        grpPrint.EnableControl(true);
                        grpInclude.EnableControl(true);
                        ldpStatementDate.EnableControl(false);
                        ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        ltgComment.EnableControl(false);
                        ldpStatementOptionalDate.EnableControl(false);
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            chkIncludeSuppressedStatements.Checked = false;
                            chkIncludeSuppressedStatements.Enabled = false;
                        }
                    }

                    // Mark as printed is shown for action 4 in both branches.
                    chkSetAsPrinted.Visible = true;
                    break;
                // Export Preview
                case 11:
                    // check if modal lock
                    if (objReportBase != null && !objReportBase.ReportLaunched)
                    {
                        // Action 11 applies the same lock check as action 4 but keeps Mark as
                        // printed hidden.
                        this.LockFormControls(false);
                    }
                    else
                    {
                        lcgSort.EnableControl(true);
                        grpPrint.EnableControl(true);
                        grpInclude.EnableControl(true);
                        ldpStatementDate.EnableControl(false);
                        ldpStatementDueDate.EnableControl(false);
                        ldpStatementFromDate.EnableControl(true);
                        ldpStatementToDate.EnableControl(true);
                        ltgComment.EnableControl(false);
                        ldpStatementOptionalDate.EnableControl(false);
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            chkIncludeSuppressedStatements.Checked = false;
                            chkIncludeSuppressedStatements.Enabled = false;
                        }
                    }
                    break;
                // Zipcode Totals
                case 5:
                    // Zip code totals keep Duplicates ticked and Certify address off and disabled.
                    // The statement date, due date and sort are locked.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(true);
                    chkPrintAddress.Checked = false;
                    // Certify address is turned off explicitly, so PrepareReport does not run the
                    // CASS dialogs for zip code totals from this layout.
                    chkPrintAddress.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkSetAsPrinted.Visible = true;
                    // Duplicates starts ticked, which PrepareReport sends as DuplicateForContacts
                    // 1.
                    chkPrintDuplicate.Checked = true;
                    chkPrintDuplicate.EnableControl(true);
                    chkPrintAutoPayOnly.Checked = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    break;

                // Pre-Certified Customers
                case 6:
                    // Action 6 opens sort and include, keeps print closed and shows Mark as
                    // printed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    chkSetAsPrinted.Visible = true;
                    break;

                // Suppressed
                case 7:
                    // Actions 7 and 14 open the print group with Certify address and Duplicates
                    // explicitly enabled.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    chkPrintAddress.EnableControl(true);
                    chkPrintDuplicate.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                // Edit
                case 12:
                    // Action 12 shares the sort, include and date layout of the export actions,
                    // with the print group closed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 8:
                    // Action 8 opens the print group with Duplicates and E-mail cleared, and may
                    // show Export to OSG.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);

                    // The print group ends enabled for this action, with Duplicates and E-mail
                    // cleared.
                    grpPrint.EnableControl(true);
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    chkSetAsPrinted.Visible = true;
                    // Asks for the export box. It appears only when _canDoExportToOSG is true.
                    SetExportToOSGVisibility(true);
                    break;

                case 13:
                    // Action 13 keeps the print group closed and shows Mark as printed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    chkSetAsPrinted.Visible = true;
                    break;

                case 9:
                    // Action 9 ends with the print group enabled and Duplicates and E-mail
                    // cleared, but shows no Mark as printed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    grpPrint.EnableControl(true);
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 10:
                    // Action 10 always clears and disables Suppressed statements.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;

                    break;

                case 14:
                    // Action 14 matches action 7's layout.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    chkPrintAddress.EnableControl(true);
                    chkPrintDuplicate.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 16:
                    // Action 16 disables sort, Duplicates, Certify address and Auto Pay Only, and
                    // shows Mark as printed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    // These boxes are disabled without being cleared here, so GetPrintOptions
                    // ignores any existing tick because the box is disabled.
                    this.chkPrintDuplicate.EnableControl(false);
                    this.chkPrintAddress.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);
                    chkPrintAutoPayOnly.Checked = false;
                    chkPrintAutoPayOnly.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    chkSetAsPrinted.Visible = true;

                    break;

                default:
                    // Unknown actions disable the Process button and every group, including the
                    // optional date.
                    btnProcess.Enabled = false;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    grpBillType.EnableControl(false);
                    this.ldpStatementDate.EnableControl(false);
                    ldpStatementOptionalDate.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;
            }

            //if the limit options is report batch
            if (LimitOptionsSelectedValue == (Constants.RB_LIMIT_SELECTED))
            {
                // Report batch overrides whatever the case set: include and print flags are
                // cleared and their groups disabled.
                chkIncludeCreditBalance.Checked = false;
                chkIncludeZeroBalance.Checked = false;
                chkIncludeAutoPayment.Checked = false;
                chkIncludeSuppressedStatements.Checked = false;
                chkIncludeSuppressedStatements.Enabled = false;
                chkPrintEmail.Checked = false;
                chkPrintAddress.Checked = false;
                grpInclude.EnableControl(false);
                grpPrint.EnableControl(false);
                // Example: with action 4 or 5 under report batch, Duplicates is set enabled; with
                // any other action it is disabled.
                chkPrintDuplicate.EnableControl((int.Parse((lcgAction.ComboBoxSelectedValue.ToString())) == 4) || (int.Parse((lcgAction.ComboBoxSelectedValue.ToString())) == 5));
            }

            // Every action change ticks Mark as printed again, even while the box is hidden.
            // Process still passes its value to the export and statement calls.
            chkSetAsPrinted.Checked = true;
            chkSetAsPrinted.EnableControl(true);
        }

        /// <summary>
        /// Event handler for the form when the preview button is enabled/disabled. 
        /// Routine ensure the sort read-only option in the form is enabled/disabled depending
        /// with the preview option.
        /// </summary>
        private void btnProcess_EnabledChanged(System.Object sender, System.EventArgs e)
        {
            // Runs whenever btnProcess.Enabled changes, including when the action handlers set it.
            // Its cases repeat much of the action layout, and where they differ, whichever handler
            // runs last decides.
            grpBillType.EnableControl(true);
            //=1 for generation C2C Statement
            switch (int.Parse((lcgAction.ComboBoxSelectedValue.ToString())))
            {
                // Print
                case 1:
                    // Print and OSG Print clear every include and print flag here as well.
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // OSG Print
                case 15:
                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    ltgComment.EnableControl(true);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // preview
                case 2:
                    // Setting Enabled to true can raise this handler again if the button was
                    // disabled. The second pass finds the button already enabled, so it does not
                    // raise the event again.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    break;
                // auto preview
                case 3:
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(true);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAutoPayOnly.EnableControl(true);
                    if (intPreferredDateID == -1)
                    {
                        ldpStatementDueDate.EnableControl(true);
                    }
                    else
                    {
                        ldpStatementDueDate.EnableControl(false);
                    }
                    break;
                // export
                case 4:
                    // Export opens sort, print, include and the From and To dates, and keeps Close
                    // usable.
                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    ltgComment.EnableControl(false);
                    // Actions 4 and 5 enable the Close button here.
                    this.btnClose.Enabled = true;

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;
                // Zipcode Totals
                case 5:
                    // Zip code totals lock bill types, unlike the action handler's layout for the
                    // same value.
                    this.btnClose.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    // Bill types disabled here take effect only when this handler runs after the
                    // action handler.
                    grpBillType.EnableControl(false);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintDuplicate.EnableControl(true);
                    chkPrintAutoPayOnly.EnableControl(true);

                    break;
                // Pre-Certified Customers
                case 6:
                    // Action 6 here closes sort, print and include and clears all flags, while the
                    // action handler opens sort and include.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;

                    break;
                // suppressed
                case 7:
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }
                    break;
                // Edit
                case 8:
                    // Action 8 here clears Certify address, Duplicates and E-mail and keeps the
                    // print group closed.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 13:
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 9:
                    // Action 9 also clears the credit, zero and auto payment include flags.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;
                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                case 10:
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(true);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(true);
                    this.ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkIncludeAutoPayment.Checked = false;
                    chkIncludeCreditBalance.Checked = false;
                    chkIncludeZeroBalance.Checked = false;
                    chkIncludeSuppressedStatements.Checked = false;
                    chkIncludeSuppressedStatements.Enabled = false;
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;

                    break;

                case 16:
                    // Action 16 clears the print boxes and Auto Pay Only and disables Auto Pay
                    // Only.
                    btnProcess.Enabled = true;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(true);
                    grpInclude.EnableControl(true);
                    ldpStatementDueDate.EnableControl(false);
                    ldpStatementFromDate.EnableControl(true);
                    ldpStatementToDate.EnableControl(true);
                    grpBillType.EnableControl(true);
                    ldpStatementDate.EnableControl(false);
                    ltgComment.EnableControl(false);
                    chkPrintAddress.Checked = false;
                    chkPrintDuplicate.Checked = false;
                    chkPrintEmail.Checked = false;

                    chkPrintAutoPayOnly.Checked = false;
                    chkPrintAutoPayOnly.EnableControl(false);

                    if (!NORDABEXInit.WillAllowBillSuppression)
                    {
                        chkIncludeSuppressedStatements.Checked = false;
                        chkIncludeSuppressedStatements.Enabled = false;
                    }

                    break;

                default:
                    // Setting Enabled to false raises this handler again only if the button was
                    // enabled. That pass lands in this same branch.
                    btnProcess.Enabled = false;

                    lcgSort.EnableControl(false);
                    grpPrint.EnableControl(false);
                    grpInclude.EnableControl(false);
                    ldpStatementDueDate.EnableControl(false);
                    this.ldpStatementFromDate.EnableControl(false);
                    this.ldpStatementToDate.EnableControl(false);
                    // Unlike the other handlers, the default case here leaves bill types enabled.
                    grpBillType.EnableControl(true);
                    this.ldpStatementDate.EnableControl(false);

                    break;
            }
        }

        /// <summary>
        /// Validates the input before moving on.
        /// </summary>
        /// <returns>true if validation passes, false otherwise.</returns>
        public override bool IsValidData()
        {
            try
            {
                bool blnValidateFlag = true;

                // If base validation fails, the method returns at once, so the date rules below
                // add no errors.
                if (!base.IsValidData())
                {
                    blnValidateFlag = false;
                    return (blnValidateFlag);
                }

                // Equal From and To dates pass; only a To date before From is an error.
                if (ldpStatementToDate.DatePickerValue < ldpStatementFromDate.DatePickerValue)
                {
                    SetError(ldpStatementToDate, UMS.Client.Utils.Globalization.GetMessage(((int)UMS.Client.Utils.Enumerations.ClientExceptionName.ToDateLtFromDate).ToString()));
                    blnValidateFlag = false;
                }

                // Example: a statement date of the 10th with a due date of the 10th fails for
                // Print and AutoPreview, which need a strictly later due date, but passes for
                // OSGPrint below, which only rejects an earlier one.
                if ((lcgAction.ComboBoxSelectedValue.ToString() == ((int)Enumerations.ProcessAction.Print).ToString()) || (lcgAction.ComboBoxSelectedValue.ToString() == ((int)Enumerations.ProcessAction.AutoPreview).ToString()))
                {
                    if (ldpStatementDueDate.DatePickerValue <= ldpStatementDate.DatePickerValue)
                    {
                        SetError(ldpStatementDueDate, UMS.Client.Utils.Globalization.GetMessage(((int)UMS.Client.Utils.Enumerations.ClientExceptionName.DueDtLtStmtDt).ToString()));
                        blnValidateFlag = false;
                    }
                }

                // OSGPrint uses a different message from Print for its due date check.
                if (lcgAction.ComboBoxSelectedValue.ToString() == ((int)Enumerations.ProcessAction.OSGPrint).ToString())
                {
                    if (ldpStatementDueDate.DatePickerValue < ldpStatementDate.DatePickerValue)
                    {
                        SetError(ldpStatementDueDate, UMS.Client.Utils.Globalization.GetMessage(((int)UMS.Client.Utils.Enumerations.ClientExceptionName.PaymentDateLtStatementDate).ToString()));
                        blnValidateFlag = false;
                    }
                }

                // All rules are checked before returning, so every failing picker gets its error
                // at once.
                return (blnValidateFlag);
            }
            catch (Exception generalException)
            {
                // Any exception during validation is shown and counts as invalid.
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion Protected Class Methods

        #region Private Class Methods  

        /// <summary>
        /// When the form is closing, call into the reporting MDI and
        /// close it down if it's open.
        /// </summary>
        private void StatementProcess_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closing is never cancelled here. An error while closing the report form is only
                // shown.
                if (objReportBase != null)
                {
                    objReportBase.OnClosing();
                }
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Statement

        /// <summary>
        /// Launches CASS certification Screen
        /// </summary>
        private void CertifyAddress(int reportQueryID)
        {
            // Asks the server for the customers to certify, filtered by the limit XML and the
            // current boxes and dates.
            DataTable objCustomer = new DataTable();
            // Call the GetCertifyAddress WS method to create a dataTable to be sent to CASS & USAT export file.
            objCustomer = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(objUtils => objUtils.ListCASSCertifyAddressData(ds.GetXml(),
                chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, 
                chkIncludeAutoPayment.Checked, chkPrintEmail.Checked, ldpStatementFromDate.DatePickerValue, 
                ldpStatementToDate.DatePickerValue, chkIncludeSuppressedStatements.Checked, 
                NORDABEXInit.WillAllowBillSuppression, reportQueryID, chkPrintDuplicate.Checked));
            // The returned customers get AccountNo, ExportContact and LocationNo columns if they
            // are missing, then a row holding only the ExportContact flag is inserted first.
            if (objCustomer.Rows.Count > 0)
            {
                if (!objCustomer.Columns.Contains("AccountNo"))
                {
                    objCustomer.Columns.Add("AccountNo");
                }

                if (!objCustomer.Columns.Contains("ExportContact"))
                {
                    objCustomer.Columns.Add("ExportContact");
                }
                if (!objCustomer.Columns.Contains("LocationNo"))
                {
                    objCustomer.Columns.Add("LocationNo");
                }

                // The new row has only ExportContact set. Every other column stays null.
                DataRow dr = objCustomer.NewRow();
                // ExportContact is 1 when Duplicates is ticked and 0 otherwise.
                dr["ExportContact"] = Convert.ToInt32(chkPrintDuplicate.Checked);
                objCustomer.Rows.InsertAt(dr, 0);

                // AcceptChanges marks the inserted row and the existing rows as unchanged before
                // the table goes to the dialog.
                objCustomer.AcceptChanges();
            }

            // More than one row means at least one customer besides the inserted flag row.
            // Example: one returned customer gives two rows and opens the dialog; none gives zero
            // rows and the message.
            if (objCustomer.Rows.Count > 1)
            {
                ExportCASSData objExpCass = new ExportCASSData();
                objExpCass.Customers = objCustomer;
                // The dialog's handlers copy its path, type, export result and processed records
                // back into this form as it closes.
                objExpCass.Closing += this.objExpCass_Closing;
                objExpCass.Closed += this.objExpCass_Closed;
                // The export dialog is told the communication activity is print.
                objExpCass.commPref = Shared.Models.Notifications.CommunicationActivity.Print;

                // ShowDialog is modal, so both close handlers have run before this method returns
                // to PrepareReport.
                objExpCass.ShowDialog(this);
            }
            else
            {
                // With no customers, blnAddressExported becomes false, so PrepareReport stops
                // without a report.
                blnAddressExported = false;
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.NoReportGrid),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Event handler for cassidy closing event.
        /// </summary>
        /// <remarks>
        /// Sets the export file name (strExportFileName) value with the saved file path (stored in Exportfrm)
        /// and saves the ApplicationType to be used in the subsequent import process.
        /// </remarks>
        private void objExpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((ExportCASSData)sender).Closing -= this.objExpCass_Closing;

                // Captured during Closing, so ImportCertifiedAddress has the path once the dialog
                // is gone.
                strExportFilePath = ((ExportCASSData)sender).FilePath;
                // Goes through the ApplicationType property, whose setter writes
                // strApplicationType.
                ApplicationType = ((ExportCASSData)sender).ApplicationType;
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Shows the certified address data import screen.
        /// </summary>
        private void ImportCertifiedAddress()
        {
            // Seeds the import dialog with the path, application type and processed records
            // captured from the export dialog. Its Closing handler sets blnAddressImported, which
            // PrepareReport checks once ShowDialog returns.
            ImportCASSData objImpCass = new ImportCASSData();
            objImpCass.ImportFilePath = strExportFilePath;
            objImpCass.ApplicationType = ApplicationType;
            // Passes on the records the export dialog returned in its Closed handler.
            objImpCass.ProcessedCassRecords = ProcessedCassRecords;
            objImpCass.Closing += this.objImpCass_Closing;
            objImpCass.ShowDialog(this);
        }

        /// <summary>
        /// Event handler for certified address data import form closing event. save imported/non import status.
        /// </summary>
        private void objImpCass_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((ImportCASSData)sender).Closing -= this.objImpCass_Closing;
                // The dialog's DataImported decides whether PrepareReport goes on to build the
                // report.
                blnAddressImported = ((ImportCASSData)sender).DataImported;
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, Common.CustomMessage.Get(generalException), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler for certify address data export form closed event. 
        /// </summary>
        private void objExpCass_Closed(object sender, System.EventArgs e)
        {
            ((ExportCASSData)sender).Closed -= this.objExpCass_Closed;
            // Read on Closed, after Closing has stored the path and type. PrepareReport needs this
            // flag and ImportCertifiedAddress needs the records.
            blnAddressExported = ((ExportCASSData)sender).DataExported;
            // Stored through the ProcessedCassRecords property for the import dialog.
            ProcessedCassRecords = ((ExportCASSData)sender).ProcessedCassRecords;
        }

        /// <summary>
        /// Gets the DataSet that contains two tabled used for Statement Report and Totals Report.
        /// </summary>
        /// <returns>  This DataSet that contains two tabled used for Statement Report and Totals Report. </returns>
        private DataSet GetReportData(int reportQueryID)
        {
            // Adjusted figures are requested only when the action is EditPreview or ExportPreview.
            bool blnPreviewAdjusted = false;
            if (int.Parse((lcgAction.ComboBoxSelectedValue.ToString())) == ((int)Enumerations.ProcessAction.EditPreview) || int.Parse((lcgAction.ComboBoxSelectedValue.ToString())) == ((int)Enumerations.ProcessAction.ExportPreview))
            {
                blnPreviewAdjusted = true;
            }

            // Under report batch limits the boxes are ignored. Credit, zero, auto payment and
            // duplicates are sent as true, e-mail and suppressed as true, and bill suppression
            // permission and auto-pay-only as false.
            if (LimitOptionsSelectedValue == Constants.RB_LIMIT_SELECTED)
            {
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetStatementReportData((int)ReportTypeEnum.NewC2CStatement, NORDABEXInit.CompanyID, ds.GetXml(), true, true, true, true, blnPreviewAdjusted, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, reportQueryID, 
                    true, true, false, false));
            }
            else
            {
                // Otherwise the boxes and WillAllowBillSuppression are sent in the same positions.
                // The arguments are positional, so their order must match GetStatementReportData
                // exactly.
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetStatementReportData((int)ReportTypeEnum.NewC2CStatement, NORDABEXInit.CompanyID, ds.GetXml(), chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkPrintDuplicate.Checked, blnPreviewAdjusted, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, reportQueryID, chkPrintEmail.Checked,  chkIncludeSuppressedStatements.Checked, NORDABEXInit.WillAllowBillSuppression, chkPrintAutoPayOnly.Checked));
            }
        }

        /// <summary>
        /// Gets the DataSet that contains two tabled used for Zip Code Totals Report and Totals Report.
        /// </summary>
        /// <returns>  This DataSet that contains two tabled used for Zip Code Totals Report and Totals Report. </returns>
        private DataSet GetZipCodeTotalsData(int reportQueryID)
        {
            // Here the adjusted flag is always false and the e-mail flag comes before
            // reportQueryID, unlike GetStatementReportData. Under report batch, e-mail,
            // suppressed, bill suppression permission and auto-pay-only are all false.
            if (LimitOptionsSelectedValue == Constants.RB_LIMIT_SELECTED)
            {
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForZipCodeTotals((int)ReportTypeEnum.NewC2CZipCodeTotals, NORDABEXInit.CompanyID, ds.GetXml(), true, true, true, true, false, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, false, reportQueryID, false, false, false));
            }
            else
            {
                // Outside report batch the boxes are sent in this method's own order: e-mail
                // before the query ID, then suppressed, permission and auto-pay-only.
                return RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportDataForZipCodeTotals((int)ReportTypeEnum.NewC2CZipCodeTotals, NORDABEXInit.CompanyID, ds.GetXml(), chkIncludeCreditBalance.Checked, chkIncludeZeroBalance.Checked, chkIncludeAutoPayment.Checked, chkPrintDuplicate.Checked, false, ldpStatementFromDate.DatePickerValue, ldpStatementToDate.DatePickerValue, chkPrintEmail.Checked, reportQueryID, chkIncludeSuppressedStatements.Checked, NORDABEXInit.WillAllowBillSuppression, chkPrintAutoPayOnly.Checked));
            }
        }


        /// <summary>
        /// Keeps a configured preferred due date in step with the statement date. Each change makes
        /// one server call, and this handler does not catch errors from it.
        /// </summary>
        private void ldpStatementDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            //Check if there was a value
            if (intPreferredDateID != -1)
            {
                // Set the date, because it was a configured value
                ldpStatementDueDate.DatePickerValue = RemoteObjects.Invoke<ICompany, DateTime>(
                    objCompany => objCompany.GetStatementPreferredDate(intPreferredDateID, ldpStatementDate.DatePickerValue));
            }
        }
        #endregion Statement

        /// <summary>
        /// Auto Pay Only implies including auto payment customers. Ticking it forces that box on
        /// and locks it; unticking unlocks it but leaves it ticked.
        /// </summary>
        public void chkPrintAutoPayOnly_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // GetPrintOptions and the server calls therefore always see IsAutoPayment true while
            // Auto Pay Only is ticked.
            if (chkPrintAutoPayOnly.Checked)
            {
                chkIncludeAutoPayment.Checked = true;
                chkIncludeAutoPayment.Enabled = false;
            }
            else
            {
                chkIncludeAutoPayment.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the export box only when asked and allowed by _canDoExportToOSG. The action combo
        /// narrows from 278 to 175 to make room for the box beside it, and the combo group is
        /// resized to the new width.
        /// </summary>
        private void SetExportToOSGVisibility(bool visible)
        {
            // A request to show the box is ignored when the company may not export externally.
            if (visible && _canDoExportToOSG)
            {
                chkExportToOSG.Visible = true;
                // Example: at x 10 with width 175 the combo ends at x 185, left of the export box
                // at x 200.
                lcgAction.ComboBoxWidth = 175;
            }
            else
            {
                chkExportToOSG.Visible = false;
                lcgAction.ComboBoxWidth = 278;
            }

            // The height of 37 matches the designer size. Changing Visible above raises
            // ChkExportToOSG_ValueChanged, so hiding a shown box resets the export type to None.
            lcgAction.Size = new System.Drawing.Size(lcgAction.ComboBoxWidth, 37);
        }

        /// <summary>
        /// Bound to both VisibleChanged and CheckedChanged, so the export type follows either
        /// change. Control.Visible reads false while a parent is hidden, so OSG is chosen only
        /// while the box is actually shown and ticked.
        /// </summary>
        private void ChkExportToOSG_ValueChanged(object sender, EventArgs e)
        {
            // Example: box shown and ticked gives OSG. Unticking it or switching to another action
            // that hides it gives None.
            if (chkExportToOSG.Visible && chkExportToOSG.Checked)
            {
                _externalBillExportType = ExternalBillExportType.OSG;
            }
            else
            {
                _externalBillExportType = ExternalBillExportType.None;
            }
        }
        #endregion Private Class Methods

    }
}
