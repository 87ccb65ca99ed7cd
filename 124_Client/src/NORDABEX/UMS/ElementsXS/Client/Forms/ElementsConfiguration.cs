/*
 * Lets the user edit one Elements work order provider configuration and save it through the work
 * order client interface. PreLoadData fills the user and proxy lists from the work order service,
 * then either loads the configuration named by ProviderID and ConfigurationID or builds a new one.
 * It then binds the form controls to that object. The two checkbox handlers rebind the combos and
 * create or drop the Proxy object, and Save sends the shared config field back along with the
 * current user's id.
 */
namespace NORDABEX.UMS.ElementsXS.Client.Forms
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using FWK.UI;
    using FWK.UI.CheckBox;
    using FWK.UI.NordabexBtnGrp;
    using FWK.UI.NordabexForms;
    using FWK.UI.GroupBox;
    using FWK.UI.PictureBox;
    using UMS.SDK.Client.ExternalInterfaces.WorkOrder;
    using UMS.SDK.Common.ExternalInterfaces.WorkOrder;
    using UMS.Shared.Models;

    public class ElementsConfiguration : NordabexBaseEditForm
    {
        private IContainer components;
        private NordabexPictureBox cpbElementsLogo;
        private NordabexGroupBox grpConfiguration;
        private NordabexLblStrTxtGrp ltgBaseUrl;
        private NordabexLblComboGrp lcgProxyID;
        private NordabexCheckBox chkLoggedInUser;
        private NordabexLblComboGrp lcgUserIDNo;
        private NordabexCheckBox chkIsOpenExternal;
        private NordabexCheckBox chkIsProxyEnabled;
        /// <summary>
        /// Shared state between PreLoadData, both checkbox handlers and Save; it stays null until
        /// PreLoadData runs, so the handlers and Save depend on it having run first.
        /// </summary>
        private WorkOrderProvider<ElementsXS.Shared.Configuration> config;
        private IWorkOrderClientProvider elements;
        private NordabexLblStrTxtGrp ltgDepartmentId;

        public ElementsConfiguration()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// ProviderID and ConfigurationID must be set before PreLoadData runs; a ConfigurationID of
        /// zero or less means a new configuration is created.
        /// </summary>
        protected internal int ProviderID { get; set; }

        public int SelectedCompanyID;

        public int ConfigurationID;

        public override bool PreLoadData()
        {
            this.lcgUserIDNo.ComboBoxDisplayMember = "UserID";
            this.lcgUserIDNo.ComboBoxValueMember = "UserIDNo";

            // Display and value members are set before the data source so the combo uses the
            // UserID and UserIDNo columns from the start.
            this.lcgUserIDNo.ComboBoxDataSource = WcfFactoryController.Invoke<IWorkOrderService, DataTable>(w => w.ListInterfaceUsers(InterfaceType.ServiceOrderProvider));

            this.lcgProxyID.ComboBoxDisplayMember = "ProxyName";
            this.lcgProxyID.ComboBoxValueMember = "ProxyID";
            this.lcgProxyID.ComboBoxDataSource = WcfFactoryController.Invoke<IWorkOrderService, DataTable>(w => w.ListProxies());

            this.elements = new ElementsInterface();

            if (this.ConfigurationID > 0)
            {
                // The as cast gives null when the returned object is not this generic type, and
                // the null check below then replaces it with a fresh default.
                this.config = this.elements.GetThisConfiguration(this.ProviderID, this.ConfigurationID) as WorkOrderProvider<ElementsXS.Shared.Configuration>;
            }

            if (this.config == null)
            {
                // A new configuration starts with logged-in-user authentication on and no Proxy,
                // so both combos start hidden.
                this.config = new WorkOrderProvider<ElementsXS.Shared.Configuration>();
                this.config.ProviderID = this.ProviderID;
                this.config.ServiceOrderProviderConfiguration = new ElementsXS.Shared.Configuration();
                this.config.ServiceOrderProviderConfiguration.IsLoggedInUser = true;
            }

            // Set before the handlers are attached below, so this assignment does not fire
            // chkIsProxyEnabled_CheckedChanged, which would replace a loaded Proxy with an empty
            // one.
            this.chkIsProxyEnabled.Checked = this.config.Proxy != null;

            this.lcgProxyID.EnableControl(this.chkIsProxyEnabled.Checked);
            this.lcgProxyID.Visible = this.chkIsProxyEnabled.Checked;

            this.lcgUserIDNo.EnableControl(!this.config.ServiceOrderProviderConfiguration.IsLoggedInUser);
            this.lcgUserIDNo.Visible = !this.config.ServiceOrderProviderConfiguration.IsLoggedInUser;

            this.ltgBaseUrl.NordabexTextBox.DataBindings.Add("Text", this.config.ServiceOrderProviderConfiguration, "BaseUrl");
            this.chkIsOpenExternal.DataBindings.Add("Checked", this.config.ServiceOrderProviderConfiguration, "IsOpenExternal");
            this.chkLoggedInUser.DataBindings.Add("Checked", this.config.ServiceOrderProviderConfiguration, "IsLoggedInUser");

            if (!this.config.ServiceOrderProviderConfiguration.IsLoggedInUser)
            {
                // Bound only when an explicit user is used, matching the combo's visibility;
                // chkLoggedInUser_CheckedChanged adds the binding later if the user unchecks the
                // box.
                this.lcgUserIDNo.NordabexCombo.DataBindings.Add("SelectedValue", this.config.ServiceOrderProviderConfiguration, "UserIDNo");
            }

            if (this.config.Proxy != null)
            {
                this.lcgProxyID.NordabexCombo.DataBindings.Add("SelectedValue", this.config.Proxy, "ProxyID");
            }

            this.chkLoggedInUser.CheckedChanged += this.chkLoggedInUser_CheckedChanged;
            this.chkIsProxyEnabled.CheckedChanged += this.chkIsProxyEnabled_CheckedChanged;
            
            this.ltgDepartmentId.NordabexTextBox.DataBindings.Add("Text", this.config.ServiceOrderProviderConfiguration, "DepartmentID");

            return base.PreLoadData();
        }

        private void chkIsProxyEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing first keeps repeated toggles from adding a second SelectedValue binding,
            // which WinForms rejects with an exception.
            this.lcgProxyID.NordabexCombo.DataBindings.Clear();

            var isProxyEnabled = this.chkIsProxyEnabled.Checked;
            this.lcgProxyID.Visible = isProxyEnabled;
            this.lcgProxyID.IsMandatory = isProxyEnabled;
            this.lcgProxyID.EnableControl(isProxyEnabled);

            if (isProxyEnabled)
            {
                // Enabling always starts from an empty Proxy and drops any ProxyID loaded earlier;
                // disabling sets Proxy to null so Save sends no proxy.
                this.config.Proxy = new Proxy();
                this.lcgProxyID.NordabexCombo.DataBindings.Add("SelectedValue", this.config.Proxy, "ProxyID");
            }
            else
            {
                this.config.Proxy = null;
            }
        }

        private void chkLoggedInUser_CheckedChanged(object sender, EventArgs e)
        {
            this.lcgUserIDNo.NordabexCombo.DataBindings.Clear();

            // Despite its name, this is true when the box is unchecked, which is when an explicit
            // user must be chosen and the combo is shown and mandatory.
            var isLoggedInUser = !this.chkLoggedInUser.Checked;
            this.lcgUserIDNo.Visible = isLoggedInUser;
            this.lcgUserIDNo.IsMandatory = isLoggedInUser;
            this.lcgUserIDNo.EnableControl(isLoggedInUser);

            if (isLoggedInUser)
            {
                this.lcgUserIDNo.NordabexCombo.DataBindings.Add("SelectedValue", this.config.ServiceOrderProviderConfiguration, "UserIDNo");
            }
        }

        protected override bool Save()
        {
            if (!this.config.ServiceOrderProviderConfiguration.IsLoggedInUser)
            {
                // Only UserIDNo is data-bound, so UserID is copied here from the combo's displayed
                // text, which comes from the UserID display member.
                this.config.ServiceOrderProviderConfiguration.UserID = this.lcgUserIDNo.ComboBoxText;
            }

            IWorkOrderClientProvider elements = new ElementsInterface();
            // The form's ConfigurationID goes with the save; it is zero or less when PreLoadData
            // created a new configuration.
            elements.SaveConfiguration(this.ProviderID, this.config, AccessManager.UserIDNo, this.ConfigurationID);

            return base.Save();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container that the picture box, group box and checkboxes were
            // created in.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cpbElementsLogo = new NordabexPictureBox(this.components);
            this.grpConfiguration = new NordabexGroupBox(this.components);
            this.chkIsProxyEnabled = new NordabexCheckBox(this.components);
            this.chkIsOpenExternal = new NordabexCheckBox(this.components);
            this.lcgUserIDNo = new NordabexLblComboGrp();
            this.chkLoggedInUser = new NordabexCheckBox(this.components);
            this.lcgProxyID = new NordabexLblComboGrp();
            this.ltgBaseUrl = new NordabexLblStrTxtGrp();
            this.ltgDepartmentId = new NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpbElementsLogo)).BeginInit();
            this.grpConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(255, 269);
            this.ocgOKCancel.TabIndex = 100;
            // 
            // cpbElementsLogo
            // 
            this.cpbElementsLogo.BackgroundImage = global::NORDABEX.UMS.ElementsXS.Client.Properties.Resources.Background;
            this.cpbElementsLogo.Dock = DockStyle.Top;
            this.cpbElementsLogo.Image = global::NORDABEX.UMS.ElementsXS.Client.Properties.Resources.ElementsLogo;
            this.cpbElementsLogo.Location = new Point(0, 0);
            this.cpbElementsLogo.Name = "cpbElementsLogo";
            this.cpbElementsLogo.Size = new Size(420, 60);
            this.cpbElementsLogo.TabIndex = 1;
            this.cpbElementsLogo.TabStop = false;
            // 
            // grpConfiguration
            // 
            this.grpConfiguration.BackgroundImageLayout = ImageLayout.None;
            this.grpConfiguration.Controls.Add(this.chkIsProxyEnabled);
            this.grpConfiguration.Controls.Add(this.chkIsOpenExternal);
            this.grpConfiguration.Controls.Add(this.lcgUserIDNo);
            this.grpConfiguration.Controls.Add(this.chkLoggedInUser);
            this.grpConfiguration.Controls.Add(this.lcgProxyID);
            this.grpConfiguration.Controls.Add(this.ltgBaseUrl);
            this.grpConfiguration.Controls.Add(this.ltgDepartmentId);
            this.grpConfiguration.FlatStyle = FlatStyle.System;
            this.grpConfiguration.Location = new System.Drawing.Point(10, 70);
            this.grpConfiguration.Name = "grpConfiguration";
            this.grpConfiguration.Size = new Size(400, 190);
            this.grpConfiguration.TabIndex = 2;
            this.grpConfiguration.TabStop = false;
            this.grpConfiguration.Text = "Configuration details";
            // 
            // chkIsProxyEnabled
            // 
            this.chkIsProxyEnabled.AutoSize = true;
            this.chkIsProxyEnabled.FlatStyle = FlatStyle.System;
            this.chkIsProxyEnabled.Location = new System.Drawing.Point(205, 109);
            this.chkIsProxyEnabled.Name = "chkIsProxyEnabled";
            this.chkIsProxyEnabled.Size = new System.Drawing.Size(120, 18);
            this.chkIsProxyEnabled.TabIndex = 50;
            this.chkIsProxyEnabled.Text = "Use a proxy server";
            this.chkIsProxyEnabled.UseVisualStyleBackColor = true;
            // 
            // chkIsOpenExternal
            // 
            this.chkIsOpenExternal.AutoSize = true;
            this.chkIsOpenExternal.FlatStyle = FlatStyle.System;
            this.chkIsOpenExternal.Location = new System.Drawing.Point(205, 66);
            this.chkIsOpenExternal.Name = "chkIsOpenExternal";
            this.chkIsOpenExternal.Size = new System.Drawing.Size(166, 18);
            this.chkIsOpenExternal.TabIndex = 20;
            this.chkIsOpenExternal.Text = "Open as external application";
            this.chkIsOpenExternal.UseVisualStyleBackColor = true;
            // 
            // lcgUserIDNo
            // 
            this.lcgUserIDNo.AddBlankRow = false;
            this.lcgUserIDNo.ComboBoxCausesValidation = true;
            this.lcgUserIDNo.ComboBoxDataSource = null;
            this.lcgUserIDNo.ComboBoxDescriptionMember = "";
            this.lcgUserIDNo.ComboBoxDisplayMember = "";
            this.lcgUserIDNo.ComboBoxEnabled = true;
            this.lcgUserIDNo.ComboBoxItemHeight = 13;
            this.lcgUserIDNo.ComboBoxMaxDropDownItems = 8;
            this.lcgUserIDNo.ComboBoxMaxLength = 0;
            this.lcgUserIDNo.ComboBoxSelectedIndex = -1;
            this.lcgUserIDNo.ComboBoxSelectedItem = null;
            this.lcgUserIDNo.ComboBoxSelectedText = "";
            this.lcgUserIDNo.ComboBoxSelectedValue = null;
            this.lcgUserIDNo.ComboBoxShowDescription = false;
            this.lcgUserIDNo.ComboBoxSorted = false;
            this.lcgUserIDNo.ComboBoxTabIndex = 2;
            this.lcgUserIDNo.ComboBoxText = "";
            this.lcgUserIDNo.ComboBoxValueMember = "";
            this.lcgUserIDNo.ComboBoxWidth = 185;
            this.lcgUserIDNo.IsRequired = false;
            this.lcgUserIDNo.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgUserIDNo.LabelTabIndex = 0;
            this.lcgUserIDNo.LabelText = "User:";
            this.lcgUserIDNo.LabelWidth = 32;
            this.lcgUserIDNo.Location = new System.Drawing.Point(10, 132);
            this.lcgUserIDNo.Name = "lcgUserIDNo";
            this.lcgUserIDNo.Size = new Size(185, 37);
            this.lcgUserIDNo.TabIndex = 40;
            this.lcgUserIDNo.Tag = "lcgUser";
            this.lcgUserIDNo.ViewEnabled = false;
            // 
            // chkLoggedInUser
            // 
            this.chkLoggedInUser.AutoSize = true;
            this.chkLoggedInUser.Checked = true;
            this.chkLoggedInUser.CheckState = CheckState.Checked;
            this.chkLoggedInUser.FlatStyle = FlatStyle.System;
            this.chkLoggedInUser.Location = new System.Drawing.Point(10, 109);
            this.chkLoggedInUser.Name = "chkLoggedInUser";
            this.chkLoggedInUser.Size = new System.Drawing.Size(194, 18);
            this.chkLoggedInUser.TabIndex = 30;
            this.chkLoggedInUser.Tag = "chkIsLoggedInUser";
            this.chkLoggedInUser.Text = "Use logged in user to authenticate";
            this.chkLoggedInUser.UseVisualStyleBackColor = true;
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
            this.lcgProxyID.ComboBoxWidth = 185;
            this.lcgProxyID.IsRequired = false;
            this.lcgProxyID.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgProxyID.LabelTabIndex = 0;
            this.lcgProxyID.LabelText = "Proxy:";
            this.lcgProxyID.LabelWidth = 36;
            this.lcgProxyID.Location = new System.Drawing.Point(205, 132);
            this.lcgProxyID.Name = "lcgProxyID";
            this.lcgProxyID.Size = new Size(185, 37);
            this.lcgProxyID.TabIndex = 60;
            this.lcgProxyID.Tag = "lcgProxy";
            this.lcgProxyID.ViewEnabled = false;
            // 
            // ltgBaseUrl
            // 
            this.ltgBaseUrl.Expression = "";
            this.eprValidate.SetIconPadding(this.ltgBaseUrl, 10);
            this.ltgBaseUrl.IsMandatory = true;
            this.ltgBaseUrl.IsRequired = false;
            this.ltgBaseUrl.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgBaseUrl.LabelTabIndex = 0;
            this.ltgBaseUrl.LabelText = "Base Url:";
            this.ltgBaseUrl.LabelWidth = 50;
            this.ltgBaseUrl.Length = 0;
            this.ltgBaseUrl.Location = new System.Drawing.Point(10, 20);
            this.ltgBaseUrl.Name = "ltgBaseUrl";
            this.ltgBaseUrl.Size = new Size(380, 36);
            this.ltgBaseUrl.TabIndex = 0;
            this.ltgBaseUrl.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBaseUrl.TextBoxCausesValidation = true;
            this.ltgBaseUrl.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgBaseUrl.TextBoxEnabled = true;
            this.ltgBaseUrl.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBaseUrl.TextBoxHeight = 20;
            this.ltgBaseUrl.TextBoxMaxLength = 32767;
            this.ltgBaseUrl.TextBoxMultiline = false;
            this.ltgBaseUrl.TextBoxPasswordChar = '\0';
            this.ltgBaseUrl.TextBoxReadOnly = false;
            this.ltgBaseUrl.TextBoxScrollBar = ScrollBars.None;
            this.ltgBaseUrl.TextBoxTabIndex = 2;
            this.ltgBaseUrl.TextBoxText = "";
            this.ltgBaseUrl.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgBaseUrl.TextBoxWidth = 380;
            this.ltgBaseUrl.Type = FWK.UI.StringValidationExpression.URL;
            this.ltgBaseUrl.ViewEnabled = false;
            // 
            // ElementsConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 300);
            this.Controls.Add(this.grpConfiguration);
            this.Controls.Add(this.cpbElementsLogo);
            this.Name = "ElementsConfiguration";
            this.Text = "Elements Configuration";
            this.Controls.SetChildIndex(this.cpbElementsLogo, 0);
            this.Controls.SetChildIndex(this.grpConfiguration, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpbElementsLogo)).EndInit();
            this.grpConfiguration.ResumeLayout(false);
            this.grpConfiguration.PerformLayout();
            this.ResumeLayout(false);
            // 
            // ltgDepartmentId
            // 
            this.ltgDepartmentId.Expression = "";
            this.eprValidate.SetIconPadding(this.ltgDepartmentId, 10);
            this.ltgDepartmentId.IsMandatory = false;
            this.ltgDepartmentId.IsRequired = false;
            this.ltgDepartmentId.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgDepartmentId.LabelTabIndex = 0;
            this.ltgDepartmentId.LabelText = "Department Id:";
            this.ltgDepartmentId.LabelWidth = 50;
            this.ltgDepartmentId.Length = 0;
            this.ltgDepartmentId.Location = new System.Drawing.Point(10, 66);
            this.ltgDepartmentId.Name = "ltgDepartmentId";
            this.ltgDepartmentId.Size = new Size(100, 36);
            this.ltgDepartmentId.TabIndex = 0;
            this.ltgDepartmentId.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDepartmentId.TextBoxCausesValidation = true;
            this.ltgDepartmentId.TextBoxCharacterCasing = CharacterCasing.Normal;
            this.ltgDepartmentId.TextBoxEnabled = true;
            this.ltgDepartmentId.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDepartmentId.TextBoxHeight = 20;
            this.ltgDepartmentId.TextBoxMaxLength = 32767;
            this.ltgDepartmentId.TextBoxMultiline = false;
            this.ltgDepartmentId.TextBoxPasswordChar = '\0';
            this.ltgDepartmentId.TextBoxReadOnly = false;
            this.ltgDepartmentId.TextBoxScrollBar = ScrollBars.None;
            this.ltgDepartmentId.TextBoxTabIndex = 2;
            this.ltgDepartmentId.TextBoxText = "";
            this.ltgDepartmentId.TextBoxTextAlign = HorizontalAlignment.Left;
            this.ltgDepartmentId.TextBoxWidth = 100;
            this.ltgDepartmentId.Type = FWK.UI.StringValidationExpression.Any;
            this.ltgDepartmentId.ViewEnabled = false;
        }
        #endregion
    }
}
