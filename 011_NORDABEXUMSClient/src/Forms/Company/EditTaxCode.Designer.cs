namespace NORDABEX.UMS.Client.Forms.Company
{
	partial class EditTaxCode
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditTaxCode));
            this.grpTaxDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMaxTax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgTax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgTaxTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgTaxCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpCalculationDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnServicesPODUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnServicesPODDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grdCalculationDetails = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnGlCodeLookUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpTaxDetails.SuspendLayout();
            this.grpCalculationDetails.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.SuspendLayout();

            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(295, 556);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 130;
            // 
            // grpTaxDetails
            // 
            this.grpTaxDetails.Controls.Add(this.ltgMaxTax);
            this.grpTaxDetails.Controls.Add(this.ltgTax);
            this.grpTaxDetails.Controls.Add(this.lcgTaxTypeID);
            this.grpTaxDetails.Controls.Add(this.ltgTaxCode);
            this.grpTaxDetails.Controls.Add(this.chkIsActive);
            this.grpTaxDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTaxDetails.Location = new System.Drawing.Point(10, 20);
            this.grpTaxDetails.Name = "grpTaxDetails";
            this.grpTaxDetails.Size = new System.Drawing.Size(440, 205);
            this.grpTaxDetails.TabIndex = 1;
            this.grpTaxDetails.TabStop = false;
            this.grpTaxDetails.Tag = "grpTaxDetails";
            this.grpTaxDetails.Text = "Tax details";
            // 
            // ltgMaxTax
            // 
            this.ltgMaxTax.AllowNegative = false;
            this.ltgMaxTax.compareValidation = false;
            this.ltgMaxTax.ControlToCompare = null;
            this.ltgMaxTax.IsMandatory = true;
            this.ltgMaxTax.IsRequired = false;
            this.ltgMaxTax.LabelTabIndex = 0;
            this.ltgMaxTax.LabelText = "Maximum amount:";
            this.ltgMaxTax.LabelWidth = 95;
            this.ltgMaxTax.Location = new System.Drawing.Point(10, 159);
            this.ltgMaxTax.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgMaxTax.MinimumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.ltgMaxTax.Name = "ltgMaxTax";
            this.ltgMaxTax.Precision = ((byte)(12));
            this.ltgMaxTax.Scale = ((byte)(2));
            this.ltgMaxTax.Size = new System.Drawing.Size(110, 36);
            this.ltgMaxTax.TabIndex = 50;
            this.ltgMaxTax.Tag = "ltgMaxTax";
            this.ltgMaxTax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaxTax.TextBoxCausesValidation = true;
            this.ltgMaxTax.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxTax.TextBoxEnabled = true;
            this.ltgMaxTax.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaxTax.TextBoxHeight = 20;
            this.ltgMaxTax.TextBoxMaxLength = 16;
            this.ltgMaxTax.TextBoxMultiline = false;
            this.ltgMaxTax.TextBoxPasswordChar = '\0';
            this.ltgMaxTax.TextBoxReadOnly = false;
            this.ltgMaxTax.TextBoxTabIndex = 1;
            this.ltgMaxTax.TextBoxText = "0.00";
            this.ltgMaxTax.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxTax.TextBoxWidth = 110;
            this.ltgMaxTax.ValueToCompare = null;
            // 
            // ltgTax
            // 
            this.ltgTax.Expression = "";
            this.ltgTax.IsMandatory = true;
            this.ltgTax.IsRequired = false;
            this.ltgTax.LabelTabIndex = 0;
            this.ltgTax.LabelText = "Description:";
            this.ltgTax.LabelWidth = 62;
            this.ltgTax.Length = 0;
            this.ltgTax.Location = new System.Drawing.Point(10, 113);
            this.ltgTax.Name = "ltgTax";
            this.ltgTax.Size = new System.Drawing.Size(258, 36);
            this.ltgTax.TabIndex = 40;
            this.ltgTax.Tag = "ltgDescription";
            this.ltgTax.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTax.TextBoxCausesValidation = true;
            this.ltgTax.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTax.TextBoxEnabled = true;
            this.ltgTax.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTax.TextBoxHeight = 20;
            this.ltgTax.TextBoxMaxLength = 25;
            this.ltgTax.TextBoxMultiline = false;
            this.ltgTax.TextBoxPasswordChar = '\0';
            this.ltgTax.TextBoxReadOnly = false;
            this.ltgTax.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgTax.TextBoxTabIndex = 1;
            this.ltgTax.TextBoxText = "";
            this.ltgTax.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgTax.TextBoxWidth = 256;
            this.ltgTax.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericDashUnderscoreApostrophe;
            this.ltgTax.ViewEnabled = false;

            // 
            // lcgTaxTypeID
            // 
            this.lcgTaxTypeID.AddBlankRow = false;
            this.lcgTaxTypeID.ComboBoxCausesValidation = true;
            this.lcgTaxTypeID.ComboBoxDataSource = null;
            this.lcgTaxTypeID.ComboBoxDisplayMember = "";
            this.lcgTaxTypeID.ComboBoxEnabled = true;
            this.lcgTaxTypeID.ComboBoxItemHeight = 13;
            this.lcgTaxTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgTaxTypeID.ComboBoxMaxLength = 0;
            this.lcgTaxTypeID.ComboBoxSelectedIndex = -1;
            this.lcgTaxTypeID.ComboBoxSelectedItem = null;
            this.lcgTaxTypeID.ComboBoxSelectedText = "";
            this.lcgTaxTypeID.ComboBoxSelectedValue = null;
            this.lcgTaxTypeID.ComboBoxSorted = false;
            this.lcgTaxTypeID.ComboBoxTabIndex = 1;
            this.lcgTaxTypeID.ComboBoxText = "";
            this.lcgTaxTypeID.ComboBoxValueMember = "";
            this.lcgTaxTypeID.ComboBoxWidth = 258;
            this.lcgTaxTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgTaxTypeID.IsMandatory = true;
            this.lcgTaxTypeID.IsRequired = false;
            this.lcgTaxTypeID.LabelTabIndex = 0;
            this.lcgTaxTypeID.LabelText = "Tax type:";
            this.lcgTaxTypeID.LabelWidth = 50;
            this.lcgTaxTypeID.Location = new System.Drawing.Point(10, 66);
            this.lcgTaxTypeID.Name = "lcgTaxTypeID";
            this.lcgTaxTypeID.Size = new System.Drawing.Size(258, 37);
            this.lcgTaxTypeID.TabIndex = 30;
            this.lcgTaxTypeID.Tag = "lcgTaxTypeID";
            this.lcgTaxTypeID.ViewEnabled = false;
            // 
            // ltgTaxCode
            // 
            this.ltgTaxCode.Expression = "";
            this.ltgTaxCode.IsMandatory = true;
            this.ltgTaxCode.IsRequired = false;
            this.ltgTaxCode.LabelTabIndex = 0;
            this.ltgTaxCode.LabelText = "Tax code:";
            this.ltgTaxCode.LabelWidth = 52;
            this.ltgTaxCode.Length = 0;
            this.ltgTaxCode.Location = new System.Drawing.Point(10, 20);
            this.ltgTaxCode.Name = "ltgTaxCode";
            this.ltgTaxCode.Size = new System.Drawing.Size(67, 36);
            this.ltgTaxCode.TabIndex = 10;
            this.ltgTaxCode.Tag = "ltgTaxCode";
            this.ltgTaxCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTaxCode.TextBoxCausesValidation = true;
            this.ltgTaxCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTaxCode.TextBoxEnabled = true;
            this.ltgTaxCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTaxCode.TextBoxHeight = 20;
            this.ltgTaxCode.TextBoxMaxLength = 6;
            this.ltgTaxCode.TextBoxMultiline = false;
            this.ltgTaxCode.TextBoxPasswordChar = '\0';
            this.ltgTaxCode.TextBoxReadOnly = false;
            this.ltgTaxCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgTaxCode.TextBoxTabIndex = 1;
            this.ltgTaxCode.TextBoxText = "";
            this.ltgTaxCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgTaxCode.TextBoxWidth = 67;
            this.ltgTaxCode.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericDashUnderscoreApostrophe;
            this.ltgTaxCode.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(52, 17);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            // 
            // grpCalculationDetails
            // 
            this.grpCalculationDetails.Controls.Add(this.btnServicesPODUp);
            this.grpCalculationDetails.Controls.Add(this.btnServicesPODDown);
            this.grpCalculationDetails.Controls.Add(this.grdCalculationDetails);
            this.grpCalculationDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCalculationDetails.Location = new System.Drawing.Point(10, 235);
            this.grpCalculationDetails.Name = "grpCalculationDetails";
            this.grpCalculationDetails.Size = new System.Drawing.Size(440, 233);
            this.grpCalculationDetails.TabIndex = 60;
            this.grpCalculationDetails.TabStop = false;
            this.grpCalculationDetails.Tag = "grpCalculationDetails";
            this.grpCalculationDetails.Text = "Calculation details";
            // 
            // btnServicesPODUp
            // 
            this.btnServicesPODUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnServicesPODUp.Enabled = false;
            this.btnServicesPODUp.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.up_24;
            this.btnServicesPODUp.Location = new System.Drawing.Point(401, 74);
            this.btnServicesPODUp.Name = "btnServicesPODUp";
            this.btnServicesPODUp.Size = new System.Drawing.Size(29, 32);
            this.btnServicesPODUp.TabIndex = 80;
            this.btnServicesPODUp.Tag = "btnServicesPODUp";
            this.btnServicesPODUp.Click += new System.EventHandler(this.btnServicesPODUp_Click);
            // 
            // btnServicesPODDown
            // 
            this.btnServicesPODDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnServicesPODDown.Enabled = false;
            this.btnServicesPODDown.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.down_24;
            this.btnServicesPODDown.Location = new System.Drawing.Point(401, 116);
            this.btnServicesPODDown.Name = "btnServicesPODDown";
            this.btnServicesPODDown.Size = new System.Drawing.Size(29, 32);
            this.btnServicesPODDown.TabIndex = 90;
            this.btnServicesPODDown.Tag = "btnServicesPODDown";
            this.btnServicesPODDown.Text = "nordabexButton2";
            this.btnServicesPODDown.Click += new System.EventHandler(this.btnServicesPODDown_Click);
            // 
            // grdCalculationDetails
            // 
            this.grdCalculationDetails.AddBtnTag = "NordabexAddBtn";
            this.grdCalculationDetails.AddBtnText = "Add...";
            this.grdCalculationDetails.DataMember = "";
            this.grdCalculationDetails.DataSource = null;
            this.grdCalculationDetails.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdCalculationDetails.DeleteBtnText = "Delete";
            this.grdCalculationDetails.DeleteTitleID = 13;
            this.grdCalculationDetails.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdCalculationDetails.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdCalculationDetails.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdCalculationDetails.EditBtnTag = "NordabexEditBtn";
            this.grdCalculationDetails.EditBtnText = "Edit...";
            this.grdCalculationDetails.EnableAddBtn = true;
            this.grdCalculationDetails.EnableDeleteBtn = true;
            this.grdCalculationDetails.EnableEditBtn = true;
            this.grdCalculationDetails.FlatMode = false;
            this.grdCalculationDetails.FormId = 0;
            this.grdCalculationDetails.GridSize = new System.Drawing.Size(381, 170);
            this.grdCalculationDetails.HeaderTextID = 0;
            this.grdCalculationDetails.Location = new System.Drawing.Point(10, 17);
            this.grdCalculationDetails.MessageID = 132;
            this.grdCalculationDetails.Name = "grdCalculationDetails";
            this.grdCalculationDetails.Position = -1;
            this.grdCalculationDetails.PrimaryKey = "TaxBracketID";
            this.grdCalculationDetails.ReadOnly = true;
            this.grdCalculationDetails.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Cell;
            this.grdCalculationDetails.Size = new System.Drawing.Size(381, 203);
            this.grdCalculationDetails.TabIndex = 70;
            this.grdCalculationDetails.TableName = "TaxBracket";
            this.grdCalculationDetails.Tag = "grdCalculationDetails";
            this.grdCalculationDetails.TriBtnLocation = new System.Drawing.Point(145, 180);
            this.grdCalculationDetails.WillNotifyStateChange = false;
            this.grdCalculationDetails.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdCalculationDetails_EditClicked);
            this.grdCalculationDetails.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdCalculationDetails_AddClicked);
            this.grdCalculationDetails.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdCalculationDetails_DeleteClicked);
            this.grdCalculationDetails.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdCalculationDetails_SelectedRowChanged);
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.Controls.Add(this.lcgGLCodeID);
            this.grpGeneralLedger.Controls.Add(this.btnGlCodeLookUp);
            this.grpGeneralLedger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 478);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(440, 67);
            this.grpGeneralLedger.TabIndex = 110;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            // 
            // lcgGLCodeID
            // 
            this.lcgGLCodeID.AddBlankRow = false;
            this.lcgGLCodeID.ComboBoxCausesValidation = true;
            this.lcgGLCodeID.ComboBoxDataSource = null;
            this.lcgGLCodeID.ComboBoxDisplayMember = "";
            this.lcgGLCodeID.ComboBoxEnabled = true;
            this.lcgGLCodeID.ComboBoxItemHeight = 13;
            this.lcgGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgGLCodeID.ComboBoxMaxLength = 0;
            this.lcgGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgGLCodeID.ComboBoxSelectedItem = null;
            this.lcgGLCodeID.ComboBoxSelectedText = "";
            this.lcgGLCodeID.ComboBoxSelectedValue = null;
            this.lcgGLCodeID.ComboBoxSorted = false;
            this.lcgGLCodeID.ComboBoxTabIndex = 1;
            this.lcgGLCodeID.ComboBoxText = "";
            this.lcgGLCodeID.ComboBoxValueMember = "";
            this.lcgGLCodeID.ComboBoxWidth = 90;
            this.lcgGLCodeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgGLCodeID.IsRequired = false;
            this.lcgGLCodeID.LabelTabIndex = 0;
            this.lcgGLCodeID.LabelText = "Code group:";
            this.lcgGLCodeID.LabelWidth = 64;
            this.lcgGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgGLCodeID.Name = "lcgGLCodeID";
            this.lcgGLCodeID.Size = new System.Drawing.Size(90, 37);
            this.lcgGLCodeID.TabIndex = 120;
            this.lcgGLCodeID.Tag = "lcgCodeGroup";
            this.lcgGLCodeID.ViewEnabled = false;
            // 
            // btnGlCodeLookUp
            // 
            this.btnGlCodeLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGlCodeLookUp.Image = null;
            this.btnGlCodeLookUp.Location = new System.Drawing.Point(110, 35);
            this.btnGlCodeLookUp.Name = "btnGlCodeLookUp";
            this.btnGlCodeLookUp.SelectNextWhenDisabled = true;
            this.btnGlCodeLookUp.Size = new System.Drawing.Size(24, 23);
            this.btnGlCodeLookUp.TabIndex = 45;
            this.btnGlCodeLookUp.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.CodeLibrary;
            this.btnGlCodeLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.BorderSize = 0;
            this.btnGlCodeLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGlCodeLookUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGlCodeLookUp.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnGlCodeLookUp.UseVisualStyleBackColor = false;
            this.btnGlCodeLookUp.TabStop = false;
            this.btnGlCodeLookUp.Click += new System.EventHandler(this.btnGlCodeLookUp_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(213, 556);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 125;
            this.btnSave.Text = "Save";
            // 
            // EditTaxCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(460, 586);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpGeneralLedger);
            this.Controls.Add(this.grpCalculationDetails);
            this.Controls.Add(this.grpTaxDetails);
            this.Name = "EditTaxCode";
            this.SaveButton = this.btnSave;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Tax Code";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.EditTaxCode_PermissionChanged);
            this.Controls.SetChildIndex(this.grpTaxDetails, 0);
            this.Controls.SetChildIndex(this.grpCalculationDetails, 0);
            this.Controls.SetChildIndex(this.grpGeneralLedger, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.grpTaxDetails.ResumeLayout(false);
            this.grpCalculationDetails.ResumeLayout(false);
            this.grpGeneralLedger.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTaxDetails;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTaxCode;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCalculationDetails;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdCalculationDetails;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGeneralLedger;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesPODUp;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnServicesPODDown;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgTax;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTaxTypeID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgMaxTax;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgGLCodeID;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnGlCodeLookUp;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSave;
	}
}
