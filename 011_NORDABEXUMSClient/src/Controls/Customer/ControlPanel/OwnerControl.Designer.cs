using NORDABEX.UMS.Client.Common.Utils.ControlPanel;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// Part of the partial class representing a control that displays the owner name and address.
    /// </summary>
    public partial class OwnerControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OwnerControl));
            this.grpOwnerMessageCenter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.btnOwnerAdd = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnOwnerSearch = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.ltgOnrAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkOnrIsPublic = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.tabOwner = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(components) { Padding = ACPSizeManager.TabControlPadding };
            this.tpgOwnerAddress = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.cntxOnrAddress = new System.Windows.Forms.ContextMenuStrip(components);
            this.cntxOnrPreview = new NORDABEX.UMS.FWK.UI.ToolStrip.NordabexToolStripMenuItem();
            this.txtOnrCustomerAdrs4 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.txtOnrCustomerAdrs3 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.txtOnrCustomerAdrs2 = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
            this.lblOwnerPhoneNo = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
            this.lstOwnerPhoneNos = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(components);
            this.ltgOnrEmailAdrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgOnrCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnOwnerCntryLookup = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.lcgOnrCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgOnrZIPCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnOwnerStateLookUp = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.ltgOnrCustomerCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgOnrStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgOnrCustomerAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgOnrCareOf = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkOnrIsPrimary = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.lcgOnrAdrsTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tbgOwnerPhone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.ltgOnrGeoCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.imgOnrGeoCode = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.tpgOwnerPersonalInfo = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.ltgOnrBusinessTaxNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpOnrPersonDOB = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ltgOnrPersonSSNString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.lcgOnrPersonDLStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgOnrPersonDLNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.tpgOwnerAutoPayment = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.ltgEnrollDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.chkOnrIncludeCreditBalCust = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.ltgOnrMaxAmt = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.chkOnrWillPrenotify = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.lcgOnrPayMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOnrRecurringPayOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOnrDraftTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOnrBankID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOnrDraftAccountNoString = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexPwdTxtGrp();
            this.btnOnrConfigureRecurringPaymentToken = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpgOwnerCodes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.grdOwnerUDC = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgOwnerDocuments = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
            this.grdOnrCustomerDocuments = new CustomerDocumentsGridControl();
            this.ltgOnrCBSWCustID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkOnrIsBankrupt = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.chkOnrIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.ltgOnrSpousename = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgOnrCustomerTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgOnrPersonSfx = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgOnrPersonLName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgOnrPersonMName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgOnrTitleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgOnrBusinessName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgOnrPersonFName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkOnrNoPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.btnSetupCommunicationPref = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdOwnerAccNotes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(components);
            this._customerAddSearchButtonsPanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.tabOwner.SuspendLayout();
            this.tpgOwnerAddress.SuspendLayout();
            this.cntxOnrAddress.SuspendLayout();
            this.tpgOwnerPersonalInfo.SuspendLayout();
            this.tpgOwnerAutoPayment.SuspendLayout();
            this.tpgOwnerCodes.SuspendLayout();
            this.tpgOwnerDocuments.SuspendLayout();
            this._customerAddSearchButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdOwnerAccNotes
            // 
            this.grdOwnerAccNotes.CaptionVisible = false;
            this.grdOwnerAccNotes.DataMember = "";
            this.grdOwnerAccNotes.EnableMultipleSelection = true;
            this.grdOwnerAccNotes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdOwnerAccNotes.HeaderKey = "CustomerControlPanel.grdOwnerAccNotes";
            this.grdOwnerAccNotes.IsColumnResized = false;
            this.grdOwnerAccNotes.Name = "grdOwnerAccNotes";
            this.grdOwnerAccNotes.Position = -1;
            this.grdOwnerAccNotes.PrimaryKey = null;
            this.grdOwnerAccNotes.ReadOnly = true;
            this.grdOwnerAccNotes.RowHeadersVisible = false;
            this.grdOwnerAccNotes.TabIndex = 1;
            this.grdOwnerAccNotes.WillNotifyStateChange = false;  
            grdOwnerAccNotes.AutoSizeColumnWidth = true;
            this.grdOwnerAccNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // grpOwnerMessageCenter
            //
            this.grpOwnerMessageCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOwnerMessageCenter.Name = "grpOwnerMessageCenter";
            this.grpOwnerMessageCenter.TabIndex = 400;
            this.grpOwnerMessageCenter.TabStop = false;
            this.grpOwnerMessageCenter.Text = NORDABEX.UMS.Client.Properties.Resources.MessageCenter;
            this.grpOwnerMessageCenter.Controls.Add(this.grdOwnerAccNotes);
            this.grpOwnerMessageCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // btnOwnerAdd
            //
            this.btnOwnerAdd.FlatAppearance.BorderSize = 0;
            this.btnOwnerAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerAdd.Image = global::NORDABEX.UMS.Client.Properties.Resources.administrator_add_64;
            this.btnOwnerAdd.Name = "btnOwnerAdd";
            this.btnOwnerAdd.ParentElement = null;
            this.btnOwnerAdd.Size = new System.Drawing.Size(30, 30);
            this.btnOwnerAdd.TabIndex = 20;
            this.btnOwnerAdd.Tag = "bthOwnerAdd";
            this.btnOwnerAdd.UseVisualStyleBackColor = false;
            this.btnOwnerAdd.Click += new System.EventHandler(this.AddOwner);
            btnOwnerAdd.AutoSize = false;
            btnOwnerAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            //
            // btnOwnerSearch
            //
            this.btnOwnerSearch.FlatAppearance.BorderSize = 0;
            this.btnOwnerSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerSearch.Image = global::NORDABEX.UMS.Client.Properties.Resources.binoculars_64;
            this.btnOwnerSearch.Name = "btnOwnerSearch";
            this.btnOwnerSearch.ParentElement = null;
            this.btnOwnerSearch.Size = new System.Drawing.Size(30, 30);
            this.btnOwnerSearch.TabIndex = 15;
            this.btnOwnerSearch.Tag = "mnuEditFindandReplaceFind";
            this.btnOwnerSearch.UseVisualStyleBackColor = false;
            this.btnOwnerSearch.Click += new System.EventHandler(this.SearchOwner);
            btnOwnerSearch.AutoSize = false;
            btnOwnerSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            // 
            // ltgOnrAccountNo
            //
            this.ltgOnrAccountNo.Expression = "([A-Z0-9])([A-Z0-9\\.\\-_])*$";
            this.ltgOnrAccountNo.IsMandatory = true;
            this.ltgOnrAccountNo.LabelText = NORDABEX.UMS.Client.Properties.Resources.CustomerNo;
            this.ltgOnrAccountNo.Name = "ltgOnrAccountNo";
            this.ltgOnrAccountNo.TabIndex = 10;
            this.ltgOnrAccountNo.TextBoxMaxLength = 12;
            this.ltgOnrAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AccountNo;
            this.ltgOnrAccountNo.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgOnrAccountNo_TextBoxLeave);
            this.ltgOnrAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(ltgOnrAccountNo_TextBoxTextChanged);
            this.ltgOnrAccountNo.Validating += new System.ComponentModel.CancelEventHandler(ltgOnrAccountNo_Validating);
            //
            // chkOnrIsPublic
            //
            this.chkOnrIsPublic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrIsPublic.Name = "chkOnrIsPublic";
            this.chkOnrIsPublic.TabIndex = 40;
            this.chkOnrIsPublic.Tag = "chkIsPublic";
            this.chkOnrIsPublic.Text = global::NORDABEX.UMS.Client.Properties.Resources.Public;
            this.chkOnrIsPublic.UseVisualStyleBackColor = true;
            // 
            // tabOwner
            // 
            this.tabOwner.Controls.Add(tpgOwnerAddress);
            this.tabOwner.Controls.Add(tpgOwnerPersonalInfo);
            this.tabOwner.Controls.Add(tpgOwnerAutoPayment);
            this.tabOwner.Controls.Add(tpgOwnerCodes);
            this.tabOwner.Controls.Add(tpgOwnerDocuments);
            this.tabOwner.Name = "tabOwner";
            this.tabOwner.SelectedIndex = 0;
            this.tabOwner.TabIndex = 100;
            tabOwner.AutoSize = true;
            tabOwner.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // btnSetupCommunicationPref
            //
            this.btnSetupCommunicationPref.Name = "btnSetupCommunicationPref";
            this.btnSetupCommunicationPref.ParentElement = null;
            this.btnSetupCommunicationPref.TabIndex = 22;
            this.btnSetupCommunicationPref.Text = NORDABEX.UMS.Client.Properties.Resources.CommunicationPreferences;
            this.btnSetupCommunicationPref.UseVisualStyleBackColor = true;
            this.btnSetupCommunicationPref.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            btnSetupCommunicationPref.Click += new System.EventHandler(this.btnSetupCommunicationPref_Click);
            // 
            // cntxOnrAddress
            // 
            this.cntxOnrAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            cntxOnrPreview});
            this.cntxOnrAddress.Name = "cntxOnrAddress";
            this.cntxOnrAddress.Size = new System.Drawing.Size(161, 26);
            // 
            // cntxPreview
            // 
            cntxOnrPreview.AvailableSameAsEnabled = true;
            cntxOnrPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            cntxOnrPreview.IsLabelFromResource = true;
            cntxOnrPreview.Name = "cntxOnrPreview";
            cntxOnrPreview.SelectNextWhenDisabled = false;
            cntxOnrPreview.Size = new System.Drawing.Size(160, 22);
            cntxOnrPreview.Tag = "btnPreview";
            cntxOnrPreview.Text = NORDABEX.UMS.Client.Properties.Resources.PreviewAddress;
            cntxOnrPreview.Click += new System.EventHandler(this.ShowPreviewAddress);
            // 
            // txtAddress4
            // 
            this.txtOnrCustomerAdrs4.MaxLength = 50;
            this.txtOnrCustomerAdrs4.Name = "txtOnrCustomerAdrs4";
            this.txtOnrCustomerAdrs4.TabIndex = 34;
            this.txtOnrCustomerAdrs4.Tag = "txtCustomerAdrs4";
            // 
            // txtAddress3
            // 
            this.txtOnrCustomerAdrs3.MaxLength = 50;
            this.txtOnrCustomerAdrs3.Name = "txtOnrCustomerAdrs3";
            this.txtOnrCustomerAdrs3.TabIndex = 30;
            this.txtOnrCustomerAdrs3.Tag = "txtCustomerAdrs3";
            // 
            // txtAddress2
            // 
            this.txtOnrCustomerAdrs2.MaxLength = 50;
            this.txtOnrCustomerAdrs2.Name = "txtOnrCustomerAdrs2";
            this.txtOnrCustomerAdrs2.TabIndex = 25;
            this.txtOnrCustomerAdrs2.Tag = "txtCustomerAdrs2";
            // 
            // lblPhoneNo
            // 
            this.lblOwnerPhoneNo.IsLabelFromResource = true;
            this.lblOwnerPhoneNo.Name = "lblOwnerPhoneNo";
            this.lblOwnerPhoneNo.TabIndex = 80;
            this.lblOwnerPhoneNo.Tag = "ltgPhone";
            this.lblOwnerPhoneNo.Text = NORDABEX.UMS.Client.Properties.Resources.PhoneNo;
            //
            // lstPhoneNos
            //
            this.lstOwnerPhoneNos.FormattingEnabled = true;
            this.lstOwnerPhoneNos.Name = "lstOwnerPhoneNos";
            this.lstOwnerPhoneNos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstOwnerPhoneNos.TabIndex = 90;
            this.lstOwnerPhoneNos.ViewEnabled = true;
            this.lstOwnerPhoneNos.WillNotifyStateChange = false;
            this.lstOwnerPhoneNos.SelectedIndexChanged += new System.EventHandler(this.lstPhoneNos_SelectedIndexChanged);
            // 
            // ltgEmailAdrs
            // 
            this.ltgOnrEmailAdrs.LabelText = NORDABEX.UMS.Client.Properties.Resources.EmailAddress;
            this.ltgOnrEmailAdrs.Name = "ltgOnrEmailAdrs";
            this.ltgOnrEmailAdrs.TabIndex = 65;
            this.ltgOnrEmailAdrs.TextBoxMaxLength = 50;
            this.ltgOnrEmailAdrs.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.EMailAddress;
            //
            // lcgOnrCountyID
            //
            this.lcgOnrCountyID.AddBlankRow = false;
            this.lcgOnrCountyID.ComboBoxCausesValidation = true;
            this.lcgOnrCountyID.ComboBoxDataSource = null;
            this.lcgOnrCountyID.ComboBoxDescriptionMember = "";
            this.lcgOnrCountyID.ComboBoxDisplayMember = "";
            this.lcgOnrCountyID.ComboBoxEnabled = true;
            this.lcgOnrCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrCountyID.ComboBoxMaxLength = 0;
            this.lcgOnrCountyID.ComboBoxSelectedIndex = -1;
            this.lcgOnrCountyID.ComboBoxSelectedItem = null;
            this.lcgOnrCountyID.ComboBoxSelectedText = "";
            this.lcgOnrCountyID.ComboBoxSelectedValue = null;
            this.lcgOnrCountyID.ComboBoxShowDescription = false;
            this.lcgOnrCountyID.ComboBoxSorted = false;
            this.lcgOnrCountyID.ComboBoxTabIndex = 2;
            this.lcgOnrCountyID.ComboBoxText = "";
            this.lcgOnrCountyID.ComboBoxValueMember = "";
            this.lcgOnrCountyID.ComboBoxWidth = 90;
            this.lcgOnrCountyID.IsRequired = false;
            this.lcgOnrCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrCountyID.LabelTabIndex = 0;
            this.lcgOnrCountyID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.County;
            this.lcgOnrCountyID.LabelWidth = 43;
            this.lcgOnrCountyID.Name = "lcgOnrCountyID";
            this.lcgOnrCountyID.SelectedValue = null;
            this.lcgOnrCountyID.TabIndex = 55;
            this.lcgOnrCountyID.ViewEnabled = false;
            this.lcgOnrCountyID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOnrCountyID_ComboBoxSelectedIndexChanged);
            // 
            // btnOwnerCntryLookup
            // 
            this.btnOwnerCntryLookup.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Payment;
            this.btnOwnerCntryLookup.FlatAppearance.BorderSize = 0;
            this.btnOwnerCntryLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerCntryLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerCntryLookup.Image = ((System.Drawing.Image)(resources.GetObject("btnOwnerCntryLookup.Image")));
            this.btnOwnerCntryLookup.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Add;
            this.btnOwnerCntryLookup.Name = "btnOwnerCntryLookup";
            this.btnOwnerCntryLookup.ParentElement = null;
            this.btnOwnerCntryLookup.Size = new System.Drawing.Size(24, 24);
            this.btnOwnerCntryLookup.TabIndex = 11;
            this.btnOwnerCntryLookup.Tag = "btnAddNew";
            this.btnOwnerCntryLookup.UseVisualStyleBackColor = false;
            this.btnOwnerCntryLookup.Click += new System.EventHandler(this.CountryLookUp);
            // 
            // lcgOnrCountryID
            // 
            this.lcgOnrCountryID.AddBlankRow = false;
            this.lcgOnrCountryID.ComboBoxCausesValidation = true;
            this.lcgOnrCountryID.ComboBoxDataSource = null;
            this.lcgOnrCountryID.ComboBoxDescriptionMember = "";
            this.lcgOnrCountryID.ComboBoxDisplayMember = "";
            this.lcgOnrCountryID.ComboBoxEnabled = true;
            this.lcgOnrCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrCountryID.ComboBoxMaxLength = 0;
            this.lcgOnrCountryID.ComboBoxSelectedIndex = -1;
            this.lcgOnrCountryID.ComboBoxSelectedItem = null;
            this.lcgOnrCountryID.ComboBoxSelectedText = "";
            this.lcgOnrCountryID.ComboBoxSelectedValue = null;
            this.lcgOnrCountryID.ComboBoxShowDescription = false;
            this.lcgOnrCountryID.ComboBoxSorted = false;
            this.lcgOnrCountryID.ComboBoxTabIndex = 2;
            this.lcgOnrCountryID.ComboBoxText = "";
            this.lcgOnrCountryID.ComboBoxValueMember = "";
            this.lcgOnrCountryID.IsRequired = false;
            this.lcgOnrCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrCountryID.LabelTabIndex = 0;
            this.lcgOnrCountryID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Country;
            this.lcgOnrCountryID.LabelWidth = 46;
            this.lcgOnrCountryID.Name = "lcgOnrCountryID";
            this.lcgOnrCountryID.SelectedValue = null;
            this.lcgOnrCountryID.TabIndex = 50;
            this.lcgOnrCountryID.ViewEnabled = false;
            this.lcgOnrCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.OnOwnerCountryChange);
            // 
            // ltgOnrZIPCode
            // 
            this.ltgOnrZIPCode.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Zip;
            this.ltgOnrZIPCode.Name = "ltgOnrZIPCode";
            this.ltgOnrZIPCode.TabIndex = 45;
            this.ltgOnrZIPCode.TextBoxMaxLength = 25;
            this.ltgOnrZIPCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.PostalCode;
            // 
            // btnOwnerStateLookUp
            // 
            this.btnOwnerStateLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.Payment;
            this.btnOwnerStateLookUp.FlatAppearance.BorderSize = 0;
            this.btnOwnerStateLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerStateLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOwnerStateLookUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOwnerStateLookUp.Image")));
            this.btnOwnerStateLookUp.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Add;
            this.btnOwnerStateLookUp.Name = "btnOwnerStateLookUp";
            this.btnOwnerStateLookUp.ParentElement = null;
            this.btnOwnerStateLookUp.Size = new System.Drawing.Size(24, 24);
            this.btnOwnerStateLookUp.TabIndex = 8;
            this.btnOwnerStateLookUp.Tag = "btnAddNew";
            this.btnOwnerStateLookUp.UseVisualStyleBackColor = false;
            this.btnOwnerStateLookUp.Click += new System.EventHandler(this.StateLookUp);
            // 
            // ltgOnrCustomerCity
            // 
            this.ltgOnrCustomerCity.IsMandatory = true;
            this.ltgOnrCustomerCity.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.City;
            this.ltgOnrCustomerCity.Name = "ltgOnrCustomerCity";
            this.ltgOnrCustomerCity.TabIndex = 35;
            this.ltgOnrCustomerCity.TextBoxMaxLength = 25;
            // 
            // lcgOnrStateID
            // 
            this.lcgOnrStateID.AddBlankRow = false;
            this.lcgOnrStateID.ComboBoxCausesValidation = true;
            this.lcgOnrStateID.ComboBoxDataSource = null;
            this.lcgOnrStateID.ComboBoxDescriptionMember = "";
            this.lcgOnrStateID.ComboBoxDisplayMember = "";
            this.lcgOnrStateID.ComboBoxEnabled = true;
            this.lcgOnrStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrStateID.ComboBoxMaxLength = 0;
            this.lcgOnrStateID.ComboBoxSelectedIndex = -1;
            this.lcgOnrStateID.ComboBoxSelectedItem = null;
            this.lcgOnrStateID.ComboBoxSelectedText = "";
            this.lcgOnrStateID.ComboBoxSelectedValue = null;
            this.lcgOnrStateID.ComboBoxShowDescription = false;
            this.lcgOnrStateID.ComboBoxSorted = false;
            this.lcgOnrStateID.ComboBoxTabIndex = 2;
            this.lcgOnrStateID.ComboBoxText = "";
            this.lcgOnrStateID.ComboBoxValueMember = "";
            this.lcgOnrStateID.IsRequired = false;
            this.lcgOnrStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrStateID.LabelTabIndex = 0;
            this.lcgOnrStateID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.State;
            this.lcgOnrStateID.LabelWidth = 35;
            this.lcgOnrStateID.Name = "lcgOnrStateID";
            this.lcgOnrStateID.SelectedValue = null;
            this.lcgOnrStateID.TabIndex = 40;
            this.lcgOnrStateID.ViewEnabled = false;
            this.lcgOnrStateID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOnrStateID_ComboBoxSelectedIndexChanged);
            this.lcgOnrStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgOnrStateID_ComboBoxSelectedValueChanged);
            this.lcgOnrStateID.Tag = "lcgState";
            // 
            // ltgOnrCustomerAdrs1
            // 
            this.ltgOnrCustomerAdrs1.IsMandatory = true;
            this.ltgOnrCustomerAdrs1.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Address;
            this.ltgOnrCustomerAdrs1.Name = "ltgOnrCustomerAdrs1";
            this.ltgOnrCustomerAdrs1.TabIndex = 20;
            this.ltgOnrCustomerAdrs1.TextBoxMaxLength = 50;
            // 
            // ltgOnrCareOf
            // 
            this.ltgOnrCareOf.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.CareOf;
            this.ltgOnrCareOf.Name = "ltgOnrCareOf";
            this.ltgOnrCareOf.TabIndex = 15;
            this.ltgOnrCareOf.TextBoxMaxLength = 50;
            // 
            // chkOnrIsPrimary
            // 
            this.chkOnrIsPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrIsPrimary.Location = new System.Drawing.Point(106, 26);
            this.chkOnrIsPrimary.Name = "chkOnrIsPrimary";
            this.chkOnrIsPrimary.Size = new System.Drawing.Size(141, 18);
            this.chkOnrIsPrimary.TabIndex = 10;
            this.chkOnrIsPrimary.Tag = "chkPrimaryMailingAddress";
            this.chkOnrIsPrimary.Text = global::NORDABEX.UMS.Client.Properties.Resources.PrimaryMailingAddress;
            this.chkOnrIsPrimary.UseVisualStyleBackColor = true;
            this.chkOnrIsPrimary.CheckedChanged += new System.EventHandler(this.chkOnrIsPrimary_CheckedChanged);
            // 
            // lcgOnrAdrsTypeID
            // 
            this.lcgOnrAdrsTypeID.AddBlankRow = false;
            this.lcgOnrAdrsTypeID.ComboBoxCausesValidation = true;
            this.lcgOnrAdrsTypeID.ComboBoxDataSource = null;
            this.lcgOnrAdrsTypeID.ComboBoxDescriptionMember = "";
            this.lcgOnrAdrsTypeID.ComboBoxDisplayMember = "";
            this.lcgOnrAdrsTypeID.ComboBoxEnabled = true;
            this.lcgOnrAdrsTypeID.ComboBoxItemHeight = 13;
            this.lcgOnrAdrsTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrAdrsTypeID.ComboBoxMaxLength = 0;
            this.lcgOnrAdrsTypeID.ComboBoxSelectedIndex = -1;
            this.lcgOnrAdrsTypeID.ComboBoxSelectedItem = null;
            this.lcgOnrAdrsTypeID.ComboBoxSelectedText = "";
            this.lcgOnrAdrsTypeID.ComboBoxSelectedValue = null;
            this.lcgOnrAdrsTypeID.ComboBoxShowDescription = false;
            this.lcgOnrAdrsTypeID.ComboBoxSorted = false;
            this.lcgOnrAdrsTypeID.ComboBoxTabIndex = 2;
            this.lcgOnrAdrsTypeID.ComboBoxText = "";
            this.lcgOnrAdrsTypeID.ComboBoxValueMember = "";
            this.lcgOnrAdrsTypeID.ComboBoxWidth = 90;
            this.lcgOnrAdrsTypeID.IsRequired = false;
            this.lcgOnrAdrsTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrAdrsTypeID.LabelTabIndex = 0;
            this.lcgOnrAdrsTypeID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.AddressType;
            this.lcgOnrAdrsTypeID.LabelWidth = 71;
            this.lcgOnrAdrsTypeID.Name = "lcgOnrAdrsTypeID";
            this.lcgOnrAdrsTypeID.SelectedValue = null;
            this.lcgOnrAdrsTypeID.TabIndex = 5;
            this.lcgOnrAdrsTypeID.ViewEnabled = true;
            this.lcgOnrAdrsTypeID.Enter += new System.EventHandler(this.lcgOnrAdrsTypeID_Enter);
            //
            // tbgOwnerPhone
            //
            this.tbgOwnerPhone.AddBtnCausesValidation = true;
            this.tbgOwnerPhone.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgOwnerPhone.AddBtnEnabled = true;
            this.tbgOwnerPhone.AddBtnText = "";
            this.tbgOwnerPhone.DeleteBtnCausesValidation = true;
            this.tbgOwnerPhone.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgOwnerPhone.DeleteBtnEnabled = true;
            this.tbgOwnerPhone.DeleteBtnText = "";
            this.tbgOwnerPhone.EditBtnCausesValidation = true;
            this.tbgOwnerPhone.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgOwnerPhone.EditBtnEnabled = true;
            this.tbgOwnerPhone.EditBtnText = "";
            this.tbgOwnerPhone.EditBtnVisible = false;
            this.tbgOwnerPhone.IsAddPermissionApplicable = true;
            this.tbgOwnerPhone.IsDeletePermissionApplicable = true;
            this.tbgOwnerPhone.IsEditPermissionApplicable = true;
            this.tbgOwnerPhone.Name = "tbgOwnerPhone";
            this.tbgOwnerPhone.ParentElement = null;
            this.tbgOwnerPhone.TabIndex = 95;
            this.tbgOwnerPhone.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Horizontal;
            this.tbgOwnerPhone.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgOwnerPhone_AddClicked);
            this.tbgOwnerPhone.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgOwnerPhone_EditClicked);
            this.tbgOwnerPhone.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgOwnerPhone_DeleteClicked);
            //
            // ltgGeoCode
            //
            this.ltgOnrGeoCode.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.GeoCode;
            this.ltgOnrGeoCode.Name = "ltgOnrGeoCode";
            this.ltgOnrGeoCode.TabIndex = 60;
            this.ltgOnrGeoCode.Tag = "ltgGeoCode";
            this.ltgOnrGeoCode.TextBoxMaxLength = 50;
            //
            // imgGeoCode
            //
            this.imgOnrGeoCode.Enabled = false;
            this.imgOnrGeoCode.Image = global::NORDABEX.UMS.Client.Properties.Resources.reload_64;
            this.imgOnrGeoCode.Location = new System.Drawing.Point(321, 233);
            this.imgOnrGeoCode.Name = "imgOnrGeoCode";
            this.imgOnrGeoCode.ParentElement = null;
            this.imgOnrGeoCode.Size = new System.Drawing.Size(24, 24);
            this.imgOnrGeoCode.TabIndex = 62;
            this.imgOnrGeoCode.TabStop = false;
            this.imgOnrGeoCode.Tag = "imgGeoCode";
            this.imgOnrGeoCode.UseVisualStyleBackColor = false;
            this.imgOnrGeoCode.Click += new System.EventHandler(this.DetermineGeoCode);
            //
            // ltgOnrBusinessTaxNoString
            //
            this.ltgOnrBusinessTaxNoString.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.BusinessTaxId;
            this.ltgOnrBusinessTaxNoString.Name = "ltgOnrBusinessTaxNoString";
            this.ltgOnrBusinessTaxNoString.TabIndex = 5;
            this.ltgOnrBusinessTaxNoString.Tag = "ltgTaxNo";
            this.ltgOnrBusinessTaxNoString.TextBoxMaxLength = 50;
            // 
            // ldpOnrPersonDOB
            // 
            this.ldpOnrPersonDOB.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpOnrPersonDOB.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpOnrPersonDOB.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.DateOfBirth;
            this.ldpOnrPersonDOB.Name = "ldpOnrPersonDOB";
            this.ldpOnrPersonDOB.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
            this.ldpOnrPersonDOB.TabIndex = 3;
            // 
            // ltgOnrPersonSSNString
            // 
            this.ltgOnrPersonSSNString.Activity = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerDetails;
            this.ltgOnrPersonSSNString.DisplayText = "";
            this.ltgOnrPersonSSNString.IsMandatory = false;
            this.ltgOnrPersonSSNString.Name = "ltgOnrPersonSSNString";
            this.ltgOnrPersonSSNString.NonConcealedText = null;
            this.ltgOnrPersonSSNString.PermissionRequiredForShowButton = NORDABEX.UMS.FWK.UI.AccessPermission.Show;
            this.ltgOnrPersonSSNString.TabIndex = 2;
            this.ltgOnrPersonSSNString.TimeToUnmask = 10000;
            // 
            // lcgOnrPersonDLStateID
            // 
            this.lcgOnrPersonDLStateID.AddBlankRow = false;
            this.lcgOnrPersonDLStateID.ComboBoxCausesValidation = true;
            this.lcgOnrPersonDLStateID.ComboBoxDataSource = null;
            this.lcgOnrPersonDLStateID.ComboBoxDescriptionMember = "";
            this.lcgOnrPersonDLStateID.ComboBoxDisplayMember = "";
            this.lcgOnrPersonDLStateID.ComboBoxEnabled = true;
            this.lcgOnrPersonDLStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrPersonDLStateID.ComboBoxMaxLength = 0;
            this.lcgOnrPersonDLStateID.ComboBoxSelectedIndex = -1;
            this.lcgOnrPersonDLStateID.ComboBoxSelectedItem = null;
            this.lcgOnrPersonDLStateID.ComboBoxSelectedText = "";
            this.lcgOnrPersonDLStateID.ComboBoxSelectedValue = null;
            this.lcgOnrPersonDLStateID.ComboBoxShowDescription = false;
            this.lcgOnrPersonDLStateID.ComboBoxSorted = false;
            this.lcgOnrPersonDLStateID.ComboBoxTabIndex = 2;
            this.lcgOnrPersonDLStateID.ComboBoxText = "";
            this.lcgOnrPersonDLStateID.ComboBoxValueMember = "";
            this.lcgOnrPersonDLStateID.IsRequired = false;
            this.lcgOnrPersonDLStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrPersonDLStateID.LabelTabIndex = 0;
            this.lcgOnrPersonDLStateID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.State;
            this.lcgOnrPersonDLStateID.Name = "lcgOnrPersonDLStateID";
            this.lcgOnrPersonDLStateID.SelectedValue = null;
            this.lcgOnrPersonDLStateID.TabIndex = 1;
            this.lcgOnrPersonDLStateID.ViewEnabled = false;
            // 
            // ltgOnrPersonDLNoString
            // 
            this.ltgOnrPersonDLNoString.Activity = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerDetails;
            this.ltgOnrPersonDLNoString.DisplayText = "";
            this.ltgOnrPersonDLNoString.IsMandatory = false;
            this.ltgOnrPersonDLNoString.Name = "ltgOnrPersonDLNoString";
            this.ltgOnrPersonDLNoString.NonConcealedText = null;
            this.ltgOnrPersonDLNoString.PermissionRequiredForShowButton = NORDABEX.UMS.FWK.UI.AccessPermission.Show;
            this.ltgOnrPersonDLNoString.TabIndex = 0;
            this.ltgOnrPersonDLNoString.TimeToUnmask = 10000;
            // 
            // ltgEnrollDate
            // 
            this.ltgEnrollDate.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.EnrollmentDate;
            this.ltgEnrollDate.Name = "ltgEnrollDate";
            this.ltgEnrollDate.TabIndex = 100;
            this.ltgEnrollDate.TextBoxCausesValidation = false;
            this.ltgEnrollDate.TextBoxMaxLength = 18;
            this.ltgEnrollDate.TextBoxReadOnly = true;
            this.ltgEnrollDate.Visible = false;
            // 
            // chkOnrIncludeCreditBalCust
            // 
            this.chkOnrIncludeCreditBalCust.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrIncludeCreditBalCust.Name = "chkOnrIncludeCreditBalCust";
            this.chkOnrIncludeCreditBalCust.TabIndex = 15;
            this.chkOnrIncludeCreditBalCust.Text = global::NORDABEX.UMS.Client.Properties.Resources.IncludeCustomerWith0OrCreditBalance;
            this.chkOnrIncludeCreditBalCust.UseVisualStyleBackColor = true;
            // 
            // ltgOnrMaxAmt
            // 
            this.ltgOnrMaxAmt.IsMandatory = true;
            this.ltgOnrMaxAmt.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.MaximumAmount;
            this.ltgOnrMaxAmt.Name = "ltgOnrMaxAmt";
            this.ltgOnrMaxAmt.Precision = ((byte)(15));
            this.ltgOnrMaxAmt.Scale = ((byte)(5));
            this.ltgOnrMaxAmt.TabIndex = 14;
            this.ltgOnrMaxAmt.TextBoxMaxLength = 18;
            // 
            // chkOnrWillPrenotify
            // 
            this.chkOnrWillPrenotify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrWillPrenotify.Name = "chkOnrWillPrenotify";
            this.chkOnrWillPrenotify.TabIndex = 1;
            this.chkOnrWillPrenotify.Text = global::NORDABEX.UMS.Client.Properties.Resources.NotifyInAdvance;
            this.chkOnrWillPrenotify.UseVisualStyleBackColor = true;
            // 
            // lcgOnrPayMethodID
            // 
            this.lcgOnrPayMethodID.AddBlankRow = true;
            this.lcgOnrPayMethodID.ComboBoxCausesValidation = true;
            this.lcgOnrPayMethodID.ComboBoxDataSource = null;
            this.lcgOnrPayMethodID.ComboBoxDescriptionMember = "";
            this.lcgOnrPayMethodID.ComboBoxDisplayMember = "";
            this.lcgOnrPayMethodID.ComboBoxEnabled = true;
            this.lcgOnrPayMethodID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrPayMethodID.ComboBoxMaxLength = 0;
            this.lcgOnrPayMethodID.ComboBoxSelectedIndex = -1;
            this.lcgOnrPayMethodID.ComboBoxSelectedItem = null;
            this.lcgOnrPayMethodID.ComboBoxSelectedText = "";
            this.lcgOnrPayMethodID.ComboBoxSelectedValue = null;
            this.lcgOnrPayMethodID.ComboBoxShowDescription = false;
            this.lcgOnrPayMethodID.ComboBoxSorted = false;
            this.lcgOnrPayMethodID.ComboBoxTabIndex = 2;
            this.lcgOnrPayMethodID.ComboBoxText = "";
            this.lcgOnrPayMethodID.ComboBoxValueMember = "";
            this.lcgOnrPayMethodID.IsRequired = false;
            this.lcgOnrPayMethodID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrPayMethodID.LabelTabIndex = 0;
            this.lcgOnrPayMethodID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.AutopayType;
            this.lcgOnrPayMethodID.Name = "lcgOnrPayMethodID";
            this.lcgOnrPayMethodID.SelectedValue = null;
            this.lcgOnrPayMethodID.TabIndex = 0;
            this.lcgOnrPayMethodID.ViewEnabled = false;
            this.lcgOnrPayMethodID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOnrPayMethodID_ComboBoxSelectedIndexChanged);
            // 
            // lcgOnrRecurringPayOptionID
            // 
            this.lcgOnrRecurringPayOptionID.AddBlankRow = false;
            this.lcgOnrRecurringPayOptionID.ComboBoxCausesValidation = true;
            this.lcgOnrRecurringPayOptionID.ComboBoxDataSource = null;
            this.lcgOnrRecurringPayOptionID.ComboBoxDescriptionMember = "";
            this.lcgOnrRecurringPayOptionID.ComboBoxDisplayMember = "";
            this.lcgOnrRecurringPayOptionID.ComboBoxEnabled = true;
            this.lcgOnrRecurringPayOptionID.ComboBoxItemHeight = 13;
            this.lcgOnrRecurringPayOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrRecurringPayOptionID.ComboBoxMaxLength = 0;
            this.lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = -1;
            this.lcgOnrRecurringPayOptionID.ComboBoxSelectedItem = null;
            this.lcgOnrRecurringPayOptionID.ComboBoxSelectedText = "";
            this.lcgOnrRecurringPayOptionID.ComboBoxSelectedValue = null;
            this.lcgOnrRecurringPayOptionID.ComboBoxShowDescription = false;
            this.lcgOnrRecurringPayOptionID.ComboBoxSorted = false;
            this.lcgOnrRecurringPayOptionID.ComboBoxTabIndex = 2;
            this.lcgOnrRecurringPayOptionID.ComboBoxText = "";
            this.lcgOnrRecurringPayOptionID.ComboBoxValueMember = "";
            this.lcgOnrRecurringPayOptionID.ComboBoxWidth = 206;
            this.lcgOnrRecurringPayOptionID.IsRequired = false;
            this.lcgOnrRecurringPayOptionID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrRecurringPayOptionID.LabelTabIndex = 0;
            this.lcgOnrRecurringPayOptionID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.AutopaymentOptions;
            this.lcgOnrRecurringPayOptionID.LabelWidth = 109;
            this.lcgOnrRecurringPayOptionID.Name = "lcgOnrRecurringPayOptionID";
            this.lcgOnrRecurringPayOptionID.SelectedValue = null;
            this.lcgOnrRecurringPayOptionID.TabIndex = 13;
            this.lcgOnrRecurringPayOptionID.Tag = "ltgAutoPayOptions";
            this.lcgOnrRecurringPayOptionID.ViewEnabled = false;
            this.lcgOnrRecurringPayOptionID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOnrRecurringPayOptionID_ComboBoxSelectedIndexChanged);
            // 
            // lcgOnrDraftTypeID
            // 
            this.lcgOnrDraftTypeID.AddBlankRow = false;
            this.lcgOnrDraftTypeID.ComboBoxCausesValidation = true;
            this.lcgOnrDraftTypeID.ComboBoxDataSource = null;
            this.lcgOnrDraftTypeID.ComboBoxDescriptionMember = "";
            this.lcgOnrDraftTypeID.ComboBoxDisplayMember = "";
            this.lcgOnrDraftTypeID.ComboBoxEnabled = true;
            this.lcgOnrDraftTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrDraftTypeID.ComboBoxMaxLength = 0;
            this.lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;
            this.lcgOnrDraftTypeID.ComboBoxSelectedItem = null;
            this.lcgOnrDraftTypeID.ComboBoxSelectedText = "";
            this.lcgOnrDraftTypeID.ComboBoxSelectedValue = null;
            this.lcgOnrDraftTypeID.ComboBoxShowDescription = false;
            this.lcgOnrDraftTypeID.ComboBoxSorted = false;
            this.lcgOnrDraftTypeID.ComboBoxTabIndex = 2;
            this.lcgOnrDraftTypeID.ComboBoxText = "";
            this.lcgOnrDraftTypeID.ComboBoxValueMember = "";
            this.lcgOnrDraftTypeID.IsMandatory = true;
            this.lcgOnrDraftTypeID.IsRequired = false;
            this.lcgOnrDraftTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrDraftTypeID.LabelTabIndex = 0;
            this.lcgOnrDraftTypeID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.AccountType;
            this.lcgOnrDraftTypeID.LabelWidth = 73;
            this.lcgOnrDraftTypeID.Name = "lcgOnrDraftTypeID";
            this.lcgOnrDraftTypeID.SelectedValue = null;
            this.lcgOnrDraftTypeID.TabIndex = 2;
            this.lcgOnrDraftTypeID.ViewEnabled = false;
            // 
            // lcgOnrBankID
            // 
            this.lcgOnrBankID.AddBlankRow = false;
            this.lcgOnrBankID.ComboBoxCausesValidation = true;
            this.lcgOnrBankID.ComboBoxDataSource = null;
            this.lcgOnrBankID.ComboBoxDescriptionMember = "";
            this.lcgOnrBankID.ComboBoxDisplayMember = "";
            this.lcgOnrBankID.ComboBoxEnabled = true;
            this.lcgOnrBankID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrBankID.ComboBoxMaxLength = 0;
            this.lcgOnrBankID.ComboBoxSelectedIndex = -1;
            this.lcgOnrBankID.ComboBoxSelectedItem = null;
            this.lcgOnrBankID.ComboBoxSelectedText = "";
            this.lcgOnrBankID.ComboBoxSelectedValue = null;
            this.lcgOnrBankID.ComboBoxShowDescription = false;
            this.lcgOnrBankID.ComboBoxSorted = false;
            this.lcgOnrBankID.ComboBoxTabIndex = 2;
            this.lcgOnrBankID.ComboBoxText = "";
            this.lcgOnrBankID.ComboBoxValueMember = "";
            this.lcgOnrBankID.IsMandatory = true;
            this.lcgOnrBankID.IsRequired = false;
            this.lcgOnrBankID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrBankID.LabelTabIndex = 0;
            this.lcgOnrBankID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.BanksRoutingNo;
            this.lcgOnrBankID.LabelWidth = 97;
            this.lcgOnrBankID.Name = "lcgOnrBankID";
            this.lcgOnrBankID.SelectedValue = null;
            this.lcgOnrBankID.TabIndex = 3;
            this.lcgOnrBankID.ViewEnabled = false;
            // 
            // lcgOnrDraftAccountNoString
            // 
            this.lcgOnrDraftAccountNoString.Activity = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerAutoPayment;
            this.lcgOnrDraftAccountNoString.DisplayText = "";
            this.lcgOnrDraftAccountNoString.IsMandatory = true;
            this.lcgOnrDraftAccountNoString.Name = "lcgOnrDraftAccountNoString";
            this.lcgOnrDraftAccountNoString.NonConcealedText = null;
            this.lcgOnrDraftAccountNoString.PermissionRequiredForShowButton = NORDABEX.UMS.FWK.UI.AccessPermission.Show | NORDABEX.UMS.FWK.UI.AccessPermission.View | NORDABEX.UMS.FWK.UI.AccessPermission.Edit;
            this.lcgOnrDraftAccountNoString.TabIndex = 4;
            this.lcgOnrDraftAccountNoString.TimeToUnmask = 10000;
            // 
            // btnOnrConfigureRecurringPaymentToken
            // 
            this.btnOnrConfigureRecurringPaymentToken.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.CustomerAutoPayment;
            this.btnOnrConfigureRecurringPaymentToken.MinPermission = NORDABEX.UMS.FWK.UI.AccessPermission.Add;
            this.btnOnrConfigureRecurringPaymentToken.Name = "btnOnrConfigureRecurringPaymentToken";
            this.btnOnrConfigureRecurringPaymentToken.ParentElement = null;
            this.btnOnrConfigureRecurringPaymentToken.TabIndex = 610;
            this.btnOnrConfigureRecurringPaymentToken.Tag = "btnConfigure";
            this.btnOnrConfigureRecurringPaymentToken.Text = NORDABEX.UMS.Client.Properties.Resources.Configure;
            this.btnOnrConfigureRecurringPaymentToken.Visible = false;
            this.btnOnrConfigureRecurringPaymentToken.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOnrConfigureRecurringPaymentToken.Click += new System.EventHandler(this.btnOnrConfigureRecurringPaymentToken_Click);
            // 
            // tpgOwnerCodes
            // 
            this.tpgOwnerCodes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwnerCodes.Controls.Add(this.grdOwnerUDC);
            this.tpgOwnerCodes.Name = "tpgOwnerCodes";
            this.tpgOwnerCodes.TabIndex = 3;
            this.tpgOwnerCodes.Tag = "tpgCustCodes";
            this.tpgOwnerCodes.Text = NORDABEX.UMS.Client.Properties.Resources.CustomerCodes;
            // 
            // grdOwnerUDC
            // 
            this.grdOwnerUDC.AddBtnTag = "NordabexAddBtn";
            this.grdOwnerUDC.AddBtnText = "";
            this.grdOwnerUDC.AddBtnVisible = false;
            this.grdOwnerUDC.AllowNavigation = true;
            this.grdOwnerUDC.DataMember = "";
            this.grdOwnerUDC.DataSource = null;
            this.grdOwnerUDC.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdOwnerUDC.DeleteBtnText = "";
            this.grdOwnerUDC.DeleteBtnVisible = false;
            this.grdOwnerUDC.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdOwnerUDC.DeleteTitleID = 49;
            this.grdOwnerUDC.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdOwnerUDC.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdOwnerUDC.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdOwnerUDC.EditBtnTag = "NordabexEditBtn";
            this.grdOwnerUDC.EditBtnText = "";
            this.grdOwnerUDC.EditBtnVisible = false;
            this.grdOwnerUDC.EnableAddBtn = true;
            this.grdOwnerUDC.EnableDeleteBtn = true;
            this.grdOwnerUDC.EnableEditBtn = true;
            this.grdOwnerUDC.EnableMultipleSelection = true;
            this.grdOwnerUDC.FlatMode = false;
            this.grdOwnerUDC.FormId = 25;
            this.grdOwnerUDC.HeaderKey = "CustomerControlPanel.grdOwnerUDC";
            this.grdOwnerUDC.HeaderTextID = 0;
            this.grdOwnerUDC.IsColumnResized = false;
            this.grdOwnerUDC.MessageID = 132;
            this.grdOwnerUDC.Name = "grdOwnerUDC";
            this.grdOwnerUDC.ParentElement = null;
            this.grdOwnerUDC.Position = -1;
            this.grdOwnerUDC.PrimaryKey = null;
            this.grdOwnerUDC.ReadOnly = true;
            this.grdOwnerUDC.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.MultiExtended;
            this.grdOwnerUDC.Size = new System.Drawing.Size(510, 258);
            this.grdOwnerUDC.TabIndex = 0;
            this.grdOwnerUDC.TableName = null;
            this.grdOwnerUDC.WillNotifyStateChange = false;
            this.grdOwnerUDC.AddBtnVisible = true;
            this.grdOwnerUDC.DeleteBtnVisible = true;
            this.grdOwnerUDC.EditBtnVisible = true;
            this.grdOwnerUDC.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdOwnerUDC_AddClick);
            this.grdOwnerUDC.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdOwnerUDC_EditClick);
            this.grdOwnerUDC.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdOwnerUDC_DeleteClick);

            ACPResizeUtils.CreateTableLayoutForDataGrid(grdOwnerUDC);
            // 
            // tpgOwnerDocuments
            // 
            this.tpgOwnerDocuments.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwnerDocuments.Controls.Add(this.grdOnrCustomerDocuments.DocumentsGridGroup);
            this.tpgOwnerDocuments.Name = "tpgOwnerDocuments";
            this.tpgOwnerDocuments.TabIndex = 3;
            this.tpgOwnerDocuments.Tag = "tpgCustomerDocuments";
            this.tpgOwnerDocuments.Text = global::NORDABEX.UMS.Client.Properties.Resources.Documents;
            // 
            // grdOnrCustomerDocuments
            // 
            this.grdOnrCustomerDocuments.ActivityID = 260;
            this.grdOnrCustomerDocuments.CustomerID = 0;
            this.grdOnrCustomerDocuments.DataSource = null;
            this.grdOnrCustomerDocuments.FormID = 0;
            this.grdOnrCustomerDocuments.Name = "grdOnrCustomerDocuments";
            this.grdOnrCustomerDocuments.TabIndex = 0;
            this.grdOnrCustomerDocuments.TitleLabelName = "grdNoteAttachments";
            this.grdOnrCustomerDocuments.TitleLabelVisible = false;
            this.grdOnrCustomerDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOnrCustomerDocuments.DocumentsGridGroup.HeaderKey = "grdOnrCustomerDocuments";

            ACPResizeUtils.CreateTableLayoutForDataGrid(grdOnrCustomerDocuments.DocumentsGridGroup);
            // 
            // ltgOnrCBSWCustID
            // 
            this.ltgOnrCBSWCustID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.AltCustomerId;
            this.ltgOnrCBSWCustID.Name = "ltgOnrCBSWCustID";
            this.ltgOnrCBSWCustID.TabIndex = 30;
            this.ltgOnrCBSWCustID.TextBoxMaxLength = 50;
            // 
            // chkOnrIsBankrupt
            // 
            this.chkOnrIsBankrupt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrIsBankrupt.Name = "chkOnrIsBankrupt";
            this.chkOnrIsBankrupt.TabIndex = 50;
            this.chkOnrIsBankrupt.Tag = "chkIsBankrupt";
            this.chkOnrIsBankrupt.Text = global::NORDABEX.UMS.Client.Properties.Resources.Bankrupt;
            this.chkOnrIsBankrupt.UseVisualStyleBackColor = true;
            // 
            // chkOnrIsActive
            // 
            this.chkOnrIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrIsActive.Name = "chkOnrIsActive";
            this.chkOnrIsActive.TabIndex = 35;
            this.chkOnrIsActive.Tag = "chkActive";
            this.chkOnrIsActive.Text = global::NORDABEX.UMS.Client.Properties.Resources.Active;
            this.chkOnrIsActive.UseVisualStyleBackColor = true;
            // 
            // ltgOnrSpousename
            // 
            this.ltgOnrSpousename.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.SpouseName;
            this.ltgOnrSpousename.Name = "ltgOnrSpousename";
            this.ltgOnrSpousename.TabIndex = 85;
            this.ltgOnrSpousename.TextBoxMaxLength = 50;
            // 
            // lcgOnrCustomerTypeID
            // 
            this.lcgOnrCustomerTypeID.AddBlankRow = false;
            this.lcgOnrCustomerTypeID.ComboBoxCausesValidation = true;
            this.lcgOnrCustomerTypeID.ComboBoxDataSource = null;
            this.lcgOnrCustomerTypeID.ComboBoxDescriptionMember = "";
            this.lcgOnrCustomerTypeID.ComboBoxDisplayMember = "";
            this.lcgOnrCustomerTypeID.ComboBoxEnabled = true;
            this.lcgOnrCustomerTypeID.ComboBoxItemHeight = 13;
            this.lcgOnrCustomerTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrCustomerTypeID.ComboBoxMaxLength = 0;
            this.lcgOnrCustomerTypeID.ComboBoxSelectedIndex = -1;
            this.lcgOnrCustomerTypeID.ComboBoxSelectedItem = null;
            this.lcgOnrCustomerTypeID.ComboBoxSelectedText = "";
            this.lcgOnrCustomerTypeID.ComboBoxSelectedValue = null;
            this.lcgOnrCustomerTypeID.ComboBoxShowDescription = false;
            this.lcgOnrCustomerTypeID.ComboBoxSorted = false;
            this.lcgOnrCustomerTypeID.ComboBoxTabIndex = 2;
            this.lcgOnrCustomerTypeID.ComboBoxText = "";
            this.lcgOnrCustomerTypeID.ComboBoxValueMember = "";
            this.lcgOnrCustomerTypeID.ComboBoxWidth = 150;
            this.lcgOnrCustomerTypeID.IsRequired = false;
            this.lcgOnrCustomerTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrCustomerTypeID.LabelTabIndex = 0;
            this.lcgOnrCustomerTypeID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.CustomerType;
            this.lcgOnrCustomerTypeID.LabelWidth = 77;
            this.lcgOnrCustomerTypeID.Name = "lcgOnrCustomerTypeID";
            this.lcgOnrCustomerTypeID.SelectedValue = null;
            this.lcgOnrCustomerTypeID.TabIndex = 25;
            this.lcgOnrCustomerTypeID.ViewEnabled = false;
            this.lcgOnrCustomerTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOnrCustomerTypeID_ComboBoxSelectedIndexChanged);
            this.lcgOnrCustomerTypeID.Enter += new System.EventHandler(this.lcgOnrCustomerTypeID_Enter);
            // 
            // lcgOnrPersonSfx
            // 
            this.lcgOnrPersonSfx.AddBlankRow = false;
            this.lcgOnrPersonSfx.ComboBoxCausesValidation = true;
            this.lcgOnrPersonSfx.ComboBoxDataSource = null;
            this.lcgOnrPersonSfx.ComboBoxDescriptionMember = "";
            this.lcgOnrPersonSfx.ComboBoxDisplayMember = "";
            this.lcgOnrPersonSfx.ComboBoxEnabled = true;
            this.lcgOnrPersonSfx.ComboBoxItemHeight = 13;
            this.lcgOnrPersonSfx.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrPersonSfx.ComboBoxMaxLength = 6;
            this.lcgOnrPersonSfx.ComboBoxSelectedIndex = -1;
            this.lcgOnrPersonSfx.ComboBoxSelectedItem = null;
            this.lcgOnrPersonSfx.ComboBoxSelectedText = "";
            this.lcgOnrPersonSfx.ComboBoxSelectedValue = null;
            this.lcgOnrPersonSfx.ComboBoxShowDescription = false;
            this.lcgOnrPersonSfx.ComboBoxSorted = false;
            this.lcgOnrPersonSfx.ComboBoxTabIndex = 2;
            this.lcgOnrPersonSfx.ComboBoxText = "";
            this.lcgOnrPersonSfx.ComboBoxValueMember = "";
            this.lcgOnrPersonSfx.ComboBoxWidth = 60;
            this.lcgOnrPersonSfx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.lcgOnrPersonSfx.IsRequired = false;
            this.lcgOnrPersonSfx.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrPersonSfx.LabelTabIndex = 0;
            this.lcgOnrPersonSfx.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Suffix;
            this.lcgOnrPersonSfx.LabelWidth = 36;
            this.lcgOnrPersonSfx.Name = "lcgOnrPersonSfx";
            this.lcgOnrPersonSfx.SelectedValue = null;
            this.lcgOnrPersonSfx.TabIndex = 80;
            this.lcgOnrPersonSfx.ViewEnabled = false;
            this.lcgOnrPersonSfx.Enter += new System.EventHandler(this.lcgOnrPersonSfx_Enter);
            // 
            // ltgOnrPersonLName
            // 
            this.ltgOnrPersonLName.IsMandatory = true;
            this.ltgOnrPersonLName.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Last;
            this.ltgOnrPersonLName.Name = "ltgOnrPersonLName";
            this.ltgOnrPersonLName.TabIndex = 75;
            this.ltgOnrPersonLName.TextBoxMaxLength = 50;
            // 
            // ltgOnrPersonMName
            // 
            this.ltgOnrPersonMName.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Middle;
            this.ltgOnrPersonMName.Name = "ltgOnrPersonMName";
            this.ltgOnrPersonMName.TabIndex = 70;
            this.ltgOnrPersonMName.TextBoxMaxLength = 50;
            //
            // lcgOnrTitleID
            //
            this.lcgOnrTitleID.AddBlankRow = true;
            this.lcgOnrTitleID.ComboBoxCausesValidation = true;
            this.lcgOnrTitleID.ComboBoxDataSource = null;
            this.lcgOnrTitleID.ComboBoxDescriptionMember = "";
            this.lcgOnrTitleID.ComboBoxDisplayMember = "";
            this.lcgOnrTitleID.ComboBoxEnabled = true;
            this.lcgOnrTitleID.ComboBoxMaxDropDownItems = 8;
            this.lcgOnrTitleID.ComboBoxMaxLength = 0;
            this.lcgOnrTitleID.ComboBoxSelectedIndex = -1;
            this.lcgOnrTitleID.ComboBoxSelectedItem = null;
            this.lcgOnrTitleID.ComboBoxSelectedText = "";
            this.lcgOnrTitleID.ComboBoxSelectedValue = null;
            this.lcgOnrTitleID.ComboBoxShowDescription = false;
            this.lcgOnrTitleID.ComboBoxSorted = false;
            this.lcgOnrTitleID.ComboBoxTabIndex = 2;
            this.lcgOnrTitleID.ComboBoxText = "";
            this.lcgOnrTitleID.ComboBoxValueMember = "";
            this.lcgOnrTitleID.ComboBoxWidth = 60;
            this.lcgOnrTitleID.IsRequired = false;
            this.lcgOnrTitleID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOnrTitleID.LabelTabIndex = 0;
            this.lcgOnrTitleID.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.Title;
            this.lcgOnrTitleID.LabelWidth = 30;
            this.lcgOnrTitleID.Name = "lcgOnrTitleID";
            this.lcgOnrTitleID.SelectedValue = null;
            this.lcgOnrTitleID.TabIndex = 60;
            this.lcgOnrTitleID.ViewEnabled = false;
            //
            // ltgBusinessName
            //
            this.ltgOnrBusinessName.IsMandatory = true;
            this.ltgOnrBusinessName.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.BusinessName;
            this.ltgOnrBusinessName.Name = "ltgOnrBusinessName";
            this.ltgOnrBusinessName.TabIndex = 60;
            this.ltgOnrBusinessName.TextBoxMaxLength = 50;
            // 
            // ltgOnrPersonFName
            // 
            this.ltgOnrPersonFName.IsMandatory = true;
            this.ltgOnrPersonFName.LabelText = global::NORDABEX.UMS.Client.Properties.Resources.First;
            this.ltgOnrPersonFName.Name = "ltgOnrPersonFName";
            this.ltgOnrPersonFName.TabIndex = 65;
            this.ltgOnrPersonFName.TextBoxMaxLength = 50;
            //
            // chkOnrNoPayments
            //
            this.chkOnrNoPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnrNoPayments.Name = "chkOnrNoPayments";
            this.chkOnrNoPayments.TabIndex = 452;
            this.chkOnrNoPayments.Tag = "chkOnrNoPayments";
            this.chkOnrNoPayments.Text = global::NORDABEX.UMS.Client.Properties.Resources.DoNotAcceptAnyPayments;
            this.chkOnrNoPayments.UseVisualStyleBackColor = false;
            this.chkOnrNoPayments.CheckedChanged += new System.EventHandler(this.chkOnrNoPayments_CheckedChanged); 
            //
            // customerAddSearchButtonsPanel
            //
            this._customerAddSearchButtonsPanel.Name = "OwnerControlAddSearchCustomerButtonsPanel";
            this._customerAddSearchButtonsPanel.AutoSize = true;
            this._customerAddSearchButtonsPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this._customerAddSearchButtonsPanel.Controls.AddRange(
                new System.Windows.Forms.Control[] { btnOwnerSearch, btnOwnerAdd });
            //
            // addressTabPanel
            //
            _ownerAddressTabPanel = new CommonControls.AddressTabControl(lcgOnrAdrsTypeID, lcgOnrStateID,
                lcgOnrCountryID, lcgOnrCountyID, chkOnrIsPrimary, ltgOnrCareOf, ltgOnrCustomerAdrs1,
                ltgOnrCustomerCity, ltgOnrZIPCode, ltgOnrGeoCode, ltgOnrEmailAdrs, txtOnrCustomerAdrs2,
                txtOnrCustomerAdrs3, txtOnrCustomerAdrs4, btnOwnerStateLookUp, btnOwnerCntryLookup, imgOnrGeoCode,
                null , btnSetupCommunicationPref, lblOwnerPhoneNo, lstOwnerPhoneNos, tbgOwnerPhone);
            //
            // owner tpgAddress
            //
            this.tpgOwnerAddress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwnerAddress.ContextMenuStrip = this.cntxOnrAddress;
            this.tpgOwnerAddress.Name = "tpgOwnerAddress";
            this.tpgOwnerAddress.TabIndex = 60;
            this.tpgOwnerAddress.Tag = "cbiAddress";
            this.tpgOwnerAddress.Text = NORDABEX.UMS.Client.Properties.Resources.Address;
            this.tpgOwnerAddress.Controls.Add(_ownerAddressTabPanel);
            //
            // personalInfoTabPanel
            //
            _ownerPersonalInfoTabPanel = new CommonControls.PersonalInfoTabControl(ltgOnrPersonDLNoString,
                lcgOnrPersonDLStateID, ltgOnrPersonSSNString, ldpOnrPersonDOB, ltgOnrBusinessTaxNoString, null);
            //
            // owner tpgPersonalInfo
            //
            this.tpgOwnerPersonalInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwnerPersonalInfo.Name = "tpgOwnerPersonalInfo";
            this.tpgOwnerPersonalInfo.TabIndex = 1;
            this.tpgOwnerPersonalInfo.Tag = "tpgPersonalInfo";
            this.tpgOwnerPersonalInfo.Text = NORDABEX.UMS.Client.Properties.Resources.PersonalInfo;
            this.tpgOwnerPersonalInfo.Controls.Add(_ownerPersonalInfoTabPanel);
            //
            // autoPaymentTabPanel
            //
            _ownerAutoPaymentTabPanel = new CommonControls.AutoPaymentTabControl(ltgOnrMaxAmt, ltgEnrollDate,
                chkOnrIncludeCreditBalCust, chkOnrWillPrenotify, lcgOnrPayMethodID, lcgOnrRecurringPayOptionID,
                lcgOnrDraftTypeID, lcgOnrBankID, null, null, lcgOnrDraftAccountNoString,
                btnOnrConfigureRecurringPaymentToken, null, null);
            //
            // owner tpgAutoPayment
            //
            this.tpgOwnerAutoPayment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOwnerAutoPayment.Name = "tpgOwnerAutoPayment";
            this.tpgOwnerAutoPayment.TabIndex = 2;
            this.tpgOwnerAutoPayment.Tag = "tpgAutoPay";
            this.tpgOwnerAutoPayment.Text = NORDABEX.UMS.Client.Properties.Resources.AutoPayment;
            this.tpgOwnerAutoPayment.Controls.Add(_ownerAutoPaymentTabPanel);
            //
            // customerInfoPanel
            //
            _customerInfoPanel = new CommonControls.CustomerInfoControl(lcgOnrCustomerTypeID, lcgOnrTitleID,
                ltgOnrPersonFName, ltgOnrPersonMName, ltgOnrPersonLName, lcgOnrPersonSfx, ltgOnrSpousename,
                ltgOnrBusinessName, ltgOnrCBSWCustID, ltgOnrAccountNo, this._customerAddSearchButtonsPanel, null,
                chkOnrIsActive, chkOnrIsPublic, chkOnrIsBankrupt, chkOnrNoPayments);
            //
            // mainPanel
            //
            _mainPanel = ACPResizeUtils.CreateCustomerOwnerTabPanel(_customerInfoPanel, this.tabOwner,
                this.grpOwnerMessageCenter, "OwnerControl");
            //
            // OwnerControl
            //
            this.Name = "OwnerControl";
            this.Controls.Add(this._mainPanel);
            this.tabOwner.ResumeLayout(false);
            this.tpgOwnerAddress.ResumeLayout(false);
            this.cntxOnrAddress.ResumeLayout(false);
            this.tpgOwnerPersonalInfo.ResumeLayout(false);
            this.tpgOwnerAutoPayment.ResumeLayout(false);
            this.tpgOwnerCodes.ResumeLayout(false);
            this.tpgOwnerDocuments.ResumeLayout(false);
            this._customerAddSearchButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
