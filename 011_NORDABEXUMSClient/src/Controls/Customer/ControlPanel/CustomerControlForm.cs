using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Ums.Client.ServiceProvider;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.AMS.UMSTwilio;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.PaymentServicesDashboard;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Shared.Models;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using NordabexTabControl = NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl;
using NORDABEX.UMS.FWK.UI.Button;
using System.Drawing.Text;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class CustomerControl : ControlPanelUserControlBase
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerControl));
            this.grpMessageCenter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdAccountNotes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grdAccountMessages = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.ltgBusinessName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgAccountStatusID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tabCustomerInfo = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components) { Padding = Client.Common.Utils.ControlPanel.ACPSizeManager.TabControlPadding };
            this.tpgCustAddress = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.btnSetupCommunicationPref = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDisallowedPayMethods = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnLaunchMailClient = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.txtCustomerAdrs4 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.txtCustomerAdrs3 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.txtCustomerAdrs2 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.ltgEmailAdrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnCustCntryLookup = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.btnNewBankCode = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnCustStateLookup = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.ltgZIPCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCustomerCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCustomerAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCareOf = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblPhoneNos = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lstPhoneNos = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.chkIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgAdrsTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tbgCustomerPhone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.ltgGeoCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.imgGeoCode = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.tpgCustPersonalInfo = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.btnResetLogin = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgBusinessTaxNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.ldpPersonDOB = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgPersonSSNString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.lcgPersonDLStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonDLNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.tpgCustAutoPayment = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ltgMaxAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgEnrollDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.chkIncludeCreditBalCust = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillPrenotify = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgPayMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRecurringPayOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDraftTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgBankID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgNameOnAccount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDraftAccountNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.btnConfigureRecurringPaymentToken = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPrintRecurringCCPayment = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPrintRecurringBankDraft = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpgCustCodes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grdCustomerUDC = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgCustDocuments = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grdCustomerDocuments = new CustomerDocumentsGridControl();
            this.tpgDeferredCharges = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ctlDeferredCharges = new Presentation.Forms.FormElementHost();
            this.tabCustomFields = new System.Windows.Forms.TabPage();
            this.ctlCustomFields = new Presentation.Forms.FormElementHost();
            this.ltgCBSWCustID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsBankrupt = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsPublic = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgSpousename = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.pnlBudgetBill = new NORDABEX.UMS.FWK.UI.NordabexPanelEx(this.components);
            this.lblIsBudgetBill = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblDateStatusAssigned = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblDateStatusAssigned2 = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lcgPersonSfx = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonMName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCustomerTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonFName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgTitleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonLName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.cntxCustAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chkNoPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox();
            this._dateAssignedPanel = Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateTable("CustomerControlDateAssignedPanel");
            this._messageCenterPanel = Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateTable("CustomerControlMessageCenterPanel");
            this._customerCodesTabPanel = Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateTable("CustomerControlCustomerCodesPanel");
            this._documentsTabPanel = Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateTable("CustomerControlDocumentsTabPanel");
            this._documentsProviderControlPanel = new NORDABEX.UMS.FWK.UI.NordabexPanelEx();


            this.grpMessageCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccountNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccountMessages)).BeginInit();
            (this.tabCustomerInfo).SuspendLayout();
            this.tpgCustAddress.SuspendLayout();

            this.tpgCustPersonalInfo.SuspendLayout();
            this.tpgCustAutoPayment.SuspendLayout();

            this.tpgCustCodes.SuspendLayout();
            this.tpgCustDocuments.SuspendLayout();
            this.tpgDeferredCharges.SuspendLayout();
            this.tabCustomFields.SuspendLayout();
            this.pnlBudgetBill.SuspendLayout();
            this.cntxCustAddress.SuspendLayout();
            this._dateAssignedPanel.SuspendLayout();
            this._messageCenterPanel.SuspendLayout();
            this._customerCodesTabPanel.SuspendLayout();
            this._documentsTabPanel.SuspendLayout();
            base.SuspendLayout();
            //
            // grpMessageCenter
            //
            this.grpMessageCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMessageCenter.Location = new System.Drawing.Point(550, 108);
            this.grpMessageCenter.Name = "grpMessageCenter";
            this.grpMessageCenter.Size = new System.Drawing.Size(366, 275);
            this.grpMessageCenter.TabIndex = 450;
            this.grpMessageCenter.TabStop = false;
            this.grpMessageCenter.Text = "Message center";
            this.grpMessageCenter.Dock = DockStyle.Fill;
            this.grpMessageCenter.Controls.Add(this._messageCenterPanel);
            //
            // grdAccountNotes
            //
            this.grdAccountNotes.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdAccountNotes.DataMember = "";


            this.grdAccountNotes.Location = new System.Drawing.Point(8, 169);
            this.grdAccountNotes.Name = "grdAccountNotes";
            this.grdAccountNotes.ParentElement = null;
            this.grdAccountNotes.Size = new System.Drawing.Size(352, 92);
            this.grdAccountNotes.TabIndex = 260;
            this.grdAccountNotes.TabStop = false;
            this.grdAccountNotes.AutoSizeColumnWidth = true;
            this.grdAccountNotes.Dock = DockStyle.Fill;
            //
            // grdAccountMessages
            //
            this.grdAccountMessages.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdAccountMessages.DataMember = "";


            this.grdAccountMessages.Location = new System.Drawing.Point(8, 18);
            this.grdAccountMessages.Name = "grdAccountMessages";
            this.grdAccountMessages.ParentElement = null;
            this.grdAccountMessages.Size = new System.Drawing.Size(352, 143);
            this.grdAccountMessages.TabIndex = 250;
            this.grdAccountMessages.TabStop = false;
            this.grdAccountMessages.AutoSizeColumnWidth = true;
            this.grdAccountMessages.Dock = DockStyle.Fill;
            //
            // ltgBusinessName
            //
            this.ltgBusinessName.LabelText = "Business name:";
            this.ltgBusinessName.Location = new System.Drawing.Point(126, 11);
            this.ltgBusinessName.Name = "ltgBusinessName";
            this.ltgBusinessName.Size = new System.Drawing.Size(560, 36);
            this.ltgBusinessName.TabIndex = 5;
            this.ltgBusinessName.TextBoxMaxLength = 50;
            //
            // lcgAccountStatusID
            //
            this.lcgAccountStatusID.AddBlankRow = false;
            this.lcgAccountStatusID.ComboBoxCausesValidation = true;
            this.lcgAccountStatusID.ComboBoxDataSource = null;
            this.lcgAccountStatusID.ComboBoxDescriptionMember = "";
            this.lcgAccountStatusID.ComboBoxDisplayMember = "";
            this.lcgAccountStatusID.ComboBoxEnabled = true;
            this.lcgAccountStatusID.ComboBoxItemHeight = 13;
            this.lcgAccountStatusID.ComboBoxMaxDropDownItems = 8;
            this.lcgAccountStatusID.ComboBoxMaxLength = 0;
            this.lcgAccountStatusID.ComboBoxSelectedIndex = -1;
            this.lcgAccountStatusID.ComboBoxSelectedItem = null;
            this.lcgAccountStatusID.ComboBoxSelectedText = "";
            this.lcgAccountStatusID.ComboBoxSelectedValue = null;
            this.lcgAccountStatusID.ComboBoxShowDescription = false;
            this.lcgAccountStatusID.ComboBoxSorted = false;
            this.lcgAccountStatusID.ComboBoxTabIndex = 2;
            this.lcgAccountStatusID.ComboBoxText = "";
            this.lcgAccountStatusID.ComboBoxValueMember = "";
            this.lcgAccountStatusID.ComboBoxWidth = 140;
            this.lcgAccountStatusID.IsRequired = false;
            this.lcgAccountStatusID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAccountStatusID.LabelTabIndex = 0;
            this.lcgAccountStatusID.LabelText = "Account status:";
            this.lcgAccountStatusID.LabelWidth = 81;
            this.lcgAccountStatusID.Location = new System.Drawing.Point(126, 53);
            this.lcgAccountStatusID.Name = "lcgAccountStatusID";
            this.lcgAccountStatusID.SelectedValue = null;
            this.lcgAccountStatusID.Size = new System.Drawing.Size(140, 37);
            this.lcgAccountStatusID.TabIndex = 40;
            this.lcgAccountStatusID.ViewEnabled = false;
            //
            // btnSetupCommunicationPref
            //
            this.btnSetupCommunicationPref.Location = new System.Drawing.Point(300, 9);
            this.btnSetupCommunicationPref.Name = "btnSetupCommunicationPref";
            this.btnSetupCommunicationPref.ParentElement = null;
            this.btnSetupCommunicationPref.Size = new System.Drawing.Size(219, 23);
            this.btnSetupCommunicationPref.TabIndex = 22;
            this.btnSetupCommunicationPref.Text = "Communication Preferences";
            this.btnSetupCommunicationPref.UseVisualStyleBackColor = true;
            this.btnSetupCommunicationPref.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnSetupCommunicationPref.Click += new System.EventHandler(this.btnSetupCommunicationPref_Click);
            //
            // btnLaunchMailClient
            //
            this.btnLaunchMailClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLaunchMailClient.FlatAppearance.BorderSize = 0;
            this.btnLaunchMailClient.Image = global::NORDABEX.UMS.Client.Properties.Resources.mailbox_write_24;
            this.btnLaunchMailClient.Location = new System.Drawing.Point(495, 60);
            this.btnLaunchMailClient.Name = "btnLaunchMailClient";
            this.btnLaunchMailClient.ParentElement = null;
            this.btnLaunchMailClient.Size = new System.Drawing.Size(24, 24);
            this.btnLaunchMailClient.TabIndex = 16;
            this.btnLaunchMailClient.Tag = "btnLaunchMailClient";
            this.btnLaunchMailClient.UseVisualStyleBackColor = false;
            this.btnLaunchMailClient.Click += new System.EventHandler(this.btnLaunchMailClient_Click);
            //
            // txtCustomerAdrs4
            //
            this.txtCustomerAdrs4.Location = new System.Drawing.Point(8, 169);
            this.txtCustomerAdrs4.MaxLength = 50;
            this.txtCustomerAdrs4.Name = "txtCustomerAdrs4";
            this.txtCustomerAdrs4.Size = new System.Drawing.Size(286, 20);
            this.txtCustomerAdrs4.TabIndex = 6;
            this.txtCustomerAdrs4.MessageKey = "Address Line 4";
            //
            // txtCustomerAdrs3
            //
            this.txtCustomerAdrs3.Location = new System.Drawing.Point(8, 147);
            this.txtCustomerAdrs3.MaxLength = 50;
            this.txtCustomerAdrs3.Name = "txtCustomerAdrs3";
            this.txtCustomerAdrs3.Size = new System.Drawing.Size(286, 20);
            this.txtCustomerAdrs3.TabIndex = 5;
            this.txtCustomerAdrs3.MessageKey = "Address Line 3";
            //
            // txtCustomerAdrs2
            //
            this.txtCustomerAdrs2.Location = new System.Drawing.Point(8, 125);
            this.txtCustomerAdrs2.MaxLength = 50;
            this.txtCustomerAdrs2.Name = "txtCustomerAdrs2";
            this.txtCustomerAdrs2.Size = new System.Drawing.Size(286, 20);
            this.txtCustomerAdrs2.TabIndex = 4;
            this.txtCustomerAdrs2.MessageKey = "Address Line 2";
            //
            // ltgEmailAdrs
            //
            this.ltgEmailAdrs.LabelText = "Email address:";
            this.ltgEmailAdrs.Location = new System.Drawing.Point(300, 48);
            this.ltgEmailAdrs.Name = "ltgEmailAdrs";
            this.ltgEmailAdrs.Size = new System.Drawing.Size(193, 36);
            this.ltgEmailAdrs.TabIndex = 15;
            this.ltgEmailAdrs.Tag = "ltgEmailAddress";
            this.ltgEmailAdrs.TextBoxMaxLength = 50;
            this.ltgEmailAdrs.Type = FWK.UI.StringValidationExpression.EmailType;
            this.ltgEmailAdrs.TextBoxValidated += new FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgEmailAdrs_TextBoxTextChanged);
            //
            // lcgCountyID
            //
            this.lcgCountyID.AddBlankRow = false;
            this.lcgCountyID.ComboBoxCausesValidation = true;
            this.lcgCountyID.ComboBoxDataSource = null;
            this.lcgCountyID.ComboBoxDescriptionMember = "";
            this.lcgCountyID.ComboBoxDisplayMember = "";
            this.lcgCountyID.ComboBoxEnabled = true;
            this.lcgCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyID.ComboBoxMaxLength = 0;
            this.lcgCountyID.ComboBoxSelectedIndex = -1;
            this.lcgCountyID.ComboBoxSelectedItem = null;
            this.lcgCountyID.ComboBoxSelectedText = "";
            this.lcgCountyID.ComboBoxSelectedValue = null;
            this.lcgCountyID.ComboBoxShowDescription = false;
            this.lcgCountyID.ComboBoxSorted = false;
            this.lcgCountyID.ComboBoxTabIndex = 2;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 100;
            this.lcgCountyID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountyID.LabelTabIndex = 0;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(142, 233);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(100, 37);
            this.lcgCountyID.TabIndex = 12;
            this.lcgCountyID.ViewEnabled = false;
            //
            // btnCustCntryLookup
            //
            this.btnCustCntryLookup.ActivityForm = FWK.UI.UMSActivity.UIntf_00121_LookupCountries;
            this.btnCustCntryLookup.BackColor = System.Drawing.Color.Transparent;
            this.btnCustCntryLookup.FlatAppearance.BorderSize = 0;
            this.btnCustCntryLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCustCntryLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCustCntryLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCustCntryLookup.Location = new System.Drawing.Point(109, 245);
            this.btnCustCntryLookup.MinPermission = FWK.UI.AccessPermission.FullAccess;
            this.btnCustCntryLookup.Name = "btnCustCntryLookup";
            this.btnCustCntryLookup.ParentElement = null;
            this.btnCustCntryLookup.Size = new System.Drawing.Size(24, 24);
            this.btnCustCntryLookup.TabIndex = 11;
            this.btnCustCntryLookup.Tag = "btnAddNew";
            this.btnCustCntryLookup.UseVisualStyleBackColor = false;
            this.btnCustCntryLookup.Click += new System.EventHandler(this.CountryLookUp);
            //
            // lcgCountryID
            //
            this.lcgCountryID.AddBlankRow = false;
            this.lcgCountryID.ComboBoxCausesValidation = true;
            this.lcgCountryID.ComboBoxDataSource = null;
            this.lcgCountryID.ComboBoxDescriptionMember = "";
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxShowDescription = false;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 2;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 100;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(8, 233);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(100, 37);
            this.lcgCountryID.TabIndex = 10;
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedValueChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.OnCustomerCountryChange);
            //
            // btnCustStateLookup
            //
            this.btnCustStateLookup.ActivityForm = FWK.UI.UMSActivity.UIntf_00121_LookupCountries;
            this.btnCustStateLookup.BackColor = System.Drawing.Color.Transparent;
            this.btnCustStateLookup.FlatAppearance.BorderSize = 0;
            this.btnCustStateLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCustStateLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCustStateLookup.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCustStateLookup.Location = new System.Drawing.Point(191, 205);
            this.btnCustStateLookup.MinPermission = FWK.UI.AccessPermission.FullAccess;
            this.btnCustStateLookup.Name = "btnCustStateLookup";
            this.btnCustStateLookup.ParentElement = null;
            this.btnCustStateLookup.Size = new System.Drawing.Size(24, 24);
            this.btnCustStateLookup.TabIndex = 8;
            this.btnCustStateLookup.Tag = "btnAddNew";
            this.btnCustStateLookup.UseVisualStyleBackColor = false;
            this.btnCustStateLookup.Click += new System.EventHandler(this.StateLookUp);
            //
            // ltgZIPCode
            //
            this.ltgZIPCode.IsMandatory = false;
            this.ltgZIPCode.LabelText = "Zip:";
            this.ltgZIPCode.Location = new System.Drawing.Point(227, 193);
            this.ltgZIPCode.Name = "ltgZIPCode";
            this.ltgZIPCode.Size = new System.Drawing.Size(67, 36);
            this.ltgZIPCode.TabIndex = 9;
            this.ltgZIPCode.Tag = "ltgCompanyZip";
            this.ltgZIPCode.TextBoxMaxLength = 25;
            this.ltgZIPCode.Type = FWK.UI.StringValidationExpression.ZipCodeType;
            //
            // lcgStateID
            //
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDescriptionMember = "";
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxShowDescription = false;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 2;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 75;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(116, 193);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(75, 37);
            this.lcgStateID.TabIndex = 7;
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
            this.lcgStateID.ComboBoxValidated += new FWK.UI.NordabexBtnGrp.ComboBoxValidatedHandler(this.OnCustomerStateValidate);
            this.lcgStateID.Tag = "lcgState";
            //
            // ltgCustomerCity
            //
            this.ltgCustomerCity.IsMandatory = true;
            this.ltgCustomerCity.LabelText = "City:";
            this.ltgCustomerCity.Location = new System.Drawing.Point(8, 193);
            this.ltgCustomerCity.Name = "ltgCustomerCity";
            this.ltgCustomerCity.Size = new System.Drawing.Size(100, 36);
            this.ltgCustomerCity.TabIndex = 6;
            this.ltgCustomerCity.Tag = "lcgCityTax";
            this.ltgCustomerCity.TextBoxMaxLength = 50;
            //
            // ltgCustomerAdrs1
            //
            this.ltgCustomerAdrs1.IsMandatory = true;
            this.ltgCustomerAdrs1.LabelText = "Address:";
            this.ltgCustomerAdrs1.Location = new System.Drawing.Point(8, 87);
            this.ltgCustomerAdrs1.Name = "ltgCustomerAdrs1";
            this.ltgCustomerAdrs1.Size = new System.Drawing.Size(286, 36);
            this.ltgCustomerAdrs1.TabIndex = 3;
            this.ltgCustomerAdrs1.Tag = "ltgAddress";
            this.ltgCustomerAdrs1.TextBoxMaxLength = 50;
            //
            // ltgCareOf
            //
            this.ltgCareOf.LabelText = "Care of:";
            this.ltgCareOf.Location = new System.Drawing.Point(8, 48);
            this.ltgCareOf.Name = "ltgCareOf";
            this.ltgCareOf.Size = new System.Drawing.Size(286, 36);
            this.ltgCareOf.TabIndex = 2;
            this.ltgCareOf.Tag = "ltgCareOf";
            this.ltgCareOf.TextBoxMaxLength = 50;
            //
            // lblPhoneNos
            //
            this.lblPhoneNos.IsLabelFromResource = true;
            this.lblPhoneNos.Location = new System.Drawing.Point(300, 104);
            this.lblPhoneNos.Name = "lblPhoneNos";
            this.lblPhoneNos.Size = new System.Drawing.Size(61, 13);
            this.lblPhoneNos.TabIndex = 19;
            this.lblPhoneNos.Tag = "ltgPhone";
            this.lblPhoneNos.Text = "Phone No.:";
            //
            // lstPhoneNos
            //
            this.lstPhoneNos.FormattingEnabled = true;
            this.lstPhoneNos.Location = new System.Drawing.Point(300, 120);
            this.lstPhoneNos.Name = "lstPhoneNos";
            this.lstPhoneNos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPhoneNos.Size = new System.Drawing.Size(219, 69);
            this.lstPhoneNos.TabIndex = 20;
            this.lstPhoneNos.ViewEnabled = true;
            this.lstPhoneNos.WillNotifyStateChange = false;
            this.lstPhoneNos.SelectedIndexChanged += new System.EventHandler(this.lstPhoneNos_SelectedIndexChanged);
            //
            // chkIsPrimary
            //
            this.chkIsPrimary.AutoSize = true;
            this.chkIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPrimary.Location = new System.Drawing.Point(120, 26);
            this.chkIsPrimary.Name = "chkIsPrimary";
            this.chkIsPrimary.Size = new System.Drawing.Size(141, 18);
            this.chkIsPrimary.TabIndex = 1;
            this.chkIsPrimary.Tag = "chkPrimaryMailingAddress";
            this.chkIsPrimary.Text = "Primary mailing address";
            this.chkIsPrimary.UseVisualStyleBackColor = true;
            this.chkIsPrimary.CheckedChanged += new System.EventHandler(this.chkIsPrimary_CheckedChanged);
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
            this.lcgAdrsTypeID.ComboBoxWidth = 100;
            this.lcgAdrsTypeID.IsRequired = false;
            this.lcgAdrsTypeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAdrsTypeID.LabelTabIndex = 0;
            this.lcgAdrsTypeID.LabelText = "Address type:";
            this.lcgAdrsTypeID.LabelWidth = 71;
            this.lcgAdrsTypeID.Location = new System.Drawing.Point(8, 8);
            this.lcgAdrsTypeID.Name = "lcgAdrsTypeID";
            this.lcgAdrsTypeID.SelectedValue = null;
            this.lcgAdrsTypeID.Size = new System.Drawing.Size(100, 37);
            this.lcgAdrsTypeID.TabIndex = 0;
            this.lcgAdrsTypeID.ViewEnabled = true;
            //
            // tbgCustomerPhone
            //
            this.tbgCustomerPhone.AddBtnCausesValidation = true;
            this.tbgCustomerPhone.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgCustomerPhone.AddBtnEnabled = true;
            this.tbgCustomerPhone.AddBtnText = "";
            this.tbgCustomerPhone.DeleteBtnCausesValidation = true;
            this.tbgCustomerPhone.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgCustomerPhone.DeleteBtnEnabled = true;
            this.tbgCustomerPhone.DeleteBtnText = "";
            this.tbgCustomerPhone.EditBtnCausesValidation = true;
            this.tbgCustomerPhone.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgCustomerPhone.EditBtnEnabled = true;
            this.tbgCustomerPhone.EditBtnText = "";
            this.tbgCustomerPhone.EditBtnVisible = true;
            this.tbgCustomerPhone.IsAddPermissionApplicable = true;
            this.tbgCustomerPhone.IsDeletePermissionApplicable = true;
            this.tbgCustomerPhone.IsEditPermissionApplicable = true;
            this.tbgCustomerPhone.Location = new System.Drawing.Point(284, 206);
            this.tbgCustomerPhone.Name = "tbgCustomerPhone";
            this.tbgCustomerPhone.ParentElement = null;
            this.tbgCustomerPhone.Size = new System.Drawing.Size(235, 24);
            this.tbgCustomerPhone.TabIndex = 21;
            this.tbgCustomerPhone.TriButtonAlignment = FWK.UI.ButtonAlignment.Left;
            this.tbgCustomerPhone.AddClicked += new FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgCustPhone_AddClicked);
            this.tbgCustomerPhone.EditClicked += new FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgCustPhone_EditClicked);
            this.tbgCustomerPhone.DeleteClicked += new FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgCustPhone_DeleteClicked);
            //
            // ltgGeoCode
            //
            this.ltgGeoCode.LabelText = "GeoCode:";
            this.ltgGeoCode.Location = new System.Drawing.Point(250, 233);
            this.ltgGeoCode.Name = "ltgGeoCode";
            this.ltgGeoCode.Size = new System.Drawing.Size(80, 36);
            this.ltgGeoCode.TabIndex = 13;
            this.ltgGeoCode.Tag = "ltgGeoCode";
            this.ltgGeoCode.TextBoxMaxLength = 50;
            //
            // imgGeoCode
            //
            this.imgGeoCode.Enabled = false;
            this.imgGeoCode.Image = global::NORDABEX.UMS.Client.Properties.Resources.reload_64;
            this.imgGeoCode.Location = new System.Drawing.Point(332, 245);
            this.imgGeoCode.Name = "imgGeoCode";
            this.imgGeoCode.ParentElement = null;
            this.imgGeoCode.Size = new System.Drawing.Size(24, 24);
            this.imgGeoCode.TabIndex = 14;
            this.imgGeoCode.TabStop = false;
            this.imgGeoCode.Tag = "imgGeoCode";
            this.imgGeoCode.UseVisualStyleBackColor = false;
            this.imgGeoCode.Click += new System.EventHandler(this.DetermineGeoCode);
            //
            // btnResetLogin
            //
            this.btnResetLogin.ActivityForm = FWK.UI.UMSActivity.UIntf_00040_Customer;
            this.btnResetLogin.Location = new System.Drawing.Point(385, 72);
            this.btnResetLogin.Name = "btnResetLogin";
            this.btnResetLogin.ParentElement = null;
            this.btnResetLogin.Size = new System.Drawing.Size(125, 23);
            this.btnResetLogin.TabIndex = 5;
            this.btnResetLogin.Tag = "btnResetWebLogin";
            this.btnResetLogin.Text = "Manage Web Login";
            this.btnResetLogin.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnResetLogin.Click += new System.EventHandler(this.btnResetLogin_Click);
            //
            // ltgBusinessTaxNoString
            //
            this.ltgBusinessTaxNoString.Activity = FWK.UI.UMSActivity.UIntf_00029_Customer_FedTaxID;
            this.ltgBusinessTaxNoString.DisplayText = "";
            this.ltgBusinessTaxNoString.IsMandatory = false;
            this.ltgBusinessTaxNoString.Location = new System.Drawing.Point(229, 10);
            this.ltgBusinessTaxNoString.Name = "ltgBusinessTaxNoString";
            this.ltgBusinessTaxNoString.NonConcealedText = null;
            this.ltgBusinessTaxNoString.PermissionRequiredForShowButton = FWK.UI.AccessPermission.ReadOnly;
            this.ltgBusinessTaxNoString.Size = new System.Drawing.Size(150, 42);
            this.ltgBusinessTaxNoString.TabIndex = 1;
            this.ltgBusinessTaxNoString.TimeToUnmask = 10000;
            this.ltgBusinessTaxNoString.Visible = false;
            //
            // ldpPersonDOB
            //
            this.ldpPersonDOB.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpPersonDOB.LabelText = "Date of birth:";
            this.ldpPersonDOB.Location = new System.Drawing.Point(170, 55);
            this.ldpPersonDOB.Name = "ldpPersonDOB";
            this.ldpPersonDOB.Operator = FWK.UI.ValidationCompareOperator.LessThan;
            this.ldpPersonDOB.Size = new System.Drawing.Size(100, 36);
            this.ldpPersonDOB.TabIndex = 4;
            //
            // ltgPersonSSNString
            //
            this.ltgPersonSSNString.Activity = FWK.UI.UMSActivity.UIntf_00029_Customer_FedTaxID;
            this.ltgPersonSSNString.DisplayText = "";
            this.ltgPersonSSNString.IsMandatory = false;
            this.ltgPersonSSNString.Location = new System.Drawing.Point(10, 53);
            this.ltgPersonSSNString.Name = "ltgPersonSSNString";
            this.ltgPersonSSNString.NonConcealedText = null;
            this.ltgPersonSSNString.PermissionRequiredForShowButton = FWK.UI.AccessPermission.ReadOnly;
            this.ltgPersonSSNString.Size = new System.Drawing.Size(150, 42);
            this.ltgPersonSSNString.TabIndex = 3;
            this.ltgPersonSSNString.TimeToUnmask = 10000;
            //
            // lcgPersonDLStateID
            //
            this.lcgPersonDLStateID.AddBlankRow = false;
            this.lcgPersonDLStateID.ComboBoxCausesValidation = true;
            this.lcgPersonDLStateID.ComboBoxDataSource = null;
            this.lcgPersonDLStateID.ComboBoxDescriptionMember = "";
            this.lcgPersonDLStateID.ComboBoxDisplayMember = "";
            this.lcgPersonDLStateID.ComboBoxEnabled = true;
            this.lcgPersonDLStateID.ComboBoxItemHeight = 13;
            this.lcgPersonDLStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgPersonDLStateID.ComboBoxMaxLength = 0;
            this.lcgPersonDLStateID.ComboBoxSelectedIndex = -1;
            this.lcgPersonDLStateID.ComboBoxSelectedItem = null;
            this.lcgPersonDLStateID.ComboBoxSelectedText = "";
            this.lcgPersonDLStateID.ComboBoxSelectedValue = null;
            this.lcgPersonDLStateID.ComboBoxShowDescription = false;
            this.lcgPersonDLStateID.ComboBoxSorted = false;
            this.lcgPersonDLStateID.ComboBoxTabIndex = 2;
            this.lcgPersonDLStateID.ComboBoxText = "";
            this.lcgPersonDLStateID.ComboBoxValueMember = "";
            this.lcgPersonDLStateID.ComboBoxWidth = 120;
            this.lcgPersonDLStateID.IsRequired = false;
            this.lcgPersonDLStateID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPersonDLStateID.LabelTabIndex = 0;
            this.lcgPersonDLStateID.LabelText = "State:";
            this.lcgPersonDLStateID.LabelWidth = 35;
            this.lcgPersonDLStateID.Location = new System.Drawing.Point(170, 13);
            this.lcgPersonDLStateID.Name = "lcgPersonDLStateID";
            this.lcgPersonDLStateID.SelectedValue = null;
            this.lcgPersonDLStateID.Size = new System.Drawing.Size(125, 37);
            this.lcgPersonDLStateID.TabIndex = 2;
            this.lcgPersonDLStateID.ViewEnabled = false;
            //
            // ltgPersonDLNoString
            //
            this.ltgPersonDLNoString.Activity = FWK.UI.UMSActivity.UIntf_00029_Customer_FedTaxID;
            this.ltgPersonDLNoString.DisplayText = "";
            this.ltgPersonDLNoString.IsMandatory = false;
            this.ltgPersonDLNoString.Location = new System.Drawing.Point(10, 10);
            this.ltgPersonDLNoString.Name = "ltgPersonDLNoString";
            this.ltgPersonDLNoString.NonConcealedText = null;
            this.ltgPersonDLNoString.PermissionRequiredForShowButton = FWK.UI.AccessPermission.ReadOnly;
            this.ltgPersonDLNoString.Size = new System.Drawing.Size(150, 42);
            this.ltgPersonDLNoString.TabIndex = 0;
            this.ltgPersonDLNoString.TimeToUnmask = 10000;
            //
            // ltgMaxAmt
            //
            this.ltgMaxAmt.IsMandatory = true;
            this.ltgMaxAmt.LabelText = "Maximum amount:";
            this.ltgMaxAmt.Location = new System.Drawing.Point(199, 206);
            this.ltgMaxAmt.Name = "ltgMaxAmt";
            this.ltgMaxAmt.Precision = ((byte)(12));
            this.ltgMaxAmt.Scale = ((byte)(2));
            this.ltgMaxAmt.Size = new System.Drawing.Size(110, 36);
            this.ltgMaxAmt.TabIndex = 100;
            this.ltgMaxAmt.TextBoxMaxLength = 18;
            //
            // chkIncludeCreditBalCust
            //
            this.chkIncludeCreditBalCust.AutoSize = true;
            this.chkIncludeCreditBalCust.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeCreditBalCust.Location = new System.Drawing.Point(295, 224);
            this.chkIncludeCreditBalCust.Name = "chkIncludeCreditBalCust";
            this.chkIncludeCreditBalCust.Size = new System.Drawing.Size(231, 18);
            this.chkIncludeCreditBalCust.TabIndex = 101;
            this.chkIncludeCreditBalCust.Tag = "chkIncludeCreditBalCust";
            this.chkIncludeCreditBalCust.Text = "Include customers with 0 or credit balance";
            this.chkIncludeCreditBalCust.UseVisualStyleBackColor = true;
            //
            // chkWillPrenotify
            //
            this.chkWillPrenotify.AutoSize = true;
            this.chkWillPrenotify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWillPrenotify.Location = new System.Drawing.Point(204, 28);
            this.chkWillPrenotify.Name = "chkWillPrenotify";
            this.chkWillPrenotify.Size = new System.Drawing.Size(115, 18);
            this.chkWillPrenotify.TabIndex = 2;
            this.chkWillPrenotify.Tag = "chkNotifyInAdvance";
            this.chkWillPrenotify.Text = "Notify in advance";
            this.chkWillPrenotify.UseVisualStyleBackColor = true;
            //
            // lcgPayMethodID
            //
            this.lcgPayMethodID.AddBlankRow = true;
            this.lcgPayMethodID.ComboBoxCausesValidation = true;
            this.lcgPayMethodID.ComboBoxDataSource = null;
            this.lcgPayMethodID.ComboBoxDescriptionMember = "";
            this.lcgPayMethodID.ComboBoxDisplayMember = "";
            this.lcgPayMethodID.ComboBoxEnabled = true;
            this.lcgPayMethodID.ComboBoxMaxDropDownItems = 8;
            this.lcgPayMethodID.ComboBoxMaxLength = 0;
            this.lcgPayMethodID.ComboBoxSelectedIndex = -1;
            this.lcgPayMethodID.ComboBoxSelectedItem = null;
            this.lcgPayMethodID.ComboBoxSelectedText = "";
            this.lcgPayMethodID.ComboBoxSelectedValue = null;
            this.lcgPayMethodID.ComboBoxShowDescription = false;
            this.lcgPayMethodID.ComboBoxSorted = false;
            this.lcgPayMethodID.ComboBoxTabIndex = 2;
            this.lcgPayMethodID.ComboBoxText = "";
            this.lcgPayMethodID.ComboBoxValueMember = "";
            this.lcgPayMethodID.ComboBoxWidth = 185;
            this.lcgPayMethodID.IsRequired = false;
            this.lcgPayMethodID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPayMethodID.LabelTabIndex = 0;
            this.lcgPayMethodID.LabelText = "Auto pay type:";
            this.lcgPayMethodID.LabelWidth = 75;
            this.lcgPayMethodID.Location = new System.Drawing.Point(8, 10);
            this.lcgPayMethodID.Name = "lcgPayMethodID";
            this.lcgPayMethodID.SelectedValue = null;
            this.lcgPayMethodID.Size = new System.Drawing.Size(185, 37);
            this.lcgPayMethodID.TabIndex = 0;
            this.lcgPayMethodID.Tag = "lcgPayMethodID";
            this.lcgPayMethodID.ViewEnabled = false;
            this.lcgPayMethodID.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCustAutoPayType_ComboBoxSelectedIndexChanged);
            //
            // lcgRecurringPayOptionID
            //
            this.lcgRecurringPayOptionID.AddBlankRow = false;
            this.lcgRecurringPayOptionID.ComboBoxCausesValidation = true;
            this.lcgRecurringPayOptionID.ComboBoxDataSource = null;
            this.lcgRecurringPayOptionID.ComboBoxDescriptionMember = "";
            this.lcgRecurringPayOptionID.ComboBoxDisplayMember = "";
            this.lcgRecurringPayOptionID.ComboBoxEnabled = true;
            this.lcgRecurringPayOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRecurringPayOptionID.ComboBoxMaxLength = 0;
            this.lcgRecurringPayOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRecurringPayOptionID.ComboBoxSelectedItem = null;
            this.lcgRecurringPayOptionID.ComboBoxSelectedText = "";
            this.lcgRecurringPayOptionID.ComboBoxSelectedValue = null;
            this.lcgRecurringPayOptionID.ComboBoxShowDescription = false;
            this.lcgRecurringPayOptionID.ComboBoxSorted = false;
            this.lcgRecurringPayOptionID.ComboBoxTabIndex = 2;
            this.lcgRecurringPayOptionID.ComboBoxText = "";
            this.lcgRecurringPayOptionID.ComboBoxValueMember = "";
            this.lcgRecurringPayOptionID.ComboBoxWidth = 185;
            this.lcgRecurringPayOptionID.IsRequired = false;
            this.lcgRecurringPayOptionID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRecurringPayOptionID.LabelTabIndex = 0;
            this.lcgRecurringPayOptionID.LabelText = "Special options";
            this.lcgRecurringPayOptionID.LabelWidth = 79;
            this.lcgRecurringPayOptionID.Location = new System.Drawing.Point(8, 205);
            this.lcgRecurringPayOptionID.Name = "lcgRecurringPayOptionID";
            this.lcgRecurringPayOptionID.SelectedValue = null;
            this.lcgRecurringPayOptionID.Size = new System.Drawing.Size(185, 37);
            this.lcgRecurringPayOptionID.TabIndex = 99;
            this.lcgRecurringPayOptionID.Tag = "ltgAutoPayOptions";
            this.lcgRecurringPayOptionID.ViewEnabled = false;
            this.lcgRecurringPayOptionID.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRecurringPayOptionID_ComboBoxSelectedIndexChanged);
            //
            // lcgDraftTypeID
            //
            this.lcgDraftTypeID.AddBlankRow = false;
            this.lcgDraftTypeID.ComboBoxCausesValidation = true;
            this.lcgDraftTypeID.ComboBoxDataSource = null;
            this.lcgDraftTypeID.ComboBoxDescriptionMember = "";
            this.lcgDraftTypeID.ComboBoxDisplayMember = "";
            this.lcgDraftTypeID.ComboBoxEnabled = true;
            this.lcgDraftTypeID.ComboBoxItemHeight = 13;
            this.lcgDraftTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgDraftTypeID.ComboBoxMaxLength = 0;
            this.lcgDraftTypeID.ComboBoxSelectedIndex = -1;
            this.lcgDraftTypeID.ComboBoxSelectedItem = null;
            this.lcgDraftTypeID.ComboBoxSelectedText = "";
            this.lcgDraftTypeID.ComboBoxSelectedValue = null;
            this.lcgDraftTypeID.ComboBoxShowDescription = false;
            this.lcgDraftTypeID.ComboBoxSorted = false;
            this.lcgDraftTypeID.ComboBoxTabIndex = 2;
            this.lcgDraftTypeID.ComboBoxText = "";
            this.lcgDraftTypeID.ComboBoxValueMember = "";
            this.lcgDraftTypeID.ComboBoxWidth = 220;
            this.lcgDraftTypeID.IsMandatory = true;
            this.lcgDraftTypeID.IsRequired = false;
            this.lcgDraftTypeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgDraftTypeID.LabelTabIndex = 0;
            this.lcgDraftTypeID.LabelText = "Account type:";
            this.lcgDraftTypeID.LabelWidth = 73;
            this.lcgDraftTypeID.Location = new System.Drawing.Point(8, 49);
            this.lcgDraftTypeID.Name = "lcgDraftTypeID";
            this.lcgDraftTypeID.SelectedValue = null;
            this.lcgDraftTypeID.Size = new System.Drawing.Size(220, 37);
            this.lcgDraftTypeID.TabIndex = 2;
            this.lcgDraftTypeID.ViewEnabled = false;
            //
            // lcgBankID
            //
            this.lcgBankID.AddBlankRow = true;
            this.lcgBankID.ComboBoxCausesValidation = true;
            this.lcgBankID.ComboBoxDataSource = null;
            this.lcgBankID.ComboBoxDescriptionMember = "";
            this.lcgBankID.ComboBoxDisplayMember = "";
            this.lcgBankID.ComboBoxEnabled = true;
            this.lcgBankID.ComboBoxItemHeight = 13;
            this.lcgBankID.ComboBoxMaxDropDownItems = 8;
            this.lcgBankID.ComboBoxMaxLength = 0;
            this.lcgBankID.ComboBoxSelectedIndex = -1;
            this.lcgBankID.ComboBoxSelectedItem = null;
            this.lcgBankID.ComboBoxSelectedText = "";
            this.lcgBankID.ComboBoxSelectedValue = null;
            this.lcgBankID.ComboBoxShowDescription = false;
            this.lcgBankID.ComboBoxSorted = false;
            this.lcgBankID.ComboBoxTabIndex = 2;
            this.lcgBankID.ComboBoxText = "";
            this.lcgBankID.ComboBoxValueMember = "";
            this.lcgBankID.ComboBoxWidth = 220;
            this.lcgBankID.IsMandatory = true;
            this.lcgBankID.IsRequired = false;
            this.lcgBankID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgBankID.LabelTabIndex = 0;
            this.lcgBankID.LabelText = "Bank's routing No.:";
            this.lcgBankID.LabelWidth = 97;
            this.lcgBankID.Location = new System.Drawing.Point(8, 88);
            this.lcgBankID.Name = "lcgBankID";
            this.lcgBankID.SelectedValue = null;
            this.lcgBankID.Size = new System.Drawing.Size(220, 37);
            this.lcgBankID.TabIndex = 3;
            this.lcgBankID.ViewEnabled = false;
            this.lcgBankID.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.lcgBankID.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            //
            // btnNewBankCode
            //
            this.btnNewBankCode.Location = new System.Drawing.Point(230, 103);
            this.btnNewBankCode.Name = "btnNewBankCode";
            this.btnNewBankCode.ParentElement = null;
            this.btnNewBankCode.SelectNextWhenDisabled = true;
            this.btnNewBankCode.Size = new System.Drawing.Size(20, 20);
            this.btnNewBankCode.TabIndex = 4;
            this.btnNewBankCode.TabStop = false;
            this.btnNewBankCode.Tag = "btnNewBankCode";
            this.btnNewBankCode.UseVisualStyleBackColor = false;
            this.btnNewBankCode.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnNewBankCode.Click += new System.EventHandler(this.btnNewBankCode_Click);
            //
            // ltgNameOnAccount
            //
            this.ltgNameOnAccount.LabelText = FWK.UI.ResourceHolder.GetString("lblNameOnAccount");
            this.ltgNameOnAccount.Location = new System.Drawing.Point(235, 48);
            this.ltgNameOnAccount.Name = "ltgNameOnAccount";
            this.ltgNameOnAccount.Size = new System.Drawing.Size(220, 37);
            this.ltgNameOnAccount.TabIndex = 5;
            this.ltgNameOnAccount.TextBoxMaxLength = 100;
            //
            // ltgDraftAccountNoString
            //
            this.ltgDraftAccountNoString.Activity = FWK.UI.UMSActivity.UIntf_00170_CustomerCheckingAccount;
            this.ltgDraftAccountNoString.DisplayText = "";
            this.ltgDraftAccountNoString.IsMandatory = true;
            this.ltgDraftAccountNoString.Location = new System.Drawing.Point(5, 125);
            this.ltgDraftAccountNoString.Name = "ltgDraftAccountNoString";
            this.ltgDraftAccountNoString.NonConcealedText = null;
            this.ltgDraftAccountNoString.PermissionRequiredForShowButton = FWK.UI.AccessPermission.AllAccess;
            this.ltgDraftAccountNoString.Size = new System.Drawing.Size(225, 40);
            this.ltgDraftAccountNoString.TabIndex = 5;
            this.ltgDraftAccountNoString.TimeToUnmask = 10000;
            //
            // btnConfigureRecurringPaymentToken
            //
            this.btnConfigureRecurringPaymentToken.ActivityForm = FWK.UI.UMSActivity.UIntf_00170_CustomerCheckingAccount;
            this.btnConfigureRecurringPaymentToken.Location = new System.Drawing.Point(8, 94);
            this.btnConfigureRecurringPaymentToken.MinPermission = FWK.UI.AccessPermission.FullAccess;
            this.btnConfigureRecurringPaymentToken.Name = "btnConfigureRecurringPaymentToken";
            this.btnConfigureRecurringPaymentToken.ParentElement = null;
            this.btnConfigureRecurringPaymentToken.Size = new System.Drawing.Size(125, 23);
            this.btnConfigureRecurringPaymentToken.TabIndex = 110;
            this.btnConfigureRecurringPaymentToken.Tag = "btnConfigure";
            this.btnConfigureRecurringPaymentToken.Text = "Configure";
            this.btnConfigureRecurringPaymentToken.Visible = false;
            this.btnConfigureRecurringPaymentToken.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnConfigureRecurringPaymentToken.Click += new System.EventHandler(this.btnConfigureRecurringPaymentToken_Click);
            //
            // ltgEnrollDate
            //
            this.ltgEnrollDate.LabelText = "Enrollment Date:";
            this.ltgEnrollDate.Location = new System.Drawing.Point(8, 120);
            this.ltgEnrollDate.Name = "ltgEnrollDate";
            this.ltgEnrollDate.Size = new System.Drawing.Size(121, 36);
            this.ltgEnrollDate.TabIndex = 100;
            this.ltgEnrollDate.TextBoxMaxLength = 18;
            this.ltgEnrollDate.TextBoxReadOnly = true;
            this.ltgEnrollDate.Visible = false;
            this.ltgEnrollDate.TextBoxCausesValidation = false;
            this.ltgEnrollDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            //
            // btnPrintRecurringCCPayment
            //
            this.btnPrintRecurringCCPayment.ActivityForm = FWK.UI.UMSActivity.UIntf_00170_CustomerCheckingAccount;
            this.btnPrintRecurringCCPayment.Location = new System.Drawing.Point(350, 204);
            this.btnPrintRecurringCCPayment.Name = "btnPrintRecurringCCPayment";
            this.btnPrintRecurringCCPayment.ParentElement = null;
            this.btnPrintRecurringCCPayment.Size = new System.Drawing.Size(125, 23);
            this.btnPrintRecurringCCPayment.TabIndex = 150;
            this.btnPrintRecurringCCPayment.Tag = "btnPrintRecurringCCPayment";
            this.btnPrintRecurringCCPayment.Text = "Credit Card Signup";
            this.btnPrintRecurringCCPayment.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnPrintRecurringCCPayment.Click += new System.EventHandler(this.btnPrintRecurringCCPayment_Click);
            this.btnPrintRecurringCCPayment.EnabledChanged += new System.EventHandler(this.CCPaymentEnabledChanged);
            //
            // btnPrintRecurringBankDraft
            //
            this.btnPrintRecurringBankDraft.ActivityForm = FWK.UI.UMSActivity.UIntf_00170_CustomerCheckingAccount;
            this.btnPrintRecurringBankDraft.Location = new System.Drawing.Point(350, 234);
            this.btnPrintRecurringBankDraft.Name = "btnPrintRecurringBankDraft";
            this.btnPrintRecurringBankDraft.ParentElement = null;
            this.btnPrintRecurringBankDraft.Size = new System.Drawing.Size(125, 23);
            this.btnPrintRecurringBankDraft.TabIndex = 151;
            this.btnPrintRecurringBankDraft.Tag = "btnPrintRecurringBankDraft";
            this.btnPrintRecurringBankDraft.Text = "Bank Draft Signup";
            this.btnPrintRecurringBankDraft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnPrintRecurringBankDraft.Click += new System.EventHandler(this.btnPrintRecurringBankDraft_Click);
            this.btnPrintRecurringBankDraft.EnabledChanged += new System.EventHandler(this.BankDraftEnabledChanged);
            //
            // tpgCustCodes
            //
            this.tpgCustCodes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustCodes.Location = new System.Drawing.Point(4, 25);
            this.tpgCustCodes.Name = "tpgCustCodes";
            this.tpgCustCodes.Size = new System.Drawing.Size(528, 272);
            this.tpgCustCodes.TabIndex = 80;
            this.tpgCustCodes.Tag = "tpgCustCodes";
            this.tpgCustCodes.Text = "Customer codes";
            this.tpgCustCodes.Controls.Add(this.grdCustomerUDC);

            //
            // grdCustomerUDC
            //
            this.grdCustomerUDC.AddBtnTag = "NordabexAddBtn";
            this.grdCustomerUDC.AddBtnText = "";
            this.grdCustomerUDC.AddBtnVisible = false;
            this.grdCustomerUDC.AllowNavigation = true;
            this.grdCustomerUDC.DataMember = "";
            this.grdCustomerUDC.DataSource = null;
            this.grdCustomerUDC.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdCustomerUDC.DeleteBtnText = "";
            this.grdCustomerUDC.DeleteBtnVisible = false;
            this.grdCustomerUDC.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdCustomerUDC.DeleteTitleID = 49;
            this.grdCustomerUDC.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdCustomerUDC.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdCustomerUDC.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdCustomerUDC.EditBtnTag = "NordabexEditBtn";
            this.grdCustomerUDC.EditBtnText = "";
            this.grdCustomerUDC.EditBtnVisible = false;
            this.grdCustomerUDC.EnableAddBtn = true;
            this.grdCustomerUDC.EnableDeleteBtn = true;
            this.grdCustomerUDC.EnableEditBtn = true;
            this.grdCustomerUDC.EnableMultipleSelection = true;
            this.grdCustomerUDC.FlatMode = false;
            this.grdCustomerUDC.FormId = 25;
            this.grdCustomerUDC.GridSize = new System.Drawing.Size(518, 225);
            this.grdCustomerUDC.HeaderKey = "CustomerControlPanel.grdCustomerUDC";
            this.grdCustomerUDC.HeaderTextID = 0;
            this.grdCustomerUDC.IsColumnResized = false;
            this.grdCustomerUDC.Location = new System.Drawing.Point(5, 5);
            this.grdCustomerUDC.MessageID = 132;
            this.grdCustomerUDC.Name = "grdCustomerUDC";
            this.grdCustomerUDC.ParentElement = null;
            this.grdCustomerUDC.Position = -1;
            this.grdCustomerUDC.PrimaryKey = "CustomerUDCID";
            this.grdCustomerUDC.ReadOnly = true;
            this.grdCustomerUDC.SelectionMode = FWK.UI.GridSelectionMode.ByMultipleRows;
            this.grdCustomerUDC.Size = new System.Drawing.Size(518, 255);
            this.grdCustomerUDC.TabIndex = 240;
            this.grdCustomerUDC.TableName = "CustomerUDC";
            this.grdCustomerUDC.TriBtnLocation = new System.Drawing.Point(394, 225);
            this.grdCustomerUDC.TriButtonAlignment = FWK.UI.ButtonAlignment.Left;
            this.grdCustomerUDC.WillNotifyStateChange = false;
            this.grdCustomerUDC.AddClick += new FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdCustomerUDC_AddClick);
            this.grdCustomerUDC.EditClick += new FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdCustomerUDC_EditClick);
            this.grdCustomerUDC.DeleteClick += new FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdCustomerUDC_DeleteClick);
            this.grdCustomerUDC.TableName = "CustomerUDC";
            this.grdCustomerUDC.PrimaryKey = "CustomerUDCID";
            this.grdCustomerUDC.DeleteTitleID = 49;
            this.grdCustomerUDC.AddBtnVisible = true;
            this.grdCustomerUDC.DeleteBtnVisible = true;
            this.grdCustomerUDC.EditBtnVisible = true;
            ACPResizeUtils.CreateTableLayoutForDataGrid(this.grdCustomerUDC);
            //
            // tpgCustDocuments
            //
            this.tpgCustDocuments.Activity = FWK.UI.UMSActivity.UIntf_00260_CustomerDocuments;
            this.tpgCustDocuments.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustDocuments.Location = new System.Drawing.Point(4, 25);
            this.tpgCustDocuments.MinPermission = FWK.UI.AccessPermission.ReadOnly;
            this.tpgCustDocuments.Name = "tpgCustDocuments";
            this.tpgCustDocuments.Size = new System.Drawing.Size(528, 272);
            this.tpgCustDocuments.TabIndex = 82;
            this.tpgCustDocuments.Tag = "tpgCustomerDocuments";
            this.tpgCustDocuments.Text = "Documents";
            this.tpgCustDocuments.Controls.Add(this.grdCustomerDocuments.DocumentsGridGroup);
            //
            // _documentsProviderControlPanel
            //
            this._documentsProviderControlPanel.Name = "CustomerControlDocumentsProviderControl";
            this.grdCustomerDocuments.ActivityID = 260;
            this.grdCustomerDocuments.CustomerID = 0;
            this.grdCustomerDocuments.DataSource = null;
            this.grdCustomerDocuments.FormID = 0;
            this.grdCustomerDocuments.Location = new System.Drawing.Point(0, 0);
            this.grdCustomerDocuments.Name = "grdCustomerDocuments";
            this.grdCustomerDocuments.Padding = new System.Windows.Forms.Padding(5);
            this.grdCustomerDocuments.Size = new System.Drawing.Size(528, 272);
            this.grdCustomerDocuments.TabIndex = 0;
            this.grdCustomerDocuments.TitleLabelName = "grdNoteAttachments";
            this.grdCustomerDocuments.TitleLabelVisible = false;
            this.grdCustomerDocuments.Dock = DockStyle.Fill;
            this.grdCustomerDocuments.DocumentsGridGroup.HeaderKey = "CustomerControlPanel.grdCustomerDocuments";
            ACPResizeUtils.CreateTableLayoutForDataGrid(this.grdCustomerDocuments.DocumentsGridGroup, new[] { this._documentsProviderControlPanel });
            //
            // tpgDeferredCharges
            //
            this.tpgDeferredCharges.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgDeferredCharges.Controls.Add(this.ctlDeferredCharges);
            this.tpgDeferredCharges.Location = new System.Drawing.Point(4, 25);
            this.tpgDeferredCharges.Name = "tpgDeferredCharges";
            this.tpgDeferredCharges.Size = new System.Drawing.Size(528, 272);
            this.tpgDeferredCharges.TabIndex = 83;
            this.tpgDeferredCharges.Tag = "tpgDeferredCharges";
            this.tpgDeferredCharges.Text = "Deferred Charges";
            this.tpgDeferredCharges.AutoSize = true;
            //
            // ctlDeferredCharges
            //
            this.ctlDeferredCharges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlDeferredCharges.Location = new System.Drawing.Point(0, 0);
            this.ctlDeferredCharges.Name = "ctlDeferredCharges";
            this.ctlDeferredCharges.Size = new System.Drawing.Size(528, 272);
            this.ctlDeferredCharges.TabIndex = 0;
            this.ctlDeferredCharges.Child = null;
            //
            // tabCustomFields
            //
            this.tabCustomFields.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabCustomFields.Controls.Add(this.ctlCustomFields);
            this.tabCustomFields.Location = new System.Drawing.Point(4, 25);
            this.tabCustomFields.Name = "tabCustomFields";
            this.tabCustomFields.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustomFields.Size = new System.Drawing.Size(528, 272);
            this.tabCustomFields.TabIndex = 84;
            this.tabCustomFields.Text = "Custom Fields";
            this.tabCustomFields.AutoSize = true;
            //
            // ctlCustomFields
            //
            this.ctlCustomFields.Dock = DockStyle.Fill;
            this.ctlCustomFields.Location = new System.Drawing.Point(3, 3);
            this.ctlCustomFields.Name = "ctlCustomFields";
            this.ctlCustomFields.Size = new System.Drawing.Size(522, 266);
            this.ctlCustomFields.TabIndex = 0;
            this.ctlCustomFields.Child = null;
            //
            // ltgCBSWCustID
            //
            this.ltgCBSWCustID.LabelText = "Alt Customer ID:";
            this.ltgCBSWCustID.Location = new System.Drawing.Point(8, 54);
            this.ltgCBSWCustID.Name = "ltgCBSWCustID";
            this.ltgCBSWCustID.Size = new System.Drawing.Size(113, 36);
            this.ltgCBSWCustID.TabIndex = 35;
            this.ltgCBSWCustID.TextBoxMaxLength = 50;
            //
            // chkIsBankrupt
            //
            this.chkIsBankrupt.AutoSize = true;
            this.chkIsBankrupt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsBankrupt.Location = new System.Drawing.Point(833, 54);
            this.chkIsBankrupt.Name = "chkIsBankrupt";
            this.chkIsBankrupt.Size = new System.Drawing.Size(75, 18);
            this.chkIsBankrupt.TabIndex = 50;
            this.chkIsBankrupt.Tag = "chkIsBankrupt";
            this.chkIsBankrupt.Text = "Bankrupt";
            this.chkIsBankrupt.UseVisualStyleBackColor = true;
            //
            // chkIsPublic
            //
            this.chkIsPublic.AutoSize = true;
            this.chkIsPublic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsPublic.Location = new System.Drawing.Point(759, 75);
            this.chkIsPublic.Name = "chkIsPublic";
            this.chkIsPublic.Size = new System.Drawing.Size(61, 18);
            this.chkIsPublic.TabIndex = 55;
            this.chkIsPublic.Tag = "chkIsPublic";
            this.chkIsPublic.Text = "Public";
            this.chkIsPublic.UseVisualStyleBackColor = true;
            //
            // chkIsActive
            //
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(759, 54);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 45;
            this.chkIsActive.Tag = "chkActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = true;
            //
            // ltgSpousename
            //
            this.ltgSpousename.LabelText = "Spouse:";
            this.ltgSpousename.Location = new System.Drawing.Point(731, 11);
            this.ltgSpousename.Name = "ltgSpousename";
            this.ltgSpousename.Size = new System.Drawing.Size(185, 36);
            this.ltgSpousename.TabIndex = 30;
            this.ltgSpousename.TextBoxMaxLength = 50;
            //
            // pnlBudgetBill
            //
            this.pnlBudgetBill.Controls.Add(this.lblIsBudgetBill);
            this.pnlBudgetBill.Location = new System.Drawing.Point(679, 75);
            this.pnlBudgetBill.Name = "pnlBudgetBill";
            this.pnlBudgetBill.Size = new System.Drawing.Size(75, 17);
            this.pnlBudgetBill.TabIndex = 5;
            //
            // lblIsBudgetBill
            //
            this.lblIsBudgetBill.IsLabelFromResource = false;
            this.lblIsBudgetBill.IsValueFromResource = false;
            this.lblIsBudgetBill.Location = new System.Drawing.Point(0, 0);
            this.lblIsBudgetBill.Name = "lblIsBudgetBill";
            this.lblIsBudgetBill.Size = new System.Drawing.Size(0071, 13);
            this.lblIsBudgetBill.TabIndex = 7;
            this.lblIsBudgetBill.Tag = "lblIsBudgetBill";
            this.lblIsBudgetBill.Text = "Budget Billing";
            this.lblIsBudgetBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblDateStatusAssigned
            //
            this.lblDateStatusAssigned.IsLabelFromResource = false;
            this.lblDateStatusAssigned.IsValueFromResource = false;
            this.lblDateStatusAssigned.Location = new System.Drawing.Point(269, 73);
            this.lblDateStatusAssigned.Name = "lblDateStatusAssigned";
            this.lblDateStatusAssigned.Size = new System.Drawing.Size(112, 13);
            this.lblDateStatusAssigned.TabIndex = 11;
            this.lblDateStatusAssigned.Tag = "lblDateStatusAssigned";
            this.lblDateStatusAssigned.Text = "Date Status Assigned:";
            this.lblDateStatusAssigned.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblDateStatusAssigned2
            //
            this.lblDateStatusAssigned2.IsLabelFromResource = false;
            this.lblDateStatusAssigned2.IsValueFromResource = false;
            this.lblDateStatusAssigned2.Location = new System.Drawing.Point(379, 73);
            this.lblDateStatusAssigned2.Name = "lblDateStatusAssigned2";
            this.lblDateStatusAssigned2.Size = new System.Drawing.Size(0, 13);
            this.lblDateStatusAssigned2.TabIndex = 11;
            this.lblDateStatusAssigned2.Tag = "lblDateStatusAssigned";
            this.lblDateStatusAssigned2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lcgPersonSfx
            //
            this.lcgPersonSfx.AddBlankRow = true;
            this.lcgPersonSfx.ComboBoxCausesValidation = false;
            this.lcgPersonSfx.ComboBoxDataSource = null;
            this.lcgPersonSfx.ComboBoxDescriptionMember = "";
            this.lcgPersonSfx.ComboBoxDisplayMember = "";
            this.lcgPersonSfx.ComboBoxEnabled = true;
            this.lcgPersonSfx.ComboBoxItemHeight = 13;
            this.lcgPersonSfx.ComboBoxMaxDropDownItems = 8;
            this.lcgPersonSfx.ComboBoxMaxLength = 6;
            this.lcgPersonSfx.ComboBoxSelectedIndex = -1;
            this.lcgPersonSfx.ComboBoxSelectedItem = null;
            this.lcgPersonSfx.ComboBoxSelectedText = "";
            this.lcgPersonSfx.ComboBoxSelectedValue = null;
            this.lcgPersonSfx.ComboBoxShowDescription = false;
            this.lcgPersonSfx.ComboBoxSorted = false;
            this.lcgPersonSfx.ComboBoxTabIndex = 2;
            this.lcgPersonSfx.ComboBoxText = "";
            this.lcgPersonSfx.ComboBoxValueMember = "";
            this.lcgPersonSfx.ComboBoxWidth = 60;
            this.lcgPersonSfx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.lcgPersonSfx.IsRequired = false;
            this.lcgPersonSfx.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPersonSfx.LabelTabIndex = 0;
            this.lcgPersonSfx.LabelText = "Suffix:";
            this.lcgPersonSfx.LabelWidth = 36;
            this.lcgPersonSfx.Location = new System.Drawing.Point(666, 10);
            this.lcgPersonSfx.Name = "lcgPersonSfx";
            this.lcgPersonSfx.SelectedValue = null;
            this.lcgPersonSfx.Size = new System.Drawing.Size(60, 37);
            this.lcgPersonSfx.TabIndex = 25;
            this.lcgPersonSfx.Tag = "lcgSuffix";
            this.lcgPersonSfx.ViewEnabled = false;
            //
            // ltgPersonMName
            //
            this.ltgPersonMName.LabelText = "Middle:";
            this.ltgPersonMName.Location = new System.Drawing.Point(376, 11);
            this.ltgPersonMName.Name = "ltgPersonMName";
            this.ltgPersonMName.Size = new System.Drawing.Size(100, 36);
            this.ltgPersonMName.TabIndex = 15;
            this.ltgPersonMName.Tag = "ltgUserMI";
            this.ltgPersonMName.TextBoxMaxLength = 20;
            //
            // lcgCustomerTypeID
            //
            this.lcgCustomerTypeID.AddBlankRow = false;
            this.lcgCustomerTypeID.ComboBoxCausesValidation = true;
            this.lcgCustomerTypeID.ComboBoxDataSource = null;
            this.lcgCustomerTypeID.ComboBoxDescriptionMember = "";
            this.lcgCustomerTypeID.ComboBoxDisplayMember = "";
            this.lcgCustomerTypeID.ComboBoxEnabled = true;
            this.lcgCustomerTypeID.ComboBoxItemHeight = 13;
            this.lcgCustomerTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgCustomerTypeID.ComboBoxMaxLength = 0;
            this.lcgCustomerTypeID.ComboBoxSelectedIndex = -1;
            this.lcgCustomerTypeID.ComboBoxSelectedItem = null;
            this.lcgCustomerTypeID.ComboBoxSelectedText = "";
            this.lcgCustomerTypeID.ComboBoxSelectedValue = null;
            this.lcgCustomerTypeID.ComboBoxShowDescription = false;
            this.lcgCustomerTypeID.ComboBoxSorted = false;
            this.lcgCustomerTypeID.ComboBoxTabIndex = 2;
            this.lcgCustomerTypeID.ComboBoxText = "";
            this.lcgCustomerTypeID.ComboBoxValueMember = "";
            this.lcgCustomerTypeID.ComboBoxWidth = 113;
            this.lcgCustomerTypeID.IsRequired = false;
            this.lcgCustomerTypeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCustomerTypeID.LabelTabIndex = 0;
            this.lcgCustomerTypeID.LabelText = "Customer type:";
            this.lcgCustomerTypeID.LabelWidth = 77;
            this.lcgCustomerTypeID.Location = new System.Drawing.Point(8, 10);
            this.lcgCustomerTypeID.Name = "lcgCustomerTypeID";
            this.lcgCustomerTypeID.SelectedValue = null;
            this.lcgCustomerTypeID.Size = new System.Drawing.Size(113, 37);
            this.lcgCustomerTypeID.TabIndex = 0;
            this.lcgCustomerTypeID.ViewEnabled = false;
            this.lcgCustomerTypeID.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCustomerType_ComboBoxSelectedIndexChanged);
            //
            // ltgPersonFName
            //
            this.ltgPersonFName.IsMandatory = true;
            this.ltgPersonFName.LabelText = "First name:";
            this.ltgPersonFName.Location = new System.Drawing.Point(191, 11);
            this.ltgPersonFName.Name = "ltgPersonFName";
            this.ltgPersonFName.Size = new System.Drawing.Size(180, 36);
            this.ltgPersonFName.TabIndex = 10;
            this.ltgPersonFName.TextBoxMaxLength = 50;
            //
            // lcgTitleID
            //
            this.lcgTitleID.AddBlankRow = true;
            this.lcgTitleID.ComboBoxCausesValidation = true;
            this.lcgTitleID.ComboBoxDataSource = null;
            this.lcgTitleID.ComboBoxDescriptionMember = "";
            this.lcgTitleID.ComboBoxDisplayMember = "";
            this.lcgTitleID.ComboBoxEnabled = true;
            this.lcgTitleID.ComboBoxItemHeight = 13;
            this.lcgTitleID.ComboBoxMaxDropDownItems = 8;
            this.lcgTitleID.ComboBoxMaxLength = 0;
            this.lcgTitleID.ComboBoxSelectedIndex = -1;
            this.lcgTitleID.ComboBoxSelectedItem = null;
            this.lcgTitleID.ComboBoxSelectedText = "";
            this.lcgTitleID.ComboBoxSelectedValue = null;
            this.lcgTitleID.ComboBoxShowDescription = false;
            this.lcgTitleID.ComboBoxSorted = false;
            this.lcgTitleID.ComboBoxTabIndex = 2;
            this.lcgTitleID.ComboBoxText = "";
            this.lcgTitleID.ComboBoxValueMember = "";
            this.lcgTitleID.ComboBoxWidth = 60;
            this.lcgTitleID.IsRequired = false;
            this.lcgTitleID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgTitleID.LabelTabIndex = 0;
            this.lcgTitleID.LabelText = "Title:";
            this.lcgTitleID.LabelWidth = 30;
            this.lcgTitleID.Location = new System.Drawing.Point(126, 10);
            this.lcgTitleID.Name = "lcgTitleID";
            this.lcgTitleID.SelectedValue = null;
            this.lcgTitleID.Size = new System.Drawing.Size(60, 37);
            this.lcgTitleID.TabIndex = 5;
            this.lcgTitleID.ViewEnabled = false;
            //
            // ltgPersonLName
            //
            this.ltgPersonLName.IsMandatory = true;
            this.ltgPersonLName.LabelText = "Last:";
            this.ltgPersonLName.Location = new System.Drawing.Point(481, 11);
            this.ltgPersonLName.Name = "ltgPersonLName";
            this.ltgPersonLName.Size = new System.Drawing.Size(180, 36);
            this.ltgPersonLName.TabIndex = 20;
            this.ltgPersonLName.TextBoxMaxLength = 50;
            //
            // chkNoPayments
            //
            this.chkNoPayments.AutoSize = true;
            this.chkNoPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoPayments.Location = new System.Drawing.Point(578, 54);
            this.chkNoPayments.Name = "chkNoPayments";
            this.chkNoPayments.Size = new System.Drawing.Size(173, 18);
            this.chkNoPayments.TabIndex = 451;
            this.chkNoPayments.Tag = "chkNoPayments";
            this.chkNoPayments.Text = "Do Not Accept Any Payments";
            this.chkNoPayments.UseVisualStyleBackColor = false;
            this.chkNoPayments.CheckedChanged += new System.EventHandler(this.chkNoPayments_CheckedChanged);
            //
            // btnDisallowedPayMethods
            //
            this.btnDisallowedPayMethods.Location = new System.Drawing.Point(578, 75);
            this.btnDisallowedPayMethods.Name = "btnDisallowedPayMethods";
            this.btnDisallowedPayMethods.ParentElement = null;
            this.btnDisallowedPayMethods.Size = new System.Drawing.Size(150, 23);
            this.btnDisallowedPayMethods.TabIndex = 22;
            this.btnDisallowedPayMethods.Text = "Disallowed Pay Methods";
            this.btnDisallowedPayMethods.UseVisualStyleBackColor = true;
            this.btnDisallowedPayMethods.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnDisallowedPayMethods.Click += new System.EventHandler(this.btnDisallowedPayMethods_Click);
            this.btnDisallowedPayMethods.AutoSize = true;
            this.btnDisallowedPayMethods.Anchor = AnchorStyles.None;


        this._dateAssignedPanel.AddColumnStyles(1);
        this._dateAssignedPanel.AddRowStyles(2);
        this._dateAssignedPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblDateStatusAssigned, lblDateStatusAssigned2 });

            // customer Address Tab
            _customerAddressTabPanel = new AddressTabControl(lcgAdrsTypeID, lcgStateID, lcgCountryID, lcgCountyID, chkIsPrimary, ltgCareOf, ltgCustomerAdrs1, ltgCustomerCity, ltgZIPCode, ltgGeoCode, ltgEmailAdrs, txtCustomerAdrs2, txtCustomerAdrs3, txtCustomerAdrs4, btnCustStateLookup, btnCustCntryLookup, imgGeoCode, btnLaunchMailClient, btnSetupCommunicationPref, lblPhoneNos, lstPhoneNos, tbgCustomerPhone);
            //
            // tpgCustAddress
            //
            this.tpgCustAddress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustAddress.Location = new System.Drawing.Point(4, 22);
            this.tpgCustAddress.Name = "tpgCustAddress";
            this.tpgCustAddress.Size = new System.Drawing.Size(528, 275);
            this.tpgCustAddress.TabIndex = 80;
            this.tpgCustAddress.Tag = "cbiAddress";
            this.tpgCustAddress.Text = "Address";
            this.tpgCustAddress.ContextMenuStrip = this.cntxCustAddress;
            this.tpgCustAddress.Controls.Add(this._customerAddressTabPanel);



            // customer personal info tabPage
            _customerPersonalInfoTabPanel = new PersonalInfoTabControl(ltgPersonDLNoString, lcgPersonDLStateID, ltgPersonSSNString, ldpPersonDOB, ltgBusinessTaxNoString, btnResetLogin);

            //
            // tpgCustPersonalInfo
            //
            this.tpgCustPersonalInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustPersonalInfo.Location = new System.Drawing.Point(4, 25);
            this.tpgCustPersonalInfo.Name = "tpgCustPersonalInfo";
            this.tpgCustPersonalInfo.Size = new System.Drawing.Size(528, 272);
            this.tpgCustPersonalInfo.TabIndex = 81;
            this.tpgCustPersonalInfo.Tag = "tpgPersonalInfo";
            this.tpgCustPersonalInfo.Text = "Personal info";
            this.tpgCustPersonalInfo.Controls.Add(this._customerPersonalInfoTabPanel);
            // autopayment tab
            _customerAutoPaymentTabPanel = new AutoPaymentTabControl(ltgMaxAmt, ltgEnrollDate, chkIncludeCreditBalCust, chkWillPrenotify, lcgPayMethodID, lcgRecurringPayOptionID, lcgDraftTypeID, lcgBankID, ltgNameOnAccount, btnNewBankCode, ltgDraftAccountNoString, btnConfigureRecurringPaymentToken, btnPrintRecurringCCPayment, btnPrintRecurringBankDraft);
            //
            // tpgCustAutoPayment
            //
            this.tpgCustAutoPayment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCustAutoPayment.Location = new System.Drawing.Point(4, 25);
            this.tpgCustAutoPayment.Name = "tpgCustAutoPayment";
            this.tpgCustAutoPayment.Size = new System.Drawing.Size(528, 272);
            this.tpgCustAutoPayment.TabIndex = 80;
            this.tpgCustAutoPayment.Tag = "tpgAutoPay";
            this.tpgCustAutoPayment.Text = "Auto payment";
            this.tpgCustAutoPayment.Controls.Add(this._customerAutoPaymentTabPanel);



            // customerInfo
            this.tabCustomerInfo.Controls.Add(this.tpgCustAddress);
            this.tabCustomerInfo.Controls.Add(this.tpgCustPersonalInfo);
            this.tabCustomerInfo.Controls.Add(this.tpgCustAutoPayment);
            this.tabCustomerInfo.Controls.Add(this.tpgCustCodes);
            this.tabCustomerInfo.Controls.Add(this.tpgCustDocuments);
            this.tabCustomerInfo.Controls.Add(this.tpgDeferredCharges);
            this.tabCustomerInfo.Controls.Add(this.tabCustomFields);
            this.tabCustomerInfo.Location = new System.Drawing.Point(8, 95);
            this.tabCustomerInfo.Name = "tabCustomerInfo";
            this.tabCustomerInfo.SelectedIndex = 0;
            this.tabCustomerInfo.TabIndex = 400;
            this.tabCustomerInfo.AutoSize = true;
            this.tabCustomerInfo.Dock = System.Windows.Forms.DockStyle.Fill;

            _customerInfoPanel = new CustomerInfoControl(lcgCustomerTypeID, lcgTitleID, ltgPersonFName, ltgPersonMName, ltgPersonLName, lcgPersonSfx, ltgSpousename, ltgBusinessName, ltgCBSWCustID, lcgAccountStatusID, this._dateAssignedPanel, btnDisallowedPayMethods, chkIsActive, chkIsPublic, chkIsBankrupt, chkNoPayments);


            this._messageCenterPanel.AddColumnStyles(1);
            this._messageCenterPanel.AddRowStyles(new float[] { 60, 40 });
            this._messageCenterPanel.Controls.AddRange(new Control[] { grdAccountMessages, grdAccountNotes });
            _mainPanel = Client.Common.Utils.ControlPanel.ACPResizeUtils.CreateCustomerOwnerTabPanel(_customerInfoPanel, tabCustomerInfo, grpMessageCenter, "CustomerControl");

            this.Name = "CustomerControl";
            this.Controls.Add(_mainPanel);
            this.grpMessageCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAccountNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccountMessages)).EndInit();
            this.tabCustomerInfo.ResumeLayout(false);
            this.tpgCustAddress.ResumeLayout(false);
            this.tpgCustPersonalInfo.ResumeLayout(false);
            this.tpgCustAutoPayment.ResumeLayout(false);
            this.tpgCustCodes.ResumeLayout(false);
            this.tpgCustDocuments.ResumeLayout(false);
            this.tpgDeferredCharges.ResumeLayout(false);
            this.tabCustomFields.ResumeLayout(false);
            this.pnlBudgetBill.ResumeLayout(false);
            this.cntxCustAddress.ResumeLayout(false);
            this._dateAssignedPanel.ResumeLayout(false);
            this._messageCenterPanel.ResumeLayout(false);
            this._customerCodesTabPanel.ResumeLayout(false);
            this._documentsTabPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
