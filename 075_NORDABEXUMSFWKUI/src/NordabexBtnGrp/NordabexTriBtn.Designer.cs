namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public partial class NordabexTriBtn
    {
        #region Component Designer generated code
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // ReSharper disable DelegateSubtraction
                EnabledChanged -= NordabexTriBtn_EnabledChanged;

                AddClicked = null;
                AddBtnCausesValidationChanged = null;
                AddBtnEnabledChanged = null;
                AddBtnKeyDown = null;
                AddBtnKeyPress = null;
                AddBtnLeave = null;
                AddBtnValidated = null;
                AddBtnValidating = null;

                EditClicked = null;
                EditBtnCausesValidationChanged = null;
                EditBtnEnabledChanged = null;
                EditBtnKeyDown = null;
                EditBtnKeyPress = null;
                EditBtnLeave = null;
                EditBtnValidated = null;
                EditBtnValidating = null;

                DeleteClicked = null;
                DeleteBtnCausesValidationChanged = null;
                DeleteBtnEnabledChanged = null;
                DeleteBtnKeyDown = null;
                DeleteBtnKeyPress = null;
                DeleteBtnLeave = null;
                DeleteBtnValidated = null;
                DeleteBtnValidating = null;

                NordabexAddBtn.Click -= NordabexAddBtn_Click;
                NordabexAddBtn.CausesValidationChanged -= NordabexAddBtn_CausesValidationChanged;
                NordabexAddBtn.EnabledChanged -= NordabexAddBtn_EnabledChanged;
                NordabexAddBtn.KeyDown -= NordabexAddBtn_KeyDown;
                NordabexAddBtn.KeyPress -= NordabexAddBtn_KeyPress;
                NordabexAddBtn.Leave -= NordabexAddBtn_Leave;
                NordabexAddBtn.Validated -= NordabexAddBtn_Validated;
                NordabexAddBtn.Validating -= NordabexAddBtn_Validating;

                NordabexEditBtn.Click -= NordabexEditBtn_Click;
                NordabexEditBtn.CausesValidationChanged -= NordabexEditBtn_CausesValidationChanged;
                NordabexEditBtn.EnabledChanged -= NordabexEditBtn_EnabledChanged;
                NordabexEditBtn.KeyDown -= NordabexEditBtn_KeyDown;
                NordabexEditBtn.KeyPress -= NordabexEditBtn_KeyPress;
                NordabexEditBtn.Leave -= NordabexEditBtn_Leave;
                NordabexEditBtn.Validated -= NordabexEditBtn_Validated;
                NordabexEditBtn.Validating -= NordabexEditBtn_Validating;

                NordabexDeleteBtn.Click -= NordabexDeleteBtn_Click;
                NordabexDeleteBtn.CausesValidationChanged -= NordabexDeleteBtn_CausesValidationChanged;
                NordabexDeleteBtn.EnabledChanged -= NordabexDeleteBtn_EnabledChanged;
                NordabexDeleteBtn.KeyDown -= NordabexDeleteBtn_KeyDown;
                NordabexDeleteBtn.KeyPress -= NordabexDeleteBtn_KeyPress;
                NordabexDeleteBtn.Leave -= NordabexDeleteBtn_Leave;
                NordabexDeleteBtn.Validated -= NordabexDeleteBtn_Validated;
                NordabexDeleteBtn.Validating -= NordabexDeleteBtn_Validating;
                // ReSharper restore DelegateSubtraction    
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NordabexDeleteBtn = new Button.NordabexButtonBase();
            this.NordabexEditBtn = new Button.NordabexButtonBase();
            this.NordabexAddBtn = new Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // NordabexDeleteBtn
            // 
            this.NordabexDeleteBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatAppearance.BorderSize = 0;
            this.NordabexDeleteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexDeleteBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.delete_24;
            this.NordabexDeleteBtn.Location = new System.Drawing.Point(211, 0);
            this.NordabexDeleteBtn.Name = "NordabexDeleteBtn";
            this.NordabexDeleteBtn.ParentElement = null;
            this.NordabexDeleteBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexDeleteBtn.TabIndex = 2;
            this.NordabexDeleteBtn.UseVisualStyleBackColor = false;
            // 
            // NordabexEditBtn
            // 
            this.NordabexEditBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatAppearance.BorderSize = 0;
            this.NordabexEditBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexEditBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.pen_24;
            this.NordabexEditBtn.Location = new System.Drawing.Point(177, 0);
            this.NordabexEditBtn.Name = "NordabexEditBtn";
            this.NordabexEditBtn.ParentElement = null;
            this.NordabexEditBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexEditBtn.TabIndex = 1;
            this.NordabexEditBtn.UseVisualStyleBackColor = false;
            // 
            // NordabexAddBtn
            // 
            this.NordabexAddBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatAppearance.BorderSize = 0;
            this.NordabexAddBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexAddBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.NordabexAddBtn.Location = new System.Drawing.Point(143, 0);
            this.NordabexAddBtn.Margin = new System.Windows.Forms.Padding(0);
            this.NordabexAddBtn.Name = "NordabexAddBtn";
            this.NordabexAddBtn.ParentElement = null;
            this.NordabexAddBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexAddBtn.TabIndex = 0;
            this.NordabexAddBtn.UseVisualStyleBackColor = false;
            // 
            // NordabexTriBtn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.NordabexDeleteBtn);
            this.Controls.Add(this.NordabexEditBtn);
            this.Controls.Add(this.NordabexAddBtn);
            this.Name = "NordabexTriBtn";
            this.Size = new System.Drawing.Size(235, 23);
            this.ResumeLayout(false);

        }

        #endregion

        public Button.NordabexButtonBase NordabexAddBtn;
        public Button.NordabexButtonBase NordabexEditBtn;
        public Button.NordabexButtonBase NordabexDeleteBtn;
        public bool deleteStatus;
    }
}
