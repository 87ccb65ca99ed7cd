namespace NORDABEX.UMS.Client.RUBSReportModule.Forms
{
    partial class RUBSReportExport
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
            this.btnExport = new FWK.UI.Button.NordabexButtonBase();
            this.grpCommunity = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbCommunity = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpCommunityBillHistory = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dgvPropertyBillHistory = new NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView(this.components);
            this.ofgExportFile = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCommunity.SuspendLayout();
            this.grpCommunityBillHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPropertyBillHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 387);
            this.pbrProcess.Size = new System.Drawing.Size(210, 23);
            this.pbrProcess.TabIndex = 60;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(307, 387);
            this.btnClose.TabIndex = 80;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(226, 387);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 70;
            this.btnExport.Tag = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // grpCommunity
            // 
            this.grpCommunity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCommunity.Controls.Add(this.cmbCommunity);
            this.grpCommunity.Location = new System.Drawing.Point(10, 20);
            this.grpCommunity.Name = "grpCommunity";
            this.grpCommunity.Size = new System.Drawing.Size(372, 56);
            this.grpCommunity.TabIndex = 10;
            this.grpCommunity.TabStop = false;
            this.grpCommunity.Tag = "grpProperty";
            this.grpCommunity.Text = "Community";
            // 
            // cmbCommunity
            // 
            this.cmbCommunity.AddBlankRow = false;
            this.cmbCommunity.DescriptionMember = "";
            this.cmbCommunity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommunity.FormattingEnabled = true;
            this.cmbCommunity.IsMandatory = true;
            this.cmbCommunity.IsValid = true;
            this.cmbCommunity.Location = new System.Drawing.Point(10, 20);
            this.cmbCommunity.MessageKey = null;
            this.cmbCommunity.Name = "cmbCommunity";
            this.cmbCommunity.ShowDescription = false;
            this.cmbCommunity.Size = new System.Drawing.Size(352, 21);
            this.cmbCommunity.TabIndex = 20;
            this.cmbCommunity.ViewEnabled = false;
            this.cmbCommunity.SelectedIndexChanged += new System.EventHandler(this.cmbCommunity_SelectedIndexChanged);
            // 
            // grpCommunityBillHistory
            // 
            this.grpCommunityBillHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCommunityBillHistory.Controls.Add(this.dgvPropertyBillHistory);
            this.grpCommunityBillHistory.Location = new System.Drawing.Point(10, 86);
            this.grpCommunityBillHistory.Name = "grpCommunityBillHistory";
            this.grpCommunityBillHistory.Size = new System.Drawing.Size(372, 246);
            this.grpCommunityBillHistory.TabIndex = 30;
            this.grpCommunityBillHistory.TabStop = false;
            this.grpCommunityBillHistory.Tag = "grpPropertyBillHistory";
            this.grpCommunityBillHistory.Text = "Community bill history";
            // 
            // dgvPropertyBillHistory
            // 
            this.dgvPropertyBillHistory.AllowUserToAddRows = false;
            this.dgvPropertyBillHistory.AllowUserToDeleteRows = false;
            this.dgvPropertyBillHistory.AllowUserToOrderColumns = true;
            this.dgvPropertyBillHistory.AllowUserToResizeRows = false;
            this.dgvPropertyBillHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPropertyBillHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPropertyBillHistory.CurrentDataBoundItem = null;
            this.dgvPropertyBillHistory.IsLabelFromResource = false;
            this.dgvPropertyBillHistory.Location = new System.Drawing.Point(10, 20);
            this.dgvPropertyBillHistory.MultiSelect = false;
            this.dgvPropertyBillHistory.Name = "dgvPropertyBillHistory";
            this.dgvPropertyBillHistory.RowHeadersVisible = false;
            this.dgvPropertyBillHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPropertyBillHistory.Size = new System.Drawing.Size(352, 212);
            this.dgvPropertyBillHistory.TabIndex = 40;
            // 
            // ofgExportFile
            // 
            this.ofgExportFile.BrowseButtonHeight = 23;
            this.ofgExportFile.BrowseButtonLocationX = 297;
            this.ofgExportFile.BrowseButtonLocationY = 14;
            this.ofgExportFile.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofgExportFile.BrowseButtonTag = "btnBrowse";
            this.ofgExportFile.BrowseButtonText = "Browse";
            this.ofgExportFile.FileFilter = "Comma Delimited (*.csv)|*.csv";
            this.ofgExportFile.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Save;
            this.ofgExportFile.HeaderLabelText = "Export file:";
            this.ofgExportFile.HeaderLabelWidth = 56;
            this.ofgExportFile.IsMandatory = true;
            this.ofgExportFile.Location = new System.Drawing.Point(10, 338);
            this.ofgExportFile.MessageKey = "";
            this.ofgExportFile.Name = "ofgExportFile";
            this.ofgExportFile.Size = new System.Drawing.Size(372, 43);
            this.ofgExportFile.TabIndex = 50;
            this.ofgExportFile.TextBoxHeight = 20;
            this.ofgExportFile.TextBoxWidth = 291;
            // 
            // RUBSReportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 422);
            this.Controls.Add(this.grpCommunity);
            this.Controls.Add(this.ofgExportFile);
            this.Controls.Add(this.grpCommunityBillHistory);
            this.Controls.Add(this.btnExport);
            this.Name = "RUBSReportExport";
            this.ProcessButton = this.btnExport;
            this.Text = "RUBS Report Export";
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.grpCommunityBillHistory, 0);
            this.Controls.SetChildIndex(this.ofgExportFile, 0);
            this.Controls.SetChildIndex(this.grpCommunity, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCommunity.ResumeLayout(false);
            this.grpCommunityBillHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPropertyBillHistory)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnExport;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCommunity;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbCommunity;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCommunityBillHistory;
        private UMS.FWK.UI.DataGridView.NordabexDataGridView dgvPropertyBillHistory;
        private UMS.FWK.UI.DataGridView.Columns.DataGridViewCalendarColumn colBillDate;
        private FWK.UI.NordabexOpenFileDialog ofgExportFile;
    }
}
