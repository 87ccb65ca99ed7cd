namespace NORDABEX.UMS.Client.Forms.RUBS {
    public partial class SetupDemographicItem {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDemographicTypeID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDemographicID;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDemographicItem;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDemographicItem;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdDemographicItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgDemographicItem = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgDemographicID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDemographicTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpDemographicItem = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdDemographicItem = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpSearch.SuspendLayout();
            this.grpDemographicItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(477, 445);
            this.btnClose.TabIndex = 80;
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // grpSearch
            // 
            this.grpSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearch.Controls.Add(this.btnSearch);
            this.grpSearch.Controls.Add(this.ltgDemographicItem);
            this.grpSearch.Controls.Add(this.lcgDemographicID);
            this.grpSearch.Controls.Add(this.lcgDemographicTypeID);
            this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearch.Location = new System.Drawing.Point(10, 20);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Size = new System.Drawing.Size(548, 113);
            this.grpSearch.TabIndex = 10;
            this.grpSearch.TabStop = false;
            this.grpSearch.Tag = "grpSearchOption";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.btnSearch.ForeColor = System.Drawing.Color.Yellow;
            this.btnSearch.Location = new System.Drawing.Point(230, 80);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 50;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgDemographicItem
            // 
            this.ltgDemographicItem.Expression = "";
            this.ltgDemographicItem.IsMandatory = false;
            this.ltgDemographicItem.IsRequired = false;
            this.ltgDemographicItem.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgDemographicItem.LabelTabIndex = 0;
            this.ltgDemographicItem.LabelText = "Demographic item:";
            this.ltgDemographicItem.LabelWidth = 95;
            this.ltgDemographicItem.Length = 0;
            this.ltgDemographicItem.Location = new System.Drawing.Point(10, 67);
            this.ltgDemographicItem.Name = "ltgDemographicItem";
            this.ltgDemographicItem.Size = new System.Drawing.Size(210, 36);
            this.ltgDemographicItem.TabIndex = 40;
            this.ltgDemographicItem.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgDemographicItem.TextBoxCausesValidation = true;
            this.ltgDemographicItem.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgDemographicItem.TextBoxEnabled = true;
            this.ltgDemographicItem.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgDemographicItem.TextBoxHeight = 20;
            this.ltgDemographicItem.TextBoxMaxLength = 50;
            this.ltgDemographicItem.TextBoxMultiline = false;
            this.ltgDemographicItem.TextBoxPasswordChar = '\0';
            this.ltgDemographicItem.TextBoxReadOnly = false;
            this.ltgDemographicItem.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgDemographicItem.TextBoxTabIndex = 2;
            this.ltgDemographicItem.TextBoxText = "";
            this.ltgDemographicItem.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgDemographicItem.TextBoxWidth = 210;
            this.ltgDemographicItem.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgDemographicItem.ViewEnabled = false;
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
            this.lcgDemographicID.ComboBoxWidth = 210;
            this.lcgDemographicID.IsRequired = false;
            this.lcgDemographicID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgDemographicID.LabelTabIndex = 0;
            this.lcgDemographicID.LabelText = "Demographic category:";
            this.lcgDemographicID.LabelWidth = 117;
            this.lcgDemographicID.Location = new System.Drawing.Point(230, 20);
            this.lcgDemographicID.Name = "lcgDemographicID";
            this.lcgDemographicID.Size = new System.Drawing.Size(210, 37);
            this.lcgDemographicID.TabIndex = 30;
            this.lcgDemographicID.Tag = "ltgDemographicDesc";
            this.lcgDemographicID.ViewEnabled = false;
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
            this.lcgDemographicTypeID.ComboBoxWidth = 210;
            this.lcgDemographicTypeID.IsRequired = false;
            this.lcgDemographicTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgDemographicTypeID.LabelTabIndex = 0;
            this.lcgDemographicTypeID.LabelText = "Demographic type:";
            this.lcgDemographicTypeID.LabelWidth = 96;
            this.lcgDemographicTypeID.Location = new System.Drawing.Point(10, 20);
            this.lcgDemographicTypeID.Name = "lcgDemographicTypeID";
            this.lcgDemographicTypeID.Size = new System.Drawing.Size(210, 37);
            this.lcgDemographicTypeID.TabIndex = 20;
            this.lcgDemographicTypeID.ViewEnabled = false;
            // 
            // grpDemographicItem
            // 
            this.grpDemographicItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDemographicItem.Controls.Add(this.grdDemographicItem);
            this.grpDemographicItem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDemographicItem.Location = new System.Drawing.Point(10, 133);
            this.grpDemographicItem.Name = "grpDemographicItem";
            this.grpDemographicItem.Size = new System.Drawing.Size(548, 303);
            this.grpDemographicItem.TabIndex = 60;
            this.grpDemographicItem.TabStop = false;
            this.grpDemographicItem.Text = "Demographic Items";
            // 
            // grdDemographicItem
            // 
            this.grdDemographicItem.AddBtnTag = "NordabexAddBtn";
            this.grdDemographicItem.AddBtnText = "";
            this.grdDemographicItem.AllowNavigation = true;
            this.grdDemographicItem.DataMember = "";
            this.grdDemographicItem.DataSource = null;
            this.grdDemographicItem.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdDemographicItem.DeleteBtnText = "";
            this.grdDemographicItem.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdDemographicItem.DeleteTitleID = 99;
            this.grdDemographicItem.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdDemographicItem.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdDemographicItem.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdDemographicItem.EditBtnTag = "NordabexEditBtn";
            this.grdDemographicItem.EditBtnText = "";
            this.grdDemographicItem.EnableAddBtn = true;
            this.grdDemographicItem.EnableDeleteBtn = true;
            this.grdDemographicItem.EnableEditBtn = true;
            this.grdDemographicItem.EnableMultipleSelection = true;
            this.grdDemographicItem.FlatMode = false;
            this.grdDemographicItem.FormId = 0;
            this.grdDemographicItem.GridSize = new System.Drawing.Size(527, 240);
            this.grdDemographicItem.HeaderKey = null;
            this.grdDemographicItem.HeaderTextID = 0;
            this.grdDemographicItem.IsColumnResized = false;
            this.grdDemographicItem.Location = new System.Drawing.Point(10, 20);
            this.grdDemographicItem.MessageID = 132;
            this.grdDemographicItem.Name = "grdDemographicItem";
            this.grdDemographicItem.Position = -1;
            this.grdDemographicItem.PrimaryKey = null;
            this.grdDemographicItem.ReadOnly = true;
            this.grdDemographicItem.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdDemographicItem.Size = new System.Drawing.Size(532, 273);
            this.grdDemographicItem.TabIndex = 70;
            this.grdDemographicItem.TableName = null;
            this.grdDemographicItem.TriBtnLocation = new System.Drawing.Point(290, 250);
            this.grdDemographicItem.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdDemographicItem.WillNotifyStateChange = false;
            this.grdDemographicItem.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdDemographicItem_DeleteClick);
            this.grdDemographicItem.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdDemographicItem_EditClick);
            this.grdDemographicItem.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdDemographicItem_AddClick);
            // 
            // SetupDemographicItem
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(570, 480);
            this.Controls.Add(this.grpDemographicItem);
            this.Controls.Add(this.grpSearch);
            this.Name = "SetupDemographicItem";
            this.Text = "Setup DemographicItem";
            this.Controls.SetChildIndex(this.grpSearch, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpDemographicItem, 0);
            this.grpSearch.ResumeLayout(false);
            this.grpDemographicItem.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
