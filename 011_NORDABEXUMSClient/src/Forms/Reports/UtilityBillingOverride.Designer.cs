namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class UtilityBillingOverride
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
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpIncludeUtilityStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkCurrent = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWaiting = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpIncludeUtilityStatus.SuspendLayout();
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
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(372, 10);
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
            // grpIncludeUtilityStatus
            // 
            this.grpIncludeUtilityStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpIncludeUtilityStatus.Controls.Add(this.chkWaiting);
            this.grpIncludeUtilityStatus.Controls.Add(this.chkFinal);
            this.grpIncludeUtilityStatus.Controls.Add(this.chkCurrent);
            this.grpIncludeUtilityStatus.Location = new System.Drawing.Point(372, 77);
            this.grpIncludeUtilityStatus.Name = "grpIncludeUtilityStatus";
            this.grpIncludeUtilityStatus.Size = new System.Drawing.Size(298, 45);
            this.grpIncludeUtilityStatus.TabIndex = 10000;
            this.grpIncludeUtilityStatus.TabStop = false;
            this.grpIncludeUtilityStatus.Tag = "grpIncludeUtilityStatus";
            this.grpIncludeUtilityStatus.Text = "Include Utilities";
            // 
            // chkCurrent
            // 
            this.chkCurrent.AutoSize = true;
            this.chkCurrent.Checked = true;
            this.chkCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCurrent.Location = new System.Drawing.Point(10, 19);
            this.chkCurrent.Name = "chkCurrent";
            this.chkCurrent.Size = new System.Drawing.Size(66, 18);
            this.chkCurrent.TabIndex = 0;
            this.chkCurrent.Tag = "chkCurrent";
            this.chkCurrent.Text = "Current";
            this.chkCurrent.UseVisualStyleBackColor = false;
            // 
            // chkFinal
            // 
            this.chkFinal.AutoSize = true;
            this.chkFinal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinal.Location = new System.Drawing.Point(111, 19);
            this.chkFinal.Name = "chkFinal";
            this.chkFinal.Size = new System.Drawing.Size(54, 18);
            this.chkFinal.TabIndex = 1;
            this.chkFinal.Tag = "chkFinal";
            this.chkFinal.Text = "Final";
            this.chkFinal.UseVisualStyleBackColor = false;
            // 
            // chkWaiting
            // 
            this.chkWaiting.AutoSize = true;
            this.chkWaiting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWaiting.Location = new System.Drawing.Point(200, 19);
            this.chkWaiting.Name = "chkWaiting";
            this.chkWaiting.Size = new System.Drawing.Size(68, 18);
            this.chkWaiting.TabIndex = 2;
            this.chkWaiting.Tag = "chkWaiting";
            this.chkWaiting.Text = "Waiting";
            this.chkWaiting.UseVisualStyleBackColor = false;
            // 
            // UtilityBillingOverride
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpIncludeUtilityStatus);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "UtilityBillingOverride";
            this.Tag = "UtilityBillingOverride";
            this.Text = "Utility Billing Override";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpIncludeUtilityStatus, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.grpIncludeUtilityStatus.ResumeLayout(false);
            this.grpIncludeUtilityStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private System.Data.DataTable dtbSortOrder;
        private System.Data.DataTable dtbUtilityStatus;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpIncludeUtilityStatus;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWaiting;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFinal;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkCurrent;
        private System.Data.DataTable dtbReportView;
    }
}
