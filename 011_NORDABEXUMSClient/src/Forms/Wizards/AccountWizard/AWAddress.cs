/*
 * Wizard page that collects a customer's billing address, keeping one row per address type in a
 * CustomerAddress table, and passes the result to the account wizard's shared DataSet. Each time
 * the page is activated, it loads the customer's address table and the lookup tables for address
 * types, countries, states and counties from remote services. It then binds the combos and fills
 * the controls from the row for the selected type. Edits stay in the controls until SetCurrentAdrs
 * writes them into that row, tagging it with a Mode value. SetCurrentAdrs runs when the address
 * type changes, when leaving the page in either direction, and before the service location's
 * address is copied in. Leaving forward may certify the address, keeps only the selected type as
 * the primary row, replaces CustomerAddress in the wizard source, and returns the next page by
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Data;
using System.Data.OleDb;


using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;

using AccWizPage = NORDABEX.UMS.Client.Forms.Wizards.AccWizPage;

using NORDABEXInit = NORDABEX.UMS.Client.Common.NORDABEXInit;
using CustomMessage = NORDABEX.UMS.Client.Common.CustomMessage;
using Address = NORDABEX.UMS.Shared.Models.Address;
using State = NORDABEX.UMS.Shared.Models.State;

using NordabexUserControl = NORDABEX.UMS.FWK.UI.NordabexUserControl;
using Label = NORDABEX.UMS.FWK.UI.Label;
using TextBox = NORDABEX.UMS.FWK.UI.TextBox;
using Button = NORDABEX.UMS.FWK.UI.Button;
using CheckBox = NORDABEX.UMS.FWK.UI.CheckBox;
using FormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    /// <summary>
    /// Summary description for AWAddress.
    /// </summary>
    public class AWAddress : WizardPage
    {
        #region Declarations

        private Label.NordabexLabel lblAddress;
        private NordabexLblStrTxtGrp ltgCustomerAdrs1;
        private NordabexLblStrTxtGrp ltgCareOf;
        private TextBox.StringTextBox ltgCustomerAdrs2;
        private NordabexLblStrTxtGrp ltgBuildingNo;
        private TextBox.StringTextBox ltgCustomerAdrs3;
        private NordabexLblComboGrp lcgCountryID;
        private Button.NordabexButtonBase btnCountryLookUp;
        private NordabexLblStrTxtGrp ltgZIPCode;
        private NordabexLblStrTxtGrp ltgCustomerCity;
        private NordabexLblComboGrp lcgCountyID;
        private Button.NordabexButtonBase btnStateLookUp;
        private NordabexLblComboGrp lcgStateID;
        private CheckBox.NordabexCheckBox chkAddressLocation;
        private NordabexLblStrTxtGrp ltgUnitNo;
        private NordabexLblComboGrp lcgAdrsTypeID;
        private Button.NordabexButtonBase btnCountyLookUp;
        private TextBox.StringTextBox ltgCustomerAdrs4;
        private Button.NordabexButtonBase btnPreviewAddress;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used only in OnWizardPreFinish, where it is replaced by the CustomerPhone table from
        /// dsCust before a copy goes into the wizard source.
        /// </summary>
        private DataTable dtbCustomerPhone = new DataTable();
        private DataTable dtbCustAdd = new DataTable();
        /// <summary>
        /// Row of the Country lookup copy that DisplayCustomer picks by the country combo's index;
        /// its Require flags drive which address fields are mandatory.
        /// </summary>
        private DataRow drCountry = null;
        private string strAccountNo = String.Empty;
        private int intCustomerId = 0;
        /// <summary>
        /// Address type whose edits SetCurrentAdrs saves. DisplayCustomer updates it after loading
        /// a type, so during a type change it still holds the previous type. This lets the old
        /// edits be saved before the new type is shown.
        /// </summary>
        private int intAdrsTypeID = 0;
        /// <summary>
        /// These five flags mirror the Require columns of the selected country row; DisplayCustomer
        /// sets them together with the matching IsMandatory and IsRequired properties.
        /// </summary>
        private bool blnRequireAddressLine2 = false;
        private bool blnRequireAddressLine3 = false;
        private bool blnRequireAddressLine4 = false;
        private bool blnRequireState = false;
        private bool blnRequireCounty = false;
        /// <summary>
        /// Working CustomerAddress table taken from dsCust. Rows gain a Mode column that
        /// SetCurrentAdrs uses to mark rows as added, kept or to be dropped.
        /// </summary>
        private DataTable dtbCustomerAddress = null;
        /// <summary>
        /// Lookup tables returned by PrePopulateCustomer (AddressType, Country, County, State). The
        /// State and County tables are replaced in place when a lookup dialog adds a new entry.
        /// </summary>
        private DataSet dsCustomerInfo = null;
        private DataTable dtbServices = new DataTable("LocServices");
        /// <summary>
        /// Customer DataSet kept between visits to the page. FormLoad refetches it only when its
        /// CustomerAddress table is missing, which AccountNoChanged and PreLoadData force by
        /// removing it.
        /// </summary>
        private DataSet dsCust = new DataSet();
        /// <summary>
        /// County lookup table with an extra first row whose CountyID and StateID are -1. The
        /// filters keep that row visible so the county combo always has a blank choice.
        /// </summary>
        DataTable dtbCounty = new DataTable();

        #endregion

        /// <summary>
        /// Builds the controls, then ties each lookup button to the activity form it opens,
        /// requiring at least Edit permission. The state and country buttons share the country
        /// codes activity.
        /// </summary>
        public AWAddress()
        {
            InitializeComponent();
            btnCountryLookUp.ActivityForm = UMSActivity.frmCountryCodes;
            btnCountryLookUp.MinPermission = AccessPermission.Edit;

            btnStateLookUp.ActivityForm = UMSActivity.frmCountryCodes;
            btnStateLookUp.MinPermission = AccessPermission.Edit;

            btnCountyLookUp.ActivityForm = UMSActivity.frmLocationCodes;
            btnCountyLookUp.MinPermission = AccessPermission.Edit;
        }

        #region Dispose

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, so the components it owns
        /// are released before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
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
            this.chkAddressLocation = new CheckBox.NordabexCheckBox(this.components);
            this.lblAddress = new Label.NordabexLabel(components);
            this.ltgCustomerAdrs1 = new NordabexLblStrTxtGrp();
            this.ltgCareOf = new NordabexLblStrTxtGrp();
            this.ltgCustomerAdrs2 = new TextBox.StringTextBox();
            this.ltgBuildingNo = new NordabexLblStrTxtGrp();
            this.ltgCustomerAdrs3 = new TextBox.StringTextBox();
            this.ltgUnitNo = new NordabexLblStrTxtGrp();
            this.lcgCountryID = new NordabexLblComboGrp();
            this.btnCountryLookUp = new Button.NordabexButtonBase();
            this.ltgZIPCode = new NordabexLblStrTxtGrp();
            this.ltgCustomerCity = new NordabexLblStrTxtGrp();
            this.lcgCountyID = new NordabexLblComboGrp();
            this.btnStateLookUp = new Button.NordabexButtonBase();
            this.lcgStateID = new NordabexLblComboGrp();
            this.lcgAdrsTypeID = new NordabexLblComboGrp();
            this.btnCountyLookUp = new Button.NordabexButtonBase();
            this.ltgCustomerAdrs4 = new TextBox.StringTextBox();
            this.btnPreviewAddress = new Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // chkAddressLocation
            // 
            this.chkAddressLocation.AutoSize = true;
            this.chkAddressLocation.FlatStyle = FlatStyle.System;
            this.chkAddressLocation.Location = new System.Drawing.Point(10, 8);
            this.chkAddressLocation.Name = "chkAddressLocation";
            this.chkAddressLocation.Size = new System.Drawing.Size(180, 18);
            this.chkAddressLocation.TabIndex = 10;
            this.chkAddressLocation.Tag = "chkSameMailingAddress";
            this.chkAddressLocation.Text = "Address is same as the location";
            this.chkAddressLocation.UseVisualStyleBackColor = false;
            this.chkAddressLocation.Click += new System.EventHandler(this.chkAddressLocation_Click);
            // 
            // lblAddress
            // 
            this.lblAddress.IsLabelFromResource = true;
            this.lblAddress.Location = new System.Drawing.Point(63, 20);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(98, 16);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Tag = "lblAddress";
            this.lblAddress.Text = "Address for the bill";
            // 
            // ltgCareOf
            // 
            this.ltgCareOf.IsMandatory = false;
            this.ltgCareOf.IsRequired = false;
            this.ltgCareOf.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgCareOf.LabelTabIndex = 20;
            this.ltgCareOf.LabelText = "Care Of:";
            this.ltgCareOf.Location = new System.Drawing.Point(10, 40);
            this.ltgCareOf.Name = "ltgCareOf";
            this.ltgCareOf.Size = new System.Drawing.Size(294, 37);
            this.ltgCareOf.TabIndex = 20;
            this.ltgCareOf.Tag = "ltgCareOf";
            this.ltgCareOf.TextBoxMaxLength = 50;
            this.ltgCareOf.TextBoxMultiline = false;
            this.ltgCareOf.TextBoxPasswordChar = '\0';
            this.ltgCareOf.TextBoxReadOnly = false;
            this.ltgCareOf.TextBoxScrollBar = ScrollBars.None;
            this.ltgCareOf.TextBoxTabIndex = 20;
            this.ltgCareOf.TextBoxText = "";
            this.ltgCareOf.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgCareOf.TextBoxWidth = 294;
            this.ltgCareOf.Type = StringValidationExpression.Text;
            this.ltgCareOf.ViewEnabled = false;
            // 
            // ltgCustomerAdrs1
            // 
            this.ltgCustomerAdrs1.IsMandatory = true;
            this.ltgCustomerAdrs1.IsRequired = false;
            this.ltgCustomerAdrs1.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgCustomerAdrs1.LabelTabIndex = 30;
            this.ltgCustomerAdrs1.LabelText = "Address:";
            this.ltgCustomerAdrs1.Location = new System.Drawing.Point(10, 82);
            this.ltgCustomerAdrs1.Name = "ltgCustomerAdrs1";
            this.ltgCustomerAdrs1.Size = new System.Drawing.Size(294, 36);
            this.ltgCustomerAdrs1.TabIndex = 30;
            this.ltgCustomerAdrs1.Tag = "ltgCustomerAdrs1";
            this.ltgCustomerAdrs1.TextBoxMaxLength = 50;
            this.ltgCustomerAdrs1.TextBoxMultiline = false;
            this.ltgCustomerAdrs1.TextBoxPasswordChar = '\0';
            this.ltgCustomerAdrs1.TextBoxReadOnly = false;
            this.ltgCustomerAdrs1.TextBoxScrollBar = ScrollBars.None;
            this.ltgCustomerAdrs1.TextBoxTabIndex = 30;
            this.ltgCustomerAdrs1.TextBoxText = "";
            this.ltgCustomerAdrs1.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgCustomerAdrs1.TextBoxWidth = 294;
            this.ltgCustomerAdrs1.Type = StringValidationExpression.Text;
            this.ltgCustomerAdrs1.ViewEnabled = false;
            // 
            // ltgCustomerAdrs2
            // 
            this.ltgCustomerAdrs2.Expression = "";
            this.ltgCustomerAdrs2.IsMandatory = false;
            this.ltgCustomerAdrs2.Location = new System.Drawing.Point(10, 126);
            this.ltgCustomerAdrs2.Name = "ltgCustomerAdrs2";
            this.ltgCustomerAdrs2.Size = new System.Drawing.Size(294, 26);
            this.ltgCustomerAdrs2.TabIndex = 40;
            this.ltgCustomerAdrs2.Tag = "ltgCustomerAdrs2";
            this.ltgCustomerAdrs2.Type = StringValidationExpression.Text;
            this.ltgCustomerAdrs2.ViewEnabled = false;
            // 
            // ltgBuildingNo
            // 
            this.ltgBuildingNo.Expression = "";
            this.ltgBuildingNo.IsMandatory = false;
            this.ltgBuildingNo.IsRequired = false;
            this.ltgBuildingNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgBuildingNo.LabelTabIndex = 45;
            this.ltgBuildingNo.LabelText = "Building No:";
            this.ltgBuildingNo.Location = new System.Drawing.Point(314, 88);
            this.ltgBuildingNo.Name = "ltgBuildingNo";
            this.ltgBuildingNo.Size = new System.Drawing.Size(94, 36);
            this.ltgBuildingNo.TabIndex = 45;
            this.ltgBuildingNo.Tag = "ltgBuildingNo";
            this.ltgBuildingNo.TextBoxMaxLength = 25;
            this.ltgBuildingNo.TextBoxMultiline = false;
            this.ltgBuildingNo.TextBoxPasswordChar = '\0';
            this.ltgBuildingNo.TextBoxReadOnly = false;
            this.ltgBuildingNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgBuildingNo.TextBoxTabIndex = 45;
            this.ltgBuildingNo.TextBoxText = "";
            this.ltgBuildingNo.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgBuildingNo.TextBoxWidth = 94;
            this.ltgBuildingNo.Type = StringValidationExpression.Text;
            this.ltgBuildingNo.ViewEnabled = false;
            // 
            // ltgCustomerAdrs3
            // 
            this.ltgCustomerAdrs3.Expression = "";
            this.ltgCustomerAdrs3.IsMandatory = false;
            this.ltgCustomerAdrs3.Location = new System.Drawing.Point(10, 154);
            this.ltgCustomerAdrs3.Name = "ltgCustomerAdrs3";
            this.ltgCustomerAdrs3.Size = new System.Drawing.Size(294, 26);
            this.ltgCustomerAdrs3.TabIndex = 50;
            this.ltgCustomerAdrs3.Tag = "ltgCustomerAdrs3";
            this.ltgCustomerAdrs3.Type = StringValidationExpression.Text;
            this.ltgCustomerAdrs3.ViewEnabled = false;
            // 
            // ltgUnitNo
            // 
            this.ltgUnitNo.Expression = "";
            this.ltgUnitNo.IsMandatory = false;
            this.ltgUnitNo.IsRequired = false;
            this.ltgUnitNo.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgUnitNo.LabelTabIndex = 55;
            this.ltgUnitNo.LabelText = "Unit No:";
            this.ltgUnitNo.Location = new System.Drawing.Point(314, 126);
            this.ltgUnitNo.Name = "ltgUnitNo";
            this.ltgUnitNo.Size = new System.Drawing.Size(94, 36);
            this.ltgUnitNo.TabIndex = 55;
            this.ltgUnitNo.Tag = "ltgUnitNo";
            this.ltgUnitNo.TextBoxMaxLength = 25;
            this.ltgUnitNo.TextBoxMultiline = false;
            this.ltgUnitNo.TextBoxPasswordChar = '\0';
            this.ltgUnitNo.TextBoxReadOnly = false;
            this.ltgUnitNo.TextBoxScrollBar = ScrollBars.None;
            this.ltgUnitNo.TextBoxTabIndex = 55;
            this.ltgUnitNo.TextBoxText = "";
            this.ltgUnitNo.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgUnitNo.TextBoxWidth = 94;
            this.ltgUnitNo.Type = StringValidationExpression.Text;
            this.ltgUnitNo.ViewEnabled = false;
            // 
            // ltgCustomerAdrs4
            // 
            this.ltgCustomerAdrs4.Expression = "";
            this.ltgCustomerAdrs4.IsMandatory = false;
            this.ltgCustomerAdrs4.Length = 0;
            this.ltgCustomerAdrs4.Location = new System.Drawing.Point(10, 182);
            this.ltgCustomerAdrs4.Name = "ltgCustomerAdrs4";
            this.ltgCustomerAdrs4.Size = new System.Drawing.Size(294, 26);
            this.ltgCustomerAdrs4.TabIndex = 60;
            this.ltgCustomerAdrs4.Tag = "ltgCompanyAdrs4";
            this.ltgCustomerAdrs4.Type = StringValidationExpression.Text;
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
            this.lcgCountryID.ComboBoxTabIndex = 80;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 124;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelTabIndex = 80;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 47;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 262);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(124, 37);
            this.lcgCountryID.TabIndex = 80;
            this.lcgCountryID.Tag = "lcgCountryID";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // btnCountryLookUp
            // 
            this.btnCountryLookUp.DialogResult = DialogResult.None;
            this.btnCountryLookUp.Image = null;
            this.btnCountryLookUp.Location = new System.Drawing.Point(139, 277);
            this.btnCountryLookUp.Name = "btnCountryLookUp";
            this.btnCountryLookUp.ParentElement = null;
            this.btnCountryLookUp.SelectNextWhenDisabled = true;
            this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnCountryLookUp.TabIndex = 90;
            this.btnCountryLookUp.Tag = "btnLookUp";
            this.btnCountryLookUp.Text = "...";
            this.btnCountryLookUp.Click += new EventHandler(this.btnCountryLookUp_Click);
            // 
            // ltgZIPCode
            // 
            this.ltgZIPCode.Expression = "";
            this.ltgZIPCode.IsMandatory = false;
            this.ltgZIPCode.IsRequired = false;
            this.ltgZIPCode.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgZIPCode.LabelTabIndex = 77;
            this.ltgZIPCode.LabelText = "Zip:";
            this.ltgZIPCode.LabelWidth = 23;
            this.ltgZIPCode.Length = 0;
            this.ltgZIPCode.Location = new System.Drawing.Point(278, 216);
            this.ltgZIPCode.Name = "ltgZIPCode";
            this.ltgZIPCode.Size = new System.Drawing.Size(130, 36);
            this.ltgZIPCode.TabIndex = 77;
            this.ltgZIPCode.Tag = "ltgZIPCode";
            this.ltgZIPCode.TextBoxMaxLength = 25;
            this.ltgZIPCode.TextBoxMultiline = false;
            this.ltgZIPCode.TextBoxPasswordChar = '\0';
            this.ltgZIPCode.TextBoxReadOnly = false;
            this.ltgZIPCode.TextBoxScrollBar = ScrollBars.None;
            this.ltgZIPCode.TextBoxTabIndex = 77;
            this.ltgZIPCode.TextBoxText = "";
            this.ltgZIPCode.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgZIPCode.TextBoxWidth = 180;
            this.ltgZIPCode.Type = StringValidationExpression.Number;
            // 
            // ltgCustomerCity
            // 
            this.ltgCustomerCity.IsMandatory = true;
            this.ltgCustomerCity.IsRequired = false;
            this.ltgCustomerCity.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.TopLeft;
            this.ltgCustomerCity.LabelTabIndex = 70;
            this.ltgCustomerCity.LabelText = "City:";
            this.ltgCustomerCity.Location = new System.Drawing.Point(10, 216);
            this.ltgCustomerCity.Name = "ltgCustomerCity";
            this.ltgCustomerCity.Size = new System.Drawing.Size(124, 36);
            this.ltgCustomerCity.TabIndex = 70;
            this.ltgCustomerCity.Tag = "ltgCustomerCity";
            this.ltgCustomerCity.TextBoxMaxLength = 50;
            this.ltgCustomerCity.TextBoxMultiline = false;
            this.ltgCustomerCity.TextBoxPasswordChar = '\0';
            this.ltgCustomerCity.TextBoxReadOnly = false;
            this.ltgCustomerCity.TextBoxScrollBar = ScrollBars.None;
            this.ltgCustomerCity.TextBoxTabIndex = 70;
            this.ltgCustomerCity.TextBoxText = "";
            this.ltgCustomerCity.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgCustomerCity.TextBoxWidth = 124;
            this.ltgCustomerCity.Type = StringValidationExpression.Text;
            this.ltgCustomerCity.ViewEnabled = false;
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
            this.lcgCountyID.ComboBoxTabIndex = 200;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 90;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.TopLeft;
            this.lcgCountyID.LabelTabIndex = 200;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(166, 262);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyID.TabIndex = 200;
            this.lcgCountyID.Tag = "lcgCountyID";
            this.lcgCountyID.ViewEnabled = false;
            // 
            // btnStateLookUp
            // 
            this.btnStateLookUp.Location = new System.Drawing.Point(250, 231);
            this.btnStateLookUp.Name = "btnStateLookUp";
            this.btnStateLookUp.ParentElement = null;
            this.btnStateLookUp.SelectNextWhenDisabled = true;
            this.btnStateLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnStateLookUp.TabIndex = 76;
            this.btnStateLookUp.Tag = "btnLookUp";
            this.btnStateLookUp.Text = "...";
            this.btnStateLookUp.Click += new EventHandler(this.btnStateLookUp_Click);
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
            this.lcgStateID.ComboBoxTabIndex = 75;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 100;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NordabexLblComboGrp.LabelAlignment.TopLeft;
            this.lcgStateID.LabelTabIndex = 75;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(144, 216);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(100, 37);
            this.lcgStateID.TabIndex = 75;
            this.lcgStateID.Tag = "lcgStateID";
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new ComboBoxSelectedValueChangedHandler(this.OnAWAddressStateChange);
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
            this.lcgAdrsTypeID.ComboBoxWidth = 94;
            this.lcgAdrsTypeID.IsMandatory = true;
            this.lcgAdrsTypeID.IsRequired = false;
            this.lcgAdrsTypeID.LabelAlign = NordabexLblComboGrp.LabelAlignment.TopLeft;
            this.lcgAdrsTypeID.LabelTabIndex = 0;
            this.lcgAdrsTypeID.LabelText = "Address type:";
            this.lcgAdrsTypeID.LabelWidth = 71;
            this.lcgAdrsTypeID.Location = new System.Drawing.Point(314, 40);
            this.lcgAdrsTypeID.Name = "lcgAdrsTypeID";
            this.lcgAdrsTypeID.SelectedValue = null;
            this.lcgAdrsTypeID.Size = new System.Drawing.Size(94, 37);
            this.lcgAdrsTypeID.TabIndex = 22;
            this.lcgAdrsTypeID.Tag = "lcgAdrsTypeID";
            this.lcgAdrsTypeID.ViewEnabled = false;
            // 
            // btnCountyLookUp
            // 
            this.btnCountyLookUp.DialogResult = DialogResult.None;
            this.btnCountyLookUp.Image = null;
            this.btnCountyLookUp.Location = new System.Drawing.Point(261, 276);
            this.btnCountyLookUp.Name = "btnCountyLookUp";
            this.btnCountyLookUp.ParentElement = null;
            this.btnCountyLookUp.SelectNextWhenDisabled = true;
            this.btnCountyLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnCountyLookUp.TabIndex = 250;
            this.btnCountyLookUp.Tag = "btnLookUp";
            this.btnCountyLookUp.Text = "...";
            this.btnCountyLookUp.Click += new System.EventHandler(this.btnCountyLookUp_Click);
            // 
            // btnPreviewAddress
            // 
            this.btnPreviewAddress.BackColor = Color.Transparent;
            this.btnPreviewAddress.Enabled = true;
            this.btnPreviewAddress.Location = new System.Drawing.Point(295, 274);
            this.btnPreviewAddress.Name = "btnPreviewAddress";
            this.btnPreviewAddress.ParentElement = null;
            this.btnPreviewAddress.Size = new System.Drawing.Size(50, 24);
            this.btnPreviewAddress.Text = "Preview";
            this.btnPreviewAddress.TabIndex = 300;
            this.btnPreviewAddress.TabStop = false;
            this.btnPreviewAddress.Tag = "btnPreviewAddress";
            this.btnPreviewAddress.UseVisualStyleBackColor = false;
            this.btnPreviewAddress.Click += new EventHandler(ShowPreviewAddress);

            this.btnPreviewAddress.SetToolTip(btnPreviewAddress, "Preview Address Layout");
            // 
            // AWAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.chkAddressLocation);
            this.Controls.Add(this.lcgAdrsTypeID);
            this.Controls.Add(this.lcgStateID);
            this.Controls.Add(this.btnStateLookUp);
            this.Controls.Add(this.lcgCountyID);
            this.Controls.Add(this.ltgCustomerCity);
            this.Controls.Add(this.ltgZIPCode);
            this.Controls.Add(this.btnCountryLookUp);
            this.Controls.Add(this.lcgCountryID);
            this.Controls.Add(this.ltgUnitNo);
            this.Controls.Add(this.ltgCustomerAdrs3);
            this.Controls.Add(this.ltgBuildingNo);
            this.Controls.Add(this.ltgCustomerAdrs2);
            this.Controls.Add(this.ltgCustomerAdrs1);
            this.Controls.Add(this.ltgCareOf);
            this.Controls.Add(this.btnCountyLookUp);
            this.Controls.Add(this.ltgCustomerAdrs4);
            this.Controls.Add(this.btnPreviewAddress);
            this.Name = "AWAddress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties
        ///<summary>
        /// Get the page title
        ///</summary>
        public override string PageTitle
        {
            get { return "Address for the bill."; }
        }

        public override string PageCheckListTitle
        {
            get { return "Address"; }
        }

        /// <summary>
        /// Typed view of the base wizard; the as-cast yields null if the page is hosted by another
        /// wizard type, and every member below that uses Wizard would then throw.
        /// </summary>
        protected AccWizPage Wizard
        {
            get { return base.Wizard as AccWizPage; }
        }

        /// <summary>
        /// Runs each time the page becomes current. The base class may refuse activation, in which
        /// case nothing is loaded. Otherwise the data is (re)loaded on every visit.
        /// </summary>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }
            // Finish is left out of the button set here; leaving forward goes through OnWizardNext
            // or OnWizardPreFinish.
            Wizard.SetWizardButtons(WizardButton.Banner | WizardButton.Next | WizardButton.Back);
            FormLoad();

            // Calling the click handler directly is needed because setting Checked in code does
            // not raise Click; the handler copies the location address into the current row and
            // redisplays it.
            if (Wizard.IsSameMailingAddress)
            {
                chkAddressLocation.Checked = true;
                chkAddressLocation_Click(chkAddressLocation, EventArgs.Empty);
                ltgCustomerAdrs1.Select();
            }
            return true;
        }

        /// <summary>
        /// Set from Wizard.CustomerID in FormLoad; a value of 0 marks a customer not yet saved and
        /// is written into new address rows.
        /// </summary>
        public int CustomerID
        {
            get { return intCustomerId; }
            set { intCustomerId = value; }
        }

        /// <summary>
        /// Always reads the company of the current session; it has no setter, so the page cannot
        /// work for another company.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the customer address data, binds the lookups, chooses Add or Edit mode, shows the
        /// primary address and then enables or locks the fields by user rights. Any failure is
        /// shown in a message box and leaves the page partly filled.
        /// </summary>
        private void FormLoad()
        {
            try
            {
                // A changed account number makes the cached address table stale. Removing it here
                // forces the fetch below, and the flag is cleared so later visits reuse the cache.
                if (Wizard.AccountNoChanged)
                {
                    this.chkAddressLocation.Checked = false;
                    if (dsCust.Tables.Contains("CustomerAddress"))
                    {
                        dsCust.Tables.Remove("CustomerAddress");
                    }
                }
                Wizard.AccountNoChanged = false;
                // Only fetch when no cached table exists, so edits already written into dsCust
                // survive moving back and forth between pages.
                if (!dsCust.Tables.Contains("CustomerAddress"))
                {
                    dsCust = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer =>
                    {
                        return objCustomer.ListCustomer2(Wizard.AccountNo, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID, NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo, 0);
                    });

                    // Rows loaded from the server get Mode 2 through the column default.
                    // SetCurrentAdrs later sets 1 on rows it creates and switches between 2 and 3
                    // as the address becomes valid or invalid.
                    dtbCustomerAddress = dsCust.Tables["CustomerAddress"];
                    if (!dtbCustomerAddress.Columns.Contains("Mode"))
                    {
                        DataColumn dcRowMode = new DataColumn("Mode", typeof(int));
                        dcRowMode.AllowDBNull = false;
                        dcRowMode.DefaultValue = 2;
                        dtbCustomerAddress.Columns.Add(dcRowMode);
                    }
                }

                // Applied before data is loaded so the casing rule also covers text written into
                // the boxes afterwards.
                DisplayTextInUpperCase();

                // LoadData reads Wizard.FormMode, so on this call it still sees the mode left by
                // the previous visit; the mode is decided again just after.
                LoadData();

                intCustomerId = Wizard.CustomerID;
                Wizard.DataSource = dsCust;
                Wizard.SetDataBindings();
                if (this.ltgCustomerAdrs1.TextBoxText.Trim().Length > 0 ||
                    (this.intCustomerId != 0))
                {
                    this.Wizard.FormMode = FormMode.Edit;
                }
                else
                {
                    this.Wizard.FormMode = FormMode.Add;
                }
                // Selecting the primary row's type moves the type combo's binding position, which
                // raises AddressType_PositionChanged and displays that type's row.
                DataRow[] drAdd = dtbCustomerAddress.Select("IsPrimary = 1");
                if (drAdd.Length > 0)
                {
                    lcgAdrsTypeID.ComboBoxSelectedValue = drAdd[0]["AdrsTypeID"];
                }

                DisplayCustomer(dtbCustomerAddress);

                if (!NORDABEX.UMS.Client.Common.NORDABEXInit.IsAdmin && !Wizard.IsPublic)
                {

                    this.lcgAdrsTypeID.EnableControl(false);
                    this.lcgAdrsTypeID.IsMandatory = false;
                    this.ltgCustomerAdrs1.IsMandatory = false;
                    this.ltgCustomerAdrs1.EnableControl(false);
                    this.ltgCustomerAdrs2.EnableControl(false);
                    this.ltgCustomerAdrs3.EnableControl(false);
                    this.ltgCustomerAdrs4.EnableControl(false);
                    this.ltgCustomerCity.EnableControl(false); this.ltgCustomerCity.TextBoxText = "";
                    this.ltgUnitNo.EnableControl(false);
                    this.ltgBuildingNo.EnableControl(false);
                    this.ltgZIPCode.EnableControl(false);
                    this.ltgZIPCode.TextBoxText = "";
                    this.lcgCountryID.EnableControl(false);
                    this.lcgCountryID.ComboBoxSelectedIndex = -1;
                    this.lcgCountyID.EnableControl(false);
                    this.lcgCountyID.ComboBoxSelectedIndex = -1;
                    this.lcgStateID.EnableControl(false);
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                    this.chkAddressLocation.EnableControl(false);
                }
                else
                {
                    // Admins and public wizards get every field back, and the two mandatory flags
                    // are restored in case an earlier visit cleared them.
                    this.lcgAdrsTypeID.EnableControl(true);
                    this.lcgAdrsTypeID.IsMandatory = true;
                    this.ltgCustomerAdrs1.IsMandatory = true;
                    this.ltgCareOf.EnableControl(true);
                    this.ltgCustomerAdrs1.EnableControl(true);
                    this.ltgCustomerAdrs2.EnableControl(true);
                    this.ltgCustomerAdrs3.EnableControl(true);
                    this.ltgCustomerAdrs4.EnableControl(true);
                    this.ltgCustomerCity.EnableControl(true);
                    this.ltgUnitNo.EnableControl(true);
                    this.ltgBuildingNo.EnableControl(true);
                    this.ltgZIPCode.EnableControl(true);
                    this.lcgCountryID.EnableControl(true);
                    this.lcgCountyID.EnableControl(true);
                    this.lcgStateID.EnableControl(true);
                    this.chkAddressLocation.EnableControl(true);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Wraps PrePopulateCombo so remote failures are reported here; it returns true even when
        /// an error was shown.
        /// </summary>
        private bool LoadData()
        {
            try
            {
                PrePopulateCombo(NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID);
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }
        /// <summary>
        /// Fetches all lookup tables for the company in one call and binds each combo. The state
        /// and county combos start unfiltered; the country and state change handlers narrow them
        /// later.
        /// </summary>
        private void PrePopulateCombo(int companyid)
        {
            dsCustomerInfo = new DataSet();

            dsCustomerInfo = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustomerUtils =>
            {
                return objCustomerUtils.PrePopulateCustomer(companyid);
            });
            DataTable dtbAddressType = (DataTable)dsCustomerInfo.Tables["AddressType"];
            this.lcgAdrsTypeID.Bind(dtbAddressType, "AdrsType", "AdrsTypeID");
            // Hooks the binding position rather than a combo event. Any change of the current
            // address type, by the user or by code, saves the old type and shows the new one.
            this.lcgAdrsTypeID.NordabexCombo.BindingContext[this.lcgAdrsTypeID.ComboBoxDataSource].PositionChanged += new EventHandler(this.AddressType_PositionChanged);

            DataTable dtbCountry = (DataTable)dsCustomerInfo.Tables["Country"];
            this.lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");

            // The blank row is inserted at index 0 so it lists first. PopulateCustomerAdrs turns a
            // selected -1 into a null CountyID.
            this.dtbCounty = (DataTable)dsCustomerInfo.Tables["County"];
            DataRow dr = this.dtbCounty.NewRow();
            dr["StateID"] = -1;
            dr["CountyID"] = -1;
            this.dtbCounty.Rows.InsertAt(dr, 0);

            this.lcgCountyID.Bind(this.dtbCounty, "CountyAbv", "CountyID", "CountyName");

            DataTable dtbState = (DataTable)dsCustomerInfo.Tables["State"];
            this.lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");

            // New accounts get the session's default country, state, city and ZIP only when the
            // session asks for prefilled addresses. In Edit mode the stored row is shown instead.
            if ((this.Wizard.FormMode == FormMode.Add) && (NORDABEX.UMS.Client.Common.NORDABEXInit.WillPopulateAddr))
            {
                lcgCountryID.ComboBoxSelectedValue = NORDABEX.UMS.Client.Common.NORDABEXInit.CountryID;
                lcgStateID.ComboBoxSelectedValue = NORDABEX.UMS.Client.Common.NORDABEXInit.StateID;
                ltgCustomerCity.TextBoxText = NORDABEX.UMS.Client.Common.NORDABEXInit.City;
                ltgZIPCode.TextBoxText = NORDABEX.UMS.Client.Common.NORDABEXInit.ZipCode;
            }
            if (this.Wizard.FormMode == FormMode.Edit)
            {
                DisplayCustomer(dtbCustomerAddress);
            }
        }

        /// <summary>
        /// Opens the country editor in Add mode. On OK it reloads all countries and selects the one
        /// just created; on cancel the combo is left as it was.
        /// </summary>
        private void btnCountryLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditCountry oForm = new EditCountry())
                {
                    oForm.FormMode = FormMode.Add;
                    if (oForm.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbCountry = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                        {
                            return objCodeLibrary.ListCountries();
                        });
                        // Naming the table Country matches the table name used elsewhere, but this
                        // reload is bound only to the combo and does not replace the table in
                        // dsCustomerInfo.
                        dtbCountry.TableName = "Country";
                        this.lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID");
                        this.lcgCountryID.ComboBoxSelectedValue = oForm.CountryID;
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the state editor for the country in the combo; Convert.ToInt32 turns a null
        /// selection into 0. On OK the new state becomes selectable and selected.
        /// </summary>
        private void btnStateLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState oForm = new EditState())
                {
                    oForm.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
                    oForm.FormMode = FormMode.Add;
                    if (oForm.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                        {
                            return objCodeLibrary.ListStates();
                        });
                        dtbState.TableName = "State";

                        // The State table in dsCustomerInfo is swapped for the fresh one so the
                        // country filter below and CertifyAddress see the new state.
                        if (dsCustomerInfo.Tables.Contains("State"))
                            dsCustomerInfo.Tables.Remove("State");
                        dsCustomerInfo.Tables.Add(dtbState);
                        this.lcgStateID.Bind(dtbState, "StateAbv", "StateID");
                        // Re-running the country handler filters the new state list to the current
                        // country before the new state is selected; without it the combo would
                        // list states of every country.
                        this.lcgCountryID_ComboBoxSelectedIndexChanged();
                        lcgStateID.ComboBoxSelectedValue = oForm.StateID;
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Narrows the state list to the chosen country and, when a state is selected, the county
        /// list to that state. Both filters match on the abbreviation shown in the combo rather
        /// than on IDs.
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                DataView dvState = dsCustomerInfo.Tables["State"].DefaultView;
                dvState.Sort = "StateAbv ASC";
                // Single quotes are doubled because RowFilter uses quoted string literals; an
                // abbreviation containing a quote would otherwise break the filter expression.
                dvState.RowFilter = "CountryAbv = '" + this.lcgCountryID.ComboBoxText.Replace("'", "''") + "'";

                this.lcgStateID.ComboBoxDataSource = dvState;
                this.lcgStateID.Bind(dvState, "StateAbv", "StateID", "StateName");

                DataView dvCounty = dsCustomerInfo.Tables["County"].DefaultView;
                dvCounty.Sort = "CountyAbv ASC";
                // The county filter keeps the blank -1 row next to the state's counties; with no
                // state selected, the county combo keeps its earlier binding.
                if (lcgStateID.ComboBoxSelectedValue != null)
                {
                    dvCounty.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText.Replace("'", "''") + "' OR CountyID = -1";
                    this.lcgCountyID.ComboBoxDataSource = dvCounty;
                    this.lcgCountyID.Bind(dvCounty, "CountyAbv", "CountyID");
                }

                // With more than one state to choose from, the selection is cleared so the user
                // must pick one; with a single state, that state stays selected.
                if (this.lcgStateID.ComboBoxItems.Count > 1)
                {
                    this.lcgStateID.ComboBoxSelectedValue = -1;
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }
                // In Add mode state and county are always cleared after a country change, even
                // when the country has only one state.
                if (this.Wizard.FormMode == FormMode.Add)
                {
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                    this.lcgCountyID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the stored row for the selected address type, or the session's default country
        /// when none exists. It then reads the country's Require flags and sets which fields are
        /// mandatory. Nothing happens while no type is selected.
        /// </summary>
        private void DisplayCustomer(DataTable customerTable)
        {
            if (this.lcgAdrsTypeID.ComboBoxSelectedValue == null)
            {
                return;
            }

            DataRow[] dr = null;
            try
            {
                if (customerTable != null)
                {
                    // The type ID is concatenated into the Select filter, so it must be numeric;
                    // only the first matching row is used.
                    dr = customerTable.Select("AdrsTypeID = " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());
                    if (dr.Length > 0)
                    {
                        this.lcgAdrsTypeID.ComboBoxSelectedValue = dr[0]["AdrsTypeID"];
                        this.lcgCountryID.ComboBoxSelectedValue = dr[0]["CountryID"];
                        this.lcgStateID.ComboBoxSelectedValue = dr[0]["StateID"];
                        this.lcgCountyID.ComboBoxSelectedValue = dr[0]["CountyID"];
                        this.ltgBuildingNo.TextBoxText = dr[0]["BuildingNo"].ToString();
                        this.ltgUnitNo.TextBoxText = dr[0]["UnitNo"].ToString();
                        this.ltgCareOf.TextBoxText = dr[0]["CareOf"].ToString();
                        this.ltgCustomerAdrs1.TextBoxText = dr[0]["CustomerAdrs1"].ToString();
                        // The three extra address lines are plain text boxes, so they use Text
                        // instead of TextBoxText.
                        this.ltgCustomerAdrs2.Text = dr[0]["CustomerAdrs2"].ToString();
                        this.ltgCustomerAdrs3.Text = dr[0]["CustomerAdrs3"].ToString();
                        this.ltgCustomerAdrs4.Text = dr[0]["CustomerAdrs4"].ToString();
                        this.ltgCustomerCity.TextBoxText = dr[0]["CustomerCity"].ToString();
                        this.ltgZIPCode.TextBoxText = dr[0]["ZIPCode"].ToString();
                    }
                    else
                    {
                        // Only the country changes on this branch; the other controls keep
                        // whatever the previous type displayed.
                        this.lcgCountryID.ComboBoxSelectedValue = NORDABEX.UMS.Client.Common.NORDABEXInit.CountryID;
                    }
                    // Recording the type here is what lets the next SetCurrentAdrs save edits
                    // under this type after the user switches to another.
                    intAdrsTypeID = (int)this.lcgAdrsTypeID.ComboBoxSelectedValue;
                    // The country's combo index is used as a row index into the Country table,
                    // with no selection mapped to row 0. For example, index 3 reads the fourth
                    // country row.
                    int index = Convert.ToInt32((this.lcgCountryID.ComboBoxSelectedIndex == -1) ? 0 : this.lcgCountryID.ComboBoxSelectedIndex);
                    DataTable dt = dsCustomerInfo.Tables["Country"].Copy();
                    drCountry = dt.Rows[index];
                    // Each Require column sets both the stored flag and the field's mandatory
                    // mark. State and county also get IsRequired; for example, RequireState true
                    // makes the state combo mandatory.
                    blnRequireAddressLine2 = Convert.ToBoolean(drCountry["RequireAddressLine2"]);
                    ltgCustomerAdrs2.IsMandatory = blnRequireAddressLine2;
                    blnRequireAddressLine3 = Convert.ToBoolean(drCountry["RequireAddressLine3"]);
                    ltgCustomerAdrs3.IsMandatory = blnRequireAddressLine3;
                    blnRequireAddressLine4 = Convert.ToBoolean(drCountry["RequireAddressLine4"]);
                    ltgCustomerAdrs4.IsMandatory = blnRequireAddressLine4;
                    blnRequireState = Convert.ToBoolean(drCountry["RequireState"]);
                    lcgStateID.IsMandatory = blnRequireState;
                    lcgStateID.IsRequired = blnRequireState;
                    blnRequireCounty = Convert.ToBoolean(drCountry["RequireCounty"]);
                    lcgCountyID.IsMandatory = blnRequireCounty;
                    lcgCountyID.IsRequired = blnRequireCounty;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The old type is saved before the new one is displayed; reversing the two calls would
        /// write the new type's stored values over the user's edits.
        /// </summary>
        private void AddressType_PositionChanged(object sender, EventArgs e)
        {
            if (this.lcgAdrsTypeID.ComboBoxSelectedValue != null)
            {
                this.SetCurrentAdrs();
                this.DisplayCustomer(dtbCustomerAddress);
            }
            // Switching type cancels the same-as-location choice, since the copied location
            // address belongs to the previous type's row.
            if (this.chkAddressLocation.Checked)
            {
                this.chkAddressLocation.Checked = false;
            }
        }

        /// <summary>
        /// Writes the controls into the row for intAdrsTypeID when the address is complete, or
        /// marks that row for dropping when it is not. It also folds building and unit numbers into
        /// the address lines first.
        /// </summary>
        private void SetCurrentAdrs()
        {
            // The lookup happens before the building and unit text is appended, so the rows found
            // do not depend on those edits.
            DataRow[] findRows = dtbCustomerAddress.Select("AdrsTypeID = " + intAdrsTypeID.ToString());
            AppendBuildingNoToAdrs();
            AppendUnitNoToAdrs();
            // A complete address creates a Mode 1 row or refreshes the existing row. A row earlier
            // marked 3 is set back to 2 so it is kept again.
            if (IsAdrsValid())
            {

                if (findRows.Length == 0)
                {
                    DataRow drNew = dtbCustomerAddress.NewRow();
                    drNew["Mode"] = 1;
                    drNew["CustomerID"] = intCustomerId;
                    drNew["AdrsTypeID"] = intAdrsTypeID;
                    PopulateCustomerAdrs(intAdrsTypeID, drNew);
                    dtbCustomerAddress.Rows.Add(drNew);
                }
                else
                {
                    if ((int)findRows[0]["Mode"] == 3)
                    {
                        findRows[0]["Mode"] = 2;
                    }
                    PopulateCustomerAdrs(intAdrsTypeID, findRows[0]);
                }
            }
            else
            {
                // An incomplete address marks a loaded row (Mode 2) as 3. A row created on this
                // page (Mode 1) is removed outright, since it never came from the server.
                if (findRows.Length > 0)
                {
                    if ((int)findRows[0]["Mode"] == 2)
                    {
                        findRows[0]["Mode"] = 3;
                    }
                    else if ((int)findRows[0]["Mode"] == 1)
                    {
                        dtbCustomerAddress.Rows.Remove(findRows[0]);
                    }
                }
            }
        }
        private bool IsAdrsValid()
        {
            if (this.chkAddressLocation.Checked)
            {
                return true;
            }
            if (this.ltgCustomerAdrs1.TextBoxText == string.Empty)
            {
                return false;
            }
            if (this.ltgCustomerCity.TextBoxText == string.Empty)
            {
                return false;
            }
            if ((this.lcgStateID.ComboBoxSelectedValue == null) || (this.lcgStateID.ComboBoxSelectedIndex == -1))
            {
                return false;
            }
            if ((this.lcgCountryID.ComboBoxSelectedValue == null) || (this.lcgCountryID.ComboBoxSelectedIndex == -1))
            {
                return false;
            }
            return true;
        }

        private void AppendBuildingNoToAdrs()
        {
            string adrs = "";

            if (ltgCustomerAdrs1.NordabexTextBox.Text.Length > 0)
            {
                if ((ltgBuildingNo.NordabexTextBox.Text.Length > 0) || (ltgUnitNo.NordabexTextBox.Text.Length > 0))
                {
                    adrs = AddBldgInfo(ltgCustomerAdrs1.NordabexTextBox.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs1.NordabexTextBox.Text = adrs;
                        return;
                    }
                    // The fallback lines are tried even when empty, so the text can land on an
                    // otherwise blank line, as " BLDG 12" with a leading space.
                    adrs = AddBldgInfo(this.ltgCustomerAdrs2.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs2.Text = adrs;
                        return;
                    }
                    adrs = AddBldgInfo(ltgCustomerAdrs3.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs3.Text = adrs;
                        return;
                    }
                    adrs = AddBldgInfo(ltgCustomerAdrs4.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs4.Text = adrs;
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.AMS_InvalidAddressLength), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns the input unchanged when no building number is entered; AppendBuildingNoToAdrs
        /// calls it when only a unit number exists too.
        /// </summary>
        private string AddBldgInfo(string adrs)
        {
            if (ltgBuildingNo.NordabexTextBox.Text.Length > 0)
            {
                adrs = adrs + " BLDG " + ltgBuildingNo.NordabexTextBox.Text;
            }
            return adrs;
        }

        /// <summary>
        /// Same placement rule as AppendBuildingNoToAdrs but with " UNIT n". Because it runs
        /// second, a unit goes after the building text, or on a later line if that one is full.
        /// </summary>
        private void AppendUnitNoToAdrs()
        {
            string adrs = "";

            if (ltgCustomerAdrs1.NordabexTextBox.Text.Length > 0)
            {

                if ((ltgBuildingNo.NordabexTextBox.Text.Length > 0) || (ltgUnitNo.NordabexTextBox.Text.Length > 0))
                {
                    adrs = AddUnitInfo(this.ltgCustomerAdrs1.NordabexTextBox.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs1.NordabexTextBox.Text = adrs;
                        return;
                    }
                    adrs = AddUnitInfo(ltgCustomerAdrs2.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs2.Text = adrs;
                        return;
                    }
                    adrs = AddUnitInfo(ltgCustomerAdrs3.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs3.Text = adrs;
                        return;
                    }
                    adrs = AddUnitInfo(ltgCustomerAdrs4.Text);
                    if (adrs.Length <= 50)
                    {
                        ltgCustomerAdrs4.Text = adrs;
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.AMS_InvalidAddressLength), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Returns the input unchanged when no unit number is entered.
        /// </summary>
        private string AddUnitInfo(string adrs)
        {
            if (ltgUnitNo.NordabexTextBox.Text.Length > 0)
            {
                adrs = adrs + " UNIT " + ltgUnitNo.NordabexTextBox.Text;
            }
            return adrs;
        }

        /// <summary>
        /// Copies a service location row into the address row for the current type. The call does
        /// nothing if that row does not exist yet, which is why chkAddressLocation_Click runs
        /// SetCurrentAdrs first.
        /// </summary>
        private void FormatLocationAddress(DataRow address)
        {
            DataRow[] findRows = dtbCustomerAddress.Select("AdrsTypeID = " + intAdrsTypeID.ToString());
            if (findRows.Length == 0)
            {
                return;
            }

            StringBuilder sbAdrs = new StringBuilder();
            if ((address["StreetNo"] != null) && (address["StreetNo"].ToString().Length > 0))
            {
                sbAdrs.Append(address["StreetNo"]?.ToString() + " ");
            }
            if ((address["StreetSuffix"] != null) && (address["StreetSuffix"].ToString().Length > 0))
            {
                sbAdrs.Append(address["StreetName"]?.ToString() + " ");
                sbAdrs.Append(address["StreetSuffix"]?.ToString() + " ");
            }
            else
            {
                sbAdrs.Append(address["StreetName"]?.ToString() + " ");
            }
            findRows[0]["CustomerAdrs1"] = sbAdrs;
            StringBuilder sbAdrs2 = new StringBuilder();
            if ((address["LocationAdrs2"] != null) && (address["LocationAdrs2"].ToString().Length > 0))
            {
                sbAdrs2.Append(address["LocationAdrs2"]);
            }
            findRows[0]["CustomerAdrs2"] = sbAdrs2;
            StringBuilder sbAdrs3 = new StringBuilder();
            if ((address["LocationAdrs3"] != null) && (address["LocationAdrs3"].ToString().Length > 0))
            {
                sbAdrs3.Append(address["LocationAdrs3"]);
            }
            findRows[0]["CustomerAdrs3"] = sbAdrs3;
            findRows[0]["CustomerAdrs4"] = string.Empty;
            findRows[0]["CustomerCity"] = address["City"];
            findRows[0]["BuildingNo"] = address["BuildingNo"];
            findRows[0]["UnitNo"] = address["UnitNo"];
            findRows[0]["CountyID"] = address["CountyID"];
            findRows[0]["CountryID"] = address["CountryID"];
            findRows[0]["ZIPCode"] = address["ZIPCode"];
            findRows[0]["StateID"] = address["StateID"];
            // For a customer not yet saved the copied row also becomes this type's primary row.
            if (Wizard.CustomerID == 0)
            {
                findRows[0]["AdrsTypeID"] = intAdrsTypeID;
                findRows[0]["IsPrimary"] = true;
            }
            // Accepting changes marks the copied row as unchanged, so the table keeps no record of
            // it being edited here.
            dtbCustomerAddress.AcceptChanges();
        }

        /// <summary>
        /// Opens the county editor in Add mode and reloads all counties on OK. It then selects the
        /// county with the highest CountyID, the one it expects the editor to have just added.
        /// </summary>
        private void btnCountyLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditCounty oForm = new EditCounty())
                {
                    oForm.FormMode = FormMode.Add;
                    if (oForm.ShowDialog(this) == DialogResult.OK)
                    {
                        DataTable dtbCounty = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                        {
                            return objCodeLibrary.ListCounties();
                        });

                        dtbCounty.TableName = "County";
                        if (dsCustomerInfo.Tables.Contains("County"))
                            dsCustomerInfo.Tables.Remove("County");
                        dsCustomerInfo.Tables.Add(dtbCounty);
                        this.lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName");
                        if (oForm.DialogResult == DialogResult.OK)
                        {
                            // Compute returns the largest CountyID as an object; Convert.ToInt32
                            // makes it match the combo's integer values.
                            object countyid = dtbCounty.Compute("Max(CountyID)", "");
                            lcgCountyID.ComboBoxSelectedValue = Convert.ToInt32(countyid);
                            lcgCountyID.Focus();
                        }
                    }
                }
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

        /// <summary>
        /// Saves the current edits, then makes the selected type's row primary before going back.
        /// Each matching row is replaced by a copy, so the copy is added as a new row and the
        /// original row is removed.
        /// </summary>
        protected internal override string OnWizardBack()
        {
            this.SetCurrentAdrs();
            DataRow[] findRows = dtbCustomerAddress.Select("AdrsTypeID = " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());
            if (findRows.Length > 0)
            {
                // Iterating the Select result array instead of the table's Rows lets rows be
                // removed and added inside the loop.
                foreach (DataRow dr in findRows)
                {
                    DataRow newRow = dtbCustomerAddress.NewRow();
                    foreach (DataColumn dc in dtbCustomerAddress.Columns)
                    {
                        newRow[dc.ColumnName] = dr[dc.ColumnName];
                    }
                    newRow["IsPrimary"] = true;
                    dtbCustomerAddress.Rows.Remove(dr);
                    dtbCustomerAddress.Rows.Add(newRow);
                }
            }
            return base.OnWizardBack();
        }

        /// <summary>
        /// Upper casing is a session setting; when off, the boxes keep whatever casing they already
        /// had, as nothing here resets it to normal.
        /// </summary>
        private void DisplayTextInUpperCase()
        {
            if (NORDABEX.UMS.Client.Common.NORDABEXInit.IsTextUpperCase)
            {
                this.ltgCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerAdrs2.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerAdrs3.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerAdrs4.CharacterCasing = CharacterCasing.Upper;
                this.ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }

        /// <summary>
        /// Clears the cached and shared address tables and the text fields so the next FormLoad
        /// fetches fresh data. Combo selections and the type selection are left untouched.
        /// </summary>
        public override bool PreLoadData()
        {
            #region Clear the DataTable

            if (dtbCustomerAddress != null)
            {
                dtbCustomerAddress.Clear();
            }
            // The wizard source's copy is dropped as well, so a stale CustomerAddress table cannot
            // be carried forward to later pages.
            if (Wizard.WizardSource.Tables.Contains("CustomerAddress"))
            {
                Wizard.WizardSource.Tables.Remove("CustomerAddress");
                Wizard.WizardSource.AcceptChanges();
            }
            if ((dsCust != null) && dsCust.Tables.Contains("CustomerAddress"))
            {
                dsCust.Tables.Remove("CustomerAddress");
            }

            #endregion

            #region Clear the Controls
            this.ltgCareOf.TextBoxText = "";
            this.ltgCustomerAdrs1.TextBoxText = "";
            this.ltgCustomerAdrs2.Text = "";
            this.ltgCustomerAdrs3.Text = "";
            this.ltgCustomerAdrs4.Text = "";
            this.ltgBuildingNo.TextBoxText = "";
            this.ltgUnitNo.TextBoxText = "";
            this.ltgZIPCode.TextBoxText = "";
            this.chkAddressLocation.Checked = false;
            #endregion
            return true;
        }

        #endregion

        /// <summary>
        /// Sends the entered address to the address correction service. On success it writes the
        /// corrected fields back into the controls; it returns false when certification fails,
        /// which keeps the user on this page.
        /// </summary>
        private bool CertifyAddress()
        {
            var correction = new NORDABEX.UMS.Client.Common.SingleAddressCorrection();
            // The corrector gets a copy of the State table so it can turn a state ID into an
            // abbreviation without touching the bound lookup.
            correction.States = dsCustomerInfo.Tables["State"].Copy();

            var line2 = ltgCustomerAdrs2.Text.Trim();
            if (!string.IsNullOrEmpty(ltgUnitNo.TextBoxText.Trim()))
            {
                line2 += "#" + ltgUnitNo.TextBoxText.Trim();

            }

            var address = new NORDABEX.UMS.Shared.Models.Address
            {
                StreetName = ltgCustomerAdrs1.TextBoxText.Trim(),
                Address2 = line2,
                City = ltgCustomerCity.TextBoxText.Trim(),
                State = new NORDABEX.UMS.Shared.Models.State
                {
                    StateID = Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue),
                    StateAbv = correction.GetStateAbv(Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue))
                },
                ZIPCode = ltgZIPCode.TextBoxText.Trim(),
                CarrierRte = string.Empty,
                CareOf = ltgCareOf.TextBoxText.Trim()
            };

            // CertifyAddress works on the model passed in; the corrected values are read back from
            // that same object.
            var retVal = correction.CertifyAddress(address);
            if (retVal)
            {
                ltgCareOf.TextBoxText = address.CareOf;
                ltgCustomerAdrs1.TextBoxText = address.Address1;
                this.ltgCustomerAdrs2.Text = address.Address2;
                ltgCustomerCity.TextBoxText = address.City;
                this.lcgStateID.ComboBoxSelectedValue = address.State.StateID;
                ltgZIPCode.TextBoxText = address.ZIPCode;
                ltgUnitNo.TextBoxText = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Validates the address, saves the current type as the single primary row, and publishes a
        /// copy of the table to the wizard source before moving on. Returning "AWAddress" keeps the
        /// user on this page.
        /// </summary>
        public override string OnWizardNext()
        {
            try
            {
                #region - Validations -
                if (NORDABEX.UMS.Client.Common.SingleAddressCorrection.CanCertify())
                {
                    if (!CertifyAddress())
                    {
                        return "AWAddress";
                    }
                }
                // Lines longer than 50 characters are refused; this checks what was typed or
                // appended, after any corrections written back by certification.
                if (this.ltgCustomerAdrs1.NordabexTextBox.Text.Length > 50 ||
                    this.ltgCustomerAdrs2.Text.Length > 50 ||
                    this.ltgCustomerAdrs3.Text.Length > 50 ||
                    this.ltgCustomerAdrs4.Text.Length > 50)
                {
                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.AMS_InvalidAddressLength), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return "AWAddress";
                }

                #endregion

                #region " Reset Primary Address and Set Current Primary Address"
                // Every other primary row is cleared before the selected type's row is flagged, so
                // at most one type stays primary.
                if (this.lcgAdrsTypeID.ComboBoxSelectedValue != null)
                {
                    this.SetCurrentAdrs();
                    DataRow[] findPrimaryRows = dtbCustomerAddress.Select("IsPrimary = 1" + " AND AdrsTypeID <> " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());

                    if (findPrimaryRows.Length > 0)
                    {
                        foreach (DataRow dr in findPrimaryRows)
                        {
                            dr["IsPrimary"] = false;
                        }
                    }
                   
                    // Rows.Clear runs inside the loop, so after it the table holds only the copy
                    // of the last matching row; every other type's address is dropped from what is
                    // published.
                    findPrimaryRows = dtbCustomerAddress.Select("AdrsTypeID = " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());
                    DataRow newRow;
                    if (findPrimaryRows.Length > 0)
                    {
                        foreach (DataRow dr in findPrimaryRows)
                        {
                            newRow = dtbCustomerAddress.NewRow();
                            foreach (DataColumn dc in dtbCustomerAddress.Columns)
                            {
                                newRow[dc.ColumnName] = dr[dc.ColumnName];
                            }
                            newRow["IsPrimary"] = true;
                            dtbCustomerAddress.Rows.Clear();
                            dtbCustomerAddress.Rows.Add(newRow);
                        }
                    }
                }
                #endregion

                #region " Set Form Mode and Set DataSet "
                // The mode follows the wizard's customer: an existing customer is saved as Edit, a
                // new one as Add.
                if (Wizard.CustomerID != 0)
                {
                    this.Wizard.FormMode = FormMode.Edit;
                }
                else
                {
                    this.Wizard.FormMode = FormMode.Add;
                }

                // The old copy is removed first because a DataSet cannot hold two tables with the
                // same name; the Contains check below then always succeeds.
                if (Wizard.WizardSource.Tables.Contains("CustomerAddress"))
                {
                    Wizard.WizardSource.Tables.Remove("CustomerAddress");
                    Wizard.WizardSource.AcceptChanges();
                }
                // When moving to this page without entering data, assume at least one record exists.
                if (dtbCustomerAddress.Rows.Count == 0)
                {
                    DataRow drNew = dtbCustomerAddress.NewRow();
                    drNew["Mode"] = 1;
                    drNew["CustomerID"] = intCustomerId;
                    PopulateCustomerAdrs(intAdrsTypeID, drNew);
                    dtbCustomerAddress.Rows.Add(drNew);
                }

                // A copy is published, so edits made later on this page do not reach the wizard
                // source until the next Next or Finish.
                if (!Wizard.WizardSource.Tables.Contains(dtbCustomerAddress.TableName))
                {
                    dtbCustomerAddress.AcceptChanges();
                    Wizard.WizardSource.Tables.Add(dtbCustomerAddress.Copy());
                    Wizard.WizardSource.AcceptChanges();
                }
                #endregion
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return "AWAddress";
            }

            return base.OnWizardNext();
        }

        /// <summary>
        /// Runs when Finish is pressed on this page. It saves the address like OnWizardNext, then
        /// fills the CustomerPhone and LocServices tables. It returns the name of the page to show,
        /// which is this page on any error.
        /// </summary>
        public override string OnWizardPreFinish()
        {
            try
            {
                #region - Validations -
                if (NORDABEX.UMS.Client.Common.SingleAddressCorrection.CanCertify())
                {
                    if (!CertifyAddress())
                    {
                        return "AWAddress";
                    }
                }
                #endregion

                #region " Reset Primary Address and Set Current Primary Address"
                if (this.lcgAdrsTypeID.ComboBoxSelectedValue != null)
                {
                    this.SetCurrentAdrs();
                    DataRow[] findPrimaryRows = dtbCustomerAddress.Select("IsPrimary = 1" + " AND AdrsTypeID <> " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());
                    if (findPrimaryRows.Length > 0)
                    {
                        foreach (DataRow dr in findPrimaryRows)
                        {
                            dr["IsPrimary"] = false;
                        }
                    }

                    findPrimaryRows = dtbCustomerAddress.Select("AdrsTypeID = " + this.lcgAdrsTypeID.ComboBoxSelectedValue?.ToString());
                    DataRow newRow;

                    if (findPrimaryRows.Length > 0)
                    {
                        foreach (DataRow dr in findPrimaryRows)
                        {
                            newRow = dtbCustomerAddress.NewRow();
                            foreach (DataColumn dc in dtbCustomerAddress.Columns)
                            {
                                newRow[dc.ColumnName] = dr[dc.ColumnName];
                            }
                            newRow["IsPrimary"] = true;
                            dtbCustomerAddress.Rows.Clear();
                            dtbCustomerAddress.Rows.Add(newRow);
                        }
                    }
                }
                #endregion

                #region  " Set Form Mode and Set DataSet "
                // Here the empty-table row is added before the mode is set, unlike in
                // OnWizardNext; it takes all its values from the controls.
                if (dtbCustomerAddress.Rows.Count == 0)
                {
                    DataRow drNew = dtbCustomerAddress.NewRow();
                    drNew["Mode"] = 1;
                    drNew["CustomerID"] = intCustomerId;
                    PopulateCustomerAdrs(intAdrsTypeID, drNew);
                    dtbCustomerAddress.Rows.Add(drNew);
                }

                if (Wizard.CustomerID != 0)
                {
                    this.Wizard.FormMode = FormMode.Edit;
                }
                else
                {
                    this.Wizard.FormMode = FormMode.Add;
                }

                if (Wizard.WizardSource.Tables.Contains("CustomerAddress"))
                {
                    Wizard.WizardSource.Tables.Remove("CustomerAddress");
                    Wizard.WizardSource.AcceptChanges();
                }

                if (!Wizard.WizardSource.Tables.Contains(dtbCustomerAddress.TableName))
                {
                    dtbCustomerAddress.AcceptChanges();
                    Wizard.WizardSource.Tables.Add(dtbCustomerAddress.Copy());
                    Wizard.WizardSource.AcceptChanges();
                }

                // Phone rows captured by the wizard take priority; otherwise the phone table
                // loaded with the customer in dsCust is published.
                if ((Wizard.CustPhone != null) && (Wizard.CustPhone.Rows.Count > 0))
                {
                    if (Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                    {
                        Wizard.WizardSource.Tables.Remove("CustomerPhone");
                        Wizard.WizardSource.AcceptChanges();
                    }

                    if (!Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                    {
                        Wizard.WizardSource.Tables.Add(Wizard.CustPhone.Copy());
                        Wizard.WizardSource.AcceptChanges();
                    }
                }
                else
                {
                    if (Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                    {
                        Wizard.WizardSource.Tables.Remove("CustomerPhone");
                        Wizard.WizardSource.AcceptChanges();
                    }
                    // The table name is set on the old object, which the next line replaces with
                    // the dsCust table; the copy published keeps the name it had in dsCust.
                    if (!Wizard.WizardSource.Tables.Contains("CustomerPhone"))
                    {
                        dtbCustomerPhone.TableName = "CustomerPhone";
                        dtbCustomerPhone = dsCust.Tables["CustomerPhone"];
                        dtbCustomerPhone.AcceptChanges();
                        Wizard.WizardSource.Tables.Add(dtbCustomerPhone.Copy());
                        Wizard.WizardSource.AcceptChanges();
                    }
                }
                // Finishing is blocked until the communication preferences page has valid data,
                // and the user is sent there.
                if (!Wizard.CanPersistCommunicationPreferences)
                {
                    MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientMessageName.AccountMap_CommunicationPreferenceSelect), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return "AWCommunicationPreferences";
                }

                #region Get LocServices
                // when user created all records while Account Wizard open, than SelService is get lost.     
                if ((Wizard.SelService == null) || (Wizard.SelService.Rows.Count == 0))
                {
                    // CreateLocServices replaces dtbServices with a new table. That table is then
                    // added itself, not copied, to the wizard source and also stored as both the
                    // selected services and the service exemptions.
                    CreateLocServices();
                    dtbServices.TableName = "LocServices";
                    if (Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        Wizard.WizardSource.Tables.Remove("LocServices");
                        Wizard.WizardSource.AcceptChanges();
                    }
                    if (!Wizard.WizardSource.Tables.Contains("LocServices"))
                    {
                        dtbServices.AcceptChanges();
                        Wizard.WizardSource.Tables.Add(dtbServices);
                        Wizard.WizardSource.AcceptChanges();
                    }

                    Wizard.SelService = dtbServices;
                    Wizard.ServiceExemptions = dtbServices;
                }
                #endregion

                // Without any selected services, the user is sent to the services page.
                if ((Wizard.SelService == null) || (Wizard.SelService.Rows.Count <= 0))
                {
                    // The user is sent to the services page when no selected services remain after
                    // the reload.
                    MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.CommitmentRequired));
                    return "AWServices";
                }

                #endregion
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "AWAddress";
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "AWAddress";
            }

            // The wizard moves on to confirmation once no exception has occurred.
            return "AWConfirmation";
        }

        /// <summary>
        /// Populate the current address information
        /// </summary>
        private void PopulateCustomerAdrs(int adrsTypeID, DataRow drCustAddressRow)
        {
            // Copies the controls into the given row. Country and state store the combo text as
            // both name and abbreviation, and no selection becomes DBNull. An adrsTypeID of 0 also
            // becomes DBNull.
            try
            {
                drCustAddressRow["CareOf"] = this.ltgCareOf.NordabexTextBox.Text.Trim();
                drCustAddressRow["CustomerAdrs1"] = this.ltgCustomerAdrs1.NordabexTextBox.Text.Trim();
                drCustAddressRow["CustomerAdrs2"] = this.ltgCustomerAdrs2.Text.Trim();
                drCustAddressRow["CustomerAdrs3"] = this.ltgCustomerAdrs3.Text.Trim();
                drCustAddressRow["CustomerAdrs4"] = this.ltgCustomerAdrs4.Text.Trim();
                if (adrsTypeID != 0)
                {
                    drCustAddressRow["AdrsTypeID"] = adrsTypeID;
                }
                else
                {
                    drCustAddressRow["AdrsTypeID"] = DBNull.Value;
                }
                if (this.lcgCountryID.ComboBoxSelectedValue != null)
                {
                    drCustAddressRow["CountryID"] = this.lcgCountryID.ComboBoxSelectedValue;
                    drCustAddressRow["CountryName"] = this.lcgCountryID.ComboBoxText.Trim();
                    drCustAddressRow["CountryAbv"] = this.lcgCountryID.ComboBoxText.Trim();
                }
                else
                {
                    drCustAddressRow["CountryID"] = DBNull.Value;
                    drCustAddressRow["CountryName"] = DBNull.Value;
                    drCustAddressRow["CountryAbv"] = DBNull.Value;
                }
                drCustAddressRow["ZIPCode"] = this.ltgZIPCode.NordabexTextBox.Text.Trim();
                drCustAddressRow["CustomerCity"] = this.ltgCustomerCity.NordabexTextBox.Text.Trim();
                if (this.lcgStateID.ComboBoxSelectedValue != null)
                {
                    drCustAddressRow["StateID"] = this.lcgStateID.ComboBoxSelectedValue;
                    drCustAddressRow["StateName"] = this.lcgStateID.ComboBoxText.Trim();
                    drCustAddressRow["StateAbv"] = this.lcgStateID.ComboBoxText.Trim();
                }
                else
                {
                    drCustAddressRow["StateID"] = DBNull.Value;
                    drCustAddressRow["StateName"] = DBNull.Value;
                    drCustAddressRow["StateAbv"] = DBNull.Value;
                }
                // The blank county row's -1 is stored as a null CountyID, but the county name is
                // still taken from the combo text.
                if ((this.lcgCountyID.ComboBoxSelectedValue != null) && (this.lcgCountyID.ComboBoxSelectedValue.ToString() != "-1"))
                {
                    drCustAddressRow["CountyID"] = this.lcgCountyID.ComboBoxSelectedValue;
                    drCustAddressRow["CountyName"] = this.lcgCountyID.ComboBoxText.Trim();

                }
                else
                {
                    drCustAddressRow["CountyID"] = DBNull.Value;
                    drCustAddressRow["CountyName"] = this.lcgCountyID.ComboBoxText.Trim();
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a table for storing Service information
        /// </summary>
        private void CreateLocServices()
        {
            // Fetches the service list for the wizard's location and adds the columns needed to
            // start service if they are missing. Rows already flagged Selected get the customer,
            // status 1 and today's date.
            try
            {

                #region " Fill Services "

                dtbServices = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
                {
                    return objCustomer.ListQuickCustomerUtilit(Wizard.LocationID);
                });

                // Add CustomerID, UtilityStatusID & DateServiceOn for the selected records
                if (!dtbServices.Columns.Contains("CustomerID"))
                {
                    dtbServices.Columns.Add("CustomerID", typeof(System.Int32));
                }

                if (!dtbServices.Columns.Contains("UtilityStatusID"))
                {
                    dtbServices.Columns.Add("UtilityStatusID", typeof(System.Int32));
                }

                if (!dtbServices.Columns.Contains("DateServiceOn"))
                {
                    dtbServices.Columns.Add("DateServiceOn", typeof(System.DateTime));
                }

                // Only rows with Selected equal to 1 are stamped; unselected rows keep null values
                // in the added columns.
                DataRow[] selectedDBRows = dtbServices.Select("Selected = 1 ");

                if (selectedDBRows.Length > 0)
                {
                    foreach (DataRow dr in selectedDBRows)
                    {
                        dr["CustomerID"] = Wizard.CustomerID;
                        dr["UtilityStatusID"] = 1;
                        dr["DateServiceOn"] = DateTime.Today;
                    }
                }

                #endregion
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

        /// <summary>
        /// Only the checked state does work; unchecking leaves the copied address in the row and
        /// the controls.
        /// </summary>
        private void chkAddressLocation_Click(object sender, EventArgs e)
        {
            if (this.chkAddressLocation.Checked)
            {
                // Since the box is checked, IsAdrsValid passes and SetCurrentAdrs makes sure a row
                // for the type exists before the location data is copied into it.
                this.SetCurrentAdrs();
                try
                {
                    DataTable locationAddress = new DataTable();
                    locationAddress = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer =>
                    {
                        return objCustomer.ListLocationInfo(Wizard.LocationNo, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID);
                    });

                    // This assumes the location query returns at least one row. With none, Rows[0]
                    // throws and the error is shown.
                    FormatLocationAddress(locationAddress.Rows[0]);
                    // Redisplaying reads the copied row back into the controls; the Require flags
                    // are refreshed for the location's country as well.
                    this.DisplayCustomer(dtbCustomerAddress);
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


        /// <summary>
        /// Builds an address model from the current controls and shows it in a modal preview window
        /// with the wizard's customer name; the window and its view model are disposed when it
        /// closes.
        /// </summary>
        private void ShowPreviewAddress(object sender, EventArgs e)
        {
            try
            {
                NORDABEX.UMS.Shared.Models.Address previewAddress = new NORDABEX.UMS.Shared.Models.Address();

                previewAddress.CareOf = string.IsNullOrEmpty(ltgCareOf.TextBoxText) ? string.Empty : ltgCareOf.TextBoxText;
                previewAddress.Address1 = string.IsNullOrEmpty(ltgCustomerAdrs1.TextBoxText) ? string.Empty : ltgCustomerAdrs1.TextBoxText;
                previewAddress.Address2 = string.IsNullOrEmpty(ltgCustomerAdrs2.Text) ? string.Empty : ltgCustomerAdrs2.Text;
                previewAddress.Address3 = string.IsNullOrEmpty(ltgCustomerAdrs3.Text) ? string.Empty : ltgCustomerAdrs3.Text;
                previewAddress.Address4 = string.IsNullOrEmpty(ltgCustomerAdrs4.Text) ? string.Empty : ltgCustomerAdrs4.Text;
                // Building and unit are sent empty because SetCurrentAdrs already writes them into
                // the address lines.
                previewAddress.BuildingNo = string.Empty;
                previewAddress.UnitNo = string.Empty;
                previewAddress.City = string.IsNullOrEmpty(ltgCustomerCity.TextBoxText) ? string.Empty : ltgCustomerCity.TextBoxText;

                previewAddress.State = new State();
                if (lcgStateID.SelectedValue != null)
                {
                    // The selected items are cast to DataRowView, which holds while the combos are
                    // bound to a DataTable or DataView as they are here.
                    previewAddress.State.StateName = Convert.ToString(((DataRowView)lcgStateID.ComboBoxSelectedItem).Row["StateName"]);
                    previewAddress.State.StateAbv = Convert.ToString(((DataRowView)lcgStateID.ComboBoxSelectedItem).Row["StateAbv"]);
                }
                else
                {
                    previewAddress.State.StateName = string.Empty;
                    previewAddress.State.StateAbv = string.Empty;
                }

                var countryId = lcgCountryID.SelectedValue;
                previewAddress.Country = new NORDABEX.UMS.Shared.Models.Country();
                previewAddress.Country.CountryID = Convert.ToInt32(countryId);
                previewAddress.Country.CountryName = Convert.ToString(((DataRowView)lcgCountryID.ComboBoxSelectedItem).Row["CountryName"]);
                previewAddress.Country.CountryAbv = Convert.ToString(((DataRowView)lcgCountryID.ComboBoxSelectedItem).Row["CountryAbv"]);

                previewAddress.County = new NORDABEX.UMS.Shared.Models.County();
                if (lcgCountyID.SelectedValue != null)
                {
                    previewAddress.County.CountyName = Convert.ToString(((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyName"]);
                    previewAddress.County.CountyAbv = Convert.ToString(((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyAbv"]);
                }
                else
                {
                    previewAddress.County.CountyName = string.Empty;
                    previewAddress.County.CountyAbv = string.Empty;
                }

                previewAddress.ZIPCode = string.IsNullOrEmpty(ltgZIPCode.TextBoxText) ? string.Empty : ltgZIPCode.TextBoxText;
                previewAddress.CareOf = string.Empty;


                // The customer name is passed to the view model as a separate argument rather than
                // as part of the address.
                var name = Wizard.CustomerName;

                //  Show window
                using (var countryPreviewAddress = new PreviewCountryAddressViewModel(previewAddress, name))
                {
                    using (var frmAddress = new PreviewCountryAddressWindow() { ViewModel = countryPreviewAddress })
                    {
                        // The window and its view model point at each other while open; the links
                        // are cleared after ShowDialog returns so neither keeps this page
                        // referenced.
                        frmAddress.OwnerForm = this;
                        countryPreviewAddress.OwnerForm = frmAddress;
                        frmAddress.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        frmAddress.ShowDialog();

                        frmAddress.OwnerForm = null;
                    }
                    countryPreviewAddress.OwnerForm = null;
                }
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

        /// <summary>
        /// Runs when the state value changes. It narrows the county list to the chosen state's
        /// abbreviation, keeps the -1 blank row and selects it. A state change therefore always
        /// clears the county.
        /// </summary>
        private void OnAWAddressStateChange()
        {
            if (dtbCounty.Rows.Count > 0)
            {
                DataView dvCounty = dtbCounty.DefaultView;
                dvCounty.Sort = "CountyAbv ASC";
                dvCounty.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText.Replace("'", "''") + "' OR CountyID = -1";
                this.lcgCountyID.ComboBoxDataSource = dvCounty;
                this.lcgCountyID.Bind(dvCounty, "CountyAbv", "CountyID");
                // Selecting -1 picks the blank row, which PopulateCustomerAdrs stores as no
                // county.
                this.lcgCountyID.ComboBoxSelectedValue = -1;
            }
        }
    }
}
