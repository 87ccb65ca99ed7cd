using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	partial class EditUsageFactorType
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private FWK.UI.GroupBox.NordabexGroupBox grpUsageFactorGroupType;
		private FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUsageFactorType;
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (this.components != null))
				this.components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpUsageFactorGroupType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgUsageFactorType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpUsageFactorGroupType.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(131, 91);
            this.ocgOKCancel.TabIndex = 20;
            // 
            // grpUsageFactorGroupType
            // 
            this.grpUsageFactorGroupType.Controls.Add(this.ltgUsageFactorType);
            this.grpUsageFactorGroupType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpUsageFactorGroupType.Location = new System.Drawing.Point(10, 10);
            this.grpUsageFactorGroupType.Name = "grpUsageFactorGroupType";
            this.grpUsageFactorGroupType.Size = new System.Drawing.Size(286, 66);
            this.grpUsageFactorGroupType.TabIndex = 10;
            this.grpUsageFactorGroupType.TabStop = false;
            this.grpUsageFactorGroupType.Tag = "grpUsageFactorGroupType";
            // 
            // ltgUsageFactorType
            // 
            this.ltgUsageFactorType.Expression = "";
            this.ltgUsageFactorType.IsMandatory = true;
            this.ltgUsageFactorType.IsRequired = false;
            this.ltgUsageFactorType.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.MiddleRight;
            this.ltgUsageFactorType.LabelTabIndex = 0;
            this.ltgUsageFactorType.LabelText = "";
            this.ltgUsageFactorType.LabelWidth = 0;
            this.ltgUsageFactorType.Length = 0;
            this.ltgUsageFactorType.Location = new System.Drawing.Point(10, 20);
            this.ltgUsageFactorType.Name = "ltgUsageFactorType";
            this.ltgUsageFactorType.Size = new System.Drawing.Size(256, 36);
            this.ltgUsageFactorType.TabIndex = 10;
            this.ltgUsageFactorType.Tag = "ltgUsageFactorType";
            this.ltgUsageFactorType.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgUsageFactorType.TextBoxCausesValidation = true;
            this.ltgUsageFactorType.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUsageFactorType.TextBoxEnabled = true;
            this.ltgUsageFactorType.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgUsageFactorType.TextBoxHeight = 20;
            this.ltgUsageFactorType.TextBoxMaxLength = 50;
            this.ltgUsageFactorType.TextBoxMultiline = false;
            this.ltgUsageFactorType.TextBoxPasswordChar = '\0';
            this.ltgUsageFactorType.TextBoxReadOnly = false;
            this.ltgUsageFactorType.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgUsageFactorType.TextBoxTabIndex = 2;
            this.ltgUsageFactorType.TextBoxText = "";
            this.ltgUsageFactorType.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgUsageFactorType.TextBoxWidth = 256;
            this.ltgUsageFactorType.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.NameAdvanceChars;
            this.ltgUsageFactorType.ViewEnabled = false;
            // 
            // EditUsageFactorType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 121);
            this.Controls.Add(this.grpUsageFactorGroupType);
            this.Name = "EditUsageFactorType";
            this.Tag = "EditUsageFactorType";
            this.Text = "EditUsageFactorType";
            this.Controls.SetChildIndex(this.grpUsageFactorGroupType, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpUsageFactorGroupType.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
