namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
  partial class EditTestingCompany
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
      this.tabCompanyDetails = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
      this.tpgTestingCompanyDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
      this.grpCompanyDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.btnBrowseAddress = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
      this.ltgAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
      this.ltgTestingCompany = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.tpgCertificateDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
      this.grpCertificateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.grdTestingCertificate = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
      this.tabCompanyDetails.SuspendLayout();
      this.tpgTestingCompanyDetails.SuspendLayout();
      this.grpCompanyDetails.SuspendLayout();
      this.tpgCertificateDetails.SuspendLayout();
      this.grpCertificateDetails.SuspendLayout();
      this.SuspendLayout();
      // 
      // ocgOKCancel
      // 
      this.ocgOKCancel.Location = new System.Drawing.Point(413, 382);
      this.ocgOKCancel.Name = "ocgOKCancel";
      this.ocgOKCancel.TabIndex = 50;
      // 
      // tabCompanyDetails
      // 
      this.tabCompanyDetails.Controls.Add(this.tpgTestingCompanyDetails);
      this.tabCompanyDetails.Controls.Add(this.tpgCertificateDetails);
      this.tabCompanyDetails.Location = new System.Drawing.Point(10, 10);
      this.tabCompanyDetails.Name = "tabCompanyDetails";
      this.tabCompanyDetails.SelectedIndex = 0;
      this.tabCompanyDetails.Size = new System.Drawing.Size(558, 358);
      this.tabCompanyDetails.TabIndex = 0;
      // 
      // tpgTestingCompanyDetails
      // 
      this.tpgTestingCompanyDetails.Controls.Add(this.grpCompanyDetails);
      this.tpgTestingCompanyDetails.Location = new System.Drawing.Point(4, 22);
      this.tpgTestingCompanyDetails.Name = "tpgTestingCompanyDetails";
      this.tpgTestingCompanyDetails.Size = new System.Drawing.Size(550, 332);
      this.tpgTestingCompanyDetails.TabIndex = 0;
      this.tpgTestingCompanyDetails.Tag = "tpgTestingCompany";
      this.tpgTestingCompanyDetails.Text = "TestingCompany";
      // 
      // grpCompanyDetails
      // 
      this.grpCompanyDetails.Controls.Add(this.btnBrowseAddress);
      this.grpCompanyDetails.Controls.Add(this.ltgAddress);
      this.grpCompanyDetails.Controls.Add(this.chkIsActive);
      this.grpCompanyDetails.Controls.Add(this.ltgTestingCompany);
      this.grpCompanyDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpCompanyDetails.Location = new System.Drawing.Point(10, 20);
      this.grpCompanyDetails.Name = "grpCompanyDetails";
      this.grpCompanyDetails.Size = new System.Drawing.Size(530, 238);
      this.grpCompanyDetails.TabIndex = 0;
      this.grpCompanyDetails.TabStop = false;
      this.grpCompanyDetails.Tag = "grpCompanyDetails";
      this.grpCompanyDetails.Text = "Company details";
      // 
      // btnBrowseAddress
      // 
      this.btnBrowseAddress.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnBrowseAddress.Image = null;
      this.btnBrowseAddress.Location = new System.Drawing.Point(258, 120);
      this.btnBrowseAddress.Name = "btnBrowseAddress";
      this.btnBrowseAddress.Size = new System.Drawing.Size(20, 20);
      this.btnBrowseAddress.TabIndex = 40;
      this.btnBrowseAddress.Tag = "btnLookUp";
      this.btnBrowseAddress.Text = "...";
      this.btnBrowseAddress.Click += new System.EventHandler(this.btnBrowseAddress_Click);
      // 
      // ltgAddress
      // 
      this.ltgAddress.Expression = "";
      this.ltgAddress.IsMandatory = true;
      this.ltgAddress.IsRequired = false;
      this.ltgAddress.LabelTabIndex = 0;
      this.ltgAddress.LabelText = "Address";
      this.ltgAddress.LabelWidth = 42;
      this.ltgAddress.Length = 0;
      this.ltgAddress.Location = new System.Drawing.Point(10, 104);
      this.ltgAddress.Name = "ltgAddress";
      this.ltgAddress.Size = new System.Drawing.Size(238, 122);
      this.ltgAddress.TabIndex = 30;
      this.ltgAddress.Tag = "ltgAddress";
      this.ltgAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgAddress.TextBoxCausesValidation = true;
      this.ltgAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgAddress.TextBoxEnabled = true;
      this.ltgAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgAddress.TextBoxHeight = 106;
      this.ltgAddress.TextBoxMaxLength = 32767;
      this.ltgAddress.TextBoxMultiline = true;
      this.ltgAddress.TextBoxPasswordChar = '\0';
      this.ltgAddress.TextBoxReadOnly = true;
      this.ltgAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
      this.ltgAddress.TextBoxTabIndex = 2;
      this.ltgAddress.TextBoxText = "";
      this.ltgAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ltgAddress.TextBoxWidth = 238;
      this.ltgAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
      this.ltgAddress.ViewEnabled = false;
      // 
      // chkIsActive
      // 
      this.chkIsActive.Checked = true;
      this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkIsActive.Location = new System.Drawing.Point(10, 80);
      this.chkIsActive.Name = "chkIsActive";
      this.chkIsActive.Size = new System.Drawing.Size(104, 15);
      this.chkIsActive.TabIndex = 20;
      this.chkIsActive.Tag = "chkIsActive";
      this.chkIsActive.Text = "Active";
      // 
      // ltgTestingCompany
      // 
      this.ltgTestingCompany.Expression = "";
      this.ltgTestingCompany.IsMandatory = true;
      this.ltgTestingCompany.IsRequired = false;
      this.ltgTestingCompany.LabelTabIndex = 0;
      this.ltgTestingCompany.LabelText = "Company name:";
      this.ltgTestingCompany.LabelWidth = 84;
      this.ltgTestingCompany.Length = 0;
      this.ltgTestingCompany.Location = new System.Drawing.Point(10, 30);
      this.ltgTestingCompany.Name = "ltgTestingCompany";
      this.ltgTestingCompany.Size = new System.Drawing.Size(400, 36);
      this.ltgTestingCompany.TabIndex = 10;
      this.ltgTestingCompany.Tag = "ltgCompany";
      this.ltgTestingCompany.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgTestingCompany.TextBoxCausesValidation = true;
      this.ltgTestingCompany.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgTestingCompany.TextBoxEnabled = true;
      this.ltgTestingCompany.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgTestingCompany.TextBoxHeight = 20;
      this.ltgTestingCompany.TextBoxMaxLength = 50;
      this.ltgTestingCompany.TextBoxMultiline = false;
      this.ltgTestingCompany.TextBoxPasswordChar = '\0';
      this.ltgTestingCompany.TextBoxReadOnly = false;
      this.ltgTestingCompany.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
      this.ltgTestingCompany.TextBoxTabIndex = 2;
      this.ltgTestingCompany.TextBoxText = "";
      this.ltgTestingCompany.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ltgTestingCompany.TextBoxWidth = 400;
      this.ltgTestingCompany.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
      this.ltgTestingCompany.ViewEnabled = false;
      // 
      // tpgCertificateDetails
      // 
      this.tpgCertificateDetails.Controls.Add(this.grpCertificateDetails);
      this.tpgCertificateDetails.Location = new System.Drawing.Point(4, 22);
      this.tpgCertificateDetails.Name = "tpgCertificateDetails";
      this.tpgCertificateDetails.Size = new System.Drawing.Size(550, 332);
      this.tpgCertificateDetails.TabIndex = 1;
      this.tpgCertificateDetails.Text = "CertificateDetails";
      // 
      // grpCertificateDetails
      // 
      this.grpCertificateDetails.Controls.Add(this.grdTestingCertificate);
      this.grpCertificateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpCertificateDetails.Location = new System.Drawing.Point(10, 20);
      this.grpCertificateDetails.Name = "grpCertificateDetails";
      this.grpCertificateDetails.Size = new System.Drawing.Size(530, 302);
      this.grpCertificateDetails.TabIndex = 0;
      this.grpCertificateDetails.TabStop = false;
      this.grpCertificateDetails.Tag = "grpCertificateDetails";
      this.grpCertificateDetails.Text = "Certificate details";
      // 
      // grdTestingCertificate
      // 
      this.grdTestingCertificate.AddBtnTag = "NordabexAddBtn";
      this.grdTestingCertificate.AddBtnText = "Add...";
      this.grdTestingCertificate.AddBtnVisible = true;
      this.grdTestingCertificate.DataMember = "";
      this.grdTestingCertificate.DataSource = null;
      this.grdTestingCertificate.DeleteBtnTag = "NordabexDeleteBtn";
      this.grdTestingCertificate.DeleteBtnText = "Delete";
      this.grdTestingCertificate.DeleteBtnVisible = true;
      this.grdTestingCertificate.DeleteTitleID = 21;
      this.grdTestingCertificate.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
      this.grdTestingCertificate.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
      this.grdTestingCertificate.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
      this.grdTestingCertificate.EditBtnTag = "NordabexEditBtn";
      this.grdTestingCertificate.EditBtnText = "Edit...";
      this.grdTestingCertificate.EditBtnVisible = true;
      this.grdTestingCertificate.EnableAddBtn = true;
      this.grdTestingCertificate.EnableDeleteBtn = true;
      this.grdTestingCertificate.EnableEditBtn = true;
      this.grdTestingCertificate.FlatMode = false;
      this.grdTestingCertificate.FormId = 0;
      this.grdTestingCertificate.GridSize = new System.Drawing.Size(510, 239);
      this.grdTestingCertificate.HeaderTextID = 0;
      this.grdTestingCertificate.Location = new System.Drawing.Point(10, 20);
      this.grdTestingCertificate.MessageID = 132;
      this.grdTestingCertificate.Name = "grdTestingCertificate";
      this.grdTestingCertificate.Position = -1;
      this.grdTestingCertificate.PrimaryKey = "TestingCertID";
      this.grdTestingCertificate.ReadOnly = true;
      this.grdTestingCertificate.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleCell;
      this.grdTestingCertificate.Size = new System.Drawing.Size(510, 273);
      this.grdTestingCertificate.TabIndex = 0;
      this.grdTestingCertificate.TableName = "TestingCertification";
      this.grdTestingCertificate.TriBtnLocation = new System.Drawing.Point(274, 246);
      this.grdTestingCertificate.WillNotifyStateChange = false;
      this.grdTestingCertificate.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdTestingCertificate_EditClick);
      this.grdTestingCertificate.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdTestingCertificate_AddClick);
      this.grdTestingCertificate.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdTestingCertificate_DeleteClick);
      // 
      // EditTestingCompany
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(578, 412);
      this.Controls.Add(this.tabCompanyDetails);
      this.Name = "EditTestingCompany";
      this.Text = "Edit Testing Company";
      this.Controls.SetChildIndex(this.tabCompanyDetails, 0);
      this.Controls.SetChildIndex(this.ocgOKCancel, 0);
      this.tabCompanyDetails.ResumeLayout(false);
      this.tpgTestingCompanyDetails.ResumeLayout(false);
      this.grpCompanyDetails.ResumeLayout(false);
      this.tpgCertificateDetails.ResumeLayout(false);
      this.grpCertificateDetails.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCertificateDetails;
    NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTestingCompany;
    NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
    NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAddress;
    NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnBrowseAddress;
    NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCertificateDetails;
    NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdTestingCertificate;
    NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabCompanyDetails;
    NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgTestingCompanyDetails;
    NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCompanyDetails;
  }
}
