namespace NORDABEX.UMS.Client.Forms.Company
{
  partial class MassChangeOfRateCodeForService
  {

    private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceDetails;
    private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRateCodeDetails;
    private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgService;
    private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgOldRateCode;
    private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
    private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgNewRateCode;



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
      components = new System.ComponentModel.Container();
      this.grpServiceDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
      this.lcgOldRateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.lcgService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.grpRateCodeDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
      this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
      this.lcgNewRateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();

      this.grpServiceDetails.SuspendLayout();
      this.grpRateCodeDetails.SuspendLayout();
      this.SuspendLayout();

      //
      // grpLimitDetails
      // 
      this.grpLimitDetails.Name = "grpLimitDetails";

      // 
      // lcgLimitOptions
      // 
      this.lcgLimitOptions.Name = "lcgLimitOptions";
      
      // 
      // grpSearchLocationCustomer
      // 
      this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
      // 
      // ltgLocation
      // 
      this.ltgLocation.Name = "ltgLocation";
      this.ltgLocation.Tag = "ltgLocation";
      // 
      // ltgCustomer
      // 
      this.ltgCustomer.Location = new System.Drawing.Point(10, 66);
      this.ltgCustomer.Name = "ltgCustomer";
      this.ltgCustomer.Tag = "ltgCustomer";

      // 
      // btnSearchLocation
      // 
      this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
      this.btnSearchLocation.Name = "btnSearchLocation";

      // 
      // btnSearchCustomer
      // 
      this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
      this.btnSearchCustomer.Name = "btnSearchCustomer";
      
      // 
      // grpCodeFilters
      // 
      this.grpCodeFilters.Name = "grpCodeFilters";
      
      // 
      // lstCodeFilters
      // 
      this.lstCodeFilters.Name = "lstCodeFilters";

      // 
      // grpSearchRoutes
      // 
      this.grpSearchRoutes.Name = "grpSearchRoutes";
      // 
      // lstSearchRoutes
      // 
      this.lstSearchRoutes.Name = "lstSearchRoutes";
      
      // 
      // grpSearchCycles
      // 
      this.grpSearchCycles.Name = "grpSearchCycles";
      // 
      // lstSearchCycles
      // 
      this.lstSearchCycles.Name = "lstSearchCycles";
      // 
      // btnSelectCycles
      // 
      this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
      this.btnSelectCycles.Name = "btnSelectCycles";
  
      // 
      // grpSearchBillGroup
      // 
      this.grpSearchBillGroup.Name = "grpSearchBillGroup";
      // 
      // btnSearchBillGroup
      // 
      this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
      this.btnSearchBillGroup.Name = "btnSearchBillGroup";
      // 
      // ltgBillGroup
      // 
      this.ltgBillGroup.Name = "ltgBillGroup";
      this.ltgBillGroup.Tag = "ltgBillGroup";      

      // 
      // grpCompany
      // 
      this.grpCompany.Name = "grpCompany";
      // 
      // btnSelectRoutes
      // 
      this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
      this.btnSelectRoutes.Name = "btnSelectRoutes";
   
      // 
      // pbrProcess
      // 
      this.pbrProcess.Name = "pbrProcess";
      this.pbrProcess.TabIndex = 600;

      // 
      // ocgOKCancel
      // 
      this.ocgOKCancel.Name = "ocgOKCancel";      

      // 
      // btnClose
      // 
      this.btnClose.BackColor = System.Drawing.Color.Blue;
      this.btnClose.Location = new System.Drawing.Point(586, 428);
      this.btnClose.Name = "btnClose";
      this.btnClose.TabIndex = 500;

