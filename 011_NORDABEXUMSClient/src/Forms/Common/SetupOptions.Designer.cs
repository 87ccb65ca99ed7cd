namespace NORDABEX.UMS.Client.Forms.Common
{
    partial class SetupOptions
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabSetupOptions = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpOptions = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.chkShowTaskPane = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpAppearance = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkDarkMenu = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnFindBackgroundImage = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgBackgroundImageLayout = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgMenuBackgroundColor = new NORDABEX.UMS.FWK.UI.NordabexLblComboGrpColorPicker();
            this.chkUseCustomBackground = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMainMenuNormalCase = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgBackgroundImage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkCompanyChangeWarning = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tbgMachineName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tpgInterfaces = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpExternalConfiguration = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.btnConfigureDocMgmtProvider = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgDocMgmtProvider = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnConfigureAMS = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgAMSInterface = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnConfigureAMRDirect = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgAMRDirect = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpgPrinters = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ctrPrinters = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.tpgPaths = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ctrPaths = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.chkDefaultToLastSearchOnACP = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpControlPanel = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSize = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtSmall = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtMedium = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtLarge = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.chkFitToScreen = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabSetupOptions.SuspendLayout();
            this.tpgOptions.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpAppearance.SuspendLayout();
            this.grpControlPanel.SuspendLayout();
            this.grpSize.SuspendLayout();
            this.tpgInterfaces.SuspendLayout();
            this.grpExternalConfiguration.SuspendLayout();
            this.tpgPrinters.SuspendLayout();
            this.tpgPaths.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(342, 373);
            this.ocgOKCancel.TabIndex = 1;
            // 
            // tabSetupOptions
            // 
            this.tabSetupOptions.Controls.Add(this.tpgOptions);
            this.tabSetupOptions.Controls.Add(this.tpgInterfaces);
            this.tabSetupOptions.Controls.Add(this.tpgPrinters);
            this.tabSetupOptions.Controls.Add(this.tpgPaths);
            this.tabSetupOptions.Location = new System.Drawing.Point(3, 3);
            this.tabSetupOptions.Name = "tabSetupOptions";
            this.tabSetupOptions.SelectedIndex = 0;
            this.tabSetupOptions.Size = new System.Drawing.Size(487, 363);
            this.tabSetupOptions.TabIndex = 0;
            // 
            // tpgOptions
            // 
            this.tpgOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOptions.Controls.Add(this.grpOptions);
            this.tpgOptions.Location = new System.Drawing.Point(4, 22);
            this.tpgOptions.Name = "tpgOptions";
            this.tpgOptions.Size = new System.Drawing.Size(479, 337);
            this.tpgOptions.TabIndex = 0;
            this.tpgOptions.Tag = "tpgOptions";
            this.tpgOptions.Text = "Options";
            // 
            // grpOptions
            // 
            this.grpOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOptions.Controls.Add(this.chkShowTaskPane);
            this.grpOptions.Controls.Add(this.grpAppearance);
            this.grpOptions.Controls.Add(this.chkCompanyChangeWarning);
            this.grpOptions.Controls.Add(this.tbgMachineName);
            this.grpOptions.Controls.Add(this.grpControlPanel);
            this.grpOptions.Location = new System.Drawing.Point(3, 3);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(459, 331);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.Tag = "grpOptions";
            this.grpOptions.Text = "Options";
            // 
            // chkShowTaskPane
            // 
            this.chkShowTaskPane.AutoSize = true;
            this.chkShowTaskPane.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowTaskPane.Location = new System.Drawing.Point(276, 20);
            this.chkShowTaskPane.Name = "chkShowTaskPane";
            this.chkShowTaskPane.Size = new System.Drawing.Size(109, 18);
            this.chkShowTaskPane.TabIndex = 1;
            this.chkShowTaskPane.Tag = "chkShowTaskPane";
            this.chkShowTaskPane.Text = "Show task pane";
            this.chkShowTaskPane.UseVisualStyleBackColor = false;
            // 
            // grpAppearance
            // 
            this.grpAppearance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAppearance.Controls.Add(this.chkDarkMenu);
            this.grpAppearance.Controls.Add(this.btnFindBackgroundImage);
            this.grpAppearance.Controls.Add(this.lcgBackgroundImageLayout);
            this.grpAppearance.Controls.Add(this.lcgMenuBackgroundColor);
            this.grpAppearance.Controls.Add(this.chkUseCustomBackground);
            this.grpAppearance.Controls.Add(this.chkMainMenuNormalCase);
            this.grpAppearance.Controls.Add(this.ltgBackgroundImage);
            this.grpAppearance.Location = new System.Drawing.Point(10, 86);
            this.grpAppearance.Name = "grpAppearance";
            this.grpAppearance.Size = new System.Drawing.Size(439, 139);
            this.grpAppearance.TabIndex = 3;
            this.grpAppearance.TabStop = false;
            this.grpAppearance.Text = "Appearance";
            // 
            // chkDarkMenu
            // 
            this.chkDarkMenu.AutoSize = true;
            this.chkDarkMenu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDarkMenu.Location = new System.Drawing.Point(6, 24);
            this.chkDarkMenu.Name = "chkDarkMenu";
            this.chkDarkMenu.Size = new System.Drawing.Size(84, 18);
            this.chkDarkMenu.TabIndex = 0;
            this.chkDarkMenu.Tag = "";
            this.chkDarkMenu.Text = "Dark menu";
            this.chkDarkMenu.UseVisualStyleBackColor = false;
            // 
            // btnFindBackgroundImage
            // 
            this.btnFindBackgroundImage.Location = new System.Drawing.Point(407, 61);
            this.btnFindBackgroundImage.Name = "btnFindBackgroundImage";
            this.btnFindBackgroundImage.ParentElement = null;
            this.btnFindBackgroundImage.Size = new System.Drawing.Size(25, 23);
            this.btnFindBackgroundImage.TabIndex = 4;
            this.btnFindBackgroundImage.Text = "...";
            this.btnFindBackgroundImage.UseVisualStyleBackColor = true;
            // 
            // lcgBackgroundImageLayout
            // 
            this.lcgBackgroundImageLayout.AddBlankRow = false;
            this.lcgBackgroundImageLayout.ComboBoxCausesValidation = true;
            this.lcgBackgroundImageLayout.ComboBoxDataSource = null;
            this.lcgBackgroundImageLayout.ComboBoxDescriptionMember = "";
            this.lcgBackgroundImageLayout.ComboBoxDisplayMember = "";
            this.lcgBackgroundImageLayout.ComboBoxEnabled = true;
            this.lcgBackgroundImageLayout.ComboBoxItemHeight = 13;
            this.lcgBackgroundImageLayout.ComboBoxMaxDropDownItems = 8;
            this.lcgBackgroundImageLayout.ComboBoxMaxLength = 0;
            this.lcgBackgroundImageLayout.ComboBoxSelectedIndex = -1;
            this.lcgBackgroundImageLayout.ComboBoxSelectedItem = null;
            this.lcgBackgroundImageLayout.ComboBoxSelectedText = "";
            this.lcgBackgroundImageLayout.ComboBoxSelectedValue = null;
            this.lcgBackgroundImageLayout.ComboBoxShowDescription = false;
            this.lcgBackgroundImageLayout.ComboBoxSorted = false;
            this.lcgBackgroundImageLayout.ComboBoxTabIndex = 2;
            this.lcgBackgroundImageLayout.ComboBoxText = "";
            this.lcgBackgroundImageLayout.ComboBoxValueMember = "";
            this.lcgBackgroundImageLayout.ComboBoxWidth = 150;
            this.lcgBackgroundImageLayout.IsRequired = false;
            this.lcgBackgroundImageLayout.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgBackgroundImageLayout.LabelTabIndex = 0;
            this.lcgBackgroundImageLayout.LabelText = "Background image layout:";
            this.lcgBackgroundImageLayout.LabelWidth = 130;
            this.lcgBackgroundImageLayout.Location = new System.Drawing.Point(6, 90);
            this.lcgBackgroundImageLayout.Name = "lcgBackgroundImageLayout";
            this.lcgBackgroundImageLayout.SelectedValue = null;
            this.lcgBackgroundImageLayout.Size = new System.Drawing.Size(150, 38);
            this.lcgBackgroundImageLayout.TabIndex = 5;
            this.lcgBackgroundImageLayout.Tag = "";
            this.lcgBackgroundImageLayout.ViewEnabled = false;
            // 
            // lcgMenuBackgroundColor
            // 
            this.lcgMenuBackgroundColor.AddBlankRow = false;
            this.lcgMenuBackgroundColor.ComboBoxCausesValidation = true;
            this.lcgMenuBackgroundColor.ComboBoxDataSource = null;
            this.lcgMenuBackgroundColor.ComboBoxDescriptionMember = "";
            this.lcgMenuBackgroundColor.ComboBoxDisplayMember = "";
            this.lcgMenuBackgroundColor.ComboBoxEnabled = true;
            this.lcgMenuBackgroundColor.ComboBoxItemHeight = 13;
            this.lcgMenuBackgroundColor.ComboBoxMaxDropDownItems = 8;
            this.lcgMenuBackgroundColor.ComboBoxMaxLength = 0;
            this.lcgMenuBackgroundColor.ComboBoxSelectedIndex = -1;
            this.lcgMenuBackgroundColor.ComboBoxSelectedItem = null;
            this.lcgMenuBackgroundColor.ComboBoxSelectedText = "";
            this.lcgMenuBackgroundColor.ComboBoxSelectedValue = null;
            this.lcgMenuBackgroundColor.ComboBoxShowDescription = false;
            this.lcgMenuBackgroundColor.ComboBoxSorted = false;
            this.lcgMenuBackgroundColor.ComboBoxTabIndex = 2;
            this.lcgMenuBackgroundColor.ComboBoxText = "";
            this.lcgMenuBackgroundColor.ComboBoxValueMember = "";
            this.lcgMenuBackgroundColor.ComboBoxWidth = 190;
            this.lcgMenuBackgroundColor.IsRequired = false;
            this.lcgMenuBackgroundColor.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgMenuBackgroundColor.LabelTabIndex = 0;
            this.lcgMenuBackgroundColor.LabelText = "Main menu background color:";
            this.lcgMenuBackgroundColor.LabelWidth = 151;
            this.lcgMenuBackgroundColor.Location = new System.Drawing.Point(202, 90);
            this.lcgMenuBackgroundColor.Name = "lblDefaultUserColor";
            this.lcgMenuBackgroundColor.SelectedValue = null;
            this.lcgMenuBackgroundColor.Size = new System.Drawing.Size(199, 38);
            this.lcgMenuBackgroundColor.TabIndex = 6;
            this.lcgMenuBackgroundColor.Tag = "";
            this.lcgMenuBackgroundColor.ViewEnabled = false;
            // 
            // chkUseCustomBackground
            // 
            this.chkUseCustomBackground.AutoSize = true;
            this.chkUseCustomBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseCustomBackground.Location = new System.Drawing.Point(277, 24);
            this.chkUseCustomBackground.Name = "chkUseCustomBackground";
            this.chkUseCustomBackground.Size = new System.Drawing.Size(148, 18);
            this.chkUseCustomBackground.TabIndex = 2;
            this.chkUseCustomBackground.Tag = "";
            this.chkUseCustomBackground.Text = "Use custom background";
            this.chkUseCustomBackground.UseVisualStyleBackColor = false;
            // 
            // chkMainMenuNormalCase
            // 
            this.chkMainMenuNormalCase.AutoSize = true;
            this.chkMainMenuNormalCase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMainMenuNormalCase.Location = new System.Drawing.Point(96, 24);
            this.chkMainMenuNormalCase.Name = "chkMainMenuNormalCase";
            this.chkMainMenuNormalCase.Size = new System.Drawing.Size(175, 18);
            this.chkMainMenuNormalCase.TabIndex = 1;
            this.chkMainMenuNormalCase.Tag = "";
            this.chkMainMenuNormalCase.Text = "Disable all caps on main menu";
            this.chkMainMenuNormalCase.UseVisualStyleBackColor = false;
            // 
            // ltgBackgroundImage
            // 
            this.ltgBackgroundImage.IsMandatory = true;
            this.ltgBackgroundImage.LabelText = "Background image:";
            this.ltgBackgroundImage.Location = new System.Drawing.Point(5, 48);
            this.ltgBackgroundImage.Name = "ltgBackgroundImage";
            this.ltgBackgroundImage.Size = new System.Drawing.Size(396, 36);
            this.ltgBackgroundImage.TabIndex = 3;
            // 
            // chkCompanyChangeWarning
            // 
            this.chkCompanyChangeWarning.AutoSize = true;
            this.chkCompanyChangeWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCompanyChangeWarning.Location = new System.Drawing.Point(10, 20);
            this.chkCompanyChangeWarning.Name = "chkCompanyChangeWarning";
            this.chkCompanyChangeWarning.Size = new System.Drawing.Size(259, 18);
            this.chkCompanyChangeWarning.TabIndex = 0;
            this.chkCompanyChangeWarning.Tag = "chkCompanyChangeWarning";
            this.chkCompanyChangeWarning.Text = "Enable warning message on company change...";
            this.chkCompanyChangeWarning.UseVisualStyleBackColor = false;
            // 
            // chkDefaultToLastSearchOnACP
            // 
            this.chkDefaultToLastSearchOnACP.AutoSize = true;
            this.chkDefaultToLastSearchOnACP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDefaultToLastSearchOnACP.Location = new System.Drawing.Point(259, 42);
            this.chkDefaultToLastSearchOnACP.Name = "chkDefaultToLastSearchOnACP";
            this.chkDefaultToLastSearchOnACP.Size = new System.Drawing.Size(166, 18);
            this.chkDefaultToLastSearchOnACP.TabIndex = 12;
            this.chkDefaultToLastSearchOnACP.Tag = "chkDefaultToLastSearchOnACP";
            this.chkDefaultToLastSearchOnACP.Text = "Always default to last search";
            this.chkDefaultToLastSearchOnACP.UseVisualStyleBackColor = false;
            // 
            // tbgMachineName
            // 
            this.tbgMachineName.LabelText = "Machine name:";
            this.tbgMachineName.Location = new System.Drawing.Point(10, 44);
            this.tbgMachineName.Name = "tbgMachineName";
            this.tbgMachineName.Size = new System.Drawing.Size(439, 36);
            this.tbgMachineName.TabIndex = 2;
            // 
            // tpgInterfaces
            // 
            this.tpgInterfaces.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgInterfaces.Controls.Add(this.grpExternalConfiguration);
            this.tpgInterfaces.Location = new System.Drawing.Point(4, 25);
            this.tpgInterfaces.Name = "tpgInterfaces";
            this.tpgInterfaces.Size = new System.Drawing.Size(479, 334);
            this.tpgInterfaces.TabIndex = 1;
            this.tpgInterfaces.Tag = "tpgInterfaces";
            this.tpgInterfaces.Text = "Interfaces";
            // 
            // grpExternalConfiguration
            // 
            this.grpExternalConfiguration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExternalConfiguration.Controls.Add(this.btnConfigureDocMgmtProvider);
            this.grpExternalConfiguration.Controls.Add(this.lcgDocMgmtProvider);
            this.grpExternalConfiguration.Controls.Add(this.btnConfigureAMS);
            this.grpExternalConfiguration.Controls.Add(this.lcgAMSInterface);
            this.grpExternalConfiguration.Controls.Add(this.btnConfigureAMRDirect);
            this.grpExternalConfiguration.Controls.Add(this.lcgAMRDirect);
            this.grpExternalConfiguration.Location = new System.Drawing.Point(3, 3);
            this.grpExternalConfiguration.Name = "grpExternalConfiguration";
            this.grpExternalConfiguration.Size = new System.Drawing.Size(459, 321);
            this.grpExternalConfiguration.TabIndex = 20;
            this.grpExternalConfiguration.Tag = "grpExternalConfiguration";
            this.grpExternalConfiguration.Text = "External configuration";
            // 
            // btnConfigureDocMgmtProvider
            // 
            this.btnConfigureDocMgmtProvider.Location = new System.Drawing.Point(374, 129);
            this.btnConfigureDocMgmtProvider.Name = "btnConfigureDocMgmtProvider";
            this.btnConfigureDocMgmtProvider.ParentElement = null;
            this.btnConfigureDocMgmtProvider.Size = new System.Drawing.Size(75, 23);
            this.btnConfigureDocMgmtProvider.TabIndex = 14;
            this.btnConfigureDocMgmtProvider.Tag = "btnConfigure";
            this.btnConfigureDocMgmtProvider.Text = "Configure";
            // 
            // lcgDocMgmtProvider
            // 
            this.lcgDocMgmtProvider.AddBlankRow = false;
            this.lcgDocMgmtProvider.ComboBoxCausesValidation = true;
            this.lcgDocMgmtProvider.ComboBoxDataSource = null;
            this.lcgDocMgmtProvider.ComboBoxDescriptionMember = "";
            this.lcgDocMgmtProvider.ComboBoxDisplayMember = "";
            this.lcgDocMgmtProvider.ComboBoxEnabled = true;
            this.lcgDocMgmtProvider.ComboBoxItemHeight = 13;
            this.lcgDocMgmtProvider.ComboBoxMaxDropDownItems = 8;
            this.lcgDocMgmtProvider.ComboBoxMaxLength = 0;
            this.lcgDocMgmtProvider.ComboBoxSelectedIndex = -1;
            this.lcgDocMgmtProvider.ComboBoxSelectedItem = null;
            this.lcgDocMgmtProvider.ComboBoxSelectedText = "";
            this.lcgDocMgmtProvider.ComboBoxSelectedValue = null;
            this.lcgDocMgmtProvider.ComboBoxShowDescription = false;
            this.lcgDocMgmtProvider.ComboBoxSorted = false;
            this.lcgDocMgmtProvider.ComboBoxTabIndex = 2;
            this.lcgDocMgmtProvider.ComboBoxText = "";
            this.lcgDocMgmtProvider.ComboBoxValueMember = "";
            this.lcgDocMgmtProvider.ComboBoxWidth = 354;
            this.lcgDocMgmtProvider.IsRequired = false;
            this.lcgDocMgmtProvider.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgDocMgmtProvider.LabelTabIndex = 0;
            this.lcgDocMgmtProvider.LabelText = "DOCUMENT MANAGEMENT INTERFACE";
            this.lcgDocMgmtProvider.LabelWidth = 212;
            this.lcgDocMgmtProvider.Location = new System.Drawing.Point(10, 114);
            this.lcgDocMgmtProvider.Name = "lcgDocMgmtProvider";
            this.lcgDocMgmtProvider.SelectedValue = null;
            this.lcgDocMgmtProvider.Size = new System.Drawing.Size(354, 37);
            this.lcgDocMgmtProvider.TabIndex = 13;
            this.lcgDocMgmtProvider.ViewEnabled = false;
            // 
            // btnConfigureAMS
            // 
            this.btnConfigureAMS.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnConfigureAMS.ForeColor = System.Drawing.Color.Yellow;
            this.btnConfigureAMS.Location = new System.Drawing.Point(374, 35);
            this.btnConfigureAMS.Name = "btnConfigureAMS";
            this.btnConfigureAMS.ParentElement = null;
            this.btnConfigureAMS.Size = new System.Drawing.Size(75, 23);
            this.btnConfigureAMS.TabIndex = 12;
            this.btnConfigureAMS.Tag = "btnConfigure";
            this.btnConfigureAMS.Text = "Configure";
            this.btnConfigureAMS.UseVisualStyleBackColor = false;
            this.btnConfigureAMS.Click += new System.EventHandler(this.btnConfigureAMS_Click);
            // 
            // lcgAMSInterface
            // 
            this.lcgAMSInterface.AddBlankRow = false;
            this.lcgAMSInterface.ComboBoxCausesValidation = true;
            this.lcgAMSInterface.ComboBoxDataSource = null;
            this.lcgAMSInterface.ComboBoxDescriptionMember = "";
            this.lcgAMSInterface.ComboBoxDisplayMember = "";
            this.lcgAMSInterface.ComboBoxEnabled = true;
            this.lcgAMSInterface.ComboBoxItemHeight = 13;
            this.lcgAMSInterface.ComboBoxMaxDropDownItems = 8;
            this.lcgAMSInterface.ComboBoxMaxLength = 0;
            this.lcgAMSInterface.ComboBoxSelectedIndex = -1;
            this.lcgAMSInterface.ComboBoxSelectedItem = null;
            this.lcgAMSInterface.ComboBoxSelectedText = "";
            this.lcgAMSInterface.ComboBoxSelectedValue = null;
            this.lcgAMSInterface.ComboBoxShowDescription = false;
            this.lcgAMSInterface.ComboBoxSorted = false;
            this.lcgAMSInterface.ComboBoxTabIndex = 2;
            this.lcgAMSInterface.ComboBoxText = "";
            this.lcgAMSInterface.ComboBoxValueMember = "";
            this.lcgAMSInterface.ComboBoxWidth = 354;
            this.lcgAMSInterface.IsRequired = false;
            this.lcgAMSInterface.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAMSInterface.LabelTabIndex = 0;
            this.lcgAMSInterface.LabelText = "AMS Interface";
            this.lcgAMSInterface.LabelWidth = 75;
            this.lcgAMSInterface.Location = new System.Drawing.Point(10, 20);
            this.lcgAMSInterface.Name = "lcgAMSInterface";
            this.lcgAMSInterface.SelectedValue = null;
            this.lcgAMSInterface.Size = new System.Drawing.Size(354, 37);
            this.lcgAMSInterface.TabIndex = 11;
            this.lcgAMSInterface.ViewEnabled = false;
            // 
            // btnConfigureAMRDirect
            // 
            this.btnConfigureAMRDirect.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnConfigureAMRDirect.ForeColor = System.Drawing.Color.Yellow;
            this.btnConfigureAMRDirect.Location = new System.Drawing.Point(374, 82);
            this.btnConfigureAMRDirect.Name = "btnConfigureAMRDirect";
            this.btnConfigureAMRDirect.ParentElement = null;
            this.btnConfigureAMRDirect.Size = new System.Drawing.Size(75, 23);
            this.btnConfigureAMRDirect.TabIndex = 14;
            this.btnConfigureAMRDirect.Tag = "btnConfigure";
            this.btnConfigureAMRDirect.Text = "Configure";
            this.btnConfigureAMRDirect.UseVisualStyleBackColor = false;
            this.btnConfigureAMRDirect.Click += new System.EventHandler(this.btnConfigureAMRDirect_Click);
            // 
            // lcgAMRDirect
            // 
            this.lcgAMRDirect.AddBlankRow = false;
            this.lcgAMRDirect.ComboBoxCausesValidation = true;
            this.lcgAMRDirect.ComboBoxDataSource = null;
            this.lcgAMRDirect.ComboBoxDescriptionMember = "";
            this.lcgAMRDirect.ComboBoxDisplayMember = "";
            this.lcgAMRDirect.ComboBoxEnabled = true;
            this.lcgAMRDirect.ComboBoxItemHeight = 13;
            this.lcgAMRDirect.ComboBoxMaxDropDownItems = 8;
            this.lcgAMRDirect.ComboBoxMaxLength = 0;
            this.lcgAMRDirect.ComboBoxSelectedIndex = -1;
            this.lcgAMRDirect.ComboBoxSelectedItem = null;
            this.lcgAMRDirect.ComboBoxSelectedText = "";
            this.lcgAMRDirect.ComboBoxSelectedValue = null;
            this.lcgAMRDirect.ComboBoxShowDescription = false;
            this.lcgAMRDirect.ComboBoxSorted = false;
            this.lcgAMRDirect.ComboBoxTabIndex = 2;
            this.lcgAMRDirect.ComboBoxText = "";
            this.lcgAMRDirect.ComboBoxValueMember = "";
            this.lcgAMRDirect.ComboBoxWidth = 354;
            this.lcgAMRDirect.IsRequired = false;
            this.lcgAMRDirect.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgAMRDirect.LabelTabIndex = 0;
            this.lcgAMRDirect.LabelText = "AMR Direct";
            this.lcgAMRDirect.LabelWidth = 62;
            this.lcgAMRDirect.Location = new System.Drawing.Point(10, 67);
            this.lcgAMRDirect.Name = "lcgAMRDirect";
            this.lcgAMRDirect.SelectedValue = null;
            this.lcgAMRDirect.Size = new System.Drawing.Size(354, 37);
            this.lcgAMRDirect.TabIndex = 13;
            this.lcgAMRDirect.ViewEnabled = false;
            // 
            // tpgPrinters
            // 
            this.tpgPrinters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgPrinters.Controls.Add(this.ctrPrinters);
            this.tpgPrinters.Location = new System.Drawing.Point(4, 25);
            this.tpgPrinters.Name = "tpgPrinters";
            this.tpgPrinters.Size = new System.Drawing.Size(479, 334);
            this.tpgPrinters.TabIndex = 3;
            this.tpgPrinters.Tag = "tpgDevices";
            this.tpgPrinters.Text = "Printers";
            // 
            // ctrPrinters
            // 
            this.ctrPrinters.BackColorTransparent = true;
            this.ctrPrinters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrPrinters.Location = new System.Drawing.Point(0, 0);
            this.ctrPrinters.Name = "ctrPrinters";
            this.ctrPrinters.Size = new System.Drawing.Size(479, 334);
            this.ctrPrinters.TabIndex = 0;
            this.ctrPrinters.Child = null;
            // 
            // tpgPaths
            // 
            this.tpgPaths.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgPaths.Controls.Add(this.ctrPaths);
            this.tpgPaths.Location = new System.Drawing.Point(4, 25);
            this.tpgPaths.Name = "tpgPaths";
            this.tpgPaths.Size = new System.Drawing.Size(479, 334);
            this.tpgPaths.TabIndex = 4;
            this.tpgPaths.Tag = "tpgPaths";
            this.tpgPaths.Text = "Paths";
            // 
            // ctrPaths
            // 
            this.ctrPaths.BackColorTransparent = true;
            this.ctrPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrPaths.Location = new System.Drawing.Point(0, 0);
            this.ctrPaths.Name = "ctrPaths";
            this.ctrPaths.Size = new System.Drawing.Size(479, 334);
            this.ctrPaths.TabIndex = 0;
            this.ctrPaths.Child = null;
            // 
            // grpControlPanel
            // 
            this.grpControlPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpControlPanel.Controls.Add(this.grpSize);
            this.grpControlPanel.Controls.Add(this.chkDefaultToLastSearchOnACP);
            this.grpControlPanel.Location = new System.Drawing.Point(10, 231);
            this.grpControlPanel.Name = "grpControlPanel";
            this.grpControlPanel.Size = new System.Drawing.Size(439, 98);
            this.grpControlPanel.TabIndex = 7;
            this.grpControlPanel.TabStop = false;
            this.grpControlPanel.Text = "Control Panel";
            // 
            // grpSize
            // 
            this.grpSize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSize.Controls.Add(this.rbtSmall);
            this.grpSize.Controls.Add(this.rbtMedium);
            this.grpSize.Controls.Add(this.rbtLarge);
            this.grpSize.Controls.Add(this.chkFitToScreen);
            this.grpSize.Location = new System.Drawing.Point(6, 19);
            this.grpSize.Name = "grpSize";
            this.grpSize.Size = new System.Drawing.Size(198, 68);
            this.grpSize.TabIndex = 8;
            this.grpSize.TabStop = false;
            this.grpSize.Text = "Default size";
            // 
            // rbtSmall
            // 
            this.rbtSmall.Location = new System.Drawing.Point(6, 19);
            this.rbtSmall.Name = "rbtSmall";
            this.rbtSmall.Size = new System.Drawing.Size(53, 24);
            this.rbtSmall.TabIndex = 9;
            this.rbtSmall.Text = "Small";
            this.rbtSmall.ViewEnabled = false;
            // 
            // rbtMedium
            // 
            this.rbtMedium.Location = new System.Drawing.Point(65, 19);
            this.rbtMedium.Name = "rbtMedium";
            this.rbtMedium.Size = new System.Drawing.Size(70, 24);
            this.rbtMedium.TabIndex = 10;
            this.rbtMedium.Text = "Medium";
            this.rbtMedium.ViewEnabled = false;
            // 
            // rbtLarge
            // 
            this.rbtLarge.Location = new System.Drawing.Point(141, 19);
            this.rbtLarge.Name = "rbtLarge";
            this.rbtLarge.Size = new System.Drawing.Size(54, 24);
            this.rbtLarge.TabIndex = 11;
            this.rbtLarge.Text = "Large";
            this.rbtLarge.ViewEnabled = false;
            // 
            // chkFitToScreen
            // 
            this.chkFitToScreen.Location = new System.Drawing.Point(6, 44);
            this.chkFitToScreen.Name = "chkFitToScreen";
            this.chkFitToScreen.Size = new System.Drawing.Size(90, 18);
            this.chkFitToScreen.TabIndex = 11;
            this.chkFitToScreen.Text = "Fit to screen";
            this.chkFitToScreen.UseVisualStyleBackColor = false;
            this.chkFitToScreen.CheckedChanged += new System.EventHandler(this.ChkFitToScreen_CheckedChanged);
            // 
            // SetupOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 403);
            this.Controls.Add(this.tabSetupOptions);
            this.Name = "SetupOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Controls.SetChildIndex(this.tabSetupOptions, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabSetupOptions.ResumeLayout(false);
            this.tpgOptions.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpAppearance.ResumeLayout(false);
            this.grpAppearance.PerformLayout();
            this.grpControlPanel.ResumeLayout(false);
            this.grpControlPanel.PerformLayout();
            this.grpSize.ResumeLayout(false);
            this.grpSize.PerformLayout();
            this.tpgInterfaces.ResumeLayout(false);
            this.grpExternalConfiguration.ResumeLayout(false);
            this.tpgPrinters.ResumeLayout(false);
            this.tpgPaths.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabSetupOptions;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgOptions;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgInterfaces;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexPanel grpOptions;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCompanyChangeWarning;
        private NORDABEX.UMS.FWK.UI.Panel.NordabexPanel grpExternalConfiguration;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnConfigureAMS;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAMSInterface;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnConfigureAMRDirect;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAMRDirect;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp tbgMachineName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBackgroundImage;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDocMgmtProvider;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnConfigureDocMgmtProvider;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgPrinters;
        private NORDABEX.UMS.Client.Presentation.Forms.FormElementHost ctrPrinters;
        private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgPaths;
        private NORDABEX.UMS.Client.Presentation.Forms.FormElementHost ctrPaths;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMainMenuNormalCase;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAppearance;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgBackgroundImageLayout;
        private NORDABEX.UMS.FWK.UI.NordabexLblComboGrpColorPicker lcgMenuBackgroundColor;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkUseCustomBackground;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnFindBackgroundImage;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkDarkMenu;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkShowTaskPane;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpControlPanel;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSize;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkDefaultToLastSearchOnACP;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFitToScreen;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtSmall;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtMedium;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtLarge;
    }
}
