/*
 * Edits one company address in a dialog. On Load it takes a NordabexSetupAddress from
 * ELDATOProperty and a caller-supplied DataSet with Country, County and CountryState tables, then
 * fills the text boxes and the cascading combos. Choosing a country filters the states by the
 * country's displayed text, and choosing a state filters the counties while keeping a blank -1
 * row. Leaving an edited zip box fetches state, city and county remotely. OK validates four
 * mandatory fields, copies the controls into FormSetupAddress, clones that into the entity and
 * returns it through ELDATOProperty with DialogResult.OK. A Cancel result clears ELDATOProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.ClientValidator;
#region Custom Namespaces
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ELDATO.Company;
using NORDABEX.UMS.Interfaces;
using System.Runtime.CompilerServices;
#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Class for the form SetupAddress
    /// </summary>
    public class SetupAddress : NordabexForm
    {
        //objFormSetupAddress holds the records displayed on the form
        private FormSetupAddress objFormSetupAddress = new FormSetupAddress();
        //objSetupAddress holds the records from db and displays it on the form
        private NORDABEX.UMS.ELDATO.Company.NordabexSetupAddress objSetupAddress = new NORDABEX.UMS.ELDATO.Company.NordabexSetupAddress();
        //Create an object to the class Formatter
        Formatter objFormatter = new Formatter();
        #region Designer Declarations
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAddressDetails;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkPrimaryAddress;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgCounty;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgCountry;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgState;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgOkCancel;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCompanyZip;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCompanyCity;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCompanyAdrs3;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCompanyAdrs2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgCompanyAdrs1;
        //Required variable for designer
        private System.ComponentModel.IContainer components = null;
        public NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider errFormErrors;
        /// <summary>
        /// Set by every zip text change and cleared on each zip Leave, so the remote zip lookup
        /// runs only after an edit.
        /// </summary>
        bool blnZipCodeChanged;
        /// <summary>
        /// Rebuilt on each ValidateData call; the OK handler reads its ValidationStatus right
        /// after.
        /// </summary>
        private Validator objValidator;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgName;
        /// <summary>
        /// Backing store for CountryCountyState and null until the caller sets it. Load inserts a
        /// row into its County table and changes the sort and filter of the County and CountryState
        /// default views, so any other holder of the same DataSet sees those changes.
        /// </summary>
        private DataSet dsConStatCouList;
        #endregion

        #region Constructor
        public SetupAddress()
        {
            InitializeComponent();
            try
            {
                // A FacadeException from this call is shown to the user, and the form still
                // finishes constructing.
                RemoteObjects.Invoke<ICompanyUtils, DataSet>(x => x.CompanyPrePopulate());
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Only this error code also sets InsufficientData to false; other codes just show
                // the message.
                if (fex.ErrorCode == 90017)
                    InsufficientData = false;
            }
            // Escape maps to the group's Cancel button, so it runs ocgOkCancel_CancelClicked.
            CancelButton = ocgOkCancel.NordabexCancelBtn;
        }
        #endregion

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Form Level Methods
        #region InitializeComponent
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Besides placing controls, it wires the handlers this form relies on:
        /// country index change, state value change, zip text change and Leave, OK, Cancel, Load
        /// and Closing. The OK button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupAddress));
            this.grpAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkPrimaryAddress = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgCounty = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgCountry = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgCompanyZip = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgState = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgCompanyCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCompanyAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCompanyAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgCompanyAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ocgOkCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.errFormErrors = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpAddressDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errFormErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAddressDetails
            // 
            this.grpAddressDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAddressDetails.Controls.Add(this.chkPrimaryAddress);
            this.grpAddressDetails.Controls.Add(this.lcgCounty);
            this.grpAddressDetails.Controls.Add(this.lcgCountry);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyZip);
            this.grpAddressDetails.Controls.Add(this.lcgState);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyCity);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs3);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs2);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs1);
            this.grpAddressDetails.Controls.Add(this.lcgType);
            this.grpAddressDetails.Controls.Add(this.ltgName);
            this.grpAddressDetails.Location = new System.Drawing.Point(10, 10);
            this.grpAddressDetails.Name = "grpAddressDetails";
            this.grpAddressDetails.Size = new System.Drawing.Size(565, 324);
            this.grpAddressDetails.TabIndex = 1;
            this.grpAddressDetails.TabStop = false;
            this.grpAddressDetails.Tag = "grpAddressDetails";
            this.grpAddressDetails.Text = "Address details";
            // 
            // chkPrimaryAddress
            // 
            this.chkPrimaryAddress.AutoSize = true;
            this.chkPrimaryAddress.Enabled = false;
            this.chkPrimaryAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPrimaryAddress.Location = new System.Drawing.Point(10, 299);
            this.chkPrimaryAddress.Name = "chkPrimaryAddress";
            this.chkPrimaryAddress.Size = new System.Drawing.Size(106, 18);
            this.chkPrimaryAddress.TabIndex = 110;
            this.chkPrimaryAddress.Tag = "chkPrimaryAddress";
            this.chkPrimaryAddress.Text = "Primary address";
            this.chkPrimaryAddress.UseVisualStyleBackColor = false;
            // 
            // lcgCounty
            // 
            this.lcgCounty.ComboBoxCausesValidation = true;  
            this.lcgCounty.ComboBoxDataSource = null;
            this.lcgCounty.ComboBoxDisplayMember = "";
            this.lcgCounty.ComboBoxEnabled = true;
            this.lcgCounty.ComboBoxItemHeight = 13;
            this.lcgCounty.ComboBoxMaxDropDownItems = 8;
            this.lcgCounty.ComboBoxMaxLength = 0;
            this.lcgCounty.ComboBoxSelectedIndex = -1;
            this.lcgCounty.ComboBoxSelectedItem = null;
            this.lcgCounty.ComboBoxSelectedText = "";
            this.lcgCounty.ComboBoxSelectedValue = null;
            this.lcgCounty.ComboBoxSorted = false;
            this.lcgCounty.ComboBoxTabIndex = 1;
            this.lcgCounty.ComboBoxText = "";
            this.lcgCounty.ComboBoxValueMember = "";
            this.lcgCounty.ComboBoxWidth = 90;
            this.lcgCounty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCounty.IsMandatory = false;
            this.lcgCounty.IsRequired = false;
            this.lcgCounty.LabelTabIndex = 0;
            this.lcgCounty.LabelText = "County:";
            this.lcgCounty.LabelWidth = 43;
            this.lcgCounty.Location = new System.Drawing.Point(376, 252);
            this.lcgCounty.Name = "lcgCounty";
            this.lcgCounty.Size = new System.Drawing.Size(90, 37);
            this.lcgCounty.TabIndex = 100;
            this.lcgCounty.Tag = "lcgCountyTax";
            this.lcgCounty.ViewEnabled = false;
            // 
            // lcgCountry
            // 
            this.lcgCountry.ComboBoxCausesValidation = true;
            this.lcgCountry.ComboBoxDataSource = null;
            this.lcgCountry.ComboBoxDisplayMember = "";
            this.lcgCountry.ComboBoxEnabled = true;
            this.lcgCountry.ComboBoxItemHeight = 13;
            this.lcgCountry.ComboBoxMaxDropDownItems = 8;
            this.lcgCountry.ComboBoxMaxLength = 0;
            this.lcgCountry.ComboBoxSelectedIndex = -1;
            this.lcgCountry.ComboBoxSelectedItem = null;
            this.lcgCountry.ComboBoxSelectedText = "";
            this.lcgCountry.ComboBoxSelectedValue = null;
            this.lcgCountry.ComboBoxSorted = false;
            this.lcgCountry.ComboBoxTabIndex = 1;
            this.lcgCountry.ComboBoxText = "";
            this.lcgCountry.ComboBoxValueMember = "";
            this.lcgCountry.ComboBoxWidth = 90;
            this.lcgCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCountry.IsMandatory = true;
            this.lcgCountry.IsRequired = false;
            this.lcgCountry.LabelTabIndex = 0;
            this.lcgCountry.LabelText = "Country:";
            this.lcgCountry.LabelWidth = 46;
            this.lcgCountry.Location = new System.Drawing.Point(10, 205);
            this.lcgCountry.Name = "lcgCountry";
            this.lcgCountry.Size = new System.Drawing.Size(90, 37);
            this.lcgCountry.TabIndex = 60;
            this.lcgCountry.Tag = "lcgCountry";
            this.lcgCountry.ViewEnabled = false;
            this.lcgCountry.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgCountry_CmbBoxSelectedIndexChanged);
            // 
            // ltgCompanyZip
            // 
            this.ltgCompanyZip.CurrencyDecimalDigits = 2;
            this.ltgCompanyZip.IsMandatory = false;
            this.ltgCompanyZip.IsRequired = false;
            this.ltgCompanyZip.LabelTabIndex = 0;
            this.ltgCompanyZip.LabelText = "Zip:";
            this.ltgCompanyZip.LabelWidth = 25;
            this.ltgCompanyZip.Location = new System.Drawing.Point(110, 205);
            this.ltgCompanyZip.Name = "ltgCompanyZip";
            this.ltgCompanyZip.Precision = ((byte)(15));
            this.ltgCompanyZip.Scale = ((byte)(5));
            this.ltgCompanyZip.Size = new System.Drawing.Size(180, 36);
            this.ltgCompanyZip.TabIndex = 70;
            this.ltgCompanyZip.Tag = "ltgCompanyZip";
            this.ltgCompanyZip.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompanyZip.TextBoxCausesValidation = true;
            this.ltgCompanyZip.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompanyZip.TextBoxEnabled = true;
            this.ltgCompanyZip.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompanyZip.TextBoxHeight = 20;
            this.ltgCompanyZip.TextBoxMaxLength = 25;
            this.ltgCompanyZip.TextBoxMultiline = false;
            this.ltgCompanyZip.TextBoxPasswordChar = '\0';
            this.ltgCompanyZip.TextBoxReadOnly = false;
            this.ltgCompanyZip.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCompanyZip.TextBoxTabIndex = 1;
            this.ltgCompanyZip.TextBoxText = "";
            this.ltgCompanyZip.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompanyZip.TextBoxWidth = 180;
            this.ltgCompanyZip.ViewEnabled = false;
            this.ltgCompanyZip.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgCompanyZip_TextBoxLeave);
            this.ltgCompanyZip.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgCompanyZip_TextBoxTextChanged);
            // 
            // lcgState
            // 
            this.lcgState.ComboBoxCausesValidation = true;
            this.lcgState.ComboBoxDataSource = null;
            this.lcgState.ComboBoxDisplayMember = "";
            this.lcgState.ComboBoxEnabled = true;
            this.lcgState.ComboBoxItemHeight = 13;
            this.lcgState.ComboBoxItems.AddRange(new object[] {
            "AR"});
            this.lcgState.ComboBoxMaxDropDownItems = 8;
            this.lcgState.ComboBoxMaxLength = 0;
            this.lcgState.ComboBoxSelectedIndex = -1;
            this.lcgState.ComboBoxSelectedItem = null;
            this.lcgState.ComboBoxSelectedText = "";
            this.lcgState.ComboBoxSelectedValue = null;
            this.lcgState.ComboBoxSorted = false;
            this.lcgState.ComboBoxTabIndex = 1;
            this.lcgState.ComboBoxText = "";
            this.lcgState.ComboBoxValueMember = "";
            this.lcgState.ComboBoxWidth = 90;
            this.lcgState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgState.IsMandatory = true;
            this.lcgState.IsRequired = false;
            this.lcgState.LabelTabIndex = 0;
            this.lcgState.LabelText = "State:";
            this.lcgState.LabelWidth = 35;
            this.lcgState.Location = new System.Drawing.Point(276, 252);
            this.lcgState.Name = "lcgState";
            this.lcgState.Size = new System.Drawing.Size(90, 37);
            this.lcgState.TabIndex = 90;
            this.lcgState.Tag = "lcgStateTax";
            this.lcgState.ViewEnabled = false;
            this.lcgState.CmbBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedValueChangedHandler(this.lcgState_CmbBoxSelectedValueChanged);
            // 
            // ltgCompanyCity
            // 
            this.ltgCompanyCity.CurrencyDecimalDigits = 2;
            this.ltgCompanyCity.IsMandatory = true;
            this.ltgCompanyCity.IsRequired = false;
            this.ltgCompanyCity.LabelTabIndex = 0;
            this.ltgCompanyCity.LabelText = "City:";
            this.ltgCompanyCity.LabelWidth = 27;
            this.ltgCompanyCity.Location = new System.Drawing.Point(10, 252);
            this.ltgCompanyCity.Name = "ltgCompanyCity";
            this.ltgCompanyCity.Precision = ((byte)(15));
            this.ltgCompanyCity.Scale = ((byte)(5));
            this.ltgCompanyCity.Size = new System.Drawing.Size(256, 36);
            this.ltgCompanyCity.TabIndex = 80;
            this.ltgCompanyCity.Tag = "lcgCityTax";
            this.ltgCompanyCity.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompanyCity.TextBoxCausesValidation = true;
            this.ltgCompanyCity.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompanyCity.TextBoxEnabled = true;
            this.ltgCompanyCity.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompanyCity.TextBoxHeight = 20;
            this.ltgCompanyCity.TextBoxMaxLength = 50;
            this.ltgCompanyCity.TextBoxMultiline = false;
            this.ltgCompanyCity.TextBoxPasswordChar = '\0';
            this.ltgCompanyCity.TextBoxReadOnly = false;
            this.ltgCompanyCity.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCompanyCity.TextBoxTabIndex = 1;
            this.ltgCompanyCity.TextBoxText = "";
            this.ltgCompanyCity.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompanyCity.TextBoxWidth = 256;
            this.ltgCompanyCity.ViewEnabled = false;
            // 
            // ltgCompanyAdrs3
            // 
            this.ltgCompanyAdrs3.CurrencyDecimalDigits = 2;
            this.ltgCompanyAdrs3.IsMandatory = false;
            this.ltgCompanyAdrs3.IsRequired = false;
            this.ltgCompanyAdrs3.LabelTabIndex = 0;
            this.ltgCompanyAdrs3.LabelText = "Line #3:";
            this.ltgCompanyAdrs3.LabelWidth = 46;
            this.ltgCompanyAdrs3.Location = new System.Drawing.Point(10, 159);
            this.ltgCompanyAdrs3.Name = "ltgCompanyAdrs3";
            this.ltgCompanyAdrs3.Precision = ((byte)(15));
            this.ltgCompanyAdrs3.Scale = ((byte)(5));
            this.ltgCompanyAdrs3.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs3.TabIndex = 50;
            this.ltgCompanyAdrs3.Tag = "ltgCompanyAdrs3";
            this.ltgCompanyAdrs3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompanyAdrs3.TextBoxCausesValidation = true;
            this.ltgCompanyAdrs3.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompanyAdrs3.TextBoxEnabled = true;
            this.ltgCompanyAdrs3.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompanyAdrs3.TextBoxHeight = 20;
            this.ltgCompanyAdrs3.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs3.TextBoxMultiline = false;
            this.ltgCompanyAdrs3.TextBoxPasswordChar = '\0';
            this.ltgCompanyAdrs3.TextBoxReadOnly = false;
            this.ltgCompanyAdrs3.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCompanyAdrs3.TextBoxTabIndex = 1;
            this.ltgCompanyAdrs3.TextBoxText = "";
            this.ltgCompanyAdrs3.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompanyAdrs3.TextBoxWidth = 544;
            this.ltgCompanyAdrs3.ViewEnabled = false;
            // 
            // ltgCompanyAdrs2
            // 
            this.ltgCompanyAdrs2.CurrencyDecimalDigits = 2;
            this.ltgCompanyAdrs2.IsMandatory = false;
            this.ltgCompanyAdrs2.IsRequired = false;
            this.ltgCompanyAdrs2.LabelTabIndex = 0;
            this.ltgCompanyAdrs2.LabelText = "Line #2:";
            this.ltgCompanyAdrs2.LabelWidth = 46;
            this.ltgCompanyAdrs2.Location = new System.Drawing.Point(10, 113);
            this.ltgCompanyAdrs2.Name = "ltgCompanyAdrs2";
            this.ltgCompanyAdrs2.Precision = ((byte)(15));
            this.ltgCompanyAdrs2.Scale = ((byte)(5));
            this.ltgCompanyAdrs2.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs2.TabIndex = 40;
            this.ltgCompanyAdrs2.Tag = "ltgCompanyAdrs2";
            this.ltgCompanyAdrs2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompanyAdrs2.TextBoxCausesValidation = true;
            this.ltgCompanyAdrs2.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompanyAdrs2.TextBoxEnabled = true;
            this.ltgCompanyAdrs2.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompanyAdrs2.TextBoxHeight = 20;
            this.ltgCompanyAdrs2.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs2.TextBoxMultiline = false;
            this.ltgCompanyAdrs2.TextBoxPasswordChar = '\0';
            this.ltgCompanyAdrs2.TextBoxReadOnly = false;
            this.ltgCompanyAdrs2.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCompanyAdrs2.TextBoxTabIndex = 1;
            this.ltgCompanyAdrs2.TextBoxText = "";
            this.ltgCompanyAdrs2.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompanyAdrs2.TextBoxWidth = 544;
            this.ltgCompanyAdrs2.ViewEnabled = false;
            // 
            // ltgCompanyAdrs1
            // 
            this.ltgCompanyAdrs1.CurrencyDecimalDigits = 2;
            this.ltgCompanyAdrs1.IsMandatory = true;
            this.ltgCompanyAdrs1.IsRequired = false;
            this.ltgCompanyAdrs1.LabelTabIndex = 0;
            this.ltgCompanyAdrs1.LabelText = "Street:";
            this.ltgCompanyAdrs1.LabelWidth = 38;
            this.ltgCompanyAdrs1.Location = new System.Drawing.Point(10, 67);
            this.ltgCompanyAdrs1.Name = "ltgCompanyAdrs1";
            this.ltgCompanyAdrs1.Precision = ((byte)(15));
            this.ltgCompanyAdrs1.Scale = ((byte)(5));
            this.ltgCompanyAdrs1.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs1.TabIndex = 30;
            this.ltgCompanyAdrs1.Tag = "ltgCompanyAdrs1";
            this.ltgCompanyAdrs1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCompanyAdrs1.TextBoxCausesValidation = true;
            this.ltgCompanyAdrs1.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCompanyAdrs1.TextBoxEnabled = true;
            this.ltgCompanyAdrs1.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCompanyAdrs1.TextBoxHeight = 20;
            this.ltgCompanyAdrs1.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs1.TextBoxMultiline = false;
            this.ltgCompanyAdrs1.TextBoxPasswordChar = '\0';
            this.ltgCompanyAdrs1.TextBoxReadOnly = false;
            this.ltgCompanyAdrs1.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCompanyAdrs1.TextBoxTabIndex = 1;
            this.ltgCompanyAdrs1.TextBoxText = "";
            this.ltgCompanyAdrs1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCompanyAdrs1.TextBoxWidth = 544;
            this.ltgCompanyAdrs1.ViewEnabled = false;
            // 
            // lcgType
            // 
            this.lcgType.ComboBoxCausesValidation = true;
            this.lcgType.ComboBoxDataSource = null;
            this.lcgType.ComboBoxDisplayMember = "";
            this.lcgType.ComboBoxEnabled = true;
            this.lcgType.ComboBoxItemHeight = 13;
            this.lcgType.ComboBoxMaxDropDownItems = 8;
            this.lcgType.ComboBoxMaxLength = 0;
            this.lcgType.ComboBoxSelectedIndex = -1;
            this.lcgType.ComboBoxSelectedItem = null;
            this.lcgType.ComboBoxSelectedText = "";
            this.lcgType.ComboBoxSelectedValue = null;
            this.lcgType.ComboBoxSorted = false;
            this.lcgType.ComboBoxTabIndex = 1;
            this.lcgType.ComboBoxText = "";
            this.lcgType.ComboBoxValueMember = "";
            this.lcgType.ComboBoxWidth = 278;
            this.lcgType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgType.Enabled = false;
            this.lcgType.IsMandatory = false;
            this.lcgType.IsRequired = false;
            this.lcgType.LabelTabIndex = 0;
            this.lcgType.LabelText = "Type:";
            this.lcgType.LabelWidth = 34;
            this.lcgType.Location = new System.Drawing.Point(276, 20);
            this.lcgType.Name = "lcgType";
            this.lcgType.Size = new System.Drawing.Size(278, 37);
            this.lcgType.TabIndex = 20;
            this.lcgType.Tag = "lcgGLCodeTypeID";
            this.lcgType.ViewEnabled = false;
            // 
            // ltgName
            // 
            this.ltgName.CurrencyDecimalDigits = 2;
            this.ltgName.IsMandatory = false;
            this.ltgName.IsRequired = false;
            this.ltgName.LabelTabIndex = 0;
            this.ltgName.LabelText = "Name:";
            this.ltgName.LabelWidth = 38;
            this.ltgName.Location = new System.Drawing.Point(10, 20);
            this.ltgName.Name = "ltgName";
            this.ltgName.Precision = ((byte)(15));
            this.ltgName.Scale = ((byte)(5));
            this.ltgName.Size = new System.Drawing.Size(256, 36);
            this.ltgName.TabIndex = 10;
            this.ltgName.Tag = "ltgName";
            this.ltgName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgName.TextBoxCausesValidation = true;
            this.ltgName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgName.TextBoxEnabled = true;
            this.ltgName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgName.TextBoxHeight = 20;
            this.ltgName.TextBoxMaxLength = 25;
            this.ltgName.TextBoxMultiline = false;
            this.ltgName.TextBoxPasswordChar = '\0';
            this.ltgName.TextBoxReadOnly = false;
            this.ltgName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgName.TextBoxTabIndex = 1;
            this.ltgName.TextBoxText = "";
            this.ltgName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgName.TextBoxWidth = 256;
            this.ltgName.ViewEnabled = false;
            // 
            // ocgOkCancel
            // 
            this.ocgOkCancel.CancelBtnCausesValidation = true;
            this.ocgOkCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.CancelBtnEnabled = true;
            this.ocgOkCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOkCancel.CancelBtnText = "Cancel";
            this.ocgOkCancel.CancelBtnVisible = true;
            this.ocgOkCancel.Location = new System.Drawing.Point(419, 349);
            this.ocgOkCancel.Name = "ocgOkCancel";
            this.ocgOkCancel.OKBtnCausesValidation = true;
            this.ocgOkCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOkCancel.OKBtnEnabled = false;
            this.ocgOkCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOkCancel.OKBtnText = "OK";
            this.ocgOkCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOkCancel.TabIndex = 120;
            this.ocgOkCancel.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgOkCancel_OKClicked);
            this.ocgOkCancel.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.ocgOkCancel_CancelClicked);
            // 
            // errFormErrors
            // 
            this.errFormErrors.ContainerControl = this;
            this.errFormErrors.Icon = ((System.Drawing.Icon)(resources.GetObject("errFormErrors.Icon")));
            // 
            // SetupAddress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(585, 379);
            this.Controls.Add(this.ocgOkCancel);
            this.Controls.Add(this.grpAddressDetails);
            this.Name = "SetupAddress";
            this.Tag = "SetupAddress";
            this.Text = "Setup Address";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SetupAddress_Closing);
            this.Load += new System.EventHandler(this.SetupAddress_Load);
            this.grpAddressDetails.ResumeLayout(false);
            this.grpAddressDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errFormErrors)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion       
        #endregion
        
        #region Form Events
        private void ocgOkCancel_CancelClicked()
        {
            // SetupAddress_Closing applies the same check on every close. The entity is
            // cleared only for a Cancel result. The OK handler sets DialogResult.OK before closing
            // so the saved entity survives.
            if (DialogResult == DialogResult.Cancel)
                ELDATOProperty = null;
            Close();
        }

        /// <summary>
        /// Any exception from the steps below is reported in a message box, and the form stays open
        /// with whatever was filled so far.
        /// </summary>
        private void SetupAddress_Load(object sender, EventArgs e)
        {
            try
            {
                // Casing is switched before LoadCompanyDetails writes values into the boxes.
                DisplayTextInUpperCase();
                // ELDATOProperty must already hold a NordabexSetupAddress, and CountryCountyState
                // must be set before Load. LoadCompanyDetails reads the Country and County tables,
                // and the country handler reads CountryState.
                objSetupAddress = (NORDABEX.UMS.ELDATO.Company.NordabexSetupAddress)ELDATOProperty;
                //Call the function LoadCompanyDetails to set LoadCompanyDetails and Country county state records
                LoadCompanyDetails();
                Globalization.GetCaptions(this);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Form), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the OK button and SaveToDB. A validation failure leaves the form open with its
        /// data intact.
        /// </summary>
        private void ocgOkCancel_OKClicked()
        {
            try
            {
                // The four mandatory checks must run before SaveCompanyDetails, which dereferences
                // the country and state selections.
                ValidateData();
                if (objValidator.ValidationStatus)
                {
                    SaveCompanyDetails();
                    //Call the method CloneFormToEntity of the class Formatter to sync the changes made in the FormSetupAddress to the NordabexSetupAddress
                    objFormatter.CloneFormToEntity(this, objFormSetupAddress, objSetupAddress);
                    // The entity and DialogResult.OK must be set before Close. The Closing handler
                    // clears ELDATOProperty for any other result.
                    ELDATOProperty = objSetupAddress;
                    DialogResult = DialogResult.OK;
                    // Clears the inherited changed flag before Close runs.
                    blnTextChanged = false;
                    Close();
                }
                else
                {
                    // Nothing is saved or cloned on this path, so ELDATOProperty keeps its earlier
                    // value.
                    MessageBox.Show(this, CustomMessage.Get(ErrorType.Validation), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, CustomMessage.Get(fex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Exceptions from SaveCompanyDetails land here, for example when a combo has no
                // selection and its null SelectedValue is converted to a string.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion



        #region User Defined Functions
        /// <summary>
        /// This method is used to validate data that are displayed on the form
        /// </summary>
        void ValidateData()
        {
            // Bound to errFormErrors, so each run starts from a fresh validation status.
            objValidator = new Validator(errFormErrors);
            objValidator.IsValid(ltgCompanyAdrs1, ValidMethods.IsMandatory);
            objValidator.IsValid(lcgCountry, ValidMethods.IsMandatory);
            objValidator.IsValid(lcgState, ValidMethods.IsMandatory);
            objValidator.IsValid(ltgCompanyCity, ValidMethods.IsMandatory);
        }

        /// <summary>
        /// This method is used to save the company details
        /// </summary>
        void SaveCompanyDetails()
        {
            //Save the values of the controls to objFormSetupAddress
            objFormSetupAddress.FormMode = objSetupAddress.FormMode.ToString();
            // The Name box is disabled at load, so this echoes the loaded company name.
            objFormSetupAddress.Company = ltgName.TextBoxText;
            objFormSetupAddress.CompanyAdrs1 = ltgCompanyAdrs1.TextBoxText;
            objFormSetupAddress.CompanyAdrs2 = ltgCompanyAdrs2.TextBoxText;
            objFormSetupAddress.CompanyAdrs3 = ltgCompanyAdrs3.TextBoxText;

            // Throws if no country is selected; validation checks that country is mandatory first.
            objFormSetupAddress.CountryID = lcgCountry.ComboBoxSelectedValue.ToString();
            // Finds the row by ID and takes the name from column 2, while the combo displays
            // column 1. For CountryID "5" the filter is CountryID = '5' and the first match is
            // used. With no match, indexing [0] throws.
            DataRow[] drCountryID = dsConStatCouList.Tables["Country"].Select("CountryID = '" + objFormSetupAddress.CountryID + "'");
            objFormSetupAddress.CountryName = drCountryID[0][2].ToString();
            objFormSetupAddress.CompanyZip = ltgCompanyZip.TextBoxText;
            objFormSetupAddress.CompanyCity = ltgCompanyCity.TextBoxText;
            objFormSetupAddress.StateID = lcgState.ComboBoxSelectedValue.ToString();
            // StateName is the combo's displayed text, which the country handler binds to
            // StateAbv.
            objFormSetupAddress.StateName = lcgState.ComboBoxText;

            // County is not mandatory. After a state change the selection is the blank -1 row, so
            // this yields "-1" rather than null.
            objFormSetupAddress.CountyID = lcgCounty.ComboBoxSelectedValue.ToString();
            DataRow[] drCountyID = dsConStatCouList.Tables["County"].Select("CountyID = '" + objFormSetupAddress.CountyID + "'");
            // The blank -1 row inserted at load sets only columns 0 and 1, so selecting it gives
            // the DBNull in column 2, which becomes an empty string.
            objFormSetupAddress.CountyName = drCountyID[0][2].ToString();
        }

        /// <summary>
        /// This method is used to load the form with required details
        /// </summary>
        void LoadCompanyDetails()
        {
            try
            {
                // The name is never editable here, in any form mode.
                ltgName.TextBoxEnabled = false;
                // Text boxes are filled only in Edit or View mode; other modes start with empty
                // boxes.
                if (objSetupAddress.FormMode.Equals(NordabexBaseForm.FormModes.Edit) || objSetupAddress.FormMode.Equals(NordabexBaseForm.FormModes.View))
                {
                    ltgName.TextBoxText = objSetupAddress.Company;
                    ltgCompanyAdrs1.TextBoxText = objSetupAddress.CompanyAdrs1;
                    ltgCompanyAdrs2.TextBoxText = objSetupAddress.CompanyAdrs2;
                    ltgCompanyAdrs3.TextBoxText = objSetupAddress.CompanyAdrs3;
                    ltgCompanyZip.TextBoxText = objSetupAddress.CompanyZip;
                    ltgCompanyCity.TextBoxText = objSetupAddress.CompanyCity;
                }

                DataTable CountryDT = dsConStatCouList.Tables["Country"];
                // Column 0 is the value and column 1 the display text. The country handler filters
                // states by that display text, so it must match CountryState.CountryAbv.
                lcgCountry.ComboBoxDataSource = CountryDT.DefaultView;
                lcgCountry.ComboBoxDisplayMember = CountryDT.Columns[1].ToString();
                lcgCountry.ComboBoxValueMember = CountryDT.Columns[0].ToString();
                // A CountryID of 0 means no stored country, so the combo keeps its default
                // selection.
                if (objSetupAddress.CountryID != 0)
                {
                    lcgCountry.ComboBoxSelectedValue = objSetupAddress.CountryID;
                }
                DataTable CountyDT = dsConStatCouList.Tables["County"];
                // Checks for an existing -1 row so that reopening the form with the same DataSet
                // adds only one blank row. On the first load the row is inserted at index 0; on
                // later loads the scan finds it and skips the insert.
                bool flagCounty = true;
                for (int intCount = 0; intCount < CountyDT.Rows.Count; intCount++)
                {
                    if (CountyDT.Rows[intCount][0].ToString() == "-1")
                    {
                        flagCounty = false;
                        break;
                    }
                }
                if (flagCounty)
                {
                    DataRow drCountyNull = CountyDT.NewRow();
                    drCountyNull[0] = -1;
                    drCountyNull[1] = "";
                    CountyDT.Rows.InsertAt(drCountyNull, 0);
                    // Commits the inserted row so it is not left marked as Added in the shared
                    // DataSet.
                    CountyDT.AcceptChanges();
                }
                // Binds a copy at first, but any state selection rebinds the combo to the shared
                // table's DefaultView.
                lcgCounty.ComboBoxDataSource = CountyDT.Copy();
                lcgCounty.ComboBoxDisplayMember = CountyDT.Columns[1].ToString();
                lcgCounty.ComboBoxValueMember = CountyDT.Columns[0].ToString();
                if (objSetupAddress.FormMode.Equals(NordabexBaseForm.FormModes.View))
                {
                    lcgCounty.ComboBoxSelectedValue = objSetupAddress.CountyID;
                }
                if (objSetupAddress.CountyID != 0)
                {
                    lcgCounty.ComboBoxSelectedValue = objSetupAddress.CountyID;
                }
                else 
                {
                    // A CountyID of 0 leaves the county combo with no selection.
                    lcgCounty.ComboBoxSelectedIndex = -1;
                }
                // Selecting a state raises lcgState_CmbBoxSelectedValueChanged. That handler
                // refilters counties and resets the county selection to -1, so the stored county
                // is applied again afterwards.
                if (objSetupAddress.StateID != 0)
                {
                    // If a county is stored, the block reapplies it after this line, because the
                    // state handler resets the county to -1.
                    lcgState.ComboBoxSelectedValue = objSetupAddress.StateID;
                    if (objSetupAddress.CountyID != 0)
                        lcgCounty.ComboBoxSelectedValue = objSetupAddress.CountyID;
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Form), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion



        #region Property Implementations By User
        /// <summary>
        /// Must be set before the form loads. The code reads these columns: Country (CountryID,
        /// column 1 display, column 2 name), County (CountyID, CountyAbv, StateAbv, column 2 name)
        /// and CountryState (CountryAbv, StateAbv, StateID).
        /// </summary>
        public DataSet CountryCountyState
        {
            get { return dsConStatCouList; }
            set { dsConStatCouList = value; }
        }
        #endregion



        #region User Defined Functions
        protected override void SaveToDB()
        {
            try
            {
                // The result stays open here; the OK handler sets OK only once validation passes,
                // so the Closing handler keeps the entity.
                DialogResult = DialogResult.None;
                // Routes the save through the OK handler, so validation, cloning and closing
                // follow the same path. That handler catches its own exceptions.
                ocgOkCancel_OKClicked();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Save), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion      

        private void lcgCountry_CmbBoxSelectedIndexChanged()
        {
            try
            {
                // This is the table's shared DefaultView, so the sort and filter persist on the
                // DataSet after the form closes.
                DataView dvState = dsConStatCouList.Tables["CountryState"].DefaultView;
                dvState.Sort = "StateAbv ASC";
                // Filters states by the country's displayed text. For a country shown as "US" the
                // filter is CountryAbv ='US'.
                dvState.RowFilter = "CountryAbv ='" + lcgCountry.ComboBoxText + "'";
                // Binds the inner combo directly: StateAbv is displayed and StateID is the value,
                // which LoadCompanyDetails and the zip lookup select by.
                lcgState.NordabexComboBox.DataSource = dvState;
                lcgState.NordabexComboBox.DisplayMember = dsConStatCouList.Tables["CountryState"].Columns["StateAbv"].ToString();
                lcgState.NordabexComboBox.ValueMember = dsConStatCouList.Tables["CountryState"].Columns["StateID"].ToString();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Form), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on every close, including closes that bypass the Cancel button, so any Cancel
        /// result returns no entity to the caller.
        /// </summary>
        private void SetupAddress_Closing(object sender, CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
                ELDATOProperty = null;
        }

        private void ltgCompanyZip_TextBoxTextChanged()
        {
            blnZipCodeChanged = true;
        }

        /// <summary>
        /// Takes effect only when the global setting is on. The Name box is left alone because it
        /// is read-only here.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgCompanyAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyAdrs3.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCompanyZip.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        private void ltgCompanyZip_TextBoxLeave()
        {
            try
            {
                if (blnZipCodeChanged)
                {
                    // Looks up the zip typed for the selected country. With no country selected,
                    // Convert.ToInt32 of a null value gives 0.
                    DataTable dtZipCodeInfo = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustomerUtils => objCustomerUtils.GetZipCodeInfo(ltgCompanyZip.TextBoxText
                                                    ,        Convert.ToInt32(lcgCountry.ComboBoxSelectedValue), 1));
                    // Only the first returned row is used, and each field is applied only when its
                    // column is not DBNull.
                    if (dtZipCodeInfo != null && dtZipCodeInfo.Rows.Count > 0)
                    {
                        // The state must be set before the county, because setting it raises the
                        // state handler, which refilters the counties and resets the selection to
                        // -1.
                        if (dtZipCodeInfo.Rows[0]["StateID"] != DBNull.Value)
                            lcgState.ComboBoxSelectedValue = Convert.ToInt32(dtZipCodeInfo.Rows[0]["StateID"]);
                        if (dtZipCodeInfo.Rows[0]["City"] != DBNull.Value)
                            ltgCompanyCity.TextBoxText = dtZipCodeInfo.Rows[0]["City"].ToString();
                        if (dtZipCodeInfo.Rows[0]["CountyID"] != DBNull.Value)
                            lcgCounty.ComboBoxSelectedValue = Convert.ToInt32(dtZipCodeInfo.Rows[0]["CountyID"]);
                    }
                }
                // Cleared even when the lookup returns nothing, so leaving again without an edit
                // makes no call. If the call throws, this line is skipped and the next Leave
                // retries.
                blnZipCodeChanged = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Form), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// There is no try/catch here, so exceptions reach whatever code changed the state, such as
        /// LoadCompanyDetails or the zip Leave handler.
        /// </summary>
        private void lcgState_CmbBoxSelectedValueChanged()
        {
            DataView dvCounty = dsConStatCouList.Tables["County"].DefaultView;
            dvCounty.Sort = "CountyAbv ASC";
            // Keeps the blank -1 row next to the state's counties. For state "TX" the filter is
            // StateAbv = 'TX' OR CountyID = -1.
            dvCounty.RowFilter = "StateAbv = '" + lcgState.ComboBoxText + "' OR CountyID = -1";
            lcgCounty.ComboBoxDataSource = dvCounty;
            // Selects the blank row after every state change; callers that want a specific county
            // must set it afterwards.
            lcgCounty.ComboBoxSelectedValue = -1;
        }        
    }
}
