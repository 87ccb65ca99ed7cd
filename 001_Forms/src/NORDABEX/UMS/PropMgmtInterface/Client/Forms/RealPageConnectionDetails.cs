/*
 * A WinForms user control that lays out a Details group of labelled input boxes for connection
 * settings. Through IConnDetailsConfig it exposes a DataTable via DataSource and a fixed title via
 * FormTitle. The constructor builds the controls first and then creates an empty table. No code in
 * the control links the input boxes to that table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PropMgmtInterface;

namespace NORDABEX.UMS.PropMgmtInterface.Client.Forms
{
    public class RealPageConnectionDetails : NordabexUserControl, IConnDetailsConfig
    {
        /// <summary>
        /// Backing store for DataSource. It starts as an empty table named ConnDetails, and the
        /// setter replaces it wholesale.
        /// </summary>
        private DataTable dtbConnDetails;

        private IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgInterfaceURL;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPassword;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgPropMgmtID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgSiteID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPropertyNumber;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotifyEmail;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgNotifyURL;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgProxyID;
        /// <summary>
        /// The proxy combo and this button are created disabled and hidden, and no code in the
        /// control changes that.
        /// </summary>
        private ImageButton btnAddProxy;

        public RealPageConnectionDetails()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();            
            dtbConnDetails = new DataTable("ConnDetails");
        }

        public DataTable DataSource
        {
            set { this.dtbConnDetails = value; }
            get { return this.dtbConnDetails; }
        }

        /// <summary>
        /// Gets the title of the form. This is the name that should appear in the parent node in 
        /// the configuration tool.
        /// </summary>
        public string FormTitle
        {
            get { return "RealPage"; }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The component container is disposed only when disposing is true, not from a
            // finalizer, while base cleanup runs either way.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealPageConnectionDetails));
			this.grpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnAddProxy = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
			this.lcgProxyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ltgNotifyURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgNotifyEmail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgPropertyNumber = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgSiteID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.ltgPropMgmtID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.ltgPassword = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgInterfaceURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.grpDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDetails
			// 
			this.grpDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpDetails.Controls.Add(this.btnAddProxy);
			this.grpDetails.Controls.Add(this.lcgProxyID);
			this.grpDetails.Controls.Add(this.ltgNotifyURL);
			this.grpDetails.Controls.Add(this.ltgNotifyEmail);
			this.grpDetails.Controls.Add(this.ltgPropertyNumber);
			this.grpDetails.Controls.Add(this.ltgSiteID);
			this.grpDetails.Controls.Add(this.ltgPropMgmtID);
			this.grpDetails.Controls.Add(this.ltgPassword);
			this.grpDetails.Controls.Add(this.ltgUserName);
			this.grpDetails.Controls.Add(this.ltgInterfaceURL);
			this.grpDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDetails.Location = new System.Drawing.Point(0, 0);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(527, 462);
			this.grpDetails.TabIndex = 0;
			this.grpDetails.TabStop = false;
			this.grpDetails.Text = "Details";
			// 
			// btnAddProxy
			// 
			this.btnAddProxy.BackColor = System.Drawing.Color.Transparent;
			this.btnAddProxy.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddProxy.Enabled = false;
			this.btnAddProxy.FlatAppearance.BorderSize = 0;
			this.btnAddProxy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAddProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAddProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddProxy.Image = ((System.Drawing.Image)(resources.GetObject("btnAddProxy.Image")));
			this.btnAddProxy.Location = new System.Drawing.Point(273, 413);
			this.btnAddProxy.Name = "btnAddProxy";
			this.btnAddProxy.Size = new System.Drawing.Size(25, 25);
			this.btnAddProxy.TabIndex = 0;
			this.btnAddProxy.UseVisualStyleBackColor = true;
			this.btnAddProxy.Visible = false;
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
			this.lcgProxyID.Enabled = false;
			this.lcgProxyID.IsRequired = false;
			this.lcgProxyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
			this.lcgProxyID.LabelTabIndex = 0;
			this.lcgProxyID.LabelText = "Proxy:";
			this.lcgProxyID.LabelWidth = 36;
			this.lcgProxyID.Location = new System.Drawing.Point(11, 401);
			this.lcgProxyID.Name = "lcgProxyID";
			this.lcgProxyID.Size = new System.Drawing.Size(256, 37);
			this.lcgProxyID.TabIndex = 8;
			this.lcgProxyID.ViewEnabled = false;
			this.lcgProxyID.Visible = false;
			// 
			// ltgNotifyURL
			// 
			this.ltgNotifyURL.Expression = "";
			this.ltgNotifyURL.IsMandatory = false;
			this.ltgNotifyURL.IsRequired = false;
			this.ltgNotifyURL.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgNotifyURL.LabelTabIndex = 0;
			this.ltgNotifyURL.LabelText = "Notification URL:";
			this.ltgNotifyURL.LabelWidth = 88;
			this.ltgNotifyURL.Length = 0;
			this.ltgNotifyURL.Location = new System.Drawing.Point(11, 354);
			this.ltgNotifyURL.Name = "ltgNotifyURL";
			this.ltgNotifyURL.Size = new System.Drawing.Size(489, 36);
			this.ltgNotifyURL.TabIndex = 7;
			this.ltgNotifyURL.Tag = "ltgNotifyURL";
			this.ltgNotifyURL.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgNotifyURL.TextBoxCausesValidation = true;
			this.ltgNotifyURL.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgNotifyURL.TextBoxEnabled = true;
			this.ltgNotifyURL.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgNotifyURL.TextBoxHeight = 20;
			this.ltgNotifyURL.TextBoxMaxLength = 32767;
			this.ltgNotifyURL.TextBoxMultiline = false;
			this.ltgNotifyURL.TextBoxPasswordChar = '\0';
			this.ltgNotifyURL.TextBoxReadOnly = false;
			this.ltgNotifyURL.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgNotifyURL.TextBoxTabIndex = 2;
			this.ltgNotifyURL.TextBoxText = "";
			this.ltgNotifyURL.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgNotifyURL.TextBoxWidth = 480;
			this.ltgNotifyURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgNotifyURL.ViewEnabled = false;
			// 
			// ltgNotifyEmail
			// 
			this.ltgNotifyEmail.Expression = "";
			this.ltgNotifyEmail.IsMandatory = false;
			this.ltgNotifyEmail.IsRequired = false;
			this.ltgNotifyEmail.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgNotifyEmail.LabelTabIndex = 0;
			this.ltgNotifyEmail.LabelText = "Notification Email:";
			this.ltgNotifyEmail.LabelWidth = 91;
			this.ltgNotifyEmail.Length = 0;
			this.ltgNotifyEmail.Location = new System.Drawing.Point(11, 307);
			this.ltgNotifyEmail.Name = "ltgNotifyEmail";
			this.ltgNotifyEmail.Size = new System.Drawing.Size(489, 36);
			this.ltgNotifyEmail.TabIndex = 6;
			this.ltgNotifyEmail.Tag = "ltgNotifyEmail";
			this.ltgNotifyEmail.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgNotifyEmail.TextBoxCausesValidation = true;
			this.ltgNotifyEmail.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgNotifyEmail.TextBoxEnabled = true;
			this.ltgNotifyEmail.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgNotifyEmail.TextBoxHeight = 20;
			this.ltgNotifyEmail.TextBoxMaxLength = 32767;
			this.ltgNotifyEmail.TextBoxMultiline = false;
			this.ltgNotifyEmail.TextBoxPasswordChar = '\0';
			this.ltgNotifyEmail.TextBoxReadOnly = false;
			this.ltgNotifyEmail.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgNotifyEmail.TextBoxTabIndex = 2;
			this.ltgNotifyEmail.TextBoxText = "";
			this.ltgNotifyEmail.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgNotifyEmail.TextBoxWidth = 480;
			this.ltgNotifyEmail.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgNotifyEmail.ViewEnabled = false;
			// 
			// ltgPropertyNumber
			// 
			this.ltgPropertyNumber.Expression = "";
			this.ltgPropertyNumber.IsMandatory = false;
			this.ltgPropertyNumber.IsRequired = true;
			this.ltgPropertyNumber.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgPropertyNumber.LabelTabIndex = 0;
			this.ltgPropertyNumber.LabelText = "Property Number:";
			this.ltgPropertyNumber.LabelWidth = 89;
			this.ltgPropertyNumber.Length = 0;
			this.ltgPropertyNumber.Location = new System.Drawing.Point(11, 260);
			this.ltgPropertyNumber.Name = "ltgPropertyNumber";
			this.ltgPropertyNumber.Size = new System.Drawing.Size(489, 36);
			this.ltgPropertyNumber.TabIndex = 5;
			this.ltgPropertyNumber.Tag = "ltgPropertyNumber";
			this.ltgPropertyNumber.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgPropertyNumber.TextBoxCausesValidation = true;
			this.ltgPropertyNumber.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgPropertyNumber.TextBoxEnabled = true;
			this.ltgPropertyNumber.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgPropertyNumber.TextBoxHeight = 20;
			this.ltgPropertyNumber.TextBoxMaxLength = 32767;
			this.ltgPropertyNumber.TextBoxMultiline = false;
			this.ltgPropertyNumber.TextBoxPasswordChar = '\0';
			this.ltgPropertyNumber.TextBoxReadOnly = false;
			this.ltgPropertyNumber.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgPropertyNumber.TextBoxTabIndex = 2;
			this.ltgPropertyNumber.TextBoxText = "";
			this.ltgPropertyNumber.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgPropertyNumber.TextBoxWidth = 160;
			this.ltgPropertyNumber.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgPropertyNumber.ViewEnabled = false;
			// 
			// ltgSiteID
			// 
			this.ltgSiteID.AllowLeadingZero = false;
			this.ltgSiteID.AllowNegative = true;
			this.ltgSiteID.compareValidation = false;
			this.ltgSiteID.ControlToCompare = null;
			this.ltgSiteID.IsMandatory = true;
			this.ltgSiteID.IsRequired = true;
			this.ltgSiteID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
			this.ltgSiteID.LabelTabIndex = 0;
			this.ltgSiteID.LabelText = "Site ID:";
			this.ltgSiteID.LabelWidth = 42;
			this.ltgSiteID.Location = new System.Drawing.Point(11, 213);
			this.ltgSiteID.MaximumValue = 9223372036854775807L;
			this.ltgSiteID.MinimumValue = -9223372036854775808L;
			this.ltgSiteID.Name = "ltgSiteID";
			this.ltgSiteID.Size = new System.Drawing.Size(489, 36);
			this.ltgSiteID.TabIndex = 4;
			this.ltgSiteID.Tag = "ltgSiteID";
			this.ltgSiteID.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgSiteID.TextBoxCausesValidation = true;
			this.ltgSiteID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgSiteID.TextBoxEnabled = true;
			this.ltgSiteID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgSiteID.TextBoxHeight = 20;
			this.ltgSiteID.TextBoxMaxLength = 32767;
			this.ltgSiteID.TextBoxMultiline = false;
			this.ltgSiteID.TextBoxPasswordChar = '\0';
			this.ltgSiteID.TextBoxReadOnly = false;
			this.ltgSiteID.TextBoxTabIndex = 2;
			this.ltgSiteID.TextBoxText = "";
			this.ltgSiteID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgSiteID.TextBoxWidth = 160;
			this.ltgSiteID.ValueToCompare = null;
			this.ltgSiteID.ViewEnabled = false;
			// 
			// ltgPropMgmtID
			// 
			this.ltgPropMgmtID.AllowLeadingZero = false;
			this.ltgPropMgmtID.AllowNegative = true;
			this.ltgPropMgmtID.compareValidation = false;
			this.ltgPropMgmtID.ControlToCompare = null;
			this.ltgPropMgmtID.IsMandatory = true;
			this.ltgPropMgmtID.IsRequired = true;
			this.ltgPropMgmtID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
			this.ltgPropMgmtID.LabelTabIndex = 0;
			this.ltgPropMgmtID.LabelText = "Property Management ID:";
			this.ltgPropMgmtID.LabelWidth = 128;
			this.ltgPropMgmtID.Location = new System.Drawing.Point(11, 166);
			this.ltgPropMgmtID.MaximumValue = 9223372036854775807L;
			this.ltgPropMgmtID.MinimumValue = -9223372036854775808L;
			this.ltgPropMgmtID.Name = "ltgPropMgmtID";
			this.ltgPropMgmtID.Size = new System.Drawing.Size(489, 36);
			this.ltgPropMgmtID.TabIndex = 3;
			this.ltgPropMgmtID.Tag = "ltgPropMgmtID";
			this.ltgPropMgmtID.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgPropMgmtID.TextBoxCausesValidation = true;
			this.ltgPropMgmtID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgPropMgmtID.TextBoxEnabled = true;
			this.ltgPropMgmtID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgPropMgmtID.TextBoxHeight = 20;
			this.ltgPropMgmtID.TextBoxMaxLength = 32767;
			this.ltgPropMgmtID.TextBoxMultiline = false;
			this.ltgPropMgmtID.TextBoxPasswordChar = '\0';
			this.ltgPropMgmtID.TextBoxReadOnly = false;
			this.ltgPropMgmtID.TextBoxTabIndex = 2;
			this.ltgPropMgmtID.TextBoxText = "";
			this.ltgPropMgmtID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgPropMgmtID.TextBoxWidth = 160;
			this.ltgPropMgmtID.ValueToCompare = null;
			this.ltgPropMgmtID.ViewEnabled = false;
			// 
			// ltgPassword
			// 
			this.ltgPassword.Expression = "";
			this.ltgPassword.IsMandatory = true;
			this.ltgPassword.IsRequired = true;
			this.ltgPassword.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgPassword.LabelTabIndex = 0;
			this.ltgPassword.LabelText = "Password:";
			this.ltgPassword.LabelWidth = 56;
			this.ltgPassword.Length = 0;
			this.ltgPassword.Location = new System.Drawing.Point(11, 119);
			this.ltgPassword.Name = "ltgPassword";
			this.ltgPassword.Size = new System.Drawing.Size(489, 36);
			this.ltgPassword.TabIndex = 2;
			this.ltgPassword.Tag = "ltgPassword";
			this.ltgPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgPassword.TextBoxCausesValidation = true;
			this.ltgPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgPassword.TextBoxEnabled = true;
			this.ltgPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgPassword.TextBoxHeight = 20;
			this.ltgPassword.TextBoxMaxLength = 32767;
			this.ltgPassword.TextBoxMultiline = false;
			this.ltgPassword.TextBoxPasswordChar = '\0';
			this.ltgPassword.TextBoxReadOnly = false;
			this.ltgPassword.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgPassword.TextBoxTabIndex = 2;
			this.ltgPassword.TextBoxText = "";
			this.ltgPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgPassword.TextBoxWidth = 240;
			this.ltgPassword.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgPassword.ViewEnabled = false;
			// 
			// ltgUserName
			// 
			this.ltgUserName.Expression = "";
			this.ltgUserName.IsMandatory = true;
			this.ltgUserName.IsRequired = true;
			this.ltgUserName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgUserName.LabelTabIndex = 0;
			this.ltgUserName.LabelText = "User name:";
			this.ltgUserName.LabelWidth = 61;
			this.ltgUserName.Length = 0;
			this.ltgUserName.Location = new System.Drawing.Point(11, 72);
			this.ltgUserName.Name = "ltgUserName";
			this.ltgUserName.Size = new System.Drawing.Size(489, 36);
			this.ltgUserName.TabIndex = 1;
			this.ltgUserName.Tag = "ltgUserName";
			this.ltgUserName.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgUserName.TextBoxCausesValidation = true;
			this.ltgUserName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgUserName.TextBoxEnabled = true;
			this.ltgUserName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgUserName.TextBoxHeight = 20;
			this.ltgUserName.TextBoxMaxLength = 32767;
			this.ltgUserName.TextBoxMultiline = false;
			this.ltgUserName.TextBoxPasswordChar = '\0';
			this.ltgUserName.TextBoxReadOnly = false;
			this.ltgUserName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgUserName.TextBoxTabIndex = 2;
			this.ltgUserName.TextBoxText = "";
			this.ltgUserName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgUserName.TextBoxWidth = 240;
			this.ltgUserName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgUserName.ViewEnabled = false;
			// 
			// ltgInterfaceURL
			// 
			this.ltgInterfaceURL.Expression = "";
			this.ltgInterfaceURL.IsMandatory = true;
			this.ltgInterfaceURL.IsRequired = true;
			this.ltgInterfaceURL.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
			this.ltgInterfaceURL.LabelTabIndex = 0;
			this.ltgInterfaceURL.LabelText = "Interface URL:";
			this.ltgInterfaceURL.LabelWidth = 77;
			this.ltgInterfaceURL.Length = 0;
			this.ltgInterfaceURL.Location = new System.Drawing.Point(11, 25);
			this.ltgInterfaceURL.Name = "ltgInterfaceURL";
			this.ltgInterfaceURL.Size = new System.Drawing.Size(489, 36);
			this.ltgInterfaceURL.TabIndex = 0;
			this.ltgInterfaceURL.Tag = "ltgInterfaceURL";
			this.ltgInterfaceURL.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgInterfaceURL.TextBoxCausesValidation = true;
			this.ltgInterfaceURL.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgInterfaceURL.TextBoxEnabled = true;
			this.ltgInterfaceURL.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgInterfaceURL.TextBoxHeight = 20;
			this.ltgInterfaceURL.TextBoxMaxLength = 32767;
			this.ltgInterfaceURL.TextBoxMultiline = false;
			this.ltgInterfaceURL.TextBoxPasswordChar = '\0';
			this.ltgInterfaceURL.TextBoxReadOnly = false;
			this.ltgInterfaceURL.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgInterfaceURL.TextBoxTabIndex = 2;
			this.ltgInterfaceURL.TextBoxText = "";
			this.ltgInterfaceURL.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgInterfaceURL.TextBoxWidth = 480;
			this.ltgInterfaceURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
			this.ltgInterfaceURL.ViewEnabled = false;
			// 
			// RealPageConnectionDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpDetails);
			this.Name = "RealPageConnectionDetails";
			this.Size = new System.Drawing.Size(527, 462);
			this.grpDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    }
}
