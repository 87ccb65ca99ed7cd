namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    partial class EditUsageGrouping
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
            this.grpGrpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAdd = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnDelete = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdUsageGrpTier = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.lstrUsageGroup = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpGrpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageGrpTier)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(198, 442);
            this.ocgOKCancel.TabIndex = 5;
            // 
            // grpGrpDetails
            // 
            this.grpGrpDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGrpDetails.Controls.Add(this.btnAdd);
            this.grpGrpDetails.Controls.Add(this.btnDelete);
            this.grpGrpDetails.Controls.Add(this.grdUsageGrpTier);
            this.grpGrpDetails.Controls.Add(this.lstrUsageGroup);
            this.grpGrpDetails.Location = new System.Drawing.Point(10, 10);
            this.grpGrpDetails.Name = "grpGrpDetails";
            this.grpGrpDetails.Size = new System.Drawing.Size(331, 408);
            this.grpGrpDetails.TabIndex = 0;
            this.grpGrpDetails.TabStop = false;
            this.grpGrpDetails.Text = "Usage Grouping";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(161, 379);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ParentElement = null;
            this.btnAdd.SelectNextWhenDisabled = true;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Tag = "btnAdd";
            this.btnAdd.Text = "Add...";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(242, 379);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ParentElement = null;
            this.btnDelete.SelectNextWhenDisabled = true;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            // 
            // grdUsageGrpTier
            // 
            this.grdUsageGrpTier.AllowDelete = true;
            this.grdUsageGrpTier.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdUsageGrpTier.DataMember = "";
            this.grdUsageGrpTier.EnableMultipleSelection = false;
            this.grdUsageGrpTier.Location = new System.Drawing.Point(10, 65);
            this.grdUsageGrpTier.Name = "grdUsageGrpTier";
            this.grdUsageGrpTier.ParentElement = null;
            this.grdUsageGrpTier.Size = new System.Drawing.Size(307, 294);
            this.grdUsageGrpTier.TabIndex = 2;
            this.grdUsageGrpTier.Tag = "grdUsageGrpTier";
            // 
            // lstrUsageGroup
            // 
            this.lstrUsageGroup.IsMandatory = true;
            this.lstrUsageGroup.IsRequired = true;
            this.lstrUsageGroup.LabelText = "Group name:";
            this.lstrUsageGroup.Location = new System.Drawing.Point(10, 20);
            this.lstrUsageGroup.Name = "lstrUsageGroup";
            this.lstrUsageGroup.Size = new System.Drawing.Size(307, 36);
            this.lstrUsageGroup.TabIndex = 1;
            this.lstrUsageGroup.TextBoxMaxLength = 25;
            // 
            // EditUsageGrouping
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(353, 462);
            this.Controls.Add(this.grpGrpDetails);
            this.Name = "EditUsageGrouping";
            this.Text = "Edit Usage Grouping";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpGrpDetails, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpGrpDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUsageGrpTier)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpGrpDetails;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp lstrUsageGroup;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdUsageGrpTier;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnAdd;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnDelete;
    }
}
