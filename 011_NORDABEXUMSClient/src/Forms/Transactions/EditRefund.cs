/*
 * Windows Forms edit dialog that lets a user pick a customer and a location, loads that pair's
 * refundable transactions into an editable grid, and saves the typed refund amounts as one XML
 * message. PreLoadData runs first: it builds the two outgoing tables, applies the grid styles,
 * then fills the fields from the caller's AccountNo and LocationNo properties (insert from
 * CustomerControlPanel) or from the selected row of SetupTranRecord (edit). The customer and
 * location boxes check each other on Leave through ListLocationForCustomer and
 * ListCustomerForLocation, which fetch address rows, set intCustomerID and intLocationID, and then
 * call Search and PopulateRefundTransactions to reload and rebind both grids. Search only queries
 * the server when both IDs are positive. Save calls CreateRows to turn every nonzero Refund cell
 * into a RefundTran row beside a single TranMaster row, and sends dsRefundTran.GetXml() to the
 * transaction service.
 */
#region References

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;

#endregion References

#region Namespace

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using FormModeType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
    #region Using Classes

    /// <summary>
    /// Description: Edit Refund.
    /// </summary>
    public partial class EditRefund : NordabexBaseEditForm
    {
        #region Variables

        /// <summary>
        /// Location number entry; its MaxLength is replaced in PreLoadData by the configured
        /// location number length, overriding the designer value of 15.
        /// </summary>
        private NordabexLblStrTxtGrp ltgLocationNo;
        /// <summary>
        /// Customer (account) number entry; its MaxLength is replaced in PreLoadData by the
        /// configured account number length, overriding the designer value of 12.
        /// </summary>
        private NordabexLblStrTxtGrp ltgAccountNo;
        private NordabexLblStrTxtGrp ltgCustAddress;
        private NordabexLblStrTxtGrp ltgLocAddress;
        /// <summary>
        /// Index into dtbSetupTranRecord of the refund being edited; read in edit mode by
        /// PreLoadData and by CreateRows, so it must point at an existing row.
        /// </summary>
        private int SelectedRow;
        private NordabexDataGridBaseEx grdRefund;
        /// <summary>
        /// Refund lines shown in grdRefund. ApplyGridStyle and Search each replace this object, so
        /// the grid's DataSource must be reset afterwards by PopulateRefundTransactions.
        /// </summary>
        private DataTable dtbRefund = new DataTable();
        private NordabexLblDatePickerControl ldpTranDate;
        /// <summary>
        /// Read-only display of the sum of the Refund column, recomputed by
        /// grdRefund_SelectedRowChange.
        /// </summary>
        private NordabexLblCurTxtGrp ltgTotalRefund;
        private NordabexDataGridBaseEx grdUPRefund;
        /// <summary>
        /// Company key passed to the customer and location info queries; set from the shared init
        /// settings in PreLoadData before any query runs.
        /// </summary>
        private int intCompanyId;
        /// <summary>
        /// Caller-supplied list of refund headers; in edit mode the row at SelectedRow supplies
        /// AccountNo, LocationNo, TranMasterID, TranDate, Comment, DateAltered and Version_No.
        /// </summary>
        private DataTable dtbSetupTranRecord;
        private NordabexButtonBase btnLocationNo;
        private NordabexButtonBase btnAccountNo;
        private NordabexLblStrTxtGrp ltgComment;
        /// <summary>
        /// Unposted refunds for the chosen customer and location, shown read-only in grdUPRefund;
        /// replaced by ApplyGridStyle and Search just like dtbRefund.
        /// </summary>
        private DataTable dtbUPRefund = new DataTable();
        /// <summary>
        /// Location key used by Search; zero means no valid location is chosen, which makes Search
        /// leave both grids empty.
        /// </summary>
        private int intLocationID;
        /// <summary>
        /// Customer key used by Search and written into TranMaster.CustomerID and
        /// RefundTran.TransIdentifier; zero means no valid customer is chosen.
        /// </summary>
        private int intCustomerID;
        /// <summary>
        /// Single-row header table sent to the server; its name becomes the element name of its
        /// rows in the XML built by Save.
        /// </summary>
        private DataTable dtbTranMaster = new DataTable("TranMaster");
        /// <summary>
        /// Detail table holding one row per nonzero refund; filled by CreateRows and serialized
        /// together with dtbTranMaster.
        /// </summary>
        private DataTable dtbRefundTran = new DataTable("RefundTran");
        /// <summary>
        /// Container whose GetXml output is the whole payload of AddEditRefundTransaction; its name
        /// becomes the XML root element.
        /// </summary>
        private DataSet dsRefundTran = new DataSet("XmlDS");
        /// <summary>
        /// Header key of the refund being edited; stays zero in insert mode, which is the value
        /// then passed to ListRefundsForCustLoc.
        /// </summary>
        private int TranMasterID;
        /// <summary>
        /// Holds the MessageProcessMode value (Add or Update) chosen in PreLoadData; CreateRows
        /// branches on it for both the header and the detail rows.
        /// </summary>
        private int TranMasterMode;
        private DataTable dtbCustInfo = new DataTable();
        private DataTable dtbLocInfo = new DataTable();
        /// <summary>
        /// Scratch table holding the locations of a customer or the customers of a location during
        /// the cross-checks.
        /// </summary>
        private DataTable dtTemp = new DataTable();
        private System.ComponentModel.IContainer components;
        private NordabexGroupBox grpCustLocInfo;
        private NordabexGroupBox grpRefundDetails;
        private NordabexGroupBox grpUnpostedRefunds;
        /// <summary>
        /// Set by the account text-changed handler and cleared by the Leave handlers once both
        /// boxes are filled; ltgAccountNo_Leave skips all work while it is false.
        /// </summary>
        private bool blnAccountNoChanged;
        /// <summary>
        /// Set by the location text-changed handler; ltgLocationNo_Leave skips all work while it is
        /// false.
        /// </summary>
        private bool blnLocationNoChanged;
        /// <summary>
        /// Account number handed in by the caller for insert mode; PreLoadData calls ToString on
        /// it, so it must not be null when the parent is CustomerControlPanel.
        /// </summary>
        private string strAccountNo;
        /// <summary>
        /// Location number handed in by the caller for insert mode; the same non-null rule applies
        /// as for strAccountNo.
        /// </summary>
        private string strLocationNo;
        /// <summary>
        /// Editable Refund column style; kept as a field so Search can point its comparison at the
        /// Balance column of each newly fetched table.
        /// </summary>
        private DataGridCurrencyColumn colRA;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditRefund()
        {
            //
            // Required for Win Form Designer support.
            //
            InitializeComponent();

            //Set the cancel button to the cancel on the OkCancel Control
            CancelButton = ocgOKCancel.NordabexCancelBtn;
        }

        #endregion Constructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer; the base class then releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the three group boxes (customer/location, refund details, unposted refunds) and
        /// wires the lookup buttons, text-changed and Leave events and the grid row-change event to
        /// the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCustLocInfo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnLocationNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgLocAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnAccountNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpRefundDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdRefund = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ltgTotalRefund = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpUnpostedRefunds = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdUPRefund = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpCustLocInfo.SuspendLayout();
            this.grpRefundDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRefund)).BeginInit();
            this.grpUnpostedRefunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUPRefund)).BeginInit();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(457, 552);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 120;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            //
            // grpCustLocInfo
            //
            this.grpCustLocInfo.Controls.Add(this.btnLocationNo);
            this.grpCustLocInfo.Controls.Add(this.ltgLocAddress);
            this.grpCustLocInfo.Controls.Add(this.ltgCustAddress);
            this.grpCustLocInfo.Controls.Add(this.ltgLocationNo);
            this.grpCustLocInfo.Controls.Add(this.btnAccountNo);
            this.grpCustLocInfo.Controls.Add(this.ltgAccountNo);
            this.grpCustLocInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCustLocInfo.Location = new System.Drawing.Point(10, 10);
            this.grpCustLocInfo.Name = "grpCustLocInfo";
            this.grpCustLocInfo.Size = new System.Drawing.Size(602, 161);
            this.grpCustLocInfo.TabIndex = 1;
            this.grpCustLocInfo.TabStop = false;
            this.grpCustLocInfo.Tag = "grpCustLocInfo";
            this.grpCustLocInfo.Text = "Customer/location information";
            //
            // btnLocationNo
            //
            this.btnLocationNo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLocationNo.Image = null;
            this.btnLocationNo.Location = new System.Drawing.Point(572, 36);
            this.btnLocationNo.Name = "btnLocationNo";
            this.btnLocationNo.Size = new System.Drawing.Size(20, 20);
            this.btnLocationNo.TabIndex = 40;
            this.btnLocationNo.Tag = "btnLookUp";
            this.btnLocationNo.Text = "...";
            this.btnLocationNo.Click += new System.EventHandler(this.btnLocationNo_Click);
            //
            // ltgLocAddress
            //
            this.ltgLocAddress.Expression = "";
            this.ltgLocAddress.IsMandatory = false;
            this.ltgLocAddress.IsRequired = false;
            this.ltgLocAddress.LabelTabIndex = 0;
            this.ltgLocAddress.LabelText = "Location address:";
            this.ltgLocAddress.LabelWidth = 89;
            this.ltgLocAddress.Length = 0;
            this.ltgLocAddress.Location = new System.Drawing.Point(306, 66);
            this.ltgLocAddress.Name = "ltgLocAddress";
            this.ltgLocAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgLocAddress.TabIndex = 60;
            this.ltgLocAddress.Tag = "ltgLocAddress";
            this.ltgLocAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocAddress.TextBoxCausesValidation = true;
            this.ltgLocAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocAddress.TextBoxEnabled = false;
            this.ltgLocAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocAddress.TextBoxHeight = 69;
            this.ltgLocAddress.TextBoxMaxLength = 32767;
            this.ltgLocAddress.TextBoxMultiline = true;
            this.ltgLocAddress.TextBoxPasswordChar = '\0';
            this.ltgLocAddress.TextBoxReadOnly = true;
            this.ltgLocAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocAddress.TextBoxTabIndex = 2;
            this.ltgLocAddress.TextBoxText = "";
            this.ltgLocAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocAddress.TextBoxWidth = 256;
            this.ltgLocAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgLocAddress.ViewEnabled = false;
            //
            // ltgCustAddress
            //
            this.ltgCustAddress.Expression = "";
            this.ltgCustAddress.IsMandatory = false;
            this.ltgCustAddress.IsRequired = false;
            this.ltgCustAddress.LabelTabIndex = 0;
            this.ltgCustAddress.LabelText = "Customer name && address:";
            this.ltgCustAddress.LabelWidth = 136;
            this.ltgCustAddress.Length = 0;
            this.ltgCustAddress.Location = new System.Drawing.Point(10, 66);
            this.ltgCustAddress.Name = "ltgCustAddress";
            this.ltgCustAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgCustAddress.TabIndex = 50;
            this.ltgCustAddress.Tag = "ltgCustAddress";
            this.ltgCustAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustAddress.TextBoxCausesValidation = true;
            this.ltgCustAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustAddress.TextBoxEnabled = false;
            this.ltgCustAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustAddress.TextBoxHeight = 69;
            this.ltgCustAddress.TextBoxMaxLength = 32767;
            this.ltgCustAddress.TextBoxMultiline = true;
            this.ltgCustAddress.TextBoxPasswordChar = '\0';
            this.ltgCustAddress.TextBoxReadOnly = true;
            this.ltgCustAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustAddress.TextBoxTabIndex = 2;
            this.ltgCustAddress.TextBoxText = "";
            this.ltgCustAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustAddress.TextBoxWidth = 256;
            this.ltgCustAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgCustAddress.ViewEnabled = false;
            //
            // ltgLocationNo
            //
            this.ltgLocationNo.Expression = "";
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.IsRequired = false;
            this.ltgLocationNo.LabelTabIndex = 0;
            this.ltgLocationNo.LabelText = "Location no:";
            this.ltgLocationNo.LabelWidth = 64;
            this.ltgLocationNo.Length = 0;
            this.ltgLocationNo.Location = new System.Drawing.Point(306, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 30;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocationNo.TextBoxCausesValidation = true;
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocationNo.TextBoxEnabled = true;
            this.ltgLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocationNo.TextBoxHeight = 20;
            this.ltgLocationNo.TextBoxMaxLength = 15;
            this.ltgLocationNo.TextBoxMultiline = false;
            this.ltgLocationNo.TextBoxPasswordChar = '\0';
            this.ltgLocationNo.TextBoxReadOnly = false;
            this.ltgLocationNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 2;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgLocationNo.ViewEnabled = false;
            this.ltgLocationNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgLocationNo_TextBoxTextChanged);
            this.ltgLocationNo.Leave += new System.EventHandler(this.ltgLocationNo_Leave);
            //
            // ltgComment
            //
            this.ltgComment.Expression = "";
            this.ltgComment.IsMandatory = false;
            this.ltgComment.IsRequired = false;
            this.ltgComment.LabelTabIndex = 0;
            this.ltgComment.LabelText = "Comment:";
            this.ltgComment.LabelWidth = 64;
            this.ltgComment.Length = 0;
            this.ltgComment.Location = new System.Drawing.Point(230, 20);
            this.ltgComment.Name = "ltgComment";
            this.ltgComment.Size = new System.Drawing.Size(320, 36);
            this.ltgComment.TabIndex = 30;
            this.ltgComment.Tag = "ltgComment";
            this.ltgComment.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgComment.TextBoxCausesValidation = true;
            this.ltgComment.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgComment.TextBoxEnabled = true;
            this.ltgComment.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgComment.TextBoxHeight = 20;
            this.ltgComment.TextBoxMaxLength = 100;
            this.ltgComment.TextBoxMultiline = false;
            this.ltgComment.TextBoxPasswordChar = '\0';
            this.ltgComment.TextBoxReadOnly = false;
            this.ltgComment.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgComment.TextBoxTabIndex = 2;
            this.ltgComment.TextBoxText = "";
            this.ltgComment.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgComment.TextBoxWidth = 256;
            this.ltgComment.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgComment.ViewEnabled = false;
            //
            // btnAccountNo
            //
            this.btnAccountNo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAccountNo.Image = null;
            this.btnAccountNo.Location = new System.Drawing.Point(276, 36);
            this.btnAccountNo.Name = "btnAccountNo";
            this.btnAccountNo.Size = new System.Drawing.Size(20, 20);
            this.btnAccountNo.TabIndex = 20;
            this.btnAccountNo.Tag = "btnLookUp";
            this.btnAccountNo.Text = "...";
            this.btnAccountNo.Click += new System.EventHandler(this.btnAccountNo_Click);
            //
            // ltgAccountNo
            //
            this.ltgAccountNo.Expression = "";
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelTabIndex = 0;
            this.ltgAccountNo.LabelText = "Customer no:";
            this.ltgAccountNo.LabelWidth = 62;
            this.ltgAccountNo.Length = 0;
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgAccountNo.TabIndex = 10;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccountNo.TextBoxCausesValidation = true;
            this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccountNo.TextBoxEnabled = true;
            this.ltgAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccountNo.TextBoxHeight = 20;
            this.ltgAccountNo.TextBoxMaxLength = 12;
            this.ltgAccountNo.TextBoxMultiline = false;
            this.ltgAccountNo.TextBoxPasswordChar = '\0';
            this.ltgAccountNo.TextBoxReadOnly = false;
            this.ltgAccountNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAccountNo.TextBoxTabIndex = 2;
            this.ltgAccountNo.TextBoxText = "";
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 256;
            this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgAccountNo.ViewEnabled = false;
            this.ltgAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgAccountNo_TextBoxTextChanged);
            this.ltgAccountNo.Leave += new System.EventHandler(this.ltgAccountNo_Leave);
            //
            // grpRefundDetails
            //
            this.grpRefundDetails.Controls.Add(this.grdRefund);
            this.grpRefundDetails.Controls.Add(this.ltgTotalRefund);
            this.grpRefundDetails.Controls.Add(this.ldpTranDate);
            this.grpRefundDetails.Controls.Add(this.ltgComment);
            this.grpRefundDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRefundDetails.Location = new System.Drawing.Point(10, 181);
            this.grpRefundDetails.Name = "grpRefundDetails";
            this.grpRefundDetails.Size = new System.Drawing.Size(602, 196);
            this.grpRefundDetails.TabIndex = 70;
            this.grpRefundDetails.TabStop = false;
            this.grpRefundDetails.Tag = "grpRefundDetails";
            this.grpRefundDetails.Text = "Refund details";
            //
            // grdRefund
            //
            this.grdRefund.CaptionVisible = false;
            this.grdRefund.DataMember = "";
            this.grdRefund.EnableMultipleSelection = false;
            this.grdRefund.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRefund.IsColumnResized = false;
            this.grdRefund.Location = new System.Drawing.Point(10, 66);
            this.grdRefund.Name = "grdRefund";
            this.grdRefund.Position = -1;
            this.grdRefund.PrimaryKey = null;
            this.grdRefund.ReadOnly = true;
            this.grdRefund.RowHeadersVisible = false;
            this.grdRefund.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Row;
            this.grdRefund.Size = new System.Drawing.Size(582, 120);
            this.grdRefund.TabIndex = 90;
            this.grdRefund.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdRefund_SelectedRowChange);

            //
            // ltgTotalRefund
            //
            this.ltgTotalRefund.compareValidation = false;
            this.ltgTotalRefund.ControlToCompare = null;
            this.ltgTotalRefund.Enabled = true;
            this.ltgTotalRefund.IsMandatory = false;
            this.ltgTotalRefund.LabelText = "Total Refund Amount:";
            this.ltgTotalRefund.LabelWidth = 110;
            this.ltgTotalRefund.Location = new System.Drawing.Point(110, 20);
            this.ltgTotalRefund.Name = "ltgTotalRefund";
            this.ltgTotalRefund.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ltgTotalRefund.Precision = ((byte)(15));
            this.ltgTotalRefund.Scale = ((byte)(5));
            this.ltgTotalRefund.Size = new System.Drawing.Size(110, 36);
            this.ltgTotalRefund.TabStop = false;
            this.ltgTotalRefund.Tag = "ltgTotalRefund";
            this.ltgTotalRefund.TextBoxEnabled = false;
            this.ltgTotalRefund.TextBoxWidth = 110;
            this.ltgTotalRefund.ValueToCompare = null;
            //
            // ldpTranDate
            //
            this.ldpTranDate.CompareWith = null;
            this.ldpTranDate.DatePickerCausesValidation = true;
            this.ldpTranDate.DatePickerEnabled = true;
            this.ldpTranDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTranDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpTranDate.DatePickerWidth = 90;
            this.ldpTranDate.IsMandatory = false;
            this.ldpTranDate.IsRequired = false;
            this.ldpTranDate.LabelText = "Transaction date:";
            this.ldpTranDate.LabelWidth = 89;
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpTranDate.ShowUpDown = false;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 80;
            this.ldpTranDate.Tag = "ldpTranDate";
            this.ldpTranDate.ValueToCompare = null;
            //
            // grpUnpostedRefunds
            //
            this.grpUnpostedRefunds.Controls.Add(this.grdUPRefund);
            this.grpUnpostedRefunds.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUnpostedRefunds.Location = new System.Drawing.Point(10, 387);
            this.grpUnpostedRefunds.Name = "grpUnpostedRefunds";
            this.grpUnpostedRefunds.Size = new System.Drawing.Size(602, 150);
            this.grpUnpostedRefunds.TabIndex = 100;
            this.grpUnpostedRefunds.TabStop = false;
            this.grpUnpostedRefunds.Tag = "grpUnpostedRefunds";
            this.grpUnpostedRefunds.Text = "Unposted refunds for this customer/location";
            //
            // grdUPRefund
            //
            this.grdUPRefund.CaptionVisible = false;
            this.grdUPRefund.DataMember = "";
            this.grdUPRefund.EnableMultipleSelection = false;
            this.grdUPRefund.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdUPRefund.IsColumnResized = false;
            this.grdUPRefund.Location = new System.Drawing.Point(10, 20);
            this.grdUPRefund.Name = "grdUPRefund";
            this.grdUPRefund.Position = -1;
            this.grdUPRefund.PrimaryKey = null;
            this.grdUPRefund.ReadOnly = true;
            this.grdUPRefund.RowHeadersVisible = false;
            this.grdUPRefund.Size = new System.Drawing.Size(582, 120);
            this.grdUPRefund.TabIndex = 110;
            //
            // EditRefund
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(622, 582);
            this.Controls.Add(this.grpUnpostedRefunds);
            this.Controls.Add(this.grpRefundDetails);
            this.Controls.Add(this.grpCustLocInfo);
            this.Name = "EditRefund";
            this.Tag = "EditRefund";
            this.Text = "Edit Refund";
            this.Controls.SetChildIndex(this.grpCustLocInfo, 0);
            this.Controls.SetChildIndex(this.grpRefundDetails, 0);
            this.Controls.SetChildIndex(this.grpUnpostedRefunds, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpCustLocInfo.ResumeLayout(false);
            this.grpRefundDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRefund)).EndInit();
            this.grpUnpostedRefunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUPRefund)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #region Properties

        /// <summary>
        /// Property SetupTranRecord.
        /// </summary>
        public DataTable SetupTranRecord
        {
            // Must be assigned before PreLoadData runs in edit mode; PreLoadData and CreateRows
            // index it with SelectedRow without checking for null.
            get { return dtbSetupTranRecord; }

            set { dtbSetupTranRecord = value; }
        }

        /// <summary>
        /// Property RowSelected.
        /// </summary>
        public int RowSelected
        {
            // Row of SetupTranRecord to edit; the caller sets it together with SetupTranRecord.
            get { return SelectedRow; }

            set { SelectedRow = value; }
        }

        /// <summary>
        /// Property AccountNo.
        /// </summary>
        public string AccountNo
        {
            get
            {
                // Read only by PreLoadData in insert mode when the parent form is
                // CustomerControlPanel.
                return strAccountNo;
            }
            set
            {
                strAccountNo = value;
            }
        }

        /// <summary>
        /// Property LocationNo.
        /// </summary>
        public string LocationNo
        {
            get
            {
                // Read only by PreLoadData in insert mode when the parent form is
                // CustomerControlPanel.
                return strLocationNo;
            }
            set
            {
                strLocationNo = value;
            }
        }

        /// <summary>
        /// Property CustomerID.
        /// </summary>
        public int CustomerID
        {
            get
            {
                // Exposes the working customer key, which the lookups and cross-checks overwrite
                // and may reset to zero.
                return intCustomerID;
            }
            set
            {
                intCustomerID = value;
            }
        }

        /// <summary>
        /// Property LocationID.
        /// </summary>
        public int LocationID
        {
            get
            {
                // Exposes the working location key, which the lookups and cross-checks overwrite
                // and may reset to zero.
                return intLocationID;
            }
            set
            {
                intLocationID = value;
            }
        }

        #endregion Properties

        #region Override Methods

        /// <summary>
        /// This method is the one that will be called right before the form load event is raised.
        /// This will be the place where the loading of the data will be placed or any type of validation.
        /// </summary>
        /// <returns>True if the form will continue with the Form.Load event; false if the form should be closed.</returns>
        public override bool PreLoadData()
        {
            try
            {
                // Field lengths come from the shared init settings so the boxes accept exactly the
                // configured number lengths.
                ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                intCompanyId = NORDABEXInit.CompanyID;
                bool isContinue = true;

                // CreateTables adds columns and tables unconditionally, so it must run only once
                // per form; a second call would fail on duplicate column and table names.
                CreateTables();

                // Besides styling the grids, this replaces dtbRefund and dtbUPRefund with tables
                // shaped by the styles and creates colRA, which Search later relies on.
                ApplyGridStyle();

                // Turned on so the Refund column, the only style column not marked read-only, can
                // be edited.
                grdRefund.ReadOnly = false;

                if (FormMode == FormModeType.Insert)
                {
                    TranMasterMode = (int)Enumerations.MessageProcessMode.Add;

                    // New refunds default to today; IsValidData later checks the chosen date
                    // against the posting range and the payment dates.
                    ldpTranDate.DatePickerValue = DateTime.Today;

                    // Only when opened from CustomerControlPanel are the customer and location
                    // fixed in advance; from any other parent both boxes start empty and the user
                    // picks them.
                    if (this.FormParent is CustomerControlPanel)
                    {
                        ltgLocationNo.TextBoxText = strLocationNo.ToString();
                        ltgLocationNo.EnableControl(false);

                        ltgAccountNo.TextBoxText = strAccountNo.ToString();
                        ltgAccountNo.EnableControl(false);

                        // Calling the Leave handler directly runs the same account/location
                        // cross-check as leaving the box would, which also fills the customer
                        // address and the grids when the changed flag is set.
                        ltgAccountNo_Leave(ltgAccountNo, EventArgs.Empty);

                        // Fills the location address and intLocationID, which the Leave handler
                        // may not have done when the account check found a matching location
                        // already present.
                        PopulateLocationInfo();
                    }
                }
                else if (FormMode == FormModeType.Edit)
                {
                    // Edit mode takes every key value from the chosen header row; missing columns
                    // or a bad RowSelected raise an exception that the catch blocks turn into a
                    // message and a false return.
                    ltgAccountNo.TextBoxText = dtbSetupTranRecord.Rows[RowSelected]["AccountNo"].ToString();
                    ltgLocationNo.TextBoxText = dtbSetupTranRecord.Rows[RowSelected]["LocationNo"].ToString();
                    // Parsed through its string form, so a DBNull value would fail here; this ID
                    // drives ListRefundDetail and ListRefundsForCustLoc in Search.
                    TranMasterID = Convert.ToInt32(dtbSetupTranRecord.Rows[RowSelected]["TranMasterID"].ToString());
                    ldpTranDate.DatePickerValue = Convert.ToDateTime(dtbSetupTranRecord.Rows[RowSelected]["TranDate"].ToString());

                    // Comment is optional in the header row, so DBNull leaves the comment box at
                    // its default empty text.
                    if (SetupTranRecord.Rows[RowSelected]["Comment"] != DBNull.Value)
                    {
                        ltgComment.TextBoxText = SetupTranRecord.Rows[RowSelected]["Comment"].ToString();
                    }

                    TranMasterMode = (int)Enumerations.MessageProcessMode.Update;

                    // Customer and location cannot change when editing an existing refund, so both
                    // boxes and both lookup buttons are disabled.
                    ltgAccountNo.EnableControl(false);
                    ltgLocationNo.EnableControl(false);
                    ltgCustAddress.EnableControl(false);
                    ltgLocAddress.EnableControl(false);

                    btnAccountNo.Enabled = false;
                    btnLocationNo.Enabled = false;

                    // These two calls are what set intCustomerID and intLocationID in edit mode;
                    // without them Search would see zero IDs and return no rows.
                    PopulateCustomerInfo();
                    PopulateLocationInfo();
                }

                // Runs in both modes; with no customer or location chosen in insert mode it simply
                // leaves both tables empty.
                Search();

                // An edit whose detail rows are gone on the server cannot continue, so the user is
                // told and false is returned so the form does not open.
                if (FormMode == FormModeType.Edit && dtbRefund.Rows.Count == 0)
                {
                    MessageBox.Show(Globalization.GetMessage(((int)ClientExceptionName.Transactions.RefundDataRemoved).ToString()),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);

                    isContinue = false;
                }
                else
                {
                    // Binds the freshly fetched tables, since Search replaced the objects the
                    // grids were showing.
                    PopulateRefundTransactions();
                }

                return isContinue;
            }
            catch (FacadeException ex)
            {
                // A service error during loading stops the form from opening.
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return false;
            }
            catch (Exception ex)
            {
                // Any other error is shown through the shared message formatter and also stops the
                // form from opening.
                MessageBox.Show(this,
                                CustomMessage.Get(ex),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// Accountno leave event.
        /// Bug fix 3015
        /// </summary>
        private void ltgAccountNo_Leave(object sender, EventArgs e)
        {
            try
            {
                // Text is trimmed first, so a box holding only spaces counts as empty and clears
                // the customer data.
                if (this.ltgAccountNo.TextBoxText.Trim().Length > 0)
                {
                    if (blnAccountNoChanged == true)
                    {
                        // Validates the typed account against its locations, fills addresses and
                        // reloads the grids.
                        ListLocationForCustomer();
                        ClearError(this.ltgAccountNo);

                        // Both flags are cleared only once the location box is filled too, so a
                        // location still to be typed will be checked when its box is left.
                        if (ltgLocationNo.TextBoxText.Trim().Length != 0)
                        {
                            this.blnAccountNoChanged = false;
                            this.blnLocationNoChanged = false;
                        }
                    }
                    else
                    {
                        // Leaving the box without editing it does not repeat the remote queries.
                        return;
                    }
                }
                else
                {
                    // Clearing the account drops the customer key and address and empties both
                    // grids, while keeping them bound.
                    this.intCustomerID = 0;
                    this.ltgCustAddress.TextBoxText = string.Empty;
                    ClearRefundGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                CustomMessage.Get(ex),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Locationno leave event.
        /// Bug fix 3015
        /// </summary>
        private void ltgLocationNo_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the account box: trimmed text, and work only when the text changed
                // since the last check.
                if (this.ltgLocationNo.TextBoxText.Trim().Length > 0)
                {
                    if (blnLocationNoChanged == true)
                    {
                        // Validates the typed location against its customers, fills addresses and
                        // reloads the grids.
                        ListCustomerForLocation();
                        ClearError(this.ltgLocationNo);

                        // Flags are cleared only once the account box is filled too, so the other
                        // box is still checked when it is left.
                        if (ltgAccountNo.TextBoxText.Trim().Length != 0)
                        {
                            this.blnLocationNoChanged = false;
                            this.blnAccountNoChanged = false;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Clearing the location drops the location key and address and empties both
                    // grids.
                    this.intLocationID = 0;
                    this.ltgLocAddress.TextBoxText = string.Empty;
                    ClearRefundGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                CustomMessage.Get(ex),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the form when Cancel is clicked.
        /// </summary>
        private void ocgOkCancel_CancelClicked()
        {
            Close();
        }

        /// <summary>
        /// This event will handle the AccountNo lookup.
        /// </summary>
        private void btnAccountNo_Click(object sender, EventArgs e)
        {
            // The lookup dialog is seeded with whatever is in both boxes; see SearchAccountNo.
            SearchAccountNo();

        }

        /// <summary>
        /// This event will handle the LocationNo lookup.
        /// </summary>
        private void btnLocationNo_Click(object sender, EventArgs e)
        {
            // The lookup dialog is seeded with whatever is in both boxes; see SearchLocationNo.
            SearchLocationNo();
        }

        /// <summary>
        /// This method will search the AccountNo.
        /// </summary>
        private void SearchAccountNo()
        {
            try
            {
                // Searches by account number first; the location box, when not empty, is passed as
                // the secondary filter, otherwise NoCombination is passed with an empty string.
                CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.AccountNo,
                    !string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : string.Empty,
                    !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? SearchType.LocationNo : SearchType.NoCombination,
                    !string.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : string.Empty,
                    this);

                // This will check if the user search for an AccountNo or LocationNo.
                if (result != null)
                {
                    // A picked result sets both boxes and both keys at once, so the pair is taken
                    // as already matched.
                    this.ltgAccountNo.TextBoxText = result.AccountNo;
                    this.ltgLocationNo.TextBoxText = result.LocationNo;
                    this.intCustomerID = result.CustomerID;
                    this.intLocationID = result.LocationID;

                    PopulateCustomerInfo();
                    PopulateLocationInfo();

                    // Runs the location cross-check for the picked account;
                    // ListLocationForCustomer itself ends with Search and
                    // PopulateRefundTransactions before the two calls below run again.
                    if (this.ltgAccountNo.TextBoxText.Trim().Length > 0)
                    {
                        ListLocationForCustomer();
                    }

                    Search();
                    PopulateRefundTransactions();
                }
                else
                {
                    // A null result resets both keys and empties both tables, so no stale refunds
                    // stay on screen.
                    this.intCustomerID = 0;
                    this.intLocationID = 0;
                    this.dtbRefund.Clear();
                    this.dtbUPRefund.Clear();
                }
            }
            catch (Exception ex)
            {
                // Unlike SearchLocationNo, this shows the raw exception message rather than the
                // shared formatter's text.
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will search the LocationNo.
        /// </summary>
        private void SearchLocationNo()
        {
            try
            {
                // This will check if the user search for an AccountNo or LocationNo.
                CustomerLocationResult result = Utilities.SearchCustomerLocation(SearchType.LocationNo,
                    !string.IsNullOrEmpty(ltgLocationNo.TextBoxText) ? ltgLocationNo.TextBoxText.Trim() : string.Empty,
                    !string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? SearchType.AccountNo : SearchType.NoCombination,
                    !string.IsNullOrEmpty(ltgAccountNo.TextBoxText) ? ltgAccountNo.TextBoxText.Trim() : string.Empty,
                    this);

                if (result != null)
                {
                    // Both boxes and keys come from the picked result, the location side first.
                    this.ltgLocationNo.TextBoxText = result.LocationNo;
                    this.ltgAccountNo.TextBoxText = result.AccountNo;
                    this.intLocationID = result.LocationID;
                    this.intCustomerID = result.CustomerID;

                    PopulateCustomerInfo();
                    PopulateLocationInfo();

                    if (this.ltgLocationNo.TextBoxText.Trim().Length > 0)
                    {
                        // ListCustomerForLocation reloads the grids itself before the two calls
                        // below run again.
                        ListCustomerForLocation();
                    }

                    Search();
                    PopulateRefundTransactions();
                }
                else
                {
                    // A null result resets both keys and empties both tables.
                    this.intCustomerID = 0;
                    this.intLocationID = 0;
                    this.dtbRefund.Clear();
                    this.dtbUPRefund.Clear();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                CustomMessage.Get(ex),
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method is responsible for calling the stored procedure to get the customer name and customer address.
        /// </summary>
        private void PopulateCustomerInfo()
        {
            // Queries only when the account box has non-blank text; otherwise the customer address
            // is blanked.
            if (ltgAccountNo.TextBoxText.Trim().Length > 0)
            {
                // The untrimmed box text goes to the server together with the company key.
                this.dtbCustInfo = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerInfo(this.ltgAccountNo.TextBoxText, this.intCompanyId));

                // Only an exact single match is used; zero or several rows leave intCustomerID as
                // it was.
                if (this.dtbCustInfo != null && dtbCustInfo.Rows.Count == 1)
                {
                    // The box is rewritten with the account number as stored on the server.
                    ltgAccountNo.TextBoxText = this.dtbCustInfo.Rows[0]["AccountNo"].ToString();

                    // CustAddress is computed client side, so the column is added once per fetched
                    // table before FormatCustomerAddress writes into it.
                    if (!dtbCustInfo.Columns.Contains("CustAddress"))
                    {
                        dtbCustInfo.Columns.Add("CustAddress");
                    }

                    FormatCustomerAddress(dtbCustInfo.Rows[0]);
                    // AcceptChanges marks the computed address as unchanged so the table carries
                    // no pending edits.
                    dtbCustInfo.AcceptChanges();

                    this.intCustomerID = Convert.ToInt32(this.dtbCustInfo.Rows[0]["CustomerID"]);
                }

                // Rebinds the address box to the new table object returned by the query.
                DataBindingManager.SetDataBindings(this.dtbCustInfo, this.ltgCustAddress);
            }
            else
            {
                this.ltgCustAddress.TextBoxText = string.Empty;
            }
        }

        /// <summary>
        /// This method is responsible for calling the stored procedure to get the location address.
        /// </summary>
        private void PopulateLocationInfo()
        {
            // Same pattern as PopulateCustomerInfo, keyed on the location box and producing
            // LocAddress and intLocationID.
            if (ltgLocationNo.TextBoxText.Trim().Length > 0)
            {
                this.dtbLocInfo = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListLocationInfo(this.ltgLocationNo.TextBoxText, this.intCompanyId));

                if (this.dtbLocInfo != null && dtbLocInfo.Rows.Count == 1)
                {
                    // The box is rewritten with the location number as stored on the server.
                    ltgLocationNo.TextBoxText = this.dtbLocInfo.Rows[0]["LocationNo"].ToString();

                    // LocAddress is computed client side, so the column is added only when the
                    // fetched table lacks it.
                    if (!dtbLocInfo.Columns.Contains("LocAddress"))
                    {
                        dtbLocInfo.Columns.Add("LocAddress");
                    }

                    FormatLocationAddress(dtbLocInfo.Rows[0]);
                    dtbLocInfo.AcceptChanges();

                    this.intLocationID = Convert.ToInt32(this.dtbLocInfo.Rows[0]["LocationID"]);
                }

                // Rebinds the location address box to the new table object.
                DataBindingManager.SetDataBindings(this.dtbLocInfo, this.ltgLocAddress);
            }
            else
            {
                this.ltgLocAddress.TextBoxText = string.Empty;
            }
        }

        /// <summary>
        /// This method will list the Location for the Customer.
        /// </summary>
        private void ListLocationForCustomer()
        {
            // Loads the customer row first; the checks below need dtbCustInfo to hold exactly one
            // row.
            PopulateCustomerInfo();

            if (this.dtbCustInfo != null)
            {
                if (this.dtbCustInfo.Rows.Count == 1)
                {
                    // This will return a customerID and locationID before continuing the validation of AccountNo and LocationNo.
                    dtTemp = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListLocationForCustomer(NORDABEXInit.CompanyID, ltgAccountNo.TextBoxText.Trim()));

                    // No linked locations: the customer key is reset, the user is told, and the
                    // account box and address are cleared with focus put back on it.
                    if (dtTemp.Rows.Count == 0)
                    {
                        this.intCustomerID = 0;
                        MessageBox.Show(this,
                                        Globalization.GetMessage(ClientExceptionName.Transactions.NoLocationsAssociated),
                                        Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);

                        ltgAccountNo.Focus();
                        this.ltgCustAddress.TextBoxText = string.Empty;
                        this.ltgAccountNo.TextBoxText = string.Empty;
                    }
                    else if (dtTemp.Rows.Count == 1)
                    {
                        // This will populate de locationNo.
                        if (this.ltgLocationNo.TextBoxText.Trim() == string.Empty)
                        {
                            // Filling the location box here also fetches the location address and
                            // sets intLocationID.
                            this.ltgLocationNo.TextBoxText = dtTemp.Rows[0]["LocationNo"].ToString();
                            PopulateLocationInfo();
                        }
                        // This will verify if both AccountNo and LocationNo exist and are associated.
                        else if (this.ltgLocationNo.TextBoxText.Trim() != dtTemp.Rows[0]["LocationNo"].ToString())
                        {
                            // Mismatch case: the account side is cleared and the typed location is
                            // kept.
                            this.intCustomerID = 0;
                            MessageBox.Show(this,
                                            Globalization.GetMessage(VisibleExceptions.AccountNoCombinationNotFound),
                                            Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);

                            ltgAccountNo.Focus();
                            this.ltgCustAddress.TextBoxText = string.Empty;
                            this.ltgAccountNo.TextBoxText = string.Empty;
                        }
                    }
                    else if (dtTemp.Rows.Count > 1)
                    {
                        // Several linked locations and no location typed: the lookup dialog opens
                        // so the user picks one; once a pick fills the location box, re-entering
                        // this method takes the membership branch instead.
                        if (this.ltgLocationNo.TextBoxText.Trim() == string.Empty)
                        {
                            SearchAccountNo();
                        }
                        else
                        {
                            // Typed location is accepted only if it equals one linked location,
                            // compared after trimming the box text. Example: linked locations L1
                            // and L2, typed L3, no match, so the account is cleared.
                            bool blnFound = false;

                            for (int intRow = 0; intRow < dtTemp.Rows.Count; intRow++)
                            {
                                if (this.ltgLocationNo.TextBoxText.Trim() == dtTemp.Rows[intRow]["LocationNo"].ToString())
                                {
                                    blnFound = true;
                                }
                            }

                            if (blnFound == false)
                            {
                                this.intCustomerID = 0;
                                MessageBox.Show(this,
                                                Globalization.GetMessage(VisibleExceptions.AccountNoCombinationNotFound),
                                                Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);

                                ltgAccountNo.Focus();
                                this.ltgCustAddress.TextBoxText = string.Empty;
                                this.ltgAccountNo.TextBoxText = string.Empty;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the account lookup returned anything but exactly one row: the
                    // customer key is reset and the account box is cleared.
                    this.intCustomerID = 0;
                    MessageBox.Show(this,
                                   Globalization.GetMessage(ClientExceptionName.Transactions.CustNoNotFound),
                                   Text,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
                    this.ltgCustAddress.TextBoxText = string.Empty;
                    ltgAccountNo.Focus();
                    this.ltgAccountNo.TextBoxText = string.Empty;
                }
            }

            // Rebinds the address box, then reloads the grids; after any reset above Search sees a
            // zero customer key and leaves both tables empty.
            DataBindingManager.SetDataBindings(this.dtbCustInfo, this.ltgCustAddress);
            Search();
            PopulateRefundTransactions();
        }

        /// <summary>
        /// This method will list the customer for a location.
        /// </summary>
        private void ListCustomerForLocation()
        {
            // Unlike the customer side, the location row is fetched here directly rather than
            // through PopulateLocationInfo.
            this.dtbLocInfo = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListLocationInfo(this.ltgLocationNo.TextBoxText, this.intCompanyId));

            if (this.dtbLocInfo != null)
            {
                // Only a single matching location is accepted; any other count ends in the
                // LocationIDNotFound branch.
                if (this.dtbLocInfo.Rows.Count == 1)
                {
                    // This will return a customerID and locationID before to continue the validation of AccountNo and LocationNo.
                    this.ltgLocationNo.TextBoxText = this.dtbLocInfo.Rows[0]["LocationNo"].ToString();
                    this.intLocationID = Convert.ToInt32(this.dtbLocInfo.Rows[0]["LocationID"]);

                    // Fetches every customer linked to the location; the row count selects one of
                    // three cases, mirroring ListLocationForCustomer.
                    dtTemp = RemoteObjects.Invoke<ICommonUtils, DataTable>(objCommonUtils => objCommonUtils.ListCustomerForLocation(NORDABEXInit.CompanyID, ltgLocationNo.TextBoxText.Trim()));

                    // Formats the location address and sets intLocationID again from a fresh
                    // query.
                    PopulateLocationInfo();

                    // No linked customer: the location key is reset and the location box and
                    // address are cleared.
                    if (dtTemp.Rows.Count == 0)
                    {
                        this.intLocationID = 0;
                        MessageBox.Show(this,
                                       Globalization.GetMessage(ClientExceptionName.Transactions.NoLocationAdrs),
                                       Text,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Asterisk);
                        ltgLocationNo.Focus();
                        this.ltgLocAddress.TextBoxText = string.Empty;
                        this.ltgLocationNo.TextBoxText = string.Empty;
                    }
                    else if (dtTemp.Rows.Count == 1)
                    {
                        // This will populate de AccountNo.
                        if (this.ltgAccountNo.TextBoxText.Trim() == string.Empty)
                        {
                            this.ltgAccountNo.TextBoxText = dtTemp.Rows[0]["AccountNo"].ToString();
                        }
                        // This will verify if both AccountNo and LocationNo exist and are associated.
                        else if (this.ltgAccountNo.TextBoxText.Trim() != dtTemp.Rows[0]["AccountNo"].ToString())
                        {
                            // Mismatch case: the location side is cleared and the typed account is
                            // kept.
                            this.intLocationID = 0;
                            MessageBox.Show(this,
                                            Globalization.GetMessage(VisibleExceptions.AccountNoCombinationNotFound),
                                            Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Asterisk);

                            ltgLocationNo.Focus();
                            this.ltgLocAddress.TextBoxText = string.Empty;
                            this.ltgLocationNo.TextBoxText = string.Empty;
                        }
                    }
                    else if (dtTemp.Rows.Count > 1)
                    {
                        // Several linked customers and no account typed: the lookup dialog opens
                        // so the user picks one.
                        if (this.ltgAccountNo.TextBoxText.Trim() == string.Empty)
                        {
                            SearchLocationNo();
                        }
                        else
                        {
                            // Typed account is accepted only if it equals one linked account after
                            // trimming; otherwise the location side is cleared.
                            bool blnFound = false;

                            for (int intRow = 0; intRow < dtTemp.Rows.Count; intRow++)
                            {
                                if (this.ltgAccountNo.TextBoxText.Trim() == dtTemp.Rows[intRow]["AccountNo"].ToString())
                                {
                                    blnFound = true;
                                }
                            }

                            if (blnFound == false)
                            {
                                this.intLocationID = 0;
                                MessageBox.Show(this,
                                                Globalization.GetMessage(VisibleExceptions.AccountNoCombinationNotFound),
                                                Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);

                                ltgLocationNo.Focus();
                                this.ltgLocAddress.TextBoxText = string.Empty;
                                this.ltgLocationNo.TextBoxText = string.Empty;
                            }
                        }
                    }
                }
                else
                {
                    // Location lookup returned anything but exactly one row: the location key is
                    // reset and the location box is cleared.
                    this.intLocationID = 0;
                    MessageBox.Show(this,
                                    Globalization.GetMessage(ClientExceptionName.Transactions.LocationIDNotFound),
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    this.ltgLocAddress.TextBoxText = string.Empty;
                    ltgLocationNo.Focus();
                    this.ltgLocationNo.TextBoxText = string.Empty;
                }
            }

            // Re-reads customer and location info so both keys match what the boxes hold after any
            // clearing, then reloads the grids.
            DataBindingManager.SetDataBindings(this.dtbLocInfo, this.ltgLocAddress);
            PopulateCustomerInfo();
            PopulateLocationInfo();
            Search();
            PopulateRefundTransactions();
        }

        /// <summary>
        /// This method will format the address fields.
        /// </summary>
        /// <param name="address"></param>
        private void FormatLocationAddress(DataRow address)
        {
            // Builds a multi-line address. The != null tests always pass for DataRow values
            // because missing data is DBNull, so the Length check on ToString() is what skips
            // blanks. Example: StreetNo 12, StreetName Main, StreetSuffix St, City Springfield,
            // StateAbv IL, ZIPCode 62701 gives two lines, "12 Main St" and "Springfield, IL
            // 62701".
            System.Text.StringBuilder sbAux = new System.Text.StringBuilder();

            // Check for street number.
            if (address["StreetNo"] != null && address["StreetNo"].ToString().Length > 0)
            {
                sbAux.Append(address["StreetNo"] + " ");
            }

            if (address["StreetSuffix"] != null && address["StreetSuffix"].ToString().Length > 0)
            {
                // StreetName is written in both branches; the suffix only decides whether a space
                // and suffix come before the line break.
                sbAux.Append(address["StreetName"] + " ");
                sbAux.Append(address["StreetSuffix"] + Environment.NewLine);
            }
            else
            {
                sbAux.Append(address["StreetName"] + Environment.NewLine);
            }

            if (address["LocationAdrs2"] != null && address["LocationAdrs2"].ToString().Length > 0)
            {
                sbAux.Append(address["LocationAdrs2"] + Environment.NewLine);
            }

            if (address["LocationAdrs3"] != null && address["LocationAdrs3"].ToString().Length > 0)
            {
                sbAux.Append(address["LocationAdrs3"] + Environment.NewLine);
            }

            // State and ZIP are only written when City is present; without a city neither appears.
            if (address["City"] != null && address["City"].ToString().Length > 0)
            {
                if (address["StateAbv"] != null && address["StateAbv"].ToString().Length > 0)
                {
                    sbAux.Append(address["City"] + ", ");

                    if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
                    {
                        sbAux.Append(address["StateAbv"] + " ");
                        sbAux.Append(address["ZIPCode"] + Environment.NewLine);
                    }
                    else
                    {
                        sbAux.Append(address["StateAbv"] + Environment.NewLine);
                    }
                }
                else
                {
                    sbAux.Append(address["City"] + Environment.NewLine);
                }
            }

            if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
            {
                sbAux.Append(address["CountyName"] + Environment.NewLine);
            }

            if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
            {
                sbAux.Append(address["CountryName"] + Environment.NewLine);
            }

            // The built text is stored in the row's LocAddress column, which the bound address box
            // displays.
            address["LocAddress"] = sbAux;
        }

        /// <summary>
        /// This method will format the address fields.
        /// </summary>
        /// <param name="address"></param>
        private void FormatCustomerAddress(DataRow address)
        {
            // Name and first address line are always written, even when empty; later lines are
            // added only when they have text.
            System.Text.StringBuilder sbAux = new System.Text.StringBuilder();

            sbAux.Append(address["CustomerName"] + Environment.NewLine);
            sbAux.Append(address["CustomerAdrs1"] + Environment.NewLine);

            if (address["CustomerAdrs2"] != null && address["CustomerAdrs2"].ToString().Length > 0)
            {
                sbAux.Append(address["CustomerAdrs2"] + Environment.NewLine);
            }

            if (address["CustomerAdrs3"] != null && address["CustomerAdrs3"].ToString().Length > 0)
            {
                sbAux.Append(address["CustomerAdrs3"] + Environment.NewLine);
            }

            if (address["CustomerCity"] != null && address["CustomerCity"].ToString().Length > 0)
            {
                sbAux.Append(address["CustomerCity"] + ", ");
            }

            // The state is always written; ZIP only decides whether it is followed by a space and
            // the ZIP or by a line break. Example: city Springfield, state IL, no ZIP gives
            // "Springfield, IL".
            if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
            {
                sbAux.Append(address["StateAbv"] + " ");
                sbAux.Append(address["ZIPCode"] + Environment.NewLine);
            }
            else
            {
                sbAux.Append(address["StateAbv"] + Environment.NewLine);
            }

            if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
            {
                sbAux.Append(address["CountyName"] + Environment.NewLine);
            }

            if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
            {
                sbAux.Append(address["CountryName"] + Environment.NewLine);
            }

            // The built text is stored in the CustAddress column that the customer address box is
            // bound to.
            address["CustAddress"] = sbAux;
        }

        /// <summary>
        /// This method will call the event Search that is responsible for search refund transactions.
        /// </summary>
        private void Search()
        {
            // Rows are cleared first so that, when either key is zero, both grids end up empty
            // instead of showing the previous customer's data.
            dtbRefund.Rows.Clear();
            dtbUPRefund.Rows.Clear();

            if (intCustomerID > 0 && intLocationID > 0)
            {
                if (FormMode == FormModeType.Insert)
                {
                    // Insert mode lists the transactions that can still be refunded for the
                    // customer and location.
                    dtbRefund = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.ListTranToRefund(intCustomerID, intLocationID));
                }
                else if (FormMode == FormModeType.Edit)
                {
                    // Edit mode lists the lines of the existing refund, keyed additionally by
                    // TranMasterID.
                    dtbRefund = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.ListRefundDetail(intCustomerID, intLocationID, TranMasterID));
                }

                // The name must equal the MappingName of the grid style built in ApplyGridStyle,
                // or the grid would not apply the styled columns to the new table.
                this.dtbRefund.TableName = "RefundTran";

                // The fetched table is a new object, so the Refund column's comparison is pointed
                // at this table's Balance column.
                colRA.ColumnToCompare = dtbRefund.Columns["Balance"];

                dtbUPRefund.Rows.Clear();
                // Lists unposted refunds for the pair; TranMasterID is zero in insert mode.
                dtbUPRefund = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.ListRefundsForCustLoc(TranMasterID,
                                                                                            intCustomerID,
                                                                                            intLocationID));
                // Matches the MappingName of the unposted-refunds style so that grid keeps its
                // styled columns.
                this.dtbUPRefund.TableName = "RefundDelete";

                if (this.dtbRefund.Rows.Count > 0)
                {
                    // Calls the base implementation directly; the override below applies the same
                    // row-count test.
                    base.NotifyStateChange();
                }
            }
        }

        /// <summary>
        /// This method creates de tables TranMaster and RefundTran.
        /// </summary>
        private void CreateTables()
        {
            // This will create the columns in the table TranMaster.
            dtbTranMaster.Columns.Add(new DataColumn("Mode", typeof(int)));
            // Column names and types form the TranMaster element of the XML sent by Save, so the
            // server-side reader depends on them as they stand.
            dtbTranMaster.Columns.Add(new DataColumn("TranMasterID", typeof(int)));
            dtbTranMaster.Columns.Add(new DataColumn("CustomerID", typeof(int)));
            dtbTranMaster.Columns.Add(new DataColumn("TranDate", typeof(DateTime)));
            dtbTranMaster.Columns.Add(new DataColumn("SessionID", typeof(int)));
            dtbTranMaster.Columns.Add(new DataColumn("Comment", typeof(string)));
            dtbTranMaster.Columns.Add(new DataColumn("UserAltered", typeof(int)));
            dtbTranMaster.Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
            dtbTranMaster.Columns.Add(new DataColumn("ReturnCode", typeof(string)));
            dtbTranMaster.Columns.Add(new DataColumn("ErrorMsg", typeof(string)));
            dtbTranMaster.Columns.Add(new DataColumn("Version_No", typeof(byte[])));

            // This will create the columns in the table RefundTran.
            dtbRefundTran.Columns.Add(new DataColumn("Mode", typeof(int)));
            // io_TranID and TranID are filled differently per mode in CreateRows; Add sets TranID
            // to the source transaction, Update sets io_TranID to the existing refund line.
            dtbRefundTran.Columns.Add(new DataColumn("io_TranID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("TranID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("TranMasterID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("TranTypeID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("TransIdentifier", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("ServiceLocationID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("Amount", typeof(double)));
            dtbRefundTran.Columns.Add(new DataColumn("StatementID", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("IsOpen", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("IsPending", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("IsPosted", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("DateCreated", typeof(DateTime)));
            dtbRefundTran.Columns.Add(new DataColumn("UserCreated", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
            dtbRefundTran.Columns.Add(new DataColumn("UserAltered", typeof(int)));
            dtbRefundTran.Columns.Add(new DataColumn("ReturnCode", typeof(string)));
            dtbRefundTran.Columns.Add(new DataColumn("ErrorMsg", typeof(string)));
            dtbRefundTran.Columns.Add(new DataColumn("Version_No", typeof(byte[])));

            // This will add the tables in the DataSet dsRefundTran.
            dsRefundTran.Tables.Add(dtbTranMaster);
            // Both tables must belong to dsRefundTran so that GetXml in Save includes them.
            dsRefundTran.Tables.Add(dtbRefundTran);
        }

        /// <summary>
        /// This method creates the rows in the tables TranMaster and RefundTran
        /// </summary>
        private void CreateRows()
        {
            // Both tables are emptied first so a retried Save does not send the lines of a
            // previous attempt.
            dtbTranMaster.Rows.Clear();
            dtbRefundTran.Rows.Clear();

            // This will create the row for the table TranMaster.
            DataRow drowTranMaster = dtbTranMaster.NewRow();

            // This will populate the rows in the table TranMaster.
            drowTranMaster["Mode"] = TranMasterMode;

            // A new header goes with ID 0 and today's date; Version_No is left null.
            if (TranMasterMode == (int)Enumerations.MessageProcessMode.Add)
            {
                drowTranMaster["TranMasterID"] = 0;
                drowTranMaster["DateAltered"] = DateTime.Today;
            }
            else
            {
                // Update copies the key, DateAltered and Version_No from the selected header row
                // so the server gets back the values it gave out.
                drowTranMaster["TranMasterID"] = dtbSetupTranRecord.Rows[SelectedRow]["TranMasterID"];
                drowTranMaster["DateAltered"] = dtbSetupTranRecord.Rows[SelectedRow]["DateAltered"];
                drowTranMaster["Version_No"] = dtbSetupTranRecord.Rows[SelectedRow]["Version_No"];
            }

            drowTranMaster["CustomerID"] = intCustomerID;
            drowTranMaster["TranDate"] = this.ldpTranDate.DatePickerValue;
            drowTranMaster["Comment"] = this.ltgComment.TextBoxText;
            drowTranMaster["SessionID"] = NORDABEXInit.SessionID;
            drowTranMaster["UserAltered"] = NORDABEXInit.UserIDNo;
            drowTranMaster["ReturnCode"] = string.Empty;
            drowTranMaster["ErrorMsg"] = string.Empty;

            // Exactly one header row exists after this point.
            dtbTranMaster.Rows.Add(drowTranMaster);

            if (TranMasterMode == (int)Enumerations.MessageProcessMode.Add)
            {
                // Only rows with a nonzero Refund produce a detail row; the value is parsed from
                // its string form, so an empty Refund cell would throw and be reported by Save's
                // catch.
                for (int i = 0; i < dtbRefund.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dtbRefund.Rows[i]["Refund"].ToString()) != 0)
                    {
                        // This will create the row for the table RefundTran.
                        DataRow drowRefund = dtbRefundTran.NewRow();

                        // This will populate the rows in the table RefundTran.
                        drowRefund["Mode"] = (int)Enumerations.MessageProcessMode.Add;
                        drowRefund["io_TranID"] = 0;
                        drowRefund["TranID"] = dtbRefund.Rows[i]["TranID"];
                        drowRefund["TranMasterID"] = 0;
                        // Maps the source credit type to the refund type: CreditPayment or
                        // CreditAdjustment gives ServiceRefund, CreditMemoPayment or
                        // CreditMemoAdjustment gives CreditRefund; any other type leaves
                        // TranTypeID empty.
                        int refTran = Convert.ToInt32(dtbRefund.Rows[i]["TranTypeID"]);

                        if (refTran == (int)Enumerations.TransactionType.CreditPayment
                            || refTran == (int)Enumerations.TransactionType.CreditAdjustment)
                        {
                            drowRefund["TranTypeID"] = (int)Enumerations.TransactionType.ServiceRefund;
                        }

                        if (refTran == (int)Enumerations.TransactionType.CreditMemoPayment
                            || refTran == (int)Enumerations.TransactionType.CreditMemoAdjustment)
                        {
                            drowRefund["TranTypeID"] = (int)Enumerations.TransactionType.CreditRefund;
                        }

                        // The customer key is written as the transaction identifier for every
                        // line.
                        drowRefund["TransIdentifier"] = intCustomerID;
                        drowRefund["ServiceLocationID"] = dtbRefund.Rows[i]["ServiceLocationID"];
                        // The refund amount is the value typed into the grid's Refund column.
                        drowRefund["Amount"] = dtbRefund.Rows[i]["Refund"];
                        drowRefund["StatementID"] = 0;
                        drowRefund["IsOpen"] = 0;
                        drowRefund["IsPending"] = 0;
                        drowRefund["IsPosted"] = 0;
                        drowRefund["DateCreated"] = DateTime.Now;
                        drowRefund["UserCreated"] = NORDABEXInit.UserIDNo;
                        drowRefund["DateAltered"] = DateTime.Now;
                        drowRefund["UserAltered"] = NORDABEXInit.UserIDNo;
                        drowRefund["ReturnCode"] = string.Empty;
                        drowRefund["ErrorMsg"] = string.Empty;

                        dtbRefundTran.Rows.Add(drowRefund);
                    }
                }
            }
            else if (TranMasterMode == (int)Enumerations.MessageProcessMode.Update)
            {
                // Same filter as the Add branch: zero amounts are not sent.
                for (int i = 0; i < dtbRefund.Rows.Count; i++)
                {
                    if (Convert.ToDouble(dtbRefund.Rows[i]["Refund"].ToString()) != 0)
                    {
                        // This will create the row for the table RefundTran.
                        DataRow drowRefund = dtbRefundTran.NewRow();

                        // This will populate the rows in the table RefundTran.
                        drowRefund["Mode"] = (int)Enumerations.MessageProcessMode.Update;
                        // For an update the existing line's TranID goes into io_TranID and TranID
                        // is zero, the reverse of the Add branch.
                        drowRefund["io_TranID"] = dtbRefund.Rows[i]["TranID"];
                        drowRefund["TranID"] = 0;
                        drowRefund["TranMasterID"] = dtbRefund.Rows[i]["TranMasterID"];
                        int refTran = Convert.ToInt32(dtbRefund.Rows[i]["TranTypeID"]);

                        if (refTran == (int)Enumerations.TransactionType.CreditPayment
                            || refTran == (int)Enumerations.TransactionType.CreditAdjustment)
                        {
                            drowRefund["TranTypeID"] = (int)Enumerations.TransactionType.ServiceRefund;
                        }

                        if (refTran == (int)Enumerations.TransactionType.CreditMemoPayment
                            || refTran == (int)Enumerations.TransactionType.CreditMemoAdjustment)
                        {
                            drowRefund["TranTypeID"] = (int)Enumerations.TransactionType.CreditRefund;
                        }

                        drowRefund["TransIdentifier"] = intCustomerID;
                        drowRefund["ServiceLocationID"] = dtbRefund.Rows[i]["ServiceLocationID"];
                        // Assigned as a string; the column is typed double, so the DataRow
                        // converts it on assignment.
                        drowRefund["Amount"] = dtbRefund.Rows[i]["Refund"].ToString();
                        drowRefund["StatementID"] = 0;
                        drowRefund["IsOpen"] = 0;
                        drowRefund["IsPending"] = 0;
                        drowRefund["IsPosted"] = 0;
                        drowRefund["DateCreated"] = DateTime.Now;
                        drowRefund["UserCreated"] = 0;
                        // DateAltered and Version_No come from the fetched detail line so each
                        // line carries the values the server sent for it.
                        drowRefund["DateAltered"] = dtbRefund.Rows[i]["DateAltered"];
                        drowRefund["UserAltered"] = NORDABEXInit.UserIDNo;
                        drowRefund["ReturnCode"] = string.Empty;
                        drowRefund["ErrorMsg"] = string.Empty;
                        drowRefund["Version_No"] = dtbRefund.Rows[i]["Version_No"];

                        dtbRefundTran.Rows.Add(drowRefund);
                    }
                }
            }
        }

        /// <summary>
        /// This method populates the refund transactions.
        /// </summary>
        private void PopulateRefundTransactions()
        {
            try
            {
                // AllowNew false keeps the editable grid from offering a blank row for new lines.
                dtbRefund.DefaultView.AllowNew = false;
                // Rebinding is needed after every Search or ApplyGridStyle because those replace
                // the table objects.
                this.grdRefund.DataSource = dtbRefund;
                this.grdUPRefund.DataSource = dtbUPRefund;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will Apply the style of the DataGrid.
        /// </summary>
        protected void ApplyGridStyle()
        {
            try
            {
                // Any existing styles are cleared so repeated calls do not stack styles.
                grdRefund.TableStyles.Clear();
                DataGridTableStyle ts = new DataGridTableStyle();
                ts.RowHeadersVisible = false;
                ts.ColumnHeadersVisible = true;
                // Must equal the TableName that Search gives each fetched refund table.
                ts.MappingName = "RefundTran";

                // Service, TranType and Balance are display-only; Refund is the single editable
                // column.
                DataGridStringColumn serGrid = new DataGridStringColumn();
                serGrid.MappingName = "Service";
                serGrid.HeaderText = "";
                serGrid.Width = 136;
                serGrid.ReadOnly = true;
                ts.GridColumnStyles.Add(serGrid);

                DataGridColumnStyle trTPGrid = new DataGridStringColumn();
                trTPGrid.MappingName = "TranType";
                trTPGrid.HeaderText = "";
                trTPGrid.Width = 136;
                trTPGrid.ReadOnly = true;
                ts.GridColumnStyles.Add(trTPGrid);

                DataGridColumnStyle trBalGrid = new DataGridCurrencyColumn();
                trBalGrid.MappingName = "Balance";
                trBalGrid.HeaderText = "";
                trBalGrid.Width = 150;
                trBalGrid.ReadOnly = true;
                ts.GridColumnStyles.Add(trBalGrid);

                // Refund amounts are mandatory, at most 15 digits with 5 decimals, not negative,
                // and compared against Balance by absolute value.
                colRA = new DataGridCurrencyColumn();
                colRA.MappingName = "Refund";
                colRA.Precision = 15;
                colRA.Scale = 5;
                colRA.IsMandatory = true;
                colRA.AllowNegative = false;
                colRA.MinimumValue = 0;
                colRA.CompareValidation = true;
                colRA.CompareAbsoluteValue = true;
                colRA.Operator = ValidationCompareOperator.LessThanEqualsAbs;
                // At this point dtbRefund is still the empty table from the field initializer, so
                // this lookup finds no Balance column and yields null; Search sets the real column
                // later.
                colRA.ColumnToCompare = dtbRefund.Columns["Balance"];
                colRA.HeaderText = "";
                colRA.Width = 155;
                colRA.ReadOnly = false;
                ts.GridColumnStyles.Add(colRA);

                grdRefund.TableStyles.Add(ts);
                // The working table is replaced with one built from the style's columns, so the
                // grid has matching columns before any data arrives.
                this.dtbRefund = this.grdRefund.BuildDataSourceFromGridStyle(ts);

                grdUPRefund.TableStyles.Clear();
                DataGridTableStyle ts2 = new DataGridTableStyle();
                ts2.RowHeadersVisible = false;
                ts2.ColumnHeadersVisible = true;
                // Must equal the TableName that Search gives the unposted refunds table.
                ts2.MappingName = "RefundDelete";

                DataGridColumnStyle dtGridUP = new DataGridDateTimeColumn();
                dtGridUP.MappingName = "TranDate";
                dtGridUP.HeaderText = "";
                dtGridUP.Width = 289;
                ts2.GridColumnStyles.Add(dtGridUP);

                DataGridColumnStyle curGridUP = new DataGridCurrencyColumn();
                curGridUP.MappingName = "Amount";
                curGridUP.HeaderText = "";
                curGridUP.Width = 289;
                ts2.GridColumnStyles.Add(curGridUP);

                grdUPRefund.TableStyles.Add(ts2);
                // The unposted table is likewise replaced with one shaped by its style.
                this.dtbUPRefund = this.grdUPRefund.BuildDataSourceFromGridStyle(ts2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will clear the Refund Grid.
        /// </summary>
        private void ClearRefundGrid()
        {
            // Only rows are removed; the tables stay bound to the grids and keep their columns.
            dtbRefund.Rows.Clear();
            dtbUPRefund.Rows.Clear();
        }

        /// <summary>
        /// Override for Notifying the State.
        /// </summary>
        public override void NotifyStateChange()
        {
            // State changes are only passed to the base form when there is at least one refund
            // line, so an empty grid does not mark the form as changed.
            if (dtbRefund != null && dtbRefund.Rows.Count > 0)
            {
                base.NotifyStateChange();
            }
        }

        /// <summary>
        /// Method implementation for the abstract method in the base form class.
        /// This will handle the insert call for inserting a new record.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Rebuilds the header and detail rows from the grid on every save attempt.
                CreateRows();

                // At least one nonzero refund is required; the service gets the whole DataSet as
                // XML in one call.
                if (dtbRefundTran.Rows.Count > 0)
                {
                    // This will add or edit the refund transactions.
                    RemoteObjects.Invoke<ITransaction>(objTransactions => objTransactions.AddEditRefundTransaction(dsRefundTran.GetXml()));

                    return true;
                }

                // With no nonzero refunds the user is asked to enter an amount and the save is
                // refused.
                if (dtbRefundTran.Rows.Count == 0)
                {
                    MessageBox.Show(this,
                                     Globalization.GetMessage(ClientExceptionName.Transactions.InputPayment),
                                     Text,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);

                    return false;
                }

                return false;
            }
            catch (Exception ex)
            {
                FacadeException exTest;

                // This will cast an fcl facade exception.
                exTest = ex as FacadeException;

                // These two error codes are answered with the server's message plus a follow-up
                // prompt, and true is returned, so the caller continues as after a successful
                // save.
                if (exTest != null && (exTest.ErrorCode == (int)ClientExceptionName.Transactions.RefundChargesChanged
                                    || exTest.ErrorCode == (int)ClientExceptionName.Transactions.RefundPaysAdjsChanged))
                {
                    MessageBox.Show(this,
                                    exTest.Message + " " + Globalization.GetMessage(ClientMessageName.Transactions.AskWannaExitRefundMsg),
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                    return true;
                }

                // Any other failure, including other service errors, is shown as is and the save
                // is refused.
                MessageBox.Show(this,
                                ex.Message,
                                Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// Override method for IsValidData
        /// </summary>
        public override bool IsValidData()
        {
            try
            {
                bool blnValid = true;

                // Base validation runs first; when it fails no further checks or remote calls are
                // made.
                if (!base.IsValidData())
                {
                    blnValid = false;

                    return blnValid;
                }

                // Should not allow posting date prior to other dates
                if (((DataTable)this.grdRefund.DataSource).Select("PaymentDate> '" + this.ldpTranDate.DatePickerValue.ToString("yyyy-MM-dd") + @"'
										AND Refund <> 0").Length > 0)
                {
                    // Reached when any line with a nonzero refund has a PaymentDate later than the
                    // chosen transaction date; the error names the date field by its label without
                    // the colon.
                    var msg = Globalization.GetMessage(((int)ClientExceptionName.Payments.CautionPaymentsAhead).ToString());
                    msg = CustomMessage.Get(msg, new string[] { this.ldpTranDate.LabelText.Replace(":", "") });
                    base.SetError(this.ldpTranDate, msg);
                    blnValid = false;
                }

                // This will valid the TranDate.
                DataTable dtbTranInfo = new DataTable();
                // Fetches the company's allowed posting date range.
                dtbTranInfo = RemoteObjects.Invoke<IProcessUtils, DataTable>(objProcessUtils => objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID));

                // With no range configured only the earlier checks count.
                if (dtbTranInfo.Rows.Count == 0)
                {
                    return blnValid;
                }

                // Both ends of the range are inclusive: a date equal to DateRangeInitial or
                // DateRangeFinal passes.
                if (ldpTranDate.DatePickerValue < Convert.ToDateTime(dtbTranInfo.Rows[0]["DateRangeInitial"])
                    || ldpTranDate.DatePickerValue > Convert.ToDateTime(dtbTranInfo.Rows[0]["DateRangeFinal"]))
                {
                    var errorMessage = Globalization.GetMessage(VisibleExceptions.ExceptionPostingDateOutOfRange);
                    errorMessage = CustomMessage.Get(errorMessage, new[] { this.ldpTranDate.LabelText.Replace(":", "") });
                    SetError(this.ldpTranDate, errorMessage);
                    blnValid = false;
                }

                return blnValid;
            }
            catch (Exception ex)
            {
                // A failure while validating is shown and treated as invalid data.
                MessageBox.Show(this,
                                CustomMessage.Get(ex),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return false;
            }
        }

        #endregion Override Methods

        #region TextChanged Method

        /// <summary>
        /// LocationNo TextChanged event.
        /// Bug fix 3015.
        /// </summary>
        private void ltgLocationNo_TextBoxTextChanged()
        {
            // Marks the location box as edited so the next Leave runs the cross-check.
            this.blnLocationNoChanged = true;
        }

        /// <summary>
        /// AccountNo TextChanged event.
        /// Bug fix 3015.
        /// </summary>
        private void ltgAccountNo_TextBoxTextChanged()
        {
            // Marks the account box as edited so the next Leave runs the cross-check.
            this.blnAccountNoChanged = true;
        }

        #endregion TextChanged Method

        #region Selected Row Change Event

        /// <summary>
        /// This method is triggered when a different row is selected in the DataGrid.
        /// </summary>
        private void grdRefund_SelectedRowChange()
        {
            // Starts at zero so an empty or missing table shows a total of zero.
            decimal total = 0.0M;
            if (this.dtbRefund != null && this.dtbRefund.Columns.Contains("Refund") && this.dtbRefund.Rows.Count > 0)
            {
                // Sums the Refund column over all rows. Example: refunds of 10 and 5.5 give 15.5.
                total = Convert.ToDecimal(this.dtbRefund.Compute("SUM ( Refund ) ", ""));
            }

            // The "c" format shows the total in the current culture's currency format.
            ltgTotalRefund.TextBoxText = total.ToString("c");
        }
        #endregion
    }

    #endregion Using Classes
}

#endregion Namespace
