/*
 * Edits a bad-debt reinstatement. The top group shows the customer and location the debt was
 * written off from. The grid lists the written-off amounts, each with an editable amount to
 * reinstate. The bottom group picks the customer and location the debt moves to. PreLoadData fills
 * these sections from the server by TransactionID, calling the same Leave handlers a tab-out
 * would; blnIsFormLoad keeps those handlers on plain lookups until FormLoad clears it. Afterwards,
 * per-field changed flags from the TextBoxTextChanged handlers tell the Leave handlers when to
 * cross-fill the partner number or open the search. Save validates the grid, builds a TranMaster
 * table, stamps the detail rows and sends both as DataSet XML to the create or edit call chosen by
 * FormMode.
 */
#region Namespace Declarations
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;

#endregion
#region NameSpace Declaration
namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using DataGridColumnStyles = NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Class contains the properties of EditBadDebtReinstatementDetails class.
    /// </summary>
    public class EditBadDebtReinstatementDetails : NordabexBaseEditForm
    {
        /// <summary>
        /// The two browse buttons of the write-off group are created hidden and disabled and have
        /// no Click handler, so the write-off customer and location cannot be searched from this
        /// form.
        /// </summary>
        NordabexButtonBase btnBrowseCustomer;
        NordabexButtonBase btnBrowseLocation;
        private System.ComponentModel.IContainer components = null;
        private NordabexGroupBox grpBadDebtCustLoc;
        private NordabexLblStrTxtGrp ltgBDLocAddress;
        private NordabexLblStrTxtGrp ltgBDCustAddress;
        private NordabexLblStrTxtGrp ltgBDLocationNo;
        private NordabexLblStrTxtGrp ltgBDAccountNo;
        private NordabexGroupBox grpBadDebtReinstateDetails;
        /// <summary>
        /// Bound to dtbReinstateDetails; the designer makes it read-only, but PreLoadData turns
        /// that off so the ReinstateAmount column can be edited.
        /// </summary>
        private NordabexDataGridBaseEx grdReinstateDetails;
        private NordabexLblDatePickerControl ldpWriteOffDate;
        private NordabexLblDatePickerControl ldpTranDate;
        private NordabexGroupBox grpReinstateCustLoc;
        private NordabexLblStrTxtGrp ltgLocAddress;
        private NordabexLblStrTxtGrp ltgCustAddress;
        private NordabexLblStrTxtGrp ltgLocationNo;
        /// <summary>
        /// btnCustSearch and btnLocSearch open the shared customer/location search for the target
        /// group; each search fills both ltgAccountNo and ltgLocationNo and both target IDs from
        /// the chosen result.
        /// </summary>
        private NordabexButtonBase btnCustSearch;
        private NordabexLblStrTxtGrp ltgAccountNo;
        private NordabexButtonBase btnLocSearch;
        /// <summary>
        /// Set by the caller through CustomerNumber and LocationNumber; in add mode PreLoadData
        /// seeds both the write-off fields and the target fields from these two numbers.
        /// </summary>
        private string strCustomerNo;
        private string strLocationNo;
        /// <summary>
        /// IDs of the target customer and location, written by Save as CustomerID, TransIdentifier,
        /// CurCustomerID and CurLocationID. They come from lookup rows or search results, and some
        /// rejection paths reset them to 0.
        /// </summary>
        private int intLocationId;
        private int intCustomerId;
        /// <summary>
        /// IDs of the customer and location the debt was written off from, written by Save as
        /// PrevCustomerID and PrevLocationID. Modify mode reads them from the master row, and the
        /// write-off Leave handlers overwrite them with the IDs from their own lookup.
        /// </summary>
        private int intWriteOffCustId;
        private int intWriteOffLocId;
        /// <summary>
        /// Backs TransactionID, the ID used by every fetch and stamped as TranMasterID on each
        /// detail row; it is separate from intTranMasterID, which backs the TranMasterID property.
        /// </summary>
        private int intTranMasterId;
        /// <summary>
        /// Company scope for the customer and location lookups, copied from NORDABEXInit.CompanyID
        /// in PreLoadData; until then it holds the default 0.
        /// </summary>
        private int intCompanyId;
        private int intTranMasterID;

        public int TranMasterID
        {
            get { return intTranMasterID; }
            set { intTranMasterID = value; }
        }
        /// <summary>
        /// True from PreLoadData until FormLoad. While it is set, the target-group Leave handlers
        /// check a number by a direct lookup instead of cross-filling its partner, so loading never
        /// opens a search dialog.
        /// </summary>
        private bool blnIsFormLoad;
        /// <summary>
        /// Set by the matching TextBoxTextChanged handlers and read by the Leave handlers, which
        /// skip all lookups while their flag is false. A handler that finishes with the partner
        /// number filled clears its own flag. The load-path account handler and the write-off
        /// account handler also raise the location flag, so the location Leave call that
        /// PreLoadData makes next still runs its lookup.
        /// </summary>
        private bool blnAccountNoChanged = false;
        private bool blnLocationNoChanged = false;
        private bool blnBDAccountNoChanged = false;
        private bool blnBDLocationNoChanged = false;

        /// <summary>
        /// Holds the grid rows: first the empty table built from the grid style, then the server's
        /// write-off rows in add mode or saved reinstate rows in modify mode. Save stamps and
        /// serializes this same table, so values typed into ReinstateAmount go straight into the
        /// XML.
        /// </summary>
        private DataTable dtbReinstateDetails = new DataTable();
        /// <summary>
        /// Master rows of the reinstatement being edited, loaded in modify mode. CreateMasterTable
        /// copies DateAltered, TranMasterID and Version_No from its first row, so a modify Save
        /// needs this table filled by PreLoadData.
        /// </summary>
        private DataTable dtbReinstateMasterDetails = new DataTable();
        private DataTable dtbCustomerToReinstate = new DataTable();
        /// <summary>
        /// Reused across Save calls; Save removes the previous TranMaster and detail tables before
        /// adding the current ones.
        /// </summary>
        private DataSet dsReinstate = new DataSet();
        /// <summary>
        /// Captured once when the form is constructed and written as UserAltered and UserCreated on
        /// the saved rows.
        /// </summary>
        private int intUserId = NORDABEXInit.UserIDNo;
        /// <summary>
        /// Results of the most recent cross-lookups. dtTemp holds the partner list, whose row count
        /// (0, 1 or more) decides whether the partner fields are cleared, filled or chosen through
        /// the search dialog.
        /// </summary>
        private DataTable dtbCustForLoc = new DataTable();
        private DataTable dtbLocationForCust = new DataTable();
        private DataTable dtTemp = new DataTable();

        /// <summary>
        /// Constructor of EditBadDebtReinstatementDetails.
        /// </summary>
        public EditBadDebtReinstatementDetails()
        {
            // Only builds the controls; the data is loaded by PreLoadData, and FormLoad ends the
            // load phase.
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the group boxes and the grid that InitializeComponent created with
            // it, so disposing it releases them together.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer Support - Do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBadDebtCustLoc = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgBDLocAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnBrowseLocation = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgBDCustAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBDLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnBrowseCustomer = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgBDAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpBadDebtReinstateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdReinstateDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ldpWriteOffDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReinstateCustLoc = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnLocSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgLocAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnCustSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpBadDebtCustLoc.SuspendLayout();
            this.grpBadDebtReinstateDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReinstateDetails)).BeginInit();
            this.grpReinstateCustLoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(457, 593);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 180;
            // 
            // grpBadDebtCustLoc
            // 
            this.grpBadDebtCustLoc.Controls.Add(this.ltgBDLocAddress);
            this.grpBadDebtCustLoc.Controls.Add(this.btnBrowseLocation);
            this.grpBadDebtCustLoc.Controls.Add(this.ltgBDCustAddress);
            this.grpBadDebtCustLoc.Controls.Add(this.ltgBDLocationNo);
            this.grpBadDebtCustLoc.Controls.Add(this.btnBrowseCustomer);
            this.grpBadDebtCustLoc.Controls.Add(this.ltgBDAccountNo);
            this.grpBadDebtCustLoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBadDebtCustLoc.Location = new System.Drawing.Point(10, 10);
            this.grpBadDebtCustLoc.Name = "grpBadDebtCustLoc";
            this.grpBadDebtCustLoc.Size = new System.Drawing.Size(602, 161);
            this.grpBadDebtCustLoc.TabIndex = 0;
            this.grpBadDebtCustLoc.TabStop = false;
            this.grpBadDebtCustLoc.Tag = "grpBadDebtCustLoc";
            this.grpBadDebtCustLoc.Text = "Bad debt customer/location";
            // 
            // ltgBDLocAddress
            // 
            this.ltgBDLocAddress.Expression = "";
            this.ltgBDLocAddress.IsMandatory = false;
            this.ltgBDLocAddress.IsRequired = true;
            this.ltgBDLocAddress.LabelTabIndex = 0;
            this.ltgBDLocAddress.LabelText = "Location address:";
            this.ltgBDLocAddress.LabelWidth = 89;
            this.ltgBDLocAddress.Length = 0;
            this.ltgBDLocAddress.Location = new System.Drawing.Point(306, 66);
            this.ltgBDLocAddress.Name = "ltgBDLocAddress";
            this.ltgBDLocAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgBDLocAddress.TabIndex = 60;
            this.ltgBDLocAddress.TabStop = false;
            this.ltgBDLocAddress.Tag = "ltgLocationAddress";
            this.ltgBDLocAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBDLocAddress.TextBoxCausesValidation = true;
            this.ltgBDLocAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBDLocAddress.TextBoxEnabled = false;
            this.ltgBDLocAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBDLocAddress.TextBoxHeight = 69;
            this.ltgBDLocAddress.TextBoxMaxLength = 32767;
            this.ltgBDLocAddress.TextBoxMultiline = true;
            this.ltgBDLocAddress.TextBoxPasswordChar = '\0';
            this.ltgBDLocAddress.TextBoxReadOnly = true;
            this.ltgBDLocAddress.TextBoxScrollBar = ScrollBars.None;
            this.ltgBDLocAddress.TextBoxTabIndex = 2;
            this.ltgBDLocAddress.TextBoxText = "";
            this.ltgBDLocAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBDLocAddress.TextBoxWidth = 256;
            this.ltgBDLocAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgBDLocAddress.ViewEnabled = false;
            // 
            // btnBrowseLocation
            // 
            this.btnBrowseLocation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBrowseLocation.Enabled = false;
            this.btnBrowseLocation.Image = null;
            this.btnBrowseLocation.Location = new System.Drawing.Point(572, 36);
            this.btnBrowseLocation.Name = "btnBrowseLocation";
            this.btnBrowseLocation.Size = new System.Drawing.Size(20, 20);
            this.btnBrowseLocation.TabIndex = 40;
            this.btnBrowseLocation.Tag = "btnLookUp";
            this.btnBrowseLocation.Text = "...";
            this.btnBrowseLocation.Visible = false;
            // 
            // ltgBDCustAddress
            // 
            this.ltgBDCustAddress.Expression = "";
            this.ltgBDCustAddress.IsMandatory = false;
            this.ltgBDCustAddress.IsRequired = false;
            this.ltgBDCustAddress.LabelTabIndex = 0;
            this.ltgBDCustAddress.LabelText = "Customer name & address:";
            this.ltgBDCustAddress.LabelWidth = 136;
            this.ltgBDCustAddress.Length = 0;
            this.ltgBDCustAddress.Location = new System.Drawing.Point(10, 66);
            this.ltgBDCustAddress.Name = "ltgBDCustAddress";
            this.ltgBDCustAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgBDCustAddress.TabIndex = 50;
            this.ltgBDCustAddress.TabStop = false;
            this.ltgBDCustAddress.Tag = "ltgCustomerNameAddr";
            this.ltgBDCustAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBDCustAddress.TextBoxCausesValidation = true;
            this.ltgBDCustAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBDCustAddress.TextBoxEnabled = false;
            this.ltgBDCustAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBDCustAddress.TextBoxHeight = 69;
            this.ltgBDCustAddress.TextBoxMaxLength = 32767;
            this.ltgBDCustAddress.TextBoxMultiline = true;
            this.ltgBDCustAddress.TextBoxPasswordChar = '\0';
            this.ltgBDCustAddress.TextBoxReadOnly = true;
            this.ltgBDCustAddress.TextBoxScrollBar = ScrollBars.None;
            this.ltgBDCustAddress.TextBoxTabIndex = 2;
            this.ltgBDCustAddress.TextBoxText = "";
            this.ltgBDCustAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBDCustAddress.TextBoxWidth = 256;
            this.ltgBDCustAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgBDCustAddress.ViewEnabled = false;
            // 
            // ltgBDLocationNo
            // 
            this.ltgBDLocationNo.Expression = "";
            this.ltgBDLocationNo.IsMandatory = false;
            this.ltgBDLocationNo.IsRequired = false;
            this.ltgBDLocationNo.LabelTabIndex = 0;
            this.ltgBDLocationNo.LabelText = "Location no:";
            this.ltgBDLocationNo.LabelWidth = 64;
            this.ltgBDLocationNo.Length = 0;
            this.ltgBDLocationNo.Location = new System.Drawing.Point(306, 20);
            this.ltgBDLocationNo.Name = "ltgBDLocationNo";
            this.ltgBDLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgBDLocationNo.TabIndex = 30;
            this.ltgBDLocationNo.TabStop = false;
            this.ltgBDLocationNo.Tag = "ltgLocationNo";
            this.ltgBDLocationNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBDLocationNo.TextBoxCausesValidation = true;
            this.ltgBDLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBDLocationNo.TextBoxEnabled = false;
            this.ltgBDLocationNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBDLocationNo.TextBoxHeight = 20;
            this.ltgBDLocationNo.TextBoxMaxLength = 32767;
            this.ltgBDLocationNo.TextBoxMultiline = false;
            this.ltgBDLocationNo.TextBoxPasswordChar = '\0';
            this.ltgBDLocationNo.TextBoxReadOnly = true;
            this.ltgBDLocationNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgBDLocationNo.TextBoxTabIndex = 2;
            this.ltgBDLocationNo.TextBoxText = "";
            this.ltgBDLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBDLocationNo.TextBoxWidth = 256;
            this.ltgBDLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgBDLocationNo.ViewEnabled = false;
            this.ltgBDLocationNo.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgBDLocationNo_TextBoxTextChanged);
            this.ltgBDLocationNo.Leave += new EventHandler(this.ltgBDLocationNo_Leave);
            // 
            // btnBrowseCustomer
            // 
            this.btnBrowseCustomer.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBrowseCustomer.Enabled = false;
            this.btnBrowseCustomer.Image = null;
            this.btnBrowseCustomer.Location = new System.Drawing.Point(276, 36);
            this.btnBrowseCustomer.Name = "btnBrowseCustomer";
            this.btnBrowseCustomer.Size = new System.Drawing.Size(20, 20);
            this.btnBrowseCustomer.TabIndex = 20;
            this.btnBrowseCustomer.Tag = "btnLookUp";
            this.btnBrowseCustomer.Text = "...";
            this.btnBrowseCustomer.Visible = false;
            // 
            // ltgBDAccountNo
            // 
            this.ltgBDAccountNo.Expression = "";
            this.ltgBDAccountNo.IsMandatory = false;
            this.ltgBDAccountNo.IsRequired = false;
            this.ltgBDAccountNo.LabelTabIndex = 0;
            this.ltgBDAccountNo.LabelText = "Customer no:";
            this.ltgBDAccountNo.LabelWidth = 70;
            this.ltgBDAccountNo.Length = 0;
            this.ltgBDAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgBDAccountNo.Name = "ltgBDAccountNo";
            this.ltgBDAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgBDAccountNo.TabIndex = 10;
            this.ltgBDAccountNo.TabStop = false;
            this.ltgBDAccountNo.Tag = "ltgAccountNo";
            this.ltgBDAccountNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBDAccountNo.TextBoxCausesValidation = true;
            this.ltgBDAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBDAccountNo.TextBoxEnabled = false;
            this.ltgBDAccountNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBDAccountNo.TextBoxHeight = 20;
            this.ltgBDAccountNo.TextBoxMaxLength = 32767;
            this.ltgBDAccountNo.TextBoxMultiline = false;
            this.ltgBDAccountNo.TextBoxPasswordChar = '\0';
            this.ltgBDAccountNo.TextBoxReadOnly = true;
            this.ltgBDAccountNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgBDAccountNo.TextBoxTabIndex = 2;
            this.ltgBDAccountNo.TextBoxText = "";
            this.ltgBDAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBDAccountNo.TextBoxWidth = 256;
            this.ltgBDAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgBDAccountNo.ViewEnabled = false;
            this.ltgBDAccountNo.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgBDAccountNo_TextBoxTextChanged);
            this.ltgBDAccountNo.Leave += new EventHandler(this.ltgBDAccountNo_Leave);
            // 
            // grpBadDebtReinstateDetails
            // 
            this.grpBadDebtReinstateDetails.Controls.Add(this.grdReinstateDetails);
            this.grpBadDebtReinstateDetails.Controls.Add(this.ldpWriteOffDate);
            this.grpBadDebtReinstateDetails.Controls.Add(this.ldpTranDate);
            this.grpBadDebtReinstateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBadDebtReinstateDetails.Location = new System.Drawing.Point(10, 181);
            this.grpBadDebtReinstateDetails.Name = "grpBadDebtReinstateDetails";
            this.grpBadDebtReinstateDetails.Size = new System.Drawing.Size(602, 226);
            this.grpBadDebtReinstateDetails.TabIndex = 0;
            this.grpBadDebtReinstateDetails.TabStop = false;
            this.grpBadDebtReinstateDetails.Tag = "grpBadDebtReinstateDetails";
            this.grpBadDebtReinstateDetails.Text = "Bad debt reinstatement details";
            // 
            // grdReinstateDetails
            // 
            this.grdReinstateDetails.CaptionVisible = false;
            this.grdReinstateDetails.DataMember = "";
            this.grdReinstateDetails.EnableMultipleSelection = false;
            this.grdReinstateDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdReinstateDetails.IsColumnResized = false;
            this.grdReinstateDetails.Location = new System.Drawing.Point(10, 66);
            this.grdReinstateDetails.Name = "grdReinstateDetails";
            this.grdReinstateDetails.Position = -1;
            this.grdReinstateDetails.PrimaryKey = null;
            this.grdReinstateDetails.ReadOnly = true;
            this.grdReinstateDetails.RowHeadersVisible = false;
            this.grdReinstateDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.NordabexSelectCell;
            this.grdReinstateDetails.Size = new System.Drawing.Size(582, 150);
            this.grdReinstateDetails.TabIndex = 100;
            // 
            // ldpWriteOffDate
            // 
            this.ldpWriteOffDate.CompareWith = null;
            this.ldpWriteOffDate.DatePickerCausesValidation = true;
            this.ldpWriteOffDate.DatePickerEnabled = false;
            this.ldpWriteOffDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpWriteOffDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpWriteOffDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpWriteOffDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpWriteOffDate.DatePickerWidth = 90;
            this.ldpWriteOffDate.IsMandatory = false;
            this.ldpWriteOffDate.IsRequired = false;
            this.ldpWriteOffDate.LabelText = "Write off date:";
            this.ldpWriteOffDate.LabelWidth = 75;
            this.ldpWriteOffDate.Location = new System.Drawing.Point(110, 20);
            this.ldpWriteOffDate.Name = "ldpWriteOffDate";
            this.ldpWriteOffDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Any;
            this.ldpWriteOffDate.ShowUpDown = false;
            this.ldpWriteOffDate.Size = new System.Drawing.Size(90, 36);
            this.ldpWriteOffDate.TabIndex = 90;
            this.ldpWriteOffDate.TabStop = false;
            this.ldpWriteOffDate.Tag = "ldpWriteOffDate";
            this.ldpWriteOffDate.ValueToCompare = null;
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
            this.ldpTranDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Any;
            this.ldpTranDate.ShowUpDown = false;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 80;
            this.ldpTranDate.TabStop = false;
            this.ldpTranDate.Tag = "ldpTranDate";
            this.ldpTranDate.ValueToCompare = null;
            // 
            // grpReinstateCustLoc
            // 
            this.grpReinstateCustLoc.Controls.Add(this.btnLocSearch);
            this.grpReinstateCustLoc.Controls.Add(this.ltgLocAddress);
            this.grpReinstateCustLoc.Controls.Add(this.ltgCustAddress);
            this.grpReinstateCustLoc.Controls.Add(this.ltgLocationNo);
            this.grpReinstateCustLoc.Controls.Add(this.btnCustSearch);
            this.grpReinstateCustLoc.Controls.Add(this.ltgAccountNo);
            this.grpReinstateCustLoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReinstateCustLoc.Location = new System.Drawing.Point(10, 417);
            this.grpReinstateCustLoc.Name = "grpReinstateCustLoc";
            this.grpReinstateCustLoc.Size = new System.Drawing.Size(602, 161);
            this.grpReinstateCustLoc.TabIndex = 2;
            this.grpReinstateCustLoc.TabStop = false;
            this.grpReinstateCustLoc.Tag = "grpReinstateCustLoc";
            this.grpReinstateCustLoc.Text = "Reinstate the bad debt to this customer/location";
            // 
            // btnLocSearch
            // 
            this.btnLocSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLocSearch.Image = null;
            this.btnLocSearch.Location = new System.Drawing.Point(572, 36);
            this.btnLocSearch.Name = "btnLocSearch";
            this.btnLocSearch.Size = new System.Drawing.Size(20, 20);
            this.btnLocSearch.TabIndex = 150;
            this.btnLocSearch.Tag = "btnLookUp";
            this.btnLocSearch.Text = "...";
            this.btnLocSearch.Click += new EventHandler(btnLocSearch_Click);
            // 
            // ltgLocAddress
            // 
            this.ltgLocAddress.Expression = "";
            this.ltgLocAddress.IsMandatory = false;
            this.ltgLocAddress.IsRequired = false;
            this.ltgLocAddress.LabelTabIndex = 0;
            this.ltgLocAddress.LabelText = "Location Address:";
            this.ltgLocAddress.LabelWidth = 90;
            this.ltgLocAddress.Length = 0;
            this.ltgLocAddress.Location = new System.Drawing.Point(306, 66);
            this.ltgLocAddress.Name = "ltgLocAddress";
            this.ltgLocAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgLocAddress.TabIndex = 170;
            this.ltgLocAddress.Tag = "ltgLocAddress";
            this.ltgLocAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocAddress.TextBoxCausesValidation = true;
            this.ltgLocAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocAddress.TextBoxEnabled = true;
            this.ltgLocAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocAddress.TextBoxHeight = 69;
            this.ltgLocAddress.TextBoxMaxLength = 32767;
            this.ltgLocAddress.TextBoxMultiline = true;
            this.ltgLocAddress.TextBoxPasswordChar = '\0';
            this.ltgLocAddress.TextBoxReadOnly = true;
            this.ltgLocAddress.TextBoxScrollBar = ScrollBars.None;
            this.ltgLocAddress.TextBoxTabIndex = 2;
            this.ltgLocAddress.TextBoxText = "";
            this.ltgLocAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocAddress.TextBoxWidth = 256;
            this.ltgLocAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgLocAddress.ViewEnabled = false;
            // 
            // ltgCustAddress
            // 
            this.ltgCustAddress.Expression = "";
            this.ltgCustAddress.IsMandatory = false;
            this.ltgCustAddress.IsRequired = false;
            this.ltgCustAddress.LabelTabIndex = 0;
            this.ltgCustAddress.LabelText = "Customer name & address:";
            this.ltgCustAddress.LabelWidth = 136;
            this.ltgCustAddress.Length = 0;
            this.ltgCustAddress.Location = new System.Drawing.Point(10, 66);
            this.ltgCustAddress.Name = "ltgCustAddress";
            this.ltgCustAddress.Size = new System.Drawing.Size(256, 85);
            this.ltgCustAddress.TabIndex = 160;
            this.ltgCustAddress.Tag = "ltgCustomerNameAddr";
            this.ltgCustAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustAddress.TextBoxCausesValidation = true;
            this.ltgCustAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustAddress.TextBoxEnabled = true;
            this.ltgCustAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustAddress.TextBoxHeight = 69;
            this.ltgCustAddress.TextBoxMaxLength = 32767;
            this.ltgCustAddress.TextBoxMultiline = true;
            this.ltgCustAddress.TextBoxPasswordChar = '\0';
            this.ltgCustAddress.TextBoxReadOnly = true;
            this.ltgCustAddress.TextBoxScrollBar = ScrollBars.None;
            this.ltgCustAddress.TextBoxTabIndex = 2;
            this.ltgCustAddress.TextBoxText = "";
            this.ltgCustAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustAddress.TextBoxWidth = 256;
            this.ltgCustAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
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
            this.ltgLocationNo.TabIndex = 140;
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
            this.ltgLocationNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgLocationNo.TextBoxTabIndex = 2;
            this.ltgLocationNo.TextBoxText = "";
            this.ltgLocationNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocationNo.TextBoxWidth = 256;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgLocationNo.ViewEnabled = false;
            this.ltgLocationNo.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgLocationNo_TextBoxTextChanged);
            this.ltgLocationNo.Leave += new EventHandler(this.ltgLocationNo_Leave);
            // 
            // btnCustSearch
            // 
            this.btnCustSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCustSearch.Image = null;
            this.btnCustSearch.Location = new System.Drawing.Point(276, 36);
            this.btnCustSearch.Name = "btnCustSearch";
            this.btnCustSearch.Size = new System.Drawing.Size(20, 20);
            this.btnCustSearch.TabIndex = 130;
            this.btnCustSearch.Tag = "btnLookUp";
            this.btnCustSearch.Text = "...";
            this.btnCustSearch.Click += new EventHandler(btnCustSearch_Click);
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = "";
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.IsRequired = false;
            this.ltgAccountNo.LabelTabIndex = 0;
            this.ltgAccountNo.LabelText = "Customer no:";
            this.ltgAccountNo.LabelWidth = 70;
            this.ltgAccountNo.Length = 0;
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
            this.ltgAccountNo.TabIndex = 120;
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
            this.ltgAccountNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgAccountNo.TextBoxTabIndex = 2;
            this.ltgAccountNo.TextBoxText = "";
            this.ltgAccountNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccountNo.TextBoxWidth = 256;
            this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgAccountNo.ViewEnabled = false;
            this.ltgAccountNo.TextBoxTextChanged += new TextBoxTextChangedHandler(ltgAccountNo_TextBoxTextChanged);
            this.ltgAccountNo.Leave += new EventHandler(this.ltgAccountNo_Leave);
            // 
            // EditBadDebtReinstatementDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(622, 623);
            this.Controls.Add(this.grpReinstateCustLoc);
            this.Controls.Add(this.grpBadDebtReinstateDetails);
            this.Controls.Add(this.grpBadDebtCustLoc);
            this.Name = "EditBadDebtReinstatementDetails";
            this.Tag = "EditBadDebtReinstatementDetails";
            this.Text = "Edit Bad Debt Reinstatement Details";
            this.Controls.SetChildIndex(this.grpBadDebtCustLoc, 0);
            this.Controls.SetChildIndex(this.grpBadDebtReinstateDetails, 0);
            this.Controls.SetChildIndex(this.grpReinstateCustLoc, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpBadDebtCustLoc.ResumeLayout(false);
            this.grpBadDebtReinstateDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdReinstateDetails)).EndInit();
            this.grpReinstateCustLoc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Method to load data before the form loads.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Any FacadeException or other exception from the server calls below is shown in a
            // message box and makes PreLoadData return false.
            try
            {
                // The lengths come from company settings at run time and replace the designer's
                // limits of 12 and 15 on the target number fields.
                this.ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                this.ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                this.ltgBDAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                this.ltgBDLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                // Must be set before the Leave handlers below run, so the target handlers take the
                // direct lookup path; FormLoad clears it again.
                blnIsFormLoad = true;
                intCompanyId = NORDABEXInit.CompanyID;
                // Builds the column styles and the empty grid table before any fetch replaces
                // dtbReinstateDetails.
                ApplyGridStyle();
                bool blnReturn = true;
                // Overrides the designer's ReadOnly so ReinstateAmount, the only column style not
                // marked read-only, can be edited.
                grdReinstateDetails.ReadOnly = false;
                // In add mode TransactionID is the write-off transaction being reinstated: its
                // rows fill the grid, and both groups start from CustomerNumber and
                // LocationNumber.
                if (FormMode == (int)Enumerations.FormMode.eAdd)
                {
                    ltgBDAccountNo.TextBoxText = CustomerNumber;
                    // The Leave handlers are called directly to run the same lookup a tab-out
                    // would; each does its lookup only when that field's changed flag is set.
                    ltgBDAccountNo_Leave(ltgBDAccountNo, EventArgs.Empty);
                    ldpTranDate.DatePickerValue = DateTime.Now;
                    ltgBDLocationNo.TextBoxText = LocationNumber;
                    ltgBDLocationNo_Leave(this.ltgBDLocationNo, EventArgs.Empty);
                    // This later assignment replaces the DateTime.Now set above, so a new
                    // reinstatement starts dated today with a midnight time.
                    ldpTranDate.DatePickerValue = DateTime.Today;
                    PopulateWriteOffDetails();
                    // The write-off date shown is the TranDate of the first fetched write-off row.
                    ldpWriteOffDate.DatePickerValue = Convert.ToDateTime(dtbReinstateDetails.Rows[0]["TranDate"]);
                    
                    // The target starts as the same customer and location as the write-off, so the
                    // Prev and Cur IDs that Save writes match unless another target is picked.
                    ltgAccountNo.TextBoxText = CustomerNumber;
                    ltgAccountNo_Leave(ltgAccountNo, EventArgs.Empty);
                    ltgLocationNo.TextBoxText = LocationNumber;
                    ltgLocationNo_Leave(this.ltgLocationNo, EventArgs.Empty);
                    blnReturn = true;
                }
                // Modify mode loads the saved reinstatement; an empty master result shows a
                // message and returns false without loading anything else.
                if (FormMode == (int)Enumerations.FormMode.eModify)
                {
                    dtbReinstateMasterDetails = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.FetchReinstateMasterDetails(TransactionID));
                    if (dtbReinstateMasterDetails.Rows.Count == 0)
                    {
                        MessageBox.Show(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.ConAdrsLocLnk2).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    else if (dtbReinstateMasterDetails.Rows.Count > 0)
                    {
                        intWriteOffCustId = Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["WriteOffCustomerID"]);
                        intWriteOffLocId = Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["WriteOffLocationID"]);
                        ltgBDAccountNo.TextBoxText = dtbReinstateMasterDetails.Rows[0]["WriteOffAccountNo"].ToString();
                        ltgBDLocationNo.TextBoxText = dtbReinstateMasterDetails.Rows[0]["WriteOffLocationNo"].ToString();
                        ltgBDAccountNo_Leave(ltgBDAccountNo, EventArgs.Empty);
                        ltgBDLocationNo_Leave(this.ltgBDLocationNo, EventArgs.Empty);
                        ldpTranDate.DatePickerValue = Convert.ToDateTime(dtbReinstateMasterDetails.Rows[0]["TranDate"]);
                        // Only master rows whose TranTypeID is 22 or 40 are considered for
                        // WriteOffDate, and the first of them supplies it.
                        DataRow[] rows = dtbReinstateMasterDetails.Select("TranTypeID IN (22, 40)");
                        ldpWriteOffDate.DatePickerValue = Convert.ToDateTime(rows[0]["WriteOffDate"]);

                        //Setting the TransactionID to new Transaction ID if the transaction has been performed previously
                        if (Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["TranTypeID"]) == 40)
                        {
                            this.TransactionID = Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["TranMasterID"]);
                        }
                        // Uses TransactionID after the possible replacement above;
                        // ListCustomerToReinstate and the TranMasterID that Save stamps on each
                        // detail row use that same value.
                        PopulateReinstateDetails();
                        blnReturn = true;
                        dtbCustomerToReinstate = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.ListCustomerToReinstate(this.TransactionID));
                        // When no target customer is returned, the target fields stay empty.
                        if (dtbCustomerToReinstate.Rows.Count > 0)
                        {
                            ltgAccountNo.TextBoxText = dtbCustomerToReinstate.Rows[0]["AccountNo"].ToString();
                            ltgLocationNo.TextBoxText = dtbCustomerToReinstate.Rows[0]["LocationNo"].ToString();
                            ltgAccountNo_Leave(ltgAccountNo, EventArgs.Empty);
                            ltgLocationNo_Leave(this.ltgLocationNo, EventArgs.Empty);                            
                        }
                    }
                }
                // Both mode branches leave blnReturn true; only the empty-master case and caught
                // exceptions return false.
                return blnReturn;
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Method to handle actions when form is loaded.
        /// </summary>
        public override void FormLoad()
        {
            // Clearing the flag ends the load phase: from now on a changed target number is
            // cross-filled with its partner instead of getting a plain lookup.
            NotifyStateChange();
            blnIsFormLoad = false;
        }

        private void btnCustSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the search or the follow-up lookups are shown in a message box
                // instead of escaping the click event.
                SearchForAccountNo();
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the shared search with the typed account as the first criterion. A typed location
        /// becomes the second criterion; otherwise the second criterion is SearchType.All. A null
        /// result changes no field.
        /// </summary>
        private void SearchForAccountNo()
        {
            CustomerLocationResult customerLocationResult = Common.Utilities.SearchCustomerLocation(
                SearchType.Account,
                !String.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : String.Empty,
                !String.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? SearchType.Location : SearchType.All,
                !String.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : String.Empty,
                this);

            // Both numbers come from the search result, and each address is rebuilt from a fresh
            // lookup of that number.
            if (customerLocationResult != null)
            {
                ltgAccountNo.TextBoxText = customerLocationResult.AccountNo;
                DataTable dtbCustomerList = PopulateCustomerInfo(ltgAccountNo.TextBoxText.Trim());
                // The ID is taken from the search result, not from the lookup table.
                this.intCustomerId = customerLocationResult.CustomerID;
                if (dtbCustomerList != null && dtbCustomerList.Rows.Count > 0)
                {
                    if (!dtbCustomerList.Columns.Contains("CustAddress"))
                        dtbCustomerList.Columns.Add("CustAddress");
                    FormatCustomerAddress(dtbCustomerList.Rows[0]);
                    DataBindingManager.SetDataBindings(dtbCustomerList, ltgCustAddress);
                }
                ltgLocationNo.TextBoxText = customerLocationResult.LocationNo;
                this.intLocationId = customerLocationResult.LocationID;
                DataTable dtbLocationList = PopulateLocationInfo(ltgLocationNo.TextBoxText.Trim());
                if (dtbLocationList != null && dtbLocationList.Rows.Count > 0)
                {
                    if (!dtbLocationList.Columns.Contains("LocAddress"))
                        dtbLocationList.Columns.Add("LocAddress");
                    FormatLocationAddress(dtbLocationList.Rows[0]);
                    DataBindingManager.SetDataBindings(dtbLocationList, ltgLocAddress);
                }
                // A result with only one side filled is rejected. The user is told, the filled
                // side is cleared, and the Leave handler, now seeing empty text, clears the other
                // target fields. The second check then finds both numbers empty and does nothing.
                if (this.ltgLocationNo.TextBoxText.Trim().Length == 0 && this.ltgAccountNo.TextBoxText.Trim().Length > 0)
                {
                    String message = Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateLocationToCustomer);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ltgAccountNo.TextBoxText = String.Empty;
                    // The handler ignores its sender and reads ltgAccountNo directly.
                    this.ltgAccountNo_Leave(this.ltgLocationNo, EventArgs.Empty);
                }
                if (this.ltgAccountNo.TextBoxText.Trim().Length == 0 && this.ltgLocationNo.TextBoxText.Trim().Length > 0)
                {
                    String message = Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateCustomerToLocation);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    ltgLocationNo.TextBoxText = String.Empty;
                    this.ltgLocationNo_Leave(ltgLocationNo, EventArgs.Empty);
                }
            }
            NotifyStateChange();
        }

        private void btnLocSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchForLoacationNo();
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of SearchForAccountNo with the location as the first criterion. It fills the
        /// location before the account and applies the same one-sided checks in the opposite order.
        /// </summary>
        private void SearchForLoacationNo()
        {
            CustomerLocationResult customerLocationResult = Common.Utilities.SearchCustomerLocation(
                SearchType.Location,
                !String.IsNullOrEmpty(this.ltgLocationNo.TextBoxText) ? this.ltgLocationNo.TextBoxText.Trim() : String.Empty,
                !String.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? SearchType.Account : SearchType.All,
                !String.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? this.ltgAccountNo.TextBoxText.Trim() : String.Empty,
                this);

            if (customerLocationResult != null)
            {
                this.ltgLocationNo.TextBoxText = customerLocationResult.LocationNo;
                this.intLocationId = customerLocationResult.LocationID;
                DataTable dtbLocationList = PopulateLocationInfo(this.ltgLocationNo.TextBoxText.Trim());
                if (dtbLocationList != null && dtbLocationList.Rows.Count > 0)
                {
                    if (!dtbLocationList.Columns.Contains("LocAddress"))
                        dtbLocationList.Columns.Add("LocAddress");
                    FormatLocationAddress(dtbLocationList.Rows[0]);
                    DataBindingManager.SetDataBindings(dtbLocationList, ltgLocAddress);
                }
                this.ltgAccountNo.TextBoxText = customerLocationResult.AccountNo;
                this.intCustomerId = customerLocationResult.CustomerID;
                DataTable dtbCustomerList = PopulateCustomerInfo(this.ltgAccountNo.TextBoxText.Trim());
                if (dtbCustomerList != null && dtbCustomerList.Rows.Count > 0)
                {
                    if (!dtbCustomerList.Columns.Contains("CustAddress"))
                        dtbCustomerList.Columns.Add("CustAddress");
                    FormatCustomerAddress(dtbCustomerList.Rows[0]);
                    DataBindingManager.SetDataBindings(dtbCustomerList, ltgCustAddress);
                }
                if (this.ltgAccountNo.TextBoxText.Trim().Length == 0 && this.ltgLocationNo.TextBoxText.Trim().Length > 0)
                {
                    String message = Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateCustomerToLocation);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.ltgLocationNo.TextBoxText = String.Empty;
                    this.ltgLocationNo_Leave(this.ltgLocationNo, EventArgs.Empty);
                }
                if (this.ltgLocationNo.TextBoxText.Trim().Length == 0 && this.ltgAccountNo.TextBoxText.Trim().Length > 0)
                {
                    String message = Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateLocationToCustomer);
                    MessageBox.Show(this, message, Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    this.ltgAccountNo.TextBoxText = String.Empty;
                    this.ltgAccountNo_Leave(this.ltgLocationNo, EventArgs.Empty);
                }
            }
            NotifyStateChange();
        }

        /// <summary>
        /// Handles a target account number in three cases. Empty text clears the whole target
        /// group, and unchanged text returns at once. Changed text gets a direct lookup during
        /// load, or afterwards is cross-filled with its linked location.
        /// </summary>
        private void ltgAccountNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ltgAccountNo.TextBoxText.Trim().Length > 0)
                {
                    if (blnAccountNoChanged)
                    {
                        if (blnIsFormLoad)
                        {
                            ltgCustAddress.TextBoxText = "";
                            // During load a number with no matching customer shows
                            // CustomerNoNotValid and empties the number and address. A match
                            // replaces the typed text with the stored AccountNo and records its
                            // CustomerID.
                            DataTable dtbCustomerList = PopulateCustomerInfo(ltgAccountNo.TextBoxText.Trim());
                            if (dtbCustomerList != null)
                            {
                                if (dtbCustomerList.Rows.Count > 0)
                                {
                                    if (!dtbCustomerList.Columns.Contains("CustAddress"))
                                        dtbCustomerList.Columns.Add("CustAddress");
                                    FormatCustomerAddress(dtbCustomerList.Rows[0]);
                                    dtbCustomerList.AcceptChanges();
                                    intCustomerId = Convert.ToInt32(dtbCustomerList.Rows[0]["CustomerID"]);  //To get the CustomerID of Selected AccountNo
                                    ltgAccountNo.TextBoxText = dtbCustomerList.Rows[0]["AccountNo"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.CustomerNoNotValid).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    ltgAccountNo.TextBoxText = String.Empty;
                                    ltgCustAddress.TextBoxText = String.Empty;
                                }
                            }
                            // The flag is handed to the location field only when a location number
                            // is present, so the ltgLocationNo_Leave call that follows in
                            // PreLoadData still does its lookup.
                            if (this.ltgLocationNo.TextBoxText.Trim().Length != 0)
                            {
                                this.blnAccountNoChanged = false;
                                this.blnLocationNoChanged = true;
                            }
                            // Binds the address box to the lookup table, whose CustAddress column
                            // FormatCustomerAddress filled.
                            DataBindingManager.SetDataBindings(dtbCustomerList, ltgCustAddress);
                        }
                        else
                        {
                            // After load a changed account looks up its linked locations and may
                            // fill, clear or search. The flags are cleared only when a location
                            // ends up filled, so an account left without one is checked again on
                            // the next Leave.
                            populateLocationForCustomer();
                            if (this.ltgLocationNo.TextBoxText.Trim().Length != 0)
                            {
                                this.blnAccountNoChanged = false;
                                this.blnLocationNoChanged = false;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Emptying the account also empties the location and both addresses, keeping
                    // the target group all filled or all empty.
                    if (this.ltgCustAddress.TextBoxText.Trim().Length > 0)
                        this.ltgCustAddress.TextBoxText = String.Empty;
                    if (this.ltgLocationNo.TextBoxText.Trim().Length > 0)
                        this.ltgLocationNo.TextBoxText = String.Empty;
                    if (this.ltgLocAddress.TextBoxText.Trim().Length > 0)
                        this.ltgLocAddress.TextBoxText = String.Empty;
                }
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same three cases as ltgAccountNo_Leave with the roles swapped. Empty text clears the
        /// account side, and after load a changed location is resolved through
        /// PopulateCustomerForLocation.
        /// </summary>
        private void ltgLocationNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ltgLocationNo.TextBoxText.Trim().Length > 0)
                {
                    if (blnLocationNoChanged)
                    {
                        if (blnIsFormLoad)
                        {
                            ltgLocAddress.TextBoxText = "";
                            DataTable dtbLocationList = PopulateLocationInfo(ltgLocationNo.TextBoxText.Trim());
                            if (dtbLocationList != null)
                            {
                                if (dtbLocationList.Rows.Count > 0)
                                {
                                    if (!dtbLocationList.Columns.Contains("LocAddress"))
                                        dtbLocationList.Columns.Add("LocAddress");
                                    FormatLocationAddress(dtbLocationList.Rows[0]);
                                    dtbLocationList.AcceptChanges();
                                    intLocationId = Convert.ToInt32(dtbLocationList.Rows[0]["LocationID"]);  //To get the LocationID of Selected AccountNo
                                    ltgLocationNo.TextBoxText = dtbLocationList.Rows[0]["LocationNo"].ToString();
                                }
                                else
                                {
                                    MessageBox.Show(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.LocationNoNotValid).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    ltgLocationNo.TextBoxText = String.Empty;
                                    ltgLocAddress.TextBoxText = String.Empty;
                                }
                            }
                            // In the load path the location handler clears both flags once an
                            // account is present, ending the hand-over started by
                            // ltgAccountNo_Leave.
                            if (this.ltgAccountNo.TextBoxText.Trim().Length != 0)
                            {
                                this.blnLocationNoChanged = false;
                                this.blnAccountNoChanged = false;
                            }
                            DataBindingManager.SetDataBindings(dtbLocationList, ltgLocAddress);
                        }
                        else
                        {
                            PopulateCustomerForLocation();
                            if (this.ltgAccountNo.TextBoxText.Trim().Length != 0)
                            {
                                this.blnLocationNoChanged = false;
                                this.blnAccountNoChanged = false;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (this.ltgLocAddress.TextBoxText.Trim().Length > 0)
                        this.ltgLocAddress.TextBoxText = String.Empty;
                    if (this.ltgAccountNo.TextBoxText.Trim().Length > 0)
                        this.ltgAccountNo.TextBoxText = String.Empty;
                    if (this.ltgCustAddress.TextBoxText.Trim().Length > 0)
                        this.ltgCustAddress.TextBoxText = String.Empty;
                }
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves a typed location to its customer. The location lookup must return exactly one
        /// row; otherwise the target group is cleared and intLocationId reset to 0. The number of
        /// customers linked to that location then decides: none clears everything, one fills the
        /// account and its address, several open the location search so one pair is chosen.
        /// </summary>
        private void PopulateCustomerForLocation()
        {

            dtbCustForLoc = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListLocationInfo(ltgLocationNo.TextBoxText.Trim(), intCompanyId));
            if (dtbCustForLoc != null)
            {
                if (dtbCustForLoc.Rows.Count == 1)
                {
                    // Replaces the typed text with the stored LocationNo before the customers are
                    // looked up by it.
                    ltgLocationNo.TextBoxText = dtbCustForLoc.Rows[0]["LocationNo"].ToString();
                    intLocationId = Convert.ToInt32(dtbCustForLoc.Rows[0]["LocationID"]);  //To get the LocationID of Selected LocationNO
                    dtTemp = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.ListCustomerForLocation(NORDABEXInit.CompanyID, ltgLocationNo.TextBoxText.Trim()));
                    if (dtTemp.Rows.Count == 0)
                    {
                        MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateCustomerToLocation), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgLocationNo.Focus();
                        ltgLocAddress.TextBoxText = String.Empty;
                        ltgLocationNo.TextBoxText = String.Empty;
                        ltgAccountNo.TextBoxText = String.Empty;
                        ltgCustAddress.TextBoxText = String.Empty;
                    }
                    else if (dtTemp.Rows.Count == 1)
                    {
                        ltgAccountNo.TextBoxText = dtTemp.Rows[0]["AccountNo"].ToString();
                        intCustomerId = Convert.ToInt32(dtTemp.Rows[0]["CustomerID"]);
                        DataTable dtbCustList = PopulateCustomerInfo(ltgAccountNo.TextBoxText.ToString());
                        if (dtbCustList.Rows.Count > 0)
                        {
                            if (!dtbCustList.Columns.Contains("CustAddress"))
                                dtbCustList.Columns.Add("CustAddress");
                            FormatCustomerAddress(dtbCustList.Rows[0]);
                            DataBindingManager.SetDataBindings(dtbCustList, ltgCustAddress);
                        }
                    }
                    else if (dtTemp.Rows.Count > 1)
                    {
                        // Several customers are linked, so the search opens with the location as
                        // the first criterion.
                        SearchForLoacationNo();
                    }
                }
                else
                {
                    intLocationId = 0;
                    MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.LocationNoNotValid), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ltgLocAddress.TextBoxText = String.Empty;
                    ltgLocationNo.Focus();
                    ltgLocationNo.TextBoxText = String.Empty;
                    ltgAccountNo.TextBoxText = String.Empty;
                    ltgCustAddress.TextBoxText = String.Empty;
                }
            }
            // Runs after every branch: if a location number remains, its address is rebuilt from a
            // separate location lookup.
            if (ltgLocationNo.TextBoxText.ToString().Trim().Length > 0)
            {
                DataTable dtbLocList = PopulateLocationInfo(ltgLocationNo.TextBoxText.ToString());
                if (dtbLocList.Rows.Count > 0)
                {
                    if (!dtbLocList.Columns.Contains("LocAddress"))
                        dtbLocList.Columns.Add("LocAddress");
                    FormatLocationAddress(dtbLocList.Rows[0]);
                    DataBindingManager.SetDataBindings(dtbLocList, ltgLocAddress);
                }
            }
        }

        /// <summary>
        /// Fills the write-off customer's address and intWriteOffCustId. Unlike the target handler
        /// it has no empty-text branch and never clears the number. PreLoadData and
        /// PopulateHeaderDetails call it directly after setting the number.
        /// </summary>
        private void ltgBDAccountNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ltgBDAccountNo.TextBoxText.Trim().Length > 0)
                {
                    if (this.blnBDAccountNoChanged)
                    {
                        ltgBDCustAddress.TextBoxText = "";
                        DataTable dtbCustomerList = PopulateCustomerInfo(ltgBDAccountNo.TextBoxText.Trim());
                        if (dtbCustomerList != null && dtbCustomerList.Rows.Count > 0)
                        {
                            if (!dtbCustomerList.Columns.Contains("CustAddress"))
                                dtbCustomerList.Columns.Add("CustAddress");
                            FormatCustomerAddress(dtbCustomerList.Rows[0]);
                            dtbCustomerList.AcceptChanges();
                            this.intWriteOffCustId = Convert.ToInt32(dtbCustomerList.Rows[0]["CustomerID"]);
                        }
                        // Hands the flag to the write-off location so the ltgBDLocationNo_Leave
                        // call that follows still does its lookup.
                        if (this.ltgBDLocationNo.TextBoxText.Trim().Length != 0)
                        {
                            this.blnBDAccountNoChanged = false;
                            this.blnBDLocationNoChanged = true;
                        }
                        // The address text is copied from the formatted row into the box rather
                        // than bound, unlike the target group.
                        ltgBDCustAddress.TextBoxText = dtbCustomerList.Rows[0]["CustAddress"].ToString();
                    }
                }
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Location counterpart that fills ltgBDLocAddress and intWriteOffLocId; it clears both
        /// write-off flags once the account number is present.
        /// </summary>
        private void ltgBDLocationNo_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ltgBDLocationNo.TextBoxText.Trim().Length > 0)
                {
                    if (this.blnBDLocationNoChanged)
                    {
                        ltgBDLocAddress.TextBoxText = "";
                        DataTable dtbLocationList = PopulateLocationInfo(ltgBDLocationNo.TextBoxText.Trim());
                        if (dtbLocationList != null && dtbLocationList.Rows.Count > 0)
                        {
                            if (!dtbLocationList.Columns.Contains("LocAddress"))
                                dtbLocationList.Columns.Add("LocAddress");
                            FormatLocationAddress(dtbLocationList.Rows[0]);
                            dtbLocationList.AcceptChanges();
                            this.intWriteOffLocId = Convert.ToInt32(dtbLocationList.Rows[0]["LocationID"]);
                        }
                        if (this.ltgBDAccountNo.TextBoxText.Trim().Length != 0)
                        {
                            this.blnBDLocationNoChanged = false;
                            this.blnBDAccountNoChanged = false;
                        }
                        ltgBDLocAddress.TextBoxText = dtbLocationList.Rows[0]["LocAddress"].ToString();  
                    }
                }
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save method
        /// </summary>
        /// <returns></returns>
        protected override bool Save()
        {
            try
            {
                
                // Validation runs before anything is built, so a rejected amount leaves
                // dsReinstate and the detail rows untouched.
                if (!ValidateReinstate())
                {
                    return false;
                }
                // The name TranMaster is used both for the removal below and, through GetXml, for
                // the element names of the master row in the XML.
                DataTable dtbMaster = CreateMasterTable();
                dtbMaster.TableName = "TranMaster";
                AddColoumnsToReinstateTable();
                // dsReinstate keeps its tables between calls, and a DataTable that already belongs
                // to a DataSet cannot be added again. A repeated Save, for example after a failed
                // server call, therefore first removes the earlier tables.
                if (dsReinstate.Tables.Contains(dtbMaster.TableName))
                {
                    dsReinstate.Tables.Remove("TranMaster");
                }
                dsReinstate.Tables.Add(dtbMaster);
                if (dsReinstate.Tables.Contains(dtbReinstateDetails.TableName))
                {
                    dsReinstate.Tables.Remove(dtbReinstateDetails.TableName);
                }
                dsReinstate.Tables.Add(dtbReinstateDetails);
                // GetXml writes the current values of both tables. FormMode, also stored in each
                // row's Mode column, picks the create or edit call that receives this XML.
                string strXml = dsReinstate.GetXml();
                if (this.FormMode == (int)Enumerations.FormMode.eAdd)
                {
                    RemoteObjects.Invoke(((ITransaction objTransactions) => objTransactions.CreateBadDebtReinstates(strXml)));                    
                }
                else
                    if (this.FormMode == (int)Enumerations.FormMode.eModify)
                    {
                        RemoteObjects.Invoke(((ITransaction objTransactions) => objTransactions.EditBadtDebtReinstate(strXml)));
                    }
            }
            catch (FacadeException err)
            {
                MessageBox.Show(this, err.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show(this, CustomMessage.Get(err, Enumerations.ErrorType.Exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Reached when validation passed and no call threw; a FormMode that is neither add nor
            // modify also returns true without calling the server.
            return true;
        }

        /// <summary>
        /// Defines the grid's columns and builds the empty source table from them. TranID,
        /// ServiceLocationID, TranDate and ServiceID have zero width, so they stay in the row data,
        /// where IsValidData reads TranDate, but are not shown. The visible widths 150 + 180 + 127
        /// + 120 = 577 fit inside the 582-pixel grid.
        /// </summary>
        private void ApplyGridStyle()
        {
            DataGridTableStyle gridTableStyle = new DataGridTableStyle();
            gridTableStyle.RowHeadersVisible = false;
            // A DataGrid applies a table style whose MappingName matches the bound table's name,
            // so these columns show for a source table named Reinstates.
            gridTableStyle.MappingName = "Reinstates";
         
            DataGridColumnStyle dgIDStyle = new DataGridColumnStyles.DataGridIntegerColumn();
            dgIDStyle.MappingName = "TranID";
            dgIDStyle.HeaderText = "";
            dgIDStyle.Width = 0;
            dgIDStyle.ReadOnly = true;
            gridTableStyle.GridColumnStyles.Add(dgIDStyle);

            DataGridColumnStyle dgServiceLocation = new DataGridColumnStyles.DataGridIntegerColumn();
            dgServiceLocation.MappingName = "ServiceLocationID";
            dgServiceLocation.HeaderText = "";
            dgServiceLocation.Width = 0;
            dgServiceLocation.ReadOnly = true;
            gridTableStyle.GridColumnStyles.Add(dgServiceLocation);

            DataGridColumnStyle dgTranDate = new DataGridTextBoxColumn();
            dgTranDate.MappingName = "TranDate";
            dgTranDate.HeaderText = "";
            dgTranDate.Width = 0;
            dgTranDate.ReadOnly = true;
            gridTableStyle.GridColumnStyles.Add(dgTranDate);

            DataGridColumnStyle dgService = new DataGridColumnStyles.DataGridStringColumn();
            dgService.MappingName = "Service";
            dgService.HeaderText = "";
            dgService.ReadOnly = true;
            dgService.Width = 150;
            gridTableStyle.GridColumnStyles.Add(dgService);

            DataGridColumnStyle dgServiceID = new DataGridColumnStyles.DataGridIntegerColumn();
            dgServiceID.MappingName = "ServiceID";
            dgServiceID.HeaderText = "";
            dgServiceID.ReadOnly = true;
            dgServiceID.Width = 0;
            gridTableStyle.GridColumnStyles.Add(dgServiceID);

            DataGridColumnStyle dgTranType = new DataGridColumnStyles.DataGridStringColumn();
            dgTranType.MappingName = "TranType";
            dgTranType.HeaderText = "";
            dgTranType.ReadOnly = true;
            dgTranType.Width = 180;
            gridTableStyle.GridColumnStyles.Add(dgTranType);

            DataGridColumnStyle dgWriteOffAmount = new DataGridColumnStyles.DataGridCurrencyColumn();
            dgWriteOffAmount.MappingName = "WrittenOffAmount";
            dgWriteOffAmount.HeaderText = "";
            dgWriteOffAmount.ReadOnly = true;
            dgWriteOffAmount.Width = 127;
            gridTableStyle.GridColumnStyles.Add(dgWriteOffAmount);

            DataGridColumnStyles.DataGridCurrencyColumn dgWriteOfftoReinstate = new DataGridColumnStyles.DataGridCurrencyColumn();
            dgWriteOfftoReinstate.MappingName = "ReinstateAmount";
            dgWriteOfftoReinstate.HeaderText = "";
            dgWriteOfftoReinstate.ReadOnly = false;
            dgWriteOfftoReinstate.Width = 120;
            // The only editable column: required, non-negative, up to 15 digits with 5 decimals,
            // and compared with WrittenOffAmount. ValidateReinstate checks the amount again in
            // code when saving.
            dgWriteOfftoReinstate.IsMandatory = true;
            dgWriteOfftoReinstate.MaxLength = 16;
            dgWriteOfftoReinstate.Precision = 15;
            dgWriteOfftoReinstate.AllowNegative = false;
            dgWriteOfftoReinstate.Scale = 5;
            dgWriteOfftoReinstate.CompareValidation = true;
            dgWriteOfftoReinstate.CompareAbsoluteValue = true;
            dgWriteOfftoReinstate.Operator = ValidationCompareOperator.LessThanEqual;
            gridTableStyle.GridColumnStyles.Add(dgWriteOfftoReinstate);
            grdReinstateDetails.TableStyles.Add(gridTableStyle);
            // The table is built from the style so its columns match the MappingNames.
            // ColumnToCompare can only be set after this, because it needs the built table's
            // WrittenOffAmount column.
            dtbReinstateDetails = grdReinstateDetails.BuildDataSourceFromGridStyle(gridTableStyle);
            dgWriteOfftoReinstate.ColumnToCompare = dtbReinstateDetails.Columns["WrittenOffAmount"];
            grdReinstateDetails.DataSource = dtbReinstateDetails;
        }
        /// <summary>
        /// Resolves a typed account to its location. The account lookup must return exactly one
        /// row; otherwise the target group is cleared and intCustomerId reset to 0. The number of
        /// linked locations then decides: none clears everything and resets intCustomerId, one
        /// fills the location and its address, several open the account search.
        /// </summary>
        private void populateLocationForCustomer()
        {
            if (ltgAccountNo.TextBoxText.Trim().Length > 0)
            {
                dtbLocationForCust = RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListCustomerInfo(ltgAccountNo.TextBoxText.Trim(), intCompanyId));
                if (dtbLocationForCust != null)
                {
                    if (dtbLocationForCust.Rows.Count == 1)
                    {
                        ltgAccountNo.TextBoxText = dtbLocationForCust.Rows[0]["AccountNo"].ToString();
                        intCustomerId = Convert.ToInt32(dtbLocationForCust.Rows[0]["CustomerID"]);      //To get the CustomerID of Selected AccountNo
                        dtTemp = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.ListLocationForCustomer(NORDABEXInit.CompanyID, ltgAccountNo.TextBoxText.Trim()));

                        if (dtTemp.Rows.Count == 0)
                        {

                            intCustomerId = 0;
                            MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.AssociateLocationToCustomer), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ltgAccountNo.Focus();
                            ltgAccountNo.TextBoxText = String.Empty;
                            ltgCustAddress.TextBoxText = String.Empty;
                            ltgLocationNo.TextBoxText = String.Empty;
                            ltgLocAddress.TextBoxText = String.Empty;
                        }
                        else if (dtTemp.Rows.Count == 1)
                        {
                            ltgLocationNo.TextBoxText = dtTemp.Rows[0]["LocationNo"].ToString();
                            intLocationId = Convert.ToInt32(dtTemp.Rows[0]["LocationID"]);
                            DataTable dtbLocList = PopulateLocationInfo(ltgLocationNo.TextBoxText.ToString());
                            if (dtbLocList.Rows.Count > 0)
                            {
                                if (!dtbLocList.Columns.Contains("LocAddress"))
                                    dtbLocList.Columns.Add("LocAddress");
                                FormatLocationAddress(dtbLocList.Rows[0]);
                                DataBindingManager.SetDataBindings(dtbLocList, ltgLocAddress);
                            }
                        }
                        else if (dtTemp.Rows.Count > 1)
                        {
                            // Several locations are linked, so the search opens with the account
                            // as the first criterion.
                            SearchForAccountNo();
                        }
                    }
                    else
                    {
                        intCustomerId = 0;
                        MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.CustomerNoNotValid), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ltgCustAddress.TextBoxText = String.Empty;
                        ltgAccountNo.Focus();
                        ltgAccountNo.TextBoxText = String.Empty;
                        ltgLocationNo.TextBoxText = String.Empty;
                        ltgLocAddress.TextBoxText = String.Empty;
                    }
                }
            }
            // Runs after every branch, so an account number that remains always has its address
            // rebound from a fresh lookup.
            if (ltgAccountNo.TextBoxText.ToString().Trim().Length > 0)
            {
                DataTable dtbCustList = PopulateCustomerInfo(ltgAccountNo.TextBoxText.ToString());
                if (dtbCustList.Rows.Count > 0)
                {
                    if (!dtbCustList.Columns.Contains("CustAddress"))
                        dtbCustList.Columns.Add("CustAddress");
                    FormatCustomerAddress(dtbCustList.Rows[0]);
                }
                DataBindingManager.SetDataBindings(dtbCustList, ltgCustAddress);
            }
        }

        /// <summary>
        /// Looks up a customer by account number within intCompanyId. Callers add the CustAddress
        /// column themselves before formatting the first row.
        /// </summary>
        private DataTable PopulateCustomerInfo(string customerNo)
        {
            return RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListCustomerInfo(customerNo, intCompanyId));
        }
        private void FormatCustomerAddress(DataRow address)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(address["CustomerName"]?.ToString() + Environment.NewLine);
            sb.Append(address["CustomerAdrs1"]?.ToString() + Environment.NewLine);

            if (address["CustomerAdrs2"] != null && address["CustomerAdrs2"].ToString().Length > 0)
            {
                sb.Append(address["CustomerAdrs2"]?.ToString() + Environment.NewLine);
            }
            if (address["CustomerAdrs3"] != null && address["CustomerAdrs3"].ToString().Length > 0)
            {
                sb.Append(address["CustomerAdrs3"]?.ToString() + Environment.NewLine);
            }
            if (address["CustomerCity"] != null && address["CustomerCity"].ToString().Length > 0)
            {
                sb.Append(address["CustomerCity"]?.ToString() + ", ");
            }
            // Without a ZIP the state alone ends the line; with no city the line starts with the
            // state, e.g. "ST 12345".
            if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
            {
                sb.Append(address["StateAbv"]?.ToString() + " ");
                sb.Append(address["ZIPCode"]?.ToString() + Environment.NewLine);
            }
            else
            {
                sb.Append(address["StateAbv"]?.ToString() + Environment.NewLine);
            }
            if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
            {
                sb.Append(address["CountyName"]?.ToString() + Environment.NewLine);
            }
            if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
            {
                sb.Append(address["CountryName"]?.ToString() + Environment.NewLine);
            }
            address["CustAddress"] = sb;
        }

        /// <summary>
        /// Looks up a location by number within intCompanyId. Callers add the LocAddress column
        /// themselves before formatting the first row.
        /// </summary>
        private DataTable PopulateLocationInfo(string locationNo)
        {
            return RemoteObjects.Invoke((ICustomer objCustomer) => objCustomer.ListLocationInfo(locationNo, intCompanyId));
        }

        /// <summary>
        /// Replaces the grid table with the write-off rows of TransactionID. With rows, adding new
        /// rows through the view is blocked and TranID becomes the primary key, which requires
        /// unique TranID values. With no rows, the empty result becomes dtbReinstateDetails while
        /// the grid keeps its previous source.
        /// </summary>
        private void PopulateWriteOffDetails()
        {
            dtbReinstateDetails = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.FetchWriteOffDetails(TransactionID));
            if (dtbReinstateDetails.Rows.Count > 0)
            {
                dtbReinstateDetails.DefaultView.AllowNew = false;
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dtbReinstateDetails.Columns["TranID"];
                dtbReinstateDetails.PrimaryKey = pk;
                grdReinstateDetails.DataSource = dtbReinstateDetails;
            }
        }

        /// <summary>
        /// Same as PopulateWriteOffDetails but loads the saved reinstate rows of TransactionID,
        /// after PreLoadData may have switched that ID to the reinstate master ID.
        /// </summary>
        private void PopulateReinstateDetails()
        {
            dtbReinstateDetails = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.FetchReinstateDetails(TransactionID));
            if (dtbReinstateDetails.Rows.Count > 0)
            {
                dtbReinstateDetails.DefaultView.AllowNew = false;
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dtbReinstateDetails.Columns["TranID"];
                dtbReinstateDetails.PrimaryKey = pk;
                grdReinstateDetails.DataSource = dtbReinstateDetails;
            }
        }

        /// <summary>
        /// Fills the write-off group and both dates from the first master row. Unlike the modify
        /// path in PreLoadData, it takes WriteOffDate from that first row rather than from the
        /// first row with TranTypeID 22 or 40.
        /// </summary>
        private void PopulateHeaderDetails()
        {
            dtbReinstateMasterDetails = RemoteObjects.Invoke((ITransaction objTransactions) => objTransactions.FetchReinstateMasterDetails(TransactionID));
            if (dtbReinstateMasterDetails.Rows.Count > 0)
            {
                intWriteOffCustId = Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["WriteOffCustomerID"]);
                intWriteOffLocId = Convert.ToInt32(dtbReinstateMasterDetails.Rows[0]["WriteOffLocationID"]);
                ltgBDAccountNo.TextBoxText = dtbReinstateMasterDetails.Rows[0]["WriteOffAccountNo"].ToString();
                ltgBDLocationNo.TextBoxText = dtbReinstateMasterDetails.Rows[0]["WriteOffLocationNo"].ToString();
                ltgBDAccountNo_Leave(ltgBDAccountNo, EventArgs.Empty);
                ltgBDLocationNo_Leave(this.ltgBDLocationNo, EventArgs.Empty);
                ldpTranDate.DatePickerValue = Convert.ToDateTime(dtbReinstateMasterDetails.Rows[0]["TranDate"]);
                ldpWriteOffDate.DatePickerValue = Convert.ToDateTime(dtbReinstateMasterDetails.Rows[0]["WriteOffDate"]);
            }
        }

        /// <summary>
        /// Builds the multi-line location label in the row's LocAddress column, which must already
        /// exist. The street name line is always written. Example: StreetNo 12, StreetName Oak,
        /// StreetSuffix Ave, City T, StateAbv ST, no ZIP gives "12 Oak Ave" and "T, ST". A city
        /// without a state stands alone on its line, and any ZIP is then left out.
        /// </summary>
        private void FormatLocationAddress(DataRow address)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (address["StreetNo"] != null && address["StreetNo"].ToString().Length > 0)
            {
                sb.Append(address["StreetNo"]?.ToString() + " ");
            }
            if (address["StreetSuffix"] != null && address["StreetSuffix"].ToString().Length > 0)
            {
                sb.Append(address["StreetName"]?.ToString() + " ");
                sb.Append(address["StreetSuffix"]?.ToString() + Environment.NewLine);
            }
            else
            {
                sb.Append(address["StreetName"]?.ToString() + Environment.NewLine);
            }
            if (address["LocationAdrs2"] != null && address["LocationAdrs2"].ToString().Length > 0)
            {
                sb.Append(address["LocationAdrs2"]?.ToString() + Environment.NewLine);
            }
            if (address["LocationAdrs3"] != null && address["LocationAdrs3"].ToString().Length > 0)
            {
                sb.Append(address["LocationAdrs3"]?.ToString() + Environment.NewLine);
            }
            if (address["City"] != null && address["City"].ToString().Length > 0)
            {
                if (address["StateAbv"] != null && address["StateAbv"].ToString().Length > 0)
                {
                    sb.Append(address["City"]?.ToString() + ", ");

                    if (address["ZIPCode"] != null && address["ZIPCode"].ToString().Length > 0)
                    {
                        sb.Append(address["StateAbv"]?.ToString() + " ");
                        sb.Append(address["ZIPCode"]?.ToString() + Environment.NewLine);
                    }
                    else
                    {
                        sb.Append(address["StateAbv"]?.ToString() + Environment.NewLine);
                    }
                }
                else
                {
                    sb.Append(address["City"]?.ToString() + Environment.NewLine);
                }
            }
            if (address["CountyName"] != null && address["CountyName"].ToString().Length > 0)
            {
                sb.Append(address["CountyName"]?.ToString() + Environment.NewLine);
            }
            if (address["CountryName"] != null && address["CountryName"].ToString().Length > 0)
            {
                sb.Append(address["CountryName"]?.ToString() + Environment.NewLine);
            }
            address["LocAddress"] = sb;
        }

        /// <summary>
        /// Builds the one-row TranMaster table for Save with the target CustomerID, transaction
        /// date and user. Add mode stamps DateAltered with the current time and leaves TranMasterID
        /// and Version_No empty. Modify mode copies DateAltered, TranMasterID and Version_No from
        /// the first loaded master row.
        /// </summary>
        private DataTable CreateMasterTable()
        {
            DataTable dtbMaster = new DataTable();
            if (!dtbMaster.Columns.Contains("Mode"))
                dtbMaster.Columns.Add("Mode");
            if (!dtbMaster.Columns.Contains("TranMasterID"))
                dtbMaster.Columns.Add("TranMasterID");
            if (!dtbMaster.Columns.Contains("CustomerID"))
                dtbMaster.Columns.Add("CustomerID");
            if (!dtbMaster.Columns.Contains("TranDate"))
                dtbMaster.Columns.Add("TranDate", typeof(DateTime));
            if (!dtbMaster.Columns.Contains("SessionID"))
                dtbMaster.Columns.Add("SessionID");
            if (!dtbMaster.Columns.Contains("UserAltered"))
                dtbMaster.Columns.Add("UserAltered");
            if (!dtbMaster.Columns.Contains("DateAltered"))
                dtbMaster.Columns.Add("DateAltered",typeof(DateTime));
            if (!dtbMaster.Columns.Contains("Version_No"))
                dtbMaster.Columns.Add("Version_No", typeof(byte[]));
            dtbMaster.Rows.Add(dtbMaster.NewRow());
            dtbMaster.Rows[0]["Mode"] = FormMode;
            dtbMaster.Rows[0]["CustomerID"] = intCustomerId;
            dtbMaster.Rows[0]["TranDate"] = ldpTranDate.DatePickerValue;
            dtbMaster.Rows[0]["UserAltered"] = intUserId;
            if (FormMode == (int)Enumerations.FormMode.eAdd)
                dtbMaster.Rows[0]["DateAltered"] = DateTime.Now;
            else
            {
                dtbMaster.Rows[0]["DateAltered"] = dtbReinstateMasterDetails.Rows[0]["DateAltered"];
                dtbMaster.Rows[0]["TranMasterID"] = dtbReinstateMasterDetails.Rows[0]["TranMasterID"];
                dtbMaster.Rows[0]["Version_No"] = dtbReinstateMasterDetails.Rows[0]["Version_No"];
            }
            return dtbMaster;
        }

        /// <summary>
        /// Adds the bookkeeping columns the detail rows lack and stamps every row. Mode is written
        /// but not added here, so the table must already have it. Each row gets the reinstate type,
        /// TransactionID as TranMasterID, and the target customer as both TransIdentifier and
        /// CurCustomerID. Example: written off from customer 7, location 3 and reinstated to 9, 4
        /// gives Prev 7/3 and Cur 9/4.
        /// </summary>
        private void AddColoumnsToReinstateTable()
        {
            if (!dtbReinstateDetails.Columns.Contains("TranTypeID"))
                dtbReinstateDetails.Columns.Add("TranTypeID");
            if (!dtbReinstateDetails.Columns.Contains("TranMasterID"))
                dtbReinstateDetails.Columns.Add("TranMasterID");
            if (!dtbReinstateDetails.Columns.Contains("TransIdentifier"))
                dtbReinstateDetails.Columns.Add("TransIdentifier");
            if (!dtbReinstateDetails.Columns.Contains("DateCreated"))
                dtbReinstateDetails.Columns.Add("DateCreated",typeof(DateTime));
            if (!dtbReinstateDetails.Columns.Contains("UserCreated"))
                dtbReinstateDetails.Columns.Add("UserCreated");
            if (!dtbReinstateDetails.Columns.Contains("DateAltered"))
                dtbReinstateDetails.Columns.Add("DateAltered", typeof(DateTime));
            if (!dtbReinstateDetails.Columns.Contains("UserAltered"))
                dtbReinstateDetails.Columns.Add("UserAltered");
            if (!dtbReinstateDetails.Columns.Contains("PrevCustomerID"))
                dtbReinstateDetails.Columns.Add("PrevCustomerID");
            if (!dtbReinstateDetails.Columns.Contains("CurCustomerID"))
                dtbReinstateDetails.Columns.Add("CurCustomerID");
            if (!dtbReinstateDetails.Columns.Contains("PrevLocationID"))
                dtbReinstateDetails.Columns.Add("PrevLocationID");
            if (!dtbReinstateDetails.Columns.Contains("CurLocationID"))
                dtbReinstateDetails.Columns.Add("CurLocationID");
            if (!dtbReinstateDetails.Columns.Contains("Version_No"))
                dtbReinstateDetails.Columns.Add("Version_No", typeof(byte[]));
            for (int i = 0; i < dtbReinstateDetails.Rows.Count; i++)
            {
                dtbReinstateDetails.Rows[i]["Mode"] = FormMode;
                dtbReinstateDetails.Rows[i]["TranTypeID"] = (int)Enumerations.TransactionType.ReinstateDebt;
                dtbReinstateDetails.Rows[i]["TransIdentifier"] = intCustomerId;
                dtbReinstateDetails.Rows[i]["TranMasterID"] = TransactionID;
                dtbReinstateDetails.Rows[i]["DateCreated"] = DateTime.Now;
                dtbReinstateDetails.Rows[i]["UserCreated"] = intUserId;
                // In modify mode DateAltered keeps the value the loaded row had, while DateCreated
                // and UserCreated are overwritten in both modes.
                if (FormMode == (int)Enumerations.FormMode.eAdd)
                {
                    dtbReinstateDetails.Rows[i]["DateAltered"] = DateTime.Now;
                }
                dtbReinstateDetails.Rows[i]["UserAltered"] = intUserId;
                dtbReinstateDetails.Rows[i]["PrevCustomerID"] = intWriteOffCustId;
                dtbReinstateDetails.Rows[i]["CurCustomerID"] = intCustomerId;
                dtbReinstateDetails.Rows[i]["PrevLocationID"] = intWriteOffLocId;
                dtbReinstateDetails.Rows[i]["CurLocationID"] = intLocationId;
            }
        }

        /// <summary>
        /// Stops at the first row whose ReinstateAmount exceeds the size of its WrittenOffAmount,
        /// shows a message and selects that row. Example: a write-off of -80 allows up to 80, so 80
        /// passes and 80.01 fails. An empty amount cell (DBNull) makes Convert.ToDecimal throw, and
        /// Save's general catch reports it.
        /// </summary>
        private bool ValidateReinstate()
        {
            for (int i = 0; i < dtbReinstateDetails.Rows.Count; i++)
            {
                if (Convert.ToDecimal(dtbReinstateDetails.Rows[i]["ReinstateAmount"]) > Math.Abs(Convert.ToDecimal(dtbReinstateDetails.Rows[i]["WrittenOffAmount"])))
                {
                    MessageBox.Show(Globalization.GetMessage(((int)Enumerations.ClientExceptionName.ReinstateAmountIsGreaterThanWrittenOff).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    grdReinstateDetails.Select(i);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Property to get the Customer Number.
        /// </summary>
        public string CustomerNumber
        {
            // Read by PreLoadData in add mode to seed both customer number fields.
            get { return strCustomerNo; }
            set { strCustomerNo = value; }
        }

        /// <summary>
        /// Property to get the Location Number.
        /// </summary>
        public string LocationNumber
        {
            // Read by PreLoadData in add mode to seed both location number fields.
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        /// <summary>
        /// Property to get the Transaction ID.
        /// </summary>
        public int TransactionID
        {
            // In add mode, the write-off transaction to reinstate; in modify mode, the
            // reinstatement to edit, which PreLoadData may replace with the master ID of the
            // earlier reinstatement.
            get { return intTranMasterId; }
            set { intTranMasterId = value; }
        }

        /// <summary>
        /// Check the data in the screen is valid or not
        /// </summary>
        /// <returns></returns>
        public override bool IsValidData()
        {
            // Checks the transaction date twice and reports each failure through SetError on
            // ldpTranDate: no grid row may be dated after it, and it must lie in the company's
            // posting range when one exists. Example: a write-off row dated the 10th makes a
            // transaction date of the 5th fail the first check.
            bool blnV = true;
            // The filter compares each row's TranDate with the picker value turned into text, and
            // the grid's source must be a DataTable.
            if (((DataTable)grdReinstateDetails.DataSource).Select("TranDate>'" + ldpTranDate.DatePickerValue.ToString() + "'").Length > 0)
            {
                String message = Globalization.GetMessage(((int)Enumerations.ClientExceptionName.TransactionDateisnotValidAsCompare).ToString());
                message = CustomMessage.Get(message, ldpTranDate.LabelText.Replace(":", ""));
                SetError(ldpTranDate, message);
                blnV = false;
            }
            DataTable dtbPostDateRange = new DataTable();
            dtbPostDateRange = RemoteObjects.Invoke((IProcessUtils objProcessUtils) => objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID));
            // When the company has no posting date range, the range check is skipped and this
            // method returns the result of the grid date check above.
            if (dtbPostDateRange.Rows.Count == 0)
            {
                return blnV;
            }
            else
            if (ldpTranDate.DatePickerValue < Convert.ToDateTime(dtbPostDateRange.Rows[0]["DateRangeInitial"]) || ldpTranDate.DatePickerValue > Convert.ToDateTime(dtbPostDateRange.Rows[0]["DateRangeFinal"]))
            {
                // Reached for a date before DateRangeInitial or after DateRangeFinal; a date equal
                // to either bound passes.
                String message = Globalization.GetMessage(((int)Enumerations.ClientExceptionName.TransactionDateIsNotValid).ToString());
                message = CustomMessage.Get(message, ldpTranDate.LabelText.Replace(":", ""));
                SetError(ldpTranDate, message);
                blnV = false;
            }
            return blnV;
        }

        /// <summary>
        /// The four TextBoxTextChanged handlers only raise their field's flag; no lookup happens
        /// while typing, only in the matching Leave handler.
        /// </summary>
        private void ltgBDLocationNo_TextBoxTextChanged()
        {
            blnBDLocationNoChanged = true;
        }

        private void ltgBDAccountNo_TextBoxTextChanged()
        {
            blnBDAccountNoChanged = true;
        }

        private void ltgLocationNo_TextBoxTextChanged()
        {
            blnLocationNoChanged = true;
        }        
        private void ltgAccountNo_TextBoxTextChanged()
        {
            blnAccountNoChanged = true;                   
        }
    }
}
#endregion
