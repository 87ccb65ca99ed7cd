namespace NORDABEX.UMS.Client.Forms.Rates
{
    partial class EditRateDemographic
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDemographicDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgDemographicTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDemographicID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDemographicFactorID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpDemographicDetails.SuspendLayout();
            this.lcgDemographicID.SuspendLayout();
            this.lcgDemographicFactorID.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(127, 189);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            // 
            // grpDemographicDetails
            // 
            this.grpDemographicDetails.Controls.Add(this.lcgDemographicFactorID);
            this.grpDemographicDetails.Controls.Add(this.lcgDemographicID);
            this.grpDemographicDetails.Controls.Add(this.lcgDemographicTypeID);
            this.grpDemographicDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDemographicDetails.Location = new System.Drawing.Point(10, 20);
            this.grpDemographicDetails.Name = "grpDemographicDetails";
            this.grpDemographicDetails.Size = new System.Drawing.Size(272, 161);
            this.grpDemographicDetails.TabIndex = 10;
            this.grpDemographicDetails.TabStop = false;
            this.grpDemographicDetails.Tag = "grpRateDemographicDetails";
            this.grpDemographicDetails.Text = "Rate demogrraphic details";
            // 
            // lcgDemographicTypeID
            // 
            this.lcgDemographicTypeID.AddBlankRow = true;
            this.lcgDemographicTypeID.ComboBoxCausesValidation = true;
            this.lcgDemographicTypeID.ComboBoxDataSource = null;
            this.lcgDemographicTypeID.ComboBoxDescriptionMember = "";
            this.lcgDemographicTypeID.ComboBoxDisplayMember = "";
            this.lcgDemographicTypeID.ComboBoxEnabled = true;
            this.lcgDemographicTypeID.ComboBoxItemHeight = 13;
            this.lcgDemographicTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicTypeID.ComboBoxMaxLength = 0;
            this.lcgDemographicTypeID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicTypeID.ComboBoxSelectedItem = null;
            this.lcgDemographicTypeID.ComboBoxSelectedText = "";
            this.lcgDemographicTypeID.ComboBoxSelectedValue = null;
            this.lcgDemographicTypeID.ComboBoxShowDescription = false;
            this.lcgDemographicTypeID.ComboBoxSorted = false;
            this.lcgDemographicTypeID.ComboBoxTabIndex = 2;
            this.lcgDemographicTypeID.ComboBoxText = "";
            this.lcgDemographicTypeID.ComboBoxValueMember = "";
            this.lcgDemographicTypeID.ComboBoxWidth = 252;
            this.lcgDemographicTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDemographicTypeID.IsMandatory = true;
            this.lcgDemographicTypeID.IsRequired = true;
            this.lcgDemographicTypeID.LabelTabIndex = 0;
            this.lcgDemographicTypeID.LabelText = "Demographic type:";
            this.lcgDemographicTypeID.LabelWidth = 99;
            this.lcgDemographicTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgDemographicTypeID.Name = "lcgDemographicTypeID";
            this.lcgDemographicTypeID.Size = new System.Drawing.Size(252, 37);
            this.lcgDemographicTypeID.TabIndex = 20;
            this.lcgDemographicTypeID.Tag = "lcgDemographicTypeID";
            this.lcgDemographicTypeID.ViewEnabled = false;
            this.lcgDemographicTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDemographicTypeID_ComboBoxSelectedIndexChanged);
            // 
            // lcgDemographicID
            // 
            this.lcgDemographicID.AddBlankRow = true;
            this.lcgDemographicID.ComboBoxCausesValidation = true;
            this.lcgDemographicID.ComboBoxDataSource = null;
            this.lcgDemographicID.ComboBoxDescriptionMember = "";
            this.lcgDemographicID.ComboBoxDisplayMember = "";
            this.lcgDemographicID.ComboBoxEnabled = true;
            this.lcgDemographicID.ComboBoxItemHeight = 13;
            this.lcgDemographicID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicID.ComboBoxMaxLength = 0;
            this.lcgDemographicID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicID.ComboBoxSelectedItem = null;
            this.lcgDemographicID.ComboBoxSelectedText = "";
            this.lcgDemographicID.ComboBoxSelectedValue = null;
            this.lcgDemographicID.ComboBoxShowDescription = false;
            this.lcgDemographicID.ComboBoxSorted = false;
            this.lcgDemographicID.ComboBoxTabIndex = 2;
            this.lcgDemographicID.ComboBoxText = "";
            this.lcgDemographicID.ComboBoxValueMember = "";
            this.lcgDemographicID.ComboBoxWidth = 252;
            this.lcgDemographicID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDemographicID.IsMandatory = true;
            this.lcgDemographicID.IsRequired = true;
            this.lcgDemographicID.LabelTabIndex = 0;
            this.lcgDemographicID.LabelText = "Demographic category:";
            this.lcgDemographicID.LabelWidth = 121;
            this.lcgDemographicID.Location = new System.Drawing.Point(10, 67);
            this.lcgDemographicID.Name = "lcgDemographicID";
            this.lcgDemographicID.Size = new System.Drawing.Size(252, 37);
            this.lcgDemographicID.TabIndex = 30;
            this.lcgDemographicID.Tag = "ltgDemographicDesc";
            this.lcgDemographicID.ViewEnabled = false;
            this.lcgDemographicID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgDemographicID_ComboBoxSelectedIndexChanged);
            // 
            // lcgDemographicFactorID
            // 
            this.lcgDemographicFactorID.AddBlankRow = true;
            this.lcgDemographicFactorID.ComboBoxCausesValidation = true;
            this.lcgDemographicFactorID.ComboBoxDataSource = null;
            this.lcgDemographicFactorID.ComboBoxDescriptionMember = "";
            this.lcgDemographicFactorID.ComboBoxDisplayMember = "";
            this.lcgDemographicFactorID.ComboBoxEnabled = true;
            this.lcgDemographicFactorID.ComboBoxItemHeight = 13;
            this.lcgDemographicFactorID.ComboBoxMaxDropDownItems = 8;
            this.lcgDemographicFactorID.ComboBoxMaxLength = 0;
            this.lcgDemographicFactorID.ComboBoxSelectedIndex = -1;
            this.lcgDemographicFactorID.ComboBoxSelectedItem = null;
            this.lcgDemographicFactorID.ComboBoxSelectedText = "";
            this.lcgDemographicFactorID.ComboBoxSelectedValue = null;
            this.lcgDemographicFactorID.ComboBoxShowDescription = false;
            this.lcgDemographicFactorID.ComboBoxSorted = false;
            this.lcgDemographicFactorID.ComboBoxTabIndex = 2;
            this.lcgDemographicFactorID.ComboBoxText = "";
            this.lcgDemographicFactorID.ComboBoxValueMember = "";
            this.lcgDemographicFactorID.ComboBoxWidth = 252;
            this.lcgDemographicFactorID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgDemographicFactorID.IsMandatory = true;
            this.lcgDemographicFactorID.IsRequired = true;
            this.lcgDemographicFactorID.LabelTabIndex = 0;
            this.lcgDemographicFactorID.LabelText = "Demographic factor:";
            this.lcgDemographicFactorID.LabelWidth = 106;
            this.lcgDemographicFactorID.Location = new System.Drawing.Point(10, 114);
            this.lcgDemographicFactorID.Name = "lcgDemographicFactorID";
            this.lcgDemographicFactorID.Size = new System.Drawing.Size(252, 37);
            this.lcgDemographicFactorID.TabIndex = 40;
            this.lcgDemographicFactorID.Tag = "lcgDemographicFactor";
            this.lcgDemographicFactorID.ViewEnabled = false;
            // 
            // EditRateDemographic
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 219);
            this.Controls.Add(this.grpDemographicDetails);
            this.Name = "EditRateDemographic";
            this.Text = "Edit Rate Demographic";
            this.Controls.SetChildIndex(this.grpDemographicDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpDemographicDetails.ResumeLayout(false);
            this.lcgDemographicID.ResumeLayout(false);
            this.lcgDemographicFactorID.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDemographicDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDemographicTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDemographicID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDemographicFactorID;
        private System.ComponentModel.IContainer components;
    }
}
