namespace NORDABEX.UMS.Client.Controls.Reports
{
    partial class BillingExceptionsOptionsControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpBillsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtBoth = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtUnPosted = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpExceptionsTypesToCheck = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkMaxDaysExceeded = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMinDaysExceeded = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ctxLowBills = new NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox(this.components);
            this.chkLowBills = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ctxHighBills = new NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox(this.components);
            this.chkHighBills = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoStatement = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkZeroCharges = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNegativeCharges = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoCurrentCharges = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkSpecialConditions = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeSuppressed = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpEvaluateFor = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtEachService = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtTotalBill = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.eprValidate = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpDateRange.SuspendLayout();
            this.grpBillsToInclude.SuspendLayout();
            this.grpExceptionsTypesToCheck.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpEvaluateFor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpToDate);
            this.grpDateRange.Controls.Add(this.ldpFromDate);
            this.grpDateRange.Location = new System.Drawing.Point(0, 0);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(315, 66);
            this.grpDateRange.TabIndex = 10;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerValue = new System.DateTime(2011, 5, 5, 11, 38, 52, 366);
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.Location = new System.Drawing.Point(110, 20);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpToDate.TabIndex = 30;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 20);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 20;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            // 
            // grpBillsToInclude
            // 
            this.grpBillsToInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillsToInclude.Controls.Add(this.rbtBoth);
            this.grpBillsToInclude.Controls.Add(this.rbtPosted);
            this.grpBillsToInclude.Controls.Add(this.rbtUnPosted);
            this.grpBillsToInclude.Location = new System.Drawing.Point(0, 72);
            this.grpBillsToInclude.Name = "grpBillsToInclude";
            this.grpBillsToInclude.Size = new System.Drawing.Size(315, 50);
            this.grpBillsToInclude.TabIndex = 40;
            this.grpBillsToInclude.TabStop = false;
            this.grpBillsToInclude.Tag = "grpBillsToInclude";
            this.grpBillsToInclude.Text = "Bills to include";
            // 
            // rbtBoth
            // 
            this.rbtBoth.AutoSize = true;
            this.rbtBoth.Location = new System.Drawing.Point(220, 20);
            this.rbtBoth.Name = "rbtBoth";
            this.rbtBoth.Size = new System.Drawing.Size(47, 17);
            this.rbtBoth.TabIndex = 70;
            this.rbtBoth.TabStop = true;
            this.rbtBoth.Tag = "rbtBoth";
            this.rbtBoth.Text = "Both";
            this.rbtBoth.UseVisualStyleBackColor = true;
            this.rbtBoth.ViewEnabled = false;
            this.rbtBoth.CheckedChanged += new System.EventHandler(this.BillsToIncludeChanged);
            // 
            // rbtPosted
            // 
            this.rbtPosted.AutoSize = true;
            this.rbtPosted.Location = new System.Drawing.Point(115, 20);
            this.rbtPosted.Name = "rbtPosted";
            this.rbtPosted.Size = new System.Drawing.Size(58, 17);
            this.rbtPosted.TabIndex = 60;
            this.rbtPosted.TabStop = true;
            this.rbtPosted.Tag = "rbtPosted";
            this.rbtPosted.Text = "Posted";
            this.rbtPosted.UseVisualStyleBackColor = true;
            this.rbtPosted.ViewEnabled = false;
            this.rbtPosted.CheckedChanged += new System.EventHandler(this.BillsToIncludeChanged);
            // 
            // rbtUnPosted
            // 
            this.rbtUnPosted.AutoSize = true;
            this.rbtUnPosted.Checked = true;
            this.rbtUnPosted.Location = new System.Drawing.Point(10, 20);
            this.rbtUnPosted.Name = "rbtUnPosted";
            this.rbtUnPosted.Size = new System.Drawing.Size(74, 17);
            this.rbtUnPosted.TabIndex = 50;
            this.rbtUnPosted.TabStop = true;
            this.rbtUnPosted.Tag = "rbtUnPosted";
            this.rbtUnPosted.Text = "Un-posted";
            this.rbtUnPosted.UseVisualStyleBackColor = true;
            this.rbtUnPosted.ViewEnabled = false;
            this.rbtUnPosted.CheckedChanged += new System.EventHandler(this.BillsToIncludeChanged);
            // 
            // grpExceptionsTypesToCheck
            // 
            this.grpExceptionsTypesToCheck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkMaxDaysExceeded);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkMinDaysExceeded);
            this.grpExceptionsTypesToCheck.Controls.Add(this.ctxLowBills);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkLowBills);
            this.grpExceptionsTypesToCheck.Controls.Add(this.ctxHighBills);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkHighBills);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkNoStatement);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkZeroCharges);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkNegativeCharges);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkNoCurrentCharges);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkSpecialConditions);
            this.grpExceptionsTypesToCheck.Controls.Add(this.chkIncludeSuppressed);
            this.grpExceptionsTypesToCheck.Location = new System.Drawing.Point(0, 128);
            this.grpExceptionsTypesToCheck.Name = "grpExceptionsTypesToCheck";
            this.grpExceptionsTypesToCheck.Size = new System.Drawing.Size(315, 163);
            this.grpExceptionsTypesToCheck.TabIndex = 80;
            this.grpExceptionsTypesToCheck.TabStop = false;
            this.grpExceptionsTypesToCheck.Tag = "grpExceptionsTypesToCheck";
            this.grpExceptionsTypesToCheck.Text = "Exception types to check";
            // 
            // chkMaxDaysExceeded
            // 
            this.chkMaxDaysExceeded.AutoSize = true;
            this.chkMaxDaysExceeded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMaxDaysExceeded.Location = new System.Drawing.Point(157, 68);
            this.chkMaxDaysExceeded.Name = "chkMaxDaysExceeded";
            this.chkMaxDaysExceeded.Size = new System.Drawing.Size(127, 18);
            this.chkMaxDaysExceeded.TabIndex = 131;
            this.chkMaxDaysExceeded.Tag = "chkMaxDaysExceeded";
            this.chkMaxDaysExceeded.Text = "Max days exceeded";
            this.chkMaxDaysExceeded.UseVisualStyleBackColor = true;
            // 
            // chkMinDaysExceeded
            // 
            this.chkMinDaysExceeded.AutoSize = true;
            this.chkMinDaysExceeded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMinDaysExceeded.Location = new System.Drawing.Point(10, 68);
            this.chkMinDaysExceeded.Name = "chkMinDaysExceeded";
            this.chkMinDaysExceeded.Size = new System.Drawing.Size(124, 18);
            this.chkMinDaysExceeded.TabIndex = 130;
            this.chkMinDaysExceeded.Tag = "chkMinDaysExceeded";
            this.chkMinDaysExceeded.Text = "Min days exceeded";
            this.chkMinDaysExceeded.UseVisualStyleBackColor = true;
            // 
            // ctxLowBills
            // 
            this.ctxLowBills.Location = new System.Drawing.Point(110, 116);
            this.ctxLowBills.Name = "ctxLowBills";
            this.ctxLowBills.Precision = ((byte)(10));
            this.ctxLowBills.Scale = ((byte)(2));
            this.ctxLowBills.Size = new System.Drawing.Size(100, 20);
            this.ctxLowBills.TabIndex = 135;
            this.ctxLowBills.Text = "$0.00";
            this.ctxLowBills.Value = new decimal(new int[] { 0, 0, 0, 131072 });
            this.ctxLowBills.Leave += new System.EventHandler(this.FormatCurrentText);
            // 
            // chkLowBills
            // 
            this.chkLowBills.AutoSize = true;
            this.chkLowBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLowBills.Location = new System.Drawing.Point(10, 117);
            this.chkLowBills.Name = "chkLowBills";
            this.chkLowBills.Size = new System.Drawing.Size(102, 18);
            this.chkLowBills.TabIndex = 134;
            this.chkLowBills.Tag = "chkLowBills";
            this.chkLowBills.Text = "Low bills under";
            this.chkLowBills.UseVisualStyleBackColor = true;
            this.chkLowBills.CheckStateChanged += new System.EventHandler(this.chkLowBills_CheckedChanged);
            // 
            // ctxHighBills
            // 
            this.ctxHighBills.AllowNegative = false;
            this.ctxHighBills.Enabled = false;
            this.ctxHighBills.Location = new System.Drawing.Point(110, 91);
            this.ctxHighBills.MaxLength = 11;
            this.ctxHighBills.Name = "ctxHighBills";
            this.ctxHighBills.Precision = ((byte)(10));
            this.ctxHighBills.Scale = ((byte)(2));
            this.ctxHighBills.Size = new System.Drawing.Size(100, 20);
            this.ctxHighBills.TabIndex = 133;
            this.ctxHighBills.Text = "$0.00";
            this.ctxHighBills.Value = new decimal(new int[] { 0, 0, 0, 131072 });
            this.ctxHighBills.Leave += new System.EventHandler(this.FormatCurrentText);
            // 
            // chkHighBills
            // 
            this.chkHighBills.AutoSize = true;
            this.chkHighBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkHighBills.Location = new System.Drawing.Point(10, 92);
            this.chkHighBills.Name = "chkHighBills";
            this.chkHighBills.Size = new System.Drawing.Size(98, 18);
            this.chkHighBills.TabIndex = 132;
            this.chkHighBills.Tag = "chkHighBills";
            this.chkHighBills.Text = "High bills over";
            this.chkHighBills.UseVisualStyleBackColor = false;
            this.chkHighBills.CheckStateChanged += new System.EventHandler(this.chkHighBills_CheckedChanged);
            // 
            // chkNoStatement
            // 
            this.chkNoStatement.AutoSize = true;
            this.chkNoStatement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoStatement.Location = new System.Drawing.Point(157, 20);
            this.chkNoStatement.Name = "chkNoStatement";
            this.chkNoStatement.Size = new System.Drawing.Size(97, 18);
            this.chkNoStatement.TabIndex = 100;
            this.chkNoStatement.Tag = "chkNoStatement";
            this.chkNoStatement.Text = "No Statement";
            this.chkNoStatement.UseVisualStyleBackColor = false;
            // 
            // chkZeroCharges
            // 
            this.chkZeroCharges.AutoSize = true;
            this.chkZeroCharges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkZeroCharges.Location = new System.Drawing.Point(157, 44);
            this.chkZeroCharges.Name = "chkZeroCharges";
            this.chkZeroCharges.Size = new System.Drawing.Size(95, 18);
            this.chkZeroCharges.TabIndex = 120;
            this.chkZeroCharges.Tag = "chkZeroCharges";
            this.chkZeroCharges.Text = "Zero charges";
            this.chkZeroCharges.UseVisualStyleBackColor = false;
            // 
            // chkNegativeCharges
            // 
            this.chkNegativeCharges.AutoSize = true;
            this.chkNegativeCharges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNegativeCharges.Location = new System.Drawing.Point(10, 44);
            this.chkNegativeCharges.Name = "chkNegativeCharges";
            this.chkNegativeCharges.Size = new System.Drawing.Size(116, 18);
            this.chkNegativeCharges.TabIndex = 110;
            this.chkNegativeCharges.Tag = "chkNegativeCharges";
            this.chkNegativeCharges.Text = "Negative charges";
            this.chkNegativeCharges.UseVisualStyleBackColor = false;
            // 
            // chkNoCurrentCharges
            // 
            this.chkNoCurrentCharges.AutoSize = true;
            this.chkNoCurrentCharges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoCurrentCharges.Location = new System.Drawing.Point(10, 20);
            this.chkNoCurrentCharges.Name = "chkNoCurrentCharges";
            this.chkNoCurrentCharges.Size = new System.Drawing.Size(123, 18);
            this.chkNoCurrentCharges.TabIndex = 90;
            this.chkNoCurrentCharges.Tag = "chkNoCurrentCharges";
            this.chkNoCurrentCharges.Text = "No current charges";
            this.chkNoCurrentCharges.UseVisualStyleBackColor = false;
            // 
            // chkSpecialConditions
            // 
            this.chkSpecialConditions.AutoSize = true;
            this.chkSpecialConditions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSpecialConditions.Location = new System.Drawing.Point(10, 139);
            this.chkSpecialConditions.Name = "chkSpecialConditions";
            this.chkSpecialConditions.Size = new System.Drawing.Size(118, 18);
            this.chkSpecialConditions.TabIndex = 136;
            this.chkSpecialConditions.Tag = "chkSpecialConditions";
            this.chkSpecialConditions.Text = "Special conditions";
            this.chkSpecialConditions.UseVisualStyleBackColor = true;
            // 
            // chkIncludeSuppressed
            // 
            this.chkIncludeSuppressed.AutoSize = true;
            this.chkIncludeSuppressed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeSuppressed.Location = new System.Drawing.Point(157, 139);
            this.chkIncludeSuppressed.Name = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Size = new System.Drawing.Size(182, 18);
            this.chkIncludeSuppressed.TabIndex = 137;
            this.chkIncludeSuppressed.Tag = "chkIncludeSuppressed";
            this.chkIncludeSuppressed.Text = "Suppressed Statements";
            this.chkIncludeSuppressed.UseVisualStyleBackColor = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(0, 353);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(315, 52);
            this.grpSortOrder.TabIndex = 220;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DescriptionMember = "";
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.ShowDescription = false;
            this.lcgSortOrder.Size = new System.Drawing.Size(293, 21);
            this.lcgSortOrder.TabIndex = 230;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpEvaluateFor
            // 
            this.grpEvaluateFor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpEvaluateFor.Controls.Add(this.rbtEachService);
            this.grpEvaluateFor.Controls.Add(this.rbtTotalBill);
            this.grpEvaluateFor.Location = new System.Drawing.Point(0, 297);
            this.grpEvaluateFor.Name = "grpEvaluateFor";
            this.grpEvaluateFor.Size = new System.Drawing.Size(315, 50);
            this.grpEvaluateFor.TabIndex = 190;
            this.grpEvaluateFor.TabStop = false;
            this.grpEvaluateFor.Tag = "grpEvaluateFor";
            this.grpEvaluateFor.Text = "Evaluate for";
            // 
            // rbtEachService
            // 
            this.rbtEachService.AutoSize = true;
            this.rbtEachService.Location = new System.Drawing.Point(157, 20);
            this.rbtEachService.Name = "rbtEachService";
            this.rbtEachService.Size = new System.Drawing.Size(87, 17);
            this.rbtEachService.TabIndex = 210;
            this.rbtEachService.Tag = "rbtEachService";
            this.rbtEachService.Text = "Each service";
            this.rbtEachService.UseVisualStyleBackColor = true;
            this.rbtEachService.ViewEnabled = false;
            // 
            // rbtTotalBill
            // 
            this.rbtTotalBill.AutoSize = true;
            this.rbtTotalBill.Checked = true;
            this.rbtTotalBill.Location = new System.Drawing.Point(10, 20);
            this.rbtTotalBill.Name = "rbtTotalBill";
            this.rbtTotalBill.Size = new System.Drawing.Size(64, 17);
            this.rbtTotalBill.TabIndex = 200;
            this.rbtTotalBill.TabStop = true;
            this.rbtTotalBill.Tag = "rbtTotalBill";
            this.rbtTotalBill.Text = "Total bill";
            this.rbtTotalBill.UseVisualStyleBackColor = true;
            this.rbtTotalBill.ViewEnabled = false;
            // 
            // eprValidate
            // 
            this.eprValidate.ContainerControl = this;
            // 
            // BillingExceptionsOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEvaluateFor);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpExceptionsTypesToCheck);
            this.Controls.Add(this.grpBillsToInclude);
            this.Controls.Add(this.grpDateRange);
            this.Name = "BillingExceptionsOptionsControl";
            this.Size = new System.Drawing.Size(315, 408);
            this.grpDateRange.ResumeLayout(false);
            this.grpBillsToInclude.ResumeLayout(false);
            this.grpBillsToInclude.PerformLayout();
            this.grpExceptionsTypesToCheck.ResumeLayout(false);
            this.grpExceptionsTypesToCheck.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpEvaluateFor.ResumeLayout(false);
            this.grpEvaluateFor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillsToInclude;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtBoth;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtPosted;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtUnPosted;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExceptionsTypesToCheck;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMaxDaysExceeded;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMinDaysExceeded;
        private NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox ctxLowBills;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkLowBills;
        private NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox ctxHighBills;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkHighBills;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNoStatement;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkZeroCharges;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNegativeCharges;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNoCurrentCharges;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpEvaluateFor;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtEachService;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtTotalBill;
        private NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider eprValidate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkSpecialConditions;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeSuppressed;
    }
}
