namespace NORDABEX.UMS.ElementsXS.Client.Forms
{
    partial class CompanySelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lcgSelectCompany = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ocgOKCancel = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point( 104, 70 );
            // 
            // lcgSelectCompany
            // 
            this.lcgSelectCompany.AddBlankRow = false;
            this.lcgSelectCompany.ComboBoxCausesValidation = true;
            this.lcgSelectCompany.ComboBoxDataSource = null;
            this.lcgSelectCompany.ComboBoxDescriptionMember = "";
            this.lcgSelectCompany.ComboBoxDisplayMember = "";
            this.lcgSelectCompany.ComboBoxEnabled = true;
            this.lcgSelectCompany.ComboBoxItemHeight = 13;
            this.lcgSelectCompany.ComboBoxMaxDropDownItems = 8;
            this.lcgSelectCompany.ComboBoxMaxLength = 0;
            this.lcgSelectCompany.ComboBoxSelectedIndex = -1;
            this.lcgSelectCompany.ComboBoxSelectedItem = null;
            this.lcgSelectCompany.ComboBoxSelectedText = "";
            this.lcgSelectCompany.ComboBoxSelectedValue = null;
            this.lcgSelectCompany.ComboBoxShowDescription = false;
            this.lcgSelectCompany.ComboBoxSorted = false;
            this.lcgSelectCompany.ComboBoxTabIndex = 1;
            this.lcgSelectCompany.ComboBoxText = "";
            this.lcgSelectCompany.ComboBoxValueMember = "";
            this.lcgSelectCompany.ComboBoxWidth = 250;
            this.lcgSelectCompany.IsRequired = false;
            this.lcgSelectCompany.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgSelectCompany.LabelTabIndex = 0;
            this.lcgSelectCompany.LabelText = "Select company to configure:";
            this.lcgSelectCompany.LabelWidth = 145;
            this.lcgSelectCompany.Location = new System.Drawing.Point( 10, 10 );
            this.lcgSelectCompany.Name = "lcgSelectCompany";
            this.lcgSelectCompany.SelectedValue = null;
            this.lcgSelectCompany.Size = new System.Drawing.Size( 250, 37 );
            this.lcgSelectCompany.TabIndex = 60;
            this.lcgSelectCompany.Tag = "lcgSelectCompany";
            this.lcgSelectCompany.ViewEnabled = false;
            // 
            // CompanySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 269, 100 );
            this.Controls.Add( this.lcgSelectCompany );
            this.Controls.SetChildIndex( this.lcgSelectCompany, 0 );
            this.ocgOKCancel.OKBtnEnabled = true;
            this.Controls.Add( this.ocgOKCancel );
            this.Controls.SetChildIndex( this.ocgOKCancel, 1 );
            this.Name = "Select Company";
            this.Text = "Select Company";
            this.CancelButton = this.ocgOKCancel.NordabexCancelBtn;
            this.AcceptButton = this.ocgOKCancel.NordabexOKBtn;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.AcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Load += new System.EventHandler( this.CompanySelector_Load );
            this.ResumeLayout( false );
        }

        #endregion

        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSelectCompany;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgOKCancel;
    }
}
