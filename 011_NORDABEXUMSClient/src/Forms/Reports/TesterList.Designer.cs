namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class TesterList
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTesterIncludes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._testerIncludeLayoutPanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.rbtActiveAndInactive = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtActiveOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtInactiveOnly = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpTesterIncludes.SuspendLayout();
            this._testerIncludeLayoutPanel.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(10, 140);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Size = new System.Drawing.Size(1, 1);
            this.grpLimitDetails.Visible = false;
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Location = new System.Drawing.Point(10, 30);
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Visible = false;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpTesterIncludes
            // 
            this.grpTesterIncludes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTesterIncludes.Controls.Add(this._testerIncludeLayoutPanel);
            this.grpTesterIncludes.Location = new System.Drawing.Point(10, 20);
            this.grpTesterIncludes.Name = "grpTesterIncludes";
            this.grpTesterIncludes.Size = new System.Drawing.Size(315, 51);
            this.grpTesterIncludes.TabIndex = 161;
            this.grpTesterIncludes.TabStop = false;
            this.grpTesterIncludes.Tag = "grpTesterIncludes";
            this.grpTesterIncludes.Text = "TESTERS TO INCLUDE";
            // 
            // _testerIncludeLayoutPanel
            // 
            this._testerIncludeLayoutPanel.ColumnCount = 5;
            this._testerIncludeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this._testerIncludeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._testerIncludeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this._testerIncludeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this._testerIncludeLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this._testerIncludeLayoutPanel.Controls.Add(this.rbtActiveAndInactive, 0, 0);
            this._testerIncludeLayoutPanel.Controls.Add(this.rbtActiveOnly, 2, 0);
            this._testerIncludeLayoutPanel.Controls.Add(this.rbtInactiveOnly, 4, 0);
            this._testerIncludeLayoutPanel.Location = new System.Drawing.Point(10, 20);
            this._testerIncludeLayoutPanel.Name = "_testerIncludeLayoutPanel";
            this._testerIncludeLayoutPanel.RowCount = 1;
            this._testerIncludeLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._testerIncludeLayoutPanel.Size = new System.Drawing.Size(295, 25);
            this._testerIncludeLayoutPanel.TabIndex = 0;
            // 
            // rbtActiveAndInactive
            // 
            this.rbtActiveAndInactive.AutoSize = true;
            this.rbtActiveAndInactive.Location = new System.Drawing.Point(3, 3);
            this.rbtActiveAndInactive.Name = "rbtActiveAndInactive";
            this.rbtActiveAndInactive.Size = new System.Drawing.Size(55, 17);
            this.rbtActiveAndInactive.TabIndex = 0;
            this.rbtActiveAndInactive.TabStop = true;
            this.rbtActiveAndInactive.Tag = "rbtActiveAndInactive";
            this.rbtActiveAndInactive.Text = "BOTH";
            this.rbtActiveAndInactive.UseVisualStyleBackColor = true;
            this.rbtActiveAndInactive.ViewEnabled = false;
            // 
            // rbtActiveOnly
            // 
            this.rbtActiveOnly.AutoSize = true;
            this.rbtActiveOnly.Location = new System.Drawing.Point(102, 3);
            this.rbtActiveOnly.Name = "rbtActiveOnly";
            this.rbtActiveOnly.Size = new System.Drawing.Size(88, 17);
            this.rbtActiveOnly.TabIndex = 1;
            this.rbtActiveOnly.TabStop = true;
            this.rbtActiveOnly.Tag = "rbtActiveOnly";
            this.rbtActiveOnly.Text = "ACTIVE ONLY";
            this.rbtActiveOnly.UseVisualStyleBackColor = true;
            this.rbtActiveOnly.ViewEnabled = false;
            // 
            // rbtInactiveOnly
            // 
            this.rbtInactiveOnly.AutoSize = true;
            this.rbtInactiveOnly.Location = new System.Drawing.Point(201, 3);
            this.rbtInactiveOnly.Name = "rbtInactiveOnly";
            this.rbtInactiveOnly.Size = new System.Drawing.Size(91, 17);
            this.rbtInactiveOnly.TabIndex = 2;
            this.rbtInactiveOnly.TabStop = true;
            this.rbtInactiveOnly.Tag = "rbtInactiveOnly";
            this.rbtInactiveOnly.Text = "INACTIVE ONLY";
            this.rbtInactiveOnly.UseVisualStyleBackColor = true;
            this.rbtInactiveOnly.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(10, 78);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(315, 51);
            this.grpReportType.TabIndex = 220;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "REPORT TYPE";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.FormattingEnabled = true;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(295, 21);
            this.lcgReportType.TabIndex = 0;
            this.lcgReportType.Tag = "lcgReportType";
            this.lcgReportType.ViewEnabled = false;
            // 
            // TesterList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 174);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpTesterIncludes);
            this.Name = "TesterList";
            this.Text = "TesterList";
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpTesterIncludes, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpTesterIncludes.ResumeLayout(false);
            this._testerIncludeLayoutPanel.ResumeLayout(false);
            this._testerIncludeLayoutPanel.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private FWK.UI.GroupBox.NordabexGroupBox grpTesterIncludes;
        private FWK.UI.Panel.NordabexTableLayoutPanel _testerIncludeLayoutPanel;
        private FWK.UI.RadioButton.NordabexRadioButton rbtActiveAndInactive;
        private FWK.UI.RadioButton.NordabexRadioButton rbtActiveOnly;
        private FWK.UI.RadioButton.NordabexRadioButton rbtInactiveOnly;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo lcgReportType;
    }
}
