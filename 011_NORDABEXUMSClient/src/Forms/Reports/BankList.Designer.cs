#pragma warning disable 1591

namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class BankList
    {
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBankLimit;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLimitBy;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgLimitTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private System.Data.DataSet dtsTemp;
        private System.Data.DataTable dtbSortOrder;
        private System.Data.DataTable dtbReportView;
        private System.Data.DataTable dtbBankLimitTo;
        private System.Data.DataTable dtbStateLimitTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgReportType;
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBankLimit = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgLimitBy = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgLimitTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpBankLimit.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            this.grpLimitDetails.Tag = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
            // 
            // grpSearchLocationCustomer
            // 
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            // 
            // ltgLocation
            // 
            this.ltgLocation.Name = "ltgLocation";
            // 
            // ltgCustomer
            // 
            this.ltgCustomer.Name = "ltgCustomer";
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.Name = "btnSearchLocation";
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Name = "grpCodeFilters";
            this.grpCodeFilters.Tag = "grpCodeFilters";
            // 
            // lstCodeFilters
            // 
            this.lstCodeFilters.Name = "lstCodeFilters";
            // 
            // grpSearchRoutes
            // 
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            // 
            // lstSearchRoutes
            // 
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            // 
            // grpSearchCycles
            // 
            this.grpSearchCycles.Name = "grpSearchCycles";
            // 
            // lstSearchCycles
            // 
            this.lstSearchCycles.Name = "lstSearchCycles";
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.Name = "btnSelectCycles";
            // 
            // grpSearchBillGroup
            // 
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            // 
            // ltgBillGroup
            // 
            this.ltgBillGroup.Name = "ltgBillGroup";
            // 
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // grpBankLimit
            // 
            this.grpBankLimit.Controls.Add(this.lcgLimitBy);
            this.grpBankLimit.Controls.Add(this.lcgLimitTo);
            this.grpBankLimit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBankLimit.Location = new System.Drawing.Point(368, 10);
            this.grpBankLimit.Name = "grpBankLimit";
            this.grpBankLimit.Size = new System.Drawing.Size(298, 114);
            this.grpBankLimit.TabIndex = 200;
            this.grpBankLimit.TabStop = false;
            this.grpBankLimit.Tag = "grpBankLimit";
            this.grpBankLimit.Text = "Bank Limit";
            // 
            // lcgLimitBy
            // 
            this.lcgLimitBy.AddBlankRow = true;
            this.lcgLimitBy.ComboBoxCausesValidation = true;
            this.lcgLimitBy.ComboBoxDataSource = null;
            this.lcgLimitBy.ComboBoxDisplayMember = "";
            this.lcgLimitBy.ComboBoxEnabled = true;
            this.lcgLimitBy.ComboBoxItemHeight = 13;
            this.lcgLimitBy.ComboBoxMaxDropDownItems = 8;
            this.lcgLimitBy.ComboBoxMaxLength = 0;
            this.lcgLimitBy.ComboBoxSelectedIndex = -1;
            this.lcgLimitBy.ComboBoxSelectedItem = null;
            this.lcgLimitBy.ComboBoxSelectedText = "";
            this.lcgLimitBy.ComboBoxSelectedValue = null;
            this.lcgLimitBy.ComboBoxSorted = false;
            this.lcgLimitBy.ComboBoxTabIndex = 1;
            this.lcgLimitBy.ComboBoxText = "";
            this.lcgLimitBy.ComboBoxValueMember = "";
            this.lcgLimitBy.ComboBoxWidth = 278;
            this.lcgLimitBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgLimitBy.IsRequired = false;
            this.lcgLimitBy.LabelTabIndex = 0;
            this.lcgLimitBy.LabelText = "Limit by";
            this.lcgLimitBy.LabelWidth = 79;
            this.lcgLimitBy.Location = new System.Drawing.Point(10, 20);
            this.lcgLimitBy.Name = "lcgLimitBy";
            this.lcgLimitBy.Size = new System.Drawing.Size(278, 37);
            this.lcgLimitBy.TabIndex = 210;
            this.lcgLimitBy.Tag = "lcgLimitBy";
            this.lcgLimitBy.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgLimitBy_ComboBoxSelectedIndexChanged);
            // 
            // lcgLimitTo
            // 
            this.lcgLimitTo.AddBlankRow = false;
            this.lcgLimitTo.ComboBoxCausesValidation = true;
            this.lcgLimitTo.ComboBoxDataSource = null;
            this.lcgLimitTo.ComboBoxDisplayMember = "";
            this.lcgLimitTo.ComboBoxEnabled = true;
            this.lcgLimitTo.ComboBoxItemHeight = 13;
            this.lcgLimitTo.ComboBoxMaxLength = 0;
            this.lcgLimitTo.ComboBoxSelectedIndex = -1;
            this.lcgLimitTo.ComboBoxSelectedItem = null;
            this.lcgLimitTo.ComboBoxSelectedText = "";
            this.lcgLimitTo.ComboBoxSelectedValue = null;
            this.lcgLimitTo.ComboBoxSorted = false;
            this.lcgLimitTo.ComboBoxTabIndex = 1;
            this.lcgLimitTo.ComboBoxText = "";
            this.lcgLimitTo.ComboBoxValueMember = "";
            this.lcgLimitTo.ComboBoxWidth = 278;
            this.lcgLimitTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgLimitTo.IsRequired = false;
            this.lcgLimitTo.LabelTabIndex = 0;
            this.lcgLimitTo.LabelText = "Limit to";
            this.lcgLimitTo.LabelWidth = 79;
            this.lcgLimitTo.Location = new System.Drawing.Point(10, 67);
            this.lcgLimitTo.Name = "lcgLimitTo";
            this.lcgLimitTo.Size = new System.Drawing.Size(278, 37);
            this.lcgLimitTo.TabIndex = 220;
            this.lcgLimitTo.Tag = "lcgLimitTo";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 134);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 230;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // lcgSortOrder
            // 
            this.lcgSortOrder.AddBlankRow = false;
            this.lcgSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSortOrder.IsMandatory = false;
            this.lcgSortOrder.IsValid = true;
            this.lcgSortOrder.Location = new System.Drawing.Point(10, 20);
            this.lcgSortOrder.MessageKey = null;
            this.lcgSortOrder.Name = "lcgSortOrder";
            this.lcgSortOrder.Size = new System.Drawing.Size(278, 21);
            this.lcgSortOrder.TabIndex = 240;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 195);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 250;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report Type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgSortOrder";
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 260;
            this.lcgReportType.ViewEnabled = false;
            // 
            // BankList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpBankLimit);
            this.Controls.Add(this.grpReportType);
            this.Name = "BankList";
            this.Tag = "BankList";
            this.Text = "Bank List";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpBankLimit, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpBankLimit.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
