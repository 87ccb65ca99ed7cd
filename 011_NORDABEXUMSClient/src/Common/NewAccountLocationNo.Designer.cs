#region Designer Generated Code
namespace NORDABEX.UMS.Client.Common
{
    partial class NewAccountLocationNo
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
            this.ltgAccLocNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpNewAccLoc = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpNewAccLoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(99, 87);
            this.ocgOKCancel.TabIndex = 20;
            // 
            // ltgAccLocNo
            // 
            this.ltgAccLocNo.Expression = "([A-Z0-9])([A-Z0-9\\.\\-_])*$";
            this.ltgAccLocNo.IsMandatory = true;
            this.ltgAccLocNo.IsRequired = false;
            this.ltgAccLocNo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.None;
            this.ltgAccLocNo.LabelTabIndex = 0;
            this.ltgAccLocNo.LabelText = "";
            this.ltgAccLocNo.LabelWidth = 0;
            this.ltgAccLocNo.Length = 0;
            this.ltgAccLocNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccLocNo.Name = "ltgAccLocNo";
            this.ltgAccLocNo.Size = new System.Drawing.Size(200, 36);
            this.ltgAccLocNo.TabIndex = 1;
            this.ltgAccLocNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAccLocNo.TextBoxCausesValidation = true;
            this.ltgAccLocNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAccLocNo.TextBoxEnabled = true;
            this.ltgAccLocNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAccLocNo.TextBoxHeight = 20;
            this.ltgAccLocNo.TextBoxMaxLength = 12;
            this.ltgAccLocNo.TextBoxMultiline = false;
            this.ltgAccLocNo.TextBoxPasswordChar = '\0';
            this.ltgAccLocNo.TextBoxReadOnly = false;
            this.ltgAccLocNo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAccLocNo.TextBoxTabIndex = 2;
            this.ltgAccLocNo.TextBoxText = "";
            this.ltgAccLocNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgAccLocNo.TextBoxWidth = 200;
            this.ltgAccLocNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgAccLocNo.ViewEnabled = false;
            // 
            // grpNewAccLoc
            // 
            this.grpNewAccLoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpNewAccLoc.Controls.Add(this.ltgAccLocNo);
            this.grpNewAccLoc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNewAccLoc.Location = new System.Drawing.Point(10, 10);
            this.grpNewAccLoc.Name = "grpNewAccLoc";
            this.grpNewAccLoc.Size = new System.Drawing.Size(243, 66);
            this.grpNewAccLoc.TabIndex = 10;
            this.grpNewAccLoc.TabStop = false;
            this.grpNewAccLoc.Text = "nordabexGroupBox1";
            // 
            // NewAccountLocationNo
            // 
            this.ClientSize = new System.Drawing.Size(264, 117);
            this.Controls.Add(this.grpNewAccLoc);
            this.Name = "NewAccountLocationNo";
            this.Text = "New Customer No.";
            this.Controls.SetChildIndex(this.grpNewAccLoc, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpNewAccLoc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccLocNo;
        private FWK.UI.GroupBox.NordabexGroupBox grpNewAccLoc;
    }
}
#endregion
