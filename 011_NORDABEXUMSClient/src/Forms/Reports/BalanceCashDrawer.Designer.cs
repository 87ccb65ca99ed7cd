namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class BalanceCashDrawer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalanceCashDrawer));
			this.grpLimits = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ldpToTime = new UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
			this.ldpFromTime = new UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
			this.chkIncludeDepPay = new UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.lcgPaymentStatus = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lblUsers = new UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lstUsers = new UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
			this.lblBatch = new UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lstBatch = new UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
			this.ldpToDate = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.ldpFrom = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.grpRegisterAmount = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.btnAddDeductions = new UMS.FWK.UI.Button.ImageButton();
			this.btnDeleteDeductions = new UMS.FWK.UI.Button.ImageButton();
			this.btnEditDeductions = new UMS.FWK.UI.Button.ImageButton();
			this.grdDeductions = new UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.ltgCashRegisterCount = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgStartingCash = new UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.grpReportType = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.cboReportType = new UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
			this.cboSortOrder = new UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
			this.grpSortOrder = new UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grpLimitDetails.SuspendLayout();
			this.grpSearchLocationCustomer.SuspendLayout();
			this.grpCodeFilters.SuspendLayout();
			this.grpSearchRoutes.SuspendLayout();
			this.grpSearchCycles.SuspendLayout();
			this.grpSearchCommunities.SuspendLayout();
			this.grpSearchBillGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.grpLimits.SuspendLayout();
			this.grpRegisterAmount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDeductions)).BeginInit();
			this.grpReportType.SuspendLayout();
			this.grpSortOrder.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbgReportBar
			// 
			this.rbgReportBar.CloseBtnVisible = true;
			this.rbgReportBar.ExportBtnVisible = true;
			this.rbgReportBar.Location = new System.Drawing.Point(192, 441);
			this.rbgReportBar.PreviewBtnVisible = true;
			this.rbgReportBar.PrintBtnVisible = true;
			// 
			// grpLimitDetails
			// 
			this.grpLimitDetails.Tag = "grpSortOrder";
			// 
			// pbrProcess
			// 
			this.pbrProcess.Location = new System.Drawing.Point(11, 441);
			this.pbrProcess.Size = new System.Drawing.Size(177, 23);
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Blue;
			this.btnClose.Location = new System.Drawing.Point(432, 441);
			this.btnClose.UseVisualStyleBackColor = false;
			// 
			// grpLimits
			// 
			this.grpLimits.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpLimits.Controls.Add(this.ldpToTime);
			this.grpLimits.Controls.Add(this.ldpFromTime);
			this.grpLimits.Controls.Add(this.chkIncludeDepPay);
			this.grpLimits.Controls.Add(this.lcgPaymentStatus);
			this.grpLimits.Controls.Add(this.lblUsers);
			this.grpLimits.Controls.Add(this.lstUsers);
			this.grpLimits.Controls.Add(this.lblBatch);
			this.grpLimits.Controls.Add(this.lstBatch);
			this.grpLimits.Controls.Add(this.ldpToDate);
			this.grpLimits.Controls.Add(this.ldpFrom);
			this.grpLimits.Location = new System.Drawing.Point(10, 10);
			this.grpLimits.Name = "grpLimits";
			this.grpLimits.Size = new System.Drawing.Size(209, 425);
			this.grpLimits.TabIndex = 1;
			this.grpLimits.TabStop = false;
			this.grpLimits.Text = "Limits";
			// 
			// ldpToTime
			// 
			this.ldpToTime.CustomFormat = "hh:mm tt";
			this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ldpToTime.IsStateChangeRegisterRequired = true;
			this.ldpToTime.Location = new System.Drawing.Point(110, 61);
			this.ldpToTime.Name = "ldpToTime";
			this.ldpToTime.ShowUpDown = true;
			this.ldpToTime.Size = new System.Drawing.Size(90, 20);
			this.ldpToTime.TabIndex = 21;
			this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
			// 
			// ldpFromTime
			// 
			this.ldpFromTime.CustomFormat = "hh:mm tt";
			this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ldpFromTime.IsStateChangeRegisterRequired = true;
			this.ldpFromTime.Location = new System.Drawing.Point(10, 61);
			this.ldpFromTime.Name = "ldpFromTime";
			this.ldpFromTime.ShowUpDown = true;
			this.ldpFromTime.Size = new System.Drawing.Size(90, 20);
			this.ldpFromTime.TabIndex = 11;
			this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
			// 
			// chkIncludeDepPay
			// 
			this.chkIncludeDepPay.AutoSize = true;
			this.chkIncludeDepPay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeDepPay.Location = new System.Drawing.Point(10, 377);
			this.chkIncludeDepPay.Name = "chkIncludeDepPay";
			this.chkIncludeDepPay.Size = new System.Drawing.Size(152, 18);
			this.chkIncludeDepPay.TabIndex = 60;
			this.chkIncludeDepPay.Text = "Include deposit payments";
			this.chkIncludeDepPay.UseVisualStyleBackColor = true;
			// 
			// lcgPaymentStatus
			// 
			this.lcgPaymentStatus.AddBlankRow = false;
			this.lcgPaymentStatus.ComboBoxCausesValidation = true;
			this.lcgPaymentStatus.ComboBoxDataSource = null;
			this.lcgPaymentStatus.ComboBoxDescriptionMember = "";
			this.lcgPaymentStatus.ComboBoxDisplayMember = "";
			this.lcgPaymentStatus.ComboBoxEnabled = true;
			this.lcgPaymentStatus.ComboBoxItemHeight = 13;
			this.lcgPaymentStatus.ComboBoxMaxDropDownItems = 8;
			this.lcgPaymentStatus.ComboBoxMaxLength = 0;
			this.lcgPaymentStatus.ComboBoxSelectedIndex = -1;
			this.lcgPaymentStatus.ComboBoxSelectedItem = null;
			this.lcgPaymentStatus.ComboBoxSelectedText = "";
			this.lcgPaymentStatus.ComboBoxSelectedValue = null;
			this.lcgPaymentStatus.ComboBoxShowDescription = false;
			this.lcgPaymentStatus.ComboBoxSorted = false;
			this.lcgPaymentStatus.ComboBoxTabIndex = 2;
			this.lcgPaymentStatus.ComboBoxText = "";
			this.lcgPaymentStatus.ComboBoxValueMember = "";
			this.lcgPaymentStatus.ComboBoxWidth = 186;
			this.lcgPaymentStatus.IsRequired = false;
			this.lcgPaymentStatus.LabelAlign = UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			this.lcgPaymentStatus.LabelTabIndex = 0;
			this.lcgPaymentStatus.LabelText = "Payment status selection";
			this.lcgPaymentStatus.LabelWidth = 124;
			this.lcgPaymentStatus.Location = new System.Drawing.Point(7, 327);
			this.lcgPaymentStatus.Name = "lcgPaymentStatus";
			this.lcgPaymentStatus.SelectedValue = null;
			this.lcgPaymentStatus.Size = new System.Drawing.Size(187, 37);
			this.lcgPaymentStatus.TabIndex = 50;
			this.lcgPaymentStatus.ViewEnabled = false;
			// 
			// lblUsers
			// 
			this.lblUsers.IsLabelFromResource = true;
			this.lblUsers.Location = new System.Drawing.Point(7, 207);
			this.lblUsers.Name = "lblUsers";
			this.lblUsers.Size = new System.Drawing.Size(37, 13);
			this.lblUsers.TabIndex = 5;
			this.lblUsers.Text = "Users:";
			// 
			// lstUsers
			// 
			this.lstUsers.CheckMember = null;
			this.lstUsers.CheckOnClick = true;
			this.lstUsers.FormattingEnabled = true;
			this.lstUsers.Location = new System.Drawing.Point(7, 223);
			this.lstUsers.Name = "lstUsers";
			this.lstUsers.Size = new System.Drawing.Size(187, 94);
			this.lstUsers.TabIndex = 40;
			// 
			// lblBatch
			// 
			this.lblBatch.IsLabelFromResource = true;
			this.lblBatch.Location = new System.Drawing.Point(7, 87);
			this.lblBatch.Name = "lblBatch";
			this.lblBatch.Size = new System.Drawing.Size(38, 13);
			this.lblBatch.TabIndex = 3;
			this.lblBatch.Text = "Batch:";
			// 
			// lstBatch
			// 
			this.lstBatch.CheckMember = null;
			this.lstBatch.CheckOnClick = true;
			this.lstBatch.FormattingEnabled = true;
			this.lstBatch.Location = new System.Drawing.Point(7, 103);
			this.lstBatch.Name = "lstBatch";
			this.lstBatch.Size = new System.Drawing.Size(190, 94);
			this.lstBatch.TabIndex = 30;
			// 
			// ldpToDate
			// 
			this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpToDate.DatePickerValue = new System.DateTime(2009, 7, 7, 15, 56, 10, 735);
			this.ldpToDate.LabelText = "To date:";
			this.ldpToDate.Location = new System.Drawing.Point(110, 20);
			this.ldpToDate.Name = "ldpToDate";
			this.ldpToDate.Operator = ((UMS.FWK.UI.ValidationCompareOperator)(UMS.FWK.UI.ValidationCompareOperator.LessThanEqual | UMS.FWK.UI.ValidationCompareOperator.GreaterThan));
			this.ldpToDate.Size = new System.Drawing.Size(90, 36);
			this.ldpToDate.TabIndex = 20;
			this.ldpToDate.Tag = "dtpToDate";
			// 
			// ldpFrom
			// 
			this.ldpFrom.CompareWith = this.ldpToDate;
			this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpFrom.DatePickerValue = new System.DateTime(2009, 7, 7, 15, 55, 20, 127);
			this.ldpFrom.LabelText = "From date:";
			this.ldpFrom.Location = new System.Drawing.Point(10, 20);
			this.ldpFrom.Name = "ldpFrom";
			this.ldpFrom.Operator = ((UMS.FWK.UI.ValidationCompareOperator)(UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual | UMS.FWK.UI.ValidationCompareOperator.LessThan));
			this.ldpFrom.Size = new System.Drawing.Size(90, 36);
			this.ldpFrom.TabIndex = 10;
			this.ldpFrom.Tag = "ldpFromDate";
			// 
			// grpRegisterAmount
			// 
			this.grpRegisterAmount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpRegisterAmount.Controls.Add(this.btnAddDeductions);
			this.grpRegisterAmount.Controls.Add(this.btnDeleteDeductions);
			this.grpRegisterAmount.Controls.Add(this.btnEditDeductions);
			this.grpRegisterAmount.Controls.Add(this.grdDeductions);
			this.grpRegisterAmount.Controls.Add(this.ltgCashRegisterCount);
			this.grpRegisterAmount.Controls.Add(this.ltgStartingCash);
			this.grpRegisterAmount.Location = new System.Drawing.Point(225, 12);
			this.grpRegisterAmount.Name = "grpRegisterAmount";
			this.grpRegisterAmount.Size = new System.Drawing.Size(283, 423);
			this.grpRegisterAmount.TabIndex = 70;
			this.grpRegisterAmount.TabStop = false;
			this.grpRegisterAmount.Text = "Enter register amounts";
			// 
			// btnAddDeductions
			// 
			this.btnAddDeductions.BackColor = System.Drawing.Color.Transparent;
			this.btnAddDeductions.FlatAppearance.BorderSize = 0;
			this.btnAddDeductions.ForeColor = System.Drawing.Color.Transparent;
			this.btnAddDeductions.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
			this.btnAddDeductions.Location = new System.Drawing.Point(190, 315);
			this.btnAddDeductions.Name = "btnAddDeductions";
			this.btnAddDeductions.ParentElement = null;
			this.btnAddDeductions.SelectNextWhenDisabled = true;
			this.btnAddDeductions.Size = new System.Drawing.Size(24, 24);
			this.btnAddDeductions.TabIndex = 100;
			this.btnAddDeductions.Tag = "btnAddDeductions";
			this.btnAddDeductions.UseVisualStyleBackColor = false;
			this.btnAddDeductions.Click += new System.EventHandler(this.btnAddDeductions_Click);
			// 
			// btnDeleteDeductions
			// 
			this.btnDeleteDeductions.BackColor = System.Drawing.Color.Transparent;
			this.btnDeleteDeductions.FlatAppearance.BorderSize = 0;
			this.btnDeleteDeductions.ForeColor = System.Drawing.Color.Transparent;
			this.btnDeleteDeductions.Image = global::NORDABEX.UMS.Client.Properties.Resources.cancel_24;
			this.btnDeleteDeductions.Location = new System.Drawing.Point(250, 315);
			this.btnDeleteDeductions.Name = "btnDeleteDeductions";
			this.btnDeleteDeductions.ParentElement = null;
			this.btnDeleteDeductions.SelectNextWhenDisabled = true;
			this.btnDeleteDeductions.Size = new System.Drawing.Size(24, 24);
			this.btnDeleteDeductions.TabIndex = 100;
			this.btnDeleteDeductions.Tag = "btnDeleteDeductions";
			this.btnDeleteDeductions.UseVisualStyleBackColor = false;
			this.btnDeleteDeductions.Click += new System.EventHandler(this.btnDeleteDeductions_Click);
			// 
			// btnEditDeductions
			// 
			this.btnEditDeductions.BackColor = System.Drawing.Color.Transparent;
			this.btnEditDeductions.FlatAppearance.BorderSize = 0;
			this.btnEditDeductions.ForeColor = System.Drawing.Color.Transparent;
			this.btnEditDeductions.Image = global::NORDABEX.UMS.Client.Presentation.Properties.Resources.pen_24;
			this.btnEditDeductions.Location = new System.Drawing.Point(220, 315);
			this.btnEditDeductions.Name = "btnEditDeductions";
			this.btnEditDeductions.ParentElement = null;
			this.btnEditDeductions.SelectNextWhenDisabled = true;
			this.btnEditDeductions.Size = new System.Drawing.Size(24, 24);
			this.btnEditDeductions.TabIndex = 100;
			this.btnEditDeductions.Tag = "btnEditDeductions";
			this.btnEditDeductions.UseVisualStyleBackColor = false;
			this.btnEditDeductions.Click += new System.EventHandler(this.btnEditDeductions_Click);
			// 
			// grdDeductions
			// 
			this.grdDeductions.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
			this.grdDeductions.DataMember = "";
			this.grdDeductions.Location = new System.Drawing.Point(10, 70);
			this.grdDeductions.Name = "grdDeductions";
			this.grdDeductions.ParentElement = null;
			this.grdDeductions.Size = new System.Drawing.Size(264, 239);
			this.grdDeductions.TabIndex = 90;
			this.grdDeductions.EnableMultipleSelection = false;
			this.grdDeductions.SelectedRowChange += new UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdDeductions_SelectedRowChange);
			// 
			// ltgCashRegisterCount
			// 
			this.ltgCashRegisterCount.AllowNegative = false;
			this.ltgCashRegisterCount.LabelText = "Cash register count:";
			this.ltgCashRegisterCount.Location = new System.Drawing.Point(153, 20);
			this.ltgCashRegisterCount.Name = "ltgCashRegisterCount";
			this.ltgCashRegisterCount.Precision = ((byte)(12));
			this.ltgCashRegisterCount.Scale = ((byte)(2));
			this.ltgCashRegisterCount.Size = new System.Drawing.Size(121, 36);
			this.ltgCashRegisterCount.TabIndex = 80;
			this.ltgCashRegisterCount.Tag = "ltgCashRegisterCount";
			this.ltgCashRegisterCount.TextBoxText = "0";
			this.ltgCashRegisterCount.Leave += new System.EventHandler(this.ltgCashRegisterCount_Leave);
			// 
			// ltgStartingCash
			// 
			this.ltgStartingCash.AllowNegative = false;
			this.ltgStartingCash.LabelText = "Starting cash On hand:";
			this.ltgStartingCash.Location = new System.Drawing.Point(10, 20);
			this.ltgStartingCash.Name = "ltgStartingCash";
			this.ltgStartingCash.Precision = ((byte)(12));
			this.ltgStartingCash.Scale = ((byte)(2));
			this.ltgStartingCash.Size = new System.Drawing.Size(121, 36);
			this.ltgStartingCash.TabIndex = 0;
			this.ltgStartingCash.Tag = "ltgStartingCash";
			this.ltgStartingCash.TextBoxText = "0";
			this.ltgStartingCash.Leave += new System.EventHandler(this.ltgStartingCash_Leave);
			// 
			// grpReportType
			// 
			this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpReportType.Controls.Add(this.cboReportType);
			this.grpReportType.Location = new System.Drawing.Point(10, 71);
			this.grpReportType.Name = "grpReportType";
			this.grpReportType.Size = new System.Drawing.Size(315, 51);
			this.grpReportType.TabIndex = 20;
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
			this.cboReportType.TabIndex = 30;
			this.cboReportType.ViewEnabled = false;
			// 
			// cboSortOrder
			// 
			this.cboSortOrder.AddBlankRow = false;
			this.cboSortOrder.DescriptionMember = "";
			this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSortOrder.IsMandatory = false;
			this.cboSortOrder.IsValid = true;
			this.cboSortOrder.ItemHeight = 13;
			this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
			this.cboSortOrder.MessageKey = null;
			this.cboSortOrder.Name = "cboSortOrder";
			this.cboSortOrder.ShowDescription = false;
			this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
			this.cboSortOrder.TabIndex = 10;
			this.cboSortOrder.ViewEnabled = false;
			// 
			// grpSortOrder
			// 
			this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpSortOrder.Controls.Add(this.cboSortOrder);
			this.grpSortOrder.Location = new System.Drawing.Point(10, 10);
			this.grpSortOrder.Name = "grpSortOrder";
			this.grpSortOrder.Size = new System.Drawing.Size(315, 51);
			this.grpSortOrder.TabIndex = 1;
			this.grpSortOrder.TabStop = false;
			this.grpSortOrder.Tag = "grpSortOrder";
			this.grpSortOrder.Text = "Sort order";
			// 
			// BalanceCashDrawer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(518, 476);
			this.Controls.Add(this.grpLimits);
			this.Controls.Add(this.grpRegisterAmount);
			this.Name = "BalanceCashDrawer";
			this.Tag = "lcgPaymentStatus";
			this.Text = "Balance Cash Drawer";
			this.Controls.SetChildIndex(this.btnClear, 0);
			this.Controls.SetChildIndex(this.grpLimitDetails, 0);
			this.Controls.SetChildIndex(this.grpCodeFilters, 0);
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.Controls.SetChildIndex(this.rbgReportBar, 0);
			this.Controls.SetChildIndex(this.grpRegisterAmount, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.grpLimits, 0);
			this.grpLimitDetails.ResumeLayout(false);
			this.grpSearchLocationCustomer.ResumeLayout(false);
			this.grpCodeFilters.ResumeLayout(false);
			this.grpSearchRoutes.ResumeLayout(false);
			this.grpSearchCycles.ResumeLayout(false);
			this.grpSearchCommunities.ResumeLayout(false);
			this.grpSearchBillGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.grpLimits.ResumeLayout(false);
			this.grpLimits.PerformLayout();
			this.grpRegisterAmount.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDeductions)).EndInit();
			this.grpReportType.ResumeLayout(false);
			this.grpSortOrder.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpLimits;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpRegisterAmount;
        private UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdDeductions;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgStartingCash;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstBatch;
        private UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstUsers;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgCashRegisterCount;
        private UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeDepPay;
        private UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPaymentStatus;
        private System.Data.DataTable dtbCompany = new System.Data.DataTable("tblCompany");
        private System.Data.DataTable dtbDeductions = new System.Data.DataTable("Deduction");
        private System.Data.DataSet dtsBaseSource = new System.Data.DataSet("BalanceCashDrawer");
        private UMS.FWK.UI.Label.NordabexLabel lblBatch;
        private UMS.FWK.UI.Label.NordabexLabel lblUsers;
        private System.Data.DataTable dtbTranMaster = new System.Data.DataTable("tblTran");
        private UMS.FWK.UI.Button.ImageButton btnAddDeductions;
        private UMS.FWK.UI.Button.ImageButton btnDeleteDeductions;
        private UMS.FWK.UI.Button.ImageButton btnEditDeductions;
        private UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;
    }
}
