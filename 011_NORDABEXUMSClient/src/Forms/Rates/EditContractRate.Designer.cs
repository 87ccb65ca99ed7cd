using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	public partial class EditContractRate : RateBase
	{
		#region "Variables"
		private System.ComponentModel.IContainer components;
		#endregion

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private NORDABEX.UMS.ELDATO.Rates.NordabexRate objRate;
		private NordabexLblComboGrp lcgBaseGLCodeID;
		private NordabexLblComboGrp lcgInterestGLCodeID;
		private NordabexLblTxtGrp ltgRatePercent;
		private NORDABEX.UMS.ELDATO.Rates.RateContract objRateContract;
		private NORDABEX.UMS.ELDATO.Rates.RateSLIP objRateSLIP;
		private NORDABEX.UMS.ELDATO.Rates.RateTax objRateTax;
		private NORDABEX.UMS.Client.ELDATO.Rates.FormNordabexRate objFormNordabexRate;
		private NORDABEX.UMS.Client.ELDATO.Rates.FormRateContract objFormRateContract;
		private NORDABEX.UMS.ELDATO.Rates.RateSLIP[] objRateFeeArr;
		private NordabexButtonBase btnPrinciCodeGroup;
		private NordabexButtonBase btnInterestCode;
		private NORDABEX.UMS.ELDATO.Rates.RateTax[] objRateTaxArr;
		private NordabexLblCmbGrp lcgBillDateID;
		private NordabexLblCmbGrp lcgPrimeServiceID;

		#region " Windows Form Designer generated code "

		//Required by the Windows Form Designer
		//Do not modify it using the code editor.
		internal NordabexTabPage tpContractDetails;
		internal NordabexGroupBox grpInterestDetails;
		internal NordabexGroupBox grpGeneralLedger;
		private NordabexGroupBox grpOptions;
		public EditContractRate()
		{

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			try {
				Client.Utils.Globalization.GetCaptions(this);
				Client.Utils.RemoteObjects.Invoke<UMS.Interfaces.IRatesUtils, System.Data.DataSet>((objRatesUtils) => { 
				   return objRatesUtils.PrepopulateContractRate(CompanyID);
				});				
			} catch (UMS.ExceptionManager.FacadeException eFcdExp) {
				MessageBox.Show(Owner, eFcdExp.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				if (eFcdExp.ErrorCode == 90017) {
					// Insufficient Rights to Perform: Cannot Return A Valid DataSet
					InsufficientData = false;
				}
			}
		}
		//Form overrides dispose to clean up the component list.

		//Required by the Windows Form Designer
		//Can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.tpContractDetails = new NordabexTabPage(components);
			this.grpInterestDetails = new NordabexGroupBox(components);
			this.ltgRatePercent = new NordabexLblTxtGrp();
			this.grpGeneralLedger = new NordabexGroupBox(components);
			this.lcgInterestGLCodeID = new NordabexLblComboGrp();
			this.lcgBaseGLCodeID = new NordabexLblComboGrp();
			this.lcgPrimeServiceID = new NordabexLblCmbGrp();
			this.lcgBillDateID = new NordabexLblCmbGrp();
			this.btnInterestCode = new NordabexButtonBase();
			this.btnPrinciCodeGroup = new NordabexButtonBase();
			this.grpOptions = new NordabexGroupBox(components);
			this.tpcRateBase.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.grpRateDetails.SuspendLayout();
			this.tpFeesAndTaxes.SuspendLayout();
			this.grpServiceDetail.SuspendLayout();
			this.grpTaxes.SuspendLayout();
			this.grpFees.SuspendLayout();
			this.tpContractDetails.SuspendLayout();
			this.grpInterestDetails.SuspendLayout();
			this.grpGeneralLedger.SuspendLayout();
			this.SuspendLayout();
			//
			//tpcRateBase
			//
			this.tpcRateBase.Controls.Add(this.tpContractDetails);
			this.tpcRateBase.Name = "tpcRateBase";
			this.tpcRateBase.Controls.SetChildIndex(this.tpContractDetails, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
			this.tpcRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
			this.tpcRateBase.Size = new System.Drawing.Size(434, 455);
			//
			//tpGeneral
			//
			this.tpGeneral.Controls.Add(this.grpGeneralLedger);
			this.tpGeneral.Controls.Add(this.grpOptions);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Tag = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(426, 429);
			this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
			this.tpGeneral.Controls.SetChildIndex(this.grpOptions, 0);
			//
			//grpRateDetails
			//
			this.grpRateDetails.Name = "grpRateDetails";
			this.grpRateDetails.Tag = "grpRateDetails";
			//
			//chkIsActive
			//
			this.chkIsActive.Name = "chkIsActive";
			this.chkIsActive.Tag = "chkIsActive";
			//
			//ltgRate
			//
			this.ltgRate.Name = "ltgRate";
			this.ltgRate.Tag = "ltgDescription";
			this.ltgRate.TextBoxMaxLength = 50;
			//
			//lcgBillPeriodID
			//
			this.lcgBillPeriodID.Name = "lcgBillPeriodID";
			this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
			this.lcgBillPeriodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_CmbBoxSelectedIndexChanged);
			//
			//ltgRateCode
			//
			this.ltgRateCode.Name = "ltgRateCode";
			this.ltgRateCode.Tag = "ltgRateCode";
			//
			//tpFeesAndTaxes
			//
			this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
			this.tpFeesAndTaxes.Tag = "tpFeesAndTaxes";
			//
			//grpTxAndFeesDetails
			//
			this.grpServiceDetail.Name = "grpServiceDetail";
			this.grpServiceDetail.Tag = "grpServiceDetails";
			//
			//lcgRateTypeID
			//
			this.lcgRateTypeID.Name = "lcgRateTypeID";
			this.lcgRateTypeID.Tag = "lcgRateTypeID";
			//
			//lcgServiceID
			//
			this.lcgServiceID.Name = "lcgServiceID";
			this.lcgServiceID.Tag = "lcgService";
			this.lcgServiceID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgServiceID_CmbBoxSelectedIndexChanged);
			//
			//grpTaxes
			//
			this.grpTaxes.Name = "grpTaxes";
			//
			//lcgOther
			//
			this.lcgOther.Name = "lcgOther";
			this.lcgOther.Tag = "lcgOtherTax";
			//
			//lcgFederal
			//
			this.lcgFederal.Name = "lcgFederal";
			this.lcgFederal.Tag = "lcgFederalTax";
			//
			//lcgState
			//
			this.lcgState.Name = "lcgState";
			this.lcgState.Tag = "lcgStateTax";
			//
			//lcgCounty
			//
			this.lcgCounty.Name = "lcgCounty";
			this.lcgCounty.Tag = "lcgCountyTax";
			//
			//lcgCity
			//
			this.lcgCity.Name = "lcgCity";
			this.lcgCity.Tag = "lcgCityTax";
			//
			//grpFees
			//
			this.grpFees.Name = "grpFees";
			this.grpFees.Tag = "grpFees";
			//
			//lcgShutoffCode
			//
			this.lcgShutoffCode.Name = "lcgShutoffCode";
			this.lcgShutoffCode.Tag = "lcgShutoffCode";
			//
			//lcgLienCode
			//
			this.lcgLienCode.Name = "lcgLienCode";
			this.lcgLienCode.Tag = "lcgLienCode";
			//
			//lcgInterestCode
			//
			this.lcgInterestCode.Name = "lcgInterestCode";
			this.lcgInterestCode.Tag = "lcgInterestCode";
			//
			//lcgPenaltyCode
			//
			this.lcgPenaltyCode.Name = "lcgPenaltyCode";
			this.lcgPenaltyCode.Tag = "lcgPenaltyCode";
			//
			//btnPenalty
			//
			this.btnPenalty.Name = "btnPenalty";
			this.btnPenalty.Click += PenaltyInterestShutoff;
			//
			//btnShutoff
			//
			this.btnShutoff.Name = "btnShutoff";
			this.btnShutoff.Click += PenaltyInterestShutoff;
			//
			//btnInterest
			//
			this.btnInterest.Name = "btnInterest";
			this.btnInterest.Click += PenaltyInterestShutoff;
			//
			//btnDiscount
			//
			this.btnDiscount.Name = "btnDiscount";
			this.btnDiscount.Click += DiscountLookUp;
			//
			//btnLien
			//
			this.btnLien.Name = "btnLien";
			this.btnLien.Click += LienLookUp;
			//
			//btnCityTx
			//
			this.btnCityTx.Name = "btnCityTx";
			this.btnCityTx.Click += TaxCodesLookUp;
			//
			//btnFedTX
			//
			this.btnFedTX.Name = "btnFedTX";
			this.btnFedTX.Click += TaxCodesLookUp;
			//
			//btnOtherTX
			//
			this.btnOtherTX.Name = "btnOtherTX";
			this.btnOtherTX.Click += TaxCodesLookUp;
			//
			//btnStateTx
			//
			this.btnStateTx.Name = "btnStateTx";
			this.btnStateTx.Click += TaxCodesLookUp;
			//
			//btnCountyTx
			//
			this.btnCountyTx.Name = "btnCountyTx";
			this.btnCountyTx.Click += TaxCodesLookUp;
			//
			//ocgRateBase
			//
			this.ocgRateBase.CancelBtnTag = "btnClose";
			this.ocgRateBase.CancelBtnText = "&Close";
			this.ocgRateBase.Name = "ocgRateBase";
			this.ocgRateBase.Location = new System.Drawing.Point(292, 557);
			this.ocgRateBase.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(ocgRateBase_OKClicked);
			//
			//lcgSurchargeID
			//
			this.lcgSurchargeID.Name = "lcgSurchargeID";
			this.lcgSurchargeID.Tag = "lcgSurchargeID";
			//
			//lcgDiscountID
			//
			this.lcgDiscountID.Name = "lcgDiscountID";
			this.lcgDiscountID.Tag = "ltgDiscountCode";
			//
			//tpContractDetails
			//
			this.tpContractDetails.Controls.Add(this.grpInterestDetails);
			this.tpContractDetails.Location = new System.Drawing.Point(4, 22);
			this.tpContractDetails.Name = "tpContractDetails";
			this.tpContractDetails.Size = new System.Drawing.Size(426, 362);
			this.tpContractDetails.TabIndex = 2;
			this.tpContractDetails.Tag = "tpContractDetails";
			this.tpContractDetails.Text = "Contract Details";
			//
			//grpInterestDetails
			//
			this.grpInterestDetails.Controls.Add(this.ltgRatePercent);
			this.grpInterestDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpInterestDetails.Location = new System.Drawing.Point(10, 20);
			this.grpInterestDetails.Name = "grpInterestDetails";
			this.grpInterestDetails.Size = new System.Drawing.Size(406, 66);
			this.grpInterestDetails.TabIndex = 250;
			this.grpInterestDetails.TabStop = false;
			this.grpInterestDetails.Tag = "grpInterestDetails";
			this.grpInterestDetails.Text = "Interest details";
			//
			//ltgRatePercent
			//
			this.ltgRatePercent.CurrencyDecimalDigits = 2;
			this.ltgRatePercent.IsMandatory = true;
			this.ltgRatePercent.IsRequired = false;
			this.ltgRatePercent.LabelTabIndex = 0;
			this.ltgRatePercent.LabelText = "Interest rate:";
			this.ltgRatePercent.LabelWidth = 68;
			this.ltgRatePercent.Location = new System.Drawing.Point(10, 20);
			this.ltgRatePercent.Name = "ltgRatePercent";
			this.ltgRatePercent.Precision = ((byte)(8));
			this.ltgRatePercent.Scale = ((byte)(5));
			this.ltgRatePercent.Size = new System.Drawing.Size(85, 36);
			this.ltgRatePercent.TabIndex = 260;
			this.ltgRatePercent.Tag = "ltgInterestPercent";
			this.ltgRatePercent.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRatePercent.TextBoxCausesValidation = true;
			this.ltgRatePercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRatePercent.TextBoxEnabled = true;
			this.ltgRatePercent.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRatePercent.TextBoxHeight = 20;
			this.ltgRatePercent.TextBoxMaxLength = 9;
			this.ltgRatePercent.TextBoxMultiline = false;
			this.ltgRatePercent.TextBoxPasswordChar = '\0';
			this.ltgRatePercent.TextBoxReadOnly = false;
			this.ltgRatePercent.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRatePercent.TextBoxTabIndex = 1;
			this.ltgRatePercent.TextBoxText = "0";
			this.ltgRatePercent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRatePercent.TextBoxWidth = 85;
			this.ltgRatePercent.ValueType = DataType.Decimal;
			this.ltgRatePercent.ViewEnabled = false;
			//
			//grpGeneralLedger
			//
			this.grpGeneralLedger.Controls.Add(this.btnPrinciCodeGroup);
			this.grpGeneralLedger.Controls.Add(this.btnInterestCode);
			this.grpGeneralLedger.Controls.Add(this.lcgInterestGLCodeID);
			this.grpGeneralLedger.Controls.Add(this.lcgBaseGLCodeID);
			this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpGeneralLedger.Location = new System.Drawing.Point(10, 348);
			this.grpGeneralLedger.Name = "grpGeneralLedger";
			this.grpGeneralLedger.Size = new System.Drawing.Size(406, 67);
			this.grpGeneralLedger.TabIndex = 90;
			this.grpGeneralLedger.TabStop = false;
			this.grpGeneralLedger.Tag = "grpGeneralLedger";
			this.grpGeneralLedger.Text = "General ledger";
			//
			//grpOptions
			//
			this.grpOptions.Controls.Add(this.lcgPrimeServiceID);
			this.grpOptions.Controls.Add(this.lcgBillDateID);
			this.grpOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpOptions.Location = new System.Drawing.Point(10, 271);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(407, 67);
			this.grpOptions.TabIndex = 90;
			this.grpOptions.TabStop = false;
			this.grpOptions.Tag = "grpOptions";
			this.grpOptions.Text = "Options";
			//
			//lcgBillDateID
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
			this.lcgBillDateID.ComboBoxWidth = 181;
			this.lcgBillDateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgBillDateID.IsMandatory = true;
			this.lcgBillDateID.IsRequired = false;
			this.lcgBillDateID.LabelTabIndex = 0;
			this.lcgBillDateID.LabelText = "Metered service:";
			this.lcgBillDateID.LabelWidth = 88;
			this.lcgBillDateID.Location = new System.Drawing.Point(10, 20);
			this.lcgBillDateID.Name = "lcgBillDateID";
			this.lcgBillDateID.Size = new System.Drawing.Size(181, 37);
			this.lcgBillDateID.TabIndex = 280;
			this.lcgBillDateID.Tag = "lcgBillDateID";
			this.lcgBillDateID.ViewEnabled = false;
			this.lcgBillDateID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillDateID_CmbBoxSelectedIndexChanged);

			//
			//lcgPrimeServiceID
			//
			this.lcgPrimeServiceID.ComboBoxCausesValidation = true;
			this.lcgPrimeServiceID.ComboBoxDataSource = null;
			this.lcgPrimeServiceID.ComboBoxDisplayMember = "";
			this.lcgPrimeServiceID.ComboBoxEnabled = false;
			this.lcgPrimeServiceID.ComboBoxItemHeight = 13;
			this.lcgPrimeServiceID.ComboBoxMaxDropDownItems = 20;
			this.lcgPrimeServiceID.ComboBoxMaxLength = 0;
			this.lcgPrimeServiceID.ComboBoxSelectedItem = null;
			this.lcgPrimeServiceID.ComboBoxSelectedText = "";
			this.lcgPrimeServiceID.ComboBoxSelectedValue = null;
			this.lcgPrimeServiceID.ComboBoxSorted = false;
			this.lcgPrimeServiceID.ComboBoxTabIndex = 1;
			this.lcgPrimeServiceID.ComboBoxText = "";
			this.lcgPrimeServiceID.ComboBoxValueMember = "";
			this.lcgPrimeServiceID.ComboBoxWidth = 181;
			this.lcgPrimeServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgPrimeServiceID.IsMandatory = false;
			this.lcgPrimeServiceID.IsRequired = false;
			this.lcgPrimeServiceID.LabelTabIndex = 0;
			this.lcgPrimeServiceID.LabelText = "Primary service:";
			this.lcgPrimeServiceID.LabelWidth = 88;
			this.lcgPrimeServiceID.Location = new System.Drawing.Point(201, 20);
			this.lcgPrimeServiceID.Name = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.Size = new System.Drawing.Size(181, 37);
			this.lcgPrimeServiceID.TabIndex = 290;
			this.lcgPrimeServiceID.Tag = "lcgPrimeServiceID";
			this.lcgPrimeServiceID.ViewEnabled = false;

			//
			//lcgInterestGLCodeID
			//
			this.lcgInterestGLCodeID.ComboBoxCausesValidation = true;
			this.lcgInterestGLCodeID.ComboBoxDataSource = null;
			this.lcgInterestGLCodeID.ComboBoxDisplayMember = "";
			this.lcgInterestGLCodeID.ComboBoxEnabled = true;
			this.lcgInterestGLCodeID.ComboBoxItemHeight = 13;
			this.lcgInterestGLCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgInterestGLCodeID.ComboBoxMaxLength = 0;
			this.lcgInterestGLCodeID.ComboBoxSelectedIndex = -1;
			this.lcgInterestGLCodeID.ComboBoxSelectedItem = null;
			this.lcgInterestGLCodeID.ComboBoxSelectedText = "";
			this.lcgInterestGLCodeID.ComboBoxSelectedValue = null;
			this.lcgInterestGLCodeID.ComboBoxSorted = false;
			this.lcgInterestGLCodeID.ComboBoxTabIndex = 1;
			this.lcgInterestGLCodeID.ComboBoxText = "";
			this.lcgInterestGLCodeID.ComboBoxValueMember = "";
			this.lcgInterestGLCodeID.ComboBoxWidth = 90;
			this.lcgInterestGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgInterestGLCodeID.IsMandatory = Client.Common.NORDABEXInit.AccountingInterface.IsLicensed && !Client.Common.NORDABEXInit.AccountingInterface.IsExpired && Client.Common.NORDABEXInit.WillRequireGLToPost;
			this.lcgInterestGLCodeID.IsRequired = false;
			this.lcgInterestGLCodeID.LabelTabIndex = 0;
			this.lcgInterestGLCodeID.LabelText = "Interest code group:";
			this.lcgInterestGLCodeID.LabelWidth = 105;
			this.lcgInterestGLCodeID.Location = new System.Drawing.Point(150, 20);
			this.lcgInterestGLCodeID.Name = "lcgInterestGLCodeID";
			this.lcgInterestGLCodeID.Size = new System.Drawing.Size(111, 37);
			this.lcgInterestGLCodeID.TabIndex = 110;
			this.lcgInterestGLCodeID.Tag = "lcgInterestGLCodeID";
			this.lcgInterestGLCodeID.ViewEnabled = false;
			this.lcgInterestGLCodeID.NordabexCombo.SelectedIndexChanged += new System.EventHandler(this.RateComboBoxSelectedIndexChanged);
			//
			//lcgBaseGLCodeID
			//
			this.lcgBaseGLCodeID.ComboBoxCausesValidation = true;
			this.lcgBaseGLCodeID.ComboBoxDataSource = null;
			this.lcgBaseGLCodeID.ComboBoxDisplayMember = "";
			this.lcgBaseGLCodeID.ComboBoxEnabled = true;
			this.lcgBaseGLCodeID.ComboBoxItemHeight = 13;
			this.lcgBaseGLCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgBaseGLCodeID.ComboBoxMaxLength = 0;
			this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
			this.lcgBaseGLCodeID.ComboBoxSelectedItem = null;
			this.lcgBaseGLCodeID.ComboBoxSelectedText = "";
			this.lcgBaseGLCodeID.ComboBoxSelectedValue = null;
			this.lcgBaseGLCodeID.ComboBoxSorted = false;
			this.lcgBaseGLCodeID.ComboBoxTabIndex = 1;
			this.lcgBaseGLCodeID.ComboBoxText = "";
			this.lcgBaseGLCodeID.ComboBoxValueMember = "";
			this.lcgBaseGLCodeID.ComboBoxWidth = 90;
			this.lcgBaseGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgBaseGLCodeID.IsMandatory = Client.Common.NORDABEXInit.AccountingInterface.IsLicensed && !Client.Common.NORDABEXInit.AccountingInterface.IsExpired && Client.Common.NORDABEXInit.WillRequireGLToPost;
			this.lcgBaseGLCodeID.IsRequired = false;
			this.lcgBaseGLCodeID.LabelTabIndex = 0;
			this.lcgBaseGLCodeID.LabelText = "Principle code group:";
			this.lcgBaseGLCodeID.LabelWidth = 111;
			this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
			this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
			this.lcgBaseGLCodeID.Size = new System.Drawing.Size(100, 37);
			this.lcgBaseGLCodeID.TabIndex = 100;
			this.lcgBaseGLCodeID.Tag = "lcgBaseGLCodeID";
			this.lcgBaseGLCodeID.ViewEnabled = false;
			this.lcgBaseGLCodeID.NordabexCombo.SelectedIndexChanged += new System.EventHandler(this.RateComboBoxSelectedIndexChanged);
			//
			//btnInterestCode
			//
			this.btnInterestCode.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnInterestCode.Image = null;
			this.btnInterestCode.Location = new System.Drawing.Point(260, 34);
			this.btnInterestCode.Name = "btnInterestCode";
			this.btnInterestCode.SelectNextWhenDisabled = true;
			this.btnInterestCode.Size = new System.Drawing.Size(24, 23);
			this.btnInterestCode.TabIndex = 111;
			this.btnInterestCode.ActivityForm = UMSActivity.NotDefined;
			this.btnInterestCode.BackColor = System.Drawing.Color.Transparent;
			this.btnInterestCode.FlatAppearance.BorderSize = 0;
			this.btnInterestCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnInterestCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnInterestCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInterestCode.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnInterestCode.UseVisualStyleBackColor = false;
			this.btnInterestCode.TabStop = false;
			this.btnInterestCode.Click += new System.EventHandler(this.btnInterestCode_Click);
			//
			//btnPrinciCodeGroup
			//
			this.btnPrinciCodeGroup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrinciCodeGroup.Image = null;
			this.btnPrinciCodeGroup.Location = new System.Drawing.Point(112, 34);
			this.btnPrinciCodeGroup.Name = "btnPrinciCodeGroup";
			this.btnPrinciCodeGroup.SelectNextWhenDisabled = true;
			this.btnPrinciCodeGroup.Size = new System.Drawing.Size(24, 23);
			this.btnPrinciCodeGroup.TabIndex = 112;
			this.btnPrinciCodeGroup.ActivityForm = UMSActivity.NotDefined;
			this.btnPrinciCodeGroup.BackColor = System.Drawing.Color.Transparent;
			this.btnPrinciCodeGroup.FlatAppearance.BorderSize = 0;
			this.btnPrinciCodeGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnPrinciCodeGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnPrinciCodeGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrinciCodeGroup.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnPrinciCodeGroup.UseVisualStyleBackColor = false;
			this.btnPrinciCodeGroup.TabStop = false;
			this.btnPrinciCodeGroup.Click += new System.EventHandler(this.btnPrinciCodeGroup_Click);
			//
			//EditContractRate
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(454, 587);
			this.Name = "EditContractRate";
			this.Text = "Edit Contract Rate - [Rate Code, Service]";
			this.Load += new System.EventHandler(SetupFlatRate_Load);
			this.tpcRateBase.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.grpRateDetails.ResumeLayout(false);
			this.tpFeesAndTaxes.ResumeLayout(false);
			this.grpServiceDetail.ResumeLayout(false);
			this.grpTaxes.ResumeLayout(false);
			this.grpFees.ResumeLayout(false);
			this.tpContractDetails.ResumeLayout(false);
			this.grpInterestDetails.ResumeLayout(false);
			this.grpGeneralLedger.ResumeLayout(false);
			this.grpOptions.SuspendLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
