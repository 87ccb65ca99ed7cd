/*
 * Shows and edits an encrypted settings block for a credit review service: client ID, user
 * credentials and optional proxy settings. PreLoadData fetches the stored text through
 * WcfFactoryController, Base64-decodes and decrypts it with TripleDesCryptography, and fills the
 * controls from the XML. Save does the reverse and sends the result back to the service only when
 * a company ID is set; otherwise it leaves the encoded text in Configuration for the caller. Both
 * paths pass CreditAppID and CompanyID to the service, so set them before the form loads. The
 * checkbox handlers enable or disable the dependent fields.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.ServiceModel;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using Nordabex.Ums.Security.Cryptography;

namespace NORDABEX.UMS.OUE.Client.Forms {
    public class OUEConfiguration : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm    {
        private int intCreditAppID;
        private int? intCompanyID;

        /// <summary>
        /// Encrypted, Base64-encoded output of the last Save. It is set back to null after the
        /// service write returns, so it stays non-null only when the caller has to store it.
        /// </summary>
        private string strConfiguration;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpConfigDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgClientID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserPWD;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsLoggedInUser;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProxy;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsProxyEnabled;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyAddress;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgProxyPort;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsProxyRequiresAuthentication;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyPassword;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyUser;
        
        public OUEConfiguration() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The proxy group is disabled except for its own checkbox. Handlers are attached before
        /// ReadConfiguration sets Checked, so a loaded value that differs from the current one
        /// fires them and updates the field states.
        /// </summary>
        public override bool PreLoadData() {
            this.grpProxy.EnableControl(false);
            this.chkIsProxyEnabled.EnableControl(true);
            this.chkIsLoggedInUser.CheckedChanged += chkIsLoggedInUser_CheckedChanged;
            this.chkIsProxyEnabled.CheckedChanged += chkIsProxyEnabled_CheckedChanged;
            this.chkIsProxyRequiresAuthentication.CheckedChanged += chkIsProxyRequiresAuthentication_CheckedChanged;

            // The as cast gives null when the service returns null or a non-string. In that case
            // the method returns true without calling base.PreLoadData, and the controls keep
            // their designer defaults.
            String strEncodedConfiguration = WcfFactoryController.Invoke<ICreditReviewService, Object>(c => c.ReadSettings(this.intCreditAppID, this.intCompanyID)) as String;

            if (strEncodedConfiguration == null) {
                return true;
            }

            // Reverses the last step of SaveConfiguration: Base64 text to bytes, then decrypt to
            // the XML string.
            String strConfiguration = new TripleDesCryptography().Decrypt(Convert.FromBase64String(strEncodedConfiguration));

            this.ReadConfiguration(strConfiguration);

            return base.PreLoadData();
        }

        protected internal int CreditAppID {
            get { return intCreditAppID; }
            set { intCreditAppID = value; }
        }

        protected internal int? CompanyID {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }

        /// <summary>
        /// Elements are found by name, so their order in the XML does not matter. Boolean.Parse
        /// accepts the "True"/"False" text that SaveConfiguration writes; any other text, including
        /// an empty element, throws FormatException.
        /// </summary>
        private void ReadConfiguration(String inXml) {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(inXml);

            this.ltgClientID.TextBoxText = this.ReadNodeValue(doc, "/OUE/ClientID", String.Empty);
            this.ltgUserName.TextBoxText = this.ReadNodeValue(doc, "/OUE/UserName", String.Empty);
            this.ltgUserPWD.TextBoxText = this.ReadNodeValue(doc, "/OUE/Password", String.Empty);
            this.chkIsLoggedInUser.Checked = Boolean.Parse(this.ReadNodeValue(doc, "/OUE/LoggedInUser", Boolean.FalseString));
            this.chkIsProxyEnabled.Checked = Boolean.Parse(this.ReadNodeValue(doc, "/OUE/UseProxy", Boolean.FalseString));
            this.ltgProxyAddress.TextBoxText = this.ReadNodeValue(doc, "/OUE/ProxyAddress", String.Empty);
            this.ltgProxyPort.TextBoxText = this.ReadNodeValue(doc, "/OUE/ProxyPort", String.Empty);
            this.chkIsProxyRequiresAuthentication.Checked = Boolean.Parse(this.ReadNodeValue(doc, "/OUE/IsProxyRequiresAuthentication", Boolean.FalseString));
            this.ltgProxyUser.TextBoxText = this.ReadNodeValue(doc, "/OUE/ProxyUserName", String.Empty);
            this.ltgProxyPassword.TextBoxText = this.ReadNodeValue(doc, "/OUE/ProxyPassword", String.Empty);
        }

        /// <summary>
        /// Falls back to the default only when no node matches. An element that is present but
        /// empty returns "", not the default.
        /// </summary>
        private String ReadNodeValue(XmlDocument doc, String xPath, String defaultValue) {
            XmlNode node = doc.SelectSingleNode(xPath);
            if (node == null) {
                return defaultValue;
            }

            return node.InnerText;
        }

        /// <summary>
        /// Setting InnerText escapes markup characters, so values containing &lt; or &amp; survive
        /// the round trip.
        /// </summary>
        private void AppendNode(XmlDocument doc, XmlNode parent, String child, String value) {
            XmlNode node = doc.CreateElement(child);
            node.InnerText = value;
            parent.AppendChild(node);
        }

        /// <summary>
        /// Values from disabled sections are saved as empty. UserName is blank when the logged-in
        /// user option is checked, and proxy address and port are blank when the proxy is off. For
        /// example, with the proxy off and authentication checked, IsProxyRequiresAuthentication is
        /// written as False and the proxy user and password are blank.
        /// </summary>
        private string SaveConfiguration() {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<OUE></OUE>");

            this.AppendNode(doc, doc.DocumentElement, "ClientID", this.ltgClientID.TextBoxText);
            this.AppendNode(doc, doc.DocumentElement, "Password", this.ltgUserPWD.TextBoxText);

            Boolean IsLoggedInUser = this.chkIsLoggedInUser.Checked;
            this.AppendNode(doc, doc.DocumentElement, "LoggedInUser", IsLoggedInUser.ToString());
            this.AppendNode(doc, doc.DocumentElement, "UserName", IsLoggedInUser == true ? String.Empty : this.ltgUserName.TextBoxText);

            Boolean IsProxyEnabled = this.chkIsProxyEnabled.Checked;
            this.AppendNode(doc, doc.DocumentElement, "UseProxy", IsProxyEnabled.ToString());
            this.AppendNode(doc, doc.DocumentElement, "ProxyAddress", IsProxyEnabled == true ? this.ltgProxyAddress.TextBoxText : String.Empty);
            this.AppendNode(doc, doc.DocumentElement, "ProxyPort", IsProxyEnabled == true ? this.ltgProxyPort.TextBoxText : String.Empty);

            // Disable authentication if the proxy is not enabled
            IsProxyEnabled = IsProxyEnabled == true && this.chkIsProxyRequiresAuthentication.Checked;
            // From here on IsProxyEnabled holds the combined flag, so the next two lines test for
            // authentication and no longer just for the proxy being on.
            this.AppendNode(doc, doc.DocumentElement, "IsProxyRequiresAuthentication", IsProxyEnabled.ToString());
            this.AppendNode(doc, doc.DocumentElement, "ProxyUserName", IsProxyEnabled == true ? this.ltgProxyUser.TextBoxText : String.Empty);
            this.AppendNode(doc, doc.DocumentElement, "ProxyPassword", IsProxyEnabled == true ? this.ltgProxyPassword.TextBoxText : String.Empty);

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            // The serialized XML is the text that gets encrypted; the string is complete only once
            // Save has written it.
            doc.Save(sw);
            sw.Close();

            return Convert.ToBase64String(new TripleDesCryptography().Encrypt(sb.ToString()));
        }

        /// <summary>
        /// With a company ID the settings go straight to SaveSettings and the field is cleared.
        /// Without one they stay in Configuration for the caller to read. Either way the result of
        /// base.Save is returned.
        /// </summary>
        protected override bool Save() {
            this.strConfiguration = this.SaveConfiguration();

            if (this.intCompanyID.HasValue) {
                WcfFactoryController.Invoke<ICreditReviewService>(c => c.SaveSettings(this.intCreditAppID, this.strConfiguration, this.intCompanyID));
                this.strConfiguration = null;
            }

            return base.Save();
        }

        /// <summary>
        /// Null before any save and after a save that went to the service.
        /// </summary>
        protected internal String Configuration {
            get { return this.strConfiguration; }
        }

        /// <summary>
        /// Both conditions are needed, because this checkbox can still hold its checked state while
        /// the proxy is off.
        /// </summary>
        private void chkIsProxyRequiresAuthentication_CheckedChanged(object sender, EventArgs e) {
            Boolean isEnabled = this.chkIsProxyEnabled.Checked && this.chkIsProxyRequiresAuthentication.Checked;
            this.ltgProxyUser.EnableControl(isEnabled);
            this.ltgProxyPassword.EnableControl(isEnabled);
        }

        /// <summary>
        /// Re-checks the credential fields as well, since turning the proxy back on with
        /// authentication still checked must re-enable them.
        /// </summary>
        private void chkIsProxyEnabled_CheckedChanged(object sender, EventArgs e) {
            Boolean isEnabled = this.chkIsProxyEnabled.Checked;
            this.ltgProxyAddress.EnableControl(isEnabled);
            this.ltgProxyPort.EnableControl(isEnabled);
            this.chkIsProxyRequiresAuthentication.EnableControl(isEnabled);

            // Proxy credentials are only enabled when the proxy is enabled and requires authentication
            isEnabled = this.chkIsProxyEnabled.Checked && this.chkIsProxyRequiresAuthentication.Checked;
            this.ltgProxyUser.EnableControl(isEnabled);
            this.ltgProxyPassword.EnableControl(isEnabled);
        }

        /// <summary>
        /// The user name field is disabled while the logged-in user option is checked, matching the
        /// blank UserName that SaveConfiguration writes in that case.
        /// </summary>
        private void chkIsLoggedInUser_CheckedChanged(object sender, EventArgs e) {
            Boolean isEnabled = !this.chkIsLoggedInUser.Checked;
            this.ltgUserName.EnableControl(isEnabled);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// TabIndex values rise in steps of 10 in visual order. Both password boxes mask their
        /// input. ProxyPort takes 1 to 65535, with no negatives or leading zeros. The SetChildIndex
        /// calls bring ocgOKCancel to the front of the z-order.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpConfigDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsLoggedInUser = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgUserPWD = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgClientID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpProxy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgProxyPassword = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgProxyUser = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsProxyRequiresAuthentication = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgProxyPort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgProxyAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsProxyEnabled = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpConfigDetails.SuspendLayout();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();
            //
            // ocgOKCancel
            //
            this.ocgOKCancel.Location = new System.Drawing.Point(305, 219);
            this.ocgOKCancel.TabIndex = 130;
            //
            // grpConfigDetails
            //
            this.grpConfigDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConfigDetails.Controls.Add(this.chkIsLoggedInUser);
            this.grpConfigDetails.Controls.Add(this.ltgUserPWD);
            this.grpConfigDetails.Controls.Add(this.ltgUserName);
            this.grpConfigDetails.Controls.Add(this.ltgClientID);
            this.grpConfigDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpConfigDetails.Location = new System.Drawing.Point(10, 20);
            this.grpConfigDetails.Name = "grpConfigDetails";
            this.grpConfigDetails.Size = new System.Drawing.Size(220, 186);
            this.grpConfigDetails.TabIndex = 10;
            this.grpConfigDetails.TabStop = false;
            this.grpConfigDetails.Text = "Configuration";
            //
            // chkIsLoggedInUser
            //
            this.chkIsLoggedInUser.AutoSize = true;
            this.chkIsLoggedInUser.Location = new System.Drawing.Point(10, 66);
            this.chkIsLoggedInUser.Name = "chkIsLoggedInUser";
            this.chkIsLoggedInUser.Size = new System.Drawing.Size(143, 17);
            this.chkIsLoggedInUser.TabIndex = 30;
            this.chkIsLoggedInUser.Tag = "chkIsLoggedInUser";
            this.chkIsLoggedInUser.Text = "Use logged in user name";
            this.chkIsLoggedInUser.UseVisualStyleBackColor = true;
            //
            // ltgUserPWD
            //
            this.ltgUserPWD.Expression = "";
            this.ltgUserPWD.IsMandatory = true;
            this.ltgUserPWD.IsRequired = false;
            this.ltgUserPWD.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgUserPWD.LabelTabIndex = 0;
            this.ltgUserPWD.LabelText = "Password:";
            this.ltgUserPWD.LabelWidth = 56;
            this.ltgUserPWD.Length = 0;
            this.ltgUserPWD.Location = new System.Drawing.Point(10, 140);
            this.ltgUserPWD.Name = "ltgUserPWD";
            this.ltgUserPWD.Size = new System.Drawing.Size(200, 36);
            this.ltgUserPWD.TabIndex = 50;
            this.ltgUserPWD.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUserPWD.TextBoxCausesValidation = true;
            this.ltgUserPWD.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUserPWD.TextBoxEnabled = true;
            this.ltgUserPWD.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUserPWD.TextBoxHeight = 20;
            this.ltgUserPWD.TextBoxMaxLength = 32767;
            this.ltgUserPWD.TextBoxMultiline = false;
            this.ltgUserPWD.TextBoxPasswordChar = '●';
            this.ltgUserPWD.TextBoxReadOnly = false;
            this.ltgUserPWD.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUserPWD.TextBoxTabIndex = 2;
            this.ltgUserPWD.TextBoxText = "";
            this.ltgUserPWD.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUserPWD.TextBoxWidth = 200;
            this.ltgUserPWD.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgUserPWD.ViewEnabled = false;
            //
            // ltgUserName
            //
            this.ltgUserName.Expression = "";
            this.ltgUserName.IsMandatory = true;
            this.ltgUserName.IsRequired = false;
            this.ltgUserName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgUserName.LabelTabIndex = 0;
            this.ltgUserName.LabelText = "User name:";
            this.ltgUserName.LabelWidth = 61;
            this.ltgUserName.Length = 0;
            this.ltgUserName.Location = new System.Drawing.Point(10, 94);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(200, 36);
            this.ltgUserName.TabIndex = 40;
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
            this.ltgUserName.TextBoxWidth = 200;
            this.ltgUserName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgUserName.ViewEnabled = false;
            //
            // ltgClientID
            //
            this.ltgClientID.Expression = "";
            this.ltgClientID.IsMandatory = true;
            this.ltgClientID.IsRequired = false;
            this.ltgClientID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgClientID.LabelTabIndex = 0;
            this.ltgClientID.LabelText = "Client ID:";
            this.ltgClientID.LabelWidth = 50;
            this.ltgClientID.Length = 0;
            this.ltgClientID.Location = new System.Drawing.Point(10, 20);
            this.ltgClientID.Name = "ltgClientID";
            this.ltgClientID.Size = new System.Drawing.Size(200, 36);
            this.ltgClientID.TabIndex = 20;
            this.ltgClientID.Tag = "ltgClientID";
            this.ltgClientID.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgClientID.TextBoxCausesValidation = true;
            this.ltgClientID.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgClientID.TextBoxEnabled = true;
            this.ltgClientID.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgClientID.TextBoxHeight = 20;
            this.ltgClientID.TextBoxMaxLength = 32767;
            this.ltgClientID.TextBoxMultiline = false;
            this.ltgClientID.TextBoxPasswordChar = '\0';
            this.ltgClientID.TextBoxReadOnly = false;
            this.ltgClientID.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgClientID.TextBoxTabIndex = 2;
            this.ltgClientID.TextBoxText = "";
            this.ltgClientID.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgClientID.TextBoxWidth = 200;
            this.ltgClientID.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgClientID.ViewEnabled = false;
            //
            // grpProxy
            //
            this.grpProxy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProxy.Controls.Add(this.ltgProxyPassword);
            this.grpProxy.Controls.Add(this.ltgProxyUser);
            this.grpProxy.Controls.Add(this.chkIsProxyRequiresAuthentication);
            this.grpProxy.Controls.Add(this.ltgProxyPort);
            this.grpProxy.Controls.Add(this.ltgProxyAddress);
            this.grpProxy.Controls.Add(this.chkIsProxyEnabled);
            this.grpProxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpProxy.Location = new System.Drawing.Point(240, 20);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(220, 186);
            this.grpProxy.TabIndex = 60;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Proxy settings";
            //
            // ltgProxyPassword
            //
            this.ltgProxyPassword.Expression = "";
            this.ltgProxyPassword.IsMandatory = true;
            this.ltgProxyPassword.IsRequired = false;
            this.ltgProxyPassword.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyPassword.LabelTabIndex = 0;
            this.ltgProxyPassword.LabelText = "Password:";
            this.ltgProxyPassword.LabelWidth = 56;
            this.ltgProxyPassword.Length = 0;
            this.ltgProxyPassword.Location = new System.Drawing.Point(115, 140);
            this.ltgProxyPassword.Name = "ltgProxyPassword";
            this.ltgProxyPassword.Size = new System.Drawing.Size(95, 36);
            this.ltgProxyPassword.TabIndex = 120;
            this.ltgProxyPassword.Tag = "ltgUserPWD";
            this.ltgProxyPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyPassword.TextBoxCausesValidation = true;
            this.ltgProxyPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyPassword.TextBoxEnabled = true;
            this.ltgProxyPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyPassword.TextBoxHeight = 20;
            this.ltgProxyPassword.TextBoxMaxLength = 32767;
            this.ltgProxyPassword.TextBoxMultiline = false;
            this.ltgProxyPassword.TextBoxPasswordChar = '●';
            this.ltgProxyPassword.TextBoxReadOnly = false;
            this.ltgProxyPassword.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyPassword.TextBoxTabIndex = 2;
            this.ltgProxyPassword.TextBoxText = "";
            this.ltgProxyPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyPassword.TextBoxWidth = 95;
            this.ltgProxyPassword.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgProxyPassword.ViewEnabled = false;
            //
            // ltgProxyUser
            //
            this.ltgProxyUser.Expression = "";
            this.ltgProxyUser.IsMandatory = true;
            this.ltgProxyUser.IsRequired = false;
            this.ltgProxyUser.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyUser.LabelTabIndex = 0;
            this.ltgProxyUser.LabelText = "User name:";
            this.ltgProxyUser.LabelWidth = 61;
            this.ltgProxyUser.Length = 0;
            this.ltgProxyUser.Location = new System.Drawing.Point(10, 140);
            this.ltgProxyUser.Name = "ltgProxyUser";
            this.ltgProxyUser.Size = new System.Drawing.Size(95, 36);
            this.ltgProxyUser.TabIndex = 110;
            this.ltgProxyUser.Tag = "ltgUserName";
            this.ltgProxyUser.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyUser.TextBoxCausesValidation = true;
            this.ltgProxyUser.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyUser.TextBoxEnabled = true;
            this.ltgProxyUser.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyUser.TextBoxHeight = 20;
            this.ltgProxyUser.TextBoxMaxLength = 32767;
            this.ltgProxyUser.TextBoxMultiline = false;
            this.ltgProxyUser.TextBoxPasswordChar = '\0';
            this.ltgProxyUser.TextBoxReadOnly = false;
            this.ltgProxyUser.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyUser.TextBoxTabIndex = 2;
            this.ltgProxyUser.TextBoxText = "";
            this.ltgProxyUser.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyUser.TextBoxWidth = 95;
            this.ltgProxyUser.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgProxyUser.ViewEnabled = false;
            //
            // chkIsProxyRequiresAuthentication
            //
            this.chkIsProxyRequiresAuthentication.AutoSize = true;
            this.chkIsProxyRequiresAuthentication.Location = new System.Drawing.Point(56, 112);
            this.chkIsProxyRequiresAuthentication.Name = "chkIsProxyRequiresAuthentication";
            this.chkIsProxyRequiresAuthentication.Size = new System.Drawing.Size(162, 17);
            this.chkIsProxyRequiresAuthentication.TabIndex = 100;
            this.chkIsProxyRequiresAuthentication.Tag = "chkIsProxyRequiresAuthentication";
            this.chkIsProxyRequiresAuthentication.Text = "Proxy requires authentication";
            this.chkIsProxyRequiresAuthentication.UseVisualStyleBackColor = true;
            //
            // ltgProxyPort
            //
            this.ltgProxyPort.AllowLeadingZero = false;
            this.ltgProxyPort.AllowNegative = false;
            this.ltgProxyPort.compareValidation = false;
            this.ltgProxyPort.ControlToCompare = null;
            this.ltgProxyPort.IsMandatory = true;
            this.ltgProxyPort.IsRequired = false;
            this.ltgProxyPort.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgProxyPort.LabelTabIndex = 0;
            this.ltgProxyPort.LabelText = "Port:";
            this.ltgProxyPort.LabelWidth = 29;
            this.ltgProxyPort.Location = new System.Drawing.Point(10, 94);
            this.ltgProxyPort.MaximumValue = ((long)(65535));
            this.ltgProxyPort.MinimumValue = ((long)(1));
            this.ltgProxyPort.Name = "ltgProxyPort";
            this.ltgProxyPort.Size = new System.Drawing.Size(42, 36);
            this.ltgProxyPort.TabIndex = 90;
            this.ltgProxyPort.Tag = "lblPort";
            this.ltgProxyPort.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyPort.TextBoxCausesValidation = true;
            this.ltgProxyPort.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyPort.TextBoxEnabled = true;
            this.ltgProxyPort.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyPort.TextBoxHeight = 20;
            this.ltgProxyPort.TextBoxMaxLength = 32767;
            this.ltgProxyPort.TextBoxMultiline = false;
            this.ltgProxyPort.TextBoxPasswordChar = '\0';
            this.ltgProxyPort.TextBoxReadOnly = false;
            this.ltgProxyPort.TextBoxTabIndex = 2;
            this.ltgProxyPort.TextBoxText = "";
            this.ltgProxyPort.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgProxyPort.TextBoxWidth = 36;
            this.ltgProxyPort.ValueToCompare = null;
            //
            // ltgProxyAddress
            //
            this.ltgProxyAddress.Expression = "";
            this.ltgProxyAddress.IsMandatory = true;
            this.ltgProxyAddress.IsRequired = false;
            this.ltgProxyAddress.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyAddress.LabelTabIndex = 0;
            this.ltgProxyAddress.LabelText = "Address:";
            this.ltgProxyAddress.LabelWidth = 48;
            this.ltgProxyAddress.Length = 0;
            this.ltgProxyAddress.Location = new System.Drawing.Point(10, 48);
            this.ltgProxyAddress.Name = "ltgProxyAddress";
            this.ltgProxyAddress.Size = new System.Drawing.Size(200, 36);
            this.ltgProxyAddress.TabIndex = 80;
            this.ltgProxyAddress.Tag = "ltgAddress";
            this.ltgProxyAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyAddress.TextBoxCausesValidation = true;
            this.ltgProxyAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyAddress.TextBoxEnabled = true;
            this.ltgProxyAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyAddress.TextBoxHeight = 20;
            this.ltgProxyAddress.TextBoxMaxLength = 32767;
            this.ltgProxyAddress.TextBoxMultiline = false;
            this.ltgProxyAddress.TextBoxPasswordChar = '\0';
            this.ltgProxyAddress.TextBoxReadOnly = false;
            this.ltgProxyAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyAddress.TextBoxTabIndex = 2;
            this.ltgProxyAddress.TextBoxText = "";
            this.ltgProxyAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyAddress.TextBoxWidth = 200;
            this.ltgProxyAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Any;
            this.ltgProxyAddress.ViewEnabled = false;
            //
            // chkIsProxyEnabled
            //
            this.chkIsProxyEnabled.AutoSize = true;
            this.chkIsProxyEnabled.Location = new System.Drawing.Point(10, 20);
            this.chkIsProxyEnabled.Name = "chkIsProxyEnabled";
            this.chkIsProxyEnabled.Size = new System.Drawing.Size(114, 17);
            this.chkIsProxyEnabled.TabIndex = 70;
            this.chkIsProxyEnabled.Tag = "chkIsProxyEnabled";
            this.chkIsProxyEnabled.Text = "Use a proxy server";
            this.chkIsProxyEnabled.UseVisualStyleBackColor = true;
            //
            // OUEConfiguration
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 249);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.grpConfigDetails);
            this.Name = "OUEConfiguration";
            this.Text = "OUE Configuration";
            this.Controls.SetChildIndex(this.grpConfigDetails, 0);
            this.Controls.SetChildIndex(this.grpProxy, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpConfigDetails.ResumeLayout(false);
            this.grpConfigDetails.PerformLayout();
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
