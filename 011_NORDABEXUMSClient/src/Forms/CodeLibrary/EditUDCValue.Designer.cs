using System;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    partial class EditUDCValue : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUDCVal;
        private int intudcid;
        private bool blnIsDefaultEnabled = false;
        private bool bIsDefault;
        private bool bEdivalue = false;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsDefault;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUDCValueDetails;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            components = new System.ComponentModel.Container();
            this.grpUDCValueDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            this.chkIsDefault = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            this.ltgUDCVal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpUDCValueDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(129, 89);
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpUDCValueDetails
            // 
            this.grpUDCValueDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUDCValueDetails.Controls.Add(this.chkIsDefault);
            this.grpUDCValueDetails.Controls.Add(this.ltgUDCVal);
            this.grpUDCValueDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUDCValueDetails.Location = new System.Drawing.Point(10, 10);
            this.grpUDCValueDetails.Name = "grpUDCValueDetails";
            this.grpUDCValueDetails.Size = new System.Drawing.Size(276, 66);
            this.grpUDCValueDetails.TabIndex = 5;
            this.grpUDCValueDetails.TabStop = false;
            this.grpUDCValueDetails.Tag = "grpUDCValueDetails";
            this.grpUDCValueDetails.Text = "UDC value details";
            this.grpUDCValueDetails.ViewEnabled = false;
            // 
            // chkIsDefault
            // 
            this.chkIsDefault.AutoSize = true;
            this.chkIsDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDefault.Location = new System.Drawing.Point(194, 37);
            this.chkIsDefault.MaximumSize = new System.Drawing.Size(100, 18);
            this.chkIsDefault.Name = "chkIsDefault";
            this.chkIsDefault.Size = new System.Drawing.Size(77, 18);
            this.chkIsDefault.TabIndex = 11;
            this.chkIsDefault.Tag = "chkDefault";
            this.chkIsDefault.Text = "Is Default";
            this.chkIsDefault.UseVisualStyleBackColor = false;
            // 
            // ltgUDCVal
            // 
            this.ltgUDCVal.Expression = "";
            this.ltgUDCVal.IsMandatory = true;
            this.ltgUDCVal.IsRequired = false;
            this.ltgUDCVal.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Left;
            this.ltgUDCVal.LabelTabIndex = 0;
            this.ltgUDCVal.LabelText = "UDC value:";
            this.ltgUDCVal.LabelWidth = 62;
            this.ltgUDCVal.Length = 0;
            this.ltgUDCVal.Location = new System.Drawing.Point(10, 20);
            this.ltgUDCVal.Name = "ltgUDCVal";
            this.ltgUDCVal.Size = new System.Drawing.Size(175, 36);
            this.ltgUDCVal.TabIndex = 10;
            this.ltgUDCVal.Tag = "ltgUDCVal";
            this.ltgUDCVal.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUDCVal.TextBoxCausesValidation = true;
            this.ltgUDCVal.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUDCVal.TextBoxEnabled = true;
            this.ltgUDCVal.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUDCVal.TextBoxHeight = 20;
            this.ltgUDCVal.TextBoxMaxLength = 25;
            this.ltgUDCVal.TextBoxMultiline = false;
            this.ltgUDCVal.TextBoxPasswordChar = '\0';
            this.ltgUDCVal.TextBoxReadOnly = false;
            this.ltgUDCVal.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUDCVal.TextBoxTabIndex = 2;
            this.ltgUDCVal.TextBoxText = "";
            this.ltgUDCVal.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUDCVal.TextBoxWidth = 175;
            this.ltgUDCVal.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericWithSpace;
            this.ltgUDCVal.ViewEnabled = false;
            // 
            // EditUDCValue
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 119);
            this.Controls.Add(this.grpUDCValueDetails);
            this.Name = "EditUDCValue";
            this.Tag = "EditUDCValue";
            this.Text = "Edit UDC Value - [New UDC Value]";
            this.Controls.SetChildIndex(this.grpUDCValueDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpUDCValueDetails.ResumeLayout(false);
            this.grpUDCValueDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        public bool IsDefaultEnabled
        {
            get
            {
                return blnIsDefaultEnabled;
            }
            set
            {
                blnIsDefaultEnabled = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return bIsDefault;
            }
            set
            {
                bIsDefault = value;
            }
        }
        public bool EditValue
        {
            get
            {
                return bEdivalue;
            }
            set
            {
                bEdivalue = value;
            }
        }
        public int UDCid
        {
            get
            {
                return intudcid;
            }
            set
            {
                intudcid = value;
            }
        }
        private DataTable dtbUDCVal;
        public DataTable ParentGridDetail
        {
            set
            {
                dtbUDCVal = value;
            }
        }
    }
}
