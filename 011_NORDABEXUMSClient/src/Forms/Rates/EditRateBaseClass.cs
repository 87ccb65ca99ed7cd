/*
 * Builds a rate-editing dialog with service and rate type lists, a rate code, a description field
 * and a bill period list, plus read-only minimum, average and maximum day counts for the chosen
 * bill period. PopulateCombos loads all three lists for a company from one remote DataSet, picks
 * the starting bill period, and only then attaches the selection handler. From then on that
 * handler keeps intAverageDays and the override day fields in step with the chosen period. Ticking
 * the override box reveals editable minimum and maximum day fields, which ValidateRateData checks
 * against that average.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;



#region LocalReferences

using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Shared.Models;

#endregion

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public class EditRateBaseClass : NordabexForm
    {
        #region UserDeclareVariable

        protected NordabexGroupBox grpServiceDetail;
        protected NordabexLblCmbGrp lcgServiceID;
        protected NordabexTabPage tpGeneral;
        protected NordabexLblCmbGrp lcgRateTypeID;
        protected NordabexGroupBox grpRateDetails;
        protected NordabexCheckBox chkIsActive;
        protected NordabexLblTxtGrp ltgRateCode;
        protected NordabexLblTxtGrp ltgRate;
        protected NordabexLblCmbGrp lcgBillPeriodID;
        protected NordabexOKCancelBtnGrp ocgEditRateBase;
        protected NordabexTabControl tpcEditRateBase;
        public NordabexErrorProvider eprBase;
        protected NordabexLabel lblMaxDays;
        protected NordabexLabel lblMinDays;
        protected NordabexLabel lblMedianDays;
        protected NordabexLabel lblMaxDaysLabel;
        protected NordabexLabel lblMinDaysLabel;
        protected NordabexLabel lblMedianDaysLabel;
        protected NordabexCheckBox chkIsOverrideBillPeriod;
        protected NordabexLblTxtGrp ltgRateMinDays;
        protected NordabexLblTxtGrp ltgRateMaxDays;

        private IContainer components;
        private Validator objValidator;
        /// <summary>
        /// MedianDays of the selected bill period; ValidateRateData uses it as the upper limit for
        /// minimum days and the lower limit for maximum days.
        /// </summary>
        private int intAverageDays;


        #endregion

        #region UserDefineMethods

        public EditRateBaseClass()
        {
            // Must run before DisplayTextInUpperCase, which reaches into ltgRateCode and would
            // find it null otherwise.
            InitializeComponent();
            DisplayTextInUpperCase();
            // Lets Esc press the Cancel button, whose CancelClicked handler closes the form.
            this.CancelButton = this.ocgEditRateBase.NordabexCancelBtn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out and wires the controls. The two override day fields start hidden, skip
        /// validation and hold Int32 values of up to six characters. The OK button starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NORDABEX.UMS.Client.Forms.Rates.EditRateBaseClass));
            this.tpcEditRateBase = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpGeneral = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpRateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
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
            this.ocgEditRateBase = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexOKCancelBtnGrp();
            this.grpServiceDetail = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRateTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.eprBase = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.tpcEditRateBase.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.grpServiceDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
            this.SuspendLayout();
            // 
            // tpcEditRateBase
            // 
            this.tpcEditRateBase.Controls.Add(this.tpGeneral);
            this.tpcEditRateBase.Location = new System.Drawing.Point(10, 87);
            this.tpcEditRateBase.Name = "tpcEditRateBase";
            this.tpcEditRateBase.SelectedIndex = 0;
            this.tpcEditRateBase.Size = new System.Drawing.Size(434, 336);
            this.tpcEditRateBase.TabIndex = 30;
            this.tpcEditRateBase.Tag = "tpcEditRateBase";
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpGeneral.Controls.Add(this.grpRateDetails);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(426, 310);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Tag = "tpGeneral";
            this.tpGeneral.Text = "General";
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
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
            this.grpRateDetails.Tag = "grpRateDetails";
            this.grpRateDetails.Text = "Rate details";
            this.grpRateDetails.ViewEnabled = false;
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(87, 37);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 60;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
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
            this.ltgRate.Tag = "ltgDescription";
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
            this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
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
            this.ltgRateCode.Tag = "ltgRateCode";
            this.ltgRateCode.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRateCode.TextBoxCausesValidation = true;
            this.ltgRateCode.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRateCode.TextBoxEnabled = true;
            this.ltgRateCode.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRateCode.TextBoxHeight = 20;
            this.ltgRateCode.TextBoxMaxLength = 32767;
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
            this.ltgRateMinDays.LabelText = "Rate code:";
            this.ltgRateMinDays.LabelWidth = 60;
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
            this.ltgRateMinDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Int32;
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
            this.ltgRateMaxDays.LabelText = "Rate Max days:";
            this.ltgRateMaxDays.LabelWidth = 81;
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
            this.ltgRateMaxDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Int32;
            this.ltgRateMaxDays.ViewEnabled = false;
            this.ltgRateMaxDays.Visible = false;
            // 
            // ocgEditRateBase
            // 
            this.ocgEditRateBase.CancelBtnCausesValidation = true;
            this.ocgEditRateBase.CancelBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgEditRateBase.CancelBtnEnabled = true;
            this.ocgEditRateBase.CancelBtnTag = "NordabexCancelBtn";
            this.ocgEditRateBase.CancelBtnText = "Cancel";
            this.ocgEditRateBase.Location = new System.Drawing.Point(288, 438);
            this.ocgEditRateBase.Name = "ocgEditRateBase";
            this.ocgEditRateBase.OKBtnCausesValidation = true;
            this.ocgEditRateBase.OKBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.ocgEditRateBase.OKBtnEnabled = false;
            this.ocgEditRateBase.OKBtnTag = "NordabexOKBtn";
            this.ocgEditRateBase.OKBtnText = "OK";
            this.ocgEditRateBase.Size = new System.Drawing.Size(155, 23);
            this.ocgEditRateBase.TabIndex = 90;
            this.ocgEditRateBase.Tag = "ocgEditRateBase";
            this.ocgEditRateBase.CancelClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CancelClickedHandler(this.nordabexOKCancelBtnGrp1_CancelClicked);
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
            this.grpServiceDetail.Tag = "grpServiceDetails";
            this.grpServiceDetail.Text = "Service Detail";
            this.grpServiceDetail.ViewEnabled = false;
            // 
            // lcgRateTypeID
            // 
            this.lcgRateTypeID.ComboBoxCausesValidation = true;
            this.lcgRateTypeID.ComboBoxDataSource = null;
            this.lcgRateTypeID.ComboBoxDisplayMember = "";
            this.lcgRateTypeID.ComboBoxEnabled = true;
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
            this.lcgRateTypeID.Enabled = false;
            this.lcgRateTypeID.IsMandatory = true;
            this.lcgRateTypeID.IsRequired = false;
            this.lcgRateTypeID.LabelTabIndex = 0;
            this.lcgRateTypeID.LabelText = "Rate type:";
            this.lcgRateTypeID.LabelWidth = 56;
            this.lcgRateTypeID.Location = new System.Drawing.Point(222, 20);
            this.lcgRateTypeID.Name = "lcgRateTypeID";
            this.lcgRateTypeID.Size = new System.Drawing.Size(202, 37);
            this.lcgRateTypeID.TabIndex = 20;
            this.lcgRateTypeID.Tag = "lcgRateTypeID";
            this.lcgRateTypeID.ViewEnabled = false;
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
            this.lcgServiceID.Tag = "lcgService";
            this.lcgServiceID.ViewEnabled = false;
            // 
            // eprBase
            // 
            this.eprBase.ContainerControl = this;
            // 
            // EditRateBaseClass
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(454, 468);
            this.Controls.Add(this.grpServiceDetail);
            this.Controls.Add(this.ocgEditRateBase);
            this.Controls.Add(this.tpcEditRateBase);
            this.Name = "EditRateBaseClass";
            this.Text = "Edit Rate Base";
            this.tpcEditRateBase.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.grpServiceDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Showing the fields also turns on their validation and copies in the bound bill period
        /// values, so any earlier edits are replaced. Hiding them does not clear their text.
        /// </summary>
        private void chkIsOverrideBillPeriod_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkIsOverrideBillPeriod.Checked)
            {
                this.ltgRateMaxDays.Visible = true;
                this.ltgRateMinDays.Visible = true;
                this.ltgRateMaxDays.CausesValidation = true;
                this.ltgRateMinDays.CausesValidation = true;
                ltgRateMaxDays.TextBoxText = this.lblMaxDays.Text;
                ltgRateMinDays.TextBoxText = this.lblMinDays.Text;
            }
            else
            {
                this.ltgRateMaxDays.Visible = false;
                this.ltgRateMinDays.Visible = false;
            }
        }

        /// <summary>
        /// Builds a new Validator on each call, so only this call's checks decide the result. When
        /// the override is off, no check runs.
        /// </summary>
        protected bool ValidateRateData()
        {
            // Clears messages from any earlier failed check first, so an override that is now off
            // leaves no error icon behind.
            eprBase.SetError(this.ltgRateMaxDays,"");
            eprBase.SetError(this.ltgRateMinDays,"");
            objValidator = new Validator(this.eprBase);

            if (this.chkIsOverrideBillPeriod.Checked)
            {
                objValidator.IsValid(this.ltgRateMaxDays, Utils.Enumerations.ValidMethods.IsEmpty);
                objValidator.IsValid(this.ltgRateMinDays, Utils.Enumerations.ValidMethods.IsEmpty);
                // For example, with an average of 30, minimum days must lie between 1 and 30, and
                // maximum days between 30 and 545.
                objValidator.IsValid(this.ltgRateMinDays, "1", intAverageDays.ToString(), Utils.Enumerations.ValidMethods.InRange);
                objValidator.IsValid(this.ltgRateMaxDays, intAverageDays.ToString(), "545", Utils.Enumerations.ValidMethods.InRange);
            }
            return objValidator.ValidationStatus;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Attached only at the end of PopulateCombos. The selected item is cast to DataRowView
        /// because the list is bound to a DataTable. Choosing a new period also overwrites whatever
        /// the user typed into the override fields.
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            if (this.lcgBillPeriodID.ComboBoxSelectedItem != null)
            {
                DataRowView drv = (DataRowView)this.lcgBillPeriodID.ComboBoxSelectedItem;
                intAverageDays = System.Convert.ToInt32(drv["MedianDays"]);
                ltgRateMaxDays.TextBoxText = drv["MaxDays"].ToString();
                ltgRateMinDays.TextBoxText = drv["MinDays"].ToString();
            }
        }

        private void DisplayTextInUpperCase()
        {
            // Only the rate code box is forced to upper case. Other text keeps its normal casing.
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgRateCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }



        #endregion
        #region UserDefinedEvent

        private void nordabexOKCancelBtnGrp1_CancelClicked()
        {
            this.Close();
        }
        #endregion

        #region UserDefinedMethod

        /// <summary>
        /// Errors from the remote call, or a table missing from the returned DataSet, are shown in
        /// a message box and not rethrown. Binding then stops at the step that failed.
        /// </summary>
        protected void PopulateCombos(int companyid)
        {
            try
            {
                DataSet dsCombo = new DataSet();

                dsCombo = Utils.RemoteObjects.Invoke<Interfaces.IRatesUtils, DataSet>((objRateUtils) =>
                {
                    return objRateUtils.PrepopulateEditRateBase(companyid);
                });

                DataTable dt = dsCombo.Tables["RateType"];
                this.lcgRateTypeID.ComboBoxDisplayMember = "RateType";
                this.lcgRateTypeID.ComboBoxValueMember = "RateTypeID";
                // Starting at index -1 leaves both service and rate type unselected until a caller
                // sets them.
                this.lcgRateTypeID.ComboBoxDataSource = dt.DefaultView;
                this.lcgRateTypeID.ComboBoxSelectedIndex = -1;

                DataTable dtService = dsCombo.Tables["Service"];
                this.lcgServiceID.ComboBoxDisplayMember = "Service";
                this.lcgServiceID.ComboBoxValueMember = "ServiceID";
                this.lcgServiceID.ComboBoxDataSource = dtService.DefaultView;
                this.lcgServiceID.ComboBoxSelectedIndex = -1;

                DataTable dtBillPeriod = dsCombo.Tables["BillPeriod"];
                this.lcgBillPeriodID.ComboBoxDisplayMember = "BillPeriod";
                this.lcgBillPeriodID.ComboBoxValueMember = "BillPeriodID";
                // The label bindings below use this same source, so the labels follow the bill
                // period row.
                this.lcgBillPeriodID.ComboBoxDataSource = dtBillPeriod.Copy();
                // For example, five rows give index 2 (the third row), one row gives 0, and an
                // empty table gives -1, which leaves nothing selected.
                int intInitialIndex = Math.Min(2, dtBillPeriod.Rows.Count - 1);
                this.lcgBillPeriodID.ComboBoxSelectedIndex = intInitialIndex;

                // This must match the ComboBoxSelectedIndex set above. The change handler is not
                // attached yet, so the initial average is read here by hand. With fewer than
                // three rows the last row is used, and with none the average stays 0.
                intAverageDays = intInitialIndex >= 0 ? System.Convert.ToInt32(dtBillPeriod.Rows[intInitialIndex]["MedianDays"]) : 0;

                 // This is attached only after the initial selection, so setting the initial
                 // index did not run the handler.
                 this.lcgBillPeriodID.CmbBoxSelectedIndexChanged += lcgBillPeriodID_CmbBoxSelectedIndexChanged;

                lblMaxDays.DataBindings.Add("Text", this.lcgBillPeriodID.ComboBoxDataSource, "MaxDays");
                lblMinDays.DataBindings.Add("Text", this.lcgBillPeriodID.ComboBoxDataSource, "MinDays");
                lblMedianDays.DataBindings.Add("Text", this.lcgBillPeriodID.ComboBoxDataSource, "MedianDays");
                // Seeds the hidden override fields from the freshly bound labels, because the
                // selection handler did not run for the initial index.
                ltgRateMaxDays.TextBoxText = this.lblMaxDays.Text;
                ltgRateMinDays.TextBoxText = this.lblMinDays.Text;

             }
            catch (ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {

                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.LocalizedMessage), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        #endregion



    }
}
