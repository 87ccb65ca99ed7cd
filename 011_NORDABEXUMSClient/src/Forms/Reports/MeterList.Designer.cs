using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public partial class MeterList : NordabexReportBaseForm
    {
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

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpMetersToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstMeterSizes = new System.Windows.Forms.CheckedListBox();
            this.chkAllMeters = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMeterSize = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMeterOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMeterOn = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpMetersToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(340, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2004, 5, 24, 9, 52, 47, 0);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 296);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(340, 51);
            this.grpSortOrder.TabIndex = 330;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpMetersToInclude
            // 
            this.grpMetersToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMetersToInclude.Controls.Add(this.lstMeterSizes);
            this.grpMetersToInclude.Controls.Add(this.chkAllMeters);
            this.grpMetersToInclude.Controls.Add(this.chkMeterSize);
            this.grpMetersToInclude.Controls.Add(this.chkMeterOff);
            this.grpMetersToInclude.Controls.Add(this.chkMeterOn);
            this.grpMetersToInclude.Location = new System.Drawing.Point(368, 86);
            this.grpMetersToInclude.Name = "grpMetersToInclude";
            this.grpMetersToInclude.Size = new System.Drawing.Size(340, 200);
            this.grpMetersToInclude.TabIndex = 230;
            this.grpMetersToInclude.TabStop = false;
            this.grpMetersToInclude.Tag = "grpMeterstoInclude";
            this.grpMetersToInclude.Text = "Meters to include";
            // 
            // lstMeterSizes
            // 
            this.lstMeterSizes.CheckOnClick = true;
            this.lstMeterSizes.Enabled = false;
            this.lstMeterSizes.Location = new System.Drawing.Point(10, 65);
            this.lstMeterSizes.Name = "lstMeterSizes";
            this.lstMeterSizes.ScrollAlwaysVisible = true;
            this.lstMeterSizes.Size = new System.Drawing.Size(278, 124);
            this.lstMeterSizes.TabIndex = 270;
            // 
            // chkAllMeters
            // 
            this.chkAllMeters.AutoSize = true;
            this.chkAllMeters.Checked = true;
            this.chkAllMeters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllMeters.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllMeters.Location = new System.Drawing.Point(110, 44);
            this.chkAllMeters.Name = "chkAllMeters";
            this.chkAllMeters.Size = new System.Drawing.Size(77, 18);
            this.chkAllMeters.TabIndex = 300;
            this.chkAllMeters.Tag = "chkAllMeters";
            this.chkAllMeters.Text = "All meters";
            this.chkAllMeters.UseVisualStyleBackColor = false;
            // 
            // chkMeterSize
            // 
            this.chkMeterSize.AutoSize = true;
            this.chkMeterSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterSize.Location = new System.Drawing.Point(10, 44);
            this.chkMeterSize.Name = "chkMeterSize";
            this.chkMeterSize.Size = new System.Drawing.Size(80, 18);
            this.chkMeterSize.TabIndex = 260;
            this.chkMeterSize.Tag = "chkMeterSize";
            this.chkMeterSize.Text = "Meter size";
            this.chkMeterSize.UseVisualStyleBackColor = false;
            this.chkMeterSize.CheckedChanged += new System.EventHandler(this.chkMeterSize_CheckedChanged);
            // 
            // chkMeterOff
            // 
            this.chkMeterOff.AutoSize = true;
            this.chkMeterOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterOff.Location = new System.Drawing.Point(110, 20);
            this.chkMeterOff.Name = "chkMeterOff";
            this.chkMeterOff.Size = new System.Drawing.Size(74, 18);
            this.chkMeterOff.TabIndex = 250;
            this.chkMeterOff.Tag = "chkMeteroff";
            this.chkMeterOff.Text = "Meter off";
            this.chkMeterOff.UseVisualStyleBackColor = false;
            // 
            // chkMeterOn
            // 
            this.chkMeterOn.AutoSize = true;
            this.chkMeterOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMeterOn.Location = new System.Drawing.Point(10, 20);
            this.chkMeterOn.Name = "chkMeterOn";
            this.chkMeterOn.Size = new System.Drawing.Size(74, 18);
            this.chkMeterOn.TabIndex = 240;
            this.chkMeterOn.Tag = "chkMeteron";
            this.chkMeterOn.Text = "Meter on";
            this.chkMeterOn.UseVisualStyleBackColor = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 357);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(340, 51);
            this.grpReportType.TabIndex = 350;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 360;
            this.cboReportType.ViewEnabled = false;
            // 
            // MeterList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpMetersToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "MeterList";
            this.Tag = "MeterList";
            this.Text = "Meter List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpMetersToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpMetersToInclude.ResumeLayout(false);
            this.grpMetersToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMetersToInclude;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMeterOn;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMeterOff;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private System.Data.DataTable dtbSortOrder;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMeterSize;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkAllMeters;
        private System.Data.DataTable dtbInstallation;
        private System.Data.DataTable dtbMeterSize;
        private System.Windows.Forms.CheckedListBox lstMeterSizes;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
    }
}
