using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    partial class GLCodeAssignmentsReport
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
            this.grpSelectCodeTypes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkMissingGLCode = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstTranCodes = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnDeSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSelectCodeTypes.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(10, 320);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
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
            this.btnClose.BackColor = System.Drawing.Color.Blue;
            // 
            // grpSelectCodeTypes
            // 
            this.grpSelectCodeTypes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSelectCodeTypes.Controls.Add(this.chkMissingGLCode);
            this.grpSelectCodeTypes.Controls.Add(this.lstTranCodes);
            this.grpSelectCodeTypes.Controls.Add(this.btnDeSelectAll);
            this.grpSelectCodeTypes.Controls.Add(this.btnSelectAll);
            this.grpSelectCodeTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSelectCodeTypes.Location = new System.Drawing.Point(10, 10);
            this.grpSelectCodeTypes.Name = "grpSelectCodeTypes";
            this.grpSelectCodeTypes.Size = new System.Drawing.Size(315, 240);
            this.grpSelectCodeTypes.TabIndex = 10000;
            this.grpSelectCodeTypes.TabStop = false;
            this.grpSelectCodeTypes.Tag = "grpSelectCodeTypes";
            this.grpSelectCodeTypes.Text = "Select code types";
            this.grpSelectCodeTypes.ViewEnabled = false;
            // 
            // chkMissingGLCode
            // 
            this.chkMissingGLCode.AutoSize = true;
            this.chkMissingGLCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMissingGLCode.Location = new System.Drawing.Point(10, 205);
            this.chkMissingGLCode.Name = "chkMissingGLCode";
            this.chkMissingGLCode.Size = new System.Drawing.Size(168, 18);
            this.chkMissingGLCode.TabIndex = 3;
            this.chkMissingGLCode.Tag = "chkMissingGLCode";
            this.chkMissingGLCode.Text = "Missing GL code groups only";
            this.chkMissingGLCode.UseVisualStyleBackColor = true;
            // 
            // lstTranCodes
            // 
            this.lstTranCodes.CheckMember = null;
            this.lstTranCodes.CheckOnClick = true;
            this.lstTranCodes.FormattingEnabled = true;
            this.lstTranCodes.Location = new System.Drawing.Point(10, 53);
            this.lstTranCodes.Name = "lstTranCodes";
            this.lstTranCodes.Size = new System.Drawing.Size(295, 139);
            this.lstTranCodes.TabIndex = 2;
            // 
            // btnDeSelectAll
            // 
            this.btnDeSelectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnDeSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeSelectAll.ForeColor = System.Drawing.Color.Yellow;
            this.btnDeSelectAll.Image = null;
            this.btnDeSelectAll.Location = new System.Drawing.Point(95, 20);
            this.btnDeSelectAll.Name = "btnDeSelectAll";
            this.btnDeSelectAll.SelectNextWhenDisabled = true;
            this.btnDeSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeSelectAll.TabIndex = 1;
            this.btnDeSelectAll.Tag = "btnDeselectAll";
            this.btnDeSelectAll.Text = "Deselect All";
            this.btnDeSelectAll.Click += new System.EventHandler(this.btnDeSelectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelectAll.ForeColor = System.Drawing.Color.Yellow;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.SelectNextWhenDisabled = true;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cmbReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(10, 260);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(315, 50);
            this.grpReportType.TabIndex = 10001;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report type";
            this.grpReportType.ViewEnabled = false;
            // 
            // cmbReportType
            // 
            this.cmbReportType.AddBlankRow = false;
            this.cmbReportType.DescriptionMember = "";
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.IsMandatory = false;
            this.cmbReportType.IsValid = true;
            this.cmbReportType.Location = new System.Drawing.Point(10, 20);
            this.cmbReportType.MessageKey = null;
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.ShowDescription = false;
            this.cmbReportType.Size = new System.Drawing.Size(295, 21);
            this.cmbReportType.TabIndex = 0;
            this.cmbReportType.ViewEnabled = false;
            // 
            // GLCodeAssignmentsReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 351);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSelectCodeTypes);
            this.Name = "GLCodeAssignmentsReport";
            this.Text = "GL Code Assignments Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSelectCodeTypes, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSelectCodeTypes.ResumeLayout(false);
            this.grpSelectCodeTypes.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSelectCodeTypes;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkMissingGLCode;
        private NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox lstTranCodes;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDeSelectAll;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSelectAll;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbReportType;
    }
}
