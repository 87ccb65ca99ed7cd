using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel;
namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class AccountsReceivableSummary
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

        #region Windows Form Designer generated code

        private FWK.UI.GroupBox.NordabexGroupBox grpFilterOptions;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpFilterOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            dtpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            dtpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            rbtSessionNo = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            rbtDateRange = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(components);
            ltgSessionNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            lcgSort = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchCommunities.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(eprValidate)).BeginInit();
            grpFilterOptions.SuspendLayout();
            grpSortOrder.SuspendLayout();
            grpReportType.SuspendLayout();
            SuspendLayout();
            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            ocgOKCancel.CancelBtnVisible = true;
            grpFilterOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpFilterOptions.Controls.Add(dtpFromDate);
            grpFilterOptions.Controls.Add(dtpToDate);
            grpFilterOptions.Controls.Add(rbtSessionNo);
            grpFilterOptions.Controls.Add(rbtDateRange);
            grpFilterOptions.Controls.Add(ltgSessionNo);
            grpFilterOptions.Location = new System.Drawing.Point(368, 12);
            grpFilterOptions.Name = "grpFilterOptions";
            grpFilterOptions.Size = new System.Drawing.Size(300, 100);
            grpFilterOptions.TabIndex = 200;
            grpFilterOptions.TabStop = false;
            grpFilterOptions.Tag = "grpFilterOptions";
            grpFilterOptions.Text = "Filter Options";
            rbtSessionNo.AutoSize = true;
            rbtSessionNo.Location = new System.Drawing.Point(140, 20);
            rbtSessionNo.Name = "rbtSessionNo";
            rbtSessionNo.Size = new System.Drawing.Size(63, 17);
            rbtSessionNo.TabIndex = 20;
            rbtSessionNo.Tag = "ltgSessionNo";
            rbtSessionNo.Text = "Session No.";
            rbtSessionNo.UseVisualStyleBackColor = true;
            rbtSessionNo.ViewEnabled = false;
            rbtDateRange.AutoSize = true;
            rbtDateRange.Checked = true;
            rbtDateRange.Location = new System.Drawing.Point(10, 20);
            rbtDateRange.Name = "rbtDateRange";
            rbtDateRange.Size = new System.Drawing.Size(78, 17);
            rbtDateRange.TabIndex = 10;
            rbtDateRange.TabStop = true;
            rbtDateRange.Tag = "rbtDateRange";
            rbtDateRange.Text = "Date range";
            rbtDateRange.UseVisualStyleBackColor = true;
            rbtDateRange.ViewEnabled = false;
            // 
            // ltgSessionNo
            // 
            ltgSessionNo.LabelText = "Session No.:";
            ltgSessionNo.Location = new System.Drawing.Point(10, 47);
            ltgSessionNo.Name = "ltgSessionNo";
            ltgSessionNo.Size = new System.Drawing.Size(278, 36);
            ltgSessionNo.TabIndex = 50;
            ltgSessionNo.Tag = "ltgSessionNo";
            ltgSessionNo.TextBoxMaxLength = 25;
            ltgSessionNo.Visible = false;
            // 
            // dtpFromDate
            // 
            dtpFromDate.CompareWith = dtpToDate;
            dtpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFromDate.DatePickerValue = new System.DateTime(2016, 2, 3, 0, 0, 0, 0);
            dtpFromDate.LabelText = "From:";
            dtpFromDate.Location = new System.Drawing.Point(10, 47);
            dtpFromDate.Name = "dtpFromDate";
            dtpFromDate.Operator = FWK.UI.ValidationCompareOperator.OperatorLessThanOrEqualTo;
            dtpFromDate.Size = new System.Drawing.Size(120, 36);
            dtpFromDate.TabIndex = 210;
            dtpFromDate.Tag = "ldpDateRangeInitial";
            // 
            // dtpToDate
            // 
            dtpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpToDate.DatePickerValue = new System.DateTime(2016, 2, 3, 0, 0, 0, 0);
            dtpToDate.LabelText = "To:";
            dtpToDate.Location = new System.Drawing.Point(140, 47);
            dtpToDate.Name = "dtpToDate";
            dtpToDate.Operator = FWK.UI.ValidationCompareOperator.OperatorGreaterThanOrEqualTo;
            dtpToDate.Size = new System.Drawing.Size(120, 36);
            dtpToDate.TabIndex = 220;
            dtpToDate.Tag = "ldpDateRangeTo";
            // 
            // grpSortOrder
            // 
            grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpSortOrder.Controls.Add(lcgSort);
            grpSortOrder.Location = new System.Drawing.Point(368, 186);
            grpSortOrder.Name = "grpSortOrder";
            grpSortOrder.Size = new System.Drawing.Size(298, 51);
            grpSortOrder.TabIndex = 230;
            grpSortOrder.TabStop = false;
            grpSortOrder.Tag = "grpSortOrder";
            grpSortOrder.Text = "Sort order";
            // 
            // lcgSort
            // 
            lcgSort.AddBlankRow = false;
            lcgSort.DescriptionMember = "";
            lcgSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lcgSort.IsMandatory = false;
            lcgSort.IsValid = true;
            lcgSort.Items.AddRange(new object[] {
            "Route",
            "Rate Code",
            "Revenue Class",
            "Services"});
            lcgSort.Location = new System.Drawing.Point(10, 20);
            lcgSort.MessageKey = null;
            lcgSort.Name = "lcgSort";
            lcgSort.ShowDescription = false;
            lcgSort.Size = new System.Drawing.Size(278, 21);
            lcgSort.TabIndex = 240;
            lcgSort.ViewEnabled = false;
            // 
            // grpReportType
            // 
            grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpReportType.Controls.Add(lcgReportType);
            grpReportType.Location = new System.Drawing.Point(368, 250);
            grpReportType.Name = "grpReportType";
            grpReportType.Size = new System.Drawing.Size(298, 51);
            grpReportType.TabIndex = 250;
            grpReportType.TabStop = false;
            grpReportType.Tag = "cboReportType";
            grpReportType.Text = "Report type";
            // 
            // lcgReportType
            // 
            lcgReportType.AddBlankRow = false;
            lcgReportType.DescriptionMember = "";
            lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            lcgReportType.IsMandatory = false;
            lcgReportType.IsValid = true;
            lcgReportType.Items.AddRange(new object[] {
            "Condensed",
            "Detailed",
            "Summary"});
            lcgReportType.Location = new System.Drawing.Point(10, 20);
            lcgReportType.MessageKey = null;
            lcgReportType.Name = "lcgReportType";
            lcgReportType.ShowDescription = false;
            lcgReportType.Size = new System.Drawing.Size(278, 21);
            lcgReportType.TabIndex = 260;
            lcgReportType.ViewEnabled = false;
            // 
            // AccountsReceivableSummary
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(676, 458);
            Controls.Add(grpReportType);
            Controls.Add(grpSortOrder);
            Controls.Add(grpFilterOptions);
            Name = "AccountsReceivableSummary";
            Tag = "AccountsReceivableSummary";
            Text = "Accounts Receivable Summary";
            Controls.SetChildIndex(btnClear, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(pbrProcess, 0);
            Controls.SetChildIndex(rbgReportBar, 0);
            Controls.SetChildIndex(grpFilterOptions, 0);
            Controls.SetChildIndex(grpSortOrder, 0);
            Controls.SetChildIndex(grpReportType, 0);
            Controls.SetChildIndex(grpLimitDetails, 0);
            Controls.SetChildIndex(grpCodeFilters, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchCommunities.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(eprValidate)).EndInit();
            grpFilterOptions.ResumeLayout(false);
            grpFilterOptions.PerformLayout();
            grpSortOrder.ResumeLayout(false);
            grpReportType.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Data.DataTable dtbTranMaster;
        private System.Data.DataTable dtbSessionID;
        private FWK.UI.ComboBox.NordabexCombo lcgSort;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private System.Data.DataTable dtbSortOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpToDate;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl dtpFromDate;
        private FWK.UI.RadioButton.NordabexRadioButton rbtSessionNo;
        private FWK.UI.RadioButton.NordabexRadioButton rbtDateRange;
        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSessionNo;
    }
}
