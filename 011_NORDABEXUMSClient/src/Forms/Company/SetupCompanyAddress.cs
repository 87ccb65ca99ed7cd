/*
 * Edits one company address held in a caller-supplied DataTable, using country, county and state
 * drop-downs filled from lookup tables fetched from the company utilities service. PreLoadData
 * loads those tables into the shared dsCompanyInfo before the form is shown. FormLoad then adds a
 * Mode column if needed and copies row 0 into the controls. Choosing a country filters the state
 * list, and leaving an edited zip field asks the customer utilities service to fill in state, city
 * and county. Save writes the controls back through AddEdit and notifies the parent form, while
 * the two lookup buttons open add dialogs and swap the refreshed list into dsCompanyInfo.
 */
using System;
using System.Data;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using EditMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupCompanyAddress : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Controls declaration
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAddressDetails;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsPrimary;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateID;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCompanyAdrs1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCompanyAdrs2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCompanyAdrs3;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCompanyCity;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCountryLookUp;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnStateLookUp;

        /// <summary>
        /// Address table from the CompanyAddress property; only its first row is read and written,
        /// and when it is null FormLoad shows nothing and AddEdit changes nothing.
        /// </summary>
        private DataTable dtb_CompanyAddress;
        private int intCompanyID;
        /// <summary>
        /// Captured once, when the form is constructed, and written to UserAltered on every save.
        /// </summary>
        private int intUserAltered = NORDABEXInit.UserIDNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCompanyZip;
        /// <summary>
        /// Holds the lookup tables named "Country", "County", "State" and "CountryState"; the name
        /// lookups and the state filter read it, and the lookup buttons replace tables in it.
        /// </summary>
        private DataSet dsCompanyInfo;
        /// <summary>
        /// Set on each zip text change and cleared on leave, so the zip service is queried only
        /// when the zip was edited since the last leave.
        /// </summary>
        private bool blnZipCodeChanged;

        #endregion Controls declaration

        #region Constructor
        public SetupCompanyAddress()
        {
            InitializeComponent();           
        }

        #endregion Constructor

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCompanyZip = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCompanyCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnCountryLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStateLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpAddressDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(420, 348);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 140;
            // 
            // grpAddressDetails
            // 
            this.grpAddressDetails.Controls.Add(this.chkIsPrimary);
            this.grpAddressDetails.Controls.Add(this.lcgCountyID);
            this.grpAddressDetails.Controls.Add(this.lcgCountryID);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyZip);
            this.grpAddressDetails.Controls.Add(this.lcgStateID);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyCity);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs3);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs2);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs1);
            this.grpAddressDetails.Controls.Add(this.lcgType);
            this.grpAddressDetails.Controls.Add(this.ltgName);
            this.grpAddressDetails.Controls.Add(this.btnCountryLookUp);
            this.grpAddressDetails.Controls.Add(this.btnStateLookUp);
            this.grpAddressDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAddressDetails.Location = new System.Drawing.Point(10, 10);
            this.grpAddressDetails.Name = "grpAddressDetails";
            this.grpAddressDetails.Size = new System.Drawing.Size(565, 323);
            this.grpAddressDetails.TabIndex = 1;
            this.grpAddressDetails.TabStop = false;
            this.grpAddressDetails.Text = "Address details";
            // 
            // chkIsPrimary
            // 
            this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPrimary.Location = new System.Drawing.Point(10, 298);
            this.chkIsPrimary.Name = "chkIsPrimary";
            this.chkIsPrimary.Size = new System.Drawing.Size(150, 15);
            this.chkIsPrimary.TabIndex = 130;
            this.chkIsPrimary.Tag = "chkPrimaryAddress";
            this.chkIsPrimary.Text = "Primary address";
            // 
            // lcgCountyID
            // 
            this.lcgCountyID.AddBlankRow = true;
            this.lcgCountyID.ComboBoxCausesValidation = true;
            this.lcgCountyID.ComboBoxDataSource = null;
            this.lcgCountyID.ComboBoxDisplayMember = "";
            this.lcgCountyID.ComboBoxEnabled = true;
            this.lcgCountyID.ComboBoxItemHeight = 13;
            this.lcgCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyID.ComboBoxMaxLength = 0;
            this.lcgCountyID.ComboBoxSelectedIndex = -1;
            this.lcgCountyID.ComboBoxSelectedItem = null;
            this.lcgCountyID.ComboBoxSelectedText = "";
            this.lcgCountyID.ComboBoxSelectedValue = null;
            this.lcgCountyID.ComboBoxSorted = false;
            this.lcgCountyID.ComboBoxTabIndex = 1;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 90;
            this.lcgCountyID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCountyID.IsMandatory = false;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelTabIndex = 0;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 42;
            this.lcgCountyID.Location = new System.Drawing.Point(406, 251);
            this.lcgCountyID.Name = "lcgCountyID";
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
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxItemHeight = 13;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 1;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 205);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 60;
            this.lcgCountryID.Tag = "lcgCountry";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // ltgCompanyZip
            // 
            this.ltgCompanyZip.Expression = "";
            this.ltgCompanyZip.IsMandatory = false;
            this.ltgCompanyZip.IsRequired = false;
            this.ltgCompanyZip.LabelTabIndex = 0;
            this.ltgCompanyZip.LabelText = "Zip:";
            this.ltgCompanyZip.LabelWidth = 23;
            this.ltgCompanyZip.Length = 0;
            this.ltgCompanyZip.Location = new System.Drawing.Point(140, 205);
            this.ltgCompanyZip.Name = "ltgCompanyZip";
            this.ltgCompanyZip.Size = new System.Drawing.Size(190, 36);
            this.ltgCompanyZip.TabIndex = 80;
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
            this.ltgCompanyZip.TextBoxWidth = 190;
            this.ltgCompanyZip.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Numeric;
            this.ltgCompanyZip.ViewEnabled = false;
            this.ltgCompanyZip.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgCompanyZip_TextBoxTextChanged);
            this.ltgCompanyZip.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgCompanyZip_TextBoxLeave);

            // 
            // lcgStateID
            // 
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxItemHeight = 13;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 1;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 90;
            this.lcgStateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 33;
            this.lcgStateID.Location = new System.Drawing.Point(276, 251);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateID.TabIndex = 100;
            this.lcgStateID.Tag = "lcgStateTax";
            this.lcgStateID.ViewEnabled = false;
            // 
            // ltgCompanyCity
            // 
            this.ltgCompanyCity.Expression = "";
            this.ltgCompanyCity.IsMandatory = true;
            this.ltgCompanyCity.IsRequired = false;
            this.ltgCompanyCity.LabelTabIndex = 0;
            this.ltgCompanyCity.LabelText = "City:";
            this.ltgCompanyCity.LabelWidth = 26;
            this.ltgCompanyCity.Length = 0;
            this.ltgCompanyCity.Location = new System.Drawing.Point(10, 251);
            this.ltgCompanyCity.Name = "ltgCompanyCity";
            this.ltgCompanyCity.Size = new System.Drawing.Size(256, 36);
            this.ltgCompanyCity.TabIndex = 90;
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
            this.ltgCompanyCity.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericSpaceAndSlash;
            this.ltgCompanyCity.ViewEnabled = false;
            // 
            // ltgCompanyAdrs3
            // 
            this.ltgCompanyAdrs3.Expression = "";
            this.ltgCompanyAdrs3.IsMandatory = false;
            this.ltgCompanyAdrs3.IsRequired = false;
            this.ltgCompanyAdrs3.LabelTabIndex = 0;
            this.ltgCompanyAdrs3.LabelText = "Line #3:";
            this.ltgCompanyAdrs3.LabelWidth = 45;
            this.ltgCompanyAdrs3.Length = 0;
            this.ltgCompanyAdrs3.Location = new System.Drawing.Point(10, 159);
            this.ltgCompanyAdrs3.Name = "ltgCompanyAdrs3";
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
            this.ltgCompanyAdrs3.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericSpaceAndSlash;
            this.ltgCompanyAdrs3.ViewEnabled = false;
            // 
            // ltgCompanyAdrs2
            // 
            this.ltgCompanyAdrs2.Expression = "";
            this.ltgCompanyAdrs2.IsMandatory = false;
            this.ltgCompanyAdrs2.IsRequired = false;
            this.ltgCompanyAdrs2.LabelTabIndex = 0;
            this.ltgCompanyAdrs2.LabelText = "Line #2:";
            this.ltgCompanyAdrs2.LabelWidth = 45;
            this.ltgCompanyAdrs2.Length = 0;
            this.ltgCompanyAdrs2.Location = new System.Drawing.Point(10, 113);
            this.ltgCompanyAdrs2.Name = "ltgCompanyAdrs2";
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
            this.ltgCompanyAdrs2.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericSpaceAndSlash;
            this.ltgCompanyAdrs2.ViewEnabled = false;
            // 
            // ltgCompanyAdrs1
            // 
            this.ltgCompanyAdrs1.Expression = "";
            this.ltgCompanyAdrs1.IsMandatory = true;
            this.ltgCompanyAdrs1.IsRequired = false;
            this.ltgCompanyAdrs1.LabelTabIndex = 0;
            this.ltgCompanyAdrs1.LabelText = "Street:";
            this.ltgCompanyAdrs1.LabelWidth = 37;
            this.ltgCompanyAdrs1.Length = 0;
            this.ltgCompanyAdrs1.Location = new System.Drawing.Point(10, 67);
            this.ltgCompanyAdrs1.Name = "ltgCompanyAdrs1";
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
            this.ltgCompanyAdrs1.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericSpaceAndSlash;
            this.ltgCompanyAdrs1.ViewEnabled = false;
            // 
            // lcgType
            // 
            this.lcgType.AddBlankRow = false;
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
            this.lcgType.IsMandatory = true;
            this.lcgType.IsRequired = false;
            this.lcgType.LabelTabIndex = 0;
            this.lcgType.LabelText = "Type:";
            this.lcgType.LabelWidth = 32;
            this.lcgType.Location = new System.Drawing.Point(276, 20);
            this.lcgType.Name = "lcgType";
            this.lcgType.Size = new System.Drawing.Size(278, 37);
            this.lcgType.TabIndex = 20;
            this.lcgType.Tag = "lcgGLCodeTypeID";
            this.lcgType.ViewEnabled = false;
            // 
            // ltgName
            // 
            this.ltgName.Expression = "";
            this.ltgName.IsMandatory = false;
            this.ltgName.IsRequired = false;
            this.ltgName.LabelTabIndex = 0;
            this.ltgName.LabelText = "Name:";
            this.ltgName.LabelWidth = 36;
            this.ltgName.Length = 0;
            this.ltgName.Location = new System.Drawing.Point(10, 20);
            this.ltgName.Name = "ltgName";
            this.ltgName.Size = new System.Drawing.Size(256, 36);
            this.ltgName.TabIndex = 10;
            this.ltgName.Tag = "ltgName";
            this.ltgName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgName.TextBoxCausesValidation = true;
            this.ltgName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgName.TextBoxEnabled = true;
            this.ltgName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgName.TextBoxHeight = 20;
            this.ltgName.TextBoxMaxLength = 32767;
            this.ltgName.TextBoxMultiline = false;
            this.ltgName.TextBoxPasswordChar = '\0';
            this.ltgName.TextBoxReadOnly = false;
            this.ltgName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgName.TextBoxTabIndex = 1;
            this.ltgName.TextBoxText = "";
            this.ltgName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgName.TextBoxWidth = 256;
            this.ltgName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericSpaceAndSlash;
            this.ltgName.ViewEnabled = false;
            // 
            // btnCountryLookUp
            // 
            this.btnCountryLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCountryLookUp.Font = NORDABEXInit.AppFont;
            this.btnCountryLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnCountryLookUp.Image = null;
            this.btnCountryLookUp.Location = new System.Drawing.Point(110, 221);
            this.btnCountryLookUp.Name = "btnCountryLookUp";
            this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnCountryLookUp.Tag = "btnLookUp";
            this.btnCountryLookUp.TabIndex = 70;
            this.btnCountryLookUp.Text = "...";
            this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
            // 
            // btnStateLookUp
            // 
            this.btnStateLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStateLookUp.Font = NORDABEXInit.AppFont;
            this.btnStateLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnStateLookUp.Image = null;
            this.btnStateLookUp.Location = new System.Drawing.Point(376, 267);
            this.btnStateLookUp.Name = "btnStateLookUp";
            this.btnStateLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnStateLookUp.Tag = "btnLookUp";
            this.btnStateLookUp.TabIndex = 110;
            this.btnStateLookUp.Text = "...";
            this.btnStateLookUp.Click += new System.EventHandler(this.btnStateLookUp_Click);
            // 
            // SetupCompanyAddress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(585, 378);
            this.Controls.Add(this.grpAddressDetails);
            this.Name = "SetupCompanyAddress";
            this.Tag = "SetupAddress";
            this.Text = "Setup Address";
            this.Controls.SetChildIndex(this.grpAddressDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpAddressDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region Base methods
        /// <summary>
        /// Loads the company and the lookup lists before the form is shown.
        /// </summary>
        public override bool PreLoadData()
        {
            // Returns true only when the lookups loaded; after any failure the error is shown and
            // false is returned.
            try
            {
                intCompanyID = NORDABEXInit.CompanyID;
                PrePopulateCombo();
                return true;
            }
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                // Facade errors show their own message, while other exceptions are formatted
                // through CustomMessage.Get.
                System.Windows.Forms.MessageBox.Show(this.Owner, onFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this.Owner, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
            return false;
        }

        private void PrePopulateCombo()
        {
            // This empty DataSet is replaced at once by the service result on the next line.
            dsCompanyInfo = new DataSet();
            // One remote call returns all the lookup tables, which are then found by name; a
            // missing table yields null for its Bind call.
            dsCompanyInfo = RemoteObjects.Invoke<ICompanyUtils, DataSet>(cu => cu.CompanyPrePopulate());
            // bind country info
            DataTable dtbCountryInfo = dsCompanyInfo.Tables["Country"];
            lcgCountryID.Bind(dtbCountryInfo, "CountryAbv", "CountryID");
            // Country starts with no selection, so the state list is not yet filtered by country.
            lcgCountryID.ComboBoxSelectedIndex = -1;
            // bind county info
            DataTable dtbCountyInfo = dsCompanyInfo.Tables["County"];
            lcgCountyID.Bind(dtbCountyInfo, "CountyAbv", "CountyID");
            // bind state info
            DataTable dtbStateInfo = dsCompanyInfo.Tables["State"];
            // State is first bound to the full State table; the country handler later rebinds it
            // to a filtered view of "CountryState".
            lcgStateID.Bind(dtbStateInfo, "StateAbv", "StateID");
        }
        /// <summary>
        /// Event to perform the save operation.
        /// </summary>
        protected override Boolean Save()
        {
            try
            {
                // Without a FormParent nothing is written and false is returned with no message.
                if (this.FormParent != null)
                {
                    // AddEdit changes the caller's table in place, so the parent sees the edit
                    // through its own reference before NotifyStateChange runs.
                    AddEdit(dtb_CompanyAddress);
                    this.FormParent.NotifyStateChange();
                    return true;
                }
            }
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
            return false;
        }

        /// <summary>
        /// Looks up the state name in "CountryState", not "State". Example: "12" builds the filter
        /// "StateID = 12", and the first match's StateName is returned. A missing table or no match
        /// gives an empty string, and a non-numeric id makes Convert.ToInt32 throw.
        /// </summary>
        private string GetStateName(string stateID)
        {
            int stID = Convert.ToInt32(stateID);
            string stateName = "";
            DataTable dtbStateInfo = dsCompanyInfo.Tables["CountryState"];
            if (dtbStateInfo != null)
            {
                DataRow[] rows = dtbStateInfo.Select("StateID = " + stID);
                if (rows.Length > 0)
                {
                    stateName = rows[0]["StateName"].ToString();
                }
            }
            return stateName;
        }

        /// <summary>
        /// Reads CountryName from the first "CountryState" row with that CountryID, because that
        /// table carries country columns on every state row. A country with no state rows therefore
        /// yields an empty string.
        /// </summary>
        private string GetCountryName(string countryID)
        {
            int countryNameID = Convert.ToInt32(countryID);
            string countryName = "";
            DataTable dtbCountryInfo = dsCompanyInfo.Tables["CountryState"];
            if (dtbCountryInfo != null)
            {
                DataRow[] rows = dtbCountryInfo.Select("CountryID = " + countryNameID);
                if (rows.Length > 0)
                {
                    countryName = rows[0]["CountryName"].ToString();
                }
            }
            return countryName;
        }

        /// <summary>
        /// Same pattern as the state lookup, but against the "County" table; an empty string means
        /// the table or the row was not found.
        /// </summary>
        private string GetCountyName(string countyID)
        {
            int county = Convert.ToInt32(countyID);
            string countyName = "";
            DataTable dtbCountyInfo = dsCompanyInfo.Tables["County"];
            if (dtbCountyInfo != null)
            {
                DataRow[] rows = dtbCountyInfo.Select("CountyID = " + county);
                if (rows.Length > 0)
                {
                    countyName = rows[0]["CountyName"].ToString();
                }
            }
            return countyName;
        }

        #region ComboBox Events
        /// <summary>
        /// Rebuilds the state list from "CountryState" rows whose CountryAbv matches the shown
        /// country text.
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // If PreLoadData failed, dsCompanyInfo is null here and the resulting exception is
                // reported by the catch below.
                DataView dvStateInfo = dsCompanyInfo.Tables["CountryState"].DefaultView;
                // DefaultView belongs to the table, so this sort and filter stay on it for any
                // later user of that view.
                dvStateInfo.Sort = "StateAbv ASC";
                // Single quotes are doubled for the RowFilter expression. Example: text O'K
                // becomes CountryAbv = 'O''K', so a quote in the text does not end the literal
                // early.
                dvStateInfo.RowFilter = "CountryAbv = '" + (lcgCountryID.ComboBoxText ?? string.Empty).Replace("'", "''") + "'";
                lcgStateID.ComboBoxDataSource = dvStateInfo;
                lcgStateID.Bind(dvStateInfo, "StateAbv", "StateID");
                // A new address gets no preselected state; in edit mode whatever Bind selects is
                // kept.
                if (this.FormMode == EditMode.ADDED)
                {
                    lcgStateID.ComboBoxSelectedIndex = -1;
                }
            }
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion Exceptions
        }
        #endregion ComboBox Events

        #region Form Events
        public override void FormLoad()
        {
            try
            {
                // Adds an Int32 Mode column that AddEdit fills with 1 or 2; the Contains check
                // avoids a duplicate-column error when the same table comes back on a later edit.
                if ((this.dtb_CompanyAddress != null) && (!this.dtb_CompanyAddress.Columns.Contains("Mode")))
                {
                    this.dtb_CompanyAddress.Columns.Add("Mode", typeof(System.Int32));
                }

                // Name, type and primary flag are locked, and this form neither fills nor saves
                // them.
                ltgName.NordabexTextBox.Enabled = false;
                lcgType.NordabexCombo.Enabled = false;
                chkIsPrimary.Enabled = false;
                DisplayCompanyAddress();
            }
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
 
        }
        #endregion Form Events

        #region Property
        public DataTable CompanyAddress
        {
            get
            {
                return dtb_CompanyAddress;
            }
            set
            {
                dtb_CompanyAddress = value;
            }
        }
        #endregion Property
        #region Add/Edit
        /// <summary>
        /// A null table is ignored. With no rows a detached new row is filled; otherwise row 0 is
        /// edited in place between BeginEdit and EndEdit.
        /// </summary>
        private void AddEdit(DataTable addressTable)
        {
            DataRow row = null;
            if (addressTable != null)
            {
                if (addressTable.Rows.Count == 0)
                {
                    row = addressTable.NewRow();
                }
                else if (addressTable.Rows.Count > 0)
                {
                    row = addressTable.Rows[0];
                    row.BeginEdit();
                }

                // With no country or state selected, SelectedValue is null and the ToString calls
                // below throw; Save catches and shows that error.
                row["CountryID"] = this.lcgCountryID.NordabexCombo.SelectedValue;
                row["CountryAbv"] = this.lcgCountryID.ComboBoxText.ToString().Trim();
                row["CountryName"] = this.GetCountryName(this.lcgCountryID.NordabexCombo.SelectedValue.ToString().Trim());
                row["StateID"] = this.lcgStateID.NordabexCombo.SelectedValue;
                row["StateName"] = this.GetStateName(this.lcgStateID.NordabexCombo.SelectedValue.ToString().Trim());
                row["StateAbv"] = this.lcgStateID.ComboBoxText.ToString().Trim();
                // County is optional: a null value or "-1" stores DBNull in CountyID, and
                // CountyName is then not assigned.
                if ((this.lcgCountyID.NordabexCombo.SelectedValue != null) && (this.lcgCountyID.NordabexCombo.SelectedValue.ToString() != "-1"))
                {
                    row["CountyID"] = this.lcgCountyID.NordabexCombo.SelectedValue;
                    row["CountyName"] = this.GetCountyName(this.lcgCountyID.NordabexCombo.SelectedValue.ToString().Trim());
                }
                else
                {
                    row["CountyID"] = System.DBNull.Value;
                }
                row["CompanyAdrs1"] = this.ltgCompanyAdrs1.NordabexTextBox.Text.ToString().Trim();
                row["CompanyAdrs2"] = this.ltgCompanyAdrs2.NordabexTextBox.Text.ToString().Trim();
                row["CompanyAdrs3"] = this.ltgCompanyAdrs3.NordabexTextBox.Text.ToString().Trim();
                row["CompanyCity"] = this.ltgCompanyCity.NordabexTextBox.Text.ToString().Trim();
                row["CompanyZip"] = this.ltgCompanyZip.NordabexTextBox.Text.ToString().Trim();
                row["UserAltered"] = intUserAltered;

                // The count is still 0 for a new row, because NewRow does not add the row to the
                // table.
                if (addressTable.Rows.Count == 0)
                {
                    row["DateAltered"] = DateTime.Now;
                    // Mode 1 marks a new address and Mode 2 an edited one; DateAltered is stamped
                    // only for new rows.
                    row["Mode"] = 1;
                    if (row.ItemArray.Length > 0)
                    {
                        // LoadDataRow copies the values into the table and, with true, accepts the
                        // changes. Without a primary key this adds a row; with one, a row with a
                        // matching key is updated.
                        addressTable.LoadDataRow(row.ItemArray, true);
                    }
                }
                else if (addressTable.Rows.Count > 0)
                {
                    row["Mode"] = 2;
                    // Commits the proposed values set since BeginEdit on the existing row.
                    row.EndEdit();
                }
            }
        }
        #endregion Add/Edit 

        #region Display Data
        private void DisplayCompanyAddress()
        {
            DataRow dr = null;
            try
            {
                // Only the first row is shown; an empty or null table leaves the controls blank.
                if (dtb_CompanyAddress != null && dtb_CompanyAddress.Rows.Count > 0)
                {
                    dr = dtb_CompanyAddress.Rows[0];
                    // Country is set before state, so when the country change refilters the state
                    // list, the saved state can then be selected from it.
                    this.lcgCountryID.NordabexCombo.SelectedValue = dr["CountryID"];
                    this.lcgStateID.NordabexCombo.SelectedValue = dr["StateID"];
                    // CountyID may be DBNull when no county was saved.
                    this.lcgCountyID.NordabexCombo.SelectedValue = dr["CountyID"];
                    this.ltgCompanyAdrs1.NordabexTextBox.Text = dr["CompanyAdrs1"].ToString();
                    this.ltgCompanyAdrs2.NordabexTextBox.Text = dr["CompanyAdrs2"].ToString();
                    this.ltgCompanyAdrs3.NordabexTextBox.Text = dr["CompanyAdrs3"].ToString();
                    this.ltgCompanyCity.NordabexTextBox.Text = dr["CompanyCity"].ToString();
                    this.ltgCompanyZip.NordabexTextBox.Text = dr["CompanyZip"].ToString();
                }  
            }
                
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }
        #endregion Display Data

         
        private void ltgCompanyZip_TextBoxTextChanged()
        {
            blnZipCodeChanged = true;
        }

        private void ltgCompanyZip_TextBoxLeave()
        {
            try
            {
                // The service gets the zip text, the selected country id (Convert.ToInt32 turns a
                // null selection into 0) and the constant 6. Only the first result row is used.
                if (blnZipCodeChanged == true)
                {
                    DataTable dtbZipcodeInfo = RemoteObjects.Invoke<ICustomerUtils, DataTable>(
                    objCustomerUtils => objCustomerUtils.GetZipCodeInfo(this.ltgCompanyZip.TextBoxText, Convert.ToInt32(this.lcgCountryID.ComboBoxSelectedValue), 6)
                   );
                    if (dtbZipcodeInfo != null && dtbZipcodeInfo.Rows.Count > 0)
                    {
                        // Each field is applied only when it is not DBNull, so values the user
                        // already entered stay when the lookup lacks them.
                        if (dtbZipcodeInfo.Rows[0]["StateID"] != System.DBNull.Value)
                        {
                            this.lcgStateID.ComboBoxSelectedValue = Convert.ToInt32(dtbZipcodeInfo.Rows[0]["StateID"]);
                        }
                        if (dtbZipcodeInfo.Rows[0]["City"] != System.DBNull.Value)
                        {
                            this.ltgCompanyCity.TextBoxText = dtbZipcodeInfo.Rows[0]["City"].ToString();
                        }
                        if (dtbZipcodeInfo.Rows[0]["CountyID"] != System.DBNull.Value)
                        {
                            this.lcgCountyID.ComboBoxSelectedValue = Convert.ToInt32(dtbZipcodeInfo.Rows[0]["CountyID"]);
                        }
                    }
                }
                // Reached only without an exception; after a failed call the flag stays set, so
                // the next leave retries the lookup.
                blnZipCodeChanged = false;
            }  
            #region Exceptions
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion exceptions
        }
        #region Buttons Events

        private void btnCountryLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog even when it closes with an error.
                using (EditCountry countryAdd = new EditCountry())
                {
                    countryAdd.FormParent = this;
                    countryAdd.FormMode = EditMode.ADDED;
                    if (countryAdd.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbCountryInfo = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                        objCodeLibrary => objCodeLibrary.ListCountries()
                       );
                        // Renamed so it replaces the "Country" table that PrePopulateCombo read.
                        // The old table is removed first, because adding a second table with the
                        // same name throws.
                        dtbCountryInfo.TableName = "Country";
                        if (dsCompanyInfo.Tables.Contains("Country"))
                        {
                            dsCompanyInfo.Tables.Remove("Country");
                        }
                        dsCompanyInfo.Tables.Add(dtbCountryInfo);
                        lcgCountryID.Bind(dtbCountryInfo, "CountryAbv", "CountryID");
                        // Selects the country just created, read from the closed dialog's
                        // CountryID.
                        lcgCountryID.ComboBoxSelectedValue = countryAdd.CountryID;
                        NotifyStateChange();
                    }
                }
            }
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion exceptions
        }

        private void btnStateLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState stateAdd = new EditState())
                {
                    // The new state is tied to the current country; with no country selected,
                    // Convert.ToInt32 of null passes 0.
                    stateAdd.CountryID = Convert.ToInt32(this.lcgCountryID.ComboBoxSelectedValue);
                    stateAdd.FormParent = this;
                    stateAdd.FormMode = EditMode.ADDED;
                    if (stateAdd.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbStateInfo = RemoteObjects.Invoke<ICodeLibrary, DataTable>(
                                         objCodeLibrary => objCodeLibrary.ListStates()
                                         );
                        // Stored as "CountryState" because the state filter and the name lookups
                        // read that table, not "State".
                        dtbStateInfo.TableName = "CountryState";
                        if (dsCompanyInfo.Tables.Contains("CountryState"))
                        {
                            dsCompanyInfo.Tables.Remove("CountryState");
                        }
                        dsCompanyInfo.Tables.Add(dtbStateInfo);
                        lcgStateID.Bind(dtbStateInfo, "StateAbv", "StateID");
                        // Re-runs the country handler so the new table's default view is filtered
                        // by the current country. The new state is selected only afterwards,
                        // because in add mode the handler clears the selection.
                        lcgCountryID_ComboBoxSelectedIndexChanged();
                        lcgStateID.ComboBoxSelectedValue = stateAdd.StateID;
                        NotifyStateChange();
                    }
                }
            }
            #region Exceptions
            catch (FacadeException onFacadeException)
            {
                System.Windows.Forms.MessageBox.Show(this, onFacadeException.Message, this.Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oException, ErrorType.Actual), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion exceptions
        }

        #endregion Buttons Events

        #endregion Base methods 
    }
}
