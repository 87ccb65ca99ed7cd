using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    public partial class CustomerList : NordabexReportBaseForm
    {
        #region Fields

        private NordabexGroupBox grpNewCustomersDuring;
        private NordabexGroupBox grpSortOrder;
        private NordabexGroupBox grpCustomersToInclude;
        private NordabexCheckBox chkIsActive;
        private NordabexCheckBox chkInactive;
        private NordabexCheckBox chkWaiting;
        private NordabexCheckBox chkAll;
        private NordabexCheckBox chkBankrupt;
        private NordabexCheckBox chkEBill;
        private NordabexCheckBox chkNoPayments;
        private NordabexCheckBox chkNoChecks;
        private NordabexCheckBox chkWithoutEmail;
        private NordabexCheckBox chkWithEmail;
        private NordabexGroupBox grpReportType;
        private NordabexCombo lcgReportType;
        private NordabexLblDatePickerControl ldpDateRangeTo;
        private NordabexLblDatePickerControl ldpDateRangeInitial;
        private NordabexCheckBox chkNewCustomer;
        private NordabexCombo lcgSortOrder;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion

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
            this.grpNewCustomersDuring = new NordabexGroupBox(this.components);
            this.ldpDateRangeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateRangeInitial = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpCustomersToInclude = new NordabexGroupBox(this.components);
            this.chkNewCustomer = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAll = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkBankrupt = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkEBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWaiting = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkInactive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWithoutEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWithEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoChecks = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);

            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();

            this.grpNewCustomersDuring.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpCustomersToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            //
            //rbgReportBar
            //
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            //
            //ocgOKCancel
            //
            this.ocgOKCancel.CancelBtnVisible = true;
            //
            //grpNewCustomersDuring
            //
            this.grpNewCustomersDuring.BackgroundImageLayout = ImageLayout.None;
            this.grpNewCustomersDuring.Controls.Add(this.ldpDateRangeTo);
            this.grpNewCustomersDuring.Controls.Add(this.ldpDateRangeInitial);
            this.grpNewCustomersDuring.Location = new System.Drawing.Point(368, 215);
            this.grpNewCustomersDuring.Name = "grpNewCustomersDuring";
            this.grpNewCustomersDuring.Size = new System.Drawing.Size(298, 66);
            this.grpNewCustomersDuring.TabIndex = 260;
            this.grpNewCustomersDuring.TabStop = false;
            this.grpNewCustomersDuring.Tag = "grpNewCustomersDuring";
            this.grpNewCustomersDuring.Text = "New customers during";
            //
            //ldpDateRangeTo
            //
            this.ldpDateRangeTo.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpDateRangeTo.DatePickerValue = new System.DateTime(2013, 8, 9, 10, 36, 36, 980);
            this.ldpDateRangeTo.LabelText = "To:";
            this.ldpDateRangeTo.Location = new System.Drawing.Point(110, 20);
            this.ldpDateRangeTo.Name = "ldpDateRangeTo";
            this.ldpDateRangeTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ldpDateRangeTo.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeTo.TabIndex = 280;
            this.ldpDateRangeTo.Tag = "ldpDateRangeTo";
            //
            //ldpDateRangeInitial
            //
            this.ldpDateRangeInitial.CompareWith = this.ldpDateRangeTo;
            this.ldpDateRangeInitial.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpDateRangeInitial.DatePickerValue = new System.DateTime(2013, 7, 10, 10, 36, 36, 996);
            this.ldpDateRangeInitial.LabelText = "From:";
            this.ldpDateRangeInitial.Location = new System.Drawing.Point(10, 20);
            this.ldpDateRangeInitial.Name = "ldpDateRangeInitial";
            this.ldpDateRangeInitial.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
            this.ldpDateRangeInitial.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeInitial.TabIndex = 270;
            this.ldpDateRangeInitial.Tag = "ldpDateRangeInitial";
            //
            //grpSortOrder
            //
            this.grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 291);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 290;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            //
            //lcgSortOrder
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
            this.lcgSortOrder.TabIndex = 300;
            this.lcgSortOrder.ViewEnabled = false;
            //
            //grpCustomersToInclude
            //
            this.grpCustomersToInclude.BackgroundImageLayout = ImageLayout.None;
            this.grpCustomersToInclude.Controls.Add(this.chkNewCustomer);
            this.grpCustomersToInclude.Controls.Add(this.chkAll);
            this.grpCustomersToInclude.Controls.Add(this.chkBankrupt);
            this.grpCustomersToInclude.Controls.Add(this.chkEBill);
            this.grpCustomersToInclude.Controls.Add(this.chkWaiting);
            this.grpCustomersToInclude.Controls.Add(this.chkInactive);
            this.grpCustomersToInclude.Controls.Add(this.chkIsActive);
            this.grpCustomersToInclude.Controls.Add(this.chkNoChecks);
            this.grpCustomersToInclude.Controls.Add(this.chkNoPayments);
            this.grpCustomersToInclude.Controls.Add(this.chkWithoutEmail);
            this.grpCustomersToInclude.Controls.Add(this.chkWithEmail);
            this.grpCustomersToInclude.Location = new System.Drawing.Point(368, 10);
            this.grpCustomersToInclude.Name = "grpCustomersToInclude";
            this.grpCustomersToInclude.Size = new System.Drawing.Size(298, 195);
            this.grpCustomersToInclude.TabIndex = 200;
            this.grpCustomersToInclude.TabStop = false;
            this.grpCustomersToInclude.Tag = "grpCustomersToInclude";
            this.grpCustomersToInclude.Text = "Customers to include";
            //
            //chkNewCustomer
            //
            this.chkNewCustomer.AutoSize = true;
            this.chkNewCustomer.FlatStyle = FlatStyle.System;
            this.chkNewCustomer.Location = new System.Drawing.Point(10, 70);
            this.chkNewCustomer.Name = "chkNewCustomer";
            this.chkNewCustomer.Size = new System.Drawing.Size(54, 18);
            this.chkNewCustomer.TabIndex = 250;
            this.chkNewCustomer.Tag = "mnuFileNew";
            this.chkNewCustomer.Text = "New";
            this.chkNewCustomer.UseVisualStyleBackColor = false;
            this.chkNewCustomer.CheckedChanged += new System.EventHandler(this.NewCustomer_CheckedChanged);
            //
            //chkAll
            //
            this.chkAll.AutoSize = true;
            this.chkAll.Checked = true;
            this.chkAll.CheckState = CheckState.Checked;
            this.chkAll.FlatStyle = FlatStyle.System;
            this.chkAll.Location = new System.Drawing.Point(10, 20);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(43, 18);
            this.chkAll.TabIndex = 240;
            this.chkAll.Tag = "chkAll1";
            this.chkAll.Text = "All";
            this.chkAll.UseVisualStyleBackColor = false;
            //
            //chkBankrupt
            //
            this.chkBankrupt.AutoSize = true;
            this.chkBankrupt.FlatStyle = FlatStyle.System;
            this.chkBankrupt.Location = new System.Drawing.Point(10, 95);
            this.chkBankrupt.Name = "chkBankrupt";
            this.chkBankrupt.Size = new System.Drawing.Size(75, 18);
            this.chkBankrupt.TabIndex = 255;
            this.chkBankrupt.Tag = "chkIsBankrupt";
            this.chkBankrupt.Text = "Bankrupt";
            this.chkBankrupt.UseVisualStyleBackColor = false;
            //
            //chkEBill
            //
            this.chkEBill.AutoSize = true;
            this.chkEBill.FlatStyle = FlatStyle.System;
            this.chkEBill.Location = new System.Drawing.Point(125, 95);
            this.chkEBill.Name = "chkEBill";
            this.chkEBill.Size = new System.Drawing.Size(102, 18);
            this.chkEBill.TabIndex = 255;
            this.chkEBill.Tag = "chkEBill";
            this.chkEBill.Text = "E-Bill customer";
            this.chkEBill.UseVisualStyleBackColor = false;
            //
            //chkWaiting
            //
            this.chkWaiting.AutoSize = true;
            this.chkWaiting.FlatStyle = FlatStyle.System;
            this.chkWaiting.Location = new System.Drawing.Point(125, 70);
            this.chkWaiting.Name = "chkWaiting";
            this.chkWaiting.Size = new System.Drawing.Size(68, 18);
            this.chkWaiting.TabIndex = 230;
            this.chkWaiting.Tag = "chkWaiting";
            this.chkWaiting.Text = "Waiting";
            this.chkWaiting.UseVisualStyleBackColor = false;
            //
            //chkInactive
            //
            this.chkInactive.AutoSize = true;
            this.chkInactive.FlatStyle = FlatStyle.System;
            this.chkInactive.Location = new System.Drawing.Point(125, 45);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Size = new System.Drawing.Size(71, 18);
            this.chkInactive.TabIndex = 220;
            this.chkInactive.Tag = "chkInactive";
            this.chkInactive.Text = "Inactive";
            this.chkInactive.UseVisualStyleBackColor = false;
            //
            //chkIsActive
            //
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.FlatStyle = FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(10, 45);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 210;
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            //
            //chkNoPayments
            //
            this.chkNoPayments.FlatStyle = FlatStyle.System;
            this.chkNoPayments.Location = new System.Drawing.Point(125, 145);
            this.chkNoPayments.Name = "chNoPayments";
            this.chkNoPayments.Size = new System.Drawing.Size(80, 15);
            this.chkNoPayments.TabIndex = 210;
            this.chkNoPayments.Tag = "chNoPayments";
            this.chkNoPayments.Text = "No payments";
            //
            //chkNoChecks
            //
            this.chkNoChecks.FlatStyle = FlatStyle.System;
            this.chkNoChecks.Location = new System.Drawing.Point(10, 145);
            this.chkNoChecks.Name = "chkNoChecks";
            this.chkNoChecks.Size = new System.Drawing.Size(70, 15);
            this.chkNoChecks.TabIndex = 210;
            this.chkNoChecks.Tag = "chkNoChecks";
            this.chkNoChecks.Text = "No checks";
            //
            //chkWithoutEmail
            //
            this.chkWithoutEmail.FlatStyle = FlatStyle.System;
            this.chkWithoutEmail.Location = new System.Drawing.Point(125, 120);
            this.chkWithoutEmail.Name = "chkWithoutEmail";
            this.chkWithoutEmail.Size = new System.Drawing.Size(125, 15);
            this.chkWithoutEmail.TabIndex = 210;
            this.chkWithoutEmail.Tag = "chkWithoutEmail";
            this.chkWithoutEmail.Text = "Without email address";
            //
            //chkWithEmail
            //
            this.chkWithEmail.FlatStyle = FlatStyle.System;
            this.chkWithEmail.Location = new System.Drawing.Point(10, 120);
            this.chkWithEmail.Name = "chkWithEmail";
            this.chkWithEmail.Size = new System.Drawing.Size(105, 15);
            this.chkWithEmail.TabIndex = 210;
            this.chkWithEmail.Tag = "chkWithEmail";
            this.chkWithEmail.Text = "With email address";
            //
            //grpReportType
            //
            this.grpReportType.BackgroundImageLayout = ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 352);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 61);
            this.grpReportType.TabIndex = 310;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            //
            //lcgReportType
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
            this.lcgReportType.TabIndex = 320;
            this.lcgReportType.ViewEnabled = false;
            //
            //CustomerList
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpCustomersToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpNewCustomersDuring);
            this.Name = "CustomerList";
            this.Tag = "CustomerList";
            this.Text = "Customer List";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpNewCustomersDuring, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpCustomersToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();

            this.grpNewCustomersDuring.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpCustomersToInclude.ResumeLayout(false);
            this.grpCustomersToInclude.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
