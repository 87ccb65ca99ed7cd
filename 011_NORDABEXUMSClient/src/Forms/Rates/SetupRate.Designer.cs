namespace NORDABEX.UMS.Client.Forms.Rates
{
    partial class SetupRate
    {
        private System.ComponentModel.IContainer components = null;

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
            this.grpAdvancedFilter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnCloneRate = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.lcgIsActive = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tbgSetupRate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.grdRate = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.lcgRateTypeId = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgServiceId = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.btnClose = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.grpAdvancedFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRate)).BeginInit();
            this.grpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAdvancedFilter
            // 
            this.grpAdvancedFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAdvancedFilter.Controls.Add(this.btnCloneRate);
            this.grpAdvancedFilter.Controls.Add(this.lcgIsActive);
            this.grpAdvancedFilter.Controls.Add(this.tbgSetupRate);
            this.grpAdvancedFilter.Controls.Add(this.grdRate);
            this.grpAdvancedFilter.Controls.Add(this.lcgRateTypeId);
            this.grpAdvancedFilter.Controls.Add(this.lcgServiceId);
            this.grpAdvancedFilter.Location = new System.Drawing.Point(10, 87);
            this.grpAdvancedFilter.Name = "grpAdvancedFilter";
            this.grpAdvancedFilter.Size = new System.Drawing.Size(444, 361);
            this.grpAdvancedFilter.TabIndex = 1;
            this.grpAdvancedFilter.TabStop = false;
            this.grpAdvancedFilter.Tag = "grpAdvancedFilter";
            this.grpAdvancedFilter.Text = "Advanced filter";
            // 
            // btnCloneRate
            // 
            this.btnCloneRate.BackColor = System.Drawing.Color.Transparent;
            this.btnCloneRate.FlatAppearance.BorderSize = 0;
            this.btnCloneRate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCloneRate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCloneRate.Image = global::NORDABEX.UMS.Client.Properties.Resources.sphere_add_24;
            this.btnCloneRate.Location = new System.Drawing.Point(301, 317);
            this.btnCloneRate.Name = "btnCloneRate";
            this.btnCloneRate.ParentElement = null;
            this.btnCloneRate.Size = new System.Drawing.Size(44, 44);
            this.btnCloneRate.TabIndex = 4;
            this.btnCloneRate.Tag = "ttpCloneRate";
            this.btnCloneRate.UseVisualStyleBackColor = true;
            this.btnCloneRate.Click += new System.EventHandler(this.btnCloneRate_Click);
            // 
            // lcgIsActive
            // 
            this.lcgIsActive.ComboBoxCausesValidation = true;
            this.lcgIsActive.ComboBoxDataSource = null;
            this.lcgIsActive.ComboBoxDisplayMember = "";
            this.lcgIsActive.ComboBoxEnabled = true;
            this.lcgIsActive.ComboBoxItemHeight = 13;
            this.lcgIsActive.ComboBoxItems.AddRange(new object[] {
            "All",
            "Active",
            "Inactive"});
            this.lcgIsActive.ComboBoxMaxDropDownItems = 8;
            this.lcgIsActive.ComboBoxMaxLength = 0;
            this.lcgIsActive.ComboBoxSelectedIndex = -1;
            this.lcgIsActive.ComboBoxSelectedItem = null;
            this.lcgIsActive.ComboBoxSelectedText = "";
            this.lcgIsActive.ComboBoxSelectedValue = null;
            this.lcgIsActive.ComboBoxSorted = false;
            this.lcgIsActive.ComboBoxTabIndex = 1;
            this.lcgIsActive.ComboBoxText = "";
            this.lcgIsActive.ComboBoxValueMember = "";
            this.lcgIsActive.ComboBoxWidth = 90;
            this.lcgIsActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgIsActive.IsMandatory = false;
            this.lcgIsActive.IsRequired = false;
            this.lcgIsActive.LabelTabIndex = 0;
            this.lcgIsActive.LabelText = "Rate status:";
            this.lcgIsActive.LabelWidth = 64;
            this.lcgIsActive.Location = new System.Drawing.Point(10, 114);
            this.lcgIsActive.Name = "lcgIsActive";
            this.lcgIsActive.Size = new System.Drawing.Size(90, 37);
            this.lcgIsActive.TabIndex = 2;
            this.lcgIsActive.Tag = "lcgRateStatus";
            this.lcgIsActive.ViewEnabled = false;
            this.lcgIsActive.CmbBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectionChangeCommittedHandler(this.lcgIsActive_CmbBoxSelectionChangeCommitted);
            // 
            // tbgSetupRate
            // 
            this.tbgSetupRate.AddBtnCausesValidation = true;
            this.tbgSetupRate.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgSetupRate.AddBtnEnabled = true;
            this.tbgSetupRate.AddBtnText = "";
            this.tbgSetupRate.AddBtnVisible = true;
            this.tbgSetupRate.DeleteBtnCausesValidation = true;
            this.tbgSetupRate.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgSetupRate.DeleteBtnEnabled = true;
            this.tbgSetupRate.DeleteBtnText = "";
            this.tbgSetupRate.DeleteBtnVisible = true;
            this.tbgSetupRate.DeleteTitleID = 24;
            this.tbgSetupRate.DialogMessage = true;
            this.tbgSetupRate.EditBtnCausesValidation = true;
            this.tbgSetupRate.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgSetupRate.EditBtnEnabled = true;
            this.tbgSetupRate.EditBtnText = "";
            this.tbgSetupRate.EditBtnVisible = true;
            this.tbgSetupRate.IsAddPermissionApplicable = true;
            this.tbgSetupRate.IsDeletePermissionApplicable = true;
            this.tbgSetupRate.IsEditPermissionApplicable = true;
            this.tbgSetupRate.Location = new System.Drawing.Point(199, 328);
            this.tbgSetupRate.Name = "tbgSetupRate";
            this.tbgSetupRate.PrimaryKey = "RateID";
            this.tbgSetupRate.Size = new System.Drawing.Size(235, 23);
            this.tbgSetupRate.TabIndex = 5;
            this.tbgSetupRate.TableName = "Rate";
            this.tbgSetupRate.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.nordabexTriBtnGrp1_AddClicked);
            this.tbgSetupRate.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.nordabexTriBtnGrp1_EditClicked);
            this.tbgSetupRate.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgSetupRate_DeleteClicked);
            // 
            // grdRate
            // 
            this.grdRate.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdRate.CaptionVisible = false;
            this.grdRate.DataMember = "";
            this.grdRate.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdRate.Location = new System.Drawing.Point(10, 161);
            this.grdRate.Name = "grdRate";
            this.grdRate.ParentElement = null;
            this.grdRate.ReadOnly = true;
            this.grdRate.RowHeadersVisible = false;
            this.grdRate.Size = new System.Drawing.Size(424, 157);
            this.grdRate.TabIndex = 3;
            this.grdRate.Tag = "grdRate";
            this.grdRate.DoubleClick += new System.EventHandler(this.grdRate_DoubleClick);
            // 
            // lcgRateTypeId
            // 
            this.lcgRateTypeId.ComboBoxCausesValidation = true;
            this.lcgRateTypeId.ComboBoxDataSource = null;
            this.lcgRateTypeId.ComboBoxDisplayMember = "";
            this.lcgRateTypeId.ComboBoxEnabled = true;
            this.lcgRateTypeId.ComboBoxItemHeight = 13;
            this.lcgRateTypeId.ComboBoxMaxDropDownItems = 8;
            this.lcgRateTypeId.ComboBoxMaxLength = 0;
            this.lcgRateTypeId.ComboBoxSelectedIndex = -1;
            this.lcgRateTypeId.ComboBoxSelectedItem = null;
            this.lcgRateTypeId.ComboBoxSelectedText = "";
            this.lcgRateTypeId.ComboBoxSelectedValue = null;
            this.lcgRateTypeId.ComboBoxSorted = false;
            this.lcgRateTypeId.ComboBoxTabIndex = 1;
            this.lcgRateTypeId.ComboBoxText = "";
            this.lcgRateTypeId.ComboBoxValueMember = "";
            this.lcgRateTypeId.ComboBoxWidth = 278;
            this.lcgRateTypeId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRateTypeId.IsMandatory = false;
            this.lcgRateTypeId.IsRequired = false;
            this.lcgRateTypeId.LabelTabIndex = 0;
            this.lcgRateTypeId.LabelText = "Rate type:";
            this.lcgRateTypeId.LabelWidth = 56;
            this.lcgRateTypeId.Location = new System.Drawing.Point(10, 67);
            this.lcgRateTypeId.Name = "lcgRateTypeId";
            this.lcgRateTypeId.Size = new System.Drawing.Size(278, 37);
            this.lcgRateTypeId.TabIndex = 1;
            this.lcgRateTypeId.Tag = "lcgRateTypeID";
            this.lcgRateTypeId.ViewEnabled = false;
            this.lcgRateTypeId.CmbBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectionChangeCommittedHandler(this.lcgRateTypeId_CmbBoxSelectionChangeCommitted);
            // 
            // lcgServiceId
            // 
            this.lcgServiceId.ComboBoxCausesValidation = true;
            this.lcgServiceId.ComboBoxDataSource = null;
            this.lcgServiceId.ComboBoxDisplayMember = "";
            this.lcgServiceId.ComboBoxEnabled = true;
            this.lcgServiceId.ComboBoxItemHeight = 13;
            this.lcgServiceId.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceId.ComboBoxMaxLength = 0;
            this.lcgServiceId.ComboBoxSelectedIndex = -1;
            this.lcgServiceId.ComboBoxSelectedItem = null;
            this.lcgServiceId.ComboBoxSelectedText = "";
            this.lcgServiceId.ComboBoxSelectedValue = null;
            this.lcgServiceId.ComboBoxSorted = false;
            this.lcgServiceId.ComboBoxTabIndex = 1;
            this.lcgServiceId.ComboBoxText = "";
            this.lcgServiceId.ComboBoxValueMember = "";
            this.lcgServiceId.ComboBoxWidth = 278;
            this.lcgServiceId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgServiceId.IsMandatory = false;
            this.lcgServiceId.IsRequired = false;
            this.lcgServiceId.LabelTabIndex = 0;
            this.lcgServiceId.LabelText = "Service:";
            this.lcgServiceId.LabelWidth = 46;
            this.lcgServiceId.Location = new System.Drawing.Point(10, 20);
            this.lcgServiceId.Name = "lcgServiceId";
            this.lcgServiceId.Size = new System.Drawing.Size(278, 37);
            this.lcgServiceId.TabIndex = 0;
            this.lcgServiceId.Tag = "lcgService";
            this.lcgServiceId.ViewEnabled = false;
            this.lcgServiceId.CmbBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectionChangeCommittedHandler(this.lcgServiceId_CmbBoxSelectionChangeCommitted);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(379, 463);
            this.btnClose.Name = "btnClose";
            this.btnClose.ParentElement = null;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.nordabexButton2_Click);
            // 
            // grpSearch
            // 
            this.grpSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearch.Controls.Add(this.lcgFilter);
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgFor);
            this.grpSearch.Location = new System.Drawing.Point(10, 10);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(444, 67);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            this.grpSearch.Text = "Search";
            // 
            // lcgFilter
            // 
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxItems.AddRange(new object[] {
            "Description",
            "Rate Code"});
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 141;
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter for:";
            this.lcgFilter.LabelWidth = 47;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(141, 37);
            this.lcgFilter.TabIndex = 0;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            this.lcgFilter.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgFilter_CmbBoxSelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(355, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.ParentElement = null;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.nordabexButton1_Click_1);
            // 
            // ltgFor
            // 
            this.ltgFor.CurrencyDecimalDigits = 2;
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 25;
            this.ltgFor.Location = new System.Drawing.Point(161, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Precision = ((byte)(15));
            this.ltgFor.Scale = ((byte)(5));
            this.ltgFor.Size = new System.Drawing.Size(184, 36);
            this.ltgFor.TabIndex = 1;
            this.ltgFor.TabStop = false;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Control;
            this.ltgFor.TextBoxCausesValidation = true;
            this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFor.TextBoxEnabled = false;
            this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFor.TextBoxHeight = 20;
            this.ltgFor.TextBoxMaxLength = 32767;
            this.ltgFor.TextBoxMultiline = false;
            this.ltgFor.TextBoxPasswordChar = '\0';
            this.ltgFor.TextBoxReadOnly = false;
            this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 184;
            this.ltgFor.ViewEnabled = false;
            // 
            // SetupRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(464, 493);
            this.Controls.Add(this.grpSearch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpAdvancedFilter);
            this.Name = "SetupRate";
            this.Tag = "SetupRate";
            this.Text = "Setup Rate";
            this.Load += new System.EventHandler(this.SetupRate_Load);
            this.grpAdvancedFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRate)).EndInit();
            this.grpSearch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid grdRate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgFilter;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFor;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgIsActive;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRateTypeId;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgServiceId;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp tbgSetupRate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAdvancedFilter;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnClose;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
    }
}
