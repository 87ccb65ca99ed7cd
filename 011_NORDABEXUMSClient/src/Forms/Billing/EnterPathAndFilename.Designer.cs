namespace NORDABEX.UMS.Client.Forms.Billing
{
    partial class EnterPathAndFilename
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
            this.grpFileDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.openDialog = new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog();
            this.grpFileDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(216, 91);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpFileDetails
            // 
            this.grpFileDetails.Controls.Add(this.openDialog);
            this.grpFileDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFileDetails.Location = new System.Drawing.Point(10, 10);
            this.grpFileDetails.Name = "grpFileDetails";
            this.grpFileDetails.Size = new System.Drawing.Size(361, 66);
            this.grpFileDetails.TabIndex = 2;
            this.grpFileDetails.TabStop = false;
            this.grpFileDetails.Tag = "grpFileDetails";
            this.grpFileDetails.Text = "File details";
            // 
            // openDialog
            // 
            this.openDialog.BrowseButtonHeight = 23;
            this.openDialog.BrowseButtonLocationX = 260;
            this.openDialog.BrowseButtonLocationY = 18;
            this.openDialog.BrowseButtonText = "Browse";
            this.openDialog.FileFilter = "Text Files|*.txt|All Files|*.*";
            this.openDialog.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
            this.openDialog.FileName = "";
            this.openDialog.HeaderLabelText = "Path and filename:";
            this.openDialog.HeaderLabelWidth = 96;
            this.openDialog.IsMandatory = true;
            this.openDialog.IsValid = true;
            this.openDialog.Location = new System.Drawing.Point(8, 16);
            this.openDialog.MessageKey = null;
            this.openDialog.Name = "openDialog";
            this.openDialog.Size = new System.Drawing.Size(340, 40);
            this.openDialog.TabIndex = 10;
            this.openDialog.Tag = "openDialog";
            this.openDialog.TextBoxEnabled = true;
            this.openDialog.TextBoxHeight = 20;
            this.openDialog.TextBoxLocationX = 0;
            this.openDialog.TextBoxLocationY = 16;
            this.openDialog.TextBoxMaxLength = 32767;
            this.openDialog.TextBoxReadOnly = false;
            this.openDialog.TextBoxWidth = 250;
            this.openDialog.FileTextChanged += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.FileTextChangedHandler(this.openDialog_FileTextChanged);
            this.openDialog.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog.TextBoxLeaveHandler(this.openDialog_TextBoxLeave);
            // 
            // EnterPathAndFilename
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(381, 121);
            this.Controls.Add(this.grpFileDetails);
            this.Name = "EnterPathAndFilename";
            this.Tag = "EnterPathAndFilename";
            this.Text = "Enter Path And Filename";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpFileDetails, 0);
            this.grpFileDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFileDetails;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog openDialog;
    }
}
