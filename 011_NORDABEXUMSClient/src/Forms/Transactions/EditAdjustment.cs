/*
 * Lets a user create or edit an unposted adjustment against an existing transaction by entering
 * per-line consumption and amount changes in a grid, then sends the result to the remote
 * transaction service. PreLoadData first fills the reason-code combo and grid style, then loads
 * the lines with the fetch that matches FormMode, and binds them. Each grid event recomputes the
 * totals from the same table. Save validates, builds a one-row header table, stamps every detail
 * row, packs both tables into a dataset that lives for the life of the form, and posts its XML.
 * Save relies on PreLoadData having run, since Edit mode reads the header ID and Version_No from
 * the first loaded row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using System.Linq;
using EnumFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using UserTypeType = NORDABEX.UMS.Shared.Models.UserTypeType;

namespace NORDABEX.UMS.Client.Forms.Transactions {
    public class EditAdjustment : NordabexBaseEditForm {
        /// <summary>
        /// Holds the adjustment lines bound to the grid. PreLoadData replaces this instance, and
        /// Save adds the same instance to dsAdjustment, so grid edits reach the outgoing XML.
        /// </summary>
        DataTable dtbAdjustment = new DataTable();
        DataTable dtbAdjustmentDetails = new DataTable();
        /// <summary>
        /// Reason-code list loaded by PopulateReturnCodeCombo. It always gets a blank row with
        /// AdjReasonID 0 at index 0, which IsValidData treats as "no reason chosen".
        /// </summary>
        DataTable dtbReturnCode = new DataTable();

        int intTranMasterID;
        int intTranTypeID;
        int intPropertyID;
        int intLocationID;
        int intCustomerID;
        /// <summary>
        /// Date of the source transaction, used by IsValidData as the earliest allowed adjustment
        /// date; Edit mode reloads it from the TranDateOriginal column.
        /// </summary>
        DateTime dtTranDate;
        int intCompanyID;
        /// <summary>
        /// Header table rebuilt on every Save by GetAdjustmentHeader, so it never carries rows from
        /// an earlier attempt.
        /// </summary>
        DataTable dtbTranMaster;

        /// <summary>
        /// Kept across Save calls so a retry after a failed save reuses the tables it already holds
        /// instead of adding them twice.
        /// </summary>
        DataSet dsAdjustment = new DataSet();

        private System.ComponentModel.IContainer components;
              
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgComment;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAdjReasonCode;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTrandate;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdAdjustmentDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgAmount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgActualUsage;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEnterAdjustmentData;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAdjustmentDetails;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkOpenCredit;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnReasonCodeLookUp;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTotalAdjustment;
        
        public EditAdjustment() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Replaces the designer's fixed IsMandatory = true with the company option, so the
            // combo's required marking follows company settings.
            lcgAdjReasonCode.IsMandatory = NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.RequireAdjustmentReasonCodes;
        }
        #region "Properties"
        /// <summary>
        /// PropertyID and LocationID must be set before loading: PopulateReturnCodeCombo uses them
        /// to pick the property-specific reason list when both are positive.
        /// </summary>
        public int PropertyID {
            get { return intPropertyID; }
            set { intPropertyID = value; }
        }
        public int LocationID {
            get { return intLocationID; }
            set { intLocationID = value; }
        }
        /// <summary>
        /// In Insert mode this is the source transaction whose details are fetched and written into
        /// the header; in Edit mode it selects the unposted adjustment to load.
        /// </summary>
        public int TranMasterID {
            get { return intTranMasterID; }
            set { intTranMasterID = value; }
        }
        public int TranTypeID {
            get { return intTranTypeID; }
            set { intTranTypeID = value; }
        }
        public int CustomerID {
            get { return intCustomerID; }
            set { intCustomerID = value; }
        }
        /// <summary>
        /// If the caller never sets this, it stays DateTime.MinValue, so the "not earlier than"
        /// check in IsValidData always passes.
        /// </summary>
        public DateTime TranDate {
            get { return dtTranDate; }
            set { dtTranDate = value; }
        }
        #endregion

        #region "Dispose Method"
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpEnterAdjustmentData = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnReasonCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkOpenCredit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgComment = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgAdjReasonCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpTrandate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpAdjustmentDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdAdjustmentDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpTotalAdjustment = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgActualUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.grpEnterAdjustmentData.SuspendLayout();
            this.grpAdjustmentDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustmentDetails)).BeginInit();
            this.grpTotalAdjustment.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(586, 417);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 0x5a;
            this.ocgOKCancel.Tag = "ocgOKCancel";
            // 
            // grpEnterAdjustmentData
            // 
            this.grpEnterAdjustmentData.Controls.Add(this.btnReasonCodeLookUp);
            this.grpEnterAdjustmentData.Controls.Add(this.chkOpenCredit);
            this.grpEnterAdjustmentData.Controls.Add(this.ltgComment);
            this.grpEnterAdjustmentData.Controls.Add(this.lcgAdjReasonCode);
            this.grpEnterAdjustmentData.Controls.Add(this.ldpTrandate);
            this.grpEnterAdjustmentData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEnterAdjustmentData.Location = new System.Drawing.Point(10, 10);
            this.grpEnterAdjustmentData.Name = "grpEnterAdjustmentData";
            this.grpEnterAdjustmentData.Size = new System.Drawing.Size(591, 113);
            this.grpEnterAdjustmentData.TabIndex = 11;
            this.grpEnterAdjustmentData.TabStop = false;
            this.grpEnterAdjustmentData.Tag = "grpEnterAdjustmentData";
            this.grpEnterAdjustmentData.Text = "Enter adjustment data";
            // 
            // btnReasonCodeLookUp
            // 
            this.btnReasonCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReasonCodeLookUp.Image = null;
            this.btnReasonCodeLookUp.Location = new System.Drawing.Point(256, 35);
            this.btnReasonCodeLookUp.Name = "btnReasonCodeLookUp";
            this.btnReasonCodeLookUp.SelectNextWhenDisabled = true;
            this.btnReasonCodeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnReasonCodeLookUp.TabIndex = 0x19;
            this.btnReasonCodeLookUp.TabStop = false;
            this.btnReasonCodeLookUp.Tag = "btnLookUp";
            this.btnReasonCodeLookUp.Text = "...";
            this.btnReasonCodeLookUp.Click += new System.EventHandler(this.btnReasonCodeLookUp_Click);
            // 
            // chkOpenCredit
            // 
            this.chkOpenCredit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOpenCredit.Location = new System.Drawing.Point(10, 72);
            this.chkOpenCredit.Name = "chkOpenCredit";
            this.chkOpenCredit.Size = new System.Drawing.Size(240, 32);
            this.chkOpenCredit.TabIndex = 0x1f;
            this.chkOpenCredit.Text = "Create excess adjustment as open credit";
            // 
            // ltgComment
            // 
            this.ltgComment.Expression = "";
            this.ltgComment.IsMandatory = false;
            this.ltgComment.IsRequired = false;
            this.ltgComment.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgComment.LabelTabIndex = 0;
            this.ltgComment.LabelText = "Reference:";
            this.ltgComment.LabelWidth = 60;
            this.ltgComment.Length = 0;
            this.ltgComment.Location = new System.Drawing.Point(290, 20);
            this.ltgComment.Name = "ltgComment";
            this.ltgComment.Size = new System.Drawing.Size(290, 83);
            this.ltgComment.TabIndex = 30;
            this.ltgComment.Tag = "ltgComment";
            this.ltgComment.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgComment.TextBoxCausesValidation = true;
            this.ltgComment.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgComment.TextBoxEnabled = true;
            this.ltgComment.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgComment.TextBoxHeight = 67;
            this.ltgComment.TextBoxMaxLength = 200;
            this.ltgComment.TextBoxMultiline = true;
            this.ltgComment.TextBoxPasswordChar = '\0';
            this.ltgComment.TextBoxReadOnly = false;
            this.ltgComment.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgComment.TextBoxTabIndex = 2;
            this.ltgComment.TextBoxText = "";
            this.ltgComment.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgComment.TextBoxWidth = 290;
            this.ltgComment.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericExpression;
            this.ltgComment.ViewEnabled = false;
            // 
            // lcgAdjReasonCode
            // 
            this.lcgAdjReasonCode.AddBlankRow = false;
            this.lcgAdjReasonCode.ComboBoxCausesValidation = true;
            this.lcgAdjReasonCode.ComboBoxDataSource = null;
            this.lcgAdjReasonCode.ComboBoxDescriptionMember = "";
            this.lcgAdjReasonCode.ComboBoxDisplayMember = "";
            this.lcgAdjReasonCode.ComboBoxEnabled = true;
            this.lcgAdjReasonCode.ComboBoxItemHeight = 13;
            this.lcgAdjReasonCode.ComboBoxMaxDropDownItems = 8;
            this.lcgAdjReasonCode.ComboBoxMaxLength = 0;
            this.lcgAdjReasonCode.ComboBoxSelectedIndex = -1;
            this.lcgAdjReasonCode.ComboBoxSelectedItem = null;
            this.lcgAdjReasonCode.ComboBoxSelectedText = "";
            this.lcgAdjReasonCode.ComboBoxSelectedValue = null;
            this.lcgAdjReasonCode.ComboBoxShowDescription = false;
            this.lcgAdjReasonCode.ComboBoxSorted = false;
            this.lcgAdjReasonCode.ComboBoxTabIndex = 2;
            this.lcgAdjReasonCode.ComboBoxText = "";
            this.lcgAdjReasonCode.ComboBoxValueMember = "";
            this.lcgAdjReasonCode.ComboBoxWidth = 140;
            this.lcgAdjReasonCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAdjReasonCode.IsMandatory = true;
            this.lcgAdjReasonCode.IsRequired = true;
            this.lcgAdjReasonCode.LabelTabIndex = 0;
            this.lcgAdjReasonCode.LabelText = "Reason code:";
            this.lcgAdjReasonCode.LabelWidth = 74;
            this.lcgAdjReasonCode.Location = new System.Drawing.Point(110, 20);
            this.lcgAdjReasonCode.Name = "lcgAdjReasonCode";
            this.lcgAdjReasonCode.Size = new System.Drawing.Size(140, 37);
            this.lcgAdjReasonCode.TabIndex = 20;
            this.lcgAdjReasonCode.Tag = "lcgAdjReasonCode";
            this.lcgAdjReasonCode.ViewEnabled = false;
            // 
            // ldpTrandate
            // 
            this.ldpTrandate.CompareWith = null;
            this.ldpTrandate.DatePickerCausesValidation = true;
            this.ldpTrandate.DatePickerEnabled = true;
            this.ldpTrandate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTrandate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTrandate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTrandate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpTrandate.DatePickerWidth = 90;
            this.ldpTrandate.IsMandatory = false;
            this.ldpTrandate.IsRequired = false;
            this.ldpTrandate.LabelText = "Transaction date:";
            this.ldpTrandate.LabelWidth = 92;
            this.ldpTrandate.Location = new System.Drawing.Point(10, 20);
            this.ldpTrandate.Name = "ldpTrandate";
            this.ldpTrandate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpTrandate.ShowUpDown = false;
            this.ldpTrandate.Size = new System.Drawing.Size(90, 36);
            this.ldpTrandate.TabIndex = 10;
            this.ldpTrandate.Tag = "ldpTrandate";
            this.ldpTrandate.ValueToCompare = null;
            // 
            // grpAdjustmentDetails
            // 
            this.grpAdjustmentDetails.Controls.Add(this.grdAdjustmentDetails);
            this.grpAdjustmentDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAdjustmentDetails.Location = new System.Drawing.Point(10, 133);
            this.grpAdjustmentDetails.Name = "grpAdjustmentDetails";
            this.grpAdjustmentDetails.Size = new System.Drawing.Size(731, 269);
            this.grpAdjustmentDetails.TabIndex = 70;
            this.grpAdjustmentDetails.TabStop = false;
            this.grpAdjustmentDetails.Tag = "grpAdjustmentDetails";
            this.grpAdjustmentDetails.Text = "Adjustment details";
            // 
            // grdAdjustmentDetails
            // 
            this.grdAdjustmentDetails.CaptionVisible = false;
            this.grdAdjustmentDetails.DataMember = "";
            this.grdAdjustmentDetails.EnableMultipleSelection = false;
            this.grdAdjustmentDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdAdjustmentDetails.HeaderKey = null;
            this.grdAdjustmentDetails.IsColumnResized = false;
            this.grdAdjustmentDetails.Location = new System.Drawing.Point(10, 20);
            this.grdAdjustmentDetails.Name = "grdAdjustmentDetails";
            this.grdAdjustmentDetails.Position = -1;
            this.grdAdjustmentDetails.PrimaryKey = null;
            this.grdAdjustmentDetails.ReadOnly = true;
            this.grdAdjustmentDetails.RowHeadersVisible = false;
            this.grdAdjustmentDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullColumn;
            this.grdAdjustmentDetails.Size = new System.Drawing.Size(711, 239);
            this.grdAdjustmentDetails.TabIndex = 0x50;
            this.grdAdjustmentDetails.WillNotifyStateChange = false;
            this.grdAdjustmentDetails.Leave += new System.EventHandler(this.grdAdjustmentDetails_Leave);
            this.grdAdjustmentDetails.Validated += new System.EventHandler(this.grdAdjustmentDetails_Validated);
            this.grdAdjustmentDetails.CurrentCellChanged += new System.EventHandler(this.grdAdjustmentDetails_CurrentCellChanged);
            // 
            // grpTotalAdjustment
            // 
            this.grpTotalAdjustment.Controls.Add(this.ltgAmount);
            this.grpTotalAdjustment.Controls.Add(this.ltgActualUsage);
            this.grpTotalAdjustment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTotalAdjustment.Location = new System.Drawing.Point(611, 10);
            this.grpTotalAdjustment.Name = "grpTotalAdjustment";
            this.grpTotalAdjustment.Size = new System.Drawing.Size(130, 112);
            this.grpTotalAdjustment.TabIndex = 40;
            this.grpTotalAdjustment.TabStop = false;
            this.grpTotalAdjustment.Tag = "grpTotalAdjustment";
            this.grpTotalAdjustment.Text = "Total adjustment";
            // 
            // ltgAmount
            // 
            this.ltgAmount.AllowNegative = true;
            this.ltgAmount.compareValidation = false;
            this.ltgAmount.ControlToCompare = null;
            this.ltgAmount.IsMandatory = false;
            this.ltgAmount.IsRequired = false;
            this.ltgAmount.LabelTabIndex = 0;
            this.ltgAmount.LabelText = "Amount:";
            this.ltgAmount.LabelWidth = 46;
            this.ltgAmount.Location = new System.Drawing.Point(10, 66);
            this.ltgAmount.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgAmount.MinimumValue = new decimal(new int[] { -1, -1, -1, int.MinValue });
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Precision = ((byte)(0));
            this.ltgAmount.Scale = ((byte)(0));
            this.ltgAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgAmount.TabIndex = 60;
            this.ltgAmount.TabStop = false;
            this.ltgAmount.Tag = "ltgAmount";
            this.ltgAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAmount.TextBoxCausesValidation = true;
            this.ltgAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAmount.TextBoxEnabled = false;
            this.ltgAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAmount.TextBoxHeight = 20;
            this.ltgAmount.TextBoxMaxLength = 32767;
            this.ltgAmount.TextBoxMultiline = false;
            this.ltgAmount.TextBoxPasswordChar = '\0';
            this.ltgAmount.TextBoxReadOnly = true;
            this.ltgAmount.TextBoxTabIndex = 2;
            this.ltgAmount.TextBoxText = "";
            this.ltgAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAmount.TextBoxWidth = 110;
            this.ltgAmount.ValueToCompare = null;
            // 
            // ltgActualUsage
            // 
            this.ltgActualUsage.AllowNegative = true;
            this.ltgActualUsage.compareValidation = false;
            this.ltgActualUsage.ControlToCompare = null;
            this.ltgActualUsage.IsMandatory = false;
            this.ltgActualUsage.IsRequired = false;
            this.ltgActualUsage.LabelTabIndex = 0;
            this.ltgActualUsage.LabelText = "Consumption:";
            this.ltgActualUsage.LabelWidth = 74;
            this.ltgActualUsage.Location = new System.Drawing.Point(10, 20);
            this.ltgActualUsage.MaximumValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.ltgActualUsage.MinimumValue = new decimal(new int[] { -1, -1, -1, int.MinValue });
            this.ltgActualUsage.Name = "ltgActualUsage";
            this.ltgActualUsage.Precision = ((byte)(0));
            this.ltgActualUsage.Scale = ((byte)(0));
            this.ltgActualUsage.Size = new System.Drawing.Size(110, 36);
            this.ltgActualUsage.TabIndex = 50;
            this.ltgActualUsage.TabStop = false;
            this.ltgActualUsage.Tag = "ltgActualUsage";
            this.ltgActualUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgActualUsage.TextBoxCausesValidation = true;
            this.ltgActualUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgActualUsage.TextBoxEnabled = false;
            this.ltgActualUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgActualUsage.TextBoxHeight = 20;
            this.ltgActualUsage.TextBoxMaxLength = 32767;
            this.ltgActualUsage.TextBoxMultiline = false;
            this.ltgActualUsage.TextBoxPasswordChar = '\0';
            this.ltgActualUsage.TextBoxReadOnly = true;
            this.ltgActualUsage.TextBoxTabIndex = 2;
            this.ltgActualUsage.TextBoxText = "";
            this.ltgActualUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgActualUsage.TextBoxWidth = 110;
            this.ltgActualUsage.ValueToCompare = null;
            // 
            // EditAdjustment
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(751, 447);
            this.Controls.Add(this.grpTotalAdjustment);
            this.Controls.Add(this.grpAdjustmentDetails);
            this.Controls.Add(this.grpEnterAdjustmentData);
            this.Name = "EditAdjustment";
            this.Tag = "EditAdjustment";
            this.Text = "Edit Unposted Adjustment";
            this.Controls.SetChildIndex(this.grpEnterAdjustmentData, 0);
            this.Controls.SetChildIndex(this.grpAdjustmentDetails, 0);
            this.Controls.SetChildIndex(this.grpTotalAdjustment, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpEnterAdjustmentData.ResumeLayout(false);
            this.grpAdjustmentDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustmentDetails)).EndInit();
            this.grpTotalAdjustment.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region "Form Methods"
        public override bool PreLoadData() {
            try {
                // Starts from the global default; in Edit mode the stored value from the loaded
                // row overwrites it further down.
                chkOpenCredit.Checked = NORDABEXInit.WillCreateExcessAsOpenCredit;
                // Users without modify rights on the edit-adjustment activity see the current
                // setting but cannot change it.
                if (!UMS.FWK.UI.AccessHelper.CanModify(UMSActivity.ACT_MENU_TRANS_ADJ_EDIT)) {
                    this.chkOpenCredit.EnableControl(false);
                }
                // Runs before the stored reason is selected, so the combo already has its items
                // when AdjReasonID is assigned in Edit mode.
                PopulateReturnCodeCombo();

                bool bolCanPopulate = true;
                intCompanyID = NORDABEXInit.CompanyID;
                // Adds the table style mapped to "AdjustmentDetails" before any data is bound;
                // each loaded table is given that name so the style applies to it.
                ApplyGridStyle();

                dtbAdjustment = new DataTable();
                if (FormMode == EnumFormMode.Insert) {
                    // Insert mode fetches the lines of the source transaction, and the date
                    // defaults to today.
                    dtbAdjustment = RemoteObjects.Invoke<ITransaction, DataTable>((objTrans) =>
                    {
                        return objTrans.FetchTransDetailsForAdjustment(TranMasterID);
                    });
                    dtbAdjustment.TableName = "AdjustmentDetails";
                    ldpTrandate.DatePickerValue = DateTime.Today;
                    bolCanPopulate = true;
                }
                else if (FormMode == EnumFormMode.Edit) {

                    dtbAdjustment = RemoteObjects.Invoke<ITransaction, DataTable>((objTrans) =>
                    {
                        return objTrans.FetchDetailsForAdjustment(TranMasterID);
                    });
                    // An empty result in Edit mode shows a notice and makes this method return
                    // false. The binding steps below still run on the empty table.
                    if (dtbAdjustment.Rows.Count == 0) {
                        MessageBox.Show(Globalization.GetMessage(EnumMessages.MSG_NO_UNPOSTED_ADJUST_FOUND.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bolCanPopulate = false;
                    }
                    else {
                        dtbAdjustment.TableName = "AdjustmentDetails";
                        ldpTrandate.DatePickerValue = Convert.ToDateTime(dtbAdjustment.Rows[0]["TranDate"]);
                        // Two dates are kept: TranDate fills the picker, and TranDateOriginal
                        // becomes the lower bound checked in IsValidData.
                        TranDate = Convert.ToDateTime(dtbAdjustment.Rows[0]["TranDateOriginal"]);
                        ltgComment.TextBoxText = Convert.ToString(dtbAdjustment.Rows[0]["Comment"]);
                        // A null reason leaves the combo on its blank row (ID 0) rather than
                        // assigning DBNull to it.
                        if (dtbAdjustment.Rows[0]["AdjReasonID"] != DBNull.Value) {
                            lcgAdjReasonCode.ComboBoxSelectedValue = dtbAdjustment.Rows[0]["AdjReasonID"];
                        }
                        // A direct cast: a DBNull here throws InvalidCastException, which the
                        // general catch turns into an error message and a false return.
                        chkOpenCredit.Checked = (bool)dtbAdjustment.Rows[0]["IsOpenCredit"];
                        bolCanPopulate = true;
                    }
                }
                grdAdjustmentDetails.ReadOnly = false;
                // Keys the rows by TranID so each grid line maps to exactly one source transaction
                // line.
                dtbAdjustment.PrimaryKey = new DataColumn[] { dtbAdjustment.Columns["TranID"] };
                grdAdjustmentDetails.DataSource = dtbAdjustment;
                // Stops the grid from adding rows; the user can only change the lines that were
                // loaded.
                dtbAdjustment.DefaultView.AllowNew = false;
                FormatTotals();
                // The lookup button that opens the reason-code editor is enabled only when the Giu
                // permission level exceeds 1.
                btnReasonCodeLookUp.Enabled = AccessManager.GetPermission(PrivGroup.Giu) > 1;
                return bolCanPopulate;
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.UnExpected), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private void PopulateReturnCodeCombo() {

            // Non-client users always get the company-wide reason list. Client users get the
            // property's list only when both LocationID and PropertyID are positive, and otherwise
            // fall back to the company list.
            if (NORDABEXInit.UserType != UserTypeType.Client) {
                dtbReturnCode = RemoteObjects.Invoke<ITransactionUtils, DataTable>((objTranUtils) =>
                {
                    return objTranUtils.ListAdjReturnCode(NORDABEXInit.CompanyID);
                });
            } else {
                if ((LocationID > 0) && (PropertyID > 0)) {
                    dtbReturnCode = RemoteObjects.Invoke<IPropertyUtils, DataTable>((objPropertyUtils) =>
                    {
                        return objPropertyUtils.ListCommunityReasonCodes(NORDABEXInit.CompanyID, PropertyID);
                    });
                } else {
                    dtbReturnCode = RemoteObjects.Invoke<ITransactionUtils, DataTable>((objTranUtils) =>
                    {
                        return objTranUtils.ListAdjReturnCode(NORDABEXInit.CompanyID);
                    });
                }
            }
            // Puts a blank entry at index 0 with ID 0 so the combo can show "no reason".
            // IsValidData compares against that "0".
            dtbReturnCode.Rows.InsertAt(dtbReturnCode.NewRow(), 0);
            dtbReturnCode.Rows[0]["AdjReasonCode"] = "";
            dtbReturnCode.Rows[0]["AdjReasonID"] = 0;

            // Marks the blank row as unchanged so it looks like the loaded rows to anything that
            // inspects row state.
            dtbReturnCode.AcceptChanges();
            if (dtbReturnCode != null) {
                // Binds a copy, so the combo's items are separate from dtbReturnCode, which the
                // lookup handler later queries for the largest ID.
                lcgAdjReasonCode.Bind(dtbReturnCode.Copy(), "AdjReasonCode", "AdjReasonID", "AdjReason");
            }
        }

        /// <summary>
        /// Adds only the columns that are missing. This lets GetAdjustmentDetails run on the same
        /// table at every Save without a duplicate-column error.
        /// </summary>
        private void AddColumns(DataTable dtb, string[] columnName, Type type, string defaultValue) {
            foreach (string strColumn in columnName) {
                if (!dtb.Columns.Contains(strColumn)) {
                    DataColumn clm = new DataColumn(strColumn, type);
                    clm.DefaultValue = defaultValue;
                    dtb.Columns.Add(clm);
                }
            }
        }

        /// <summary>
        /// Builds the grid layout: the two ID columns have width 0 and so are hidden, all columns
        /// are read-only except ConsumptionAdj and Adjustment, and those two accept negative
        /// values.
        /// </summary>
        private void ApplyGridStyle() {
            DataGridTableStyle tstyle = new DataGridTableStyle();
            tstyle.RowHeadersVisible = false;
            tstyle.MappingName = "AdjustmentDetails";

            DataGridColumnStyle clmTranMasterID = new UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            clmTranMasterID.MappingName = "TranMasterID";
            clmTranMasterID.ReadOnly = true;
            clmTranMasterID.Width = 0;
            tstyle.GridColumnStyles.Add(clmTranMasterID);

            DataGridColumnStyle clmServiceLocationID = new UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            clmServiceLocationID.MappingName = "ServiceLocationID";
            clmServiceLocationID.ReadOnly = true;
            clmServiceLocationID.Width = 0;
            tstyle.GridColumnStyles.Add(clmServiceLocationID);

            DataGridColumnStyle clmService = new UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clmService.MappingName = "Service";
            clmService.HeaderText = "";
            clmService.Width = 60;
            clmService.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmService);

            DataGridColumnStyle clmTranType = new UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clmTranType.MappingName = "TranType";
            clmTranType.HeaderText = "";
            clmTranType.Width = 40;
            clmTranType.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmTranType);

            DataGridColumnStyle clmCode = new UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            clmCode.MappingName = "Code";
            clmCode.HeaderText = "";
            clmCode.Width = 60;
            clmCode.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmCode);

            DataGridColumnStyle clmConsumption = new UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            clmConsumption.MappingName = "Consumption";
            clmConsumption.HeaderText = "";
            clmConsumption.Width = 80;
            clmConsumption.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmConsumption);

            DataGridColumnStyle clmConsumptionBalance = new UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            clmConsumptionBalance.MappingName = "ConsumptionBalance";
            clmConsumptionBalance.HeaderText = "";
            clmConsumptionBalance.Width = 115;
            clmConsumptionBalance.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmConsumptionBalance);

            DataGridColumnStyle clmAmount = new UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            clmAmount.MappingName = "Amount";
            clmAmount.HeaderText = "";
            clmAmount.Width = 80;
            clmAmount.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmAmount);

            DataGridColumnStyle clmBalance = new UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            clmBalance.MappingName = "Balance";
            clmBalance.HeaderText = "";
            clmBalance.Width = 100;
            clmBalance.ReadOnly = true;
            tstyle.GridColumnStyles.Add(clmBalance);

            // Editable consumption change: Precision 20 and Scale 5 with MaxLength 21 bound the
            // digits this column style accepts.
            UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn clmConsumptionAdj = new UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn();
            clmConsumptionAdj.MappingName = "ConsumptionAdj";
            clmConsumptionAdj.HeaderText = "";
            clmConsumptionAdj.Width = 90;
            clmConsumptionAdj.ReadOnly = false;
            clmConsumptionAdj.MaxLength = 21;
            clmConsumptionAdj.Precision = 20;
            clmConsumptionAdj.Scale = 5;
            clmConsumptionAdj.AllowNegative = true;
            tstyle.GridColumnStyles.Add(clmConsumptionAdj);

            // Editable amount change: Precision 15 and Scale 5 with MaxLength 16. FormatTotals
            // sums this column into the Amount box.
            UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn clmAdjustment = new UMS.FWK.UI.DataGridColumnStyles.DataGridCurrencyColumn();
            clmAdjustment.MappingName = "Adjustment";
            clmAdjustment.HeaderText = "";
            clmAdjustment.Width = 80;
            clmAdjustment.ReadOnly = false;
            clmAdjustment.AllowNegative = true;
            clmAdjustment.Precision = 15;
            clmAdjustment.Scale = 5;
            clmAdjustment.MaxLength = 16;
            tstyle.GridColumnStyles.Add(clmAdjustment);
    

            grdAdjustmentDetails.TableStyles.Add(tstyle);
            // Here the grid gets a table built from the style. PreLoadData then replaces both
            // dtbAdjustment and the grid's DataSource with the loaded data.
            dtbAdjustment = grdAdjustmentDetails.BuildDataSourceFromGridStyle(tstyle);
            grdAdjustmentDetails.DataSource = dsAdjustment;
         }
        /// <summary>
        /// The header table (TranMaster) and the line table (AdjustmentDetails) are sent together
        /// as one dataset serialized to XML. Tables are added only once, so a second Save after a
        /// failure does not throw on duplicate names. On a later Save the TranMaster table already
        /// held by the dataset is refilled with the new header row.
        /// </summary>
        protected override bool Save() {
            try {
                // Stops before touching the dataset, so a failed validation changes nothing.
                if (!ValidateAdjustment()) {
                    return false;
                }
                // The header comes first: in Edit mode it reads TranMasterID and Version_No from
                // the first loaded row, and it adds no columns to that table.
                GetAdjustmentHeader();
                GetAdjustmentDetails();

                if (!dsAdjustment.Tables.Contains(dtbTranMaster.TableName)) {
                    // The first Save adds this exact header instance. Later saves build a new
                    // instance, so only its single row is copied into the held table.
                    dsAdjustment.Tables.Add(dtbTranMaster);
                } else {
                    dsAdjustment.Tables[dtbTranMaster.TableName].Clear();
                    dsAdjustment.Tables[dtbTranMaster.TableName].ImportRow(dtbTranMaster.Rows[0]);
                }
                // The detail table is the same object across saves, so it is added only once;
                // later saves send its current contents as they are.
                if (!dsAdjustment.Tables.Contains(dtbAdjustment.TableName)) {
                    dsAdjustment.Tables.Add(dtbAdjustment);
                }

                // Insert posts a new adjustment and Edit posts the changes. Any other mode sends
                // nothing but still returns true.
                if ((dsAdjustment != null) && (FormMode == EnumFormMode.Insert)) {
                    // GetXml writes the data of both tables without their schema, so column types
                    // are not included in what is sent.
                    string xml = dsAdjustment.GetXml();
                    RemoteObjects.Invoke<ITransaction>((objTrans) =>
                    {
                        objTrans.CreateAdjustmentTransaction(xml);
                    });
                } else if ((dsAdjustment != null) && (FormMode == EnumFormMode.Edit)) {
                    string xml = dsAdjustment.GetXml();
                    RemoteObjects.Invoke<ITransaction>((objTransaction) =>
                    {
                        objTransaction.EditAdjustmentTransaction(xml);
                    });
                }
                // Reached only when the remote call returns without throwing.
                return true;
            } catch (FacadeException ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After any caught exception the user sees the message and false is returned, so the
            // form can stay open for a retry.
            return false;
        }

        private void GetAdjustmentHeader() {
            dtbTranMaster = new DataTable();
            dtbTranMaster.TableName = "TranMaster";
            // A fresh table on every call, with one row filled from the form's controls and
            // properties.
            AddColumns(dtbTranMaster, new string[] { "Mode", "TranMasterID", "SessionID" }, System.Type.GetType("System.Int32"), null);
            AddColumns(dtbTranMaster, new string[] { "CustomerID", "LocationID", "AdjReasonID" }, System.Type.GetType("System.Int32"), null);
            AddColumns(dtbTranMaster, new string[] { "TranDate", "DateAltered" }, System.Type.GetType("System.DateTime"), null);
            AddColumns(dtbTranMaster, new string[] { "Comment", "UserAltered" }, System.Type.GetType("System.String"), null);
            AddColumns(dtbTranMaster, new string[] { "Version_No" }, System.Type.GetType("System.Byte[]"), null);
            AddColumns(dtbTranMaster, new string[] { "IsOpenCredit" }, System.Type.GetType("System.Boolean"), null);
            dtbTranMaster.Rows.Add(dtbTranMaster.NewRow());

            // Mode records whether this is an Insert or an Edit, stored in an Int32 column.
            dtbTranMaster.Rows[0]["Mode"] = FormMode;
            dtbTranMaster.Rows[0]["CustomerID"] = CustomerID;
            dtbTranMaster.Rows[0]["LocationID"] = LocationID;
            dtbTranMaster.Rows[0]["TranDate"] = ldpTrandate.DatePickerValue;
            dtbTranMaster.Rows[0]["IsOpenCredit"] = chkOpenCredit.CheckState;
            // If the blank entry is selected, this is 0, not null.
            dtbTranMaster.Rows[0]["AdjReasonID"] = lcgAdjReasonCode.ComboBoxSelectedValue;


            // Insert mode writes the source transaction ID from the property and stamps
            // DateAltered with today's date, which has no time part.
            if (FormMode == EnumFormMode.Insert) {
                dtbTranMaster.Rows[0]["TranMasterID"] = TranMasterID;
                dtbTranMaster.Rows[0]["DateAltered"] = DateTime.Today;
                dtbTranMaster.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
                dtbTranMaster.Rows[0]["Comment"] = ltgComment.TextBoxText;
            }
            if (FormMode == EnumFormMode.Edit) {
                dtbTranMaster.Rows[0]["Comment"] = ltgComment.TextBoxText;
                dtbTranMaster.Rows[0]["TranDate"] = ldpTrandate.DatePickerValue;
                // Edit mode takes the ID from the first loaded row, not from the property, so at
                // least one loaded row is required here.
                dtbTranMaster.Rows[0]["TranMasterID"] = Convert.ToInt32(dtbAdjustment.Rows[0]["TranMasterID"]);
                dtbTranMaster.Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo.ToString();
                // SessionID is set to null explicitly in Edit mode; Insert mode leaves it unset.
                dtbTranMaster.Rows[0]["SessionID"] = System.DBNull.Value;
                // Sends back the Version_No that was read at load time, so the server gets the
                // version the user edited.
                dtbTranMaster.Rows[0]["Version_No"] = dtbAdjustment.Rows[0]["Version_No"];
            }
        }
        /// <summary>
        /// Adds the audit and link columns the service expects, then stamps every line with the
        /// header's reason and comment. Repeated saves restamp the same rows.
        /// </summary>
        private void GetAdjustmentDetails() {
            AddColumns(dtbAdjustment, new string[] { "AdjReasonID", "TranMasterID", "LocationID", "StatementID", "UserCreated", "UserAltered" }, System.Type.GetType("System.Int32"), null);
            AddColumns(dtbAdjustment, new string[] { "DateCreated", "DateAltered" }, System.Type.GetType("System.DateTime"), null);
            AddColumns(dtbAdjustment, new string[] { "IsOpen", "IsPending", "IsPosted" }, System.Type.GetType("System.Boolean"), null);
            AddColumns(dtbAdjustment, new string[] { "Comment" }, System.Type.GetType("System.String"), null);

            if (FormMode == EnumFormMode.Insert) {
                for (int k = 0; k < dtbAdjustment.Rows.Count; k++) {
                    dtbAdjustment.Rows[k]["StatementID"] = DBNull.Value;
                    dtbAdjustment.Rows[k]["AdjReasonID"] = lcgAdjReasonCode.ComboBoxSelectedValue;
                    // Mode is not among the columns added above, so the loaded table must already
                    // contain it, or this line throws and Save reports the error.
                    dtbAdjustment.Rows[k]["Mode"] = FormMode;
                    // Lines get DateTime.Now, with the time, while the header's DateAltered uses
                    // today's date only.
                    dtbAdjustment.Rows[k]["DateCreated"] = DateTime.Now;
                    dtbAdjustment.Rows[k]["UserCreated"] = NORDABEXInit.UserIDNo;
                    dtbAdjustment.Rows[k]["DateAltered"] = DateTime.Now;
                    dtbAdjustment.Rows[k]["UserAltered"] = NORDABEXInit.UserIDNo;
                    dtbAdjustment.Rows[k]["Comment"] = ltgComment.TextBoxText;
                }
            }
            // Edit mode updates only mode, comment, reason and altering user, and keeps the
            // creation stamps and StatementID that were loaded.
            if (FormMode == EnumFormMode.Edit) {
                for (int k = 0; k < dtbAdjustment.Rows.Count; k++) {
                    dtbAdjustment.Rows[k]["Mode"] = FormMode;
                    dtbAdjustment.Rows[k]["Comment"] = ltgComment.TextBoxText;
                    dtbAdjustment.Rows[k]["AdjReasonID"] = lcgAdjReasonCode.ComboBoxSelectedValue;
                    dtbAdjustment.Rows[k]["UserAltered"] = NORDABEXInit.UserIDNo;
                }
            }
        }
        /// <summary>
        /// Save's single validation hook; it currently only passes through the result of
        /// IsValidData.
        /// </summary>
        private bool ValidateAdjustment() {
            if (!IsValidData()) {
                return false;
            }
            return true;
        }
        #endregion

        #region "Event Methods"
        /// <summary>
        /// These three grid events recompute the totals, so the Amount and Consumption boxes follow
        /// cell edits as soon as the user moves, leaves or validates.
        /// </summary>
        private void grdAdjustmentDetails_CurrentCellChanged(object sender, EventArgs e) {
            FormatTotals();
        }
        private void grdAdjustmentDetails_Leave(object sender, EventArgs e) {
            FormatTotals();
        }
        private void grdAdjustmentDetails_Validated(object sender, EventArgs e) {
            FormatTotals();
        }

        /// <summary>
        /// The order of checks matters. An empty posting-window result returns the date result at
        /// once, which skips the reason-code check. A date outside the window also returns early,
        /// so the reason error is not shown at the same time.
        /// </summary>
        public override bool IsValidData() {
            bool isvalid = true;
            // For example, an original date of the 10th makes a picked date of the 9th fail; the
            // same day passes.
            if (ldpTrandate.DatePickerValue < TranDate) {
                string strMessage = Globalization.GetMessage(EnumMessages.MSG_ADJUSTDATE_CANNOT_BE_EARLIER_TB_DATE.ToString());
                // Puts the label text without its colon into the message, e.g. "Transaction date:"
                // becomes "Transaction date".
                strMessage = CustomMessage.Get(strMessage, new string[] { ldpTrandate.LabelText.Replace(":", "") });
                SetError(ldpTrandate, strMessage);
                isvalid = false;
            }

            DataTable dtbPostDates;
            dtbPostDates = new DataTable();
            dtbPostDates = RemoteObjects.Invoke<IProcessUtils, DataTable>((objProcessUtils) =>
            {
                return objProcessUtils.GetCompanyPostDateRange(NORDABEXInit.CompanyID);
            });
            if (dtbPostDates.Rows.Count == 0 ) {
                return isvalid;
            }
            // Both ends of the window are inclusive: a date equal to DateRangeInitial or
            // DateRangeFinal passes.
            if (ldpTrandate.DatePickerValue < Convert.ToDateTime(dtbPostDates.Rows[0]["DateRangeInitial"]) ||
                ldpTrandate.DatePickerValue > Convert.ToDateTime(dtbPostDates.Rows[0]["DateRangeFinal"])) {
                string strMessage = Globalization.GetMessage(EnumMessages.MSG_DATE_NOT_IN_POSTDATE_RANGE.ToString());
                strMessage = CustomMessage.Get(strMessage, new string[] { ldpTrandate.LabelText.Replace(":", "") });
                SetError(ldpTrandate, strMessage);
                isvalid = false;
                return isvalid;
            }

            DataTable dtbCompany;
            dtbCompany = new DataTable();
            dtbCompany = RemoteObjects.Invoke<ICompany, DataTable>((objCompany) =>
            {
                return objCompany.FetchCompanyDetails(NORDABEXInit.CompanyID);
            });
            if (dtbCompany is null || dtbCompany.Rows.Count == 0) {
                // This throws instead of returning false. When Save is the caller, its general
                // catch shows the message.
                throw new InvalidOperationException("Could not retrieve company details for ID " + NORDABEXInit.CompanyID.ToString(CultureInfo.InvariantCulture));
            }
            // Reads the flag fresh from the company record, stored as text such as "True". A
            // selected value of "0" means the blank entry from PopulateReturnCodeCombo.
            if ((Convert.ToBoolean(dtbCompany.Rows[0].GetValue<string>("RequireAdjustmentReasonCodes"))) && ((lcgAdjReasonCode.SelectedValue).ToString() == "0")) {
                string strMessage = Globalization.GetMessage(EnumMessages.MSG_ADJ_RETURNCODE_MANDATORY.ToString());
                SetError(lcgAdjReasonCode, strMessage);
                isvalid = false;
            }

            return isvalid;
        }
        private void btnReasonCodeLookUp_Click(object sender, System.EventArgs e) {
            try {
                // Opens the reason editor in Insert mode; the dialog is disposed when the using
                // block ends.
                using (CodeLibrary.EditAdjustmentReason frm = new UMS.Client.Forms.CodeLibrary.EditAdjustmentReason()) {
                    frm.FormParent = this;
                    frm.FormMode = EnumFormMode.Insert;
                    if (frm.ShowDialog(this) == DialogResult.OK) {
                        // Reloads the list so the new reason appears. Because the blank row is
                        // always inserted, Rows.Count is at least 1 here.
                        PopulateReturnCodeCombo();

                        if (dtbReturnCode.Rows.Count > 0) {
                            Object oValue;
                            // Selects the entry with the largest AdjReasonID; with IDs 0, 3 and 7
                            // it picks 7.
                            oValue = dtbReturnCode.Compute("Max(AdjReasonID)", "");
                            lcgAdjReasonCode.ComboBoxSelectedValue = Convert.ToInt32(oValue);
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void FormatTotals() {
            try {
                // Compute returns DBNull when there are no rows or all values are null, and its
                // ToString is empty. The currency formatting below is then skipped and the box
                // stays blank.
                ltgAmount.TextBoxText = dtbAdjustment.Compute("Sum(Adjustment)", "").ToString();
                if (ltgAmount.TextBoxText.Trim() != string.Empty) {
                    NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
                    // Parses the culture-formatted sum and redisplays it as currency, e.g. 12.5
                    // and -2.25 give 10.25, shown as "$10.25" under en-US.
                    ltgAmount.TextBoxText = decimal.Parse(ltgAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString("c", nfi);
                }
                // The consumption total is shown as the raw sum with no number formatting.
                ltgActualUsage.TextBoxText = dtbAdjustment.Compute("Sum(ConsumptionAdj)", "").ToString();
            }catch (Exception ex) {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