      // 
      // grpServiceDetails
      // 
      this.grpServiceDetails.Controls.Add(this.lcgOldRateCode);
      this.grpServiceDetails.Controls.Add(this.lcgService);
      this.grpServiceDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpServiceDetails.Location = new System.Drawing.Point(368, 10);
      this.grpServiceDetails.Name = "grpServiceDetails";
      this.grpServiceDetails.Size = new System.Drawing.Size(298, 114);
      this.grpServiceDetails.TabIndex = 200;
      this.grpServiceDetails.TabStop = false;
      this.grpServiceDetails.Tag = "grpServiceDetails";
      this.grpServiceDetails.Text = "Service details";
      // 
      // lcgOldRateCode
      // 
      this.lcgOldRateCode.AddBlankRow = false;
      this.lcgOldRateCode.ComboBoxCausesValidation = true;
      this.lcgOldRateCode.ComboBoxDataSource = null;
      this.lcgOldRateCode.ComboBoxDisplayMember = "";
      this.lcgOldRateCode.ComboBoxEnabled = true;
      this.lcgOldRateCode.ComboBoxItemHeight = 13;
      this.lcgOldRateCode.ComboBoxMaxDropDownItems = 8;
      this.lcgOldRateCode.ComboBoxMaxLength = 0;
      this.lcgOldRateCode.ComboBoxSelectedIndex = -1;
      this.lcgOldRateCode.ComboBoxSelectedItem = null;
      this.lcgOldRateCode.ComboBoxSelectedText = "";
      this.lcgOldRateCode.ComboBoxSelectedValue = null;
      this.lcgOldRateCode.ComboBoxSorted = false;
      this.lcgOldRateCode.ComboBoxTabIndex = 1;
      this.lcgOldRateCode.ComboBoxText = "";
      this.lcgOldRateCode.ComboBoxValueMember = "";
      this.lcgOldRateCode.ComboBoxWidth = 278;
      this.lcgOldRateCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lcgOldRateCode.IsMandatory = true;
      this.lcgOldRateCode.IsRequired = false;
      this.lcgOldRateCode.LabelTabIndex = 0;
      this.lcgOldRateCode.LabelText = "Old rate code:";
      this.lcgOldRateCode.LabelWidth = 73;
      this.lcgOldRateCode.Location = new System.Drawing.Point(10, 67);
      this.lcgOldRateCode.Name = "lcgOldRateCode";
      this.lcgOldRateCode.Size = new System.Drawing.Size(278, 37);
      this.lcgOldRateCode.TabIndex = 220;
      this.lcgOldRateCode.Tag = "lcgOldRateCode";
      this.lcgOldRateCode.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgOldRateCode_ComboBoxSelectedIndexChanged);
      // 
      // lcgService
      // 
      this.lcgService.AddBlankRow = false;
      this.lcgService.ComboBoxCausesValidation = true;
      this.lcgService.ComboBoxDataSource = null;
      this.lcgService.ComboBoxDisplayMember = "";
      this.lcgService.ComboBoxEnabled = true;
      this.lcgService.ComboBoxItemHeight = 13;
      this.lcgService.ComboBoxMaxDropDownItems = 8;
      this.lcgService.ComboBoxMaxLength = 0;
      this.lcgService.ComboBoxSelectedIndex = -1;
      this.lcgService.ComboBoxSelectedItem = null;
      this.lcgService.ComboBoxSelectedText = "";
      this.lcgService.ComboBoxSelectedValue = null;
      this.lcgService.ComboBoxSorted = false;
      this.lcgService.ComboBoxTabIndex = 1;
      this.lcgService.ComboBoxText = "";
      this.lcgService.ComboBoxValueMember = "";
      this.lcgService.ComboBoxWidth = 278;
      this.lcgService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lcgService.IsMandatory = true;
      this.lcgService.IsRequired = false;
      this.lcgService.LabelTabIndex = 0;
      this.lcgService.LabelText = "Service:";
      this.lcgService.LabelWidth = 43;
      this.lcgService.Location = new System.Drawing.Point(10, 20);
      this.lcgService.Name = "lcgService";
      this.lcgService.Size = new System.Drawing.Size(278, 37);
      this.lcgService.TabIndex = 210;
      this.lcgService.Tag = "lcgService";
      this.lcgService.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgService_ComboBoxSelectedIndexChanged);
      // 
      // grpRateCodeDetails
      // 
      this.grpRateCodeDetails.Controls.Add(this.btnProcess);
      this.grpRateCodeDetails.Controls.Add(this.lcgNewRateCode);
      this.grpRateCodeDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpRateCodeDetails.Location = new System.Drawing.Point(368, 134);
      this.grpRateCodeDetails.Name = "grpRateCodeDetails";
      this.grpRateCodeDetails.Size = new System.Drawing.Size(298, 100);
      this.grpRateCodeDetails.TabIndex = 230;
      this.grpRateCodeDetails.TabStop = false;
      this.grpRateCodeDetails.Tag = "grpRateCodeDetails";
      this.grpRateCodeDetails.Text = "Rate code details";
      // 
      // btnProcess
      // 
      this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnProcess.Image = null;
      this.btnProcess.Location = new System.Drawing.Point(112, 67);
      this.btnProcess.Name = "btnProcess";
      this.btnProcess.Size = new System.Drawing.Size(75, 23);
      this.btnProcess.TabIndex = 250;
      this.btnProcess.Tag = "btnProcess";
      this.btnProcess.Text = "Process";
      // 
      // lcgNewRateCode
      // 
      this.lcgNewRateCode.AddBlankRow = false;
      this.lcgNewRateCode.ComboBoxCausesValidation = true;
      this.lcgNewRateCode.ComboBoxDataSource = null;
      this.lcgNewRateCode.ComboBoxDisplayMember = "";
      this.lcgNewRateCode.ComboBoxEnabled = true;
      this.lcgNewRateCode.ComboBoxItemHeight = 13;
      this.lcgNewRateCode.ComboBoxMaxDropDownItems = 8;
      this.lcgNewRateCode.ComboBoxMaxLength = 0;
      this.lcgNewRateCode.ComboBoxSelectedIndex = -1;
      this.lcgNewRateCode.ComboBoxSelectedItem = null;
      this.lcgNewRateCode.ComboBoxSelectedText = "";
      this.lcgNewRateCode.ComboBoxSelectedValue = null;
      this.lcgNewRateCode.ComboBoxSorted = false;
      this.lcgNewRateCode.ComboBoxTabIndex = 1;
      this.lcgNewRateCode.ComboBoxText = "";
      this.lcgNewRateCode.ComboBoxValueMember = "";
      this.lcgNewRateCode.ComboBoxWidth = 278;
      this.lcgNewRateCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lcgNewRateCode.IsMandatory = true;
      this.lcgNewRateCode.IsRequired = false;
      this.lcgNewRateCode.LabelTabIndex = 0;
      this.lcgNewRateCode.LabelText = "New rate code:";
      this.lcgNewRateCode.LabelWidth = 78;
      this.lcgNewRateCode.Location = new System.Drawing.Point(10, 20);
      this.lcgNewRateCode.Name = "lcgNewRateCode";
      this.lcgNewRateCode.Size = new System.Drawing.Size(278, 37);
      this.lcgNewRateCode.TabIndex = 240;
      this.lcgNewRateCode.Tag = "lcgNewRateCode";
      // 
      // MassChangeOfRateCodeForService
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(687, 458);
      this.Controls.Add(this.grpRateCodeDetails);
      this.Controls.Add(this.grpServiceDetails);
      this.Name = "MassChangeOfRateCodeForService";
      this.ProcessButton = this.btnProcess;
      this.Tag = "MassChangeOfRateCodeForService";
      this.Text = "Mass Change Of Rate Codes For Service";

      this.Controls.SetChildIndex(this.btnClose, 0);
      this.Controls.SetChildIndex(this.grpCodeFilters, 0);
      this.Controls.SetChildIndex(this.grpServiceDetails, 0);
      this.Controls.SetChildIndex(this.grpRateCodeDetails, 0);      
      this.Controls.SetChildIndex(this.pbrProcess, 0);
      this.Controls.SetChildIndex(this.grpLimitDetails, 0);

      this.grpServiceDetails.ResumeLayout(false);
      this.grpRateCodeDetails.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
