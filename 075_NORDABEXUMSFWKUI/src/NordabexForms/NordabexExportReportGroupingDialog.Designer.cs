using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    partial class NordabexExportReportGroupingDialog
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
            this.grpExportGroupSelection = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmlExportGrouping = new NordabexMoverListBox();
            this.btnCancel = new NordabexButtonBase();
            this.btnOK = new NordabexButtonBase();
            this.eprReportGrouping = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider(this.components);
            this.grpExportGroupSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprReportGrouping)).BeginInit();
            this.SuspendLayout();
            // 
            // grpExportGroupSelection
            // 
            this.grpExportGroupSelection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExportGroupSelection.Controls.Add(this.cmlExportGrouping);
            this.grpExportGroupSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpExportGroupSelection.Location = new System.Drawing.Point(10, 20);
            this.grpExportGroupSelection.Name = "grpExportGroupSelection";
            this.grpExportGroupSelection.Size = new System.Drawing.Size(363, 166);
            this.grpExportGroupSelection.TabIndex = 0;
            this.grpExportGroupSelection.TabStop = false;
            this.grpExportGroupSelection.Tag = "grpExportGroupSelection";
            this.grpExportGroupSelection.Text = "Group selections";
            // 
            // cmlExportGrouping
            // 
            this.cmlExportGrouping.AvailableItemsDataSource = null;
            this.cmlExportGrouping.AvailableItemsDisplayMember = null;
            this.cmlExportGrouping.AvailableItemsValueMemeber = null;
            this.cmlExportGrouping.Location = new System.Drawing.Point(10, 20);
            this.cmlExportGrouping.Name = "cmlExportGrouping";
            this.cmlExportGrouping.Size = new System.Drawing.Size(343, 135);
            this.cmlExportGrouping.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(298, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "NordabexCancelBtn";
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(217, 192);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Tag = "NordabexOKBtn";
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // eprReportGrouping
            // 
            this.eprReportGrouping.ContainerControl = this;
            // 
            // NordabexExportReportGroupingDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(383, 225);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpExportGroupSelection);
            this.Name = "NordabexExportReportGroupingDialog";
            this.Tag = "NordabexExportReportGroupingDialog";
            this.Text = "NordabexExportReportGroupingDialog";
            this.grpExportGroupSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprReportGrouping)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
