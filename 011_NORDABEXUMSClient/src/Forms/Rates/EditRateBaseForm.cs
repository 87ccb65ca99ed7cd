/*
 * Drives a shared rate-editing dialog: PreLoadData fills every lookup combo from one
 * PrepopulateRateBase call, and RateSource and SeasonalRate then carry the rate row and its
 * seasonal rows. Each lookup button opens a code editor modally, fetches the whole lookup set
 * again, rebinds the one combo it serves and writes the chosen or newest ID into row 0 of
 * RateSource. Bill period selection feeds the read-only min/max/average labels and the optional
 * override boxes. Seasonal state moves between the Seasonal checkbox, the Define Season dialog and
 * a per-row Mode column that IsValidData checks before saving. PreLoadData must run before the
 * handlers, because it sets IsViewOnly, intAverageDays and the bill period handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Forms.Company;
using System.ComponentModel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Forms.Rates
{
	/// <summary>
	/// Represents the base form, providing basic properties and methods for all the child
	/// Rates forms.
	/// </summary>
	public class EditRateBaseForm : NordabexBaseEditForm
	{
		protected NordabexGroupBox grpServiceDetails;
		protected NordabexLblComboGrp lcgServiceID;
		protected NordabexLblComboGrp lcgRateTypeID;
		protected NordabexTabControl tpcEditOccupancyRate;
		protected NordabexTabPage tpGeneral;
		protected NordabexTabPage tpFeesAndTaxes;
		protected NordabexButtonBase btnSave;
		protected NordabexGroupBox grpRateDetails;
		protected NordabexLblStrTxtGrp ltgRateCode;
		protected NordabexCheckBox chkIsActive;
		protected NordabexCheckBox chkSeasonalRate;
		private NordabexButtonBase btnDefineSeason;
		protected NordabexLblStrTxtGrp ltgRate;
		protected NordabexLblComboGrp lcgBillPeriodID;
		protected NordabexGroupBox grpGeneralLedger;
		protected NordabexLblComboGrp lcgBaseGLCodeID;
		protected NordabexButtonBase btnGLLookup;
		protected NordabexGroupBox grpFees;
		protected NordabexGroupBox grpTaxes;
		protected NordabexLblComboGrp lcgDiscountID;
		protected NordabexLblComboGrp lcgLienCodeID;
		protected NordabexLblComboGrp lcgInterestCodeID;
		protected NordabexButtonBase btnDiscountLookup;
		protected NordabexLblComboGrp lcgPenaltyCodeID;
		protected NordabexLblComboGrp lcgShutoffCodeID;
		protected NordabexLblComboGrp lcgSurchargeID;
		protected NordabexButtonBase btnLienLookup;
		protected NordabexButtonBase btnInterestLookup;
		protected NordabexButtonBase btnPenaltyLookup;
		protected NordabexButtonBase btnShutoffLookup;
		protected NordabexLblComboGrp lcgCityTaxID;
		protected NordabexLblComboGrp lcgCountyTaxID;
		protected NordabexLblComboGrp lcgStateTaxID;
		protected NordabexLblComboGrp lcgFederalTaxID;
		protected NordabexLblComboGrp lcgOtherTaxID;
		protected NordabexButtonBase btnCityLookup;
		protected NordabexButtonBase btnCountryLookup;
		protected NordabexButtonBase btnStateLookup;
		protected NordabexButtonBase btnFederalLookup;
		protected NordabexButtonBase btnOtherLookup;
		System.ComponentModel.IContainer components = null;
		protected NordabexLabel lblMaxDays;
		protected NordabexLabel lblMinDays;
		protected NordabexLabel lblMedianDays;
		protected NordabexLabel lblMaxDaysLabel;
		protected NordabexLabel lblMinDaysLabel;
		protected NordabexLabel lblMedianDaysLabel;
		protected NordabexCheckBox chkIsOverrideBillPeriod;
		protected NordabexLblIntTxtGrp ltgRateMinDays;
		protected NordabexLblIntTxtGrp ltgRateMaxDays;
		protected bool blnFormLoad;
		/// <summary>
		/// Median days of the selected bill period; PreLoadData seeds it from the first bill period
		/// row and SetMinMaxDays replaces it whenever the override logic runs.
		/// </summary>
		private int intAverageDays;
		/// <summary>
		/// Backing store for SeasonalRate; only its first table is ever read, and the checkbox
		/// handler may replace it with an empty DataSet.
		/// </summary>
		private DataSet dsSeasonalRate;
		/// <summary>
		/// Rate row set through RateSource; every handler in this class reads and writes Rows[0]
		/// only, so it is expected to hold at least one row once lookups are used.
		/// </summary>
		private DataTable dtbRateBase;

		public int CloneRateID { get; set; }

		/// <summary>
		/// Seasonal rows exchanged with the Define Season dialog; setting it also drives the
		/// Seasonal checkbox, which in turn fires chkSeasonalRate_CheckedChanged when the state
		/// actually flips.
		/// </summary>
		public DataSet SeasonalRate
		{
			get
			{
				if (dsSeasonalRate != null && dsSeasonalRate.Tables.Count > 0)
				{
					// The first table is renamed on every read, so callers always receive it under
					// the name "SeasonalRate" whatever name the service or dialog gave it.
					dsSeasonalRate.Tables[0].TableName = "SeasonalRate";
				}

				return dsSeasonalRate;
			}
			set
			{
				dsSeasonalRate = value;
				// Only a first table with at least one row counts as seasonal data; null, no
				// tables or zero rows all fall to the else branch.
				if (dsSeasonalRate != null && dsSeasonalRate.Tables.Count > 0 && dsSeasonalRate.Tables[0].Rows.Count > 0)
				{
					CreateDefaultSeasonalColumns();
					// Checking the box here shows the Define Season button through the
					// CheckedChanged handler.
					chkSeasonalRate.Checked = true;
				}
				else
				{
					// Assigning an empty DataSet (as the checkbox handler does) lands here; the
					// box is already unchecked in that path, so CheckedChanged does not fire
					// again.
					chkSeasonalRate.Checked = false;
				}
			}
		}

		/// <summary>
		/// Creates the default seasonal columns
		/// </summary>
		private void CreateDefaultSeasonalColumns()
		{
			// Runs only once per table: if a Mode column already exists, rows keep whatever Mode
			// they carry.
			if (!dsSeasonalRate.Tables[0].Columns.Contains("Mode"))
			{
				dsSeasonalRate.Tables[0].Columns.Add("Mode", typeof(Int32));
				// The default applies to rows added later, so seasons created after loading start
				// as Add.
				dsSeasonalRate.Tables[0].Columns["Mode"].DefaultValue = RateSeasonSelectMode.Add;
				foreach (DataRow row in dsSeasonalRate.Tables[0].Rows)
				{
					// Rows already present when the column is created are marked Setup rather than
					// Add, setting them apart from rows added afterwards.
					row["Mode"] = RateSeasonSelectMode.Setup;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the Editrate class.
		/// </summary>
		public EditRateBaseForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the members of the form
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NORDABEX.UMS.Client.Forms.Rates.EditRateBaseForm));
			this.grpServiceDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.lcgRateTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.tpcEditOccupancyRate = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(components);
			this.tpGeneral = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
			this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.btnGLLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.lcgBaseGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.grpRateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.lcgBillPeriodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgRate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
			this.btnDefineSeason = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.chkSeasonalRate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
			this.ltgRateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.tpFeesAndTaxes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
			this.grpTaxes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.btnOtherLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnFederalLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnStateLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnCountryLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnCityLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.lcgOtherTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgFederalTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgStateTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgCountyTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgCityTaxID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.grpFees = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.btnShutoffLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnPenaltyLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnInterestLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnLienLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnDiscountLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.lcgSurchargeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgShutoffCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgPenaltyCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgInterestCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgLienCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgDiscountID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.lblMaxDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.lblMinDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.lblMedianDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.lblMaxDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.lblMinDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.lblMedianDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
			this.chkIsOverrideBillPeriod = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
			this.ltgRateMaxDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.ltgRateMinDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.grpServiceDetails.SuspendLayout();
			this.tpcEditOccupancyRate.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.grpGeneralLedger.SuspendLayout();
			this.grpRateDetails.SuspendLayout();
			this.tpFeesAndTaxes.SuspendLayout();
			this.grpTaxes.SuspendLayout();
			this.grpFees.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.Location = new System.Drawing.Point(289, 490);
			this.ocgOKCancel.Name = "ocgOKCancel";
			this.ocgOKCancel.TabIndex = 1000;
			// 
			// grpServiceDetails
			// 
			this.grpServiceDetails.Controls.Add(this.lcgRateTypeID);
			this.grpServiceDetails.Controls.Add(this.lcgServiceID);
			this.grpServiceDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServiceDetails.Location = new System.Drawing.Point(10, 20);
			this.grpServiceDetails.Name = "grpServiceDetails";
			this.grpServiceDetails.Size = new System.Drawing.Size(434, 67);
			this.grpServiceDetails.TabIndex = 10;
			this.grpServiceDetails.TabStop = false;
			// 
			// lcgRateTypeID
			// 
			this.lcgRateTypeID.AddBlankRow = false;
			this.lcgRateTypeID.ComboBoxCausesValidation = true;
			this.lcgRateTypeID.ComboBoxDataSource = null;
			this.lcgRateTypeID.ComboBoxDescriptionMember = "";
			this.lcgRateTypeID.ComboBoxDisplayMember = "";
			this.lcgRateTypeID.ComboBoxEnabled = true;
			this.lcgRateTypeID.ComboBoxItemHeight = 13;
			this.lcgRateTypeID.ComboBoxMaxDropDownItems = 8;
			this.lcgRateTypeID.ComboBoxMaxLength = 0;
			this.lcgRateTypeID.ComboBoxSelectedIndex = -1;
			this.lcgRateTypeID.ComboBoxSelectedItem = null;
			this.lcgRateTypeID.ComboBoxSelectedText = "";
			this.lcgRateTypeID.ComboBoxSelectedValue = null;
			this.lcgRateTypeID.ComboBoxShowDescription = false;
			this.lcgRateTypeID.ComboBoxSorted = false;
			this.lcgRateTypeID.ComboBoxTabIndex = 2;
			this.lcgRateTypeID.ComboBoxText = "";
			this.lcgRateTypeID.ComboBoxValueMember = "";
			this.lcgRateTypeID.ComboBoxWidth = 202;
			this.lcgRateTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgRateTypeID.IsMandatory = true;
			this.lcgRateTypeID.IsRequired = false;
			this.lcgRateTypeID.LabelTabIndex = 0;
			this.lcgRateTypeID.LabelText = "";
			this.lcgRateTypeID.LabelWidth = 0;
			this.lcgRateTypeID.Location = new System.Drawing.Point(222, 20);
			this.lcgRateTypeID.Name = "lcgRateTypeID";
			this.lcgRateTypeID.Size = new System.Drawing.Size(202, 37);
			this.lcgRateTypeID.TabIndex = 30;
			this.lcgRateTypeID.ViewEnabled = false;
			this.lcgRateTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgRateTypeID_CmbBoxSelectedIndexChanged);
			// 
			// lcgServiceID
			// 
			this.lcgServiceID.AddBlankRow = false;
			this.lcgServiceID.ComboBoxCausesValidation = true;
			this.lcgServiceID.ComboBoxDataSource = null;
			this.lcgServiceID.ComboBoxDescriptionMember = "";
			this.lcgServiceID.ComboBoxDisplayMember = "";
			this.lcgServiceID.ComboBoxEnabled = true;
			this.lcgServiceID.ComboBoxItemHeight = 13;
			this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
			this.lcgServiceID.ComboBoxMaxLength = 0;
			this.lcgServiceID.ComboBoxSelectedIndex = -1;
			this.lcgServiceID.ComboBoxSelectedItem = null;
			this.lcgServiceID.ComboBoxSelectedText = "";
			this.lcgServiceID.ComboBoxSelectedValue = null;
			this.lcgServiceID.ComboBoxShowDescription = false;
			this.lcgServiceID.ComboBoxSorted = false;
			this.lcgServiceID.ComboBoxTabIndex = 2;
			this.lcgServiceID.ComboBoxText = "";
			this.lcgServiceID.ComboBoxValueMember = "";
			this.lcgServiceID.ComboBoxWidth = 202;
			this.lcgServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgServiceID.IsMandatory = true;
			this.lcgServiceID.IsRequired = false;
			this.lcgServiceID.LabelTabIndex = 0;
			this.lcgServiceID.LabelText = "";
			this.lcgServiceID.LabelWidth = 0;
			this.lcgServiceID.Location = new System.Drawing.Point(10, 20);
			this.lcgServiceID.Name = "lcgServiceID";
			this.lcgServiceID.Size = new System.Drawing.Size(202, 37);
			this.lcgServiceID.TabIndex = 20;
			this.lcgServiceID.Tag = "lblService";
			this.lcgServiceID.ViewEnabled = false;
			this.lcgServiceID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgServiceID_ComboBoxSelectedIndexChanged);
			// 
			// tpcEditOccupancyRate
			// 
			this.tpcEditOccupancyRate.Controls.Add(this.tpGeneral);
			this.tpcEditOccupancyRate.Controls.Add(this.tpFeesAndTaxes);
			this.tpcEditOccupancyRate.Location = new System.Drawing.Point(10, 97);
			this.tpcEditOccupancyRate.Name = "tpcEditOccupancyRate";
			this.tpcEditOccupancyRate.SelectedIndex = 0;
			this.tpcEditOccupancyRate.Size = new System.Drawing.Size(432, 383);
			this.tpcEditOccupancyRate.TabIndex = 40;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.grpGeneralLedger);
			this.tpGeneral.Controls.Add(this.grpRateDetails);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(424, 357);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Tag = "tpGeneral";
			// 
			// grpGeneralLedger
			// 
			this.grpGeneralLedger.Controls.Add(this.btnGLLookup);
			this.grpGeneralLedger.Controls.Add(this.lcgBaseGLCodeID);
			this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpGeneralLedger.Location = new System.Drawing.Point(10, 189);
			this.grpGeneralLedger.Name = "grpGeneralLedger";
			this.grpGeneralLedger.Size = new System.Drawing.Size(406, 67);
			this.grpGeneralLedger.TabIndex = 100;
			this.grpGeneralLedger.TabStop = false;
			// 
			// btnGLLookup
			// 
			this.btnGLLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnGLLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnGLLookup.FlatAppearance.BorderSize = 0;
			this.btnGLLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnGLLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnGLLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGLLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnGLLookup.Location = new System.Drawing.Point(110, 34);
			this.btnGLLookup.Name = "btnGLLookup";
			this.btnGLLookup.Size = new System.Drawing.Size(24, 23);
			this.btnGLLookup.TabIndex = 120;
			this.btnGLLookup.TabStop = false;
			this.btnGLLookup.UseVisualStyleBackColor = false;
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
			this.lcgBaseGLCodeID.ComboBoxTabIndex = 2;
			this.lcgBaseGLCodeID.ComboBoxText = "";
			this.lcgBaseGLCodeID.ComboBoxValueMember = "";
			this.lcgBaseGLCodeID.ComboBoxWidth = 90;
			this.lcgBaseGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgBaseGLCodeID.IsMandatory = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost);
			this.lcgBaseGLCodeID.IsRequired = false;
			this.lcgBaseGLCodeID.LabelTabIndex = 0;
			this.lcgBaseGLCodeID.LabelText = "";
			this.lcgBaseGLCodeID.LabelWidth = 0;
			this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
			this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
			this.lcgBaseGLCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgBaseGLCodeID.TabIndex = 110;
			this.lcgBaseGLCodeID.Tag = "lcgCodeGroup";
			this.lcgBaseGLCodeID.ViewEnabled = false;
			// 
			// grpRateDetails
			// 
			this.grpRateDetails.Controls.Add(this.lcgBillPeriodID);
			this.grpRateDetails.Controls.Add(this.ltgRate);
			this.grpRateDetails.Controls.Add(this.chkSeasonalRate);
			this.grpRateDetails.Controls.Add(this.btnDefineSeason);
			this.grpRateDetails.Controls.Add(this.chkIsActive);
			this.grpRateDetails.Controls.Add(this.ltgRateCode);
			this.grpRateDetails.Controls.Add(this.lblMaxDays);
			this.grpRateDetails.Controls.Add(this.lblMedianDays);
			this.grpRateDetails.Controls.Add(this.lblMinDays);
			this.grpRateDetails.Controls.Add(this.lblMaxDaysLabel);
			this.grpRateDetails.Controls.Add(this.lblMedianDaysLabel);
			this.grpRateDetails.Controls.Add(this.lblMinDaysLabel);
			this.grpRateDetails.Controls.Add(this.chkIsOverrideBillPeriod);
			this.grpRateDetails.Controls.Add(this.ltgRateMinDays);
			this.grpRateDetails.Controls.Add(this.ltgRateMaxDays);
			this.grpRateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRateDetails.Location = new System.Drawing.Point(10, 20);
			this.grpRateDetails.Name = "grpRateDetails";
			this.grpRateDetails.Size = new System.Drawing.Size(406, 241);
			this.grpRateDetails.TabIndex = 50;
			this.grpRateDetails.TabStop = false;
			// 
			// lcgBillPeriodID
			// 
			this.lcgBillPeriodID.AddBlankRow = false;
			this.lcgBillPeriodID.ComboBoxCausesValidation = true;
			this.lcgBillPeriodID.ComboBoxDataSource = null;
			this.lcgBillPeriodID.ComboBoxDescriptionMember = "";
			this.lcgBillPeriodID.ComboBoxDisplayMember = "";
			this.lcgBillPeriodID.ComboBoxEnabled = true;
			this.lcgBillPeriodID.ComboBoxItemHeight = 13;
			this.lcgBillPeriodID.ComboBoxMaxDropDownItems = 8;
			this.lcgBillPeriodID.ComboBoxMaxLength = 0;
			this.lcgBillPeriodID.ComboBoxSelectedIndex = -1;
			this.lcgBillPeriodID.ComboBoxSelectedItem = null;
			this.lcgBillPeriodID.ComboBoxSelectedText = "";
			this.lcgBillPeriodID.ComboBoxSelectedValue = null;
			this.lcgBillPeriodID.ComboBoxShowDescription = false;
			this.lcgBillPeriodID.ComboBoxSorted = false;
			this.lcgBillPeriodID.ComboBoxTabIndex = 2;
			this.lcgBillPeriodID.ComboBoxText = "";
			this.lcgBillPeriodID.ComboBoxValueMember = "";
			this.lcgBillPeriodID.ComboBoxWidth = 256;
			this.lcgBillPeriodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgBillPeriodID.IsMandatory = true;
			this.lcgBillPeriodID.IsRequired = false;
			this.lcgBillPeriodID.LabelTabIndex = 0;
			this.lcgBillPeriodID.LabelText = "";
			this.lcgBillPeriodID.LabelWidth = 0;
			this.lcgBillPeriodID.Location = new System.Drawing.Point(10, 112);
			this.lcgBillPeriodID.Name = "lcgBillPeriodID";
			this.lcgBillPeriodID.Size = new System.Drawing.Size(256, 37);
			this.lcgBillPeriodID.TabIndex = 90;
			this.lcgBillPeriodID.ViewEnabled = false;
			// 
			// chkIsOverrideBillPeriod
			// 
			this.chkIsOverrideBillPeriod.Checked = false;
			this.chkIsOverrideBillPeriod.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIsOverrideBillPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 200);
			this.chkIsOverrideBillPeriod.Name = "chkIsOverrideBillPeriod";
			this.chkIsOverrideBillPeriod.Size = new System.Drawing.Size(150, 15);
			this.chkIsOverrideBillPeriod.TabIndex = 120;
			this.chkIsOverrideBillPeriod.Text = "Override Bill Period days.";
			this.chkIsOverrideBillPeriod.CheckedChanged += new System.EventHandler(this.chkIsOverrideBillPeriod_CheckedChanged);
			// 
			// ltgRate
			// 
			this.ltgRate.Expression = "";
			this.ltgRate.IsMandatory = true;
			this.ltgRate.IsRequired = false;
			this.ltgRate.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
			this.ltgRate.LabelTabIndex = 0;
			this.ltgRate.LabelText = "";
			this.ltgRate.LabelWidth = 0;
			this.ltgRate.Length = 0;
			this.ltgRate.Location = new System.Drawing.Point(10, 66);
			this.ltgRate.Name = "ltgRate";
			this.ltgRate.Size = new System.Drawing.Size(256, 36);
			this.ltgRate.TabIndex = 80;
			this.ltgRate.Tag = "ltgDescription";
			this.ltgRate.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRate.TextBoxCausesValidation = true;
			this.ltgRate.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRate.TextBoxEnabled = true;
			this.ltgRate.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRate.TextBoxHeight = 20;
			this.ltgRate.TextBoxMaxLength = 50;
			this.ltgRate.TextBoxMultiline = false;
			this.ltgRate.TextBoxPasswordChar = '\0';
			this.ltgRate.TextBoxReadOnly = false;
			this.ltgRate.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRate.TextBoxTabIndex = 2;
			this.ltgRate.TextBoxText = "";
			this.ltgRate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgRate.TextBoxWidth = 256;
			this.ltgRate.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			this.ltgRate.ViewEnabled = false;
			// 
			// chkIsActive
			// 
			this.chkIsActive.Checked = true;
			this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsActive.Location = new System.Drawing.Point(87, 37);
			this.chkIsActive.Name = "chkIsActive";
			this.chkIsActive.Size = new System.Drawing.Size(56, 24);
			this.chkIsActive.TabIndex = 70;
			// 
			// chkSeasonalRate
			// 
			this.chkSeasonalRate.AutoSize = true;
			this.chkSeasonalRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSeasonalRate.Location = new System.Drawing.Point(165, 37);
			this.chkSeasonalRate.Name = "chkSeasonalRate";
			this.chkSeasonalRate.Size = new System.Drawing.Size(102, 18);
			this.chkSeasonalRate.TabIndex = 75;
			this.chkSeasonalRate.Tag = "chkSeasonalRate";
			this.chkSeasonalRate.Text = "Seasonal rate";
			this.chkSeasonalRate.UseVisualStyleBackColor = false;
			this.chkSeasonalRate.Visible = false;
			this.chkSeasonalRate.CheckedChanged += new System.EventHandler(this.chkSeasonalRate_CheckedChanged);
			// 
			// btnDefineSeason
			// 
			this.btnDefineSeason.Enabled = false;
			this.btnDefineSeason.Location = new System.Drawing.Point(270, 33);
			this.btnDefineSeason.Name = "btnDefineSeason";
			this.btnDefineSeason.Size = new System.Drawing.Size(99, 23);
			this.btnDefineSeason.TabIndex = 76;
			this.btnDefineSeason.Tag = "btnDefine";
			this.btnDefineSeason.Text = "Define Season";
			this.btnDefineSeason.Visible = false;
			this.btnDefineSeason.Click += new System.EventHandler(this.btnDefineSeason_Click);
			// 
			// ltgRateCode
			// 
			this.ltgRateCode.Expression = "";
			this.ltgRateCode.IsMandatory = true;
			this.ltgRateCode.IsRequired = false;
			this.ltgRateCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
			this.ltgRateCode.LabelTabIndex = 0;
			this.ltgRateCode.LabelText = "";
			this.ltgRateCode.LabelWidth = 0;
			this.ltgRateCode.Length = 0;
			this.ltgRateCode.Location = new System.Drawing.Point(10, 20);
			this.ltgRateCode.Name = "ltgRateCode";
			this.ltgRateCode.Size = new System.Drawing.Size(67, 36);
			this.ltgRateCode.TabIndex = 60;
			this.ltgRateCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateCode.TextBoxCausesValidation = true;
			this.ltgRateCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateCode.TextBoxEnabled = true;
			this.ltgRateCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateCode.TextBoxHeight = 20;
			this.ltgRateCode.TextBoxMaxLength = 6;
			this.ltgRateCode.TextBoxMultiline = false;
			this.ltgRateCode.TextBoxPasswordChar = '\0';
			this.ltgRateCode.TextBoxReadOnly = false;
			this.ltgRateCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgRateCode.TextBoxTabIndex = 2;
			this.ltgRateCode.TextBoxText = "";
			this.ltgRateCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgRateCode.TextBoxWidth = 67;
			this.ltgRateCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
			this.ltgRateCode.ViewEnabled = false;
			// 
			// tpFeesAndTaxes
			// 
			this.tpFeesAndTaxes.Controls.Add(this.grpTaxes);
			this.tpFeesAndTaxes.Controls.Add(this.grpFees);
			this.tpFeesAndTaxes.Location = new System.Drawing.Point(4, 22);
			this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
			this.tpFeesAndTaxes.Size = new System.Drawing.Size(424, 357);
			this.tpFeesAndTaxes.TabIndex = 1;
			this.tpFeesAndTaxes.Tag = "tpFeesAndTaxes";
			// 
			// grpTaxes
			// 
			this.grpTaxes.Controls.Add(this.btnOtherLookup);
			this.grpTaxes.Controls.Add(this.btnFederalLookup);
			this.grpTaxes.Controls.Add(this.btnStateLookup);
			this.grpTaxes.Controls.Add(this.btnCountryLookup);
			this.grpTaxes.Controls.Add(this.btnCityLookup);
			this.grpTaxes.Controls.Add(this.lcgOtherTaxID);
			this.grpTaxes.Controls.Add(this.lcgFederalTaxID);
			this.grpTaxes.Controls.Add(this.lcgStateTaxID);
			this.grpTaxes.Controls.Add(this.lcgCountyTaxID);
			this.grpTaxes.Controls.Add(this.lcgCityTaxID);
			this.grpTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTaxes.Location = new System.Drawing.Point(10, 191);
			this.grpTaxes.Name = "grpTaxes";
			this.grpTaxes.Size = new System.Drawing.Size(406, 161);
			this.grpTaxes.TabIndex = 260;
			this.grpTaxes.TabStop = false;
			// 
			// btnOtherLookup
			// 
			this.btnOtherLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnOtherLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnOtherLookup.FlatAppearance.BorderSize = 0;
			this.btnOtherLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnOtherLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnOtherLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOtherLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnOtherLookup.Location = new System.Drawing.Point(244, 81);
			this.btnOtherLookup.Name = "btnOtherLookup";
			this.btnOtherLookup.Size = new System.Drawing.Size(24, 23);
			this.btnOtherLookup.TabIndex = 360;
			this.btnOtherLookup.TabStop = false;
			this.btnOtherLookup.UseVisualStyleBackColor = false;
			this.btnOtherLookup.Click += new System.EventHandler(this.TaxLookup_Click);
			// 
			// btnFederalLookup
			// 
			this.btnFederalLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnFederalLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnFederalLookup.FlatAppearance.BorderSize = 0;
			this.btnFederalLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnFederalLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnFederalLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFederalLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnFederalLookup.Location = new System.Drawing.Point(244, 34);
			this.btnFederalLookup.Name = "btnFederalLookup";
			this.btnFederalLookup.Size = new System.Drawing.Size(24, 23);
			this.btnFederalLookup.TabIndex = 340;
			this.btnFederalLookup.TabStop = false;
			this.btnFederalLookup.UseVisualStyleBackColor = false;
			this.btnFederalLookup.Click += new System.EventHandler(this.TaxLookup_Click);
			// 
			// btnStateLookup
			// 
			this.btnStateLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnStateLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnStateLookup.FlatAppearance.BorderSize = 0;
			this.btnStateLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnStateLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnStateLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnStateLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnStateLookup.Location = new System.Drawing.Point(110, 128);
			this.btnStateLookup.Name = "btnStateLookup";
			this.btnStateLookup.Size = new System.Drawing.Size(24, 23);
			this.btnStateLookup.TabIndex = 320;
			this.btnStateLookup.TabStop = false;
			this.btnStateLookup.UseVisualStyleBackColor = false;
			this.btnStateLookup.Click += new System.EventHandler(this.TaxLookup_Click);
			// 
			// btnCountryLookup
			// 
			this.btnCountryLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnCountryLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnCountryLookup.FlatAppearance.BorderSize = 0;
			this.btnCountryLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCountryLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCountryLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCountryLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnCountryLookup.Location = new System.Drawing.Point(110, 81);
			this.btnCountryLookup.Name = "btnCountryLookup";
			this.btnCountryLookup.Size = new System.Drawing.Size(24, 23);
			this.btnCountryLookup.TabIndex = 300;
			this.btnCountryLookup.TabStop = false;
			this.btnCountryLookup.UseVisualStyleBackColor = false;
			this.btnCountryLookup.Click += new System.EventHandler(this.TaxLookup_Click);
			// 
			// btnCityLookup
			// 
			this.btnCityLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnCityLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnCityLookup.FlatAppearance.BorderSize = 0;
			this.btnCityLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCityLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCityLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCityLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnCityLookup.Location = new System.Drawing.Point(110, 34);
			this.btnCityLookup.Name = "btnCityLookup";
			this.btnCityLookup.Size = new System.Drawing.Size(24, 23);
			this.btnCityLookup.TabIndex = 280;
			this.btnCityLookup.TabStop = false;
			this.btnCityLookup.UseVisualStyleBackColor = false;
			this.btnCityLookup.Click += new System.EventHandler(this.TaxLookup_Click);
			// 
			// lcgOtherTaxID
			// 
			this.lcgOtherTaxID.AddBlankRow = false;
			this.lcgOtherTaxID.ComboBoxCausesValidation = true;
			this.lcgOtherTaxID.ComboBoxDataSource = null;
			this.lcgOtherTaxID.ComboBoxDescriptionMember = "";
			this.lcgOtherTaxID.ComboBoxDisplayMember = "";
			this.lcgOtherTaxID.ComboBoxEnabled = true;
			this.lcgOtherTaxID.ComboBoxItemHeight = 13;
			this.lcgOtherTaxID.ComboBoxMaxDropDownItems = 8;
			this.lcgOtherTaxID.ComboBoxMaxLength = 0;
			this.lcgOtherTaxID.ComboBoxSelectedIndex = -1;
			this.lcgOtherTaxID.ComboBoxSelectedItem = null;
			this.lcgOtherTaxID.ComboBoxSelectedText = "";
			this.lcgOtherTaxID.ComboBoxSelectedValue = null;
			this.lcgOtherTaxID.ComboBoxShowDescription = false;
			this.lcgOtherTaxID.ComboBoxSorted = false;
			this.lcgOtherTaxID.ComboBoxTabIndex = 2;
			this.lcgOtherTaxID.ComboBoxText = "";
			this.lcgOtherTaxID.ComboBoxValueMember = "";
			this.lcgOtherTaxID.ComboBoxWidth = 90;
			this.lcgOtherTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgOtherTaxID.IsMandatory = false;
			this.lcgOtherTaxID.IsRequired = false;
			this.lcgOtherTaxID.LabelTabIndex = 0;
			this.lcgOtherTaxID.LabelText = "";
			this.lcgOtherTaxID.LabelWidth = 0;
			this.lcgOtherTaxID.Location = new System.Drawing.Point(144, 67);
			this.lcgOtherTaxID.Name = "lcgOtherTaxID";
			this.lcgOtherTaxID.Size = new System.Drawing.Size(90, 37);
			this.lcgOtherTaxID.TabIndex = 350;
			this.lcgOtherTaxID.Tag = "lcgOtherTax";
			this.lcgOtherTaxID.ViewEnabled = false;
			// 
			// lcgFederalTaxID
			// 
			this.lcgFederalTaxID.AddBlankRow = false;
			this.lcgFederalTaxID.ComboBoxCausesValidation = true;
			this.lcgFederalTaxID.ComboBoxDataSource = null;
			this.lcgFederalTaxID.ComboBoxDescriptionMember = "";
			this.lcgFederalTaxID.ComboBoxDisplayMember = "";
			this.lcgFederalTaxID.ComboBoxEnabled = true;
			this.lcgFederalTaxID.ComboBoxItemHeight = 13;
			this.lcgFederalTaxID.ComboBoxMaxDropDownItems = 8;
			this.lcgFederalTaxID.ComboBoxMaxLength = 0;
			this.lcgFederalTaxID.ComboBoxSelectedIndex = -1;
			this.lcgFederalTaxID.ComboBoxSelectedItem = null;
			this.lcgFederalTaxID.ComboBoxSelectedText = "";
			this.lcgFederalTaxID.ComboBoxSelectedValue = null;
			this.lcgFederalTaxID.ComboBoxShowDescription = false;
			this.lcgFederalTaxID.ComboBoxSorted = false;
			this.lcgFederalTaxID.ComboBoxTabIndex = 2;
			this.lcgFederalTaxID.ComboBoxText = "";
			this.lcgFederalTaxID.ComboBoxValueMember = "";
			this.lcgFederalTaxID.ComboBoxWidth = 90;
			this.lcgFederalTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgFederalTaxID.IsMandatory = false;
			this.lcgFederalTaxID.IsRequired = false;
			this.lcgFederalTaxID.LabelTabIndex = 0;
			this.lcgFederalTaxID.LabelText = "";
			this.lcgFederalTaxID.LabelWidth = 0;
			this.lcgFederalTaxID.Location = new System.Drawing.Point(144, 20);
			this.lcgFederalTaxID.Name = "lcgFederalTaxID";
			this.lcgFederalTaxID.Size = new System.Drawing.Size(90, 37);
			this.lcgFederalTaxID.TabIndex = 330;
			this.lcgFederalTaxID.Tag = "lcgFederalTax";
			this.lcgFederalTaxID.ViewEnabled = false;
			// 
			// lcgStateTaxID
			// 
			this.lcgStateTaxID.AddBlankRow = false;
			this.lcgStateTaxID.ComboBoxCausesValidation = true;
			this.lcgStateTaxID.ComboBoxDataSource = null;
			this.lcgStateTaxID.ComboBoxDescriptionMember = "";
			this.lcgStateTaxID.ComboBoxDisplayMember = "";
			this.lcgStateTaxID.ComboBoxEnabled = true;
			this.lcgStateTaxID.ComboBoxItemHeight = 13;
			this.lcgStateTaxID.ComboBoxMaxDropDownItems = 8;
			this.lcgStateTaxID.ComboBoxMaxLength = 0;
			this.lcgStateTaxID.ComboBoxSelectedIndex = -1;
			this.lcgStateTaxID.ComboBoxSelectedItem = null;
			this.lcgStateTaxID.ComboBoxSelectedText = "";
			this.lcgStateTaxID.ComboBoxSelectedValue = null;
			this.lcgStateTaxID.ComboBoxShowDescription = false;
			this.lcgStateTaxID.ComboBoxSorted = false;
			this.lcgStateTaxID.ComboBoxTabIndex = 2;
			this.lcgStateTaxID.ComboBoxText = "";
			this.lcgStateTaxID.ComboBoxValueMember = "";
			this.lcgStateTaxID.ComboBoxWidth = 90;
			this.lcgStateTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgStateTaxID.IsMandatory = false;
			this.lcgStateTaxID.IsRequired = false;
			this.lcgStateTaxID.LabelTabIndex = 0;
			this.lcgStateTaxID.LabelText = "";
			this.lcgStateTaxID.LabelWidth = 0;
			this.lcgStateTaxID.Location = new System.Drawing.Point(10, 114);
			this.lcgStateTaxID.Name = "lcgStateTaxID";
			this.lcgStateTaxID.Size = new System.Drawing.Size(90, 37);
			this.lcgStateTaxID.TabIndex = 310;
			this.lcgStateTaxID.Tag = "lcgStateTax";
			this.lcgStateTaxID.ViewEnabled = false;
			// 
			// lcgCountyTaxID
			// 
			this.lcgCountyTaxID.AddBlankRow = false;
			this.lcgCountyTaxID.ComboBoxCausesValidation = true;
			this.lcgCountyTaxID.ComboBoxDataSource = null;
			this.lcgCountyTaxID.ComboBoxDescriptionMember = "";
			this.lcgCountyTaxID.ComboBoxDisplayMember = "";
			this.lcgCountyTaxID.ComboBoxEnabled = true;
			this.lcgCountyTaxID.ComboBoxItemHeight = 13;
			this.lcgCountyTaxID.ComboBoxMaxDropDownItems = 8;
			this.lcgCountyTaxID.ComboBoxMaxLength = 0;
			this.lcgCountyTaxID.ComboBoxSelectedIndex = -1;
			this.lcgCountyTaxID.ComboBoxSelectedItem = null;
			this.lcgCountyTaxID.ComboBoxSelectedText = "";
			this.lcgCountyTaxID.ComboBoxSelectedValue = null;
			this.lcgCountyTaxID.ComboBoxShowDescription = false;
			this.lcgCountyTaxID.ComboBoxSorted = false;
			this.lcgCountyTaxID.ComboBoxTabIndex = 2;
			this.lcgCountyTaxID.ComboBoxText = "";
			this.lcgCountyTaxID.ComboBoxValueMember = "";
			this.lcgCountyTaxID.ComboBoxWidth = 90;
			this.lcgCountyTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgCountyTaxID.IsMandatory = false;
			this.lcgCountyTaxID.IsRequired = false;
			this.lcgCountyTaxID.LabelTabIndex = 0;
			this.lcgCountyTaxID.LabelText = "";
			this.lcgCountyTaxID.LabelWidth = 0;
			this.lcgCountyTaxID.Location = new System.Drawing.Point(10, 67);
			this.lcgCountyTaxID.Name = "lcgCountyTaxID";
			this.lcgCountyTaxID.Size = new System.Drawing.Size(90, 37);
			this.lcgCountyTaxID.TabIndex = 290;
			this.lcgCountyTaxID.Tag = "lcgCountyTax";
			this.lcgCountyTaxID.ViewEnabled = false;
			// 
			// lcgCityTaxID
			// 
			this.lcgCityTaxID.AddBlankRow = false;
			this.lcgCityTaxID.ComboBoxCausesValidation = true;
			this.lcgCityTaxID.ComboBoxDataSource = null;
			this.lcgCityTaxID.ComboBoxDescriptionMember = "";
			this.lcgCityTaxID.ComboBoxDisplayMember = "";
			this.lcgCityTaxID.ComboBoxEnabled = true;
			this.lcgCityTaxID.ComboBoxItemHeight = 13;
			this.lcgCityTaxID.ComboBoxMaxDropDownItems = 8;
			this.lcgCityTaxID.ComboBoxMaxLength = 0;
			this.lcgCityTaxID.ComboBoxSelectedIndex = -1;
			this.lcgCityTaxID.ComboBoxSelectedItem = null;
			this.lcgCityTaxID.ComboBoxSelectedText = "";
			this.lcgCityTaxID.ComboBoxSelectedValue = null;
			this.lcgCityTaxID.ComboBoxShowDescription = false;
			this.lcgCityTaxID.ComboBoxSorted = false;
			this.lcgCityTaxID.ComboBoxTabIndex = 2;
			this.lcgCityTaxID.ComboBoxText = "";
			this.lcgCityTaxID.ComboBoxValueMember = "";
			this.lcgCityTaxID.ComboBoxWidth = 90;
			this.lcgCityTaxID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgCityTaxID.IsMandatory = false;
			this.lcgCityTaxID.IsRequired = false;
			this.lcgCityTaxID.LabelTabIndex = 0;
			this.lcgCityTaxID.LabelText = "";
			this.lcgCityTaxID.LabelWidth = 0;
			this.lcgCityTaxID.Location = new System.Drawing.Point(10, 20);
			this.lcgCityTaxID.Name = "lcgCityTaxID";
			this.lcgCityTaxID.Size = new System.Drawing.Size(90, 37);
			this.lcgCityTaxID.TabIndex = 270;
			this.lcgCityTaxID.Tag = "lcgCityTax";
			this.lcgCityTaxID.ViewEnabled = false;
			// 
			// grpFees
			// 
			this.grpFees.Controls.Add(this.btnShutoffLookup);
			this.grpFees.Controls.Add(this.btnPenaltyLookup);
			this.grpFees.Controls.Add(this.btnInterestLookup);
			this.grpFees.Controls.Add(this.btnLienLookup);
			this.grpFees.Controls.Add(this.btnDiscountLookup);
			this.grpFees.Controls.Add(this.lcgSurchargeID);
			this.grpFees.Controls.Add(this.lcgShutoffCodeID);
			this.grpFees.Controls.Add(this.lcgPenaltyCodeID);
			this.grpFees.Controls.Add(this.lcgInterestCodeID);
			this.grpFees.Controls.Add(this.lcgLienCodeID);
			this.grpFees.Controls.Add(this.lcgDiscountID);
			this.grpFees.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpFees.Location = new System.Drawing.Point(10, 20);
			this.grpFees.Name = "grpFees";
			this.grpFees.Size = new System.Drawing.Size(406, 161);
			this.grpFees.TabIndex = 130;
			this.grpFees.TabStop = false;
			// 
			// btnShutoffLookup
			// 
			this.btnShutoffLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnShutoffLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnShutoffLookup.FlatAppearance.BorderSize = 0;
			this.btnShutoffLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnShutoffLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnShutoffLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnShutoffLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnShutoffLookup.Location = new System.Drawing.Point(244, 81);
			this.btnShutoffLookup.Name = "btnShutoffLookup";
			this.btnShutoffLookup.Size = new System.Drawing.Size(24, 23);
			this.btnShutoffLookup.TabIndex = 230;
			this.btnShutoffLookup.TabStop = false;
			this.btnShutoffLookup.UseVisualStyleBackColor = false;
			this.btnShutoffLookup.Click += new System.EventHandler(this.SIPLookup_Click);
			// 
			// btnPenaltyLookup
			// 
			this.btnPenaltyLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnPenaltyLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnPenaltyLookup.FlatAppearance.BorderSize = 0;
			this.btnPenaltyLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnPenaltyLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnPenaltyLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPenaltyLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnPenaltyLookup.Location = new System.Drawing.Point(244, 34);
			this.btnPenaltyLookup.Name = "btnPenaltyLookup";
			this.btnPenaltyLookup.Size = new System.Drawing.Size(24, 23);
			this.btnPenaltyLookup.TabIndex = 210;
			this.btnPenaltyLookup.TabStop = false;
			this.btnPenaltyLookup.UseVisualStyleBackColor = false;
			this.btnPenaltyLookup.Click += new System.EventHandler(this.SIPLookup_Click);
			// 
			// btnInterestLookup
			// 
			this.btnInterestLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnInterestLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnInterestLookup.FlatAppearance.BorderSize = 0;
			this.btnInterestLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnInterestLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnInterestLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInterestLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnInterestLookup.Location = new System.Drawing.Point(110, 128);
			this.btnInterestLookup.Name = "btnInterestLookup";
			this.btnInterestLookup.Size = new System.Drawing.Size(24, 23);
			this.btnInterestLookup.TabIndex = 190;
			this.btnInterestLookup.TabStop = false;
			this.btnInterestLookup.UseVisualStyleBackColor = false;
			this.btnInterestLookup.Click += new System.EventHandler(this.SIPLookup_Click);
			// 
			// btnLienLookup
			// 
			this.btnLienLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnLienLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnLienLookup.FlatAppearance.BorderSize = 0;
			this.btnLienLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLienLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnLienLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLienLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnLienLookup.Location = new System.Drawing.Point(110, 81);
			this.btnLienLookup.Name = "btnLienLookup";
			this.btnLienLookup.Size = new System.Drawing.Size(24, 23);
			this.btnLienLookup.TabIndex = 170;
			this.btnLienLookup.TabStop = false;
			this.btnLienLookup.UseVisualStyleBackColor = false;
			this.btnLienLookup.Click += new System.EventHandler(this.btnLienLookup_Click);
			// 
			// btnDiscountLookup
			// 
			this.btnDiscountLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Undefined;
			this.btnDiscountLookup.BackColor = System.Drawing.Color.Transparent;
			this.btnDiscountLookup.FlatAppearance.BorderSize = 0;
			this.btnDiscountLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnDiscountLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnDiscountLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDiscountLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
			this.btnDiscountLookup.Location = new System.Drawing.Point(110, 34);
			this.btnDiscountLookup.Name = "btnDiscountLookup";
			this.btnDiscountLookup.Size = new System.Drawing.Size(24, 23);
			this.btnDiscountLookup.TabIndex = 150;
			this.btnDiscountLookup.TabStop = false;
			this.btnDiscountLookup.UseVisualStyleBackColor = false;
			this.btnDiscountLookup.Click += new System.EventHandler(this.btnDiscountLookup_Click);
			// 
			// lcgSurchargeID
			// 
			this.lcgSurchargeID.AddBlankRow = true;
			this.lcgSurchargeID.ComboBoxCausesValidation = true;
			this.lcgSurchargeID.ComboBoxDataSource = null;
			this.lcgSurchargeID.ComboBoxDescriptionMember = "";
			this.lcgSurchargeID.ComboBoxDisplayMember = "";
			this.lcgSurchargeID.ComboBoxEnabled = true;
			this.lcgSurchargeID.ComboBoxItemHeight = 13;
			this.lcgSurchargeID.ComboBoxMaxDropDownItems = 8;
			this.lcgSurchargeID.ComboBoxMaxLength = 0;
			this.lcgSurchargeID.ComboBoxSelectedIndex = -1;
			this.lcgSurchargeID.ComboBoxSelectedItem = null;
			this.lcgSurchargeID.ComboBoxSelectedText = "";
			this.lcgSurchargeID.ComboBoxSelectedValue = null;
			this.lcgSurchargeID.ComboBoxShowDescription = false;
			this.lcgSurchargeID.ComboBoxSorted = false;
			this.lcgSurchargeID.ComboBoxTabIndex = 2;
			this.lcgSurchargeID.ComboBoxText = "";
			this.lcgSurchargeID.ComboBoxValueMember = "";
			this.lcgSurchargeID.ComboBoxWidth = 90;
			this.lcgSurchargeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgSurchargeID.IsMandatory = false;
			this.lcgSurchargeID.IsRequired = false;
			this.lcgSurchargeID.LabelTabIndex = 0;
			this.lcgSurchargeID.LabelText = "";
			this.lcgSurchargeID.LabelWidth = 0;
			this.lcgSurchargeID.Location = new System.Drawing.Point(144, 114);
			this.lcgSurchargeID.Name = "lcgSurchargeID";
			this.lcgSurchargeID.Size = new System.Drawing.Size(90, 37);
			this.lcgSurchargeID.TabIndex = 240;
			this.lcgSurchargeID.ViewEnabled = false;
			// 
			// lcgShutoffCodeID
			// 
			this.lcgShutoffCodeID.AddBlankRow = false;
			this.lcgShutoffCodeID.ComboBoxCausesValidation = true;
			this.lcgShutoffCodeID.ComboBoxDataSource = null;
			this.lcgShutoffCodeID.ComboBoxDescriptionMember = "";
			this.lcgShutoffCodeID.ComboBoxDisplayMember = "";
			this.lcgShutoffCodeID.ComboBoxEnabled = true;
			this.lcgShutoffCodeID.ComboBoxItemHeight = 13;
			this.lcgShutoffCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgShutoffCodeID.ComboBoxMaxLength = 0;
			this.lcgShutoffCodeID.ComboBoxSelectedIndex = -1;
			this.lcgShutoffCodeID.ComboBoxSelectedItem = null;
			this.lcgShutoffCodeID.ComboBoxSelectedText = "";
			this.lcgShutoffCodeID.ComboBoxSelectedValue = null;
			this.lcgShutoffCodeID.ComboBoxShowDescription = false;
			this.lcgShutoffCodeID.ComboBoxSorted = false;
			this.lcgShutoffCodeID.ComboBoxTabIndex = 2;
			this.lcgShutoffCodeID.ComboBoxText = "";
			this.lcgShutoffCodeID.ComboBoxValueMember = "";
			this.lcgShutoffCodeID.ComboBoxWidth = 90;
			this.lcgShutoffCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgShutoffCodeID.IsMandatory = false;
			this.lcgShutoffCodeID.IsRequired = false;
			this.lcgShutoffCodeID.LabelTabIndex = 0;
			this.lcgShutoffCodeID.LabelText = "";
			this.lcgShutoffCodeID.LabelWidth = 0;
			this.lcgShutoffCodeID.Location = new System.Drawing.Point(144, 67);
			this.lcgShutoffCodeID.Name = "lcgShutoffCodeID";
			this.lcgShutoffCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgShutoffCodeID.TabIndex = 220;
			this.lcgShutoffCodeID.Tag = "lcgShutoffCode";
			this.lcgShutoffCodeID.ViewEnabled = false;
			// 
			// lcgPenaltyCodeID
			// 
			this.lcgPenaltyCodeID.AddBlankRow = false;
			this.lcgPenaltyCodeID.ComboBoxCausesValidation = true;
			this.lcgPenaltyCodeID.ComboBoxDataSource = null;
			this.lcgPenaltyCodeID.ComboBoxDescriptionMember = "";
			this.lcgPenaltyCodeID.ComboBoxDisplayMember = "";
			this.lcgPenaltyCodeID.ComboBoxEnabled = true;
			this.lcgPenaltyCodeID.ComboBoxItemHeight = 13;
			this.lcgPenaltyCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgPenaltyCodeID.ComboBoxMaxLength = 0;
			this.lcgPenaltyCodeID.ComboBoxSelectedIndex = -1;
			this.lcgPenaltyCodeID.ComboBoxSelectedItem = null;
			this.lcgPenaltyCodeID.ComboBoxSelectedText = "";
			this.lcgPenaltyCodeID.ComboBoxSelectedValue = null;
			this.lcgPenaltyCodeID.ComboBoxShowDescription = false;
			this.lcgPenaltyCodeID.ComboBoxSorted = false;
			this.lcgPenaltyCodeID.ComboBoxTabIndex = 2;
			this.lcgPenaltyCodeID.ComboBoxText = "";
			this.lcgPenaltyCodeID.ComboBoxValueMember = "";
			this.lcgPenaltyCodeID.ComboBoxWidth = 90;
			this.lcgPenaltyCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgPenaltyCodeID.IsMandatory = false;
			this.lcgPenaltyCodeID.IsRequired = false;
			this.lcgPenaltyCodeID.LabelTabIndex = 0;
			this.lcgPenaltyCodeID.LabelText = "";
			this.lcgPenaltyCodeID.LabelWidth = 0;
			this.lcgPenaltyCodeID.Location = new System.Drawing.Point(144, 20);
			this.lcgPenaltyCodeID.Name = "lcgPenaltyCodeID";
			this.lcgPenaltyCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgPenaltyCodeID.TabIndex = 200;
			this.lcgPenaltyCodeID.Tag = "lcgPenaltyCode";
			this.lcgPenaltyCodeID.ViewEnabled = false;
			// 
			// lcgInterestCodeID
			// 
			this.lcgInterestCodeID.AddBlankRow = false;
			this.lcgInterestCodeID.ComboBoxCausesValidation = true;
			this.lcgInterestCodeID.ComboBoxDataSource = null;
			this.lcgInterestCodeID.ComboBoxDescriptionMember = "";
			this.lcgInterestCodeID.ComboBoxDisplayMember = "";
			this.lcgInterestCodeID.ComboBoxEnabled = true;
			this.lcgInterestCodeID.ComboBoxItemHeight = 13;
			this.lcgInterestCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgInterestCodeID.ComboBoxMaxLength = 0;
			this.lcgInterestCodeID.ComboBoxSelectedIndex = -1;
			this.lcgInterestCodeID.ComboBoxSelectedItem = null;
			this.lcgInterestCodeID.ComboBoxSelectedText = "";
			this.lcgInterestCodeID.ComboBoxSelectedValue = null;
			this.lcgInterestCodeID.ComboBoxShowDescription = false;
			this.lcgInterestCodeID.ComboBoxSorted = false;
			this.lcgInterestCodeID.ComboBoxTabIndex = 2;
			this.lcgInterestCodeID.ComboBoxText = "";
			this.lcgInterestCodeID.ComboBoxValueMember = "";
			this.lcgInterestCodeID.ComboBoxWidth = 90;
			this.lcgInterestCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgInterestCodeID.IsMandatory = false;
			this.lcgInterestCodeID.IsRequired = false;
			this.lcgInterestCodeID.LabelTabIndex = 0;
			this.lcgInterestCodeID.LabelText = "";
			this.lcgInterestCodeID.LabelWidth = 0;
			this.lcgInterestCodeID.Location = new System.Drawing.Point(10, 114);
			this.lcgInterestCodeID.Name = "lcgInterestCodeID";
			this.lcgInterestCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgInterestCodeID.TabIndex = 180;
			this.lcgInterestCodeID.Tag = "lcgInterestCode";
			this.lcgInterestCodeID.ViewEnabled = false;
			// 
			// lcgLienCodeID
			// 
			this.lcgLienCodeID.AddBlankRow = false;
			this.lcgLienCodeID.ComboBoxCausesValidation = true;
			this.lcgLienCodeID.ComboBoxDataSource = null;
			this.lcgLienCodeID.ComboBoxDescriptionMember = "";
			this.lcgLienCodeID.ComboBoxDisplayMember = "";
			this.lcgLienCodeID.ComboBoxEnabled = true;
			this.lcgLienCodeID.ComboBoxItemHeight = 13;
			this.lcgLienCodeID.ComboBoxMaxDropDownItems = 8;
			this.lcgLienCodeID.ComboBoxMaxLength = 0;
			this.lcgLienCodeID.ComboBoxSelectedIndex = -1;
			this.lcgLienCodeID.ComboBoxSelectedItem = null;
			this.lcgLienCodeID.ComboBoxSelectedText = "";
			this.lcgLienCodeID.ComboBoxSelectedValue = null;
			this.lcgLienCodeID.ComboBoxShowDescription = false;
			this.lcgLienCodeID.ComboBoxSorted = false;
			this.lcgLienCodeID.ComboBoxTabIndex = 2;
			this.lcgLienCodeID.ComboBoxText = "";
			this.lcgLienCodeID.ComboBoxValueMember = "";
			this.lcgLienCodeID.ComboBoxWidth = 90;
			this.lcgLienCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgLienCodeID.IsMandatory = false;
			this.lcgLienCodeID.IsRequired = false;
			this.lcgLienCodeID.LabelTabIndex = 0;
			this.lcgLienCodeID.LabelText = "";
			this.lcgLienCodeID.LabelWidth = 0;
			this.lcgLienCodeID.Location = new System.Drawing.Point(10, 67);
			this.lcgLienCodeID.Name = "lcgLienCodeID";
			this.lcgLienCodeID.Size = new System.Drawing.Size(90, 37);
			this.lcgLienCodeID.TabIndex = 160;
			this.lcgLienCodeID.Tag = "lcgLienCode";
			this.lcgLienCodeID.ViewEnabled = false;
			// 
			// lcgDiscountID
			// 
			this.lcgDiscountID.AddBlankRow = false;
			this.lcgDiscountID.ComboBoxCausesValidation = true;
			this.lcgDiscountID.ComboBoxDataSource = null;
			this.lcgDiscountID.ComboBoxDescriptionMember = "";
			this.lcgDiscountID.ComboBoxDisplayMember = "";
			this.lcgDiscountID.ComboBoxEnabled = true;
			this.lcgDiscountID.ComboBoxItemHeight = 13;
			this.lcgDiscountID.ComboBoxMaxDropDownItems = 8;
			this.lcgDiscountID.ComboBoxMaxLength = 0;
			this.lcgDiscountID.ComboBoxSelectedIndex = -1;
			this.lcgDiscountID.ComboBoxSelectedItem = null;
			this.lcgDiscountID.ComboBoxSelectedText = "";
			this.lcgDiscountID.ComboBoxSelectedValue = null;
			this.lcgDiscountID.ComboBoxShowDescription = false;
			this.lcgDiscountID.ComboBoxSorted = false;
			this.lcgDiscountID.ComboBoxTabIndex = 2;
			this.lcgDiscountID.ComboBoxText = "";
			this.lcgDiscountID.ComboBoxValueMember = "";
			this.lcgDiscountID.ComboBoxWidth = 90;
			this.lcgDiscountID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgDiscountID.IsMandatory = false;
			this.lcgDiscountID.IsRequired = false;
			this.lcgDiscountID.LabelTabIndex = 0;
			this.lcgDiscountID.LabelText = "";
			this.lcgDiscountID.LabelWidth = 0;
			this.lcgDiscountID.Location = new System.Drawing.Point(10, 20);
			this.lcgDiscountID.Name = "lcgDiscountID";
			this.lcgDiscountID.Size = new System.Drawing.Size(90, 37);
			this.lcgDiscountID.TabIndex = 140;
			this.lcgDiscountID.Tag = "ltgDiscountCode";
			this.lcgDiscountID.ViewEnabled = false;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(204, 490);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 990;
			// 
			// lblMaxDaysLabel
			// 
			this.lblMaxDaysLabel.AutoSize = true;
			this.lblMaxDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxDaysLabel.Location = new System.Drawing.Point(130, 159);
			this.lblMaxDaysLabel.Name = "lblMaxDaysLabel";
			this.lblMaxDaysLabel.Size = new System.Drawing.Size(70, 16);
			this.lblMaxDaysLabel.TabIndex = 560;
			this.lblMaxDaysLabel.Tag = "lblMaxDaysLabel";
			this.lblMaxDaysLabel.Text = "Maximum days:";
			// 
			// lblMinDaysLabel
			// 
			this.lblMinDaysLabel.AutoSize = true;
			this.lblMinDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMinDaysLabel.Location = new System.Drawing.Point(10, 159);
			this.lblMinDaysLabel.Name = "lblMinDaysLabel";
			this.lblMinDaysLabel.Size = new System.Drawing.Size(70, 16);
			this.lblMinDaysLabel.TabIndex = 560;
			this.lblMinDaysLabel.Tag = "lblMinDaysLabel";
			this.lblMinDaysLabel.Text = "Minimum days:";
			// 
			// lblMedianDaysLabel
			// 
			this.lblMedianDaysLabel.AutoSize = true;
			this.lblMedianDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMedianDaysLabel.Location = new System.Drawing.Point(260, 159);
			this.lblMedianDaysLabel.Name = "lblMedianDaysLabel";
			this.lblMedianDaysLabel.Size = new System.Drawing.Size(70, 16);
			this.lblMedianDaysLabel.TabIndex = 560;
			this.lblMedianDaysLabel.Tag = "lblMedianDaysLabel";
			this.lblMedianDaysLabel.Text = "Average days:";
			// 
			// lblMaxDays
			// 
			this.lblMaxDays.AutoSize = true;
			this.lblMaxDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMaxDays.Location = new System.Drawing.Point(210, 159);
			this.lblMaxDays.Name = "lblMaxDays";
			this.lblMaxDays.Size = new System.Drawing.Size(40, 16);
			this.lblMaxDays.TabIndex = 560;
			this.lblMaxDays.Tag = "lblMaxDays";
			this.lblMaxDays.Text = "0";
			this.lblMaxDays.IsValueFromResource = false;
			// 
			// lblMinDays
			// 
			this.lblMinDays.AutoSize = true;
			this.lblMinDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMinDays.Location = new System.Drawing.Point(90, 159);
			this.lblMinDays.Name = "lblMinDays";
			this.lblMinDays.Size = new System.Drawing.Size(40, 16);
			this.lblMinDays.TabIndex = 560;
			this.lblMinDays.Tag = "lblMinDays";
			this.lblMinDays.Text = "0";
			this.lblMinDays.IsValueFromResource = false;
			// 
			// lblMedianDays
			// 
			this.lblMedianDays.AutoSize = true;
			this.lblMedianDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMedianDays.Location = new System.Drawing.Point(340, 159);
			this.lblMedianDays.Name = "lblMedianDays";
			this.lblMedianDays.Size = new System.Drawing.Size(40, 16);
			this.lblMedianDays.TabIndex = 560;
			this.lblMedianDays.Tag = "lblMedianDays";
			this.lblMedianDays.Text = "0";
			this.lblMedianDays.IsValueFromResource = false;
			// 
			// ltgRateMinDays
			// 
			this.ltgRateMinDays.IsMandatory = false;
			this.ltgRateMinDays.IsRequired = false;
			this.ltgRateMinDays.LabelTabIndex = 0;
			this.ltgRateMinDays.LabelText = "Rate min days:";
			this.ltgRateMinDays.LabelWidth = 65;
			this.ltgRateMinDays.Location = new System.Drawing.Point(160, 185);
			this.ltgRateMinDays.Name = "ltgRateMinDays";
			this.ltgRateMinDays.Size = new System.Drawing.Size(75, 36);
			this.ltgRateMinDays.TabIndex = 130;
			this.ltgRateMinDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateMinDays.TextBoxCausesValidation = true;
			this.ltgRateMinDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateMinDays.TextBoxEnabled = true;
			this.ltgRateMinDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateMinDays.TextBoxHeight = 20;
			this.ltgRateMinDays.TextBoxMaxLength = 6;
			this.ltgRateMinDays.TextBoxMultiline = false;
			this.ltgRateMinDays.TextBoxPasswordChar = '\0';
			this.ltgRateMinDays.TextBoxReadOnly = false;
			this.ltgRateMinDays.TextBoxTabIndex = 130;
			this.ltgRateMinDays.TextBoxText = "0";
			this.ltgRateMinDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRateMinDays.TextBoxWidth = 75;
			this.ltgRateMinDays.Tag = "ltgRateMinDays";
			this.ltgRateMinDays.Visible = false;
			this.ltgRateMinDays.compareValidation = false;
			this.ltgRateMinDays.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
			this.ltgRateMinDays.CausesValidation = false;
			this.ltgRateMinDays.MinimumValue = 1;
			// 
			// ltgRateMaxDays
			// 
			this.ltgRateMaxDays.IsMandatory = false;
			this.ltgRateMaxDays.IsRequired = false;
			this.ltgRateMaxDays.LabelTabIndex = 0;
			this.ltgRateMaxDays.LabelText = "Rate max days:";
			this.ltgRateMaxDays.LabelWidth = 65;
			this.ltgRateMaxDays.Location = new System.Drawing.Point(245, 185);
			this.ltgRateMaxDays.Name = "ltgRateMaxDays";
			this.ltgRateMaxDays.Size = new System.Drawing.Size(75, 36);
			this.ltgRateMaxDays.TabIndex = 140;
			this.ltgRateMaxDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgRateMaxDays.TextBoxCausesValidation = true;
			this.ltgRateMaxDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRateMaxDays.TextBoxEnabled = true;
			this.ltgRateMaxDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRateMaxDays.TextBoxHeight = 20;
			this.ltgRateMaxDays.TextBoxMaxLength = 6;
			this.ltgRateMaxDays.TextBoxMultiline = false;
			this.ltgRateMaxDays.TextBoxPasswordChar = '\0';
			this.ltgRateMaxDays.TextBoxReadOnly = false;
			this.ltgRateMaxDays.TextBoxTabIndex = 140;
			this.ltgRateMaxDays.TextBoxText = "0";
			this.ltgRateMaxDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgRateMaxDays.TextBoxWidth = 75;
			this.ltgRateMaxDays.Tag = "ltgRateMaxDays";
			this.ltgRateMaxDays.Visible = false;
			this.ltgRateMaxDays.compareValidation = false;
			this.ltgRateMaxDays.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
			this.ltgRateMaxDays.CausesValidation = false;
			this.ltgRateMaxDays.MaximumValue = 545;
			// 
			// EditRateBaseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(454, 520);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.tpcEditOccupancyRate);
			this.Controls.Add(this.grpServiceDetails);
			this.Name = "EditRateBaseForm";
			this.SaveButton = this.btnSave;
			this.Text = "EditRateBaseForm";
			this.Controls.SetChildIndex(this.grpServiceDetails, 0);
			this.Controls.SetChildIndex(this.tpcEditOccupancyRate, 0);
			this.Controls.SetChildIndex(this.btnSave, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			this.grpServiceDetails.ResumeLayout(false);
			this.tpcEditOccupancyRate.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.grpGeneralLedger.ResumeLayout(false);
			this.grpRateDetails.ResumeLayout(false);
			this.tpFeesAndTaxes.ResumeLayout(false);
			this.grpTaxes.ResumeLayout(false);
			this.grpFees.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Base Events
		/// <summary>
		/// Loads the data before form load 
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{
			// Applied before any data is loaded so the rate code box already uses upper-case
			// casing when values are bound.
			DisplayTextInUpperCase();
			try
			{
				// One service call returns every lookup table by name (Discount, Penalty,
				// InterestCode, Lien, Shutoff, City, Federal, County, State, Other, Service,
				// RateType, BillPeriod, Company); a missing table makes the following line throw,
				// which the general catch turns into a false result.
				DataSet dsSource = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
				{
					return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID);
				});

				// Populate the LookUp Fees
				DataTable dtbSource = dsSource.Tables["Discount"];
				// Each fee combo gets a blank first entry, is bound to a copy of its table, and is
				// left with no selection so the rate row's own value decides what shows.
				lcgDiscountID.AddBlankRow = true;
				lcgDiscountID.Bind(dtbSource.Copy(), "DiscountCode", "DiscountID", "Discount");
				lcgDiscountID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["Penalty"];
				lcgPenaltyCodeID.AddBlankRow = true;
				lcgPenaltyCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
				lcgPenaltyCodeID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["InterestCode"];
				lcgInterestCodeID.AddBlankRow = true;
				lcgInterestCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
				lcgInterestCodeID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["Lien"];
				lcgLienCodeID.AddBlankRow = true;
				lcgLienCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
				lcgLienCodeID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["Shutoff"];
				lcgShutoffCodeID.AddBlankRow = true;
				lcgShutoffCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID", "Slip");
				lcgShutoffCodeID.ComboBoxSelectedIndex = -1;

				// Populate LookUp Taxes
				dtbSource = dsSource.Tables["City"];
				// Tax combos are bound to the service tables themselves, not copies;
				// TaxLookup_Click later casts ComboBoxDataSource to DataTable to count rows before
				// and after a rebind.
				lcgCityTaxID.AddBlankRow = true;
				lcgCityTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
				lcgCityTaxID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["Federal"];
				lcgFederalTaxID.AddBlankRow = true;
				lcgFederalTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
				lcgFederalTaxID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["County"];
				lcgCountyTaxID.AddBlankRow = true;
				lcgCountyTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
				lcgCountyTaxID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["State"];
				lcgStateTaxID.AddBlankRow = true;
				lcgStateTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
				lcgStateTaxID.ComboBoxSelectedIndex = -1;

				dtbSource = dsSource.Tables["Other"];
				lcgOtherTaxID.AddBlankRow = true;
				lcgOtherTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
				lcgOtherTaxID.ComboBoxSelectedIndex = -1;

				lcgServiceID.ComboBoxDisplayMember = "Service";
				lcgServiceID.ComboBoxValueMember = "ServiceID";
				// Service and rate type bind through DefaultView with display and value members
				// set first, so the selected value is the ID column.
				lcgServiceID.ComboBoxDataSource = dsSource.Tables["Service"].DefaultView;
				lcgServiceID.ComboBoxSelectedIndex = -1;

				lcgRateTypeID.ComboBoxDisplayMember = "RateType";
				lcgRateTypeID.ComboBoxValueMember = "RateTypeID";
				lcgRateTypeID.ComboBoxDataSource = dsSource.Tables["RateType"].DefaultView;
				lcgRateTypeID.ComboBoxSelectedIndex = -1;

				var dtbPeriod = dsSource.Tables["BillPeriod"];
				// The bill period table is copied and its changes accepted so the labels and combo
				// share one table with no pending row states.
				DataTable dtbTempPeriod = dtbPeriod.Copy();
				dtbTempPeriod.AcceptChanges();
				// The handler is attached here rather than in InitializeComponent, so it is
				// attached only once PreLoadData reaches this line; it fires PopulateSurcharge on
				// every later selection change.
				lcgBillPeriodID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_ComboBoxSelectedIndexChanged);
				// The three labels follow the current row of dtbTempPeriod, so their text reflects
				// the first bill period until the combo moves the position.
				DataBindingManager.SetDataBindings(dtbTempPeriod, lblMaxDays);
				DataBindingManager.SetDataBindings(dtbTempPeriod, lblMinDays);
				DataBindingManager.SetDataBindings(dtbTempPeriod, lblMedianDays);
				// The override boxes start with the bound label values so that turning on the
				// override shows the period's own limits.
				ltgRateMaxDays.TextBoxText = lblMaxDays.Text;
				ltgRateMinDays.TextBoxText = lblMinDays.Text;
				lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
				lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
				lcgBillPeriodID.ComboBoxDataSource = dtbTempPeriod;
				// Needs at least one bill period row; with an empty table this throws and the
				// method returns false without calling base.PreLoadData.
				intAverageDays = Convert.ToInt32(dtbTempPeriod.Rows[0]["MedianDays"]);
				// IsViewOnly must be set before GetCompanyDetails, which combines it with each
				// company flag.
				IsViewOnly = (PermissionID < 3);

				btnGLLookup.Enabled = !IsViewOnly;

				// Allow edit on these groupbox based on the setting of this Company
				GetCompanyDetails(dsSource.Tables["Company"]);

				// In any form mode other than 1 the rate code box is turned on again here.
				if (FormMode != 1)
				{
					ltgRateCode.EnableControl(true);
				}
			}
			catch (FacadeException fe)
			{
				// Facade errors are formatted against eprValidate for this form; both catches
				// return false so base.PreLoadData is skipped and loading stops.
				MessageBox.Show(this.Owner, CustomMessage.Get(fe, eprValidate, this),
				this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception gen)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(gen), this.Text,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return base.PreLoadData();
		}

		/// <summary>
		/// Loads the company details
		/// </summary>
		/// <param name="dbCompCofig"></param>
		private void GetCompanyDetails(DataTable dbCompCofig)
		{
			// Reads only the first row of the company table; each combo is enabled when the
			// company calculates that fee or tax and the form is not view-only, and its lookup
			// button simply mirrors the combo, e.g. WillCalcCityTax true but view-only gives both
			// disabled.
			lcgCityTaxID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcCityTax"]) && !IsViewOnly;
			btnCityLookup.Enabled = lcgCityTaxID.ComboBoxEnabled;

			lcgCountyTaxID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcCountyTax"]) && !IsViewOnly;
			btnCountryLookup.Enabled = lcgCountyTaxID.ComboBoxEnabled;

			lcgDiscountID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcDiscount"]) && !IsViewOnly;
			btnDiscountLookup.Enabled = lcgDiscountID.ComboBoxEnabled;

			lcgFederalTaxID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcFedTax"]) && !IsViewOnly;
			btnFederalLookup.Enabled = lcgFederalTaxID.ComboBoxEnabled;

			lcgInterestCodeID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcInterest"]) && !IsViewOnly;
			btnInterestLookup.Enabled = lcgInterestCodeID.ComboBoxEnabled;

			lcgLienCodeID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcLien"]) && !IsViewOnly;
			btnLienLookup.Enabled = lcgLienCodeID.ComboBoxEnabled;

			lcgOtherTaxID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcOtherTax"]) && !IsViewOnly;
			btnOtherLookup.Enabled = lcgOtherTaxID.ComboBoxEnabled;

			lcgPenaltyCodeID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcPenalty"]) && !IsViewOnly;
			btnPenaltyLookup.Enabled = lcgPenaltyCodeID.ComboBoxEnabled;

			lcgShutoffCodeID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcShutOff"]) && !IsViewOnly;
			btnShutoffLookup.Enabled = lcgShutoffCodeID.ComboBoxEnabled;

			lcgStateTaxID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcStateTax"]) && !IsViewOnly;
			btnStateLookup.Enabled = lcgStateTaxID.ComboBoxEnabled;

			// Surcharge has no lookup button, so only the combo is set.
			lcgSurchargeID.ComboBoxEnabled = Convert.ToBoolean(dbCompCofig.Rows[0]["WillCalcSurcharge"]) && !IsViewOnly;
		}
		#endregion

		#region Base Property
		/// <summary>
		/// Set once in PreLoadData from PermissionID; it gates the GL button and every fee and tax
		/// combo.
		/// </summary>
		private bool IsViewOnly { get; set; }
		#endregion

		#region Base Evt


		/// <summary>
		/// Event to execute when tax lookups are clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TaxLookup_Click(object sender, EventArgs e)
		{
			try
			{
				using (var frmTaxCodeLookup = new EditTaxCode())
				{
					// Tax type stays 0 if the sender matches no button; btnCountryLookup maps to
					// the County tax type.
					int taxType = 0;
					if (sender == this.btnCityLookup)
					{
						taxType = (int)Utils.Enumerations.TaxType.City;
					}
					else if (sender == this.btnFederalLookup)
					{
						taxType = (int)Utils.Enumerations.TaxType.Federal;
					}
					else if (sender == this.btnCountryLookup)
					{
						taxType = (int)Utils.Enumerations.TaxType.County;
					}
					else if (sender == this.btnStateLookup)
					{
						taxType = (int)Utils.Enumerations.TaxType.State;
					}
					else if (sender == this.btnOtherLookup)
					{
						taxType = (int)Utils.Enumerations.TaxType.Other;
					}

					// The dialog result is not checked: the lookup tables are fetched again after
					// every close, whether the user saved or cancelled.
					frmTaxCodeLookup.StartPosition = FormStartPosition.CenterParent;
					frmTaxCodeLookup.FormMode = 1;
					frmTaxCodeLookup.FormID = this.FormID;
					frmTaxCodeLookup.TaxType = taxType;
					frmTaxCodeLookup.ShowDialog(this);

					DataSet dsSource = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
					{
						return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID);
					});

					// Populate LookUp Taxes   
					if (sender == this.btnCityLookup)
					{
						// Row count before the rebind, used to detect that the dialog added a
						// code; e.g. 4 rows before and 5 after means a code was created, so its
						// intTaxID becomes the rate's CityTaxID.
						int intRows = ((DataTable)lcgCityTaxID.ComboBoxDataSource).Rows.Count;
						DataTable dtbSource = dsSource.Tables["City"];
						lcgCityTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
						lcgCityTaxID.Focus();

						if (((DataTable)lcgCityTaxID.ComboBoxDataSource).Rows.Count > intRows)
						{
							RateSource.Rows[0]["CityTaxID"] = frmTaxCodeLookup.intTaxID;
						}
						// Rebinding resets the combo, so the binding to RateSource is restored in
						// every case, not only when a code was added; this relies on RateSource
						// holding a row.
						DataBindingManager.SetDataBindings(RateSource, lcgCityTaxID);
					}
					else if (sender == this.btnFederalLookup)
					{
						int intRows = ((DataTable)lcgFederalTaxID.ComboBoxDataSource).Rows.Count;
						DataTable dtbSource = dsSource.Tables["Federal"];
						lcgFederalTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
						lcgFederalTaxID.Focus();

						if (((DataTable)lcgFederalTaxID.ComboBoxDataSource).Rows.Count > intRows)
						{
							RateSource.Rows[0]["FederalTaxID"] = frmTaxCodeLookup.intTaxID;
						}
						DataBindingManager.SetDataBindings(RateSource, lcgFederalTaxID);
					}
					else if (sender == this.btnCountryLookup)
					{
						int intRows = ((DataTable)lcgCountyTaxID.ComboBoxDataSource).Rows.Count;
						DataTable dtbSource = dsSource.Tables["County"];
						lcgCountyTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
						lcgCountyTaxID.Focus();

						if (((DataTable)lcgCountyTaxID.ComboBoxDataSource).Rows.Count > intRows)
						{
							RateSource.Rows[0]["CountyTaxID"] = frmTaxCodeLookup.intTaxID;
						}
						DataBindingManager.SetDataBindings(RateSource, lcgCountyTaxID);
					}
					else if (sender == this.btnStateLookup)
					{
						int intRows = ((DataTable)lcgStateTaxID.ComboBoxDataSource).Rows.Count;
						DataTable dtbSource = dsSource.Tables["State"];
						lcgStateTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
						lcgStateTaxID.Focus();

						if (((DataTable)lcgStateTaxID.ComboBoxDataSource).Rows.Count > intRows)
						{
							RateSource.Rows[0]["StateTaxID"] = frmTaxCodeLookup.intTaxID;
						}
						DataBindingManager.SetDataBindings(RateSource, lcgStateTaxID);
					}
					else if (sender == this.btnOtherLookup)
					{
						int intRows = ((DataTable)lcgOtherTaxID.ComboBoxDataSource).Rows.Count;
						DataTable dtbSource = dsSource.Tables["Other"];
						lcgOtherTaxID.Bind(dtbSource, "TaxCode", "TaxID", "Tax");
						lcgOtherTaxID.Focus();

						if (((DataTable)lcgOtherTaxID.ComboBoxDataSource).Rows.Count > intRows)
						{
							RateSource.Rows[0]["OtherTaxID"] = frmTaxCodeLookup.intTaxID;
						}
						DataBindingManager.SetDataBindings(RateSource, lcgOtherTaxID);
					}
				}
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Event to execute when SIP code lookups are clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SIPLookup_Click(object sender, EventArgs e)
		{
			try
			{
				int intSLIPType = 0;

				// Only the interest, penalty and shutoff buttons are handled here; any other
				// sender returns before a dialog opens.
				if (sender == btnInterestLookup)
				{
					intSLIPType = (int)Utils.Enumerations.SLIPType.Interest;
				}
				else if (sender == btnPenaltyLookup)
				{
					intSLIPType = (int)Utils.Enumerations.SLIPType.Penalty;
				}
				else if (sender == btnShutoffLookup)
				{
					intSLIPType = (int)Utils.Enumerations.SLIPType.Shutoff;
				}
				else
				{
					return;
				}


				using (var frmPIS = new EditPenaltyInterestShutoffCode())
				{
					frmPIS.StartPosition = FormStartPosition.CenterParent;
					frmPIS.SlipType = intSLIPType;
					frmPIS.FormID = this.FormID;
					frmPIS.FormMode = 1;
					// Unlike the tax lookups, nothing is fetched again unless the dialog returns
					// OK.
					if (frmPIS.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
					{
						DataSet dsSource = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
						{
							return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID);
						});

						if (sender == btnPenaltyLookup)
						{
							DataTable dtbSource = dsSource.Tables["Penalty"];
							lcgPenaltyCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID");
							// The row check keeps Compute from returning DBNull for an empty
							// table, which Convert.ToInt32 cannot convert.
							if (dtbSource.Rows.Count > 0)
							{
								object retObj = dtbSource.Compute("Max(SLIPCodeID)", "");
								lcgPenaltyCodeID.Focus();
								// The highest SLIPCodeID is taken as the newly created code; e.g.
								// IDs 3, 7 and 12 select 12, whether or not 12 was the one just
								// added.
								RateSource.Rows[0]["PenaltyCodeID"] = Convert.ToInt32(retObj);
								DataBindingManager.SetDataBindings(RateSource, lcgPenaltyCodeID);
							}
						}
						else if (sender == btnInterestLookup)
						{
							DataTable dtbSource = dsSource.Tables["InterestCode"];
							lcgInterestCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID");
							if (dtbSource.Rows.Count > 0)
							{
								object retObj = dtbSource.Compute("Max(SLIPCodeID)", "");
								lcgInterestCodeID.Focus();
								RateSource.Rows[0]["InterestCodeID"] = Convert.ToInt32(retObj);
								DataBindingManager.SetDataBindings(RateSource, lcgInterestCodeID);
							}
						}
						else if (sender == btnShutoffLookup)
						{
							DataTable dtbSource = dsSource.Tables["Shutoff"];
							lcgShutoffCodeID.Bind(dtbSource.Copy(), "SLIPCode", "SLIPCodeID");
							if (dtbSource.Rows.Count > 0)
							{
								object retObj = dtbSource.Compute("Max(SLIPCodeID)", "");
								lcgShutoffCodeID.Focus();
								RateSource.Rows[0]["ShutoffCodeID"] = Convert.ToInt32(retObj);
								DataBindingManager.SetDataBindings(RateSource, lcgShutoffCodeID);
							}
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
		/// Event execute when the SLIP code lookup is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLienLookup_Click(object sender, EventArgs e)
		{
			try
			{
				using (var frmLienCodeLookup = new EditLienCode())
				{
					frmLienCodeLookup.StartPosition = FormStartPosition.CenterParent;
					frmLienCodeLookup.FormMode = 1;

					DialogResult res = frmLienCodeLookup.ShowDialog(this);

					if (res == System.Windows.Forms.DialogResult.OK)
					{
						DataSet dsSource = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
						{
							return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID);
						});

						// Same flow as SIPLookup_Click for lien codes, but the combo is bound to
						// the service table itself rather than a copy.
						lcgLienCodeID.Bind(dsSource.Tables["Lien"], "SLIPCode", "SLIPCodeID");
						if (dsSource.Tables["Lien"].Rows.Count > 0)
						{
							object retObj = dsSource.Tables["Lien"].Compute("Max(SLIPCodeID)", "");
							lcgLienCodeID.Focus();
							RateSource.Rows[0]["LienCodeID"] = Convert.ToInt32(retObj);
							DataBindingManager.SetDataBindings(RateSource, lcgLienCodeID);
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
		/// Event execute when the discount code lookup is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDiscountLookup_Click(object sender, EventArgs e)
		{
			try
			{
				using (var frmEditDiscoutForm = new EditDiscountCode())
				{
					frmEditDiscoutForm.StartPosition = FormStartPosition.CenterParent;
					frmEditDiscoutForm.FormMode = 1;
					DialogResult res = frmEditDiscoutForm.ShowDialog(this);

					if (res == System.Windows.Forms.DialogResult.OK)
					{
						DataSet dsSource = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
						{
							return objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID);
						});

						// The highest DiscountID after a save becomes the rate's discount, under
						// the same empty-table guard used for the SLIP codes.
						lcgDiscountID.Bind(dsSource.Tables["Discount"].Copy(), "DiscountCode", "DiscountID");
						if (dsSource.Tables["Discount"].Rows.Count > 0)
						{
							object retObj = dsSource.Tables["Discount"].Compute("Max(DiscountID)", "");
							lcgDiscountID.Focus();
							RateSource.Rows[0]["DiscountID"] = Convert.ToInt32(retObj);
							DataBindingManager.SetDataBindings(RateSource, lcgDiscountID);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Min/Max Evt
		/// <summary>
		/// Event executes when the chkIsOverridePBDays's check state changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkIsOverrideBillPeriod_CheckedChanged(object sender, EventArgs e)
		{
			var isOverride = chkIsOverrideBillPeriod.Checked;
			var isOverridefromOriginal = false;
			// True only when the new checkbox state differs from the value stored in the rate row;
			// with no rate row it stays false and the boxes are not refilled.
			if (dtbRateBase != null && dtbRateBase.Rows.Count > 0)
			{
				isOverridefromOriginal = ((bool)(dtbRateBase.Rows[0]["IsOverrideBillPeriod"]) != isOverride);
			}

			// Visibility, mandatory flag and validation move together, so hidden override boxes
			// never block validation.
			ltgRateMaxDays.Visible = isOverride;
			ltgRateMinDays.Visible = isOverride;
			ltgRateMaxDays.IsMandatory = isOverride;
			ltgRateMinDays.IsMandatory = isOverride;
			ltgRateMaxDays.CausesValidation = isOverride;
			ltgRateMinDays.CausesValidation = isOverride;

			// Always refreshes the median limits; only a real change from the stored setting
			// copies the period's min and max into the boxes and the row.
			SetMinMaxDays(isOverridefromOriginal);
		}


		/// <summary>
		/// Event raise when the PB combobox is on index changed.
		/// </summary>
		private void lcgBillPeriodID_ComboBoxSelectedIndexChanged()
		{
			// The surcharge list depends on both service and bill period, so it is fetched again
			// on every bill period change.
			PopulateSurcharge();

			if (lcgBillPeriodID.ComboBoxSelectedItem != null && FormMode != 1)
			{
				var dataItemView = (System.Data.DataRowView)lcgBillPeriodID.ComboBoxSelectedItem;

				// Outside mode 1, picking a bill period different from the stored one clears the
				// override, which runs chkIsOverrideBillPeriod_CheckedChanged if the box was
				// checked.
				if (dtbRateBase != null &&
					Convert.ToInt32(dtbRateBase.Rows[0]["BillPeriodID"]) != Convert.ToInt32(dataItemView["BillPeriodID"]))
				{
					chkIsOverrideBillPeriod.Checked = false;
				}
			}
		}

		/// <summary>
		/// Set the Min/Max Day integerTextBoxs based on the RateDetails
		/// </summary>
		/// <param name="isOver">determines if the user has changed his selection</param>
		private void SetMinMaxDays(bool isOver)
		{
			// Expects a selected bill period; the override boxes are then kept on either side of
			// its median.
			var dataItemView = (System.Data.DataRowView)lcgBillPeriodID.ComboBoxSelectedItem;
			intAverageDays = Convert.ToInt32(dataItemView["MedianDays"]);
			// E.g. MinDays 28, MedianDays 30, MaxDays 33: rate min days may not exceed 30 and rate
			// max days may not be below 30, alongside the design-time floor of 1 and ceiling of
			// 545.
			ltgRateMinDays.MaximumValue = intAverageDays;
			ltgRateMaxDays.MinimumValue = intAverageDays;

			// isOver is only true when the caller found a rate row, so dtbRateBase is non-null
			// here.
			if (isOver)
			{
				ltgRateMaxDays.TextBoxText = dataItemView["MaxDays"].ToString();
				ltgRateMinDays.TextBoxText = dataItemView["MinDays"].ToString();
				dtbRateBase.Rows[0].BeginEdit();
				dtbRateBase.Rows[0]["RateMaxDays"] = Convert.ToInt32(dataItemView["MaxDays"]);
				dtbRateBase.Rows[0]["RateMinDays"] = Convert.ToInt32(dataItemView["MinDays"]);
			}
		}
		#endregion

		/// <summary>
		/// The rate row shared with the lookup handlers, which all write to Rows[0].
		/// </summary>
		protected internal DataTable RateSource
		{
			get
			{
				return dtbRateBase;
			}
			set
			{
				dtbRateBase = value;
				// Only in form mode 1, and only when the row has no bill period yet, are defaults
				// filled in.
				if (FormMode == 1 && dtbRateBase != null && dtbRateBase.Rows.Count > 0 &&
					dtbRateBase.Rows[0]["BillPeriodID"] == DBNull.Value)
				{
					// The min and max come from the labels, which show the bill period table's
					// current row as bound in PreLoadData.
					dtbRateBase.Rows[0]["BillPeriodID"] = 1;
					dtbRateBase.Rows[0]["RateMaxDays"] = Convert.ToInt32(lblMaxDays.Text);
					dtbRateBase.Rows[0]["RateMinDays"] = Convert.ToInt32(lblMinDays.Text);
					// Accepting changes makes these defaults look like loaded values rather than
					// user edits.
					dtbRateBase.AcceptChanges();

				}
			}
		}

		private void DisplayTextInUpperCase()
		{
			// Driven by a global setting; when it is off the design-time Normal casing stays.
			if (NORDABEXInit.IsTextUpperCase)
			{
				ltgRateCode.NordabexTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			}
		}

		/// <summary>
		/// Retrives the list of Surcharged rates
		/// </summary>
		private void PopulateSurcharge()
		{
			DataTable dtbRateList = RemoteObjects.Invoke((IRatesUtils objRatesUtils) =>
			{
				// With no service or bill period selected, Convert.ToInt32(null) passes 0 for that
				// argument.
				return objRatesUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue));
			});

			// The blank entry lets the surcharge be left unset after each rebind.
			lcgSurchargeID.AddBlankRow = true;
			lcgSurchargeID.Bind(dtbRateList, "RateCode", "RateID");
		}

		/// <summary>
		/// Handles the index selection change for RateType Combo box
		/// </summary>
		private void lcgRateTypeID_CmbBoxSelectedIndexChanged()
		{
			try
			{
				// A null selected item (e.g. while the list is being rebound) leaves the seasonal
				// controls unchanged.
				if (lcgRateTypeID.ComboBoxSelectedItem != null)
				{
					SetDefineSeasonalRateVisibility();
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception gen)
			{
				MessageBox.Show(this, CustomMessage.Get(gen), this.Text,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Set visibility for define seasonal rate button on index changed for rate type
		/// </summary>
		/// <returns></returns>
		private void SetDefineSeasonalRateVisibility()
		{
			// Every rate type selection enables Define Season and hides the checkbox; only the
			// Seasonal type shows it again.
			btnDefineSeason.Enabled = true;
			chkSeasonalRate.Visible = false;

			if ((Utils.Enumerations.RateType)lcgRateTypeID.ComboBoxSelectedValue == Utils.Enumerations.RateType.Seasonal)
			{
				chkSeasonalRate.Visible = true;
			}
		}

		/// <summary>
		/// Event to execute when Define Season button is to execute
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDefineSeason_Click(object sender, EventArgs e)
		{
			try
			{
				var editSeasonRate = new SeasonalRateOptions();
				// Mode 2 is used when seasonal data exists and mode 1 when it is null; reading
				// SeasonalRate also renames its first table.
				editSeasonRate.FormMode = 2;
				editSeasonRate.SeasonalRateDataSource = this.SeasonalRate;
				if (this.SeasonalRate == null)
					editSeasonRate.FormMode = 1;
				editSeasonRate.RateType = ((Utils.Enumerations.RateType)lcgRateTypeID.ComboBoxSelectedValue);
				editSeasonRate.FormID = 198;
				editSeasonRate.ShowDialog();
				// Only an OK result writes back; the setter adds the Mode column, checks the box
				// and NotifyStateChange flags the form as changed.
				if (editSeasonRate.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					this.SeasonalRate = editSeasonRate.SeasonalRateDataSource;
					NotifyStateChange();
				}
				// Disposed by hand here because the dialog is not in a using block.
				editSeasonRate.Dispose();
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception gen)
			{
				MessageBox.Show(this, CustomMessage.Get(gen), this.Text,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		private void chkSeasonalRate_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The button follows the checkbox even when no seasonal rows exist.
				btnDefineSeason.Visible = chkSeasonalRate.Checked;

				//this logic is in place because of a bug, SDP-7651
				//If you create a new seasonal rate and after you clear the items you should be able to choose a different rate type,
				//make it a not seasonal rate and when you go back to the seasonal rate type it saves to the database without defining a new seasonal rate
				//because this dataSet won't be null
				//so if the checkbox is unchecked and the rows count is 0, it sets the dataset to new because it doesn't have any instance of season rate in db yet
				if (this.SeasonalRate != null && this.SeasonalRate.Tables.Count > 0 && this.SeasonalRate.Tables[0].Rows.Count > 0)
				{
					var row = this.SeasonalRate.Tables[0].Rows[0];
					if (chkSeasonalRate.Checked)
					{
						// Only the first seasonal row's Mode changes: a row with a positive
						// RateSeasonalID returns to Setup, any other row is marked Add.
						if (this.SeasonalRate.Tables[0].Columns.Contains("RateSeasonalID") &&
							(row["RateSeasonalID"] != null && (int)row["RateSeasonalID"] > 0))
						{
							if (row.Table.Columns.Contains("Mode"))
								row["Mode"] = RateSeasonSelectMode.Setup;
						}
						else
						{
							if (row.Table.Columns.Contains("Mode"))
								row["Mode"] = RateSeasonSelectMode.Add;
						}
					}
					else
					{
						// Unchecking marks a saved season (positive ID) for Delete; otherwise the
						// whole DataSet is replaced by an empty one.
						if (row.Table.Columns.Contains("Mode") && row.GetValue<Int32>("RateSeasonalID") > 0)
							row["Mode"] = RateSeasonSelectMode.Delete;
						else //in place because of SDP-7651, if new, then just set the dataset to a new object so it doesn't save the season rate into database
							this.SeasonalRate = new DataSet();
					}
				}
			}
			catch (FacadeException fe)
			{
				MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception gen)
			{
				MessageBox.Show(this, CustomMessage.Get(gen), this.Text,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Event to execute when a service type is changed 
		/// </summary>
		private void lcgServiceID_ComboBoxSelectedIndexChanged()
		{
			PopulateSurcharge();
		}

		public override bool IsValidData()
		{
			// Base validation runs first so its errors are set even when the seasonal check below
			// fails.
			bool isValid = base.IsValidData();

			// A checked Seasonal box with null, tableless or rowless seasonal data fails
			// validation and puts the error on the Define Season button.
			if (this.chkSeasonalRate.Checked)
			{
				//Check for null seasonalrate dataset or empty dataset
				if (this.dsSeasonalRate == null || this.dsSeasonalRate.Tables.Count == 0 || this.dsSeasonalRate.Tables[0].Rows.Count == 0)
				{
					this.SetError(this.btnDefineSeason, Client.Utils.Globalization.GetMessage(Utils.Enumerations.ClientExceptionName.Seasonal_rate_not_set));
					// Returns false here whatever the base result was; otherwise the base result
					// decides.
					return false;
				}
			}

			return isValid;
		}
	}
}
