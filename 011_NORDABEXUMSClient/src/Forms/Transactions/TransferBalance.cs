/*
 * Windows Forms process form that moves balances, and optionally deposits, from one customer and
 * location to another. Each side is chosen by typing a number, which is searched when the box
 * loses focus, or through a lookup dialog. SetSearchResult checks the record, fills that side and
 * sets its IDs, and once all four IDs are set PopulateGrid loads the services the user ticks and
 * maps. Process runs Save, which rechecks eligibility and sends a one-row XML dataset to the
 * server, then may start a post-and-create statement run that OnProcessCompleted finishes. The ID
 * properties, the four changed flags and dtbSearchResult are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Windows.Forms.Integration;
using NORDABEX.UMS.Client.Common.Controls.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Process members such as ProcessButton, WillProcess, StartProcessEx, UpgradeToProcessEx,
    /// Downgrade and OnProcessCompleted are used here but not declared in this class; this class
    /// supplies the validation, the save and the handling of each run's result.
    /// </summary>
    public class TransferBalance : NordabexBaseProcessForm
    {
        /// <summary>
        /// Selects which side a clear, search or result applies to: OLD is the source customer and
        /// location, NEW the destination. BOTH reaches only ClearDetails and, through it,
        /// ClearBindings, and resets both sides at once. NEW and BOTH take the implicit values 1
        /// and 2.
        /// </summary>
        enum CustomerType
        {
            OLD = 0,
            NEW,
            BOTH
        }

        #region "Class Level Variables"
        /// <summary>
        /// Source side group; FormLoad disables it as a whole when the old customer is preset by a
        /// search-form caller and accepted.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpOldCustomerLocation;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNewCustomerLocation;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTransferBalance;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnShowLocationList;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgLocationAdrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnShowAccountList;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgCustomerName;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNewLocationNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnNewShowLocationList;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgNewLocationAdrs;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNewAccountNo;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnNewShowAccountList;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgNewCustomerName;

        /// <summary>
        /// Grid of services to transfer; it is bound either to an empty table built from its table
        /// style or to the services table returned by PopulateGrid.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdTransferBalance;
        /// <summary>
        /// Services table behind the grid after PopulateGrid. Save and IsValidData read its
        /// Transfer, Balance, ServiceLocationID, DestServiceLocationID and Version_No columns.
        /// Until PopulateGrid runs it is the column-less table made in PreLoadData.
        /// </summary>
        private DataTable dtbBalanceTransferServices;
        /// <summary>
        /// Each changed flag is set by its number box's TextBoxTextChanged handler and cleared
        /// after a search or a clear. The Leave handlers only search when the matching flag is set,
        /// so tabbing through an unedited box does not query the server. PopulateSearch also reads
        /// the account flags to pick which lookup dialog to open.
        /// </summary>
        private Boolean blnOldAccountNoChanged;
        private Boolean blnOldLocationNoChanged;
        private Boolean blnNewAccountNoChanged;
        private Boolean blnNewLocationNoChanged;
        /// <summary>
        /// 1 when the accounting interface is licensed and not expired at save time, else 0; Save
        /// copies it into the CreateGlEntry header column.
        /// </summary>
        private Int32 intWillCreateGlEntries;

        /// <summary>
        /// Last customer and location rows fetched from the server or a lookup dialog.
        /// SetSearchResult reads only its first row, so every caller loads it first; IsValidData
        /// overwrites it with fresh details for each side.
        /// </summary>
        private DataTable dtbSearchResult;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTransferDate;

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgDepositOwed;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgDepositHolding;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpPostAndCreate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCreateMiscStatement;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpMiscStatementDueDate;
        /// <summary>
        /// Whether statement communication is automatic for the company. Save fetches it only for
        /// post-and-create runs, and OnProcessCompleted reads it again to decide whether statements
        /// are sent.
        /// </summary>
        private bool enableAutomaticCustomerCommunication;
        /// <summary>
        /// Report list picked in Save before the transfer when automatic communication applies;
        /// OnProcessCompleted only sends statements when it is not null.
        /// </summary>
        private ReportList statementReportListSelection;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkTransferDeposit;
        /// <summary>
        /// Vertical shift the designer code applies to the grid and the post-and-create group. With
        /// the initial 0 the grid sits at y 96 with height 155 and the group at y 20. Field
        /// initializers run before the constructor body, so this value is already set when
        /// InitializeComponent reads it.
        /// </summary>
        private int postAndCreatePositionMod = 0;

        /// <summary>
        /// Report viewer shared by the error report in OnProcessCompleted and the posting totals
        /// report. SetParams reads its Report, so it must refer to the viewer that raised
        /// SetParameters.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Dataset returned by the server transfer. GetBillingLimits reads its tblTranMaster table,
        /// so post-and-create can only start after Save has stored it.
        /// </summary>
        private DataSet createdTranMasters;
        /// <summary>
        /// Hosts the help link control that the constructor adds to the post-and-create group.
        /// </summary>
        private ElementHost _externalLinkHelper;
        /// <summary>
        /// Deposits of the preset old customer and location, loaded only in FormLoad's search-form
        /// path. In the other path it stays null and FormLoad does not touch the transfer-deposit
        /// box, which keeps its designer state.
        /// </summary>
        private ModelCollection<DepositMasterEx> _Deposits;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls and makes the grid editable so the Transfer boxes and To Service
        /// combos can change. It then adds the help link to the post-and-create group.
        /// </summary>
        public TransferBalance()
        {
            //Required for Windows Form Designer support
            InitializeComponent();
            grdTransferBalance.ReadOnly = false;
            // The null-conditional chain turns a missing remote settings object into a null link
            // address instead of an exception.
            _externalLinkHelper = ExternalHelpLinkControl.CreateWinFormsControl(NORDABEX.UMS.Shared.Settings.RemoteSettingsManager.GetRemoteSettings()?.Zendesk.MiscellaneousTransactionsUri);
            _externalLinkHelper.Location = new System.Drawing.Point(257, 5);
            _externalLinkHelper.TabIndex = 30;
            _externalLinkHelper.TabStop = false;
            _externalLinkHelper.Size = new System.Drawing.Size(24, 24);
            // Placed at x 257 inside the 283-pixel-wide post-and-create group, so the 24-pixel
            // link ends at x 281, next to the group's right edge.
            grpPostAndCreate.Controls.Add(_externalLinkHelper);
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the components created with it in
        /// InitializeComponent, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Properties

        /// <summary>
        /// Source customer ID; 0 means not chosen. SetSearchResult sets it and ClearDetails resets
        /// it. A caller may set it together with OldLocationID before showing the form when
        /// IsFromTransferSearchForms is true. Every check in this class treats a nonzero ID pair as
        /// a chosen side.
        /// </summary>
        public int OldCustomerID { get; set; } = 0;

        public int OldLocationID { get; set; } = 0;

        /// <summary>
        /// Destination customer ID, 0 until SetSearchResult accepts a new-side record; PopulateGrid
        /// only runs once this and the three other IDs are nonzero.
        /// </summary>
        public int NewCustomerID { get; set; } = 0;

        public int NewLocationID { get; set; } = 0;

        /// <summary>
        /// This properity is to declare search performed from search form
        /// Reason : We are fethching transfer balance data on form load based on old cutomer and loacation
        /// If form is open from search forms then we have to check isonarrangement again 
        /// we are not required to pass old values between forms
        /// </summary>

        public Boolean IsFromTransferSearchForms { get; set; } = false;

        /// <summary>
        /// True only when the user can delete under both the miscellaneous transactions and
        /// post-and-create activities and the company option allows it. It sets the post-and-create
        /// group's visibility and decides whether ValidateMiscStatement checks the due date.
        /// </summary>
        private bool AllowMiscStatementPostAndCreate
        {
            get { return (AccessHelper.CanDelete(UMSActivity.MiscellaneousTransactions) && AccessHelper.CanDelete(UMSActivity.PostAndCreateStatements) && CompanyOptions.Instance.AllowMiscStmtPostCreate); }
        }

        /// <summary>
        /// Because of the null-conditional and ?? false, reading this before the check box exists
        /// gives false instead of throwing. Otherwise it needs the permission rule and a ticked
        /// box.
        /// </summary>
        private bool IsMiscStatementPostAndCreate
        {
            get { return AllowMiscStatementPostAndCreate && (this.chkCreateMiscStatement?.Checked ?? false); }
        }

        #endregion

        #region Web Designer generated code

        /// <summary>
        /// Designer layout: two 307x212 groups side by side for the old and new sides, and a
        /// transfer group below holding the date, deposit figures, deposit check box, grid and
        /// post-and-create group, plus the OK/Cancel group and progress bar. It also wires the
        /// number boxes' change and leave events and the lookup buttons. The post-and-create
        /// group's visibility is fixed here from AllowMiscStatementPostAndCreate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpOldCustomerLocation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowAccountList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgCustomerName = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowLocationList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgLocationAdrs = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.grpNewCustomerLocation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.ltgNewAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnNewShowAccountList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgNewCustomerName = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.ltgNewLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnNewShowLocationList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgNewLocationAdrs = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.grpTransferBalance = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.ltgDepositHolding = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgDepositOwed = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ldpTransferDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grdTransferBalance = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(components);
            this.grpPostAndCreate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.chkCreateMiscStatement = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.ldpMiscStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.chkTransferDeposit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpOldCustomerLocation.SuspendLayout();
            this.grpNewCustomerLocation.SuspendLayout();
            this.grpTransferBalance.SuspendLayout();
            this.grpPostAndCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransferBalance)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(479, 504);
            this.ocgOKCancel.TabIndex = 160;
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.Visible = true;
            // 
            // grpOldCustomerLocation
            // 
            this.grpOldCustomerLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOldCustomerLocation.Controls.Add(this.ltgAccountNo);
            this.grpOldCustomerLocation.Controls.Add(this.btnShowAccountList);
            this.grpOldCustomerLocation.Controls.Add(this.ltgCustomerName);
            this.grpOldCustomerLocation.Controls.Add(this.ltgLocationNo);
            this.grpOldCustomerLocation.Controls.Add(this.btnShowLocationList);
            this.grpOldCustomerLocation.Controls.Add(this.ltgLocationAdrs);
            this.grpOldCustomerLocation.Location = new System.Drawing.Point(10, 10);
            this.grpOldCustomerLocation.Name = "grpOldCustomerLocation";
            this.grpOldCustomerLocation.Size = new System.Drawing.Size(307, 212);
            this.grpOldCustomerLocation.TabIndex = 1;
            this.grpOldCustomerLocation.TabStop = false;
            this.grpOldCustomerLocation.Tag = "grpOldCustomerLocation";
            this.grpOldCustomerLocation.Text = "Old customer & location";
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.LabelTabIndex = 1;
            this.ltgAccountNo.LabelText = "Customer No.";
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(262, 36);
            this.ltgAccountNo.TabIndex = 10;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxMaxLength = 12;
            this.ltgAccountNo.TextBoxTabIndex = 1;
            this.ltgAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgAccountNo_TextBoxTextChanged);
            this.ltgAccountNo.Leave += new System.EventHandler(this.ltgAccountNo_Leave);
            // 
            // btnShowAccountList
            // 
            this.btnShowAccountList.Location = new System.Drawing.Point(277, 35);
            this.btnShowAccountList.Name = "btnShowAccountList";
            this.btnShowAccountList.ParentElement = null;
            this.btnShowAccountList.SelectNextWhenDisabled = true;
            this.btnShowAccountList.Size = new System.Drawing.Size(20, 20);
            this.btnShowAccountList.TabIndex = 20;
            this.btnShowAccountList.Tag = "btnLookUp";
            this.btnShowAccountList.Text = "...";
            this.btnShowAccountList.Click += new System.EventHandler(this.btnShowAccountList_Click);
            // 
            // ltgCustomerName
            // 
            this.ltgCustomerName.Enabled = false;
            this.ltgCustomerName.Location = new System.Drawing.Point(10, 66);
            this.ltgCustomerName.Name = "ltgCustomerName";
            this.ltgCustomerName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgCustomerName.Size = new System.Drawing.Size(287, 20);
            this.ltgCustomerName.TabIndex = 30;
            this.ltgCustomerName.TabStop = false;
            this.ltgCustomerName.Tag = "ltgCustomerName";
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.LabelTabIndex = 4;
            this.ltgLocationNo.LabelText = "Location No.";
            this.ltgLocationNo.Location = new System.Drawing.Point(10, 96);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(262, 36);
            this.ltgLocationNo.TabIndex = 40;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxMaxLength = 15;
            this.ltgLocationNo.TextBoxTabIndex = 4;
            this.ltgLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgLocationNo_TextBoxTextChanged);
            this.ltgLocationNo.Leave += new System.EventHandler(this.ltgLocationNo_Leave);
            // 
            // btnShowLocationList
            // 
            this.btnShowLocationList.Location = new System.Drawing.Point(277, 111);
            this.btnShowLocationList.Name = "btnShowLocationList";
            this.btnShowLocationList.ParentElement = null;
            this.btnShowLocationList.SelectNextWhenDisabled = true;
            this.btnShowLocationList.Size = new System.Drawing.Size(20, 20);
            this.btnShowLocationList.TabIndex = 50;
            this.btnShowLocationList.Tag = "btnLookUp";
            this.btnShowLocationList.Text = "...";
            this.btnShowLocationList.Click += new System.EventHandler(this.btnShowLocationList_Click);
            // 
            // ltgLocationAdrs
            // 
            this.ltgLocationAdrs.Enabled = false;
            this.ltgLocationAdrs.Location = new System.Drawing.Point(10, 142);
            this.ltgLocationAdrs.Multiline = true;
            this.ltgLocationAdrs.Name = "ltgLocationAdrs";
            this.ltgLocationAdrs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgLocationAdrs.Size = new System.Drawing.Size(287, 60);
            this.ltgLocationAdrs.TabIndex = 60;
            this.ltgLocationAdrs.TabStop = false;
            this.ltgLocationAdrs.Tag = "ltgLocationAdrs";
            // 
            // grpNewCustomerLocation
            // 
            this.grpNewCustomerLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNewCustomerLocation.Controls.Add(this.ltgNewAccountNo);
            this.grpNewCustomerLocation.Controls.Add(this.btnNewShowAccountList);
            this.grpNewCustomerLocation.Controls.Add(this.ltgNewCustomerName);
            this.grpNewCustomerLocation.Controls.Add(this.ltgNewLocationNo);
            this.grpNewCustomerLocation.Controls.Add(this.btnNewShowLocationList);
            this.grpNewCustomerLocation.Controls.Add(this.ltgNewLocationAdrs);
            this.grpNewCustomerLocation.Location = new System.Drawing.Point(327, 10);
            this.grpNewCustomerLocation.Name = "grpNewCustomerLocation";
            this.grpNewCustomerLocation.Size = new System.Drawing.Size(307, 212);
            this.grpNewCustomerLocation.TabIndex = 70;
            this.grpNewCustomerLocation.TabStop = false;
            this.grpNewCustomerLocation.Tag = "grpNewCustomerLocation";
            this.grpNewCustomerLocation.Text = "New customer & location";
            // 
            // ltgNewAccountNo
            // 
            this.ltgNewAccountNo.IsMandatory = true;
            this.ltgNewAccountNo.LabelTabIndex = 7;
            this.ltgNewAccountNo.LabelText = "Customer No.";
            this.ltgNewAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgNewAccountNo.Name = "ltgNewAccountNo";
            this.ltgNewAccountNo.Size = new System.Drawing.Size(262, 36);
            this.ltgNewAccountNo.TabIndex = 80;
            this.ltgNewAccountNo.Tag = "ltgAccountNo";
            this.ltgNewAccountNo.TextBoxMaxLength = 12;
            this.ltgNewAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgNewAccountNo_TextBoxTextChanged);
            this.ltgNewAccountNo.Leave += new System.EventHandler(this.ltgNewAccountNo_Leave);
            // 
            // btnNewShowAccountList
            // 
            this.btnNewShowAccountList.Location = new System.Drawing.Point(277, 35);
            this.btnNewShowAccountList.Name = "btnNewShowAccountList";
            this.btnNewShowAccountList.ParentElement = null;
            this.btnNewShowAccountList.SelectNextWhenDisabled = true;
            this.btnNewShowAccountList.Size = new System.Drawing.Size(20, 20);
            this.btnNewShowAccountList.TabIndex = 90;
            this.btnNewShowAccountList.Tag = "btnLookUp";
            this.btnNewShowAccountList.Text = "...";
            this.btnNewShowAccountList.Click += new System.EventHandler(this.btnNewShowAccountList_Click);
            // 
            // ltgNewCustomerName
            // 
            this.ltgNewCustomerName.Enabled = false;
            this.ltgNewCustomerName.Location = new System.Drawing.Point(10, 66);
            this.ltgNewCustomerName.Name = "ltgNewCustomerName";
            this.ltgNewCustomerName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgNewCustomerName.Size = new System.Drawing.Size(287, 20);
            this.ltgNewCustomerName.TabIndex = 100;
            this.ltgNewCustomerName.TabStop = false;
            this.ltgNewCustomerName.Tag = "ltgCustomerName";
            // 
            // ltgNewLocationNo
            // 
            this.ltgNewLocationNo.IsMandatory = true;
            this.ltgNewLocationNo.LabelTabIndex = 10;
            this.ltgNewLocationNo.LabelText = "Location No.";
            this.ltgNewLocationNo.Location = new System.Drawing.Point(10, 96);
            this.ltgNewLocationNo.Name = "ltgNewLocationNo";
            this.ltgNewLocationNo.Size = new System.Drawing.Size(262, 36);
            this.ltgNewLocationNo.TabIndex = 110;
            this.ltgNewLocationNo.Tag = "ltgLocationNo";
            this.ltgNewLocationNo.TextBoxMaxLength = 15;
            this.ltgNewLocationNo.TextBoxTabIndex = 10;
            this.ltgNewLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgNewLocationNo_TextBoxTextChanged);
            this.ltgNewLocationNo.Leave += new System.EventHandler(this.ltgNewLocationNo_Leave);
            // 
            // btnNewShowLocationList
            // 
            this.btnNewShowLocationList.Location = new System.Drawing.Point(277, 111);
            this.btnNewShowLocationList.Name = "btnNewShowLocationList";
            this.btnNewShowLocationList.ParentElement = null;
            this.btnNewShowLocationList.SelectNextWhenDisabled = true;
            this.btnNewShowLocationList.Size = new System.Drawing.Size(20, 20);
            this.btnNewShowLocationList.TabIndex = 120;
            this.btnNewShowLocationList.Tag = "btnLookUp";
            this.btnNewShowLocationList.Text = "...";
            this.btnNewShowLocationList.Click += new System.EventHandler(this.btnNewShowLocationList_Click);
            // 
            // ltgNewLocationAdrs
            // 
            this.ltgNewLocationAdrs.Enabled = false;
            this.ltgNewLocationAdrs.Location = new System.Drawing.Point(10, 142);
            this.ltgNewLocationAdrs.Multiline = true;
            this.ltgNewLocationAdrs.Name = "ltgNewLocationAdrs";
            this.ltgNewLocationAdrs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgNewLocationAdrs.Size = new System.Drawing.Size(287, 60);
            this.ltgNewLocationAdrs.TabIndex = 130;
            this.ltgNewLocationAdrs.TabStop = false;
            this.ltgNewLocationAdrs.Tag = "ltgLocationAdrs";
            // 
            // grpTransferBalance
            // 
            this.grpTransferBalance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTransferBalance.Controls.Add(this.chkTransferDeposit);
            this.grpTransferBalance.Controls.Add(this.ltgDepositHolding);
            this.grpTransferBalance.Controls.Add(this.ltgDepositOwed);
            this.grpTransferBalance.Controls.Add(this.ldpTransferDate);
            this.grpTransferBalance.Controls.Add(this.grdTransferBalance);
            this.grpTransferBalance.Location = new System.Drawing.Point(10, 232);
            this.grpTransferBalance.Name = "grpTransferBalance";
            this.grpTransferBalance.Size = new System.Drawing.Size(624, 261);
            this.grpTransferBalance.TabIndex = 140;
            this.grpTransferBalance.TabStop = false;
            this.grpTransferBalance.Tag = "grpTransferBalance";
            // 
            // ltgDepositHolding
            // 
            this.ltgDepositHolding.LabelText = "Deposit holding:";
            this.ltgDepositHolding.Location = new System.Drawing.Point(220, 20);
            this.ltgDepositHolding.Name = "ltgDepositHolding";
            this.ltgDepositHolding.Size = new System.Drawing.Size(100, 36);
            this.ltgDepositHolding.TabIndex = 154;
            this.ltgDepositHolding.TextBoxReadOnly = true;
            // 
            // ltgDepositOwed
            // 
            this.ltgDepositOwed.LabelText = "Deposit owed:";
            this.ltgDepositOwed.Location = new System.Drawing.Point(110, 20);
            this.ltgDepositOwed.Name = "ltgDepositOwed";
            this.ltgDepositOwed.Size = new System.Drawing.Size(100, 36);
            this.ltgDepositOwed.TabIndex = 153;
            this.ltgDepositOwed.TextBoxReadOnly = true;
            // 
            // ldpTransferDate
            // 
            this.ldpTransferDate.DatePickerEnabled = false;
            this.ldpTransferDate.DatePickerValue = new System.DateTime(2008, 3, 6, 0, 0, 0, 0);
            this.ldpTransferDate.LabelText = "Transfer date:";
            this.ldpTransferDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTransferDate.Name = "ldpTransferDate";
            this.ldpTransferDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.ValidLessThanOrEqualTo;
            this.ldpTransferDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTransferDate.TabIndex = 151;
            this.ldpTransferDate.TabStop = false;
            // 
            // grdTransferBalance
            // 
            this.grdTransferBalance.DataMember = "";
            this.grdTransferBalance.Location = new System.Drawing.Point(10, 96 + postAndCreatePositionMod);
            this.grdTransferBalance.Name = "grdTransferBalance";
            this.grdTransferBalance.ParentElement = null;
            this.grdTransferBalance.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
            this.grdTransferBalance.Size = new System.Drawing.Size(604, 155 - postAndCreatePositionMod);
            this.grdTransferBalance.TabIndex = 150;
            this.grdTransferBalance.Tag = "grdTransferBalance";
            this.grdTransferBalance.WillNotifyStateChange = true;
            this.grdTransferBalance.MouseHover += new System.EventHandler(this.grdTransferBalance_MouseHover);
            // 
            // grpPostAndCreate
            // 
            this.grpPostAndCreate.IsLabelFromResource = true;
            this.grpPostAndCreate.Location = new System.Drawing.Point(330, postAndCreatePositionMod + 20);
            this.grpPostAndCreate.Size = new System.Drawing.Size(283, 67);
            this.grpPostAndCreate.Controls.Add(this.chkCreateMiscStatement);
            this.grpPostAndCreate.Controls.Add(this.ldpMiscStatementDueDate);
            this.grpPostAndCreate.TabIndex = 155;
            this.grpPostAndCreate.TabStop = false;
            this.grpPostAndCreate.Tag = "grpPostAndCreate";
            this.grpPostAndCreate.Visible = AllowMiscStatementPostAndCreate;
            // 
            // chkCreateMiscStatement
            // 
            this.chkCreateMiscStatement.AutoSize = true;
            this.chkCreateMiscStatement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCreateMiscStatement.Location = new System.Drawing.Point(10, 18);
            this.chkCreateMiscStatement.Name = "chkCreateMiscStatement";
            this.chkCreateMiscStatement.Size = new System.Drawing.Size(140, 18);
            this.chkCreateMiscStatement.TabIndex = 10;
            this.chkCreateMiscStatement.IsLabelFromResource = true;
            this.chkCreateMiscStatement.UseVisualStyleBackColor = false;
            this.chkCreateMiscStatement.CheckedChanged += new EventHandler(this.chkCreateMiscStatement_CheckChanged);
            this.chkCreateMiscStatement.Tag = "chkCreateMiscStatement";
            ttpCellInfo.SetToolTip(chkCreateMiscStatement, CustomMessage.Get(Globalization.GetMessage("595")));
            // 
            // ldpMiscStatementDueDate
            // 
            this.ldpMiscStatementDueDate.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpMiscStatementDueDate.DatePickerValue = System.DateTime.Now;
            this.ldpMiscStatementDueDate.IsMandatory = false;
            this.ldpMiscStatementDueDate.Location = new System.Drawing.Point(161, 20);
            this.ldpMiscStatementDueDate.Name = "ldpMiscStatementDueDate";
            this.ldpMiscStatementDueDate.Operator = ValidationCompareOperator.ValidGreaterThanOrEqualTo;
            this.ldpMiscStatementDueDate.Size = new System.Drawing.Size(95, 36);
            this.ldpMiscStatementDueDate.TabIndex = 20;
            this.ldpMiscStatementDueDate.Tag = "ldpStatementDueDate";
            this.ldpMiscStatementDueDate.CompareWith = null;
            this.ldpMiscStatementDueDate.EnableControl(false);
            this.ldpMiscStatementDueDate.DatePickerValueChanged += new EventHandler(this.ldpMiscStatementDueDate_DatePickerValueChanged);
            // 
            // chkTransferDeposit
            // 
            this.chkTransferDeposit.AutoSize = true;
            this.chkTransferDeposit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransferDeposit.Location = new System.Drawing.Point(10, 70);
            this.chkTransferDeposit.Name = "chkTransferDeposit";
            this.chkTransferDeposit.Size = new System.Drawing.Size(110, 18);
            this.chkTransferDeposit.TabIndex = 161;
            this.chkTransferDeposit.Text = Globalization.GetString("TransferDeposit");
            this.chkTransferDeposit.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 504);
            this.pbrProcess.Size = new System.Drawing.Size(280, this.pbrProcess.Size.Height);
            // 
            // TransferBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 534);
            this.Controls.Add(this.grpTransferBalance);
            this.Controls.Add(this.grpOldCustomerLocation);
            this.Controls.Add(this.grpNewCustomerLocation);
            this.ProcessButton = this.ocgOKCancel.NordabexOKBtn;
            this.Name = "TransferBalance";
            this.Tag = "TransferBalance";
            this.Text = "Transfer Balance";
            this.Controls.Add(this.ocgOKCancel);
            this.Controls.SetChildIndex(this.grpNewCustomerLocation, 0);
            this.Controls.SetChildIndex(this.grpOldCustomerLocation, 0);
            this.Controls.SetChildIndex(this.grpTransferBalance, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpOldCustomerLocation.ResumeLayout(false);
            this.grpOldCustomerLocation.PerformLayout();
            this.grpNewCustomerLocation.ResumeLayout(false);
            this.grpNewCustomerLocation.PerformLayout();
            this.grpTransferBalance.Controls.Add(this.grpPostAndCreate);
            this.grpTransferBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransferBalance)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the grid
        /// </summary>
        public override bool PreLoadData()
        {
            // Runs before the data load: it sizes the number boxes to the configured lengths,
            // applies upper-case display and shows an empty grid. Facade errors show their own
            // text and other errors a user-level message; in both cases false is returned.
            try
            {
                //Set the Length of Text Boxes 
                this.ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                // These lengths replace the designer values of 12 and 15 and match the zero
                // padding done on leave, so padding fills a box to exactly its maximum.
                this.ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;

                this.ltgNewAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                this.ltgNewLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;

                DisplayTextInUpperCase();
                // A new table has no rows, so the blank grid is shown on every load; the real
                // services table only comes from PopulateGrid.
                this.dtbBalanceTransferServices = new DataTable();

                if (dtbBalanceTransferServices.Rows.Count <= 0)
                {
                    DisplayBlankGrid();
                }

                return true;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.User), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public override void FormLoad()
        {
            // Set only in the search-form path and only when SetSearchResult accepts the preset
            // old side.
            Boolean blnGood = false;
            // Without a search-form caller both sides are simply cleared. With one, the preset old
            // IDs are loaded and validated, and the old side is locked if accepted.
            if (IsFromTransferSearchForms == false)
            {

                // Clear Screen
                this.ClearDetails(CustomerType.BOTH);
            }
            else
            {
                if (OldCustomerID != 0 && OldLocationID != 0)
                {
                    // Fetches the preset pair directly, so SetSearchResult below sees a one-row
                    // result just as it would after a search. The 1 passed as search type sends
                    // any searchType-based focus to the account field.
                    dtbSearchResult = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.GetCustomerAndLocationDetails(OldCustomerID, OldLocationID, Common.NORDABEXInit.CompanyID));

                    blnGood = SetSearchResult(CustomerType.OLD, 1);

                    // Loaded for the deposit check below; without preset IDs _Deposits stays null.
                    _Deposits = RemoteObjects.Invoke((ITransaction tran) => tran.ListDepositsForCustomerLocation(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID, OldCustomerID, OldLocationID));


                }

                // Deposit transfer is offered only when a deposit with type ID 1 exists; a null
                // list counts as none and gives false.
                bool hasDeposits = _Deposits?.Any(a => a.DepositCode.DepositTypeID == 1) ?? false;
                chkTransferDeposit.Enabled = hasDeposits;

                // On success the old side is frozen and its change flags are cleared, so a later
                // Leave does not start a search that could replace the preset customer.
                if (blnGood == true)
                {
                    blnOldLocationNoChanged = false;
                    blnOldAccountNoChanged = false;
                    this.grpOldCustomerLocation.EnableControl(false);
                    ltgAccountNo.TextBoxEnabled = false;
                    ltgLocationNo.TextBoxEnabled = false;
                    ltgCustomerName.Enabled = false;
                    ltgLocationAdrs.Enabled = false;
                    btnShowAccountList.Enabled = false;
                    btnShowLocationList.Enabled = false;

                    // Lets the base form re-evaluate its state now that the old IDs are set.
                    this.NotifyStateChange();
                }
                else
                {
                    // A rejected preset leaves the old side editable and puts focus on its
                    // customer number.
                    this.ltgAccountNo.Focus();
                }
            }

        }

        /// <summary>
        /// Applies grid style
        /// </summary>
        private void ApplyGridStyle()
        {
            // The grid's table style is keyed by the services table name. If a style for that name
            // exists, only the To Service combo's list is refreshed for the current new customer
            // and location. Otherwise a four-column style is built: Transfer check box, read-only
            // Service, editable To Service combo and read-only Balance.
            if (grdTransferBalance.TableStyles.Contains(dtbBalanceTransferServices.TableName))
            {
                ((TransferBalanceComboBoxColumn)this.grdTransferBalance.TableStyles[dtbBalanceTransferServices.TableName].GridColumnStyles["DestServiceLocationID"]).DataSource =
               RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListUtility(NewLocationID, NewCustomerID).DefaultView);
            }
            else
            {
                // Row headers are hidden, and each column is matched to the bound table by its
                // MappingName.
                DataGridTableStyle tsTransfers = new DataGridTableStyle();
                tsTransfers.MappingName = dtbBalanceTransferServices.TableName;
                tsTransfers.RowHeadersVisible = false;

                //Transfer Check Box Column
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn chkTranferFlag = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
                chkTranferFlag.MappingName = "Transfer";
                // AllowNull false keeps the Transfer box two-state, matching the Transfer=1
                // filters used in Save and IsValidData.
                chkTranferFlag.AllowNull = false;
                chkTranferFlag.HeaderText = "Transfer";
                chkTranferFlag.Width = 90;
                tsTransfers.GridColumnStyles.Add(chkTranferFlag);

                //Current Service Column
                NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn txtCurService = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
                txtCurService.MappingName = "Service";
                txtCurService.HeaderText = "Service";
                txtCurService.NullText = "";
                txtCurService.Width = 190;
                txtCurService.ReadOnly = true;
                tsTransfers.GridColumnStyles.Add(txtCurService);

                //Destination Service Column
                TransferBalanceComboBoxColumn cboToService = new TransferBalanceComboBoxColumn();
                // The combo stores the chosen ServiceLocationID in DestServiceLocationID and shows
                // its Service text. Its list is fetched for NewLocationID and NewCustomerID as
                // they are when the style is built or refreshed.
                cboToService.MappingName = "DestServiceLocationID";
                cboToService.DataSource =
               RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListUtility(NewLocationID, NewCustomerID).DefaultView);

                cboToService.ValueMember = "ServiceLocationID";
                cboToService.DisplayMember = "Service";
                cboToService.HeaderText = "To Service";
                cboToService.Width = 190;
                cboToService.NullText = "";
                cboToService.ReadOnly = false;
                tsTransfers.GridColumnStyles.Add(cboToService);

                //Balance column
                DataGridColumnStyle txtBalance = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
                txtBalance.MappingName = "Balance";
                txtBalance.HeaderText = "";
                txtBalance.ReadOnly = true;
                txtBalance.Width = 130;
                tsTransfers.GridColumnStyles.Add(txtBalance);

                //Add Today's Table Style To Grid
                grdTransferBalance.TableStyles.Add(tsTransfers);
            }
        }

        /// <summary>
        /// Displays a grid with headers and no records
        /// </summary>
        private void DisplayBlankGrid()
        {
            //Apply grid style
            ApplyGridStyle();
            // The empty table is shaped by the first table style, so the headers show before any
            // customer is chosen; AllowNew false hides the add-row line.
            DataTable dtbSource = grdTransferBalance.BuildDataSourceFromGridStyle(grdTransferBalance.TableStyles[0]);
            dtbSource.DefaultView.AllowNew = false;
            grdTransferBalance.DataSource = dtbSource.DefaultView;
        }

        /// <summary>
        /// Saves the information presented on the screen
        /// </summary>
        protected override bool Save()
        {
            // Save rechecks eligibility, makes sure there is something to move, asks for
            // confirmation, builds the header row and calls the server. It returns true only when
            // the server call returns. Every failure path shows a message and returns false, and
            // some reload the grid so the user sees current data.
            try
            {
                //Validate that a search was actually performed

                if (OldCustomerID != 0 && OldLocationID != 0)
                {
                    // Eligibility is asked again with all four IDs because the server's answer may
                    // differ from when the grid was loaded.
                    DataTable dtbTransfer = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) =>
                            objCustomerUtils.CanTransferBalance(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID));

                    // A null or empty result skips this check and lets the save go on.
                    if (dtbTransfer != null && dtbTransfer.Rows.Count > 0)
                    {
                        if ((bool)dtbTransfer.Rows[0]["CanTransfer"] == false)
                        {
                            // Unposted transactions get their own informational message; any other
                            // refusal is reported as no balance to transfer.
                            if ((bool)dtbTransfer.Rows[0]["HasUnPosted"] == true)
                            {
                                string strUnPosted = NORDABEX.UMS.Client.Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNotAllowedBalanceMoveCustomerUnposted);//"This customer account has Transactions that are not posted, and therefore a balance move cannot be done.";
                                MessageBox.Show(this, strUnPosted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNoBalanceForTransfer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            this.ltgAccountNo.Focus();
                            // Reloads the grid with what the server now reports before returning
                            // false.
                            PopulateGrid(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID);
                            return false;
                        }
                    }
                }

                //Check if deposit amount is not zero or check if total balance to transfer is not zero

                bool transferable = false;

                // Any nonzero deposit figure makes the save transferable even with no service
                // balance. Example: holding 0 and owed 0, with ticked rows of balance 0 and 12.50,
                // fails this test but passes the loop below at the second row.
                if (ltgDepositHolding.NordabexTextBox.Value != 0 || ltgDepositOwed.NordabexTextBox.Value != 0)
                    transferable = true;

                if (!transferable)
                {
                    // Only ticked rows count; a negative balance is nonzero and so also counts as
                    // transferable.
                    DataRow[] rows = dtbBalanceTransferServices.Select("Transfer=1");

                    foreach (DataRow row in rows)
                    {
                        if (Convert.ToDecimal(row["Balance"]) != 0)
                        {
                            transferable = true;
                            break;
                        }
                    }
                }

                // Nothing to move, so the same no-balance message as a server refusal is shown.
                if (!transferable)
                {
                    MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNoBalanceForTransfer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                //End if check......

                if (OldCustomerID == 0 && OldLocationID == 0 && NewCustomerID == 0 && NewLocationID == 0)
                {
                    // With all four IDs at 0, this empty exception falls to the general catch
                    // below, which shows a technical error and makes Save return false.
                    throw new Exception();
                }
                var confirmationMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageConfirmBalanceTransfer);

                // The confirmation text depends on whether statements will be posted and created,
                // and then on whether the company sends statement communication automatically.
                if (IsMiscStatementPostAndCreate)
                {
                    enableAutomaticCustomerCommunication = RemoteObjects.Invoke((NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS.IAMSService ams) => ams.GetAutomaticCommActivity(NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Notifications.CommunicationActivity.Statements));
                    confirmationMessage = enableAutomaticCustomerCommunication
                        ? ResourceHolder.GetMessage("MSG_CONFIRM_POST_CREATE_COMM")
                        : Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageConfirmPostAndCreate);
                }

                // Any answer but Yes stops here, before anything is sent.
                if (MessageBox.Show(this, confirmationMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
                
                // The report list is chosen before the transfer so the send step in
                // OnProcessCompleted has it ready; if it comes back null, statements are not sent.
                if (enableAutomaticCustomerCommunication && IsMiscStatementPostAndCreate)
                {
                    statementReportListSelection = NORDABEX.UMS.Client.Common.Utils.ReportingUtils.GetReportList(
                       ReportTypeEnum.CustomerStatement, ReportView.AllReports);
                }

                // The header is one row in a table named BalanceTransfer inside a new dataset,
                // serialized with its schema for the server.
                DataSet dstBalanceTransfer = new DataSet();
                DataTable dtbBalanceTransferDates = CreateDataTable();
                DataRow drBalanceTransferDates = dtbBalanceTransferDates.NewRow();

                //Set the header information.
                drBalanceTransferDates["OldCustomerID"] = OldCustomerID;
                drBalanceTransferDates["OldLocationID"] = OldLocationID;
                drBalanceTransferDates["NewCustomerID"] = NewCustomerID;
                drBalanceTransferDates["NewLocationID"] = NewLocationID;
                // Only the date part of the picker is sent.
                drBalanceTransferDates["TransferDate"] = ldpTransferDate.DatePickerValue.Date;
                drBalanceTransferDates["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                drBalanceTransferDates["SessionID"] = Common.NORDABEXInit.SessionID;
                drBalanceTransferDates["CompanyID"] = Common.NORDABEXInit.CompanyID;
                drBalanceTransferDates["TransferDeposit"] = chkTransferDeposit.Checked;

                // Example: licensed but expired gives 0; licensed and current gives 1.
                intWillCreateGlEntries = (Common.NORDABEXInit.AccountingInterface.IsLicensed && !Common.NORDABEXInit.AccountingInterface.IsExpired) ? 1 : 0;
                drBalanceTransferDates["CreateGlEntry"] = intWillCreateGlEntries;

                //Setting Balance Transfer Options
                string strBalanceTransferOptions = "<BalanceTransferOption>";
                // Builds one BalanceTransferOptions element per ticked row inside a
                // BalanceTransferOption root: two ticked rows give two child elements, and none
                // gives an empty root. Each element pairs the source ServiceLocationID with the
                // chosen DestServiceLocationID and carries the row's Version_No.
                foreach (DataRow row in dtbBalanceTransferServices.Select("Transfer=1"))
                {
                    strBalanceTransferOptions = strBalanceTransferOptions + @"
                        <BalanceTransferOptions>
                            <FromServiceLocationID>" + row["ServiceLocationID"].ToString().Trim() + @"</FromServiceLocationID>
                            <ToServiceLocationID>" + row["DestServiceLocationID"].ToString().Trim() + @"</ToServiceLocationID>
                            <Version_No>" + row["Version_No"]?.ToString() + @"</Version_No>
                        </BalanceTransferOptions>";
                }
                strBalanceTransferOptions += "</BalanceTransferOption>";

                drBalanceTransferDates["BalanceTransferOptions"] = strBalanceTransferOptions;
                dtbBalanceTransferDates.Rows.Add(drBalanceTransferDates);
                // AcceptChanges marks the added row as unchanged before the dataset is serialized.
                dtbBalanceTransferDates.AcceptChanges();

                // The server call below performs the transfer; its second argument is true unless
                // post-and-create is selected. The returned dataset is kept in createdTranMasters
                // for GetBillingLimits.
                dstBalanceTransfer.Tables.Add(dtbBalanceTransferDates);

                //Performs the transfer.
                createdTranMasters = RemoteObjects.Invoke((ITransaction objTransaction) => objTransaction.TransferBalance(dstBalanceTransfer.GetXmlWithSchema(), !IsMiscStatementPostAndCreate));
                

                return true;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                // Facade errors with code 0 show the server text and reload the grid if both sides
                // are chosen.
                if (ex.ErrorCode == 0)
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (OldLocationID != 0 && OldCustomerID != 0 && NewCustomerID != 0 && NewLocationID != 0)
                    {
                        PopulateGrid(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID);
                    }
                }
                else if (ex.ErrorCode == 90109)
                {
                    // Code 90109 gets the service-changed message and the same reload, so the user
                    // picks again from the current services.
                    MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageCannotTransferBalanceServiceChanged), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (OldLocationID != 0 && OldCustomerID != 0 && NewCustomerID != 0 && NewLocationID != 0)
                    {
                        PopulateGrid(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID);
                    }
                }
                else
                {
                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any other error, including the empty exception above, shows a technical-level
                // message.
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Technical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// Runs the save and, only if it succeeds, either closes the form or starts the
        /// post-and-create run. base.Process is returned in every case, including after a failed
        /// save. Errors while starting the run are published and shown, not rethrown.
        /// </summary>
        public override int Process()
        {
            if (Save()) {
                try
                {
                    if (!IsMiscStatementPostAndCreate)
                    {
                        // Without post-and-create nothing follows the transfer, so the form closes
                        // at once.
                        this.Close();
                    }
                    else
                    {
                        // Set before the run starts; OnProcessCompleted sets it again before the
                        // communication run.
                        WillProcess = true;
                        PostAndCreateMiscStatementProcess();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionManager.Publisher.Publish(ex);
                    System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.User), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            return base.Process();
        }

        /// <summary>
        /// Called when a background run ends. A post result may show an error report and offer the
        /// posting totals report, then either starts statement communication or finishes and may
        /// close the form. A communication result is handled and the form closed. A null status
        /// only ends the process state and leaves OK and Cancel as they are.
        /// </summary>
        protected override void OnProcessCompleted(Interfaces.ProcessStatus status)
        {
            if(status != null)
            {
                // Disabled for any non-null status, before the result type is examined.
                ocgOKCancel.NordabexOKBtn.Enabled = false;
                ocgOKCancel.NordabexCancelBtn.Enabled = false;


                // This branch follows PostAndCreateMiscStatementProcess; the communication branch
                // below follows the StartProcessEx call made inside this branch.
                if (status?.Result is PostTransactionResult)
                { 

                    PostTransactionResult result;
                    long nSID;
                    result = status?.Result as PostTransactionResult;
                    if (result == null)
                        return;

                    // The session ID ties the posting totals report and the communication seeds to
                    // this run.
                    nSID = result.SessionID;

                    // Error rows are copied into a new dataset and shown modally with the
                    // company's error report layout.
                    if (result.HasError == true)
                    {
                        // There are errors.
                        DataSet dsError = new DataSet();
                        objReportBase = new NORDABEX.UMS.FWK.UI.NordabexReportBaseForm(true);

                        dsError.Tables.Add(result.ErrorRecords.Copy());

                        objReportBase.ShowModal = true;
                        
                        objReportBase.GenerateReport(0, dsError, Common.Utilities.GetReportDocument((int)ReportTypeEnum.ErrorReport, Common.NORDABEXInit.CompanyID, 0), dsError);
                    }

                    //Allow user to see details if there were errors or if there are posted misc fees.
                    if ((result.HasError == false && status.TotalRecordsCount > 0) ||
                      (result.ErrorRecords != null && result.ErrorRecords.Rows.Count != status.TotalRecordsCount))
                    {
                        // Example: 5 records with 2 error rows differ, so the prompt appears; 5
                        // errors out of 5 records do not. A run with no errors needs at least one
                        // record for the prompt.
                        string strMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorMsgSelectedTransactionsPosted);

                        if (MessageBox.Show(this, strMsg, this.Text,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            ViewPostingTotalsReport((int)nSID);
                        }
                    }


                    // A session ID under 1 means no session was recorded for the run; the user is
                    // warned and the form stays open in its downgraded state.
                    if (nSID < 1)
                    {
                        //MessageBox.Show just in case they click ok before the next one populates
                        string strUpdateNotComplete = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.UpdateIsNotComplete);
                        MessageBox.Show(this, strUpdateNotComplete, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        base.OnProcessCompleted(status);
                        this.Downgrade();
                        return;
                    }

                    // Statements are sent only when post-and-create was chosen, communication is
                    // automatic and a report list was picked in Save.
                    if (IsMiscStatementPostAndCreate && enableAutomaticCustomerCommunication && statementReportListSelection != null)
                    {
                        // send statements
                        var accounts = RemoteObjects.Invoke((ITransaction t) => t.GetCommunicationSeedsForSessionId((int)nSID));

                        // Starts a second run for the session's accounts; its
                        // CommunicationBatchResult comes back to this method.
                        WillProcess = true;
                        StartProcessEx(() =>
                        {
                            return NORDABEX.UMS.Client.Common.Common.BatchCommunicationHelper.SendStatementCommunication(
                                statementReportListSelection, accounts); ;
                        });
                    }
                    else
                    {
                        // Without communication, the form closes only when the post had no errors,
                        // so after an error report it stays open.
                        base.OnProcessCompleted(status);
                        this.Downgrade();
                        if (result.HasError == false)
                        {
                            this.Close();
                        }
                        this.NotifyStateChange();
                    }
                }
                else if (status?.Result is CommunicationBatchResult)
                {
                    // The process state ends and the form leaves process mode before the batch
                    // result is handled; the form then closes whatever the outcome.
                    base.OnProcessCompleted(status);
                    this.Downgrade();

                    // mark reports as printed
                    CommunicationBatchResult communicationBatchResult = status?.Result as CommunicationBatchResult;
                    UMS.Client.Common.Common.BatchCommunicationHelper.HandleCommunicationBatchResult(this, communicationBatchResult);

                    this.Close();
                }

            }
            else
            {
                // A null status only ends the process state.
                base.OnProcessCompleted(status);
                this.Downgrade();
            }
        }



        /// <summary>
        /// Checks if the customer and location exist in the system
        /// </summary>
        public override bool IsValidData()
        {
            // Before the save, each chosen side is read again from the server and rejected if its
            // status is missing or outside 1 to 3. An old bill group gets a separate message, and
            // the side is cleared unless the form is loading. It then needs at least one ticked
            // service, marks each ticked row without a destination, and returns false if any row
            // error remains.
            ClearAllErrors();

            // A side with either ID still at 0 skips its checks here.
            if (OldCustomerID != 0 && OldLocationID != 0)
            {
                dtbSearchResult = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.GetCustomerAndLocationDetails(OldCustomerID, OldLocationID, Common.NORDABEXInit.CompanyID));

                if (dtbSearchResult != null && dtbSearchResult.Rows.Count > 0)
                {
                    // The null status is tested before the numeric conversions below, which would
                    // throw on DBNull.
                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(CustomerType.OLD);

                        this.ltgLocationNo.Focus();

                        return false;
                    }

                    // A bill group follows the same 1 to 3 rule but gets the inactive billing
                    // address message; the plain rule below catches the other records.
                    if (Convert.ToBoolean(dtbSearchResult.Rows[0]["IsBillGroup"]) == true &&
                        (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3))
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveBillingAdrs);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(CustomerType.OLD);

                        this.ltgAccountNo.Focus();

                        return false;
                    }

                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(CustomerType.OLD);

                        this.ltgAccountNo.Focus();

                        return false;
                    }
                }
            }

            // The new side repeats the checks without the bill group test.
            if (NewCustomerID != 0 && NewLocationID != 0)
            {
                dtbSearchResult = RemoteObjects.Invoke((ICommonUtils objCommonUtils) =>
                        objCommonUtils.GetCustomerAndLocationDetails(NewCustomerID, NewLocationID, Common.NORDABEXInit.CompanyID));


                if (dtbSearchResult != null && dtbSearchResult.Rows.Count > 0)
                {
                    //Moved This Check First Because Else you run into an exception 
                    //if u originally had UtilityStatusID = 3 & now have it DBNull.Value

                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(CustomerType.NEW);

                        this.ltgNewLocationNo.Focus();

                        return false;
                    }

                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);

                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(CustomerType.NEW);

                        this.ltgNewAccountNo.Focus();

                        return false;
                    }
                }
            }

            //* Check if atleast one service is being transferred
            DataRow[] drToTransferRows = dtbBalanceTransferServices.Columns.Contains("Transfer") ? dtbBalanceTransferServices.Select("Transfer=1") : new DataRow[0];

            //To clear the previous errors set ahead....
            foreach (DataRow dRow in dtbBalanceTransferServices.GetErrors())
            {
                // Row errors from an earlier attempt are cleared first, so only problems with the
                // current ticks remain.
                dRow.ClearErrors();
            }

            // With no Transfer column, as in the column-less table from PreLoadData, the ticked
            // set is empty and this error shows until PopulateGrid has run.
            if (drToTransferRows.Length == 0)
            {
                string strErrorMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageSelectAtLeastOneService);
                SetError(grdTransferBalance, strErrorMsg);
                return false;
            }

            foreach (DataRow dRow in drToTransferRows)
            {
                // 0 in DestServiceLocationID means no destination was picked. The column error
                // marks the To Service cell, and grdTransferBalance_MouseHover shows its text in
                // the status bar.
                if (Convert.ToInt32(dRow["DestServiceLocationID"]) == 0)
                {
                    dRow.SetColumnError(dRow.Table.Columns["DestServiceLocationID"], Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorMustSelectToServiceLoc));
                }
            }

            // Any row error blocks the save; with no errors the data is valid.
            return !dtbBalanceTransferServices.HasErrors;
        }

        /// <summary>
        /// Returns true when post-and-create is not allowed, or not ticked (any old error is
        /// cleared), or when the due date is on or after the transfer date. An earlier due date
        /// sets the error and returns false. Example: a due date one day before the transfer date
        /// fails; an equal value passes.
        /// </summary>
        private bool ValidateMiscStatement() {
            bool valid = false;
            if (!AllowMiscStatementPostAndCreate)
            {
                valid = true;
            }
            else if (!chkCreateMiscStatement.Checked)
            {
                ClearError(ldpMiscStatementDueDate);
                valid = true;
            }
            else if (ldpMiscStatementDueDate.DatePickerValue < ldpTransferDate.DatePickerValue)
            {
                SetError(ldpMiscStatementDueDate, Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorInvalidStmtDueDate));
                SetMessage(ldpMiscStatementDueDate);
            }
            else
            {
                ClearError(ldpMiscStatementDueDate);
                valid = true;
            }
            return valid;
        }

        private void DisplayTextInUpperCase()
        {
            // Upper-case display for all eight number, name and address boxes when the company
            // setting asks for it; otherwise casing stays as designed.
            if (NORDABEXInit.IsTextUpperCase)
            {

                ltgLocationNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgLocationAdrs.CharacterCasing = CharacterCasing.Upper;

                ltgAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCustomerName.CharacterCasing = CharacterCasing.Upper;

                ltgNewLocationNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgNewLocationAdrs.CharacterCasing = CharacterCasing.Upper;

                ltgNewAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgNewCustomerName.CharacterCasing = CharacterCasing.Upper;


            }

            return;
        }

        /// <summary>
        /// Searches of the given search criteria. Returns flase if the contol needs focus else returns true.
        /// </summary>
        private bool PopulateSearch(string searchFor, string filterBy, CustomerType flgOldNew)
        {
            // Resolves a typed customer or location number. Exactly one match goes to
            // SetSearchResult, several open the lookup for the field that changed, and none shows
            // an invalid-number message and clears the side unless loading. Returns
            // SetSearchResult's answer for one match and true otherwise.
            dtbSearchResult = new DataTable();

            // searchFor is the numeric SearchType value as text, which Enum.Parse accepts;
            // filterBy is the padded number from the Leave handler.
            CustomerLocationSearchCriterion Criterion = new CustomerLocationSearchCriterion()
            {
                FilterText = filterBy,
                FilterBy = (SearchType)Enum.Parse(typeof(SearchType), searchFor),
                WildcardSearchID = 2,
                CompanyID = NORDABEXInit.CompanyID,
                UserID = NORDABEXInit.UserIDNo,
                LimitResults = 0
            };

            // The result is converted to a DataTable so a single match goes through the same
            // SetSearchResult path as a lookup.
            dtbSearchResult = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.ListCustomerLocations(Criterion).ToDataTable());

            if (dtbSearchResult != null && dtbSearchResult.Rows.Count > 0)
            {
                // The numeric searchFor is passed on as SetSearchResult's search type, which picks
                // the field to focus after a rejection.
                if (dtbSearchResult.Rows.Count == 1)
                {
                    //If only one record is found, bind all the details.
                    return SetSearchResult(flgOldNew, Convert.ToInt32(searchFor));
                }
                else
                {
                    //If more than one record is found, display the search form...

                    if (flgOldNew == CustomerType.OLD)
                    {
                        // The account flag decides which dialog opens; if only the location
                        // changed, the location lookup opens, and the dialog then supplies the
                        // chosen record.
                        if (blnOldAccountNoChanged == true)
                        {
                            btnShowAccountList_Click(ltgAccountNo, EventArgs.Empty);
                        }
                        else
                        {
                            btnShowLocationList_Click(ltgLocationNo, EventArgs.Empty);
                        }
                    }

                    else if (flgOldNew == CustomerType.NEW)
                    {
                        if (blnNewAccountNoChanged == true)
                        {
                            btnNewShowAccountList_Click(ltgAccountNo, EventArgs.Empty);
                        }
                        else
                        {
                            btnNewShowLocationList_Click(ltgLocationNo, EventArgs.Empty);
                        }
                    }
                }
            }
            else
            {
                string strErrorMsg = string.Empty;
                // Comparing with the numeric CUSTOMER text separates a customer search from a
                // location search, which sets both the message and the field that gets focus.
                if (searchFor == ((int)SearchType.CUSTOMER).ToString())
                {
                    strErrorMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorInvalidAcctNum);
                    if (flgOldNew == CustomerType.OLD)
                    {
                        ltgAccountNo.Focus();
                    }
                    else
                    {
                        ltgNewAccountNo.Focus();
                    }
                }
                else
                {
                    strErrorMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorInvalidLocNo);
                    if (flgOldNew == CustomerType.OLD)
                    {
                        ltgLocationNo.Focus();
                    }
                    else
                    {
                        ltgNewLocationNo.Focus();
                    }
                }

                MessageBox.Show(this, strErrorMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The clear is skipped while the form is loading, so preset values survive a
                // failed search during load.
                if (!this.FormLoading)
                {
                    this.ClearDetails(flgOldNew);
                }

            }
            return true;
        }

        /// <summary>
        /// Clears the form.
        /// </summary>
        private void ClearDetails(CustomerType flgOldNew)
        {
            // Resets the chosen side's boxes, IDs and change flags, then the deposit bindings and
            // the grid. The flags are reset after the text is cleared, so any change event raised
            // by the clearing leaves no pending search.
            if (flgOldNew == CustomerType.OLD)
            {
                this.ltgLocationNo.TextBoxText = string.Empty;
                this.ltgLocationAdrs.Text = string.Empty;
                this.ltgAccountNo.TextBoxText = string.Empty;
                this.ltgCustomerName.Text = string.Empty;

                this.OldCustomerID = 0;
                this.OldLocationID = 0;

                this.blnOldAccountNoChanged = false;
                this.blnOldLocationNoChanged = false;
            }
            else if (flgOldNew == CustomerType.NEW)
            {
                this.ltgNewLocationNo.TextBoxText = string.Empty;
                this.ltgNewLocationAdrs.Text = string.Empty;
                this.ltgNewAccountNo.TextBoxText = string.Empty;
                this.ltgNewCustomerName.Text = string.Empty;

                this.NewCustomerID = 0;
                this.NewLocationID = 0;

                this.blnNewAccountNoChanged = false;
                this.blnNewLocationNoChanged = false;
            }
            else if (flgOldNew == CustomerType.BOTH)
            {
                this.ltgLocationNo.TextBoxText = string.Empty;
                this.ltgLocationAdrs.Text = string.Empty;
                this.ltgAccountNo.TextBoxText = string.Empty;
                this.ltgCustomerName.Text = string.Empty;

                this.OldCustomerID = 0;
                this.OldLocationID = 0;

                this.blnOldAccountNoChanged = false;
                this.blnOldLocationNoChanged = false;

                this.ltgNewLocationNo.TextBoxText = string.Empty;
                this.ltgNewLocationAdrs.Text = string.Empty;
                this.ltgNewAccountNo.TextBoxText = string.Empty;
                this.ltgNewCustomerName.Text = string.Empty;

                this.NewCustomerID = 0;
                this.NewLocationID = 0;

                this.blnNewAccountNoChanged = false;
                this.blnNewLocationNoChanged = false;
            }

            // Always followed by a blank grid, because the grid's services depend on both sides.
            this.ClearBindings(flgOldNew);

            DisplayBlankGrid();
        }

        /// <summary>
        /// Clears the bindings.
        /// </summary>
        private void ClearBindings(CustomerType enmCustomerType)
        {
            // Drops the bindings and text of the two deposit boxes. When only the new side is
            // cleared and an old side is still chosen, the old side's eligibility row is bound
            // again, so its deposit figures and transfer date come back. In every other case the
            // transfer date is unbound and set to today.
            ltgDepositHolding.NordabexTextBox.DataBindings.Clear();
            ltgDepositOwed.NordabexTextBox.DataBindings.Clear();

            ltgDepositOwed.TextBoxText = string.Empty;
            ltgDepositHolding.TextBoxText = string.Empty;

            if (enmCustomerType == CustomerType.NEW && OldCustomerID > 0 && OldLocationID > 0)
            {

                DataBindingManager.SetDataBindings(RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.CanTransferBalance(OldCustomerID, OldLocationID, 0, 0)), this.grpTransferBalance);
            }
            else
            {
                ldpTransferDate.NordabexDatePicker.DataBindings.Clear();
                ldpTransferDate.DatePickerValue = System.DateTime.Today;
            }
        }

        /// <summary>
        /// Clear All Errors
        /// </summary>
        private void ClearAllErrors()
        {
            // Clears errors on the four number fields and the grid; row-level errors in the
            // services table are cleared in IsValidData.
            this.ClearError(ltgAccountNo);
            this.ClearError(ltgLocationNo);
            this.ClearError(ltgNewAccountNo);
            this.ClearError(ltgNewLocationNo);
            this.ClearError(grdTransferBalance);
        }

        /// <summary>
        /// Assigns the search result to different labels and text boxes
        /// </summary>
        private bool SetSearchResult(CustomerType flgCustomerType, int searchType)
        {
            // Applies the first row of dtbSearchResult to one side. It rejects a missing location
            // or account number, a null status or a status outside 1 to 3, and for the new side
            // asks about status 3. It then refuses a record equal to the other side, checks
            // old-side eligibility and arrangement, fills the boxes and IDs, and loads the grid
            // once all four IDs are set. Each rejection shows a message, moves focus, clears the
            // side unless loading and returns false.
            this.ClearAllErrors();

            if (dtbSearchResult != null && dtbSearchResult.Rows.Count > 0)
            {
                if (flgCustomerType == CustomerType.OLD)
                {
                    // The numbers are copied before the checks so the user sees what was found; a
                    // rejection then clears them through ClearDetails.
                    if (dtbSearchResult.Rows[0]["AccountNo"] != DBNull.Value)
                        ltgAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();

                    if (dtbSearchResult.Rows[0]["LocationNo"] != DBNull.Value)
                        ltgLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();

                    //If the number/id is missing, then the data returned must not the right one.
                    if (dtbSearchResult.Rows[0]["LocationNo"].ToString() == "")
                    {

                        // A missing location number is rejected with the inactive customer
                        // message; a DBNull number also converts to empty text, so it ends up here
                        // too.
                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)         //clear the change made above in this method, re: the text boxes
                            this.ClearDetails(flgCustomerType);

                        this.ltgAccountNo.Focus();

                        return false;
                    }

                    if (dtbSearchResult.Rows[0]["AccountNo"].ToString() == "")
                    {

                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgLocationNo.Focus();

                        return false;
                    }

                    // The null status is tested before the numeric status checks, which would
                    // throw on DBNull.
                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgLocationNo.Focus();

                        return false;
                    }

                    // Example: a bill group with status 5 gets the inactive billing address
                    // message, while a record that is not a bill group with status 5 gets the
                    // inactive customer message below.
                    if (Convert.ToBoolean(dtbSearchResult.Rows[0]["IsBillGroup"]) == true &&
                        (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3))
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveBillingAdrs);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            ClearDetails(flgCustomerType);

                        this.ltgAccountNo.Focus();

                        return false;
                    }

                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            ClearDetails(flgCustomerType);

                        this.ltgAccountNo.Focus();

                        return false;
                    }
                }
                else if (flgCustomerType == CustomerType.NEW)
                {
                    // The new side runs the same checks on its own boxes, plus the status 3
                    // question.
                    if (dtbSearchResult.Rows[0]["AccountNo"] != DBNull.Value)
                        ltgNewAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();

                    if (dtbSearchResult.Rows[0]["LocationNo"] != DBNull.Value)
                        ltgNewLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();

                    //If the number/id is missing, then the data returned must not the right one.
                    if (dtbSearchResult.Rows[0]["LocationNo"].ToString() == "")
                    {

                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)         //clear the change made above in this method, re: the text boxes
                            this.ClearDetails(flgCustomerType);

                        this.ltgNewAccountNo.Focus();

                        return false;
                    }

                    if (dtbSearchResult.Rows[0]["AccountNo"].ToString() == "")
                    {

                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgNewLocationNo.Focus();

                        return false;
                    }

                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.isOtherNoLocAdrs);
                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgNewLocationNo.Focus();

                        return false;
                    }

                    if (Convert.ToBoolean(dtbSearchResult.Rows[0]["IsBillGroup"]) == true &&
                        (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3))
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveBillingAdrs);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgNewAccountNo.Focus();

                        return false;
                    }

                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2 &&
                        Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)
                    {
                        string strInactiveMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                        MessageBox.Show(this, strInactiveMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!this.FormLoading)
                            this.ClearDetails(flgCustomerType);

                        this.ltgNewAccountNo.Focus();

                        return false;
                    }

                    // Status 3 is accepted only after a Yes. No focuses the account field when
                    // searchType is 1 and the location field otherwise, and clears the side unless
                    // loading.
                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) == 3)
                    {
                        string strTOMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ShowTransferBalTO);

                        if (MessageBox.Show(this, strTOMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            if (searchType == 1)
                            {
                                this.ltgNewAccountNo.Focus();
                            }
                            else
                            {
                                this.ltgNewLocationNo.Focus();
                            }

                            if (!this.FormLoading)
                            {
                                this.ClearDetails(flgCustomerType);
                            }

                            return false;
                        }
                    }
                }

                // Choosing the same customer and location on both sides is refused; comparing with
                // the other side's IDs works before that side is chosen because it then holds 0.
                if (flgCustomerType == CustomerType.OLD)
                {
                    //*********************************************************************

                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]) == NewCustomerID && Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]) == NewLocationID)
                    {
                        //"Can't transfer to same account."
                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageBalanceMoveOnSameLocation);

                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (searchType == 1)
                        {
                            this.ltgAccountNo.Focus();
                        }
                        else
                        {
                            this.ltgLocationNo.Focus();
                        }

                        if (!this.FormLoading)
                        {
                            this.ClearDetails(CustomerType.OLD);
                        }

                        return false;
                    }
                    //*********************************************************************

                    DataTable dtbTransfer = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.CanTransferBalance((int)dtbSearchResult.Rows[0]["CustomerID"], (int)dtbSearchResult.Rows[0]["LocationID"], 0, 0));

                    // Old-side eligibility is asked with 0 for the new IDs, so it can be answered
                    // before a destination exists. On success its row is bound to the transfer
                    // group's controls.
                    if (dtbTransfer.Rows.Count > 0)
                    {
                        if ((bool)dtbTransfer.Rows[0]["CanTransfer"] == false)
                        {
                            if ((bool)dtbTransfer.Rows[0]["HasUnPosted"] == true)
                            {
                                string strUnPosted = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNotAllowedBalanceMoveCustomerUnposted);//"This customer account has Transactions that are not posted, and therefore a balance move cannot be done.";
                                MessageBox.Show(this, strUnPosted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNoBalanceForTransfer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            if (searchType == 1)
                            {
                                this.ltgAccountNo.Focus();
                            }
                            else
                            {
                                this.ltgLocationNo.Focus();
                            }

                            if (!this.FormLoading)
                            {
                                this.ClearDetails(CustomerType.OLD);
                            }

                            return false;
                        }

                        DataBindingManager.SetDataBindings(dtbTransfer, this.grpTransferBalance);
                    }

                    // The boxes are filled again from the row, this time with the formatted
                    // address and the customer name.
                    this.ltgLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    this.ltgLocationAdrs.Text = FormatLocationAddress(dtbSearchResult.Rows[0]);
                    this.ltgAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                    this.ltgCustomerName.Text = dtbSearchResult.Rows[0]["CustomerName"].ToString();

                    // The IDs are set only after the checks above pass, so a record rejected there
                    // never becomes a chosen side.
                    this.OldCustomerID = Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]);
                    this.OldLocationID = Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]);

                    this.NotifyStateChange();

                    // Cleared after the boxes are refilled, so the text changes made here do not
                    // trigger another search when the field is left.
                    this.blnOldAccountNoChanged = false;
                    this.blnOldLocationNoChanged = false;

                    // The arrangement question is skipped for search-form callers.
                    if (IsFromTransferSearchForms == false)
                    {
                        //Check if Customer is in Arrangement...

                        if (RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.isCustomerOnArrangement(OldCustomerID, OldLocationID)) == 1)
                        {
                            // A result of 1 from isCustomerOnArrangement asks whether to continue.
                            // No clears the side, including the IDs just set, unless the form is
                            // loading.
                            string strArrangeMsg = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.CustomerIsOnArrangement);

                            if (MessageBox.Show(this, strArrangeMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                if (!this.FormLoading)
                                {
                                    this.ClearDetails(flgCustomerType);
                                }

                                this.ltgAccountNo.Focus();
                                return false;
                            }
                        }
                    }
                }
                else if (flgCustomerType == CustomerType.NEW)
                {
                    if (Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]) == OldCustomerID && Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]) == OldLocationID)
                    {
                        //"Can't transfer to same account."
                        string strErrorMessage = Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageBalanceMoveOnSameLocation);

                        MessageBox.Show(this, strErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);


                        if (searchType == 1)
                        {
                            this.ltgNewAccountNo.Focus();
                        }
                        else
                        {
                            this.ltgNewLocationNo.Focus();
                        }

                        if (!this.FormLoading)
                        {
                            this.ClearDetails(CustomerType.NEW);
                        }

                        return false;
                    }

                    this.ltgNewLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    this.ltgNewLocationAdrs.Text = FormatLocationAddress(dtbSearchResult.Rows[0]);
                    this.ltgNewAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                    this.ltgNewCustomerName.Text = dtbSearchResult.Rows[0]["CustomerName"].ToString();


                    this.NewCustomerID = Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]);
                    this.NewLocationID = Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]);

                    this.NotifyStateChange();

                    this.blnNewAccountNoChanged = false;
                    this.blnNewLocationNoChanged = false;
                }

                // With both sides chosen, the grid is loaded and its result becomes this method's
                // result; otherwise true is returned and the grid is left as it is.
                if (OldLocationID != 0 && OldCustomerID != 0 && NewCustomerID != 0 && NewLocationID != 0)
                {
                    return PopulateGrid(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID);
                }
            }
            return true;
        }

        /// <summary>
        /// Formats location address given a row
        /// </summary>
        private string FormatLocationAddress(DataRow address)
        {
            // Builds a multi-line address in a fixed order: property name; building and unit;
            // street number, name and suffix; the two extra address lines; city, state and ZIP;
            // county; country. Most parts are skipped when their column is missing or empty.
            StringBuilder strAdrs = new StringBuilder();

            if (address.Table.Columns.Contains("PropertyName"))
            {
                if (address["PropertyName"] != DBNull.Value && address["PropertyName"].ToString().Length > 0)
                {
                    strAdrs.Append(address["PropertyName"].ToString() + Environment.NewLine);
                }
            }

            if (address.Table.Columns.Contains("BuildingNo"))
            {
                // Building and unit share one line, for example "12, 3A". A building with no unit
                // leaves the line ending in ", ", so a street number 5 then follows as "12, 5 ".
                if (address["BuildingNo"] != null && address["BuildingNo"].ToString().Trim().Length > 0)
                {
                    strAdrs.Append(address["BuildingNo"].ToString() + ", ");
                }
            }

            if (address.Table.Columns.Contains("UnitNo"))
            {
                if (address["UnitNo"] != null && address["UnitNo"].ToString().Trim().Length > 0)
                {
                    strAdrs.Append(address["UnitNo"].ToString() + Environment.NewLine);
                }
            }

            // StreetNo, StreetSuffix and StreetName are read without a column check, so the row
            // must contain them or the indexer throws.
            if (address["StreetNo"] != null && address["StreetNo"].ToString().Length > 0)
            {
                strAdrs.Append(address["StreetNo"].ToString() + ' ');
            }

            // With a suffix, the street line is the name, a space and the suffix; otherwise the
            // name alone ends the line.
            if (address["StreetSuffix"] != null && address["StreetSuffix"].ToString().Length > 0)
            {
                strAdrs.Append(address["StreetName"].ToString() + ' ');
                strAdrs.Append(address["StreetSuffix"].ToString() + Environment.NewLine);
            }
            else
            {
                strAdrs.Append(address["StreetName"].ToString() + Environment.NewLine);
            }


            if (address.Table.Columns.Contains("LocationAdrs2"))
            {
                if (address["LocationAdrs2"] != null && address["LocationAdrs2"].ToString().Length > 0)
                {
                    strAdrs.Append(address["LocationAdrs2"].ToString() + Environment.NewLine);
                }
            }

            if (address.Table.Columns.Contains("LocationAdrs3"))
            {
                if (address["LocationAdrs3"] != null && address["LocationAdrs3"].ToString().Length > 0)
                {
                    strAdrs.Append(address["LocationAdrs3"].ToString() + Environment.NewLine);
                }
            }


            if (address.Table.Columns.Contains("City"))
            {
                if (address["City"] != null && address["City"].ToString().Length > 0)
                {
                    // Example: Town, ST and 12345 give "Town, ST 12345"; without a ZIP the line is
                    // "Town, ST", and without a state just "Town".
                    if (address["StateAbv"] != null && address["StateAbv"].ToString().Length > 0)
                    {
                        strAdrs.Append(address["City"].ToString() + ", ");

                        if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
                        {
                            strAdrs.Append(address["StateAbv"].ToString() + " ");
                            strAdrs.Append(address["ZIPCode"].ToString() + Environment.NewLine);
                        }
                        else
                        {
                            strAdrs.Append(address["StateAbv"].ToString() + Environment.NewLine);
                        }
                    }
                    else
                    {
                        strAdrs.Append(address["City"].ToString() + Environment.NewLine);
                    }
                }
            }

            if (address.Table.Columns.Contains("CountyName"))
            {
                if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
                {
                    strAdrs.Append(address["CountyName"].ToString() + Environment.NewLine);
                }
            }

            if (address.Table.Columns.Contains("CountryName"))
            {
                if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
                {
                    strAdrs.Append(address["CountryName"].ToString() + Environment.NewLine);
                }
            }

            return strAdrs.ToString();
        }


        /// <summary>
        /// Populates the grid
        /// </summary>
        private bool PopulateGrid(int OldCustomerID, int OldLocationID, int NewCustomerID, int NewLocationID)
        {
            // The parameters share the ID properties' names and hide them here. Eligibility for
            // the full pair is checked first; a refusal shows the no-balance message, clears the
            // new side unless loading, focuses the new account and returns false. Otherwise the
            // services are fetched and bound to the grid and the transfer group. An empty
            // eligibility result leaves the grid as it is and still returns true.
            DataTable dtbTransfer = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.CanTransferBalance(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID));

            if (dtbTransfer.Rows.Count > 0)
            {
                if ((bool)dtbTransfer.Rows[0]["CanTransfer"] == false)
                {
                    MessageBox.Show(this, Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.MessageNoBalanceForTransfer), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (!this.FormLoading)
                    {
                        this.ClearDetails(CustomerType.NEW);
                    }

                    this.ltgNewAccountNo.Focus();

                    return false;
                }

                dtbBalanceTransferServices = RemoteObjects.Invoke((ICustomerUtils objCustomerUtils) => objCustomerUtils.FetchBalanceTransferServices2(OldCustomerID, OldLocationID, NewCustomerID, NewLocationID));

                // ApplyGridStyle runs after the table is replaced, so it keys the style by the new
                // table's name and refreshes the To Service list for the chosen destination.
                ApplyGridStyle();

                // AllowNew false stops the grid from offering a blank row to add.
                dtbBalanceTransferServices.DefaultView.AllowNew = false;
                DataBindingManager.SetDataBindings(dtbBalanceTransferServices, this.grpTransferBalance);
                grdTransferBalance.DataSource = dtbBalanceTransferServices;
            }

            return true;
        }

        /// <summary>
        /// Create the datatable
        /// </summary>
        private DataTable CreateDataTable()
        {
            //Create Parent DataTable.
            DataTable dtbBalanceTransferDates = new DataTable("BalanceTransfer");

            // Schema of the one-row BalanceTransfer header sent by Save. Column names and types
            // must match what Save assigns; for example, CreateGlEntry takes the 0 or 1 from
            // intWillCreateGlEntries and TransferDeposit takes the check box state.
            DataColumn dtcOldCustomerID = new DataColumn("OldCustomerID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcOldCustomerID);

            DataColumn dtcOldLocationID = new DataColumn("OldLocationID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcOldLocationID);

            DataColumn dtcNewCustomerID = new DataColumn("NewCustomerID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcNewCustomerID);

            DataColumn dtcNewLocationID = new DataColumn("NewLocationID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcNewLocationID);

            DataColumn dtcBalanceTransferOptions = new DataColumn("BalanceTransferOptions", typeof(string));
            dtbBalanceTransferDates.Columns.Add(dtcBalanceTransferOptions);

            DataColumn dtcTransferDate = new DataColumn("TransferDate", typeof(System.DateTime));
            // Unspecified mode serializes the date without a time-zone offset.
            dtcTransferDate.DateTimeMode = DataSetDateTime.Unspecified;
            dtbBalanceTransferDates.Columns.Add(dtcTransferDate);


            DataColumn dtcUserAltered = new DataColumn("UserAltered", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcUserAltered);

            DataColumn dtcSessionID = new DataColumn("SessionID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcSessionID);

            DataColumn dtcCreateGLEntry = new DataColumn("CreateGlEntry", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcCreateGLEntry);

            DataColumn dtcCompanyID = new DataColumn("CompanyID", typeof(int));
            dtbBalanceTransferDates.Columns.Add(dtcCompanyID);

            DataColumn dtcTransferDeposit = new DataColumn("TransferDeposit", typeof(bool));
            dtbBalanceTransferDates.Columns.Add(dtcTransferDeposit);

            return dtbBalanceTransferDates;
        }

        // Billing --------------------------------------------------
        private BillProcessLimitOption GetBillingLimits()
        {
            // Options for the post-and-create run. Every date except the due date is the transfer
            // date, statements are customer statements restricted to that date and marked printed,
            // and the old customer and location are excluded. The transactions are the ones the
            // transfer created.
            var limits = new BillProcessLimitOption
            {
                Company = new NORDABEX.UMS.Shared.Models.Company
                {
                    CompanyID = FWK.UI.CompanyOptions.Instance.CompanyID
                },
                Action = BillingProcessAction.PostAndCreateStatements,
                CurrentUser = FWK.UI.AccessManager.User,
                BillStatuses = new ModelCollection<NORDABEX.UMS.Shared.Models.BillStatus>(),
                IsEmailBillsOnly = false,
                TranDate = ldpTransferDate.DatePickerValue.Date,
                DueDate = ldpMiscStatementDueDate.DatePickerValue.Date,
                OptionalDate = ldpTransferDate.DatePickerValue.Date,
                ReadEndDate = ldpTransferDate.DatePickerValue.Date,
                AdvanceDate = ldpTransferDate.DatePickerValue.Date,
                Comment = string.Empty,
                FromDate = ldpTransferDate.DatePickerValue.Date,
                ToDate = ldpTransferDate.DatePickerValue.Date,
                TransactionOption = TransactionOptions.RestrictToDate,
                StatementDate = ldpTransferDate.DatePickerValue.Date,
                StatementType = StatementTypeEnum.CustomerStatement,
                MarkAsPrinted = true,
                ExcludeAccounts = new ModelCollection<NORDABEX.UMS.Shared.Models.Account>
                {
                    new NORDABEX.UMS.Shared.Models.Account
                    {
                        CustomerID = OldCustomerID,
                        LocationID = OldLocationID
                    }
                }
            };

            // Populate transfer balance records into results.
            limits.TranMasters = new ModelCollection<NORDABEX.UMS.Shared.Models.TranMaster>();
            // The first column of each tblTranMaster row is read as the transaction master ID;
            // this needs Save to have stored the server's dataset, otherwise createdTranMasters is
            // null.
            var transferBalanceRecords = createdTranMasters.Tables["tblTranMaster"]
                .AsEnumerable().Select(c => new NORDABEX.UMS.Shared.Models.TranMaster { TranMasterID = Convert.ToInt64(c[0]) });

            limits.TranMasters.AddRange(transferBalanceRecords.ToList());
            
            return limits;
        }

        /// <summary>
        /// Disables OK and Cancel, switches the form into process mode and starts the server run.
        /// GetBillingLimits is called inside the delegate, so the options are read when the run
        /// executes it.
        /// </summary>
        private void PostAndCreateMiscStatementProcess()
        {
            ocgOKCancel.NordabexOKBtn.Enabled = false;
            ocgOKCancel.NordabexCancelBtn.Enabled = false;

            UpgradeToProcessEx<Interfaces.IProcess>();

            StartProcessEx(() => RemoteObjects.Invoke((Interfaces.IProcess process) => process.PostAndCreateStatements(GetBillingLimits())));
        }

        /// <summary>
        /// Builds a one-row tblTranMaster table holding the session ID as the report's selection,
        /// then previews the detail view of the posting totals report with the data the server
        /// returns for it. SetParams is attached so the report parameters are filled when the
        /// viewer asks for them.
        /// </summary>
        private void ViewPostingTotalsReport(int sessionID)
        {
            int intReportTypeID = (int)ReportTypeEnum.PostingTotals;
            DataSet dsPostTranSummary = new DataSet();
            DataTable dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("SessionID");

            DataRow dr = dtbTranMaster.NewRow();
            dr["SessionID"] = sessionID;
            dtbTranMaster.Rows.Add(dr);
            dsPostTranSummary.Tables.Add(dtbTranMaster);

            DataTable dtbReportList = RemoteObjects.Invoke((IReport objReport) => objReport.GetReportListDetail(intReportTypeID));

            if (dtbReportList.Rows.Count > 0)
            {
                int intReportQueryID = (int)dtbReportList.Rows[0]["ReportQueryID"];
            }

            objReportBase = new NORDABEX.UMS.FWK.UI.NordabexReportBaseForm(true);

            NordabexReportBaseForm.SetObjectParams myDelegate = new NordabexReportBaseForm.SetObjectParams(SetParams);

            //Event is Fired when users selects custom dates in Criteria Screen.
            objReportBase.SetParameters += myDelegate;

            objReportBase.Text = "Posted Misc Fees";

            CrystalDecisions.CrystalReports.Engine.ReportDocument report =
                new CrystalDecisions.CrystalReports.Engine.ReportDocument();

            report = NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(intReportTypeID,
                NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID,
               (int)ReportView.Detail);

            // Without a report document nothing is shown.
            if (report != null)
            {
                objReportBase.GenerateReport(FWK.UI.ControlEnumerations.ReportAction.Preview,
                   RemoteObjects.Invoke((IReport objReport) => objReport.GetReportData(intReportTypeID, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, dsPostTranSummary.GetXml(), NORDABEX.UMS.Client.Common.Utilities.ReportQueryID)), report, dsPostTranSummary);
            }
        }

        /// <summary>
        /// Fills only the parameters the report defines: sort criteria empty, posted true, and both
        /// the from and to dates set to the transfer date, so the report covers that one date. Find
        /// returns null for a missing parameter, and the is object tests skip it.
        /// </summary>
        private void SetParams()
        {
            CrystalDecisions.Shared.ParameterDiscreteValue discreteVal;
            CrystalDecisions.Shared.ParameterField paramField = null;

            //Reset sort order parameter.
            paramField = objReportBase.Report.ParameterFields.Find("prmSortCriteria", null);

            if (paramField is object)
            {
                paramField.CurrentValues.Clear();
                discreteVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                discreteVal.Value = "";
                paramField.CurrentValues.Add(discreteVal);
            }

            paramField = null;
            paramField = objReportBase.Report.ParameterFields.Find("prmPosted", null);

            if (paramField is object)
            {
                paramField.CurrentValues.Clear();
                discreteVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                discreteVal.Value = true;
                paramField.CurrentValues.Add(discreteVal);
            }

            // Misc Fees
            paramField = null;
            paramField = objReportBase.Report.ParameterFields.Find("prmFromDate", null);

            if (paramField is object)
            {
                paramField.CurrentValues.Clear();
                discreteVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                discreteVal.Value = ldpTransferDate.DatePickerValue;
                paramField.CurrentValues.Add(discreteVal);
            }

            paramField = null;
            paramField = objReportBase.Report.ParameterFields.Find("prmToDate", null);

            if (paramField is object)
            {
                paramField.CurrentValues.Clear();
                discreteVal = new CrystalDecisions.Shared.ParameterDiscreteValue();
                discreteVal.Value = ldpTransferDate.DatePickerValue;
                paramField.CurrentValues.Add(discreteVal);
            }
        }
        #region Account Lookup Events

        /// <summary>
        /// On leaving the old location box, an edited box that is now empty clears the old side. A
        /// non-empty box is zero-padded to the configured length, for example "42" with a length of
        /// 6 becomes "000042", and is searched if it was edited. Both old flags are cleared at the
        /// end in every case.
        /// </summary>
        private void ltgLocationNo_Leave(object sender, System.EventArgs e)
        {
            if (ltgLocationNo.TextBoxText.Trim().Length == 0 && blnOldLocationNoChanged == true)
            {
                // ClearDetails resets the changed flag, so the search below does not run for an
                // emptied box.
                ClearDetails(CustomerType.OLD);
            }
            else if (ltgLocationNo.TextBoxText.Trim().Length > 0)
            {
                ltgLocationNo.TextBoxText = ltgLocationNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
            }

            if (blnOldLocationNoChanged == true)
            {
                //Perform a search for the customer with the new criteria.
                PopulateSearch(((int)SearchType.LOCATION).ToString(), ltgLocationNo.TextBoxText.Trim(),
                    CustomerType.OLD);
            }

            blnOldLocationNoChanged = false;
            blnOldAccountNoChanged = false;
        }

        /// <summary>
        /// Opens the location lookup seeded with the trimmed box text. A returned record goes
        /// through SetSearchResult, and no result empties the box. Any exception clears the old
        /// side and marks the field with the no-results error.
        /// </summary>
        private void btnShowLocationList_Click(object sender, System.EventArgs e)
        {
            try
            {
                CustomerLocationResult results = (CustomerLocationResult)NORDABEX.UMS.Client.Common.Utilities.
                    SearchCustomerLocation(SearchType.LOCATION,
                    ((ltgLocationNo.TextBoxText != null) && (ltgLocationNo.TextBoxText != System.String.Empty) ?
                    ltgLocationNo.TextBoxText.Trim() : System.String.Empty), this);
                if (results is object)
                {
                    dtbSearchResult = results.ToDataTable();
                    SetSearchResult(CustomerType.OLD, (int)SearchType.LOCATION);
                }
                else
                {
                    ltgLocationNo.TextBoxText = System.String.Empty;
                }
            }
            catch (System.Exception)
            {
                this.ClearDetails(CustomerType.OLD);
                string searchErrMsg = NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MessageSearchNoResults);
                MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetError(ltgLocationNo, searchErrMsg);
                ltgLocationNo.Focus();
                return;
            }
        }

        /// <summary>
        /// Same steps as the old location leave handler, for the old customer number and the
        /// account number length.
        /// </summary>
        private void ltgAccountNo_Leave(object sender, System.EventArgs e)
        {
            if (ltgAccountNo.TextBoxText.Trim().Length == 0 && blnOldAccountNoChanged == true)
            {
                ClearDetails(CustomerType.OLD);
            }
            else if (ltgAccountNo.TextBoxText.Trim().Length > 0)
            {
                ltgAccountNo.TextBoxText = ltgAccountNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
            }

            if (blnOldAccountNoChanged == true)
            {
                //Perform a search for the customer with the new criteria.
                PopulateSearch(((int)SearchType.CUSTOMER).ToString(), ltgAccountNo.TextBoxText.Trim(), CustomerType.OLD);
            }

            blnOldAccountNoChanged = false;
            blnOldLocationNoChanged = false;
        }

        /// <summary>
        /// Same steps as the old location lookup, for the customer number; on failure the field
        /// error uses the inactive customer text.
        /// </summary>
        private void btnShowAccountList_Click(object sender, System.EventArgs e)
        {
            try
            {
                CustomerLocationResult results = (CustomerLocationResult)NORDABEX.UMS.Client.Common.Utilities.
                    SearchCustomerLocation(SearchType.CUSTOMER,
                    ((ltgAccountNo.TextBoxText != null) && (ltgAccountNo.TextBoxText != System.String.Empty) ?
                    ltgAccountNo.TextBoxText.Trim() : System.String.Empty), this);
                if (results is object)
                {
                    dtbSearchResult = results.ToDataTable();
                    SetSearchResult(CustomerType.OLD, (int)SearchType.CUSTOMER);
                }
                else
                {
                    ltgAccountNo.TextBoxText = System.String.Empty;
                }
            }
            catch (System.Exception)
            {
                this.ClearDetails(CustomerType.OLD);
                string searchErrMsg = NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.InActiveCustomer);
                MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                SetError(ltgAccountNo, searchErrMsg);
                ltgAccountNo.Focus();
                return;
            }
        }
        /// <summary>
        /// Marks the old location as edited, so the next Leave runs a search.
        /// </summary>
        private void ltgLocationNo_TextBoxTextChanged()
        {
            blnOldLocationNoChanged = true;
        }

        /// <summary>
        /// Marks the old customer number as edited; PopulateSearch also reads this flag to open the
        /// customer lookup when several records match.
        /// </summary>
        private void ltgAccountNo_TextBoxTextChanged()
        {
            blnOldAccountNoChanged = true;
        }

        /// <summary>
        /// Mirror of the old location leave handler for the destination side.
        /// </summary>
        private void ltgNewLocationNo_Leave(object sender, System.EventArgs e)
        {
            if (ltgNewLocationNo.TextBoxText.Trim().Length == 0 && blnNewLocationNoChanged == true)
            {
                ClearDetails(CustomerType.NEW);
            }
            else if (ltgNewLocationNo.TextBoxText.Trim().Length > 0)
            {
                ltgNewLocationNo.TextBoxText = ltgNewLocationNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
            }

            if (blnNewLocationNoChanged == true)
            {
                //Perform a search for the customer with the new criteria.
                PopulateSearch(((int)SearchType.LOCATION).ToString(), ltgNewLocationNo.TextBoxText.Trim(),
                    CustomerType.NEW);
            }

            blnNewLocationNoChanged = false;
            blnNewAccountNoChanged = false;
        }

        /// <summary>
        /// Destination location lookup; on failure the no-results message is shown without setting
        /// a field error.
        /// </summary>
        private void btnNewShowLocationList_Click(object sender, System.EventArgs e)
        {
            try
            {
                CustomerLocationResult results = (CustomerLocationResult)NORDABEX.UMS.Client.Common.Utilities.
                    SearchCustomerLocation(SearchType.LOCATION, (
                ltgNewLocationNo.TextBoxText != null) && (ltgNewLocationNo.TextBoxText != string.Empty) ?
                    ltgNewLocationNo.TextBoxText.Trim() : System.String.Empty, this);

                if (results is object)
                {
                    dtbSearchResult = results.ToDataTable();
                    SetSearchResult(CustomerType.NEW, (int)SearchType.LOCATION);
                }
                else
                {
                    ltgNewLocationNo.TextBoxText = System.String.Empty;
                }
            }
            catch (System.Exception)
            {
                this.ClearDetails(CustomerType.NEW);
                string searchErrMsg = NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.MessageSearchNoResults);
                MessageBox.Show(this, searchErrMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ltgNewLocationNo.Focus();
                return;
            }
        }

        /// <summary>
        /// Mirror of the old customer leave handler for the destination side.
        /// </summary>
        private void ltgNewAccountNo_Leave(object sender, System.EventArgs e)
        {
            if (ltgNewAccountNo.TextBoxText.Trim().Length == 0 && blnNewAccountNoChanged == true)
            {
                ClearDetails(CustomerType.NEW);
            }
            else if (ltgNewAccountNo.TextBoxText.Trim().Length > 0)
            {
                ltgNewAccountNo.TextBoxText = ltgNewAccountNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
            }

            if (blnNewAccountNoChanged == true)
            {
                //Perform a search for the customer with the new criteria.
                PopulateSearch(((int)SearchType.CUSTOMER).ToString(), ltgNewAccountNo.TextBoxText.Trim(), CustomerType.NEW);
            }

            blnNewAccountNoChanged = false;
            blnNewLocationNoChanged = false;
        }

        /// <summary>
        /// Destination customer lookup; on failure the exception's own message is shown.
        /// </summary>
        private void btnNewShowAccountList_Click(object sender, System.EventArgs e)
        {
            try
            {
                CustomerLocationResult results = (CustomerLocationResult)NORDABEX.UMS.Client.Common.Utilities.
                    SearchCustomerLocation(SearchType.CUSTOMER, ((ltgNewAccountNo.TextBoxText != null) &&
                    (ltgNewAccountNo.TextBoxText != System.String.Empty) ?
                    ltgNewAccountNo.TextBoxText.Trim() : System.String.Empty), this);
                if (results is object)
                {
                    dtbSearchResult = results.ToDataTable();
                    SetSearchResult(CustomerType.NEW, (int)SearchType.CUSTOMER);
                }
                else
                {
                    ltgNewAccountNo.TextBoxText = System.String.Empty;
                }
            }
            catch (Exception exc)
            {
                this.ClearDetails(CustomerType.NEW);
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ltgNewAccountNo.Focus();
                return;
            }
        }
        private void ltgNewLocationNo_TextBoxTextChanged()
        {
            blnNewLocationNoChanged = true;
        }

        private void ltgNewAccountNo_TextBoxTextChanged()
        {
            blnNewAccountNoChanged = true;
        }

        /// <summary>
        /// Shows the missing-destination message in the status bar while the row errors set by
        /// IsValidData remain.
        /// </summary>
        private void grdTransferBalance_MouseHover(System.Object sender, System.EventArgs e)
        {
            if (dtbBalanceTransferServices.HasErrors)
                SetStatusBarMessage(Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.ErrorMustSelectToServiceLoc));
        }

        /// <summary>
        /// Ticking the box enables the due date, makes it mandatory and compares it with the
        /// transfer date; unticking disables it and drops the comparison. The due date is then
        /// validated again.
        /// </summary>
        private void chkCreateMiscStatement_CheckChanged(object sender, EventArgs e)
        {
            ldpMiscStatementDueDate.EnableControl(chkCreateMiscStatement.Checked);
            ldpMiscStatementDueDate.IsMandatory = chkCreateMiscStatement.Checked;
            ldpMiscStatementDueDate.CompareWith = chkCreateMiscStatement.Checked ? ldpTransferDate : null;

            ValidateMiscStatement();
        }

        /// <summary>
        /// Validated on every change so the error appears or clears at once.
        /// </summary>
        private void ldpMiscStatementDueDate_DatePickerValueChanged(object sender, EventArgs e)
        {
            ValidateMiscStatement();
        }
        #endregion

        #region Columns

        /// <summary>
        /// Combo column for the destination service that decides, row by row, whether it can be
        /// edited.
        /// </summary>
        internal class TransferBalanceComboBoxColumn : NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridComboBoxColumn
        {
            internal TransferBalanceComboBoxColumn() : base()
            {
            }

            /// <summary>
            /// When the current item is a DataRowView, ReadOnly is recomputed before every edit, so
            /// the previous row's value does not carry over. A row is locked when IsServiceExists
            /// is true or Transfer is unticked. Example: a ticked row with IsServiceExists false is
            /// editable, and an unticked row is not. Both columns must hold booleans, because the
            /// casts throw on DBNull.
            /// </summary>
            protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
            {
                if (source is object && source.Current is DataRowView)
                    base.ReadOnly = (bool)((DataRowView)source.Current)["IsServiceExists"] || !(bool)((DataRowView)source.Current)["Transfer"];
                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }
        }
        #endregion

    }
}
