/*
 * A Windows Forms dialog for entering proxy settings: name, address, port and, when the
 * authentication box is ticked, a username and password. PreLoadData either binds an existing
 * record in Edit mode or builds a fresh "Proxy" data source, and hooks the checkbox so the
 * credential fields follow its state. Save works on a copy of the bound table, stamps the current
 * user, stores the password encrypted in a byte column, drops the plain "ProxyPWD" column, and
 * sends the result as DataSet XML to the remote ICompany service in New mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Constants;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using Nordabex.Ums.Security.Cryptography;

namespace NORDABEX.UMS.Client.Forms.Admin
{
    public class EditProxy : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProxy;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgProxyPort;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyAddress;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyUsername;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsProxyRequiresAuthentication;
        /// <summary>
        /// One encryptor per form instance, used only by Save to turn the typed password into
        /// bytes.
        /// </summary>
        private Nordabex.Ums.Security.Cryptography.TripleDesCryptography objTripleEncrypt  = new TripleDesCryptography();
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgProxyPWD;

        #region Designer Generated Code

        private System.ComponentModel.IContainer components = null;

        public EditProxy()
        {
            InitializeComponent();
        }

        public override bool PreLoadData()
        {
            // The handler is attached before bindings or the data source are set up, so any later
            // change to the checkbox refreshes the credential fields.
            chkIsProxyRequiresAuthentication.CheckedChanged += chkIsProxyRequiresAuthentication_CheckedChanged;
            if (DataSource != null && this.FormMode == FormModes.Edit)
                SetDataBindings();
            else
            {
                BuildDataSource("Proxy");
                // A new record starts with the box unchecked, so this disables the username and
                // password and clears their mandatory flag, overriding the designer's IsMandatory
                // = true.
                SetEnabledForProxyUsernameAndPassword();
            }
            return base.PreLoadData();
        }

        protected override bool Save()
        {
            try
            {
                System.Data.DataTable dtProxy;
                byte[] bytProxyPassword = new byte[0];
               
                // DataSource may be a whole DataSet holding a "Proxy" table or the table itself.
                // Copy gives a detached table, which the new DataSet below can accept, and keeps
                // the bound source unchanged.
                if (DataSource.GetType() == typeof(System.Data.DataSet))
                    dtProxy = ((System.Data.DataSet)DataSource).Tables["Proxy"].Copy();
                else
                    dtProxy = ((System.Data.DataTable)DataSource).Copy();                

                if (!dtProxy.Columns.Contains("UserAltered"))
                    dtProxy.Columns.Add("UserAltered", typeof(System.Int32));
                // Row 0 is taken as the proxy record, so the table must hold at least one row.
                dtProxy.Rows[0]["UserAltered"] = NORDABEX.UMS.FWK.UI.AccessManager.UserIDNo;

                // Store the proxy password encrypted.
                if (!dtProxy.Columns.Contains("ProxyPassword"))
                    dtProxy.Columns.Add("ProxyPassword", typeof(System.Byte[]));

                // An empty password box leaves ProxyPassword as it was in the copied row, or
                // DBNull if the column was just added.
                if (ltgProxyPWD.TextBoxText.Length > 0)
                {
                    bytProxyPassword = objTripleEncrypt.Encrypt(ltgProxyPWD.TextBoxText);
                    dtProxy.Rows[0]["ProxyPassword"] = bytProxyPassword;
                }

                // The plain-text column is removed so only the encrypted bytes reach the XML.
                if (dtProxy.Columns.Contains("ProxyPWD"))
                    dtProxy.Columns.Remove("ProxyPWD");

                DataSet dsProxy = new System.Data.DataSet();
                dsProxy.Tables.Add(dtProxy);

                string strProxyXML = dsProxy.GetXml();

                if (this.FormMode == FormModes.New)
                {
                    RemoteObjects.Invoke<ICompany>(r => r.CreateProxy(strProxyXML));
                }

                return true;

            }
            catch (FacadeException e)
            {
                // Facade errors go through CustomMessage together with the form's error provider;
                // returning false reports the failed save to the caller.
                MessageBox.Show(this, CustomMessage.Get(e, this.eprValidate, this),
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, Utils.Enumerations.ErrorType.Handled),
                    this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        void chkIsProxyRequiresAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            //enable or disable password and username according to the selection                         
            SetEnabledForProxyUsernameAndPassword();
        }

        /// <summary>
        /// Enabled and mandatory are set together, so a disabled credential field is never also
        /// marked mandatory.
        /// </summary>
        private void SetEnabledForProxyUsernameAndPassword()
        {            
            bool enable = chkIsProxyRequiresAuthentication.Checked;

            ltgProxyUsername.EnableControl(enable);
            ltgProxyUsername.IsMandatory = enable;

            ltgProxyPWD.EnableControl(enable); 
            ltgProxyPWD.IsMandatory = enable;        
         
        }
       
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: all six input controls sit inside grpProxy, and the password box masks
        /// its input with a password character.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpProxy = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgProxyPWD = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsProxyRequiresAuthentication = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgProxyUsername = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgProxyPort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.ltgProxyAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgProxyName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(229, 211);
            this.ocgOKCancel.TabIndex = 80;
            // 
            // grpProxy
            // 
            this.grpProxy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProxy.Controls.Add(this.ltgProxyPWD);
            this.grpProxy.Controls.Add(this.chkIsProxyRequiresAuthentication);
            this.grpProxy.Controls.Add(this.ltgProxyUsername);
            this.grpProxy.Controls.Add(this.ltgProxyPort);
            this.grpProxy.Controls.Add(this.ltgProxyAddress);
            this.grpProxy.Controls.Add(this.ltgProxyName);
            this.grpProxy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpProxy.Location = new System.Drawing.Point(10, 20);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(374, 179);
            this.grpProxy.TabIndex = 10;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Proxy Settings";
            this.grpProxy.ViewEnabled = false;
            // 
            // ltgProxyPWD
            // 
            this.ltgProxyPWD.Expression = "";
            this.ltgProxyPWD.IsMandatory = true;
            this.ltgProxyPWD.IsRequired = false;
            this.ltgProxyPWD.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyPWD.LabelTabIndex = 0;
            this.ltgProxyPWD.LabelText = "Password:";
            this.ltgProxyPWD.LabelWidth = 56;
            this.ltgProxyPWD.Length = 0;
            this.ltgProxyPWD.Location = new System.Drawing.Point(188, 128);
            this.ltgProxyPWD.Name = "ltgProxyPWD";
            this.ltgProxyPWD.Size = new System.Drawing.Size(172, 36);
            this.ltgProxyPWD.TabIndex = 70;
            this.ltgProxyPWD.Tag = "ltgUserPWD";
            this.ltgProxyPWD.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyPWD.TextBoxCausesValidation = true;
            this.ltgProxyPWD.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyPWD.TextBoxEnabled = true;
            this.ltgProxyPWD.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyPWD.TextBoxHeight = 20;
            this.ltgProxyPWD.TextBoxMaxLength = 32767;
            this.ltgProxyPWD.TextBoxMultiline = false;
            this.ltgProxyPWD.TextBoxPasswordChar = '●';
            this.ltgProxyPWD.TextBoxReadOnly = false;
            this.ltgProxyPWD.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyPWD.TextBoxTabIndex = 2;
            this.ltgProxyPWD.TextBoxText = "";
            this.ltgProxyPWD.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyPWD.TextBoxWidth = 172;
            this.ltgProxyPWD.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoSpecialCharacters;
            this.ltgProxyPWD.ViewEnabled = false;
            // 
            // chkIsProxyRequiresAuthentication
            // 
            this.chkIsProxyRequiresAuthentication.AutoSize = true;
            this.chkIsProxyRequiresAuthentication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsProxyRequiresAuthentication.Location = new System.Drawing.Point(10, 104);
            this.chkIsProxyRequiresAuthentication.Name = "chkIsProxyRequiresAuthentication";
            this.chkIsProxyRequiresAuthentication.Size = new System.Drawing.Size(168, 18);
            this.chkIsProxyRequiresAuthentication.TabIndex = 50;
            this.chkIsProxyRequiresAuthentication.Tag = "chkIsProxyRequiresAuthentication";
            this.chkIsProxyRequiresAuthentication.Text = "Proxy requires authentication";
            this.chkIsProxyRequiresAuthentication.UseVisualStyleBackColor = true;
            // 
            // ltgProxyUsername
            // 
            this.ltgProxyUsername.Expression = "";
            this.ltgProxyUsername.IsMandatory = true;
            this.ltgProxyUsername.IsRequired = false;
            this.ltgProxyUsername.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyUsername.LabelTabIndex = 0;
            this.ltgProxyUsername.LabelText = "Username:";
            this.ltgProxyUsername.LabelWidth = 58;
            this.ltgProxyUsername.Length = 0;
            this.ltgProxyUsername.Location = new System.Drawing.Point(10, 128);
            this.ltgProxyUsername.Name = "ltgProxyUsername";
            this.ltgProxyUsername.Size = new System.Drawing.Size(172, 36);
            this.ltgProxyUsername.TabIndex = 60;
            this.ltgProxyUsername.Tag = "ltgUserName";
            this.ltgProxyUsername.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyUsername.TextBoxCausesValidation = true;
            this.ltgProxyUsername.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyUsername.TextBoxEnabled = true;
            this.ltgProxyUsername.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyUsername.TextBoxHeight = 20;
            this.ltgProxyUsername.TextBoxMaxLength = 50;
            this.ltgProxyUsername.TextBoxMultiline = false;
            this.ltgProxyUsername.TextBoxPasswordChar = '\0';
            this.ltgProxyUsername.TextBoxReadOnly = false;
            this.ltgProxyUsername.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyUsername.TextBoxTabIndex = 2;
            this.ltgProxyUsername.TextBoxText = "";
            this.ltgProxyUsername.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyUsername.TextBoxWidth = 172;
            this.ltgProxyUsername.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoSpecialCharacters;
            this.ltgProxyUsername.ViewEnabled = false;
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
            this.ltgProxyPort.Location = new System.Drawing.Point(324, 62);
            this.ltgProxyPort.MaximumValue = ((long)(999999));
            this.ltgProxyPort.MinimumValue = ((long)(0));
            this.ltgProxyPort.Name = "ltgProxyPort";
            this.ltgProxyPort.Size = new System.Drawing.Size(36, 36);
            this.ltgProxyPort.TabIndex = 40;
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
            this.ltgProxyPort.ValueToCompare = "";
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
            this.ltgProxyAddress.Location = new System.Drawing.Point(10, 62);
            this.ltgProxyAddress.Name = "ltgProxyAddress";
            this.ltgProxyAddress.Size = new System.Drawing.Size(308, 36);
            this.ltgProxyAddress.TabIndex = 30;
            this.ltgProxyAddress.Tag = "ltgAddress";
            this.ltgProxyAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyAddress.TextBoxCausesValidation = true;
            this.ltgProxyAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyAddress.TextBoxEnabled = true;
            this.ltgProxyAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyAddress.TextBoxHeight = 20;
            this.ltgProxyAddress.TextBoxMaxLength = 250;
            this.ltgProxyAddress.TextBoxMultiline = false;
            this.ltgProxyAddress.TextBoxPasswordChar = '\0';
            this.ltgProxyAddress.TextBoxReadOnly = false;
            this.ltgProxyAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyAddress.TextBoxTabIndex = 2;
            this.ltgProxyAddress.TextBoxText = "";
            this.ltgProxyAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyAddress.TextBoxWidth = 305;
            this.ltgProxyAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoSpecialCharacters;
            this.ltgProxyAddress.ViewEnabled = false;
            // 
            // ltgProxyName
            // 
            this.ltgProxyName.Expression = "";
            this.ltgProxyName.IsMandatory = true;
            this.ltgProxyName.IsRequired = false;
            this.ltgProxyName.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Right;
            this.ltgProxyName.LabelTabIndex = 0;
            this.ltgProxyName.LabelText = "Proxy name:";
            this.ltgProxyName.LabelWidth = 65;
            this.ltgProxyName.Length = 0;
            this.ltgProxyName.Location = new System.Drawing.Point(10, 20);
            this.ltgProxyName.Name = "ltgProxyName";
            this.ltgProxyName.Size = new System.Drawing.Size(350, 36);
            this.ltgProxyName.TabIndex = 20;
            this.ltgProxyName.Tag = "ltgProxyName";
            this.ltgProxyName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgProxyName.TextBoxCausesValidation = true;
            this.ltgProxyName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgProxyName.TextBoxEnabled = true;
            this.ltgProxyName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgProxyName.TextBoxHeight = 20;
            this.ltgProxyName.TextBoxMaxLength = 50;
            this.ltgProxyName.TextBoxMultiline = false;
            this.ltgProxyName.TextBoxPasswordChar = '\0';
            this.ltgProxyName.TextBoxReadOnly = false;
            this.ltgProxyName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgProxyName.TextBoxTabIndex = 2;
            this.ltgProxyName.TextBoxText = "";
            this.ltgProxyName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgProxyName.TextBoxWidth = 350;
            this.ltgProxyName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NoSpecialCharacters;
            this.ltgProxyName.ViewEnabled = false;
            // 
            // EditProxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 241);
            this.Controls.Add(this.grpProxy);
            this.Name = "EditProxy";
            this.Text = "EditProxy";
            this.Controls.SetChildIndex(this.grpProxy, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
