/*
 * Dialog for adding or editing one consumption tier of a rate detail: tier number, charge,
 * effective date, unit count, an ignore-multiplier flag and a maximum unit count for each of the
 * twelve months. Load takes a FormRateDetail from ELDATOProperty, fills in either Add defaults or
 * the stored values, and asks the rates service whether the detail has been billed. OK, or
 * SaveToDB, runs ValidateData and then IsTierNumberUnique against the table passed in through
 * RateDetail. Only after both pass are the control values copied back into ELDATOProperty and the
 * dialog closed with OK. Editing a billed tier switches the record to Add mode with RateDetailID
 * "0".
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using FormMode_Enum = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class EditConservationByMonthUsageTier : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexForm
    {
        private NordabexLblTxtGrp ltgTierNo;
        private NordabexLblTxtGrp ltgCostPerUnit;
        private NordabexOKCancelBtnGrp btnOkCancel;
        private System.ComponentModel.IContainer components;
        private NordabexLblTxtGrp ltgUnitVolume;
        private NordabexLblDatePicker dtpEffectiveDate;
        private NordabexGroupBox grpConsumptionDetails;
        public NordabexErrorProvider erpRateTier;
        private Validator objValidator ;
        private ToolTip ttptoolTip1;
        /// <summary>
        /// Set in Load when the rates service reports this rate detail as used in a bill.
        /// IsTierNumberUnique reads it to turn an edit of such a tier into an add.
        /// </summary>
        private bool blnUsedInBilling;
        private NordabexGroupBox grpMaxNoOfUnitsPerMonth;
        private bool blnNegativeCost;
        private int intAllocationTypeID;
        private NordabexLblTxtGrp ltgJune;
        private NordabexLblTxtGrp ltgMay;
        private NordabexLblTxtGrp ltgApril;
        private NordabexLblTxtGrp ltgMarch;
        private NordabexLblTxtGrp ltgFebruary;
        private NordabexLblTxtGrp ltgJanuary;
        private NordabexLblTxtGrp ltgDecember;
        private NordabexLblTxtGrp ltgNovember;
        private NordabexLblTxtGrp ltgSeptember;
        private NordabexLblTxtGrp ltgAugust;
        private NordabexLblTxtGrp ltgJuly;
        private NordabexLblTxtGrp ltgOctober;

        RateDetail objRateDetail = new RateDetail();
        /// <summary>
        /// Replaced in Load by the object held in ELDATOProperty. IsTierNumberUnique may change its
        /// FormMode, RateDetailID and the date choice before the form is cloned back.
        /// </summary>
        FormRateDetail objFormRateDetail = new FormRateDetail();
        /// <summary>
        /// Existing tiers used only for the duplicate check. The caller fills it through the
        /// RateDetail setter, with TierNo and EffectiveDate columns, before OK is pressed.
        /// </summary>
        DataTable dtbRateDetail = new DataTable();
        Formatter objFormatter = new Formatter();
        private NordabexCheckBox chkTierMultiplierExcluded;
        public EditConservationByMonthUsageTier()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Esc triggers the group's Cancel button. Its DialogResult is None, so the cancel
            // handler sets the result itself.
            this.CancelButton = this.btnOkCancel.NordabexCancelBtn;
            this.ttptoolTip1 = new ToolTip(this.components);
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpConsumptionDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTierMultiplierExcluded = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgUnitVolume = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.dtpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ltgTierNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCostPerUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.btnOkCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.erpRateTier = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpMaxNoOfUnitsPerMonth = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgOctober = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgDecember = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgNovember = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgSeptember = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgAugust = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgJuly = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgJune = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgMay = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgApril = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgMarch = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgFebruary = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgJanuary = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.grpConsumptionDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpRateTier)).BeginInit();
            this.grpMaxNoOfUnitsPerMonth.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConsumptionDetails
            // 
            this.grpConsumptionDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConsumptionDetails.Controls.Add(this.chkTierMultiplierExcluded);
            this.grpConsumptionDetails.Controls.Add(this.ltgUnitVolume);
            this.grpConsumptionDetails.Controls.Add(this.dtpEffectiveDate);
            this.grpConsumptionDetails.Controls.Add(this.ltgTierNo);
            this.grpConsumptionDetails.Controls.Add(this.ltgCostPerUnit);
            this.grpConsumptionDetails.Location = new System.Drawing.Point(10, 10);
            this.grpConsumptionDetails.Name = "grpConsumptionDetails";
            this.grpConsumptionDetails.Size = new System.Drawing.Size(472, 95);
            this.grpConsumptionDetails.TabIndex = 0;
            this.grpConsumptionDetails.TabStop = false;
            this.grpConsumptionDetails.Tag = "grpConsumptionDetails";
            this.grpConsumptionDetails.Text = "Consumption details";
            // 
            // chkTierMultiplierExcluded
            // 
            this.chkTierMultiplierExcluded.AutoSize = true;
            this.chkTierMultiplierExcluded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTierMultiplierExcluded.Location = new System.Drawing.Point(10, 63);
            this.chkTierMultiplierExcluded.Name = "chkTierMultiplierExcluded";
            this.chkTierMultiplierExcluded.Size = new System.Drawing.Size(169, 18);
            this.chkTierMultiplierExcluded.TabIndex = 4;
            this.chkTierMultiplierExcluded.Text = "IGNORE TIER MULTIPLIER";
            this.chkTierMultiplierExcluded.UseVisualStyleBackColor = false;
            // 
            // ltgUnitVolume
            // 
            this.ltgUnitVolume.CurrencyDecimalDigits = 2;
            this.ltgUnitVolume.IsMandatory = true;
            this.ltgUnitVolume.IsRequired = false;
            this.ltgUnitVolume.LabelTabIndex = 0;
            this.ltgUnitVolume.LabelText = "Number of units:";
            this.ltgUnitVolume.LabelWidth = 84;
            this.ltgUnitVolume.Location = new System.Drawing.Point(317, 20);
            this.ltgUnitVolume.Name = "ltgUnitVolume";
            this.ltgUnitVolume.Precision = ((byte)(15));
            this.ltgUnitVolume.Scale = ((byte)(5));
            this.ltgUnitVolume.Size = new System.Drawing.Size(139, 36);
            this.ltgUnitVolume.TabIndex = 3;
            this.ltgUnitVolume.Tag = "ltgUnitVolume";
            this.ltgUnitVolume.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUnitVolume.TextBoxCausesValidation = true;
            this.ltgUnitVolume.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUnitVolume.TextBoxEnabled = true;
            this.ltgUnitVolume.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUnitVolume.TextBoxHeight = 20;
            this.ltgUnitVolume.TextBoxMaxLength = 16;
            this.ltgUnitVolume.TextBoxMultiline = false;
            this.ltgUnitVolume.TextBoxPasswordChar = '\0';
            this.ltgUnitVolume.TextBoxReadOnly = false;
            this.ltgUnitVolume.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUnitVolume.TextBoxTabIndex = 1;
            this.ltgUnitVolume.TextBoxText = "";
            this.ltgUnitVolume.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgUnitVolume.TextBoxWidth = 139;
            this.ltgUnitVolume.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgUnitVolume.ViewEnabled = false;
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.DatePickerCausesValidation = true;
            this.dtpEffectiveDate.DatePickerEnabled = true;
            this.dtpEffectiveDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerValue = new System.DateTime(2003, 11, 30, 0, 0, 0, 0);
            this.dtpEffectiveDate.DatePickerWidth = 90;
            this.dtpEffectiveDate.IsMandatory = true;
            this.dtpEffectiveDate.IsRequired = false;
            this.dtpEffectiveDate.LabelText = "Effective date:";
            this.dtpEffectiveDate.LabelWidth = 76;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(215, 20);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(90, 36);
            this.dtpEffectiveDate.TabIndex = 2;
            this.dtpEffectiveDate.Tag = "dtpEffectiveDate";
            // 
            // ltgTierNo
            // 
            this.ltgTierNo.CurrencyDecimalDigits = 2;
            this.ltgTierNo.IsMandatory = true;
            this.ltgTierNo.IsRequired = false;
            this.ltgTierNo.LabelTabIndex = 0;
            this.ltgTierNo.LabelText = "Tier no.:";
            this.ltgTierNo.LabelWidth = 46;
            this.ltgTierNo.Location = new System.Drawing.Point(10, 20);
            this.ltgTierNo.Name = "ltgTierNo";
            this.ltgTierNo.Precision = ((byte)(15));
            this.ltgTierNo.Scale = ((byte)(5));
            this.ltgTierNo.Size = new System.Drawing.Size(67, 36);
            this.ltgTierNo.TabIndex = 0;
            this.ltgTierNo.Tag = "ltgTierNo";
            this.ltgTierNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTierNo.TextBoxCausesValidation = true;
            this.ltgTierNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTierNo.TextBoxEnabled = true;
            this.ltgTierNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTierNo.TextBoxHeight = 20;
            this.ltgTierNo.TextBoxMaxLength = 3;
            this.ltgTierNo.TextBoxMultiline = false;
            this.ltgTierNo.TextBoxPasswordChar = '\0';
            this.ltgTierNo.TextBoxReadOnly = false;
            this.ltgTierNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgTierNo.TextBoxTabIndex = 1;
            this.ltgTierNo.TextBoxText = "";
            this.ltgTierNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTierNo.TextBoxWidth = 67;
            this.ltgTierNo.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgTierNo.ViewEnabled = false;
            // 
            // ltgCostPerUnit
            // 
            this.ltgCostPerUnit.CurrencyDecimalDigits = 8;
            this.ltgCostPerUnit.IsMandatory = true;
            this.ltgCostPerUnit.IsRequired = false;
            this.ltgCostPerUnit.LabelTabIndex = 0;
            this.ltgCostPerUnit.LabelText = "Charge:";
            this.ltgCostPerUnit.LabelWidth = 44;
            this.ltgCostPerUnit.Location = new System.Drawing.Point(91, 20);
            this.ltgCostPerUnit.Name = "ltgCostPerUnit";
            this.ltgCostPerUnit.Precision = ((byte)(18));
            this.ltgCostPerUnit.Scale = ((byte)(8));
            this.ltgCostPerUnit.Size = new System.Drawing.Size(110, 36);
            this.ltgCostPerUnit.TabIndex = 1;
            this.ltgCostPerUnit.Tag = "ltgCharge";
            this.ltgCostPerUnit.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCostPerUnit.TextBoxCausesValidation = true;
            this.ltgCostPerUnit.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCostPerUnit.TextBoxEnabled = true;
            this.ltgCostPerUnit.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCostPerUnit.TextBoxHeight = 20;
            this.ltgCostPerUnit.TextBoxMaxLength = 19;
            this.ltgCostPerUnit.TextBoxMultiline = false;
            this.ltgCostPerUnit.TextBoxPasswordChar = '\0';
            this.ltgCostPerUnit.TextBoxReadOnly = false;
            this.ltgCostPerUnit.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCostPerUnit.TextBoxTabIndex = 1;
            this.ltgCostPerUnit.TextBoxText = "";
            this.ltgCostPerUnit.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCostPerUnit.TextBoxWidth = 110;
            this.ltgCostPerUnit.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgCostPerUnit.ViewEnabled = false;
            // 
            // btnOkCancel
            // 
            this.btnOkCancel.CancelBtnCausesValidation = true;
            this.btnOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOkCancel.CancelBtnEnabled = true;
            this.btnOkCancel.CancelBtnTag = "NordabexCancelBtn";
            this.btnOkCancel.CancelBtnText = "Cancel";
            this.btnOkCancel.CancelBtnVisible = true;
            this.btnOkCancel.Location = new System.Drawing.Point(327, 309);
            this.btnOkCancel.Name = "btnOkCancel";
            this.btnOkCancel.OKBtnCausesValidation = true;
            this.btnOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOkCancel.OKBtnEnabled = false;
            this.btnOkCancel.OKBtnTag = "NordabexOKBtn";
            this.btnOkCancel.OKBtnText = "OK";
            this.btnOkCancel.Size = new System.Drawing.Size(155, 23);
            this.btnOkCancel.TabIndex = 2;
            this.btnOkCancel.Tag = "btnOkCancel";
            this.btnOkCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            this.btnOkCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.btnOkCancel_OKClicked);
            // 
            // erpRateTier
            // 
            this.erpRateTier.ContainerControl = this;
            // 
            // grpMaxNoOfUnitsPerMonth
            // 
            this.grpMaxNoOfUnitsPerMonth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgOctober);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgDecember);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgNovember);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgSeptember);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgAugust);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgJuly);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgJune);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgMay);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgApril);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgMarch);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgFebruary);
            this.grpMaxNoOfUnitsPerMonth.Controls.Add(this.ltgJanuary);
            this.grpMaxNoOfUnitsPerMonth.Location = new System.Drawing.Point(10, 111);
            this.grpMaxNoOfUnitsPerMonth.Name = "grpMaxNoOfUnitsPerMonth";
            this.grpMaxNoOfUnitsPerMonth.Size = new System.Drawing.Size(472, 192);
            this.grpMaxNoOfUnitsPerMonth.TabIndex = 1;
            this.grpMaxNoOfUnitsPerMonth.TabStop = false;
            this.grpMaxNoOfUnitsPerMonth.Tag = "grpMaxNoOfUnitsPerMonth";
            this.grpMaxNoOfUnitsPerMonth.Text = "Maximum No. of Units Per Month";
            // 
            // ltgOctober
            // 
            this.ltgOctober.CurrencyDecimalDigits = 2;
            this.ltgOctober.IsMandatory = true;
            this.ltgOctober.IsRequired = false;
            this.ltgOctober.LabelTabIndex = 0;
            this.ltgOctober.LabelText = "October:";
            this.ltgOctober.LabelWidth = 48;
            this.ltgOctober.Location = new System.Drawing.Point(10, 139);
            this.ltgOctober.Name = "ltgOctober";
            this.ltgOctober.Precision = ((byte)(15));
            this.ltgOctober.Scale = ((byte)(5));
            this.ltgOctober.Size = new System.Drawing.Size(139, 36);
            this.ltgOctober.TabIndex = 9;
            this.ltgOctober.Tag = "ltgOctober";
            this.ltgOctober.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgOctober.TextBoxCausesValidation = true;
            this.ltgOctober.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgOctober.TextBoxEnabled = true;
            this.ltgOctober.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgOctober.TextBoxHeight = 20;
            this.ltgOctober.TextBoxMaxLength = 16;
            this.ltgOctober.TextBoxMultiline = false;
            this.ltgOctober.TextBoxPasswordChar = '\0';
            this.ltgOctober.TextBoxReadOnly = false;
            this.ltgOctober.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgOctober.TextBoxTabIndex = 1;
            this.ltgOctober.TextBoxText = "";
            this.ltgOctober.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgOctober.TextBoxWidth = 139;
            this.ltgOctober.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgOctober.ViewEnabled = false;
            // 
            // ltgDecember
            // 
            this.ltgDecember.CurrencyDecimalDigits = 2;
            this.ltgDecember.IsMandatory = true;
            this.ltgDecember.IsRequired = false;
            this.ltgDecember.LabelTabIndex = 0;
            this.ltgDecember.LabelText = "December:";
            this.ltgDecember.LabelWidth = 59;
            this.ltgDecember.Location = new System.Drawing.Point(317, 140);
            this.ltgDecember.Name = "ltgDecember";
            this.ltgDecember.Precision = ((byte)(15));
            this.ltgDecember.Scale = ((byte)(5));
            this.ltgDecember.Size = new System.Drawing.Size(139, 36);
            this.ltgDecember.TabIndex = 11;
            this.ltgDecember.Tag = "ltgDecember";
            this.ltgDecember.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDecember.TextBoxCausesValidation = true;
            this.ltgDecember.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDecember.TextBoxEnabled = true;
            this.ltgDecember.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDecember.TextBoxHeight = 20;
            this.ltgDecember.TextBoxMaxLength = 16;
            this.ltgDecember.TextBoxMultiline = false;
            this.ltgDecember.TextBoxPasswordChar = '\0';
            this.ltgDecember.TextBoxReadOnly = false;
            this.ltgDecember.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDecember.TextBoxTabIndex = 1;
            this.ltgDecember.TextBoxText = "";
            this.ltgDecember.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgDecember.TextBoxWidth = 139;
            this.ltgDecember.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgDecember.ViewEnabled = false;
            // 
            // ltgNovember
            // 
            this.ltgNovember.CurrencyDecimalDigits = 2;
            this.ltgNovember.IsMandatory = true;
            this.ltgNovember.IsRequired = false;
            this.ltgNovember.LabelTabIndex = 0;
            this.ltgNovember.LabelText = "November:";
            this.ltgNovember.LabelWidth = 59;
            this.ltgNovember.Location = new System.Drawing.Point(164, 140);
            this.ltgNovember.Name = "ltgNovember";
            this.ltgNovember.Precision = ((byte)(15));
            this.ltgNovember.Scale = ((byte)(5));
            this.ltgNovember.Size = new System.Drawing.Size(139, 36);
            this.ltgNovember.TabIndex = 10;
            this.ltgNovember.Tag = "ltgNovember";
            this.ltgNovember.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgNovember.TextBoxCausesValidation = true;
            this.ltgNovember.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgNovember.TextBoxEnabled = true;
            this.ltgNovember.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgNovember.TextBoxHeight = 20;
            this.ltgNovember.TextBoxMaxLength = 16;
            this.ltgNovember.TextBoxMultiline = false;
            this.ltgNovember.TextBoxPasswordChar = '\0';
            this.ltgNovember.TextBoxReadOnly = false;
            this.ltgNovember.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgNovember.TextBoxTabIndex = 1;
            this.ltgNovember.TextBoxText = "";
            this.ltgNovember.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgNovember.TextBoxWidth = 139;
            this.ltgNovember.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgNovember.ViewEnabled = false;
            // 
            // ltgSeptember
            // 
            this.ltgSeptember.CurrencyDecimalDigits = 2;
            this.ltgSeptember.IsMandatory = true;
            this.ltgSeptember.IsRequired = false;
            this.ltgSeptember.LabelTabIndex = 0;
            this.ltgSeptember.LabelText = "September:";
            this.ltgSeptember.LabelWidth = 61;
            this.ltgSeptember.Location = new System.Drawing.Point(317, 100);
            this.ltgSeptember.Name = "ltgSeptember";
            this.ltgSeptember.Precision = ((byte)(15));
            this.ltgSeptember.Scale = ((byte)(5));
            this.ltgSeptember.Size = new System.Drawing.Size(139, 36);
            this.ltgSeptember.TabIndex = 8;
            this.ltgSeptember.Tag = "ltgSeptember";
            this.ltgSeptember.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgSeptember.TextBoxCausesValidation = true;
            this.ltgSeptember.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgSeptember.TextBoxEnabled = true;
            this.ltgSeptember.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgSeptember.TextBoxHeight = 20;
            this.ltgSeptember.TextBoxMaxLength = 16;
            this.ltgSeptember.TextBoxMultiline = false;
            this.ltgSeptember.TextBoxPasswordChar = '\0';
            this.ltgSeptember.TextBoxReadOnly = false;
            this.ltgSeptember.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgSeptember.TextBoxTabIndex = 1;
            this.ltgSeptember.TextBoxText = "";
            this.ltgSeptember.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgSeptember.TextBoxWidth = 139;
            this.ltgSeptember.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgSeptember.ViewEnabled = false;
            // 
            // ltgAugust
            // 
            this.ltgAugust.CurrencyDecimalDigits = 2;
            this.ltgAugust.IsMandatory = true;
            this.ltgAugust.IsRequired = false;
            this.ltgAugust.LabelTabIndex = 0;
            this.ltgAugust.LabelText = "August:";
            this.ltgAugust.LabelWidth = 43;
            this.ltgAugust.Location = new System.Drawing.Point(164, 100);
            this.ltgAugust.Name = "ltgAugust";
            this.ltgAugust.Precision = ((byte)(15));
            this.ltgAugust.Scale = ((byte)(5));
            this.ltgAugust.Size = new System.Drawing.Size(139, 36);
            this.ltgAugust.TabIndex = 7;
            this.ltgAugust.Tag = "ltgAugust";
            this.ltgAugust.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAugust.TextBoxCausesValidation = true;
            this.ltgAugust.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAugust.TextBoxEnabled = true;
            this.ltgAugust.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAugust.TextBoxHeight = 20;
            this.ltgAugust.TextBoxMaxLength = 16;
            this.ltgAugust.TextBoxMultiline = false;
            this.ltgAugust.TextBoxPasswordChar = '\0';
            this.ltgAugust.TextBoxReadOnly = false;
            this.ltgAugust.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAugust.TextBoxTabIndex = 1;
            this.ltgAugust.TextBoxText = "";
            this.ltgAugust.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAugust.TextBoxWidth = 139;
            this.ltgAugust.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgAugust.ViewEnabled = false;
            // 
            // ltgJuly
            // 
            this.ltgJuly.CurrencyDecimalDigits = 2;
            this.ltgJuly.IsMandatory = true;
            this.ltgJuly.IsRequired = false;
            this.ltgJuly.LabelTabIndex = 0;
            this.ltgJuly.LabelText = "July:";
            this.ltgJuly.LabelWidth = 28;
            this.ltgJuly.Location = new System.Drawing.Point(10, 100);
            this.ltgJuly.Name = "ltgJuly";
            this.ltgJuly.Precision = ((byte)(15));
            this.ltgJuly.Scale = ((byte)(5));
            this.ltgJuly.Size = new System.Drawing.Size(139, 36);
            this.ltgJuly.TabIndex = 6;
            this.ltgJuly.Tag = "ltgJuly";
            this.ltgJuly.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgJuly.TextBoxCausesValidation = true;
            this.ltgJuly.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgJuly.TextBoxEnabled = true;
            this.ltgJuly.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgJuly.TextBoxHeight = 20;
            this.ltgJuly.TextBoxMaxLength = 16;
            this.ltgJuly.TextBoxMultiline = false;
            this.ltgJuly.TextBoxPasswordChar = '\0';
            this.ltgJuly.TextBoxReadOnly = false;
            this.ltgJuly.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgJuly.TextBoxTabIndex = 1;
            this.ltgJuly.TextBoxText = "";
            this.ltgJuly.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgJuly.TextBoxWidth = 139;
            this.ltgJuly.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgJuly.ViewEnabled = false;
            // 
            // ltgJune
            // 
            this.ltgJune.CurrencyDecimalDigits = 2;
            this.ltgJune.IsMandatory = true;
            this.ltgJune.IsRequired = false;
            this.ltgJune.LabelTabIndex = 0;
            this.ltgJune.LabelText = "June:";
            this.ltgJune.LabelWidth = 33;
            this.ltgJune.Location = new System.Drawing.Point(317, 60);
            this.ltgJune.Name = "ltgJune";
            this.ltgJune.Precision = ((byte)(15));
            this.ltgJune.Scale = ((byte)(5));
            this.ltgJune.Size = new System.Drawing.Size(139, 36);
            this.ltgJune.TabIndex = 5;
            this.ltgJune.Tag = "ltgJune";
            this.ltgJune.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgJune.TextBoxCausesValidation = true;
            this.ltgJune.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgJune.TextBoxEnabled = true;
            this.ltgJune.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgJune.TextBoxHeight = 20;
            this.ltgJune.TextBoxMaxLength = 16;
            this.ltgJune.TextBoxMultiline = false;
            this.ltgJune.TextBoxPasswordChar = '\0';
            this.ltgJune.TextBoxReadOnly = false;
            this.ltgJune.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgJune.TextBoxTabIndex = 1;
            this.ltgJune.TextBoxText = "";
            this.ltgJune.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgJune.TextBoxWidth = 139;
            this.ltgJune.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgJune.ViewEnabled = false;
            // 
            // ltgMay
            // 
            this.ltgMay.CurrencyDecimalDigits = 2;
            this.ltgMay.IsMandatory = true;
            this.ltgMay.IsRequired = false;
            this.ltgMay.LabelTabIndex = 0;
            this.ltgMay.LabelText = "May:";
            this.ltgMay.LabelWidth = 30;
            this.ltgMay.Location = new System.Drawing.Point(164, 60);
            this.ltgMay.Name = "ltgMay";
            this.ltgMay.Precision = ((byte)(15));
            this.ltgMay.Scale = ((byte)(5));
            this.ltgMay.Size = new System.Drawing.Size(139, 36);
            this.ltgMay.TabIndex = 4;
            this.ltgMay.Tag = "ltgMay";
            this.ltgMay.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMay.TextBoxCausesValidation = true;
            this.ltgMay.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMay.TextBoxEnabled = true;
            this.ltgMay.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMay.TextBoxHeight = 20;
            this.ltgMay.TextBoxMaxLength = 16;
            this.ltgMay.TextBoxMultiline = false;
            this.ltgMay.TextBoxPasswordChar = '\0';
            this.ltgMay.TextBoxReadOnly = false;
            this.ltgMay.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMay.TextBoxTabIndex = 1;
            this.ltgMay.TextBoxText = "";
            this.ltgMay.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMay.TextBoxWidth = 139;
            this.ltgMay.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgMay.ViewEnabled = false;
            // 
            // ltgApril
            // 
            this.ltgApril.CurrencyDecimalDigits = 2;
            this.ltgApril.IsMandatory = true;
            this.ltgApril.IsRequired = false;
            this.ltgApril.LabelTabIndex = 0;
            this.ltgApril.LabelText = "April:";
            this.ltgApril.LabelWidth = 30;
            this.ltgApril.Location = new System.Drawing.Point(10, 60);
            this.ltgApril.Name = "ltgApril";
            this.ltgApril.Precision = ((byte)(15));
            this.ltgApril.Scale = ((byte)(5));
            this.ltgApril.Size = new System.Drawing.Size(139, 36);
            this.ltgApril.TabIndex = 3;
            this.ltgApril.Tag = "ltgApril";
            this.ltgApril.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgApril.TextBoxCausesValidation = true;
            this.ltgApril.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgApril.TextBoxEnabled = true;
            this.ltgApril.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgApril.TextBoxHeight = 20;
            this.ltgApril.TextBoxMaxLength = 16;
            this.ltgApril.TextBoxMultiline = false;
            this.ltgApril.TextBoxPasswordChar = '\0';
            this.ltgApril.TextBoxReadOnly = false;
            this.ltgApril.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgApril.TextBoxTabIndex = 1;
            this.ltgApril.TextBoxText = "";
            this.ltgApril.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgApril.TextBoxWidth = 139;
            this.ltgApril.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgApril.ViewEnabled = false;
            // 
            // ltgMarch
            // 
            this.ltgMarch.CurrencyDecimalDigits = 2;
            this.ltgMarch.IsMandatory = true;
            this.ltgMarch.IsRequired = false;
            this.ltgMarch.LabelTabIndex = 0;
            this.ltgMarch.LabelText = "March:";
            this.ltgMarch.LabelWidth = 40;
            this.ltgMarch.Location = new System.Drawing.Point(317, 19);
            this.ltgMarch.Name = "ltgMarch";
            this.ltgMarch.Precision = ((byte)(15));
            this.ltgMarch.Scale = ((byte)(5));
            this.ltgMarch.Size = new System.Drawing.Size(139, 36);
            this.ltgMarch.TabIndex = 2;
            this.ltgMarch.Tag = "ltgMarch";
            this.ltgMarch.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMarch.TextBoxCausesValidation = true;
            this.ltgMarch.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMarch.TextBoxEnabled = true;
            this.ltgMarch.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMarch.TextBoxHeight = 20;
            this.ltgMarch.TextBoxMaxLength = 16;
            this.ltgMarch.TextBoxMultiline = false;
            this.ltgMarch.TextBoxPasswordChar = '\0';
            this.ltgMarch.TextBoxReadOnly = false;
            this.ltgMarch.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMarch.TextBoxTabIndex = 1;
            this.ltgMarch.TextBoxText = "";
            this.ltgMarch.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMarch.TextBoxWidth = 139;
            this.ltgMarch.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgMarch.ViewEnabled = false;
            // 
            // ltgFebruary
            // 
            this.ltgFebruary.CurrencyDecimalDigits = 2;
            this.ltgFebruary.IsMandatory = true;
            this.ltgFebruary.IsRequired = false;
            this.ltgFebruary.LabelTabIndex = 0;
            this.ltgFebruary.LabelText = "February:";
            this.ltgFebruary.LabelWidth = 51;
            this.ltgFebruary.Location = new System.Drawing.Point(164, 19);
            this.ltgFebruary.Name = "ltgFebruary";
            this.ltgFebruary.Precision = ((byte)(15));
            this.ltgFebruary.Scale = ((byte)(5));
            this.ltgFebruary.Size = new System.Drawing.Size(139, 36);
            this.ltgFebruary.TabIndex = 1;
            this.ltgFebruary.Tag = "ltgFebruary";
            this.ltgFebruary.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFebruary.TextBoxCausesValidation = true;
            this.ltgFebruary.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFebruary.TextBoxEnabled = true;
            this.ltgFebruary.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFebruary.TextBoxHeight = 20;
            this.ltgFebruary.TextBoxMaxLength = 16;
            this.ltgFebruary.TextBoxMultiline = false;
            this.ltgFebruary.TextBoxPasswordChar = '\0';
            this.ltgFebruary.TextBoxReadOnly = false;
            this.ltgFebruary.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFebruary.TextBoxTabIndex = 1;
            this.ltgFebruary.TextBoxText = "";
            this.ltgFebruary.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFebruary.TextBoxWidth = 139;
            this.ltgFebruary.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgFebruary.ViewEnabled = false;
            // 
            // ltgJanuary
            // 
            this.ltgJanuary.CurrencyDecimalDigits = 2;
            this.ltgJanuary.IsMandatory = true;
            this.ltgJanuary.IsRequired = false;
            this.ltgJanuary.LabelTabIndex = 0;
            this.ltgJanuary.LabelText = "January:";
            this.ltgJanuary.LabelWidth = 47;
            this.ltgJanuary.Location = new System.Drawing.Point(10, 19);
            this.ltgJanuary.Name = "ltgJanuary";
            this.ltgJanuary.Precision = ((byte)(15));
            this.ltgJanuary.Scale = ((byte)(5));
            this.ltgJanuary.Size = new System.Drawing.Size(139, 36);
            this.ltgJanuary.TabIndex = 0;
            this.ltgJanuary.Tag = "ltgJanuary";
            this.ltgJanuary.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgJanuary.TextBoxCausesValidation = true;
            this.ltgJanuary.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgJanuary.TextBoxEnabled = true;
            this.ltgJanuary.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgJanuary.TextBoxHeight = 20;
            this.ltgJanuary.TextBoxMaxLength = 16;
            this.ltgJanuary.TextBoxMultiline = false;
            this.ltgJanuary.TextBoxPasswordChar = '\0';
            this.ltgJanuary.TextBoxReadOnly = false;
            this.ltgJanuary.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgJanuary.TextBoxTabIndex = 1;
            this.ltgJanuary.TextBoxText = "";
            this.ltgJanuary.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgJanuary.TextBoxWidth = 139;
            this.ltgJanuary.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgJanuary.ViewEnabled = false;
            // 
            // EditConservationByMonthUsageTier
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(494, 344);
            this.Controls.Add(this.grpMaxNoOfUnitsPerMonth);
            this.Controls.Add(this.btnOkCancel);
            this.Controls.Add(this.grpConsumptionDetails);
            this.Name = "EditConservationByMonthUsageTier";
            this.Tag = "frmEditUsageTier";
            this.Text = "Add/Edit Consumption Tier by Month";
            this.Load += new System.EventHandler(this.UsageTier_Load);
            this.grpConsumptionDetails.ResumeLayout(false);
            this.grpConsumptionDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpRateTier)).EndInit();
            this.grpMaxNoOfUnitsPerMonth.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public bool AllowNegativeCost
        {
            get
            {
                return blnNegativeCost;
            }
            set 
            {
                blnNegativeCost = value;
            }
        }

        public int AllocationTypeID
        {
            get
            {
                return intAllocationTypeID;
            }
            set
            {
                intAllocationTypeID = value;
            }
        }

        private void UsageTier_Load(object sender, System.EventArgs e)
        {
            try
            {

                Globalization.GetCaptions(this);
                // Named FormMode, this local holds the numeric Edit code and hides the type name
                // for the rest of the method, so FormMode.ToString() below yields that code as a
                // string.
                int FormMode = (int)FormMode_Enum.Edit;
                objFormRateDetail = (FormRateDetail)ELDATOProperty;
                // A new tier keeps this date. In Edit mode PopulateForm may replace it.
                dtpEffectiveDate.DatePickerValue = DateTime.Parse("1990/01/01");

                // Zero fails the IsGreaterThanZero check, so a new tier cannot be saved until a unit
                // count is entered.
                ltgUnitVolume.NordabexTextBox.Text = "0.00000";

                // Runs before PopulateForm, so in Edit mode the stored month values overwrite
                // anything set here.
                SetMonthsDefaultValues();
                // NumberStyles.Currency in ValidateData also accepts a sign, so a negative charge
                // gets through both the text box and the parse check.
                ltgCostPerUnit.NordabexTextBox.AllowNegative = true;

                // A RateDetailID that is not numeric makes Convert.ToInt32 throw. The general
                // handler below then shows the error, and the rest of Load is skipped.
                DataTable dttRateDetailTier = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IRates, DataTable>((NORDABEX.UMS.Interfaces.IRates objRatesInBill) =>
                {
                    return (objRatesInBill).TierUseInBill(Convert.ToInt32(objFormRateDetail.RateDetailID));
                });


                // Stored values are copied into the controls only when the record's mode string
                // matches the Edit code. In Add mode the defaults set above stay.
                if (objFormRateDetail.FormMode == FormMode.ToString())
                {
                    //Set Form with Formmode and FormProperties
                    this.objFormatter.PopulateForm(objFormRateDetail, this);

                }

                // Counts as billed only when a first row comes back with a RateDetailID other than
                // "0". A null or empty table leaves the flag false.
                if (dttRateDetailTier != null && dttRateDetailTier.Rows.Count > 0 && dttRateDetailTier.Rows[0]["RateDetailID"].ToString() != "0")
                {
                    blnUsedInBilling = true;
                }

                // Done last, after every value set by code above, so the form opens unchanged and
                // OK stays disabled.
                btnOkCancel.OKBtnEnabled = false;
                blnTextChanged = false;
            }
            catch (ExceptionManager.FacadeException eFacade)
            {
                MessageBox.Show(this, eFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void SetMonthsDefaultValues()
        {
            int iFormMode = (int)FormMode_Enum.Add;
            // Only in Add mode. 9999999999.99999 has ten integer and five decimal digits, the
            // largest value the month fields' precision 15 and scale 5 allow, and it is 16
            // characters, their maximum length.
            if (objFormRateDetail.FormMode == iFormMode.ToString())
            {
                this.ltgJanuary.NordabexTextBox.Text = "9999999999.99999";
                this.ltgFebruary.NordabexTextBox.Text = "9999999999.99999";
                this.ltgMarch.NordabexTextBox.Text = "9999999999.99999";
                this.ltgApril.NordabexTextBox.Text = "9999999999.99999";
                this.ltgMay.NordabexTextBox.Text = "9999999999.99999";
                this.ltgJune.NordabexTextBox.Text = "9999999999.99999";
                this.ltgJuly.NordabexTextBox.Text = "9999999999.99999";
                this.ltgAugust.NordabexTextBox.Text = "9999999999.99999";
                this.ltgSeptember.NordabexTextBox.Text = "9999999999.99999";
                this.ltgOctober.NordabexTextBox.Text = "9999999999.99999";
                this.ltgNovember.NordabexTextBox.Text = "9999999999.99999";
                this.ltgDecember.NordabexTextBox.Text = "9999999999.99999";
            }
        }

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            // Set before Close so the caller sees Cancel even though the button carries no
            // DialogResult.
            base.DialogResult = DialogResult.Cancel;
            // ELDATOProperty is cleared only when nothing changed. After changes it is left in place.
            if (!blnTextChanged)
                base.ELDATOProperty = null;
            this.Close();
        }

        private void btnOkCancel_OKClicked()
        {
            // Uniqueness is checked only after validation passes. Both failures show the same
            // generic validation message, and the specific reason is left on the error provider.
            if (this.ValidateData() == true)
            {
                // This call can change objFormRateDetail and the effective date before the clone
                // below, so billed edits leave with Add mode and RateDetailID "0".
                if (this.IsTierNumberUnique() == true)
                {
                    try
                    {
                        //Clone form Properties to ELDATOProperties
                        this.objFormatter.CloneFormToFormProperty(this, (object)ELDATOProperty);
                        //Clear TextChange
                        this.blnTextChanged = false;
                        //Set DialogResult and Close Form
                        base.DialogResult = DialogResult.OK;
                        // Form values are copied into ELDATOProperty before the dialog closes with
                        // OK.
                        this.Close();

                    }
                    catch (ExceptionManager.FacadeException eFacade)
                    {
                        MessageBox.Show(this, CustomMessage.Get(eFacade, this.erpRateTier, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private  bool ValidateData()
        {
            try
            {
                // A fresh Validator each call, so ValidationStatus reflects only this round of
                // checks.
                objValidator = new Validator(this.erpRateTier);

                // Only these three controls are cleared here.
                this.erpRateTier.SetError(ltgCostPerUnit, "");
                this.erpRateTier.SetError(ltgTierNo, "");
                this.erpRateTier.SetError(ltgUnitVolume, "");

                // The text box takes up to three digits, so this range check rejects entries from
                // 256 to 999 as well as 0.
                objValidator.IsValid(this.ltgTierNo, "1", "255", Utils.Enumerations.ValidMethods.IsWithInRange);
            
                objValidator.IsValid(this.ltgUnitVolume, Utils.Enumerations.ValidMethods.IsMandatory);

                objValidator.IsValid(this.ltgJanuary, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgFebruary, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgMarch, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgApril, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgMay, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgJune, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgJuly, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgAugust, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgSeptember, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgOctober, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgNovember, Utils.Enumerations.ValidMethods.IsMandatory);
                objValidator.IsValid(this.ltgDecember, Utils.Enumerations.ValidMethods.IsMandatory);

                // The greater-than-zero checks run only when ValidationStatus is still true after
                // the range and mandatory checks. An empty field therefore reports "mandatory"
                // rather than a zero error.
                if (objValidator.ValidationStatus == true)
                {

                    objValidator.IsValid(this.ltgUnitVolume, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgJanuary, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgFebruary, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgMarch, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgApril, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgMay, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgJune, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgJuly, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgAugust, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgSeptember, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgOctober, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgNovember, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                    objValidator.IsValid(this.ltgDecember, Utils.Enumerations.ValidMethods.IsGreaterThanZero);
                }

                // The charge is parsed only to test it, and the result is discarded. In an en-US
                // culture "$1,234.50" and "-2.5" pass, while "12abc" fails.
                if (this.ltgCostPerUnit.TextBoxText.Trim().Length > 0)
                {
                    System.Globalization.NumberFormatInfo nfiCurrent = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                    try
                    {
                        decimal.Parse(this.ltgCostPerUnit.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency, nfiCurrent);
                    }
                    catch
                    {
                        this.erpRateTier.SetError(this.ltgCostPerUnit, Globalization.GetMessage(ClientExceptionName.cfnInvalidCharge));
                        // Returns early without consulting the validator, so a bad charge alone
                        // fails the form even if every other check passed.
                        return false;
                    }
                }
                else
                    objValidator.IsValid(this.ltgCostPerUnit, Utils.Enumerations.ValidMethods.IsMandatory);

            }
            catch (ExceptionManager.FacadeException eFacade)
            {
                MessageBox.Show(this, eFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // Also reached after an exception in the checks above has been shown to the user.
            return objValidator.ValidationStatus;
        }

        private bool IsTierNumberUnique()
        {
            string strFormMode = "";
            // An empty tier number is never unique. In practice ValidateData rejects it first.
            if (this.ltgTierNo.TextBoxText!= "")
            {
                strFormMode = (Convert.ToInt32(FormMode_Enum.Edit)).ToString();
                if ((objFormRateDetail.FormMode == strFormMode.ToString()) &&
                    (blnUsedInBilling == true))
                {
                    // Only for an edit of a billed tier whose date is unchanged. Confirming the
                    // prompt moves the date to today.
                    if ((DateTime.Parse(objFormRateDetail.EffectiveDate) == dtpEffectiveDate.DatePickerValue) &&
                        (DialogResult.OK == MessageBox.Show(this, Globalization.GetMessage(
                        ClientExceptionName.cfnCannotModifiedDetailEntry), this.Text,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information)))
                    {
                        dtpEffectiveDate.DatePickerValue = DateTime.Today;
                    }
                    // Runs whatever the user answered. If they cancelled, the date stays as
                    // stored, and the Add check below can find that same tier. For example, tier 2
                    // at its stored date is rejected as existing when dtbRateDetail holds the
                    // original row.
                    objFormRateDetail.FormMode = ((int)FormMode_Enum.Add).ToString();
                    objFormRateDetail.RateDetailID = "0";
                }
                // The tier text goes into the filter unquoted, and the date in the current
                // culture's default format. Tier 3, for example, gives "TierNo = 3 AND
                // EffectiveDate = '<date text>'".
                DataRow[] drwTierInDetail =
                    dtbRateDetail.Select("TierNo = " + this.ltgTierNo.TextBoxText + " AND  EffectiveDate = '" + this.dtpEffectiveDate.DatePickerValue.ToString() + "'");
                // In Add mode any matching row means the tier and date pair is taken.
                if ((objFormRateDetail.FormMode == ((int)FormMode_Enum.Add).ToString()) &&
                    drwTierInDetail.Length > 0)
                {
                    this.erpRateTier.SetError(this.ltgTierNo, Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.cfnExist.ToString()));
                    ltgTierNo.Focus();
                    return false;
                }
                else if (objFormRateDetail.FormMode == ((int)FormMode_Enum.Edit).ToString())
                {
                    // In Edit mode the table is searched only when the tier number or date differs
                    // from the stored record. An unchanged key would otherwise match the row being
                    // edited.
                    if ((objFormRateDetail.TierNo != this.ltgTierNo.TextBoxText.ToString()) ||
                        (DateTime.Parse(objFormRateDetail.EffectiveDate) !=
                        this.dtpEffectiveDate.DatePickerValue))
                    {
                        if (drwTierInDetail.Length > 0)
                        {
                            this.erpRateTier.SetError(this.ltgTierNo, Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.cfnExist.ToString()));
                            ltgTierNo.Focus();
                            return false;
                        }
                        else
                            return true;
                    }
                    else
                        return true;
                }
                else
                    return true;
                
            }
            else
                return false;
        }

        /// <summary>
        /// The form's save hook follows the same path as pressing OK. This handler catches only
        /// exceptions that escape the OK handler's own catches.
        /// </summary>
        protected override void SaveToDB() 
        {
            try
            {
                this.btnOkCancel_OKClicked();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Database), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

           
        }

        /// <summary>
        /// Write-only. It replaces the table IsTierNumberUnique searches, and has to be set before
        /// the dialog's OK is used.
        /// </summary>
        public DataTable RateDetail
        {
            set
            {
                dtbRateDetail = value;
            }
        }
    }
}
