using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.Properties;
using NORDABEX.UMS.FWK.UI.TextBox;

namespace NORDABEX.UMS.Client.Forms.Common
{
    partial class AddEditDocument
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NORDABEX.UMS.Client.Forms.Common.AddEditDocument));
            this.cbgDocumentTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tbgDescription = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tbgFilename = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpDocumentDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnBrowse = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnCapture = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnAddDocumentType = new NORDABEX.UMS.Client.Common.AddNewButton();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tbgFilename.SuspendLayout();
            this.grpDocumentDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(118, 215);
            // 
            // ttpCellInfo
            // 
            this.ttpCellInfo.Active = true;
            // 
            // cbgDocumentTypeID
            // 
            this.cbgDocumentTypeID.AddBlankRow = false;
            this.cbgDocumentTypeID.ComboBoxCausesValidation = true;
            this.cbgDocumentTypeID.ComboBoxDataSource = null;
            this.cbgDocumentTypeID.ComboBoxDescriptionMember = "";
            this.cbgDocumentTypeID.ComboBoxDisplayMember = "";
            this.cbgDocumentTypeID.ComboBoxEnabled = true;
            this.cbgDocumentTypeID.ComboBoxItemHeight = 13;
            this.cbgDocumentTypeID.ComboBoxMaxDropDownItems = 8;
            this.cbgDocumentTypeID.ComboBoxMaxLength = 0;
            this.cbgDocumentTypeID.ComboBoxSelectedIndex = -1;
            this.cbgDocumentTypeID.ComboBoxSelectedItem = null;
            this.cbgDocumentTypeID.ComboBoxSelectedText = "";
            this.cbgDocumentTypeID.ComboBoxSelectedValue = null;
            this.cbgDocumentTypeID.ComboBoxShowDescription = false;
            this.cbgDocumentTypeID.ComboBoxSorted = false;
            this.cbgDocumentTypeID.ComboBoxTabIndex = 2;
            this.cbgDocumentTypeID.ComboBoxText = "";
            this.cbgDocumentTypeID.ComboBoxValueMember = "";
            this.cbgDocumentTypeID.ComboBoxWidth = 210;
            this.cbgDocumentTypeID.IsRequired = false;
            this.cbgDocumentTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.cbgDocumentTypeID.LabelTabIndex = 0;
            this.cbgDocumentTypeID.LabelText = "Select Document Type:";
            this.cbgDocumentTypeID.LabelWidth = 119;
            this.cbgDocumentTypeID.Location = new System.Drawing.Point(10, 20);
            this.cbgDocumentTypeID.Name = "cbgDocumentTypeID";
            this.cbgDocumentTypeID.Size = new System.Drawing.Size(210, 37);
            this.cbgDocumentTypeID.TabIndex = 1;
            this.cbgDocumentTypeID.Tag = "cbgDocumentType";
            this.cbgDocumentTypeID.ViewEnabled = true;
            this.cbgDocumentTypeID.IsRequired = true;
            this.cbgDocumentTypeID.IsMandatory = true;
            // 
            // tbgDescription
            // 
            this.tbgDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this.tbgDescription.Expression = "";
            this.tbgDescription.IsMandatory = false;
            this.tbgDescription.IsRequired = false;
            this.tbgDescription.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.tbgDescription.LabelTabIndex = 0;
            this.tbgDescription.LabelText = "Description:";
            this.tbgDescription.LabelWidth = 63;
            this.tbgDescription.Length = 0;
            this.tbgDescription.Location = new System.Drawing.Point(10, 67);
            this.tbgDescription.Name = "tbgDescription";
            this.tbgDescription.Size = new System.Drawing.Size(245, 36);
            this.tbgDescription.TabIndex = 3;
            this.tbgDescription.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbgDescription.TextBoxCausesValidation = true;
            this.tbgDescription.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbgDescription.TextBoxEnabled = true;
            this.tbgDescription.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.tbgDescription.TextBoxHeight = 20;
            this.tbgDescription.TextBoxMaxLength = 32767;
            this.tbgDescription.TextBoxMultiline = false;
            this.tbgDescription.TextBoxPasswordChar = '\0';
            this.tbgDescription.TextBoxReadOnly = false;
            this.tbgDescription.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.tbgDescription.TextBoxTabIndex = 2;
            this.tbgDescription.TextBoxText = "";
            this.tbgDescription.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbgDescription.TextBoxWidth = 245;
            this.tbgDescription.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.tbgDescription.ViewEnabled = false;
            this.tbgDescription.IsRequired = true;
            this.tbgDescription.IsMandatory = true;
            // 
            // tbgFilename
            // 
            this.tbgFilename.Controls.Add(this.NordabexTextBox);
            this.tbgFilename.Controls.Add(this.NordabexLabel);
            this.tbgFilename.Controls.Add(this.lblMandatory);
            this.tbgFilename.Expression = "";
            this.tbgFilename.IsMandatory = false;
            this.tbgFilename.IsRequired = false;
            this.tbgFilename.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.tbgFilename.LabelTabIndex = 0;
            this.tbgFilename.LabelText = "File Name:";
            this.tbgFilename.LabelWidth = 57;
            this.tbgFilename.Length = 0;
            this.tbgFilename.Location = new System.Drawing.Point(10, 113);
            this.tbgFilename.Name = "tbgFilename";
            this.tbgFilename.Size = new System.Drawing.Size(245, 36);
            this.tbgFilename.TabIndex = 4;
            this.tbgFilename.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbgFilename.TextBoxCausesValidation = true;
            this.tbgFilename.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbgFilename.TextBoxEnabled = true;
            this.tbgFilename.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.tbgFilename.TextBoxHeight = 20;
            this.tbgFilename.TextBoxMaxLength = 32767;
            this.tbgFilename.TextBoxMultiline = false;
            this.tbgFilename.TextBoxPasswordChar = '\0';
            this.tbgFilename.TextBoxReadOnly = false;
            this.tbgFilename.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.tbgFilename.TextBoxTabIndex = 2;
            this.tbgFilename.TextBoxText = "";
            this.tbgFilename.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbgFilename.TextBoxWidth = 245;
            this.tbgFilename.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.tbgFilename.ViewEnabled = false;
            this.tbgFilename.IsRequired = true;
            this.tbgFilename.IsMandatory = true;
            this.tbgFilename.TextBoxLeave += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxLeaveHandler(this.tbgFilename_TextBoxLeave);
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.IsMandatory = false;
            this.NordabexTextBox.IsValid = true;
            this.NordabexTextBox.IsValidated = false;
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 16);
            this.NordabexTextBox.MessageKey = null;
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Size = new System.Drawing.Size(245, 20);
            this.NordabexTextBox.TabIndex = 2;
            this.NordabexTextBox.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.AutoSize = true;
            this.NordabexLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(60, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Description";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMandatory.Location = new System.Drawing.Point(50, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 13);
            this.lblMandatory.TabIndex = 1;
            // 
            // grpDocumentDetails
            // 
            this.grpDocumentDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDocumentDetails.Controls.Add(this.btnBrowse);
            this.grpDocumentDetails.Controls.Add(this.btnCapture);
            this.grpDocumentDetails.Controls.Add(this.cbgDocumentTypeID);
            this.grpDocumentDetails.Controls.Add(this.btnAddDocumentType);
            this.grpDocumentDetails.Controls.Add(this.tbgDescription);
            this.grpDocumentDetails.Controls.Add(this.tbgFilename);
            this.grpDocumentDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDocumentDetails.Location = new System.Drawing.Point(10, 10);
            this.grpDocumentDetails.Name = "grpDocumentDetails";
            this.grpDocumentDetails.Size = new System.Drawing.Size(262, 192);
            this.grpDocumentDetails.TabIndex = 7;
            this.grpDocumentDetails.TabStop = false;
            this.grpDocumentDetails.Tag = "grpDocumentDetails";
            this.grpDocumentDetails.Text = "Document Details";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(92, 159);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Tag = "btnBrowse";
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCapture
            // 
            this.btnCapture.Location = new System.Drawing.Point(10, 159);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(75, 23);
            this.btnCapture.TabIndex = 5;
            this.btnCapture.Tag = "btnCapture";
            this.btnCapture.Text = "Capture";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // btnAddDocumentType
            // 
            this.btnAddDocumentType.BackColor = System.Drawing.Color.Transparent;
            this.btnAddDocumentType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddDocumentType.FlatAppearance.BorderSize = 0;
            this.btnAddDocumentType.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddDocumentType.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddDocumentType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddDocumentType.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.btnAddDocumentType.Location = new System.Drawing.Point(226, 32);
            this.btnAddDocumentType.Name = "btnAddDocumentType";
            this.btnAddDocumentType.Size = new System.Drawing.Size(25, 25);
            this.btnAddDocumentType.TabIndex = 2;
            this.btnAddDocumentType.TabStop = false;
            this.btnAddDocumentType.Tag = "btnAddNew";
            this.ttpCellInfo.SetToolTip(this.btnAddDocumentType, "btnAddDocumentType");
            this.btnAddDocumentType.UseVisualStyleBackColor = true;
            this.btnAddDocumentType.Click += new System.EventHandler(this.btnAddDocumentType_Click);
            // 
            // AddEditCustomerDocument
            // 
            this.ClientSize = new System.Drawing.Size(283, 245);
            this.Controls.Add(this.grpDocumentDetails);
            this.Name = "AddEditCustomerDocument";
            this.Tag = "AddEditCustomerDocument";
            this.Text = "Edit Document";
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpDocumentDetails, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tbgFilename.ResumeLayout(false);
            this.tbgFilename.PerformLayout();
            this.grpDocumentDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp cbgDocumentTypeID;
        private AddNewButton btnAddDocumentType;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp tbgDescription;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp tbgFilename;
        private StringTextBox NordabexTextBox;
        private NordabexLabel NordabexLabel;
        private NordabexLabel lblMandatory;
        private NordabexGroupBox grpDocumentDetails;
        private NordabexButtonBase btnBrowse;
        private NordabexButtonBase btnCapture;
    }
}
