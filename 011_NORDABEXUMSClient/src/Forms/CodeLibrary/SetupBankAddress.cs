/*
 * A dialog that edits one bank address row, taken from the DataTable passed in through
 * BankAddress, and hands it back to the parent form on Save. PrePopulateCombo loads the country,
 * state and county lookup tables into dsBankDetails and binds the combos. FormLoad then binds the
 * controls to row 0 of that table. The event handlers depend on dsBankDetails being filled and on
 * that row existing. Choosing a country filters the states, choosing a state filters the counties,
 * and leaving an edited zip asks the server for the state, city and county. The two lookup buttons
 * reload the country or state table after it has been edited elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using FormAction = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    public partial class SetupBankAddress : NordabexBaseEditForm
    {
        private NordabexGroupBox grpAddressDetails;
        private NordabexCheckBox chkIsPrimary;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountyID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStateID;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgType;
        private NordabexLblStrTxtGrp ltgCity;
        private NordabexLblStrTxtGrp ltgName;
        private NordabexLblStrTxtGrp ltgZip;
        private NordabexLblStrTxtGrp ltgBankAdrs3;
        private NordabexLblStrTxtGrp ltgBankAdrs2;
        private NordabexLblStrTxtGrp ltgBankAdrs1;
        private NordabexButtonBase btnCountryLookUp;
        private NordabexButtonBase btnStateLookUp;
        private DataTable dtbAddress = new DataTable();
        /// <summary>
        /// Row 0 of this table is the address being edited. It must be set through BankAddress
        /// before FormLoad runs, because nearly every method indexes Rows[0] directly.
        /// </summary>
        private DataTable dtb_BankAddress;
        /// <summary>
        /// Holds the lookup tables "Country", "State", "County" and "CountryState", which are read
        /// by name. The lookup buttons replace the Country or CountryState table in place, so later
        /// filters read the refreshed data.
        /// </summary>
        private DataSet dsBankDetails;
        /// <summary>
        /// Set by any edit of the zip text and cleared on leave, so the server zip lookup runs only
        /// when the text changed since the user last left the box.
        /// </summary>
        private bool blnZipCodeChanged;

        #region Contructors

        public SetupBankAddress()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the form. Besides placing the controls, it wires the handlers below:
        /// country index change, zip text change and leave, state value change and validation, and
        /// the two lookup buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgZip = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBankAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBankAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBankAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnCountryLookUp = new NordabexButtonBase();
            this.btnStateLookUp = new NordabexButtonBase();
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
            this.grpAddressDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpAddressDetails.Controls.Add(this.chkIsPrimary);
            this.grpAddressDetails.Controls.Add(this.lcgCountyID);
            this.grpAddressDetails.Controls.Add(this.lcgCountryID);
            this.grpAddressDetails.Controls.Add(this.ltgZip);
            this.grpAddressDetails.Controls.Add(this.lcgStateID);
            this.grpAddressDetails.Controls.Add(this.ltgCity);
            this.grpAddressDetails.Controls.Add(this.ltgBankAdrs3);
            this.grpAddressDetails.Controls.Add(this.ltgBankAdrs2);
            this.grpAddressDetails.Controls.Add(this.ltgBankAdrs1);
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
            this.chkIsPrimary.FlatStyle = FlatStyle.System;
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
            this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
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
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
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
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // ltgZip
            // 
            this.ltgZip.LabelText = "Zip:";
            this.ltgZip.Location = new System.Drawing.Point(140, 205);
            this.ltgZip.Name = "ltgZip";
            this.ltgZip.Size = new System.Drawing.Size(160, 36);
            this.ltgZip.TabIndex = 80;
            this.ltgZip.Tag = "ltgCompanyZip";
            this.ltgZip.TextBoxMaxLength = 25;
            this.ltgZip.TextBoxTabIndex = 1;
            this.ltgZip.Type = StringValidationExpression.Zip;
            this.ltgZip.TextBoxLeave += new TextBoxLeaveHandler(this.ltgZip_TextBoxLeave);
            this.ltgZip.TextBoxTextChanged += new TextBoxTextChangedHandler(this.ltgZip_TextBoxTextChanged);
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
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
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
            this.lcgStateID.ComboBoxSelectedValueChanged += new ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
            this.lcgStateID.ComboBoxValidated += new ComboBoxValidatedHandler(this.lcgStateID_ComboBoxValidated);
            // 
            // ltgCity
            // 
            this.ltgCity.IsMandatory = true;
            this.ltgCity.LabelText = "City:";
            this.ltgCity.Location = new System.Drawing.Point(10, 251);
            this.ltgCity.Name = "ltgCity";
            this.ltgCity.Size = new System.Drawing.Size(256, 36);
            this.ltgCity.TabIndex = 90;
            this.ltgCity.Tag = "lcgCityTax";
            this.ltgCity.TextBoxMaxLength = 50;
            this.ltgCity.TextBoxTabIndex = 1;
            // 
            // ltgBankAdrs3
            // 
            this.ltgBankAdrs3.LabelText = "Line #3:";
            this.ltgBankAdrs3.Location = new System.Drawing.Point(10, 159);
            this.ltgBankAdrs3.Name = "ltgBankAdrs3";
            this.ltgBankAdrs3.Size = new System.Drawing.Size(544, 36);
            this.ltgBankAdrs3.TabIndex = 50;
            this.ltgBankAdrs3.Tag = "ltgCompanyAdrs3";
            this.ltgBankAdrs3.TextBoxMaxLength = 50;
            this.ltgBankAdrs3.TextBoxTabIndex = 1;
            // 
            // ltgBankAdrs2
            // 
            this.ltgBankAdrs2.LabelText = "Line #2:";
            this.ltgBankAdrs2.Location = new System.Drawing.Point(10, 113);
            this.ltgBankAdrs2.Name = "ltgBankAdrs2";
            this.ltgBankAdrs2.Size = new System.Drawing.Size(544, 36);
            this.ltgBankAdrs2.TabIndex = 40;
            this.ltgBankAdrs2.Tag = "ltgCompanyAdrs2";
            this.ltgBankAdrs2.TextBoxMaxLength = 50;
            this.ltgBankAdrs2.TextBoxTabIndex = 1;
            // 
            // ltgBankAdrs1
            // 
            this.ltgBankAdrs1.IsMandatory = true;
            this.ltgBankAdrs1.LabelText = "Street:";
            this.ltgBankAdrs1.Location = new System.Drawing.Point(10, 67);
            this.ltgBankAdrs1.Name = "ltgBankAdrs1";
            this.ltgBankAdrs1.Size = new System.Drawing.Size(544, 36);
            this.ltgBankAdrs1.TabIndex = 30;
            this.ltgBankAdrs1.Tag = "ltgCompanyAdrs1";
            this.ltgBankAdrs1.TextBoxMaxLength = 50;
            this.ltgBankAdrs1.TextBoxTabIndex = 1;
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
            this.lcgType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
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
            this.btnCountryLookUp.Click += new EventHandler(btnCountryLookUp_Click);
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
            this.btnStateLookUp.Click += new EventHandler(btnStateLookUp_Click);
            // 
            // SetupBankAddress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(585, 378);
            this.Controls.Add(this.grpAddressDetails);
            this.Name = "SetupBankAddress";
            this.Tag = "SetupAddress";
            this.Text = "Setup Address";
            this.Controls.SetChildIndex(this.grpAddressDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpAddressDetails.ResumeLayout(false);
            this.grpAddressDetails.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Contructors

        #region Methods
        /// <summary>
        /// Returns true only when the lookups loaded. Facade exceptions show their own message,
        /// other exceptions are translated through CustomMessage, and either case returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                this.PrePopulateCombo();

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this.Owner, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        private void PrePopulateCombo()
        {
            dsBankDetails = new DataSet();
            // CompanyPrePopulate must supply the Country, State and County tables used below, plus
            // the CountryState table used by the filters. A missing table throws, and PreLoadData
            // reports the error.
            dsBankDetails = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompanyUtils objCompanyUtils) => objCompanyUtils.CompanyPrePopulate());

            // add an empty county row
            DataRow newRow = dsBankDetails.Tables["County"].NewRow();

            // The inserted row with CountyID -1 gives the county combo a "no county" entry. Each
            // county filter keeps it with "OR CountyID = -1", and Save treats -1 as no county.
            newRow["StateID"] = -1;
            newRow["CountyID"] = -1;
            dsBankDetails.Tables["County"].Rows.InsertAt(newRow, 0);

            DataTable dtb = dsBankDetails.Tables["Country"];
            lcgCountryID.Bind(dtb, "CountryAbv", "CountryID", "CountryName");
            // Binds the country combo and then leaves it with no selection.
            lcgCountryID.ComboBoxSelectedIndex = -1;

            DataTable dtc = dsBankDetails.Tables["County"];
            lcgCountyID.Bind(dtc, "CountyAbv", "CountyID", "CountyName");

            DataTable dtd = dsBankDetails.Tables["State"];

            // The state combo starts on the full State table. It is rebound to the filtered
            // CountryState view once a country is chosen.
            lcgStateID.Bind(dtd, "StateAbv", "StateID", "StateName");
        }

        /// <summary>
        /// Does nothing and returns false when FormParent is null. Otherwise it copies the
        /// displayed state and country texts into the extra columns added by FormLoad, then passes
        /// the table to the parent through MergeInfo.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                if (FormParent != null)
                {
                    dtb_BankAddress.Rows[0]["StateAbv"] = lcgStateID.NordabexCombo.Text.Trim();
                    dtb_BankAddress.Rows[0]["CountryName"] = lcgCountryID.NordabexCombo.Text.Trim();
                    // The SelectedItem check runs first, so Convert never sees a missing
                    // selection. Picking the blank row (value -1) stores DBNull in CountyID
                    // instead of a county name.
                    if (lcgCountyID.ComboBoxSelectedItem != null && Convert.ToInt32(lcgCountyID.ComboBoxSelectedValue) != -1)
                        dtb_BankAddress.Rows[0]["CountyName"] = ((DataRowView)lcgCountyID.ComboBoxSelectedItem).Row["CountyName"];
                    else
                        dtb_BankAddress.Rows[0]["CountyID"] = DBNull.Value;

                    FormParent.MergeInfo(dtb_BankAddress);
                    FormParent.NotifyStateChange();
                    return true;
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Returns the StateAbv of the first CountryState row with this id. It returns "" when the
        /// table is absent or nothing matches, and a non-numeric id throws FormatException from
        /// Convert.ToInt32.
        /// </summary>
        private string GetStateAbv(string stateID)
        {
            int stateId = Convert.ToInt32(stateID);
            string strStateAbv = "";
            DataTable dtbl = dsBankDetails.Tables["CountryState"];
            if (dtbl != null)
            {
                DataRow[] aRow = dtbl.Select("StateID = " + stateId);
                if (aRow.Length > 0)
                {
                    strStateAbv = aRow[0]["StateAbv"].ToString();
                }
            }
            return strStateAbv;
        }

        /// <summary>
        /// Same lookup as GetStateAbv, but matches CountryID and returns CountryName from the
        /// CountryState table.
        /// </summary>
        private string GetCountryName(string countryID)
        {
            int countryId = Convert.ToInt32(countryID);
            string strCountryName = "";
            DataTable dtbl = dsBankDetails.Tables["CountryState"];
            if (dtbl != null)
            {
                DataRow[] aRow = dtbl.Select("CountryID = " + countryId);
                if (aRow.Length > 0)
                {
                    strCountryName = aRow[0]["CountryName"].ToString();
                }
            }
            return strCountryName;
        }

        /// <summary>
        /// Same lookup again, against the County table. Passing "-1" matches the blank row and so
        /// returns its empty CountyName.
        /// </summary>
        private string GetCountyName(string countyID)
        {
            int countyId = Convert.ToInt32(countyID);
            string strCountyName = "";
            DataTable dtbl = dsBankDetails.Tables["County"];
            if (dtbl != null)
            {
                DataRow[] aRow = dtbl.Select("CountyID = " + countyId);
                if (aRow.Length > 0)
                {
                    strCountyName = aRow[0]["CountyName"].ToString();
                }
            }
            return strCountyName;
        }

        /// <summary>
        /// Rebinds the state combo to the CountryState default view filtered to the chosen country,
        /// then refilters the county default view. Default views are shared, so these filters also
        /// stay in effect for the state handlers below.
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // filter state for this country
                DataView stateView = dsBankDetails.Tables["CountryState"].DefaultView;
                stateView.Sort = "StateAbv ASC"; // just for confirmation

                // Matches on the combo's displayed text, which is the CountryAbv display member,
                // not on the CountryID value.
                stateView.RowFilter = "CountryAbv ='" + this.lcgCountryID.ComboBoxText + "'";

                this.lcgStateID.ComboBoxDisplayMember = "StateAbv";
                this.lcgStateID.ComboBoxValueMember = "StateID";
                this.lcgStateID.ComboBoxDataSource = stateView;

                DataView countyView = dsBankDetails.Tables["County"].DefaultView;
                countyView.Sort = "CountyAbv ASC";
                // At this point the state text is whatever the rebound state combo shows. That is
                // often empty, which leaves only the blank county row visible.
                countyView.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText + "'" + " OR CountyID = -1";

                this.lcgCountyID.ComboBoxDataSource = countyView;
                this.lcgCountyID.Bind(countyView, "CountyAbv", "CountyID");

                System.Windows.Forms.ComboBox.ObjectCollection col = this.lcgStateID.ComboBoxItems;

                // With several states the selection is cleared so the user must pick one. With
                // exactly one state it is selected automatically. With none, the combo is left as
                // bound.
                if (col.Count > 1)
                {
                    this.lcgStateID.ComboBoxSelectedValue = -1;
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }

                if (col.Count == 1)
                {
                    this.lcgStateID.ComboBoxSelectedIndex = 0; // Load State Combo
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Name, type and primary are shown read-only here. The extra columns are added only if
        /// absent, so a table that already carries them is reused without a duplicate-column
        /// exception.
        /// </summary>
        public override void FormLoad()
        {
            try
            {
                this.ltgName.EnableControl(false);
                this.lcgType.EnableControl(false);
                this.chkIsPrimary.EnableControl(false);

                DataSource = dtb_BankAddress;
                DataBindingManager.BuildDataSource(this, dtb_BankAddress, dtb_BankAddress.TableName);

                // add extra cols
                if (!dtb_BankAddress.Columns.Contains("StateAbv"))
                    dtb_BankAddress.Columns.Add("StateAbv");

                if (!dtb_BankAddress.Columns.Contains("CountryName"))
                    dtb_BankAddress.Columns.Add("CountryName");

                if (!dtb_BankAddress.Columns.Contains("CountyName"))
                    dtb_BankAddress.Columns.Add("CountyName");

                SetDataBindings();

                // In Modify mode the zip, city, country, state and county of row 0 are overwritten
                // with the company's address. This needs a Company row to exist, otherwise the
                // index error is caught and shown.
                if (this.FormMode == FormAction.Modify)
                {
                    DataSet dsCompany = null;
                    dsCompany = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICompany objCompany) => objCompany.FetchCompany(NORDABEXInit.CompanyID));

                    // Import Company Address from Company 
                    dtb_BankAddress.Rows[0]["Zip"] = dsCompany.Tables["Company"].Rows[0]["CompanyZip"];
                    dtb_BankAddress.Rows[0]["City"] = dsCompany.Tables["Company"].Rows[0]["CompanyCity"];
                    dtb_BankAddress.Rows[0]["CountryName"] = dsCompany.Tables["Company"].Rows[0]["CountryName"];
                    dtb_BankAddress.Rows[0]["StateAbv"] = dsCompany.Tables["Company"].Rows[0]["StateAbv"];
                    dtb_BankAddress.Rows[0]["CountyID"] = dsCompany.Tables["Company"].Rows[0]["CountyID"];
                    dtb_BankAddress.Rows[0]["CountryID"] = dsCompany.Tables["Company"].Rows[0]["CountryID"];
                    dtb_BankAddress.Rows[0]["StateID"] = dsCompany.Tables["Company"].Rows[0]["StateID"];

                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Methods

        #region Properties
        /// <summary>
        /// The caller supplies the table before the dialog loads. Save edits the same instance and
        /// passes it to the parent.
        /// </summary>
        public DataTable BankAddress
        {
            get
            {
                return dtb_BankAddress;
            }
            set
            {
                dtb_BankAddress = value;
            }
        }
        #endregion Properties

        #region Control Events

        private void ltgZip_TextBoxTextChanged()
        {
            blnZipCodeChanged = true;
        }

        /// <summary>
        /// The lookup passes the selected country id and a fixed 3. A missing country selection
        /// becomes 0 through Convert.ToInt32. Only the first returned row is used, and each of
        /// state, city and county is applied only when it is not DBNull.
        /// </summary>
        private void ltgZip_TextBoxLeave()
        {
            try
            {
                if (blnZipCodeChanged)
                {
                    var cityInfoTable = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICustomerUtils utils) => utils.GetZipCodeInfo(ltgZip.TextBoxText, Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue), 3));

                    if (cityInfoTable != null && cityInfoTable.Rows.Count > 0)
                    {
                        if (cityInfoTable.Rows[0]["StateID"] != DBNull.Value)
                        {
                            var intStateID = Convert.ToInt32(cityInfoTable.Rows[0]["StateID"]);
                            lcgStateID.ComboBoxSelectedValue = intStateID;
                        }

                        if (cityInfoTable.Rows[0]["City"] != DBNull.Value)
                            ltgCity.TextBoxText = cityInfoTable.Rows[0]["City"].ToString();

                        if (cityInfoTable.Rows[0]["CountyID"] != DBNull.Value)
                        {
                            var intCountyID = Convert.ToInt32(cityInfoTable.Rows[0]["CountyID"]);
                            lcgCountyID.ComboBoxSelectedValue = intCountyID;
                        }
                    }
                }
                // The flag is reset even when no row came back, so leaving again without editing
                // does not re-query. If the call throws, this line is skipped and the next leave
                // retries.
                blnZipCodeChanged = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the country editor for a new entry (id 0). ShowDialog returns a nullable bool, so
        /// only an explicit true reloads the list.
        /// </summary>
        private void btnCountryLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                var targetVM = new NORDABEX.UMS.Client.ViewModels.Common.Information.CountryViewModel(new Shared.Models.Country());
                using (NORDABEX.UMS.Client.Common.ViewModels.Common.Address.EditCountryViewModel vm = new NORDABEX.UMS.Client.Common.ViewModels.Common.Address.EditCountryViewModel(0))
                {
                    using (NORDABEX.UMS.Client.Common.Windows.Common.Address.EditCountryWindow window = new EditCountryWindow())
                    {
                        window.ViewModel = vm;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.OwnerForm = this;

                        var valueRet = window.ShowDialog();

                        if (valueRet == true)
                        {
                            // Replaces the Country table so later code that reads dsBankDetails
                            // sees the new country. The combo and row 0 then both point at the
                            // country the editor left active.
                            DataTable dataSource = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary lib) => lib.ListCountries());
                            dataSource.TableName = "Country";
                            if (dsBankDetails.Tables.Contains("Country"))
                            {
                                dsBankDetails.Tables.Remove("Country");
                            }
                            dsBankDetails.Tables.Add(dataSource);
                            lcgCountryID.Bind(dataSource, "CountryAbv", "CountryID");
                            dtb_BankAddress.Rows[0]["CountryID"] = vm.ActiveCountry.CountryID;
                            lcgCountryID.ComboBoxSelectedValue = vm.ActiveCountry.CountryID;

                            NotifyStateChange();
                        }

                        //clear the owner after the window has been closed
                        window.OwnerForm = null;
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the state editor for the selected country. On OK it replaces CountryState with the
        /// full reloaded state list and stores the edited StateID in row 0.
        /// </summary>
        private void btnStateLookUp_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState objEditState = new EditState())
                {
                    objEditState.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
                    objEditState.FormParent = this;
                    objEditState.FormMode = FormAction.Modify;
                    DialogResult retValue = objEditState.ShowDialog(this);
                    if (retValue == DialogResult.OK)
                    {
                        DataTable dataSource = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.ICodeLibrary lib) => lib.ListStates());
                        dataSource.TableName = "CountryState";
                        if (dsBankDetails.Tables.Contains("CountryState"))
                        {
                            dsBankDetails.Tables.Remove("CountryState");
                        }
                        dsBankDetails.Tables.Add(dataSource);
                        dtb_BankAddress.Rows[0]["StateID"] = objEditState.StateID;
                        lcgStateID.Bind(dataSource, "StateAbv", "StateID");
                        // Reruns the country handler after the new table is in dsBankDetails. That
                        // refilters the fresh CountryState view to the current country and resets
                        // the county filter.
                        this.lcgCountryID_ComboBoxSelectedIndexChanged();
                        this.NotifyStateChange();
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException Ex)
            {
                MessageBox.Show(this, Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Application), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the bound row from DataSource, which may be a DataSet (its first table) or a
        /// DataTable. The handler expects DataSource to hold at least one row and, unlike the
        /// others, has no try/catch.
        /// </summary>
        private void lcgStateID_ComboBoxSelectedValueChanged()
        {
            DataView countyView = dsBankDetails.Tables["County"].DefaultView;
            DataTable dtbl = null;
            DataRow row = null;
            if (DataSource is DataSet)
            {
                dtbl = ((DataSet)DataSource).Tables[0];
                if (dtbl.Rows.Count > 0)
                    row = dtbl.Rows[0];
            }

            if (DataSource is DataTable)
            {
                dtbl = (DataTable)DataSource;
                if (dtbl.Rows.Count > 0)
                    row = dtbl.Rows[0];
            }

            countyView.Sort = "CountyAbv ASC";
            // Filters counties by the displayed state abbreviation, keeping the blank -1 row.
            countyView.RowFilter = "StateAbv = '" + this.lcgStateID.ComboBoxText + "'" + " OR CountyID = -1";

            this.lcgCountyID.ComboBoxDataSource = countyView;
            this.lcgCountyID.Bind(countyView, "CountyAbv", "CountyID");

            // DBNull is not null, so a stored DBNull CountyID is still pushed into the combo. If
            // the combo ends up with no selected value, CountyName is cleared so a stale name is
            // not saved.
            if (row.Table.Columns.Contains("CountyID") && row["CountyID"] != null)
            {
                lcgCountyID.ComboBoxSelectedValue = row["CountyID"];
                if (lcgCountyID.ComboBoxSelectedValue == null)
                {
                    row["CountyName"] = DBNull.Value;
                }
            }

            else
                lcgCountyID.ComboBoxSelectedValue = -1;
        }

        /// <summary>
        /// Runs when the state combo is validated and refilters counties by the numeric StateID;
        /// for example, StateID 12 gives "StateID = 12 OR CountyID = -1". When no state is
        /// selected, the view keeps its previous filter.
        /// </summary>
        private void lcgStateID_ComboBoxValidated()
        {
            DataView countyView = dsBankDetails.Tables["County"].DefaultView;
            DataTable dtbl = null;
            DataRow row = null;

            if (DataSource is DataSet)
            {
                dtbl = ((DataSet)DataSource).Tables[0];

                if (dtbl.Rows.Count > 0)
                    row = dtbl.Rows[0];
            }

            if (DataSource is DataTable)
            {
                dtbl = (DataTable)DataSource;

                if (dtbl.Rows.Count > 0)
                    row = dtbl.Rows[0];
            }

            if (lcgStateID.ComboBoxSelectedValue != null)
            {
                countyView.RowFilter = "StateID = " + lcgStateID.ComboBoxSelectedValue + " OR CountyID = -1";
                countyView.Sort = "StateAbv DESC";
            }

            this.lcgCountyID.Bind(countyView, "CountyAbv", "CountyID", "CountyName");
            // Every validation of the state combo resets the county to the blank -1 row, including
            // any county restored by the value-changed handler.
            this.lcgCountyID.ComboBoxSelectedValue = -1;
        }
        #endregion Control Events
    }
}
