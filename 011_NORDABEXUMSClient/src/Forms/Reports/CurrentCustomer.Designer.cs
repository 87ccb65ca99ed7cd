using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class CurrentCustomer
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo lcgSortOrder;
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAMSOption;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbAMSTypeID;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkRentalsOnly;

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
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpAMSOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbAMSTypeID = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.chkRentalsOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpAMSOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 10);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 200;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            this.grpSortOrder.ViewEnabled = false;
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
            this.lcgSortOrder.TabIndex = 210;
            this.lcgSortOrder.ViewEnabled = false;
            // 
            // grpAMSOption
            // 
            this.grpAMSOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAMSOption.Controls.Add(this.cmbAMSTypeID);
            this.grpAMSOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAMSOption.Location = new System.Drawing.Point(368, 71);
            this.grpAMSOption.Name = "grpAMSOption";
            this.grpAMSOption.Size = new System.Drawing.Size(298, 51);
            this.grpAMSOption.TabIndex = 210;
            this.grpAMSOption.TabStop = false;
            this.grpAMSOption.Text = "Message system";
            this.grpAMSOption.ViewEnabled = false;
            // 
            // cmbAMSTypeID
            // 
            this.cmbAMSTypeID.AddBlankRow = true;
            this.cmbAMSTypeID.DescriptionMember = "";
            this.cmbAMSTypeID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAMSTypeID.IsMandatory = false;
            this.cmbAMSTypeID.IsValid = true;
            this.cmbAMSTypeID.Location = new System.Drawing.Point(10, 20);
            this.cmbAMSTypeID.MessageKey = null;
            this.cmbAMSTypeID.Name = "cmbAMSTypeID";
            this.cmbAMSTypeID.ShowDescription = false;
            this.cmbAMSTypeID.Size = new System.Drawing.Size(278, 21);
            this.cmbAMSTypeID.TabIndex = 0;
            this.cmbAMSTypeID.ViewEnabled = false;
            // 
            // chkRentalsOnly
            // 
            this.chkRentalsOnly.AutoSize = true;
            this.chkRentalsOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRentalsOnly.Location = new System.Drawing.Point(378, 130);
            this.chkRentalsOnly.Name = "chkRentalsOnly";
            this.chkRentalsOnly.Size = new System.Drawing.Size(92, 18);
            this.chkRentalsOnly.TabIndex = 10000;
            this.chkRentalsOnly.Tag = "chkRentalsOnly";
            this.chkRentalsOnly.Text = "Rentals Only";
            this.chkRentalsOnly.UseVisualStyleBackColor = false;
            // 
            // CurrentCustomer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpAMSOption);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.chkRentalsOnly);
            this.Name = "CurrentCustomer";
            this.Tag = "CurrentCustomer";
            this.Text = "Current Customer";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpAMSOption, 0);
            this.Controls.SetChildIndex(this.chkRentalsOnly, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.grpAMSOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
