/*
 * A dialog that adds or edits one consumption tier tied to an allocation detail. On load it lists
 * the allocation details for AllocationTypeID, takes the tier from ELDATOProperty, and fills the
 * controls only when FormMode is "2". It also asks the server whether the tier already appears on
 * a bill. On OK, ValidateData checks the field formats first, then IsTierNumberUnique checks the
 * tier number and effective date against the DataTable passed in through RateDetail. Only when
 * both pass are the control values copied back into ELDATOProperty and the dialog closed with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using RateDetail = NORDABEX.UMS.ELDATO.Rates.RateDetail;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using ValidMethods = NORDABEX.UMS.Client.Utils.Enumerations.ValidMethods;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Uses state inherited from NordabexForm: ELDATOProperty carries the tier in and out, and
	/// blnTextChanged records unsaved edits.
	/// </summary>
	public class EditConservationUsageTier : NordabexForm
	{
		private NordabexLblTxtGrp ltgTierNo;
		private NordabexLblTxtGrp ltgCostPerUnit;
		private NordabexOKCancelBtnGrp btnOkCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private NordabexLblTxtGrp ltgPercentage;
		private NordabexLblDatePicker dtpEffectiveDate;
		private NordabexGroupBox grpConservationTierDetails;
		public NordabexErrorProvider erpRateTier;
		private Validator objValidator;
		private ToolTip ttptoolTip1;
		private RateDetail objRateDetail = new RateDetail();
		private FormRateDetail objFormRateDetail = new FormRateDetail();
		/// <summary>
		/// Existing tiers supplied through the RateDetail setter and filtered on their TierNo and
		/// EffectiveDate columns; while it stays empty, no duplicate is ever found.
		/// </summary>
		private DataTable dtbRateDetail = new DataTable();
		private Formatter objFormatter = new Formatter();
		/// <summary>
		/// True when TierUseInBill returns a first row whose RateDetailID is not "0"; in edit mode
		/// this turns the save into an add.
		/// </summary>
		private bool blnUsedInBilling = false;
		private NordabexGroupBox grpConservationTierInstruction;
		private NordabexGroupBox grpConservationAllocationDetail;
		private NordabexLblComboGrp lcgAllocationDetailID;
		private NordabexLabel nordabexLabel1;
		private NordabexLabel nordabexLabel2;
		private NordabexLabel nordabexLabel5;
		private NordabexLabel nordabexLabel4;
		private NordabexLabel nordabexLabel3;
		private bool blnNegativeCost = false;
		/// <summary>
		/// Read in UsageTier_Load to fetch the allocation details, so it has to be set before the
		/// form loads.
		/// </summary>
		private int intAllocationTypeID;
		private NordabexLblTxtGrp ltgUnitVolume;
		private NordabexTextBox NordabexTextBox;
		private NordabexLabel NordabexLabel;
		private NordabexLabel lblMandatory;
		private NordabexCheckBox chkTierMultiplierExcluded;

		/// <summary>
		/// Assigning CancelButton makes Escape act like the group's Cancel button.
		/// </summary>
		public EditConservationUsageTier()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Assign the cancel button to method and display...
            this.CancelButton = btnOkCancel.NordabexCancelBtn;
            ttptoolTip1 = new ToolTip(components);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// The components container owns the tooltip, error provider, group boxes and labels
			// created with it.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpConservationTierDetails = new NordabexGroupBox(this.components);
			this.ltgUnitVolume = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.dtpEffectiveDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
			this.ltgTierNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgCostPerUnit = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.ltgPercentage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
			this.btnOkCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
			this.ttptoolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.erpRateTier = new NordabexErrorProvider(this.components);
			this.grpConservationAllocationDetail = new NordabexGroupBox(this.components);
			this.lcgAllocationDetailID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.grpConservationTierInstruction = new NordabexGroupBox(this.components);
			this.nordabexLabel5 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.nordabexLabel4 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.nordabexLabel3 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.nordabexLabel2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.nordabexLabel1 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.NordabexTextBox = new NordabexTextBox(this.components);
			this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.chkTierMultiplierExcluded = new NordabexCheckBox();
			this.grpConservationTierDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.erpRateTier))
				.BeginInit();
			this.grpConservationAllocationDetail.SuspendLayout();
			this.grpConservationTierInstruction.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpConservationTierDetails
			// 
			this.grpConservationTierDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConservationTierDetails.Controls.Add(this.chkTierMultiplierExcluded);
			this.grpConservationTierDetails.Controls.Add(this.ltgUnitVolume);
			this.grpConservationTierDetails.Controls.Add(this.dtpEffectiveDate);
			this.grpConservationTierDetails.Controls.Add(this.ltgTierNo);
			this.grpConservationTierDetails.Controls.Add(this.ltgCostPerUnit);
			this.grpConservationTierDetails.Location = new System.Drawing.Point(10, 10);
			this.grpConservationTierDetails.Name = "grpConservationTierDetails";
			this.grpConservationTierDetails.Size = new System.Drawing.Size(342, 138);
			this.grpConservationTierDetails.TabIndex = 0;
			this.grpConservationTierDetails.TabStop = false;
			this.grpConservationTierDetails.Tag = "grpConservationTierDetails";
			this.grpConservationTierDetails.Text = "Tier details";
			// 
			// ltgUnitVolume
			// 
			this.ltgUnitVolume.CurrencyDecimalDigits = 2;
			this.ltgUnitVolume.IsMandatory = true;
			this.ltgUnitVolume.IsRequired = false;
			this.ltgUnitVolume.LabelTabIndex = 0;
			this.ltgUnitVolume.LabelText = "Number of units:";
			this.ltgUnitVolume.LabelWidth = 84;
			this.ltgUnitVolume.Location = new System.Drawing.Point(126, 62);
			this.ltgUnitVolume.Name = "ltgUnitVolume";
			this.ltgUnitVolume.Precision = ((byte)(15));
			this.ltgUnitVolume.Scale = ((byte)(5));
			this.ltgUnitVolume.Size = new System.Drawing.Size(110, 36);
			this.ltgUnitVolume.TabIndex = 2;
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
			this.ltgUnitVolume.TextBoxWidth = 110;
			this.ltgUnitVolume.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
			this.ltgUnitVolume.ViewEnabled = false;
			// 
			// dtpEffectiveDate
			// 
			this.dtpEffectiveDate.DatePickerCausesValidation = true;
			this.dtpEffectiveDate.DatePickerEnabled = true;
			this.dtpEffectiveDate.DatePickerFormat = DateTimePickerFormat.Short;
			this.dtpEffectiveDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtpEffectiveDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtpEffectiveDate.DatePickerValue = new System.DateTime(2003, 11, 30, 0, 0, 0, 0);
			this.dtpEffectiveDate.DatePickerWidth = 90;
			this.dtpEffectiveDate.IsMandatory = true;
			this.dtpEffectiveDate.IsRequired = false;
			this.dtpEffectiveDate.LabelText = "Effective date:";
			this.dtpEffectiveDate.LabelWidth = 76;
			this.dtpEffectiveDate.Location = new System.Drawing.Point(242, 62);
			this.dtpEffectiveDate.Name = "dtpEffectiveDate";
			this.dtpEffectiveDate.Size = new System.Drawing.Size(90, 36);
			this.dtpEffectiveDate.TabIndex = 3;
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
			this.ltgCostPerUnit.Location = new System.Drawing.Point(10, 62);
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
			this.ltgCostPerUnit.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
			this.ltgCostPerUnit.ViewEnabled = false;
			// 
			// ltgPercentage
			// 
			this.ltgPercentage.CurrencyDecimalDigits = 2;
			this.ltgPercentage.IsMandatory = true;
			this.ltgPercentage.IsRequired = false;
			this.ltgPercentage.LabelTabIndex = 0;
			this.ltgPercentage.LabelText = "Percentage:";
			this.ltgPercentage.LabelWidth = 112;
			this.ltgPercentage.Location = new System.Drawing.Point(193, 20);
			this.ltgPercentage.Name = "ltgPercentage";
			this.ltgPercentage.Precision = ((byte)(8));
			this.ltgPercentage.Scale = ((byte)(5));
			this.ltgPercentage.Size = new System.Drawing.Size(139, 36);
			this.ltgPercentage.TabIndex = 1;
			this.ltgPercentage.Tag = "ltgPercentage";
			this.ltgPercentage.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgPercentage.TextBoxCausesValidation = true;
			this.ltgPercentage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgPercentage.TextBoxEnabled = true;
			this.ltgPercentage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgPercentage.TextBoxHeight = 20;
			this.ltgPercentage.TextBoxMaxLength = 9;
			this.ltgPercentage.TextBoxMultiline = false;
			this.ltgPercentage.TextBoxPasswordChar = '\0';
			this.ltgPercentage.TextBoxReadOnly = false;
			this.ltgPercentage.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgPercentage.TextBoxTabIndex = 1;
			this.ltgPercentage.TextBoxText = "";
			this.ltgPercentage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgPercentage.TextBoxWidth = 139;
			this.ltgPercentage.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
			this.ltgPercentage.ViewEnabled = false;
			// 
			// btnOkCancel
			// 
			this.btnOkCancel.CancelBtnCausesValidation = true;
			this.btnOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOkCancel.CancelBtnEnabled = true;
			this.btnOkCancel.CancelBtnTag = "NordabexCancelBtn";
			this.btnOkCancel.CancelBtnText = "Cancel";
			this.btnOkCancel.CancelBtnVisible = true;
			this.btnOkCancel.Location = new System.Drawing.Point(197, 375);
			this.btnOkCancel.Name = "btnOkCancel";
			this.btnOkCancel.OKBtnCausesValidation = true;
			this.btnOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOkCancel.OKBtnEnabled = false;
			this.btnOkCancel.OKBtnTag = "NordabexOKBtn";
			this.btnOkCancel.OKBtnText = "OK";
			this.btnOkCancel.Size = new System.Drawing.Size(155, 23);
			this.btnOkCancel.TabIndex = 3;
			this.btnOkCancel.Tag = "btnOkCancel";
			this.btnOkCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
			this.btnOkCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.btnOkCancel_OKClicked);
			// 
			// erpRateTier
			// 
			this.erpRateTier.ContainerControl = this;
			// 
			// grpConservationAllocationDetail
			// 
			this.grpConservationAllocationDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConservationAllocationDetail.Controls.Add(this.lcgAllocationDetailID);
			this.grpConservationAllocationDetail.Controls.Add(this.ltgPercentage);
			this.grpConservationAllocationDetail.Location = new System.Drawing.Point(10, 154);
			this.grpConservationAllocationDetail.Name = "grpConservationAllocationDetail";
			this.grpConservationAllocationDetail.Size = new System.Drawing.Size(342, 66);
			this.grpConservationAllocationDetail.TabIndex = 1;
			this.grpConservationAllocationDetail.TabStop = false;
			this.grpConservationAllocationDetail.Tag = "grpConservationAllocationDetail";
			this.grpConservationAllocationDetail.Text = "Allocation details";
			// 
			// lcgAllocationDetailID
			// 
			this.lcgAllocationDetailID.AddBlankRow = false;
			this.lcgAllocationDetailID.ComboBoxCausesValidation = true;
			this.lcgAllocationDetailID.ComboBoxDataSource = null;
			this.lcgAllocationDetailID.ComboBoxDescriptionMember = "";
			this.lcgAllocationDetailID.ComboBoxDisplayMember = "";
			this.lcgAllocationDetailID.ComboBoxEnabled = true;
			this.lcgAllocationDetailID.ComboBoxItemHeight = 13;
			this.lcgAllocationDetailID.ComboBoxMaxDropDownItems = 8;
			this.lcgAllocationDetailID.ComboBoxMaxLength = 0;
			this.lcgAllocationDetailID.ComboBoxSelectedIndex = - 1;
			this.lcgAllocationDetailID.ComboBoxSelectedItem = null;
			this.lcgAllocationDetailID.ComboBoxSelectedText = "";
			this.lcgAllocationDetailID.ComboBoxSelectedValue = null;
			this.lcgAllocationDetailID.ComboBoxShowDescription = false;
			this.lcgAllocationDetailID.ComboBoxSorted = false;
			this.lcgAllocationDetailID.ComboBoxTabIndex = 2;
			this.lcgAllocationDetailID.ComboBoxText = "";
			this.lcgAllocationDetailID.ComboBoxValueMember = "";
			this.lcgAllocationDetailID.ComboBoxWidth = 175;
			this.lcgAllocationDetailID.IsMandatory = true;
			this.lcgAllocationDetailID.IsRequired = false;
			this.lcgAllocationDetailID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgAllocationDetailID.LabelTabIndex = 0;
			this.lcgAllocationDetailID.LabelText = "Allocation Detail:";
			this.lcgAllocationDetailID.LabelWidth = 86;
			this.lcgAllocationDetailID.Location = new System.Drawing.Point(10, 19);
			this.lcgAllocationDetailID.Name = "lcgAllocationDetailID";
			this.lcgAllocationDetailID.SelectedValue = null;
			this.lcgAllocationDetailID.Size = new System.Drawing.Size(175, 37);
			this.lcgAllocationDetailID.TabIndex = 0;
			this.lcgAllocationDetailID.Tag = "lcgAllocationDetailID";
			this.lcgAllocationDetailID.ViewEnabled = false;
			this.lcgAllocationDetailID.ComboBoxSelectedIndexChanged +=
				new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgAllocationDetailID_ComboBoxSelectedIndexChanged);
			// 
			// grpConservationTierInstruction
			// 
			this.grpConservationTierInstruction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpConservationTierInstruction.Controls.Add(this.nordabexLabel5);
			this.grpConservationTierInstruction.Controls.Add(this.nordabexLabel4);
			this.grpConservationTierInstruction.Controls.Add(this.nordabexLabel3);
			this.grpConservationTierInstruction.Controls.Add(this.nordabexLabel2);
			this.grpConservationTierInstruction.Controls.Add(this.nordabexLabel1);
			this.grpConservationTierInstruction.Location = new System.Drawing.Point(10, 226);
			this.grpConservationTierInstruction.Name = "grpConservationTierInstruction";
			this.grpConservationTierInstruction.Size = new System.Drawing.Size(342, 143);
			this.grpConservationTierInstruction.TabIndex = 2;
			this.grpConservationTierInstruction.TabStop = false;
			this.grpConservationTierInstruction.Tag = "grpConservationTierInstruction";
			this.grpConservationTierInstruction.Text = "Instructions";
			// 
			// nordabexLabel5
			// 
			this.nordabexLabel5.IsLabelFromResource = true;
			this.nordabexLabel5.Location = new System.Drawing.Point(16, 116);
			this.nordabexLabel5.Name = "nordabexLabel5";
			this.nordabexLabel5.Size = new System.Drawing.Size(150, 13);
			this.nordabexLabel5.TabIndex = 4;
			this.nordabexLabel5.Text = "9s to include remaining usage.";
			// 
			// nordabexLabel4
			// 
			this.nordabexLabel4.IsLabelFromResource = true;
			this.nordabexLabel4.Location = new System.Drawing.Point(16, 99);
			this.nordabexLabel4.Name = "nordabexLabel4";
			this.nordabexLabel4.Size = new System.Drawing.Size(296, 13);
			this.nordabexLabel4.TabIndex = 3;
			this.nordabexLabel4.Text = "determine the number of units that fall within this tier.  Enter all";
			// 
			// nordabexLabel3
			// 
			this.nordabexLabel3.IsLabelFromResource = true;
			this.nordabexLabel3.Location = new System.Drawing.Point(16, 79);
			this.nordabexLabel3.Name = "nordabexLabel3";
			this.nordabexLabel3.Size = new System.Drawing.Size(280, 13);
			this.nordabexLabel3.TabIndex = 2;
			this.nordabexLabel3.Text = "The percentage of the selected allocation detail is used to";
			// 
			// nordabexLabel2
			// 
			this.nordabexLabel2.IsLabelFromResource = true;
			this.nordabexLabel2.Location = new System.Drawing.Point(16, 45);
			this.nordabexLabel2.Name = "nordabexLabel2";
			this.nordabexLabel2.Size = new System.Drawing.Size(233, 13);
			this.nordabexLabel2.TabIndex = 1;
			this.nordabexLabel2.Text = "total allocation of the associated allocation type.";
			// 
			// nordabexLabel1
			// 
			this.nordabexLabel1.IsLabelFromResource = true;
			this.nordabexLabel1.Location = new System.Drawing.Point(16, 27);
			this.nordabexLabel1.Name = "nordabexLabel1";
			this.nordabexLabel1.Size = new System.Drawing.Size(292, 13);
			this.nordabexLabel1.TabIndex = 0;
			this.nordabexLabel1.Text = "Select ALL to base the tier on a percentage of the combined";
			// 
			// NordabexTextBox
			// 
			this.NordabexTextBox.CurrencyDecimalDigits = 2;
			this.NordabexTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
			this.NordabexTextBox.MaxLength = 16;
			this.NordabexTextBox.Name = "NordabexTextBox";
			this.NordabexTextBox.Precision = ((byte)(15));
			this.NordabexTextBox.Scale = ((byte)(5));
			this.NordabexTextBox.Size = new System.Drawing.Size(110, 20);
			this.NordabexTextBox.TabIndex = 1;
			this.NordabexTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NordabexTextBox.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
			this.NordabexTextBox.ViewEnabled = false;
			// 
			// NordabexLabel
			// 
			this.NordabexLabel.IsLabelFromResource = true;
			this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
			this.NordabexLabel.Name = "NordabexLabel";
			this.NordabexLabel.Size = new System.Drawing.Size(84, 13);
			this.NordabexLabel.TabIndex = 0;
			this.NordabexLabel.Text = "Number of units:";
			// 
			// lblMandatory
			// 
			this.lblMandatory.IsLabelFromResource = true;
			this.lblMandatory.Location = new System.Drawing.Point(84, 0);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(11, 13);
			this.lblMandatory.TabIndex = 1;
			this.lblMandatory.Text = "*";
			// 
			// chkTierMultiplierExcluded
			// 
			this.chkTierMultiplierExcluded.AutoSize = true;
			this.chkTierMultiplierExcluded.Location = new System.Drawing.Point(7, 111);
			this.chkTierMultiplierExcluded.Name = "chkTierMultiplierExcluded";
			this.chkTierMultiplierExcluded.Size = new System.Drawing.Size(35, 13);
			this.chkTierMultiplierExcluded.TabIndex = 4;
			this.chkTierMultiplierExcluded.Text = "label1";
			// 
			// EditConservationUsageTier
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(363, 406);
			this.Controls.Add(this.grpConservationTierInstruction);
			this.Controls.Add(this.grpConservationAllocationDetail);
			this.Controls.Add(this.btnOkCancel);
			this.Controls.Add(this.grpConservationTierDetails);
			this.Name = "EditConservationUsageTier";
			this.Tag = "frmEditUsageTier";
			this.Text = "Add/Edit Consumption Tier by Allocation";
			this.Load += new System.EventHandler(this.UsageTier_Load);
			this.grpConservationTierDetails.ResumeLayout(false);
			this.grpConservationTierDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.erpRateTier))
				.EndInit();
			this.grpConservationAllocationDetail.ResumeLayout(false);
			this.grpConservationTierInstruction.ResumeLayout(false);
			this.grpConservationTierInstruction.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		public bool AllowNegativeCost
		{
			get { return blnNegativeCost; }
			set { blnNegativeCost = value; }
		}

		public int AllocationTypeID
		{
			get { return intAllocationTypeID; }
			set { intAllocationTypeID = value; }
		}

		private void UsageTier_Load(object sender, EventArgs e)
		{
			try
			{
				// The display and value members are set before the data source, so the binding
				// picks up the Description and AllocationDetailID columns.
				var dtbAllocationType = RemoteObjects.Invoke<IWaterConservation, DataTable>(objWaterConservation =>
				{
					return objWaterConservation.ListAllocationDetailsWithAll(AllocationTypeID);
				});
				lcgAllocationDetailID.ComboBoxDisplayMember = "Description";
				lcgAllocationDetailID.ComboBoxValueMember = "AllocationDetailID";			
				lcgAllocationDetailID.ComboBoxDataSource = dtbAllocationType;
				Globalization.GetCaptions(this);
				int intAdd = 2;
				objFormRateDetail = (FormRateDetail)ELDATOProperty;
				// Add-mode default date; in edit mode PopulateForm overwrites it.
				dtpEffectiveDate.DatePickerValue = System.DateTime.Parse("1990/01/01");
				ltgPercentage.NordabexTextBox.Text = "0.00000";
				ltgUnitVolume.NordabexTextBox.Text = "0.00000";
				// The charge may be negative.
				ltgCostPerUnit.NordabexTextBox.AllowNegative = true;
				//Check to see if the tier is being used on bill. 
				// If it is we will not allow user to modify the cost and we will just save this tier in new effective date
				var dtbRatesInBill = RemoteObjects.Invoke<IRates, DataTable>(objRatesInBill =>
				{
					// The bill check runs in both modes and is keyed on the incoming RateDetailID.
					return objRatesInBill.TierUseInBill(Convert.ToInt32(objFormRateDetail.RateDetailID));
				});
				// Mode "2" is edit: only then are the controls filled from ELDATOProperty, so in add
				// mode the defaults set above stay.
				if (objFormRateDetail.FormMode == intAdd.ToString())
				{
					objFormatter.PopulateForm(objFormRateDetail, this);
				}
				if (dtbRatesInBill != null && dtbRatesInBill.Rows.Count > 0)
				{
					if (dtbRatesInBill.Rows[0]["RateDetailID"].ToString() != "0")
					{
						//if the tier is in bill, set the flag
						blnUsedInBilling = true;
					}
				}
				// Binding the combo and filling the form can raise the combo's change handler, so
				// OK is disabled again and the change flag cleared, and only later user edits
				// count.
				btnOkCancel.OKBtnEnabled = false;
				this.blnTextChanged = false;
			}
			catch (FacadeException _e)
			{
				MessageBox.Show(this, _e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception _e)
			{
				MessageBox.Show(this, CustomMessage.Get(_e, ErrorType.Normal), this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// blnTextChanged is set only by the allocation-detail combo handler.
		/// </summary>
		private void nordabexOKCancelBtnGrp1_CancelClicked()
		{
			this.DialogResult = DialogResult.Cancel;
			// Clearing ELDATOProperty when nothing changed lets the caller tell an untouched cancel
			// from one with pending edits.
			if (this.blnTextChanged == false)
			{
				base.ELDATOProperty = null;
			}
			Close();
		}

		private void btnOkCancel_OKClicked()
		{
			// && short-circuits, so IsTierNumberUnique runs, with its prompt and side effects,
			// only after ValidateData succeeds.
			if (ValidateData() == true && IsTierNumberUnique() == true)
			{
				try
				{
					// Values are copied back to ELDATOProperty only after both checks pass; a failure
					// keeps the dialog open with errors shown.
					objFormatter.CloneFormToFormProperty(this,ELDATOProperty);
					blnTextChanged = false;
					this.DialogResult = DialogResult.OK;
					Close();
				}
				catch (FacadeException _e)
				{
					MessageBox.Show(this, CustomMessage.Get(_e, erpRateTier, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception _e)
				{
					MessageBox.Show(this, CustomMessage.Get(_e, ErrorType.Normal), this.Text, MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			else
			{
				// Reached when either check fails; the error provider already marks the failing
				// fields.
				MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool ValidateData()
		{
			try
			{
				// A new Validator is created on each call, and the errors are cleared so that
				// marks from an earlier attempt don't linger.
				objValidator = new Validator(erpRateTier);

				erpRateTier.SetError(ltgCostPerUnit, "");
				erpRateTier.SetError(ltgTierNo, "");
				erpRateTier.SetError(ltgUnitVolume, "");
				erpRateTier.SetError(ltgPercentage, "");

				// The tier number must lie between 1 and 255.
				objValidator.IsValid(ltgTierNo, "1", "255", ValidMethods.IsWithInRange);
				objValidator.IsValid(ltgUnitVolume, ValidMethods.IsMandatory);
				objValidator.IsValid(ltgPercentage, ValidMethods.IsMandatory);
				// The format checks run only when the range and mandatory checks passed.
				if (objValidator.ValidationStatus == true)
				{
					// "15,5" matches the Precision 15 and Scale 5 set on ltgUnitVolume.
					if (objValidator.IsValidDecimalFormat(ltgUnitVolume, "15,5"))
					{
						objValidator.IsValid(ltgUnitVolume, ValidMethods.IsDecimal);
					}
					objValidator.IsValid(ltgPercentage, ValidMethods.IsDecimal);
				}
				if (ltgCostPerUnit.TextBoxText.Trim().Length > 0)
				{
					NumberFormatInfo FormatProvider = CultureInfo.CurrentCulture.NumberFormat;
					try
					{
						// NumberStyles.Currency with the current culture accepts currency symbols,
						// group separators, signs and parentheses; under en-US, "$1,234.50" parses
						// to 1234.50 and "(2.5)" to -2.5.
						decimal.Parse(ltgCostPerUnit.TextBoxText.Trim(), NumberStyles.Currency, FormatProvider);
					}
					catch
					{
						erpRateTier.SetError(ltgCostPerUnit, Globalization.GetMessage(ClientExceptionName.InvalidCurrencyFormat));						
						// Returns at once, so the validator's status is not consulted in this
						// case.
						return false;
					}
				}
				else
				{
					objValidator.IsValid(ltgCostPerUnit, ValidMethods.IsMandatory);
				}
            }
			catch (FacadeException _e)
			{
				MessageBox.Show(this, _e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception _e)
			{
				MessageBox.Show(this, CustomMessage.Get(_e, ErrorType.Normal), this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			// Also reached after a caught exception, returning whatever status the checks reached
			// before it.
			return objValidator.ValidationStatus;
		}

		private bool IsTierNumberUnique()
		{
			// A blank tier number counts as not unique.
			if (ltgTierNo.TextBoxText != "")
			{
				// A billed tier being edited is saved as a new tier; if the date is unchanged and
				// the user confirms the prompt, the new tier takes today's date.
				if (objFormRateDetail.FormMode == "2" && blnUsedInBilling == true)
				{
					//edit and used in bill
					if (DateTime.Parse(objFormRateDetail.EffectiveDate) == dtpEffectiveDate.DatePickerValue &&
					    DialogResult.OK == MessageBox.Show(this,
						    Globalization.GetMessage(ClientExceptionName.RateUsedInBill),
						    this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
					{
						//if the effective date not change, then ask for save as a new tier
						dtpEffectiveDate.DatePickerValue = System.DateTime.Today;
					}
					// The switch to add mode with RateDetailID "0" happens whether or not the
					// prompt was confirmed.
					objFormRateDetail.FormMode = "1"; //it will be add
					objFormRateDetail.RateDetailID = "0";
				}
				// ValidateData has already limited the tier text to 1–255. The date is rendered
				// with the current culture's ToString for the filter, for example "TierNo = 4 AND
				// EffectiveDate = '<date text>'".
				DataRow[] rdrfound =
					dtbRateDetail.Select("TierNo = " + ltgTierNo.TextBoxText + " AND  EffectiveDate = '" +
					                     dtpEffectiveDate.DatePickerValue.ToString() +
					                     "'");
				// In add mode, any row with the same tier number and date is a duplicate.
				if (objFormRateDetail.FormMode == (1).ToString() && rdrfound.Length != 0)
				{
					erpRateTier.SetError(ltgTierNo,
						Globalization.GetMessage(((int) ClientExceptionName.CannotAddRateTier).ToString()));					
					ltgTierNo.Focus();
					return false;
				}
				else
				{
					// In edit mode the matching row may be the tier itself, so a match is an error
					// only when the tier number or date changed. For example, editing tier 3 to
					// tier 4 fails if tier 4 already exists on that date.
					if (objFormRateDetail.FormMode == (2).ToString())
					{
						if (objFormRateDetail.TierNo != ltgTierNo.TextBoxText.ToString() ||
						    DateTime.Parse(objFormRateDetail.EffectiveDate) != dtpEffectiveDate.DatePickerValue)
						{
							if (rdrfound.Length != 0)
							{
								erpRateTier.SetError(ltgTierNo,
									Globalization.GetMessage(((int) ClientExceptionName.CannotAddRateTier).ToString()));								
								ltgTierNo.Focus();
								return false;
							}
							return true;
						}
					}
					return true;
				}
			}
			return false;
		}

		protected override void SaveToDB()
		{
			try
			{
				// Saving goes through the same validation and copy-back path as the OK button.
				btnOkCancel_OKClicked();
			}
			catch (Exception _e)
			{
				MessageBox.Show(this, CustomMessage.Get(_e, ErrorType.Save), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Write-only; the caller provides the existing tiers that the duplicate check searches.
		/// </summary>
		public DataTable RateDetail
		{
			set { dtbRateDetail = value; }
		}

		/// <summary>
		/// Choosing an allocation detail is the only change that enables OK and marks the dialog as
		/// edited.
		/// </summary>
		private void lcgAllocationDetailID_ComboBoxSelectedIndexChanged()
		{
			btnOkCancel.OKBtnEnabled = true;
			blnTextChanged = true;
		}
	}
}
