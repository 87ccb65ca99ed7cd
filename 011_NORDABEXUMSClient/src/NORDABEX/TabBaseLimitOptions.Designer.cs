namespace NORDABEX
{
    partial class TabBaseLimitOptions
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
            this.nordabexTabControl1 = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tabPage1 = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage();
            this.grpCodeFilters = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.tbgAddDDA = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn();
            this.lstCodeFilters = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpLimitDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpCompany = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSearchBillGroup = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearchBillGroup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgBillGroup = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpSearchCycles = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstSearchCycles = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.btnSelectCycles = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSearchRoutes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstSearchRoutes = new NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.btnSearchRoutes = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSearchLocationCustomer = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearchCustomer = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSearchLocation = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgCustomer = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocation = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgLimitOptions = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.SuspendLayout();
            // 
            // nordabexTabControl1
            // 
            this.nordabexTabControl1.Controls.Add(this.tabPage1);
            this.nordabexTabControl1.Location = new System.Drawing.Point(10, 10);
            this.nordabexTabControl1.Name = "nordabexTabControl1";
            this.nordabexTabControl1.SelectedIndex = 0;
            this.nordabexTabControl1.Size = new System.Drawing.Size(376, 459);
            this.nordabexTabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpCodeFilters);
            this.tabPage1.Controls.Add(this.grpLimitDetails);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(368, 433);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Limit Options";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Controls.Add(this.tbgAddDDA);
            this.grpCodeFilters.Controls.Add(this.lstCodeFilters);
            this.grpCodeFilters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCodeFilters.Location = new System.Drawing.Point(10, 265);
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Size = new System.Drawing.Size(348, 158);
            this.grpCodeFilters.TabIndex = 170;
            this.grpCodeFilters.TabStop = false;
            this.grpCodeFilters.Text = "Code filters";
            // 
            // tbgAddDDA
            // 
            this.tbgAddDDA.AddBtnCausesValidation = true;
            this.tbgAddDDA.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddDDA.AddBtnEnabled = true;
            this.tbgAddDDA.AddBtnText = "Add...";
            this.tbgAddDDA.DeleteBtnCausesValidation = true;
            this.tbgAddDDA.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddDDA.DeleteBtnEnabled = true;
            this.tbgAddDDA.DeleteBtnText = "Delete All";
            this.tbgAddDDA.EditBtnCausesValidation = true;
            this.tbgAddDDA.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddDDA.EditBtnEnabled = true;
            this.tbgAddDDA.EditBtnText = "Delete";
            this.tbgAddDDA.IsAddPermissionApplicable = true;
            this.tbgAddDDA.IsDeletePermissionApplicable = true;
            this.tbgAddDDA.IsEditPermissionApplicable = true;
            this.tbgAddDDA.Location = new System.Drawing.Point(53, 125);
            this.tbgAddDDA.Name = "tbgAddDDA";
            this.tbgAddDDA.Size = new System.Drawing.Size(235, 23);
            this.tbgAddDDA.TabIndex = 190;
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Items.AddRange(new object[] {
            "Location : User Code 1",
            "Revenue Class : REV1",
            "Service : Gas",
            "Service Rate Code : GAS1",
            "Location : User Code 2"});
            this.lstCodeFilters.Location = new System.Drawing.Point(10, 20);
            this.lstCodeFilters.Name = "lstCodeFilters";
            this.lstCodeFilters.ScrollAlwaysVisible = true;
            this.lstCodeFilters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCodeFilters.Size = new System.Drawing.Size(278, 95);
            this.lstCodeFilters.TabIndex = 180;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Controls.Add(this.grpCompany);
            this.grpLimitDetails.Controls.Add(this.grpSearchBillGroup);
            this.grpLimitDetails.Controls.Add(this.grpSearchCycles);
            this.grpLimitDetails.Controls.Add(this.grpSearchRoutes);
            this.grpLimitDetails.Controls.Add(this.grpSearchLocationCustomer);
            this.grpLimitDetails.Controls.Add(this.lcgLimitOptions);
            this.grpLimitDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLimitDetails.Location = new System.Drawing.Point(10, 20);
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.grpLimitDetails.Size = new System.Drawing.Size(348, 235);
            this.grpLimitDetails.TabIndex = 1;
            this.grpLimitDetails.TabStop = false;
            this.grpLimitDetails.Text = "Limit details";
            // 
            // grpCompany
            // 
            this.grpCompany.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCompany.Location = new System.Drawing.Point(10, 67);
            this.grpCompany.Name = "grpCompany";
            this.grpCompany.Size = new System.Drawing.Size(328, 158);
            this.grpCompany.TabIndex = 160;
            this.grpCompany.TabStop = false;
            this.grpCompany.Visible = false;
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Controls.Add(this.btnSearchBillGroup);
            this.grpSearchBillGroup.Controls.Add(this.ltgBillGroup);
            this.grpSearchBillGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchBillGroup.Location = new System.Drawing.Point(10, 67);
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            this.grpSearchBillGroup.Size = new System.Drawing.Size(328, 158);
            this.grpSearchBillGroup.TabIndex = 130;
            this.grpSearchBillGroup.TabStop = false;
            this.grpSearchBillGroup.Text = "Search bill group";
            this.grpSearchBillGroup.Visible = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearchBillGroup.Image = null;
            this.btnSearchBillGroup.Location = new System.Drawing.Point(298, 36);
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            this.btnSearchBillGroup.Size = new System.Drawing.Size(20, 20);
            this.btnSearchBillGroup.TabIndex = 150;
            this.btnSearchBillGroup.Text = "...";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.IsMandatory = false;
            this.ltgBillGroup.IsRequired = false;
            this.ltgBillGroup.LabelTabIndex = 0;
            this.ltgBillGroup.LabelText = "Bill group:";
            this.ltgBillGroup.LabelWidth = 54;
            this.ltgBillGroup.Location = new System.Drawing.Point(10, 20);
            this.ltgBillGroup.Name = "ltgBillGroup";
            this.ltgBillGroup.Size = new System.Drawing.Size(278, 36);
            this.ltgBillGroup.TabIndex = 140;
            this.ltgBillGroup.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillGroup.TextBoxCausesValidation = true;
            this.ltgBillGroup.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillGroup.TextBoxEnabled = true;
            this.ltgBillGroup.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillGroup.TextBoxHeight = 20;
            this.ltgBillGroup.TextBoxMaxLength = 32767;
            this.ltgBillGroup.TextBoxMultiline = false;
            this.ltgBillGroup.TextBoxPasswordChar = '\0';
            this.ltgBillGroup.TextBoxReadOnly = false;
            this.ltgBillGroup.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillGroup.TextBoxTabIndex = 1;
            this.ltgBillGroup.TextBoxText = "";
            this.ltgBillGroup.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgBillGroup.TextBoxWidth = 278;
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Controls.Add(this.lstSearchCycles);
            this.grpSearchCycles.Controls.Add(this.btnSelectCycles);
            this.grpSearchCycles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchCycles.Location = new System.Drawing.Point(10, 67);
            this.grpSearchCycles.Name = "grpSearchCycles";
            this.grpSearchCycles.Size = new System.Drawing.Size(328, 158);
            this.grpSearchCycles.TabIndex = 100;
            this.grpSearchCycles.TabStop = false;
            this.grpSearchCycles.Text = "Search cycles";
            this.grpSearchCycles.Visible = false;
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Items.AddRange(new object[] {
            "Cycle 5",
            "Cycle 8"});
            this.lstSearchCycles.Location = new System.Drawing.Point(10, 53);
            this.lstSearchCycles.Name = "lstSearchCycles";
            this.lstSearchCycles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSearchCycles.Size = new System.Drawing.Size(278, 95);
            this.lstSearchCycles.TabIndex = 120;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectCycles.Image = null;
            this.btnSelectCycles.Location = new System.Drawing.Point(10, 20);
            this.btnSelectCycles.Name = "btnSelectCycles";
            this.btnSelectCycles.Size = new System.Drawing.Size(90, 23);
            this.btnSelectCycles.TabIndex = 110;
            this.btnSelectCycles.Text = "Select Cycles...";
            this.btnSelectCycles.Click += new System.EventHandler(this.btnSelectCycles_Click);
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Controls.Add(this.lstSearchRoutes);
            this.grpSearchRoutes.Controls.Add(this.btnSearchRoutes);
            this.grpSearchRoutes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchRoutes.Location = new System.Drawing.Point(10, 67);
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            this.grpSearchRoutes.Size = new System.Drawing.Size(328, 158);
            this.grpSearchRoutes.TabIndex = 70;
            this.grpSearchRoutes.TabStop = false;
            this.grpSearchRoutes.Text = "Search routes";
            this.grpSearchRoutes.Visible = false;
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Items.AddRange(new object[] {
            "Route 1",
            "Route 4"});
            this.lstSearchRoutes.Location = new System.Drawing.Point(10, 53);
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            this.lstSearchRoutes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSearchRoutes.Size = new System.Drawing.Size(278, 95);
            this.lstSearchRoutes.TabIndex = 90;
            // 
            // btnSearchRoutes
            // 
            this.btnSearchRoutes.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearchRoutes.Image = null;
            this.btnSearchRoutes.Location = new System.Drawing.Point(10, 20);
            this.btnSearchRoutes.Name = "btnSearchRoutes";
            this.btnSearchRoutes.Size = new System.Drawing.Size(90, 23);
            this.btnSearchRoutes.TabIndex = 80;
            this.btnSearchRoutes.Text = "Select Routes...";
            this.btnSearchRoutes.Click += new System.EventHandler(this.btnSearchRoutes_Click);
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Controls.Add(this.btnSearchCustomer);
            this.grpSearchLocationCustomer.Controls.Add(this.btnSearchLocation);
            this.grpSearchLocationCustomer.Controls.Add(this.ltgCustomer);
            this.grpSearchLocationCustomer.Controls.Add(this.ltgLocation);
            this.grpSearchLocationCustomer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchLocationCustomer.Location = new System.Drawing.Point(10, 67);
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            this.grpSearchLocationCustomer.Size = new System.Drawing.Size(328, 158);
            this.grpSearchLocationCustomer.TabIndex = 20;
            this.grpSearchLocationCustomer.TabStop = false;
            this.grpSearchLocationCustomer.Text = "Search location / customer";
            this.grpSearchLocationCustomer.Visible = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearchCustomer.Image = null;
            this.btnSearchCustomer.Location = new System.Drawing.Point(298, 82);
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            this.btnSearchCustomer.Size = new System.Drawing.Size(20, 20);
            this.btnSearchCustomer.TabIndex = 60;
            this.btnSearchCustomer.Text = "...";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearchLocation.Image = null;
            this.btnSearchLocation.Location = new System.Drawing.Point(298, 36);
            this.btnSearchLocation.Name = "btnSearchLocation";
            this.btnSearchLocation.Size = new System.Drawing.Size(20, 20);
            this.btnSearchLocation.TabIndex = 40;
            this.btnSearchLocation.Text = "...";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.IsMandatory = false;
            this.ltgCustomer.IsRequired = false;
            this.ltgCustomer.LabelTabIndex = 0;
            this.ltgCustomer.LabelText = "Customer:";
            this.ltgCustomer.LabelWidth = 54;
            this.ltgCustomer.Location = new System.Drawing.Point(10, 66);
            this.ltgCustomer.Name = "ltgCustomer";
            this.ltgCustomer.Size = new System.Drawing.Size(278, 36);
            this.ltgCustomer.TabIndex = 50;
            this.ltgCustomer.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgCustomer.TextBoxCausesValidation = true;
            this.ltgCustomer.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgCustomer.TextBoxEnabled = true;
            this.ltgCustomer.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgCustomer.TextBoxHeight = 20;
            this.ltgCustomer.TextBoxMaxLength = 32767;
            this.ltgCustomer.TextBoxMultiline = false;
            this.ltgCustomer.TextBoxPasswordChar = '\0';
            this.ltgCustomer.TextBoxReadOnly = false;
            this.ltgCustomer.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgCustomer.TextBoxTabIndex = 1;
            this.ltgCustomer.TextBoxText = "";
            this.ltgCustomer.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgCustomer.TextBoxWidth = 278;
            // 
            // ltgLocation
            // 
            this.ltgLocation.IsMandatory = false;
            this.ltgLocation.IsRequired = false;
            this.ltgLocation.LabelTabIndex = 0;
            this.ltgLocation.LabelText = "Location:";
            this.ltgLocation.LabelWidth = 48;
            this.ltgLocation.Location = new System.Drawing.Point(10, 20);
            this.ltgLocation.Name = "ltgLocation";
            this.ltgLocation.Size = new System.Drawing.Size(278, 36);
            this.ltgLocation.TabIndex = 30;
            this.ltgLocation.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgLocation.TextBoxCausesValidation = true;
            this.ltgLocation.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgLocation.TextBoxEnabled = true;
            this.ltgLocation.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgLocation.TextBoxHeight = 20;
            this.ltgLocation.TextBoxMaxLength = 32767;
            this.ltgLocation.TextBoxMultiline = false;
            this.ltgLocation.TextBoxPasswordChar = '\0';
            this.ltgLocation.TextBoxReadOnly = false;
            this.ltgLocation.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgLocation.TextBoxTabIndex = 1;
            this.ltgLocation.TextBoxText = "";
            this.ltgLocation.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgLocation.TextBoxWidth = 278;
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.ComboBoxCausesValidation = true;
            this.lcgLimitOptions.ComboBoxDataSource = null;
            this.lcgLimitOptions.ComboBoxDisplayMember = "";
            this.lcgLimitOptions.ComboBoxEnabled = true;
            this.lcgLimitOptions.ComboBoxItemHeight = 13;
            this.lcgLimitOptions.ComboBoxItems.AddRange(new object[] {
            "Company",
            "Location / Customer",
            "Routes",
            "Cycles",
            "Bill Group"});
            this.lcgLimitOptions.ComboBoxMaxDropDownItems = 8;
            this.lcgLimitOptions.ComboBoxMaxLength = 0;
            this.lcgLimitOptions.ComboBoxSelectedIndex = -1;
            this.lcgLimitOptions.ComboBoxSelectedItem = null;
            this.lcgLimitOptions.ComboBoxSelectedText = "";
            this.lcgLimitOptions.ComboBoxSelectedValue = null;
            this.lcgLimitOptions.ComboBoxSorted = false;
            this.lcgLimitOptions.ComboBoxTabIndex = 1;
            this.lcgLimitOptions.ComboBoxText = "";
            this.lcgLimitOptions.ComboBoxValueMember = "";
            this.lcgLimitOptions.ComboBoxWidth = 278;
            this.lcgLimitOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgLimitOptions.IsMandatory = false;
            this.lcgLimitOptions.IsRequired = false;
            this.lcgLimitOptions.LabelTabIndex = 0;
            this.lcgLimitOptions.LabelText = "Limit options:";
            this.lcgLimitOptions.LabelWidth = 70;
            this.lcgLimitOptions.Location = new System.Drawing.Point(10, 20);
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Size = new System.Drawing.Size(278, 37);
            this.lcgLimitOptions.TabIndex = 10;
            this.lcgLimitOptions.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgLimitOptions_CmbBoxSelectedIndexChanged);
            this.lcgLimitOptions.Load += new System.EventHandler(this.lcgLimitOptions_Load);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnCausesValidation = true;
            this.ocgOKCancel.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOKCancel.CancelBtnEnabled = true;
            this.ocgOKCancel.CancelBtnTag = "NordabexCancelBtn";
            this.ocgOKCancel.CancelBtnText = "Cancel";
            this.ocgOKCancel.Location = new System.Drawing.Point(231, 484);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.OKBtnCausesValidation = true;
            this.ocgOKCancel.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgOKCancel.OKBtnEnabled = false;
            this.ocgOKCancel.OKBtnTag = "NordabexOKBtn";
            this.ocgOKCancel.OKBtnText = "OK";
            this.ocgOKCancel.Size = new System.Drawing.Size(155, 23);
            this.ocgOKCancel.TabIndex = 480;
            // 
            // TabBaseLimitOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(396, 514);
            this.Controls.Add(this.nordabexTabControl1);
            this.Controls.Add(this.ocgOKCancel);
            this.Name = "TabBaseLimitOptions";
            this.Text = "Base Limit Options";
            this.Load += new System.EventHandler(this.TabBaseLimitOptions_Load);
            this.nordabexTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected UMS.FWK.UI.TabControl.NordabexTabControl nordabexTabControl1;
        protected UMS.FWK.UI.TabPage.NordabexTabPage tabPage1;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpCodeFilters;
        protected UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtn tbgAddDDA;
        protected UMS.FWK.UI.ListBox.NordabexListBox lstCodeFilters;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpLimitDetails;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpCompany;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchBillGroup;
        protected UMS.FWK.UI.Button.NordabexButtonBase btnSearchBillGroup;
        protected UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBillGroup;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchCycles;
        protected UMS.FWK.UI.ListBox.NordabexListBox lstSearchCycles;
        protected UMS.FWK.UI.Button.NordabexButtonBase btnSelectCycles;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchRoutes;
        protected UMS.FWK.UI.ListBox.NordabexListBox lstSearchRoutes;
        protected UMS.FWK.UI.Button.NordabexButtonBase btnSearchRoutes;
        protected UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchLocationCustomer;
        protected UMS.FWK.UI.Button.NordabexButtonBase btnSearchCustomer;
        protected UMS.FWK.UI.Button.NordabexButtonBase btnSearchLocation;
        protected UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCustomer;
        protected UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocation;
        protected UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLimitOptions;
    }
}
