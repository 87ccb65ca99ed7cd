namespace NORDABEX.UMS.Client.Forms.WorkOrder
{
    partial class WorkOrderInterface
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpWOType;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog ofdWOFile;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbExportFile;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbImportFile;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFileType;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox clbWrkOrdCat;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpWOCode;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeselectAll;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpToDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFromDate;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkReExport;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpWOType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkReExport = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpWOCode = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDeselectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.clbWrkOrdCat = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgFileType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.rbImportFile = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbExportFile = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.ofdWOFile = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpWOType.SuspendLayout();
            this.grpWOCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.Blue;
            // 
            // btnClose
            // 
            ((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose.BackColor = System.Drawing.Color.Blue;
            // 
            // grpWOType
            // 
            this.grpWOType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWOType.Controls.Add(this.chkReExport);
            this.grpWOType.Controls.Add(this.ldpToDate);
            this.grpWOType.Controls.Add(this.ldpFromDate);
            this.grpWOType.Controls.Add(this.grpWOCode);
            this.grpWOType.Controls.Add(this.btnProcess);
            this.grpWOType.Controls.Add(this.lcgFileType);
            this.grpWOType.Controls.Add(this.rbImportFile);
            this.grpWOType.Controls.Add(this.rbExportFile);
            this.grpWOType.Controls.Add(this.ofdWOFile);
            this.grpWOType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWOType.Location = new System.Drawing.Point(368, 10);
            this.grpWOType.Name = "grpWOType";
            this.grpWOType.Size = new System.Drawing.Size(318, 403);
            this.grpWOType.TabIndex = 172;
            this.grpWOType.TabStop = false;
            this.grpWOType.Tag = "grpWOType";
            this.grpWOType.Text = "Work order type";
            this.grpWOType.ViewEnabled = false;
            // 
            // chkReExport
            // 
            this.chkReExport.AutoSize = true;
            this.chkReExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkReExport.Location = new System.Drawing.Point(14, 174);
            this.chkReExport.Name = "chkReExport";
            this.chkReExport.Size = new System.Drawing.Size(142, 18);
            this.chkReExport.TabIndex = 6;
            this.chkReExport.Tag = "chkReExport";
            this.chkReExport.Text = "Re-Export Work Orders";
            this.chkReExport.UseVisualStyleBackColor = true;
            // 
            // ldpToDate
            // 
            this.ldpToDate.CompareWith = null;
            this.ldpToDate.DatePickerCausesValidation = true;
            this.ldpToDate.DatePickerEnabled = true;
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpToDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpToDate.DatePickerValue = new System.DateTime(2008, 10, 28, 16, 45, 2, 887);
            this.ldpToDate.DatePickerWidth = 90;
            this.ldpToDate.IsMandatory = false;
            this.ldpToDate.IsRequired = false;
            this.ldpToDate.LabelText = "To date:";
            this.ldpToDate.LabelWidth = 47;
            this.ldpToDate.Location = new System.Drawing.Point(110, 132);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpToDate.ShowUpDown = false;
            this.ldpToDate.Size = new System.Drawing.Size(90, 36);
            this.ldpToDate.TabIndex = 5;
            this.ldpToDate.Tag = "dtpToDate";
            this.ldpToDate.ValueToCompare = null;
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerCausesValidation = true;
            this.ldpFromDate.DatePickerEnabled = true;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFromDate.DatePickerValue = new System.DateTime(2008, 10, 28, 16, 44, 40, 308);
            this.ldpFromDate.DatePickerWidth = 90;
            this.ldpFromDate.IsMandatory = false;
            this.ldpFromDate.IsRequired = false;
            this.ldpFromDate.LabelText = "From date:";
            this.ldpFromDate.LabelWidth = 57;
            this.ldpFromDate.Location = new System.Drawing.Point(14, 132);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFromDate.ShowUpDown = false;
            this.ldpFromDate.Size = new System.Drawing.Size(90, 36);
            this.ldpFromDate.TabIndex = 4;
            this.ldpFromDate.Tag = "ldpFromDate";
            this.ldpFromDate.ValueToCompare = null;
            // 
            // grpWOCode
            // 
            this.grpWOCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpWOCode.Controls.Add(this.btnDeselectAll);
            this.grpWOCode.Controls.Add(this.btnSelectAll);
            this.grpWOCode.Controls.Add(this.clbWrkOrdCat);
            this.grpWOCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpWOCode.Location = new System.Drawing.Point(14, 198);
            this.grpWOCode.Name = "grpWOCode";
            this.grpWOCode.Size = new System.Drawing.Size(291, 162);
            this.grpWOCode.TabIndex = 7;
            this.grpWOCode.TabStop = false;
            this.grpWOCode.Tag = "grpWOCode";
            this.grpWOCode.Text = "Work Order Code";
            this.grpWOCode.ViewEnabled = false;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeselectAll.ForeColor = System.Drawing.Color.Yellow;
            this.btnDeselectAll.Image = null;
            this.btnDeselectAll.Location = new System.Drawing.Point(157, 24);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.SelectNextWhenDisabled = true;
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeselectAll.TabIndex = 1;
            this.btnDeselectAll.Tag = "btnDeselectAll";
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectAll.ForeColor = System.Drawing.Color.Yellow;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.Location = new System.Drawing.Point(57, 24);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.SelectNextWhenDisabled = true;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // clbWrkOrdCat
            // 
            this.clbWrkOrdCat.CheckMember = null;
            this.clbWrkOrdCat.CheckOnClick = true;
            this.clbWrkOrdCat.FormattingEnabled = true;
            this.clbWrkOrdCat.Items.AddRange(new object[] {
            "Category A",
            "Category B",
            "Category C"});
            this.clbWrkOrdCat.Location = new System.Drawing.Point(11, 59);
            this.clbWrkOrdCat.Name = "clbWrkOrdCat";
            this.clbWrkOrdCat.Size = new System.Drawing.Size(270, 94);
            this.clbWrkOrdCat.TabIndex = 2;
            // 
            // btnProcess
            // 
            this.btnProcess.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProcess.ForeColor = System.Drawing.Color.Yellow;
            this.btnProcess.Image = null;
            this.btnProcess.Location = new System.Drawing.Point(119, 370);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.SelectNextWhenDisabled = true;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 8;
            this.btnProcess.Tag = "btnProcess";
            this.btnProcess.Text = "Process";
            // 
            // lcgFileType
            // 
            this.lcgFileType.AddBlankRow = false;
            this.lcgFileType.ComboBoxCausesValidation = true;
            this.lcgFileType.ComboBoxDataSource = null;
            this.lcgFileType.ComboBoxDescriptionMember = "";
            this.lcgFileType.ComboBoxDisplayMember = "";
            this.lcgFileType.ComboBoxEnabled = true;
            this.lcgFileType.ComboBoxItemHeight = 13;
            this.lcgFileType.ComboBoxItems.AddRange(new object[] {
            "Test"});
            this.lcgFileType.ComboBoxMaxDropDownItems = 8;
            this.lcgFileType.ComboBoxMaxLength = 0;
            this.lcgFileType.ComboBoxSelectedIndex = -1;
            this.lcgFileType.ComboBoxSelectedItem = null;
            this.lcgFileType.ComboBoxSelectedText = "";
            this.lcgFileType.ComboBoxSelectedValue = null;
            this.lcgFileType.ComboBoxShowDescription = false;
            this.lcgFileType.ComboBoxSorted = false;
            this.lcgFileType.ComboBoxTabIndex = 2;
            this.lcgFileType.ComboBoxText = "";
            this.lcgFileType.ComboBoxValueMember = "";
            this.lcgFileType.ComboBoxWidth = 291;
            this.lcgFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFileType.IsMandatory = true;
            this.lcgFileType.IsRequired = false;
            this.lcgFileType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgFileType.LabelTabIndex = 0;
            this.lcgFileType.LabelText = "File type:";
            this.lcgFileType.LabelWidth = 49;
            this.lcgFileType.Location = new System.Drawing.Point(14, 20);
            this.lcgFileType.Name = "lcgFileType";
            this.lcgFileType.Size = new System.Drawing.Size(291, 37);
            this.lcgFileType.TabIndex = 0;
            this.lcgFileType.Tag = "lcgFileType";
            this.lcgFileType.ViewEnabled = false;
            // 
            // rbImportFile
            // 
            this.rbImportFile.AutoSize = true;
            this.rbImportFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbImportFile.Location = new System.Drawing.Point(97, 62);
            this.rbImportFile.Name = "rbImportFile";
            this.rbImportFile.Size = new System.Drawing.Size(76, 18);
            this.rbImportFile.TabIndex = 2;
            this.rbImportFile.Tag = "rbImportFile";
            this.rbImportFile.Text = "Import file";
            this.rbImportFile.UseVisualStyleBackColor = true;
            // 
            // rbExportFile
            // 
            this.rbExportFile.AutoSize = true;
            this.rbExportFile.Checked = true;
            this.rbExportFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbExportFile.Location = new System.Drawing.Point(14, 62);
            this.rbExportFile.Name = "rbExportFile";
            this.rbExportFile.Size = new System.Drawing.Size(77, 18);
            this.rbExportFile.TabIndex = 1;
            this.rbExportFile.TabStop = true;
            this.rbExportFile.Tag = "rbExportFile";
            this.rbExportFile.Text = "Export file";
            this.rbExportFile.UseVisualStyleBackColor = true;
            // 
            // ofdWOFile
            // 
            this.ofdWOFile.BrowseButtonHeight = 23;
            this.ofdWOFile.BrowseButtonLocationX = 220;
            this.ofdWOFile.BrowseButtonLocationY = 16;
            this.ofdWOFile.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdWOFile.BrowseButtonTag = "btnBrowse";
            this.ofdWOFile.BrowseButtonText = "Browse";
            this.ofdWOFile.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.ofdWOFile.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.ofdWOFile.FileName = "";
            this.ofdWOFile.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ofdWOFile.HeaderLabelText = "Path and file name:";
            this.ofdWOFile.HeaderLabelWidth = 100;
            this.ofdWOFile.IsMandatory = true;
            this.ofdWOFile.IsValid = true;
            this.ofdWOFile.Location = new System.Drawing.Point(14, 88);
            this.ofdWOFile.MessageKey = "";
            this.ofdWOFile.Name = "ofdWOFile";
            this.ofdWOFile.Size = new System.Drawing.Size(298, 48);
            this.ofdWOFile.TabIndex = 3;
            this.ofdWOFile.Tag = "";
            this.ofdWOFile.TextBoxEnabled = true;
            this.ofdWOFile.TextBoxHeight = 20;
            this.ofdWOFile.TextBoxLocationX = 0;
            this.ofdWOFile.TextBoxLocationY = 16;
            this.ofdWOFile.TextBoxMaxLength = 32767;
            this.ofdWOFile.TextBoxReadOnly = false;
            this.ofdWOFile.TextBoxWidth = 210;
            // 
            // WorkOrderInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 457);
            this.Controls.Add(this.grpWOType);
            this.Name = "WorkOrderInterface";
            this.Text = "Work Order Interface";
            this.Controls.SetChildIndex(this.grpWOType, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpWOType.ResumeLayout(false);
            this.grpWOType.PerformLayout();
            this.grpWOCode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
