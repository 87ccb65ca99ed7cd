/*
 * Lets the user edit one company address row in a WinForms dialog. PreLoadData fetches the
 * country, state and county lists from the remote company service into dsCompanyDetails and binds
 * the combos. FormLoad binds the caller's address table to the controls and, in edit mode, copies
 * zip, city, country and state from the fetched company record. Choosing a country filters the
 * state list, and choosing a state filters the county list. Leaving an edited zip box fills in
 * state, city and county from a remote zip lookup, and Save merges the row into FormParent. The
 * handlers read dsCompanyDetails without a null check, so PreLoadData has to fill it first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.ExceptionManager;
using UmsButton = NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase;
using static NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
	/// <summary>
	/// Summary description for SetupTestingCompanyAddress.
	/// </summary>
	public class SetupTestingCompanyAddress : NordabexBaseEditForm
	{		
		#region Class Variables/Properties
		private NordabexGroupBox grpAddressDetails;
		private NordabexCheckBox chkIsPrimary;
		private NordabexLblComboGrp lcgCountyID;
		private NordabexLblComboGrp lcgCountryID;
		private NordabexLblComboGrp lcgStateID;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private UmsButton btnCountryLookUp;
		private UmsButton btnStateLookUp;
		private NordabexLblStrTxtGrp ltgName;
		private NordabexLblComboGrp lcgType;

        /// <summary>
        /// Address table handed in through TestingCompanyAddress; Save, FormLoad and both lookup
        /// buttons index Rows[0] directly, so it needs at least one row before the form loads.
        /// </summary>
        private DataTable dtb_CompanyAddress;
		/// <summary>
		/// Lookup tables returned by CompanyPrePopulate, read by name ("Country", "State",
		/// "CountryState", "County"); the lookup buttons replace the Country and CountryState
		/// tables in place.
		/// </summary>
		private DataSet dsCompanyDetails;
		private int intCompanyID, intUserAltered = NORDABEXInit.UserIDNo;
		private DataTable dtbAddress = new DataTable();
		private NordabexLblStrTxtGrp ltgTestingCity;
		private NordabexLblStrTxtGrp ltgTestingAdrs3;
		private NordabexLblStrTxtGrp ltgTestingAdrs2;
		private NordabexLblStrTxtGrp ltgTestingAdrs1;
		private NordabexLblStrTxtGrp ltgTestingZIP;
		/// <summary>
		/// Set on every keystroke in the zip box and cleared on leaving it, so the remote zip
		/// lookup runs only when the text changed since the last leave.
		/// </summary>
		private bool blnZipCodeChanged;
		#endregion
		
		#region Constructor 
		public SetupTestingCompanyAddress()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer support
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
			this.chkIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgTestingZIP = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgTestingCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgTestingAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgTestingAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgTestingAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.lcgType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.btnCountryLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.btnStateLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpAddressDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(430, 358);
			this.ocgOKCancel.TabIndex = 140;
			// 
			// grpAddressDetails
			// 
			this.grpAddressDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpAddressDetails.Controls.Add(this.chkIsPrimary);
			this.grpAddressDetails.Controls.Add(this.lcgCountyID);
			this.grpAddressDetails.Controls.Add(this.lcgCountryID);
			this.grpAddressDetails.Controls.Add(this.ltgTestingZIP);
			this.grpAddressDetails.Controls.Add(this.lcgStateID);
			this.grpAddressDetails.Controls.Add(this.ltgTestingCity);
			this.grpAddressDetails.Controls.Add(this.ltgTestingAdrs3);
			this.grpAddressDetails.Controls.Add(this.ltgTestingAdrs2);
			this.grpAddressDetails.Controls.Add(this.ltgTestingAdrs1);
			this.grpAddressDetails.Controls.Add(this.lcgType);
			this.grpAddressDetails.Controls.Add(this.ltgName);
			this.grpAddressDetails.Controls.Add(this.btnCountryLookUp);
			this.grpAddressDetails.Controls.Add(this.btnStateLookUp);
			this.grpAddressDetails.Location = new System.Drawing.Point(10, 10);
			this.grpAddressDetails.Name = "grpAddressDetails";
			this.grpAddressDetails.Size = new System.Drawing.Size(565, 323);
			this.grpAddressDetails.TabIndex = 1;
			this.grpAddressDetails.TabStop = false;
			this.grpAddressDetails.Text = "Address details";
			// 
			// chkIsPrimary
			// 
			this.chkIsPrimary.AutoSize = true;
			this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsPrimary.Location = new System.Drawing.Point(10, 298);
			this.chkIsPrimary.Name = "chkIsPrimary";
			this.chkIsPrimary.Size = new System.Drawing.Size(106, 18);
			this.chkIsPrimary.TabIndex = 130;
			this.chkIsPrimary.Tag = "chkPrimaryAddress";
			this.chkIsPrimary.Text = "Primary address";
			this.chkIsPrimary.UseVisualStyleBackColor = false;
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
			this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgCountyID.LabelTabIndex = 0;
			this.lcgCountyID.LabelText = "County:";
			this.lcgCountyID.LabelWidth = 43;
			this.lcgCountyID.Location = new System.Drawing.Point(406, 251);
			this.lcgCountyID.Name = "lcgCountyID";
			this.lcgCountyID.SelectedValue = null;
			this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
			this.lcgCountyID.TabIndex = 120;
			this.lcgCountyID.Tag = "lcgCountyTax";
			this.lcgCountyID.ViewEnabled = false;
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
			this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgCountryID.LabelTabIndex = 0;
			this.lcgCountryID.LabelText = "Country:";
			this.lcgCountryID.LabelWidth = 46;
			this.lcgCountryID.Location = new System.Drawing.Point(10, 205);
			this.lcgCountryID.Name = "lcgCountryID";
			this.lcgCountryID.SelectedValue = null;
			this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
			this.lcgCountryID.TabIndex = 60;
			this.lcgCountryID.Tag = "lcgCountry";
			this.lcgCountryID.ViewEnabled = false;
			this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
			// 
			// ltgTestingZIP
			// 
			this.ltgTestingZIP.LabelText = "Zip:";
			this.ltgTestingZIP.Location = new System.Drawing.Point(140, 205);
			this.ltgTestingZIP.Name = "ltgTestingZIP";
			this.ltgTestingZIP.Size = new System.Drawing.Size(165, 36);
			this.ltgTestingZIP.TabIndex = 80;
			this.ltgTestingZIP.Tag = "ltgCompanyZip";
			this.ltgTestingZIP.TextBoxMaxLength = 25;
			this.ltgTestingZIP.TextBoxTabIndex = 1;
			this.ltgTestingZIP.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.TextIsDigits;
			this.ltgTestingZIP.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgTestingZIP_TextBoxLeave);
			this.ltgTestingZIP.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgTestingZIP_TextBoxTextChanged);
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
			this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgStateID.LabelTabIndex = 0;
			this.lcgStateID.LabelText = "State:";
			this.lcgStateID.LabelWidth = 35;
			this.lcgStateID.Location = new System.Drawing.Point(276, 251);
			this.lcgStateID.Name = "lcgStateID";
			this.lcgStateID.SelectedValue = null;
			this.lcgStateID.Size = new System.Drawing.Size(90, 37);
			this.lcgStateID.TabIndex = 100;
			this.lcgStateID.Tag = "lcgStateTax";
			this.lcgStateID.ViewEnabled = false;
			this.lcgStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
			// 
			// ltgTestingCity
			// 
			this.ltgTestingCity.IsMandatory = true;
			this.ltgTestingCity.LabelText = "City:";
			this.ltgTestingCity.Location = new System.Drawing.Point(10, 251);
			this.ltgTestingCity.Name = "ltgTestingCity";
			this.ltgTestingCity.Size = new System.Drawing.Size(256, 36);
			this.ltgTestingCity.TabIndex = 90;
			this.ltgTestingCity.Tag = "lcgCityTax";
			this.ltgTestingCity.TextBoxMaxLength = 50;
			this.ltgTestingCity.TextBoxTabIndex = 1;
			// 
			// ltgTestingAdrs3
			// 
			this.ltgTestingAdrs3.LabelText = "Line #3:";
			this.ltgTestingAdrs3.Location = new System.Drawing.Point(10, 159);
			this.ltgTestingAdrs3.Name = "ltgTestingAdrs3";
			this.ltgTestingAdrs3.Size = new System.Drawing.Size(544, 36);
			this.ltgTestingAdrs3.TabIndex = 50;
			this.ltgTestingAdrs3.Tag = "ltgCompanyAdrs3";
			this.ltgTestingAdrs3.TextBoxMaxLength = 50;
			this.ltgTestingAdrs3.TextBoxTabIndex = 1;
			// 
			// ltgTestingAdrs2
			// 
			this.ltgTestingAdrs2.LabelText = "Line #2:";
			this.ltgTestingAdrs2.Location = new System.Drawing.Point(10, 113);
			this.ltgTestingAdrs2.Name = "ltgTestingAdrs2";
			this.ltgTestingAdrs2.Size = new System.Drawing.Size(544, 36);
			this.ltgTestingAdrs2.TabIndex = 40;
			this.ltgTestingAdrs2.Tag = "ltgCompanyAdrs2";
			this.ltgTestingAdrs2.TextBoxMaxLength = 50;
			this.ltgTestingAdrs2.TextBoxTabIndex = 1;
			// 
			// ltgTestingAdrs1
			// 
			this.ltgTestingAdrs1.IsMandatory = true;
			this.ltgTestingAdrs1.LabelText = "Street:";
			this.ltgTestingAdrs1.Location = new System.Drawing.Point(10, 67);
			this.ltgTestingAdrs1.Name = "ltgTestingAdrs1";
			this.ltgTestingAdrs1.Size = new System.Drawing.Size(544, 36);
			this.ltgTestingAdrs1.TabIndex = 30;
			this.ltgTestingAdrs1.Tag = "ltgCompanyAdrs1";
			this.ltgTestingAdrs1.TextBoxMaxLength = 50;
			this.ltgTestingAdrs1.TextBoxTabIndex = 1;
			// 
			// lcgType
			// 
			this.lcgType.AddBlankRow = false;
			this.lcgType.ComboBoxCausesValidation = true;
			this.lcgType.ComboBoxDataSource = null;
			this.lcgType.ComboBoxDescriptionMember = "";
			this.lcgType.ComboBoxDisplayMember = "";
			this.lcgType.ComboBoxEnabled = true;
			this.lcgType.ComboBoxItemHeight = 13;
			this.lcgType.ComboBoxMaxDropDownItems = 8;
			this.lcgType.ComboBoxMaxLength = 0;
			this.lcgType.ComboBoxSelectedIndex = -1;
			this.lcgType.ComboBoxSelectedItem = null;
			this.lcgType.ComboBoxSelectedText = "";
			this.lcgType.ComboBoxSelectedValue = null;
			this.lcgType.ComboBoxShowDescription = false;
			this.lcgType.ComboBoxSorted = false;
			this.lcgType.ComboBoxTabIndex = 1;
			this.lcgType.ComboBoxText = "";
			this.lcgType.ComboBoxValueMember = "";
			this.lcgType.ComboBoxWidth = 278;
			this.lcgType.IsRequired = false;
			this.lcgType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgType.LabelTabIndex = 0;
			this.lcgType.LabelText = "Type:";
			this.lcgType.LabelWidth = 34;
			this.lcgType.Location = new System.Drawing.Point(276, 20);
			this.lcgType.Name = "lcgType";
			this.lcgType.SelectedValue = null;
			this.lcgType.Size = new System.Drawing.Size(278, 37);
			this.lcgType.TabIndex = 20;
			this.lcgType.Tag = "lcgGLCodeTypeID";
			this.lcgType.ViewEnabled = false;
			// 
			// ltgName
			// 
			this.ltgName.LabelText = "Name:";
			this.ltgName.Location = new System.Drawing.Point(10, 20);
			this.ltgName.Name = "ltgName";
			this.ltgName.Size = new System.Drawing.Size(256, 36);
			this.ltgName.TabIndex = 10;
			this.ltgName.Tag = "ltgName";
			this.ltgName.TextBoxTabIndex = 1;
			// 
			// btnCountryLookUp
			// 
			this.btnCountryLookUp.Location = new System.Drawing.Point(110, 221);
			this.btnCountryLookUp.Name = "btnCountryLookUp";
			this.btnCountryLookUp.ParentElement = null;
			this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
			this.btnCountryLookUp.TabIndex = 70;
			this.btnCountryLookUp.Tag = "btnLookUp";
			this.btnCountryLookUp.Text = "...";
			this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
			// 
			// btnStateLookUp
			// 
			this.btnStateLookUp.Location = new System.Drawing.Point(376, 267);
			this.btnStateLookUp.Name = "btnStateLookUp";
			this.btnStateLookUp.ParentElement = null;
			this.btnStateLookUp.Size = new System.Drawing.Size(20, 20);
			this.btnStateLookUp.TabIndex = 110;
			this.btnStateLookUp.Tag = "btnLookUp";
			this.btnStateLookUp.Text = "...";
			this.btnStateLookUp.Click += new System.EventHandler(this.btnStateLookUp_Click);
			// 
			// SetupTestingCompanyAddress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(585, 378);
			this.Controls.Add(this.grpAddressDetails);
			this.Name = "SetupTestingCompanyAddress";
			this.Tag = "SetupAddress";
			this.Text = "Setup Address";
			this.Controls.SetChildIndex(this.grpAddressDetails, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpAddressDetails.ResumeLayout(false);
			this.grpAddressDetails.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Events

        /// <summary>
        /// Returns true once the combos are filled; on failure it shows the error and returns
        /// false. A FacadeException shows its own message, and any other exception is worded
        /// through CustomMessage.
        /// </summary>
        public override bool PreLoadData()
		{			
			try
			{
				intCompanyID = NORDABEXInit.CompanyID;
				PrePopulateCombo();
				return true;
			}
			catch (FacadeException ex)
			{				
				MessageBox.Show(Owner, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Owner,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}
		private void PrePopulateCombo()
		{
			// Obtain all the list items to be prepopulated.
			dsCompanyDetails = new DataSet();
			dsCompanyDetails = RemoteObjects.Invoke<Interfaces.ICompanyUtils, System.Data.DataSet>(objCompanyUtils => objCompanyUtils.CompanyPrePopulate());

			// Inserts a sentinel county row with StateID and CountyID of -1 at index 0; the state
			// handler's filter keeps "CountyID = -1" so this row is always listed, and selecting
			// value -1 lands on it.
			DataRow dr = dsCompanyDetails.Tables["County"].NewRow();
			dr["StateID"] = -1;
			dr["CountyID"] = -1;
			dsCompanyDetails.Tables["County"].Rows.InsertAt(dr, 0);

			//Country
			DataTable dtbCountry = dsCompanyDetails.Tables["Country"];
			lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");
			// Leaves no country preselected until data binding or the user picks one.
			lcgCountryID.ComboBoxSelectedIndex = -1;

			//County
			DataTable dtbCounty = dsCompanyDetails.Tables["County"];
			lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName");

			//State
			DataTable dtbState = dsCompanyDetails.Tables["State"];
			// The state combo starts on the full State table; the country handler later rebinds it
			// to a filtered view of CountryState.
			lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");

		}
		/// <summary>
		/// Works only when FormParent is set; otherwise it returns false without a message. The
		/// StateAbv, CountryName and CountyName columns written here exist because FormLoad adds
		/// them.
		/// </summary>
		protected override bool Save()
		{				
			try
			{
				if(FormParent != null)
				{
					// Stores the trimmed text the combo currently shows, not a value looked up by
					// ID.
					dtb_CompanyAddress.Rows[0]["StateAbv"] = lcgStateID.NordabexCombo.Text.Trim();
					dtb_CompanyAddress.Rows[0]["CountryName"] = lcgCountryID.NordabexCombo.Text.Trim();
					// With no county selected, CountyName keeps whatever the row already held.
					if(lcgCountyID.ComboBoxSelectedItem != null)
					{
						dtb_CompanyAddress.Rows[0]["CountyName"] = ((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyName"];
					}
					FormParent.MergeInfo(dtb_CompanyAddress);
					FormParent.NotifyStateChange();
					return true;
				}					
			}
			catch (FacadeException ex)
			{				
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}
		/// <summary>
		/// Converts the ID to int (a non-numeric string throws FormatException) and returns
		/// StateAbv of the first CountryState row with that StateID, or "" if the table is absent
		/// or nothing matches; e.g. "12" filters "StateID = 12".
		/// </summary>
		private string GetStateAbv(string stateID)
		{
			int intStateID = Convert.ToInt32(stateID);
			string strRet = "";
			DataTable dtb = dsCompanyDetails.Tables["CountryState"];
			if(dtb != null)
			{
                var rows = dtb.Select("StateID = " + intStateID);
                if (rows.Length > 0)
				{
					strRet = rows[0]["StateAbv"].ToString();
				}
			}
			return strRet;
		}
		/// <summary>
		/// Same lookup as GetStateAbv, returning CountryName from CountryState by CountryID.
		/// </summary>
		private string GetCountryName(string countryID)
		{
			int intCountryID = Convert.ToInt32(countryID);
			string strRet = "";
			DataTable dtb = dsCompanyDetails.Tables["CountryState"];
			if(dtb != null)
			{
                var rows = dtb.Select("CountryID = " + intCountryID);
                if (rows.Length > 0)
				{
					strRet = rows[0]["CountryName"].ToString();
				}
			}
			return strRet;
		}
		/// <summary>
		/// Same lookup as GetStateAbv, but on the County table by CountyID; "-1" matches the
		/// sentinel row.
		/// </summary>
		private string GetCountyName(string countyID)
		{
			int intCountyID = Convert.ToInt32(countyID);
			string strRet = "";
			DataTable dtb = dsCompanyDetails.Tables["County"];
			if(dtb != null)
			{
                var rows = dtb.Select("CountyID = " + intCountyID);
                if (rows.Length > 0)
				{
					strRet = rows[0]["CountyName"].ToString();
				}
			}
			return strRet;
		}
		private void lcgCountryID_ComboBoxSelectedIndexChanged()
		{
			try
			{
				// DefaultView is one shared view per table, so the Sort and RowFilter set here
				// also apply to anything else bound to it.
				DataView dv = dsCompanyDetails.Tables["CountryState"].DefaultView;				

				dv.Sort = "StateAbv ASC";				
				// Filters on the country combo's displayed abbreviation, e.g. text "US" gives
				// "CountryAbv ='US'".
				dv.RowFilter = "CountryAbv ='" + lcgCountryID.ComboBoxText + "'";
				lcgStateID.ComboBoxDisplayMember = "StateAbv";
				lcgStateID.ComboBoxValueMember = "StateID";
				lcgStateID.ComboBoxDataSource = dv;
				
				DataView dvCounty = dsCompanyDetails.Tables["County"].DefaultView;
				dvCounty.Sort = "CountyAbv ASC";
				// Uses the state combo's text right after rebinding, so counties follow whichever
				// state is current at this point.
				dvCounty.RowFilter = "StateAbv ='" + lcgStateID.ComboBoxText + "'";
				lcgCountyID.ComboBoxDisplayMember = "CountyAbv";
				lcgCountyID.ComboBoxValueMember = "CountyID";
				lcgCountyID.ComboBoxDataSource = dvCounty;

				ComboBox.ObjectCollection co = lcgStateID.ComboBoxItems;
				// Several states clear the selection so the user must choose; exactly one is
				// selected automatically; with none, neither branch runs.
				if(co.Count > 1)
				{
					lcgStateID.ComboBoxSelectedValue = -1;
					lcgStateID.ComboBoxSelectedIndex = -1;
				}
                if (co.Count == 1)
				{
					lcgStateID.ComboBoxSelectedIndex = 0;
				}

				if(dtb_CompanyAddress!=null)
				{
					DataBindingManager.SetDataBindings(dtb_CompanyAddress, lcgStateID);
				}
				
                // Selects the single state again after SetDataBindings, so the one-state case ends
                // at index 0 whatever the binding set.
                if (co.Count == 1)
				{
					lcgStateID.ComboBoxSelectedIndex = 0;
				}
			}
			catch (FacadeException ex)
			{				
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        /// <summary>
        /// Expects TestingCompanyAddress to be set beforehand. Name, type and primary flag are
        /// shown but disabled here.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                ltgName.EnableControl(false);
                lcgType.EnableControl(false);
                chkIsPrimary.EnableControl(false);
                DataSource = dtb_CompanyAddress;
                DataBindingManager.BuildDataSource(this, dtb_CompanyAddress, dtb_CompanyAddress.TableName, null, false, false);

                // Adds the display columns Save writes if the caller's table lacks them.
                if (!dtb_CompanyAddress.Columns.Contains("StateAbv"))
                    dtb_CompanyAddress.Columns.Add("StateAbv");
                if (!dtb_CompanyAddress.Columns.Contains("CountryName"))
                    dtb_CompanyAddress.Columns.Add("CountryName");
                if (!dtb_CompanyAddress.Columns.Contains("CountyName"))
                    dtb_CompanyAddress.Columns.Add("CountyName");

                SetDataBindings();
                if (FormMode == EditMode)
                {
                    // This local shadows the dsCompanyDetails field, so the lookup DataSet from
                    // PreLoadData is left untouched.
                    DataSet dsCompanyDetails = null;
                    dsCompanyDetails = RemoteObjects.Invoke<Interfaces.ICompany, DataSet>(objCompany => objCompany.FetchCompany(NORDABEXInit.CompanyID));

                    // Maps company columns to address columns, e.g. CompanyZip to TestingZIP and
                    // CompanyCity to TestingCity.
                    dtb_CompanyAddress.Rows[0]["TestingZIP"] = dsCompanyDetails.Tables["Company"].Rows[0]["CompanyZip"];
                    dtb_CompanyAddress.Rows[0]["TestingCity"] = dsCompanyDetails.Tables["Company"].Rows[0]["CompanyCity"];
                    dtb_CompanyAddress.Rows[0]["CountryName"] = dsCompanyDetails.Tables["Company"].Rows[0]["CountryName"];
                    dtb_CompanyAddress.Rows[0]["StateAbv"] = dsCompanyDetails.Tables["Company"].Rows[0]["StateAbv"];
                    dtb_CompanyAddress.Rows[0]["CountryID"] = dsCompanyDetails.Tables["Company"].Rows[0]["CountryID"];
                    dtb_CompanyAddress.Rows[0]["StateID"] = dsCompanyDetails.Tables["Company"].Rows[0]["StateID"];

                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		#endregion

		#region Class Properties

        /// <summary>
        /// The setter keeps the caller's table reference, so edits and the merge in Save act on the
        /// caller's own table.
        /// </summary>
        public DataTable TestingCompanyAddress
		{
			get
			{
				return dtb_CompanyAddress;
			}
			set
			{
				dtb_CompanyAddress= value;
			}
		}
		#endregion
		private void ltgTestingZIP_TextBoxTextChanged()
		{
			blnZipCodeChanged = true;
		}
		private void ltgTestingZIP_TextBoxLeave()
		{
			try
			{
				if(blnZipCodeChanged)
				{
					// Passes the zip text, the selected country ID (Convert.ToInt32 of a null
					// selection gives 0) and the TestingCompany address type.
					DataTable zipCodeInfo = RemoteObjects.Invoke<Interfaces.ICustomerUtils, DataTable>(
						objCustomerUtils => objCustomerUtils.GetZipCodeInfo(ltgTestingZIP.TextBoxText,
                        Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue),
						(int)Enumerations.AddressType.TestingCompany));
					// Only the first returned row is used, and only non-DBNull fields overwrite
					// the controls.
					if(zipCodeInfo != null && zipCodeInfo.Rows.Count > 0)
					{
						if(zipCodeInfo.Rows[0]["StateID"]!= DBNull.Value)
						{
							// The state is set before the county because changing the state value
							// raises lcgStateID_ComboBoxSelectedValueChanged, which rebuilds the
							// county list the county value must be found in.
							lcgStateID.ComboBoxSelectedValue = Convert.ToInt32(zipCodeInfo.Rows[0]["StateID"]);
						}
						if(zipCodeInfo.Rows[0]["City"]!= DBNull.Value)
						{
							ltgTestingCity.TextBoxText = zipCodeInfo.Rows[0]["City"].ToString();
						}
						if(zipCodeInfo.Rows[0]["CountyID"]!= DBNull.Value)
						{
							lcgCountyID.ComboBoxSelectedValue = Convert.ToInt32(zipCodeInfo.Rows[0]["CountyID"]);
						}			
					}
				}
				// Reset even when no rows come back; an exception skips it, so the lookup runs
				// again on the next leave.
				blnZipCodeChanged = false;
			}
			catch (Exception ex)
			{				
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

	private void btnCountryLookUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				CountryViewModel dbmodel = new CountryViewModel(new Shared.Models.Country());
				// Opens the country editor in a window for ID 0; only a true dialog result reloads
				// the list.
				using (EditCountryViewModel viewModel = new EditCountryViewModel(0))
				{
					using (EditCountryWindow win = new EditCountryWindow())
					{
						win.ViewModel = viewModel;
						win.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
						win.OwnerForm = this;
						bool? result = win.ShowDialog();
						if (result.HasValue && result.Value)
						{
							DataTable dtbCountry = RemoteObjects.Invoke<Interfaces.ICodeLibrary, System.Data.DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
							dtbCountry.TableName = "Country";
							// The old table is removed first because a DataSet cannot hold two
							// tables with the same name.
							if (dsCompanyDetails.Tables.Contains("Country"))
							{
								dsCompanyDetails.Tables.Remove("Country");
							}
							dsCompanyDetails.Tables.Add(dtbCountry);

							lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID");
							// Writes the new country's ID both to the bound row and to the combo
							// so they agree.
							dtb_CompanyAddress.Rows[0]["CountryID"] = viewModel.ActiveCountry.CountryID;
							lcgCountryID.ComboBoxSelectedValue = viewModel.ActiveCountry.CountryID;
							NotifyStateChange();
						}
						// Clears the owner link after the dialog closes, whatever the result.
						win.OwnerForm = null;
					}
				}
			}
			catch(FacadeException ex)
			{				
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnStateLookUp_Click(object sender, System.EventArgs e)
		{
			try
			{ 
				using(EditState frmEditState = new EditState())
				{	
					// The state editor is opened for the currently selected country, with this
					// form as its parent.
					frmEditState.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
					frmEditState.FormParent = this;
					frmEditState.FormMode = EditMode;
					if(frmEditState.ShowDialog(this) == DialogResult.OK)
					{
						DataTable dtbState = RemoteObjects.Invoke<Interfaces.ICodeLibrary, System.Data.DataTable>(objCodeLibrary => objCodeLibrary.ListStates());
						// Named "CountryState" so the country handler and GetStateAbv find the
						// reloaded list under the name they read.
						dtbState.TableName = "CountryState";
						if(dsCompanyDetails.Tables.Contains("CountryState"))
						{
							dsCompanyDetails.Tables.Remove("CountryState");
						}
						dsCompanyDetails.Tables.Add(dtbState);
						dtb_CompanyAddress.Rows[0]["StateID"] = frmEditState.StateID;
						lcgStateID.Bind(dtbState,"StateAbv","StateID");
						// Re-running the country handler reapplies the country filter to the new
						// table's view and rebinds the state and county combos.
						lcgCountryID_ComboBoxSelectedIndexChanged();
						NotifyStateChange();
					}
				}
			}
			catch(FacadeException ex)
			{				
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.UIError),
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
		}

		private void lcgStateID_ComboBoxSelectedValueChanged()
		{
			DataView dvCounty = dsCompanyDetails.Tables["County"].DefaultView;

            DataTable dtb;
			DataRow dr = null;
            // Finds row 0 of the form's DataSource, whether that is a DataSet (its first table) or
            // a DataTable; dr stays null if there are no rows.
            if (DataSource is DataSet)
            {
                dtb = ((DataSet)DataSource).Tables[0];
                if (dtb.Rows.Count > 0)
                    dr = dtb.Rows[0];
            }
            else if (DataSource is DataTable)
            {
                dtb = (DataTable)DataSource;
                if (dtb.Rows.Count > 0)
                    dr = dtb.Rows[0];
            }
			
			dvCounty.Sort = "CountyAbv ASC";
			// Example: state text "CA" gives "StateAbv = 'CA' OR CountyID = -1", keeping the
			// sentinel row listed.
			dvCounty.RowFilter = "StateAbv = '" + lcgStateID.ComboBoxText + "' OR CountyID = -1";
			lcgCountyID.ComboBoxDataSource = dvCounty;

			lcgCountyID.Bind(dvCounty, "CountyAbv", "CountyID");

			// Restores the bound row's CountyID after the rebind, falling back to -1 (the
			// sentinel) when there is no row or column.
			if (dr != null && dr.Table.Columns.Contains("CountyID") && dr["CountyID"] != null)
				lcgCountyID.ComboBoxSelectedValue = dr["CountyID"];
			else
				lcgCountyID.ComboBoxSelectedValue = -1;
		}
	}
}
