namespace NORDABEX.UMS.DocStar.Client.Forms
{
    partial class DocStarCredentialForm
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
            this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPassword = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(68, 100);
            // 
            // ltgUserName
            // 
            this.ltgUserName.IsMandatory = true;
            this.ltgUserName.LabelText = "USERNAME:";
            this.ltgUserName.Location = new System.Drawing.Point(13, 12);
            this.ltgUserName.Name = "ltgUserName";
            this.ltgUserName.Size = new System.Drawing.Size(200, 35);
            this.ltgUserName.TabIndex = 1;
            // 
            // ltgPassword
            // 
            this.ltgPassword.BlockSpecialCharacters = false;
            this.ltgPassword.LabelText = "PASSWORD:";
            this.ltgPassword.Location = new System.Drawing.Point(13, 53);
            this.ltgPassword.Name = "ltgPassword";
            this.ltgPassword.Size = new System.Drawing.Size(200, 39);
            this.ltgPassword.TabIndex = 2;
            this.ltgPassword.TextBoxPasswordChar = '●';
            this.ltgPassword.UseSystemPasswordChar = true;
            // 
            // DocStarCredentialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(233, 130);
            this.Controls.Add(this.ltgPassword);
            this.Controls.Add(this.ltgUserName);
            this.Name = "DocStarCredentialForm";
            this.Text = "DocStarCredential";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.ltgUserName, 0);
            this.Controls.SetChildIndex(this.ltgPassword, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }        

        #endregion

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPassword;

    }
}
