namespace NORDABEX.UMS.FWK.UI.NordabexBtnGrp
{
    public class NordabexTriBtnGrp : NordabexUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates a new <see cref="NordabexTriBtnGrp"/> instance.
        /// </summary>
        public NordabexTriBtnGrp()
        {
            InitializeComponent();
            this.NordabexAddBtn.Click += new System.EventHandler(this.NordabexAddBtn_Click);
            this.NordabexAddBtn.CausesValidationChanged += new System.EventHandler(this.NordabexAddBtn_CausesValidationChanged);
            this.NordabexAddBtn.EnabledChanged += new System.EventHandler(this.NordabexAddBtn_EnabledChanged);
            this.NordabexAddBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NordabexAddBtn_KeyDown);
            this.NordabexAddBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexAddBtn_KeyPress);
            this.NordabexAddBtn.Leave += new System.EventHandler(this.NordabexAddBtn_Leave);
            this.NordabexAddBtn.Validated += new System.EventHandler(this.NordabexAddBtn_Validated);
            this.NordabexAddBtn.Validating += new System.ComponentModel.CancelEventHandler(this.NordabexAddBtn_Validating);
            this.NordabexEditBtn.Click += new System.EventHandler(this.NordabexEditBtn_Click);
            this.NordabexEditBtn.CausesValidationChanged += new System.EventHandler(this.NordabexEditBtn_CausesValidationChanged);
            this.NordabexEditBtn.EnabledChanged += new System.EventHandler(this.NordabexEditBtn_EnabledChanged);
            this.NordabexEditBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NordabexEditBtn_KeyDown);
            this.NordabexEditBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexEditBtn_KeyPress);
            this.NordabexEditBtn.Leave += new System.EventHandler(this.NordabexEditBtn_Leave);
            this.NordabexEditBtn.Validated += new System.EventHandler(this.NordabexEditBtn_Validated);
            this.NordabexEditBtn.Validating += new System.ComponentModel.CancelEventHandler(this.NordabexEditBtn_Validating);
            this.NordabexDeleteBtn.Click += new System.EventHandler(this.NordabexDeleteBtn_Click);
            this.NordabexDeleteBtn.CausesValidationChanged += new System.EventHandler(this.NordabexDeleteBtn_CausesValidationChanged);
            this.NordabexDeleteBtn.EnabledChanged += new System.EventHandler(this.NordabexDeleteBtn_EnabledChanged);
            this.NordabexDeleteBtn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NordabexDeleteBtn_KeyDown);
            this.NordabexDeleteBtn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NordabexDeleteBtn_KeyPress);
            this.NordabexDeleteBtn.Leave += new System.EventHandler(this.NordabexDeleteBtn_Leave);
            this.NordabexDeleteBtn.Validated += new System.EventHandler(this.NordabexDeleteBtn_Validated);
            this.NordabexDeleteBtn.Validating += new System.ComponentModel.CancelEventHandler(this.NordabexDeleteBtn_Validating);
            if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                this.NordabexAddBtn.Cursor = System.Windows.Forms.Cursors.Hand;          
                this.NordabexEditBtn.Cursor = System.Windows.Forms.Cursors.Hand;          
                this.NordabexDeleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
	    private void InitializeComponent()
	    {
            NordabexAddBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            NordabexEditBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            NordabexDeleteBtn = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.SuspendLayout();
            // 
            // NordabexAddBtn
            // 
            this.NordabexAddBtn.ActivityForm = UMSActivity.NONE;
            this.NordabexAddBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatAppearance.BorderSize = 0;
            this.NordabexAddBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexAddBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexAddBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.add_24;
            this.NordabexAddBtn.Location = new System.Drawing.Point(143, 0);
            this.NordabexAddBtn.Name = "NordabexAddBtn";
            this.NordabexAddBtn.SelectNextWhenDisabled = false;
            this.NordabexAddBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexAddBtn.TabIndex = 0;
            this.NordabexAddBtn.UseVisualStyleBackColor = false;
            this.NordabexAddBtn.Click += new System.EventHandler(this.NordabexAddBtn_Click_1);
            // 
            // NordabexEditBtn
            // 
            this.NordabexEditBtn.ActivityForm = UMSActivity.NONE;
            this.NordabexEditBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatAppearance.BorderSize = 0;
            this.NordabexEditBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexEditBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexEditBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.pen_24;
            this.NordabexEditBtn.Location = new System.Drawing.Point(177, 0);
            this.NordabexEditBtn.Name = "NordabexEditBtn";
            this.NordabexEditBtn.SelectNextWhenDisabled = false;
            this.NordabexEditBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexEditBtn.TabIndex = 1;
            this.NordabexEditBtn.UseVisualStyleBackColor = false;
            this.NordabexEditBtn.Click += new System.EventHandler(this.NordabexEditBtn_Click_1);
            // 
            // NordabexDeleteBtn
            // 
            this.NordabexDeleteBtn.ActivityForm = UMSActivity.NONE;
            this.NordabexDeleteBtn.BackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatAppearance.BorderSize = 0;
            this.NordabexDeleteBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NordabexDeleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NordabexDeleteBtn.Image = global::NORDABEX.UMS.FWK.UI.Properties.Resources.delete_24;
            this.NordabexDeleteBtn.Location = new System.Drawing.Point(211, 0);
            this.NordabexDeleteBtn.Name = "NordabexDeleteBtn";
            this.NordabexDeleteBtn.SelectNextWhenDisabled = false;
            this.NordabexDeleteBtn.Size = new System.Drawing.Size(24, 23);
            this.NordabexDeleteBtn.TabIndex = 2;
            this.NordabexDeleteBtn.UseVisualStyleBackColor = false;
            this.NordabexDeleteBtn.Click += new System.EventHandler(this.NordabexDeleteBtn_Click_1);
            // 
            // NordabexTriBtnGrp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.NordabexDeleteBtn);
            this.Controls.Add(this.NordabexEditBtn);
            this.Controls.Add(this.NordabexAddBtn);
            this.Name = "NordabexTriBtnGrp";
            this.Size = new System.Drawing.Size(235, 23);
            this.ResumeLayout(false);
	    }

        /// <summary>
        /// Enables the add button.
        /// </summary>
        public void EnableAddButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
        }

        /// <summary>
        /// Enables the edit button.
        /// </summary>
        public void EnableEditButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
        }
    
        /// <summary>
        /// Enables the edit button only.
        /// </summary>
        public void EnableEditButtonOnly()
        {
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
        }

        /// <summary>
        /// Enables the delete button only.
        /// </summary>
        public void EnableDeleteButtonOnly()
        {
            NordabexDeleteBtn.Enabled = blnIsDeletePermissionApplicable; 
        }

        /// <summary>
        /// Enables the delete button.
        /// </summary>
        public void EnableDeleteButton()
        {
            NordabexAddBtn.Enabled = blnIsAddPermissionApplicable;
            NordabexEditBtn.Enabled = blnIsEditPermissionApplicable;
            NordabexDeleteBtn.Enabled = blnIsDeletePermissionApplicable; 
        }

        /// <summary>
        /// Disables the buttons.
        /// </summary>
        public void DisableButtons()
        {
            NordabexAddBtn.Enabled = false;
            NordabexEditBtn.Enabled = false;
            NordabexDeleteBtn.Enabled = false;
        }

        #endregion

        #region Button Add Event Handlers
        [System.ComponentModel.Category("Action")]
        public event AddClickedHandler AddClicked;
        public event AddBtnCausesValidationChangedHandler AddBtnCausesValidationChanged;
        public event AddBtnEnabledChangedHandler AddBtnEnabledChanged;
        public event AddBtnKeyDownHandler AddBtnKeyDown;
        public event AddBtnKeyPressHandler AddBtnKeyPress;
        public event AddBtnLeaveHandler AddBtnLeave;
        public event AddBtnValidatedHandler AddBtnValidated;
        public event AddBtnValidatingHandler AddBtnValidating;

        /// <summary>
        /// Raises the <see cref="AddClicked"/> event.
        /// </summary>
        protected virtual void OnAddClicked()
        {
            if (AddClicked != null)
            {
                AddClicked();
            }
        }
        /// <summary>
        /// Raises the <see cref="AddBtnCausesValidationChanged"/> event.
        /// </summary>
        protected virtual void OnAddBtnCausesValidationChanged()
        {
            if (AddBtnCausesValidationChanged != null)
            {
                AddBtnCausesValidationChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnEnabledChanged"/> event.
        /// </summary>
        protected virtual void OnAddBtnEnabledChanged()
        {
            if (AddBtnEnabledChanged != null)
            {
                AddBtnEnabledChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnKeyDown"/> event.
        /// </summary>
        protected virtual void OnAddBtnKeyDown()
        {
            if (AddBtnKeyDown != null)
            {
                AddBtnKeyDown();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnKeyPress"/> event.
        /// </summary>
        protected virtual void OnAddBtnKeyPress()
        {
            if (AddBtnKeyPress != null)
            {
                AddBtnKeyPress();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnLeave"/> event.
        /// </summary>
        protected virtual void OnAddBtnLeave()
        {
            if (AddBtnLeave != null)
            {
                AddBtnLeave();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnValidated"/> event.
        /// </summary>
        protected virtual void OnAddBtnValidated()
        {
            if (AddBtnValidated != null)
            {
                AddBtnValidated();
            }
        }

        /// <summary>
        /// Raises the <see cref="AddBtnValidating"/> event.
        /// </summary>
        protected virtual void OnAddBtnValidating()
        {
            if (AddBtnValidating != null)
            {
                AddBtnValidating();
            }
        }
        #endregion

        #region Button Edit Event Handlers
        [System.ComponentModel.Category("Action")]
        public event EditClickedHandler EditClicked;
        public event EditBtnCausesValidationChangedHandler EditBtnCausesValidationChanged;
        public event EditBtnEnabledChangedHandler EditBtnEnabledChanged;
        public event EditBtnKeyDownHandler EditBtnKeyDown;
        public event EditBtnKeyPressHandler EditBtnKeyPress;
        public event EditBtnLeaveHandler EditBtnLeave;
        public event EditBtnValidatedHandler EditBtnValidated;
        public event EditBtnValidatingHandler EditBtnValidating;

        /// <summary>
        /// Raises the <see cref="EditClicked"/> event.
        /// </summary>
        protected virtual void OnEditClicked()
        {
            if (EditClicked != null)
            {
                EditClicked();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnCausesValidationChanged"/> event.
        /// </summary>
        protected virtual void OnEditBtnCausesValidationChanged()
        {
            if (EditBtnCausesValidationChanged != null)
            {
                EditBtnCausesValidationChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnEnabledChanged"/> event.
        /// </summary>
        protected virtual void OnEditBtnEnabledChanged()
        {
            if (EditBtnEnabledChanged != null)
            {
                EditBtnEnabledChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnKeyDown"/> event.
        /// </summary>
        protected virtual void OnEditBtnKeyDown()
        {
            if (EditBtnKeyDown != null)
            {
                EditBtnKeyDown();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnKeyPress"/> event.
        /// </summary>
        protected virtual void OnEditBtnKeyPress()
        {
            if (EditBtnKeyPress != null)
            {
                EditBtnKeyPress();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnLeave"/> event.
        /// </summary>
        protected virtual void OnEditBtnLeave()
        {
            if (EditBtnLeave != null)
            {
                EditBtnLeave();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnValidated"/> event.
        /// </summary>
        protected virtual void OnEditBtnValidated()
        {
            if (EditBtnValidated != null)
            {
                EditBtnValidated();
            }
        }

        /// <summary>
        /// Raises the <see cref="EditBtnValidating"/> event.
        /// </summary>
        protected virtual void OnEditBtnValidating()
        {
            if (EditBtnValidating != null)
            {
                EditBtnValidating();
            }
        }
        #endregion

        #region Button Delete Event Handlers
        [System.ComponentModel.Category("Action")]
        public event DeleteClickedHandler DeleteClicked;
        public event DeleteBtnCausesValidationChangedHandler DeleteBtnCausesValidationChanged;
        public event DeleteBtnEnabledChangedHandler DeleteBtnEnabledChanged;
        public event DeleteBtnKeyDownHandler DeleteBtnKeyDown;
        public event DeleteBtnKeyPressHandler DeleteBtnKeyPress;
        public event DeleteBtnLeaveHandler DeleteBtnLeave;
        public event DeleteBtnValidatedHandler DeleteBtnValidated;
        public event DeleteBtnValidatingHandler DeleteBtnValidating;

        /// <summary>
        /// Raises the <see cref="DeleteClicked"/> event.
        /// </summary>
        protected virtual void OnDeleteClicked()
        {
            if (DeleteClicked != null)
            {
                DeleteClicked();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnCausesValidationChanged"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnCausesValidationChanged()
        {
            if (DeleteBtnCausesValidationChanged != null)
            {
                DeleteBtnCausesValidationChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnEnabledChanged"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnEnabledChanged()
        {
            if (DeleteBtnEnabledChanged != null)
            {
                DeleteBtnEnabledChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnKeyDown"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnKeyDown()
        {
            if (DeleteBtnKeyDown != null)
            {
                DeleteBtnKeyDown();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnKeyPress"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnKeyPress()
        {
            if (DeleteBtnKeyPress != null)
            {
                DeleteBtnKeyPress();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnLeave"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnLeave()
        {
            if (DeleteBtnLeave != null)
            {
                DeleteBtnLeave();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnValidated"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnValidated()
        {
            if (DeleteBtnValidated != null)
            {
                DeleteBtnValidated();
            }
        }

        /// <summary>
        /// Raises the <see cref="DeleteBtnValidating"/> event.
        /// </summary>
        protected virtual void OnDeleteBtnValidating()
        {
            if (DeleteBtnValidating != null)
            {
                DeleteBtnValidating();
            }
        }
        #endregion

        private void NordabexAddBtn_Click(object sender, System.EventArgs e)
        {
            OnAddClicked();
        }

        private void NordabexAddBtn_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnAddBtnCausesValidationChanged();
        }

        private void NordabexAddBtn_EnabledChanged(object sender, System.EventArgs e)
        {
            OnAddBtnEnabledChanged();
        }

        private void NordabexAddBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnAddBtnKeyDown();
        }

        private void NordabexAddBtn_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnAddBtnKeyPress();
        }

        private void NordabexAddBtn_Leave(object sender, System.EventArgs e)
        {
            OnAddBtnLeave();
        }

        private void NordabexAddBtn_Validated(object sender, System.EventArgs e)
        {
            OnAddBtnValidated();
        }

        private void NordabexAddBtn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnAddBtnValidating();
        }
        private void NordabexEditBtn_Click(object sender, System.EventArgs e)
        {
            if (strPrimaryKey != null && strPrimaryKey != string.Empty)
            {
                string strValue = string.Empty;
                System.Data.DataTable ldt;
                System.Data.DataSet lds;

                foreach (System.Windows.Forms.Control ctrl in this.Parent.Controls)
                {
                    if (ctrl is NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid)
                    {
                        NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid lDataGrid = (NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid)ctrl;   
                        System.Windows.Forms.CurrencyManager lCurrencyManager = (System.Windows.Forms.CurrencyManager)lDataGrid.BindingContext[lDataGrid.DataSource, lDataGrid.DataMember];
                        if (lCurrencyManager.Position < 0)
                            continue;
                        System.Data.DataRowView lRowView  = ((System.Data.DataRowView)lCurrencyManager.Current);
                        ldt = lRowView.Row.Table.Clone();
                        if (ldt.Columns.Contains(strPrimaryKey))
                        {
                            ldt.ImportRow(lRowView.Row);
                            ldt.TableName = strTableName;
                            lds = new System.Data.DataSet();
                            lds.Tables.Add(ldt);

                            strValue = lds.GetXml();

                            if (!StateController.IsRecordExist(strTableName, strPrimaryKey, strValue))
                            {
                                System.Windows.Forms.Form frm = this.FindForm();
                                System.Windows.Forms.MessageBox.Show(this, ResourceHolder.GetMessage("408"), frm.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                
                                if(frm is UI.NordabexForms.NordabexForm)
                                    ((UI.NordabexForms.NordabexForm)frm).RefreshData(lDataGrid);
                                else if(frm is UI.NordabexForms.NordabexBaseForm)
                                    ((UI.NordabexForms.NordabexBaseForm)frm).RefreshData(lDataGrid);
                                
                                return;
                            }

                            break;
                        }
                    }
                }
            }

            OnEditClicked();
        }

        private void NordabexEditBtn_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnEditBtnCausesValidationChanged();
        }

        private void NordabexEditBtn_EnabledChanged(object sender, System.EventArgs e)
        {
            OnEditBtnEnabledChanged();
        }

        private void NordabexEditBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnEditBtnKeyDown();
        }

        private void NordabexEditBtn_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnEditBtnKeyPress();
        }

        private void NordabexEditBtn_Leave(object sender, System.EventArgs e)
        {
            OnEditBtnLeave();
        }

        private void NordabexEditBtn_Validated(object sender, System.EventArgs e)
        {
            OnEditBtnValidated();
        }

        private void NordabexEditBtn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnEditBtnValidating();
        }

        private void NordabexDeleteBtn_Click(object sender, System.EventArgs e)
        {
            OnDeleteClicked();
        }

        private void NordabexDeleteBtn_CausesValidationChanged(object sender, System.EventArgs e)
        {
            OnDeleteBtnCausesValidationChanged();
        }

        private void NordabexDeleteBtn_EnabledChanged(object sender, System.EventArgs e)
        {
            OnDeleteBtnEnabledChanged();
        }

        private void NordabexDeleteBtn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnDeleteBtnKeyDown();
        }

        private void NordabexDeleteBtn_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnDeleteBtnKeyPress();
        }

        private void NordabexDeleteBtn_Leave(object sender, System.EventArgs e)
        {
            OnDeleteBtnLeave();
        }

        private void NordabexDeleteBtn_Validated(object sender, System.EventArgs e)
        {
            OnDeleteBtnValidated();
        }

        private void NordabexDeleteBtn_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OnDeleteBtnValidating();
        }

        private void NordabexAddBtn_Click_1(object sender, System.EventArgs e)
        {
            NORDABEX.UMS.FWK.UI.NordabexForms.NordabexForm form = (this.FindForm() as NORDABEX.UMS.FWK.UI.NordabexForms.NordabexForm);
            if (form != null)
            {
                form.blnAddBtnClicked = true;
            }
        }

        private void NordabexEditBtn_Click_1(object sender, System.EventArgs e)
        {
            NORDABEX.UMS.FWK.UI.NordabexForms.NordabexForm form = (this.FindForm() as NORDABEX.UMS.FWK.UI.NordabexForms.NordabexForm);
            if (form != null)
            {
                form.blnEditBtnClicked = true;
            }
        }

        private void NordabexDeleteBtn_Click_1(object sender, System.EventArgs e)
        {
            if (DialogMessage)
            {
                DisplayMessage();
            }
        }

        #region Private Fields
        private bool blnIsAddPermissionApplicable = true;
        private bool blnIsEditPermissionApplicable = true;
        private bool blnIsDeletePermissionApplicable = true;
        private bool blnDialogMessage = true;
        #endregion

        #region Script Control Fields
        private int intDeleteTitleID;
        private string strPrimaryKey;
        private string strTableName;

        /// <summary>
        /// Gets and sets the delete title ID
        /// </summary>
        public int DeleteTitleID
        {
            get
            {
                return intDeleteTitleID;
            }
            set
            {
                intDeleteTitleID = value;
            }
        }

        #endregion

        /// <summary>
        /// Displays the message.
        /// </summary>
        public void DisplayMessage()
        {
            if (System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceHolder.GetMessage("132"),intDeleteTitleID !=0 && intDeleteTitleID.ToString().Trim()!=""? ResourceHolder.GetDeleteTitles(intDeleteTitleID.ToString()):this.Parent.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                deleteStatus = true;
            }
        }

        /// <summary>
        /// Gets and sets the table name.
        /// </summary>
        public string TableName
        {
            get
            {
                return strTableName;
            }
            set
            {
                strTableName = value;
            }
        }

        /// <summary>
        /// Gets and sets the primary key.
        /// </summary>
        public string PrimaryKey
        {
            get
            {
                return strPrimaryKey;
            }
            set
            {
                strPrimaryKey = value;
            }
        }

        /// <summary>
        /// Gets and sets the text of the add button.
        /// </summary>
        public string AddBtnText
        {
            get
            {
                return NordabexAddBtn.Text;
            }
            set
            {
                NordabexAddBtn.Text = value;
            }
        }

        /// <summary>
        /// Gets and sets the text of the edit button.
        /// </summary>
        public string EditBtnText
        {
            get
            {
                return NordabexEditBtn.Text;
            }
            set
            {
                NordabexEditBtn.Text = value;
            }
        }

        /// <summary>
        /// Gets and sets the text of the delete button.
        /// </summary>
        public string DeleteBtnText
        {
            get
            {
                return NordabexDeleteBtn.Text;
            }
            set
            {
                NordabexDeleteBtn.Text = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the add button enabled.
        /// </summary>
        public bool AddBtnEnabled
        {
            get
            {
                return NordabexAddBtn.Enabled;
            }
            set
            {
                NordabexAddBtn.Enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the edit button enable.
        /// </summary>
        public bool EditBtnEnabled
        {
            get
            {
                return NordabexEditBtn.Enabled;
            }
            set
            {
                NordabexEditBtn.Enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the delete button enable.
        /// </summary>
        public bool DeleteBtnEnabled
        {
            get
            {
                return NordabexDeleteBtn.Enabled;
            }
            set
            {
                NordabexDeleteBtn.Enabled = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the add button.
        /// </summary>
        public bool AddBtnCausesValidation
        {
            get
            {
                return NordabexAddBtn.CausesValidation;
            }
            set
            {
                NordabexAddBtn.CausesValidation = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the edit button.
        /// </summary>
        public bool EditBtnCausesValidation
        {
            get
            {
                return NordabexEditBtn.CausesValidation;
            }
            set
            {
                NordabexEditBtn.CausesValidation = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the delete button.
        /// </summary>
        public bool DeleteBtnCausesValidation
        {
            get
            {
                return NordabexDeleteBtn.CausesValidation;
            }
            set
            {
                NordabexDeleteBtn.CausesValidation = value;
            }
        }

        /// <summary>
        /// Gets and sets the addbtn dialog result.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult AddBtnDialogResult
        {
            get
            {
                return NordabexAddBtn.DialogResult;
            }
            set
            {
                NordabexAddBtn.DialogResult = value;
            }
        }

        /// <summary>
        /// Gets and sets the editbtn dialog result.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult EditBtnDialogResult
        {
            get
            {
                return NordabexEditBtn.DialogResult;
            }
            set
            {
                NordabexEditBtn.DialogResult = value;
            }
        }

        /// <summary>
        /// Gets and sets the deletebtn dialog result.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult DeleteBtnDialogResult
        {
            get
            {
                return NordabexDeleteBtn.DialogResult;
            }
            set
            {
                NordabexDeleteBtn.DialogResult = value;
            }
        }

        /// <summary>
        /// Gets and sets the status of the DialogMessage.
        /// </summary>
        public bool DialogMessage
        {
            get
            {
                return blnDialogMessage;
            }
            set
            {
                blnDialogMessage = value;
            }
        }

        /// <summary>
        /// Gets and sets the status of the IsAddPermissionApplicable.
        /// </summary>
        public bool IsAddPermissionApplicable
        {
            get
            {
                return blnIsAddPermissionApplicable;
            }
            set
            {
                blnIsAddPermissionApplicable = value;
            }
        }

        /// <summary>
        /// Gets and sets the status of the IsEditPermissionApplicable.
        /// </summary>
        public bool IsEditPermissionApplicable
        {
            get
            {
                return blnIsEditPermissionApplicable;
            }
            set
            {
                blnIsEditPermissionApplicable = value;
            }
        }

        /// <summary>
        /// Gets and sets the status of the IsDeletePermissionApplicable.
        /// </summary>
        public bool IsDeletePermissionApplicable
        {
            get
            {
                return blnIsDeletePermissionApplicable;
            }
            set
            {
                blnIsDeletePermissionApplicable = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the EditBtnVisible.
        /// </summary>
        public bool EditBtnVisible
        {
            get
            {
                return NordabexEditBtn.Visible;
            }
            set
            {
                NordabexEditBtn.Visible = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the AddBtnVisible.
        /// </summary>
        public bool AddBtnVisible
        {
            get
            {
                return NordabexAddBtn.Visible;
            }
            set
            {
                NordabexAddBtn.Visible = value;
            }
        }

        /// <summary>
        /// Gets and sets the state of the DeleteBtnVisible.
        /// </summary>
        public bool DeleteBtnVisible
        {
            get
            {
                return NordabexDeleteBtn.Visible;
            }
            set
            {
                NordabexDeleteBtn.Visible = value;
            }
        }

        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase NordabexAddBtn;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase NordabexEditBtn;
        public NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase NordabexDeleteBtn;
        
        public bool deleteStatus;

        /// <summary>
        /// Applies the given control style at runtime.
        /// </summary>
        /// <param name="style">The control style to set.</param>
        /// <param name="value">true to apply the style; otherwise, false.</param>
        protected override void SetRuntimeStyles(System.Windows.Forms.ControlStyles style, bool value)
        {
            SetStyle(style, value);
        }
    }
}
