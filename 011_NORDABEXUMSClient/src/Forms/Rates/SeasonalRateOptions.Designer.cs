namespace NORDABEX.UMS.Client.Forms.Rates
{
    partial class SeasonalRateOptions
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
            this.grpSeasonalPeriods = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgStartFeeID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgEndDay = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgStartDay = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgEndMonth = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgStartMonth = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnEndFee = new FWK.UI.Button.NordabexButtonBase();
            this.lcgEndFeeID = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnStartFee = new FWK.UI.Button.NordabexButtonBase();
            this.grpSeasonExceptions = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lblOffSeasonExceptionNote = new FWK.UI.Label.NordabexLabel(this.components);
            this.ltgOffBillUsage = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgOffWarnUsage = new FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.chkIsActive = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSeasonalPeriods.SuspendLayout();
            this.grpSeasonExceptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(284, 257);
            this.ocgOKCancel.TabIndex = 3;
            // 
            // grpSeasonalPeriods
            // 
            this.grpSeasonalPeriods.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSeasonalPeriods.Controls.Add(this.lcgStartFeeID);
            this.grpSeasonalPeriods.Controls.Add(this.lcgEndDay);
            this.grpSeasonalPeriods.Controls.Add(this.lcgStartDay);
            this.grpSeasonalPeriods.Controls.Add(this.lcgEndMonth);
            this.grpSeasonalPeriods.Controls.Add(this.lcgStartMonth);
            this.grpSeasonalPeriods.Controls.Add(this.btnEndFee);
            this.grpSeasonalPeriods.Controls.Add(this.lcgEndFeeID);
            this.grpSeasonalPeriods.Controls.Add(this.btnStartFee);
            this.grpSeasonalPeriods.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSeasonalPeriods.Location = new System.Drawing.Point(10, 44);
            this.grpSeasonalPeriods.Name = "grpSeasonalPeriods";
            this.grpSeasonalPeriods.Size = new System.Drawing.Size(429, 111);
            this.grpSeasonalPeriods.TabIndex = 1;
            this.grpSeasonalPeriods.TabStop = false;
            this.grpSeasonalPeriods.Tag = "grpSeasonalPeriods";
            this.grpSeasonalPeriods.Text = "Active Seasonal Periods";
            this.grpSeasonalPeriods.ViewEnabled = false;
            // 
            // lcgStartFeeID
            // 
            this.lcgStartFeeID.AddBlankRow = false;
            this.lcgStartFeeID.ComboBoxCausesValidation = true;
            this.lcgStartFeeID.ComboBoxDataSource = null;
            this.lcgStartFeeID.ComboBoxDescriptionMember = "";
            this.lcgStartFeeID.ComboBoxDisplayMember = "";
            this.lcgStartFeeID.ComboBoxEnabled = true;
            this.lcgStartFeeID.ComboBoxItemHeight = 13;
            this.lcgStartFeeID.ComboBoxMaxDropDownItems = 8;
            this.lcgStartFeeID.ComboBoxMaxLength = 0;
            this.lcgStartFeeID.ComboBoxSelectedIndex = -1;
            this.lcgStartFeeID.ComboBoxSelectedItem = null;
            this.lcgStartFeeID.ComboBoxSelectedText = "";
            this.lcgStartFeeID.ComboBoxSelectedValue = null;
            this.lcgStartFeeID.ComboBoxShowDescription = false;
            this.lcgStartFeeID.ComboBoxSorted = false;
            this.lcgStartFeeID.ComboBoxTabIndex = 1;
            this.lcgStartFeeID.ComboBoxText = "";
            this.lcgStartFeeID.ComboBoxValueMember = "";
            this.lcgStartFeeID.ComboBoxWidth = 160;
            this.lcgStartFeeID.IsRequired = false;
            this.lcgStartFeeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStartFeeID.LabelTabIndex = 0;
            this.lcgStartFeeID.LabelText = "Start Fee";
            this.lcgStartFeeID.LabelWidth = 50;
            this.lcgStartFeeID.Location = new System.Drawing.Point(226, 20);
            this.lcgStartFeeID.Name = "lcgStartFeeID";
            this.lcgStartFeeID.Size = new System.Drawing.Size(167, 37);
            this.lcgStartFeeID.TabIndex = 2;
            this.lcgStartFeeID.Tag = "lcgStartFee";
            this.lcgStartFeeID.ViewEnabled = false;
            // 
            // lcgEndDay
            // 
            this.lcgEndDay.AddBlankRow = false;
            this.lcgEndDay.ComboBoxCausesValidation = true;
            this.lcgEndDay.ComboBoxDataSource = null;
            this.lcgEndDay.ComboBoxDescriptionMember = "";
            this.lcgEndDay.ComboBoxDisplayMember = "";
            this.lcgEndDay.ComboBoxEnabled = true;
            this.lcgEndDay.ComboBoxItemHeight = 13;
            this.lcgEndDay.ComboBoxMaxDropDownItems = 8;
            this.lcgEndDay.ComboBoxMaxLength = 0;
            this.lcgEndDay.ComboBoxSelectedIndex = -1;
            this.lcgEndDay.ComboBoxSelectedItem = null;
            this.lcgEndDay.ComboBoxSelectedText = "";
            this.lcgEndDay.ComboBoxSelectedValue = null;
            this.lcgEndDay.ComboBoxShowDescription = false;
            this.lcgEndDay.ComboBoxSorted = false;
            this.lcgEndDay.ComboBoxTabIndex = 1;
            this.lcgEndDay.ComboBoxText = "";
            this.lcgEndDay.ComboBoxValueMember = "";
            this.lcgEndDay.ComboBoxWidth = 90;
            this.lcgEndDay.IsMandatory = true;
            this.lcgEndDay.IsRequired = true;
            this.lcgEndDay.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgEndDay.LabelTabIndex = 0;
            this.lcgEndDay.LabelText = "End Day";
            this.lcgEndDay.LabelWidth = 48;
            this.lcgEndDay.Location = new System.Drawing.Point(117, 64);
            this.lcgEndDay.Name = "lcgEndDay";
            this.lcgEndDay.Size = new System.Drawing.Size(90, 37);
            this.lcgEndDay.TabIndex = 5;
            this.lcgEndDay.Tag = "lcgEndDay";
            this.lcgEndDay.ViewEnabled = false;
            // 
            // lcgStartDay
            // 
            this.lcgStartDay.AddBlankRow = false;
            this.lcgStartDay.ComboBoxCausesValidation = true;
            this.lcgStartDay.ComboBoxDataSource = null;
            this.lcgStartDay.ComboBoxDescriptionMember = "";
            this.lcgStartDay.ComboBoxDisplayMember = "";
            this.lcgStartDay.ComboBoxEnabled = true;
            this.lcgStartDay.ComboBoxItemHeight = 13;
            this.lcgStartDay.ComboBoxMaxDropDownItems = 8;
            this.lcgStartDay.ComboBoxMaxLength = 0;
            this.lcgStartDay.ComboBoxSelectedIndex = -1;
            this.lcgStartDay.ComboBoxSelectedItem = null;
            this.lcgStartDay.ComboBoxSelectedText = "";
            this.lcgStartDay.ComboBoxSelectedValue = null;
            this.lcgStartDay.ComboBoxShowDescription = false;
            this.lcgStartDay.ComboBoxSorted = false;
            this.lcgStartDay.ComboBoxTabIndex = 1;
            this.lcgStartDay.ComboBoxText = "";
            this.lcgStartDay.ComboBoxValueMember = "";
            this.lcgStartDay.ComboBoxWidth = 90;
            this.lcgStartDay.IsMandatory = true;
            this.lcgStartDay.IsRequired = true;
            this.lcgStartDay.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStartDay.LabelTabIndex = 0;
            this.lcgStartDay.LabelText = "Start Day";
            this.lcgStartDay.LabelWidth = 51;
            this.lcgStartDay.Location = new System.Drawing.Point(117, 20);
            this.lcgStartDay.Name = "lcgStartDay";
            this.lcgStartDay.Size = new System.Drawing.Size(90, 37);
            this.lcgStartDay.TabIndex = 1;
            this.lcgStartDay.Tag = "lcgStartDay";
            this.lcgStartDay.ViewEnabled = false;
            // 
            // lcgEndMonth
            // 
            this.lcgEndMonth.AddBlankRow = false;
            this.lcgEndMonth.ComboBoxCausesValidation = true;
            this.lcgEndMonth.ComboBoxDataSource = null;
            this.lcgEndMonth.ComboBoxDescriptionMember = "";
            this.lcgEndMonth.ComboBoxDisplayMember = "";
            this.lcgEndMonth.ComboBoxEnabled = true;
            this.lcgEndMonth.ComboBoxItemHeight = 13;
            this.lcgEndMonth.ComboBoxMaxDropDownItems = 8;
            this.lcgEndMonth.ComboBoxMaxLength = 0;
            this.lcgEndMonth.ComboBoxSelectedIndex = -1;
            this.lcgEndMonth.ComboBoxSelectedItem = null;
            this.lcgEndMonth.ComboBoxSelectedText = "";
            this.lcgEndMonth.ComboBoxSelectedValue = null;
            this.lcgEndMonth.ComboBoxShowDescription = false;
            this.lcgEndMonth.ComboBoxSorted = false;
            this.lcgEndMonth.ComboBoxTabIndex = 1;
            this.lcgEndMonth.ComboBoxText = "";
            this.lcgEndMonth.ComboBoxValueMember = "";
            this.lcgEndMonth.ComboBoxWidth = 90;
            this.lcgEndMonth.IsMandatory = true;
            this.lcgEndMonth.IsRequired = true;
            this.lcgEndMonth.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgEndMonth.LabelTabIndex = 0;
            this.lcgEndMonth.LabelText = "End Month:";
            this.lcgEndMonth.LabelWidth = 62;
            this.lcgEndMonth.Location = new System.Drawing.Point(10, 64);
            this.lcgEndMonth.Name = "lcgEndMonth";
            this.lcgEndMonth.Size = new System.Drawing.Size(90, 37);
            this.lcgEndMonth.TabIndex = 4;
            this.lcgEndMonth.ViewEnabled = false;
            this.lcgEndMonth.ComboBoxSelectedValueChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgEndMonth_ComboBoxSelectedValueChanged);
            // 
            // lcgStartMonth
            // 
            this.lcgStartMonth.AddBlankRow = false;
            this.lcgStartMonth.ComboBoxCausesValidation = true;
            this.lcgStartMonth.ComboBoxDataSource = null;
            this.lcgStartMonth.ComboBoxDescriptionMember = "";
            this.lcgStartMonth.ComboBoxDisplayMember = "";
            this.lcgStartMonth.ComboBoxEnabled = true;
            this.lcgStartMonth.ComboBoxItemHeight = 13;
            this.lcgStartMonth.ComboBoxMaxDropDownItems = 8;
            this.lcgStartMonth.ComboBoxMaxLength = 0;
            this.lcgStartMonth.ComboBoxSelectedIndex = -1;
            this.lcgStartMonth.ComboBoxSelectedItem = null;
            this.lcgStartMonth.ComboBoxSelectedText = "";
            this.lcgStartMonth.ComboBoxSelectedValue = null;
            this.lcgStartMonth.ComboBoxShowDescription = false;
            this.lcgStartMonth.ComboBoxSorted = false;
            this.lcgStartMonth.ComboBoxTabIndex = 1;
            this.lcgStartMonth.ComboBoxText = "";
            this.lcgStartMonth.ComboBoxValueMember = "";
            this.lcgStartMonth.ComboBoxWidth = 90;
            this.lcgStartMonth.IsMandatory = true;
            this.lcgStartMonth.IsRequired = true;
            this.lcgStartMonth.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStartMonth.LabelTabIndex = 0;
            this.lcgStartMonth.LabelText = "Start Month";
            this.lcgStartMonth.LabelWidth = 62;
            this.lcgStartMonth.Location = new System.Drawing.Point(10, 20);
            this.lcgStartMonth.Name = "lcgStartMonth";
            this.lcgStartMonth.Size = new System.Drawing.Size(90, 37);
            this.lcgStartMonth.TabIndex = 0;
            this.lcgStartMonth.Tag = "lcgStartMonth";
            this.lcgStartMonth.ViewEnabled = false;
            this.lcgStartMonth.ComboBoxSelectedValueChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStartMonth_ComboBoxSelectedValueChanged);
            // 
            // btnEndFee
            // 
            this.btnEndFee.ActivityForm = FWK.UI.UMSActivity.None;
            this.btnEndFee.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEndFee.ForeColor = System.Drawing.Color.Yellow;
            this.btnEndFee.Image = null;
            this.btnEndFee.Location = new System.Drawing.Point(396, 79);
            this.btnEndFee.Name = "btnEndFee";
            this.btnEndFee.SelectNextWhenDisabled = true;
            this.btnEndFee.Size = new System.Drawing.Size(20, 20);
            this.btnEndFee.TabIndex = 7;
            this.btnEndFee.Tag = "btnLookUp";
            this.btnEndFee.Text = "...";
            this.btnEndFee.Click += new System.EventHandler(this.btnEndFee_Click);
            // 
            // lcgEndFeeID
            // 
            this.lcgEndFeeID.AddBlankRow = false;
            this.lcgEndFeeID.ComboBoxCausesValidation = true;
            this.lcgEndFeeID.ComboBoxDataSource = null;
            this.lcgEndFeeID.ComboBoxDescriptionMember = "";
            this.lcgEndFeeID.ComboBoxDisplayMember = "";
            this.lcgEndFeeID.ComboBoxEnabled = true;
            this.lcgEndFeeID.ComboBoxItemHeight = 13;
            this.lcgEndFeeID.ComboBoxMaxDropDownItems = 8;
            this.lcgEndFeeID.ComboBoxMaxLength = 0;
            this.lcgEndFeeID.ComboBoxSelectedIndex = -1;
            this.lcgEndFeeID.ComboBoxSelectedItem = null;
            this.lcgEndFeeID.ComboBoxSelectedText = "";
            this.lcgEndFeeID.ComboBoxSelectedValue = null;
            this.lcgEndFeeID.ComboBoxShowDescription = false;
            this.lcgEndFeeID.ComboBoxSorted = false;
            this.lcgEndFeeID.ComboBoxTabIndex = 1;
            this.lcgEndFeeID.ComboBoxText = "";
            this.lcgEndFeeID.ComboBoxValueMember = "";
            this.lcgEndFeeID.ComboBoxWidth = 160;
            this.lcgEndFeeID.IsRequired = false;
            this.lcgEndFeeID.LabelAlign = FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgEndFeeID.LabelTabIndex = 0;
            this.lcgEndFeeID.LabelText = "End Fee";
            this.lcgEndFeeID.LabelWidth = 47;
            this.lcgEndFeeID.Location = new System.Drawing.Point(226, 64);
            this.lcgEndFeeID.Name = "lcgEndFeeID";
            this.lcgEndFeeID.Size = new System.Drawing.Size(167, 37);
            this.lcgEndFeeID.TabIndex = 6;
            this.lcgEndFeeID.Tag = "lcgEndFee";
            this.lcgEndFeeID.ViewEnabled = false;
            // 
            // btnStartFee
            // 
            this.btnStartFee.ActivityForm = FWK.UI.UMSActivity.None;
            this.btnStartFee.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStartFee.ForeColor = System.Drawing.Color.Yellow;
            this.btnStartFee.Image = null;
            this.btnStartFee.Location = new System.Drawing.Point(396, 34);
            this.btnStartFee.Name = "btnStartFee";
            this.btnStartFee.SelectNextWhenDisabled = true;
            this.btnStartFee.Size = new System.Drawing.Size(20, 20);
            this.btnStartFee.TabIndex = 3;
            this.btnStartFee.Tag = "btnLookUp";
            this.btnStartFee.Text = "...";
            this.btnStartFee.Click += new System.EventHandler(this.btnStartFee_Click);
            // 
            // grpSeasonExceptions
            // 
            this.grpSeasonExceptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSeasonExceptions.Controls.Add(this.lblOffSeasonExceptionNote);
            this.grpSeasonExceptions.Controls.Add(this.ltgOffBillUsage);
            this.grpSeasonExceptions.Controls.Add(this.ltgOffWarnUsage);
            this.grpSeasonExceptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSeasonExceptions.Location = new System.Drawing.Point(12, 161);
            this.grpSeasonExceptions.Name = "grpSeasonExceptions";
            this.grpSeasonExceptions.Size = new System.Drawing.Size(427, 87);
            this.grpSeasonExceptions.TabIndex = 2;
            this.grpSeasonExceptions.TabStop = false;
            this.grpSeasonExceptions.Tag = "grpSeasonExceptions";
            this.grpSeasonExceptions.Text = "Off Season Exceptions";
            this.grpSeasonExceptions.ViewEnabled = false;
            this.grpSeasonExceptions.Visible = false;
            // 
            // lblOffSeasonExceptionNote
            // 
            this.lblOffSeasonExceptionNote.AutoSize = true;
            this.lblOffSeasonExceptionNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOffSeasonExceptionNote.IsValueFromResource = true;
            this.lblOffSeasonExceptionNote.Location = new System.Drawing.Point(10, 63);
            this.lblOffSeasonExceptionNote.Name = "lblOffSeasonExceptionNote";
            this.lblOffSeasonExceptionNote.Size = new System.Drawing.Size(286, 13);
            this.lblOffSeasonExceptionNote.TabIndex = 2;
            this.lblOffSeasonExceptionNote.Tag = "lblOffSeasonExceptionNote";
            this.lblOffSeasonExceptionNote.Text = "Off Season Exceptions will be billed based on Actual usage";
            // 
            // ltgOffBillUsage
            // 
            this.ltgOffBillUsage.AllowNegative = false;
            this.ltgOffBillUsage.compareValidation = false;
            this.ltgOffBillUsage.ControlToCompare = null;
            this.ltgOffBillUsage.IsMandatory = false;
            this.ltgOffBillUsage.IsRequired = false;
            this.ltgOffBillUsage.LabelTabIndex = 0;
            this.ltgOffBillUsage.LabelText = "Bill when usage is at least";
            this.ltgOffBillUsage.LabelWidth = 128;
            this.ltgOffBillUsage.Location = new System.Drawing.Point(159, 20);
            this.ltgOffBillUsage.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgOffBillUsage.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgOffBillUsage.Name = "ltgOffBillUsage";
            this.ltgOffBillUsage.Precision = ((byte)(15));
            this.ltgOffBillUsage.Scale = ((byte)(5));
            this.ltgOffBillUsage.Size = new System.Drawing.Size(140, 36);
            this.ltgOffBillUsage.TabIndex = 1;
            this.ltgOffBillUsage.Tag = "ltgOffBillUsage";
            this.ltgOffBillUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgOffBillUsage.TextBoxCausesValidation = true;
            this.ltgOffBillUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgOffBillUsage.TextBoxEnabled = true;
            this.ltgOffBillUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgOffBillUsage.TextBoxHeight = 20;
            this.ltgOffBillUsage.TextBoxMaxLength = 32767;
            this.ltgOffBillUsage.TextBoxMultiline = false;
            this.ltgOffBillUsage.TextBoxPasswordChar = '\0';
            this.ltgOffBillUsage.TextBoxReadOnly = false;
            this.ltgOffBillUsage.TextBoxTabIndex = 2;
            this.ltgOffBillUsage.TextBoxText = "";
            this.ltgOffBillUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgOffBillUsage.TextBoxWidth = 140;
            this.ltgOffBillUsage.ValueToCompare = null;
            // 
            // ltgOffWarnUsage
            // 
            this.ltgOffWarnUsage.AllowNegative = false;
            this.ltgOffWarnUsage.compareValidation = false;
            this.ltgOffWarnUsage.ControlToCompare = null;
            this.ltgOffWarnUsage.IsMandatory = false;
            this.ltgOffWarnUsage.IsRequired = false;
            this.ltgOffWarnUsage.LabelTabIndex = 0;
            this.ltgOffWarnUsage.LabelText = "Off season usage exception";
            this.ltgOffWarnUsage.LabelWidth = 139;
            this.ltgOffWarnUsage.Location = new System.Drawing.Point(10, 20);
            this.ltgOffWarnUsage.MaximumValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ltgOffWarnUsage.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgOffWarnUsage.Name = "ltgOffWarnUsage";
            this.ltgOffWarnUsage.Precision = ((byte)(15));
            this.ltgOffWarnUsage.Scale = ((byte)(5));
            this.ltgOffWarnUsage.Size = new System.Drawing.Size(140, 36);
            this.ltgOffWarnUsage.TabIndex = 0;
            this.ltgOffWarnUsage.Tag = "ltgOffWarnUsage";
            this.ltgOffWarnUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgOffWarnUsage.TextBoxCausesValidation = true;
            this.ltgOffWarnUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgOffWarnUsage.TextBoxEnabled = true;
            this.ltgOffWarnUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgOffWarnUsage.TextBoxHeight = 20;
            this.ltgOffWarnUsage.TextBoxMaxLength = 32767;
            this.ltgOffWarnUsage.TextBoxMultiline = false;
            this.ltgOffWarnUsage.TextBoxPasswordChar = '\0';
            this.ltgOffWarnUsage.TextBoxReadOnly = false;
            this.ltgOffWarnUsage.TextBoxTabIndex = 2;
            this.ltgOffWarnUsage.TextBoxText = "";
            this.ltgOffWarnUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgOffWarnUsage.TextBoxWidth = 140;
            this.ltgOffWarnUsage.ValueToCompare = null;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(10, 20);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 0;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = true;
            // 
            // SeasonalRateOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 287);
            this.Controls.Add(this.chkIsActive);
            this.Controls.Add(this.grpSeasonExceptions);
            this.Controls.Add(this.grpSeasonalPeriods);
            this.Name = "SeasonalRateOptions";
            this.Tag = "SeasonalRateOptions";
            this.Text = "SeasonalRateOptions";
            this.Controls.SetChildIndex(this.grpSeasonalPeriods, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpSeasonExceptions, 0);
            this.Controls.SetChildIndex(this.chkIsActive, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSeasonalPeriods.ResumeLayout(false);
            this.grpSeasonExceptions.ResumeLayout(false);
            this.grpSeasonExceptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        protected FWK.UI.GroupBox.NordabexGroupBox grpSeasonalPeriods;
        protected FWK.UI.Button.NordabexButtonBase btnEndFee;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEndFeeID;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEndDay;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStartDay;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgEndMonth;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStartMonth;
        protected FWK.UI.GroupBox.NordabexGroupBox grpSeasonExceptions;
        protected FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgStartFeeID;
        protected FWK.UI.Button.NordabexButtonBase btnStartFee;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgOffBillUsage;
        private FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgOffWarnUsage;
        private FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        private FWK.UI.Label.NordabexLabel lblOffSeasonExceptionNote;
    }
}
