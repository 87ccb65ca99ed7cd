namespace NORDABEX.UMS.PropMgmtInterface.Client.Forms
{
    partial class YardiConnectionDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YardiConnectionDetails));
            this.grpConnDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblIsMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.YardiLicenseFile = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.ltgInterfaceLicense = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.btnAddProxy = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lcgProxyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgPlatform = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgNotifyURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgNotifyEmail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgDatabaseName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgServerName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPropMgmtID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPassword = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgInterfaceURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpConnDetails.SuspendLayout();
            this.ltgInterfaceLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConnDetails
            // 
            this.grpConnDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConnDetails.Controls.Add(this.lblIsMandatory);
            this.grpConnDetails.Controls.Add(this.YardiLicenseFile);
            this.grpConnDetails.Controls.Add(this.ltgInterfaceLicense);
            this.grpConnDetails.Controls.Add(this.btnAddProxy);
            this.grpConnDetails.Controls.Add(this.lcgProxyID);
            this.grpConnDetails.Controls.Add(this.lcgPlatform);
            this.grpConnDetails.Controls.Add(this.ltgNotifyURL);
            this.grpConnDetails.Controls.Add(this.ltgNotifyEmail);
            this.grpConnDetails.Controls.Add(this.ltgDatabaseName);
            this.grpConnDetails.Controls.Add(this.ltgServerName);
            this.grpConnDetails.Controls.Add(this.ltgPropMgmtID);
            this.grpConnDetails.Controls.Add(this.ltgPassword);
            this.grpConnDetails.Controls.Add(this.ltgUserName);
            this.grpConnDetails.Controls.Add(this.ltgInterfaceURL);
            this.grpConnDetails.Location = new System.Drawing.Point(0, 3);
            this.grpConnDetails.Name = "grpConnDetails";
            this.grpConnDetails.Size = new System.Drawing.Size(527, 539);
            this.grpConnDetails.TabIndex = 0;
            this.grpConnDetails.TabStop = false;
            this.grpConnDetails.Tag = "grpConnDetails";
            this.grpConnDetails.Text = "Details";
            // 
            // lblIsMandatory
            // 
            this.lblIsMandatory.ForeColor = System.Drawing.Color.Red;
            this.lblIsMandatory.IsLabelFromResource = true;
            this.lblIsMandatory.Location = new System.Drawing.Point(143, 346);
            this.lblIsMandatory.Name = "lblIsMandatory";
            this.lblIsMandatory.Size = new System.Drawing.Size(11, 13);
            this.lblIsMandatory.TabIndex = 14;
            this.lblIsMandatory.Tag = "lblIsMandatory";
            this.lblIsMandatory.Text = "*";
            // 
            // YardiLicenseFile
            // 
            this.YardiLicenseFile.BrowseButtonHeight = 23;
            this.YardiLicenseFile.BrowseButtonLocationX = 460;
            this.YardiLicenseFile.BrowseButtonLocationY = 15;
            this.YardiLicenseFile.BrowseButtonSize = new System.Drawing.Size(24, 23);
            this.YardiLicenseFile.BrowseButtonTag = "btnLookup";
            this.YardiLicenseFile.BrowseButtonText = "...";
            this.YardiLicenseFile.FileFilter = "Yardi License Files|*.lic|All Files|*.*";
            this.YardiLicenseFile.HeaderLabelText = "Interface License file path:";
            this.YardiLicenseFile.HeaderLabelWidth = 132;
            this.YardiLicenseFile.IsMandatory = true;
            this.YardiLicenseFile.Location = new System.Drawing.Point(13, 346);
            this.YardiLicenseFile.MessageKey = "";
            this.YardiLicenseFile.Name = "YardiLicenseFile";
            this.YardiLicenseFile.Size = new System.Drawing.Size(489, 39);
            this.YardiLicenseFile.TabIndex = 13;
            this.YardiLicenseFile.Tag = "YardiLicenseFile";
            this.YardiLicenseFile.TextBoxHeight = 20;
            this.YardiLicenseFile.TextBoxWidth = 440;
            this.YardiLicenseFile.Validated += new System.EventHandler(this.YardiLicenseFile_Validated);
            // 
            // ltgInterfaceLicense
            // 
            this.ltgInterfaceLicense.Controls.Add(this.NordabexLabel);
            this.ltgInterfaceLicense.Controls.Add(this.lblMandatory);
            this.ltgInterfaceLicense.IsRequired = true;
            this.ltgInterfaceLicense.LabelText = "Interface License: ";
            this.ltgInterfaceLicense.Location = new System.Drawing.Point(172, 303);
            this.ltgInterfaceLicense.Name = "ltgInterfaceLicense";
            this.ltgInterfaceLicense.Size = new System.Drawing.Size(95, 36);
            this.ltgInterfaceLicense.TabIndex = 12;
            this.ltgInterfaceLicense.Tag = "ltgInterfaceEntity";
            this.ltgInterfaceLicense.Visible = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(90, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Database Name: ";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(90, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(11, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Text = "*";
            // 
            // btnAddProxy
            // 
            this.btnAddProxy.BackColor = System.Drawing.Color.Transparent;
            this.btnAddProxy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddProxy.FlatAppearance.BorderSize = 0;
            this.btnAddProxy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddProxy.Image = ((System.Drawing.Image)(resources.GetObject("btnAddProxy.Image")));
            this.btnAddProxy.Location = new System.Drawing.Point(277, 495);
            this.btnAddProxy.Name = "btnAddProxy";
            this.btnAddProxy.ParentElement = null;
            this.btnAddProxy.Size = new System.Drawing.Size(25, 25);
            this.btnAddProxy.TabIndex = 11;
            this.btnAddProxy.Text = "imageButton1";
            this.btnAddProxy.UseVisualStyleBackColor = true;
            // 
            // lcgProxyID
            // 
            this.lcgProxyID.AddBlankRow = false;
            this.lcgProxyID.ComboBoxCausesValidation = true;
            this.lcgProxyID.ComboBoxDataSource = null;
            this.lcgProxyID.ComboBoxDescriptionMember = "";
            this.lcgProxyID.ComboBoxDisplayMember = "";
            this.lcgProxyID.ComboBoxEnabled = true;
            this.lcgProxyID.ComboBoxItemHeight = 13;
            this.lcgProxyID.ComboBoxMaxDropDownItems = 8;
            this.lcgProxyID.ComboBoxMaxLength = 0;
            this.lcgProxyID.ComboBoxSelectedIndex = -1;
            this.lcgProxyID.ComboBoxSelectedItem = null;
            this.lcgProxyID.ComboBoxSelectedText = "";
            this.lcgProxyID.ComboBoxSelectedValue = null;
            this.lcgProxyID.ComboBoxShowDescription = false;
            this.lcgProxyID.ComboBoxSorted = false;
            this.lcgProxyID.ComboBoxTabIndex = 2;
            this.lcgProxyID.ComboBoxText = "";
            this.lcgProxyID.ComboBoxValueMember = "";
            this.lcgProxyID.ComboBoxWidth = 256;
            this.lcgProxyID.IsRequired = false;
            this.lcgProxyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgProxyID.LabelTabIndex = 0;
            this.lcgProxyID.LabelText = "Proxy:";
            this.lcgProxyID.LabelWidth = 36;
            this.lcgProxyID.Location = new System.Drawing.Point(13, 483);
            this.lcgProxyID.Name = "lcgProxyID";
            this.lcgProxyID.SelectedValue = null;
            this.lcgProxyID.Size = new System.Drawing.Size(308, 37);
            this.lcgProxyID.TabIndex = 10;
            this.lcgProxyID.Tag = "lcgProxyID";
            this.lcgProxyID.ViewEnabled = false;
            // 
            // lcgPlatform
            // 
            this.lcgPlatform.AddBlankRow = false;
            this.lcgPlatform.ComboBoxCausesValidation = true;
            this.lcgPlatform.ComboBoxDataSource = null;
            this.lcgPlatform.ComboBoxDescriptionMember = "";
            this.lcgPlatform.ComboBoxDisplayMember = "";
            this.lcgPlatform.ComboBoxEnabled = true;
            this.lcgPlatform.ComboBoxItemHeight = 13;
            this.lcgPlatform.ComboBoxMaxDropDownItems = 8;
            this.lcgPlatform.ComboBoxMaxLength = 0;
            this.lcgPlatform.ComboBoxSelectedIndex = -1;
            this.lcgPlatform.ComboBoxSelectedItem = null;
            this.lcgPlatform.ComboBoxSelectedText = "";
            this.lcgPlatform.ComboBoxSelectedValue = null;
            this.lcgPlatform.ComboBoxShowDescription = false;
            this.lcgPlatform.ComboBoxSorted = false;
            this.lcgPlatform.ComboBoxTabIndex = 2;
            this.lcgPlatform.ComboBoxText = "";
            this.lcgPlatform.ComboBoxValueMember = "";
            this.lcgPlatform.ComboBoxWidth = 135;
            this.lcgPlatform.IsMandatory = true;
            this.lcgPlatform.IsRequired = true;
            this.lcgPlatform.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPlatform.LabelTabIndex = 0;
            this.lcgPlatform.LabelText = "Platform:";
            this.lcgPlatform.LabelWidth = 48;
            this.lcgPlatform.Location = new System.Drawing.Point(13, 303);
            this.lcgPlatform.Name = "lcgPlatform";
            this.lcgPlatform.SelectedValue = null;
            this.lcgPlatform.Size = new System.Drawing.Size(137, 37);
            this.lcgPlatform.TabIndex = 9;
            this.lcgPlatform.Tag = "lcgPlatform";
            this.lcgPlatform.ViewEnabled = false;
            this.lcgPlatform.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgPlatform_ComboBoxSelectedValueChanged);
            // 
            // ltgNotifyURL
            // 
            this.ltgNotifyURL.LabelText = "Nortification URL:";
            this.ltgNotifyURL.Location = new System.Drawing.Point(13, 435);
            this.ltgNotifyURL.Name = "ltgNotifyURL";
            this.ltgNotifyURL.Size = new System.Drawing.Size(489, 36);
            this.ltgNotifyURL.TabIndex = 8;
            this.ltgNotifyURL.Tag = "ltgNotifyURL";
            // 
            // ltgNotifyEmail
            // 
            this.ltgNotifyEmail.LabelText = "Notification Email:";
            this.ltgNotifyEmail.Location = new System.Drawing.Point(13, 388);
            this.ltgNotifyEmail.Name = "ltgNotifyEmail";
            this.ltgNotifyEmail.Size = new System.Drawing.Size(489, 36);
            this.ltgNotifyEmail.TabIndex = 7;
            this.ltgNotifyEmail.Tag = "ltgNotifyEmail";
            this.ltgNotifyEmail.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Email;
            // 
            // ltgDatabaseName
            // 
            this.ltgDatabaseName.IsMandatory = true;
            this.ltgDatabaseName.IsRequired = true;
            this.ltgDatabaseName.LabelText = "Database Name: ";
            this.ltgDatabaseName.Location = new System.Drawing.Point(13, 261);
            this.ltgDatabaseName.Name = "ltgDatabaseName";
            this.ltgDatabaseName.Size = new System.Drawing.Size(489, 36);
            this.ltgDatabaseName.TabIndex = 5;
            this.ltgDatabaseName.Tag = "ltgDatabaseName";
            // 
            // ltgServerName
            // 
            this.ltgServerName.IsMandatory = true;
            this.ltgServerName.IsRequired = true;
            this.ltgServerName.LabelText = "Server Name: ";
            this.ltgServerName.Location = new System.Drawing.Point(13, 214);
            this.ltgServerName.Name = "ltgServerName";
            this.ltgServerName.Size = new System.Drawing.Size(489, 36);
            this.ltgServerName.TabIndex = 4;
            this.ltgServerName.Tag = "ltgServerName";
            // 
            // ltgPropMgmtID
            // 
            this.ltgPropMgmtID.IsMandatory = true;
            this.ltgPropMgmtID.IsRequired = true;
            this.ltgPropMgmtID.LabelText = "Property Management ID: ";
            this.ltgPropMgmtID.Location = new System.Drawing.Point(13, 167);
            this.ltgPropMgmtID.Name = "ltgPropMgmtID";
            this.ltgPropMgmtID.Size = new System.Drawing.Size(489, 36);
            this.ltgPropMgmtID.TabIndex = 3;
            this.ltgPropMgmtID.Tag = "ltgPropMgmtID";
            // 
            // ltgPassword
            // 
            this.ltgPassword.IsMandatory = true;
            this.ltgPassword.IsRequired = true;
            this.ltgPassword.LabelText = "Password: ";
            this.ltgPassword.Location = new System.Drawing.Point(13, 120);
            this.ltgPassword.Name = "ltgPassword";
            this.ltgPassword.Size = new System.Drawing.Size(489, 36);
            this.ltgPassword.TabIndex = 2;
            this.ltgPassword.Tag = "ltgPassword";
            this.ltgPassword.TextBoxPasswordChar = '●';
            this.ltgPassword.UseSystemPasswordChar = true;
            // 
            // ltgUserName
            // 
            this.ltgUserName.IsMandatory = true;
            this.ltgUserName.IsRequired = true;
            this.ltgUserName.LabelText = "User Name: ";
            this.ltgUserName.Location = new System.Drawing.Point(13, 73);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(489, 36);
            this.ltgUserName.TabIndex = 1;
            this.ltgUserName.Tag = "ltgUserName";
            // 
            // ltgInterfaceURL
            // 
            this.ltgInterfaceURL.IsMandatory = true;
            this.ltgInterfaceURL.IsRequired = true;
            this.ltgInterfaceURL.LabelText = "Interface URL: ";
            this.ltgInterfaceURL.Location = new System.Drawing.Point(13, 26);
            this.ltgInterfaceURL.Name = "ltgInterfaceURL";
            this.ltgInterfaceURL.Size = new System.Drawing.Size(489, 36);
            this.ltgInterfaceURL.TabIndex = 0;
            this.ltgInterfaceURL.Tag = "ltgInterfaceURL";
            // 
            // YardiConnectionDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpConnDetails);
            this.Name = "YardiConnectionDetails";
            this.Size = new System.Drawing.Size(530, 562);
            this.grpConnDetails.ResumeLayout(false);
            this.grpConnDetails.PerformLayout();
            this.ltgInterfaceLicense.ResumeLayout(false);
            this.ltgInterfaceLicense.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpConnDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgInterfaceURL;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDatabaseName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgServerName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPropMgmtID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPassword;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotifyEmail;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotifyURL;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPlatform;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgProxyID;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnAddProxy;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgInterfaceLicense;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog YardiLicenseFile;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblIsMandatory;
    }
}
