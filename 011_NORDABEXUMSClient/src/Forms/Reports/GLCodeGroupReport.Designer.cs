namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class GLCodeGroupReport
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
            components = new System.ComponentModel.Container();
            this.grpCodeGrpTypes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.chkDepositCodes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.chkChargeCodes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cmbReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.cmbSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCodeGrpTypes.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(10, 190);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpCodeGrpTypes
            // 
            this.grpCodeGrpTypes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCodeGrpTypes.Controls.Add(this.chkDepositCodes);
            this.grpCodeGrpTypes.Controls.Add(this.chkChargeCodes);
            this.grpCodeGrpTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCodeGrpTypes.Location = new System.Drawing.Point(10, 10);
            this.grpCodeGrpTypes.Name = "grpCodeGrpTypes";
            this.grpCodeGrpTypes.Size = new System.Drawing.Size(315, 48);
            this.grpCodeGrpTypes.TabIndex = 10000;
            this.grpCodeGrpTypes.TabStop = false;
            this.grpCodeGrpTypes.Tag = "grpCodeGrpTypes";
            this.grpCodeGrpTypes.Text = "Select code group types";
            this.grpCodeGrpTypes.ViewEnabled = false;
            // 
            // chkDepositCodes
            // 
            this.chkDepositCodes.AutoSize = true;
            this.chkDepositCodes.Checked = true;
            this.chkDepositCodes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDepositCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDepositCodes.Location = new System.Drawing.Point(136, 20);
            this.chkDepositCodes.Name = "chkDepositCodes";
            this.chkDepositCodes.Size = new System.Drawing.Size(101, 18);
            this.chkDepositCodes.TabIndex = 1;
            this.chkDepositCodes.Tag = "chkDepositCodes";
            this.chkDepositCodes.Text = "Deposit Codes";
            this.chkDepositCodes.UseVisualStyleBackColor = true;
            // 
            // chkChargeCodes
            // 
            this.chkChargeCodes.AutoSize = true;
            this.chkChargeCodes.Checked = true;
            this.chkChargeCodes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkChargeCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkChargeCodes.Location = new System.Drawing.Point(10, 20);
            this.chkChargeCodes.Name = "chkChargeCodes";
            this.chkChargeCodes.Size = new System.Drawing.Size(99, 18);
            this.chkChargeCodes.TabIndex = 0;
            this.chkChargeCodes.Tag = "chkChargeCodes";
            this.chkChargeCodes.Text = "Charge Codes";
            this.chkChargeCodes.UseVisualStyleBackColor = true;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cmbReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(10, 68);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(315, 51);
            this.grpReportType.TabIndex = 10001;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report type";
            this.grpReportType.ViewEnabled = false;
            // 
            // cmbReportType
            // 
            this.cmbReportType.AddBlankRow = false;
            this.cmbReportType.DescriptionMember = "";
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.IsMandatory = false;
            this.cmbReportType.IsValid = true;
            this.cmbReportType.Location = new System.Drawing.Point(10, 20);
            this.cmbReportType.MessageKey = null;
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.ShowDescription = false;
            this.cmbReportType.Size = new System.Drawing.Size(295, 21);
            this.cmbReportType.TabIndex = 0;
            this.cmbReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cmbSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(10, 129);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(315, 51);
            this.grpSortOrder.TabIndex = 10002;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            this.grpSortOrder.ViewEnabled = false;
            // 
            // cmbSortOrder
            // 
            this.cmbSortOrder.AddBlankRow = false;
            this.cmbSortOrder.DescriptionMember = "";
            this.cmbSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortOrder.FormattingEnabled = true;
            this.cmbSortOrder.IsMandatory = false;
            this.cmbSortOrder.IsValid = true;
            this.cmbSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cmbSortOrder.MessageKey = null;
            this.cmbSortOrder.Name = "cmbSortOrder";
            this.cmbSortOrder.ShowDescription = false;
            this.cmbSortOrder.Size = new System.Drawing.Size(295, 21);
            this.cmbSortOrder.TabIndex = 0;
            this.cmbSortOrder.ViewEnabled = false;
            // 
            // GLCodeGroupReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 223);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpCodeGrpTypes);
            this.Name = "GLCodeGroupReport";
            this.Text = "GL Code Group Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpCodeGrpTypes, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCodeGrpTypes.ResumeLayout(false);
            this.grpCodeGrpTypes.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private FWK.UI.GroupBox.NordabexGroupBox grpCodeGrpTypes;
        private FWK.UI.CheckBox.NordabexCheckBox chkDepositCodes;
        private FWK.UI.CheckBox.NordabexCheckBox chkChargeCodes;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo cmbReportType;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.ComboBox.NordabexCombo cmbSortOrder;

    }
}
