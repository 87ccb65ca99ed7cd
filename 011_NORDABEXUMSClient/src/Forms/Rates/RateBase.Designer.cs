namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class RateBase
    {
        protected NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tpcRateBase;
        protected NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpGeneral;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRateDetails;
        protected NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsActive;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRate;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgBillPeriodID;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRateCode;
        protected NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpFeesAndTaxes;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceDetail;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgRateTypeID;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp lcgServiceID;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTaxes;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgOther;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFederal;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgState;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCounty;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCity;
        protected NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFees;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgShutoffCode;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLienCode;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgInterestCode;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPenaltyCode;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp ocgRateBase;
        private System.ComponentModel.IContainer components;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgSurchargeID;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgDiscountID;
        public NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprBase;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDiscount;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPenalty;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLien;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnShutoff;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnInterest;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCityTx;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCountyTx;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnStateTx;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnFedTX;
        protected NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnOtherTX;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMaxDays;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMinDays;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMedianDays;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMaxDaysLabel;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMinDaysLabel;
        protected NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMedianDaysLabel;
        protected NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsOverrideBillPeriod;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRateMinDays;
        protected NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgRateMaxDays;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpcRateBase = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpGeneral = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpRateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDefineSeason = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkSeasonalRate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgRate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgBillPeriodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgRateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lblMaxDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMedianDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMinDays = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMaxDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMedianDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMinDaysLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkIsOverrideBillPeriod = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgRateMinDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgRateMaxDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.tpFeesAndTaxes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpTaxes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnOtherTX = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnFedTX = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnStateTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCountyTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCityTx = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgOther = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFederal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgState = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCounty = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpFees = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnInterest = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnShutoff = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnLien = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnPenalty = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDiscount = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgSurchargeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgShutoffCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgLienCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgInterestCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgPenaltyCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgDiscountID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ocgRateBase = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.grpServiceDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRateTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.eprBase = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.tpcRateBase.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.tpFeesAndTaxes.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.grpFees.SuspendLayout();
            this.grpServiceDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
            this.SuspendLayout();
            // 
            // tpcRateBase
            // 
            this.tpcRateBase.Controls.Add(this.tpGeneral);
            this.tpcRateBase.Controls.Add(this.tpFeesAndTaxes);
            this.tpcRateBase.Location = new System.Drawing.Point(10, 87);
            this.tpcRateBase.Name = "tpcRateBase";
            this.tpcRateBase.SelectedIndex = 0;
            this.tpcRateBase.Size = new System.Drawing.Size(434, 388);
            this.tpcRateBase.TabIndex = 30;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpGeneral.Controls.Add(this.grpRateDetails);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(426, 362);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRateDetails.Controls.Add(this.btnDefineSeason);
            this.grpRateDetails.Controls.Add(this.chkSeasonalRate);
            this.grpRateDetails.Controls.Add(this.chkIsActive);
            this.grpRateDetails.Controls.Add(this.ltgRate);
            this.grpRateDetails.Controls.Add(this.lcgBillPeriodID);
            this.grpRateDetails.Controls.Add(this.ltgRateCode);
            this.grpRateDetails.Controls.Add(this.lblMaxDays);
            this.grpRateDetails.Controls.Add(this.lblMedianDays);
            this.grpRateDetails.Controls.Add(this.lblMinDays);
            this.grpRateDetails.Controls.Add(this.lblMaxDaysLabel);
            this.grpRateDetails.Controls.Add(this.lblMedianDaysLabel);
            this.grpRateDetails.Controls.Add(this.lblMinDaysLabel);
            this.grpRateDetails.Controls.Add(this.chkIsOverrideBillPeriod);
            this.grpRateDetails.Controls.Add(this.ltgRateMinDays);
            this.grpRateDetails.Controls.Add(this.ltgRateMaxDays);
            this.grpRateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRateDetails.Location = new System.Drawing.Point(10, 20);
            this.grpRateDetails.Name = "grpRateDetails";
            this.grpRateDetails.Size = new System.Drawing.Size(406, 241);
            this.grpRateDetails.TabIndex = 40;
            this.grpRateDetails.TabStop = false;
            this.grpRateDetails.Text = "Rate details";
            this.grpRateDetails.ViewEnabled = false;
            // 
            // btnDefineSeason
            // 
            this.btnDefineSeason.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnDefineSeason.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDefineSeason.Enabled = false;
            this.btnDefineSeason.ForeColor = System.Drawing.Color.Yellow;
            this.btnDefineSeason.Image = null;
            this.btnDefineSeason.Location = new System.Drawing.Point(276, 34);
            this.btnDefineSeason.Name = "btnDefineSeason";
            this.btnDefineSeason.SelectNextWhenDisabled = true;
            this.btnDefineSeason.Size = new System.Drawing.Size(99, 23);
            this.btnDefineSeason.TabIndex = 66;
            this.btnDefineSeason.TabStop = true;
            this.btnDefineSeason.Tag = "btnDefine";
            this.btnDefineSeason.Text = "Define Season";
            this.btnDefineSeason.Visible = false;
            this.btnDefineSeason.Click += new System.EventHandler(this.btnDefineSeason_Click);
            // 
            // chkSeasonalRate
            // 
            this.chkSeasonalRate.AutoSize = true;
            this.chkSeasonalRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSeasonalRate.Location = new System.Drawing.Point(171, 38);
            this.chkSeasonalRate.Name = "chkSeasonalRate";
            this.chkSeasonalRate.Size = new System.Drawing.Size(102, 18);
            this.chkSeasonalRate.TabIndex = 65;
            this.chkSeasonalRate.Tag = "chkSeasonalRate";
            this.chkSeasonalRate.Text = "Seasonal rate";
            this.chkSeasonalRate.UseVisualStyleBackColor = false;
            this.chkSeasonalRate.Visible = false;
            this.chkSeasonalRate.CheckedChanged += new System.EventHandler(this.chkSeasonalRate_CheckedChanged);
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(65, 18);
            this.chkIsActive.TabIndex = 60;
            this.chkIsActive.Text = "Active.";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // ltgRate
            // 
            this.ltgRate.CurrencyDecimalDigits = 2;
            this.ltgRate.IsMandatory = true;
            this.ltgRate.IsRequired = false;
            this.ltgRate.LabelTabIndex = 0;
            this.ltgRate.LabelText = "Description:";
            this.ltgRate.LabelWidth = 63;
            this.ltgRate.Location = new System.Drawing.Point(10, 66);
            this.ltgRate.Name = "ltgRate";
            this.ltgRate.Precision = ((byte)(15));
            this.ltgRate.Scale = ((byte)(5));
            this.ltgRate.Size = new System.Drawing.Size(256, 36);
            this.ltgRate.TabIndex = 70;
            this.ltgRate.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRate.TextBoxCausesValidation = true;
            this.ltgRate.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRate.TextBoxEnabled = true;
            this.ltgRate.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRate.TextBoxHeight = 20;
            this.ltgRate.TextBoxMaxLength = 32767;
            this.ltgRate.TextBoxMultiline = false;
            this.ltgRate.TextBoxPasswordChar = '\0';
            this.ltgRate.TextBoxReadOnly = false;
            this.ltgRate.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRate.TextBoxTabIndex = 1;
            this.ltgRate.TextBoxText = "";
            this.ltgRate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRate.TextBoxWidth = 256;
            this.ltgRate.ViewEnabled = false;
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.ComboBoxCausesValidation = true;
            this.lcgBillPeriodID.ComboBoxDataSource = null;
            this.lcgBillPeriodID.ComboBoxDisplayMember = "";
            this.lcgBillPeriodID.ComboBoxEnabled = true;
            this.lcgBillPeriodID.ComboBoxItemHeight = 13;
            this.lcgBillPeriodID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPeriodID.ComboBoxMaxLength = 0;
            this.lcgBillPeriodID.ComboBoxSelectedIndex = -1;
            this.lcgBillPeriodID.ComboBoxSelectedItem = null;
            this.lcgBillPeriodID.ComboBoxSelectedText = "";
            this.lcgBillPeriodID.ComboBoxSelectedValue = null;
            this.lcgBillPeriodID.ComboBoxSorted = false;
            this.lcgBillPeriodID.ComboBoxTabIndex = 1;
            this.lcgBillPeriodID.ComboBoxText = "";
            this.lcgBillPeriodID.ComboBoxValueMember = "";
            this.lcgBillPeriodID.ComboBoxWidth = 256;
            this.lcgBillPeriodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillPeriodID.IsMandatory = true;
            this.lcgBillPeriodID.IsRequired = false;
            this.lcgBillPeriodID.LabelTabIndex = 0;
            this.lcgBillPeriodID.LabelText = "Bill period:";
            this.lcgBillPeriodID.LabelWidth = 55;
            this.lcgBillPeriodID.Location = new System.Drawing.Point(10, 112);
            this.lcgBillPeriodID.Name = "lcgBillPeriodID";
            this.lcgBillPeriodID.Size = new System.Drawing.Size(256, 37);
            this.lcgBillPeriodID.TabIndex = 80;
            this.lcgBillPeriodID.ViewEnabled = false;
            // 
            // ltgRateCode
            // 
            this.ltgRateCode.CurrencyDecimalDigits = 2;
            this.ltgRateCode.IsMandatory = true;
            this.ltgRateCode.IsRequired = false;
            this.ltgRateCode.LabelTabIndex = 0;
            this.ltgRateCode.LabelText = "Rate code:";
            this.ltgRateCode.LabelWidth = 60;
            this.ltgRateCode.Location = new System.Drawing.Point(10, 20);
            this.ltgRateCode.Name = "ltgRateCode";
            this.ltgRateCode.Precision = ((byte)(15));
            this.ltgRateCode.Scale = ((byte)(5));
            this.ltgRateCode.Size = new System.Drawing.Size(67, 36);
            this.ltgRateCode.TabIndex = 50;
            this.ltgRateCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRateCode.TextBoxCausesValidation = true;
            this.ltgRateCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRateCode.TextBoxEnabled = true;
            this.ltgRateCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRateCode.TextBoxHeight = 20;
            this.ltgRateCode.TextBoxMaxLength = 6;
            this.ltgRateCode.TextBoxMultiline = false;
            this.ltgRateCode.TextBoxPasswordChar = '\0';
            this.ltgRateCode.TextBoxReadOnly = false;
            this.ltgRateCode.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRateCode.TextBoxTabIndex = 1;
            this.ltgRateCode.TextBoxText = "";
            this.ltgRateCode.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgRateCode.TextBoxWidth = 67;
            this.ltgRateCode.ViewEnabled = false;
            // 
            // lblMaxDays
            // 
            this.lblMaxDays.AutoSize = true;
            this.lblMaxDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxDays.IsValueFromResource = true;
            this.lblMaxDays.Location = new System.Drawing.Point(210, 159);
            this.lblMaxDays.Name = "lblMaxDays";
            this.lblMaxDays.Size = new System.Drawing.Size(13, 13);
            this.lblMaxDays.TabIndex = 560;
            this.lblMaxDays.Tag = "lblMaxDays";
            this.lblMaxDays.Text = "0";
            // 
            // lblMedianDays
            // 
            this.lblMedianDays.AutoSize = true;
            this.lblMedianDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMedianDays.IsValueFromResource = true;
            this.lblMedianDays.Location = new System.Drawing.Point(340, 159);
            this.lblMedianDays.Name = "lblMedianDays";
            this.lblMedianDays.Size = new System.Drawing.Size(13, 13);
            this.lblMedianDays.TabIndex = 560;
            this.lblMedianDays.Tag = "lblMedianDays";
            this.lblMedianDays.Text = "0";
            // 
            // lblMinDays
            // 
            this.lblMinDays.AutoSize = true;
            this.lblMinDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinDays.IsValueFromResource = true;
            this.lblMinDays.Location = new System.Drawing.Point(90, 159);
            this.lblMinDays.Name = "lblMinDays";
            this.lblMinDays.Size = new System.Drawing.Size(13, 13);
            this.lblMinDays.TabIndex = 560;
            this.lblMinDays.Tag = "lblMinDays";
            this.lblMinDays.Text = "0";
            // 
            // lblMaxDaysLabel
            // 
            this.lblMaxDaysLabel.AutoSize = true;
            this.lblMaxDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxDaysLabel.IsValueFromResource = true;
            this.lblMaxDaysLabel.Location = new System.Drawing.Point(130, 159);
            this.lblMaxDaysLabel.Name = "lblMaxDaysLabel";
            this.lblMaxDaysLabel.Size = new System.Drawing.Size(79, 13);
            this.lblMaxDaysLabel.TabIndex = 560;
            this.lblMaxDaysLabel.Tag = "lblMaxDaysLabel";
            this.lblMaxDaysLabel.Text = "Maximum days:";
            // 
            // lblMedianDaysLabel
            // 
            this.lblMedianDaysLabel.AutoSize = true;
            this.lblMedianDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMedianDaysLabel.IsValueFromResource = true;
            this.lblMedianDaysLabel.Location = new System.Drawing.Point(260, 159);
            this.lblMedianDaysLabel.Name = "lblMedianDaysLabel";
            this.lblMedianDaysLabel.Size = new System.Drawing.Size(75, 13);
            this.lblMedianDaysLabel.TabIndex = 560;
            this.lblMedianDaysLabel.Tag = "lblMedianDaysLabel";
            this.lblMedianDaysLabel.Text = "Average days:";
            // 
            // lblMinDaysLabel
            // 
            this.lblMinDaysLabel.AutoSize = true;
            this.lblMinDaysLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinDaysLabel.IsValueFromResource = true;
            this.lblMinDaysLabel.Location = new System.Drawing.Point(10, 159);
            this.lblMinDaysLabel.Name = "lblMinDaysLabel";
            this.lblMinDaysLabel.Size = new System.Drawing.Size(76, 13);
            this.lblMinDaysLabel.TabIndex = 560;
            this.lblMinDaysLabel.Tag = "lblMinDaysLabel";
            this.lblMinDaysLabel.Text = "Minimum days:";
            // 
            // chkIsOverrideBillPeriod
            // 
            this.chkIsOverrideBillPeriod.AutoSize = true;
            this.chkIsOverrideBillPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 200);
            this.chkIsOverrideBillPeriod.Name = "chkIsOverrideBillPeriod";
            this.chkIsOverrideBillPeriod.Size = new System.Drawing.Size(149, 18);
            this.chkIsOverrideBillPeriod.TabIndex = 120;
            this.chkIsOverrideBillPeriod.Tag = "chkIsOverrideBillPeriod";
            this.chkIsOverrideBillPeriod.Text = "Override Bill Period days.";
            this.chkIsOverrideBillPeriod.UseVisualStyleBackColor = false;
            this.chkIsOverrideBillPeriod.CheckedChanged += new System.EventHandler(this.chkIsOverrideBillPeriod_CheckedChanged);
            // 
            // ltgRateMinDays
            // 
            this.ltgRateMinDays.CausesValidation = false;
            this.ltgRateMinDays.CurrencyDecimalDigits = 2;
            this.ltgRateMinDays.IsMandatory = false;
            this.ltgRateMinDays.IsRequired = false;
            this.ltgRateMinDays.LabelTabIndex = 0;
            this.ltgRateMinDays.LabelText = "Rate min days:";
            this.ltgRateMinDays.LabelWidth = 77;
            this.ltgRateMinDays.Location = new System.Drawing.Point(160, 185);
            this.ltgRateMinDays.Name = "ltgRateMinDays";
            this.ltgRateMinDays.Precision = ((byte)(15));
            this.ltgRateMinDays.Scale = ((byte)(5));
            this.ltgRateMinDays.Size = new System.Drawing.Size(75, 36);
            this.ltgRateMinDays.TabIndex = 130;
            this.ltgRateMinDays.Tag = "ltgRateMinDays";
            this.ltgRateMinDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRateMinDays.TextBoxCausesValidation = true;
            this.ltgRateMinDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRateMinDays.TextBoxEnabled = true;
            this.ltgRateMinDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRateMinDays.TextBoxHeight = 20;
            this.ltgRateMinDays.TextBoxMaxLength = 6;
            this.ltgRateMinDays.TextBoxMultiline = false;
            this.ltgRateMinDays.TextBoxPasswordChar = '\0';
            this.ltgRateMinDays.TextBoxReadOnly = false;
            this.ltgRateMinDays.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRateMinDays.TextBoxTabIndex = 130;
            this.ltgRateMinDays.TextBoxText = "0";
            this.ltgRateMinDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRateMinDays.TextBoxWidth = 75;
            this.ltgRateMinDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgRateMinDays.ViewEnabled = false;
            this.ltgRateMinDays.Visible = false;
            // 
            // ltgRateMaxDays
            // 
            this.ltgRateMaxDays.CausesValidation = false;
            this.ltgRateMaxDays.CurrencyDecimalDigits = 2;
            this.ltgRateMaxDays.IsMandatory = false;
            this.ltgRateMaxDays.IsRequired = false;
            this.ltgRateMaxDays.LabelTabIndex = 0;
            this.ltgRateMaxDays.LabelText = "Rate max days:";
            this.ltgRateMaxDays.LabelWidth = 80;
            this.ltgRateMaxDays.Location = new System.Drawing.Point(245, 185);
            this.ltgRateMaxDays.Name = "ltgRateMaxDays";
            this.ltgRateMaxDays.Precision = ((byte)(15));
            this.ltgRateMaxDays.Scale = ((byte)(5));
            this.ltgRateMaxDays.Size = new System.Drawing.Size(75, 36);
            this.ltgRateMaxDays.TabIndex = 140;
            this.ltgRateMaxDays.Tag = "ltgRateMaxDays";
            this.ltgRateMaxDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRateMaxDays.TextBoxCausesValidation = true;
            this.ltgRateMaxDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRateMaxDays.TextBoxEnabled = true;
            this.ltgRateMaxDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRateMaxDays.TextBoxHeight = 20;
            this.ltgRateMaxDays.TextBoxMaxLength = 6;
            this.ltgRateMaxDays.TextBoxMultiline = false;
            this.ltgRateMaxDays.TextBoxPasswordChar = '\0';
            this.ltgRateMaxDays.TextBoxReadOnly = false;
            this.ltgRateMaxDays.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRateMaxDays.TextBoxTabIndex = 140;
            this.ltgRateMaxDays.TextBoxText = "0";
            this.ltgRateMaxDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRateMaxDays.TextBoxWidth = 75;
            this.ltgRateMaxDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgRateMaxDays.ViewEnabled = false;
            this.ltgRateMaxDays.Visible = false;
            // 
            // tpFeesAndTaxes
            // 
            this.tpFeesAndTaxes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpFeesAndTaxes.Controls.Add(this.grpTaxes);
            this.tpFeesAndTaxes.Controls.Add(this.grpFees);
            this.tpFeesAndTaxes.Location = new System.Drawing.Point(4, 22);
            this.tpFeesAndTaxes.Name = "tpFeesAndTaxes";
            this.tpFeesAndTaxes.Size = new System.Drawing.Size(426, 362);
            this.tpFeesAndTaxes.TabIndex = 1;
            this.tpFeesAndTaxes.Text = "Fees and Taxes";
            // 
            // grpTaxes
            // 
            this.grpTaxes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTaxes.Controls.Add(this.btnOtherTX);
            this.grpTaxes.Controls.Add(this.btnFedTX);
            this.grpTaxes.Controls.Add(this.btnStateTx);
            this.grpTaxes.Controls.Add(this.btnCountyTx);
            this.grpTaxes.Controls.Add(this.btnCityTx);
            this.grpTaxes.Controls.Add(this.lcgOther);
            this.grpTaxes.Controls.Add(this.lcgFederal);
            this.grpTaxes.Controls.Add(this.lcgState);
            this.grpTaxes.Controls.Add(this.lcgCounty);
            this.grpTaxes.Controls.Add(this.lcgCity);
            this.grpTaxes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTaxes.Location = new System.Drawing.Point(10, 181);
            this.grpTaxes.Name = "grpTaxes";
            this.grpTaxes.Size = new System.Drawing.Size(406, 161);
            this.grpTaxes.TabIndex = 160;
            this.grpTaxes.TabStop = false;
            this.grpTaxes.Tag = "grpTaxDetail";
            this.grpTaxes.Text = "Taxes";
            this.grpTaxes.ViewEnabled = false;
            // 
            // btnOtherTX
            // 
            this.btnOtherTX.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnOtherTX.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOtherTX.Location = new System.Drawing.Point(245, 82);
            this.btnOtherTX.Name = "btnOtherTX";
            this.btnOtherTX.SelectNextWhenDisabled = true;
            this.btnOtherTX.Size = new System.Drawing.Size(24, 23);
            this.btnOtherTX.TabIndex = 215;
            this.btnOtherTX.TabStop = false;
            this.btnOtherTX.BackColor = System.Drawing.Color.Transparent;
            this.btnOtherTX.FlatAppearance.BorderSize = 0;
            this.btnOtherTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOtherTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOtherTX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOtherTX.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnOtherTX.UseVisualStyleBackColor = false;
            // 
            // btnFedTX
            // 
            this.btnFedTX.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnFedTX.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnFedTX.Location = new System.Drawing.Point(245, 34);
            this.btnFedTX.Name = "btnFedTX";
            this.btnFedTX.SelectNextWhenDisabled = true;
            this.btnFedTX.Size = new System.Drawing.Size(24, 23);
            this.btnFedTX.TabIndex = 214;
            this.btnFedTX.TabStop = false;
            this.btnFedTX.BackColor = System.Drawing.Color.Transparent;
            this.btnFedTX.FlatAppearance.BorderSize = 0;
            this.btnFedTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFedTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFedTX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFedTX.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnFedTX.UseVisualStyleBackColor = false;
            // 
            // btnStateTx
            // 
            this.btnStateTx.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnStateTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStateTx.Location = new System.Drawing.Point(105, 129);
            this.btnStateTx.Name = "btnStateTx";
            this.btnStateTx.SelectNextWhenDisabled = true;
            this.btnStateTx.Size = new System.Drawing.Size(24, 23);
            this.btnStateTx.TabIndex = 213;
            this.btnStateTx.TabStop = false;
            this.btnStateTx.BackColor = System.Drawing.Color.Transparent;
            this.btnStateTx.FlatAppearance.BorderSize = 0;
            this.btnStateTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStateTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStateTx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStateTx.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnStateTx.UseVisualStyleBackColor = false;
            // 
            // btnCountyTx
            // 
            this.btnCountyTx.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnCountyTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCountyTx.Location = new System.Drawing.Point(105, 82);
            this.btnCountyTx.Name = "btnCountyTx";
            this.btnCountyTx.SelectNextWhenDisabled = true;
            this.btnCountyTx.Size = new System.Drawing.Size(24, 23);
            this.btnCountyTx.TabIndex = 212;
            this.btnCountyTx.TabStop = false;
            this.btnCountyTx.BackColor = System.Drawing.Color.Transparent;
            this.btnCountyTx.FlatAppearance.BorderSize = 0;
            this.btnCountyTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountyTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCountyTx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCountyTx.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCountyTx.UseVisualStyleBackColor = false;
            // 
            // btnCityTx
            // 
            this.btnCityTx.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnCityTx.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCityTx.Location = new System.Drawing.Point(105, 34);
            this.btnCityTx.Name = "btnCityTx";
            this.btnCityTx.SelectNextWhenDisabled = true;
            this.btnCityTx.Size = new System.Drawing.Size(24, 23);
            this.btnCityTx.TabIndex = 211;
            this.btnCityTx.TabStop = false;
            this.btnCityTx.BackColor = System.Drawing.Color.Transparent;
            this.btnCityTx.FlatAppearance.BorderSize = 0;
            this.btnCityTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCityTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCityTx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCityTx.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnCityTx.UseVisualStyleBackColor = false;
            // 
            // lcgOther
            // 
            this.lcgOther.AddBlankRow = false;
            this.lcgOther.ComboBoxCausesValidation = true;
            this.lcgOther.ComboBoxDataSource = null;
            this.lcgOther.ComboBoxDescriptionMember = "";
            this.lcgOther.ComboBoxDisplayMember = "";
            this.lcgOther.ComboBoxEnabled = true;
            this.lcgOther.ComboBoxItemHeight = 13;
            this.lcgOther.ComboBoxMaxDropDownItems = 8;
            this.lcgOther.ComboBoxMaxLength = 0;
            this.lcgOther.ComboBoxSelectedIndex = -1;
            this.lcgOther.ComboBoxSelectedItem = null;
            this.lcgOther.ComboBoxSelectedText = "";
            this.lcgOther.ComboBoxSelectedValue = null;
            this.lcgOther.ComboBoxShowDescription = false;
            this.lcgOther.ComboBoxSorted = false;
            this.lcgOther.ComboBoxTabIndex = 1;
            this.lcgOther.ComboBoxText = "";
            this.lcgOther.ComboBoxValueMember = "";
            this.lcgOther.ComboBoxWidth = 90;
            this.lcgOther.IsRequired = false;
            this.lcgOther.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgOther.LabelTabIndex = 0;
            this.lcgOther.LabelText = "Other:";
            this.lcgOther.LabelWidth = 36;
            this.lcgOther.Location = new System.Drawing.Point(150, 67);
            this.lcgOther.Name = "lcgOther";
            this.lcgOther.Size = new System.Drawing.Size(90, 37);
            this.lcgOther.TabIndex = 210;
            this.lcgOther.ViewEnabled = false;
            // 
            // lcgFederal
            // 
            this.lcgFederal.AddBlankRow = false;
            this.lcgFederal.ComboBoxCausesValidation = true;
            this.lcgFederal.ComboBoxDataSource = null;
            this.lcgFederal.ComboBoxDescriptionMember = "";
            this.lcgFederal.ComboBoxDisplayMember = "";
            this.lcgFederal.ComboBoxEnabled = true;
            this.lcgFederal.ComboBoxItemHeight = 13;
            this.lcgFederal.ComboBoxMaxDropDownItems = 8;
            this.lcgFederal.ComboBoxMaxLength = 0;
            this.lcgFederal.ComboBoxSelectedIndex = -1;
            this.lcgFederal.ComboBoxSelectedItem = null;
            this.lcgFederal.ComboBoxSelectedText = "";
            this.lcgFederal.ComboBoxSelectedValue = null;
            this.lcgFederal.ComboBoxShowDescription = false;
            this.lcgFederal.ComboBoxSorted = false;
            this.lcgFederal.ComboBoxTabIndex = 1;
            this.lcgFederal.ComboBoxText = "";
            this.lcgFederal.ComboBoxValueMember = "";
            this.lcgFederal.ComboBoxWidth = 90;
            this.lcgFederal.IsRequired = false;
            this.lcgFederal.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgFederal.LabelTabIndex = 0;
            this.lcgFederal.LabelText = "Federal:";
            this.lcgFederal.LabelWidth = 45;
            this.lcgFederal.Location = new System.Drawing.Point(150, 20);
            this.lcgFederal.Name = "lcgFederal";
            this.lcgFederal.Size = new System.Drawing.Size(90, 37);
            this.lcgFederal.TabIndex = 200;
            this.lcgFederal.ViewEnabled = false;
            // 
            // lcgState
            // 
            this.lcgState.AddBlankRow = false;
            this.lcgState.ComboBoxCausesValidation = true;
            this.lcgState.ComboBoxDataSource = null;
            this.lcgState.ComboBoxDescriptionMember = "";
            this.lcgState.ComboBoxDisplayMember = "";
            this.lcgState.ComboBoxEnabled = true;
            this.lcgState.ComboBoxItemHeight = 13;
            this.lcgState.ComboBoxMaxDropDownItems = 8;
            this.lcgState.ComboBoxMaxLength = 0;
            this.lcgState.ComboBoxSelectedIndex = -1;
            this.lcgState.ComboBoxSelectedItem = null;
            this.lcgState.ComboBoxSelectedText = "";
            this.lcgState.ComboBoxSelectedValue = null;
            this.lcgState.ComboBoxShowDescription = false;
            this.lcgState.ComboBoxSorted = false;
            this.lcgState.ComboBoxTabIndex = 1;
            this.lcgState.ComboBoxText = "";
            this.lcgState.ComboBoxValueMember = "";
            this.lcgState.ComboBoxWidth = 90;
            this.lcgState.IsRequired = false;
            this.lcgState.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgState.LabelTabIndex = 0;
            this.lcgState.LabelText = "State:";
            this.lcgState.LabelWidth = 35;
            this.lcgState.Location = new System.Drawing.Point(10, 114);
            this.lcgState.Name = "lcgState";
            this.lcgState.Size = new System.Drawing.Size(90, 37);
            this.lcgState.TabIndex = 190;
            this.lcgState.ViewEnabled = false;
            // 
            // lcgCounty
            // 
            this.lcgCounty.AddBlankRow = false;
            this.lcgCounty.ComboBoxCausesValidation = true;
            this.lcgCounty.ComboBoxDataSource = null;
            this.lcgCounty.ComboBoxDescriptionMember = "";
            this.lcgCounty.ComboBoxDisplayMember = "";
            this.lcgCounty.ComboBoxEnabled = true;
            this.lcgCounty.ComboBoxItemHeight = 13;
            this.lcgCounty.ComboBoxMaxDropDownItems = 8;
            this.lcgCounty.ComboBoxMaxLength = 0;
            this.lcgCounty.ComboBoxSelectedIndex = -1;
            this.lcgCounty.ComboBoxSelectedItem = null;
            this.lcgCounty.ComboBoxSelectedText = "";
            this.lcgCounty.ComboBoxSelectedValue = null;
            this.lcgCounty.ComboBoxShowDescription = false;
            this.lcgCounty.ComboBoxSorted = false;
            this.lcgCounty.ComboBoxTabIndex = 1;
            this.lcgCounty.ComboBoxText = "";
            this.lcgCounty.ComboBoxValueMember = "";
            this.lcgCounty.ComboBoxWidth = 90;
            this.lcgCounty.IsRequired = false;
            this.lcgCounty.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCounty.LabelTabIndex = 0;
            this.lcgCounty.LabelText = "County:";
            this.lcgCounty.LabelWidth = 43;
            this.lcgCounty.Location = new System.Drawing.Point(10, 67);
            this.lcgCounty.Name = "lcgCounty";
            this.lcgCounty.Size = new System.Drawing.Size(90, 37);
            this.lcgCounty.TabIndex = 180;
            this.lcgCounty.ViewEnabled = false;
            // 
            // lcgCity
            // 
            this.lcgCity.AddBlankRow = false;
            this.lcgCity.ComboBoxCausesValidation = true;
            this.lcgCity.ComboBoxDataSource = null;
            this.lcgCity.ComboBoxDescriptionMember = "";
            this.lcgCity.ComboBoxDisplayMember = "";
            this.lcgCity.ComboBoxEnabled = true;
            this.lcgCity.ComboBoxItemHeight = 13;
            this.lcgCity.ComboBoxMaxDropDownItems = 8;
            this.lcgCity.ComboBoxMaxLength = 0;
            this.lcgCity.ComboBoxSelectedIndex = -1;
            this.lcgCity.ComboBoxSelectedItem = null;
            this.lcgCity.ComboBoxSelectedText = "";
            this.lcgCity.ComboBoxSelectedValue = null;
            this.lcgCity.ComboBoxShowDescription = false;
            this.lcgCity.ComboBoxSorted = false;
            this.lcgCity.ComboBoxTabIndex = 1;
            this.lcgCity.ComboBoxText = "";
            this.lcgCity.ComboBoxValueMember = "";
            this.lcgCity.ComboBoxWidth = 90;
            this.lcgCity.IsRequired = false;
            this.lcgCity.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgCity.LabelTabIndex = 0;
            this.lcgCity.LabelText = "City:";
            this.lcgCity.LabelWidth = 27;
            this.lcgCity.Location = new System.Drawing.Point(10, 20);
            this.lcgCity.Name = "lcgCity";
            this.lcgCity.Size = new System.Drawing.Size(90, 37);
            this.lcgCity.TabIndex = 170;
            this.lcgCity.ViewEnabled = false;
            // 
            // grpFees
            // 
            this.grpFees.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFees.Controls.Add(this.btnInterest);
            this.grpFees.Controls.Add(this.btnShutoff);
            this.grpFees.Controls.Add(this.btnLien);
            this.grpFees.Controls.Add(this.btnPenalty);
            this.grpFees.Controls.Add(this.btnDiscount);
            this.grpFees.Controls.Add(this.lcgSurchargeID);
            this.grpFees.Controls.Add(this.lcgShutoffCode);
            this.grpFees.Controls.Add(this.lcgLienCode);
            this.grpFees.Controls.Add(this.lcgInterestCode);
            this.grpFees.Controls.Add(this.lcgPenaltyCode);
            this.grpFees.Controls.Add(this.lcgDiscountID);
            this.grpFees.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFees.Location = new System.Drawing.Point(10, 10);
            this.grpFees.Name = "grpFees";
            this.grpFees.Size = new System.Drawing.Size(406, 161);
            this.grpFees.TabIndex = 90;
            this.grpFees.TabStop = false;
            this.grpFees.Text = "Fees";
            this.grpFees.ViewEnabled = false;
            // 
            // btnInterest
            // 
            this.btnInterest.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnInterest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInterest.Location = new System.Drawing.Point(105, 129);
            this.btnInterest.Name = "btnInterest";
            this.btnInterest.SelectNextWhenDisabled = true;
            this.btnInterest.Size = new System.Drawing.Size(24, 23);
            this.btnInterest.TabIndex = 156;
            this.btnInterest.TabStop = false;
            this.btnInterest.BackColor = System.Drawing.Color.Transparent;
            this.btnInterest.FlatAppearance.BorderSize = 0;
            this.btnInterest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnInterest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnInterest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInterest.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnInterest.UseVisualStyleBackColor = false;
            // 
            // btnShutoff
            // 
            this.btnShutoff.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnShutoff.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnShutoff.Location = new System.Drawing.Point(246, 82);
            this.btnShutoff.Name = "btnShutoff";
            this.btnShutoff.SelectNextWhenDisabled = true;
            this.btnShutoff.Size = new System.Drawing.Size(24, 23);
            this.btnShutoff.TabIndex = 154;
            this.btnShutoff.TabStop = false;
            this.btnShutoff.BackColor = System.Drawing.Color.Transparent;
            this.btnShutoff.FlatAppearance.BorderSize = 0;
            this.btnShutoff.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnShutoff.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnShutoff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShutoff.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnShutoff.UseVisualStyleBackColor = false;
            // 
            // btnLien
            // 
            this.btnLien.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnLien.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLien.Location = new System.Drawing.Point(105, 82);
            this.btnLien.Name = "btnLien";
            this.btnLien.SelectNextWhenDisabled = true;
            this.btnLien.Size = new System.Drawing.Size(24, 23);
            this.btnLien.TabIndex = 153;
            this.btnLien.TabStop = false;
            this.btnLien.BackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatAppearance.BorderSize = 0;
            this.btnLien.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLien.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnLien.UseVisualStyleBackColor = false;
            // 
            // btnPenalty
            // 
            this.btnPenalty.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnPenalty.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPenalty.Location = new System.Drawing.Point(245, 34);
            this.btnPenalty.Name = "btnPenalty";
            this.btnPenalty.SelectNextWhenDisabled = true;
            this.btnPenalty.Size = new System.Drawing.Size(24, 23);
            this.btnPenalty.TabIndex = 152;
            this.btnPenalty.TabStop = false;
            this.btnPenalty.BackColor = System.Drawing.Color.Transparent;
            this.btnPenalty.FlatAppearance.BorderSize = 0;
            this.btnPenalty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPenalty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPenalty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPenalty.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnPenalty.UseVisualStyleBackColor = false;
            // 
            // btnDiscount
            // 
            this.btnDiscount.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnDiscount.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDiscount.Location = new System.Drawing.Point(105, 34);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.SelectNextWhenDisabled = true;
            this.btnDiscount.Size = new System.Drawing.Size(24, 23);
            this.btnDiscount.TabIndex = 151;
            this.btnDiscount.TabStop = false;
            this.btnDiscount.BackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.FlatAppearance.BorderSize = 0;
            this.btnDiscount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiscount.Image = NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnDiscount.UseVisualStyleBackColor = false;
            // 
            // lcgSurchargeID
            // 
            this.lcgSurchargeID.AddBlankRow = false;
            this.lcgSurchargeID.ComboBoxCausesValidation = true;
            this.lcgSurchargeID.ComboBoxDataSource = null;
            this.lcgSurchargeID.ComboBoxDescriptionMember = "";
            this.lcgSurchargeID.ComboBoxDisplayMember = "";
            this.lcgSurchargeID.ComboBoxEnabled = true;
            this.lcgSurchargeID.ComboBoxItemHeight = 13;
            this.lcgSurchargeID.ComboBoxMaxDropDownItems = 8;
            this.lcgSurchargeID.ComboBoxMaxLength = 0;
            this.lcgSurchargeID.ComboBoxSelectedIndex = -1;
            this.lcgSurchargeID.ComboBoxSelectedItem = null;
            this.lcgSurchargeID.ComboBoxSelectedText = "";
            this.lcgSurchargeID.ComboBoxSelectedValue = null;
            this.lcgSurchargeID.ComboBoxShowDescription = false;
            this.lcgSurchargeID.ComboBoxSorted = false;
            this.lcgSurchargeID.ComboBoxTabIndex = 1;
            this.lcgSurchargeID.ComboBoxText = "";
            this.lcgSurchargeID.ComboBoxValueMember = "";
            this.lcgSurchargeID.ComboBoxWidth = 90;
            this.lcgSurchargeID.IsRequired = false;
            this.lcgSurchargeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgSurchargeID.LabelTabIndex = 0;
            this.lcgSurchargeID.LabelText = "Surcharge code:";
            this.lcgSurchargeID.LabelWidth = 86;
            this.lcgSurchargeID.Location = new System.Drawing.Point(150, 114);
            this.lcgSurchargeID.Name = "lcgSurchargeID";
            this.lcgSurchargeID.Size = new System.Drawing.Size(90, 37);
            this.lcgSurchargeID.TabIndex = 150;
            this.lcgSurchargeID.ViewEnabled = false;
            // 
            // lcgShutoffCode
            // 
            this.lcgShutoffCode.AddBlankRow = false;
            this.lcgShutoffCode.ComboBoxCausesValidation = true;
            this.lcgShutoffCode.ComboBoxDataSource = null;
            this.lcgShutoffCode.ComboBoxDescriptionMember = "";
            this.lcgShutoffCode.ComboBoxDisplayMember = "";
            this.lcgShutoffCode.ComboBoxEnabled = true;
            this.lcgShutoffCode.ComboBoxItemHeight = 13;
            this.lcgShutoffCode.ComboBoxMaxDropDownItems = 8;
            this.lcgShutoffCode.ComboBoxMaxLength = 0;
            this.lcgShutoffCode.ComboBoxSelectedIndex = -1;
            this.lcgShutoffCode.ComboBoxSelectedItem = null;
            this.lcgShutoffCode.ComboBoxSelectedText = "";
            this.lcgShutoffCode.ComboBoxSelectedValue = null;
            this.lcgShutoffCode.ComboBoxShowDescription = false;
            this.lcgShutoffCode.ComboBoxSorted = false;
            this.lcgShutoffCode.ComboBoxTabIndex = 1;
            this.lcgShutoffCode.ComboBoxText = "";
            this.lcgShutoffCode.ComboBoxValueMember = "";
            this.lcgShutoffCode.ComboBoxWidth = 90;
            this.lcgShutoffCode.IsRequired = false;
            this.lcgShutoffCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgShutoffCode.LabelTabIndex = 0;
            this.lcgShutoffCode.LabelText = "Shutoff code:";
            this.lcgShutoffCode.LabelWidth = 71;
            this.lcgShutoffCode.Location = new System.Drawing.Point(150, 67);
            this.lcgShutoffCode.Name = "lcgShutoffCode";
            this.lcgShutoffCode.Size = new System.Drawing.Size(90, 37);
            this.lcgShutoffCode.TabIndex = 130;
            this.lcgShutoffCode.ViewEnabled = false;
            // 
            // lcgLienCode
            // 
            this.lcgLienCode.AddBlankRow = false;
            this.lcgLienCode.ComboBoxCausesValidation = true;
            this.lcgLienCode.ComboBoxDataSource = null;
            this.lcgLienCode.ComboBoxDescriptionMember = "";
            this.lcgLienCode.ComboBoxDisplayMember = "";
            this.lcgLienCode.ComboBoxEnabled = true;
            this.lcgLienCode.ComboBoxItemHeight = 13;
            this.lcgLienCode.ComboBoxMaxDropDownItems = 8;
            this.lcgLienCode.ComboBoxMaxLength = 0;
            this.lcgLienCode.ComboBoxSelectedIndex = -1;
            this.lcgLienCode.ComboBoxSelectedItem = null;
            this.lcgLienCode.ComboBoxSelectedText = "";
            this.lcgLienCode.ComboBoxSelectedValue = null;
            this.lcgLienCode.ComboBoxShowDescription = false;
            this.lcgLienCode.ComboBoxSorted = false;
            this.lcgLienCode.ComboBoxTabIndex = 1;
            this.lcgLienCode.ComboBoxText = "";
            this.lcgLienCode.ComboBoxValueMember = "";
            this.lcgLienCode.ComboBoxWidth = 90;
            this.lcgLienCode.IsRequired = false;
            this.lcgLienCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgLienCode.LabelTabIndex = 0;
            this.lcgLienCode.LabelText = "Lien code:";
            this.lcgLienCode.LabelWidth = 57;
            this.lcgLienCode.Location = new System.Drawing.Point(10, 67);
            this.lcgLienCode.Name = "lcgLienCode";
            this.lcgLienCode.Size = new System.Drawing.Size(90, 37);
            this.lcgLienCode.TabIndex = 120;
            this.lcgLienCode.ViewEnabled = false;
            // 
            // lcgInterestCode
            // 
            this.lcgInterestCode.AddBlankRow = false;
            this.lcgInterestCode.ComboBoxCausesValidation = true;
            this.lcgInterestCode.ComboBoxDataSource = null;
            this.lcgInterestCode.ComboBoxDescriptionMember = "";
            this.lcgInterestCode.ComboBoxDisplayMember = "";
            this.lcgInterestCode.ComboBoxEnabled = true;
            this.lcgInterestCode.ComboBoxItemHeight = 13;
            this.lcgInterestCode.ComboBoxMaxDropDownItems = 8;
            this.lcgInterestCode.ComboBoxMaxLength = 0;
            this.lcgInterestCode.ComboBoxSelectedIndex = -1;
            this.lcgInterestCode.ComboBoxSelectedItem = null;
            this.lcgInterestCode.ComboBoxSelectedText = "";
            this.lcgInterestCode.ComboBoxSelectedValue = null;
            this.lcgInterestCode.ComboBoxShowDescription = false;
            this.lcgInterestCode.ComboBoxSorted = false;
            this.lcgInterestCode.ComboBoxTabIndex = 1;
            this.lcgInterestCode.ComboBoxText = "";
            this.lcgInterestCode.ComboBoxValueMember = "";
            this.lcgInterestCode.ComboBoxWidth = 90;
            this.lcgInterestCode.IsRequired = false;
            this.lcgInterestCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgInterestCode.LabelTabIndex = 0;
            this.lcgInterestCode.LabelText = "Interest code:";
            this.lcgInterestCode.LabelWidth = 72;
            this.lcgInterestCode.Location = new System.Drawing.Point(10, 114);
            this.lcgInterestCode.Name = "lcgInterestCode";
            this.lcgInterestCode.Size = new System.Drawing.Size(90, 37);
            this.lcgInterestCode.TabIndex = 140;
            this.lcgInterestCode.ViewEnabled = false;
            // 
            // lcgPenaltyCode
            // 
            this.lcgPenaltyCode.AddBlankRow = false;
            this.lcgPenaltyCode.ComboBoxCausesValidation = true;
            this.lcgPenaltyCode.ComboBoxDataSource = null;
            this.lcgPenaltyCode.ComboBoxDescriptionMember = "";
            this.lcgPenaltyCode.ComboBoxDisplayMember = "";
            this.lcgPenaltyCode.ComboBoxEnabled = true;
            this.lcgPenaltyCode.ComboBoxItemHeight = 13;
            this.lcgPenaltyCode.ComboBoxMaxDropDownItems = 8;
            this.lcgPenaltyCode.ComboBoxMaxLength = 0;
            this.lcgPenaltyCode.ComboBoxSelectedIndex = -1;
            this.lcgPenaltyCode.ComboBoxSelectedItem = null;
            this.lcgPenaltyCode.ComboBoxSelectedText = "";
            this.lcgPenaltyCode.ComboBoxSelectedValue = null;
            this.lcgPenaltyCode.ComboBoxShowDescription = false;
            this.lcgPenaltyCode.ComboBoxSorted = false;
            this.lcgPenaltyCode.ComboBoxTabIndex = 1;
            this.lcgPenaltyCode.ComboBoxText = "";
            this.lcgPenaltyCode.ComboBoxValueMember = "";
            this.lcgPenaltyCode.ComboBoxWidth = 90;
            this.lcgPenaltyCode.IsRequired = false;
            this.lcgPenaltyCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPenaltyCode.LabelTabIndex = 0;
            this.lcgPenaltyCode.LabelText = "Penalty code:";
            this.lcgPenaltyCode.LabelWidth = 72;
            this.lcgPenaltyCode.Location = new System.Drawing.Point(150, 20);
            this.lcgPenaltyCode.Name = "lcgPenaltyCode";
            this.lcgPenaltyCode.Size = new System.Drawing.Size(90, 37);
            this.lcgPenaltyCode.TabIndex = 110;
            this.lcgPenaltyCode.ViewEnabled = false;
            // 
            // lcgDiscountID
            // 
            this.lcgDiscountID.AddBlankRow = false;
            this.lcgDiscountID.ComboBoxCausesValidation = true;
            this.lcgDiscountID.ComboBoxDataSource = null;
            this.lcgDiscountID.ComboBoxDescriptionMember = "";
            this.lcgDiscountID.ComboBoxDisplayMember = "";
            this.lcgDiscountID.ComboBoxEnabled = true;
            this.lcgDiscountID.ComboBoxItemHeight = 13;
            this.lcgDiscountID.ComboBoxMaxDropDownItems = 8;
            this.lcgDiscountID.ComboBoxMaxLength = 0;
            this.lcgDiscountID.ComboBoxSelectedIndex = -1;
            this.lcgDiscountID.ComboBoxSelectedItem = null;
            this.lcgDiscountID.ComboBoxSelectedText = "";
            this.lcgDiscountID.ComboBoxSelectedValue = null;
            this.lcgDiscountID.ComboBoxShowDescription = false;
            this.lcgDiscountID.ComboBoxSorted = false;
            this.lcgDiscountID.ComboBoxTabIndex = 1;
            this.lcgDiscountID.ComboBoxText = "";
            this.lcgDiscountID.ComboBoxValueMember = "";
            this.lcgDiscountID.ComboBoxWidth = 90;
            this.lcgDiscountID.IsRequired = false;
            this.lcgDiscountID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgDiscountID.LabelTabIndex = 0;
            this.lcgDiscountID.LabelText = "Discount code:";
            this.lcgDiscountID.LabelWidth = 79;
            this.lcgDiscountID.Location = new System.Drawing.Point(10, 20);
            this.lcgDiscountID.Name = "lcgDiscountID";
            this.lcgDiscountID.Size = new System.Drawing.Size(90, 37);
            this.lcgDiscountID.TabIndex = 100;
            this.lcgDiscountID.ViewEnabled = false;
            // 
            // ocgRateBase
            // 
            this.ocgRateBase.CancelBtnCausesValidation = true;
            this.ocgRateBase.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgRateBase.CancelBtnEnabled = true;
            this.ocgRateBase.CancelBtnTag = "NordabexCancelBtn";
            this.ocgRateBase.CancelBtnText = "Cancel";
            this.ocgRateBase.Location = new System.Drawing.Point(292, 490);
            this.ocgRateBase.Name = "ocgRateBase";
            this.ocgRateBase.OKBtnCausesValidation = true;
            this.ocgRateBase.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgRateBase.OKBtnEnabled = false;
            this.ocgRateBase.OKBtnTag = "NordabexOKBtn";
            this.ocgRateBase.OKBtnText = "OK";
            this.ocgRateBase.Size = new System.Drawing.Size(155, 23);
            this.ocgRateBase.TabIndex = 220;
            this.ocgRateBase.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
            // 
            // grpServiceDetail
            // 
            this.grpServiceDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceDetail.Controls.Add(this.lcgRateTypeID);
            this.grpServiceDetail.Controls.Add(this.lcgServiceID);
            this.grpServiceDetail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServiceDetail.Location = new System.Drawing.Point(10, 10);
            this.grpServiceDetail.Name = "grpServiceDetail";
            this.grpServiceDetail.Size = new System.Drawing.Size(434, 67);
            this.grpServiceDetail.TabIndex = 1;
            this.grpServiceDetail.TabStop = false;
            this.grpServiceDetail.Text = "Service detail";
            this.grpServiceDetail.ViewEnabled = false;
            // 
            // lcgRateTypeID
            // 
            this.lcgRateTypeID.ComboBoxCausesValidation = true;
            this.lcgRateTypeID.ComboBoxDataSource = null;
            this.lcgRateTypeID.ComboBoxDisplayMember = "";
            this.lcgRateTypeID.ComboBoxEnabled = false;
            this.lcgRateTypeID.ComboBoxItemHeight = 13;
            this.lcgRateTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgRateTypeID.ComboBoxMaxLength = 0;
            this.lcgRateTypeID.ComboBoxSelectedIndex = -1;
            this.lcgRateTypeID.ComboBoxSelectedItem = null;
            this.lcgRateTypeID.ComboBoxSelectedText = "";
            this.lcgRateTypeID.ComboBoxSelectedValue = null;
            this.lcgRateTypeID.ComboBoxSorted = false;
            this.lcgRateTypeID.ComboBoxTabIndex = 1;
            this.lcgRateTypeID.ComboBoxText = "";
            this.lcgRateTypeID.ComboBoxValueMember = "";
            this.lcgRateTypeID.ComboBoxWidth = 202;
            this.lcgRateTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRateTypeID.IsMandatory = true;
            this.lcgRateTypeID.IsRequired = false;
            this.lcgRateTypeID.LabelTabIndex = 0;
            this.lcgRateTypeID.LabelText = "Rate type:";
            this.lcgRateTypeID.LabelWidth = 56;
            this.lcgRateTypeID.Location = new System.Drawing.Point(222, 20);
            this.lcgRateTypeID.Name = "lcgRateTypeID";
            this.lcgRateTypeID.Size = new System.Drawing.Size(202, 37);
            this.lcgRateTypeID.TabIndex = 20;
            this.lcgRateTypeID.TabStop = false;
            this.lcgRateTypeID.ViewEnabled = false;
            this.lcgRateTypeID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgRateTypeID_CmbBoxSelectedIndexChanged);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = true;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 1;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.ComboBoxWidth = 202;
            this.lcgServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgServiceID.IsMandatory = true;
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service:";
            this.lcgServiceID.LabelWidth = 46;
            this.lcgServiceID.Location = new System.Drawing.Point(10, 20);
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.Size = new System.Drawing.Size(202, 37);
            this.lcgServiceID.TabIndex = 10;
            this.lcgServiceID.ViewEnabled = false;
            // 
            // eprBase
            // 
            this.eprBase.ContainerControl = this;
            // 
            // RateBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 520);
            this.Controls.Add(this.grpServiceDetail);
            this.Controls.Add(this.ocgRateBase);
            this.Controls.Add(this.tpcRateBase);
            this.Name = "RateBase";
            this.Text = "Rate Base";
            this.tpcRateBase.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.tpFeesAndTaxes.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.grpFees.ResumeLayout(false);
            this.grpServiceDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
