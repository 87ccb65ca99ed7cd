namespace NORDABEX.UMS.Client.Controls.Utility.Maintenance
{
   partial class CodeDescriptionControl {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
            if (_dcf != null && !_dcf.IsDisposed) { _dcf.Dispose(); }
            _dcf = null;
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.lcgCombo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
         this.btnAdd = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
         this.SuspendLayout();
         // 
         // lcgCombo
         // 
         this.lcgCombo.AddBlankRow = true;
         this.lcgCombo.ComboBoxCausesValidation = true;
         this.lcgCombo.ComboBoxDataSource = null;
         this.lcgCombo.ComboBoxDescriptionMember = "";
         this.lcgCombo.ComboBoxDisplayMember = "";
         this.lcgCombo.ComboBoxEnabled = true;
         this.lcgCombo.ComboBoxItemHeight = 13;
         this.lcgCombo.ComboBoxMaxDropDownItems = 8;
         this.lcgCombo.ComboBoxMaxLength = 0;
         this.lcgCombo.ComboBoxSelectedIndex = -1;
         this.lcgCombo.ComboBoxSelectedItem = null;
         this.lcgCombo.ComboBoxSelectedText = "";
         this.lcgCombo.ComboBoxSelectedValue = null;
         this.lcgCombo.ComboBoxShowDescription = false;
         this.lcgCombo.ComboBoxSorted = false;
         this.lcgCombo.ComboBoxTabIndex = 2;
         this.lcgCombo.ComboBoxText = "";
         this.lcgCombo.ComboBoxValueMember = "";
         this.lcgCombo.ComboBoxWidth = 135;
         this.lcgCombo.IsRequired = false;
         this.lcgCombo.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.TopLeft;
         this.lcgCombo.LabelTabIndex = 0;
         this.lcgCombo.LabelText = "NordabexLabel";
         this.lcgCombo.LabelWidth = 53;
         this.lcgCombo.Location = new System.Drawing.Point(3, 0);
         this.lcgCombo.Name = "lcgCombo";
         this.lcgCombo.SelectedValue = null;
         this.lcgCombo.Size = new System.Drawing.Size(138, 44);
         this.lcgCombo.TabIndex = 0;
         this.lcgCombo.ViewEnabled = false;
         // 
         // btnAdd
         // 
         this.btnAdd.BackColor = System.Drawing.Color.Transparent;
         this.btnAdd.FlatAppearance.BorderSize = 0;
         this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
         this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
         this.btnAdd.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
         this.btnAdd.Location = new System.Drawing.Point(147, 12);
         this.btnAdd.Name = "btnAdd";
         this.btnAdd.Size = new System.Drawing.Size(43, 23);
         this.btnAdd.TabIndex = 1;
         this.btnAdd.Tag = "btnAdd";
         this.btnAdd.UseVisualStyleBackColor = true;
         // 
         // CodeDescriptionControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.btnAdd);
         this.Controls.Add(this.lcgCombo);
         this.Name = "CodeDescription";
         this.Size = new System.Drawing.Size(197, 47);
         this.ResumeLayout(false);

      }

      #endregion

      private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCombo;
      private NORDABEX.UMS.FWK.UI.Button.ImageButton btnAdd;
   }
}
