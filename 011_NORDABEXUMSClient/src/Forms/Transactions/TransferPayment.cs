/*
 * Moves an existing payment from one customer and location pair to another. FormLoad fills the
 * read-only left group from CustomerID and LocationID and lists the payment's lines by
 * PayMasterID. The user picks the target pair on the right, either by typing a number (checked on
 * Leave through PopulateSearch) or through a lookup dialog. Both paths put rows in the shared
 * dtbSearchResult field and then call SetSearchResult, which checks row 0 and records the IDs.
 * Save sends TranMasterID, the new IDs and the chosen date to the payment service, using a second
 * call that also carries the old IDs when IsDeposit is set. The caller must set the ID properties
 * and IsDeposit before the form loads and saves.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Common = NORDABEX.UMS.Client.Common;

    /// <summary>
    /// Summary description for TransferPayment.
    /// </summary>
    public class TransferPayment : NordabexBaseEditForm
    {
        /// <summary>
        /// Different Types of Customer.
        /// </summary>
        private enum CustomerType
        {
            /// <summary>
            /// Selects the left group: SetSearchResult writes into ltgAccountNo, ltgLocationNo and
            /// the Old ID properties.
            /// </summary>
            OLD,
            /// <summary>
            /// Selects the right group: SetSearchResult writes into the ltgNew controls and the New
            /// ID properties, and ClearDetails acts only for this value.
            /// </summary>
            NEW,
            BOTH
        }

        #region Windows.Forms Fields

        /// <summary>
        /// The old group is disabled in FormLoad, so the user edits only the new group; the bottom
        /// group shows the payment's lines.
        /// </summary>
        private FWK.UI.GroupBox.NordabexGroupBox grpOldCustomerLocation;
        private FWK.UI.GroupBox.NordabexGroupBox grpNewCustomerLocation;
        private FWK.UI.GroupBox.NordabexGroupBox grpTransferPayment;

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
        private FWK.UI.Button.NordabexButtonBase btnShowLocationList;
        private FWK.UI.TextBox.StringTextBox ltgLocationAdrs;

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
        private FWK.UI.Button.NordabexButtonBase btnShowAccountList;
        private FWK.UI.TextBox.StringTextBox ltgCustomerName;

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNewLocationNo;
        private FWK.UI.Button.NordabexButtonBase btnNewShowLocationList;
        private FWK.UI.TextBox.StringTextBox ltgNewLocationAdrs;

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNewAccountNo;
        private FWK.UI.Button.NordabexButtonBase btnNewShowAccountList;
        private FWK.UI.TextBox.StringTextBox ltgNewCustomerName;

        /// <summary>
        /// Its minimum date is raised in ListPaymentInfo to the first payment row's TranDate, and
        /// Save sends only its date part.
        /// </summary>
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;
        /// <summary>
        /// Read-only; ListPaymentInfo fills it with the currency-formatted sum of the Amount
        /// column, or clears it when no rows come back.
        /// </summary>
        private FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgTotalAmount;
        private FWK.UI.DataGrid.NordabexDataGridBaseEx grdTransferPayment;

        #endregion

        #region Windows.Forms Variables and Controls

        /// <summary>
        /// The master data table containing the values of the lookups per row
        /// </summary>
        private DataTable dtbPaymentTransferServices;

        /// <summary>
        /// Set to true by the TextChanged handlers of the new account and location boxes. The Leave
        /// handlers read them to decide whether to search, and PopulateSearch reads the account
        /// flag to choose which lookup dialog to open on a multi-row result. Both are reset after
        /// each Leave, after ClearDetails and after a successful NEW result.
        /// </summary>
        private bool blnNewAccountNoChanged;
        private bool blnNewLocationNoChanged;

        /// <summary>
        /// Backing field for IsDeposit; Save picks the deposit transfer call when it is true.
        /// </summary>
        private bool isDeposit;

        #endregion

        #region Custom Variables
       
 
        /// <summary>
        /// Filled by SetSearchResult for the OLD side. The deposit branch of Save sends them, and a
        /// NEW result that matches both old IDs is rejected.
        /// </summary>
        private int intOldCustomerID;
        private int intOldLocationID;
        private int intOldTranMasterID;
        /// <summary>
        /// Zero means no target chosen yet; Save returns false while either is zero, and
        /// ClearDetails puts both back to zero.
        /// </summary>
        private int intNewCustomerID;
        private int intNewLocationID;

        private bool blnIsFromTransferSearchForms;

        /// <summary>
        /// Supplied by the caller: TranMasterID identifies the payment for Save, and
        /// CustomerID/LocationID seed the old group in FormLoad when both are non-zero.
        /// </summary>
        private int intTranMasterID;
        private int intCustomerID;
        private int intLocationID;

        /// <summary>
        /// Key passed to ListPayment in ListPaymentInfo to load the grid rows.
        /// </summary>
        private long intPayMasterID;

        /// <summary>
        /// Holds the latest customer/location rows. SetSearchResult reads this field instead of a
        /// parameter, so every caller must assign it just before calling.
        /// </summary>
        private DataTable dtbSearchResult;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TransferPayment()
        {
            // Builds and lays out all controls and wires the handlers for the new account, new
            // location, the two lookup buttons and the grid hover.
            InitializeComponent();
        }

        #endregion

        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPaymentTransferText;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the designer component container only on an explicit dispose, then lets the
        /// base form release the rest.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Only the new-side controls get Leave, TextChanged and Click handlers; the old-side
        /// lookup buttons have none. The TextBoxMaxLength values set here are replaced in
        /// PreLoadData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpOldCustomerLocation = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAccountNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowAccountList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgCustomerName = new FWK.UI.TextBox.StringTextBox(this.components);
            this.ltgLocationNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnShowLocationList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgLocationAdrs = new FWK.UI.TextBox.StringTextBox(this.components);
            this.grpNewCustomerLocation = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgNewAccountNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnNewShowAccountList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgNewCustomerName = new FWK.UI.TextBox.StringTextBox(this.components);
            this.ltgNewLocationNo = new FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnNewShowLocationList = new FWK.UI.Button.NordabexButtonBase();
            this.ltgNewLocationAdrs = new FWK.UI.TextBox.StringTextBox(this.components);
            this.grpTransferPayment = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblPaymentTransferText = new FWK.UI.Label.NordabexLabel(this.components);
            this.grdTransferPayment = new FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ldpTranDate = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgTotalAmount = new FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpOldCustomerLocation.SuspendLayout();
            this.grpNewCustomerLocation.SuspendLayout();
            this.grpTransferPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTransferPayment)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(479, 504);
            this.ocgOKCancel.TabIndex = 160;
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
            // 
            // ltgCustomerName
            // 
            this.ltgCustomerName.Enabled = false;
            this.ltgCustomerName.Location = new System.Drawing.Point(10, 66);
            this.ltgCustomerName.MaxLength = 50;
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
            // 
            // ltgLocationAdrs
            // 
            this.ltgLocationAdrs.Enabled = false;
            this.ltgLocationAdrs.Location = new System.Drawing.Point(10, 142);
            this.ltgLocationAdrs.MaxLength = 50;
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
            this.ltgNewAccountNo.Tag = "ltgNewAccountNo";
            this.ltgNewAccountNo.TextBoxMaxLength = 12;
            this.ltgNewAccountNo.TextBoxTextChanged += new FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgNewAccountNo_TextBoxTextChanged);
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
            this.ltgNewCustomerName.MaxLength = 50;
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
            this.ltgNewLocationNo.TextBoxTextChanged += new FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgNewLocationNo_TextBoxTextChanged);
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
            this.ltgNewLocationAdrs.MaxLength = 50;
            this.ltgNewLocationAdrs.Multiline = true;
            this.ltgNewLocationAdrs.Name = "ltgNewLocationAdrs";
            this.ltgNewLocationAdrs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgNewLocationAdrs.Size = new System.Drawing.Size(287, 60);
            this.ltgNewLocationAdrs.TabIndex = 130;
            this.ltgNewLocationAdrs.TabStop = false;
            this.ltgNewLocationAdrs.Tag = "ltgLocationAdrs";
            // 
            // grpTransferPayment
            // 
            this.grpTransferPayment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTransferPayment.Controls.Add(this.lblPaymentTransferText);
            this.grpTransferPayment.Controls.Add(this.grdTransferPayment);
            this.grpTransferPayment.Controls.Add(this.ldpTranDate);
            this.grpTransferPayment.Controls.Add(this.ltgTotalAmount);
            this.grpTransferPayment.Location = new System.Drawing.Point(10, 232);
            this.grpTransferPayment.Name = "grpTransferPayment";
            this.grpTransferPayment.Size = new System.Drawing.Size(624, 261);
            this.grpTransferPayment.TabIndex = 140;
            this.grpTransferPayment.TabStop = false;
            this.grpTransferPayment.Tag = "grpTransferPayment";
            // 
            // lblPaymentTransferText
            // 
            this.lblPaymentTransferText.AutoSize = false;
            this.lblPaymentTransferText.IsLabelFromResource = true;
            this.lblPaymentTransferText.Location = new System.Drawing.Point(191, 16);
            this.lblPaymentTransferText.Name = "lblPaymentTransferText";
            this.lblPaymentTransferText.Size = new System.Drawing.Size(423, 47);
            this.lblPaymentTransferText.TabIndex = 154;
            this.lblPaymentTransferText.Tag = "lblPaymentTransferText";
            this.lblPaymentTransferText.Text = "Transfering a payment will post all related transactions automatically. Make sure you have the correct payment selectred for transfer and the right account/location selected for the tranfer to.";
            // 
            // grdTransferPayment
            // 
            this.grdTransferPayment.DataMember = "";
            this.grdTransferPayment.Location = new System.Drawing.Point(10, 66);
            this.grdTransferPayment.Name = "grdTransferPayment";
            this.grdTransferPayment.ParentElement = null;
            this.grdTransferPayment.Size = new System.Drawing.Size(604, 185);
            this.grdTransferPayment.TabIndex = 150;
            this.grdTransferPayment.Tag = "grdTransferPayment";
            this.grdTransferPayment.WillNotifyStateChange = true;
            this.grdTransferPayment.MouseHover += new System.EventHandler(this.grdTransferPayment_MouseHover);
            // 
            // ldpTranDate
            // 
            this.ldpTranDate.LabelText = "Transfer date:";
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Operator = FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTranDate.Size = new System.Drawing.Size(90, 36);
            this.ldpTranDate.TabIndex = 151;
            this.ldpTranDate.TabStop = false;
            // 
            // ltgTotalAmount
            // 
            this.ltgTotalAmount.LabelText = "Amount:";
            this.ltgTotalAmount.Location = new System.Drawing.Point(110, 20);
            this.ltgTotalAmount.Name = "ltgTotalAmount";
            this.ltgTotalAmount.Size = new System.Drawing.Size(75, 36);
            this.ltgTotalAmount.TabIndex = 153;
            this.ltgTotalAmount.TextBoxReadOnly = true;
            // 
            // TransferPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 534);
            this.Controls.Add(this.grpTransferPayment);
            this.Controls.Add(this.grpOldCustomerLocation);
            this.Controls.Add(this.grpNewCustomerLocation);
            this.Name = "TransferPayment";
            this.Tag = "TransferPayment";
            this.Text = "Transfer Payment";
            this.Controls.SetChildIndex(this.grpNewCustomerLocation, 0);
            this.Controls.SetChildIndex(this.grpOldCustomerLocation, 0);
            this.Controls.SetChildIndex(this.grpTransferPayment, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpOldCustomerLocation.ResumeLayout(false);
            this.grpOldCustomerLocation.PerformLayout();
            this.grpNewCustomerLocation.ResumeLayout(false);
            this.grpNewCustomerLocation.PerformLayout();
            this.grpTransferPayment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTransferPayment)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Prepares the controls before data loads: field lengths and casing from NORDABEXInit,
        /// then an empty grid with the column layout. It returns false after showing an error
        /// message if anything throws.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {

                // The configured lengths replace the designer's 12 and 15, and the Leave handlers
                // pad typed numbers to these same lengths.
                ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                ltgLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                ltgNewAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
                ltgNewLocationNo.TextBoxMaxLength = NORDABEXInit.LocationNoLength;
                // Must run after the controls exist; it changes casing only when
                // NORDABEXInit.IsTextUpperCase is set.
                DisplayTextInUpperCase();

                // A freshly created table has no rows, so the blank grid below is always built
                // here; ListPaymentInfo later replaces this table.
                this.dtbPaymentTransferServices = new DataTable();

                // Apply the custom grid style
                if (this.dtbPaymentTransferServices.Rows.Count <= 0)
                {
                    // Gives the grid its columns before any payment data is fetched, so it shows
                    // headers instead of an empty area.
                    DisplayBlankGrid();
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors carry their own text and are shown as is; other exceptions are
                // turned into a message by CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Loads the data for the form in three steps: it seeds the old group from the caller's
        /// IDs, locks that group, then loads the payment lines. Errors are shown in a message box
        /// and the form stays open.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                // Both IDs must be non-zero; otherwise the old group stays empty and
                // OldCustomerID/OldLocationID stay at their defaults.
                if (CustomerID != 0 && LocationID != 0)
                {
                    // Assigns the shared dtbSearchResult that the next call reads.
                    dtbSearchResult = Utils.RemoteObjects.Invoke<Interfaces.ICommonUtils, DataTable>(
                        objCommonUtils => objCommonUtils.GetCustomerAndLocationDetails(CustomerID, LocationID, NORDABEXInit.CompanyID));
                    // Passing 1 makes any focus change after a failed duplicate check go to the
                    // account box; while FormLoading is set, failed checks leave fields as filled.
                    SetSearchResult(CustomerType.OLD, 1);
                }

                //Apply readonly for Ol Customer and location fields
                grpOldCustomerLocation.EnableControl(false);
                // The group is disabled and each child is switched off as well, so none of the old
                // fields or lookup buttons can be used even if the group is enabled again.
                ltgAccountNo.TextBoxEnabled = false;
                ltgLocationNo.TextBoxEnabled = false;
                ltgCustomerName.Enabled = false;
                ltgLocationAdrs.Enabled = false;
                btnShowAccountList.Enabled = false;
                btnShowLocationList.Enabled = false;

                // Puts the cursor in the target customer box, where typing starts the Leave-driven
                // search.
                ltgNewAccountNo.Focus();

                // Runs last so the grid and the date minimum come from PayMasterID after the
                // customer fields are set.
                ListPaymentInfo();

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Normal), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds one read-only table style mapped by the current table's TableName. It returns early
        /// when a style with that name already exists, so calling it again for the same table adds
        /// nothing.
        /// </summary>
        private void ApplyGridStyle()
        {
            // Check if grid style is already in effect
            if (this.grdTransferPayment.TableStyles.Contains(this.dtbPaymentTransferServices.TableName))
            {
                // Already there so don't need to create again
                return;
            }

            // Create the grid style
            DataGridTableStyle dgtsMain = new DataGridTableStyle();
            // The grid uses this style only for a data source whose table name matches this value.
            dgtsMain.MappingName = this.dtbPaymentTransferServices.TableName;
            dgtsMain.RowHeadersVisible = false;
            // Row headers are hidden, and the whole style and each column are read-only, so the
            // grid only displays.
            dgtsMain.ReadOnly = true;

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgcsServiceName = 
            new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            // Column styles bind by name, so the table from ListPayment must have Service, Code,
            // Amount, TotalAmount and TranDate columns for these to show values.
            dgcsServiceName.MappingName = "Service";
            dgcsServiceName.HeaderText = "Service";
            dgcsServiceName.NullText = "";
            dgcsServiceName.Width = 200;
            // Set the grid column to be readonly
            dgcsServiceName.ReadOnly = true;
            dgtsMain.GridColumnStyles.Add(dgcsServiceName);

            FWK.UI.DataGridColumnStyles.DataGridStringColumn dgcsRateCode = 
            new FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            dgcsRateCode.MappingName = "Code";
            dgcsRateCode.HeaderText = "Rate Code";
            dgcsRateCode.NullText = "";
            dgcsRateCode.Width = 200;
            // Set the grid column to be readonly
            dgcsRateCode.ReadOnly = true;
            dgtsMain.GridColumnStyles.Add(dgcsRateCode);

            // The Amount column has an empty header and is the only currency column shown;
            // ltgTotalAmount shows the sum of these values.
            DataGridColumnStyle dgccsAmount = new FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            dgccsAmount.MappingName = "Amount";
            dgccsAmount.HeaderText = "";
            dgccsAmount.ReadOnly = true;
            dgccsAmount.Width = 200;
            dgtsMain.GridColumnStyles.Add(dgccsAmount);


            DataGridColumnStyle dgccsTotalAmount = new FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            dgccsTotalAmount.MappingName = "TotalAmount";
            dgccsTotalAmount.HeaderText = "Total Amount";
            dgccsTotalAmount.ReadOnly = true;
            // A width of zero keeps TotalAmount and TranDate bound but not visible.
            dgccsTotalAmount.Width = 0;
            dgtsMain.GridColumnStyles.Add(dgccsTotalAmount);

            DataGridColumnStyle dgccsTranDate = new FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            dgccsTranDate.MappingName = "TranDate";
            dgccsTranDate.HeaderText = "Transfer Date";
            dgccsTranDate.ReadOnly = true;
            dgccsTranDate.Width = 0;
            dgtsMain.GridColumnStyles.Add(dgccsTranDate);


            // Add table styles to grid
            this.grdTransferPayment.TableStyles.Add(dgtsMain);
        }


        /// <summary>
        /// Shows column headers with no rows by building an empty table from the first table style,
        /// so ApplyGridStyle must run first.
        /// </summary>
        private void DisplayBlankGrid()
        {
            // Apply the custom grid style
            this.ApplyGridStyle();

            // TableStyles[0] exists because ApplyGridStyle either added it or found it already
            // there.
            DataTable dtbTempLookups = grdTransferPayment.BuildDataSourceFromGridStyle(this.grdTransferPayment.TableStyles[0]);
            // Stops the grid from offering a blank new row at the bottom.
            dtbTempLookups.DefaultView.AllowNew = false;
            this.grdTransferPayment.DataSource = dtbTempLookups.DefaultView;
        }

        #region Save

        /// <summary>
        /// Posts the transfer and returns true on success. It returns false on any error, with a
        /// message shown, or when the new customer or new location is zero.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // Save stops here when no new customer or location has been chosen.
                if (NewCustomerID == 0 || NewLocationID == 0)
                {
                    return false;
                }

                // Both calls send the transfer date with its time part removed and the current
                // user's ID; IsDeposit is passed to both.
                if (!IsDeposit)
                {
                    Utils.RemoteObjects.Invoke<Interfaces.IPayment>(
                        objPayment =>
                        {
                            objPayment.TransferPayment(
                                TranMasterID, NewCustomerID, NewLocationID, ldpTranDate.DatePickerValue.Date, NORDABEXInit.UserIDNo, IsDeposit
                            );
                        });
                }
                else
                {
                    // The deposit variant also sends the old customer and location IDs, which
                    // SetSearchResult filled when the form loaded.
                    Utils.RemoteObjects.Invoke<Interfaces.IPayment>(
                        objPayment =>
                        {
                            objPayment.TransferPaymentForDeposit(
                                TranMasterID, NewCustomerID, NewLocationID, ldpTranDate.DatePickerValue.Date, NORDABEXInit.UserIDNo, IsDeposit, OldCustomerID, OldLocationID
                            );
                        });
                }

                // Reached only when the remote call returned without throwing.
                return true;
            }
            catch (FacadeException ex)
            {
                // Like PreLoadData, a facade error shows its own message; any other error is
                // mapped with ErrorType.Save. Both then fall through to return false.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        #endregion

        
        #endregion

        #region Private Methods

        /// <summary>
        /// Forces upper case on all eight text inputs, old and new, only when the global setting
        /// asks for it.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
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
        }

        #region Search Method

        /// <summary>
        /// Runs a customer/location search for typed text and acts on how many rows come back.
        /// searchFor is a SearchType value written as a number string, used both to parse the enum
        /// and, through Convert.ToInt32, as the searchType for SetSearchResult. The result is false
        /// only when SetSearchResult rejects a single row; no rows and many rows both return true.
        /// </summary>
        private bool PopulateSearch(string searchFor, string filterBy, CustomerType flgOldNew)
        {
            dtbSearchResult = new DataTable();

            // The filter text is the padded number typed by the user, and LimitResults is 0.
            Shared.Models.Search.CustomerLocation.CustomerLocationSearchCriterion Criterion = new Shared.Models.Search.CustomerLocation.CustomerLocationSearchCriterion() { 
                FilterText = filterBy, 
                FilterBy = (Shared.Models.Search.SearchType)Enum.Parse(typeof(Shared.Models.Search.SearchType), searchFor), 
                WildcardSearchID = 2, 
                CompanyID = NORDABEXInit.CompanyID , 
                UserID = NORDABEXInit.UserIDNo, 
                LimitResults = 0
            };

            // Replaces the shared result table; the single-row path below reads it through
            // SetSearchResult.
            dtbSearchResult = Utils.RemoteObjects.Invoke<Interfaces.ICommonUtils, DataTable>(
                objCommonUtils => objCommonUtils.ListCustomerLocations(Criterion).ToDataTable());

            if ((dtbSearchResult != null) && (dtbSearchResult.Rows.Count > 0))
            {
                // One match is applied at once, with no dialog.
                if (dtbSearchResult.Rows.Count == 1)
                {
                    return SetSearchResult(flgOldNew, Convert.ToInt32(searchFor));
                }
                else
                {
                    // With several matches on the NEW side, a lookup dialog opens so the user can
                    // choose one. The sender argument is not read by those handlers.
                    if (flgOldNew == CustomerType.NEW)
                    {
                        // The account flag decides the dialog: account number changed gives the
                        // account list, otherwise the location list. Both Leave handlers clear the
                        // flags only after this call returns.
                        if (blnNewAccountNoChanged)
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
                // No match: the message and the box that gets focus depend on whether the search
                // was by account number or by location number.
                string message = string.Empty;
                // Compares number strings, so searchFor must use the same numeric form that the
                // Leave handlers build.
                if (searchFor == Convert.ToInt32(Shared.Models.Search.SearchType.AccountNo).ToString())
                {
                    message = Utils.Globalization.GetMessage(ClientExceptionName.ERR233);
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
                    message = Utils.Globalization.GetMessage(ClientExceptionName.ERR289);

                    if (flgOldNew == CustomerType.OLD)
                    {
                        ltgLocationNo.Focus();
                    }
                    else
                    {
                        ltgNewLocationNo.Focus();
                    }
                }

                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Fields are kept while the form is still loading and cleared afterwards;
                // ClearDetails changes only the NEW side.
                if (!FormLoading)
                {
                    ClearDetails(flgOldNew);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Clear Details
        /// </summary>
        /// <param name="flgOldNew"></param>
        private void ClearDetails(CustomerType flgOldNew)
        {
            // Only the NEW side is reset: both text pairs are emptied and both IDs set to 0, so
            // Save will refuse until a new target is chosen. Passing OLD does nothing.
            if (flgOldNew == CustomerType.NEW)
            {
                ltgNewLocationNo.TextBoxText = string.Empty;
                ltgNewLocationAdrs.Text = string.Empty;
                ltgNewAccountNo.TextBoxText = string.Empty;
                ltgNewCustomerName.Text = string.Empty;
                NewCustomerID = 0;
                NewLocationID = 0;

                // Reset after the text is emptied, so a TextChanged raised by emptying the boxes
                // does not leave a search pending for the next Leave.
                blnNewAccountNoChanged = false;
                blnNewLocationNoChanged = false;
            }
        }

        #region Clear All Errors

        /// <summary>
        /// Removes validation marks from the four number inputs and the grid before a new result is
        /// checked.
        /// </summary>
        private void ClearAllErrors()
        {
            ClearError(ltgAccountNo);
            ClearError(ltgLocationNo);
            ClearError(ltgNewAccountNo);           
            ClearError(ltgNewLocationNo);
            ClearError(grdTransferPayment);
        }
        #endregion

        /// <summary>
        /// Redisplays the results of the search
        /// </summary>
        private bool SetSearchResult(CustomerType flgCustomerType, int searchType)
        {
            // Clear all errors first
            ClearAllErrors();

            // One builder is used across checks, but each failing branch shows its text and
            // returns, so it holds at most one message when shown.
            StringBuilder message = new StringBuilder();

            // Only row 0 is used. An empty or null table skips every check and returns true
            // without changing any field.
            if ((dtbSearchResult != null) && (dtbSearchResult.Rows.Count > 0))
            {
                // OLD and NEW run the same checks in the same order, differing only in which boxes
                // get the text and focus.
                if (flgCustomerType == CustomerType.OLD)
                {
                    // The raw numbers are copied into the boxes before validation, so a rejected
                    // row still shows what was found unless ClearDetails empties it.
                    if (dtbSearchResult.Rows[0]["AccountNo"] != DBNull.Value)
                    {
                        ltgAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                    }
                    if (dtbSearchResult.Rows[0]["LocationNo"] != DBNull.Value)
                    {
                        ltgLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    }

                    // Validation if location is empty
                    if (dtbSearchResult.Rows[0]["LocationNo"].ToString() == "")
                    {
                        // DBNull.ToString() gives an empty string, so this check catches both a
                        // null and an empty LocationNo.
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR535));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // In the OLD branch this call changes nothing, because ClearDetails acts
                        // only on NEW.
                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgAccountNo.Focus();
                        return false;
                    }
                    // Validation if customer is empty
                    else if(dtbSearchResult.Rows[0]["AccountNo"].ToString() == "")
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(ClientExceptionName.ERROR336), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgLocationNo.Focus();
                        return false;
                    }
                    
                    // Validation for Bill Group to determine if Utility is Live and active
                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        // A null status is rejected before the numeric checks, so the
                        // Convert.ToInt32 calls below never see DBNull.
                        MessageBox.Show(this, Utils.Globalization.GetMessage(ClientExceptionName.ERROR336), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgLocationNo.Focus();
                        return false;
                    }
                    else if (Convert.ToBoolean(dtbSearchResult.Rows[0]["IsBillGroup"]) && ((Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)))
                    {
                        // Status must be 1, 2 or 3. For a bill group a status outside these gets
                        // ERR537; for any other row the next branch gives ERR535. Example: status
                        // 4 with IsBillGroup true shows ERR537, and status 4 with IsBillGroup
                        // false shows ERR535.
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR537));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgAccountNo.Focus();
                        return false;
                    }
                    else if ((Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3))
                    {
                        // Rows with status 1, 2 or 3 pass both branches and go on to the duplicate
                        // check.
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR535));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgAccountNo.Focus();
                        return false;
                    }
                }
                else if (flgCustomerType == CustomerType.NEW)
                {
                    if (dtbSearchResult.Rows[0]["AccountNo"] != DBNull.Value)
                    {
                        ltgNewAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                    }
                    if (dtbSearchResult.Rows[0]["LocationNo"] != DBNull.Value)
                    {
                        ltgNewLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    }

                    // Validation if location is empty
                    if (dtbSearchResult.Rows[0]["LocationNo"].ToString() == "")
                    {
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR535));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgNewAccountNo.Focus();
                        return false;
                    }
                    // Validation if customer is empty
                    else if(dtbSearchResult.Rows[0]["AccountNo"].ToString() == "")
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(ClientExceptionName.ERROR336), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgNewLocationNo.Focus();
                        return false;
                    }

                    // Validation for Bill Group to determine if Utility is Live and active
                    if (dtbSearchResult.Rows[0]["UtilityStatusID"] == DBNull.Value)
                    {
                        MessageBox.Show(this, Utils.Globalization.GetMessage(ClientExceptionName.ERROR336), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgNewLocationNo.Focus();
                        return false;
                    }
                    else if (Convert.ToBoolean(dtbSearchResult.Rows[0]["IsBillGroup"]) && ((Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3)))
                    {
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR537));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgNewAccountNo.Focus();
                        return false;
                    }
                    else if ((Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 1) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 2) && (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) != 3))
                    {
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR535));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (!FormLoading)
                        {
                            ClearDetails(flgCustomerType);
                        }

                        ltgNewAccountNo.Focus();
                        return false;
                    }
                }

                // set the data to the fields
                if (flgCustomerType == CustomerType.OLD)
                {
                    // The old pair may not equal the new pair. In FormLoad the New IDs are still
                    // 0, so this matches only a row whose IDs are both 0.
                    if (((Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]) == NewCustomerID)) && (Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]) == NewLocationID))
                    {
                        message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR529));
                        MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (searchType == 1)
                        {
                            ltgAccountNo.Focus();
                        }
                        else
                        {
                            ltgLocationNo.Focus();
                        }

                        if (!FormLoading)
                        {
                            ClearDetails(CustomerType.OLD);
                        }

                        return false;
                    }


                    // Copies all display fields again after validation, including the multi-line
                    // address built from the same row.
                    ltgLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                    ltgLocationAdrs.Text = this.FormatLocationAddress(dtbSearchResult.Rows[0]);

                    ltgAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                    ltgCustomerName.Text = dtbSearchResult.Rows[0]["CustomerName"].ToString();

                    // Save's deposit call reads these two values.
                    this.OldCustomerID = Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]);
                    this.OldLocationID = Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]);
                    // Tells the base form that its state changed after the old pair is recorded.
                    NotifyStateChange();
                }
                else
                {
                    if (flgCustomerType == CustomerType.NEW)
                    {
                        // The target pair must differ from the source. Example: old IDs 10/20 and
                        // a chosen row with CustomerID 10 and LocationID 20 shows ERR529 and
                        // clears the new side.
                        if (((Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]) == OldCustomerID)) && (Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]) == OldLocationID))
                        {
                            message.Append(Utils.Globalization.GetMessage(ClientExceptionName.ERR529));
                            MessageBox.Show(this, message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            if (searchType == 1)
                            {
                                ltgNewAccountNo.Focus();
                            }
                            else
                            {
                                ltgNewLocationNo.Focus();
                            }

                            if (!FormLoading)
                            {
                                ClearDetails(CustomerType.NEW);
                            }

                            return false;
                        }


                        ltgNewLocationNo.TextBoxText = dtbSearchResult.Rows[0]["LocationNo"].ToString();
                        ltgNewLocationAdrs.Text = this.FormatLocationAddress(dtbSearchResult.Rows[0]);

                        ltgNewAccountNo.TextBoxText = dtbSearchResult.Rows[0]["AccountNo"].ToString();
                        ltgNewCustomerName.Text = dtbSearchResult.Rows[0]["CustomerName"].ToString();

                        // Save needs both IDs to be non-zero, and they become so only here.
                        this.NewCustomerID = Convert.ToInt32(dtbSearchResult.Rows[0]["CustomerID"]);
                        this.NewLocationID = Convert.ToInt32(dtbSearchResult.Rows[0]["LocationID"]);

                        NotifyStateChange();

                        // Cleared after the fields are filled, so the next Leave does not search
                        // again for text this method just wrote.
                        this.blnNewAccountNoChanged = false;
                        this.blnNewLocationNoChanged = false;

                        // Status 3 asks for a Yes/No confirmation. The IDs above are already set,
                        // so if the user answers No, ClearDetails is what sets them back to zero,
                        // and it does so only when the form is not loading.
                        if (Convert.ToInt32(dtbSearchResult.Rows[0]["UtilityStatusID"]) == 3)
                        {
                            if (MessageBox.Show(Utils.Globalization.GetMessage(ClientExceptionName.ERR_1000011), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                if (searchType == 1)
                                {
                                    ltgNewAccountNo.Focus();
                                }
                                else
                                {
                                    ltgNewLocationNo.Focus();
                                }

                                if (!FormLoading)
                                {
                                    ClearDetails(flgCustomerType);
                                }

                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Format Location Address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private string FormatLocationAddress(DataRow address)
        {
            // Builds a multi-line address from whichever columns the row has, skipping empty
            // parts. Example: PropertyName "Oak House", BuildingNo "12", UnitNo "3B", StreetNo
            // "5", StreetName "Main", StreetSuffix "St", City "Springfield", StateAbv "IL",
            // ZIPCode "62701" gives "Oak House", "12, 3B", "5 Main St", "Springfield, IL 62701" on
            // separate lines, each followed by a newline.
            StringBuilder fullAddress = new StringBuilder();

            // Optional columns are checked with Contains first; StreetNo, StreetName,
            // StreetSuffix, StateAbv and ZIPCode are read directly, so the row's table must have
            // them or the indexer throws.
            if (address.Table.Columns.Contains("PropertyName"))
            {
                if (address["PropertyName"] != DBNull.Value)
                {
                    if (address["PropertyName"].ToString().Length > 0)
                    {
                        fullAddress.Append(address["PropertyName"]?.ToString() + Environment.NewLine);
                    }
                }
            }

            if (address.Table.Columns.Contains("BuildingNo"))
            {
                if (address["BuildingNo"] != null)
                {
                    if (address["BuildingNo"].ToString().Trim().Length > 0)
                    {
                        // Building and unit share one line: the building ends with ", " and the
                        // unit ends the line.
                        fullAddress.Append(address["BuildingNo"]?.ToString() + ", ");
                    }
                }
            }

            if (address.Table.Columns.Contains("UnitNo"))
            {
                if (address["UnitNo"] != null)
                {
                    if (address["UnitNo"].ToString().Trim().Length > 0)
                    {
                        fullAddress.Append(address["UnitNo"]?.ToString() + Environment.NewLine);
                    }
                }
            }

            if (address["StreetNo"] != null)
            {
                if (address["StreetNo"].ToString().Length > 0)
                {
                    fullAddress.Append(address["StreetNo"]?.ToString()).Append(" ");
                }
            }

            // Display street suffix
            if (address["StreetSuffix"] != null)
            {
                // The street name is written in every branch; the suffix is added after a space
                // only when it is non-empty, and the street line always ends with a newline.
                if (address["StreetSuffix"].ToString().Length > 0)
                {
                    fullAddress.Append(address["StreetName"]?.ToString()).Append(" ");
                    fullAddress.Append(address["StreetSuffix"]?.ToString());
                    fullAddress.Append(Environment.NewLine);
                }
                else
                {
                    fullAddress.Append(address["StreetName"]?.ToString());
                    fullAddress.Append(Environment.NewLine);
                }
            }
            else
            {
                fullAddress.Append(address["StreetName"]?.ToString());
                fullAddress.Append(Environment.NewLine);
            }

            if (address.Table.Columns.Contains("LocationAdrs2"))
            {
                if (address["LocationAdrs2"] != null)
                {
                    if (address["LocationAdrs2"].ToString().Length > 0)
                    {
                        fullAddress.Append(address["LocationAdrs2"]?.ToString());
                        fullAddress.Append(Environment.NewLine);
                    }
                }
            }

            if (address.Table.Columns.Contains("LocationAdrs3"))
            {
                if (address["LocationAdrs3"] != null)
                {
                    if (address["LocationAdrs3"].ToString().Length > 0)
                    {
                        fullAddress.Append(address["LocationAdrs3"]?.ToString());
                        fullAddress.Append(Environment.NewLine);
                    }
                }
            }

            if (address.Table.Columns.Contains("City"))
            {
                if (address["City"] != null)
                {
                    if (address["City"].ToString().Length > 0)
                    {
                        // City alone when StateAbv is empty. Otherwise "City, " is followed by the
                        // state, plus a space and the ZIP when the ZIP is non-empty.
                        if (address["StateAbv"] != null)
                        {
                            if (address["StateAbv"].ToString().Length > 0)
                            {
                                fullAddress.Append(address["City"]?.ToString() + ", ");

                                if (address["ZIPCode"] != null)
                                {
                                    if (address["ZIPCode"].ToString().Length > 0)
                                    {
                                        fullAddress.Append(address["StateAbv"]?.ToString() + " ");
                                        fullAddress.Append(address["ZIPCode"]?.ToString());
                                        fullAddress.Append(Environment.NewLine);
                                    }
                                    else
                                    {
                                        fullAddress.Append(address["StateAbv"]?.ToString());
                                        fullAddress.Append(Environment.NewLine);
                                    }
                                }
                                else
                                {
                                    fullAddress.Append(address["StateAbv"]?.ToString());
                                    fullAddress.Append(Environment.NewLine);
                                }
                            }
                            else
                            {
                                fullAddress.Append(address["City"]?.ToString());
                                fullAddress.Append(Environment.NewLine);
                            }
                        }
                        else
                        {
                            fullAddress.Append(address["City"]?.ToString());
                            fullAddress.Append(Environment.NewLine);
                        }
                    }
                }
            }

            if (address.Table.Columns.Contains("CountyName"))
            {
                if (address["CountyName"] != null)
                {
                    if (address["CountyName"].ToString().Length > 0)
                    {
                        fullAddress.Append(address["CountyName"]?.ToString());
                        fullAddress.Append(Environment.NewLine);
                    }
                }
            }

            if (address.Table.Columns.Contains("CountryName"))
            {
                if (address["CountryName"] != null)
                {
                    if (address["CountryName"].ToString().Length > 0)
                    {
                        fullAddress.Append(address["CountryName"]?.ToString());
                        fullAddress.Append(Environment.NewLine);
                    }
                }
            }

            // The result ends with a newline whenever any line was added, and the address boxes
            // show it as multi-line text.
            return fullAddress.ToString();
        }

        /// <summary>
        /// Loads the payment's lines for PayMasterID, styles the grid for the returned table, sets
        /// the date minimum and total, then binds the grid.
        /// </summary>
        private void ListPaymentInfo()
        {
            // Replaces the empty table from PreLoadData; the hover handler checks this table for
            // row errors.
            this.dtbPaymentTransferServices = Client.Utils.RemoteObjects.Invoke<Interfaces.IPayment, DataTable>(
                objPayment => objPayment.ListPayment(this.PayMasterID));

            // Apply the custom grid style
            this.ApplyGridStyle();
            // Turns off the grid's blank new row for this table's view, as DisplayBlankGrid does
            // for the empty table.
            dtbPaymentTransferServices.DefaultView.AllowNew = false;

            // Assign Min Date to new tran date
            if ((this.dtbPaymentTransferServices != null) &&
                (dtbPaymentTransferServices.Rows.Count > 0))
            {
                // Takes the first row's TranDate as the earliest date the picker allows.
                ldpTranDate.DatePickerMinDate = dtbPaymentTransferServices.Rows[0].GetValue<DateTime>("TranDate");
                // Sums every row's Amount and formats it as currency for the current culture.
                // Example: rows of 10.00 and 25.50 show 35.50 with the culture's currency sign.
                ltgTotalAmount.TextBoxText = Convert.ToDecimal(dtbPaymentTransferServices.Compute("SUM(Amount)", string.Empty)).ToString("c");
            }
            else
            {
                ltgTotalAmount.TextBoxText = string.Empty;
            }

            // Binding comes last, so the table style added above already matches this table's name
            // when the grid first draws it.
            this.grdTransferPayment.DataSource = this.dtbPaymentTransferServices;
        }

        #endregion

        #region Events
        /// <summary>
        /// Runs the location search when the user leaves the new location box after changing it.
        /// </summary>
        private void ltgNewLocationNo_Leave(object sender, System.EventArgs e)
        {
            // Emptied after a change: ClearDetails resets both flags, so the search below is
            // skipped for a blank value.
            if (ltgNewLocationNo.TextBoxText.Trim().Length == 0 && this.blnNewLocationNoChanged)
            {
                ClearDetails(CustomerType.NEW);
            }
            else if (ltgNewLocationNo.TextBoxText.Trim().Length > 0)
            {
                // Left-pads with zeros to the configured length. Example: length 8 and input "
                // 123" becomes "00000123", and that padded text is what the search uses.
                ltgNewLocationNo.TextBoxText = ltgNewLocationNo.TextBoxText.Trim().PadLeft(NORDABEXInit.LocationNoLength, '0');
            }
            // Only text changed since the last search starts a new one, so tabbing through an
            // unchanged box does not call the service.
            if (this.blnNewLocationNoChanged)
            {
                PopulateSearch(Convert.ToInt32(Shared.Models.Search.SearchType.LocationNo).ToString(), ltgNewLocationNo.TextBoxText.Trim(), CustomerType.NEW);
            }
            // Both flags are cleared whatever the outcome, including after PopulateSearch opened a
            // lookup dialog.
            this.blnNewLocationNoChanged = false;
            this.blnNewAccountNoChanged = false;
        }

        /// <summary>
        /// Opens the shared customer/location search dialog by location number, seeded with the
        /// current text.
        /// </summary>
        private void btnNewShowLocationList_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Returns null when nothing was picked; otherwise the choice becomes the shared
                // result table.
                var location = Common.Utilities.SearchCustomerLocation(
                    Shared.Models.Search.SearchType.LocationNo,
                    !string.IsNullOrEmpty(ltgNewLocationNo.TextBoxText) ? ltgNewLocationNo.TextBoxText.Trim() : string.Empty,
                    this
                );
                
                if (location != null)
                {
                    dtbSearchResult = location.ToDataTable();

                    // Passing 6 makes focus after a failed duplicate check or a declined
                    // confirmation go to the location box, since any value other than 1 does.
                    this.SetSearchResult(CustomerType.NEW, 6);
                }
                else
                {
                    // A cancelled lookup empties only the location text; IDs and other fields keep
                    // their values.
                    ltgNewLocationNo.TextBoxText = string.Empty; 
                }
            }
            catch (Exception)
            {
                // Any failure clears the whole new side and shows a fixed localized message rather
                // than the exception text.
                ClearDetails(CustomerType.NEW);

                string message = Utils.Globalization.GetMessage(ClientExceptionName.ERR534);

                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                ltgNewLocationNo.Focus();
            }
        }

        /// <summary>
        /// Same flow as the location Leave handler, but searching by account number and padding to
        /// AccountNoLength.
        /// </summary>
        private void ltgNewAccountNo_Leave(object sender, System.EventArgs e)
        {
            if (ltgNewAccountNo.TextBoxText.Trim().Length == 0 && this.blnNewAccountNoChanged)
            {
                ClearDetails(CustomerType.NEW);
            }
            else if (ltgNewAccountNo.TextBoxText.Trim().Length > 0)
            {
                // Example: AccountNoLength 6 and input "42" becomes "000042" before the search.
                ltgNewAccountNo.TextBoxText = ltgNewAccountNo.TextBoxText.Trim().PadLeft(NORDABEXInit.AccountNoLength, '0');
            }
            if (this.blnNewAccountNoChanged)
            {
                PopulateSearch(Convert.ToInt32(Shared.Models.Search.SearchType.AccountNo).ToString(), ltgNewAccountNo.TextBoxText.Trim(), CustomerType.NEW);
            }

            this.blnNewAccountNoChanged = false;
            this.blnNewLocationNoChanged = false;
        }

        /// <summary>
        /// Account-number lookup; on success the row goes through SetSearchResult with searchType
        /// 1, so later focus goes to the account box.
        /// </summary>
        private void btnNewShowAccountList_Click(object sender, System.EventArgs e)
        {
            try
            {

                var location = Common.Utilities.SearchCustomerLocation(
                    Shared.Models.Search.SearchType.AccountNo,
                    !string.IsNullOrEmpty(ltgNewAccountNo.TextBoxText) ? ltgNewAccountNo.TextBoxText.Trim() : string.Empty,
                    this
                );

                if (location != null)
                {
                    dtbSearchResult = location.ToDataTable();

                    this.SetSearchResult(CustomerType.NEW, 1);
                }
                else
                {
                    ltgNewAccountNo.TextBoxText = string.Empty; 
                }
            }
            catch (Exception ex)
            {
                ClearDetails(CustomerType.NEW);

                // Unlike the location lookup, this shows the exception's own message after
                // clearing the new side.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ltgNewAccountNo.Focus();
            }
        }

        /// <summary>
        /// Marks the location text as edited so the next Leave runs a search; the location lookup
        /// dialog is chosen in PopulateSearch only while the account flag is false.
        /// </summary>
        private void ltgNewLocationNo_TextBoxTextChanged()
        {
            this.blnNewLocationNoChanged = true;
        }

        /// <summary>
        /// Marks the account text as edited; PopulateSearch reads this flag to pick the account
        /// lookup over the location lookup.
        /// </summary>
        private void ltgNewAccountNo_TextBoxTextChanged()
        {
            this.blnNewAccountNoChanged = true;
        }

        private void grdTransferPayment_MouseHover(object sender, EventArgs e)
        {
            // Shows a status-bar message only while the bound payment table reports row errors;
            // hovering does nothing otherwise.
            if (this.dtbPaymentTransferServices.HasErrors)
            {
                SetStatusBarMessage(Utils.Globalization.GetMessage(ClientExceptionName.ERR536));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets whether the form is flagged as an Deposit or not
        /// </summary>
        public bool IsDeposit
        {
            get { return this.isDeposit; }
            set
            {
                // Assigns only when the value differs; there is no other side effect, so the
                // result is the same as a plain assignment.
                if (this.isDeposit != value)
                {
                    this.isDeposit = value;
                }
            }
        }

        /// <summary>
        /// The caller may preset these, but SetSearchResult overwrites them whenever an OLD row
        /// passes validation.
        /// </summary>
        public int OldCustomerID
        {
            get { return intOldCustomerID; }
            set { intOldCustomerID = value; }
        }
        public int OldLocationID
        {
            get { return intOldLocationID; }
            set { intOldLocationID = value; }
        }
        public int OldTranMasterID
        {
            get { return intOldTranMasterID; }
            set { intOldTranMasterID = value; }
        }

        /// <summary>
        /// Set by SetSearchResult or ClearDetails during use; Save refuses while either is zero.
        /// </summary>
        public int NewCustomerID
        {
            get { return intNewCustomerID; }
            set { intNewCustomerID = value; }
        }
        public int NewLocationID
        {
            get { return intNewLocationID; }
            set { intNewLocationID = value; }
        }

        /// <summary>
        /// Payment key sent by Save; the caller must set it before saving.
        /// </summary>
        public int TranMasterID
        {
            get { return intTranMasterID; }
            set { intTranMasterID = value; }
        }
        public int CustomerID
        {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }
        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        public bool IsFromTransferSearchForms
        {
            get { return blnIsFromTransferSearchForms; }
            set { blnIsFromTransferSearchForms = value; }
        }

        /// <summary>
        /// Must be set before the form loads, because FormLoad calls ListPaymentInfo, which reads
        /// it to fetch the grid rows.
        /// </summary>
        public long PayMasterID
        {
            get { return intPayMasterID; }
            set { intPayMasterID = value; }
        }
        #endregion
    }
}
