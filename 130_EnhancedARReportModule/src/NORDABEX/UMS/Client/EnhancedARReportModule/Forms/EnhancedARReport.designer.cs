using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.EnhancedARReportModule.Forms
{
    partial class EnhancedARReport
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
            this.grpDateRange = new NordabexGroupBox(this.components);
            this.ldpToTime = new NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NordabexDateTimePicker(this.components);
            this.ldpToDate = new NordabexLblDatePickerControl();
            this.ldpFromDate = new NordabexLblDatePickerControl();
            this.grpInclude = new NordabexGroupBox(this.components);
            this.chkTransAreExported = new NordabexCheckBox(this.components);
            this.chkTransAreNotExported = new NordabexCheckBox(this.components);
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.lcgSortOrder = new NordabexCombo(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.lcgReportType = new NordabexCombo(this.components);
            this.grpGLCodes = new NordabexGroupBox(this.components);
            this.lstGLCodes = new NordabexCheckedListBox(this.components);
            this.chkAllGLCodes = new NordabexCheckBox(this.components);

            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpGLCodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(351, 516);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 280;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(15, 19);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(224, 515);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;

            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(591, 517);
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpToTime);
            this.grpDateRange.Controls.Add(this.ldpFromTime);
            this.grpDateRange.Controls.Add(this.ldpToDate);
            this.grpDateRange.Controls.Add(this.ldpFromDate);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 92);
            this.grpDateRange.TabIndex = 210;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpFilterOptions";
            this.grpDateRange.Text = "Limit options";
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(149, 62);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(129, 20);
            this.ldpToTime.TabIndex = 324;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 62);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(129, 20);
            this.ldpFromTime.TabIndex = 323;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // ldpToDate
            // 
            this.ldpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpToDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpToDate.LabelText = "To:";
            this.ldpToDate.Location = new System.Drawing.Point(149, 20);
            this.ldpToDate.Name = "ldpToDate";
            this.ldpToDate.Size = new System.Drawing.Size(129, 36);
            this.ldpToDate.TabIndex = 230;
            this.ldpToDate.Tag = "ldpDateRangeTo";
            // 
            // ldpFromDate
            // 
            this.ldpFromDate.CompareWith = this.ldpToDate;
            this.ldpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFromDate.DatePickerValue = new System.DateTime(2013, 6, 17, 0, 0, 0, 0);
            this.ldpFromDate.LabelText = "From:";
            this.ldpFromDate.Location = new System.Drawing.Point(10, 20);
            this.ldpFromDate.Name = "ldpFromDate";
            this.ldpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Less;
            this.ldpFromDate.Size = new System.Drawing.Size(129, 36);
            this.ldpFromDate.TabIndex = 220;
            this.ldpFromDate.Tag = "ldpDateRangeInitial";
            // 
            // grpInclude
            // 
            this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInclude.Controls.Add(this.chkTransAreExported);
            this.grpInclude.Controls.Add(this.chkTransAreNotExported);
            this.grpInclude.Location = new System.Drawing.Point(368, 110);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(298, 71);
            this.grpInclude.TabIndex = 240;
            this.grpInclude.TabStop = false;
            this.grpInclude.Tag = "grpInclude";
            this.grpInclude.Text = "Include";
            // 
            // chkTransAreExported
            // 
            this.chkTransAreExported.AutoSize = true;
            this.chkTransAreExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransAreExported.Location = new System.Drawing.Point(6, 43);
            this.chkTransAreExported.Name = "chkTransAreExported";
            this.chkTransAreExported.Size = new System.Drawing.Size(262, 18);
            this.chkTransAreExported.TabIndex = 250;
            this.chkTransAreExported.Tag = "chkTransAreExported";
            this.chkTransAreExported.Text = "Transactions that have been previously exported";
            this.chkTransAreExported.UseVisualStyleBackColor = false;
            // 
            // chkTransAreNotExported
            // 
            this.chkTransAreNotExported.AutoSize = true;
            this.chkTransAreNotExported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransAreNotExported.Location = new System.Drawing.Point(6, 19);
            this.chkTransAreNotExported.Name = "chkTransAreNotExported";
            this.chkTransAreNotExported.Size = new System.Drawing.Size(230, 18);
            this.chkTransAreNotExported.TabIndex = 240;
            this.chkTransAreNotExported.Tag = "chkTransAreNotExported";
            this.chkTransAreNotExported.Text = "Transactions that have not been exported";
            this.chkTransAreNotExported.UseVisualStyleBackColor = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 367);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 53);
            this.grpSortOrder.TabIndex = 260;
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
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 260;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 426);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 270;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 270;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpGLCodes
            // 
            this.grpGLCodes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGLCodes.Controls.Add(this.lstGLCodes);
            this.grpGLCodes.Controls.Add(this.chkAllGLCodes);
            this.grpGLCodes.Location = new System.Drawing.Point(368, 187);
            this.grpGLCodes.Name = "grpGLCodes";
            this.grpGLCodes.Size = new System.Drawing.Size(298, 174);
            this.grpGLCodes.TabIndex = 230;
            this.grpGLCodes.TabStop = false;
            this.grpGLCodes.Tag = "grpGLCodes";
            this.grpGLCodes.Text = "GL codes";
            // 
            // lstGLCodes
            // 
            this.lstGLCodes.CheckMember = null;
            this.lstGLCodes.CheckOnClick = true;
            this.lstGLCodes.Location = new System.Drawing.Point(10, 20);
            this.lstGLCodes.Name = "lstGLCodes";
            this.lstGLCodes.Size = new System.Drawing.Size(278, 124);
            this.lstGLCodes.TabIndex = 250;
            // 
            // chkAllGLCodes
            // 
            this.chkAllGLCodes.AutoSize = true;
            this.chkAllGLCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAllGLCodes.Location = new System.Drawing.Point(10, 150);
            this.chkAllGLCodes.Name = "chkAllGLCodes";
            this.chkAllGLCodes.Size = new System.Drawing.Size(76, 18);
            this.chkAllGLCodes.TabIndex = 240;
            this.chkAllGLCodes.Tag = "chkAllGLCodes";
            this.chkAllGLCodes.Text = "Select All";
            this.chkAllGLCodes.UseVisualStyleBackColor = true;
            this.chkAllGLCodes.CheckedChanged += new System.EventHandler(this.chkAllGLCodes_CheckedChanged);
            // 
            // EnhancedARReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 551);    
            this.Controls.Add(this.grpGLCodes);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpInclude);
            this.Controls.Add(this.grpDateRange);
            this.Name = "EnhancedARReport";
            this.Text = "Enhanced Accounts Receivable Report";
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpInclude, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpGLCodes, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpGLCodes.ResumeLayout(false);
            this.grpGLCodes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Members
        private NordabexGroupBox grpDateRange;
        private NordabexGroupBox grpInclude;
        private NordabexGroupBox grpSortOrder;
        private NordabexGroupBox grpReportType;
        private NordabexGroupBox grpGLCodes;
        private NordabexLblDatePickerControl ldpToDate;
        private NordabexLblDatePickerControl ldpFromDate;
        private NordabexDateTimePicker ldpToTime;
        private NordabexDateTimePicker ldpFromTime;
        private NordabexCombo lcgSortOrder;
        private NordabexCombo lcgReportType;
        private NordabexCheckBox chkTransAreExported;
        private NordabexCheckBox chkTransAreNotExported;
        private NordabexCheckBox chkAllGLCodes;
        private NordabexCheckedListBox lstGLCodes;
        #endregion
    }
}
