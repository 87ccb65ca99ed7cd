/*
 * Wizard page that shows the customer's primary address for the final bill, lets the user edit it,
 * and writes it into row 0 of the wizard's shared "CustomerAddress" table. Each activation sets
 * text casing, loads the lookup tables once through one remote call, and fetches and binds the
 * address only while WizardSource has no such table. Country and state choices refilter the state
 * and county combos through DataView row filters, and the lookup buttons add new codes through
 * edit dialogs. Next may certify the address and stay on this page if that fails. Back and Next
 * copy the controls into the row, folding building and unit numbers into an address line.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    using NordabexAddWizard = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm;

    /// <summary>
    /// Fields keep the lookup tables, the load flag and the requirement flags across activations of
    /// the same instance.
    /// </summary>
    public class FBWFinalBillAdrs : WizardPage
    { 
        #region Data
        /// <summary>
        /// Opens EditCountry to add a country; the constructor sets its minimum permission to Edit.
        /// </summary>
        private NordabexButtonBase btnShowCountryList;
        /// <summary>
        /// Opens EditState for the selected country; the constructor sets its minimum permission to
        /// Edit.
        /// </summary>
        private NordabexButtonBase btnShowStateList;
        private DataSet dsCustomerInfo = new DataSet();
        private NordabexLblStrTxtGrp ltgUnitNo;
        private NordabexLblStrTxtGrp ltgBuildingNo;
        private ErrorProvider eprValidator;
        private NordabexLblStrTxtGrp ltgCustomerAdrs1;
        private NordabexLblComboGrp lcgAdrsTypeID;
        private NordabexLblStrTxtGrp ltgCustomerAdrs2;
        private NordabexLblStrTxtGrp ltgCustomerAdrs3;
        private NordabexLblStrTxtGrp ltgCustomerAdrs4;
        private NordabexLblComboGrp lcgCountryID;
        private NordabexLblComboGrp lcgStateID;
        private NordabexLblComboGrp lcgCountyID;
        private NordabexLblStrTxtGrp ltgZIPCode;
        private NordabexLblStrTxtGrp ltgCustomerCity;
        private NordabexButtonBase btnCountyLookUp;
        private NordabexButtonBase btnPreviewAddress;
        private DataSet dsCust = new DataSet();
        /// <summary>
        /// Primary-address rows copied from the customer's address list; once added to WizardSource
        /// as "CustomerAddress", its row 0 is the row that commits, certification and the lookup
        /// dialogs write to.
        /// </summary>
        private DataTable dtbAddress = new DataTable();
        /// <summary>
        /// True only after PrePopulateCombo has bound every lookup; a failed load leaves it false
        /// so the next activation tries again.
        /// </summary>
        private bool blIsPrepopulatedCombo;
        /// <summary>
        /// Address-type lookup from the prepopulate data set; lcgAdrsTypeID shows AdrsType and
        /// stores AdrsTypeID.
        /// </summary>
        private DataTable dtbAddrType;
        private DataTable dtbCountry;
        /// <summary>
        /// Requirement flags read from the first primary address row in ListCustomerAddress; each
        /// one is copied into IsMandatory and IsRequired of its control.
        /// </summary>
        private bool blnRequireAddressLine2;
        private bool blnRequireAddressLine3;
        private bool blnRequireAddressLine4;
        private bool blnRequireState;
        private bool blnRequireCounty;
        /// <summary>
        /// State lookup. Its DefaultView carries the country filter, adding a state replaces it
        /// with a fresh unfiltered list, and CertifyAddress hands a Copy of it to
        /// SingleAddressCorrection.
        /// </summary>
        private DataTable dtbState;
        /// <summary>
        /// Same DataTable instance as dtbStateCounty, so the placeholder row inserted there is in
        /// this table too.
        /// </summary>
        private DataTable dtbCounty;
        /// <summary>
        /// County lookup that the state handlers narrow by state; PrePopulateCombo gives it a
        /// placeholder row at index 0.
        /// </summary>
        private DataTable dtbStateCounty;
        #endregion
        #region Constructor
        public FBWFinalBillAdrs()
        {
            InitializeComponent();
            // These settings follow InitializeComponent because the buttons are only created
            // there; before it the fields are null.
            btnCountyLookUp.ActivityForm = UMSActivity.KeyUp;
            btnShowCountryList.ActivityForm = UMSActivity.KeyDown;
            btnShowStateList.ActivityForm = UMSActivity.KeyDown;
            btnCountyLookUp.MinPermission = AccessPermission.Edit;
            btnShowCountryList.MinPermission = AccessPermission.Edit;
            btnShowStateList.MinPermission = AccessPermission.Edit;
        }
        #endregion

        #region InitializeComponent and Dispose
        /// <summary>
        /// Container created in InitializeComponent; eprValidator is constructed with it as its
        /// owner.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ltgCustomerAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgAdrsTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCustomerAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustomerAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustomerAdrs4 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnShowCountryList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnShowStateList = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgZIPCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustomerCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgUnitNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBuildingNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnCountyLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.eprValidator = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidator)).BeginInit();
            this.btnPreviewAddress = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // ltgCustomerAdrs1
            // 
            this.ltgCustomerAdrs1.IsMandatory = true;
            this.ltgCustomerAdrs1.LabelText = "Street:";
            this.ltgCustomerAdrs1.Location = new System.Drawing.Point(10, 10);
            this.ltgCustomerAdrs1.Name = "ltgCustomerAdrs1";
            this.ltgCustomerAdrs1.Size = new System.Drawing.Size(250, 36);
            this.ltgCustomerAdrs1.TabIndex = 5;
            this.ltgCustomerAdrs1.Tag = "ltgStreet";
            this.ltgCustomerAdrs1.TextBoxMaxLength = 50;
            // 
            // lcgAdrsTypeID
            // 
            this.lcgAdrsTypeID.AddBlankRow = false;
            this.lcgAdrsTypeID.ComboBoxCausesValidation = true;
            this.lcgAdrsTypeID.ComboBoxDataSource = null;
            this.lcgAdrsTypeID.ComboBoxDescriptionMember = "";
            this.lcgAdrsTypeID.ComboBoxDisplayMember = "";
            this.lcgAdrsTypeID.ComboBoxEnabled = true;
            this.lcgAdrsTypeID.ComboBoxItemHeight = 13;
            this.lcgAdrsTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgAdrsTypeID.ComboBoxMaxLength = 0;
            this.lcgAdrsTypeID.ComboBoxSelectedIndex = -1;
            this.lcgAdrsTypeID.ComboBoxSelectedItem = null;
            this.lcgAdrsTypeID.ComboBoxSelectedText = "";
            this.lcgAdrsTypeID.ComboBoxSelectedValue = null;
            this.lcgAdrsTypeID.ComboBoxShowDescription = false;
            this.lcgAdrsTypeID.ComboBoxSorted = false;
            this.lcgAdrsTypeID.ComboBoxTabIndex = 2;
            this.lcgAdrsTypeID.ComboBoxText = "";
            this.lcgAdrsTypeID.ComboBoxValueMember = "";
            this.lcgAdrsTypeID.ComboBoxWidth = 90;
            this.lcgAdrsTypeID.IsRequired = false;
            this.lcgAdrsTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAdrsTypeID.LabelTabIndex = 0;
            this.lcgAdrsTypeID.LabelText = "Address Type";
            this.lcgAdrsTypeID.LabelWidth = 72;
            this.lcgAdrsTypeID.Location = new System.Drawing.Point(272, 10);
            this.lcgAdrsTypeID.Name = "lcgAdrsTypeID";
            this.lcgAdrsTypeID.SelectedValue = null;
            this.lcgAdrsTypeID.Size = new System.Drawing.Size(90, 37);
            this.lcgAdrsTypeID.TabIndex = 15;
            this.lcgAdrsTypeID.Tag = "lcgAddressType";
            this.lcgAdrsTypeID.ViewEnabled = false;
            // 
            // ltgCustomerAdrs2
            // 
            this.ltgCustomerAdrs2.Expression = "";
            this.ltgCustomerAdrs2.IsMandatory = false;
            this.ltgCustomerAdrs2.IsRequired = false;
            this.ltgCustomerAdrs2.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgCustomerAdrs2.LabelTabIndex = 20;
            this.ltgCustomerAdrs2.LabelText = "Line No. 2:";
            this.ltgCustomerAdrs2.Location = new System.Drawing.Point(10, 56);
            this.ltgCustomerAdrs2.Name = "ltgCustomerAdrs2";
            this.ltgCustomerAdrs2.Size = new System.Drawing.Size(250, 36);
            this.ltgCustomerAdrs2.TabIndex = 20;
            this.ltgCustomerAdrs2.Tag = "ltgCompanyAdrs2";
            this.ltgCustomerAdrs2.TextBoxMaxLength = 50;
            this.ltgCustomerAdrs2.TextBoxMultiline = false;
            this.ltgCustomerAdrs2.TextBoxPasswordChar = '\0';
            this.ltgCustomerAdrs2.TextBoxReadOnly = false;
            this.ltgCustomerAdrs2.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerAdrs2.TextBoxTabIndex = 20;
            this.ltgCustomerAdrs2.TextBoxText = "";
            this.ltgCustomerAdrs2.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerAdrs2.TextBoxWidth = 249;
            this.ltgCustomerAdrs2.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgCustomerAdrs2.ViewEnabled = false;
            // 
            // ltgCustomerAdrs3
            // 
            this.ltgCustomerAdrs3.Expression = "";
            this.ltgCustomerAdrs3.IsMandatory = false;
            this.ltgCustomerAdrs3.IsRequired = false;
            this.ltgCustomerAdrs3.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgCustomerAdrs3.LabelTabIndex = 30;
            this.ltgCustomerAdrs3.LabelText = "Line No. 3:";
            this.ltgCustomerAdrs3.Location = new System.Drawing.Point(10, 104);
            this.ltgCustomerAdrs3.Name = "ltgCustomerAdrs3";
            this.ltgCustomerAdrs3.Size = new System.Drawing.Size(250, 36);
            this.ltgCustomerAdrs3.TabIndex = 30;
            this.ltgCustomerAdrs3.Tag = "ltgCompanyAdrs3";
            this.ltgCustomerAdrs3.TextBoxMaxLength = 50;
            this.ltgCustomerAdrs3.TextBoxMultiline = false;
            this.ltgCustomerAdrs3.TextBoxPasswordChar = '\0';
            this.ltgCustomerAdrs3.TextBoxReadOnly = false;
            this.ltgCustomerAdrs3.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerAdrs3.TextBoxTabIndex = 30;
            this.ltgCustomerAdrs3.TextBoxText = "";
            this.ltgCustomerAdrs3.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerAdrs3.TextBoxWidth = 249;
            this.ltgCustomerAdrs3.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgCustomerAdrs3.ViewEnabled = false;
            // 
            // ltgCustomerAdrs4
            // 
            this.ltgCustomerAdrs4.Expression = "";
            this.ltgCustomerAdrs4.IsMandatory = false;
            this.ltgCustomerAdrs4.IsRequired = false;
            this.ltgCustomerAdrs4.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgCustomerAdrs4.LabelTabIndex = 35;
            this.ltgCustomerAdrs4.LabelText = "Line No. 4:";
            this.ltgCustomerAdrs4.LabelWidth = 59;
            this.ltgCustomerAdrs4.Length = 0;
            this.ltgCustomerAdrs4.Location = new System.Drawing.Point(10, 152);
            this.ltgCustomerAdrs4.Name = "ltgCustomerAdrs4";
            this.ltgCustomerAdrs4.Size = new System.Drawing.Size(250, 36);
            this.ltgCustomerAdrs4.TabIndex = 35;
            this.ltgCustomerAdrs4.Tag = "ltgCompanyAdrs4";
            this.ltgCustomerAdrs4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustomerAdrs4.TextBoxCausesValidation = true;
            this.ltgCustomerAdrs4.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustomerAdrs4.TextBoxEnabled = true;
            this.ltgCustomerAdrs4.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustomerAdrs4.TextBoxHeight = 20;
            this.ltgCustomerAdrs4.TextBoxMaxLength = 50;
            this.ltgCustomerAdrs4.TextBoxMultiline = false;
            this.ltgCustomerAdrs4.TextBoxPasswordChar = '\0';
            this.ltgCustomerAdrs4.TextBoxReadOnly = false;
            this.ltgCustomerAdrs4.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerAdrs4.TextBoxTabIndex = 35;
            this.ltgCustomerAdrs4.TextBoxText = "";
            this.ltgCustomerAdrs4.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerAdrs4.TextBoxWidth = 249;
            this.ltgCustomerAdrs4.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgCustomerAdrs4.ViewEnabled = false;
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
            this.lcgCountryID.ComboBoxTabIndex = 60;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCountryID.LabelTabIndex = 60;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 47;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 248);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 60;
            this.lcgCountryID.Tag = "lcgCountry";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // btnShowCountryList
            // 
            this.btnShowCountryList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShowCountryList.Image = null;
            this.btnShowCountryList.Location = new System.Drawing.Point(105, 262);
            this.btnShowCountryList.Name = "btnShowCountryList";
            this.btnShowCountryList.ParentElement = null;
            this.btnShowCountryList.SelectNextWhenDisabled = true;
            this.btnShowCountryList.Size = new System.Drawing.Size(24, 23);
            this.btnShowCountryList.TabIndex = 0;
            this.btnShowCountryList.Tag = "btnLookUp";
            this.btnShowCountryList.Text = "...";
            this.btnShowCountryList.Click += new System.EventHandler(this.btnShowCountryList_Click);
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
            this.lcgStateID.ComboBoxTabIndex = 52;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 90;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgStateID.LabelTabIndex = 52;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(136, 200);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(96, 37);
            this.lcgStateID.TabIndex = 52;
            this.lcgStateID.Tag = "lcgStateTax";
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.OnFBWFinalBillAdrsStateChanges);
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
            this.lcgCountyID.ComboBoxTabIndex = 62;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 90;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCountyID.LabelTabIndex = 62;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(136, 248);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyID.TabIndex = 62;
            this.lcgCountyID.Tag = "lcgCountyTax";
            this.lcgCountyID.ViewEnabled = false;
            // 
            // btnShowStateList
            // 
            this.btnShowStateList.Location = new System.Drawing.Point(230, 213);
            this.btnShowStateList.Name = "btnShowStateList";
            this.btnShowStateList.ParentElement = null;
            this.btnShowStateList.SelectNextWhenDisabled = true;
            this.btnShowStateList.Size = new System.Drawing.Size(24, 23);
            this.btnShowStateList.TabIndex = 0;
            this.btnShowStateList.Tag = "btnLookUp";
            this.btnShowStateList.Text = "...";
            this.btnShowStateList.Click += new System.EventHandler(this.btnShowStateList_Click);
            // 
            // ltgZIPCode
            // 
            this.ltgZIPCode.Expression = "";
            this.ltgZIPCode.IsMandatory = false;
            this.ltgZIPCode.IsRequired = false;
            this.ltgZIPCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgZIPCode.LabelTabIndex = 55;
            this.ltgZIPCode.LabelText = "Zip:";
            this.ltgZIPCode.LabelWidth = 23;
            this.ltgZIPCode.Length = 0;
            this.ltgZIPCode.Location = new System.Drawing.Point(272, 200);
            this.ltgZIPCode.Name = "ltgZIPCode";
            this.ltgZIPCode.Size = new System.Drawing.Size(136, 36);
            this.ltgZIPCode.TabIndex = 55;
            this.ltgZIPCode.Tag = "ltgCompanyZip";
            this.ltgZIPCode.TextBoxMaxLength = 25;
            this.ltgZIPCode.TextBoxMultiline = false;
            this.ltgZIPCode.TextBoxPasswordChar = '\0';
            this.ltgZIPCode.TextBoxReadOnly = false;
            this.ltgZIPCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgZIPCode.TextBoxTabIndex = 55;
            this.ltgZIPCode.TextBoxText = "";
            this.ltgZIPCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgZIPCode.TextBoxWidth = 1330;
            this.ltgZIPCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.StreetAdrs;
            // 
            // ltgCustomerCity
            // 
            this.ltgCustomerCity.IsMandatory = true;
            this.ltgCustomerCity.IsRequired = false;
            this.ltgCustomerCity.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgCustomerCity.LabelTabIndex = 50;
            this.ltgCustomerCity.LabelText = "City:";
            this.ltgCustomerCity.Location = new System.Drawing.Point(10, 200);
            this.ltgCustomerCity.Name = "ltgCustomerCity";
            this.ltgCustomerCity.Size = new System.Drawing.Size(115, 36);
            this.ltgCustomerCity.TabIndex = 50;
            this.ltgCustomerCity.Tag = "ltgCity";
            this.ltgCustomerCity.TextBoxMaxLength = 50;
            this.ltgCustomerCity.TextBoxMultiline = false;
            this.ltgCustomerCity.TextBoxPasswordChar = '\0';
            this.ltgCustomerCity.TextBoxReadOnly = false;
            this.ltgCustomerCity.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomerCity.TextBoxTabIndex = 50;
            this.ltgCustomerCity.TextBoxText = "";
            this.ltgCustomerCity.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomerCity.TextBoxWidth = 115;
            this.ltgCustomerCity.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgCustomerCity.ViewEnabled = false;
            // 
            // ltgUnitNo
            // 
            this.ltgUnitNo.Expression = "";
            this.ltgUnitNo.IsMandatory = false;
            this.ltgUnitNo.IsRequired = false;
            this.ltgUnitNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgUnitNo.LabelTabIndex = 35;
            this.ltgUnitNo.LabelText = "Unit No:";
            this.ltgUnitNo.Location = new System.Drawing.Point(272, 104);
            this.ltgUnitNo.Name = "ltgUnitNo";
            this.ltgUnitNo.Size = new System.Drawing.Size(136, 36);
            this.ltgUnitNo.TabIndex = 35;
            this.ltgUnitNo.Tag = "ltgUnitNo";
            this.ltgUnitNo.TextBoxMaxLength = 25;
            this.ltgUnitNo.TextBoxMultiline = false;
            this.ltgUnitNo.TextBoxPasswordChar = '\0';
            this.ltgUnitNo.TextBoxReadOnly = false;
            this.ltgUnitNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUnitNo.TextBoxTabIndex = 35;
            this.ltgUnitNo.TextBoxText = "";
            this.ltgUnitNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUnitNo.TextBoxWidth = 130;
            this.ltgUnitNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgUnitNo.ViewEnabled = false;
            // 
            // ltgBuildingNo
            // 
            this.ltgBuildingNo.Expression = "";
            this.ltgBuildingNo.IsMandatory = false;
            this.ltgBuildingNo.IsRequired = false;
            this.ltgBuildingNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgBuildingNo.LabelTabIndex = 25;
            this.ltgBuildingNo.LabelText = "Building No:";
            this.ltgBuildingNo.Location = new System.Drawing.Point(272, 56);
            this.ltgBuildingNo.Name = "ltgBuildingNo";
            this.ltgBuildingNo.Size = new System.Drawing.Size(136, 36);
            this.ltgBuildingNo.TabIndex = 25;
            this.ltgBuildingNo.Tag = "ltgBuildingNo";
            this.ltgBuildingNo.TextBoxMaxLength = 25;
            this.ltgBuildingNo.TextBoxMultiline = false;
            this.ltgBuildingNo.TextBoxPasswordChar = '\0';
            this.ltgBuildingNo.TextBoxReadOnly = false;
            this.ltgBuildingNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBuildingNo.TextBoxTabIndex = 25;
            this.ltgBuildingNo.TextBoxText = "";
            this.ltgBuildingNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBuildingNo.TextBoxWidth = 130;
            this.ltgBuildingNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.LookUpString;
            this.ltgBuildingNo.ViewEnabled = false;
            // 
            // btnCountyLookUp
            // 
            this.btnCountyLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCountyLookUp.Image = null;
            this.btnCountyLookUp.Location = new System.Drawing.Point(232, 262);
            this.btnCountyLookUp.Name = "btnCountyLookUp";
            this.btnCountyLookUp.ParentElement = null;
            this.btnCountyLookUp.SelectNextWhenDisabled = true;
            this.btnCountyLookUp.Size = new System.Drawing.Size(24, 23);
            this.btnCountyLookUp.TabIndex = 75;
            this.btnCountyLookUp.TabStop = true;
            this.btnCountyLookUp.Tag = "btnLookUp";
            this.btnCountyLookUp.Text = "...";
            this.btnCountyLookUp.Click += new System.EventHandler(this.btnCountyLookUp_Click);
            // 
            // btnPreviewAddress
            // 
            this.btnPreviewAddress.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewAddress.Enabled = true;
            this.btnPreviewAddress.Location = new System.Drawing.Point(272, 262);
            this.btnPreviewAddress.Name = "btnPreviewAddress";
            this.btnPreviewAddress.ParentElement = null;
            this.btnPreviewAddress.Size = new System.Drawing.Size(50, 24);
            this.btnPreviewAddress.Text = "Preview";
            this.btnPreviewAddress.TabIndex = 0;
            this.btnPreviewAddress.TabStop = false;
            this.btnPreviewAddress.Tag = "btnPreviewAddress";
            this.btnPreviewAddress.UseVisualStyleBackColor = false;
            this.btnPreviewAddress.Click += new System.EventHandler(this.ShowPreviewAddress);
            this.btnPreviewAddress.SetToolTip(this.btnPreviewAddress, "Preview Address Layout");
            // 
            // eprValidator
            // 
            this.eprValidator.ContainerControl = this;
            // 
            // FBWFinalBillAdrs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Location = new System.Drawing.Point(175, 75);
            this.Name = "FBWFinalBillAdrs";
            this.Size = new System.Drawing.Size(425, 328);
            this.Controls.Add(this.ltgBuildingNo);
            this.Controls.Add(this.ltgUnitNo);
            this.Controls.Add(this.ltgCustomerCity);
            this.Controls.Add(this.ltgZIPCode);
            this.Controls.Add(this.btnShowStateList);
            this.Controls.Add(this.lcgCountyID);
            this.Controls.Add(this.lcgStateID);
            this.Controls.Add(this.btnShowCountryList);
            this.Controls.Add(this.lcgCountryID);
            this.Controls.Add(this.ltgCustomerAdrs4);
            this.Controls.Add(this.ltgCustomerAdrs3);
            this.Controls.Add(this.ltgCustomerAdrs2);
            this.Controls.Add(this.lcgAdrsTypeID);
            this.Controls.Add(this.ltgCustomerAdrs1);
            this.Controls.Add(this.btnCountyLookUp);
            this.Controls.Add(this.btnPreviewAddress);
            this.Load += new System.EventHandler(this.FBWFinalBillAdrs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidator)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fixed title returned to the wizard framework for this page.
        /// </summary>
        public override string PageTitle
        {
            get { return "Address for the Final bill"; }
        }

        // Method for Converting Text To Upper Case
        private void DisplayTextInUpperCase()
        {
            // NORDABEXInit.IsTextUpperCase is a global setting; casing is only ever switched to
            // Upper here, so when the setting is off the designer values stand.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCustomerAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCustomerAdrs3.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCustomerAdrs4.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Runs on every activation, not once: casing first, then PopulateDetails, then only Cancel
        /// is passed to SetWizardButtons. It always returns true.
        /// </summary>
        public override bool OnSetActive()
        {
            DisplayTextInUpperCase();
            PopulateDetails();
            this.Wizard.SetWizardButtons(WizardButton.Cancel);

            return true;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but empty; all loading happens in OnSetActive,
        /// where the Wizard reference is used.
        /// </summary>
        private void FBWFinalBillAdrs_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Lookups are loaded before the address so the combos already hold their lists when
        /// ListCustomerAddress binds their selected IDs to the address row.
        /// </summary>
        private void PopulateDetails()
        {
            // A successful load is kept for the page's lifetime; codes added later through the
            // edit dialogs refresh single combos instead.
            if (blIsPrepopulatedCombo == false)
            {
                PrePopulateCombo();
            }

            ListCustomerAddress();
        }

        private void PrePopulateCombo()
        {
            try
            {
                DataSet dsPopulatedCust = new DataSet();
                // One remote call for the wizard's CompanyID returns a DataSet whose tables are
                // read by name below.
                dsPopulatedCust = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustomerUtils => objCustomerUtils.PrePopulateCustomer(this.Wizard.CompanyID));

                dtbAddrType = dsPopulatedCust.Tables["AddressType"];
                lcgAdrsTypeID.Bind(dtbAddrType, "AdrsType", "AdrsTypeID");

                dtbState = dsPopulatedCust.Tables["State"];
                lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");

                dtbCountry = dsPopulatedCust.Tables["Country"];
                lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");

                dtbCounty = dsPopulatedCust.Tables["County"];
                dtbStateCounty = dsPopulatedCust.Tables["County"];

                // Placeholder row at index 0 with StateID and CountyID set to -1 and no other
                // columns set. The county filters keep it through "OR CountyID = -1", and
                // OnFBWFinalBillAdrsStateChanges selects it by value -1.
                DataRow drowCounty = dtbStateCounty.NewRow();
                drowCounty["StateID"] = -1;
                drowCounty["CountyID"] = -1;
                dtbStateCounty.Rows.InsertAt(drowCounty, 0);
                // Bound with CountyName as a third column, unlike the later county rebinds, which
                // pass only CountyAbv and CountyID.
                lcgCountyID.Bind(dtbStateCounty, "CountyAbv", "CountyID", "CountyName");

                // Set last, so any exception above leaves the flag false and the whole load,
                // placeholder row included, runs again on a freshly fetched data set at the next
                // activation.
                this.blIsPrepopulatedCombo = true;
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this.Wizard, exFacade.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lcgAdrsType_ComboBoxSelectedIndexChanged()
        {
        }

        /// <summary>
        /// Opens EditCountry modally in EditAdd mode. On OK the combo is rebound to the full
        /// ListCountries result, and the new country's ID is written to row 0 of "CustomerAddress"
        /// and selected. That row must exist, or the write throws and the catch reports it.
        /// </summary>
        private void btnShowCountryList_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (EditCountry frmCountry = new EditCountry())
                {
                    // A host form of another type makes this cast throw InvalidCastException
                    // before the dialog opens.
                    frmCountry.FormParent = (NordabexBaseForm)ParentForm;
                    frmCountry.FormMode = NordabexBaseForm.FormModes.EditAdd;

                    if (frmCountry.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable country = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCountries());
                        country.TableName = "Country";

                        // Rebound with two columns only, unlike the three-column bind in
                        // PrePopulateCombo.
                        lcgCountryID.Bind(country, "CountryAbv", "CountryID");
                        Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CountryID"] = frmCountry.CountryID;
                        lcgCountryID.ComboBoxSelectedValue = frmCountry.CountryID;
                    }
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this.Wizard, exFacade.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens EditState for the selected country; Convert.ToInt32 turns a null selection into 0.
        /// </summary>
        private void btnShowStateList_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (EditState frmState = new EditState())
                {
                    frmState.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
                    frmState.FormParent = (NordabexBaseForm)ParentForm;
                    frmState.FormMode = NordabexBaseForm.FormModes.EditAdd;

                    if (frmState.ShowDialog(this) == DialogResult.OK)
                    {
                        // ListStates returns every state, not one country's, so dtbState is
                        // replaced and then refiltered.
                        dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListStates());
                        dtbState.TableName = "State";

                        lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");
                        // The country handler reapplies the country filter to the new dtbState
                        // view and refilters the counties. It can also clear the state selection,
                        // which is why the new StateID is selected only afterwards.
                        this.lcgCountryID_ComboBoxSelectedIndexChanged();

                        Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["StateID"] = frmState.StateID;
                        this.lcgStateID.ComboBoxSelectedValue = frmState.StateID;
                    }
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this.Wizard, exFacade.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fetches the address only while WizardSource has no "CustomerAddress" table, so coming
        /// back to this page keeps the committed edits instead of refetching.
        /// </summary>
        private void ListCustomerAddress()
        {
            try
            {
                if (!Wizard.WizardSource.Tables.Contains("CustomerAddress"))
                {
                    DataTable tableCustomerAddress = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListCustomerAddress(Wizard.CustomerID));

                    if (tableCustomerAddress != null && tableCustomerAddress.Rows.Count > 0)
                    {
                        // Clone copies the schema without rows. Only rows whose IsPrimary is true
                        // are imported, and the code below and every later write use the first of
                        // them.
                        dtbAddress = tableCustomerAddress.Clone();
                        DataRow[] drowPrimaryAddress = tableCustomerAddress.Select("IsPrimary = true");

                        foreach (DataRow row in drowPrimaryAddress)
                        {
                            dtbAddress.ImportRow(row);
                        }

                        dtbAddress.TableName = "CustomerAddress";
                        // The table is added even when no row is primary. The empty table then
                        // blocks refetching on later activations, and nothing is bound. A null or
                        // empty result adds nothing, so the fetch is tried again.
                        Wizard.WizardSource.Tables.Add(dtbAddress);

                        if (Wizard.WizardSource.Tables["CustomerAddress"].Rows.Count > 0)
                        {
                            // The address type is shown but cannot be changed on this page.
                            this.lcgAdrsTypeID.NordabexCombo.Enabled = false;

                            // Building and unit boxes are not bound; their text reaches the
                            // address only by being folded into the lines on commit or
                            // certification.
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], lcgAdrsTypeID);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], lcgCountryID);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], lcgStateID);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], lcgCountyID);

                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgCustomerAdrs1);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgCustomerAdrs2);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgCustomerAdrs3);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgCustomerAdrs4);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgCustomerCity);
                            DataBindingManager.SetDataBindings(Wizard.WizardSource.Tables["CustomerAddress"], ltgZIPCode);

                            // Requirements come from the first primary row. Convert.ToBoolean
                            // throws on DBNull, which skips the remaining flags and reports the
                            // error after the bindings above are already in place.
                            blnRequireAddressLine2 = Convert.ToBoolean(drowPrimaryAddress[0]["RequireAddressLine2"]);
                            ltgCustomerAdrs2.IsMandatory = blnRequireAddressLine2;
                            ltgCustomerAdrs2.IsRequired = blnRequireAddressLine2;

                            blnRequireAddressLine3 = Convert.ToBoolean(drowPrimaryAddress[0]["RequireAddressLine3"]);
                            ltgCustomerAdrs3.IsMandatory = blnRequireAddressLine3;
                            ltgCustomerAdrs3.IsRequired = blnRequireAddressLine3;

                            blnRequireAddressLine4 = Convert.ToBoolean(drowPrimaryAddress[0]["RequireAddressLine4"]);
                            ltgCustomerAdrs4.IsMandatory = blnRequireAddressLine4;
                            ltgCustomerAdrs4.IsRequired = blnRequireAddressLine4;

                            blnRequireState = Convert.ToBoolean(drowPrimaryAddress[0]["RequireState"]);
                            lcgStateID.IsMandatory = blnRequireState;
                            lcgStateID.IsRequired = blnRequireState;

                            blnRequireCounty = Convert.ToBoolean(drowPrimaryAddress[0]["RequireCounty"]);
                            lcgCountyID.IsMandatory = blnRequireCounty;
                            lcgCountyID.IsRequired = blnRequireCounty;
                        }
                    }
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this.Wizard, exFacade.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Back commits without certifying, and since the table is not refetched the edits are
        /// still there when the page is shown again.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            CommitChanges();
            return base.OnWizardBack();
        }

        /// <summary>
        /// Certification runs only when SingleAddressCorrection.CanCertify() is true. A failed
        /// certification returns this page's own name and skips CommitChanges. An exception from
        /// either call is shown, and the page then commits and moves on as if certified.
        /// </summary>
        public override string OnWizardNext()
        {
            try
            {
                if (SingleAddressCorrection.CanCertify() && !CertifyAddress())
                {
                    return "FBWFinalBillAdrs";
                }
            }
            catch (Exception exAddress)
            {
                MessageBox.Show(exAddress.Message);
            }

            CommitChanges();
            return base.OnWizardNext();
        }

        /// <summary>
        /// Copies the controls into row 0 of "CustomerAddress" and accepts changes. City and ZIP
        /// are trimmed but the address lines are not, and a null state selection becomes StateID 0.
        /// These row assignments come before building and unit numbers are appended to the text
        /// boxes.
        /// </summary>
        private void CommitChanges()
        {
            try
            {
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs1"] = this.ltgCustomerAdrs1.TextBoxText;
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs2"] = this.ltgCustomerAdrs2.TextBoxText;
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs3"] = this.ltgCustomerAdrs3.TextBoxText;
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs4"] = this.ltgCustomerAdrs4.TextBoxText;
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerCity"] = this.ltgCustomerCity.TextBoxText.Trim();
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["StateID"] = Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue);
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["ZIPCode"] = this.ltgZIPCode.TextBoxText.Trim();
                // Records the current user's ID number in the row's UserAltered column.
                Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                // Appended only when non-blank. After CertifyAddress has folded and cleared the
                // numbers, these checks find nothing. When the first address line is empty, the
                // append methods leave everything as it is.
                if (!string.IsNullOrWhiteSpace(this.ltgBuildingNo.TextBoxText))
                {
                    this.AppendBuildingNoToAdrs();
                }

                if (!string.IsNullOrWhiteSpace(this.ltgUnitNo.TextBoxText))
                {
                    this.AppendUnitNoToAdrs();
                }

                // AcceptChanges on the table and then on the data set marks all rows unchanged,
                // replacing their original-version values with the current ones.
                Wizard.WizardSource.Tables["CustomerAddress"].AcceptChanges();
                Wizard.WizardSource.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the country combo's SelectedIndexChanged and after a state is added. States are
        /// filtered on CountryAbv equal to the country combo's text and sorted by StateAbv. Quotes
        /// are doubled for the filter literal, so AB gives "CountryAbv = 'AB'" and O'K gives
        /// "CountryAbv = 'O''K'"; a null text filters on an empty string.
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // DefaultView belongs to the table, so this filter stays on dtbState after the
                // handler returns.
                DataView dvState = dtbState.DefaultView;
                dvState.Sort = "StateAbv ASC";
                dvState.RowFilter = "CountryAbv = '" + (lcgCountryID.ComboBoxText ?? string.Empty).Replace("'", "''") + "'";

                lcgStateID.Bind(dvState, "StateAbv", "StateID", "StateName");

                if (dtbStateCounty != null)
                {
                    dtbStateCounty.DefaultView.Sort = "CountyAbv ASC";
                    // Counties are filtered by the state combo's text as it stands after the state
                    // rebind, and the placeholder row is kept.
                    dtbStateCounty.DefaultView.RowFilter = "StateAbv = '" + (lcgStateID.ComboBoxText ?? string.Empty).Replace("'", "''") + "' OR CountyID = -1";
                    lcgCountyID.Bind(dtbStateCounty, "CountyAbv", "CountyID");

                    //clear state selection
                    if (this.lcgStateID.ComboBoxItems.Count > 1)
                    {
                        // With more than one state listed, the selection is cleared by value and
                        // by index; a list of at most one item is left alone.
                        lcgStateID.ComboBoxSelectedValue = -1;
                        lcgStateID.ComboBoxSelectedIndex = -1;
                    }
                }

                // In EditAdd form mode both the state and county selections are cleared, whatever
                // the item count.
                if (this.Wizard.FormMode == NordabexAddWizard.FormModes.EditAdd)
                {
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                    this.lcgCountyID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this.Wizard, exFacade.Message, this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Wizard, CustomMessage.Get(ex), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens EditCounty modally with no state given. On OK the county combo is bound to the
        /// full ListCounties table, which has no placeholder or state filter, and the new CountyID
        /// is written to row 0 and selected. The next state change binds dtbStateCounty again.
        /// </summary>
        private void btnCountyLookUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (EditCounty frmCounty = new EditCounty())
                {
                    frmCounty.FormParent = (NordabexBaseForm)ParentForm;
                    frmCounty.FormMode = NordabexBaseForm.FormModes.EditAdd;

                    if (frmCounty.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable county = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary => objCodeLibrary.ListCounties());
                        county.TableName = "County";

                        lcgCountyID.Bind(county, "CountyAbv", "CountyID");
                        Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CountyID"] = frmCounty.CountyID;
                        lcgCountyID.ComboBoxSelectedValue = frmCounty.CountyID;
                    }
                }
            }
            catch (FacadeException exFacade)
            {
                // Errors here use the page as owner and the page's own text as caption, not the
                // wizard's.
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Folds building and unit numbers into the address lines, then sends the street, second
        /// line, city, state and ZIP to SingleAddressCorrection. The third and fourth lines and the
        /// county are not sent. On success the returned values go to both the controls and row 0,
        /// and the service's result is returned.
        /// </summary>
        private bool CertifyAddress()
        {
            // Copy includes every state row, whatever the DefaultView country filter, and the
            // service uses it to look up the state abbreviation below.
            var srvmngr = new SingleAddressCorrection { States = this.dtbState.Copy() };
            this.AppendBuildingNoToAdrs();
            this.AppendUnitNoToAdrs();
            // Once folded into a line they are cleared, so another Next or CommitChanges does not
            // append them again. Without a first line nothing was folded, and they are kept.
            if (this.ltgCustomerAdrs1.NordabexTextBox.Text.Length > 0)
            {
                this.ltgBuildingNo.TextBoxText = string.Empty;
                this.ltgUnitNo.TextBoxText = string.Empty;
            }
            // Convert.ToInt32 of a null state selection gives StateID 0, and that 0 is also what
            // GetStateAbv receives.
            var addr = new Address
            {
                StreetName = this.ltgCustomerAdrs1.TextBoxText.Trim(),
                Address2 = this.ltgCustomerAdrs2.TextBoxText.Trim(),
                City = this.ltgCustomerCity.TextBoxText.Trim(),
                State = new State
                {
                    StateID = Convert.ToInt32(this.lcgStateID.NordabexCombo.SelectedValue),
                    StateAbv = srvmngr.GetStateAbv(Convert.ToInt32(this.lcgStateID.NordabexCombo.SelectedValue))
                },
                ZIPCode = this.ltgZIPCode.TextBoxText.Trim(),
                CarrierRte = string.Empty,
            };

            var retVal = srvmngr.CertifyAddress(addr);

            // On success the values in addr after the call replace the entered ones, with Address1
            // read back rather than StreetName. UnitNo is cleared in both the box and the row, and
            // the carrier route is stored.
            if (retVal)
            {
                this.ltgCustomerAdrs1.TextBoxText = addr.Address1;
                this.ltgCustomerAdrs2.TextBoxText = addr.Address2;
                this.ltgCustomerCity.TextBoxText = addr.City;
                this.lcgStateID.ComboBoxSelectedValue = addr.State.StateID;
                this.ltgZIPCode.TextBoxText = addr.ZIPCode;
                this.ltgUnitNo.TextBoxText = string.Empty;

                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CarrierRte"] = addr.CarrierRte;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs1"] = addr.Address1;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerAdrs2"] = addr.Address2;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["CustomerCity"] = addr.City;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["StateID"] = addr.State.StateID;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["ZIPCode"] = addr.ZIPCode;
                this.Wizard.WizardSource.Tables["CustomerAddress"].Rows[0]["UnitNo"] = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Append building number to address before sending it to address validator. 
        /// </summary>
        private void AppendBuildingNoToAdrs()
        {
            string strAdrs = "";

            // Acts only when the first line has text and a building or unit number is entered. The
            // lines are tried in order, and the first result of at most 50 characters (the
            // designer TextBoxMaxLength) is kept. A 46-character first line with building 12 gives
            // 46 + 6 + 2 = 54 and fails, so an empty second line becomes " BLDG 12" with a leading
            // space. If no line fits, exadrs_0030 is shown and nothing changes.
            if (this.ltgCustomerAdrs1.NordabexTextBox.Text.Length > 0)
            {
                if (this.ltgBuildingNo.NordabexTextBox.Text.Length > 0 || this.ltgUnitNo.NordabexTextBox.Text.Length > 0)
                {
                    strAdrs = AddBldgInfo(this.ltgCustomerAdrs1.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs1.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddBldgInfo(this.ltgCustomerAdrs2.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs2.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddBldgInfo(this.ltgCustomerAdrs3.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs3.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddBldgInfo(this.ltgCustomerAdrs4.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs4.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.exadrs_0030), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Appends " BLDG " and the building number when one is entered, otherwise returns adrs
        /// unchanged; "12 ELM ST" with building 4 gives "12 ELM ST BLDG 4".
        /// </summary>
        private string AddBldgInfo(string adrs)
        {
            if (this.ltgBuildingNo.NordabexTextBox.Text.Length > 0)
            {
                adrs = adrs + " BLDG " + this.ltgBuildingNo.NordabexTextBox.Text;
            }

            return adrs;
        }

        /// <summary>
        /// Append unit number to address before sending it to address validator. 
        /// </summary>
        private void AppendUnitNoToAdrs()
        {
            string strAdrs = "";

            // Same search as AppendBuildingNoToAdrs and run after it, so "12 ELM ST BLDG 4" with
            // unit 2B becomes "12 ELM ST BLDG 4 UNIT 2B". The search starts again at the first
            // line, so if the building went to a later line, a unit short enough can still land on
            // the first.
            if (this.ltgCustomerAdrs1.NordabexTextBox.Text.Length > 0)
            {
                if (this.ltgBuildingNo.NordabexTextBox.Text.Length > 0 || this.ltgUnitNo.NordabexTextBox.Text.Length > 0)
                {
                    strAdrs = AddUnitInfo(this.ltgCustomerAdrs1.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs1.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddUnitInfo(this.ltgCustomerAdrs2.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs2.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddUnitInfo(this.ltgCustomerAdrs3.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs3.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    strAdrs = AddUnitInfo(this.ltgCustomerAdrs4.NordabexTextBox.Text);
                    if (strAdrs.Length <= 50)
                    {
                        this.ltgCustomerAdrs4.NordabexTextBox.Text = strAdrs;
                        return;
                    }

                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.exadrs_0030), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Counterpart of AddBldgInfo using " UNIT "; an empty unit number returns adrs unchanged.
        /// </summary>
        private string AddUnitInfo(string adrs)
        {
            if (this.ltgUnitNo.NordabexTextBox.Text.Length > 0)
            {
                adrs = adrs + " UNIT " + this.ltgUnitNo.NordabexTextBox.Text;
            }

            return adrs;
        }

        /// <summary>
        /// Runs when the state combo's selected value changes. Counties are refiltered to rows
        /// whose StateAbv equals the state combo's text, plus the placeholder, and the selection is
        /// set to -1, the placeholder's CountyID. With no state text, only the placeholder and any
        /// county with an empty StateAbv remain.
        /// </summary>
        private void OnFBWFinalBillAdrsStateChanges()
        {
            try
            {
                if (dtbStateCounty != null)
                {
                    dtbStateCounty.DefaultView.Sort = "CountyAbv ASC";
                    dtbStateCounty.DefaultView.RowFilter = "StateAbv = '" + (lcgStateID.ComboBoxText ?? string.Empty).Replace("'", "''") + "' OR CountyID = -1";
                    lcgCountyID.Bind(dtbStateCounty, "CountyAbv", "CountyID");
                    this.lcgCountyID.ComboBoxSelectedValue = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region Events

        /// <summary>
        /// Event handler for Preview Button Click ,show preview window containing user supplised address and selected state and country.
        /// </summary>
        /// <param name="sender">Owner of the event.</param>
        /// <param name="e">Event argument.</param>
        private void ShowPreviewAddress(object sender, EventArgs e)
        {
            // Builds an Address for the preview window from the current controls without changing
            // them or row 0. Building and unit numbers are folded into this copy's lines, and
            // BuildingNo and UnitNo are then emptied. When a number fits no line a message is
            // shown, but the preview still opens.
            try
            {
                Address adress = new Address();

                adress.Address1 = string.IsNullOrEmpty(this.ltgCustomerAdrs1.TextBoxText) ? string.Empty : this.ltgCustomerAdrs1.TextBoxText;
                adress.Address2 = string.IsNullOrEmpty(this.ltgCustomerAdrs2.TextBoxText) ? string.Empty : this.ltgCustomerAdrs2.TextBoxText;
                adress.Address3 = string.IsNullOrEmpty(this.ltgCustomerAdrs3.TextBoxText) ? string.Empty : this.ltgCustomerAdrs3.TextBoxText;
                adress.Address4 = string.IsNullOrEmpty(this.ltgCustomerAdrs4.TextBoxText) ? string.Empty : this.ltgCustomerAdrs4.TextBoxText;

                // The building number goes first and then the unit number, each into the first
                // line that passes its length test, with the unit search starting again from
                // Address1.
                if (!string.IsNullOrEmpty(this.ltgBuildingNo.TextBoxText) || !string.IsNullOrEmpty(this.ltgUnitNo.TextBoxText))
                {
                    if (((adress.Address1.Length + this.ltgBuildingNo.TextBoxText.Length) <= 50))
                    {
                        adress.Address1 = AddBldgInfo(adress.Address1.ToString());
                    }
                    else if ((adress.Address2.Length + this.ltgBuildingNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address2 = AddBldgInfo(adress.Address2.ToString());
                    }
                    else if ((adress.Address3.Length + this.ltgBuildingNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address3 = AddBldgInfo(adress.Address3.ToString());
                    }
                    else if ((adress.Address4.Length + this.ltgBuildingNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address4 = AddBldgInfo(adress.Address4.ToString());
                    }
                    else
                    {
                        MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.exadrs_0030), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (((adress.Address1.Length + this.ltgUnitNo.TextBoxText.Length) <= 50))
                    {
                        adress.Address1 = AddUnitInfo(adress.Address1.ToString());
                    }
                    else if ((adress.Address2.Length + this.ltgUnitNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address2 = AddUnitInfo(adress.Address2.ToString());
                    }
                    else if ((adress.Address3.Length + this.ltgUnitNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address3 = AddUnitInfo(adress.Address3.ToString());
                    }
                    else if ((adress.Address4.Length + this.ltgUnitNo.TextBoxText.Length) <= 50)
                    {
                        adress.Address4 = AddUnitInfo(adress.Address4.ToString());
                    }
                    else
                    {
                        MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.exadrs_0030), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                adress.BuildingNo = string.Empty;
                adress.UnitNo = string.Empty;

                adress.City = string.IsNullOrEmpty(this.ltgCustomerCity.TextBoxText) ? string.Empty : this.ltgCustomerCity.TextBoxText;

                adress.State = new State();
                // A null selection gives empty state texts; otherwise StateName and StateAbv come
                // from the selected DataRowView.
                if (this.lcgStateID.SelectedValue != null)
                {
                    adress.State.StateName = Convert.ToString(((DataRowView)this.lcgStateID.ComboBoxSelectedItem).Row["StateName"]);
                    adress.State.StateAbv = Convert.ToString(((DataRowView)this.lcgStateID.ComboBoxSelectedItem).Row["StateAbv"]);
                }
                else
                {
                    adress.State.StateName = string.Empty;
                    adress.State.StateAbv = string.Empty;
                }

                // The country has no null guard: with nothing selected the cast gives null,
                // reading Row throws, and the catch shows an error instead of the preview.
                object countryID = this.lcgCountryID.SelectedValue;
                adress.Country = new Country();
                adress.Country.CountryID = Convert.ToInt32(countryID);
                adress.Country.CountryName = Convert.ToString(((DataRowView)this.lcgCountryID.ComboBoxSelectedItem).Row["CountryName"]);
                adress.Country.CountryAbv = Convert.ToString(((DataRowView)this.lcgCountryID.ComboBoxSelectedItem).Row["CountryAbv"]);

                adress.County = new County();
                // The placeholder county has value -1, not null, so its names are read from the
                // placeholder row, where Convert.ToString returns an empty string for the DBNull
                // columns.
                if (this.lcgCountyID.SelectedValue != null)
                {
                    adress.County.CountyName = Convert.ToString(((DataRowView)this.lcgCountyID.ComboBoxSelectedItem).Row["CountyName"]);
                    adress.County.CountyAbv = Convert.ToString(((DataRowView)this.lcgCountyID.ComboBoxSelectedItem).Row["CountyAbv"]);
                }
                else
                {
                    adress.County.CountyName = string.Empty;
                    adress.County.CountyAbv = string.Empty;
                } 

                adress.ZIPCode = string.IsNullOrEmpty(this.ltgZIPCode.TextBoxText) ? string.Empty : this.ltgZIPCode.TextBoxText;
                adress.CareOf = string.Empty;

                // The wizard's customer name is passed to the view model along with the address.
                string customerName = Wizard.CustomerName;
                // The WPF window and its view model refer to each other and to this page only
                // while the modal dialog is open. Both OwnerForm links are cleared afterwards, and
                // the using blocks dispose both objects.
                using (PreviewCountryAddressViewModel previewCountryAddressViewModel = new PreviewCountryAddressViewModel(adress, customerName))
                {
                    using (PreviewCountryAddressWindow previewCountryAddressWindow = new PreviewCountryAddressWindow())
                    {
                        previewCountryAddressWindow.ViewModel = previewCountryAddressViewModel;
                        previewCountryAddressWindow.OwnerForm = this;
                        previewCountryAddressViewModel.OwnerForm = previewCountryAddressWindow;
                        previewCountryAddressWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        previewCountryAddressWindow.ShowDialog();
                        previewCountryAddressWindow.OwnerForm = null;
                    }

                    previewCountryAddressViewModel.OwnerForm = null;
                }
            }
            catch (FacadeException exFacade)
            {
                MessageBox.Show(this, exFacade.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
