using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;

namespace NORDABEX.UMS.Sage.MIPInterface
{
    partial class MIPImport
    {
        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpImportDetails;
        private NordabexLblComboGrp lcgDatabases;
        private NordabexLblStrTxtGrp ltgUsername;
        private NordabexLblStrTxtGrp ltgPassword;
        private NORDABEX.UMS.FWK.UI.NordabexOpenFileDialog ofdDefFile;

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
            this.grpImportDetails = new NordabexGroupBox(this.components);
            this.lcgDatabases = new NordabexLblComboGrp();
            this.ltgUsername = new NordabexLblStrTxtGrp();
            this.ltgPassword = new NordabexLblStrTxtGrp();
            this.ofdDefFile = new NordabexOpenFileDialog();

            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpImportDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(225, 191);
            this.ocgOKCancel.TabIndex = 60;
            // 
            // grpImportDetails
            // 
            this.grpImportDetails.Controls.Add(this.ofdDefFile);
            this.grpImportDetails.Controls.Add(this.ltgPassword);
            this.grpImportDetails.Controls.Add(this.ltgUsername);
            this.grpImportDetails.Controls.Add(this.lcgDatabases);
            this.grpImportDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpImportDetails.Location = new System.Drawing.Point(10, 20);
            this.grpImportDetails.Name = "grpImportDetails";
            this.grpImportDetails.Size = new System.Drawing.Size(370, 162);
            this.grpImportDetails.TabIndex = 1;
            this.grpImportDetails.TabStop = false;
            this.grpImportDetails.Text = "MIP Import Details";
            // 
            // lcgDatabases
            // 
            this.lcgDatabases.AddBlankRow = false;
            this.lcgDatabases.ComboBoxCausesValidation = true;
            this.lcgDatabases.ComboBoxDataSource = null;
            this.lcgDatabases.ComboBoxDescriptionMember = "";
            this.lcgDatabases.ComboBoxDisplayMember = "";
            this.lcgDatabases.ComboBoxEnabled = true;
            this.lcgDatabases.ComboBoxItemHeight = 13;
            this.lcgDatabases.ComboBoxMaxDropDownItems = 8;
            this.lcgDatabases.ComboBoxMaxLength = 0;
            this.lcgDatabases.ComboBoxSelectedIndex = -1;
            this.lcgDatabases.ComboBoxSelectedItem = null;
            this.lcgDatabases.ComboBoxSelectedText = "";
            this.lcgDatabases.ComboBoxSelectedValue = null;
            this.lcgDatabases.ComboBoxShowDescription = false;
            this.lcgDatabases.ComboBoxSorted = false;
            this.lcgDatabases.ComboBoxTabIndex = 2;
            this.lcgDatabases.ComboBoxText = "";
            this.lcgDatabases.ComboBoxValueMember = "";
            this.lcgDatabases.ComboBoxWidth = 350;
            this.lcgDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgDatabases.IsMandatory = true;
            this.lcgDatabases.IsRequired = false;
            this.lcgDatabases.LabelAlign = NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgDatabases.LabelTabIndex = 0;
            this.lcgDatabases.LabelText = "MIP database name:";
            this.lcgDatabases.LabelWidth = 105;
            this.lcgDatabases.Location = new System.Drawing.Point(10, 66);
            this.lcgDatabases.Name = "lcgDatabases";
            this.lcgDatabases.Size = new System.Drawing.Size(350, 37);
            this.lcgDatabases.TabIndex = 40;
            this.lcgDatabases.ViewEnabled = false;
            // 
            // ltgUsername
            // 
            this.ltgUsername.Expression = "";
            this.ltgUsername.IsMandatory = true;
            this.ltgUsername.IsRequired = false;
            this.ltgUsername.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgUsername.LabelTabIndex = 0;
            this.ltgUsername.LabelText = "User name:";
            this.ltgUsername.LabelWidth = 61;
            this.ltgUsername.Length = 0;
            this.ltgUsername.Location = new System.Drawing.Point(10, 20);
            this.ltgUsername.Name = "ltgUsername";
            this.ltgUsername.Size = new System.Drawing.Size(170, 36);
            this.ltgUsername.TabIndex = 20;
            this.ltgUsername.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUsername.TextBoxCausesValidation = true;
            this.ltgUsername.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUsername.TextBoxEnabled = true;
            this.ltgUsername.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUsername.TextBoxHeight = 20;
            this.ltgUsername.TextBoxMaxLength = 32767;
            this.ltgUsername.TextBoxMultiline = false;
            this.ltgUsername.TextBoxPasswordChar = '\0';
            this.ltgUsername.TextBoxReadOnly = false;
            this.ltgUsername.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUsername.TextBoxTabIndex = 2;
            this.ltgUsername.TextBoxText = "";
            this.ltgUsername.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUsername.TextBoxWidth = 170;
            this.ltgUsername.Type = FWK.UI.StringValidationExpression.Any;
            this.ltgUsername.ViewEnabled = false;
            // 
            // ltgPassword
            // 
            this.ltgPassword.Expression = "";
            this.ltgPassword.IsMandatory = true;
            this.ltgPassword.IsRequired = false;
            this.ltgPassword.LabelAlign = NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgPassword.LabelTabIndex = 0;
            this.ltgPassword.LabelText = "Password:";
            this.ltgPassword.LabelWidth = 56;
            this.ltgPassword.Length = 0;
            this.ltgPassword.Location = new System.Drawing.Point(190, 20);
            this.ltgPassword.Name = "ltgPassword";
            this.ltgPassword.Size = new System.Drawing.Size(170, 36);
            this.ltgPassword.TabIndex = 30;
            this.ltgPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPassword.TextBoxCausesValidation = true;
            this.ltgPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPassword.TextBoxEnabled = true;
            this.ltgPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPassword.TextBoxHeight = 20;
            this.ltgPassword.TextBoxMaxLength = 32767;
            this.ltgPassword.TextBoxMultiline = false;
            this.ltgPassword.TextBoxPasswordChar = '●';
            this.ltgPassword.TextBoxReadOnly = false;
            this.ltgPassword.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPassword.TextBoxTabIndex = 2;
            this.ltgPassword.TextBoxText = "";
            this.ltgPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgPassword.TextBoxWidth = 170;
            this.ltgPassword.Type = FWK.UI.StringValidationExpression.Any;
            this.ltgPassword.ViewEnabled = false;
            // 
            // ofdDefFile
            // 
            this.ofdDefFile.BrowseButtonHeight = 23;
            this.ofdDefFile.BrowseButtonLocationX = 275;
            this.ofdDefFile.BrowseButtonLocationY = 16;
            this.ofdDefFile.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.ofdDefFile.BrowseButtonTag = "btnBrowse";
            this.ofdDefFile.BrowseButtonText = "Browse";
            this.ofdDefFile.FileFilter = "Definition Files|*.DEF|Text Files|*.txt|All Files|*.*";
            this.ofdDefFile.FileMode = FWK.UI.FileMode.Open;
            this.ofdDefFile.FileName = "";
            this.ofdDefFile.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ofdDefFile.HeaderLabelText = "Definition file:";
            this.ofdDefFile.HeaderLabelWidth = 73;
            this.ofdDefFile.IsMandatory = true;
            this.ofdDefFile.IsValid = true;
            this.ofdDefFile.Location = new System.Drawing.Point(10, 113);
            this.ofdDefFile.MessageKey = "";
            this.ofdDefFile.Name = "ofdDefFile";
            this.ofdDefFile.Size = new System.Drawing.Size(350, 39);
            this.ofdDefFile.TabIndex = 50;
            this.ofdDefFile.TextBoxEnabled = true;
            this.ofdDefFile.TextBoxHeight = 20;
            this.ofdDefFile.TextBoxLocationX = 0;
            this.ofdDefFile.TextBoxLocationY = 16;
            this.ofdDefFile.TextBoxMaxLength = 32767;
            this.ofdDefFile.TextBoxReadOnly = false;
            this.ofdDefFile.TextBoxWidth = 265;

            // 
            // MIPImport
            // 
            this.ClientSize = new System.Drawing.Size(390, 221);
            this.Controls.Add(this.grpImportDetails);
            this.Name = "MIPImport";
            this.Text = "MIP Import";
            this.Controls.SetChildIndex(this.grpImportDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpImportDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
