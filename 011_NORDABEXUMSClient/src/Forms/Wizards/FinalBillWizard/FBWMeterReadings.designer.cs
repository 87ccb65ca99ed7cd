#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    partial class FBWMeterReadings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdMeterReadings;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMessages;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnCalculateEstimate;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnEstimateAll;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgMultiplier;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDials;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgDecimals;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgMeterSize;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox ltgReadException;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnEditReads;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgUnbilledUsage;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgActualConsumption;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpPriorReadDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp ltgPriorRead;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        	this.components = new System.ComponentModel.Container();
        	this.ltgUnbilledUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
        	this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
        	this.btnEditReads = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
        	this.btnCalculateEstimate = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
        	this.btnEstimateAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
        	this.ltgMultiplier = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
        	this.ltgDials = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
        	this.ltgDecimals = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
        	this.ltgMeterSize = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
        	this.ltgReadException = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
        	this.lblMessages = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
        	this.grdMeterReadings = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
        	this.ltgActualConsumption = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
        	this.ldpPriorReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
        	this.ltgPriorRead = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
        	this.ltgUnbilledUsage.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// ltgUnbilledUsage
        	// 
        	this.ltgUnbilledUsage.AllowNegative = true;
        	this.ltgUnbilledUsage.compareValidation = false;
        	this.ltgUnbilledUsage.Controls.Add(this.lblMandatory);
        	this.ltgUnbilledUsage.ControlToCompare = null;
        	this.ltgUnbilledUsage.IsMandatory = false;
        	this.ltgUnbilledUsage.IsRequired = false;
        	this.ltgUnbilledUsage.LabelTabIndex = 0;
        	this.ltgUnbilledUsage.LabelText = "Total Unbilled Usage:";
        	this.ltgUnbilledUsage.Location = new System.Drawing.Point(311, 179);
        	this.ltgUnbilledUsage.MinimumValue = new decimal(new int[] {
			-1,
			-1,
			-1,
			-2147483648});
        	this.ltgUnbilledUsage.Name = "ltgUnbilledUsage";
        	this.ltgUnbilledUsage.Precision = ((byte)(20));
        	this.ltgUnbilledUsage.Scale = ((byte)(5));
        	this.ltgUnbilledUsage.Size = new System.Drawing.Size(104, 36);
        	this.ltgUnbilledUsage.TabIndex = 181;
        	this.ltgUnbilledUsage.TabStop = false;
        	this.ltgUnbilledUsage.Tag = "lcgUnbilledUsage";
        	this.ltgUnbilledUsage.TextBoxCausesValidation = true;
        	this.ltgUnbilledUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgUnbilledUsage.TextBoxEnabled = false;
        	this.ltgUnbilledUsage.TextBoxMaxLength = 32767;
        	this.ltgUnbilledUsage.TextBoxMultiline = false;
        	this.ltgUnbilledUsage.TextBoxPasswordChar = '\0';
        	this.ltgUnbilledUsage.TextBoxReadOnly = true;
        	this.ltgUnbilledUsage.TextBoxTabIndex = 1;
        	this.ltgUnbilledUsage.TextBoxText = "";
        	this.ltgUnbilledUsage.TextBoxWidth = 104;
        	this.ltgUnbilledUsage.ValueToCompare = null;
        	// 
        	// lblMandatory
        	// 
        	this.lblMandatory.IsLabelFromResource = true;
        	this.lblMandatory.Location = new System.Drawing.Point(50, 0);
        	this.lblMandatory.Name = "lblMandatory";
        	this.lblMandatory.Size = new System.Drawing.Size(0, 13);
        	this.lblMandatory.TabIndex = 1;
        	// 
        	// btnEditReads
        	// 
        	this.btnEditReads.Location = new System.Drawing.Point(311, 234);
        	this.btnEditReads.Name = "btnEditReads";
        	this.btnEditReads.ParentElement = null;
        	this.btnEditReads.SelectNextWhenDisabled = true;
        	this.btnEditReads.Size = new System.Drawing.Size(104, 23);
        	this.btnEditReads.TabIndex = 180;
        	this.btnEditReads.Tag = "btnEditReads";
        	this.btnEditReads.Text = "Edit Reads";

        	this.btnEditReads.Click += new System.EventHandler(this.btnEditReads_Click);
        	// 
        	// btnCalculateEstimate
        	// 
        	this.btnCalculateEstimate.Enabled = false;
        	this.btnCalculateEstimate.Location = new System.Drawing.Point(311, 264);
        	this.btnCalculateEstimate.Name = "btnCalculateEstimate";
        	this.btnCalculateEstimate.ParentElement = null;
        	this.btnCalculateEstimate.SelectNextWhenDisabled = true;
        	this.btnCalculateEstimate.Size = new System.Drawing.Size(104, 23);
        	this.btnCalculateEstimate.TabIndex = 170;
        	this.btnCalculateEstimate.Tag = "btnCalculateEstimate";
        	this.btnCalculateEstimate.Text = "Calculate Estimate";

        	this.btnCalculateEstimate.Click += new System.EventHandler(this.btnCalculateEstimate_Click);
        	// 
        	// btnEstimateAll
        	// 
        	this.btnEstimateAll.Enabled = false;
        	this.btnEstimateAll.Location = new System.Drawing.Point(311, 293);
        	this.btnEstimateAll.Name = "btnEstimateAll";
        	this.btnEstimateAll.ParentElement = null;
        	this.btnEstimateAll.SelectNextWhenDisabled = true;
        	this.btnEstimateAll.Size = new System.Drawing.Size(104, 23);
        	this.btnEstimateAll.TabIndex = 179;
        	this.btnEstimateAll.Tag = "btnEstimateAll";
        	this.btnEstimateAll.Text = "Estimate All";

        	this.btnEstimateAll.Click += new System.EventHandler(this.btnEstimateAll_Click);
        	// 
        	// ltgMultiplier
        	// 
        	this.ltgMultiplier.AllowNegative = true;
        	this.ltgMultiplier.compareValidation = false;
        	this.ltgMultiplier.ControlToCompare = null;
        	this.ltgMultiplier.IsMandatory = false;
        	this.ltgMultiplier.IsRequired = false;
        	this.ltgMultiplier.LabelTabIndex = 0;
        	this.ltgMultiplier.LabelText = "Multiplier:";
        	this.ltgMultiplier.Location = new System.Drawing.Point(131, 179);
        	this.ltgMultiplier.MinimumValue = new decimal(new int[] {
			-1,
			-1,
			-1,
			-2147483648});
        	this.ltgMultiplier.Name = "ltgMultiplier";
        	this.ltgMultiplier.Precision = ((byte)(0));
        	this.ltgMultiplier.Scale = ((byte)(0));
        	this.ltgMultiplier.Size = new System.Drawing.Size(110, 36);
        	this.ltgMultiplier.TabIndex = 130;
        	this.ltgMultiplier.TabStop = false;
        	this.ltgMultiplier.Tag = "ltgMultiplier";
        	this.ltgMultiplier.TextBoxCausesValidation = true;
        	this.ltgMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgMultiplier.TextBoxEnabled = false;
        	this.ltgMultiplier.TextBoxMaxLength = 32767;
        	this.ltgMultiplier.TextBoxMultiline = false;
        	this.ltgMultiplier.TextBoxPasswordChar = '\0';
        	this.ltgMultiplier.TextBoxReadOnly = true;
        	this.ltgMultiplier.TextBoxTabIndex = 1;
        	this.ltgMultiplier.TextBoxText = "";
        	this.ltgMultiplier.TextBoxWidth = 110;
        	this.ltgMultiplier.ValueToCompare = null;
        	// 
        	// ltgDials
        	// 
        	this.ltgDials.AllowLeadingZero = false;
        	this.ltgDials.AllowNegative = true;
        	this.ltgDials.compareValidation = false;
        	this.ltgDials.ControlToCompare = null;
        	this.ltgDials.IsMandatory = false;
        	this.ltgDials.IsRequired = false;
        	this.ltgDials.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
        	this.ltgDials.LabelTabIndex = 0;
        	this.ltgDials.LabelText = "Dials:";
        	this.ltgDials.LabelWidth = 33;
        	this.ltgDials.Location = new System.Drawing.Point(251, 136);
        	this.ltgDials.MaximumValue = ((long)(999999));
        	this.ltgDials.MinimumValue = ((long)(0));
        	this.ltgDials.Name = "ltgDials";
        	this.ltgDials.Size = new System.Drawing.Size(50, 36);
        	this.ltgDials.TabIndex = 100;
        	this.ltgDials.TabStop = false;
        	this.ltgDials.Tag = "ltgDials";
        	this.ltgDials.TextBoxBackColor = System.Drawing.SystemColors.Control;
        	this.ltgDials.TextBoxCausesValidation = true;
        	this.ltgDials.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgDials.TextBoxEnabled = false;
        	this.ltgDials.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
        	this.ltgDials.TextBoxHeight = 20;
        	this.ltgDials.TextBoxMaxLength = 32767;
        	this.ltgDials.TextBoxMultiline = false;
        	this.ltgDials.TextBoxPasswordChar = '\0';
        	this.ltgDials.TextBoxReadOnly = true;
        	this.ltgDials.TextBoxTabIndex = 1;
        	this.ltgDials.TextBoxText = "";
        	this.ltgDials.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        	this.ltgDials.TextBoxWidth = 50;
        	this.ltgDials.ValueToCompare = null;
        	this.ltgDials.ViewEnabled = false;
        	// 
        	// ltgDecimals
        	// 
        	this.ltgDecimals.AllowLeadingZero = false;
        	this.ltgDecimals.AllowNegative = true;
        	this.ltgDecimals.compareValidation = false;
        	this.ltgDecimals.ControlToCompare = null;
        	this.ltgDecimals.IsMandatory = false;
        	this.ltgDecimals.IsRequired = false;
        	this.ltgDecimals.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
        	this.ltgDecimals.LabelTabIndex = 0;
        	this.ltgDecimals.LabelText = "Decimals:";
        	this.ltgDecimals.LabelWidth = 53;
        	this.ltgDecimals.Location = new System.Drawing.Point(251, 179);
        	this.ltgDecimals.MaximumValue = ((long)(999999));
        	this.ltgDecimals.MinimumValue = ((long)(0));
        	this.ltgDecimals.Name = "ltgDecimals";
        	this.ltgDecimals.Size = new System.Drawing.Size(50, 36);
        	this.ltgDecimals.TabIndex = 120;
        	this.ltgDecimals.TabStop = false;
        	this.ltgDecimals.Tag = "ltgDecimals";
        	this.ltgDecimals.TextBoxBackColor = System.Drawing.SystemColors.Control;
        	this.ltgDecimals.TextBoxCausesValidation = true;
        	this.ltgDecimals.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgDecimals.TextBoxEnabled = false;
        	this.ltgDecimals.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
        	this.ltgDecimals.TextBoxHeight = 20;
        	this.ltgDecimals.TextBoxMaxLength = 32767;
        	this.ltgDecimals.TextBoxMultiline = false;
        	this.ltgDecimals.TextBoxPasswordChar = '\0';
        	this.ltgDecimals.TextBoxReadOnly = true;
        	this.ltgDecimals.TextBoxTabIndex = 1;
        	this.ltgDecimals.TextBoxText = "";
        	this.ltgDecimals.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        	this.ltgDecimals.TextBoxWidth = 50;
        	this.ltgDecimals.ValueToCompare = null;
        	this.ltgDecimals.ViewEnabled = false;
        	// 
        	// ltgMeterSize
        	// 
        	this.ltgMeterSize.LabelText = "Meter size:";
        	this.ltgMeterSize.Location = new System.Drawing.Point(11, 179);
        	this.ltgMeterSize.Name = "ltgMeterSize";
        	this.ltgMeterSize.Size = new System.Drawing.Size(110, 36);
        	this.ltgMeterSize.TabIndex = 80;
        	this.ltgMeterSize.TabStop = false;
        	this.ltgMeterSize.Tag = "lcgMeterSize";
        	this.ltgMeterSize.TextBoxEnabled = false;
        	this.ltgMeterSize.TextBoxReadOnly = true;
        	this.ltgMeterSize.TextBoxTabIndex = 1;
        	this.ltgMeterSize.TextBoxTabStop = false;
        	// 
        	// ltgReadException
        	// 
        	this.ltgReadException.BackColor = System.Drawing.SystemColors.ControlLightLight;
        	this.ltgReadException.Enabled = false;
        	this.ltgReadException.Location = new System.Drawing.Point(10, 236);
        	this.ltgReadException.Multiline = true;
        	this.ltgReadException.Name = "ltgReadException";
        	this.ltgReadException.ReadOnly = true;
        	this.ltgReadException.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        	this.ltgReadException.Size = new System.Drawing.Size(291, 80);
        	this.ltgReadException.TabIndex = 60;
        	this.ltgReadException.Tag = "ltgReadException";
        	// 
        	// lblMessages
        	// 
        	this.lblMessages.IsLabelFromResource = true;
        	this.lblMessages.Location = new System.Drawing.Point(10, 220);
        	this.lblMessages.Name = "lblMessages";
        	this.lblMessages.Size = new System.Drawing.Size(58, 13);
        	this.lblMessages.TabIndex = 60;
        	this.lblMessages.Tag = "lblMessages";
        	this.lblMessages.Text = "Messages:";
        	// 
        	// grdMeterReadings
        	// 
        	this.grdMeterReadings.DataMember = "";
        	this.grdMeterReadings.EnableMultipleSelection = false;
        	this.grdMeterReadings.HeaderKey = "FBWMeterReadings.grdMeterReadings";
        	this.grdMeterReadings.IsColumnResized = true;
        	this.grdMeterReadings.Location = new System.Drawing.Point(10, 0);
        	this.grdMeterReadings.Name = "grdMeterReadings";
        	this.grdMeterReadings.ParentElement = null;
        	this.grdMeterReadings.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
        	this.grdMeterReadings.Size = new System.Drawing.Size(405, 130);
        	this.grdMeterReadings.TabIndex = 0;
        	this.grdMeterReadings.Tag = "grdMeterReadings";
        	// 
        	// ltgActualConsumption
        	// 
        	this.ltgActualConsumption.AllowNegative = true;
        	this.ltgActualConsumption.compareValidation = false;
        	this.ltgActualConsumption.ControlToCompare = null;
        	this.ltgActualConsumption.IsMandatory = false;
        	this.ltgActualConsumption.IsRequired = false;
        	this.ltgActualConsumption.LabelTabIndex = 0;
        	this.ltgActualConsumption.LabelText = "Current Usage:";
        	this.ltgActualConsumption.Location = new System.Drawing.Point(311, 136);
        	this.ltgActualConsumption.MinimumValue = new decimal(new int[] {
			-1,
			-1,
			-1,
			-2147483648});
        	this.ltgActualConsumption.Name = "ltgActualConsumption";
        	this.ltgActualConsumption.Precision = ((byte)(20));
        	this.ltgActualConsumption.Scale = ((byte)(5));
        	this.ltgActualConsumption.Size = new System.Drawing.Size(104, 36);
        	this.ltgActualConsumption.TabIndex = 182;
        	this.ltgActualConsumption.Tag = "lcgActualUsage";
        	this.ltgActualConsumption.TextBoxCausesValidation = true;
        	this.ltgActualConsumption.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgActualConsumption.TextBoxEnabled = true;
        	this.ltgActualConsumption.TextBoxMaxLength = 32767;
        	this.ltgActualConsumption.TextBoxMultiline = false;
        	this.ltgActualConsumption.TextBoxPasswordChar = '\0';
        	this.ltgActualConsumption.TextBoxReadOnly = true;
        	this.ltgActualConsumption.TextBoxTabIndex = 1;
        	this.ltgActualConsumption.TextBoxText = "";
        	this.ltgActualConsumption.TextBoxWidth = 104;
        	this.ltgActualConsumption.ValueToCompare = null;
        	// 
        	// ldpPriorReadDate
        	// 
        	this.ldpPriorReadDate.LabelText = "Prior read date:";
        	this.ldpPriorReadDate.Location = new System.Drawing.Point(10, 136);
        	this.ldpPriorReadDate.Name = "ldpPriorReadDate";
        	this.ldpPriorReadDate.Size = new System.Drawing.Size(110, 36);
        	this.ldpPriorReadDate.TabIndex = 183;
        	this.ldpPriorReadDate.Tag = "ldpPriorDate";
        	// 
        	// ltgPriorRead
        	// 
        	this.ltgPriorRead.AllowNegative = false;
        	this.ltgPriorRead.compareValidation = false;
        	this.ltgPriorRead.ControlToCompare = null;
        	this.ltgPriorRead.IsMandatory = false;
        	this.ltgPriorRead.IsRequired = false;
        	this.ltgPriorRead.LabelTabIndex = 0;
        	this.ltgPriorRead.LabelText = "Prior read:";
        	this.ltgPriorRead.Location = new System.Drawing.Point(131, 136);
        	this.ltgPriorRead.MinimumValue = new decimal(new int[] {
			0,
			0,
			0,
			65536});
        	this.ltgPriorRead.Name = "ltgPriorRead";
        	this.ltgPriorRead.Precision = ((byte)(0));
        	this.ltgPriorRead.Scale = ((byte)(0));
        	this.ltgPriorRead.Size = new System.Drawing.Size(110, 36);
        	this.ltgPriorRead.TabIndex = 184;
        	this.ltgPriorRead.Tag = "ltgPriorRead";
        	this.ltgPriorRead.TextBoxCausesValidation = true;
        	this.ltgPriorRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        	this.ltgPriorRead.TextBoxEnabled = true;
        	this.ltgPriorRead.TextBoxMaxLength = 32767;
        	this.ltgPriorRead.TextBoxMultiline = false;
        	this.ltgPriorRead.TextBoxPasswordChar = '\0';
        	this.ltgPriorRead.TextBoxReadOnly = false;
        	this.ltgPriorRead.TextBoxTabIndex = 2;
        	this.ltgPriorRead.TextBoxText = "";
        	this.ltgPriorRead.TextBoxWidth = 110;
        	this.ltgPriorRead.ValueToCompare = null;

        	this.ltgPriorRead.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgPriorRead_TextBoxValidated);
        	// 
        	// FBWMeterReadings
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.Controls.Add(this.ltgPriorRead);
        	this.Controls.Add(this.ldpPriorReadDate);
        	this.Controls.Add(this.ltgActualConsumption);
        	this.Controls.Add(this.ltgUnbilledUsage);
        	this.Controls.Add(this.btnEditReads);
        	this.Controls.Add(this.btnCalculateEstimate);
        	this.Controls.Add(this.btnEstimateAll);
        	this.Controls.Add(this.ltgMultiplier);
        	this.Controls.Add(this.ltgDials);
        	this.Controls.Add(this.ltgDecimals);
        	this.Controls.Add(this.ltgMeterSize);
        	this.Controls.Add(this.ltgReadException);
        	this.Controls.Add(this.lblMessages);
        	this.Controls.Add(this.grdMeterReadings);
        	this.Location = new System.Drawing.Point(175, 75);
        	this.Name = "FBWMeterReadings";
        	this.Size = new System.Drawing.Size(425, 328);
        	this.Tag = "EnterMeterReadings";
        	this.ltgUnbilledUsage.ResumeLayout(false);
        	this.ltgUnbilledUsage.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.grdMeterReadings)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }

        #endregion
    }
}
