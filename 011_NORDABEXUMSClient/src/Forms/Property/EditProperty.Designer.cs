using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using NORDABEX.UMS.FWK;
using NORDABEX.UMS.AMS;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.PaymentServicesDashboard;
using Nordabex.Providers.Payments.Core;
using Nordabex.Ums.Client.ServiceProvider;


using Newtonsoft.Json;
using Nordabex.Providers.Payments.LormeRex;


namespace NORDABEX.UMS.Client.Forms.Property
{
	public partial class EditProperty : NordabexBaseEditForm
    {
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProperty));
            this.tabProperty = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgProperty = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpPropDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkDoNotAcceptPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnCountryLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.imgprePropertyLogo = new NORDABEX.UMS.FWK.UI.NordabexImagePreview();
            this.ltgPropertyCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnStateLkUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgPropertyName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtAddress2 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.txtAddress1 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgZip = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgStreetName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpPropertySettings = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsOverrideEbill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgFaxNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgOnlineFinalBillFee = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgContactName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgEmail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsBillOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgPhoneNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBillingURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsRequireApproval = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpPropertyStmtDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgEBillPasswordTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgEBillTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpgRoutes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpRoutesAssociation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.tbtnAssociateRoutes = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.lstRoutes = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpCodeAssociation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgCodeType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grdAssocCommunityCodes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgServices = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpServiceDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblServiceDetailRates = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblServiceRateOverrides = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdServiceRateOverrides = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.tbtnServiceRates = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.lstRates = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpServiceSelection = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdServiceSel = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgTransactionDetail = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFiscalPeriods = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdFiscalPeriods = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpPreferredDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnPreferredDateLkUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdPreferredDates = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.grpCommunityDefinedFeeDistribution = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnEdit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdFeeDistribution = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.chkIsOverrideFeeDistribution = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpPayoffOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpDepositOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.depositOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.ltgMaxDepositHoldingPerCustomer = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.btnDefine = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkIsOverridePayoff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this._PaymentOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._MiscPaymentOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.ltgCashOnlyAfterDisconnects = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.btnConfigureACH = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ltgCashOnlyAfter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.grpPaymentGateways = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._PaymentGatewayLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgECheckGateway = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCreditCardGateway = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRelayClientCredentials = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpEndorsements = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._EndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._CheckEndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.btnAddCheckEndorsement = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.lcgCheckEndorsements = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this._PaymentStubEndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgPaymentStubEndorsements = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnAddPaymentStubEndorsement = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.grpInterface = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._InterfaceLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgInterface = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lblMustSave = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.btnSetupInterface = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnExportTransactions = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpgExportDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpExportDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgExportTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgNotificationURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNotificationEmail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgExPassword = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPMGSiteID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgPMCURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnTranCodes = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgExportDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.chkIsNewCustomerEBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnBillingInfo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnBillingHistory = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnVariances = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpTransactionCode = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabProperty.SuspendLayout();
            this.tpgProperty.SuspendLayout();
            this.grpPropDetails.SuspendLayout();
            this.grpPropertySettings.SuspendLayout();
            this.tpgRoutes.SuspendLayout();
            this.grpRoutesAssociation.SuspendLayout();
            this.grpCodeAssociation.SuspendLayout();
            this.tpgServices.SuspendLayout();
            this.grpServiceDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceRateOverrides)).BeginInit();
            this.grpServiceSelection.SuspendLayout();
            this.tpgTransactionDetail.SuspendLayout();
            this.grpFiscalPeriods.SuspendLayout();
            this.grpPreferredDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreferredDates)).BeginInit();
            this.grpCommunityDefinedFeeDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFeeDistribution)).BeginInit();
            this.grpPayoffOrder.SuspendLayout();
            this.depositOptionsLayout.SuspendLayout();
            this.grpDepositOptions.SuspendLayout();
            this.tpgOptions.SuspendLayout();
            this._PaymentOptionsLayout.SuspendLayout();
            this._MiscPaymentOptionsLayout.SuspendLayout();
            this.ltgCashOnlyAfterDisconnects.SuspendLayout();
            this.btnConfigureACH.SuspendLayout();
            this.grpPaymentGateways.SuspendLayout();
            this._PaymentGatewayLayout.SuspendLayout();
            this.grpEndorsements.SuspendLayout();
            this._EndorsementsLayout.SuspendLayout();
            this._CheckEndorsementsLayout.SuspendLayout();
            this._PaymentStubEndorsementsLayout.SuspendLayout();
            this.grpInterface.SuspendLayout();
            this._InterfaceLayout.SuspendLayout();
            this.tpgExportDetails.SuspendLayout();
            this.grpExportDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(461, 600);
            this.ocgOKCancel.TabIndex = 200;
            // 
            // tabProperty
            // 
            this.tabProperty.Controls.Add(this.tpgProperty);
            this.tabProperty.Controls.Add(this.tpgRoutes);
            this.tabProperty.Controls.Add(this.tpgServices);
            this.tabProperty.Controls.Add(this.tpgTransactionDetail);
            this.tabProperty.Controls.Add(this.tpgOptions);
            this.tabProperty.Controls.Add(this.tpgExportDetails);
            this.tabProperty.Location = new System.Drawing.Point(10, 10);
            this.tabProperty.Name = "tabProperty";
            this.tabProperty.SelectedIndex = 0;
            this.tabProperty.Size = new System.Drawing.Size(593, 569);
            this.tabProperty.TabIndex = 0;
            // 
            // tpgProperty
            // 
            this.tpgProperty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgProperty.Controls.Add(this.grpPropDetails);
            this.tpgProperty.Controls.Add(this.grpPropertySettings);
            this.tpgProperty.Location = new System.Drawing.Point(4, 22);
            this.tpgProperty.Name = "tpgProperty";
            this.tpgProperty.Size = new System.Drawing.Size(585, 543);
            this.tpgProperty.TabIndex = 0;
            this.tpgProperty.Tag = "tpgProperty";
            this.tpgProperty.Text = "Property Details";
            // 
            // grpPropDetails
            // 
            this.grpPropDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPropDetails.Controls.Add(this.chkDoNotAcceptPayments);
            this.grpPropDetails.Controls.Add(this.btnCountryLookUp);
            this.grpPropDetails.Controls.Add(this.imgprePropertyLogo);
            this.grpPropDetails.Controls.Add(this.ltgPropertyCode);
            this.grpPropDetails.Controls.Add(this.lcgCountyID);
            this.grpPropDetails.Controls.Add(this.btnStateLkUp);
            this.grpPropDetails.Controls.Add(this.ltgPropertyName);
            this.grpPropDetails.Controls.Add(this.txtAddress2);
            this.grpPropDetails.Controls.Add(this.txtAddress1);
            this.grpPropDetails.Controls.Add(this.chkIsActive);
            this.grpPropDetails.Controls.Add(this.ltgZip);
            this.grpPropDetails.Controls.Add(this.lcgCountryID);
            this.grpPropDetails.Controls.Add(this.ltgStreetName);
            this.grpPropDetails.Controls.Add(this.ltgCity);
            this.grpPropDetails.Controls.Add(this.lcgStateID);
            this.grpPropDetails.Location = new System.Drawing.Point(10, 20);
            this.grpPropDetails.Name = "grpPropDetails";
            this.grpPropDetails.Size = new System.Drawing.Size(564, 296);
            this.grpPropDetails.TabIndex = 10;
            this.grpPropDetails.TabStop = false;
            // 
            // chkDoNotAcceptPayments
            // 
            this.chkDoNotAcceptPayments.AutoSize = true;
            this.chkDoNotAcceptPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoNotAcceptPayments.Location = new System.Drawing.Point(320, 38);
            this.chkDoNotAcceptPayments.Name = "chkDoNotAcceptPayments";
            this.chkDoNotAcceptPayments.Size = new System.Drawing.Size(152, 18);
            this.chkDoNotAcceptPayments.TabIndex = 261;
            this.chkDoNotAcceptPayments.Tag = "chkDoNotAcceptPayments";
            this.chkDoNotAcceptPayments.Text = "Do Not Accept Payments";
            this.chkDoNotAcceptPayments.UseVisualStyleBackColor = false;
            // 
            // btnCountryLookUp
            // 
            this.btnCountryLookUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnCountryLookUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnCountryLookUp.Location = new System.Drawing.Point(82, 219);
            this.btnCountryLookUp.Name = "btnCountryLookUp";
            this.btnCountryLookUp.ParentElement = null;
            this.btnCountryLookUp.Size = new System.Drawing.Size(20, 20);
            this.btnCountryLookUp.TabIndex = 95;
            this.btnCountryLookUp.TabStop = false;
            this.btnCountryLookUp.Tag = "btnLookUp";
            this.btnCountryLookUp.Text = "...";
            this.btnCountryLookUp.UseVisualStyleBackColor = false;
            this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
            // 
            // imgprePropertyLogo
            // 
            this.imgprePropertyLogo.BrowseButtonHeight = 23;
            this.imgprePropertyLogo.BrowseButtonLocationX = 160;
            this.imgprePropertyLogo.BrowseButtonLocationY = 16;
            this.imgprePropertyLogo.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.imgprePropertyLogo.BrowseButtonTag = "btnBrowse";
            this.imgprePropertyLogo.BrowseButtonText = "Browse";
            this.imgprePropertyLogo.FileDialogLocation = new System.Drawing.Point(0, 184);
            this.imgprePropertyLogo.FileFilter = "JPEG Files|*.jpg|GIF Files|*.gif|Bitmap Files|*.bmp";
            this.imgprePropertyLogo.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Load;
            this.imgprePropertyLogo.FileName = "";
            this.imgprePropertyLogo.HeaderLabelTag = "ofdPropertyLogo";
            this.imgprePropertyLogo.HeaderLabelText = "";
            this.imgprePropertyLogo.HeaderLabelWidth = 0;
            this.imgprePropertyLogo.Image = null;
            this.imgprePropertyLogo.IsMandatory = false;
            this.imgprePropertyLogo.IsValid = true;
            this.imgprePropertyLogo.Location = new System.Drawing.Point(320, 62);
            this.imgprePropertyLogo.MessageKey = "";
            this.imgprePropertyLogo.Name = "imgprePropertyLogo";
            this.imgprePropertyLogo.PictureBoxLocation = new System.Drawing.Point(0, 0);
            this.imgprePropertyLogo.PictureBoxSize = new System.Drawing.Size(234, 184);
            this.imgprePropertyLogo.PictureBoxSizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgprePropertyLogo.Size = new System.Drawing.Size(234, 223);
            this.imgprePropertyLogo.TabIndex = 140;
            this.imgprePropertyLogo.TextBoxBackColor = System.Drawing.Color.Empty;
            this.imgprePropertyLogo.TextBoxEnabled = true;
            this.imgprePropertyLogo.TextBoxForeColor = System.Drawing.Color.Empty;
            this.imgprePropertyLogo.TextBoxHeight = 20;
            this.imgprePropertyLogo.TextBoxLocationX = 0;
            this.imgprePropertyLogo.TextBoxLocationY = 16;
            this.imgprePropertyLogo.TextBoxMaxLength = 32767;
            this.imgprePropertyLogo.TextBoxReadOnly = false;
            this.imgprePropertyLogo.TextBoxWidth = 150;
            // 
            // ltgPropertyCode
            // 
            this.ltgPropertyCode.IsMandatory = true;
            this.ltgPropertyCode.LabelText = "Property code:";
            this.ltgPropertyCode.Location = new System.Drawing.Point(10, 20);
            this.ltgPropertyCode.Name = "ltgPropertyCode";
            this.ltgPropertyCode.Size = new System.Drawing.Size(120, 36);
            this.ltgPropertyCode.TabIndex = 20;
            this.ltgPropertyCode.Tag = "ltgPropertyCode";
            this.ltgPropertyCode.TextBoxMaxLength = 10;
            this.ltgPropertyCode.TextBoxTabIndex = 5;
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
            this.lcgCountyID.ComboBoxWidth = 92;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountyID.LabelTabIndex = 0;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(218, 249);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(92, 37);
            this.lcgCountyID.TabIndex = 130;
            this.lcgCountyID.Tag = "lcgCountyTax";
            this.lcgCountyID.ViewEnabled = false;
            // 
            // btnStateLkUp
            // 
            this.btnStateLkUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnStateLkUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnStateLkUp.Location = new System.Drawing.Point(290, 219);
            this.btnStateLkUp.Name = "btnStateLkUp";
            this.btnStateLkUp.ParentElement = null;
            this.btnStateLkUp.Size = new System.Drawing.Size(20, 20);
            this.btnStateLkUp.TabIndex = 115;
            this.btnStateLkUp.TabStop = false;
            this.btnStateLkUp.Tag = "btnLookUp";
            this.btnStateLkUp.Text = "...";
            this.btnStateLkUp.UseVisualStyleBackColor = false;
            this.btnStateLkUp.Click += new System.EventHandler(this.btnStateLkUp_Click);
            // 
            // ltgPropertyName
            // 
            this.ltgPropertyName.IsMandatory = true;
            this.ltgPropertyName.LabelText = "Property name:";
            this.ltgPropertyName.Location = new System.Drawing.Point(10, 66);
            this.ltgPropertyName.Name = "ltgPropertyName";
            this.ltgPropertyName.Size = new System.Drawing.Size(300, 36);
            this.ltgPropertyName.TabIndex = 50;
            this.ltgPropertyName.Tag = "ltgPropertyName";
            this.ltgPropertyName.TextBoxMaxLength = 25;
            this.ltgPropertyName.TextBoxTabIndex = 20;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(10, 172);
            this.txtAddress2.MaxLength = 50;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(300, 20);
            this.txtAddress2.TabIndex = 80;
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(10, 150);
            this.txtAddress1.MaxLength = 50;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(300, 20);
            this.txtAddress1.TabIndex = 70;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(141, 38);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 40;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // ltgZip
            // 
            this.ltgZip.LabelText = "Zip:";
            this.ltgZip.Location = new System.Drawing.Point(112, 202);
            this.ltgZip.Name = "ltgZip";
            this.ltgZip.Size = new System.Drawing.Size(96, 36);
            this.ltgZip.TabIndex = 100;
            this.ltgZip.Tag = "ltgZip";
            this.ltgZip.TextBoxMaxLength = 25;
            this.ltgZip.TextBoxTabIndex = 1;
            this.ltgZip.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.BasicASCII;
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
            this.lcgCountryID.ComboBoxWidth = 67;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 202);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(67, 37);
            this.lcgCountryID.TabIndex = 90;
            this.lcgCountryID.Tag = "lcgCountry";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // ltgStreetName
            // 
            this.ltgStreetName.IsMandatory = true;
            this.ltgStreetName.LabelText = "Street:";
            this.ltgStreetName.Location = new System.Drawing.Point(10, 112);
            this.ltgStreetName.Name = "ltgStreetName";
            this.ltgStreetName.Size = new System.Drawing.Size(300, 36);
            this.ltgStreetName.TabIndex = 60;
            this.ltgStreetName.Tag = "ltgAddress";
            this.ltgStreetName.TextBoxMaxLength = 50;
            this.ltgStreetName.TextBoxTabIndex = 1;
            // 
            // ltgCity
            // 
            this.ltgCity.IsMandatory = true;
            this.ltgCity.LabelText = "City:";
            this.ltgCity.Location = new System.Drawing.Point(10, 249);
            this.ltgCity.Name = "ltgCity";
            this.ltgCity.Size = new System.Drawing.Size(198, 36);
            this.ltgCity.TabIndex = 120;
            this.ltgCity.Tag = "lcgCityTax";
            this.ltgCity.TextBoxMaxLength = 50;
            this.ltgCity.TextBoxTabIndex = 1;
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
            this.lcgStateID.ComboBoxWidth = 67;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(218, 202);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(67, 37);
            this.lcgStateID.TabIndex = 110;
            this.lcgStateID.Tag = "lcgStateTax";
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
            // 
            // grpPropertySettings
            // 
            this.grpPropertySettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPropertySettings.Controls.Add(this.chkIsOverrideEbill);
            this.grpPropertySettings.Controls.Add(this.ltgFaxNo);
            this.grpPropertySettings.Controls.Add(this.ltgOnlineFinalBillFee);
            this.grpPropertySettings.Controls.Add(this.ltgContactName);
            this.grpPropertySettings.Controls.Add(this.ltgEmail);
            this.grpPropertySettings.Controls.Add(this.chkIsBillOnly);
            this.grpPropertySettings.Controls.Add(this.ltgPhoneNo);
            this.grpPropertySettings.Controls.Add(this.ltgBillingURL);
            this.grpPropertySettings.Controls.Add(this.chkIsRequireApproval);
            this.grpPropertySettings.Controls.Add(this.ldpPropertyStmtDate);
            this.grpPropertySettings.Controls.Add(this.lcgEBillPasswordTypeID);
            this.grpPropertySettings.Controls.Add(this.lcgEBillTypeID);
            this.grpPropertySettings.Location = new System.Drawing.Point(10, 326);
            this.grpPropertySettings.Name = "grpPropertySettings";
            this.grpPropertySettings.Size = new System.Drawing.Size(564, 205);
            this.grpPropertySettings.TabIndex = 150;
            this.grpPropertySettings.TabStop = false;
            this.grpPropertySettings.Text = "Property settings";
            // 
            // chkIsOverrideEbill
            // 
            this.chkIsOverrideEbill.AutoSize = true;
            this.chkIsOverrideEbill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOverrideEbill.Location = new System.Drawing.Point(414, 130);
            this.chkIsOverrideEbill.Name = "chkIsOverrideEbill";
            this.chkIsOverrideEbill.Size = new System.Drawing.Size(142, 18);
            this.chkIsOverrideEbill.TabIndex = 240;
            this.chkIsOverrideEbill.Text = "Override company e-bill";
            this.chkIsOverrideEbill.UseVisualStyleBackColor = false;
            this.chkIsOverrideEbill.CheckedChanged += new System.EventHandler(this.chkIsOverrideEbill_CheckedChanged);
            // 
            // ltgFaxNo
            // 
            this.ltgFaxNo.LabelText = "Fax No.:";
            this.ltgFaxNo.Location = new System.Drawing.Point(147, 66);
            this.ltgFaxNo.Name = "ltgFaxNo";
            this.ltgFaxNo.Size = new System.Drawing.Size(130, 36);
            this.ltgFaxNo.TabIndex = 190;
            this.ltgFaxNo.Tag = "ltgFaxNo";
            this.ltgFaxNo.TextBoxMaxLength = 15;
            this.ltgFaxNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.BasicASCII;
            // 
            // ltgOnlineFinalBillFee
            // 
            this.ltgOnlineFinalBillFee.AllowNegative = false;
            this.ltgOnlineFinalBillFee.compareValidation = true;
            this.ltgOnlineFinalBillFee.IsMandatory = true;
            this.ltgOnlineFinalBillFee.LabelText = "Online final bill fee:";
            this.ltgOnlineFinalBillFee.Location = new System.Drawing.Point(98, 112);
            this.ltgOnlineFinalBillFee.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgOnlineFinalBillFee.Name = "ltgOnlineFinalBillFee";
            this.ltgOnlineFinalBillFee.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ltgOnlineFinalBillFee.Precision = ((byte)(12));
            this.ltgOnlineFinalBillFee.Scale = ((byte)(2));
            this.ltgOnlineFinalBillFee.Size = new System.Drawing.Size(102, 36);
            this.ltgOnlineFinalBillFee.TabIndex = 210;
            this.ltgOnlineFinalBillFee.Tag = "ltgOnlineFinalBillFee";
            this.ltgOnlineFinalBillFee.TextBoxMaxLength = 16;
            this.ltgOnlineFinalBillFee.ValueToCompare = "0";
            // 
            // ltgContactName
            // 
            this.ltgContactName.IsMandatory = true;
            this.ltgContactName.LabelText = "Contact name";
            this.ltgContactName.Location = new System.Drawing.Point(10, 20);
            this.ltgContactName.Name = "ltgContactName";
            this.ltgContactName.Size = new System.Drawing.Size(267, 36);
            this.ltgContactName.TabIndex = 160;
            this.ltgContactName.Tag = "ltgContactName";
            this.ltgContactName.TextBoxMaxLength = 25;
            this.ltgContactName.TextBoxTabIndex = 20;
            // 
            // ltgEmail
            // 
            this.ltgEmail.IsMandatory = true;
            this.ltgEmail.LabelText = "email";
            this.ltgEmail.Location = new System.Drawing.Point(287, 20);
            this.ltgEmail.Name = "ltgEmail";
            this.ltgEmail.Size = new System.Drawing.Size(267, 36);
            this.ltgEmail.TabIndex = 170;
            this.ltgEmail.Tag = "ltgEmail";
            this.ltgEmail.TextBoxMaxLength = 50;
            this.ltgEmail.TextBoxTabIndex = 25;
            this.ltgEmail.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Email;
            // 
            // chkIsBillOnly
            // 
            this.chkIsBillOnly.AutoSize = true;
            this.chkIsBillOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsBillOnly.Location = new System.Drawing.Point(210, 130);
            this.chkIsBillOnly.Name = "chkIsBillOnly";
            this.chkIsBillOnly.Size = new System.Drawing.Size(69, 18);
            this.chkIsBillOnly.TabIndex = 220;
            this.chkIsBillOnly.Tag = "chkIsBillOnly";
            this.chkIsBillOnly.Text = "Bill Only";
            this.chkIsBillOnly.UseVisualStyleBackColor = false;
            // 
            // ltgPhoneNo
            // 
            this.ltgPhoneNo.IsMandatory = true;
            this.ltgPhoneNo.LabelText = "Phone No.";
            this.ltgPhoneNo.Location = new System.Drawing.Point(10, 66);
            this.ltgPhoneNo.Name = "ltgPhoneNo";
            this.ltgPhoneNo.Size = new System.Drawing.Size(130, 36);
            this.ltgPhoneNo.TabIndex = 180;
            this.ltgPhoneNo.Tag = "ltgPhone";
            this.ltgPhoneNo.TextBoxMaxLength = 15;
            this.ltgPhoneNo.TextBoxTabIndex = 30;
            // 
            // ltgBillingURL
            // 
            this.ltgBillingURL.LabelText = "Billing URL:";
            this.ltgBillingURL.Location = new System.Drawing.Point(287, 66);
            this.ltgBillingURL.Name = "ltgBillingURL";
            this.ltgBillingURL.Size = new System.Drawing.Size(267, 36);
            this.ltgBillingURL.TabIndex = 190;
            this.ltgBillingURL.Tag = "ltgBillingURL";
            this.ltgBillingURL.TextBoxMaxLength = 100;
            this.ltgBillingURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Url;
            // 
            // chkIsRequireApproval
            // 
            this.chkIsRequireApproval.AutoSize = true;
            this.chkIsRequireApproval.Checked = true;
            this.chkIsRequireApproval.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsRequireApproval.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsRequireApproval.Location = new System.Drawing.Point(290, 130);
            this.chkIsRequireApproval.Name = "chkIsRequireApproval";
            this.chkIsRequireApproval.Size = new System.Drawing.Size(114, 18);
            this.chkIsRequireApproval.TabIndex = 230;
            this.chkIsRequireApproval.Text = "Require Approval";
            this.chkIsRequireApproval.UseVisualStyleBackColor = false;
            // 
            // ldpPropertyStmtDate
            // 
            this.ldpPropertyStmtDate.DatePickerValue = new System.DateTime(2007, 7, 18, 10, 3, 4, 828);
            this.ldpPropertyStmtDate.LabelText = "Statement date";
            this.ldpPropertyStmtDate.Location = new System.Drawing.Point(10, 112);
            this.ldpPropertyStmtDate.Name = "ldpPropertyStmtDate";
            this.ldpPropertyStmtDate.Size = new System.Drawing.Size(78, 36);
            this.ldpPropertyStmtDate.TabIndex = 200;
            this.ldpPropertyStmtDate.Tag = "ldpPropertyStmtDate";
            // 
            // lcgEBillPasswordTypeID
            // 
            this.lcgEBillPasswordTypeID.AddBlankRow = false;
            this.lcgEBillPasswordTypeID.ComboBoxCausesValidation = true;
            this.lcgEBillPasswordTypeID.ComboBoxDataSource = null;
            this.lcgEBillPasswordTypeID.ComboBoxDescriptionMember = "";
            this.lcgEBillPasswordTypeID.ComboBoxDisplayMember = "";
            this.lcgEBillPasswordTypeID.ComboBoxEnabled = true;
            this.lcgEBillPasswordTypeID.ComboBoxItemHeight = 13;
            this.lcgEBillPasswordTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgEBillPasswordTypeID.ComboBoxMaxLength = 0;
            this.lcgEBillPasswordTypeID.ComboBoxSelectedIndex = -1;
            this.lcgEBillPasswordTypeID.ComboBoxSelectedItem = null;
            this.lcgEBillPasswordTypeID.ComboBoxSelectedText = "";
            this.lcgEBillPasswordTypeID.ComboBoxSelectedValue = null;
            this.lcgEBillPasswordTypeID.ComboBoxShowDescription = false;
            this.lcgEBillPasswordTypeID.ComboBoxSorted = false;
            this.lcgEBillPasswordTypeID.ComboBoxTabIndex = 2;
            this.lcgEBillPasswordTypeID.ComboBoxText = "";
            this.lcgEBillPasswordTypeID.ComboBoxValueMember = "";
            this.lcgEBillPasswordTypeID.ComboBoxWidth = 414;
            this.lcgEBillPasswordTypeID.IsRequired = false;
            this.lcgEBillPasswordTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgEBillPasswordTypeID.LabelTabIndex = 0;
            this.lcgEBillPasswordTypeID.LabelText = "E-bill password option:";
            this.lcgEBillPasswordTypeID.LabelWidth = 112;
            this.lcgEBillPasswordTypeID.Location = new System.Drawing.Point(140, 158);
            this.lcgEBillPasswordTypeID.Name = "lcgEBillPasswordTypeID";
            this.lcgEBillPasswordTypeID.SelectedValue = null;
            this.lcgEBillPasswordTypeID.Size = new System.Drawing.Size(414, 37);
            this.lcgEBillPasswordTypeID.TabIndex = 260;
            this.lcgEBillPasswordTypeID.Tag = "lcgEBillPasswordTypeID";
            this.lcgEBillPasswordTypeID.ViewEnabled = false;
            // 
            // lcgEBillTypeID
            // 
            this.lcgEBillTypeID.AddBlankRow = false;
            this.lcgEBillTypeID.ComboBoxCausesValidation = true;
            this.lcgEBillTypeID.ComboBoxDataSource = null;
            this.lcgEBillTypeID.ComboBoxDescriptionMember = "";
            this.lcgEBillTypeID.ComboBoxDisplayMember = "";
            this.lcgEBillTypeID.ComboBoxEnabled = true;
            this.lcgEBillTypeID.ComboBoxItemHeight = 13;
            this.lcgEBillTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgEBillTypeID.ComboBoxMaxLength = 0;
            this.lcgEBillTypeID.ComboBoxSelectedIndex = -1;
            this.lcgEBillTypeID.ComboBoxSelectedItem = null;
            this.lcgEBillTypeID.ComboBoxSelectedText = "";
            this.lcgEBillTypeID.ComboBoxSelectedValue = null;
            this.lcgEBillTypeID.ComboBoxShowDescription = false;
            this.lcgEBillTypeID.ComboBoxSorted = false;
            this.lcgEBillTypeID.ComboBoxTabIndex = 2;
            this.lcgEBillTypeID.ComboBoxText = "";
            this.lcgEBillTypeID.ComboBoxValueMember = "";
            this.lcgEBillTypeID.ComboBoxWidth = 120;
            this.lcgEBillTypeID.IsRequired = false;
            this.lcgEBillTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgEBillTypeID.LabelTabIndex = 0;
            this.lcgEBillTypeID.LabelText = "E-bill option:";
            this.lcgEBillTypeID.LabelWidth = 64;
            this.lcgEBillTypeID.Location = new System.Drawing.Point(10, 158);
            this.lcgEBillTypeID.Name = "lcgEBillTypeID";
            this.lcgEBillTypeID.SelectedValue = null;
            this.lcgEBillTypeID.Size = new System.Drawing.Size(120, 37);
            this.lcgEBillTypeID.TabIndex = 250;
            this.lcgEBillTypeID.Tag = "lcgEBillTypeID";
            this.lcgEBillTypeID.ViewEnabled = false;
            // 
            // tpgRoutes
            // 
            this.tpgRoutes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgRoutes.Controls.Add(this.grpRoutesAssociation);
            this.tpgRoutes.Controls.Add(this.grpCodeAssociation);
            this.tpgRoutes.Location = new System.Drawing.Point(4, 25);
            this.tpgRoutes.Name = "tpgRoutes";
            this.tpgRoutes.Size = new System.Drawing.Size(585, 540);
            this.tpgRoutes.TabIndex = 1;
            this.tpgRoutes.Tag = "tpgRoutes";
            this.tpgRoutes.Text = "Routes/Codes";
            // 
            // grpRoutesAssociation
            // 
            this.grpRoutesAssociation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRoutesAssociation.Controls.Add(this.tbtnAssociateRoutes);
            this.grpRoutesAssociation.Controls.Add(this.lstRoutes);
            this.grpRoutesAssociation.Location = new System.Drawing.Point(10, 20);
            this.grpRoutesAssociation.Name = "grpRoutesAssociation";
            this.grpRoutesAssociation.Size = new System.Drawing.Size(564, 192);
            this.grpRoutesAssociation.TabIndex = 11;
            this.grpRoutesAssociation.TabStop = false;
            this.grpRoutesAssociation.Tag = "grpRoutesAssociation";
            this.grpRoutesAssociation.Text = "Routes Association";
            this.grpRoutesAssociation.Enter += new System.EventHandler(this.grpRoutesAssociation_Enter);
            // 
            // tbtnAssociateRoutes
            // 
            this.tbtnAssociateRoutes.AddBtnCausesValidation = true;
            this.tbtnAssociateRoutes.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnAssociateRoutes.AddBtnEnabled = true;
            this.tbtnAssociateRoutes.AddBtnText = "";
            this.tbtnAssociateRoutes.DeleteBtnCausesValidation = true;
            this.tbtnAssociateRoutes.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnAssociateRoutes.DeleteBtnEnabled = true;
            this.tbtnAssociateRoutes.DeleteBtnText = "";
            this.tbtnAssociateRoutes.EditBtnCausesValidation = true;
            this.tbtnAssociateRoutes.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnAssociateRoutes.EditBtnEnabled = false;
            this.tbtnAssociateRoutes.EditBtnText = "";
            this.tbtnAssociateRoutes.EditBtnVisible = false;
            this.tbtnAssociateRoutes.IsAddPermissionApplicable = true;
            this.tbtnAssociateRoutes.IsDeletePermissionApplicable = true;
            this.tbtnAssociateRoutes.IsEditPermissionApplicable = true;
            this.tbtnAssociateRoutes.Location = new System.Drawing.Point(116, 158);
            this.tbtnAssociateRoutes.Name = "tbtnAssociateRoutes";
            this.tbtnAssociateRoutes.ParentElement = null;
            this.tbtnAssociateRoutes.Size = new System.Drawing.Size(235, 23);
            this.tbtnAssociateRoutes.TabIndex = 1;
            this.tbtnAssociateRoutes.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.tbtnAssociateRoutes.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbtnAssociateRoutes_AddClicked);
            this.tbtnAssociateRoutes.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbtnAssociateRoutes_DeleteClicked);
            // 
            // lstRoutes
            // 
            this.lstRoutes.CausesValidation = false;
            this.lstRoutes.FormattingEnabled = true;
            this.lstRoutes.Location = new System.Drawing.Point(10, 20);
            this.lstRoutes.Name = "lstRoutes";
            this.lstRoutes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstRoutes.Size = new System.Drawing.Size(341, 134);
            this.lstRoutes.TabIndex = 0;
            this.lstRoutes.WillNotifyStateChange = true;
            // 
            // grpCodeAssociation
            // 
            this.grpCodeAssociation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCodeAssociation.Controls.Add(this.lcgCodeType);
            this.grpCodeAssociation.Controls.Add(this.grdAssocCommunityCodes);
            this.grpCodeAssociation.Location = new System.Drawing.Point(10, 222);
            this.grpCodeAssociation.Name = "grpCodeAssociation";
            this.grpCodeAssociation.Size = new System.Drawing.Size(564, 311);
            this.grpCodeAssociation.TabIndex = 11;
            this.grpCodeAssociation.TabStop = false;
            this.grpCodeAssociation.Tag = "grpCodeAssociation";
            this.grpCodeAssociation.Text = "Code Association";
            // 
            // lcgCodeType
            // 
            this.lcgCodeType.AddBlankRow = false;
            this.lcgCodeType.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.lcgCodeType.ComboBoxCausesValidation = false;
            this.lcgCodeType.ComboBoxDataSource = null;
            this.lcgCodeType.ComboBoxDescriptionMember = "";
            this.lcgCodeType.ComboBoxDisplayMember = "";
            this.lcgCodeType.ComboBoxEnabled = true;
            this.lcgCodeType.ComboBoxItemHeight = 13;
            this.lcgCodeType.ComboBoxMaxDropDownItems = 8;
            this.lcgCodeType.ComboBoxMaxLength = 0;
            this.lcgCodeType.ComboBoxSelectedIndex = -1;
            this.lcgCodeType.ComboBoxSelectedItem = null;
            this.lcgCodeType.ComboBoxSelectedText = "";
            this.lcgCodeType.ComboBoxSelectedValue = null;
            this.lcgCodeType.ComboBoxShowDescription = false;
            this.lcgCodeType.ComboBoxSorted = false;
            this.lcgCodeType.ComboBoxTabIndex = 1;
            this.lcgCodeType.ComboBoxText = "";
            this.lcgCodeType.ComboBoxValueMember = "";
            this.lcgCodeType.ComboBoxWidth = 100;
            this.lcgCodeType.IsRequired = false;
            this.lcgCodeType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCodeType.LabelTabIndex = 0;
            this.lcgCodeType.LabelText = "Code type:";
            this.lcgCodeType.LabelWidth = 58;
            this.lcgCodeType.Location = new System.Drawing.Point(10, 20);
            this.lcgCodeType.Name = "lcgCodeType";
            this.lcgCodeType.SelectedValue = null;
            this.lcgCodeType.Size = new System.Drawing.Size(120, 37);
            this.lcgCodeType.TabIndex = 90;
            this.lcgCodeType.Tag = "lcgCodeType";
            this.lcgCodeType.ViewEnabled = false;
            this.lcgCodeType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCodeType_ComboBoxSelectedIndexChanged);
            // 
            // grdAssocCommunityCodes
            // 
            this.grdAssocCommunityCodes.AddBtnTag = "NordabexAddBtn";
            this.grdAssocCommunityCodes.AddBtnText = "";
            this.grdAssocCommunityCodes.AddBtnVisible = false;
            this.grdAssocCommunityCodes.AllowNavigation = true;
            this.grdAssocCommunityCodes.DataMember = "";
            this.grdAssocCommunityCodes.DataSource = null;
            this.grdAssocCommunityCodes.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdAssocCommunityCodes.DeleteBtnText = "";
            this.grdAssocCommunityCodes.DeleteBtnVisible = false;
            this.grdAssocCommunityCodes.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdAssocCommunityCodes.DeleteTitleID = 0x74;
            this.grdAssocCommunityCodes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdAssocCommunityCodes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdAssocCommunityCodes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdAssocCommunityCodes.EditBtnTag = "NordabexEditBtn";
            this.grdAssocCommunityCodes.EditBtnText = "";
            this.grdAssocCommunityCodes.EditBtnVisible = false;
            this.grdAssocCommunityCodes.EnableAddBtn = true;
            this.grdAssocCommunityCodes.EnableDeleteBtn = true;
            this.grdAssocCommunityCodes.EnableEditBtn = true;
            this.grdAssocCommunityCodes.EnableMultipleSelection = true;
            this.grdAssocCommunityCodes.FlatMode = false;
            this.grdAssocCommunityCodes.FormId = 0;
            this.grdAssocCommunityCodes.GridSize = new System.Drawing.Size(539, 200);
            this.grdAssocCommunityCodes.HeaderKey = null;
            this.grdAssocCommunityCodes.HeaderTextID = 0;
            this.grdAssocCommunityCodes.IsColumnResized = false;
            this.grdAssocCommunityCodes.Location = new System.Drawing.Point(10, 70);
            this.grdAssocCommunityCodes.MessageID = 0x84;
            this.grdAssocCommunityCodes.Name = "grdAssocCommunityCodes";
            this.grdAssocCommunityCodes.ParentElement = null;
            this.grdAssocCommunityCodes.Position = -1;
            this.grdAssocCommunityCodes.PrimaryKey = null;
            this.grdAssocCommunityCodes.ReadOnly = false;
            this.grdAssocCommunityCodes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiExtended;
            this.grdAssocCommunityCodes.Size = new System.Drawing.Size(546, 229);
            this.grdAssocCommunityCodes.TabIndex = 10;
            this.grdAssocCommunityCodes.TableName = "AssocCommunityCodes";
            this.grdAssocCommunityCodes.Tag = "grdAssocCommunityCodes";
            this.grdAssocCommunityCodes.TriBtnLocation = new System.Drawing.Point(299, 205);
            this.grdAssocCommunityCodes.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdAssocCommunityCodes.WillNotifyStateChange = false;
            this.grdAssocCommunityCodes.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdAssocCommunityCode_AddClick);
            this.grdAssocCommunityCodes.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdAssocCommunityCode_DeleteClick);
            // 
            // tpgServices
            // 
            this.tpgServices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgServices.Controls.Add(this.grpServiceDetails);
            this.tpgServices.Controls.Add(this.grpServiceSelection);
            this.tpgServices.Location = new System.Drawing.Point(4, 25);
            this.tpgServices.Name = "tpgServices";
            this.tpgServices.Size = new System.Drawing.Size(585, 540);
            this.tpgServices.TabIndex = 0;
            this.tpgServices.Tag = "tpgServices";
            this.tpgServices.Text = "Services";
            // 
            // grpServiceDetails
            // 
            this.grpServiceDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceDetails.Controls.Add(this.lblServiceDetailRates);
            this.grpServiceDetails.Controls.Add(this.lblServiceRateOverrides);
            this.grpServiceDetails.Controls.Add(this.grdServiceRateOverrides);
            this.grpServiceDetails.Controls.Add(this.tbtnServiceRates);
            this.grpServiceDetails.Controls.Add(this.lstRates);
            this.grpServiceDetails.Location = new System.Drawing.Point(10, 289);
            this.grpServiceDetails.Name = "grpServiceDetails";
            this.grpServiceDetails.Size = new System.Drawing.Size(564, 244);
            this.grpServiceDetails.TabIndex = 13;
            this.grpServiceDetails.TabStop = false;
            this.grpServiceDetails.Tag = "grpServiceDetails";
            this.grpServiceDetails.Text = "Service Details";
            // 
            // lblServiceDetailRates
            // 
            this.lblServiceDetailRates.IsLabelFromResource = true;
            this.lblServiceDetailRates.Location = new System.Drawing.Point(10, 20);
            this.lblServiceDetailRates.Name = "lblServiceDetailRates";
            this.lblServiceDetailRates.Size = new System.Drawing.Size(45, 13);
            this.lblServiceDetailRates.TabIndex = 4;
            this.lblServiceDetailRates.Tag = "lblServiceDetailRates";
            this.lblServiceDetailRates.Text = "Rates: *";
            // 
            // lblServiceRateOverrides
            // 
            this.lblServiceRateOverrides.IsLabelFromResource = true;
            this.lblServiceRateOverrides.Location = new System.Drawing.Point(234, 20);
            this.lblServiceRateOverrides.Name = "lblServiceRateOverrides";
            this.lblServiceRateOverrides.Size = new System.Drawing.Size(81, 13);
            this.lblServiceRateOverrides.TabIndex = 3;
            this.lblServiceRateOverrides.Tag = "lblServiceRateOverrides";
            this.lblServiceRateOverrides.Text = "Rate Overrides:";
            // 
            // grdServiceRateOverrides
            // 
            this.grdServiceRateOverrides.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdServiceRateOverrides.DataMember = "";
            this.grdServiceRateOverrides.EnableMultipleSelection = false;
            this.grdServiceRateOverrides.Location = new System.Drawing.Point(234, 38);
            this.grdServiceRateOverrides.Name = "grdServiceRateOverrides";
            this.grdServiceRateOverrides.ParentElement = null;
            this.grdServiceRateOverrides.Size = new System.Drawing.Size(320, 195);
            this.grdServiceRateOverrides.TabIndex = 2;
            this.grdServiceRateOverrides.WillNotifyStateChange = true;
            this.grdServiceRateOverrides.CurrentCellChanged += new System.EventHandler(this.grdServiceRateOverrides_CurrentCellChanged);
            // 
            // tbtnServiceRates
            // 
            this.tbtnServiceRates.AddBtnCausesValidation = true;
            this.tbtnServiceRates.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnServiceRates.AddBtnEnabled = true;
            this.tbtnServiceRates.AddBtnText = "";
            this.tbtnServiceRates.DeleteBtnCausesValidation = true;
            this.tbtnServiceRates.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnServiceRates.DeleteBtnEnabled = true;
            this.tbtnServiceRates.DeleteBtnText = "";
            this.tbtnServiceRates.EditBtnCausesValidation = true;
            this.tbtnServiceRates.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbtnServiceRates.EditBtnEnabled = false;
            this.tbtnServiceRates.EditBtnText = "";
            this.tbtnServiceRates.EditBtnVisible = false;
            this.tbtnServiceRates.IsAddPermissionApplicable = true;
            this.tbtnServiceRates.IsDeletePermissionApplicable = true;
            this.tbtnServiceRates.IsEditPermissionApplicable = true;
            this.tbtnServiceRates.Location = new System.Drawing.Point(-20, 207);
            this.tbtnServiceRates.Name = "tbtnServiceRates";
            this.tbtnServiceRates.Padding = new System.Windows.Forms.Padding(0, 0, 35, 0);
            this.tbtnServiceRates.ParentElement = null;
            this.tbtnServiceRates.Size = new System.Drawing.Size(235, 23);
            this.tbtnServiceRates.TabIndex = 1;
            this.tbtnServiceRates.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.tbtnServiceRates.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbtnServiceRates_AddClicked);
            this.tbtnServiceRates.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbtnServiceRates_DeleteClicked);
            // 
            // lstRates
            // 
            this.lstRates.CausesValidation = false;
            this.lstRates.DisplayMember = "RateDescription";
            this.lstRates.FormattingEnabled = true;
            this.lstRates.Location = new System.Drawing.Point(10, 38);
            this.lstRates.Name = "lstRates";
            this.lstRates.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstRates.Size = new System.Drawing.Size(206, 160);
            this.lstRates.TabIndex = 0;
            this.lstRates.WillNotifyStateChange = true;
            this.lstRates.SelectedIndexChanged += new System.EventHandler(this.lstRates_SelectedIndexChanged);
            // 
            // grpServiceSelection
            // 
            this.grpServiceSelection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceSelection.Controls.Add(this.grdServiceSel);
            this.grpServiceSelection.Location = new System.Drawing.Point(10, 20);
            this.grpServiceSelection.Name = "grpServiceSelection";
            this.grpServiceSelection.Size = new System.Drawing.Size(564, 265);
            this.grpServiceSelection.TabIndex = 10;
            this.grpServiceSelection.TabStop = false;
            this.grpServiceSelection.Text = "Service selection";
            // 
            // grdServiceSel
            // 
            this.grdServiceSel.AddBtnTag = "NordabexAddBtn";
            this.grdServiceSel.AddBtnText = "";
            this.grdServiceSel.AddBtnVisible = false;
            this.grdServiceSel.AllowNavigation = true;
            this.grdServiceSel.DataMember = "";
            this.grdServiceSel.DataSource = null;
            this.grdServiceSel.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdServiceSel.DeleteBtnText = "";
            this.grdServiceSel.DeleteBtnVisible = false;
            this.grdServiceSel.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdServiceSel.DeleteTitleID = 0x6d;
            this.grdServiceSel.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdServiceSel.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdServiceSel.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdServiceSel.EditBtnTag = "NordabexEditBtn";
            this.grdServiceSel.EditBtnText = "";
            this.grdServiceSel.EditBtnVisible = false;
            this.grdServiceSel.EnableAddBtn = true;
            this.grdServiceSel.EnableDeleteBtn = true;
            this.grdServiceSel.EnableEditBtn = true;
            this.grdServiceSel.EnableMultipleSelection = true;
            this.grdServiceSel.FlatMode = false;
            this.grdServiceSel.FormId = 0;
            this.grdServiceSel.GridSize = new System.Drawing.Size(539, 200);
            this.grdServiceSel.HeaderKey = null;
            this.grdServiceSel.HeaderTextID = 0;
            this.grdServiceSel.IsColumnResized = false;
            this.grdServiceSel.Location = new System.Drawing.Point(10, 20);
            this.grdServiceSel.MessageID = 0x84;
            this.grdServiceSel.Name = "grdServiceSel";
            this.grdServiceSel.ParentElement = null;
            this.grdServiceSel.Position = -1;
            this.grdServiceSel.PrimaryKey = null;
            this.grdServiceSel.ReadOnly = false;
            this.grdServiceSel.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiExtended;
            this.grdServiceSel.Size = new System.Drawing.Size(544, 235);
            this.grdServiceSel.TabIndex = 10;
            this.grdServiceSel.TableName = "PropertyService";
            this.grdServiceSel.TriBtnLocation = new System.Drawing.Point(299, 205);
            this.grdServiceSel.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdServiceSel.WillNotifyStateChange = false;
            this.grdServiceSel.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdServiceSel_AddClick);
            this.grdServiceSel.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdServiceSel_DeleteClick);
            this.grdServiceSel.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdServiceSel_SelectedRowChanged);
            // 
            // tpgTransactionDetail
            // 
            this.tpgTransactionDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgTransactionDetail.Controls.Add(this.grpFiscalPeriods);
            this.tpgTransactionDetail.Controls.Add(this.grpPreferredDates);
            this.tpgTransactionDetail.Controls.Add(this.grpCommunityDefinedFeeDistribution);
            this.tpgTransactionDetail.Controls.Add(this.grpPayoffOrder);
            this.tpgTransactionDetail.Location = new System.Drawing.Point(4, 25);
            this.tpgTransactionDetail.Name = "tpgTransactionDetail";
            this.tpgTransactionDetail.Size = new System.Drawing.Size(585, 540);
            this.tpgTransactionDetail.TabIndex = 0;
            this.tpgTransactionDetail.Tag = "tpgTransactionDetail";
            this.tpgTransactionDetail.Text = "Transaction Details";
            // 
            // grpFiscalPeriods
            // 
            this.grpFiscalPeriods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFiscalPeriods.Controls.Add(this.grdFiscalPeriods);
            this.grpFiscalPeriods.Location = new System.Drawing.Point(267, 92);
            this.grpFiscalPeriods.Name = "grpFiscalPeriods";
            this.grpFiscalPeriods.Size = new System.Drawing.Size(301, 205);
            this.grpFiscalPeriods.TabIndex = 316;
            this.grpFiscalPeriods.TabStop = false;
            this.grpFiscalPeriods.Text = "Fiscal Periods";
            // 
            // grdFiscalPeriods
            // 
            this.grdFiscalPeriods.AddBtnTag = "NordabexAddBtn";
            this.grdFiscalPeriods.AddBtnText = "";
            this.grdFiscalPeriods.AddBtnVisible = false;
            this.grdFiscalPeriods.AllowNavigation = true;
            this.grdFiscalPeriods.AutoSize = true;
            this.grdFiscalPeriods.DataMember = "";
            this.grdFiscalPeriods.DataSource = null;
            this.grdFiscalPeriods.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdFiscalPeriods.DeleteBtnText = "";
            this.grdFiscalPeriods.DeleteBtnVisible = false;
            this.grdFiscalPeriods.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdFiscalPeriods.DeleteTitleID = 0;
            this.grdFiscalPeriods.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdFiscalPeriods.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdFiscalPeriods.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdFiscalPeriods.EditBtnTag = "NordabexEditBtn";
            this.grdFiscalPeriods.EditBtnText = "";
            this.grdFiscalPeriods.EditBtnVisible = false;
            this.grdFiscalPeriods.EnableAddBtn = true;
            this.grdFiscalPeriods.EnableDeleteBtn = true;
            this.grdFiscalPeriods.EnableEditBtn = true;
            this.grdFiscalPeriods.EnableMultipleSelection = true;
            this.grdFiscalPeriods.FlatMode = false;
            this.grdFiscalPeriods.FormId = 0;
            this.grdFiscalPeriods.GridSize = new System.Drawing.Size(290, 144);
            this.grdFiscalPeriods.HeaderKey = null;
            this.grdFiscalPeriods.HeaderTextID = 0;
            this.grdFiscalPeriods.IsColumnResized = false;
            this.grdFiscalPeriods.Location = new System.Drawing.Point(7, 16);
            this.grdFiscalPeriods.MessageID = 0x84;
            this.grdFiscalPeriods.Name = "grdFiscalPeriods";
            this.grdFiscalPeriods.ParentElement = null;
            this.grdFiscalPeriods.Position = -1;
            this.grdFiscalPeriods.PrimaryKey = null;
            this.grdFiscalPeriods.ReadOnly = true;
            this.grdFiscalPeriods.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiExtended;
            this.grdFiscalPeriods.Size = new System.Drawing.Size(293, 186);
            this.grdFiscalPeriods.TabIndex = 0;
            this.grdFiscalPeriods.TableName = null;
            this.grdFiscalPeriods.TriBtnLocation = new System.Drawing.Point(45, 150);
            this.grdFiscalPeriods.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdFiscalPeriods.WillNotifyStateChange = true;
            // 
            // grpPreferredDates
            // 
            this.grpPreferredDates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPreferredDates.Controls.Add(this.btnPreferredDateLkUp);
            this.grpPreferredDates.Controls.Add(this.grdPreferredDates);
            this.grpPreferredDates.Location = new System.Drawing.Point(10, 92);
            this.grpPreferredDates.Name = "grpPreferredDates";
            this.grpPreferredDates.Size = new System.Drawing.Size(247, 205);
            this.grpPreferredDates.TabIndex = 315;
            this.grpPreferredDates.TabStop = false;
            this.grpPreferredDates.Tag = "grpPreferredDates";
            this.grpPreferredDates.Text = "Preferred Dates";
            // 
            // btnPreferredDateLkUp
            // 
            this.btnPreferredDateLkUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPreferredDateLkUp.ForeColor = System.Drawing.Color.Yellow;
            this.btnPreferredDateLkUp.Location = new System.Drawing.Point(221, 169);
            this.btnPreferredDateLkUp.Name = "btnPreferredDateLkUp";
            this.btnPreferredDateLkUp.ParentElement = null;
            this.btnPreferredDateLkUp.Size = new System.Drawing.Size(20, 20);
            this.btnPreferredDateLkUp.TabIndex = 314;
            this.btnPreferredDateLkUp.TabStop = false;
            this.btnPreferredDateLkUp.Tag = "btnLookUp";
            this.btnPreferredDateLkUp.Text = "...";
            this.btnPreferredDateLkUp.UseVisualStyleBackColor = false;
            this.btnPreferredDateLkUp.Click += new System.EventHandler(this.btnPreferredDateLkUp_Click);
            // 
            // grdPreferredDates
            // 
            this.grdPreferredDates.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdPreferredDates.DataMember = "";
            this.grdPreferredDates.EnableMultipleSelection = false;
            this.grdPreferredDates.Location = new System.Drawing.Point(6, 16);
            this.grdPreferredDates.Name = "grdPreferredDates";
            this.grdPreferredDates.ParentElement = null;
            this.grdPreferredDates.Size = new System.Drawing.Size(235, 144);
            this.grdPreferredDates.TabIndex = 313;
            this.grdPreferredDates.TabStop = false;
            this.grdPreferredDates.Tag = "grdPreferredDates";
            this.grdPreferredDates.WillNotifyStateChange = true;
            // 
            // grpCommunityDefinedFeeDistribution
            // 
            this.grpCommunityDefinedFeeDistribution.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCommunityDefinedFeeDistribution.Controls.Add(this.btnEdit);
            this.grpCommunityDefinedFeeDistribution.Controls.Add(this.grdFeeDistribution);
            this.grpCommunityDefinedFeeDistribution.Controls.Add(this.chkIsOverrideFeeDistribution);
            this.grpCommunityDefinedFeeDistribution.Location = new System.Drawing.Point(10, 303);
            this.grpCommunityDefinedFeeDistribution.Name = "grpCommunityDefinedFeeDistribution";
            this.grpCommunityDefinedFeeDistribution.Size = new System.Drawing.Size(564, 211);
            this.grpCommunityDefinedFeeDistribution.TabIndex = 117;
            this.grpCommunityDefinedFeeDistribution.TabStop = false;
            this.grpCommunityDefinedFeeDistribution.Tag = "grpCommunityDefinedFeeDistribution";
            this.grpCommunityDefinedFeeDistribution.Text = "Community defined fee distribution";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnEdit.ForeColor = System.Drawing.Color.Yellow;
            this.btnEdit.Location = new System.Drawing.Point(483, 175);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ParentElement = null;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 382;
            this.btnEdit.Tag = "NordabexEditBtn";
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // grdFeeDistribution
            // 
            this.grdFeeDistribution.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdFeeDistribution.DataMember = "";
            this.grdFeeDistribution.EnableMultipleSelection = false;
            this.grdFeeDistribution.Location = new System.Drawing.Point(8, 53);
            this.grdFeeDistribution.Name = "grdFeeDistribution";
            this.grdFeeDistribution.ParentElement = null;
            this.grdFeeDistribution.Size = new System.Drawing.Size(550, 116);
            this.grdFeeDistribution.TabIndex = 381;
            this.grdFeeDistribution.TabStop = false;
            this.grdFeeDistribution.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdFeeDistribution_EnterKeyPress);
            this.grdFeeDistribution.DoubleClick += new System.EventHandler(this.grdFeeDistribution_DoubleClick);
            // 
            // chkIsOverrideFeeDistribution
            // 
            this.chkIsOverrideFeeDistribution.AutoSize = true;
            this.chkIsOverrideFeeDistribution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOverrideFeeDistribution.Location = new System.Drawing.Point(10, 24);
            this.chkIsOverrideFeeDistribution.Name = "chkIsOverrideFeeDistribution";
            this.chkIsOverrideFeeDistribution.Size = new System.Drawing.Size(192, 18);
            this.chkIsOverrideFeeDistribution.TabIndex = 41;
            this.chkIsOverrideFeeDistribution.Tag = "chkIsOverrideFeeDistribution";
            this.chkIsOverrideFeeDistribution.Text = "Community defined fee distribution";
            this.chkIsOverrideFeeDistribution.UseVisualStyleBackColor = false;
            this.chkIsOverrideFeeDistribution.CheckedChanged += new System.EventHandler(this.chkIsOverrideFeeDistribution_CheckedChanged);
            // 
            // grpPayoffOrder
            // 
            this.grpPayoffOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPayoffOrder.Controls.Add(this.btnDefine);
            this.grpPayoffOrder.Controls.Add(this.chkIsOverridePayoff);
            this.grpPayoffOrder.Location = new System.Drawing.Point(10, 20);
            this.grpPayoffOrder.Name = "grpPayoffOrder";
            this.grpPayoffOrder.Size = new System.Drawing.Size(564, 55);
            this.grpPayoffOrder.TabIndex = 13;
            this.grpPayoffOrder.TabStop = false;
            this.grpPayoffOrder.Tag = "grpPayoffOrder";
            this.grpPayoffOrder.Text = "Community payoff order";
            // 
            // grpDepositOptions
            // 
            this.grpDepositOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositOptions.Name = "grpDepositOptions";
            this.grpDepositOptions.TabStop = false;
            this.grpDepositOptions.Tag = "grpDepositOptions";
            this.grpDepositOptions.Text = "Deposit Options:";
            this.grpDepositOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDepositOptions.AutoSize = true;
            this.grpDepositOptions.Controls.Add(this.depositOptionsLayout);
            // 
            // depositOptionsLayout
            // 
            this.depositOptionsLayout.AutoScroll = true;
            this.depositOptionsLayout.AutoSize = true;
            this.depositOptionsLayout.Controls.Add(this.ltgMaxDepositHoldingPerCustomer);
            this.depositOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.depositOptionsLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.depositOptionsLayout.Name = "depositOptionsLayout";
            this.depositOptionsLayout.WrapContents = false;
            // 
            // ltgMaxDepositHoldingPerCustomer
            // 
            this.ltgMaxDepositHoldingPerCustomer.NordabexTextBox.AllowNegative = false;
            this.ltgMaxDepositHoldingPerCustomer.NordabexTextBox.MaximumSize = new System.Drawing.Size(70, 50);
            this.ltgMaxDepositHoldingPerCustomer.NordabexTextBox.MaximumValue = ((decimal)(1000000000));
            this.ltgMaxDepositHoldingPerCustomer.NordabexTextBox.MinimumValue = ((decimal)(0));
            this.ltgMaxDepositHoldingPerCustomer.IsLabelFromResource = true;
            this.ltgMaxDepositHoldingPerCustomer.LabelText = "Max Deposit Holding Per Customer:";
            this.ltgMaxDepositHoldingPerCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.ltgMaxDepositHoldingPerCustomer.Name = "ltgMaxDepositHoldingPerCustomer";
            this.ltgMaxDepositHoldingPerCustomer.Size = new System.Drawing.Size(180, 36);
            this.ltgMaxDepositHoldingPerCustomer.Tag = "ltgMaxDepositHoldingPerCustomer";
            // 
            // btnDefine
            // 
            this.btnDefine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnDefine.Enabled = false;
            this.btnDefine.ForeColor = System.Drawing.Color.Yellow;
            this.btnDefine.Location = new System.Drawing.Point(210, 18);
            this.btnDefine.Name = "btnDefine";
            this.btnDefine.ParentElement = null;
            this.btnDefine.Size = new System.Drawing.Size(75, 23);
            this.btnDefine.TabIndex = 116;
            this.btnDefine.TabStop = false;
            this.btnDefine.Tag = "btnDefine";
            this.btnDefine.Text = "Define";
            this.btnDefine.UseVisualStyleBackColor = false;
            this.btnDefine.Visible = false;
            this.btnDefine.Click += new System.EventHandler(this.btnDefine_Click);
            // 
            // chkIsOverridePayoff
            // 
            this.chkIsOverridePayoff.AutoSize = true;
            this.chkIsOverridePayoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOverridePayoff.Location = new System.Drawing.Point(10, 20);
            this.chkIsOverridePayoff.Name = "chkIsOverridePayoff";
            this.chkIsOverridePayoff.Size = new System.Drawing.Size(180, 18);
            this.chkIsOverridePayoff.TabIndex = 41;
            this.chkIsOverridePayoff.Tag = "chkCommunityPayoffOrder";
            this.chkIsOverridePayoff.Text = "Community defined payoff order";
            this.chkIsOverridePayoff.UseVisualStyleBackColor = false;
            this.chkIsOverridePayoff.Click += new System.EventHandler(this.chkIsOverridePayoff_Click);
            // 
            // tpgOptions
            // 
            this.tpgOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOptions.Controls.Add(this._PaymentOptionsLayout);
            this.tpgOptions.Location = new System.Drawing.Point(4, 25);
            this.tpgOptions.Name = "tpgOptions";
            this.tpgOptions.Size = new System.Drawing.Size(585, 540);
            this.tpgOptions.TabIndex = 0;
            this.tpgOptions.Text = "Options";
            // 
            // _PaymentOptionsLayout
            // 
            this._PaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._PaymentOptionsLayout.Controls.Add(this._MiscPaymentOptionsLayout, 0, 0);
            this._PaymentOptionsLayout.Controls.Add(this.grpPaymentGateways, 0, 1);
            this._PaymentOptionsLayout.Controls.Add(this.grpEndorsements, 0, 2);
            this._PaymentOptionsLayout.Controls.Add(this.grpInterface, 0, 3);
            this._PaymentOptionsLayout.Controls.Add(this.grpDepositOptions, 0, 4);
            this._PaymentOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PaymentOptionsLayout.Location = new System.Drawing.Point(0, 0);
            this._PaymentOptionsLayout.Name = "_PaymentOptionsLayout";
            this._PaymentOptionsLayout.RowCount = 6;
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this._PaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this._PaymentOptionsLayout.Size = new System.Drawing.Size(585, 540);
            this._PaymentOptionsLayout.TabIndex = 0;
            // 
            // _MiscPaymentOptionsLayout
            // 
            this._MiscPaymentOptionsLayout.AutoSize = true;
            this._MiscPaymentOptionsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._MiscPaymentOptionsLayout.ColumnCount = 4;
            this._MiscPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._MiscPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._MiscPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._MiscPaymentOptionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._MiscPaymentOptionsLayout.Controls.Add(this.ltgCashOnlyAfter, 0, 0);
            this._MiscPaymentOptionsLayout.Controls.Add(this.ltgCashOnlyAfterDisconnects, 2, 0);
            this._MiscPaymentOptionsLayout.Controls.Add(this.btnConfigureACH, 3, 0);
            this._MiscPaymentOptionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._MiscPaymentOptionsLayout.Location = new System.Drawing.Point(3, 3);
            this._MiscPaymentOptionsLayout.Name = "_MiscPaymentOptionsLayout";
            this._MiscPaymentOptionsLayout.Padding = new System.Windows.Forms.Padding(5);
            this._MiscPaymentOptionsLayout.RowCount = 1;
            this._MiscPaymentOptionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._MiscPaymentOptionsLayout.Size = new System.Drawing.Size(579, 43);
            this._MiscPaymentOptionsLayout.TabIndex = 0;
            // 
            // ltgCashOnlyAfterDisconnects
            // 
            this.ltgCashOnlyAfterDisconnects.AllowLeadingZero = false;
            this.ltgCashOnlyAfterDisconnects.AllowNegative = false;
            this.ltgCashOnlyAfterDisconnects.compareValidation = false;
            this.ltgCashOnlyAfterDisconnects.Controls.Add(this.lblMandatory);
            this.ltgCashOnlyAfterDisconnects.ControlToCompare = null;
            this.ltgCashOnlyAfterDisconnects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltgCashOnlyAfterDisconnects.IsMandatory = true;
            this.ltgCashOnlyAfterDisconnects.IsRequired = false;
            this.ltgCashOnlyAfterDisconnects.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgCashOnlyAfterDisconnects.LabelTabIndex = 0;
            this.ltgCashOnlyAfterDisconnects.LabelText = "Cash only after disconnects:";
            this.ltgCashOnlyAfterDisconnects.LabelWidth = 140;
            this.ltgCashOnlyAfterDisconnects.Location = new System.Drawing.Point(189, 8);
            this.ltgCashOnlyAfterDisconnects.MaximumValue = ((long)(9223372036854775807));
            this.ltgCashOnlyAfterDisconnects.MinimumValue = ((long)(0));
            this.ltgCashOnlyAfterDisconnects.Name = "ltgCashOnlyAfterDisconnects";
            this.ltgCashOnlyAfterDisconnects.Size = new System.Drawing.Size(202, 27);
            this.ltgCashOnlyAfterDisconnects.TabIndex = 381;
            this.ltgCashOnlyAfterDisconnects.Tag = "ltgCashOnlyAfterDisconnects";
            this.ltgCashOnlyAfterDisconnects.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCashOnlyAfterDisconnects.TextBoxCausesValidation = true;
            this.ltgCashOnlyAfterDisconnects.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCashOnlyAfterDisconnects.TextBoxEnabled = true;
            this.ltgCashOnlyAfterDisconnects.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCashOnlyAfterDisconnects.TextBoxHeight = 20;
            this.ltgCashOnlyAfterDisconnects.TextBoxMaxLength = 2;
            this.ltgCashOnlyAfterDisconnects.TextBoxMultiline = false;
            this.ltgCashOnlyAfterDisconnects.TextBoxPasswordChar = '\0';
            this.ltgCashOnlyAfterDisconnects.TextBoxReadOnly = false;
            this.ltgCashOnlyAfterDisconnects.TextBoxTabIndex = 1;
            this.ltgCashOnlyAfterDisconnects.TextBoxText = "0";
            this.ltgCashOnlyAfterDisconnects.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCashOnlyAfterDisconnects.TextBoxWidth = 50;
            this.ltgCashOnlyAfterDisconnects.ValueToCompare = null;
            this.ltgCashOnlyAfterDisconnects.ViewEnabled = false;
            // 
            // btnConfigureACH
            // 
            this.btnConfigureACH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnConfigureACH.ForeColor = System.Drawing.Color.Yellow;
            this.btnConfigureACH.Location = new System.Drawing.Point(258, 8);
            this.btnConfigureACH.Name = "btnConfigureACH";
            this.btnConfigureACH.ParentElement = null;
            this.btnConfigureACH.Size = new System.Drawing.Size(100, 23);
            this.btnConfigureACH.TabIndex = 430;
            this.btnConfigureACH.Text = "Configure ACH";
            this.btnConfigureACH.UseVisualStyleBackColor = false;
            this.btnConfigureACH.Click += new System.EventHandler(this.btnConfigureACH_Click);
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(109, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(11, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Text = "*";
            // 
            // ltgCashOnlyAfter
            // 
            this.ltgCashOnlyAfter.AllowLeadingZero = false;
            this.ltgCashOnlyAfter.AllowNegative = false;
            this.ltgCashOnlyAfter.compareValidation = false;
            this.ltgCashOnlyAfter.ControlToCompare = null;
            this.ltgCashOnlyAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ltgCashOnlyAfter.IsMandatory = true;
            this.ltgCashOnlyAfter.IsRequired = false;
            this.ltgCashOnlyAfter.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgCashOnlyAfter.LabelTabIndex = 0;
            this.ltgCashOnlyAfter.LabelText = "Cash only after NSFs:";
            this.ltgCashOnlyAfter.LabelWidth = 109;
            this.ltgCashOnlyAfter.Location = new System.Drawing.Point(8, 8);
            this.ltgCashOnlyAfter.MaximumValue = ((long)(9223372036854775807));
            this.ltgCashOnlyAfter.MinimumValue = ((long)(0));
            this.ltgCashOnlyAfter.Name = "ltgCashOnlyAfter";
            this.ltgCashOnlyAfter.Size = new System.Drawing.Size(170, 27);
            this.ltgCashOnlyAfter.TabIndex = 380;
            this.ltgCashOnlyAfter.Tag = "ltgCashOnlyAfter";
            this.ltgCashOnlyAfter.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCashOnlyAfter.TextBoxCausesValidation = true;
            this.ltgCashOnlyAfter.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCashOnlyAfter.TextBoxEnabled = true;
            this.ltgCashOnlyAfter.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCashOnlyAfter.TextBoxHeight = 20;
            this.ltgCashOnlyAfter.TextBoxMaxLength = 2;
            this.ltgCashOnlyAfter.TextBoxMultiline = false;
            this.ltgCashOnlyAfter.TextBoxPasswordChar = '\0';
            this.ltgCashOnlyAfter.TextBoxReadOnly = false;
            this.ltgCashOnlyAfter.TextBoxTabIndex = 1;
            this.ltgCashOnlyAfter.TextBoxText = "0";
            this.ltgCashOnlyAfter.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgCashOnlyAfter.TextBoxWidth = 50;
            this.ltgCashOnlyAfter.ValueToCompare = null;
            this.ltgCashOnlyAfter.ViewEnabled = false;
            // 
            // grpPaymentGateways
            // 
            this.grpPaymentGateways.AutoSize = true;
            this.grpPaymentGateways.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpPaymentGateways.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPaymentGateways.Controls.Add(this._PaymentGatewayLayout);
            this.grpPaymentGateways.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPaymentGateways.Location = new System.Drawing.Point(3, 52);
            this.grpPaymentGateways.Name = "grpPaymentGateways";
            this.grpPaymentGateways.Size = new System.Drawing.Size(579, 109);
            this.grpPaymentGateways.TabIndex = 0;
            this.grpPaymentGateways.TabStop = false;
            this.grpPaymentGateways.Tag = "grpPaymentGateways";
            this.grpPaymentGateways.Text = "Payment gateways";
            // 
            // _PaymentGatewayLayout
            // 
            this._PaymentGatewayLayout.AutoSize = true;
            this._PaymentGatewayLayout.ColumnCount = 2;
            this._PaymentGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._PaymentGatewayLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._PaymentGatewayLayout.Controls.Add(this.lcgECheckGateway, 0, 1);
            this._PaymentGatewayLayout.Controls.Add(this.lcgCreditCardGateway, 0, 0);
            this._PaymentGatewayLayout.Controls.Add(this.lcgRelayClientCredentials, 1, 0);
            this._PaymentGatewayLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PaymentGatewayLayout.Location = new System.Drawing.Point(3, 16);
            this._PaymentGatewayLayout.Name = "_PaymentGatewayLayout";
            this._PaymentGatewayLayout.RowCount = 2;
            this._PaymentGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentGatewayLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentGatewayLayout.Size = new System.Drawing.Size(573, 90);
            this._PaymentGatewayLayout.TabIndex = 0;
            // 
            // lcgECheckGateway
            // 
            this.lcgECheckGateway.AddBlankRow = false;
            this.lcgECheckGateway.ComboBoxCausesValidation = true;
            this.lcgECheckGateway.ComboBoxDataSource = null;
            this.lcgECheckGateway.ComboBoxDescriptionMember = "";
            this.lcgECheckGateway.ComboBoxDisplayMember = "";
            this.lcgECheckGateway.ComboBoxEnabled = true;
            this.lcgECheckGateway.ComboBoxItemHeight = 13;
            this.lcgECheckGateway.ComboBoxMaxDropDownItems = 8;
            this.lcgECheckGateway.ComboBoxMaxLength = 0;
            this.lcgECheckGateway.ComboBoxSelectedIndex = -1;
            this.lcgECheckGateway.ComboBoxSelectedItem = null;
            this.lcgECheckGateway.ComboBoxSelectedText = "";
            this.lcgECheckGateway.ComboBoxSelectedValue = null;
            this.lcgECheckGateway.ComboBoxShowDescription = false;
            this.lcgECheckGateway.ComboBoxSorted = false;
            this.lcgECheckGateway.ComboBoxTabIndex = 2;
            this.lcgECheckGateway.ComboBoxText = "";
            this.lcgECheckGateway.ComboBoxValueMember = "";
            this.lcgECheckGateway.ComboBoxWidth = 280;
            this.lcgECheckGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcgECheckGateway.IsRequired = false;
            this.lcgECheckGateway.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgECheckGateway.LabelTabIndex = 0;
            this.lcgECheckGateway.LabelText = "E-Check Gateway:";
            this.lcgECheckGateway.LabelWidth = 96;
            this.lcgECheckGateway.Location = new System.Drawing.Point(3, 46);
            this.lcgECheckGateway.Name = "lcgECheckGateway";
            this.lcgECheckGateway.SelectedValue = null;
            this.lcgECheckGateway.Size = new System.Drawing.Size(280, 41);
            this.lcgECheckGateway.TabIndex = 0;
            this.lcgECheckGateway.Tag = "lcgECheckGateway";
            this.lcgECheckGateway.ViewEnabled = false;
            this.lcgECheckGateway.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgECheckGateway_SelectedIndexChanged);
            // 
            // lcgCreditCardGateway
            // 
            this.lcgCreditCardGateway.AddBlankRow = false;
            this.lcgCreditCardGateway.ComboBoxCausesValidation = true;
            this.lcgCreditCardGateway.ComboBoxDataSource = null;
            this.lcgCreditCardGateway.ComboBoxDescriptionMember = "";
            this.lcgCreditCardGateway.ComboBoxDisplayMember = "";
            this.lcgCreditCardGateway.ComboBoxEnabled = true;
            this.lcgCreditCardGateway.ComboBoxItemHeight = 13;
            this.lcgCreditCardGateway.ComboBoxMaxDropDownItems = 8;
            this.lcgCreditCardGateway.ComboBoxMaxLength = 0;
            this.lcgCreditCardGateway.ComboBoxSelectedIndex = -1;
            this.lcgCreditCardGateway.ComboBoxSelectedItem = null;
            this.lcgCreditCardGateway.ComboBoxSelectedText = "";
            this.lcgCreditCardGateway.ComboBoxSelectedValue = null;
            this.lcgCreditCardGateway.ComboBoxShowDescription = false;
            this.lcgCreditCardGateway.ComboBoxSorted = false;
            this.lcgCreditCardGateway.ComboBoxTabIndex = 2;
            this.lcgCreditCardGateway.ComboBoxText = "";
            this.lcgCreditCardGateway.ComboBoxValueMember = "";
            this.lcgCreditCardGateway.ComboBoxWidth = 280;
            this.lcgCreditCardGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcgCreditCardGateway.IsRequired = false;
            this.lcgCreditCardGateway.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCreditCardGateway.LabelTabIndex = 0;
            this.lcgCreditCardGateway.LabelText = "Credit Card Gateway:";
            this.lcgCreditCardGateway.LabelWidth = 107;
            this.lcgCreditCardGateway.Location = new System.Drawing.Point(3, 3);
            this.lcgCreditCardGateway.Name = "lcgCreditCardGateway";
            this.lcgCreditCardGateway.SelectedValue = null;
            this.lcgCreditCardGateway.Size = new System.Drawing.Size(280, 37);
            this.lcgCreditCardGateway.TabIndex = 0;
            this.lcgCreditCardGateway.Tag = "lcgCreditCardGateway";
            this.lcgCreditCardGateway.ViewEnabled = false;
            this.lcgCreditCardGateway.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCreditCardGateWay_SelectedIndexChanged);
            // 
            // lcgRelayClientCredentials
            // 
            this.lcgRelayClientCredentials.AddBlankRow = false;
            this.lcgRelayClientCredentials.ComboBoxCausesValidation = true;
            this.lcgRelayClientCredentials.ComboBoxDataSource = null;
            this.lcgRelayClientCredentials.ComboBoxDescriptionMember = "";
            this.lcgRelayClientCredentials.ComboBoxDisplayMember = "";
            this.lcgRelayClientCredentials.ComboBoxEnabled = true;
            this.lcgRelayClientCredentials.ComboBoxItemHeight = 13;
            this.lcgRelayClientCredentials.ComboBoxMaxDropDownItems = 8;
            this.lcgRelayClientCredentials.ComboBoxMaxLength = 0;
            this.lcgRelayClientCredentials.ComboBoxSelectedIndex = -1;
            this.lcgRelayClientCredentials.ComboBoxSelectedItem = null;
            this.lcgRelayClientCredentials.ComboBoxSelectedText = "";
            this.lcgRelayClientCredentials.ComboBoxSelectedValue = null;
            this.lcgRelayClientCredentials.ComboBoxShowDescription = false;
            this.lcgRelayClientCredentials.ComboBoxSorted = false;
            this.lcgRelayClientCredentials.ComboBoxTabIndex = 2;
            this.lcgRelayClientCredentials.ComboBoxText = "";
            this.lcgRelayClientCredentials.ComboBoxValueMember = "";
            this.lcgRelayClientCredentials.ComboBoxWidth = 280;
            this.lcgRelayClientCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcgRelayClientCredentials.IsRequired = false;
            this.lcgRelayClientCredentials.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgRelayClientCredentials.LabelTabIndex = 0;
            this.lcgRelayClientCredentials.LabelText = "Relay client credentials:";
            this.lcgRelayClientCredentials.LabelWidth = 119;
            this.lcgRelayClientCredentials.Location = new System.Drawing.Point(289, 3);
            this.lcgRelayClientCredentials.Name = "lcgRelayClientCredentials";
            this.lcgRelayClientCredentials.SelectedValue = null;
            this.lcgRelayClientCredentials.Size = new System.Drawing.Size(281, 37);
            this.lcgRelayClientCredentials.TabIndex = 0;
            this.lcgRelayClientCredentials.Tag = "lcgRelayClientCredentials";
            this.lcgRelayClientCredentials.ViewEnabled = false;
            // 
            // grpEndorsements
            // 
            this.grpEndorsements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpEndorsements.Controls.Add(this._EndorsementsLayout);
            this.grpEndorsements.Location = new System.Drawing.Point(3, 167);
            this.grpEndorsements.Name = "grpEndorsements";
            this.grpEndorsements.Size = new System.Drawing.Size(579, 72);
            this.grpEndorsements.TabIndex = 1;
            this.grpEndorsements.TabStop = false;
            this.grpEndorsements.Tag = "grpEndorsements";
            this.grpEndorsements.Text = "Endorsements";
            // 
            // _EndorsementsLayout
            // 
            this._EndorsementsLayout.ColumnCount = 2;
            this._EndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._EndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._EndorsementsLayout.Controls.Add(this._CheckEndorsementsLayout, 0, 0);
            this._EndorsementsLayout.Controls.Add(this._PaymentStubEndorsementsLayout, 1, 0);
            this._EndorsementsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._EndorsementsLayout.Location = new System.Drawing.Point(3, 16);
            this._EndorsementsLayout.Name = "_EndorsementsLayout";
            this._EndorsementsLayout.RowCount = 1;
            this._EndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._EndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._EndorsementsLayout.Size = new System.Drawing.Size(573, 53);
            this._EndorsementsLayout.TabIndex = 0;
            // 
            // _CheckEndorsementsLayout
            // 
            this._CheckEndorsementsLayout.ColumnCount = 2;
            this._CheckEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._CheckEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._CheckEndorsementsLayout.Controls.Add(this.btnAddCheckEndorsement, 1, 0);
            this._CheckEndorsementsLayout.Controls.Add(this.lcgCheckEndorsements, 0, 0);
            this._CheckEndorsementsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._CheckEndorsementsLayout.Location = new System.Drawing.Point(3, 3);
            this._CheckEndorsementsLayout.Name = "_CheckEndorsementsLayout";
            this._CheckEndorsementsLayout.RowCount = 1;
            this._CheckEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._CheckEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this._CheckEndorsementsLayout.Size = new System.Drawing.Size(281, 53);
            this._CheckEndorsementsLayout.TabIndex = 0;
            // 
            // btnAddCheckEndorsement
            // 
            this.btnAddCheckEndorsement.BackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.FlatAppearance.BorderSize = 0;
            this.btnAddCheckEndorsement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddCheckEndorsement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddCheckEndorsement.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnAddCheckEndorsement.Location = new System.Drawing.Point(250, 3);
            this.btnAddCheckEndorsement.Name = "btnAddCheckEndorsement";
            this.btnAddCheckEndorsement.Size = new System.Drawing.Size(25, 55);
            this.btnAddCheckEndorsement.TabIndex = 0;
            this.btnAddCheckEndorsement.UseVisualStyleBackColor = false;
            this.btnAddCheckEndorsement.Click += new System.EventHandler(this.btnAddCheckEndorsement_Click);
            // 
            // lcgCheckEndorsements
            // 
            this.lcgCheckEndorsements.AddBlankRow = false;
            this.lcgCheckEndorsements.ComboBoxCausesValidation = true;
            this.lcgCheckEndorsements.ComboBoxDataSource = null;
            this.lcgCheckEndorsements.ComboBoxDescriptionMember = "";
            this.lcgCheckEndorsements.ComboBoxDisplayMember = "";
            this.lcgCheckEndorsements.ComboBoxEnabled = true;
            this.lcgCheckEndorsements.ComboBoxItemHeight = 13;
            this.lcgCheckEndorsements.ComboBoxMaxDropDownItems = 8;
            this.lcgCheckEndorsements.ComboBoxMaxLength = 0;
            this.lcgCheckEndorsements.ComboBoxSelectedIndex = -1;
            this.lcgCheckEndorsements.ComboBoxSelectedItem = null;
            this.lcgCheckEndorsements.ComboBoxSelectedText = "";
            this.lcgCheckEndorsements.ComboBoxSelectedValue = null;
            this.lcgCheckEndorsements.ComboBoxShowDescription = false;
            this.lcgCheckEndorsements.ComboBoxSorted = false;
            this.lcgCheckEndorsements.ComboBoxTabIndex = 2;
            this.lcgCheckEndorsements.ComboBoxText = "";
            this.lcgCheckEndorsements.ComboBoxValueMember = "";
            this.lcgCheckEndorsements.ComboBoxWidth = 242;
            this.lcgCheckEndorsements.IsRequired = false;
            this.lcgCheckEndorsements.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCheckEndorsements.LabelTabIndex = 0;
            this.lcgCheckEndorsements.LabelText = "Check Endorsements:";
            this.lcgCheckEndorsements.LabelWidth = 111;
            this.lcgCheckEndorsements.Location = new System.Drawing.Point(3, 3);
            this.lcgCheckEndorsements.Name = "lcgCheckEndorsements";
            this.lcgCheckEndorsements.SelectedValue = null;
            this.lcgCheckEndorsements.Size = new System.Drawing.Size(243, 39);
            this.lcgCheckEndorsements.TabIndex = 0;
            this.lcgCheckEndorsements.Tag = "lcgCheckEndorsements";
            this.lcgCheckEndorsements.ViewEnabled = false;
            this.lcgCheckEndorsements.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCheckEndorsements_SelectedIndexChanged);
            // 
            // _PaymentStubEndorsementsLayout
            // 
            this._PaymentStubEndorsementsLayout.ColumnCount = 2;
            this._PaymentStubEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._PaymentStubEndorsementsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._PaymentStubEndorsementsLayout.Controls.Add(this.lcgPaymentStubEndorsements, 0, 0);
            this._PaymentStubEndorsementsLayout.Controls.Add(this.btnAddPaymentStubEndorsement, 1, 0);
            this._PaymentStubEndorsementsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._PaymentStubEndorsementsLayout.Location = new System.Drawing.Point(290, 3);
            this._PaymentStubEndorsementsLayout.Name = "_PaymentStubEndorsementsLayout";
            this._PaymentStubEndorsementsLayout.RowCount = 1;
            this._PaymentStubEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._PaymentStubEndorsementsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this._PaymentStubEndorsementsLayout.Size = new System.Drawing.Size(280, 53);
            this._PaymentStubEndorsementsLayout.TabIndex = 0;
            // 
            // lcgPaymentStubEndorsements
            // 
            this.lcgPaymentStubEndorsements.AddBlankRow = false;
            this.lcgPaymentStubEndorsements.ComboBoxCausesValidation = true;
            this.lcgPaymentStubEndorsements.ComboBoxDataSource = null;
            this.lcgPaymentStubEndorsements.ComboBoxDescriptionMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxDisplayMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxEnabled = true;
            this.lcgPaymentStubEndorsements.ComboBoxItemHeight = 13;
            this.lcgPaymentStubEndorsements.ComboBoxMaxDropDownItems = 8;
            this.lcgPaymentStubEndorsements.ComboBoxMaxLength = 0;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedIndex = -1;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedItem = null;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedText = "";
            this.lcgPaymentStubEndorsements.ComboBoxSelectedValue = null;
            this.lcgPaymentStubEndorsements.ComboBoxShowDescription = false;
            this.lcgPaymentStubEndorsements.ComboBoxSorted = false;
            this.lcgPaymentStubEndorsements.ComboBoxTabIndex = 2;
            this.lcgPaymentStubEndorsements.ComboBoxText = "";
            this.lcgPaymentStubEndorsements.ComboBoxValueMember = "";
            this.lcgPaymentStubEndorsements.ComboBoxWidth = 242;
            this.lcgPaymentStubEndorsements.IsRequired = false;
            this.lcgPaymentStubEndorsements.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgPaymentStubEndorsements.LabelTabIndex = 0;
            this.lcgPaymentStubEndorsements.LabelText = "Payment Stub Endorsements:";
            this.lcgPaymentStubEndorsements.LabelWidth = 146;
            this.lcgPaymentStubEndorsements.Location = new System.Drawing.Point(3, 3);
            this.lcgPaymentStubEndorsements.Name = "lcgPaymentStubEndorsements";
            this.lcgPaymentStubEndorsements.SelectedValue = null;
            this.lcgPaymentStubEndorsements.Size = new System.Drawing.Size(243, 39);
            this.lcgPaymentStubEndorsements.TabIndex = 0;
            this.lcgPaymentStubEndorsements.Tag = "lcgPaymentStubEndorsements";
            this.lcgPaymentStubEndorsements.ViewEnabled = false;
            this.lcgPaymentStubEndorsements.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPaymentStubEndorsements_SelectedIndexChanged);
            // 
            // btnAddPaymentStubEndorsement
            // 
            this.btnAddPaymentStubEndorsement.BackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.FlatAppearance.BorderSize = 0;
            this.btnAddPaymentStubEndorsement.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddPaymentStubEndorsement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPaymentStubEndorsement.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnAddPaymentStubEndorsement.Location = new System.Drawing.Point(250, 3);
            this.btnAddPaymentStubEndorsement.Name = "btnAddPaymentStubEndorsement";
            this.btnAddPaymentStubEndorsement.Size = new System.Drawing.Size(25, 55);
            this.btnAddPaymentStubEndorsement.TabIndex = 0;
            this.btnAddPaymentStubEndorsement.UseVisualStyleBackColor = false;
            this.btnAddPaymentStubEndorsement.Click += new System.EventHandler(this.btnAddPaymentStubEndorsement_Click);
            // 
            // grpInterface
            // 
            this.grpInterface.AutoSize = true;
            this.grpInterface.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpInterface.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInterface.Controls.Add(this._InterfaceLayout);
            this.grpInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInterface.Location = new System.Drawing.Point(3, 245);
            this.grpInterface.Name = "grpInterface";
            this.grpInterface.Size = new System.Drawing.Size(579, 165);
            this.grpInterface.TabIndex = 1;
            this.grpInterface.TabStop = false;
            this.grpInterface.Text = "Interface";
            // 
            // _InterfaceLayout
            // 
            this._InterfaceLayout.AutoSize = true;
            this._InterfaceLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._InterfaceLayout.ColumnCount = 3;
            this._InterfaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._InterfaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._InterfaceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._InterfaceLayout.Controls.Add(this.lcgInterface, 0, 0);
            this._InterfaceLayout.Controls.Add(this.lblMustSave, 0, 2);
            this._InterfaceLayout.Controls.Add(this.btnSetupInterface, 0, 4);
            this._InterfaceLayout.Controls.Add(this.btnExportTransactions, 0, 6);
            this._InterfaceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._InterfaceLayout.Location = new System.Drawing.Point(3, 16);
            this._InterfaceLayout.Name = "_InterfaceLayout";
            this._InterfaceLayout.Padding = new System.Windows.Forms.Padding(5);
            this._InterfaceLayout.RowCount = 7;
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._InterfaceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._InterfaceLayout.Size = new System.Drawing.Size(573, 146);
            this._InterfaceLayout.TabIndex = 0;
            // 
            // lcgInterface
            // 
            this.lcgInterface.AddBlankRow = false;
            this._InterfaceLayout.SetColumnSpan(this.lcgInterface, 2);
            this.lcgInterface.ComboBoxCausesValidation = true;
            this.lcgInterface.ComboBoxDataSource = null;
            this.lcgInterface.ComboBoxDescriptionMember = "";
            this.lcgInterface.ComboBoxDisplayMember = "";
            this.lcgInterface.ComboBoxEnabled = true;
            this.lcgInterface.ComboBoxItemHeight = 13;
            this.lcgInterface.ComboBoxMaxDropDownItems = 8;
            this.lcgInterface.ComboBoxMaxLength = 0;
            this.lcgInterface.ComboBoxSelectedIndex = -1;
            this.lcgInterface.ComboBoxSelectedItem = null;
            this.lcgInterface.ComboBoxSelectedText = "";
            this.lcgInterface.ComboBoxSelectedValue = null;
            this.lcgInterface.ComboBoxShowDescription = false;
            this.lcgInterface.ComboBoxSorted = false;
            this.lcgInterface.ComboBoxTabIndex = 2;
            this.lcgInterface.ComboBoxText = "";
            this.lcgInterface.ComboBoxValueMember = "";
            this.lcgInterface.ComboBoxWidth = 250;
            this.lcgInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcgInterface.IsRequired = false;
            this.lcgInterface.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgInterface.LabelTabIndex = 0;
            this.lcgInterface.LabelText = "Interface Type:";
            this.lcgInterface.LabelWidth = 79;
            this.lcgInterface.Location = new System.Drawing.Point(8, 8);
            this.lcgInterface.Name = "lcgInterface";
            this.lcgInterface.SelectedValue = null;
            this.lcgInterface.Size = new System.Drawing.Size(276, 44);
            this.lcgInterface.TabIndex = 0;
            this.lcgInterface.Tag = "lcgInterface";
            this.lcgInterface.ViewEnabled = false;
            this.lcgInterface.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgInterface_ComboBoxSelectedIndexChanged);
            // 
            // lblMustSave
            // 
            this._InterfaceLayout.SetColumnSpan(this.lblMustSave, 3);
            this.lblMustSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMustSave.IsLabelFromResource = true;
            this.lblMustSave.Location = new System.Drawing.Point(8, 60);
            this.lblMustSave.Name = "lblMustSave";
            this.lblMustSave.Size = new System.Drawing.Size(557, 13);
            this.lblMustSave.TabIndex = 1;
            this.lblMustSave.Tag = "lblMustSave";
            this.lblMustSave.Text = "Must save community information before completing interface setup.";
            // 
            // btnSetupInterface
            // 
            this.btnSetupInterface.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSetupInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSetupInterface.Enabled = false;
            this.btnSetupInterface.ForeColor = System.Drawing.Color.Yellow;
            this.btnSetupInterface.Location = new System.Drawing.Point(8, 81);
            this.btnSetupInterface.Name = "btnSetupInterface";
            this.btnSetupInterface.ParentElement = null;
            this.btnSetupInterface.Size = new System.Drawing.Size(141, 23);
            this.btnSetupInterface.TabIndex = 2;
            this.btnSetupInterface.Tag = "btnSetupInterface";
            this.btnSetupInterface.Text = "Setup Interface";
            this.btnSetupInterface.UseVisualStyleBackColor = false;
            this.btnSetupInterface.Click += new System.EventHandler(this.btnSetupInterface_Click);
            // 
            // btnExportTransactions
            // 
            this.btnExportTransactions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnExportTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExportTransactions.Enabled = false;
            this.btnExportTransactions.ForeColor = System.Drawing.Color.Yellow;
            this.btnExportTransactions.Location = new System.Drawing.Point(8, 115);
            this.btnExportTransactions.Name = "btnExportTransactions";
            this.btnExportTransactions.ParentElement = null;
            this.btnExportTransactions.Size = new System.Drawing.Size(141, 23);
            this.btnExportTransactions.TabIndex = 4;
            this.btnExportTransactions.Tag = "btnExportTransactions";
            this.btnExportTransactions.Text = "Data Exchange";
            this.btnExportTransactions.UseVisualStyleBackColor = false;
            this.btnExportTransactions.Click += new System.EventHandler(this.btnExportTransactions_Click);
            // 
            // tpgExportDetails
            // 
            this.tpgExportDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgExportDetails.Controls.Add(this.grpExportDetails);
            this.tpgExportDetails.Location = new System.Drawing.Point(4, 25);
            this.tpgExportDetails.Name = "tpgExportDetails";
            this.tpgExportDetails.Size = new System.Drawing.Size(585, 540);
            this.tpgExportDetails.TabIndex = 0;
            this.tpgExportDetails.Text = "Export Details";
            // 
            // grpExportDetails
            // 
            this.grpExportDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExportDetails.Controls.Add(this.lcgExportTypeID);
            this.grpExportDetails.Controls.Add(this.ltgNotificationURL);
            this.grpExportDetails.Controls.Add(this.ltgNotificationEmail);
            this.grpExportDetails.Controls.Add(this.ltgExPassword);
            this.grpExportDetails.Controls.Add(this.ltgUserName);
            this.grpExportDetails.Controls.Add(this.ltgPMGSiteID);
            this.grpExportDetails.Controls.Add(this.ltgPMCURL);
            this.grpExportDetails.Controls.Add(this.btnTranCodes);
            this.grpExportDetails.Controls.Add(this.ltgExportDays);
            this.grpExportDetails.Controls.Add(this.chkIsNewCustomerEBill);
            this.grpExportDetails.Location = new System.Drawing.Point(10, 20);
            this.grpExportDetails.Name = "grpExportDetails";
            this.grpExportDetails.Size = new System.Drawing.Size(564, 232);
            this.grpExportDetails.TabIndex = 10;
            this.grpExportDetails.TabStop = false;
            this.grpExportDetails.Tag = "grpExportDetails";
            this.grpExportDetails.Text = "Export details";
            // 
            // lcgExportTypeID
            // 
            this.lcgExportTypeID.AddBlankRow = false;
            this.lcgExportTypeID.ComboBoxCausesValidation = true;
            this.lcgExportTypeID.ComboBoxDataSource = null;
            this.lcgExportTypeID.ComboBoxDescriptionMember = "";
            this.lcgExportTypeID.ComboBoxDisplayMember = "";
            this.lcgExportTypeID.ComboBoxEnabled = true;
            this.lcgExportTypeID.ComboBoxItemHeight = 13;
            this.lcgExportTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgExportTypeID.ComboBoxMaxLength = 0;
            this.lcgExportTypeID.ComboBoxSelectedIndex = -1;
            this.lcgExportTypeID.ComboBoxSelectedItem = null;
            this.lcgExportTypeID.ComboBoxSelectedText = "";
            this.lcgExportTypeID.ComboBoxSelectedValue = null;
            this.lcgExportTypeID.ComboBoxShowDescription = false;
            this.lcgExportTypeID.ComboBoxSorted = false;
            this.lcgExportTypeID.ComboBoxTabIndex = 1;
            this.lcgExportTypeID.ComboBoxText = "";
            this.lcgExportTypeID.ComboBoxValueMember = "";
            this.lcgExportTypeID.ComboBoxWidth = 267;
            this.lcgExportTypeID.IsRequired = false;
            this.lcgExportTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgExportTypeID.LabelTabIndex = 0;
            this.lcgExportTypeID.LabelText = "Export type:";
            this.lcgExportTypeID.LabelWidth = 63;
            this.lcgExportTypeID.Location = new System.Drawing.Point(10, 112);
            this.lcgExportTypeID.Name = "lcgExportTypeID";
            this.lcgExportTypeID.SelectedValue = null;
            this.lcgExportTypeID.Size = new System.Drawing.Size(267, 37);
            this.lcgExportTypeID.TabIndex = 30;
            this.lcgExportTypeID.Tag = "lcgExportTypeID";
            this.lcgExportTypeID.ViewEnabled = false;
            // 
            // ltgNotificationURL
            // 
            this.ltgNotificationURL.LabelText = "Notification URL:";
            this.ltgNotificationURL.Location = new System.Drawing.Point(287, 66);
            this.ltgNotificationURL.Name = "ltgNotificationURL";
            this.ltgNotificationURL.Size = new System.Drawing.Size(267, 36);
            this.ltgNotificationURL.TabIndex = 60;
            this.ltgNotificationURL.Tag = "ltgNotificationURL";
            this.ltgNotificationURL.TextBoxMaxLength = 80;
            this.ltgNotificationURL.TextBoxTabIndex = 1;
            this.ltgNotificationURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Url;
            // 
            // ltgNotificationEmail
            // 
            this.ltgNotificationEmail.LabelText = "Notification Email:";
            this.ltgNotificationEmail.Location = new System.Drawing.Point(287, 20);
            this.ltgNotificationEmail.Name = "ltgNotificationEmail";
            this.ltgNotificationEmail.Size = new System.Drawing.Size(267, 36);
            this.ltgNotificationEmail.TabIndex = 50;
            this.ltgNotificationEmail.Tag = "ltgNotificationEmail";
            this.ltgNotificationEmail.TextBoxMaxLength = 80;
            this.ltgNotificationEmail.TextBoxTabIndex = 1;
            this.ltgNotificationEmail.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Email;
            // 
            // ltgExPassword
            // 
            this.ltgExPassword.LabelText = "Password:";
            this.ltgExPassword.Location = new System.Drawing.Point(10, 66);
            this.ltgExPassword.Name = "ltgExPassword";
            this.ltgExPassword.Size = new System.Drawing.Size(267, 36);
            this.ltgExPassword.TabIndex = 20;
            this.ltgExPassword.Tag = "ltgExPassword";
            this.ltgExPassword.TextBoxMaxLength = 15;
            this.ltgExPassword.TextBoxTabIndex = 1;
            // 
            // ltgUserName
            // 
            this.ltgUserName.LabelText = "User name:";
            this.ltgUserName.Location = new System.Drawing.Point(10, 20);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(267, 36);
            this.ltgUserName.TabIndex = 10;
            this.ltgUserName.Tag = "ltgUserName";
            this.ltgUserName.TextBoxMaxLength = 15;
            this.ltgUserName.TextBoxTabIndex = 1;
            // 
            // ltgPMGSiteID
            // 
            this.ltgPMGSiteID.AllowLeadingZero = false;
            this.ltgPMGSiteID.AllowNegative = false;
            this.ltgPMGSiteID.compareValidation = false;
            this.ltgPMGSiteID.ControlToCompare = null;
            this.ltgPMGSiteID.IsMandatory = false;
            this.ltgPMGSiteID.IsRequired = false;
            this.ltgPMGSiteID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgPMGSiteID.LabelTabIndex = 0;
            this.ltgPMGSiteID.LabelText = "Site ID:";
            this.ltgPMGSiteID.LabelWidth = 42;
            this.ltgPMGSiteID.Location = new System.Drawing.Point(287, 112);
            this.ltgPMGSiteID.MaximumValue = ((long)(9999999999999));
            this.ltgPMGSiteID.MinimumValue = ((long)(0));
            this.ltgPMGSiteID.Name = "ltgPMGSiteID";
            this.ltgPMGSiteID.Size = new System.Drawing.Size(267, 36);
            this.ltgPMGSiteID.TabIndex = 70;
            this.ltgPMGSiteID.Tag = "ltgPMGSiteID";
            this.ltgPMGSiteID.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPMGSiteID.TextBoxCausesValidation = true;
            this.ltgPMGSiteID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPMGSiteID.TextBoxEnabled = true;
            this.ltgPMGSiteID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPMGSiteID.TextBoxHeight = 20;
            this.ltgPMGSiteID.TextBoxMaxLength = 20;
            this.ltgPMGSiteID.TextBoxMultiline = false;
            this.ltgPMGSiteID.TextBoxPasswordChar = '\0';
            this.ltgPMGSiteID.TextBoxReadOnly = false;
            this.ltgPMGSiteID.TextBoxTabIndex = 1;
            this.ltgPMGSiteID.TextBoxText = "";
            this.ltgPMGSiteID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPMGSiteID.TextBoxWidth = 267;
            this.ltgPMGSiteID.ValueToCompare = null;
            this.ltgPMGSiteID.ViewEnabled = false;
            // 
            // ltgPMCURL
            // 
            this.ltgPMCURL.LabelText = "PMC URL:";
            this.ltgPMCURL.Location = new System.Drawing.Point(10, 158);
            this.ltgPMCURL.Name = "ltgPMCURL";
            this.ltgPMCURL.Size = new System.Drawing.Size(267, 36);
            this.ltgPMCURL.TabIndex = 40;
            this.ltgPMCURL.Tag = "ltgPMCURL";
            this.ltgPMCURL.TextBoxMaxLength = 80;
            this.ltgPMCURL.TextBoxTabIndex = 1;
            this.ltgPMCURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Url;
            // 
            // btnTranCodes
            // 
            this.btnTranCodes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnTranCodes.ForeColor = System.Drawing.Color.Yellow;
            this.btnTranCodes.Location = new System.Drawing.Point(287, 172);
            this.btnTranCodes.Name = "btnTranCodes";
            this.btnTranCodes.ParentElement = null;
            this.btnTranCodes.Size = new System.Drawing.Size(100, 23);
            this.btnTranCodes.TabIndex = 151;
            this.btnTranCodes.Text = "Transaction Codes";
            this.btnTranCodes.UseVisualStyleBackColor = false;
            this.btnTranCodes.Visible = false;
            this.btnTranCodes.Click += new System.EventHandler(this.btnTranCodes_Click);
            // 
            // ltgExportDays
            // 
            this.ltgExportDays.AllowLeadingZero = false;
            this.ltgExportDays.AllowNegative = false;
            this.ltgExportDays.compareValidation = false;
            this.ltgExportDays.ControlToCompare = null;
            this.ltgExportDays.IsMandatory = false;
            this.ltgExportDays.IsRequired = false;
            this.ltgExportDays.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgExportDays.LabelTabIndex = 0;
            this.ltgExportDays.LabelText = "Export days:";
            this.ltgExportDays.LabelWidth = 65;
            this.ltgExportDays.Location = new System.Drawing.Point(287, 158);
            this.ltgExportDays.MaximumValue = ((long)(365));
            this.ltgExportDays.MinimumValue = ((long)(0));
            this.ltgExportDays.Name = "ltgExportDays";
            this.ltgExportDays.Size = new System.Drawing.Size(267, 36);
            this.ltgExportDays.TabIndex = 80;
            this.ltgExportDays.Tag = "ltgExportDays";
            this.ltgExportDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgExportDays.TextBoxCausesValidation = true;
            this.ltgExportDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgExportDays.TextBoxEnabled = true;
            this.ltgExportDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgExportDays.TextBoxHeight = 20;
            this.ltgExportDays.TextBoxMaxLength = 4;
            this.ltgExportDays.TextBoxMultiline = false;
            this.ltgExportDays.TextBoxPasswordChar = '\0';
            this.ltgExportDays.TextBoxReadOnly = false;
            this.ltgExportDays.TextBoxTabIndex = 1;
            this.ltgExportDays.TextBoxText = "";
            this.ltgExportDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgExportDays.TextBoxWidth = 267;
            this.ltgExportDays.ValueToCompare = null;
            this.ltgExportDays.ViewEnabled = false;
            // 
            // chkIsNewCustomerEBill
            // 
            this.chkIsNewCustomerEBill.AutoSize = true;
            this.chkIsNewCustomerEBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsNewCustomerEBill.Location = new System.Drawing.Point(10, 204);
            this.chkIsNewCustomerEBill.Name = "chkIsNewCustomerEBill";
            this.chkIsNewCustomerEBill.Size = new System.Drawing.Size(158, 18);
            this.chkIsNewCustomerEBill.TabIndex = 90;
            this.chkIsNewCustomerEBill.Tag = "chkIsNewCustomerEBill";
            this.chkIsNewCustomerEBill.Text = "Email bill to new customers";
            this.chkIsNewCustomerEBill.UseVisualStyleBackColor = false;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnSave.ForeColor = System.Drawing.Color.Yellow;
            this.btnSave.Location = new System.Drawing.Point(366, 590);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 430;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.EnabledChanged += new System.EventHandler(this.btnSave_EnabledChanged);
            // 
            // btnVariances
            // 
            this.btnVariances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnVariances.ForeColor = System.Drawing.Color.Yellow;
            this.btnVariances.Location = new System.Drawing.Point(111, 590);
            this.btnVariances.Name = "btnVariances";
            this.btnVariances.ParentElement = null;
            this.btnVariances.Size = new System.Drawing.Size(75, 23);
            this.btnVariances.TabIndex = 151;
            this.btnVariances.Tag = "btnVariances";
            this.btnVariances.UseVisualStyleBackColor = false;
            this.btnVariances.Click += new System.EventHandler(this.AssociateVariances);
            // 
            // btnBillingInfo
            // 
            this.btnBillingInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnBillingInfo.ForeColor = System.Drawing.Color.Yellow;
            this.btnBillingInfo.Location = new System.Drawing.Point(196, 590);
            this.btnBillingInfo.Name = "btnBillingInfo";
            this.btnBillingInfo.ParentElement = null;
            this.btnBillingInfo.Size = new System.Drawing.Size(75, 23);
            this.btnBillingInfo.TabIndex = 152;
            this.btnBillingInfo.Text = "BillingInfo";
            this.btnBillingInfo.UseVisualStyleBackColor = false;
            this.btnBillingInfo.Click += new System.EventHandler(this.btnBillingInfo_Click);
            // 
            // btnBillingHistory
            // 
            this.btnBillingHistory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnBillingHistory.ForeColor = System.Drawing.Color.Yellow;
            this.btnBillingHistory.Location = new System.Drawing.Point(281, 590);
            this.btnBillingHistory.Name = "btnBillingHistory";
            this.btnBillingHistory.ParentElement = null;
            this.btnBillingHistory.Size = new System.Drawing.Size(75, 23);
            this.btnBillingHistory.TabIndex = 153;
            this.btnBillingHistory.Text = "btnBillingHistory";
            this.btnBillingHistory.UseVisualStyleBackColor = false;
            this.btnBillingHistory.Click += new System.EventHandler(this.btnBillingHistory_Click);
            // 
            // grpTransactionCode
            // 
            this.grpTransactionCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTransactionCode.Location = new System.Drawing.Point(10, 234);
            this.grpTransactionCode.Name = "grpTransactionCode";
            this.grpTransactionCode.Size = new System.Drawing.Size(564, 204);
            this.grpTransactionCode.TabIndex = 10;
            this.grpTransactionCode.TabStop = false;
            this.grpTransactionCode.Tag = "grpTransactionCode";
            this.grpTransactionCode.Text = "Transaction codes";
            // 
            // EditProperty
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(616, 620);
            this.Controls.Add(this.btnBillingHistory);
            this.Controls.Add(this.btnBillingInfo);
            this.Controls.Add(this.btnVariances);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabProperty);
            this.Name = "EditProperty";
            this.SaveButton = this.btnSave;
            this.Tag = "EditProperty";
            this.Text = "EditProperty";
            this.Load += new System.EventHandler(this.EditProperty_Load);
            this.Controls.SetChildIndex(this.tabProperty, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnBillingInfo, 0);
            this.Controls.SetChildIndex(this.btnVariances, 0);
            this.Controls.SetChildIndex(this.btnBillingHistory, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabProperty.ResumeLayout(false);
            this.tpgProperty.ResumeLayout(false);
            this.grpPropDetails.ResumeLayout(false);
            this.grpPropDetails.PerformLayout();
            this.grpPropertySettings.ResumeLayout(false);
            this.grpPropertySettings.PerformLayout();
            this.tpgRoutes.ResumeLayout(false);
            this.grpRoutesAssociation.ResumeLayout(false);
            this.grpCodeAssociation.ResumeLayout(false);
            this.tpgServices.ResumeLayout(false);
            this.grpServiceDetails.ResumeLayout(false);
            this.grpServiceDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServiceRateOverrides)).EndInit();
            this.grpServiceSelection.ResumeLayout(false);
            this.tpgTransactionDetail.ResumeLayout(false);
            this.grpFiscalPeriods.ResumeLayout(false);
            this.grpFiscalPeriods.PerformLayout();
            this.grpPreferredDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPreferredDates)).EndInit();
            this.grpCommunityDefinedFeeDistribution.ResumeLayout(false);
            this.grpCommunityDefinedFeeDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFeeDistribution)).EndInit();
            this.grpPayoffOrder.ResumeLayout(false);
            this.grpPayoffOrder.PerformLayout();
            this.depositOptionsLayout.ResumeLayout(false);
            this.depositOptionsLayout.PerformLayout();
            this.grpDepositOptions.ResumeLayout(false);
            this.grpDepositOptions.PerformLayout();
            this.tpgOptions.ResumeLayout(false);
            this._PaymentOptionsLayout.ResumeLayout(false);
            this._PaymentOptionsLayout.PerformLayout();
            this._MiscPaymentOptionsLayout.ResumeLayout(false);
            this.ltgCashOnlyAfterDisconnects.ResumeLayout(false);
            this.ltgCashOnlyAfterDisconnects.PerformLayout();
            this.grpPaymentGateways.ResumeLayout(false);
            this.grpPaymentGateways.PerformLayout();
            this._PaymentGatewayLayout.ResumeLayout(false);
            this.grpEndorsements.ResumeLayout(false);
            this._EndorsementsLayout.ResumeLayout(false);
            this._CheckEndorsementsLayout.ResumeLayout(false);
            this._PaymentStubEndorsementsLayout.ResumeLayout(false);
            this.grpInterface.ResumeLayout(false);
            this.grpInterface.PerformLayout();
            this._InterfaceLayout.ResumeLayout(false);
            this._InterfaceLayout.PerformLayout();
            this.tpgExportDetails.ResumeLayout(false);
            this.grpExportDetails.ResumeLayout(false);
            this.grpExportDetails.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
