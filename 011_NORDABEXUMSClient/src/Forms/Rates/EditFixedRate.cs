/*
 * Runs the dialog that adds, clones or edits a fixed rate: three bill-phase amounts (first,
 * regular, final), each with a prorate type, plus fee and tax codes, a GL code group, bill date
 * and primary service options, bill-zero service days, seasonal rows and demographic multipliers.
 * On Load the lookups are bound first; then the rate entity taken from ELDATOProperty decides the
 * path: a blank new rate, a copy of CloneRateID, or the stored rate fetched by RateID. Save
 * validates the form and copies it into the rate entity, three RateFlat phases and fee and tax
 * arrays, serialises them to XML and calls CreateFixedRate or EditFixedRate remotely. Fee and tax
 * records loaded earlier are cached so a save can reuse them. OK closes after a successful save,
 * while SAVE keeps the window open and reloads it in edit mode.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ClientValidator;
using objFormMode = NORDABEX.UMS.FWK.UI.FormMode;
using objPermission = NORDABEX.UMS.FWK.UI.AccessPermission;


namespace NORDABEX.UMS.Client.Forms.Rates
{
    /// <summary>
    /// Summary description for EditFixedRate.
    /// </summary>
    public class EditFixedRate : RateBase
	{
		private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tabPage3;
		private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tabPage4;
		private System.ComponentModel.IContainer components;

		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBaseGLCodeID;
        private NordabexLblTxtGrp ltgRateCostFinalBill;
        private NordabexLblTxtGrp ltgRateCostRegularBill;
        private NordabexLblTxtGrp ltgRateCostFirstBill;
        private NordabexLblTxtGrp ltgBillZeroServiceDays;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillZero;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpChargeCalculation;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillDateID;
        private NordabexLblCmbGrp lcgPrimeServiceID;
		/// <summary>
		/// Fee records built by PopulateFees from the loaded rate. GetRateSLIP searches them by
		/// SLIP type so a save resends an existing record with its RateSLIPID and Version_No. The
		/// array stays null in blank add mode, and then every fee is created new.
		/// </summary>
		private	NORDABEX.UMS.ELDATO.Rates.RateSLIP[]								objRateFeeArr;
		/// <summary>
		/// Tax records built by PopulateTaxes. GetRateTax searches them by tax type in the same
		/// way; null means every tax is created new.
		/// </summary>
		private	NORDABEX.UMS.ELDATO.Rates.RateTax[]								objRateTaxArr;
        private NordabexLblTxtGrp ltgMinAmount;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAmountDetails;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpOptions;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
        private NordabexCheckBox chkIsAmtOverride;
		/// <summary>
		/// Recreated on each ValidateData call so errors from an earlier attempt do not carry over.
		/// </summary>
		private NORDABEX.UMS.Client.ClientValidator.Validator			objValidator;
		/// <summary>
		/// Form-side string copy of the rate. Its FormMode string is copied into every RateFlat in
		/// GetRateFlat, so it must match the entity's mode before saving.
		/// </summary>
		private	NORDABEX.UMS.Client.ELDATO.Rates.FormNordabexRate				objFormRates				 = new NORDABEX.UMS.Client.ELDATO.Rates.FormNordabexRate();
		/// <summary>
		/// This initial instance is replaced in EditFixedRate_Load by the entity held in
		/// ELDATOProperty.
		/// </summary>
		private NORDABEX.UMS.ELDATO.Rates.NordabexRate							objRatesEldato					 = new NORDABEX.UMS.ELDATO.Rates.NordabexRate();
		/// <summary>
		/// Three slots by position: index 0 is phase "1" (first bill), 1 is phase "2" (regular), 2
		/// is phase "3" (final). GetRateFlat writes all three before each save.
		/// </summary>
		private	NORDABEX.UMS.ELDATO.Rates.RateFlat[]								objRateFlat					 = new NORDABEX.UMS.ELDATO.Rates.RateFlat[3];
        /// <summary>
        /// Parallel to objRateFlat. Holds the string values, including RateFlatID and Version_No
        /// from a loaded rate, before CloneFormPropertyToEntity copies them into the matching
        /// RateFlat.
        /// </summary>
        private NORDABEX.UMS.Client.ELDATO.Rates.FormRateFlat[]                   objFormRateFlat = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateFlat[3];

        private NORDABEX.UMS.Client.Common.Formatter objFormatter = new NORDABEX.UMS.Client.Common.Formatter();
        private NordabexButtonBase btnCodeGroup;

		/// <summary>
		/// Company and user are read once, when the form is constructed.
		/// </summary>
		private	int										intCompanyId = NORDABEXInit.CompanyID;
		private	int										intUserId = NORDABEXInit.UserIDNo;
		/// <summary>
		/// Upper bound of the bill-zero service-days range check. It is set only when a bill period
		/// with an ID above 0 is chosen; until then it stays 0, so only 0 passes.
		/// </summary>
		private int										intMedianDays = 0;
        private NordabexButtonBase btnSave;
        private NordabexDemographicMultiplier tpDemographicMultiplier;
        private NordabexLblComboGrp lcgProrateFirstID;
        private NordabexLblComboGrp lcgProrateRegularID;
        private NordabexLblComboGrp lcgProrateFinalID;
        /// <summary>
        /// Existing rate ID in edit mode, or the new ID returned by CreateFixedRate. btnSave_Click
        /// switches to edit mode only when it is above 0.
        /// </summary>
        private int intRateID = 0;
        #region " Windows Form Designer generated code "

        /// <summary>
        /// Handlers are attached after InitializeComponent because the controls they hang on are
        /// created there.
        /// </summary>
        public EditFixedRate()
        {
            InitializeComponent();
            // Keeps SAVE enabled exactly when OK is enabled.
            this.ocgRateBase.OKBtnEnabledChanged += new OKBtnEnabledChangedHandler(ocgRateBase_OKBtnEnabledChanged);
            this.lcgBillDateID.CmbBoxSelectedIndexChanged += new CmbBoxSelectedIndexChangedHandler(lcgBillDateID_CmbBoxSelectedIndexChanged);
            this.ocgRateBase.OKClicked += new OKClickedHandler(this.ocgRateBase_OKClicked);

            // A change of service or bill period reloads the surcharge list for the new
            // combination.
            this.lcgServiceID.CmbBoxSelectedIndexChanged += new CmbBoxSelectedIndexChangedHandler(this.lcgServiceID_CmbBoxSelectedIndexChanged);
            lcgBillPeriodID.CmbBoxSelectedIndexChanged += new CmbBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_CmbBoxSelectedIndexChanged);
            this.lcgBaseGLCodeID.NordabexCombo.SelectedIndexChanged += new EventHandler(RateComboBoxSelectedIndexChanged);
            this.btnPenalty.Click += new EventHandler(this.PenaltyInterestShutoff);
            this.btnShutoff.Click += new EventHandler(this.PenaltyInterestShutoff);
            this.btnInterest.Click += new EventHandler(this.PenaltyInterestShutoff);
            this.btnDiscount.Click += new EventHandler(this.DiscountLookUp);
            this.btnLien.Click += new EventHandler(this.LienLookUp);
            this.btnCityTx.Click += new EventHandler(this.TaxCodesLookUp);
            this.btnFedTX.Click += new EventHandler(this.TaxCodesLookUp);
            this.btnOtherTX.Click += new EventHandler(this.TaxCodesLookUp);
            this.btnStateTx.Click += new EventHandler(this.TaxCodesLookUp);
            this.btnCountyTx.Click += new EventHandler(this.TaxCodesLookUp);

            try
            {
				// we are making this a mandatory field only when Licensed, Not Expired, and WillRequireGLToPost
				this.lcgBaseGLCodeID.IsMandatory = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost);
                Globalization.GetCaptions(this);

                // The rate-base dataset supplies the BillDate and PrimaryService tables used
                // below. The bill-period handler calls the same service again to read the
                // BillPeriod table.
                DataSet ds = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID));

                // Display and value members are set before the data source so the combo binds with
                // the right columns.
                this.lcgBillDateID.ComboBoxDisplayMember = "BillDateDesc";
                this.lcgBillDateID.ComboBoxValueMember = "BillDateID";
                this.lcgBillDateID.ComboBoxDataSource = ds.Tables["BillDate"];
                this.lcgPrimeServiceID.ComboBoxDisplayMember = "Service";
                this.lcgPrimeServiceID.ComboBoxValueMember = "ServiceID";
                this.lcgPrimeServiceID.ComboBoxDataSource = ds.Tables["PrimaryService"];
			}
			catch(FacadeException fe)
			{
				// Only error code 90017 clears InsufficientData. Any other facade error leaves it
				// unchanged and leaves both combos unbound.
				MessageBox.Show(this.Owner, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				if (fe.ErrorCode == 90017)
					this.InsufficientData = false ;
			}
			//code to cancel the window
			this.CancelButton = this.ocgRateBase.NordabexCancelBtn ;
		}

		private void ocgRateBase_OKBtnEnabledChanged()
		{
			// Mirrors the OK button's enabled state onto SAVE.
			this.btnSave.Enabled = this.ocgRateBase.NordabexOKBtn.Enabled;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container.
			if( disposing )
			{
				if( components != null)
					components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Routes a base-class save request through the OK path, so a successful save also closes
        /// the form. Save already reports its own errors; these handlers catch anything thrown
        /// outside it, such as during Close.
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                ocgRateBase_OKClicked();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, CustomMessage.Get(fe, this.eprBase, this), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.SAVE), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        #endregion

        #region " Windows Form Designer generated code "

		/// <summary>
		/// Designer-generated layout. It adds the "Fixed Details", "Bill Zero" and
		/// demographic-multiplier tabs and the SAVE button to the inherited RateBase controls, and
		/// wires btnCodeGroup, btnSave and Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabPage3 = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpChargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgProrateFinalID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgProrateRegularID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgProrateFirstID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgRateCostFinalBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgRateCostRegularBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgRateCostFirstBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgMinAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.grpOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkIsAmtOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.lcgPrimeServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
			this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnCodeGroup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.lcgBaseGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.tabPage4 = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpBillZero = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgBillZeroServiceDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.tpDemographicMultiplier = new NordabexDemographicMultiplier();
			this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.tpcRateBase.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.grpRateDetails.SuspendLayout();
			this.tpFeesAndTaxes.SuspendLayout();
			this.grpServiceDetail.SuspendLayout();
			this.grpTaxes.SuspendLayout();
			this.grpFees.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.grpChargeCalculation.SuspendLayout();
			this.grpAmountDetails.SuspendLayout();
			this.grpOptions.SuspendLayout();
			this.grpGeneralLedger.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.grpBillZero.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpcRateBase
			// 
			this.tpcRateBase.Controls.Add(this.tabPage3);
			this.tpcRateBase.Controls.Add(this.tabPage4);
			this.tpcRateBase.Controls.Add(this.tpDemographicMultiplier);
			this.tpcRateBase.Size = new System.Drawing.Size(435, 501);
			this.tpcRateBase.Controls.SetChildIndex(this.tpDemographicMultiplier, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tabPage4, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tabPage3, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.grpGeneralLedger);
			this.tpGeneral.Controls.Add(this.grpOptions);
			this.tpGeneral.Controls.Add(this.grpAmountDetails);
			this.tpGeneral.Size = new System.Drawing.Size(427, 475);
			this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpOptions, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
			// 
			// grpRateDetails
			// 
			this.grpRateDetails.Location = new System.Drawing.Point(10, 10);
			this.grpRateDetails.Size = new System.Drawing.Size(407, 231);
			// 
			// chkIsActive
			// 
			this.chkIsActive.Tag = "chkIsActive";
			// 
			// ltgRate
			// 
			this.ltgRate.Tag = "ltgDescription";
			this.ltgRate.TextBoxMaxLength = 50;
			// 
			// lcgBillPeriodID
			// 
			this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
			// 
			// ltgRateCode
			// 
			this.ltgRateCode.Tag = "ltgRateCode";
			// 
			// tpFeesAndTaxes
			// 
			this.tpFeesAndTaxes.Size = new System.Drawing.Size(427, 475);
			// 
			// lcgRateTypeID
			// 
			this.lcgRateTypeID.Tag = "lcgRateTypeID";
			// 
			// lcgServiceID
			// 
			this.lcgServiceID.Tag = "lcgService";
			// 
			// lcgOther
			// 
			this.lcgOther.Tag = "lcgOtherTax";
			// 
			// lcgFederal
			// 
			this.lcgFederal.Tag = "lcgFederalTax";
			// 
			// lcgState
			// 
			this.lcgState.Tag = "lcgStateTax";
			// 
			// lcgCounty
			// 
			this.lcgCounty.Tag = "lcgCountyTax";
			// 
			// lcgCity
			// 
			this.lcgCity.Tag = "lcgCityTax";
			// 
			// lcgShutoffCode
			// 
			this.lcgShutoffCode.Tag = "lcgShutoffCode";
			// 
			// lcgLienCode
			// 
			this.lcgLienCode.Tag = "lcgLienCode";
			// 
			// lcgInterestCode
			// 
			this.lcgInterestCode.Tag = "lcgInterestCode";
			// 
			// lcgPenaltyCode
			// 
			this.lcgPenaltyCode.Tag = "lcgPenaltyCode";
			// 
			// ocgRateBase
			// 
			this.ocgRateBase.CancelBtnTag = "btnClose";
			this.ocgRateBase.CancelBtnText = "&Close";
			this.ocgRateBase.CancelBtnVisible = true;
			this.ocgRateBase.Location = new System.Drawing.Point(292, 598);
			this.ocgRateBase.TabIndex = 230;
			// 
			// lcgSurchargeID
			// 
			this.lcgSurchargeID.Tag = "lcgSurchargeID";
			// 
			// lcgDiscountID
			// 
			this.lcgDiscountID.Tag = "ltgDiscountCode";
			// 
			// btnDiscount
			// 
			this.btnDiscount.FlatAppearance.BorderSize = 0;
			this.btnDiscount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnDiscount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnPenalty
			// 
			this.btnPenalty.FlatAppearance.BorderSize = 0;
			this.btnPenalty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnPenalty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnLien
			// 
			this.btnLien.FlatAppearance.BorderSize = 0;
			this.btnLien.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLien.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnShutoff
			// 
			this.btnShutoff.FlatAppearance.BorderSize = 0;
			this.btnShutoff.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnShutoff.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnInterest
			// 
			this.btnInterest.FlatAppearance.BorderSize = 0;
			this.btnInterest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnInterest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnCityTx
			// 
			this.btnCityTx.FlatAppearance.BorderSize = 0;
			this.btnCityTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCityTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnCountyTx
			// 
			this.btnCountyTx.FlatAppearance.BorderSize = 0;
			this.btnCountyTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCountyTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnStateTx
			// 
			this.btnStateTx.FlatAppearance.BorderSize = 0;
			this.btnStateTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnStateTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnFedTX
			// 
			this.btnFedTX.FlatAppearance.BorderSize = 0;
			this.btnFedTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnFedTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// btnOtherTX
			// 
			this.btnOtherTX.FlatAppearance.BorderSize = 0;
			this.btnOtherTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnOtherTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			// 
			// chkIsOverrideBillPeriod
			// 
			this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 184);
			// 
			// tabPage3
			// 
			this.tabPage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tabPage3.Controls.Add(this.grpChargeCalculation);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(427, 475);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Fixed Details";
            // 
            // grpChargeCalculation
            // 
            this.grpChargeCalculation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChargeCalculation.Controls.Add(this.lcgProrateFinalID);
			this.grpChargeCalculation.Controls.Add(this.lcgProrateRegularID);
			this.grpChargeCalculation.Controls.Add(this.lcgProrateFirstID);
			this.grpChargeCalculation.Controls.Add(this.ltgRateCostFinalBill);
			this.grpChargeCalculation.Controls.Add(this.ltgRateCostRegularBill);
			this.grpChargeCalculation.Controls.Add(this.ltgRateCostFirstBill);
			this.grpChargeCalculation.Location = new System.Drawing.Point(10, 10);
			this.grpChargeCalculation.Name = "grpChargeCalculation";
			this.grpChargeCalculation.Size = new System.Drawing.Size(407, 158);
			this.grpChargeCalculation.TabIndex = 260;
			this.grpChargeCalculation.TabStop = false;
			this.grpChargeCalculation.Tag = "grpChargeCalculation";
			this.grpChargeCalculation.Text = "Charge calculation";
			this.lcgProrateFinalID.AddBlankRow = true;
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
			this.lcgProrateFinalID.ComboBoxWidth = 248;
			this.lcgProrateFinalID.IsMandatory = true;
			this.lcgProrateFinalID.IsRequired = true;
			this.lcgProrateFinalID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TextAlignRight;
			this.lcgProrateFinalID.LabelTabIndex = 0;
			this.lcgProrateFinalID.LabelText = "Final:";
			this.lcgProrateFinalID.LabelWidth = 32;
			this.lcgProrateFinalID.Location = new System.Drawing.Point(145, 110);
			this.lcgProrateFinalID.Name = "lcgProrateFinalID";
			this.lcgProrateFinalID.SelectedValue = null;
			this.lcgProrateFinalID.Size = new System.Drawing.Size(250, 37);
			this.lcgProrateFinalID.TabIndex = 315;
			this.lcgProrateFinalID.Tag = "lcgProrateFinalID";
			this.lcgProrateFinalID.ViewEnabled = false;
			// 
			// lcgProrateRegularID
			// 
			this.lcgProrateRegularID.AddBlankRow = true;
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
			this.lcgProrateRegularID.ComboBoxWidth = 248;
			this.lcgProrateRegularID.IsMandatory = true;
			this.lcgProrateRegularID.IsRequired = true;
			this.lcgProrateRegularID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TextAlignRight;
			this.lcgProrateRegularID.LabelTabIndex = 0;
			this.lcgProrateRegularID.LabelText = "Regular:";
			this.lcgProrateRegularID.LabelWidth = 47;
			this.lcgProrateRegularID.Location = new System.Drawing.Point(145, 64);
			this.lcgProrateRegularID.Name = "lcgProrateRegularID";
			this.lcgProrateRegularID.SelectedValue = null;
			this.lcgProrateRegularID.Size = new System.Drawing.Size(250, 37);
			this.lcgProrateRegularID.TabIndex = 295;
			this.lcgProrateRegularID.Tag = "lcgProrateRegularID";
			this.lcgProrateRegularID.ViewEnabled = false;
			// 
			// lcgProrateFirstID
			// 
			this.lcgProrateFirstID.AddBlankRow = true;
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
			this.lcgProrateFirstID.ComboBoxWidth = 248;
			this.lcgProrateFirstID.IsMandatory = true;
			this.lcgProrateFirstID.IsRequired = true;
			this.lcgProrateFirstID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TextAlignRight;
			this.lcgProrateFirstID.LabelTabIndex = 0;
			this.lcgProrateFirstID.LabelText = "First:";
			this.lcgProrateFirstID.LabelWidth = 29;
			this.lcgProrateFirstID.Location = new System.Drawing.Point(145, 19);
			this.lcgProrateFirstID.Name = "lcgProrateFirstID";
			this.lcgProrateFirstID.SelectedValue = null;
			this.lcgProrateFirstID.Size = new System.Drawing.Size(250, 37);
			this.lcgProrateFirstID.TabIndex = 275;
			this.lcgProrateFirstID.Tag = "lcgProrateFirstID";
			this.lcgProrateFirstID.ViewEnabled = false;
			// 
			// ltgRateCostFinalBill
			// 
			this.ltgRateCostFinalBill.CurrencyDecimalDigits = 2;
			this.ltgRateCostFinalBill.IsMandatory = true;
			this.ltgRateCostFinalBill.IsRequired = false;
			this.ltgRateCostFinalBill.LabelTabIndex = 0;
			this.ltgRateCostFinalBill.LabelText = "Amount for final bill:";
			this.ltgRateCostFinalBill.LabelWidth = 98;
			this.ltgRateCostFinalBill.Location = new System.Drawing.Point(10, 112);
			this.ltgRateCostFinalBill.Name = "ltgRateCostFinalBill";
			this.ltgRateCostFinalBill.Precision = ((byte)(12));
			this.ltgRateCostFinalBill.Scale = ((byte)(2));
			this.ltgRateCostFinalBill.Size = new System.Drawing.Size(125, 36);
			this.ltgRateCostFinalBill.TabIndex = 310;
			this.ltgRateCostFinalBill.Tag = "ltgRateCostFinalBill";
			this.ltgRateCostFinalBill.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateCostFinalBill.TextBoxCausesValidation = true;
			this.ltgRateCostFinalBill.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateCostFinalBill.TextBoxEnabled = true;
			this.ltgRateCostFinalBill.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateCostFinalBill.TextBoxHeight = 20;
			this.ltgRateCostFinalBill.TextBoxMaxLength = 13;
			this.ltgRateCostFinalBill.TextBoxMultiline = false;
			this.ltgRateCostFinalBill.TextBoxPasswordChar = '\0';
			this.ltgRateCostFinalBill.TextBoxReadOnly = false;
			this.ltgRateCostFinalBill.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRateCostFinalBill.TextBoxTabIndex = 1;
			this.ltgRateCostFinalBill.TextBoxText = "";
			this.ltgRateCostFinalBill.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRateCostFinalBill.TextBoxWidth = 125;
			this.ltgRateCostFinalBill.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
			this.ltgRateCostFinalBill.CurrencyDecimalDigits = 5;
			this.ltgRateCostFinalBill.ViewEnabled = false;
			// 
			// ltgRateCostRegularBill
			// 
			this.ltgRateCostRegularBill.CurrencyDecimalDigits = 2;
			this.ltgRateCostRegularBill.IsMandatory = true;
			this.ltgRateCostRegularBill.IsRequired = false;
			this.ltgRateCostRegularBill.LabelTabIndex = 0;
			this.ltgRateCostRegularBill.LabelText = "Amount for regular bill:";
			this.ltgRateCostRegularBill.LabelWidth = 111;
			this.ltgRateCostRegularBill.Location = new System.Drawing.Point(10, 66);
			this.ltgRateCostRegularBill.Name = "ltgRateCostRegularBill";
			this.ltgRateCostRegularBill.Precision = ((byte)(12));
			this.ltgRateCostRegularBill.Scale = ((byte)(2));
			this.ltgRateCostRegularBill.Size = new System.Drawing.Size(125, 36);
			this.ltgRateCostRegularBill.TabIndex = 290;
			this.ltgRateCostRegularBill.Tag = "ltgRateCostRegularBill";
			this.ltgRateCostRegularBill.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateCostRegularBill.TextBoxCausesValidation = true;
			this.ltgRateCostRegularBill.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateCostRegularBill.TextBoxEnabled = true;
			this.ltgRateCostRegularBill.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateCostRegularBill.TextBoxHeight = 20;
			this.ltgRateCostRegularBill.TextBoxMaxLength = 13;
			this.ltgRateCostRegularBill.TextBoxMultiline = false;
			this.ltgRateCostRegularBill.TextBoxPasswordChar = '\0';
			this.ltgRateCostRegularBill.TextBoxReadOnly = false;
			this.ltgRateCostRegularBill.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRateCostRegularBill.TextBoxTabIndex = 1;
			this.ltgRateCostRegularBill.TextBoxText = "";
			this.ltgRateCostRegularBill.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRateCostRegularBill.TextBoxWidth = 125;
			this.ltgRateCostRegularBill.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
			this.ltgRateCostRegularBill.CurrencyDecimalDigits = 5;
			this.ltgRateCostRegularBill.ViewEnabled = false;
			// 
			// ltgRateCostFirstBill
			// 
			this.ltgRateCostFirstBill.CurrencyDecimalDigits = 2;
			this.ltgRateCostFirstBill.IsMandatory = true;
			this.ltgRateCostFirstBill.IsRequired = false;
			this.ltgRateCostFirstBill.LabelTabIndex = 0;
			this.ltgRateCostFirstBill.LabelText = "Amount for first bill:";
			this.ltgRateCostFirstBill.LabelWidth = 95;
			this.ltgRateCostFirstBill.Location = new System.Drawing.Point(10, 20);
			this.ltgRateCostFirstBill.Name = "ltgRateCostFirstBill";
			this.ltgRateCostFirstBill.Precision = ((byte)(12));
			this.ltgRateCostFirstBill.Scale = ((byte)(2));
			this.ltgRateCostFirstBill.Size = new System.Drawing.Size(125, 36);
			this.ltgRateCostFirstBill.TabIndex = 270;
			this.ltgRateCostFirstBill.Tag = "ltgRateCostFirstBill";
			this.ltgRateCostFirstBill.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateCostFirstBill.TextBoxCausesValidation = true;
			this.ltgRateCostFirstBill.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateCostFirstBill.TextBoxEnabled = true;
			this.ltgRateCostFirstBill.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateCostFirstBill.TextBoxHeight = 20;
			this.ltgRateCostFirstBill.TextBoxMaxLength = 13;
			this.ltgRateCostFirstBill.TextBoxMultiline = false;
			this.ltgRateCostFirstBill.TextBoxPasswordChar = '\0';
			this.ltgRateCostFirstBill.TextBoxReadOnly = false;
			this.ltgRateCostFirstBill.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRateCostFirstBill.TextBoxTabIndex = 1;
			this.ltgRateCostFirstBill.TextBoxText = "";
			this.ltgRateCostFirstBill.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRateCostFirstBill.TextBoxWidth = 125;
			this.ltgRateCostFirstBill.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
			this.ltgRateCostFirstBill.CurrencyDecimalDigits = 5;
			this.ltgRateCostFirstBill.ViewEnabled = false;
			// 
			// grpAmountDetails
			// 
			this.grpAmountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpAmountDetails.Controls.Add(this.ltgMinAmount);
			this.grpAmountDetails.Location = new System.Drawing.Point(10, 250);
			this.grpAmountDetails.Name = "grpAmountDetails";
			this.grpAmountDetails.Size = new System.Drawing.Size(407, 65);
			this.grpAmountDetails.TabIndex = 89;
			this.grpAmountDetails.TabStop = false;
			this.grpAmountDetails.Tag = "grpAmountDetails";
			this.grpAmountDetails.Text = "Amount Details";
			// 
			// ltgMinAmount
			// 
			this.ltgMinAmount.CurrencyDecimalDigits = 2;
			this.ltgMinAmount.IsMandatory = false;
			this.ltgMinAmount.IsRequired = false;
			this.ltgMinAmount.LabelTabIndex = 0;
			this.ltgMinAmount.LabelText = "Minimum amount:";
			this.ltgMinAmount.LabelWidth = 89;
			this.ltgMinAmount.Location = new System.Drawing.Point(10, 20);
			this.ltgMinAmount.Name = "ltgMinAmount";
			this.ltgMinAmount.Precision = ((byte)(15));
			this.ltgMinAmount.Scale = ((byte)(2));
			this.ltgMinAmount.Size = new System.Drawing.Size(110, 36);
			this.ltgMinAmount.TabIndex = 100;
			this.ltgMinAmount.Tag = "ltgMinAmount";
			this.ltgMinAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgMinAmount.TextBoxCausesValidation = true;
			this.ltgMinAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgMinAmount.TextBoxEnabled = true;
			this.ltgMinAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgMinAmount.TextBoxHeight = 20;
			this.ltgMinAmount.TextBoxMaxLength = 16;
			this.ltgMinAmount.TextBoxMultiline = false;
			this.ltgMinAmount.TextBoxPasswordChar = '\0';
			this.ltgMinAmount.TextBoxReadOnly = false;
			this.ltgMinAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgMinAmount.TextBoxTabIndex = 1;
			this.ltgMinAmount.TextBoxText = "$0.00";
			this.ltgMinAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgMinAmount.TextBoxWidth = 110;
			this.ltgMinAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
			this.ltgMinAmount.ViewEnabled = false;
			// 
			// grpOptions
			// 
			this.grpOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpOptions.Controls.Add(this.chkIsAmtOverride);
			this.grpOptions.Controls.Add(this.lcgBillDateID);
			this.grpOptions.Controls.Add(this.lcgPrimeServiceID);
			this.grpOptions.Location = new System.Drawing.Point(10, 324);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(407, 67);
			this.grpOptions.TabIndex = 90;
			this.grpOptions.TabStop = false;
			this.grpOptions.Tag = "grpOptions";
			this.grpOptions.Text = "Options";
			// 
			// chkIsAmtOverride
			// 
			this.chkIsAmtOverride.AutoSize = true;
			this.chkIsAmtOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsAmtOverride.Location = new System.Drawing.Point(10, 20);
			this.chkIsAmtOverride.Name = "chkIsAmtOverride";
			this.chkIsAmtOverride.Size = new System.Drawing.Size(135, 18);
			this.chkIsAmtOverride.TabIndex = 100;
			this.chkIsAmtOverride.Tag = "chkIsFixedAmtOverride";
			this.chkIsAmtOverride.Text = "Override fixed amount";
			this.chkIsAmtOverride.UseVisualStyleBackColor = false;
			// 
			// lcgBillDateID
			// 
			this.lcgBillDateID.ComboBoxCausesValidation = true;
			this.lcgBillDateID.ComboBoxDataSource = null;
			this.lcgBillDateID.ComboBoxDisplayMember = "";
			this.lcgBillDateID.ComboBoxEnabled = true;
			this.lcgBillDateID.ComboBoxItemHeight = 13;
			this.lcgBillDateID.ComboBoxMaxDropDownItems = 8;
			this.lcgBillDateID.ComboBoxMaxLength = 0;
			this.lcgBillDateID.ComboBoxSelectedIndex = -1;
			this.lcgBillDateID.ComboBoxSelectedItem = null;
			this.lcgBillDateID.ComboBoxSelectedText = "";
			this.lcgBillDateID.ComboBoxSelectedValue = null;
			this.lcgBillDateID.ComboBoxSorted = false;
			this.lcgBillDateID.ComboBoxTabIndex = 1;
			this.lcgBillDateID.ComboBoxText = "";
			this.lcgBillDateID.ComboBoxValueMember = "";
			this.lcgBillDateID.ComboBoxWidth = 110;
			this.lcgBillDateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgBillDateID.IsMandatory = true;
			this.lcgBillDateID.IsRequired = false;
			this.lcgBillDateID.LabelTabIndex = 0;
			this.lcgBillDateID.LabelText = "Bill date:";
			this.lcgBillDateID.LabelWidth = 47;
			this.lcgBillDateID.Location = new System.Drawing.Point(160, 20);
			this.lcgBillDateID.Name = "lcgBillDateID";
			this.lcgBillDateID.Size = new System.Drawing.Size(110, 37);
			this.lcgBillDateID.TabIndex = 280;
			this.lcgBillDateID.Tag = "lcgBillDateID";
			this.lcgBillDateID.ViewEnabled = false;
			// 
			// lcgPrimeServiceID
			// 
			this.lcgPrimeServiceID.ComboBoxCausesValidation = true;
			this.lcgPrimeServiceID.ComboBoxDataSource = null;
			this.lcgPrimeServiceID.ComboBoxDisplayMember = "";
			this.lcgPrimeServiceID.ComboBoxEnabled = false;
			this.lcgPrimeServiceID.ComboBoxItemHeight = 13;
			this.lcgPrimeServiceID.ComboBoxMaxDropDownItems = 8;
			this.lcgPrimeServiceID.ComboBoxMaxLength = 0;
			this.lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
			this.lcgPrimeServiceID.ComboBoxSelectedItem = null;
			this.lcgPrimeServiceID.ComboBoxSelectedText = "";
			this.lcgPrimeServiceID.ComboBoxSelectedValue = null;
			this.lcgPrimeServiceID.ComboBoxSorted = false;
			this.lcgPrimeServiceID.ComboBoxTabIndex = 1;
			this.lcgPrimeServiceID.ComboBoxText = "";
			this.lcgPrimeServiceID.ComboBoxValueMember = "";
			this.lcgPrimeServiceID.ComboBoxWidth = 110;
			this.lcgPrimeServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgPrimeServiceID.IsMandatory = false;
			this.lcgPrimeServiceID.IsRequired = false;
			this.lcgPrimeServiceID.LabelTabIndex = 0;
			this.lcgPrimeServiceID.LabelText = "Primary service:";
			this.lcgPrimeServiceID.LabelWidth = 81;
			this.lcgPrimeServiceID.Location = new System.Drawing.Point(280, 20);
			this.lcgPrimeServiceID.Name = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.Size = new System.Drawing.Size(110, 37);
			this.lcgPrimeServiceID.TabIndex = 290;
			this.lcgPrimeServiceID.TabStop = false;
			this.lcgPrimeServiceID.Tag = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.ViewEnabled = false;
			// 
			// grpGeneralLedger
			// 
			this.grpGeneralLedger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpGeneralLedger.Controls.Add(this.btnCodeGroup);
			this.grpGeneralLedger.Controls.Add(this.lcgBaseGLCodeID);
			this.grpGeneralLedger.Location = new System.Drawing.Point(10, 400);
			this.grpGeneralLedger.Name = "grpGeneralLedger";
			this.grpGeneralLedger.Size = new System.Drawing.Size(407, 65);
			this.grpGeneralLedger.TabIndex = 110;
			this.grpGeneralLedger.TabStop = false;
			this.grpGeneralLedger.Tag = "grpGeneralLedger";
			this.grpGeneralLedger.Text = "General ledger";
			// 
			// btnCodeGroup
			// 
			this.btnCodeGroup.BackColor = System.Drawing.Color.Transparent;
			this.btnCodeGroup.FlatAppearance.BorderSize = 0;
			this.btnCodeGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCodeGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCodeGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCodeGroup.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
			this.btnCodeGroup.Location = new System.Drawing.Point(110, 35);
			this.btnCodeGroup.Name = "btnCodeGroup";
			this.btnCodeGroup.ParentElement = null;
			this.btnCodeGroup.SelectNextWhenDisabled = true;
			this.btnCodeGroup.Size = new System.Drawing.Size(24, 23);
			this.btnCodeGroup.TabIndex = 121;
			this.btnCodeGroup.TabStop = false;
			this.btnCodeGroup.UseVisualStyleBackColor = false;
			this.btnCodeGroup.Click += new System.EventHandler(this.btnCodeGroup_Click);
			// 
			// lcgBaseGLCodeID
			// 
			this.lcgBaseGLCodeID.AddBlankRow = false;
			this.lcgBaseGLCodeID.ComboBoxCausesValidation = true;
			this.lcgBaseGLCodeID.ComboBoxDataSource = null;
			this.lcgBaseGLCodeID.ComboBoxDescriptionMember = "";
			this.lcgBaseGLCodeID.ComboBoxDisplayMember = "";
			this.lcgBaseGLCodeID.ComboBoxEnabled = true;
			this.lcgBaseGLCodeID.ComboBoxItemHeight = 13;
			this.lcgBaseGLCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgBaseGLCodeID.ComboBoxMaxLength = 0;
			this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
			this.lcgBaseGLCodeID.ComboBoxSelectedItem = null;
			this.lcgBaseGLCodeID.ComboBoxSelectedText = "";
			this.lcgBaseGLCodeID.ComboBoxSelectedValue = null;
			this.lcgBaseGLCodeID.ComboBoxShowDescription = false;
			this.lcgBaseGLCodeID.ComboBoxSorted = false;
			this.lcgBaseGLCodeID.ComboBoxTabIndex = 1;
			this.lcgBaseGLCodeID.ComboBoxText = "";
			this.lcgBaseGLCodeID.ComboBoxValueMember = "";
			this.lcgBaseGLCodeID.ComboBoxWidth = 90;
			this.lcgBaseGLCodeID.IsRequired = false;
			this.lcgBaseGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TextAlignRight;
			this.lcgBaseGLCodeID.LabelTabIndex = 0;
			this.lcgBaseGLCodeID.LabelText = "Fixed code group:";
			this.lcgBaseGLCodeID.LabelWidth = 92;
			this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
			this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
			this.lcgBaseGLCodeID.SelectedValue = null;
			this.lcgBaseGLCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgBaseGLCodeID.TabIndex = 120;
			this.lcgBaseGLCodeID.Tag = "lcgFixedCodeGroup";
			this.lcgBaseGLCodeID.ViewEnabled = false;
			// 
			// tabPage4
			// 
			this.tabPage4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tabPage4.Controls.Add(this.grpBillZero);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(426, 362);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Bill Zero";
			// 
			// grpBillZero
			// 
			this.grpBillZero.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpBillZero.Controls.Add(this.ltgBillZeroServiceDays);
			this.grpBillZero.Location = new System.Drawing.Point(10, 10);
			this.grpBillZero.Name = "grpBillZero";
			this.grpBillZero.Size = new System.Drawing.Size(407, 66);
			this.grpBillZero.TabIndex = 330;
			this.grpBillZero.TabStop = false;
			this.grpBillZero.Tag = "grpBillZero";
			this.grpBillZero.Text = "Bill customer zero";
			// 
			// ltgBillZeroServiceDays
			// 
			this.ltgBillZeroServiceDays.CurrencyDecimalDigits = 2;
			this.ltgBillZeroServiceDays.IsMandatory = false;
			this.ltgBillZeroServiceDays.IsRequired = false;
			this.ltgBillZeroServiceDays.LabelTabIndex = 0;
			this.ltgBillZeroServiceDays.LabelText = "If service days is less than:";
			this.ltgBillZeroServiceDays.LabelWidth = 133;
			this.ltgBillZeroServiceDays.Location = new System.Drawing.Point(10, 20);
			this.ltgBillZeroServiceDays.Name = "ltgBillZeroServiceDays";
			this.ltgBillZeroServiceDays.Precision = ((byte)(15));
			this.ltgBillZeroServiceDays.Scale = ((byte)(5));
			this.ltgBillZeroServiceDays.Size = new System.Drawing.Size(130, 36);
			this.ltgBillZeroServiceDays.TabIndex = 340;
			this.ltgBillZeroServiceDays.Tag = "ltgBillZeroServiceDays";
			this.ltgBillZeroServiceDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgBillZeroServiceDays.TextBoxCausesValidation = true;
			this.ltgBillZeroServiceDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgBillZeroServiceDays.TextBoxEnabled = true;
			this.ltgBillZeroServiceDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgBillZeroServiceDays.TextBoxHeight = 20;
			this.ltgBillZeroServiceDays.TextBoxMaxLength = 3;
			this.ltgBillZeroServiceDays.TextBoxMultiline = false;
			this.ltgBillZeroServiceDays.TextBoxPasswordChar = '\0';
			this.ltgBillZeroServiceDays.TextBoxReadOnly = false;
			this.ltgBillZeroServiceDays.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgBillZeroServiceDays.TextBoxTabIndex = 1;
			this.ltgBillZeroServiceDays.TextBoxText = "";
			this.ltgBillZeroServiceDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgBillZeroServiceDays.TextBoxWidth = 130;
			this.ltgBillZeroServiceDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
			this.ltgBillZeroServiceDays.ViewEnabled = false;
			// 
			// tpDemographicMultiplier
			// 
			this.tpDemographicMultiplier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpDemographicMultiplier.Location = new System.Drawing.Point(4, 22);
			this.tpDemographicMultiplier.Name = "tpDemographicMultiplier";
			this.tpDemographicMultiplier.RateID = 0;
			this.tpDemographicMultiplier.Size = new System.Drawing.Size(426, 362);
			this.tpDemographicMultiplier.TabIndex = 4;
			this.tpDemographicMultiplier.Tag = "tpDemographicMultiplier";
			this.tpDemographicMultiplier.Text = "DEMOGRAPHIC MULTIPLIERS";
			this.tpDemographicMultiplier.WillNotifyStateChange = true;
			// 
			// btnSave
			// 
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(211, 598);
			this.btnSave.Name = "btnSave";
			this.btnSave.ParentElement = null;
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 220;
			this.btnSave.Tag = "btnSave";
			this.btnSave.Text = "SAVE";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// EditFixedRate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(455, 631);
			this.Controls.Add(this.btnSave);
			this.Name = "EditFixedRate";
			this.Tag = "frmEditFixedRate";
			this.Text = "Edit Fixed Rate - [Rate Code]";
			this.Load += new System.EventHandler(this.EditFixedRate_Load);
			this.Controls.SetChildIndex(this.tpcRateBase, 0);
			this.Controls.SetChildIndex(this.ocgRateBase, 0);
			this.Controls.SetChildIndex(this.grpServiceDetail, 0);
			this.Controls.SetChildIndex(this.btnSave, 0);
			this.tpcRateBase.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.grpRateDetails.ResumeLayout(false);
			this.grpRateDetails.PerformLayout();
			this.tpFeesAndTaxes.ResumeLayout(false);
			this.grpServiceDetail.ResumeLayout(false);
			this.grpTaxes.ResumeLayout(false);
			this.grpFees.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.grpChargeCalculation.ResumeLayout(false);
			this.grpAmountDetails.ResumeLayout(false);
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.grpGeneralLedger.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.grpBillZero.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region " private events, procedures and functions"
		/// <summary>
		/// The order matters: every combo is bound before SetupAddMode or SetupEditMode assigns
		/// selected values, since a value can only be selected once its row is in the list.
		/// </summary>
		private void EditFixedRate_Load(object sender, System.EventArgs e)
		{			
			try
			{
				Globalization.GetCaptions(this);
				this.PopulateCombos(intCompanyId.ToString());
				this.PopulateGlCombo();
                // Table index 2 of this dataset feeds the three prorate combos in
                // PopulateProrateTypes.
                DataSet dsProrate = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtilsPop => objRateUtilsPop.PrePopulateRateEstimate(true));
				this.PopulateProrateTypes(dsProrate);
				// From here on, the entity from the base class decides the mode and carries RateID
				// and CloneRateID.
				objRatesEldato = (NORDABEX.UMS.ELDATO.Rates.NordabexRate)this.ELDATOProperty;
				objFormRates.FormMode = objRatesEldato.FormMode.ToString();
				// The rate type combo is preset to value "1" in every mode.
				this.lcgRateTypeID.ComboBoxSelectedValue = "1";
                // The first surcharge list is requested with company, service and bill period all
                // 0; the service and bill-period handlers reload it with real values later.
                var ds = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(0,0,0));
				PopulateSurCharge(ds);
				// A mode other than Add or Edit runs neither setup, so controls keep their
				// designer defaults; view-only permissions are still applied.
				if(objRatesEldato.FormMode == (int) objFormMode.Add)
				{
					SetupAddMode();
				}
				else
					if(objRatesEldato.FormMode == (int)objFormMode.Edit)
				{
					SetupEditMode();
				}
				SetViewOnlyPermissions();

			}
			catch(FacadeException fce)
			{
				MessageBox.Show(this, fce.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
		}
		/// <summary>
		/// Fills a new rate either from the rate named by CloneRateID or with blank defaults.
		/// </summary>
		private void SetupAddMode()
		{		
            #region################ Clone Logic ###################
            // Clone path: loads the source rate in full, but CloneRateID is only read, never
            // changed.
            if (this.objRatesEldato.CloneRateID > 0) {
                var dsFetch = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchFixedRate(objRatesEldato.CloneRateID));
                // The fetched dataset goes through CloneRateHelper.ClearCoreIDs before anything is
                // copied to the entity or the form.
                CloneRateHelper.ClearCoreIDs(dsFetch);
                this.objFormatter.CloneDatasetToEntity(dsFetch.Tables["tblRateDetail"], this.objFormRates, this.objRatesEldato);
                objFormatter.PopulateForm(objFormRates, this);
                PopulateFees(dsFetch.Tables["tblRateSLIP"]);
                PopulateTaxes(dsFetch.Tables["tblRateTax"]);
                DataTable dbRateFlat = dsFetch.Tables["tblRateFlat"];

                DataTable SeasonalRateDT = RemoteObjects.Invoke<IRates, DataTable>(objRates => objRates.FetchSeasonalRate(objRatesEldato.CloneRateID));
                // The table is renamed "SeasonalRate" and cleared like the main dataset; Save
                // later serialises SeasonalRate with DataSet.GetXml.
                SeasonalRateDT.TableName = "SeasonalRate";
                CloneRateHelper.ClearCoreIDs(SeasonalRateDT);
                DataSet seasonalRate = new DataSet();
                seasonalRate.Tables.Add(SeasonalRateDT);
                SeasonalRate = seasonalRate;
                // The multiplier tab points at the source rate only long enough to load its rows.
                // It is then reset to 0 and disabled, and Save copies the multipliers to the new
                // rate through CloneDemographicMultipliers.
                tpDemographicMultiplier.RateID = objRatesEldato.CloneRateID;
                tpDemographicMultiplier.PopulateDemographicMultipliers();
                tpDemographicMultiplier.RateID = 0;
                tpDemographicMultiplier.EnableControl(false);
                
                // The GL code group is taken from the first flat row. Each row fills slot i by row
                // order, while PhaseID picks which amount and prorate controls get its values.
                if (dbRateFlat.Rows.Count > 0) {
                    if (dbRateFlat.Rows[0]["BaseGLCodeID"].ToString().Length > 0)
                        this.lcgBaseGLCodeID.ComboBoxSelectedValue = dbRateFlat.Rows[0]["BaseGLCodeID"].ToString();
                    for (int i = 0; i < dbRateFlat.Rows.Count; i++) {
                        objFormRateFlat[i] = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateFlat();
                        objRateFlat[i] = new NORDABEX.UMS.ELDATO.Rates.RateFlat();
                        if (dbRateFlat.Rows[i]["PhaseID"].ToString() == "1") {
                            this.ltgRateCostFirstBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
                            // In add mode GetRateFlat recreates every FormRateFlat, so the
                            // RateFlatID and Version_No kept here do not reach the save; only the
                            // amounts and prorate choices carry over.
                            this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
                            this.lcgProrateFirstID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
                            // Version_No arrives as a byte array and is kept as a Base64 string;
                            // the cast needs a non-null byte[] value.
                            objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
                        }
                        if (dbRateFlat.Rows[i]["PhaseID"].ToString() == "2") {
                            this.ltgRateCostRegularBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
                            this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
                            this.lcgProrateRegularID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
                            objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
                        }
                        if (dbRateFlat.Rows[i]["PhaseID"].ToString() == "3") {
                            this.ltgRateCostFinalBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
                            this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
                            this.lcgProrateFinalID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
                            objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
                        }
                    }
                }
            #endregion
            }
            else
            {
				// Blank path: nothing is selected apart from the bill period, amounts start at
				// "0.00" and bill-zero days at "0".
				this.lcgServiceID.ComboBoxSelectedIndex = -1;
				// The bill period starts on the third list entry, index 2.
				this.lcgBillPeriodID.ComboBoxSelectedIndex = 2;
				this.lcgDiscountID.ComboBoxSelectedIndex = -1;
				this.lcgPenaltyCode.ComboBoxSelectedIndex = -1;
				this.lcgInterestCode.ComboBoxSelectedIndex = -1;
				this.lcgLienCode.ComboBoxSelectedIndex = -1;
				this.lcgShutoffCode.ComboBoxSelectedIndex = -1;
				this.lcgSurchargeID.ComboBoxSelectedIndex = -1;
				this.lcgCity.ComboBoxSelectedIndex = -1;
				this.lcgState.ComboBoxSelectedIndex = -1;
				this.lcgCounty.ComboBoxSelectedIndex = -1;
				this.lcgOther.ComboBoxSelectedIndex = -1;
				this.lcgFederal.ComboBoxSelectedIndex = -1;
				this.lcgSurchargeID.ComboBoxSelectedIndex = -1;		
                this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;							
				this.ltgRateCostFirstBill.TextBoxText = "0.00";
				this.ltgRateCostRegularBill.TextBoxText = "0.00";
				this.ltgRateCostFinalBill.TextBoxText = "0.00";
				this.ltgBillZeroServiceDays.TextBoxText = "0";
				this.lcgRateTypeID.TabStop = false;	
				this.lcgProrateFirstID.ComboBoxSelectedIndex = -1;
				this.lcgProrateRegularID.ComboBoxSelectedIndex = -1;
				this.lcgProrateFinalID.ComboBoxSelectedIndex = -1;
                // The multiplier tab stays disabled until a saved rate exists; after SAVE,
                // SetupEditMode enables it.
                tpDemographicMultiplier.EnableControl(false);
			}
		}

        /// <summary>
        /// Locks the form when it is view-only and either the entity is in Edit mode with Full
        /// permission, or the permission is anything but Full. For example, Full permission with
        /// the entity in Add mode and the form view-only leaves the controls enabled.
        /// </summary>
        private void SetViewOnlyPermissions()
        {
            if ((objRatesEldato.FormMode == (int) objFormMode.Edit && FormMode == (byte) objFormMode.ViewOnly && PermissionID == (byte) objPermission.Full)
                || (PermissionID != (byte) objPermission.Full && FormMode == (byte) objFormMode.ViewOnly))
            {
                this.lcgCity.ComboBoxEnabled = false;
                this.lcgCounty.ComboBoxEnabled = false;
                this.lcgDiscountID.ComboBoxEnabled = false;
                this.lcgFederal.ComboBoxEnabled = false;
                this.lcgInterestCode.ComboBoxEnabled = false;
                this.lcgLienCode.ComboBoxEnabled = false;
                this.lcgOther.ComboBoxEnabled = false;
                this.lcgPenaltyCode.ComboBoxEnabled = false;
                this.lcgShutoffCode.ComboBoxEnabled = false;
                this.lcgState.ComboBoxEnabled = false;
                this.lcgSurchargeID.ComboBoxEnabled = false;
                this.lcgProrateFinalID.ComboBoxEnabled = false;
                this.lcgProrateFirstID.ComboBoxEnabled = false;
                this.lcgProrateRegularID.ComboBoxEnabled = false;
                tpDemographicMultiplier.EnableControl(false);
                // Hides SAVE; the OK button is not touched here.
                this.btnSave.Visible = false;
            }
        }
        
        /// <summary>
        /// Loads an existing rate by RateID into the entity, the form, the fee and tax caches, the
        /// phase slots, the seasonal rows and the multiplier tab. btnSave_Click also calls it after
        /// a save, to reload the rate.
        /// </summary>
        private void SetupEditMode()
		{
			// The service combo is locked once a rate exists.
			lcgServiceID.ComboBoxEnabled = false;
			ltgRateCode.TextBoxEnabled = true;
			lcgServiceID.TabStop = false;
			ltgRateCode.TabStop = false;
            // Cached so btnSave_Click can tell that a rate exists.
            intRateID = objRatesEldato.RateID;

            var dsFetch = RemoteObjects.Invoke<IRates, DataSet>(objRates => objRates.FetchFixedRate(objRatesEldato.RateID));

			//populate fixed rate tab info
			objFormatter.CloneDatasetToEntity(dsFetch.Tables["tblRateDetail"], this.objFormRates, this.objRatesEldato);
			objFormatter.PopulateForm(objFormRates, this);

			PopulateFees(dsFetch.Tables["tblRateSLIP"]);
			PopulateTaxes(dsFetch.Tables["tblRateTax"]);

			DataTable dbRateFlat = dsFetch.Tables["tblRateFlat"];

            // Unlike the clone path, the seasonal table keeps its fetched name and its IDs.
            DataTable SeasonalRateDT = RemoteObjects.Invoke<IRates, DataTable>(objRates => objRates.FetchSeasonalRate(objRatesEldato.RateID));
			DataSet seasonalRate = new DataSet();
			seasonalRate.Tables.Add(SeasonalRateDT);
			this.SeasonalRate = seasonalRate;
			// The multiplier tab is bound to the real rate and left editable.
			this.tpDemographicMultiplier.RateID = intRateID;
			this.tpDemographicMultiplier.PopulateDemographicMultipliers();
			this.tpDemographicMultiplier.EnableControl(true);
			// Same mapping as the clone path. Here the stored RateFlatID and Version_No survive to
			// the save, because GetRateFlat recreates the objects only in Add mode.
			if(dbRateFlat.Rows.Count > 0)
			{
				if(dbRateFlat.Rows[0]["BaseGLCodeID"].ToString().Length > 0)
					this.lcgBaseGLCodeID.ComboBoxSelectedValue = dbRateFlat.Rows[0]["BaseGLCodeID"].ToString();
				for(int i = 0; i < dbRateFlat.Rows.Count ; i++)
				{
					objFormRateFlat[i] = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateFlat();
					objRateFlat[i] = new NORDABEX.UMS.ELDATO.Rates.RateFlat(); 
					if(dbRateFlat.Rows[i]["PhaseID"].ToString() == "1")
					{
						this.ltgRateCostFirstBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
						this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
						this.lcgProrateFirstID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
						objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
					}
					if(dbRateFlat.Rows[i]["PhaseID"].ToString() == "2")
					{
						this.ltgRateCostRegularBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
						this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
						this.lcgProrateRegularID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
						objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
					}
					if(dbRateFlat.Rows[i]["PhaseID"].ToString() == "3")
					{
						this.ltgRateCostFinalBill.TextBoxText = dbRateFlat.Rows[i]["RateCost"].ToString();
						this.objFormRateFlat[i].RateFlatID = dbRateFlat.Rows[i]["RateFlatID"].ToString();
						this.lcgProrateFinalID.ComboBoxSelectedValue = dbRateFlat.Rows[i]["ProrateID"];
						objFormRateFlat[i].Version_No = Convert.ToBase64String((byte[])dbRateFlat.Rows[i]["Version_No"]);
					}
				}
			}				
		}		
		/// <summary>
		/// Returns true only when validation passes and the remote create or edit call returns
		/// without an exception. Failures are reported in a message box and yield false.
		/// </summary>
		private bool Save()
		{
            bool isSaved = false;
			string strRateXml = "";
			string strRateFlatXml = "";
			string strSlipXml = "";
			string strTaxXml = "";
			string strRateSeasonalXml = "";
			if(ValidateData())
			{
				try
				{
					// For a new rate, objFormRates is refreshed and its FormMode is set again from
					// the entity before the form is copied into it.
					if(objRatesEldato.FormMode == (int) objFormMode.Add)
					{
						objFormRates.Refresh();
						objFormRates.FormMode = objRatesEldato.FormMode.ToString();						
					}
					// The rate entity is filled first; the tax, fee and phase arrays built next
					// use its RateID and FormMode.
					objFormatter.CloneFormToEntity(this, objFormRates, objRatesEldato);
					objRatesEldato.UserAltered = intUserId;
					RateTax[] eldatoRateTaxes = GetTaxes();
					RateSLIP[] eldatoRateFees = GetFees();
					objRateFlat = GetRateFlat();
					// While the primary service combo is disabled (any bill date other than 2),
					// the rate's own service is stored as its primary service. The (int) cast
					// unboxes the combo value.
					if(!lcgPrimeServiceID.ComboBoxEnabled)
					{
						objRatesEldato.PrimeServiceID = (int) lcgServiceID.ComboBoxSelectedValue;
					}
					else
					{
						objRatesEldato.PrimeServiceID = (int) lcgPrimeServiceID.ComboBoxSelectedValue;
					}
					objRatesEldato.BillDateID = (int)lcgBillDateID.ComboBoxSelectedValue ;
					if(objRatesEldato.FormMode == (int) objFormMode.Add)
					{
						// DateAltered is stamped only when the rate is created.
						objRatesEldato.DateAltered = DateTime.Now;
						strRateXml = objFormatter.GetXML(objRatesEldato);
						strRateFlatXml = objFormatter.GetXML(objRateFlat);
						strSlipXml = objFormatter.GetXML(eldatoRateFees);
						strTaxXml = objFormatter.GetXML(eldatoRateTaxes);
						strRateSeasonalXml = this.SeasonalRate.GetXml();


                        // The new rate's ID is kept so btnSave_Click can switch to edit mode.
                        intRateID = RemoteObjects.Invoke<IRates, int>(objRates =>
                            objRates.CreateFixedRate(strRateXml, strRateFlatXml, strTaxXml, strSlipXml, strRateSeasonalXml));
                        // The multipliers can only be copied after CreateFixedRate has returned
                        // the target ID.
                        if (objRatesEldato.CloneRateID > 0)
                            CloneRateHelper.CloneDemographicMultipliers(objRatesEldato.CloneRateID, intRateID);
                        
					}
					else
					{
						strRateXml = objFormatter.GetXML(objRatesEldato);
						strRateFlatXml = objFormatter.GetXML(objRateFlat);
						strSlipXml = objFormatter.GetXML(eldatoRateFees);
						strTaxXml = objFormatter.GetXML(eldatoRateTaxes);
						strRateSeasonalXml = this.SeasonalRate.GetXml();

                        RemoteObjects.Invoke<IRates>(objRates =>
                            objRates.EditFixedRate(strRateXml, strRateFlatXml, strTaxXml, strSlipXml, strRateSeasonalXml));
					}
					// Marks the form as having no unsaved changes.
					blnTextChanged = false;
					isSaved = true;
				}
				catch(FacadeException fe)
				{
					MessageBox.Show(this, CustomMessage.Get(fe, this.eprBase, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.SAVE), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
			}
			else
			{
				MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			return isSaved;
		}

		/// <summary>
		/// Closes only after a successful save; on failure the form stays open with its errors
		/// shown.
		/// </summary>
		private void ocgRateBase_OKClicked()
		{
			if(Save())
			{
				this.Close();
			}
		}

		private void nordabexOKCancelBtnGrp1_CancelClicked()
		{
			this.Close();
		}

		/// <summary>
		/// Binds the GL code group combo to the company's codes with a blank row and no selection.
		/// An empty result leaves the combo unbound.
		/// </summary>
		private void PopulateGlCombo()
		{
			DataTable dtbl = null;
			
			try
			{                
                dtbl = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateFixedRate(intCompanyId));
				this.lcgBaseGLCodeID.AddBlankRow = true ;
				if(dtbl.Rows.Count > 0)
				{
                    // A copy is bound, so the combo does not share the fetched table.
                    this.lcgBaseGLCodeID.Bind(dtbl.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                    lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
				}
			}
			catch(FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			finally
			{
				dtbl = null;
			}
		}		 

		/// <summary>
		/// Fills all three phase slots from the form and returns the shared objRateFlat array. In
		/// Add mode fresh objects are stamped with the current time; in Edit mode the loaded
		/// objects keep their RateFlatID and Version_No.
		/// </summary>
		private NORDABEX.UMS.ELDATO.Rates.RateFlat[] GetRateFlat()
		{
			for (int index = 0; index < 3; index++)
			{
				if (objRatesEldato.FormMode == (int) objFormMode.Add)
				{
					this.objFormRateFlat[index] = new NORDABEX.UMS.Client.ELDATO.Rates.FormRateFlat();
					objRateFlat[index] = new NORDABEX.UMS.ELDATO.Rates.RateFlat();
					this.objFormRateFlat[index].DateAltered = DateTime.Now.ToString();
				}
				// With no GL selection, BaseGLCodeID keeps whatever value the slot already had.
				if(lcgBaseGLCodeID.ComboBoxSelectedValue != null)
					this.objFormRateFlat[index].BaseGLCodeID = this.lcgBaseGLCodeID.ComboBoxSelectedValue.ToString();
				// A GL code value of "-1" is stored as "0".
				if(this.objFormRateFlat[index].BaseGLCodeID == "-1")
					this.objFormRateFlat[index].BaseGLCodeID = "0";
				this.objFormRateFlat[index].FormMode = this.objFormRates.FormMode;
				this.objFormRateFlat[index].UserAltered = intUserId.ToString();
				
				System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
				if(index == 0)
				{
					this.objFormRateFlat[index].PhaseID = "1";
					// Parsed with currency style in the current culture: under en-US, "$1,234.50"
					// becomes 1234.50 and is stored as "1234.50".
					decimal d = decimal.Parse(this.ltgRateCostFirstBill.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency , nfi);
					this.objFormRateFlat[index].RateCost = d.ToString();
					this.objFormRateFlat[index].RateID = this.objFormRates.RateID;
                    // ValidateData makes each prorate combo mandatory, so a selected value is
                    // expected here.
                    this.objFormRateFlat[index].ProrateID = this.lcgProrateFirstID.ComboBoxSelectedValue.ToString();
				}
				if(index == 1)
				{
					this.objFormRateFlat[index].PhaseID = "2";
					decimal d = decimal.Parse(this.ltgRateCostRegularBill.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency , nfi);
					this.objFormRateFlat[index].RateCost = d.ToString();
					this.objFormRateFlat[index].RateID = this.objFormRates.RateID;
                    this.objFormRateFlat[index].ProrateID = this.lcgProrateRegularID.ComboBoxSelectedValue.ToString();
				}
				if(index == 2)
				{
					this.objFormRateFlat[index].PhaseID = "3";
					decimal d = decimal.Parse(this.ltgRateCostFinalBill.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency , nfi);
					this.objFormRateFlat[index].RateCost = d.ToString();
					this.objFormRateFlat[index].RateID = this.objFormRates.RateID;
                    this.objFormRateFlat[index].ProrateID = this.lcgProrateFinalID.ComboBoxSelectedValue.ToString();
				}
				// Copies the string properties into the RateFlat entity in the same slot.
				objFormatter.CloneFormPropertyToEntity(objFormRateFlat[index], this.objRateFlat[index]);
			}
			return objRateFlat;
		}

		/// <summary>
		/// Builds a fee record for each fee type the company calculates and for which a code is
		/// selected, in the order interest, lien, penalty, shutoff. No qualifying fee gives an
		/// empty array. A type with no selection sends no record, even if the loaded rate had one.
		/// </summary>
		private NORDABEX.UMS.ELDATO.Rates.RateSLIP[] GetFees()
		{
			ArrayList	alRateFee = new ArrayList();
			RateSLIP	eldatoRateFee = null;
				        
			if (CompanyTaxAndFees.WillCalcInterest )
			{
				if(lcgInterestCode.ComboBoxSelectedValue != null)
				{
					eldatoRateFee = GetRateSLIP(SLIPType.Interest);
					eldatoRateFee.SLIPCodeID = Convert.ToInt32(lcgInterestCode.ComboBoxSelectedValue);
					alRateFee.Add(eldatoRateFee);
				}
			}
			if (CompanyTaxAndFees.WillCalcLien)
			{
				if(lcgLienCode.ComboBoxSelectedValue != null)
				{
					eldatoRateFee = GetRateSLIP(SLIPType.Lien);
					eldatoRateFee.SLIPCodeID = Convert.ToInt32(lcgLienCode.ComboBoxSelectedValue);
					alRateFee.Add(eldatoRateFee);
				}
			}			
			if (CompanyTaxAndFees.WillCalcPenalty)
			{
				if(lcgPenaltyCode.ComboBoxSelectedValue != null)
				{
					eldatoRateFee = GetRateSLIP(SLIPType.Penalty);
					eldatoRateFee.SLIPCodeID = Convert.ToInt32(lcgPenaltyCode.ComboBoxSelectedValue);
					alRateFee.Add(eldatoRateFee);
				}
			}
			if (CompanyTaxAndFees.WillCalcShutOff)
			{
				if(lcgShutoffCode.ComboBoxSelectedValue != null)
				{
					eldatoRateFee = GetRateSLIP(SLIPType.Shutoff);
					eldatoRateFee.SLIPCodeID =Convert.ToInt32(lcgShutoffCode.ComboBoxSelectedValue);
					alRateFee.Add(eldatoRateFee);
				}
			}
            return (RateSLIP[]) alRateFee.ToArray(typeof(RateSLIP));
		}

		/// <summary>
		/// Returns the first cached fee record of the given type, stamped with the current user. If
		/// there is none, it returns a new Add-mode record for this RateID, dated now.
		/// </summary>
		private NORDABEX.UMS.ELDATO.Rates.RateSLIP GetRateSLIP(NORDABEX.UMS.Client.Utils.Enumerations.SLIPType enmSLIPType)
		{
			int	intSLIPType = (int) enmSLIPType;
			if (objRateFeeArr != null)
			{
                foreach (RateSLIP eldatoRateFee in objRateFeeArr)
				{
					if (eldatoRateFee.SLIPTypeID == intSLIPType)
					{
						eldatoRateFee.UserAltered = intUserId;
						return eldatoRateFee;
					}
				}
			}
			return new RateSLIP() {FormMode = (int) objFormMode.Add, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, SLIPTypeID = intSLIPType, UserAltered = intUserId};
		}
		
		/// <summary>
		/// Same pattern as GetFees for taxes: city, county, federal, other, then state. Each is
		/// included only when the company calculates it and a tax is selected.
		/// </summary>
		private NORDABEX.UMS.ELDATO.Rates.RateTax[] GetTaxes()
		{
			ArrayList	alRateTax = new ArrayList();
			RateTax		eldatoRateTax = null;
				        
			if (CompanyTaxAndFees.WillCalcCityTax) 
			{
				if(lcgCity.ComboBoxSelectedValue != null)
				{
					eldatoRateTax = GetRateTax(TaxType.City);
					eldatoRateTax.TaxID = Convert.ToInt32(lcgCity.ComboBoxSelectedValue);
					alRateTax.Add(eldatoRateTax);
				}
			}
			    
			if(CompanyTaxAndFees.WillCalcCountyTax) 
			{
				if(lcgCounty.ComboBoxSelectedValue != null)
				{
					eldatoRateTax = GetRateTax(TaxType.County);
				    eldatoRateTax.TaxID = Convert.ToInt32(lcgCounty.ComboBoxSelectedValue);
					alRateTax.Add(eldatoRateTax);
				}
			}
			    
			if (CompanyTaxAndFees.WillCalcFedTax)
			{
				if(lcgFederal.ComboBoxSelectedValue != null)
				{

					eldatoRateTax = GetRateTax(TaxType.Federal);
					eldatoRateTax.TaxID = Convert.ToInt32(lcgFederal.ComboBoxSelectedValue);
					alRateTax.Add(eldatoRateTax);
				}
			}
			    
			if (CompanyTaxAndFees.WillCalcOtherTax) 
			{
				if(lcgOther.ComboBoxSelectedValue != null)
				{
				    
					eldatoRateTax = GetRateTax(TaxType.Other);
					eldatoRateTax.TaxID = Convert.ToInt32(lcgOther.ComboBoxSelectedValue);
					alRateTax.Add(eldatoRateTax);
				}
			}
			    
			if (CompanyTaxAndFees.WillCalcStateTax)
			{
				if(lcgState.ComboBoxSelectedValue != null)
				{
					eldatoRateTax = GetRateTax(TaxType.State);
					eldatoRateTax.TaxID = Convert.ToInt32(lcgState.ComboBoxSelectedValue);
					alRateTax.Add(eldatoRateTax);
				}
			}			
			    
			return (RateTax[]) alRateTax.ToArray(typeof(RateTax));
		}
		
		private NORDABEX.UMS.ELDATO.Rates.RateTax GetRateTax(NORDABEX.UMS.Client.Utils.Enumerations.TaxType enmTaxType)
		{
			// The tax type is compared as a byte, matching TaxTypeID.
			byte	intTaxType = (byte) enmTaxType;
			if (objRateTaxArr != null)
			{
                foreach (RateTax eldatoRateTax in objRateTaxArr)
				{
					if (eldatoRateTax.TaxTypeID == intTaxType)
					{
						eldatoRateTax.UserAltered = intUserId;
						return eldatoRateTax;
					}
				}
			}
			// The new record carries the entity's current RateID, which is still the initial value
			// when the rate is being added.
			return new RateTax() {FormMode = (int) objFormMode.Add, RateID = objRatesEldato.RateID, DateAltered = DateTime.Now, TaxTypeID = intTaxType, UserAltered = intUserId};    
		} 
		/// <summary>
		/// Rebuilds the fee cache from the fetched rows and selects each fee's code in its combo.
		/// FormMode comes from the entity, so cloned fees are in Add mode.
		/// </summary>
		private void PopulateFees(DataTable dbFees)
		{
			objRateFeeArr = new RateSLIP[dbFees.Rows.Count];		 
			for (int i = 0 ; i < dbFees.Rows.Count ; i++)
			{
				objRateFeeArr[i] = new RateSLIP();
				objRateFeeArr[i].FormMode = objRatesEldato.FormMode;
				objRateFeeArr[i].DateAltered = Convert.ToDateTime(dbFees.Rows[i]["DateAltered"]);
				objRateFeeArr[i].RateID = objRatesEldato.RateID;
				objRateFeeArr[i].RateSLIPID = Convert.ToInt32(dbFees.Rows[i]["RateSLIPID"]);
				objRateFeeArr[i].SLIPCodeID = Convert.ToInt32(dbFees.Rows[i]["SLIPCodeID"]);
				objRateFeeArr[i].SLIPTypeID = Convert.ToInt32(dbFees.Rows[i]["SLIPTypeID"]);
				objRateFeeArr[i].UserAltered = Convert.ToInt32(dbFees.Rows[i]["UserAltered"]);
                // Row Version_No bytes are kept as Base64, as for the phase rows.
                objRateFeeArr[i].Version_No = Convert.ToBase64String((byte[])dbFees.Rows[i]["Version_No"]);
                PopulateFeeCombos(objRateFeeArr[i]);
			}
		}

		/// <summary>
		/// Selects the fee code in the combo that matches its SLIP type. Types other than the four
		/// listed are ignored.
		/// </summary>
		private void PopulateFeeCombos(NORDABEX.UMS.ELDATO.Rates.RateSLIP objRateFee)
		{
			switch ((SLIPType) System.Enum.ToObject(typeof(NORDABEX.UMS.Client.Utils.Enumerations.SLIPType), objRateFee.SLIPTypeID))
			{
				case SLIPType.Interest:
					lcgInterestCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case SLIPType.Lien:
					lcgLienCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case SLIPType.Penalty:
					lcgPenaltyCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
				case SLIPType.Shutoff:
					lcgShutoffCode.ComboBoxSelectedValue = objRateFee.SLIPCodeID;
					break;
			}
		}
		
		/// <summary>
		/// Rebuilds the tax cache from the fetched rows and selects each tax in its combo.
		/// </summary>
		private void PopulateTaxes(DataTable dbTaxes)
		{
			objRateTaxArr = new RateTax[dbTaxes.Rows.Count];
			for (int i = 0 ; i < dbTaxes.Rows.Count ; i++)
			{
				objRateTaxArr[i] = new RateTax();
				objRateTaxArr[i].FormMode = objRatesEldato.FormMode;
				objRateTaxArr[i].DateAltered = Convert.ToDateTime(dbTaxes.Rows[i]["DateAltered"]);
				objRateTaxArr[i].RateID = objRatesEldato.RateID;
				objRateTaxArr[i].RateTaxID = Convert.ToInt32(dbTaxes.Rows[i]["RateTaxID"]);
				objRateTaxArr[i].TaxID = Convert.ToInt32(dbTaxes.Rows[i]["TaxID"]);
				objRateTaxArr[i].TaxTypeID = Convert.ToByte(dbTaxes.Rows[i]["TaxTypeID"]);
				objRateTaxArr[i].UserAltered = Convert.ToInt32(dbTaxes.Rows[i]["UserAltered"]);
                objRateTaxArr[i].Version_No = Convert.ToBase64String((byte[])dbTaxes.Rows[i]["Version_No"]);
                this.PopulateTaxCombos(objRateTaxArr[i]);
			}
		}

		/// <summary>
		/// Selects the tax in the combo that matches its type. Unlisted types are ignored.
		/// </summary>
		private void PopulateTaxCombos(NORDABEX.UMS.ELDATO.Rates.RateTax objRateTaxs)
		{
            switch ((NORDABEX.UMS.Client.Utils.Enumerations.TaxType)System.Enum.ToObject(typeof(NORDABEX.UMS.Client.Utils.Enumerations.TaxType), objRateTaxs.TaxTypeID))
			{
                case NORDABEX.UMS.Client.Utils.Enumerations.TaxType.City:
						lcgCity.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
                case NORDABEX.UMS.Client.Utils.Enumerations.TaxType.County:
					lcgCounty.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
                case NORDABEX.UMS.Client.Utils.Enumerations.TaxType.Federal:
					lcgFederal.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
                case NORDABEX.UMS.Client.Utils.Enumerations.TaxType.Other:
					lcgOther.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
                case NORDABEX.UMS.Client.Utils.Enumerations.TaxType.State:
					lcgState.ComboBoxSelectedValue = objRateTaxs.TaxID;
					break;
			}
		}
		/// <summary>
		/// Runs every check against the error provider eprBase, so each failing control is flagged
		/// rather than only the first.
		/// </summary>
		private bool ValidateData()
		{
			objValidator	 = new NORDABEX.UMS.Client.ClientValidator.Validator(this.eprBase);
			objValidator.IsValid(this.lcgServiceID,ValidMethods.IsMandatory);
            objValidator.IsValid(this.lcgRateTypeID, ValidMethods.IsMandatory);
    	    objValidator.IsValid(this.ltgRateCode,ValidMethods.IsMandatory);
            objValidator.IsValid(this.ltgRate, ValidMethods.IsMandatory);
			objValidator.IsValid(this.lcgBillPeriodID,ValidMethods.IsMandatory);
			// The primary service is required only while its combo is enabled, which depends on
			// the bill date.
			if ( this.lcgPrimeServiceID.ComboBoxEnabled) 
				objValidator.IsValid(this.lcgPrimeServiceID,ValidMethods.IsMandatory);
			// we are making this a mandatory field only when Licensed, Not Expired, and WillRequireGLToPost
			if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)	
	    	    objValidator.IsValid(this.lcgBaseGLCodeID,ValidMethods.IsMandatory);
            // The three phase amounts allow 15 digits with 5 decimals; the minimum amount below
            // allows 2 decimals.
            objValidator.IsValidDecimalFormat(this.ltgRateCostFirstBill, "15,5");
            objValidator.IsValidDecimalFormat(this.ltgRateCostRegularBill, "15,5");
            objValidator.IsValidDecimalFormat(this.ltgRateCostFinalBill, "15,5");
			// A blank minimum amount fails as mandatory; a non-blank one has its format checked.
			if (ltgMinAmount.TextBoxText.Trim().Length > 0)
			    objValidator.IsValidDecimalFormat(this.ltgMinAmount, "15,2");
			else
				objValidator.IsValid(ltgMinAmount,ValidMethods.IsMandatory);
			// Bill-zero days must lie between 0 and intMedianDays; for example, with a median of
			// 30, the value 45 fails.
			objValidator.IsValid(ltgBillZeroServiceDays, "0", intMedianDays.ToString(), ValidMethods.IsWithInRange);

			objValidator.IsValid(lcgProrateFirstID,ValidMethods.IsMandatory);
			objValidator.IsValid(lcgProrateRegularID,ValidMethods.IsMandatory);
			objValidator.IsValid(lcgProrateFinalID,ValidMethods.IsMandatory);
            // The && means the base class's ValidateRateData runs only when every local check has
            // passed.
            return this.objValidator.ValidationStatus && ValidateRateData();
		}
		#endregion
		
		/// <summary>
		/// Reloads surcharges for the chosen service and bill period. It is skipped while no rate
		/// type is selected, and a null combo value is converted to 0.
		/// </summary>
		private void lcgServiceID_CmbBoxSelectedIndexChanged()
		{
			try
			{
				if(this.lcgRateTypeID.ComboBoxSelectedValue != null)
				{
                    var ds = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateSurCharge(ds);
				}
			}
			catch(FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
		}


		/// <summary>
		/// Reloads surcharges, then takes the median day count used by the bill-zero range check
		/// from the selected bill period.
		/// </summary>
		private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
		{
            if (this.lcgRateTypeID.ComboBoxSelectedValue != null) {
                var ds = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateSurCharge(ds);
            }
            // A null or non-positive bill period keeps the previous intMedianDays.
            if (Convert.ToInt32(this.lcgBillPeriodID.ComboBoxSelectedValue) > 0) {
                DataSet TempDataSet;
                DataRow[] TempRow;
                // The whole rate-base dataset is fetched again just to read its BillPeriod table.
                TempDataSet = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(int.Parse(intCompanyId.ToString())));
                // The first matching row is read at column index 2; the filter needs at least one
                // matching row.
                TempRow = TempDataSet.Tables["BillPeriod"].Select("BillPeriodID = '" + this.lcgBillPeriodID.ComboBoxSelectedValue + "'");
                intMedianDays = Convert.ToInt32(TempRow[0][2].ToString());
            }
		}

		/// <summary>
		/// Adds a GL code and rebinds the list. Under advanced accounting the dialog opens with
		/// type OtherCharge and the list is always refreshed. Otherwise the list is refreshed only
		/// after OK, and only if the dialog's chkIsActive box is checked or absent.
		/// </summary>
		private void btnCodeGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (GetAccountingType() == AccountingType.AdvancedAccounting)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.OtherCharge);

                    RefreshGLCodes();
                }
                else
                {
                    using (var objFrmEditCode = new EditGLCodeDetails())
                    {
                        objFrmEditCode.FormMode = (int) objFormMode.Add;
                        objFrmEditCode.GLType = (int) GLCodeTypeType.Regular;
                        if (objFrmEditCode.ShowDialog(this) == DialogResult.OK)
                        {
                            if (objFrmEditCode.Controls.Find("chkIsActive", true).Length > 0)
                            {
                                if (!((NordabexCheckBox) objFrmEditCode.Controls.Find("chkIsActive", true)[0]).Checked)
                                    return;
                            }
                            RefreshGLCodes();
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Rebinds the GL combo and selects the row with the largest GLCodeID; for example, IDs 4,
		/// 9 and 7 select 9. OK is enabled afterwards so the change can be saved.
		/// </summary>
		private void RefreshGLCodes()
		{
			DataTable dtbl = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => objRateUtils.PrepopulateFixedRate(NORDABEXInit.CompanyID));
			this.lcgBaseGLCodeID.Bind(dtbl, "GLCode", "GLCodeID", "GLCodeDesc");
			if(dtbl.Rows.Count>0)
			{
				object hdlr = dtbl.Compute("Max(GLCodeID)", "");
				this.lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(hdlr);
				this.lcgBaseGLCodeID.Focus();
			}

			ocgRateBase.OKBtnEnabled = true;
		}

        /// <summary>
        /// Opens the Edit Advanced Accounting GLCode dialog for the given GL code type
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            // The dialog's result is not read; the caller refreshes the list regardless.
            using (var dialog = new EditAdvancedAccountingGLCodeWindow
            {
                OwnerForm = this
            })
            {
                var viewModel =  new EditAdvancedAccountingGLCodeViewModel(new NORDABEX.UMS.Client.ViewModels.Accounting.AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType });

                dialog.DataContext = viewModel;
                dialog.ShowDialog();
            }
        }

        private AccountingType GetAccountingType()
        {
            // The company comes from AccessManager.CompanyID here, not from intCompanyId.
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));
        }

		/// <summary>
		/// Only a change made while the combo has focus marks the form dirty and enables OK, so
		/// values set by code during loading do not.
		/// </summary>
		private void RateComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if(((ComboBox)sender).Focused)
			{
				ocgRateBase.OKBtnEnabled  = true;
				blnTextChanged = true;
			}
		}

        /// <summary>
        /// Bill date value 2 makes the primary service editable and required; any other value
        /// disables it. A null selection leaves it unchanged.
        /// </summary>
        private void lcgBillDateID_CmbBoxSelectedIndexChanged()
        {
            if (this.lcgBillDateID.ComboBoxSelectedValue != null)
            {
                if ((int)this.lcgBillDateID.ComboBoxSelectedValue == 2)
                {
                    this.lcgPrimeServiceID.ComboBoxEnabled = true;
                    this.lcgPrimeServiceID.IsMandatory = true;
                    this.lcgPrimeServiceID.IsRequired = true;
                }
                else
                {
                    this.lcgPrimeServiceID.ComboBoxEnabled = false;
                    this.lcgPrimeServiceID.IsMandatory = false;
                    this.lcgPrimeServiceID.IsRequired = false;
                }
            }
        }

        /// <summary>
        /// Saves without closing. When a rate ID exists afterwards, the form switches to Edit mode
        /// and reloads the rate, so later saves use the stored IDs and Version_No values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.Save() && intRateID > 0)
            {     
                this.FormMode = (byte) objFormMode.Edit;
                this.objRatesEldato.RateID = this.intRateID;    
                this.objRatesEldato.FormMode = this.FormMode;
                objFormRates.FormMode = this.FormMode.ToString();
                this.SetupEditMode();
                this.SetViewOnlyPermissions();
            }
        }

        /// <summary>
        /// Binds all three prorate combos to table index 2. Each gets its own Copy so that, under
        /// WinForms binding, one selection does not move the others.
        /// </summary>
        private void PopulateProrateTypes(DataSet dsProrate)
        {
            try
            {
                this.lcgProrateFirstID.ComboBoxDisplayMember = "ProrateDesc";
                this.lcgProrateFirstID.ComboBoxValueMember = "ProrateID";
                this.lcgProrateFirstID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
                this.lcgProrateRegularID.ComboBoxDisplayMember = "ProrateDesc";
                this.lcgProrateRegularID.ComboBoxValueMember = "ProrateID";
                this.lcgProrateRegularID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
                this.lcgProrateFinalID.ComboBoxDisplayMember = "ProrateDesc";
                this.lcgProrateFinalID.ComboBoxValueMember = "ProrateID";
                this.lcgProrateFinalID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

}
}
