/*
 * WinForms panel that collects a payment gateway's host addresses, source key and PIN and binds
 * them to a DataTable supplied by the caller. Assigning DataSource reshapes the table's columns.
 * Leaving the PIN box writes an encrypted PIN into the table's first row, so DataSource must be
 * set, with at least one row, before the PIN is edited. Text typed into the source key or host
 * address sets both of them back to mandatory.
 */
using System;
using System.ComponentModel;
using System.Data;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Utils;
using GPC = Nordabex.Ums.Security.Cryptography;

using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Payments.Processors
{
    public class USAePayConfiguration : NordabexUserControl, IPaymentGatewayConfigurationClient
    {
        #region Member Variables ***********************************************************************************

        int intFormMode;   
        DataTable dtbDataSource;
        IContainer components;
        NordabexGroupBox grpUSAePayConfiguration;
        NordabexLblStrTxtGrp ltgHostAddress;
        NordabexLblStrTxtGrp ltgSecHostAddress;
        NordabexLblStrTxtGrp ltgSourceKey;
        NordabexLblStrTxtGrp ltgPINCode;


        #endregion

        #region Constructor ****************************************************************************************

        public USAePayConfiguration()
        {
            InitializeComponent();

            ltgSourceKey.TextBoxTextChanged += new TextBoxTextChangedHandler(MandatoryField_ValueChanged);
            ltgHostAddress.TextBoxTextChanged += new TextBoxTextChangedHandler(MandatoryField_ValueChanged);
        }

        /// <summary>
        /// The designer already marks both fields mandatory, so this only acts after IsMandatory
        /// has been set false; typing in either field then restores it.
        /// </summary>
        private void MandatoryField_ValueChanged()
        {
            if (!IsMandatory)
                IsMandatory = true;
        }

        #endregion

        #region Properties *****************************************************************************************
        public int FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }

        public DataTable DataSource
        {
            get
            {
                return dtbDataSource;
            }
            set
            {
                dtbDataSource = value;
                CheckDataSourceColumns();
            }
        }

        /// <summary>
        /// The getter reports only the source key's flag, while the setter changes both the source
        /// key and the host address.
        /// </summary>
        public bool IsMandatory
        {
            get
            {
                return ltgSourceKey.IsMandatory;
            }
            set
            {
                ltgSourceKey.IsMandatory = value;
                ltgHostAddress.IsMandatory = value;
            }
        }

        #endregion

        #region Methods ********************************************************************************************
            

        /// <summary>
        /// Each step checks first, so repeated calls leave the table as it is. PINCode and Mode are
        /// removed, PIN is added as a byte array to hold the encrypted value, and SecHostAddress is
        /// added as text. A null table is skipped.
        /// </summary>
        public void CheckDataSourceColumns()
        {
            if (DataSource != null)
            {
                ltgPINCode.NordabexTextBox.DataBindings.Clear();
                if (DataSource.Columns.Contains("PINCode"))
                    DataSource.Columns.Remove("PINCode");
                if (DataSource.Columns.Contains("Mode"))
                    DataSource.Columns.Remove("Mode");
                if (!DataSource.Columns.Contains("PIN"))
                    DataSource.Columns.Add("PIN", typeof(Byte[]));
                if (!DataSource.Columns.Contains("SecHostAddress"))
                    DataSource.Columns.Add("SecHostAddress", typeof(String));
            }
        }

        /// <summary>
        /// An empty PIN box leaves the stored PIN as it was; otherwise the text is encrypted with
        /// TripleDes and stored as bytes in the PIN column of row 0.
        /// </summary>
        private void ltgPINCode_TextBoxLeave()
        {
            if (ltgPINCode.TextBoxText.Length > 0)
            {
                GPC.TripleDesCryptography Crypt = new GPC.TripleDesCryptography();
                DataSource.Rows[0]["PIN"] = Crypt.Encrypt(ltgPINCode.TextBoxText);
            }
        }

        #endregion

        #region Vendor generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpUSAePayConfiguration = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.ltgPINCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgSourceKey = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgHostAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgSecHostAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpUSAePayConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUSAePayConfiguration
            // 
            this.grpUSAePayConfiguration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUSAePayConfiguration.Controls.Add(this.ltgPINCode);
            this.grpUSAePayConfiguration.Controls.Add(this.ltgSourceKey);
            this.grpUSAePayConfiguration.Controls.Add(this.ltgHostAddress);
            this.grpUSAePayConfiguration.Controls.Add(this.ltgSecHostAddress);
            this.grpUSAePayConfiguration.Location = new System.Drawing.Point(0, 0);
            this.grpUSAePayConfiguration.Name = "grpUSAePayConfiguration";
            this.grpUSAePayConfiguration.Size = new System.Drawing.Size(542, 239);
            this.grpUSAePayConfiguration.TabIndex = 0;
            this.grpUSAePayConfiguration.TabStop = false;
            this.grpUSAePayConfiguration.Text = "USA ePay configuration";
            // 
            // ltgPINCode
            // 
            this.ltgPINCode.LabelText = "Pin:";
            this.ltgPINCode.Location = new System.Drawing.Point(276, 104);
            this.ltgPINCode.Name = "ltgPINCode";
            this.ltgPINCode.Size = new System.Drawing.Size(256, 36);
            this.ltgPINCode.TabIndex = 3;
            this.ltgPINCode.TextBoxMaxLength = 50;
            this.ltgPINCode.TextBoxPasswordChar = '●';
            this.ltgPINCode.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.ltgPINCode_TextBoxLeave);
            // 
            // ltgSourceKey
            // 
            this.ltgSourceKey.IsMandatory = true;
            this.ltgSourceKey.LabelText = "Source key:";
            this.ltgSourceKey.Location = new System.Drawing.Point(10, 104);
            this.ltgSourceKey.Name = "ltgSourceKey";
            this.ltgSourceKey.Size = new System.Drawing.Size(256, 36);
            this.ltgSourceKey.TabIndex = 2;
            this.ltgSourceKey.TextBoxMaxLength = 50;
            // 
            // ltgHostAddress
            // 
            this.ltgHostAddress.IsMandatory = true;
            this.ltgHostAddress.LabelText = "Host address:";
            this.ltgHostAddress.Location = new System.Drawing.Point(10, 20);
            this.ltgHostAddress.Name = "ltgHostAddress";
            this.ltgHostAddress.Size = new System.Drawing.Size(522, 36);
            this.ltgHostAddress.TabIndex = 0;
            this.ltgHostAddress.Tag = "ltgGWHostAddress";
            this.ltgHostAddress.TextBoxMaxLength = 500;
            // 
            // ltgSecHostAddress
            // 
            this.ltgSecHostAddress.LabelText = "Customer web portal gateway address:";
            this.ltgSecHostAddress.Location = new System.Drawing.Point(10, 62);
            this.ltgSecHostAddress.Name = "ltgSecHostAddress";
            this.ltgSecHostAddress.Size = new System.Drawing.Size(522, 36);
            this.ltgSecHostAddress.TabIndex = 1;
            this.ltgSecHostAddress.Tag = "ltgWebPortalGateway";
            this.ltgSecHostAddress.TextBoxMaxLength = 500;
            // 
            // USAePayConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpUSAePayConfiguration);
            this.Name = "USAePayConfiguration";
            this.Size = new System.Drawing.Size(542, 239);
            this.grpUSAePayConfiguration.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
