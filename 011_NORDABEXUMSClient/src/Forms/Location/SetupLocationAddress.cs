/*
 * Edit form for a location's address: location number, street parts, extra address lines, city,
 * zip, state, county, country and an optional property. PreLoadData makes one server call that
 * caches the Country, State, County and Property tables in dsLocation, binds the combos and binds
 * the fields to the first LocationInfo row; FormLoad adjusts the layout to the parent form and
 * loads street-name autocomplete. Picking a country rebuilds the state list from the cache,
 * picking a state filters the counties, and leaving a changed zip fills city, state and county
 * from a server lookup. Save either sends a one-row template dataset as XML to create a new
 * location, or copies control values into the LocationInfo row, composes its Address text and
 * defers to the base save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.Client.Forms.Company;

namespace NORDABEX.UMS.Client.Forms.Location
{
	/// <summary>
	/// Summary description for SetupLocationAddress.
	/// </summary>
	public class SetupLocationAddress : NordabexBaseEditForm
    {
        #region Private Members

        private NordabexLblStrTxtGrp ltgLocationNo;
		private NordabexGroupBox grpLocationInformation;
		private NordabexLblStrTxtGrp ltgStreetNo;
		private NordabexLblComboGrp lcgStreetName;
		private NordabexLblStrTxtGrp ltgStreetSuffix;
		private NordabexLblStrTxtGrp ltgCity;
		/// <summary>
		/// Lookup cache filled by PrePopulateCombo. Country and county names, the per-country state
		/// list and the county filter all read from it, and the two lookup buttons replace its
		/// Country or State table after a new entry is created.
		/// </summary>
		private DataSet dsLocation = new DataSet();
		/// <summary>
		/// Schema-only copy of the cached State table, refilled by
		/// lcgCountryID_ComboBoxSelectedIndexChanged with the selected country's states only; it is
		/// the list the state combo shows after a country change.
		/// </summary>
		private DataTable dtbState = new DataTable();
		/// <summary>
		/// After PrePopulateCombo this is the cached County table itself, not a copy, with a -1
		/// placeholder row at index 0, and its DefaultView filter is replaced on every state
		/// change. The table created here has no name, so the state handler returns at once until
		/// PrePopulateCombo replaces it.
		/// </summary>
		private DataTable dtbCounty = new DataTable();
		private NordabexGroupBox grpLocationAddressDetails;
		private NordabexLblStrTxtGrp ltgLocationAdrs2;
		private NordabexLblStrTxtGrp ltgLocationAdrs3;
		private NordabexLblComboGrp lcgCountryID;
		private NordabexLblStrTxtGrp ltgZIPCode;
		private NordabexLblComboGrp lcgStateID;
		private NordabexLblComboGrp lcgCountyID;
		private NordabexButtonBase btnCountryLookUp;
		private NordabexButtonBase btnStateLookUp;
		private bool blnAutoLocationNo = NORDABEXInit.AutoGenerateLocationNo;
		/// <summary>
		/// Captured once when the form is constructed and passed to the lookup and autocomplete
		/// loads in FormLoad and PreLoadData.
		/// </summary>
		private int intCompanyID = NORDABEXInit.CompanyID;
		private int intUserID = NORDABEXInit.UserIDNo;
		private bool blnIsBillingParentForm;
		/// <summary>
		/// Set on every keystroke in the zip box and cleared on leave, so the zip lookup runs only
		/// when the text was edited since the last leave, even if it was typed back to the same
		/// value.
		/// </summary>
		private bool blnZipCodeChanged;
		private bool blnIsLocationTemplateParentForm;
		/// <summary>
		/// Location number returned by the server when Save creates a location from a template;
		/// Save resets it to "" before each call.
		/// </summary>
		private string strLocationNoNew;
		/// <summary>
		/// Holds the user's answer to the question Save asks after creating a location from a
		/// template: true for Yes, false for No.
		/// </summary>
		private bool blnIsLocationToPopulate;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Street names for the street combo: the selected property's streets when a property is
		/// chosen, otherwise the company's. Reloaded on each property change.
		/// </summary>
		private DataTable dtbStreetNames;
		private NordabexLblStrTxtGrp ltgBuildingNo;
		private NordabexLblStrTxtGrp ltgUnitNo;
		private NordabexCombo nordabexCombo1;
		private NordabexLblComboGrp lcgPropertyID;

        #endregion

        #region Constructor

        /// <summary>
        /// The handler added here must be removed in Dispose, otherwise the event keeps calling
        /// into this form after it closes.
        /// </summary>
        public SetupLocationAddress()
		{
			InitializeComponent();

			// Subscription for Auto Generate Location Number Saving
			NORDABEXInit.AutoGenerateLocationNoChanged += new AutoGenerateLocationNoChangedHandler(NORDABEXInit_AutoGenerateLocationNoChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removing a newly created delegate works because delegates compare equal when they
			// have the same target and method.
			if( disposing )
			{
				// Disposing subscription for Auto Generate Location Number Saving
				NORDABEXInit.AutoGenerateLocationNoChanged -= new AutoGenerateLocationNoChangedHandler(NORDABEXInit_AutoGenerateLocationNoChanged);

				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Keeps the location-number field in step with the auto-generate setting: it is required
		/// only when numbers are typed by hand, and it is enabled or disabled only in Create and
		/// Edit modes so that other modes keep their read-only state.
		/// </summary>
		private void NORDABEXInit_AutoGenerateLocationNoChanged()
		{
			ltgLocationNo.IsMandatory = !NORDABEXInit.AutoGenerateLocationNo;
			if (this.FormMode == FormModes.Create || this.FormMode == FormModes.EditMode)
			{
				ltgLocationNo.EnableControl(!NORDABEXInit.AutoGenerateLocationNo);
			}
		}

		#endregion

		#region Component Designer generated code


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpLocationAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgPropertyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgUnitNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBuildingNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgZIPCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgStreetSuffix = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStreetName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgStreetNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnCountryLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStateLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpLocationInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.nordabexCombo1 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpLocationAddressDetails.SuspendLayout();
            this.grpLocationInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(371, 370);
            this.ocgOKCancel.TabIndex = 1000;
            this.ocgOKCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOKCancel_CancelClicked);
            // 
            // grpLocationAddressDetails
            // 
            this.grpLocationAddressDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLocationAddressDetails.Controls.Add(this.lcgPropertyID);
            this.grpLocationAddressDetails.Controls.Add(this.ltgUnitNo);
            this.grpLocationAddressDetails.Controls.Add(this.ltgBuildingNo);
            this.grpLocationAddressDetails.Controls.Add(this.lcgCountyID);
            this.grpLocationAddressDetails.Controls.Add(this.lcgStateID);
            this.grpLocationAddressDetails.Controls.Add(this.lcgCountryID);
            this.grpLocationAddressDetails.Controls.Add(this.ltgZIPCode);
            this.grpLocationAddressDetails.Controls.Add(this.ltgCity);
            this.grpLocationAddressDetails.Controls.Add(this.ltgLocationAdrs3);
            this.grpLocationAddressDetails.Controls.Add(this.ltgLocationAdrs2);
            this.grpLocationAddressDetails.Controls.Add(this.ltgStreetSuffix);
            this.grpLocationAddressDetails.Controls.Add(this.lcgStreetName);
            this.grpLocationAddressDetails.Controls.Add(this.ltgStreetNo);
            this.grpLocationAddressDetails.Controls.Add(this.btnCountryLookUp);
            this.grpLocationAddressDetails.Controls.Add(this.btnStateLookUp);
            this.grpLocationAddressDetails.Location = new System.Drawing.Point(10, 81);
            this.grpLocationAddressDetails.Name = "grpLocationAddressDetails";
            this.grpLocationAddressDetails.Size = new System.Drawing.Size(506, 270);
            this.grpLocationAddressDetails.TabIndex = 200;
            this.grpLocationAddressDetails.TabStop = false;
            this.grpLocationAddressDetails.Text = "Location address details";
            // 
            // lcgPropertyID
            // 
            this.lcgPropertyID.AddBlankRow = false;
            this.lcgPropertyID.ComboBoxCausesValidation = true;
            this.lcgPropertyID.ComboBoxDataSource = null;
            this.lcgPropertyID.ComboBoxDescriptionMember = "";
            this.lcgPropertyID.ComboBoxDisplayMember = "";
            this.lcgPropertyID.ComboBoxEnabled = true;
            this.lcgPropertyID.ComboBoxItemHeight = 13;
            this.lcgPropertyID.ComboBoxMaxDropDownItems = 8;
            this.lcgPropertyID.ComboBoxMaxLength = 0;
            this.lcgPropertyID.ComboBoxSelectedIndex = -1;
            this.lcgPropertyID.ComboBoxSelectedItem = null;
            this.lcgPropertyID.ComboBoxSelectedText = "";
            this.lcgPropertyID.ComboBoxSelectedValue = null;
            this.lcgPropertyID.ComboBoxShowDescription = false;
            this.lcgPropertyID.ComboBoxSorted = false;
            this.lcgPropertyID.ComboBoxTabIndex = 2;
            this.lcgPropertyID.ComboBoxText = "";
            this.lcgPropertyID.ComboBoxValueMember = "";
            this.lcgPropertyID.ComboBoxWidth = 90;
            this.lcgPropertyID.IsRequired = true;
            this.lcgPropertyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPropertyID.LabelTabIndex = 0;
            this.lcgPropertyID.LabelText = "Property:";
            this.lcgPropertyID.LabelWidth = 49;
            this.lcgPropertyID.Location = new System.Drawing.Point(375, 66);
            this.lcgPropertyID.Name = "lcgPropertyID";
            this.lcgPropertyID.SelectedValue = null;
            this.lcgPropertyID.Size = new System.Drawing.Size(90, 37);
            this.lcgPropertyID.TabIndex = 6;
            this.lcgPropertyID.Tag = "lcgPropertyID";
            this.lcgPropertyID.ViewEnabled = false;
            this.lcgPropertyID.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgPropertyID_ComboBoxSelectionChangeCommitted);
            // 
            // ltgUnitNo
            // 
            this.ltgUnitNo.LabelText = "Unit no:";
            this.ltgUnitNo.Location = new System.Drawing.Point(276, 115);
            this.ltgUnitNo.Name = "ltgUnitNo";
            this.ltgUnitNo.Size = new System.Drawing.Size(90, 36);
            this.ltgUnitNo.TabIndex = 8;
            this.ltgUnitNo.Tag = "ltgUnitNo";
            this.ltgUnitNo.TextBoxMaxLength = 25;
            // 
            // ltgBuildingNo
            // 
            this.ltgBuildingNo.LabelText = "Building no:";
            this.ltgBuildingNo.Location = new System.Drawing.Point(276, 66);
            this.ltgBuildingNo.Name = "ltgBuildingNo";
            this.ltgBuildingNo.Size = new System.Drawing.Size(90, 36);
            this.ltgBuildingNo.TabIndex = 5;
            this.ltgBuildingNo.Tag = "ltgBuildingNo";
            this.ltgBuildingNo.TextBoxMaxLength = 25;
            // 
            // lcgCountyID
            // 
            this.lcgCountyID.AddBlankRow = false;
            this.lcgCountyID.ComboBoxCausesValidation = true;
            this.lcgCountyID.ComboBoxDataSource = null;
            this.lcgCountyID.ComboBoxDescriptionMember = "";
            this.lcgCountyID.ComboBoxDisplayMember = "";
            this.lcgCountyID.ComboBoxEnabled = true;
            this.lcgCountyID.ComboBoxItemHeight = 13;
            this.lcgCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyID.ComboBoxMaxLength = 0;
            this.lcgCountyID.ComboBoxSelectedIndex = -1;
            this.lcgCountyID.ComboBoxSelectedItem = null;
            this.lcgCountyID.ComboBoxSelectedText = "";
            this.lcgCountyID.ComboBoxSelectedValue = null;
            this.lcgCountyID.ComboBoxShowDescription = false;
            this.lcgCountyID.ComboBoxSorted = false;
            this.lcgCountyID.ComboBoxTabIndex = 1;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 90;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCountyID.LabelTabIndex = 0;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(406, 220);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyID.TabIndex = 15;
            this.lcgCountyID.Tag = "lcgCounty";
            this.lcgCountyID.ViewEnabled = false;
            // 
            // lcgStateID
            // 
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDescriptionMember = "";
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxItemHeight = 13;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxShowDescription = false;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 1;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 90;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(276, 220);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateID.TabIndex = 13;
            this.lcgStateID.Tag = "lcgState";
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
            // 
            // lcgCountryID
            // 
            this.lcgCountryID.AddBlankRow = false;
            this.lcgCountryID.ComboBoxCausesValidation = true;
            this.lcgCountryID.ComboBoxDataSource = null;
            this.lcgCountryID.ComboBoxDescriptionMember = "";
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxItemHeight = 13;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxShowDescription = false;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 1;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(276, 165);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 10;
            this.lcgCountryID.Tag = "lcgCountry";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // ltgZIPCode
            // 
            this.ltgZIPCode.LabelText = "Zip:";
            this.ltgZIPCode.Location = new System.Drawing.Point(10, 220);
            this.ltgZIPCode.Name = "ltgZIPCode";
            this.ltgZIPCode.Size = new System.Drawing.Size(256, 36);
            this.ltgZIPCode.TabIndex = 12;
            this.ltgZIPCode.Tag = "ltgCompanyZip";
            this.ltgZIPCode.TextBoxMaxLength = 25;
            this.ltgZIPCode.TextBoxTabIndex = 1;
            this.ltgZIPCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.ZIP;
            this.ltgZIPCode.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgZIPCode_TextBoxLeave);
            this.ltgZIPCode.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgZIPCode_TextBoxTextChanged);
            // 
            // ltgCity
            // 
            this.ltgCity.IsMandatory = true;
            this.ltgCity.LabelText = "City:";
            this.ltgCity.Location = new System.Drawing.Point(10, 165);
            this.ltgCity.Name = "ltgCity";
            this.ltgCity.Size = new System.Drawing.Size(256, 36);
            this.ltgCity.TabIndex = 9;
            this.ltgCity.Tag = "ltgCity";
            this.ltgCity.TextBoxMaxLength = 50;
            this.ltgCity.TextBoxTabIndex = 1;
            // 
            // ltgLocationAdrs3
            // 
            this.ltgLocationAdrs3.LabelText = "Line #3:";
            this.ltgLocationAdrs3.Location = new System.Drawing.Point(10, 115);
            this.ltgLocationAdrs3.Name = "ltgLocationAdrs3";
            this.ltgLocationAdrs3.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationAdrs3.TabIndex = 7;
            this.ltgLocationAdrs3.Tag = "ltgCompanyAdrs3";
            this.ltgLocationAdrs3.TextBoxMaxLength = 50;
            this.ltgLocationAdrs3.TextBoxTabIndex = 1;
            // 
            // ltgLocationAdrs2
            // 
            this.ltgLocationAdrs2.LabelText = "Line #2:";
            this.ltgLocationAdrs2.Location = new System.Drawing.Point(10, 66);
            this.ltgLocationAdrs2.Name = "ltgLocationAdrs2";
            this.ltgLocationAdrs2.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationAdrs2.TabIndex = 4;
            this.ltgLocationAdrs2.Tag = "ltgCompanyAdrs2";
            this.ltgLocationAdrs2.TextBoxMaxLength = 50;
            this.ltgLocationAdrs2.TextBoxTabIndex = 1;
            // 
            // ltgStreetSuffix
            // 
            this.ltgStreetSuffix.LabelText = "Street suffix:";
            this.ltgStreetSuffix.Location = new System.Drawing.Point(353, 20);
            this.ltgStreetSuffix.Name = "ltgStreetSuffix";
            this.ltgStreetSuffix.Size = new System.Drawing.Size(67, 36);
            this.ltgStreetSuffix.TabIndex = 3;
            this.ltgStreetSuffix.Tag = "ltgStreetSuffix";
            this.ltgStreetSuffix.TextBoxMaxLength = 25;
            this.ltgStreetSuffix.TextBoxTabIndex = 1;
            // 
            // lcgStreetName
            // 
            this.lcgStreetName.AddBlankRow = true;
            this.lcgStreetName.ComboBoxCausesValidation = true;
            this.lcgStreetName.ComboBoxDataSource = null;
            this.lcgStreetName.ComboBoxDescriptionMember = "";
            this.lcgStreetName.ComboBoxDisplayMember = "";
            this.lcgStreetName.ComboBoxEnabled = true;
            this.lcgStreetName.ComboBoxItemHeight = 13;
            this.lcgStreetName.ComboBoxMaxDropDownItems = 8;
            this.lcgStreetName.ComboBoxMaxLength = 50;
            this.lcgStreetName.ComboBoxSelectedIndex = -1;
            this.lcgStreetName.ComboBoxSelectedItem = null;
            this.lcgStreetName.ComboBoxSelectedText = "";
            this.lcgStreetName.ComboBoxSelectedValue = null;
            this.lcgStreetName.ComboBoxShowDescription = false;
            this.lcgStreetName.ComboBoxSorted = false;
            this.lcgStreetName.ComboBoxTabIndex = 2;
            this.lcgStreetName.ComboBoxText = "";
            this.lcgStreetName.ComboBoxValueMember = "";
            this.lcgStreetName.ComboBoxWidth = 256;
            this.lcgStreetName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.lcgStreetName.IsMandatory = true;
            this.lcgStreetName.IsRequired = false;
            this.lcgStreetName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgStreetName.LabelTabIndex = 0;
            this.lcgStreetName.LabelText = "Street name:";
            this.lcgStreetName.LabelWidth = 67;
            this.lcgStreetName.Location = new System.Drawing.Point(87, 20);
            this.lcgStreetName.Name = "lcgStreetName";
            this.lcgStreetName.SelectedValue = null;
            this.lcgStreetName.Size = new System.Drawing.Size(256, 36);
            this.lcgStreetName.TabIndex = 2;
            this.lcgStreetName.Tag = "ltgStreetName";
            this.lcgStreetName.ViewEnabled = false;
            // 
            // ltgStreetNo
            // 
            this.ltgStreetNo.LabelText = "Street no:";
            this.ltgStreetNo.Location = new System.Drawing.Point(10, 20);
            this.ltgStreetNo.Name = "ltgStreetNo";
            this.ltgStreetNo.Size = new System.Drawing.Size(67, 36);
            this.ltgStreetNo.TabIndex = 1;
            this.ltgStreetNo.Tag = "ltgStreetNo";
            this.ltgStreetNo.TextBoxMaxLength = 25;
            this.ltgStreetNo.TextBoxTabIndex = 1;
            // 
            // btnCountryLookUp
            // 
            this.btnCountryLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(227)))));
            this.btnCountryLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnCountryLookUp.Location = new System.Drawing.Point(376, 180);
            this.btnCountryLookUp.Name = "btnCountryLookUp";
            this.btnCountryLookUp.ParentElement = null;
            this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnCountryLookUp.TabIndex = 11;
            this.btnCountryLookUp.Tag = "btnLookUp";
            this.btnCountryLookUp.Text = "...";
            this.btnCountryLookUp.UseVisualStyleBackColor = false;
            this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
            // 
            // btnStateLookUp
            // 
            this.btnStateLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(224)))), ((int)(((byte)(223)))), ((int)(((byte)(227)))));
            this.btnStateLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnStateLookUp.Location = new System.Drawing.Point(376, 235);
            this.btnStateLookUp.Name = "btnStateLookUp";
            this.btnStateLookUp.ParentElement = null;
            this.btnStateLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnStateLookUp.TabIndex = 14;
            this.btnStateLookUp.Tag = "btnLookUp";
            this.btnStateLookUp.Text = "...";
            this.btnStateLookUp.UseVisualStyleBackColor = false;
            this.btnStateLookUp.Click += new System.EventHandler(this.btnStateLookUp_Click);
            // 
            // grpLocationInformation
            // 
            this.grpLocationInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLocationInformation.Controls.Add(this.ltgLocationNo);
            this.grpLocationInformation.Location = new System.Drawing.Point(10, 10);
            this.grpLocationInformation.Name = "grpLocationInformation";
            this.grpLocationInformation.Size = new System.Drawing.Size(506, 66);
            this.grpLocationInformation.TabIndex = 10;
            this.grpLocationInformation.TabStop = false;
            this.grpLocationInformation.Tag = "grpLocationInformation";
            this.grpLocationInformation.Text = "Location details";
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = "([A-Z0-9])([A-Z0-9\\.\\-_])*$";
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.LabelText = "Location No.:";
            this.ltgLocationNo.Location = new System.Drawing.Point(10, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
            this.ltgLocationNo.TabIndex = 1;
            this.ltgLocationNo.Tag = "lcgLocationNo";
            this.ltgLocationNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ltgLocationNo.TextBoxMaxLength = 15;
            this.ltgLocationNo.TextBoxTabIndex = 1;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            // 
            // nordabexCombo1
            // 
            this.nordabexCombo1.AddBlankRow = false;
            this.nordabexCombo1.DescriptionMember = "";
            this.nordabexCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexCombo1.IsMandatory = false;
            this.nordabexCombo1.IsValid = true;
            this.nordabexCombo1.Location = new System.Drawing.Point(0, 0);
            this.nordabexCombo1.MessageKey = null;
            this.nordabexCombo1.Name = "nordabexCombo1";
            this.nordabexCombo1.ShowDescription = false;
            this.nordabexCombo1.Size = new System.Drawing.Size(121, 21);
            this.nordabexCombo1.TabIndex = 0;
            this.nordabexCombo1.ViewEnabled = false;
            // 
            // SetupLocationAddress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(526, 390);
            this.Controls.Add(this.grpLocationAddressDetails);
            this.Controls.Add(this.grpLocationInformation);
            this.Name = "SetupLocationAddress";
            this.Text = "Setup Location Address";
            this.Controls.SetChildIndex(this.grpLocationInformation, 0);
            this.Controls.SetChildIndex(this.grpLocationAddressDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpLocationAddressDetails.ResumeLayout(false);
            this.grpLocationInformation.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// When true, AddColumns also adds the StreetNo, StreetSuffix and CountyID columns if the
		/// LocationInfo table lacks them.
		/// </summary>
		public bool IsBillingParentForm
		{
			get { return blnIsBillingParentForm; }
			set { blnIsBillingParentForm = value; }
		}

		/// <summary>
		/// When true, Save takes the template path: it creates a location on the server and skips
		/// the base save entirely.
		/// </summary>
		public bool IsLocationTemplateParentForm
		{
			get { return blnIsLocationTemplateParentForm; }
			set { blnIsLocationTemplateParentForm = value; }
		}
       
		public string LocationNoNew
		{
			get { return strLocationNoNew; }
			set { strLocationNoNew = value; }
		}

		/// <summary>
		/// Read by the caller after Save to decide whether the newly created location should be
		/// loaded; Save sets it from the Yes/No prompt.
		/// </summary>
		public bool IsLocationToPopulate
		{
			get { return blnIsLocationToPopulate; }
			set { blnIsLocationToPopulate = value; }
		}


		#endregion

		#region Inherited Public Methods


		/// <summary>
		/// Under the collections sold-data parent, street name and suffix are capped at 34 and 10
		/// characters, building, unit and property are hidden, the location group is hidden and the
		/// address group moves to its place, shrinking the window from 390 to 319 pixels high.
		/// Location-number validation is switched off there so the hidden field cannot block OK.
		/// Under the template parent the number field follows the auto-generate setting.
		/// </summary>
		public override void FormLoad()
        {
            if (this.FormParent != null)
            {
                if (this.FormParent.GetType() == typeof(NORDABEX.UMS.Client.Forms.Billing.EnterCollectionsSoldData))
                {
                    this.lcgStreetName.ComboBoxMaxLength = 34;
					this.ltgStreetSuffix.TextBoxMaxLength = 10;
					this.ltgBuildingNo.Visible = false;
					this.ltgUnitNo.Visible = false;
					this.lcgPropertyID.Visible = false;
                    this.ClientSize = new System.Drawing.Size(526, 319);
                    this.grpLocationAddressDetails.Location = new System.Drawing.Point(10, 10);
                    this.grpLocationInformation.Visible = false;
                    this.grpLocationInformation.EnableControl(false);
                    this.ltgLocationNo.CausesValidation = false;
                }
				else if (this.FormParent.GetType() == typeof(NORDABEX.UMS.Client.Forms.Common.TemplateName))
				{
                    if (NORDABEXInit.AutoGenerateLocationNo)
                    {
                        this.ltgStreetNo.Focus();
                        this.ltgLocationNo.TextBoxEnabled = false;
                        this.ltgLocationNo.IsMandatory = false;
                        this.NotifyStateChange();
	                }
	                else
	                {
                        this.ltgLocationNo.TextBoxEnabled = true;
                        this.ltgLocationNo.IsMandatory = true;
	                }
				}
            }

            // DataSource must be a DataSet with a LocationInfo table at this point; a DataTable
            // source would fail the cast here.
            DataTable dtbLocAddress = ((DataSet)this.DataSource).Tables["LocationInfo"];
			this.AddColumns(dtbLocAddress);
			this.DisplayTextUpperCase();
			// Uses whatever the property combo holds now: a value of 0 or less, or none, loads the
			// company-wide street list instead of one property's list.
			this.PrePopulateAutoComplete(intCompanyID);
        }
        /// <summary>
        /// Returns true once lookups, bindings and field states are set up; any exception is shown
        /// to the user and false is returned.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                ApplyAccess();
                PrePopulateCombo(intCompanyID);
                dtbState = dsLocation.Tables["State"].Clone();
                SetDataBindings();
                // The street combo is rebound to its Text rather than a selected value, so a
                // street name typed freely in the DropDown-style box is still written to
                // StreetName.
                lcgStreetName.NordabexCombo.DataBindings.Clear();
                DataBindingManager.SetDataBinding(this.lcgStreetName.NordabexCombo, ((DataSet)this.DataSource).Tables["LocationInfo"], "Text", "StreetName");
                // Needs a first LocationInfo row with a StateID; a missing row or a DBNull value
                // throws here and ends in the error message and a false result.
                lcgStateID.ComboBoxSelectedValue = Convert.ToInt32(((DataSet)this.DataSource).Tables["LocationInfo"].Rows[0]["StateID"]);

				// The property combo is visible only while property management is licensed and not
				// expired. With community association on it is required, and it is locked when a
				// property is already selected; otherwise it is hidden and not required.
				if (NORDABEXInit.PropertyManagement.IsLicensed && !(NORDABEXInit.PropertyManagement.IsExpired))
				{
				    if (NORDABEXInit.IsAssociateCommunityLocation)
				    {
                        if (this.lcgPropertyID.NordabexCombo.SelectedValue != null)
                        {
                            this.lcgPropertyID.Enabled = false;
                        }
                        else
                        {
                            this.lcgPropertyID.Enabled = true;
                        }
						this.lcgPropertyID.IsMandatory = true;
				    }
				}
				else
				{
					this.lcgPropertyID.Visible = false;
					this.lcgPropertyID.IsMandatory = false;
				}

                if (CompanyOptions.Instance.AutoGenerateLocationNo)
                {
                    this.ltgLocationNo.Enabled = false;
                    this.ltgLocationNo.IsMandatory = false;
                }
                return true;
            }
            catch (FacadeException FacEx) { MessageBox.Show(this.Owner, FacEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            catch (Exception Ex) { MessageBox.Show(this.Owner, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            return false;
        } 
		#endregion

		#region Protected Methods

		/// <summary>
		/// Returns true only when the location was created from the template or the base save
		/// succeeded; every failure shows a message and returns false.
		/// </summary>
		protected override bool Save()
        {
			try
			{
				DataSet dsLocationTemplate;
				if (this.IsLocationTemplateParentForm)
				{
					dsLocationTemplate = (DataSet)this.DataSource;
					try
					{
						// Only the template's first table and first row are used. With no rows
						// nothing is sent to the server, and Save still returns true.
						if (dsLocationTemplate != null && dsLocationTemplate.Tables.Count > 0 
							&& dsLocationTemplate.Tables[0].Rows.Count > 0) 
						{
							this.strLocationNoNew = "";
							
							// The server receives the one-row LocationTemplate dataset as XML and
							// returns the number of the new location.
							strLocationNoNew = RemoteObjects.Invoke<ILocation, string>(objLocation => 
								objLocation.CreateLocationFromTemplate(
									this.BuildDataSetForLocationTemplate(dsLocationTemplate.Tables[0]).GetXml()));
							string strMessage = Globalization.GetMessage(((int)ControlEnumerations.ClientExceptionName.MSG_NEW_LOCATION_CREATED).ToString());
							strMessage = CustomMessage.Get(strMessage, this.strLocationNoNew);
							// Example: the server returns a new number; the user answers Yes, so
							// IsLocationToPopulate becomes true for the caller to act on.
							if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								IsLocationToPopulate = true;
							}
							else
							{
								IsLocationToPopulate = false;
							}
						}
					}
					catch(FacadeException facEx)
					{
						// A duplicate number marks the location-number field, shows a message and
						// re-enables the field so another number can be typed before retrying;
						// this path ends in the return false below.
						if(facEx.ErrorCode == (int)Enumerations.ServerExceptionName.PrimaryUniqueKeyViolation)
						{
							string strMessage = facEx.Message;
							this.SetError(this.ltgLocationNo, strMessage);
							strMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CompanyNumberInUse);
							this.SetControlFocus();
							MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							ltgLocationNo.EnableControl(true);
						}
						else if(facEx.ErrorCode == (int)NORDABEX.UMS.FCL.Utils.Enumerations.ServerExceptionName.LocationNoAutoGen)
						{
							string strMessage = facEx.Message;
							this.SetError(this.ltgLocationNo, strMessage);
							strMessage = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UniqueConsumerNumberNeeded);
							this.SetControlFocus();
								
							MessageBox.Show(this, CustomMessage.Get(facEx, Enumerations.ErrorType.Critical), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						else
						{
							MessageBox.Show(this, CustomMessage.Get(facEx, this.eprValidate , this),  this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return false;
                    }
					catch(Exception ex)
					{
						MessageBox.Show( this, CustomMessage.Get( ex, Enumerations.ErrorType.DevError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					return true;
				}

				// Form path: control values go into the first LocationInfo row and the row is
				// committed locally before the base save.
				DataTable dtbLocAddress = ((DataSet)this.DataSource).Tables["LocationInfo"];
				if (dtbLocAddress != null)
				{
					// Ensures that CountyName, CountryName and the other written columns exist, so
					// the assignments below do not throw for a missing column.
					this.AddColumns(dtbLocAddress);
					dtbLocAddress.Rows[0].BeginEdit();
					
					// -1 is the placeholder county row added in PrePopulateCombo; choosing it, or
					// nothing, stores DBNull and leaves CountyName as it was.
					if ((lcgCountyID.NordabexCombo.SelectedValue != null)
						&& (lcgCountyID.NordabexCombo.SelectedValue.ToString() != "-1"))
					{
						dtbLocAddress.Rows[0]["CountyName"] = this.GetCountyName(lcgCountyID.NordabexCombo.SelectedValue.ToString().Trim());
						dtbLocAddress.Rows[0]["CountyID"] = lcgCountyID.NordabexCombo.SelectedValue;
					}
					else
					{
						dtbLocAddress.Rows[0]["CountyID"] = System.DBNull.Value;
					}
					// Street number, name, suffix, building and unit are written only when
					// non-empty, so clearing one of these fields leaves the row's earlier value in
					// place.
					if(ltgStreetNo.TextBoxText != "" && ltgStreetNo.TextBoxText.Length > 0)
					{
						dtbLocAddress.Rows[0]["StreetNo"] = this.ltgStreetNo.TextBoxText ;
					}
					if(this.lcgStreetName.NordabexCombo.Text.Trim() != "" && this.lcgStreetName.NordabexCombo.Text.Trim().Length > 0)
					{
						dtbLocAddress.Rows[0]["StreetName"] = this.lcgStreetName.NordabexCombo.Text.Trim();
					}
					if(ltgStreetSuffix.TextBoxText != "" && ltgStreetSuffix.TextBoxText.Length > 0)
					{
						dtbLocAddress.Rows[0]["StreetSuffix"] = this.ltgStreetSuffix.TextBoxText ;
					}

					if (ltgBuildingNo.TextBoxText != "" && ltgBuildingNo.TextBoxText.Length > 0)
					{
						dtbLocAddress.Rows[0]["BuildingNo"] = this.ltgBuildingNo.TextBoxText.ToString() ;
					}

					if (ltgUnitNo.TextBoxText != "" && ltgUnitNo.TextBoxText.Length > 0)
					{
						dtbLocAddress.Rows[0]["UnitNo"] = this.ltgUnitNo.TextBoxText.ToString() ;
					}

					// The country name is looked up in the cached Country table, and "" is used
					// when there is no match. Convert.ToInt32 turns a missing state selection into
					// 0.
					dtbLocAddress.Rows[0]["CountryName"] = this.GetCountryName(lcgCountryID.NordabexCombo.SelectedValue.ToString().Trim());
					dtbLocAddress.Rows[0]["StateID"] = Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue);
					dtbLocAddress.Rows[0].EndEdit();
				}
                // Builds the row's multi-line Address text from the row just updated plus the
                // property and state combo texts.
                this.FormatAddress(dtbLocAddress.Rows[0]);
				((DataSet)this.DataSource).Tables["LocationInfo"].AcceptChanges();
				return base.Save();
			}
			catch(Exception Ex)
			{
				MessageBox.Show( this, CustomMessage.Get( Ex), this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Adds every column this form writes by name that the row's table may lack, so later
		/// writes do not fail on a missing column. Tables that already have the columns are left
		/// unchanged.
		/// </summary>
		private void AddColumns(DataTable dtbLocAddress)
		{
			if(dtbLocAddress != null)
			{
                if (this.IsBillingParentForm)
				{
					if(!dtbLocAddress.Columns.Contains("StreetNo"))
					{
						dtbLocAddress.Columns.Add("StreetNo", typeof(string));
					}
					if(!dtbLocAddress.Columns.Contains("StreetSuffix"))
					{
						dtbLocAddress.Columns.Add("StreetSuffix", typeof(string));
					}
					if(!dtbLocAddress.Columns.Contains("CountyID"))
					{
						dtbLocAddress.Columns.Add("CountyID", typeof(int));
					}
                
				}
				if (!dtbLocAddress.Columns.Contains("CountyName"))
				{
					dtbLocAddress.Columns.Add("CountyName", typeof(string));
				}

				if (!dtbLocAddress.Columns.Contains("CountryName"))
				{
					dtbLocAddress.Columns.Add("CountryName", typeof(string));
				}
 
				if(!dtbLocAddress.Columns.Contains("BuildingNo"))
				{
					dtbLocAddress.Columns.Add("BuildingNo", typeof(string));
				}

				if(!dtbLocAddress.Columns.Contains("UnitNo"))
				{
					dtbLocAddress.Columns.Add("UnitNo", typeof(string));
				}

				if(!dtbLocAddress.Columns.Contains("PropertyID"))
				{
					dtbLocAddress.Columns.Add("PropertyID", typeof(int));
				}                
                
				// GetChanges returns null when nothing is pending. Otherwise AcceptChanges commits
				// every pending edit in the table, including values put there by data binding, so
				// the rows report no changes afterwards.
				if(dtbLocAddress.GetChanges() != null)
				{
					dtbLocAddress.AcceptChanges();
				}
            }
		}

		/// <summary>
		/// One server call returns all lookup tables. Country, county and property combos are bound
		/// from them, the State table is cloned for later per-country filling, and a new location
		/// gets default country, state, city and zip, unless the parent is the template form.
		/// </summary>
		private void PrePopulateCombo(int companyId)
		{
            dsLocation = RemoteObjects.Invoke<ILocationUtils, DataSet>(objLocationUtils =>
                    objLocationUtils.PrePopulateLocation(companyId));

            dtbState = dsLocation.Tables["State"].Clone();

			DataTable dtbCountry = dsLocation.Tables["Country"];
			lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");

			dtbCounty = dsLocation.Tables["County"];
			lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName"); 

            this.lcgPropertyID.AddBlankRow = true;
            DataTable dtbProperty = dsLocation.Tables["Property"];
            this.lcgPropertyID.Bind(dtbProperty, "PropertyName", "PropertyID", "PropertyCode");

			// The -1 placeholder county row is inserted after binding into the same bound table,
			// so it also shows in the combo. The state filter always keeps it, and Save and the
			// template build treat -1 as no county.
			DataRow drwTemp = dtbCounty.NewRow();
			drwTemp["StateID"] = -1;
			drwTemp["CountyID"] = -1;
			dtbCounty.Rows.InsertAt(drwTemp,0);

            if (this.FormMode == FormModes.Create && this.FormParent.GetType() != typeof(NORDABEX.UMS.Client.Forms.Common.TemplateName))
            {
                lcgCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
                lcgStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
                ltgCity.TextBoxText = NORDABEXInit.City;
                ltgZIPCode.TextBoxText = NORDABEXInit.ZipCode;
            }
		}

        /// <summary>
        /// Autocomplete is turned off while the street list is reloaded and rebound, then set to
        /// suggest and append from the bound list items.
        /// </summary>
        private void PrePopulateAutoComplete(int companyID)
        {
            this.lcgStreetName.AutoCompleteMode = AutoCompleteMode.None;

            // Convert.ToInt32 returns 0 for a null selection, so no property picks the
            // company-wide street list.
            int intPropertyId = Convert.ToInt32(this.lcgPropertyID.ComboBoxSelectedValue);
            if (intPropertyId > 0)
            {
                this.dtbStreetNames = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                    objLocationUtils.GetLocationStreetNames2(NORDABEXInit.CompanyID, intPropertyId));
            }
            else
            {
                this.dtbStreetNames = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                    objLocationUtils.GetLocationStreetNames(NORDABEXInit.CompanyID));
            }

            this.lcgStreetName.Bind(this.dtbStreetNames, "StreetName", "StreetName");
            this.lcgStreetName.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.lcgStreetName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        /// <summary>
        /// Composes the Address text from the row, plus the property and state combo texts.
        /// Example: building B, unit 4, street 12 MAIN ST, city SPRINGFIELD, state text IL, zip
        /// 62701, no county, country USA gives "B, 4", "12 MAIN ST", "SPRINGFIELD, IL 62701" and
        /// "USA", each ending in a newline. The row must have every column read here, or the
        /// indexer throws.
        /// </summary>
        private void FormatAddress(DataRow address)
        {
            StringBuilder str = new StringBuilder();
            if (address["PropertyID"] != System.DBNull.Value && address["PropertyID"].ToString().Length > 0)
            {
                str.Append(this.lcgPropertyID.ComboBoxText + System.Environment.NewLine);
            }

            if (address["BuildingNo"] != System.DBNull.Value && address["BuildingNo"].ToString().Length > 0)
            {
                str.Append(address["BuildingNo"].ToString() + ", ");
            }
            if (address["UnitNo"] != System.DBNull.Value && address["UnitNo"].ToString().Length > 0)
            {
                str.Append(address["UnitNo"].ToString() + System.Environment.NewLine);
            }
            if (address["StreetNo"] != System.DBNull.Value && address["StreetNo"].ToString().Length > 0)
            {
                str.Append(address["StreetNo"].ToString() + " ");
            }
            if (address["StreetSuffix"] != System.DBNull.Value && address["StreetSuffix"].ToString().Length > 0)
            {
                str.Append(address["StreetName"].ToString() + " ");
                str.Append(address["StreetSuffix"].ToString() + System.Environment.NewLine);
            }
            else
            {
                str.Append(address["StreetName"].ToString() + System.Environment.NewLine);
            }
            if (address["LocationAdrs2"] != System.DBNull.Value && address["LocationAdrs2"].ToString().Length > 0)
            {
                str.Append(address["LocationAdrs2"].ToString() + System.Environment.NewLine);
            }
            if (address["LocationAdrs3"] != System.DBNull.Value && address["LocationAdrs3"].ToString().Length > 0)
            {
                str.Append(address["LocationAdrs3"].ToString() + System.Environment.NewLine);
            }
            // The city/state/zip line appears only when there is a city; without a city, state and
            // zip are left out of the text.
            if (address["City"] != System.DBNull.Value && address["City"].ToString().Length > 0)
            {
                if (lcgStateID.ComboBoxText != null && lcgStateID.ComboBoxText.ToString().Length > 0)
                {
                    str.Append(address["City"].ToString() + ", ");
                    if (address["ZIPCode"] != System.DBNull.Value && address["ZIPCode"].ToString().Length > 0)
                    {
                        str.Append(lcgStateID.ComboBoxText + " ");
                        str.Append(address["ZIPCode"].ToString() + System.Environment.NewLine);
                    }
                    else
                    {
                        str.Append(lcgStateID.ComboBoxText + System.Environment.NewLine);
                    }
                }
                else
                {
                    if (address["ZIPCode"] != System.DBNull.Value && address["ZIPCode"].ToString().Length > 0)
                    {
                        str.Append(address["City"].ToString() + ", ");
                        str.Append(address["ZIPCode"].ToString() + System.Environment.NewLine);
                    }
                    else
                    {
                        str.Append(address["City"].ToString() + System.Environment.NewLine);
                    }
                }
            }
            // The county line needs both a CountyID and a non-null CountyName. The country line is
            // always appended, even when the name is empty.
            if (address["CountyID"] != System.DBNull.Value && address["CountyID"].ToString().Length > 0 && address["CountyName"] != System.DBNull.Value)
            {
                str.Append(address["CountyName"].ToString() + System.Environment.NewLine);
            }
            str.Append(address["CountryName"].ToString() + System.Environment.NewLine);
           
            address["Address"] = str;
        }

		/// <summary>
		/// Builds a 17-column, one-row LocationTemplate table for CreateLocationFromTemplate. Only
		/// the template ID comes from the source row; everything else comes from the form's
		/// controls. Empty text fields stay DBNull, -1 or empty combos become DBNull, LocationID is
		/// 0 and UserAltered is the current user. Returns null when the source table is null.
		/// </summary>
		private DataSet BuildDataSetForLocationTemplate(DataTable dtbLocationTemplateSource)
		{
			DataSet dsLocationTemplateNew = new DataSet();

			DataTable dtbLocationTemplate = new DataTable("LocationTemplate");
			DataColumn dtbCol = new DataColumn("LocationTemplateID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("LocationNo", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("LocationID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("StreetNo", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("StreetName", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("StreetSuffix", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("LocationAdrs2", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("LocationAdrs3", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
        
			dtbCol = new DataColumn("BuildingNo", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("UnitNo", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("PropertyID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);
        
			dtbCol = new DataColumn("City", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
 			dtbCol = new DataColumn("ZIPCode", typeof(string));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("CountyID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("StateID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);
			dtbCol = new DataColumn("CountryID", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);

			dtbCol = new DataColumn("UserAltered", typeof(int));
			dtbLocationTemplate.Columns.Add(dtbCol);

			DataRow drwTemp = dtbLocationTemplate.NewRow();
			if(dtbLocationTemplateSource != null)
			{
				// The source table needs at least one row here; Save checks that before calling.
				if (dtbLocationTemplateSource.Rows[0]["LocationTemplateID"] != null)
				{
					drwTemp["LocationTemplateID"] = Convert.ToInt32(dtbLocationTemplateSource.Rows[0]["LocationTemplateID"]);
				}

                if (NORDABEXInit.AutoGenerateLocationNo)
                    drwTemp["LocationNo"] = DBNull.Value;
                else
                    drwTemp["LocationNo"] = this.ltgLocationNo.TextBoxText.Trim().ToString();

	            drwTemp["LocationID"] = 0;
				if(ltgStreetNo.TextBoxText != "" && ltgStreetNo.TextBoxText.Length > 0)
				{
					drwTemp["StreetNo"] = this.ltgStreetNo.TextBoxText.Trim().ToString() ;
				}
				if(this.lcgStreetName.NordabexCombo.Text != "" && this.lcgStreetName.NordabexCombo.Text.Length > 0)
				{
					drwTemp["StreetName"] = this.lcgStreetName.NordabexCombo.Text.Trim();
				}
				if(ltgStreetSuffix.TextBoxText != "" && ltgStreetSuffix.TextBoxText.Length > 0)
				{
					drwTemp["StreetSuffix"] = this.ltgStreetSuffix.TextBoxText.Trim().ToString() ;
				}
				if(ltgLocationAdrs2.TextBoxText != "" && ltgLocationAdrs2.TextBoxText.Length > 0)
				{
					drwTemp["LocationAdrs2"] = this.ltgLocationAdrs2.TextBoxText.Trim().ToString();
				}
				if(this.ltgLocationAdrs3.TextBoxText != "" && this.ltgLocationAdrs3.TextBoxText.Length > 0)
				{
					drwTemp["LocationAdrs3"] = this.ltgLocationAdrs3.TextBoxText.Trim().ToString();
				}

				if(ltgBuildingNo.TextBoxText != "" && ltgBuildingNo.TextBoxText.Length > 0)
				{
					drwTemp["BuildingNo"] = this.ltgBuildingNo.TextBoxText.Trim().ToString() ;
				}
				if(ltgUnitNo.TextBoxText != "" && ltgUnitNo.TextBoxText.Length > 0)
				{
					drwTemp["UnitNo"] = this.ltgUnitNo.TextBoxText.Trim().ToString() ;
				}
				if (lcgPropertyID.NordabexCombo.SelectedValue != null && lcgPropertyID.NordabexCombo.SelectedValue.ToString() != "-1")
				{
					drwTemp["PropertyID"] = Convert.ToInt32(lcgPropertyID.NordabexCombo.SelectedValue);
				}
				else
				{
					drwTemp["PropertyID"] = System.DBNull.Value;
				}

				if(ltgCity.TextBoxText != "" && ltgCity.TextBoxText.Length > 0)	
				{
					drwTemp["City"] = this.ltgCity.TextBoxText.Trim().ToString();
				}
				if(ltgZIPCode.TextBoxText != "" && ltgZIPCode.TextBoxText.Length > 0)
				{
					drwTemp["ZIPCode"] = this.ltgZIPCode.TextBoxText.Trim().ToString();
				}

				if(lcgCountyID.NordabexCombo.SelectedValue != null && lcgCountyID.NordabexCombo.SelectedValue.ToString() != "-1")
				{
					drwTemp["CountyID"] = Convert.ToInt32(lcgCountyID.NordabexCombo.SelectedValue);
				}
				else
				{
					drwTemp["CountyID"] = System.DBNull.Value;
				}
				if(lcgStateID.NordabexCombo.SelectedValue != null && lcgStateID.NordabexCombo.SelectedValue.ToString() != "-1")
				{
					drwTemp["StateID"] = Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue);
				}
				else
				{
					drwTemp["StateID"] = System.DBNull.Value;
				}
				if(lcgCountryID.NordabexCombo.SelectedValue != null && lcgCountryID.NordabexCombo.SelectedValue.ToString() != "-1")
				{
					drwTemp["CountryID"] = Convert.ToInt32(lcgCountryID.NordabexCombo.SelectedValue);
				}
				else
				{
					drwTemp["CountryID"] = System.DBNull.Value;
				}
                drwTemp["UserAltered"] = NORDABEXInit.UserIDNo; 
				
				dtbLocationTemplate.Rows.Add(drwTemp);
				// Accepting changes only resets row state; GetXml still writes the row's values.
				dtbLocationTemplate.AcceptChanges();
				dsLocationTemplateNew.Tables.Add(dtbLocationTemplate);
				return dsLocationTemplateNew;
			}
			return null;
		}

		/// <summary>
		/// Returns the name of the given country ID from the cached Country table, or "" when the
		/// table or the row is missing. Non-numeric input throws in Convert.ToInt32.
		/// </summary>
		private string GetCountryName(string countryID)
		{
			int intCountryID = Convert.ToInt32(countryID);
			string strCountryname = "";
			DataTable dtb =dsLocation.Tables["Country"];
			if (dtb != null)
			{
				// The filter is built from the parsed integer, so the ID text cannot change the
				// expression's form.
				DataRow[] drwCountry = dtb.Select("CountryID = " + intCountryID.ToString());
				if (drwCountry != null && drwCountry.Length > 0)				
				{
					strCountryname = drwCountry[0]["CountryName"].ToString();
				}
			}	 
			return strCountryname;
		}

		/// <summary>
		/// Same lookup as GetCountryName against the cached County table. The -1 placeholder row
		/// has no CountyName, so it yields "".
		/// </summary>
		private string GetCountyName(string countyID)
		{
			int intCountyID = Convert.ToInt32(countyID);
			string strCountyname = "";
			DataTable dtb =dsLocation.Tables["County"];
			if (dtb != null)
			{
				DataRow[] drwCounty = dtb.Select("CountyID = " + intCountyID.ToString());
				if (drwCounty != null && drwCounty.Length > 0)				
				{
					strCountyname = drwCounty[0]["CountyName"].ToString();
				}
			}	 
			return strCountyname;
		}

		#endregion

		#region Form UI Events

		/// <summary>
		/// Rebuilds the state list for the selected country from the cached State table. Example: a
		/// country with three states binds all three and clears the selection so one must be
		/// picked; a single state keeps whatever selection Bind makes; no states empties the combo.
		/// A null country changes nothing, and errors are shown as their bare message.
		/// </summary>
		private void lcgCountryID_ComboBoxSelectedIndexChanged()
		{
			try
			{
				if (this.lcgCountryID.ComboBoxSelectedValue != null) 
				{
					DataRow[] drwSelected = this.dsLocation.Tables["State"].Select
						("CountryID = " + this.lcgCountryID.ComboBoxSelectedValue.ToString());
					if (dtbState != null)
					{
						dtbState.Clear();
					}
					for (int i = 0; i < drwSelected.Length; i++ ) 
					{
						// ImportRow keeps the original row's values, and the target is a clone of
						// the State table, so the columns line up.
						dtbState.ImportRow(drwSelected[i]);
					}
					if ( (dtbState != null) && (dtbState.Rows.Count > 0) ) 
					{   
						lcgStateID.Bind(this.dtbState, "StateAbv", "StateID", "StateName");   
						if (dtbState.Rows.Count > 1) 
						{
							lcgStateID.ComboBoxSelectedValue = -1;
							lcgStateID.ComboBoxSelectedIndex = -1;
						}

					}
					else 
					{
						lcgStateID.ComboBoxDataSource = null;
						lcgStateID.ComboBoxItems.Clear();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message);
			}
		}

		private void ocgOKCancel_CancelClicked()
		{
		}


		#endregion

        #region User Events

        /// <summary>
        /// Only records that the zip was edited; the lookup waits for the leave event.
        /// </summary>
        private void ltgZIPCode_TextBoxTextChanged()
        {
            blnZipCodeChanged = true;
        }

        /// <summary>
        /// Parents of the collections sold-data type look up sold addresses, and all other parents
        /// look up generic community addresses. Only the first result row is used, and each
        /// non-null value is put both into its control and into the LocationInfo row. An exception
        /// skips clearing the flag, so the next leave retries the lookup.
        /// </summary>
        private void ltgZIPCode_TextBoxLeave()
        {
            int intAddrsType = (int)FieldEnumerations.AddrsType.GenericServiceForCommunity;
            try
            {
                if (this.FormParent != null && this.FormParent.GetType() == typeof(NORDABEX.UMS.Client.Forms.Billing.EnterCollectionsSoldData))
                {
                    intAddrsType = (int)FieldEnumerations.AddrsType.SoldAddress;
                }
                if (blnZipCodeChanged)
				{
                    DataTable dtb = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => 
                        objCustomerUtils.GetZipCodeInfo(
							this.ltgZIPCode.TextBoxText, 
                            Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue), 
	                        intAddrsType));
                    if(dtb != null && dtb.Rows.Count > 0)
					{
                        ((DataSet) this.DataSource).Tables["LocationInfo"].Rows[0]["ZIPCode"] = ltgZIPCode.TextBoxText.ToString();

						if(dtb.Rows[0]["StateID"] != System.DBNull.Value)
						{
							this.lcgStateID.ComboBoxSelectedValue = Convert.ToInt32(dtb.Rows[0]["StateID"]);
							((DataSet)this.DataSource).Tables["LocationInfo"].Rows[0]["StateID"] = this.lcgStateID.ComboBoxSelectedValue;
						}
						if(dtb.Rows[0]["City"] != System.DBNull.Value)
						{
							this.ltgCity.TextBoxText = dtb.Rows[0]["City"].ToString();
							((DataSet)this.DataSource).Tables["LocationInfo"].Rows[0]["City"] = this.ltgCity.TextBoxText.ToString();
						}
						if(dtb.Rows[0]["CountyID"] != System.DBNull.Value)
						{									 
							// The county is set after the state. If setting the state raises the
							// value-changed event, lcgStateID_ComboBoxSelectedValueChanged
							// re-selects the county from the row, and this line then overrides
							// that choice with the zip result.
							this.lcgCountyID.ComboBoxSelectedValue = Convert.ToInt32(dtb.Rows[0]["CountyID"]);
							((DataSet)this.DataSource).Tables["LocationInfo"].Rows[0]["CountyID"] = this.lcgCountyID.ComboBoxSelectedValue;
						}
					}
				}
                blnZipCodeChanged = false;
			}
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Opens the country editor in create mode. On OK the full country list is reloaded from
        /// the server into dsLocation, replacing the cached table, and the new country is recorded
        /// in the LocationInfo row, rebound and selected. Cancel changes nothing.
        /// </summary>
        private void btnCountryLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditCountry editCountry = new EditCountry())
                {
                    editCountry.FormParent = this;
                    editCountry.FormMode = FormModes.Create;

                    if (editCountry.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbCountry = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
							objCodeLibrary.ListCountries()); 
						dtbCountry.TableName = "Country";
                        if (dsLocation.Tables.Contains("Country"))
                        {
                            dsLocation.Tables.Remove("Country");
                        }
                        this.dsLocation.Tables.Add(dtbCountry);
                        DataTable dtbLocationAddrs = ((DataSet)this.DataSource).Tables["LocationInfo"];

                        if (dtbLocationAddrs != null)
                        {
                            dtbLocationAddrs.Rows[0].BeginEdit();
                            dtbLocationAddrs.Rows[0]["CountryName"] = this.GetCountryName(editCountry.CountryID.ToString().Trim());
                            dtbLocationAddrs.Rows[0]["CountryID"] = editCountry.CountryID;
                        }
                        lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");
                        lcgCountryID.ComboBoxSelectedValue = editCountry.CountryID;
                        this.NotifyStateChange();
                    }
                }
            }
            catch (FacadeException FacEx)
            {
                MessageBox.Show(this, FacEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the state editor for the current country. On OK every state is reloaded and
        /// replaces the cached State table, the new state ID goes into the row, and the country
        /// handler refilters the combo to the current country's states before the new state is
        /// selected.
        /// </summary>
        private void btnStateLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState dlg = new EditState())
                {
                    dlg.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
                    dlg.FormParent = this;
                    dlg.FormMode = FormModes.Create;

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // This local dtbState hides the field of the same name; the field is what
                        // lcgCountryID_ComboBoxSelectedIndexChanged refills from the replaced
                        // cache.
                        DataTable dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                            objCodeLibrary.ListStates());
                        dtbState.TableName = "State";
                        if (dsLocation.Tables.Contains("State"))
                        {
                            dsLocation.Tables.Remove("State");
                        }
                        this.dsLocation.Tables.Add(dtbState);
                        DataTable dtbLocationAddrs = ((DataSet)this.DataSource).Tables["LocationInfo"];

                        if (dtbLocationAddrs != null)
                        {
                            dtbLocationAddrs.Rows[0].BeginEdit();
                            dtbLocationAddrs.Rows[0]["StateID"] = dlg.StateID;
                        }

                        lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");
                        this.lcgCountryID_ComboBoxSelectedIndexChanged();
                        lcgStateID.ComboBoxSelectedValue = dlg.StateID;
                        this.NotifyStateChange();
                    }
                }
            }
            catch (FacadeException FacEx)
            {
                MessageBox.Show(this, FacEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(this, CustomMessage.Get(Ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Runs from FormLoad; when the global upper-case setting is on, every free-text address
		/// field and the street combo are set to upper case.
		/// </summary>
		private void DisplayTextUpperCase()
		{
			if (NORDABEXInit.IsTextUpperCase)
			{
				// Set all the Character Casing property to Upper in the Form.
				this.ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgLocationAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgLocationAdrs3.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.lcgStreetName.NordabexCombo.CharacterCasing = CharacterCasing.Upper;
				this.ltgStreetNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgStreetSuffix.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}

		/// <summary>
        /// Access Control
        /// </summary>
		private void ApplyAccess()
		{
			// Both lookup buttons are tied to the same SetupCountry activity and require Full
			// permission.
			this.btnCountryLookUp.ActivityForm = UMSActivity.SetupCountry;
			this.btnCountryLookUp.MinPermission = AccessPermission.Full;

			this.btnStateLookUp.ActivityForm = UMSActivity.SetupCountry;
			this.btnStateLookUp.MinPermission = AccessPermission.Full;
		}       

        protected override void ResetFormStatus()
        {
            if (this.FormParent is NORDABEX.UMS.Client.Forms.Common.TemplateName && 
                NORDABEXInit.AutoGenerateLocationNo && 
                !this.IsOkClicked)
                return; //Dont Reset the Status
            base.ResetFormStatus();
        } 

        #endregion

        /// <summary>
        /// Reloads the street list for the newly chosen property, or for the whole company when
        /// none is chosen, the same way as PrePopulateAutoComplete but without toggling
        /// autocomplete.
        /// </summary>
        private void lcgPropertyID_ComboBoxSelectionChangeCommitted()
        {
            int intPropertyId = Convert.ToInt32(this.lcgPropertyID.ComboBoxSelectedValue);
            if (intPropertyId > 0)
            {
                this.dtbStreetNames = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                    objLocationUtils.GetLocationStreetNames2(NORDABEXInit.CompanyID, intPropertyId));
            }
            else
            {
                this.dtbStreetNames = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils =>
                    objLocationUtils.GetLocationStreetNames(NORDABEXInit.CompanyID));
            }
            this.lcgStreetName.Bind(this.dtbStreetNames, "StreetName", "StreetName");
        }

		/// <summary>
		/// Filters counties to the selected state and restores the row's county. Example: state
		/// text IL gives the filter "StateAbv = 'IL' OR CountyID = -1", sorted by CountyAbv, so the
		/// placeholder is always offered. With no usable row, or no CountyID column, the
		/// placeholder -1 is selected.
		/// </summary>
		private void lcgStateID_ComboBoxSelectedValueChanged()
		{
			if (string.IsNullOrEmpty(dtbCounty.TableName))
			{
				return;
			}
			DataRow drwLocation = null;

			// Counties are restored from the bound row, taken from a DataTable DataSource or from
			// the LocationInfo table of the DataSet used elsewhere in this form. Without a row,
			// drwLocation stays null and the county falls back to -1.
			if (this.DataSource is DataTable)
			{
				DataTable dtbLocationAddress = (DataTable)DataSource;
				if (dtbLocationAddress.Rows.Count > 0)
				{
					drwLocation = dtbLocationAddress.Rows[0];
				}
			}
			else if (this.DataSource is DataSet)
			{
				DataTable dtbLocationAddress = ((DataSet)this.DataSource).Tables["LocationInfo"];
				if (dtbLocationAddress != null && dtbLocationAddress.Rows.Count > 0)
				{
					drwLocation = dtbLocationAddress.Rows[0];
				}
			}
			dtbCounty.DefaultView.Sort = "CountyAbv ASC";
			dtbCounty.DefaultView.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText + "' OR CountyID = -1";
			lcgCountyID.ComboBoxDataSource = dtbCounty;
			lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID");
			if (drwLocation != null)
			{
				// The row indexer gives DBNull rather than null for an empty value, so an existing
				// CountyID column always takes this branch and passes its value, DBNull included,
				// to the combo.
				if (drwLocation.Table.Columns.Contains("CountyID") && drwLocation["CountyID"] != null)
				{
					lcgCountyID.ComboBoxSelectedValue = drwLocation["CountyID"];
				} 
				else 
				{
					lcgCountyID.ComboBoxSelectedValue = -1;
				}
			}
			else 
			{
				lcgCountyID.ComboBoxSelectedValue = -1;
			}
		}
    }
}
