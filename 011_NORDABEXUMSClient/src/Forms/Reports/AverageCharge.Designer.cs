namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class AverageCharge
    {
        private System.ComponentModel.IContainer components;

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
            this.grpDateRange = new global::NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReportGrouping = new global::NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnGroupingUp = new global::NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnGroupingDown = new global::NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveLeft = new global::NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveRight = new global::NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.clbSelectedItems = new global::NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.clbAvailableItems = new global::NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpReportGrouping.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(417, 427);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(364, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = new System.DateTime(2009, 1, 22, 10, 40, 1, 77);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 23;
            this.ldpTo.Location = new System.Drawing.Point(110, 19);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = global::NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(2009, 1, 22, 10, 39, 19, 911);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = global::NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpReportGrouping
            // 
            this.grpReportGrouping.Controls.Add(this.btnGroupingUp);
            this.grpReportGrouping.Controls.Add(this.btnGroupingDown);
            this.grpReportGrouping.Controls.Add(this.btnMoveLeft);
            this.grpReportGrouping.Controls.Add(this.btnMoveRight);
            this.grpReportGrouping.Controls.Add(this.clbSelectedItems);
            this.grpReportGrouping.Controls.Add(this.clbAvailableItems);
            this.grpReportGrouping.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportGrouping.Location = new System.Drawing.Point(368, 83);
            this.grpReportGrouping.Name = "grpReportGrouping";
            this.grpReportGrouping.Size = new System.Drawing.Size(364, 162);
            this.grpReportGrouping.TabIndex = 230;
            this.grpReportGrouping.TabStop = false;
            this.grpReportGrouping.Tag = "grpReportGrouping";
            this.grpReportGrouping.Text = "Select report grouping";
            // 
            // btnGroupingUp
            // 
            this.btnGroupingUp.ActivityForm = global::NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnGroupingUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGroupingUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_24;
            this.btnGroupingUp.Location = new System.Drawing.Point(324, 47);
            this.btnGroupingUp.Name = "btnGroupingUp";
            this.btnGroupingUp.SelectNextWhenDisabled = true;
            this.btnGroupingUp.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingUp.TabIndex = 280;
            this.btnGroupingUp.Tag = "btnTransactionPrioritiesUp";
            this.btnGroupingUp.Click += new System.EventHandler(this.btnGroupingUp_Click);
            // 
            // btnGroupingDown
            // 
            this.btnGroupingDown.ActivityForm = global::NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnGroupingDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGroupingDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_24;
            this.btnGroupingDown.Location = new System.Drawing.Point(324, 84);
            this.btnGroupingDown.Name = "btnGroupingDown";
            this.btnGroupingDown.SelectNextWhenDisabled = true;
            this.btnGroupingDown.Size = new System.Drawing.Size(29, 32);
            this.btnGroupingDown.TabIndex = 290;
            this.btnGroupingDown.Tag = "btnTransactionPrioritiesDown";
            this.btnGroupingDown.Click += new System.EventHandler(this.btnGroupingDown_Click);
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.ActivityForm = global::NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnMoveLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMoveLeft.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.back_24;
            this.btnMoveLeft.Location = new System.Drawing.Point(144, 84);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.SelectNextWhenDisabled = true;
            this.btnMoveLeft.Size = new System.Drawing.Size(40, 27);
            this.btnMoveLeft.TabIndex = 260;
            this.btnMoveLeft.Tag = "btnImageMoveLeft";
            this.btnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.ActivityForm = global::NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnMoveRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMoveRight.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.next_24;
            this.btnMoveRight.Location = new System.Drawing.Point(144, 52);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.SelectNextWhenDisabled = true;
            this.btnMoveRight.Size = new System.Drawing.Size(40, 27);
            this.btnMoveRight.TabIndex = 250;
            this.btnMoveRight.Tag = "btnImageMoveRight";
            this.btnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            // 
            // clbSelectedItems
            // 
            this.clbSelectedItems.FormattingEnabled = true;
            this.clbSelectedItems.Location = new System.Drawing.Point(190, 19);
            this.clbSelectedItems.Name = "clbSelectedItems";
            this.clbSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbSelectedItems.Size = new System.Drawing.Size(128, 134);
            this.clbSelectedItems.TabIndex = 270;
            this.clbSelectedItems.WillNotifyStateChange = true;
            this.clbSelectedItems.SelectedIndexChanged += new System.EventHandler(this.clbSelectedItems_SelectedIndexChanged);
            // 
            // clbAvailableItems
            // 
            this.clbAvailableItems.FormattingEnabled = true;
            this.clbAvailableItems.Location = new System.Drawing.Point(10, 19);
            this.clbAvailableItems.Name = "clbAvailableItems";
            this.clbAvailableItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbAvailableItems.Size = new System.Drawing.Size(128, 134);
            this.clbAvailableItems.TabIndex = 240;
            this.clbAvailableItems.WillNotifyStateChange = true;
            // 
            // AverageCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 458);
            this.Controls.Add(this.grpReportGrouping);
            this.Controls.Add(this.grpDateRange);
            this.Name = "AverageCharge";
            this.Text = "AverageCharge";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpReportGrouping, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpReportGrouping.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private global::NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private global::NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportGrouping;
        private global::NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbAvailableItems;
        private global::NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox clbSelectedItems;
        private global::NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveLeft;
        private global::NORDABEX.UMS.FWK.UI.Button.ImageButton btnMoveRight;
        private global::NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingUp;
        private global::NORDABEX.UMS.FWK.UI.Button.ImageButton btnGroupingDown;
    }
}
