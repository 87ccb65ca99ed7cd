/*
 * Adds a "Prorate & Estimate" tab to the rate editing form. The tab holds three prorate combos and
 * two matching groups, one for regular bills and one for final bills, each with an estimate
 * option, a no-estimate option, a date range, a prior-months box and a fixed-usage box.
 * PreLoadData fills every combo from one remote DataSet, disables the dependent inputs and records
 * a view-only flag. FormLoad then either copies the stored dates into the pickers (update or
 * clone) or seeds default IDs and rebuilds the date columns (add). The selection handlers show or
 * enable dependent inputs by option value, and IsValidData writes the picker dates back into row 0
 * of RateSource.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class EditRateBaseEstimateForm : EditRateBaseForm
    {
        #region " C#-Generated Code "

        /// <summary>
        /// InitializeComponent must run first because it creates the pickers. The four Today
        /// assignments then replace the fixed timestamp the designer wrote into each picker.
        /// </summary>
        public EditRateBaseEstimateForm()
            : base()
        {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // Initialize User-Controls
            this.ldpFinalDateFromEx.DatePickerValue = DateTime.Today;
            this.ldpFinalDateToEx.DatePickerValue = DateTime.Today;
            this.ldpRegularDateFromEx.DatePickerValue = DateTime.Today;
            this.ldpRegularDateToEx.DatePickerValue = DateTime.Today;
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose runs whether disposing is true or false; only the component container
            // is released conditionally.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        protected FWK.UI.TabPage.NordabexTabPage tpEstimate;
        protected FWK.UI.GroupBox.NordabexGroupBox grpProrate;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgProrateFirstID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgProrateRegularID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgProrateFinalID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFinalEstimateOptionID;
        /// <summary>
        /// The selection handler only changes this picker's visibility. No code in this class
        /// enables or disables it, unlike its To partner.
        /// </summary>
        protected FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFinalDateFromEx;
        /// <summary>
        /// Set up to compare against ldpFinalDateFromEx with GreaterThanEqualTo, and the From
        /// picker uses LessThanEqualTo, so the pair describes one ordered range.
        /// </summary>
        protected FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFinalDateToEx;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFinalNoEstimateOptionID;
        /// <summary>
        /// Decimal input with precision 15, scale 5 and a minimum of 1. It is shown and made
        /// mandatory only when no-estimate option 2 is selected.
        /// </summary>
        protected FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgFinalNoEstimateFixedUsage;
        /// <summary>
        /// Integer input limited to 1..12 by the designer. It is shown and made mandatory only for
        /// estimate option 3.
        /// </summary>
        protected FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgFinalPriorMonths;
        protected FWK.UI.GroupBox.NordabexGroupBox grpFinalEstimate;
        protected FWK.UI.GroupBox.NordabexGroupBox grpRegularEstimate;
        protected FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgRegularNoEstimateFixedUsage;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRegularNoEstimateOptionID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpRegularDateToEx;
        protected FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpRegularDateFromEx;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRegularEstimateOptionID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgRegularPriorMonths;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpEstimate = new FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFinalEstimate = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgFinalPriorMonths = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgFinalNoEstimateFixedUsage = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.lcgFinalNoEstimateOptionID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpFinalDateToEx = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFinalDateFromEx = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgFinalEstimateOptionID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpProrate = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgProrateFinalID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgProrateRegularID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgProrateFirstID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpRegularEstimate = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgRegularPriorMonths = new FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgRegularNoEstimateFixedUsage = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.lcgRegularNoEstimateOptionID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ldpRegularDateToEx = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpRegularDateFromEx = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgRegularEstimateOptionID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpcEditOccupancyRate.SuspendLayout();
            this.tpEstimate.SuspendLayout();
            this.grpFinalEstimate.SuspendLayout();
            this.grpProrate.SuspendLayout();
            this.grpRegularEstimate.SuspendLayout();
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgRateTypeID.Name = "lcgRateTypeID";
            // 
            // tpcEditOccupancyRate
            // 
            this.tpcEditOccupancyRate.Controls.Add(this.tpEstimate);
            this.tpcEditOccupancyRate.Name = "tpcEditOccupancyRate";
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpEstimate, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcEditOccupancyRate.Controls.SetChildIndex(this.tpGeneral, 0);
            this.tpGeneral.Name = "tpGeneral";
            this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
            this.btnSave.Name = "btnSave";
            this.grpRateDetails.Name = "grpRateDetails";
            this.ltgRateCode.Name = "ltgRateCode";
            this.chkIsActive.Name = "chkIsActive";
            this.ltgRate.Name = "ltgRate";
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
            this.btnGLLookup.Name = "btnGLLookup";
            this.grpFees.Name = "grpFees";
            this.grpTaxes.Name = "grpTaxes";
            this.lcgDiscountID.Name = "lcgDiscountID";
            this.lcgLienCodeID.Name = "lcgLienCodeID";
            this.lcgInterestCodeID.Name = "lcgInterestCodeID";
            this.btnDiscountLookup.Name = "btnDiscountLookup";
            this.lcgPenaltyCodeID.Name = "lcgPenaltyCodeID";
            this.lcgShutoffCodeID.Name = "lcgShutoffCodeID";
            this.lcgSurchargeID.Name = "lcgSurchargeID";
            this.btnLienLookup.Name = "btnLienLookup";
            this.btnInterestLookup.Name = "btnInterestLookup";
            this.btnPenaltyLookup.Name = "btnPenaltyLookup";
            this.btnShutoffLookup.Name = "btnShutoffLookup";
            this.lcgCityTaxID.Name = "lcgCityTaxID";
            this.lcgCountyTaxID.Name = "lcgCountyTaxID";
            this.lcgStateTaxID.Name = "lcgStateTaxID";
            this.lcgFederalTaxID.Name = "lcgFederalTaxID";
            this.lcgOtherTaxID.Name = "lcgOtherTaxID";
            this.btnCityLookup.Name = "btnCityLookup";
            this.btnCountryLookup.Name = "btnCountryLookup";
            this.btnStateLookup.Name = "btnStateLookup";
            this.btnFederalLookup.Name = "btnFederalLookup";
            this.btnOtherLookup.Name = "btnOtherLookup";
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // tpEstimate
            // 
            this.tpEstimate.Controls.Add(this.grpFinalEstimate);
            this.tpEstimate.Controls.Add(this.grpProrate);
            this.tpEstimate.Controls.Add(this.grpRegularEstimate);
            this.tpEstimate.Location = new System.Drawing.Point(4, 22);
            this.tpEstimate.Name = "tpEstimate";
            this.tpEstimate.Size = new System.Drawing.Size(424, 357);
            this.tpEstimate.TabIndex = 2;
            this.tpEstimate.Text = "Prorate & Estimate";
            // 
            // grpFinalEstimate
            // 
            this.grpFinalEstimate.Controls.Add(this.ltgFinalPriorMonths);
            this.grpFinalEstimate.Controls.Add(this.ltgFinalNoEstimateFixedUsage);
            this.grpFinalEstimate.Controls.Add(this.lcgFinalNoEstimateOptionID);
            this.grpFinalEstimate.Controls.Add(this.ldpFinalDateToEx);
            this.grpFinalEstimate.Controls.Add(this.ldpFinalDateFromEx);
            this.grpFinalEstimate.Controls.Add(this.lcgFinalEstimateOptionID);
            this.grpFinalEstimate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFinalEstimate.Location = new System.Drawing.Point(10, 219);
            this.grpFinalEstimate.Name = "grpFinalEstimate";
            this.grpFinalEstimate.Size = new System.Drawing.Size(406, 114);
            this.grpFinalEstimate.TabIndex = 440;
            this.grpFinalEstimate.TabStop = false;
            this.grpFinalEstimate.Text = "Final bill estimate";
            // 
            // ltgFinalPriorMonths
            // 
            this.ltgFinalPriorMonths.AllowLeadingZero = false;
            this.ltgFinalPriorMonths.AllowNegative = false;
            this.ltgFinalPriorMonths.compareValidation = false;
            this.ltgFinalPriorMonths.ControlToCompare = null;
            this.ltgFinalPriorMonths.IsMandatory = false;
            this.ltgFinalPriorMonths.IsRequired = false;
            this.ltgFinalPriorMonths.LabelTabIndex = 0;
            this.ltgFinalPriorMonths.LabelText = "NordabexLabel";
            this.ltgFinalPriorMonths.LabelWidth = 55;
            this.ltgFinalPriorMonths.Location = new System.Drawing.Point(206, 20);
            this.ltgFinalPriorMonths.MaximumValue = ((long)(12));
            this.ltgFinalPriorMonths.MinimumValue = ((long)(1));
            this.ltgFinalPriorMonths.Name = "ltgFinalPriorMonths";
            this.ltgFinalPriorMonths.Size = new System.Drawing.Size(90, 36);
            this.ltgFinalPriorMonths.TabIndex = 460;
            this.ltgFinalPriorMonths.Tag = "ltgPriorMonths";
            this.ltgFinalPriorMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFinalPriorMonths.TextBoxCausesValidation = true;
            this.ltgFinalPriorMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFinalPriorMonths.TextBoxEnabled = true;
            this.ltgFinalPriorMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFinalPriorMonths.TextBoxHeight = 20;
            this.ltgFinalPriorMonths.TextBoxMaxLength = 32767;
            this.ltgFinalPriorMonths.TextBoxMultiline = false;
            this.ltgFinalPriorMonths.TextBoxPasswordChar = '\0';
            this.ltgFinalPriorMonths.TextBoxReadOnly = false;
            this.ltgFinalPriorMonths.TextBoxTabIndex = 2;
            this.ltgFinalPriorMonths.TextBoxText = "";
            this.ltgFinalPriorMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFinalPriorMonths.TextBoxWidth = 90;
            this.ltgFinalPriorMonths.ValueToCompare = null;
            this.ltgFinalPriorMonths.Visible = false;
            // 
            // ltgFinalNoEstimateFixedUsage
            // 
            this.ltgFinalNoEstimateFixedUsage.AllowNegative = true;
            this.ltgFinalNoEstimateFixedUsage.compareValidation = false;
            this.ltgFinalNoEstimateFixedUsage.ControlToCompare = null;
            this.ltgFinalNoEstimateFixedUsage.IsMandatory = false;
            this.ltgFinalNoEstimateFixedUsage.IsRequired = false;
            this.ltgFinalNoEstimateFixedUsage.LabelTabIndex = 0;
            this.ltgFinalNoEstimateFixedUsage.LabelText = "";
            this.ltgFinalNoEstimateFixedUsage.LabelWidth = 0;
            this.ltgFinalNoEstimateFixedUsage.Location = new System.Drawing.Point(206, 67);
            this.ltgFinalNoEstimateFixedUsage.MaximumValue = new decimal(new int[] {
                -1,
                -1,
                -1,
                0});
            this.ltgFinalNoEstimateFixedUsage.MinimumValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.ltgFinalNoEstimateFixedUsage.Name = "ltgFinalNoEstimateFixedUsage";
            this.ltgFinalNoEstimateFixedUsage.Precision = ((byte)(15));
            this.ltgFinalNoEstimateFixedUsage.Scale = ((byte)(5));
            this.ltgFinalNoEstimateFixedUsage.Size = new System.Drawing.Size(90, 36);
            this.ltgFinalNoEstimateFixedUsage.TabIndex = 500;
            this.ltgFinalNoEstimateFixedUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFinalNoEstimateFixedUsage.TextBoxCausesValidation = true;
            this.ltgFinalNoEstimateFixedUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFinalNoEstimateFixedUsage.TextBoxEnabled = true;
            this.ltgFinalNoEstimateFixedUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFinalNoEstimateFixedUsage.TextBoxHeight = 20;
            this.ltgFinalNoEstimateFixedUsage.TextBoxMaxLength = 32767;
            this.ltgFinalNoEstimateFixedUsage.TextBoxMultiline = false;
            this.ltgFinalNoEstimateFixedUsage.TextBoxPasswordChar = '\0';
            this.ltgFinalNoEstimateFixedUsage.TextBoxReadOnly = false;
            this.ltgFinalNoEstimateFixedUsage.TextBoxTabIndex = 2;
            this.ltgFinalNoEstimateFixedUsage.TextBoxText = "";
            this.ltgFinalNoEstimateFixedUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFinalNoEstimateFixedUsage.TextBoxWidth = 90;
            this.ltgFinalNoEstimateFixedUsage.ValueToCompare = null;
            this.ltgFinalNoEstimateFixedUsage.Visible = false;
            // 
            // lcgFinalNoEstimateOptionID
            // 
            this.lcgFinalNoEstimateOptionID.AddBlankRow = false;
            this.lcgFinalNoEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgFinalNoEstimateOptionID.ComboBoxDataSource = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxDescriptionMember = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxEnabled = true;
            this.lcgFinalNoEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgFinalNoEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFinalNoEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxShowDescription = false;
            this.lcgFinalNoEstimateOptionID.ComboBoxSorted = false;
            this.lcgFinalNoEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgFinalNoEstimateOptionID.ComboBoxText = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxValueMember = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxWidth = 186;
            this.lcgFinalNoEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFinalNoEstimateOptionID.IsMandatory = true;
            this.lcgFinalNoEstimateOptionID.IsRequired = false;
            this.lcgFinalNoEstimateOptionID.LabelTabIndex = 0;
            this.lcgFinalNoEstimateOptionID.LabelText = "";
            this.lcgFinalNoEstimateOptionID.LabelWidth = 0;
            this.lcgFinalNoEstimateOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgFinalNoEstimateOptionID.Name = "lcgFinalNoEstimateOptionID";
            this.lcgFinalNoEstimateOptionID.Size = new System.Drawing.Size(186, 37);
            this.lcgFinalNoEstimateOptionID.TabIndex = 490;
            this.lcgFinalNoEstimateOptionID.Tag = "lcgRegularNoEstimateOptionID";
            this.lcgFinalNoEstimateOptionID.ViewEnabled = false;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // ldpFinalDateToEx
            // 
            this.ldpFinalDateToEx.CompareWith = this.ldpFinalDateFromEx;
            this.ldpFinalDateToEx.DatePickerCausesValidation = true;
            this.ldpFinalDateToEx.DatePickerEnabled = true;
            this.ldpFinalDateToEx.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFinalDateToEx.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateToEx.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateToEx.DatePickerValue = new System.DateTime(2006, 5, 23, 13, 46, 31, 798);
            this.ldpFinalDateToEx.DatePickerWidth = 90;
            this.ldpFinalDateToEx.IsMandatory = false;
            this.ldpFinalDateToEx.IsRequired = false;
            this.ldpFinalDateToEx.LabelText = "NordabexLabel";
            this.ldpFinalDateToEx.LabelWidth = 55;
            this.ldpFinalDateToEx.Location = new System.Drawing.Point(306, 20);
            this.ldpFinalDateToEx.Name = "ldpFinalDateToEx";
            this.ldpFinalDateToEx.Operator = FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpFinalDateToEx.ShowUpDown = false;
            this.ldpFinalDateToEx.Size = new System.Drawing.Size(90, 36);
            this.ldpFinalDateToEx.TabIndex = 480;
            this.ldpFinalDateToEx.Tag = "ldpDateRangeFinal";
            this.ldpFinalDateToEx.ValueToCompare = null;
            this.ldpFinalDateToEx.Visible = false;
            // 
            // ldpFinalDateFromEx
            // 
            this.ldpFinalDateFromEx.CompareWith = null;
            this.ldpFinalDateFromEx.DatePickerCausesValidation = true;
            this.ldpFinalDateFromEx.DatePickerEnabled = true;
            this.ldpFinalDateFromEx.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFinalDateFromEx.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateFromEx.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateFromEx.DatePickerValue = new System.DateTime(2006, 5, 23, 13, 46, 31, 798);
            this.ldpFinalDateFromEx.DatePickerWidth = 90;
            this.ldpFinalDateFromEx.IsMandatory = false;
            this.ldpFinalDateFromEx.IsRequired = false;
            this.ldpFinalDateFromEx.LabelText = "NordabexLabel";
            this.ldpFinalDateFromEx.LabelWidth = 55;
            this.ldpFinalDateFromEx.Location = new System.Drawing.Point(206, 20);
            this.ldpFinalDateFromEx.Name = "ldpFinalDateFromEx";
            this.ldpFinalDateFromEx.Operator = FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpFinalDateFromEx.ShowUpDown = false;
            this.ldpFinalDateFromEx.Size = new System.Drawing.Size(90, 36);
            this.ldpFinalDateFromEx.TabIndex = 470;
            this.ldpFinalDateFromEx.Tag = "ldpDateRangeInitial";
            this.ldpFinalDateFromEx.ValueToCompare = null;
            this.ldpFinalDateFromEx.Visible = false;
            // 
            // lcgFinalEstimateOptionID
            // 
            this.lcgFinalEstimateOptionID.AddBlankRow = false;
            this.lcgFinalEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgFinalEstimateOptionID.ComboBoxDataSource = null;
            this.lcgFinalEstimateOptionID.ComboBoxDescriptionMember = "";
            this.lcgFinalEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgFinalEstimateOptionID.ComboBoxEnabled = true;
            this.lcgFinalEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgFinalEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFinalEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgFinalEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgFinalEstimateOptionID.ComboBoxShowDescription = false;
            this.lcgFinalEstimateOptionID.ComboBoxSorted = false;
            this.lcgFinalEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgFinalEstimateOptionID.ComboBoxText = "";
            this.lcgFinalEstimateOptionID.ComboBoxValueMember = "";
            this.lcgFinalEstimateOptionID.ComboBoxWidth = 186;
            this.lcgFinalEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFinalEstimateOptionID.IsMandatory = true;
            this.lcgFinalEstimateOptionID.IsRequired = false;
            this.lcgFinalEstimateOptionID.LabelTabIndex = 0;
            this.lcgFinalEstimateOptionID.LabelText = "";
            this.lcgFinalEstimateOptionID.LabelWidth = 0;
            this.lcgFinalEstimateOptionID.Location = new System.Drawing.Point(10, 20);
            this.lcgFinalEstimateOptionID.Name = "lcgFinalEstimateOptionID";
            this.lcgFinalEstimateOptionID.Size = new System.Drawing.Size(186, 37);
            this.lcgFinalEstimateOptionID.TabIndex = 450;
            this.lcgFinalEstimateOptionID.Tag = "lcgRegularEstimateOptionID";
            this.lcgFinalEstimateOptionID.ViewEnabled = false;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // grpProrate
            // 
            this.grpProrate.Controls.Add(this.lcgProrateFinalID);
            this.grpProrate.Controls.Add(this.lcgProrateRegularID);
            this.grpProrate.Controls.Add(this.lcgProrateFirstID);
            this.grpProrate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpProrate.Location = new System.Drawing.Point(10, 20);
            this.grpProrate.Name = "grpProrate";
            this.grpProrate.Size = new System.Drawing.Size(406, 67);
            this.grpProrate.TabIndex = 330;
            this.grpProrate.TabStop = false;
            this.grpProrate.Tag = "grpProrate";
            this.grpProrate.Text = "Prorate";
            // 
            // lcgProrateFinalID
            // 
            this.lcgProrateFinalID.AddBlankRow = false;
            this.lcgProrateFinalID.ComboBoxCausesValidation = true;
            this.lcgProrateFinalID.ComboBoxDataSource = null;
            this.lcgProrateFinalID.ComboBoxDescriptionMember = "";
            this.lcgProrateFinalID.ComboBoxDisplayMember = "";
            this.lcgProrateFinalID.ComboBoxEnabled = true;
            this.lcgProrateFinalID.ComboBoxItemHeight = 13;
            this.lcgProrateFinalID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFinalID.ComboBoxMaxLength = 0;
            this.lcgProrateFinalID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFinalID.ComboBoxSelectedItem = null;
            this.lcgProrateFinalID.ComboBoxSelectedText = "";
            this.lcgProrateFinalID.ComboBoxSelectedValue = null;
            this.lcgProrateFinalID.ComboBoxShowDescription = false;
            this.lcgProrateFinalID.ComboBoxSorted = false;
            this.lcgProrateFinalID.ComboBoxTabIndex = 2;
            this.lcgProrateFinalID.ComboBoxText = "";
            this.lcgProrateFinalID.ComboBoxValueMember = "";
            this.lcgProrateFinalID.ComboBoxWidth = 122;
            this.lcgProrateFinalID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFinalID.IsMandatory = true;
            this.lcgProrateFinalID.IsRequired = false;
            this.lcgProrateFinalID.LabelTabIndex = 0;
            this.lcgProrateFinalID.LabelText = "Final:";
            this.lcgProrateFinalID.LabelWidth = 32;
            this.lcgProrateFinalID.Location = new System.Drawing.Point(274, 20);
            this.lcgProrateFinalID.Name = "lcgProrateFinalID";
            this.lcgProrateFinalID.Size = new System.Drawing.Size(122, 37);
            this.lcgProrateFinalID.TabIndex = 360;
            this.lcgProrateFinalID.ViewEnabled = false;
            // 
            // lcgProrateRegularID
            // 
            this.lcgProrateRegularID.AddBlankRow = false;
            this.lcgProrateRegularID.ComboBoxCausesValidation = true;
            this.lcgProrateRegularID.ComboBoxDataSource = null;
            this.lcgProrateRegularID.ComboBoxDescriptionMember = "";
            this.lcgProrateRegularID.ComboBoxDisplayMember = "";
            this.lcgProrateRegularID.ComboBoxEnabled = true;
            this.lcgProrateRegularID.ComboBoxItemHeight = 13;
            this.lcgProrateRegularID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateRegularID.ComboBoxMaxLength = 0;
            this.lcgProrateRegularID.ComboBoxSelectedIndex = -1;
            this.lcgProrateRegularID.ComboBoxSelectedItem = null;
            this.lcgProrateRegularID.ComboBoxSelectedText = "";
            this.lcgProrateRegularID.ComboBoxSelectedValue = null;
            this.lcgProrateRegularID.ComboBoxShowDescription = false;
            this.lcgProrateRegularID.ComboBoxSorted = false;
            this.lcgProrateRegularID.ComboBoxTabIndex = 2;
            this.lcgProrateRegularID.ComboBoxText = "";
            this.lcgProrateRegularID.ComboBoxValueMember = "";
            this.lcgProrateRegularID.ComboBoxWidth = 122;
            this.lcgProrateRegularID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateRegularID.IsMandatory = true;
            this.lcgProrateRegularID.IsRequired = false;
            this.lcgProrateRegularID.LabelTabIndex = 0;
            this.lcgProrateRegularID.LabelText = "";
            this.lcgProrateRegularID.LabelWidth = 0;
            this.lcgProrateRegularID.Location = new System.Drawing.Point(142, 20);
            this.lcgProrateRegularID.Name = "lcgProrateRegularID";
            this.lcgProrateRegularID.Size = new System.Drawing.Size(122, 37);
            this.lcgProrateRegularID.TabIndex = 350;
            this.lcgProrateRegularID.ViewEnabled = false;
            // 
            // lcgProrateFirstID
            // 
            this.lcgProrateFirstID.AddBlankRow = false;
            this.lcgProrateFirstID.ComboBoxCausesValidation = true;
            this.lcgProrateFirstID.ComboBoxDataSource = null;
            this.lcgProrateFirstID.ComboBoxDescriptionMember = "";
            this.lcgProrateFirstID.ComboBoxDisplayMember = "";
            this.lcgProrateFirstID.ComboBoxEnabled = true;
            this.lcgProrateFirstID.ComboBoxItemHeight = 13;
            this.lcgProrateFirstID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFirstID.ComboBoxMaxLength = 0;
            this.lcgProrateFirstID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFirstID.ComboBoxSelectedItem = null;
            this.lcgProrateFirstID.ComboBoxSelectedText = "";
            this.lcgProrateFirstID.ComboBoxSelectedValue = null;
            this.lcgProrateFirstID.ComboBoxShowDescription = false;
            this.lcgProrateFirstID.ComboBoxSorted = false;
            this.lcgProrateFirstID.ComboBoxTabIndex = 2;
            this.lcgProrateFirstID.ComboBoxText = "";
            this.lcgProrateFirstID.ComboBoxValueMember = "";
            this.lcgProrateFirstID.ComboBoxWidth = 122;
            this.lcgProrateFirstID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFirstID.IsMandatory = true;
            this.lcgProrateFirstID.IsRequired = false;
            this.lcgProrateFirstID.LabelTabIndex = 0;
            this.lcgProrateFirstID.LabelText = "";
            this.lcgProrateFirstID.LabelWidth = 0;
            this.lcgProrateFirstID.Location = new System.Drawing.Point(10, 20);
            this.lcgProrateFirstID.Name = "lcgProrateFirstID";
            this.lcgProrateFirstID.Size = new System.Drawing.Size(122, 37);
            this.lcgProrateFirstID.TabIndex = 340;
            this.lcgProrateFirstID.Tag = "ltgUserNameFirst";
            this.lcgProrateFirstID.ViewEnabled = false;
            // 
            // grpRegularEstimate
            // 
            this.grpRegularEstimate.Controls.Add(this.ltgRegularPriorMonths);
            this.grpRegularEstimate.Controls.Add(this.ltgRegularNoEstimateFixedUsage);
            this.grpRegularEstimate.Controls.Add(this.lcgRegularNoEstimateOptionID);
            this.grpRegularEstimate.Controls.Add(this.ldpRegularDateToEx);
            this.grpRegularEstimate.Controls.Add(this.ldpRegularDateFromEx);
            this.grpRegularEstimate.Controls.Add(this.lcgRegularEstimateOptionID);
            this.grpRegularEstimate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRegularEstimate.Location = new System.Drawing.Point(10, 97);
            this.grpRegularEstimate.Name = "grpRegularEstimate";
            this.grpRegularEstimate.Size = new System.Drawing.Size(406, 112);
            this.grpRegularEstimate.TabIndex = 370;
            this.grpRegularEstimate.TabStop = false;
            this.grpRegularEstimate.Text = "Regular bill estimate";
            // 
            // ltgRegularPriorMonths
            // 
            this.ltgRegularPriorMonths.AllowLeadingZero = false;
            this.ltgRegularPriorMonths.AllowNegative = false;
            this.ltgRegularPriorMonths.compareValidation = false;
            this.ltgRegularPriorMonths.ControlToCompare = null;
            this.ltgRegularPriorMonths.IsMandatory = false;
            this.ltgRegularPriorMonths.IsRequired = false;
            this.ltgRegularPriorMonths.LabelTabIndex = 0;
            this.ltgRegularPriorMonths.LabelText = "NordabexLabel";
            this.ltgRegularPriorMonths.LabelWidth = 55;
            this.ltgRegularPriorMonths.Location = new System.Drawing.Point(206, 20);
            this.ltgRegularPriorMonths.MaximumValue = ((long)(12));
            this.ltgRegularPriorMonths.MinimumValue = ((long)(1));
            this.ltgRegularPriorMonths.Name = "ltgRegularPriorMonths";
            this.ltgRegularPriorMonths.Size = new System.Drawing.Size(90, 36);
            this.ltgRegularPriorMonths.TabIndex = 390;
            this.ltgRegularPriorMonths.Tag = "ltgPriorMonths";
            this.ltgRegularPriorMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRegularPriorMonths.TextBoxCausesValidation = true;
            this.ltgRegularPriorMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRegularPriorMonths.TextBoxEnabled = true;
            this.ltgRegularPriorMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRegularPriorMonths.TextBoxHeight = 20;
            this.ltgRegularPriorMonths.TextBoxMaxLength = 32767;
            this.ltgRegularPriorMonths.TextBoxMultiline = false;
            this.ltgRegularPriorMonths.TextBoxPasswordChar = '\0';
            this.ltgRegularPriorMonths.TextBoxReadOnly = false;
            this.ltgRegularPriorMonths.TextBoxTabIndex = 2;
            this.ltgRegularPriorMonths.TextBoxText = "";
            this.ltgRegularPriorMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRegularPriorMonths.TextBoxWidth = 90;
            this.ltgRegularPriorMonths.ValueToCompare = null;
            this.ltgRegularPriorMonths.Visible = false;
            // 
            // ltgRegularNoEstimateFixedUsage
            // 
            this.ltgRegularNoEstimateFixedUsage.AllowNegative = true;
            this.ltgRegularNoEstimateFixedUsage.compareValidation = false;
            this.ltgRegularNoEstimateFixedUsage.ControlToCompare = null;
            this.ltgRegularNoEstimateFixedUsage.IsMandatory = false;
            this.ltgRegularNoEstimateFixedUsage.IsRequired = false;
            this.ltgRegularNoEstimateFixedUsage.LabelTabIndex = 0;
            this.ltgRegularNoEstimateFixedUsage.LabelText = "";
            this.ltgRegularNoEstimateFixedUsage.LabelWidth = 0;
            this.ltgRegularNoEstimateFixedUsage.Location = new System.Drawing.Point(206, 67);
            this.ltgRegularNoEstimateFixedUsage.MaximumValue = new decimal(new int[] {
                -1,
                -1,
                -1,
                0});
            this.ltgRegularNoEstimateFixedUsage.MinimumValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.ltgRegularNoEstimateFixedUsage.Name = "ltgRegularNoEstimateFixedUsage";
            this.ltgRegularNoEstimateFixedUsage.Precision = ((byte)(15));
            this.ltgRegularNoEstimateFixedUsage.Scale = ((byte)(5));
            this.ltgRegularNoEstimateFixedUsage.Size = new System.Drawing.Size(90, 36);
            this.ltgRegularNoEstimateFixedUsage.TabIndex = 430;
            this.ltgRegularNoEstimateFixedUsage.Tag = "ltgFinalNoEstimateFixedUsage";
            this.ltgRegularNoEstimateFixedUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRegularNoEstimateFixedUsage.TextBoxCausesValidation = true;
            this.ltgRegularNoEstimateFixedUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRegularNoEstimateFixedUsage.TextBoxEnabled = true;
            this.ltgRegularNoEstimateFixedUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRegularNoEstimateFixedUsage.TextBoxHeight = 20;
            this.ltgRegularNoEstimateFixedUsage.TextBoxMaxLength = 32767;
            this.ltgRegularNoEstimateFixedUsage.TextBoxMultiline = false;
            this.ltgRegularNoEstimateFixedUsage.TextBoxPasswordChar = '\0';
            this.ltgRegularNoEstimateFixedUsage.TextBoxReadOnly = false;
            this.ltgRegularNoEstimateFixedUsage.TextBoxTabIndex = 2;
            this.ltgRegularNoEstimateFixedUsage.TextBoxText = "";
            this.ltgRegularNoEstimateFixedUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRegularNoEstimateFixedUsage.TextBoxWidth = 90;
            this.ltgRegularNoEstimateFixedUsage.ValueToCompare = null;
            this.ltgRegularNoEstimateFixedUsage.Visible = false;
            // 
            // lcgRegularNoEstimateOptionID
            // 
            this.lcgRegularNoEstimateOptionID.AddBlankRow = false;
            this.lcgRegularNoEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgRegularNoEstimateOptionID.ComboBoxDataSource = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxDescriptionMember = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxEnabled = true;
            this.lcgRegularNoEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgRegularNoEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRegularNoEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxShowDescription = false;
            this.lcgRegularNoEstimateOptionID.ComboBoxSorted = false;
            this.lcgRegularNoEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgRegularNoEstimateOptionID.ComboBoxText = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxValueMember = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxWidth = 186;
            this.lcgRegularNoEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRegularNoEstimateOptionID.IsMandatory = true;
            this.lcgRegularNoEstimateOptionID.IsRequired = false;
            this.lcgRegularNoEstimateOptionID.LabelTabIndex = 0;
            this.lcgRegularNoEstimateOptionID.LabelText = "";
            this.lcgRegularNoEstimateOptionID.LabelWidth = 0;
            this.lcgRegularNoEstimateOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgRegularNoEstimateOptionID.Name = "lcgRegularNoEstimateOptionID";
            this.lcgRegularNoEstimateOptionID.Size = new System.Drawing.Size(186, 37);
            this.lcgRegularNoEstimateOptionID.TabIndex = 420;
            this.lcgRegularNoEstimateOptionID.Tag = "lcgRegularNoEstimateOptionID";
            this.lcgRegularNoEstimateOptionID.ViewEnabled = false;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // ldpRegularDateToEx
            // 
            this.ldpRegularDateToEx.CompareWith = this.ldpRegularDateFromEx;
            this.ldpRegularDateToEx.DatePickerCausesValidation = true;
            this.ldpRegularDateToEx.DatePickerEnabled = true;
            this.ldpRegularDateToEx.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpRegularDateToEx.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateToEx.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateToEx.DatePickerValue = new System.DateTime(2006, 5, 23, 13, 46, 31, 798);
            this.ldpRegularDateToEx.DatePickerWidth = 90;
            this.ldpRegularDateToEx.IsMandatory = false;
            this.ldpRegularDateToEx.IsRequired = false;
            this.ldpRegularDateToEx.LabelText = "NordabexLabel";
            this.ldpRegularDateToEx.LabelWidth = 55;
            this.ldpRegularDateToEx.Location = new System.Drawing.Point(306, 20);
            this.ldpRegularDateToEx.Name = "ldpRegularDateToEx";
            this.ldpRegularDateToEx.Operator = FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpRegularDateToEx.ShowUpDown = false;
            this.ldpRegularDateToEx.Size = new System.Drawing.Size(90, 36);
            this.ldpRegularDateToEx.TabIndex = 410;
            this.ldpRegularDateToEx.Tag = "ldpDateRangeFinal";
            this.ldpRegularDateToEx.ValueToCompare = null;
            this.ldpRegularDateToEx.Visible = false;
            // 
            // ldpRegularDateFromEx
            // 
            this.ldpRegularDateFromEx.CompareWith = null;
            this.ldpRegularDateFromEx.DatePickerCausesValidation = true;
            this.ldpRegularDateFromEx.DatePickerEnabled = true;
            this.ldpRegularDateFromEx.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpRegularDateFromEx.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateFromEx.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateFromEx.DatePickerValue = new System.DateTime(2006, 5, 23, 13, 46, 31, 798);
            this.ldpRegularDateFromEx.DatePickerWidth = 90;
            this.ldpRegularDateFromEx.IsMandatory = false;
            this.ldpRegularDateFromEx.IsRequired = false;
            this.ldpRegularDateFromEx.LabelText = "NordabexLabel";
            this.ldpRegularDateFromEx.LabelWidth = 55;
            this.ldpRegularDateFromEx.Location = new System.Drawing.Point(206, 20);
            this.ldpRegularDateFromEx.Name = "ldpRegularDateFromEx";
            this.ldpRegularDateFromEx.Operator = FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpRegularDateFromEx.ShowUpDown = false;
            this.ldpRegularDateFromEx.Size = new System.Drawing.Size(90, 36);
            this.ldpRegularDateFromEx.TabIndex = 400;
            this.ldpRegularDateFromEx.Tag = "ldpDateRangeInitial";
            this.ldpRegularDateFromEx.ValueToCompare = null;
            this.ldpRegularDateFromEx.Visible = false;
            // 
            // lcgRegularEstimateOptionID
            // 
            this.lcgRegularEstimateOptionID.AddBlankRow = false;
            this.lcgRegularEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgRegularEstimateOptionID.ComboBoxDataSource = null;
            this.lcgRegularEstimateOptionID.ComboBoxDescriptionMember = "";
            this.lcgRegularEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgRegularEstimateOptionID.ComboBoxEnabled = true;
            this.lcgRegularEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgRegularEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRegularEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgRegularEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgRegularEstimateOptionID.ComboBoxShowDescription = false;
            this.lcgRegularEstimateOptionID.ComboBoxSorted = false;
            this.lcgRegularEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgRegularEstimateOptionID.ComboBoxText = "";
            this.lcgRegularEstimateOptionID.ComboBoxValueMember = "";
            this.lcgRegularEstimateOptionID.ComboBoxWidth = 186;
            this.lcgRegularEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRegularEstimateOptionID.IsMandatory = true;
            this.lcgRegularEstimateOptionID.IsRequired = false;
            this.lcgRegularEstimateOptionID.LabelTabIndex = 0;
            this.lcgRegularEstimateOptionID.LabelText = "";
            this.lcgRegularEstimateOptionID.LabelWidth = 0;
            this.lcgRegularEstimateOptionID.Location = new System.Drawing.Point(10, 20);
            this.lcgRegularEstimateOptionID.Name = "lcgRegularEstimateOptionID";
            this.lcgRegularEstimateOptionID.Size = new System.Drawing.Size(186, 37);
            this.lcgRegularEstimateOptionID.TabIndex = 380;
            this.lcgRegularEstimateOptionID.Tag = "lcgRegularEstimateOptionID";
            this.lcgRegularEstimateOptionID.ViewEnabled = false;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // EditRateBaseEstimateForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 520);
            this.Name = "EditRateBaseEstimateForm";
            this.tpcEditOccupancyRate.ResumeLayout(false);
            this.tpEstimate.ResumeLayout(false);
            this.grpFinalEstimate.ResumeLayout(false);
            this.grpProrate.ResumeLayout(false);
            this.grpRegularEstimate.ResumeLayout(false);

        }

        #region " Overridden Methods "

        /// <summary>
        /// Set at the end of PreLoadData and read by every selection handler, so a handler that
        /// fires earlier sees false. When true, dependent inputs still appear but stay disabled.
        /// </summary>
        private bool ViewOnly = false;

        public override bool PreLoadData()
        {
            // If the base preload fails, nothing here runs and the combos stay unbound.
            if (!base.PreLoadData())
            {
                return false;
            }

            // All dependent inputs start disabled; a handler enables one only when its option
            // value is selected and the form is not view-only.
            this.ldpFinalDateToEx.EnableControl(false);
            this.ltgFinalPriorMonths.EnableControl(false);
            this.ltgFinalNoEstimateFixedUsage.EnableControl(false);

            this.ldpRegularDateToEx.EnableControl(false);
            this.ltgRegularPriorMonths.EnableControl(false);
            this.ltgRegularNoEstimateFixedUsage.EnableControl(false);

            System.Data.DataSet rateUtils = null;

            // One remote call supplies all lists by position: table 0 estimate options, table 1
            // no-estimate options, table 2 prorate codes, matching the display and value members
            // set below.
            rateUtils = RemoteObjects.Invoke<IRatesUtils, System.Data.DataSet>(objRateUtils => objRateUtils.PrePopulateRateEstimate(false));

            this.lcgProrateFinalID.ComboBoxDisplayMember = "ProrateDesc";
            this.lcgProrateFinalID.ComboBoxValueMember = "ProrateID";
            // Each combo receives its own Copy, so the three prorate combos never share a single
            // table object.
            this.lcgProrateFinalID.ComboBoxDataSource = rateUtils.Tables[2].Copy();

            this.lcgProrateFirstID.ComboBoxDisplayMember = "ProrateDesc";
            this.lcgProrateFirstID.ComboBoxValueMember = "ProrateID";
            this.lcgProrateFirstID.ComboBoxDataSource = rateUtils.Tables[2].Copy();

            this.lcgProrateRegularID.ComboBoxDisplayMember = "ProrateDesc";
            this.lcgProrateRegularID.ComboBoxValueMember = "ProrateID";
            this.lcgProrateRegularID.ComboBoxDataSource = rateUtils.Tables[2].Copy();

            this.lcgFinalEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
            this.lcgFinalEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
            this.lcgFinalEstimateOptionID.ComboBoxDataSource = rateUtils.Tables[0].Copy();

            this.lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
            this.lcgFinalNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
            // DefaultView.ToTable also builds a new table, taken from the view's current rows and
            // order.
            this.lcgFinalNoEstimateOptionID.ComboBoxDataSource = rateUtils.Tables[1].DefaultView.ToTable();

            this.lcgRegularEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
            this.lcgRegularEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
            this.lcgRegularEstimateOptionID.ComboBoxDataSource = rateUtils.Tables[0].Copy();

            this.lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
            this.lcgRegularNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
            this.lcgRegularNoEstimateOptionID.ComboBoxDataSource = rateUtils.Tables[1].DefaultView.ToTable();

            // Example: PermissionID 3 gives ViewOnly true, while 2 gives false.
            this.ViewOnly = this.PermissionID >= 3;

            return true;
        }

        public override void FormLoad()
        {
            // A clone is loaded like an update so its stored dates appear. A DBNull date is
            // skipped and the picker keeps Today from the constructor.
            if (this.FormMode == FormModes.Update || this.CloneRateID > 0)
            {
                // RegularDateFrom
                if (this.RateSource.Rows[0]["RegularDateFrom"] != System.DBNull.Value)
                {
                    this.ldpRegularDateFromEx.DatePickerValue = Convert.ToDateTime(this.RateSource.Rows[0]["RegularDateFrom"]);
                }

                // FinalDateFrom
                if (this.RateSource.Rows[0]["FinalDateFrom"] != System.DBNull.Value)
                {
                    this.ldpFinalDateFromEx.DatePickerValue = Convert.ToDateTime(this.RateSource.Rows[0]["FinalDateFrom"]);
                }

                // RegularDateTo
                if (this.RateSource.Rows[0]["RegularDateTo"] != System.DBNull.Value)
                {
                    this.ldpRegularDateToEx.DatePickerValue = Convert.ToDateTime(this.RateSource.Rows[0]["RegularDateTo"]);
                }

                // FinalDateTo
                if (this.RateSource.Rows[0]["FinalDateTo"] != System.DBNull.Value)
                {
                    this.ldpFinalDateToEx.DatePickerValue = Convert.ToDateTime(this.RateSource.Rows[0]["FinalDateTo"]);
                }
            }
            else if (this.FormMode == FormModes.Add)
            {
                // A new rate starts with every prorate and option ID at 1. With value 1 every
                // handler hides the dependent inputs, since they react only to 2 or 3.
                this.RateSource.Rows[0]["ProrateFirstID"] = 1;

                this.RateSource.Rows[0]["ProrateRegularID"] = 1;

                this.RateSource.Rows[0]["ProrateFinalID"] = 1;

                this.RateSource.Rows[0]["RegularEstimateOptionID"] = 1;

                this.RateSource.Rows[0]["FinalEstimateOptionID"] = 1;

                this.RateSource.Rows[0]["RegularNoEstimateOptionID"] = 1;

                this.RateSource.Rows[0]["FinalNoEstimateOptionID"] = 1;

                // Picker bindings are cleared before the columns are swapped. After this, dates
                // move between pickers and the row only through IsValidData.
                this.ldpRegularDateFromEx.NordabexDatePicker.DataBindings.Clear();
                this.ldpFinalDateFromEx.NordabexDatePicker.DataBindings.Clear();

                this.ldpRegularDateToEx.NordabexDatePicker.DataBindings.Clear();
                this.ldpFinalDateToEx.NordabexDatePicker.DataBindings.Clear();

                // The Ex columns are replaced by DateTime columns under the names that FormLoad
                // reads and IsValidData writes.
                this.RateSource.Columns.Remove("RegularDateFromEx");
                this.RateSource.Columns.Remove("FinalDateFromEx");
                this.RateSource.Columns.Remove("RegularDateToEx");
                this.RateSource.Columns.Remove("FinalDateToEx");

                this.RateSource.Columns.Add("RegularDateFrom", typeof(System.DateTime));
                this.RateSource.Columns.Add("FinalDateFrom", typeof(System.DateTime));
                this.RateSource.Columns.Add("RegularDateTo", typeof(System.DateTime));
                this.RateSource.Columns.Add("FinalDateTo", typeof(System.DateTime));

                // These row defaults (From at 1900-01-01, which is the pickers' minimum, and To at
                // Today) are overwritten by the picker values when IsValidData runs.
                this.RateSource.Rows[0]["RegularDateFrom"] = new DateTime(1900, 1, 1);
                this.RateSource.Rows[0]["FinalDateFrom"] = new DateTime(1900, 1, 1);

                this.RateSource.Rows[0]["RegularDateTo"] = DateTime.Today;
                this.RateSource.Rows[0]["FinalDateTo"] = DateTime.Today;
            }
        }

        /// <summary>
        /// A null selection leaves visibility unchanged. The cast expects a boxed int from the
        /// EstimateOptionID column.
        /// </summary>
        private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (this.lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int selected = (int)this.lcgFinalEstimateOptionID.ComboBoxSelectedValue;

                // Example: value 2 shows both date pickers and enables only the To picker. Value 3
                // hides them, then shows the prior-months box as mandatory and enabled unless
                // ViewOnly. Any other value hides both.
                this.ldpFinalDateFromEx.Visible = (selected == 2);
                this.ldpFinalDateToEx.Visible = (selected == 2);
                this.ldpFinalDateToEx.EnableControl((selected == 2) && !this.ViewOnly);

                this.ltgFinalPriorMonths.Visible = (selected == 3);
                this.ltgFinalPriorMonths.IsMandatory = (selected == 3);
                this.ltgFinalPriorMonths.EnableControl((selected == 3) && !this.ViewOnly);
            }
        }

        /// <summary>
        /// Same pattern for the final group's no-estimate option: value 2 shows the fixed-usage
        /// box, makes it mandatory and enables it unless ViewOnly.
        /// </summary>
        private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (this.lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int selected = (int)this.lcgFinalNoEstimateOptionID.ComboBoxSelectedValue;

                this.ltgFinalNoEstimateFixedUsage.Visible = (selected == 2);
                this.ltgFinalNoEstimateFixedUsage.IsMandatory = (selected == 2);
                this.ltgFinalNoEstimateFixedUsage.EnableControl((selected == 2) && !this.ViewOnly);
            }
        }

        /// <summary>
        /// Mirrors the final-estimate handler for the regular group, with the same meaning for
        /// values 2 and 3.
        /// </summary>
        private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (this.lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int selected = (int)this.lcgRegularEstimateOptionID.ComboBoxSelectedValue;

                this.ldpRegularDateFromEx.Visible = (selected == 2);
                this.ldpRegularDateToEx.Visible = (selected == 2);
                this.ldpRegularDateToEx.EnableControl((selected == 2) && !this.ViewOnly);

                this.ltgRegularPriorMonths.Visible = (selected == 3);
                this.ltgRegularPriorMonths.IsMandatory = (selected == 3);
                this.ltgRegularPriorMonths.EnableControl((selected == 3) && !this.ViewOnly);
            }
        }

        /// <summary>
        /// Mirrors the final no-estimate handler: only value 2 reveals and requires the regular
        /// fixed-usage amount.
        /// </summary>
        private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (this.lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int selected = (int)this.lcgRegularNoEstimateOptionID.ComboBoxSelectedValue;

                this.ltgRegularNoEstimateFixedUsage.Visible = (selected == 2);
                this.ltgRegularNoEstimateFixedUsage.IsMandatory = (selected == 2);
                this.ltgRegularNoEstimateFixedUsage.EnableControl((selected == 2) && !this.ViewOnly);
            }
        }

        /// <summary>
        /// All four picker dates are written even when the pickers are hidden, so an unused range
        /// stores Today or the loaded dates. This method itself never rejects data.
        /// </summary>
        public override bool IsValidData()
        {
            this.RateSource.Rows[0]["RegularDateFrom"] = this.ldpRegularDateFromEx.DatePickerValue;
            this.RateSource.Rows[0]["FinalDateFrom"] = this.ldpFinalDateFromEx.DatePickerValue;

            this.RateSource.Rows[0]["RegularDateTo"] = this.ldpRegularDateToEx.DatePickerValue;
            this.RateSource.Rows[0]["FinalDateTo"] = this.ldpFinalDateToEx.DatePickerValue;

            return true;
        }

        #endregion
    }
}
