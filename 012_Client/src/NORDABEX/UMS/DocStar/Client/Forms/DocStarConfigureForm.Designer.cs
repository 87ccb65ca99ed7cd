namespace NORDABEX.UMS.DocStar.Client.Forms
{
    partial class DocStarConfigureForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDocStarConfig = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkManagedExternally = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpObfuscationDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.txtSeed = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.lblDocSeed = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkObfuscateCredentials = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkDocUseWinCred = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgDocStarUrl = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDocStarConfig.SuspendLayout();
            this.grpObfuscationDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(303, 160);
            this.ocgOKCancel.TabIndex = 1;
            // 
            // grpDocStarConfig
            // 
            this.grpDocStarConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDocStarConfig.Controls.Add(this.chkManagedExternally);
            this.grpDocStarConfig.Controls.Add(this.grpObfuscationDetails);
            this.grpDocStarConfig.Controls.Add(this.chkDocUseWinCred);
            this.grpDocStarConfig.Controls.Add(this.ltgDocStarUrl);
            this.grpDocStarConfig.Location = new System.Drawing.Point(12, 3);
            this.grpDocStarConfig.Name = "grpDocStarConfig";
            this.grpDocStarConfig.Size = new System.Drawing.Size(446, 150);
            this.grpDocStarConfig.TabIndex = 0;
            this.grpDocStarConfig.TabStop = false;
            this.grpDocStarConfig.Text = "CONFIG DETAILS";
            // 
            // chkManagedExternally
            // 
            this.chkManagedExternally.AutoSize = true;
            this.chkManagedExternally.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkManagedExternally.Location = new System.Drawing.Point(10, 60);
            this.chkManagedExternally.Name = "chkManagedExternally";
            this.chkManagedExternally.Size = new System.Drawing.Size(159, 18);
            this.chkManagedExternally.TabIndex = 1;
            this.chkManagedExternally.Text = "MANAGED EXTERNALLY";
            this.chkManagedExternally.UseVisualStyleBackColor = true;
            // 
            // grpObfuscationDetails
            // 
            this.grpObfuscationDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpObfuscationDetails.Controls.Add(this.txtSeed);
            this.grpObfuscationDetails.Controls.Add(this.lblDocSeed);
            this.grpObfuscationDetails.Controls.Add(this.chkObfuscateCredentials);
            this.grpObfuscationDetails.Location = new System.Drawing.Point(10, 83);
            this.grpObfuscationDetails.Name = "grpObfuscationDetails";
            this.grpObfuscationDetails.Size = new System.Drawing.Size(430, 61);
            this.grpObfuscationDetails.TabIndex = 3;
            this.grpObfuscationDetails.TabStop = false;
            this.grpObfuscationDetails.Text = "SECURITY DETAILS";
            // 
            // txtSeed
            // 
            this.txtSeed.AllowLeadingZero = false;
            this.txtSeed.AllowNegative = false;
            this.txtSeed.compareValidation = false;
            this.txtSeed.ControlToCompare = null;
            this.txtSeed.Location = new System.Drawing.Point(42, 37);
            this.txtSeed.MaximumValue = ((long)(64L));
            this.txtSeed.MinimumValue = ((long)(0L));
            this.txtSeed.Name = "txtSeed";
            this.txtSeed.Size = new System.Drawing.Size(44, 20);
            this.txtSeed.TabIndex = 2;
            this.txtSeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSeed.ValueToCompare = null;
            // 
            // lblDocSeed
            // 
            this.lblDocSeed.IsLabelFromResource = true;
            this.lblDocSeed.Location = new System.Drawing.Point(6, 40);
            this.lblDocSeed.Name = "lblDocSeed";
            this.lblDocSeed.Size = new System.Drawing.Size(39, 13);
            this.lblDocSeed.TabIndex = 1;
            this.lblDocSeed.Text = "SEED:";
            // 
            // chkObfuscateCredentials
            // 
            this.chkObfuscateCredentials.AutoSize = true;
            this.chkObfuscateCredentials.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkObfuscateCredentials.Location = new System.Drawing.Point(6, 19);
            this.chkObfuscateCredentials.Name = "chkObfuscateCredentials";
            this.chkObfuscateCredentials.Size = new System.Drawing.Size(174, 18);
            this.chkObfuscateCredentials.TabIndex = 0;
            this.chkObfuscateCredentials.Text = "OBFUSCATE CREDENTIALS";
            this.chkObfuscateCredentials.UseVisualStyleBackColor = true;
            // 
            // chkDocUseWinCred
            // 
            this.chkDocUseWinCred.AutoSize = true;
            this.chkDocUseWinCred.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDocUseWinCred.Location = new System.Drawing.Point(190, 60);
            this.chkDocUseWinCred.Name = "chkDocUseWinCred";
            this.chkDocUseWinCred.Size = new System.Drawing.Size(191, 18);
            this.chkDocUseWinCred.TabIndex = 2;
            this.chkDocUseWinCred.Text = "USE WINDOWS CREDENTIALS";
            this.chkDocUseWinCred.UseVisualStyleBackColor = true;
            // 
            // ltgDocStarUrl
            // 
            this.ltgDocStarUrl.IsMandatory = true;
            this.ltgDocStarUrl.LabelText = "BASE URL:";
            this.ltgDocStarUrl.Location = new System.Drawing.Point(10, 19);
            this.ltgDocStarUrl.Name = "ltgDocStarUrl";
            this.ltgDocStarUrl.Size = new System.Drawing.Size(430, 35);
            this.ltgDocStarUrl.TabIndex = 0;
            this.ltgDocStarUrl.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.URL;
            // 
            // DocStarConfigureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(468, 190);
            this.Controls.Add(this.grpDocStarConfig);
            this.Name = "DocStarConfigureForm";
            this.Text = "DocStarConfigureForm";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpDocStarConfig, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDocStarConfig.ResumeLayout(false);
            this.grpDocStarConfig.PerformLayout();
            this.grpObfuscationDetails.ResumeLayout(false);
            this.grpObfuscationDetails.PerformLayout();
            this.ResumeLayout(false);

        }        

        #endregion

        private FWK.UI.GroupBox.NordabexGroupBox grpDocStarConfig;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDocStarUrl;
        private FWK.UI.CheckBox.NordabexCheckBox chkDocUseWinCred;
        private FWK.UI.CheckBox.NordabexCheckBox chkObfuscateCredentials;
        private FWK.UI.GroupBox.NordabexGroupBox grpObfuscationDetails;
        private FWK.UI.Label.NordabexLabel lblDocSeed;
        private FWK.UI.TextBox.IntegerTextBox txtSeed;
        private FWK.UI.CheckBox.NordabexCheckBox chkManagedExternally;
    }
}
