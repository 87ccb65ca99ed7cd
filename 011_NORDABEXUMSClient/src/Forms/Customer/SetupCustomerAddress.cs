/*
 * Edits one customer address in a dialog, filling lookup combos from a remote call and then either
 * returning the values to a caller's data set or writing them into a customer address table that
 * is sent to the server as XML. PreLoadData binds the address type, country, county and state
 * combos from one data set kept in dsContactInfo, which later lookups, state filtering and address
 * certification all read. FormLoad then picks the working table and shows a row chosen by
 * ButtonMode and AddrsType through DisplayCustAddress. Save certifies the address when possible,
 * Add or Edit copy the control values into rows, and the table goes to a create or edit call
 * chosen by FormMode, ButtonMode and CustomerID. A separate mode set by
 * IsOpenedFromCollectionSoldData hides most fields and only writes country and state back into a
 * LocationInfo row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Customer
{
   /// <summary>
   /// Runs inside the NordabexBaseEditForm edit cycle by overriding PreLoadData, FormLoad,
   /// IsValidData and Save; the public properties must be set before FormLoad runs, since it reads
   /// them to choose the table and the row to show.
   /// </summary>
   public class SetupCustomerAddress : NordabexBaseEditForm
   {
      /// <summary>
      /// /constructor                             
      /// </summary>
      public SetupCustomerAddress()
      {
         //init components
         InitializeComponent();
      }

      /// <summary>
      /// clean up any resources being used
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer container only on an explicit dispose, then lets the base form
         // release its own resources.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region  Designer generated 

      /// <summary>
      /// Container that owns the group box and check box created with it, so Dispose releases them
      /// together.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private NordabexGroupBox grpAddressDetails;
      private NordabexLblStrTxtGrp ltgCustomerName;
      private NordabexFlowLayoutPanel pnlAddressDetails;
      /// <summary>
      /// Address type combo; its selected value is the key Save and Edit use to find an existing
      /// row in the address table.
      /// </summary>
      private NordabexLblComboGrp lcgAdrsTypeID;
      private NordabexLblStrTxtGrp ltgCustomerAdrs1;
      private NordabexLblStrTxtGrp ltgCustomerAdrs2;
      private NordabexLblStrTxtGrp ltgCustomerAdrs3;
      /// <summary>
      /// Country combo; a change in it refilters the state combo through
      /// lcgCountryID_ComboBoxSelectedIndexChanged.
      /// </summary>
      private NordabexLblComboGrp lcgCountryID;
      private NordabexLblStrTxtGrp ltgZIPCode;
      /// <summary>
      /// State combo, rebound to a filtered view of the State table whenever the country changes.
      /// </summary>
      private NordabexLblComboGrp lcgStateID;
      /// <summary>
      /// County combo; it is bound with a blank row, and a selected value of -1 or null is stored
      /// as a DBNull CountyID.
      /// </summary>
      private NordabexLblComboGrp lcgCountyID;
      private NordabexLblStrTxtGrp ltgCustomerCity;
      /// <summary>
      /// Primary address flag; with ButtonMode 1 the address is stored as primary whatever this box
      /// shows.
      /// </summary>
      private NordabexCheckBox chkIsPrimary;
      private NordabexButtonBase btnCountryLookUp;
      private NordabexButtonBase btnStateLookUp;

      /// <summary>
      /// All fields sit in a flow panel inside one group box, so the order of Controls.Add and the
      /// margins decide the layout more than the Location values; ltgCareOf has a flow break that
      /// ends its row. Tab indexes step by 10 so a field can be slotted in between. ocgOKCancel and
      /// eprValidate belong to the base form and are only positioned and initialized here.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.grpAddressDetails = new NordabexGroupBox(this.components);
         this.pnlAddressDetails = new NordabexFlowLayoutPanel();
         this.ltgCustomerName = new NordabexLblStrTxtGrp();
         this.lcgAdrsTypeID = new NordabexLblComboGrp();
         this.ltgCareOf = new NordabexLblStrTxtGrp();
         this.ltgBuildingNo = new NordabexLblStrTxtGrp();
         this.ltgUnitNo = new NordabexLblStrTxtGrp();
         this.ltgCustomerAdrs1 = new NordabexLblStrTxtGrp();
         this.ltgCustomerAdrs2 = new NordabexLblStrTxtGrp();
         this.ltgCustomerAdrs3 = new NordabexLblStrTxtGrp();
         this.lcgCountryID = new NordabexLblComboGrp();
         this.btnCountryLookUp = new NordabexButtonBase();
         this.ltgZIPCode = new NordabexLblStrTxtGrp();
         this.ltgCarrierRte = new NordabexLblStrTxtGrp();
         this.ltgCustomerCity = new NordabexLblStrTxtGrp();
         this.lcgStateID = new NordabexLblComboGrp();
         this.btnStateLookUp = new NordabexButtonBase();
         this.lcgCountyID = new NordabexLblComboGrp();
         this.chkIsPrimary = new NordabexCheckBox(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
         this.grpAddressDetails.SuspendLayout();
         this.pnlAddressDetails.SuspendLayout();
         this.SuspendLayout();
         // 
         // ocgOKCancel
         // 
         this.ocgOKCancel.CancelBtnVisible = true;
         this.ocgOKCancel.Location = new System.Drawing.Point(430, 443);
         this.ocgOKCancel.TabIndex = 170;
         // 
         // grpAddressDetails
         // 
         this.grpAddressDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.grpAddressDetails.Controls.Add(this.pnlAddressDetails);
         this.grpAddressDetails.Location = new System.Drawing.Point(10, 10);
         this.grpAddressDetails.Name = "grpAddressDetails";
         this.grpAddressDetails.Size = new System.Drawing.Size(565, 414);
         this.grpAddressDetails.TabIndex = 1;
         this.grpAddressDetails.TabStop = false;
         this.grpAddressDetails.Text = "Address details";
         // 
         // pnlAddressDetails
         // 
         this.pnlAddressDetails.Controls.Add(this.ltgCustomerName);
         this.pnlAddressDetails.Controls.Add(this.lcgAdrsTypeID);
         this.pnlAddressDetails.Controls.Add(this.ltgCareOf);
         this.pnlAddressDetails.Controls.Add(this.ltgBuildingNo);
         this.pnlAddressDetails.Controls.Add(this.ltgUnitNo);
         this.pnlAddressDetails.Controls.Add(this.ltgCustomerAdrs1);
         this.pnlAddressDetails.Controls.Add(this.ltgCustomerAdrs2);
         this.pnlAddressDetails.Controls.Add(this.ltgCustomerAdrs3);
         this.pnlAddressDetails.Controls.Add(this.lcgCountryID);
         this.pnlAddressDetails.Controls.Add(this.btnCountryLookUp);
         this.pnlAddressDetails.Controls.Add(this.ltgZIPCode);
         this.pnlAddressDetails.Controls.Add(this.ltgCarrierRte);
         this.pnlAddressDetails.Controls.Add(this.ltgCustomerCity);
         this.pnlAddressDetails.Controls.Add(this.lcgStateID);
         this.pnlAddressDetails.Controls.Add(this.btnStateLookUp);
         this.pnlAddressDetails.Controls.Add(this.lcgCountyID);
         this.pnlAddressDetails.Controls.Add(this.chkIsPrimary);
         this.pnlAddressDetails.Location = new System.Drawing.Point(3, 16);
         this.pnlAddressDetails.Margin = new System.Windows.Forms.Padding(10);
         this.pnlAddressDetails.Name = "pnlAddressDetails";
         this.pnlAddressDetails.Size = new System.Drawing.Size(559, 395);
         this.pnlAddressDetails.TabIndex = 0;
         // 
         // ltgCustomerName
         // 
         this.ltgCustomerName.LabelText = "Name:";
         this.ltgCustomerName.Location = new System.Drawing.Point(10, 0);
         this.ltgCustomerName.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.ltgCustomerName.Name = "ltgCustomerName";
         this.ltgCustomerName.Size = new System.Drawing.Size(256, 36);
         this.ltgCustomerName.TabIndex = 10;
         this.ltgCustomerName.Tag = "ltgName";
         this.ltgCustomerName.TextBoxTabIndex = 1;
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
         this.lcgAdrsTypeID.ComboBoxTabIndex = 1;
         this.lcgAdrsTypeID.ComboBoxText = "";
         this.lcgAdrsTypeID.ComboBoxValueMember = "";
         this.lcgAdrsTypeID.ComboBoxWidth = 278;
         this.lcgAdrsTypeID.IsMandatory = true;
         this.lcgAdrsTypeID.IsRequired = false;
         this.lcgAdrsTypeID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
         this.lcgAdrsTypeID.LabelTabIndex = 0;
         this.lcgAdrsTypeID.LabelText = "Type:";
         this.lcgAdrsTypeID.LabelWidth = 34;
         this.lcgAdrsTypeID.Location = new System.Drawing.Point(276, 0);
         this.lcgAdrsTypeID.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
         this.lcgAdrsTypeID.Name = "lcgAdrsTypeID";
         this.lcgAdrsTypeID.SelectedValue = null;
         this.lcgAdrsTypeID.Size = new System.Drawing.Size(278, 37);
         this.lcgAdrsTypeID.TabIndex = 20;
         this.lcgAdrsTypeID.Tag = "lcgGLCodeTypeID";
         this.lcgAdrsTypeID.ViewEnabled = false;
         // 
         // ltgCareOf
         // 
         this.pnlAddressDetails.SetFlowBreak(this.ltgCareOf, true);
         this.ltgCareOf.LabelText = "Care of:";
         this.ltgCareOf.Location = new System.Drawing.Point(10, 47);
         this.ltgCareOf.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCareOf.Name = "ltgCareOf";
         this.ltgCareOf.Size = new System.Drawing.Size(544, 36);
         this.ltgCareOf.TabIndex = 30;
         this.ltgCareOf.Tag = "ltgCareOf";
         this.ltgCareOf.TextBoxMaxLength = 50;
         // 
         // ltgBuildingNo
         // 
         this.ltgBuildingNo.LabelText = "Building no:";
         this.ltgBuildingNo.Location = new System.Drawing.Point(10, 93);
         this.ltgBuildingNo.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgBuildingNo.Name = "ltgBuildingNo";
         this.ltgBuildingNo.Size = new System.Drawing.Size(256, 36);
         this.ltgBuildingNo.TabIndex = 40;
         this.ltgBuildingNo.Tag = "ltgBuildingNo";
         this.ltgBuildingNo.TextBoxMaxLength = 25;
         // 
         // ltgUnitNo
         // 
         this.ltgUnitNo.LabelText = "Unit no:";
         this.ltgUnitNo.Location = new System.Drawing.Point(276, 93);
         this.ltgUnitNo.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgUnitNo.Name = "ltgUnitNo";
         this.ltgUnitNo.Size = new System.Drawing.Size(278, 36);
         this.ltgUnitNo.TabIndex = 50;
         this.ltgUnitNo.Tag = "ltgUnitNo";
         this.ltgUnitNo.TextBoxMaxLength = 25;
         // 
         // ltgCustomerAdrs1
         // 
         this.ltgCustomerAdrs1.IsMandatory = true;
         this.ltgCustomerAdrs1.LabelText = "Street:";
         this.ltgCustomerAdrs1.Location = new System.Drawing.Point(10, 139);
         this.ltgCustomerAdrs1.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCustomerAdrs1.Name = "ltgCustomerAdrs1";
         this.ltgCustomerAdrs1.Size = new System.Drawing.Size(544, 36);
         this.ltgCustomerAdrs1.TabIndex = 60;
         this.ltgCustomerAdrs1.Tag = "ltgCompanyAdrs1";
         this.ltgCustomerAdrs1.TextBoxMaxLength = 50;
         this.ltgCustomerAdrs1.TextBoxTabIndex = 1;
         // 
         // ltgCustomerAdrs2
         // 
         this.ltgCustomerAdrs2.LabelText = "Line #2:";
         this.ltgCustomerAdrs2.Location = new System.Drawing.Point(10, 185);
         this.ltgCustomerAdrs2.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCustomerAdrs2.Name = "ltgCustomerAdrs2";
         this.ltgCustomerAdrs2.Size = new System.Drawing.Size(544, 36);
         this.ltgCustomerAdrs2.TabIndex = 70;
         this.ltgCustomerAdrs2.Tag = "ltgCompanyAdrs2";
         this.ltgCustomerAdrs2.TextBoxMaxLength = 50;
         this.ltgCustomerAdrs2.TextBoxTabIndex = 1;
         // 
         // ltgCustomerAdrs3
         // 
         this.ltgCustomerAdrs3.LabelText = "Line #3:";
         this.ltgCustomerAdrs3.Location = new System.Drawing.Point(10, 231);
         this.ltgCustomerAdrs3.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCustomerAdrs3.Name = "ltgCustomerAdrs3";
         this.ltgCustomerAdrs3.Size = new System.Drawing.Size(544, 36);
         this.ltgCustomerAdrs3.TabIndex = 80;
         this.ltgCustomerAdrs3.Tag = "ltgCompanyAdrs3";
         this.ltgCustomerAdrs3.TextBoxMaxLength = 50;
         this.ltgCustomerAdrs3.TextBoxTabIndex = 1;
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
         this.lcgCountryID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
         this.lcgCountryID.LabelTabIndex = 0;
         this.lcgCountryID.LabelText = "Country:";
         this.lcgCountryID.LabelWidth = 46;
         this.lcgCountryID.Location = new System.Drawing.Point(10, 277);
         this.lcgCountryID.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.lcgCountryID.Name = "lcgCountryID";
         this.lcgCountryID.SelectedValue = null;
         this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
         this.lcgCountryID.TabIndex = 90;
         this.lcgCountryID.Tag = "lcgCountry";
         this.lcgCountryID.ViewEnabled = false;
         this.lcgCountryID.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
         // 
         // btnCountryLookUp
         // 
         this.btnCountryLookUp.ForeColor = System.Drawing.Color.Yellow;
         this.btnCountryLookUp.Location = new System.Drawing.Point(105, 293);
         this.btnCountryLookUp.Margin = new System.Windows.Forms.Padding(5, 26, 0, 0);
         this.btnCountryLookUp.Name = "btnCountryLookUp";
         this.btnCountryLookUp.ParentElement = null;
         this.btnCountryLookUp.SelectNextWhenDisabled = true;
         this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
         this.btnCountryLookUp.TabIndex = 100;
         this.btnCountryLookUp.Tag = "btnLookUp";
         this.btnCountryLookUp.Text = "...";
         this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
         // 
         // ltgZIPCode
         // 
         this.ltgZIPCode.LabelText = "Zip:";
         this.ltgZIPCode.Location = new System.Drawing.Point(135, 277);
         this.ltgZIPCode.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgZIPCode.Name = "ltgZIPCode";
         this.ltgZIPCode.Size = new System.Drawing.Size(195, 36);
         this.ltgZIPCode.TabIndex = 110;
         this.ltgZIPCode.Tag = "ltgCompanyZip";
         this.ltgZIPCode.TextBoxMaxLength = 25;
         this.ltgZIPCode.TextBoxTabIndex = 1;
         this.ltgZIPCode.Type = StringValidationExpression.ZipCode;
         // 
         // ltgCarrierRte
         // 
         this.ltgCarrierRte.LabelText = "Zip:";
         this.ltgCarrierRte.Location = new System.Drawing.Point(340, 277);
         this.ltgCarrierRte.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCarrierRte.Name = "ltgCarrierRte";
         this.ltgCarrierRte.Size = new System.Drawing.Size(90, 37);
         this.ltgCarrierRte.TabIndex = 110;
         this.ltgCarrierRte.Tag = "ltgCarrierRte";
         this.ltgCarrierRte.TextBoxMaxLength = 4;
         this.ltgCarrierRte.TextBoxTabIndex = 1;
         // 
         // ltgCustomerCity
         // 
         this.ltgCustomerCity.IsMandatory = true;
         this.ltgCustomerCity.LabelText = "City:";
         this.ltgCustomerCity.Location = new System.Drawing.Point(10, 324);
         this.ltgCustomerCity.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.ltgCustomerCity.Name = "ltgCustomerCity";
         this.ltgCustomerCity.Size = new System.Drawing.Size(256, 36);
         this.ltgCustomerCity.TabIndex = 120;
         this.ltgCustomerCity.Tag = "lcgCityTax";
         this.ltgCustomerCity.TextBoxMaxLength = 50;
         this.ltgCustomerCity.TextBoxTabIndex = 1;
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
         this.lcgStateID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
         this.lcgStateID.LabelTabIndex = 0;
         this.lcgStateID.LabelText = "State:";
         this.lcgStateID.LabelWidth = 35;
         this.lcgStateID.Location = new System.Drawing.Point(276, 324);
         this.lcgStateID.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.lcgStateID.Name = "lcgStateID";
         this.lcgStateID.SelectedValue = null;
         this.lcgStateID.Size = new System.Drawing.Size(90, 37);
         this.lcgStateID.TabIndex = 130;
         this.lcgStateID.Tag = "lcgStateTax";
         this.lcgStateID.ViewEnabled = false;
         // 
         // btnStateLookUp
         // 
         this.btnStateLookUp.ForeColor = System.Drawing.Color.Yellow;
         this.btnStateLookUp.Location = new System.Drawing.Point(371, 340);
         this.btnStateLookUp.Margin = new System.Windows.Forms.Padding(5, 26, 0, 0);
         this.btnStateLookUp.Name = "btnStateLookUp";
         this.btnStateLookUp.ParentElement = null;
         this.btnStateLookUp.SelectNextWhenDisabled = true;
         this.btnStateLookUp.Size = new System.Drawing.Size(20, 20);
         this.btnStateLookUp.TabIndex = 140;
         this.btnStateLookUp.Tag = "btnLookUp";
         this.btnStateLookUp.Text = "...";
         this.btnStateLookUp.Click += new System.EventHandler(this.btnStateLookUp_Click);
         // 
         // lcgCountyID
         // 
         this.lcgCountyID.AddBlankRow = true;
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
         this.lcgCountyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Top;
         this.lcgCountyID.LabelTabIndex = 0;
         this.lcgCountyID.LabelText = "County:";
         this.lcgCountyID.LabelWidth = 43;
         this.lcgCountyID.Location = new System.Drawing.Point(401, 324);
         this.lcgCountyID.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.lcgCountyID.Name = "lcgCountyID";
         this.lcgCountyID.SelectedValue = null;
         this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
         this.lcgCountyID.TabIndex = 150;
         this.lcgCountyID.Tag = "lcgCountyTax";
         this.lcgCountyID.ViewEnabled = false;
         // 
         // chkIsPrimary
         // 
         this.chkIsPrimary.AutoSize = true;
         this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.chkIsPrimary.Location = new System.Drawing.Point(10, 371);
         this.chkIsPrimary.Margin = new System.Windows.Forms.Padding(10, 10, 0, 0);
         this.chkIsPrimary.Name = "chkIsPrimary";
         this.chkIsPrimary.Size = new System.Drawing.Size(106, 18);
         this.chkIsPrimary.TabIndex = 160;
         this.chkIsPrimary.Tag = "chkPrimaryAddress";
         this.chkIsPrimary.Text = "Primary address";
         this.chkIsPrimary.UseVisualStyleBackColor = false;
         // 
         // SetupCustomerAddress
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(585, 463);
         this.Controls.Add(this.grpAddressDetails);
         this.Name = "SetupCustomerAddress";
         this.Tag = "SetupAddress";
         this.Text = "Setup Address";
         this.Controls.SetChildIndex(this.grpAddressDetails, 0);
         this.Controls.SetChildIndex(this.ocgOKCancel, 0);
         ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
         this.grpAddressDetails.ResumeLayout(false);
         this.pnlAddressDetails.ResumeLayout(false);
         this.pnlAddressDetails.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      /// <summary>
      /// method to prepopulate combo and display default location
      /// </summary>
      /// <returns></returns>
      public override bool PreLoadData()      
      {
         // Any failure while loading is shown in a message box and turns into a false return, so
         // the caller gets one failure signal whatever the cause.
         try
         {
            //Apply access using user privileges
            ApplyAccess();

            //set company id
            intCompanyID = NORDABEXInit.CompanyID; 
            //populate combo
            PrePopulateCombo(intCompanyID);

            // In collection sold data mode only the street lines, country, state, city and ZIP
            // stay usable; care-of stays visible but disabled, and the customer-specific fields
            // are hidden.
            if(IsOpenedFromCollectionSoldData)
            {
               ltgCustomerName.Visible = false;
               lcgAdrsTypeID.Visible = false;
               ltgBuildingNo.Visible = false;
               ltgUnitNo.Visible = false;
               chkIsPrimary.Visible = false;
               ltgCarrierRte.Visible = false;
               ltgCareOf.EnableControl(false);
               lcgCountyID.Visible = false;

               // Bindings are set only when the caller supplied a DataSource, which is the data
               // set whose LocationInfo row Save writes back to.
               if( DataSource != null)
               {
                  base.SetDataBindings();
               }
            }

            return true;
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         return false;
      }

      /// <summary>
      /// method to prepopulate combos
      /// </summary>
      /// <returns></returns>
      private void PrePopulateCombo(int companyid)
      {
         // One remote PrePopulateCustomer call returns the AddressType, Country, County and State
         // tables; the data set is kept in dsContactInfo so name lookups, state filtering and
         // certification reuse it without calling again.
         dsContactInfo = new DataSet();

         //Prepopulate address type code combo
         dsContactInfo = RemoteObjects.Invoke<ICustomerUtils, DataSet>
          (objCustomerUtils =>
            {
               return objCustomerUtils.PrePopulateCustomer(companyid);
            });

         DataTable dtbAdrsType = dsContactInfo.Tables["AddressType"];

         // Bind takes the display member, the value member and, where given, a description member:
         // address type shows AdrsType text and keeps AdrsTypeID.
         lcgAdrsTypeID.Bind(dtbAdrsType, "AdrsType", "AdrsTypeID");

         DataTable dtbCountry = dsContactInfo.Tables["Country"];

         lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID", "CountryName");
         // Clears the country selection after binding, so an edit starts with no country until
         // DisplayValues picks the stored one.
         lcgCountryID.ComboBoxSelectedIndex = -1;

         DataTable dtbCounty = dsContactInfo.Tables["County"];
         // County shows the abbreviation and keeps CountyID; its designer setting adds a blank
         // row.
         lcgCountyID.Bind(dtbCounty, "CountyAbv", "CountyID", "CountyName");

         DataTable dtbState = dsContactInfo.Tables["State"];
         
         // State is first bound to the full table; the country handler later narrows it to one
         // country.
         lcgStateID.Bind(dtbState, "StateAbv", "StateID", "StateName");

         // In add mode the form starts from the application's default location in NORDABEXInit.
         // Country is set before state because a country change can rebind the state combo and, in
         // add mode, clear its selection.
         if(FormMode == AddEditFormMode.Add)
         {
            lcgCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
            lcgStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
            ltgCustomerCity.TextBoxText = NORDABEXInit.City;
            ltgZIPCode.TextBoxText = NORDABEXInit.ZipCode;
         }
      }

      /// <summary>
      /// method to validate data
      /// </summary>
      /// <returns></returns>
      public override bool IsValidData()
      {
         // Only the base form's checks apply; this form adds no rules of its own.
         if (!base.IsValidData())
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Sends the entered address to SingleAddressCorrection and, if it certifies, writes the
      /// corrected street, second line, city, state, ZIP and carrier route back into the controls,
      /// returning the result. The third address line and county are not part of the check.
      /// </summary>
      private bool CertifyAddress()
      {
         // The correction object gets its own copy of the State table, so it can turn a state ID
         // into an abbreviation without touching the table the combo is bound to.
         SingleAddressCorrection correction = new SingleAddressCorrection()
         {
            States = dsContactInfo.Tables["State"].Copy()
         };

         // All text is trimmed; a state combo with no selection gives null, which Convert.ToInt32
         // turns into a StateID of 0.
         Address address = new Address()
         {
            StreetName = ltgCustomerAdrs1.TextBoxText.Trim(),
            Address2 = ltgCustomerAdrs2.TextBoxText.Trim(),
            City = ltgCustomerCity.TextBoxText.Trim(),
            State = new State()
            {
               StateID = Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue),
               StateAbv = correction.GetStateAbv(Convert.ToInt32(lcgStateID.NordabexCombo.SelectedValue))
            },
            ZIPCode = ltgZIPCode.TextBoxText.Trim(),
            CarrierRte = ltgCarrierRte.TextBoxText.Trim(),
         };

         bool result = correction.CertifyAddress(address);

         // Controls change only on success; on failure the values stay as typed and Save stops.
         if (result)
         {
            ltgCustomerAdrs1.TextBoxText = address.StreetName;
            ltgCustomerAdrs2.TextBoxText = address.Address2;
            ltgCustomerCity.TextBoxText = address.City;
            lcgStateID.ComboBoxSelectedValue = address.State.StateID;
            ltgZIPCode.TextBoxText = address.ZIPCode;
            ltgCarrierRte.TextBoxText = address.CarrierRte;
         }

         return result;
      }

      /// <summary>
      /// method called when the save button has been clicked.
      /// </summary>
      /// <returns></returns>
      protected override bool Save()
      {
         // In collection sold data mode nothing goes to the server: country text, state ID and
         // state text are written into the first LocationInfo row of the caller's DataSource,
         // AcceptChanges leaves that row Unchanged, and the method returns true without notifying
         // FormParent.
         if(IsOpenedFromCollectionSoldData)
         {
            ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["Country"] = lcgCountryID.ComboBoxText;
            // If no state is selected but the combo has items, the first item is chosen so StateID
            // gets a value whenever states exist; with no items it stays null.
            if (lcgStateID.ComboBoxSelectedIndex == -1 && lcgStateID.ComboBoxItems.Count > 0)
               lcgStateID.ComboBoxSelectedIndex = 0;

            ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["StateID"] = lcgStateID.ComboBoxSelectedValue;
            ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["State"] = lcgStateID.ComboBoxText;
            ((DataSet)DataSource).Tables["LocationInfo"].AcceptChanges();
            return true;
         }
         else
         {
            // Certification runs before any row is built, so Add and Edit read the corrected
            // values CertifyAddress wrote into the controls; when certification is unavailable the
            // address is saved as typed.
            if (SingleAddressCorrection.CanCertify() && !CertifyAddress())
            {
               return false;
            }
         }

         DataTable dtbCustAddress = null;

         //Add/Edit code
         try
         {
            // Without a FormParent nothing is saved and the method falls through to return false
            // with no message.
            if(FormParent != null)
            {
               // dsCustAddress is rebuilt on every save so GetXml serializes only the table added
               // in this call.
               dsCustAddress = new DataSet();

               //add mode
               if (FormMode == AddEditFormMode.Add)
               {
                  //add a new row if custAddress table contains no data
                  if (dtbcustAddress != null && ButtonMode == 1 && intCustomerID == 0 && dtbcustAddress.Rows.Count == 0)
                  {
                     // ButtonMode 1 with CustomerID 0 and an empty table means the customer is not
                     // stored yet, so the new row only goes into the in-memory table and no remote
                     // call is made. The row is built in an empty clone and its values are then
                     // loaded into dtbcustAddress with changes accepted.
                     dtbCustAddress = new DataTable();

                     //clone the custAddress table
                     dtbCustAddress = dtbcustAddress.Clone();

                     //clear the row fields of the cloned table
                     dtbCustAddress.Clear();

                     //add a new row
                     Add(dtbCustAddress);

                     object[] objDataRowValues;

                     objDataRowValues = dtbCustAddress.Rows[0].ItemArray;

                     if(objDataRowValues.Length > 0)
                     {
                        dtbcustAddress.LoadDataRow(objDataRowValues, true);
                     }
                  }

                  //edit current ROW if it already contains a data
                  else if(dtbcustAddress != null && ButtonMode == 1 && intCustomerID == 0 && dtbcustAddress.Rows.Count > 0)
                  {
                     // Same unsaved customer with rows already present: Edit updates the row of
                     // the selected type in memory, or appends one if that type is absent.
                     Edit(dtbcustAddress);
                  }
                  //add a new row to an existing customer
                  else if (dtbcustAddress != null && ButtonMode == 2 && intCustomerID > 0)
                  {
                     // ButtonMode 2 for a stored customer: Add writes into dtbcustAddress itself,
                     // creating a row when the table is empty and otherwise overwriting its first
                     // row; the whole table is then copied and sent to CreateCustomerAddress.
                     dsCustAddress = new DataSet();

                     Add(dtbcustAddress);

                     dtbCustAddress = new DataTable();

                     //copy the custAddress table
                     dtbCustAddress = dtbcustAddress.Copy();

                     //add the cloned table in the data container
                     dsCustAddress.Tables.Add(dtbCustAddress);

                     // GetXml serializes the data set with its single table, so the server
                     // receives every row of the copy.
                     string strAddress = dsCustAddress.GetXml();

                     //invoke remote object
                     RemoteObjects.Invoke<ICustomer>(objCustomer =>
                     {
                        objCustomer.CreateCustomerAddress(strAddress);
                     });
                  }
               }

               //edit mode
               else if (FormMode == AddEditFormMode.Edit)
               {
                  //edit current ROW
                  if(dtbcustAddress != null && dtbcustAddress.Rows.Count > 0 && ButtonMode == 1 && intCustomerID > 0)
                  {
                     // Edit mode with ButtonMode 1 and a stored customer: the row whose AdrsTypeID
                     // equals the selected type decides between editing it and creating a new
                     // address.
                     DataRow[] drAddressRow = dtbcustAddress.Select("AdrsTypeID = " + lcgAdrsTypeID.NordabexCombo.SelectedValue?.ToString());

                     //if row with the same address type exist
                     if (drAddressRow.Length > 0)
                     {
                        // Works on a one-row copy: the matching row is loaded into an empty clone
                        // and Edit updates that copy, so only this address goes to
                        // CustomerAddressEdit and dtbcustAddress is left unchanged;
                        // UpdatePrimaryAddress inside Edit also sees only this row.
                        dtbCustAddress = new DataTable();
                        dtbCustAddress = dtbcustAddress.Clone();
                        dtbCustAddress.Clear();

                        object[] objDataRowValues;

                        //update the exising row
                        objDataRowValues = drAddressRow[0].ItemArray;
                        dtbCustAddress.LoadDataRow(objDataRowValues, true);
                        Edit(dtbCustAddress);

                        //load the data to a table
                        dsCustAddress.Tables.Add(dtbCustAddress);

                        string strCustAddress = dsCustAddress.GetXml();

                        //invoke remote object
                        RemoteObjects.Invoke<ICustomer>(objCustomer =>
                        {
                           objCustomer.CustomerAddressEdit(strCustAddress);
                        });
                     }

                     //if exising row has a new address type
                     else
                     {
                        //copy the custAddress table
                        dtbCustAddress = new DataTable();
                        // No row has the selected type, so the address is built as a new row in an
                        // empty clone and sent to CreateCustomerAddress.
                        dtbCustAddress = dtbcustAddress.Clone();
                        dtbCustAddress.Clear();

                        Add(dtbCustAddress);

                        //load the data to a table
                        dsCustAddress.Tables.Add(dtbCustAddress);

                        string strAddress = dsCustAddress.GetXml();

                        //invoke remote object
                        RemoteObjects.Invoke<ICustomer>(objCustomer =>
                        {
                           objCustomer.CreateCustomerAddress(strAddress);
                        });
                     }
                  }

                  //edit all rows
                  else if (dtbcustAddress != null && dtbcustAddress.Rows.Count > 0 &&  ButtonMode == 3 && intCustomerID > 0)
                  {
                     // ButtonMode 3: Edit updates the matching row in dtbcustAddress, which can
                     // also clear IsPrimary on other rows, and the whole table is then sent to
                     // CustomerAddressEdit.
                     Edit(dtbcustAddress);
                     
                     //copy the custAddress table
                     dtbCustAddress = dtbcustAddress.Copy();

                     dsCustAddress.Tables.Add(dtbCustAddress);

                     string strAddress = dsCustAddress.GetXml();

                     //invoke remote object
                     RemoteObjects.Invoke<ICustomer>(objCustomer =>
                     {
                        objCustomer.CustomerAddressEdit(strAddress);
                     });
                  }
               }

               // Reached whenever FormParent is set, even when no branch above matched, so the
               // parent is notified and true returned in that case too.
               FormParent.NotifyStateChange();

               return true;
            }
         }
         catch (FacadeException fe)
         {
            // Facade errors go through CustomMessage with eprValidate and the form, while the
            // other catches in this form show only the text.
            MessageBox.Show(this, CustomMessage.Get(fe, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         return false;
      }

      /// <summary>
      /// method to get state name
      /// </summary>
      /// <param name="stateID"></param>
      /// <returns></returns>
      private string GetStateName(string stateID)
      {
         // Convert.ToInt32 throws on non-numeric text, and that exception reaches Save's catch
         // through Add or Edit; an ID with no matching row, or no State table, gives an empty
         // name.
         int intStateID = Convert.ToInt32(stateID);
         string strStateName = "";

         DataTable table = dsContactInfo.Tables["State"];

         if (table != null)
         {
            DataRow[] dataRows = table.Select("StateID = " + intStateID);

            if (dataRows.Length > 0)
            {
               strStateName = dataRows[0]["StateName"].ToString();
            }
         }

         return strStateName;
      }

      /// <summary>
      /// method to get country name
      /// </summary>
      /// <param name="countryID"></param>
      /// <returns></returns>
      private string GetCountryName(string countryID)
      {
         // Converts the ID and returns the CountryName of the first State row with that CountryID,
         // or an empty string when nothing matches or the table is absent.
         int intCountryID = Convert.ToInt32(countryID);
         string strCountryName = "";

         DataTable table = dsContactInfo.Tables["State"];

         if (table != null)
         {
            DataRow[] dataRows = table.Select("CountryID = " + intCountryID);

            if (dataRows.Length > 0)
            {
               strCountryName = dataRows[0]["CountryName"].ToString();
            }
         }

         return strCountryName;
      }
      
      /// <summary>
      /// method to get county name
      /// </summary>
      /// <param name="countyID"></param>
      /// <returns></returns>
      private string GetCountyName(string countyID)
      {
         // Add and Edit call this only when the county combo holds a real value, so -1 never
         // arrives from them.
         int intCountyID = Convert.ToInt32(countyID);
         string strCountyName = "";

         DataTable table = dsContactInfo.Tables["County"];

         if (table != null)
         {
            DataRow[] dataRows = table.Select("CountyID = " + intCountyID);

            if (dataRows.Length > 0)
            {
               strCountyName = dataRows[0]["CountyName"].ToString();
            }
         }

         return strCountyName;
      }

      /// <summary>
      /// Populate state code
      /// </summary>
      private void lcgCountryID_ComboBoxSelectedIndexChanged()
      {
         try
         {
            // The filter is set on the State table's DefaultView and stays on that view; it sorts
            // by abbreviation and keeps rows whose CountryAbv equals the country combo's text,
            // e.g. text CA keeps only rows with CountryAbv 'CA'.
            DataView dv = dsContactInfo.Tables["State"].DefaultView;
            dv.Sort = "StateAbv ASC";
            dv.RowFilter = "CountryAbv = \'" + lcgCountryID.ComboBoxText + "\'";

            // Both the data source and Bind are set; Bind supplies the display, value and
            // description members.
            lcgStateID.ComboBoxDataSource = dv;
            lcgStateID.Bind(dv, "StateAbv", "StateID", "StateName");

            // In add mode the state selection is cleared after each country change so a state from
            // another country is not kept; edit mode keeps whatever the rebind leaves.
            if (FormMode == AddEditFormMode.Add)
            {
               lcgStateID.ComboBoxSelectedIndex = -1;
            }
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Form Load Event                             
      /// </summary>
      public override void FormLoad()
      {
         try
         {
            // Collection sold data mode only fills care-of from SetContactNameAsCareOf and applies
            // casing; table setup and row display are skipped.
            if (IsOpenedFromCollectionSoldData)
            {
               ltgCareOf.TextBoxText = strSetContactNameAsCareOf;
               displayTextUpperCase();
            }
            else
            {
               // The customer name is shown but cannot be edited here.
               ltgCustomerName.NordabexTextBox.Enabled = false;

               // For ButtonMode 2, and for 3 when a DataSource is given, the DataSource table
               // replaces any table set through CustAddress; ButtonMode 1 keeps the CustAddress
               // table.
               if (ButtonMode == 2 || (ButtonMode == 3 && DataSource != null))
               {
                  dtbcustAddress = (DataTable)DataSource;
               }

               // Adds the Mode, BuildingNo, UnitNo and CarrierRte columns when absent, since Add,
               // Edit and DisplayValues read or write them on every row.
               if (dtbcustAddress != null)
               {
                  if (!dtbcustAddress.Columns.Contains("Mode"))
                  {
                     dtbcustAddress.Columns.Add("Mode", typeof(System.Int32));
                  }
                  if (!dtbcustAddress.Columns.Contains("BuildingNo"))
                  {
                     dtbcustAddress.Columns.Add("BuildingNo", typeof(System.String));
                  }
                  if (!dtbcustAddress.Columns.Contains("UnitNo"))
                  {
                     dtbcustAddress.Columns.Add("UnitNo", typeof(System.String));
                  }
                  if (!dtbcustAddress.Columns.Contains("CarrierRte"))
                  {
                     dtbcustAddress.Columns.Add("CarrierRte", typeof(System.String));
                  }
               }

               // With ButtonMode 1 and a known address type the type is fixed, so the user edits
               // that type's address; otherwise the type can be chosen.
               if (ButtonMode == 1 && intAddrsType > 0)
               {
                  lcgAdrsTypeID.NordabexCombo.Enabled = false;
                  lcgAdrsTypeID.NordabexCombo.SelectedValue = intAddrsType;
               }
               else
               {
                  lcgAdrsTypeID.NordabexCombo.Enabled = true;
               }

               //apply tag to proper label based on the customer type
               if (CustomerType > 1)
               {
                  // Customer types above 1 get the business tag on the name field, others the
                  // plain name tag; the same name text is shown either way.
                  ltgCustomerName.Tag = "ltgBusinessTaxNo";
                  ltgCustomerName.NordabexTextBox.Text = strName;
               }
               else
               {
                  ltgCustomerName.Tag = "ltgName";
                  ltgCustomerName.NordabexTextBox.Text = strName;
               }

               // Display runs after the table and type are settled, since DisplayCustAddress
               // selects rows from dtbcustAddress by ButtonMode and intAddrsType.
               DisplayCustAddress();
               displayTextUpperCase();
            }
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Property to hold button mode
      /// </summary>
      public int ButtonMode
      {
         // As used here, 1 shows and saves the address of one type and always marks it primary, 2
         // adds an address to a stored customer, and 3 shows the first typed row with the type
         // combo locked and sends the whole table on save.
         get
         {
            return intbtnMode;
         }
         set
         {
            intbtnMode = value;
         }
      }

      /// <summary>
      /// Property to hold Customder ID
      /// </summary>
      public int CustomerID
      {
         // CustomerID 0 means the customer is not stored yet, and Save then keeps addresses in
         // memory; a positive ID leads to remote create or edit calls.
         get
         {
            return intCustomerID;
         }
         set
         {
            intCustomerID = value;
         }
      }

      /// <summary>
      /// Property to hold custAddress datatable
      /// </summary>
      public DataTable CustAddress
      {
         get
         {
            // The in-memory address table that Save and DisplayCustAddress work on; FormLoad may
            // replace it with DataSource and add columns to it.
            return dtbcustAddress;
         }

         set
         {
           dtbcustAddress = value;
         }
      }

      /// <summary>
      /// Property to hold Address Type ID
      /// </summary>
      public int AddrsType
      {
         get
         {
            // Address type to open on: above 0 with ButtonMode 1 it selects that type's row and
            // locks the type combo, while 0 shows the primary row.
            return intAddrsType;
         }
         set
         {
            intAddrsType = value;
         }
      }

      /// <summary>
      /// Property to hold customer type
      /// </summary>
      public int CustomerType
      {
         get
         {
            // Values above 1 switch the name field's tag in FormLoad.
            return intCustomerType;
         }
         set
         {
            intCustomerType = value;
         }
      }
      
      /// <summary>
      /// Property to hold customer name
      /// </summary>
      public string CustomerName
      {
         get
         {
            return strName;
         }
         set
         {
            strName = value;
         }
      }

      /// <summary>
      /// Get or set opened from form boolean
      /// </summary>
      public bool IsOpenedFromCollectionSoldData 
      {
         get
         {
            // When true, PreLoadData hides the customer-specific fields and Save writes only to
            // the LocationInfo row instead of calling the server.
            return blnIsOpenedFromCollectionSoldData;
         }
         set
         {
            blnIsOpenedFromCollectionSoldData = value; 
         }
      }

      /// <summary>
      /// Get or Set ContactName as Care Of
      /// </summary>
      public string SetContactNameAsCareOf
      {
         get
         {
            // Text that FormLoad puts in the care-of field in collection sold data mode.
            return strSetContactNameAsCareOf;
         }
         set
         {
            strSetContactNameAsCareOf = value;
         }
      }

      #region Private Methods 
      /// <summary>
      /// Read once when the form is constructed, and written as UserAltered on every row Add or
      /// Edit touch.
      /// </summary>
      private int intUserAltered = NORDABEXInit.UserIDNo;
      private int intCustomerID;
      private int intCompanyID;
      private int intbtnMode;
      /// <summary>
      /// Working address table; null until set through CustAddress or taken from DataSource in
      /// FormLoad, and every Save branch checks it for null.
      /// </summary>
      private DataTable dtbcustAddress = null;
      /// <summary>
      /// Lookup tables from PrePopulateCustomer; the lookup buttons replace its Country and State
      /// tables after a new code is added.
      /// </summary>
      private DataSet dsContactInfo;
      /// <summary>
      /// Rebuilt on each save to carry a single table for GetXml.
      /// </summary>
      private DataSet dsCustAddress;
      private int intAddrsType;
      private int intCustomerType;
      private string strName = "";
      private NordabexLblStrTxtGrp ltgCareOf;
      private NordabexLblStrTxtGrp ltgBuildingNo;
      private NordabexLblStrTxtGrp ltgUnitNo;
      private NordabexLblStrTxtGrp ltgCarrierRte;
      private bool blnIsOpenedFromCollectionSoldData = false;
      private string strSetContactNameAsCareOf;
      
      /// <summary>
      /// Method to add a new row
      /// </summary>
      private void Add(DataTable addressTable)
      {
         // Fills a new row when the table is empty, otherwise overwrites its first row in place;
         // when the table is not null it always sets Mode to 1 and stamps DateAltered.
         DataRow dr = null;

         if (addressTable != null)
         {
            if (addressTable.Rows.Count == 0)
            {
               dr = addressTable.NewRow();
            }
            else if (addressTable.Rows.Count > 0)
            {
              dr = addressTable.Rows[0];
              dr.BeginEdit();
            }
            dr["CustomerID"] = intCustomerID;
            dr["AdrsTypeID"] = lcgAdrsTypeID.NordabexCombo.SelectedValue;
            dr["AdrsType"] = lcgAdrsTypeID.ComboBoxText.ToString().Trim();
            dr["CountryID"] = lcgCountryID.NordabexCombo.SelectedValue;
            dr["CountryAbv"] = lcgCountryID.ComboBoxText.ToString().Trim();
            // Country and state names come from dsContactInfo by the selected IDs; a combo with no
            // selection makes ToString throw here, and the error ends the save in Save's catch.
            dr["CountryName"] = GetCountryName(lcgCountryID.NordabexCombo.SelectedValue.ToString().Trim());
            dr["StateID"] = lcgStateID.NordabexCombo.SelectedValue;
            dr["StateName"] = GetStateName(lcgStateID.NordabexCombo.SelectedValue.ToString().Trim());
            dr["StateAbv"] = lcgStateID.ComboBoxText.ToString().Trim();

            //empty value from combo will return -1
            if (lcgCountyID.NordabexCombo.SelectedValue != null && lcgCountyID.NordabexCombo.SelectedValue.ToString() != "-1")
            {
               // A real county stores both ID and name; otherwise CountyID becomes DBNull and
               // CountyName is left untouched.
               dr["CountyID"] = lcgCountyID.NordabexCombo.SelectedValue;
               dr["CountyName"] = GetCountyName(lcgCountyID.NordabexCombo.SelectedValue.ToString().Trim());
            }
            else
            {
               dr["CountyID"] = DBNull.Value;
            }

            //set the IsPrimary value
            if (ButtonMode.Equals(1) || chkIsPrimary.Checked)
            {
               // ButtonMode 1 always makes the address primary, otherwise the check box decides;
               // Add does not clear other rows' flags, Edit does that through
               // UpdatePrimaryAddress.
               dr["IsPrimary"] = true;
            }
            else
            {
               dr["IsPrimary"] = false;
            }

            dr["CareOf"] = ltgCareOf.NordabexTextBox.Text.ToString().Trim();
            // BuildingNo, UnitNo and CarrierRte are stored as typed, without the trimming the
            // other text fields get.
            dr["BuildingNo"] = ltgBuildingNo.TextBoxText.ToString();
            dr["UnitNo"] = ltgUnitNo.TextBoxText.ToString();
            dr["CustomerAdrs1"] = ltgCustomerAdrs1.NordabexTextBox.Text.ToString().Trim();
            dr["CustomerAdrs2"] = ltgCustomerAdrs2.NordabexTextBox.Text.ToString().Trim();
            dr["CustomerAdrs3"] = ltgCustomerAdrs3.NordabexTextBox.Text.ToString().Trim();
            dr["CustomerCity"] = ltgCustomerCity.NordabexTextBox.Text.ToString().Trim();
            dr["ZIPCode"] = ltgZIPCode.NordabexTextBox.Text.ToString().Trim();
            dr["UserAltered"] = intUserAltered;
            dr["DateAltered"] = DateTime.Now;
            dr["CarrierRte"] = ltgCarrierRte.TextBoxText.ToString();
            dr["Mode"] = 1; //Add Mode

            //set the value to the table
            if (addressTable.Rows.Count == 0)
            {
               // The new row is never attached to the table itself; LoadDataRow with acceptChanges
               // true adds its values as an Unchanged row, or updates an existing row if the table
               // has a primary key that matches.
               object[] objDataRowValues;

               objDataRowValues = dr.ItemArray;

               if (objDataRowValues.Length > 0)
               {
                  addressTable.LoadDataRow(objDataRowValues, true);
               }
            }
            else if (addressTable.Rows.Count > 0)
            {
               // For an existing first row, the edit opened by BeginEdit is committed here.
               dr.EndEdit();
            }
         }
      }

      /// <summary>
      /// Method to edit row
      /// </summary>
      private void Edit(DataTable addressTable)
      {
         // A null or empty table is left alone.
         if (addressTable != null && addressTable.Rows.Count > 0)
         {
            // Finds rows by the selected address type; only the first match is changed.
            DataRow[] drAddressRow = addressTable.Select("AdrsTypeID= " + lcgAdrsTypeID.NordabexCombo.SelectedValue?.ToString());

            if (drAddressRow.Length > 0)
            {
               drAddressRow[0].BeginEdit();
               drAddressRow[0]["CustomerID"] = intCustomerID;
               drAddressRow[0]["AdrsTypeID"] = lcgAdrsTypeID.NordabexCombo.SelectedValue;
               drAddressRow[0]["AdrsType"] = lcgAdrsTypeID.ComboBoxText.ToString().Trim();
               drAddressRow[0]["CountryID"] = lcgCountryID.NordabexCombo.SelectedValue;
               drAddressRow[0]["CountryName"] = GetCountryName(lcgCountryID.NordabexCombo.SelectedValue.ToString().Trim());
               drAddressRow[0]["CountryAbv"] = lcgCountryID.ComboBoxText.ToString().Trim();
               drAddressRow[0]["StateID"] = lcgStateID.NordabexCombo.SelectedValue;
               drAddressRow[0]["StateName"] = GetStateName(lcgStateID.NordabexCombo.SelectedValue.ToString().Trim());
               drAddressRow[0]["StateAbv"] = lcgStateID.ComboBoxText.ToString().Trim();

               //empty value from combo will return -1
               if (lcgCountyID.NordabexCombo.SelectedValue != null && lcgCountyID.NordabexCombo.SelectedValue.ToString() != "-1")
               {
                  drAddressRow[0]["CountyID"] = lcgCountyID.NordabexCombo.SelectedValue;
                  drAddressRow[0]["CountyName"] = GetCountyName(lcgCountyID.NordabexCombo.SelectedValue.ToString().Trim());
               }
               else
               {
                  drAddressRow[0]["CountyID"] = DBNull.Value;
               }

               //set the IsPrimary value
               if (ButtonMode.Equals(1) || chkIsPrimary.Checked)
               {
                  /*
                   * ButtonMode:1 => Add first address ; make the new added address as primary address
                   */
                  UpdatePrimaryAddress(addressTable);

                  // Other rows lose IsPrimary in the call above before this row is set true, so at
                  // most one row here ends up primary; doing it the other way round would clear
                  // this row as well.
                  drAddressRow[0]["IsPrimary"] = true;
               }
               else
               {
                  drAddressRow[0]["IsPrimary"] = false;
               }

               drAddressRow[0]["CareOf"] = ltgCareOf.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["BuildingNo"] = ltgBuildingNo.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["UnitNo"] = ltgUnitNo.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["CustomerAdrs1"] = ltgCustomerAdrs1.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["CustomerAdrs2"] = ltgCustomerAdrs2.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["CustomerAdrs3"] = ltgCustomerAdrs3.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["CustomerCity"] = ltgCustomerCity.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["ZIPCode"] = ltgZIPCode.NordabexTextBox.Text.ToString().Trim();
               drAddressRow[0]["CarrierRte"] = ltgCarrierRte.TextBoxText.ToString();
               drAddressRow[0]["UserAltered"] = intUserAltered;

               //mode is add
               if (FormMode == AddEditFormMode.Add)
               {
                  // Add form mode restamps DateAltered and marks Mode 1; edit form mode marks Mode
                  // 2 and keeps the earlier DateAltered.
                  drAddressRow[0]["DateAltered"] = DateTime.Now;
                  drAddressRow[0]["Mode"] = 1; //Add Mode
               }
               //mode is edit
               else if (FormMode == AddEditFormMode.Edit )
               {
                  drAddressRow[0]["Mode"] = 2; //Edit Mode
               }
               //set the value to the table
               drAddressRow[0].EndEdit();
            }
            else
            {
               // No row has the selected type: Add builds a new row in an empty clone, existing
               // primaries are cleared when this one will be primary, and its values are then
               // loaded into addressTable.
               DataTable dtbCustAddress = new DataTable();

               //clone the custAddress table
               dtbCustAddress = addressTable.Clone();

               //clear the row fields of the cloned table
               dtbCustAddress.Clear();

               Add(dtbCustAddress);

               //set the IsPrimary value
               UpdatePrimaryAddress(addressTable);

               object[] objDataRowValues;

               // The clone holds only the row Add loaded, so index 0 is that row.
               objDataRowValues = dtbCustAddress.Rows[0].ItemArray;

               if (objDataRowValues.Length > 0)
               {
                  addressTable.LoadDataRow(objDataRowValues, true);
               }
            }
         }
      }

      /// <summary>
      /// Update the IsPrimary to false and make only one address IsPrimary is true
      /// </summary>
      private void UpdatePrimaryAddress(DataTable addressTable)
      {
         //Change isPrimary to false if radio button is selected
         //IsPrimary mas only be true of one row

         //add isPrimary logic
         if (ButtonMode.Equals(1) || chkIsPrimary.Checked)
         {
            // Clears the flag on every row whose IsPrimary reads "True", the text a boolean true
            // gives; false or DBNull rows stay as they are. It runs only under the same condition
            // Add and Edit use to make the new address primary.
            foreach (DataRow row in addressTable.Rows)
            {
               //update the IsPrimary to false
               if (row["IsPrimary"].ToString() == "True")
               {
                  row["IsPrimary"] = false;
               }
            }
         }
      }

      /// <summary>
      /// Method to display values
      /// </summary>
      private void DisplayCustAddress()
      {
         try
         {
            //edit mode
            if (ButtonMode == 1 && dtbcustAddress != null && dtbcustAddress.Rows.Count > 0 && intAddrsType == 0)
            {
               // ButtonMode 1 without a type shows the primary address; ButtonMode 2 matches no
               // branch, so the form opens blank for a new address.
               DataRow[] drAddressRow = dtbcustAddress.Select("IsPrimary = true");

               if (drAddressRow.Length > 0)
               {
                  DisplayValues(drAddressRow);
               }
            }

            //select the customer address row based on address type
            else if (ButtonMode == 1 && dtbcustAddress != null && dtbcustAddress.Rows.Count > 0 && intAddrsType > 0)
            {
               // For example AddrsType 2 selects rows with AdrsTypeID = 2 and shows the first.
               DataRow[] drAddressRow = dtbcustAddress.Select("AdrsTypeID = " + intAddrsType);

               if (drAddressRow.Length > 0)
               {
                  DisplayValues(drAddressRow);
               }
            }

            //show all address types
            else if (ButtonMode == 3 && dtbcustAddress != null && dtbcustAddress.Rows.Count > 0)
            {
               // ButtonMode 3 shows the first row that has any positive address type.
               DataRow[] drAddressRow = dtbcustAddress.Select("AdrsTypeID > 0 ");

               if (drAddressRow.Length > 0)
               {
                  DisplayValues(drAddressRow);
               }
            }
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Method to display values
      /// </summary>
      /// <param name="drAddressRow"></param>
      private void DisplayValues(DataRow[] drAddressRow)
      {
         try
         {
            // ButtonMode 3 locks the type so Save's Edit finds the same row that is shown.
            if (ButtonMode == 3)
            {
               lcgAdrsTypeID.NordabexCombo.Enabled = false;
            }

            // Only the first row of the array is displayed.
            lcgAdrsTypeID.NordabexCombo.SelectedValue = drAddressRow[0]["AdrsTypeID"];
            lcgCountryID.NordabexCombo.SelectedValue = drAddressRow[0]["CountryID"];
            lcgStateID.NordabexCombo.SelectedValue = drAddressRow[0]["StateID"];
            lcgCountyID.NordabexCombo.SelectedValue = drAddressRow[0]["CountyID"];
            // IsPrimary is cast directly, so a DBNull value throws, the catch below reports it,
            // and the fields after this line stay unfilled. Once checked, the box is disabled, so
            // a primary address cannot be unchecked here.
            chkIsPrimary.Checked = (bool)drAddressRow[0]["IsPrimary"];
            if (chkIsPrimary.Checked)
               chkIsPrimary.Enabled = false;
            else
               chkIsPrimary.Enabled = true;
            if (drAddressRow[0]["CareOf"] != null)
            {
               ltgCareOf.NordabexTextBox.Text = drAddressRow[0]["CareOf"].ToString().Trim();
            }
            // DBNull columns show as empty text through ToString.
            ltgBuildingNo.NordabexTextBox.Text = drAddressRow[0]["BuildingNo"].ToString();
            ltgUnitNo.NordabexTextBox.Text = drAddressRow[0]["UnitNo"].ToString();
            ltgCustomerAdrs1.NordabexTextBox.Text = drAddressRow[0]["CustomerAdrs1"].ToString();
            ltgCustomerAdrs2.NordabexTextBox.Text = drAddressRow[0]["CustomerAdrs2"].ToString();
            ltgCustomerAdrs3.NordabexTextBox.Text = drAddressRow[0]["CustomerAdrs3"].ToString();
            ltgCustomerCity.NordabexTextBox.Text = drAddressRow[0]["CustomerCity"].ToString();
            ltgZIPCode.NordabexTextBox.Text = drAddressRow[0]["ZIPCode"].ToString();
            ltgCarrierRte.TextBoxText = drAddressRow[0]["CarrierRte"].ToString();
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception e)
         {
            MessageBox.Show(this, CustomMessage.Get(e), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void btnCountryLookUp_Click(object sender, EventArgs e)
      {
         try
         {
            // Opens the EditCountry dialog in add mode and disposes it when closed; only an OK
            // result refreshes the country list.
            using (CodeLibrary.EditCountry frmCountry = new CodeLibrary.EditCountry ())
            {
               frmCountry.FormParent = this;
               frmCountry.FormMode = AddEditFormMode.Add;
               if (frmCountry.ShowDialog(this) == DialogResult.OK)
               {
                  DataTable dtbCountry = RemoteObjects.Invoke<ICodeLibrary, DataTable>
                    (objCodeLibrary =>
                    {
                       return objCodeLibrary.ListCountries();
                    });

                  // The fresh list replaces the Country table in dsContactInfo under the same
                  // name, so later lookups read the new rows.
                  dtbCountry.TableName = "Country";

                  if (dsContactInfo.Tables.Contains("Country"))
                  {
                     dsContactInfo.Tables.Remove("Country");
                  }

                  dsContactInfo.Tables.Add(dtbCountry);

                  lcgCountryID.Bind(dtbCountry, "CountryAbv", "CountryID");
                  // Selects the country just created, using the ID the dialog reports.
                  lcgCountryID.ComboBoxSelectedValue = frmCountry.CountryID;

                  NotifyStateChange();
               }
            }
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception ex)
         {
            MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void btnStateLookUp_Click(object sender, EventArgs e)
      {
         try
         {
            using (CodeLibrary.EditState frmState = new CodeLibrary.EditState())
            {
               // The dialog receives the current country's ID; with no country selected
               // Convert.ToInt32 turns null into 0.
               frmState.CountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
               frmState.FormParent = this;
               frmState.FormMode = AddEditFormMode.Add;
               if (frmState.ShowDialog(this) == DialogResult.OK)
               {
                  DataTable dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>
                    (objCodeLibrary =>
                    {
                       return objCodeLibrary.ListStates();
                    });

                  dtbState.TableName = "State";

                  if (dsContactInfo.Tables.Contains("State"))
                  {
                     dsContactInfo.Tables.Remove("State");
                  }

                  dsContactInfo.Tables.Add(dtbState);

                  lcgStateID.Bind(dtbState, "StateAbv", "StateID","StateName");

                  // The country handler reruns on the new State table to reapply the country
                  // filter and sort; the new state is selected only after that, because in add
                  // mode the handler clears the state selection.
                  lcgCountryID_ComboBoxSelectedIndexChanged();
                  lcgStateID.ComboBoxSelectedValue = frmState.StateID;

                  NotifyStateChange();
               }
            }
         }
         catch (FacadeException fe)
         {
            MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (Exception ex)
         {
            MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      /// <summary>
      /// Applies only when NORDABEXInit.IsTextUpperCase is set, switching every text field to
      /// upper-case character casing.
      /// </summary>
      private void displayTextUpperCase()
      {
         if (NORDABEXInit.IsTextUpperCase)
         {
            ltgCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCustomerAdrs2.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCustomerAdrs3.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCustomerName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgCarrierRte.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            ltgZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
         }
      }

      private void ApplyAccess()
      {
         // Both lookup buttons get the same activity and a minimum Update permission, set in
         // PreLoadData before the combos are loaded.
         btnCountryLookUp.ActivityForm = UMSActivity.ExtensionsCodingLibraryofCountries;
         btnCountryLookUp.MinPermission = AccessPermission.Update;

         btnStateLookUp.ActivityForm = UMSActivity.ExtensionsCodingLibraryofCountries;
         btnStateLookUp.MinPermission = AccessPermission.Update;
      }

      #endregion
   }
}
