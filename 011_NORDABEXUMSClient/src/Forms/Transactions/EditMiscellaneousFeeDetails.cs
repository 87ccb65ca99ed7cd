/*
 * Edits one miscellaneous-fee charge row in a DataSet handed in by a parent form, then merges that
 * row back through FormParent.MergeInfo when saved. PreLoadData fills the service and
 * miscellaneous-code combos from remote services and, outside New mode, computes the amounts at
 * once. Choosing a service enables the code combo. Choosing a code resets the quantity to 1 and
 * has PopulateTotalAmount fetch the code's default unit charge and its tax. Quantity and unit-cost
 * input is checked against upper limits on each keystroke, and on validation it updates the fields
 * that PopulateTotalAmount and Save read.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NordabexBtnGrp = NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NordabexForms = NORDABEX.UMS.FWK.UI.NordabexForms;
using GroupBox = NORDABEX.UMS.FWK.UI.GroupBox;
using Button = NORDABEX.UMS.FWK.UI.Button;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    /// <summary>
    /// Uses the base form's ocgOKCancel button group and eprValidate error provider, and overrides
    /// its PreLoadData, IsValidData and Save steps.
    /// </summary>
    public class EditMiscellaneousFeeDetails : NordabexForms.NordabexBaseEditForm
    {
        private IContainer components = null;
        private GroupBox.NordabexGroupBox grpFeeDetails;
        private NordabexBtnGrp.NordabexLblComboGrp lcgServiceId;
        private Button.NordabexButtonBase btnMiscFeeLookUp;
        private NordabexBtnGrp.NordabexLblComboGrp lcgMiscCodeID;
        private NordabexBtnGrp.NordabexLblIntTxtGrp ltgQuantity;
        private NordabexBtnGrp.NordabexLblCurTxtGrp ltgUnitCost;
        private NordabexBtnGrp.NordabexLblCurTxtGrp ltgAmount;
        private NordabexBtnGrp.NordabexLblCurTxtGrp ltgTax;
        private NordabexBtnGrp.NordabexLblCurTxtGrp ltgTotalUnitCost;
        /// <summary>
        /// Last accepted quantity and unit cost, which Save writes; they start at 1 and 0 to match
        /// the initial box texts "1" and "0.00".
        /// </summary>
        private int currentQuantity = 1;
        private decimal currentUnitCost = 0;
        /// <summary>
        /// Upper limit for the quantity box, used both as its MaximumValue and by
        /// ltgQuantity_TextBoxChanged.
        /// </summary>
        private int maximumQuantity = 100000;
        /// <summary>
        /// Ceiling for unit cost times quantity, checked while typing in
        /// ltgUnitCost_TextBoxChanged.
        /// </summary>
        private long maximumTotalCost = 10000000000;
        /// <summary>
        /// Each flag is set false when its validation starts and true only when that validation
        /// succeeds; while either is false, PopulateTotalAmount only clears the amount.
        /// </summary>
        private bool blnQuantityValidated = true;
        private bool blnUnitCostValidated = true;
        /// <summary>
        /// When true, the next PopulateTotalAmount run replaces the unit cost with the code's
        /// default charge from the server, in New mode or after a code change. That run then clears
        /// this flag and fromMiscCodeChanged.
        /// </summary>
        private bool blnDefaultUnitCost = true;
        private bool fromMiscCodeChanged = false;
        /// <summary>
        /// Tax last returned for the current code and cost; Save stores it and adds it into
        /// TotalAmount.
        /// </summary>
        private decimal miscCodeTax = 0;
        /// <summary>
        /// Code whose Validated event last triggered a recalculation, so leaving the combo without
        /// changing the code neither resets the quantity nor recalculates.
        /// </summary>
        private object lastValidatedMiscCode = null;

        protected internal int LocationID = 0;
        protected internal int PropertyID = 0;
        protected internal int CustomerID = 0;
        private int ServiceID = 0;
        public string ServiceNo = "";
        public int MiscCodeID = 0;
        public double MiscFee = 0;
        private DataTable dtbTranMaster;
        private DataTable dtbMiscTran;
        /// <summary>
        /// Public so a caller can supply the service list; PreLoadData only fetches it when the
        /// table has no rows.
        /// </summary>
        public DataTable dtbServices = new DataTable();
        private DataTable dtbMiscCode = new DataTable();
        private int intParentFormMode;
        // The form's data is the caller's DataSet and its mode one of FWK.UI.FormMode; the base edit form keeps them as an object and an int.
        private new DataSet DataSource {
            get { return base.DataSource as DataSet; }
            set { base.DataSource = value; }
        }
        private new FWK.UI.FormMode FormMode {
            get { return (FWK.UI.FormMode)base.FormMode; }
            set { base.FormMode = (int)value; }
        }
        public EditMiscellaneousFeeDetails()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Quantity, unit cost and the code combo start disabled. Selecting a service enables the
        /// combo, and choosing a code or loading outside New mode enables the two inputs. The code
        /// combo's SelectedIndexChanged handler is attached in PreLoadData instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpFeeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnMiscFeeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgQuantity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgUnitCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgTax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgTotalUnitCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.lcgMiscCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgServiceId = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpFeeDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(163, 309);
            this.ocgOKCancel.TabIndex = 40;
            // 
            // grpFeeDetails
            // 
            this.grpFeeDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFeeDetails.Controls.Add(this.btnMiscFeeLookUp);
            this.grpFeeDetails.Controls.Add(this.ltgQuantity);
            this.grpFeeDetails.Controls.Add(this.ltgUnitCost);
            this.grpFeeDetails.Controls.Add(this.ltgAmount);
            this.grpFeeDetails.Controls.Add(this.ltgTax);
            this.grpFeeDetails.Controls.Add(this.ltgTotalUnitCost);
            this.grpFeeDetails.Controls.Add(this.lcgMiscCodeID);
            this.grpFeeDetails.Controls.Add(this.lcgServiceId);
            this.grpFeeDetails.Location = new System.Drawing.Point(10, 10);
            this.grpFeeDetails.Name = "grpFeeDetails";
            this.grpFeeDetails.Size = new System.Drawing.Size(298, 274);
            this.grpFeeDetails.TabIndex = 1;
            this.grpFeeDetails.TabStop = false;
            this.grpFeeDetails.Tag = "grpFeeDetails";
            this.grpFeeDetails.Text = "Fee details";
            // 
            // btnMiscFeeLookUp
            // 
            this.btnMiscFeeLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.FMiscFeeRates;
            this.btnMiscFeeLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.btnMiscFeeLookUp.Location = new System.Drawing.Point(108, 84);
            this.btnMiscFeeLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.AddSearch;
            this.btnMiscFeeLookUp.Name = "btnMiscFeeLookUp";
            this.btnMiscFeeLookUp.ParentElement = null;
            this.btnMiscFeeLookUp.SelectNextWhenDisabled = true;
            this.btnMiscFeeLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnMiscFeeLookUp.TabIndex = 2;
            this.btnMiscFeeLookUp.TabStop = false;
            this.btnMiscFeeLookUp.Tag = "btnLookUp";
            this.btnMiscFeeLookUp.Text = "...";
            this.btnMiscFeeLookUp.UseVisualStyleBackColor = false;
            this.btnMiscFeeLookUp.Click += new System.EventHandler(this.btnMiscFeeLookUp_Click);
            // 
            // ltgQuantity
            // 
            this.ltgQuantity.AllowLeadingZero = false;
            this.ltgQuantity.AllowNegative = false;
            this.ltgQuantity.compareValidation = false;
            this.ltgQuantity.ControlToCompare = null;
            this.ltgQuantity.Enabled = false;
            this.ltgQuantity.IsMandatory = true;
            this.ltgQuantity.IsRequired = false;
            this.ltgQuantity.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgQuantity.LabelTabIndex = 0;
            this.ltgQuantity.LabelText = "Quantity:";
            this.ltgQuantity.LabelWidth = 49;
            this.ltgQuantity.Location = new System.Drawing.Point(150, 107);
            this.ltgQuantity.MaximumValue = maximumQuantity;
            this.ltgQuantity.MinimumValue = 1;
            this.ltgQuantity.Name = "ltgQuantity";
            this.ltgQuantity.Size = new System.Drawing.Size(210, 36);
            this.ltgQuantity.TabIndex = 4;
            this.ltgQuantity.Tag = "ltgQuantity";
            this.ltgQuantity.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgQuantity.TextBoxCausesValidation = true;
            this.ltgQuantity.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgQuantity.TextBoxEnabled = true;
            this.ltgQuantity.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgQuantity.TextBoxHeight = 20;
            this.ltgQuantity.TextBoxMaxLength = 16;
            this.ltgQuantity.TextBoxMultiline = false;
            this.ltgQuantity.TextBoxPasswordChar = '\0';
            this.ltgQuantity.TextBoxReadOnly = false;
            this.ltgQuantity.TextBoxTabIndex = 2;
            this.ltgQuantity.TextBoxText = "1";
            this.ltgQuantity.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgQuantity.TextBoxWidth = 65;
            this.ltgQuantity.ValueToCompare = null;
            this.ltgQuantity.ViewEnabled = false;
            this.ltgQuantity.Validated += new System.EventHandler(this.ltgQuantity_Validated);
            this.ltgQuantity.TextBoxTextChanged += ltgQuantity_TextBoxChanged;
            // 
            // ltgUnitCost
            // 
            this.ltgUnitCost.AllowNegative = false;
            this.ltgUnitCost.Enabled = false;
            this.ltgUnitCost.IsMandatory = true;
            this.ltgUnitCost.LabelText = "Unit Cost:";
            this.ltgUnitCost.Location = new System.Drawing.Point(10, 107);
            this.ltgUnitCost.MaximumValue = 10000000000;
            this.ltgUnitCost.MinimumValue = 0;
            this.ltgUnitCost.Name = "ltgUnitCost";
            this.ltgUnitCost.Precision = 12;
            this.ltgUnitCost.Scale = 2;
            this.ltgUnitCost.Size = new System.Drawing.Size(118, 36);
            this.ltgUnitCost.TabIndex = 3;
            this.ltgUnitCost.Tag = "ltgUnitCost";
            this.ltgUnitCost.TextBoxMaxLength = 16;
            this.ltgUnitCost.TextBoxText = "0.00";
            this.ltgUnitCost.Validated += new System.EventHandler(this.ltgUnitCost_Validated);
            this.ltgUnitCost.TextBoxTextChanged += ltgUnitCost_TextBoxChanged;
            // 
            // ltgAmount
            // 
            this.ltgAmount.AllowNegative = false;
            this.ltgAmount.LabelText = "Total Amount:";
            this.ltgAmount.Location = new System.Drawing.Point(10, 227);
            this.ltgAmount.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Precision = 12;
            this.ltgAmount.Scale = 2;
            this.ltgAmount.Size = new System.Drawing.Size(118, 36);
            this.ltgAmount.TabIndex = 7;
            this.ltgAmount.Tag = "ltgAmount";
            this.ltgAmount.TextBoxMaxLength = 16;
            this.ltgAmount.TextBoxReadOnly = true;
            this.ltgAmount.TextBoxText = "0.00";
            // 
            // ltgTax
            // 
            this.ltgTax.AllowNegative = false;
            this.ltgTax.LabelText = "Tax:";
            this.ltgTax.Location = new System.Drawing.Point(10, 187);
            this.ltgTax.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgTax.Name = "ltgTax";
            this.ltgTax.Precision = 12;
            this.ltgTax.Scale = 2;
            this.ltgTax.Size = new System.Drawing.Size(118, 36);
            this.ltgTax.TabIndex = 6;
            this.ltgTax.Tag = "ltgTax";
            this.ltgTax.TextBoxMaxLength = 16;
            this.ltgTax.TextBoxReadOnly = true;
            this.ltgTax.TextBoxText = "0.00";
            // 
            // ltgTotalUnitCost
            // 
            this.ltgTotalUnitCost.AllowNegative = false;
            this.ltgTotalUnitCost.LabelText = "Total Unit Cost:";
            this.ltgTotalUnitCost.Location = new System.Drawing.Point(10, 147);
            this.ltgTotalUnitCost.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgTotalUnitCost.Name = "ltgTotalUnitCost";
            this.ltgTotalUnitCost.Precision = 12;
            this.ltgTotalUnitCost.Scale = 2;
            this.ltgTotalUnitCost.Size = new System.Drawing.Size(118, 36);
            this.ltgTotalUnitCost.TabIndex = 5;
            this.ltgTotalUnitCost.Tag = "ltgTotalUnitCost";
            this.ltgTotalUnitCost.TextBoxMaxLength = 16;
            this.ltgTotalUnitCost.TextBoxReadOnly = true;
            this.ltgTotalUnitCost.TextBoxText = "0.00";
            // 
            // lcgMiscCodeID
            // 
            this.lcgMiscCodeID.AddBlankRow = true;
            this.lcgMiscCodeID.AutoSize = true;
            this.lcgMiscCodeID.ComboBoxCausesValidation = true;
            this.lcgMiscCodeID.ComboBoxDataSource = null;
            this.lcgMiscCodeID.ComboBoxDescriptionMember = "";
            this.lcgMiscCodeID.ComboBoxDisplayMember = "";
            this.lcgMiscCodeID.ComboBoxEnabled = true;
            this.lcgMiscCodeID.ComboBoxItemHeight = 13;
            this.lcgMiscCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgMiscCodeID.ComboBoxMaxLength = 0;
            this.lcgMiscCodeID.ComboBoxSelectedIndex = -1;
            this.lcgMiscCodeID.ComboBoxSelectedItem = null;
            this.lcgMiscCodeID.ComboBoxSelectedText = "";
            this.lcgMiscCodeID.ComboBoxSelectedValue = null;
            this.lcgMiscCodeID.ComboBoxShowDescription = false;
            this.lcgMiscCodeID.ComboBoxSorted = false;
            this.lcgMiscCodeID.ComboBoxTabIndex = 2;
            this.lcgMiscCodeID.ComboBoxText = "";
            this.lcgMiscCodeID.ComboBoxValueMember = "";
            this.lcgMiscCodeID.ComboBoxWidth = 90;
            this.lcgMiscCodeID.Enabled = false;
            this.lcgMiscCodeID.IsMandatory = true;
            this.lcgMiscCodeID.IsRequired = false;
            this.lcgMiscCodeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgMiscCodeID.LabelTabIndex = 0;
            this.lcgMiscCodeID.LabelText = "Miscellaneous code:";
            this.lcgMiscCodeID.LabelWidth = 104;
            this.lcgMiscCodeID.Location = new System.Drawing.Point(10, 67);
            this.lcgMiscCodeID.Name = "lcgMiscCodeID";
            this.lcgMiscCodeID.SelectedValue = null;
            this.lcgMiscCodeID.Size = new System.Drawing.Size(210, 40);
            this.lcgMiscCodeID.TabIndex = 1;
            this.lcgMiscCodeID.Tag = "lcgMiscCode";
            this.lcgMiscCodeID.ViewEnabled = false;
            this.lcgMiscCodeID.Enter += new System.EventHandler(this.lcgMiscCodeID_Enter);
            this.lcgMiscCodeID.Validated += new System.EventHandler(this.lcgMiscCodeID_Validated);
            // 
            // lcgServiceId
            // 
            this.lcgServiceId.AddBlankRow = false;
            this.lcgServiceId.ComboBoxCausesValidation = true;
            this.lcgServiceId.ComboBoxDataSource = null;
            this.lcgServiceId.ComboBoxDescriptionMember = "";
            this.lcgServiceId.ComboBoxDisplayMember = "";
            this.lcgServiceId.ComboBoxEnabled = true;
            this.lcgServiceId.ComboBoxItemHeight = 13;
            this.lcgServiceId.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceId.ComboBoxMaxLength = 0;
            this.lcgServiceId.ComboBoxSelectedIndex = -1;
            this.lcgServiceId.ComboBoxSelectedItem = null;
            this.lcgServiceId.ComboBoxSelectedText = "";
            this.lcgServiceId.ComboBoxSelectedValue = null;
            this.lcgServiceId.ComboBoxShowDescription = false;
            this.lcgServiceId.ComboBoxSorted = false;
            this.lcgServiceId.ComboBoxTabIndex = 2;
            this.lcgServiceId.ComboBoxText = "";
            this.lcgServiceId.ComboBoxValueMember = "";
            this.lcgServiceId.ComboBoxWidth = 278;
            this.lcgServiceId.IsMandatory = true;
            this.lcgServiceId.IsRequired = false;
            this.lcgServiceId.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgServiceId.LabelTabIndex = 0;
            this.lcgServiceId.LabelText = "Service:";
            this.lcgServiceId.LabelWidth = 46;
            this.lcgServiceId.Location = new System.Drawing.Point(10, 20);
            this.lcgServiceId.Name = "lcgServiceId";
            this.lcgServiceId.SelectedValue = null;
            this.lcgServiceId.Size = new System.Drawing.Size(278, 37);
            this.lcgServiceId.TabIndex = 0;
            this.lcgServiceId.Tag = "lcgServiceId";
            this.lcgServiceId.ViewEnabled = false;
            this.lcgServiceId.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgServiceID_ComboBoxSelectedIndexChanged);
            // 
            // EditMiscellaneousFeeDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(318, 329);
            this.Controls.Add(this.grpFeeDetails);
            this.Name = "EditMiscellaneousFeeDetails";
            this.Tag = "EditMiscellaneousFeeDetails";
            this.Text = "Edit Miscellaneous Fee Details";
            this.Controls.SetChildIndex(this.grpFeeDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpFeeDetails.ResumeLayout(false);
            this.grpFeeDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        public DataTable TranMaster
        {
            set { dtbTranMaster = value; }
            get { return dtbTranMaster; }
        }

        public DataTable MiscTran
        {
            set { dtbMiscTran = value; }
            get { return dtbMiscTran; }
        }

        public int ParentFormMode
        {
            get { return intParentFormMode; }
            set { intParentFormMode = value; }
        }

        public override void FormLoad()
        {
            base.FormLoad();
        }

        public override bool PreLoadData()
        {
            if (dtbServices.Rows.Count == 0)
            {
                dtbServices = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.ListMiscFeeService(CustomerID, LocationID));
            }
            lcgServiceId.Bind(dtbServices, "Service", "ServiceID");

            // External users get no lookup button, so they cannot add codes from this dialog.
            if (NORDABEXInit.UserType == Shared.Models.UserTypeType.External)
            {
                btnMiscFeeLookUp.Visible = false;
            }
            // With a property, codes are listed for the form's location; without one, they are
            // listed for location 0.
            if (PropertyID > 0)
            {
                dtbMiscCode = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtil => objPropertyUtil.ListAssocMiscFeeCodeAmount(LocationID, NORDABEXInit.CompanyID));
            }
            else
            {
                dtbMiscCode = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtil => objPropertyUtil.ListAssocMiscFeeCodeAmount(0, NORDABEXInit.CompanyID));
            }
            // In New mode the combo gets a leading blank row at index 0, so "no code" is index 0
            // rather than -1. Other modes start with the inputs enabled because a code is already
            // chosen.
            if (FormMode == FWK.UI.FormMode.New)
            {
                this.lcgMiscCodeID.AddBlankRow = true;
            }
            else
            {
                this.lcgMiscCodeID.AddBlankRow = false;
                this.ltgQuantity.Enabled = true;
                this.ltgUnitCost.Enabled = true;
            }
            this.lcgMiscCodeID.Bind(dtbMiscCode, "MiscCode", "MiscCodeID", "Misc");
            // Bindings are only set up when the caller supplied a DataSet.
            if (DataSource != null)
            {
                SetDataBindings();
            }
            // An existing row gets its tax and totals computed now and keeps its service fixed.
            if (FormMode == FWK.UI.FormMode.New)
            {
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;
                this.ltgAmount.TextBoxText = decimal.Parse("0.00").ToString("c", objNumberFormat);
            }
            else
            {
                PopulateTotalAmount();
                lcgServiceId.EnableControl(false);
            }
            // Because this handler is attached only after Bind and SetDataBindings, selections
            // made during load do not reach it.
            lcgMiscCodeID.ComboBoxSelectedIndexChanged += new NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgMiscCodeID_ComboBoxSelectedIndexChanged);
            return true;
        }
        /// <summary>
        /// In New mode, picking the blank row shows a zero amount. Any other selection resets the
        /// quantity to 1 and sets both flags so PopulateTotalAmount fetches the code's default unit
        /// charge, then enables the quantity and cost inputs.
        /// </summary>
        void lcgMiscCodeID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;
                if (FormMode == FWK.UI.FormMode.New && (lcgMiscCodeID.ComboBoxSelectedIndex == 0))
                {
                    ltgAmount.TextBoxText = decimal.Parse("0.00").ToString("c", objNumberFormat);
                }
                else
                {
                    lcgMiscCodeID.Focus();
                    ltgQuantity.TextBoxText = "1";
                    currentQuantity = 1;
                    blnDefaultUnitCost = true;
                    fromMiscCodeChanged = true;
                    PopulateTotalAmount();

                    ltgUnitCost.Enabled = true;
                    ltgQuantity.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Index -1 means no service, so the code combo and lookup stay disabled until one is
        /// chosen.
        /// </summary>
        private void lcgServiceID_ComboBoxSelectedIndexChanged()
        {
            if(lcgServiceId.ComboBoxSelectedIndex >= 0)
            {
                lcgMiscCodeID.Enabled = true;
                btnMiscFeeLookUp.Enabled = true;
            }
            else
            {
                lcgMiscCodeID.Enabled = false;
                btnMiscFeeLookUp.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the dialog's values into row 0 of table 0 and hands the DataSet to
        /// FormParent.MergeInfo. Any exception is shown and makes Save return false; for example,
        /// an empty service selection makes the ToString call throw.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                ServiceID = Convert.ToInt32(lcgServiceId.ComboBoxSelectedValue.ToString());
                // The caller's table may lack these two columns, so they are added before being
                // written.
                if (!DataSource.Tables[0].Columns.Contains("CustomerID"))
                {
                    DataSource.Tables[0].Columns.Add("CustomerID", typeof(int)); 
                }
                if (!DataSource.Tables[0].Columns.Contains("LocationID"))
                {
                    DataSource.Tables[0].Columns.Add("LocationID", typeof(int));
                }
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;
                DataSource.Tables[0].Rows[0]["Tax"] = miscCodeTax;
                DataSource.Tables[0].Rows[0]["MiscCode"] = lcgMiscCodeID.ComboBoxText;
                DataSource.Tables[0].Rows[0]["MiscCodeID"] = lcgMiscCodeID.ComboBoxSelectedValue;
                DataSource.Tables[0].Rows[0]["Quantity"] = currentQuantity;
                DataSource.Tables[0].Rows[0]["UnitCost"] = currentUnitCost;
                // The total is recomputed from the stored fields, not read from the display; for
                // example, quantity 3, unit cost 12.50 and tax 2.25 give 3 × 12.50 + 2.25 = 39.75.
                DataSource.Tables[0].Rows[0]["TotalAmount"] = (decimal)currentQuantity * currentUnitCost + miscCodeTax;
                DataSource.Tables[0].Rows[0]["TransIdentifier"] = lcgMiscCodeID.ComboBoxSelectedValue;
                DataSource.Tables[0].Rows[0]["TranTypeID"] = Utils.Enumerations.TransactionType.MiscChrg;// TranTypeID = 6  => Misc Fee
                DataSource.Tables[0].Rows[0]["CustomerID"] = CustomerID;
                DataSource.Tables[0].Rows[0]["LocationID"] = LocationID;
                DataSource.Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                // The service name and creation audit values are written only for a new row, so
                // edits leave the existing ones untouched.
                if (FormMode == FWK.UI.FormMode.New)
                {
                    DataSource.Tables[0].Rows[0]["Service"] = lcgServiceId.ComboBoxText;
                    DataSource.Tables[0].Rows[0]["UserCreated"] = NORDABEXInit.UserIDNo;
                    DataSource.Tables[0].Rows[0]["DateCreated"] = DateTime.Now;
                }

                FormParent.MergeInfo(DataSource);
                return true;
            }
            catch (Exception error)
            {
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Accepts a positive integer quantity; blank or non-positive text becomes 1. Text the box
        /// rejects resets it to 1 and returns with blnQuantityValidated still false, so totals stay
        /// cleared until a later successful validation. A conversion error does the same and also
        /// refocuses the box and shows the message.
        /// </summary>
        private void ltgQuantity_Validated(object sender, EventArgs e)
        {
            blnQuantityValidated = false;
            try
            {
                int qty = 1;
                ltgQuantity.NordabexTextBox.ValidateData();
                if (!ltgQuantity.NordabexTextBox.IsValid)
                {
                    ltgQuantity.TextBoxText = "1";
                    currentQuantity = 1;
                    return;
                }
                if (ltgQuantity.TextBoxText.Trim() != "")
                {
                    if (Convert.ToInt32(ltgQuantity.TextBoxText.Trim()) > 0)
                    {
                        qty = Convert.ToInt32(ltgQuantity.TextBoxText);
                    }
                }
                ltgQuantity.TextBoxText = qty.ToString();
                currentQuantity = qty;
                blnQuantityValidated = true;
                PopulateTotalAmount();
            }
            catch (Exception error)
            {
                ltgQuantity.TextBoxText = "1";
                currentQuantity = 1;
                ltgQuantity.Focus();
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses the text as current-culture currency and rewrites it formatted, so "12.5" becomes
        /// "$12.50" under en-US; blank text counts as 0. Rejected or unparsable input empties the
        /// box and leaves blnUnitCostValidated false, which keeps the total cleared.
        /// </summary>
        private void ltgUnitCost_Validated(object sender, EventArgs e)
        {
            blnUnitCostValidated = false;
            try
            {
                decimal UnitCost = 0;
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;
                ltgUnitCost.NordabexTextBox.ValidateData();
                if (!ltgUnitCost.NordabexTextBox.IsValid)
                {
                    ltgUnitCost.TextBoxText = "";
                    return;
                }
                if (ltgUnitCost.TextBoxText.Trim() != "")
                {
                    UnitCost = decimal.Parse(ltgUnitCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
                }
                ltgUnitCost.TextBoxText = UnitCost.ToString("c", objNumberFormat);
                currentUnitCost = UnitCost;
                blnUnitCostValidated = true;
                PopulateTotalAmount();
            }
            catch (Exception error)
            {
                ltgUnitCost.TextBoxText = "";
                ltgUnitCost.Focus();
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Combines the base checks with a required-code check. A selected value of 0, or none at
        /// all (Convert.ToInt32 maps null to 0), gets an error built from the localized message
        /// with "~1" replaced by the combo's label text minus its colon. The totals are refreshed
        /// whatever the outcome.
        /// </summary>
        public override bool IsValidData()
        {
            bool isValid = true;

            if (!base.IsValidData())
            {
                isValid = false;
            }

            if (Convert.ToInt32(lcgMiscCodeID.ComboBoxSelectedValue) == 0)
            {
                string strMessage = Globalization.GetMessage(((int)Utils.Enumerations.ClientExceptionName.Invalid_Data_ComboBox).ToString());
                ClearError(lcgMiscCodeID);
                SetError(lcgMiscCodeID, strMessage.Replace("~1", Globalization.GetString(lcgMiscCodeID.Tag.ToString()).Replace(":", "")));
                isValid = false;
            }
            PopulateTotalAmount();
            return isValid;
        }

        /// <summary>
        /// Opens the company fee editor in New mode. After OK, the code list is reloaded with the
        /// same location rule as PreLoadData and the code with the highest MiscCodeID is selected.
        /// Nothing is reloaded when the editor has a chkIsActive box that is unchecked.
        /// </summary>
        private void btnMiscFeeLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (Forms.Company.EditMiscFeeDetails formAddCompany = new Forms.Company.EditMiscFeeDetails())
                {
                    formAddCompany.FormParent = this;
                    formAddCompany.FormMode = (int)FWK.UI.FormMode.New;
                    if (formAddCompany.ShowDialog(this) == DialogResult.OK)
                    {
                        if (formAddCompany.Controls.Find("chkIsActive", true).Length > 0)
                        {
                            if (!((FWK.UI.CheckBox.NordabexCheckBox)formAddCompany.Controls.Find("chkIsActive", true)[0]).Checked)
                            {
                                return;
                            }
                        }
                        dtbMiscCode.Clear();
                        var assocLocationID = PropertyID == 0 ? 0 : LocationID;
                        dtbMiscCode = RemoteObjects.Invoke<IPropertyUtils, DataTable>(objPropertyUtil => objPropertyUtil.ListAssocMiscFeeCodeAmount(assocLocationID, NORDABEXInit.CompanyID));
                        lcgMiscCodeID.Bind(dtbMiscCode, "MiscCode", "MiscCodeID", "Misc");
                        if (dtbMiscCode.Rows.Count > 0)
                        {
                            // Compute with an empty filter takes the maximum over all rows.
                            var Max = dtbMiscCode.Compute("Max(MiscCodeID)", "");
                            lcgMiscCodeID.ComboBoxSelectedValue = Convert.ToInt32(Max);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(this, error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Runs only when both validation flags are true and a real code is selected. In New mode
        /// index 0 is the blank row, so the index must be above 0; in other modes 0 or above is
        /// enough. Otherwise the amount box is emptied.
        /// </summary>
        private void PopulateTotalAmount()
        {
            if (blnQuantityValidated && blnUnitCostValidated && lcgMiscCodeID.ComboBoxSelectedIndex > (FormMode == FWK.UI.FormMode.New ? 0 : -1))
            {
                // These locals shadow the fields of the same names and are what the remote calls
                // capture.
                int MiscCodeID = (int)lcgMiscCodeID.ComboBoxSelectedValue;
                int LocationID = this.LocationID;
                int CustomerID = this.CustomerID;
                int ServiceID = (int)lcgServiceId.ComboBoxSelectedValue;
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;
                decimal currentQuan = decimal.Parse(ltgQuantity.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
                if (currentQuan == 0)
                {
                    currentQuan = 1;
                }
                this.currentQuantity = (int)currentQuan;

                // Outside New mode the default charge is fetched only after a code change, so a
                // saved unit cost is kept when an existing row loads.
                if (this.blnDefaultUnitCost)
                {
                    if (FormMode == FWK.UI.FormMode.New || this.fromMiscCodeChanged)
                    {
                        decimal UnitCost = RemoteObjects.Invoke<ITransaction, decimal>(objTransactions => objTransactions.FetchMiscCodeUnitCharge(MiscCodeID));
                        this.currentUnitCost = UnitCost;
                        ltgUnitCost.TextBoxText = UnitCost.ToString("c", objNumberFormat);
                        this.blnDefaultUnitCost = false;
                        this.fromMiscCodeChanged = false;
                    }
                }
                // The local currentUnitCost, read from the box, drives the arithmetic. The field
                // takes its value only while the field is still 0, so a cost already set by
                // validation is the one Save writes.
                decimal currentUnitCost = decimal.Parse(ltgUnitCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture);
                if (this.currentUnitCost == 0)
                {
                    this.currentUnitCost = currentUnitCost;
                }

                // Tax is requested on the extended cost: unit 12.50 × quantity 3 gives 37.50,
                // which is shown as Total Unit Cost and sent with the code, location, customer and
                // service.
                decimal tempCostForTaxCalc = currentUnitCost * Convert.ToDecimal(currentQuantity);
                ltgTotalUnitCost.TextBoxText = tempCostForTaxCalc.ToString("c", objNumberFormat);

                var dt = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.FetchMiscCodeTax(MiscCodeID, tempCostForTaxCalc, LocationID, CustomerID,ServiceID));
                // If no tax row comes back, the tax is taken as zero.
                if (dt != null && dt.Rows.Count > 0)
                {
                    miscCodeTax = Convert.ToDecimal(dt.Rows[0]["Tax"]);
                    ltgTax.TextBoxText = miscCodeTax.ToString("c", objNumberFormat);
                }
                else
                {
                    miscCodeTax = 0;
                    ltgTax.TextBoxText = miscCodeTax.ToString("c", objNumberFormat);
                }

                // The amount is the extended cost plus tax, so 37.50 + 2.25 is shown as 39.75.
                currentUnitCost = currentUnitCost * Convert.ToDecimal(currentQuantity);
                currentUnitCost = currentUnitCost + miscCodeTax;
                ltgAmount.TextBoxText = currentUnitCost.ToString("c", objNumberFormat);
            }
            else
            {
                ltgAmount.TextBoxText = string.Empty;
            }
        }

        /// <summary>
        /// In New mode, entering the combo with nothing selected selects the blank row, which fires
        /// the index-changed handler and shows a zero amount.
        /// </summary>
        private void lcgMiscCodeID_Enter(object sender, EventArgs e)
        {
            if (FormMode == FWK.UI.FormMode.New)
            {
                if (lcgMiscCodeID.ComboBoxItems.Count > 0)
                {
                    if (lcgMiscCodeID.ComboBoxSelectedIndex < 0)
                    {
                        lcgMiscCodeID.ComboBoxSelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Skips the blank row and repeat validations of the same code. In New mode the quantity
        /// goes back to 1. The default charge is refetched only in New mode or while
        /// fromMiscCodeChanged is still set by the index-changed handler.
        /// </summary>
        private void lcgMiscCodeID_Validated(object sender, EventArgs e)
        {
            if (lcgMiscCodeID.ComboBoxSelectedIndex > 0 && !Equals(lcgMiscCodeID.ComboBoxSelectedValue, lastValidatedMiscCode))
            {
                lastValidatedMiscCode = lcgMiscCodeID.ComboBoxSelectedValue;
                if (FormMode == FWK.UI.FormMode.New)
                {
                    ltgQuantity.TextBoxText = "1";
                    currentQuantity = 1;
                }
                // Leaving the combo after choosing a different code fetches the default charge again.
                blnDefaultUnitCost = true;
                PopulateTotalAmount();
            }
        }

        /// <summary>
        /// Runs on every text change. Text that is 0 or does not parse as a decimal empties the box
        /// and treats the quantity as 1. A value above maximumQuantity, such as 150000, shows a
        /// warning and does the same. Both paths mark the quantity validated.
        /// </summary>
        private void ltgQuantity_TextBoxChanged()
        {
            decimal.TryParse(ltgQuantity.TextBoxText, out decimal qty);

            if (qty == 0)
            {
                this.ltgQuantity.TextBoxText = "";
                this.currentQuantity = 1;
                this.blnQuantityValidated = true;
            }
            else
            if (qty > maximumQuantity)
            {
                MessageBox.Show(Globalization.GetMessage(
                                   Utils.Enumerations.ClientExceptionName.Misc_Qty_Exceeds_Max).ToString(),
                                   "Miscellaneous Fees", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.ltgQuantity.TextBoxText = "";
                this.currentQuantity = 1;
                this.blnQuantityValidated = true;
            }

        }

        /// <summary>
        /// Runs on every text change. A zero or unparsable cost while a nonzero cost is stored
        /// resets the text to "0", except for the partial entries "." and "0.", so a decimal can
        /// still be typed. Otherwise, cost times quantity above maximumTotalCost warns and resets
        /// the text to "0"; for example, 200,000 × 60,000 = 12,000,000,000.
        /// </summary>
        private void ltgUnitCost_TextBoxChanged()
        {
            decimal.TryParse(ltgUnitCost.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out decimal cost);
            decimal.TryParse(ltgQuantity.TextBoxText, out decimal qty);

            if (cost == 0 && this.currentUnitCost != 0 )
            {
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;

                if (ltgUnitCost.TextBoxText != "." && ltgUnitCost.TextBoxText != "0.")
                {
                    this.ltgUnitCost.TextBoxText = "0";
                }
            }
            else if ((cost * qty) > maximumTotalCost)
            {
                MessageBox.Show(Globalization.GetMessage(
                                   Utils.Enumerations.ClientExceptionName.Misc_Amt_Exceeds_Max).ToString(),
                                   "Miscellaneous Fees", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NumberFormatInfo objNumberFormat = CultureInfo.CurrentCulture.NumberFormat;

                this.ltgUnitCost.TextBoxText = "0";
            }
        }
    } 
} 
