namespace NORDABEX.UMS.Client.Views
{
    partial class AdjustBillView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranMaster = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.bndSource = new System.Windows.Forms.BindingSource(this.components);
            this.ltgStmtDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgChargeDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgServiceAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpAdjustmentDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dgvReadings = new NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView(this.components);
            this.bndReadings = new System.Windows.Forms.BindingSource(this.components);
            this.ldpAdvanceDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpTranDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpTranMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bndSource)).BeginInit();
            this.grpAdjustmentDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bndReadings)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTranMaster
            // 
            this.grpTranMaster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranMaster.Controls.Add(this.ltgDueDate);
            this.grpTranMaster.Controls.Add(this.ltgStmtDate);
            this.grpTranMaster.Controls.Add(this.ltgAmount);
            this.grpTranMaster.Controls.Add(this.ltgChargeDate);
            this.grpTranMaster.Controls.Add(this.ltgServiceAddress);
            this.grpTranMaster.Controls.Add(this.ltgName);
            this.grpTranMaster.Controls.Add(this.ltgLocationNo);
            this.grpTranMaster.Controls.Add(this.ltgAccountNo);
            this.grpTranMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTranMaster.Location = new System.Drawing.Point(0, 0);
            this.grpTranMaster.Name = "grpTranMaster";
            this.grpTranMaster.Size = new System.Drawing.Size(590, 158);
            this.grpTranMaster.TabIndex = 10;
            this.grpTranMaster.TabStop = false;
            this.grpTranMaster.Tag = "grpChargeDetails";
            this.grpTranMaster.Text = "Charge details";
            // 
            // ltgDueDate
            // 
            this.ltgDueDate.LabelText = "Due date:";
            this.ltgDueDate.Location = new System.Drawing.Point(460, 112);
            this.ltgDueDate.Name = "ltgDueDate";
            this.ltgDueDate.Size = new System.Drawing.Size(120, 36);
            this.ltgDueDate.TabIndex = 80;
            this.ltgDueDate.TabStop = false;
            this.ltgDueDate.Tag = "ldpStatementDueDate";
            this.ltgDueDate.TextBoxReadOnly = true;
            this.ltgDueDate.TextBoxTabStop = false;
            this.ltgDueDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // bndSource
            // 
            this.bndSource.AllowNew = false;
            this.bndSource.DataSource = typeof(NORDABEX.UMS.Client.ViewModels.Billing.AdjustedBillViewModel);
            // 
            // ltgStmtDate
            // 
            this.ltgStmtDate.LabelText = "Stmt date:";
            this.ltgStmtDate.Location = new System.Drawing.Point(330, 112);
            this.ltgStmtDate.Name = "ltgStmtDate";
            this.ltgStmtDate.Size = new System.Drawing.Size(120, 36);
            this.ltgStmtDate.TabIndex = 70;
            this.ltgStmtDate.TabStop = false;
            this.ltgStmtDate.Tag = "ltgStmtDate";
            this.ltgStmtDate.TextBoxReadOnly = true;
            this.ltgStmtDate.TextBoxTabStop = false;
            this.ltgStmtDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgAmount
            // 
            this.ltgAmount.LabelText = "Amount:";
            this.ltgAmount.Location = new System.Drawing.Point(460, 66);
            this.ltgAmount.Name = "ltgAmount";
            this.ltgAmount.Size = new System.Drawing.Size(120, 36);
            this.ltgAmount.TabIndex = 60;
            this.ltgAmount.TabStop = false;
            this.ltgAmount.TextBoxReadOnly = true;
            // 
            // ltgChargeDate
            // 
            this.ltgChargeDate.LabelText = "Charge date:";
            this.ltgChargeDate.Location = new System.Drawing.Point(330, 66);
            this.ltgChargeDate.Name = "ltgChargeDate";
            this.ltgChargeDate.Size = new System.Drawing.Size(120, 36);
            this.ltgChargeDate.TabIndex = 50;
            this.ltgChargeDate.TabStop = false;
            this.ltgChargeDate.Tag = "ltgChargeDate";
            this.ltgChargeDate.TextBoxReadOnly = true;
            this.ltgChargeDate.TextBoxTabStop = false;
            this.ltgChargeDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ltgServiceAddress
            // 
            this.ltgServiceAddress.LabelText = "Service address:";
            this.ltgServiceAddress.Location = new System.Drawing.Point(10, 66);
            this.ltgServiceAddress.Name = "ltgServiceAddress";
            this.ltgServiceAddress.Size = new System.Drawing.Size(310, 82);
            this.ltgServiceAddress.TabIndex = 40;
            this.ltgServiceAddress.TabStop = false;
            this.ltgServiceAddress.Tag = "ltgServiceAddress";
            this.ltgServiceAddress.TextBoxHeight = 66;
            this.ltgServiceAddress.TextBoxMultiline = true;
            this.ltgServiceAddress.TextBoxReadOnly = true;
            this.ltgServiceAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgServiceAddress.TextBoxTabStop = false;
            // 
            // ltgName
            // 
            this.ltgName.LabelText = "Name:";
            this.ltgName.Location = new System.Drawing.Point(330, 20);
            this.ltgName.Name = "ltgName";
            this.ltgName.Size = new System.Drawing.Size(250, 36);
            this.ltgName.TabIndex = 30;
            this.ltgName.TabStop = false;
            this.ltgName.Tag = "ltgName";
            this.ltgName.TextBoxReadOnly = true;
            this.ltgName.TextBoxTabStop = false;
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.LabelText = "Location No.:";
            this.ltgLocationNo.Location = new System.Drawing.Point(170, 20);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(150, 36);
            this.ltgLocationNo.TabIndex = 20;
            this.ltgLocationNo.TabStop = false;
            this.ltgLocationNo.Tag = "ltgLocationNo";
            this.ltgLocationNo.TextBoxReadOnly = true;
            this.ltgLocationNo.TextBoxTabStop = false;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.LabelText = "Customer No.:";
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(150, 36);
            this.ltgAccountNo.TabIndex = 10;
            this.ltgAccountNo.TabStop = false;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxReadOnly = true;
            this.ltgAccountNo.TextBoxTabStop = false;
            // 
            // grpAdjustmentDetails
            // 
            this.grpAdjustmentDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAdjustmentDetails.Controls.Add(this.dgvReadings);
            this.grpAdjustmentDetails.Controls.Add(this.ldpAdvanceDate);
            this.grpAdjustmentDetails.Controls.Add(this.ldpReadDate);
            this.grpAdjustmentDetails.Controls.Add(this.ldpTranDate);
            this.grpAdjustmentDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpAdjustmentDetails.Location = new System.Drawing.Point(0, 168);
            this.grpAdjustmentDetails.Name = "grpAdjustmentDetails";
            this.grpAdjustmentDetails.Size = new System.Drawing.Size(590, 218);
            this.grpAdjustmentDetails.TabIndex = 1;
            this.grpAdjustmentDetails.TabStop = false;
            this.grpAdjustmentDetails.Tag = "grpAdjustmentDetails";
            this.grpAdjustmentDetails.Text = "Adjustment details";
            // 
            // dgvReadings
            // 
            this.dgvReadings.AllowUserToAddRows = false;
            this.dgvReadings.AllowUserToDeleteRows = false;
            this.dgvReadings.AutoGenerateColumns = false;
            this.dgvReadings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReadings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReadings.DataSource = this.bndReadings;
            this.dgvReadings.Location = new System.Drawing.Point(10, 66);
            this.dgvReadings.Name = "dgvReadings";
            this.dgvReadings.RowHeadersVisible = false;
            this.dgvReadings.Size = new System.Drawing.Size(570, 142);
            this.dgvReadings.TabIndex = 31;
            this.dgvReadings.WillNotifyStateChange = false;
            // 
            // bndReadings
            // 
            this.bndReadings.DataMember = "Details";
            this.bndReadings.DataSource = this.bndSource;
            // 
            // ldpAdvanceDate
            // 
            this.ldpAdvanceDate.LabelText = "Advance date:";
            this.ldpAdvanceDate.Location = new System.Drawing.Point(230, 20);
            this.ldpAdvanceDate.Name = "ldpAdvanceDate";
            this.ldpAdvanceDate.Size = new System.Drawing.Size(100, 36);
            this.ldpAdvanceDate.TabIndex = 30;
            this.ldpAdvanceDate.Tag = "ldpAdvanceDate";
            // 
            // ldpTranDate
            // 
            this.ldpTranDate.LabelText = "Transaction date:";
            this.ldpTranDate.Location = new System.Drawing.Point(10, 20);
            this.ldpTranDate.Name = "ldpTranDate";
            this.ldpTranDate.Size = new System.Drawing.Size(100, 36);
            this.ldpTranDate.TabIndex = 10;
            // 
            // ldpReadDate
            // 
            this.ldpReadDate.LabelText = "Read end date:";
            this.ldpReadDate.Location = new System.Drawing.Point(120, 20);
            this.ldpReadDate.Name = "ldpReadDate";
            this.ldpReadDate.Size = new System.Drawing.Size(100, 36);
            this.ldpReadDate.TabIndex = 20;
            this.ldpReadDate.Tag = "ldpReadDate";
            // 
            // AdjustBillView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAdjustmentDetails);
            this.Controls.Add(this.grpTranMaster);
            this.Name = "AdjustBillView";
            this.Size = new System.Drawing.Size(590, 386);
            this.grpTranMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bndSource)).EndInit();
            this.grpAdjustmentDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bndReadings)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranMaster;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgServiceAddress;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgChargeDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgStmtDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgAmount;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgDueDate;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAdjustmentDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTranDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpAdvanceDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpReadDate;
        private System.Windows.Forms.BindingSource bndSource;
        private NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView dgvReadings;
        private System.Windows.Forms.BindingSource bndReadings;
    }
}
