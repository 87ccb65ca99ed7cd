namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class BackflowTestingResults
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
            this.grpTestingDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpBackflowsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkUntested = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkTested = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpTestResult = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTestResult = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstTestResults = new System.Windows.Forms.CheckedListBox();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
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
            this.grpTestingDateRange.SuspendLayout();
            this.grpBackflowsToInclude.SuspendLayout();
            this.grpTestResult.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            //
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(361, 447);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 447);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(591, 447);
            // 
            // grpTestingDateRange
            // 
            this.grpTestingDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTestingDateRange.Controls.Add(this.ldpTo);
            this.grpTestingDateRange.Controls.Add(this.ldpFrom);
            this.grpTestingDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpTestingDateRange.Name = "grpTestingDateRange";
            this.grpTestingDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpTestingDateRange.TabIndex = 200;
            this.grpTestingDateRange.TabStop = false;
            this.grpTestingDateRange.Tag = "grpTestingDateRange";
            this.grpTestingDateRange.Text = "Testing date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = System.DateTime.Today;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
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
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpBackflowsToInclude
            // 
            this.grpBackflowsToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBackflowsToInclude.Controls.Add(this.chkUntested);
            this.grpBackflowsToInclude.Controls.Add(this.chkTested);
            this.grpBackflowsToInclude.Location = new System.Drawing.Point(368, 86);
            this.grpBackflowsToInclude.Name = "grpBackflowsToInclude";
            this.grpBackflowsToInclude.Size = new System.Drawing.Size(298, 70);
            this.grpBackflowsToInclude.TabIndex = 260;
            this.grpBackflowsToInclude.TabStop = false;
            this.grpBackflowsToInclude.Tag = "grpBackflowsToInclude";
            this.grpBackflowsToInclude.Text = "Backflows to include";
            // 
            // chkUntested
            // 
            this.chkUntested.AutoSize = true;
            this.chkUntested.Checked = true;
            this.chkUntested.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUntested.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUntested.Location = new System.Drawing.Point(10, 20);
            this.chkUntested.Name = "chkUntested";
            this.chkUntested.Size = new System.Drawing.Size(75, 18);
            this.chkUntested.TabIndex = 260;
            this.chkUntested.Tag = "chkUntested";
            this.chkUntested.Text = "Untested";
            this.chkUntested.UseVisualStyleBackColor = false;
            this.chkUntested.CheckedChanged += new System.EventHandler(this.chkUntested_CheckedChanged);
            // 
            // chkTested
            // 
            this.chkTested.AutoSize = true;
            this.chkTested.Checked = true;
            this.chkTested.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTested.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTested.Location = new System.Drawing.Point(10, 40);
            this.chkTested.Name = "chkTested";
            this.chkTested.Size = new System.Drawing.Size(65, 18);
            this.chkTested.TabIndex = 260;
            this.chkTested.Tag = "chkTested";
            this.chkTested.Text = "Tested";
            this.chkTested.UseVisualStyleBackColor = false;
            this.chkTested.CheckedChanged += new System.EventHandler(this.chkTested_CheckedChanged);
            // 
            // grpTestResult
            // 
            this.grpTestResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTestResult.Controls.Add(this.chkTestResult);
            this.grpTestResult.Controls.Add(this.lstTestResults);
            this.grpTestResult.Location = new System.Drawing.Point(368, 166);
            this.grpTestResult.Name = "grpTestResult";
            this.grpTestResult.Size = new System.Drawing.Size(298, 151);
            this.grpTestResult.TabIndex = 260;
            this.grpTestResult.TabStop = false;
            this.grpTestResult.Tag = "grpTestResult";
            this.grpTestResult.Text = "Test results to include";
            // 
            // chkTestResult
            // 
            this.chkTestResult.AutoSize = true;
            this.chkTestResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTestResult.Location = new System.Drawing.Point(10, 20);
            this.chkTestResult.Name = "chkTestResult";
            this.chkTestResult.Size = new System.Drawing.Size(81, 18);
            this.chkTestResult.TabIndex = 260;
            this.chkTestResult.Tag = "chkTestResult";
            this.chkTestResult.Text = "Test result";
            this.chkTestResult.UseVisualStyleBackColor = false;
            this.chkTestResult.CheckedChanged += new System.EventHandler(this.chkTestResult_CheckedChanged);
            // 
            // lstTestResults
            // 
            this.lstTestResults.CheckOnClick = true;
            this.lstTestResults.Enabled = false;
            this.lstTestResults.Location = new System.Drawing.Point(10, 45);
            this.lstTestResults.Name = "lstTestResults";
            this.lstTestResults.ScrollAlwaysVisible = true;
            this.lstTestResults.Size = new System.Drawing.Size(278, 94);
            this.lstTestResults.TabIndex = 270;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 324);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 230;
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
            this.cboSortOrder.TabIndex = 240;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 387);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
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
            // BackflowTestingResults
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(688, 482);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpTestingDateRange);
            this.Controls.Add(this.grpTestResult);
            this.Controls.Add(this.grpBackflowsToInclude);
            this.Name = "BackflowTestingResults";
            this.Tag = "BackflowTestingResults";
            this.Text = "Backflow Testing History";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpBackflowsToInclude, 0);
            this.Controls.SetChildIndex(this.grpTestResult, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.grpTestingDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTestingDateRange.ResumeLayout(false);
            this.grpBackflowsToInclude.ResumeLayout(false);
            this.grpBackflowsToInclude.PerformLayout();
            this.grpTestResult.ResumeLayout(false);
            this.grpTestResult.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTestingDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBackflowsToInclude;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkUntested;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkTested;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTestResult;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkTestResult;
        private System.Windows.Forms.CheckedListBox lstTestResults;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;

        #endregion
        private System.Data.DataTable dtbTestResult;
        private System.Data.DataTable dtbSortOrder;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
    }
}
