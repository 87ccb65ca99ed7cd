/*
 * Edits one county record (abbreviation, name, country and state) held in the first row of the
 * first table of the inherited DataSource DataSet. PreLoadData must run before Save: it loads the
 * country list from the remote code library, builds or binds the data source, and preselects
 * country and state according to the form mode. Save stamps the row with the user (and the date
 * when adding), then sends it as XML to EditCounty or CreateCounty. The two "..." buttons open the
 * country or state dialog in Add mode, and on OK write the new ID into the row and reload the
 * matching combo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI;
using FormStatusType = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
	/// <summary>
	/// Uses DataSource, FormMode, ocgOKCancel and eprValidate from NordabexBaseEditForm, so this
	/// form only adds its own controls, loading and saving.
	/// </summary>
	public class EditCounty : NordabexBaseEditForm
    {
        #region Private Variables

        /// <summary>
        /// Filled by Save after a successful CreateCounty call, so CountyID holds the new key once
        /// an Add completes.
        /// </summary>
        private int intCountyID;
        private int intCountryID;
        private int intStateID;

        #endregion

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCountyDetails;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCountyName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgCountyAbv;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAddCountry;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnEditCountry;
		private NordabexLblComboGrp lcgStateID;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase nordabexButtonBase1;

		public EditCounty()
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // Pressing Escape clicks the inherited Cancel button.
            this.CancelButton = this.ocgOKCancel.NordabexCancelBtn;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The country combo's selected-value change is routed to OnCountryLeave(object,
        /// EventArgs); each "..." button opens a lookup dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCountyDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCountyName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCountyAbv = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpAddCountry = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.nordabexButtonBase1 = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnEditCountry = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpCountyDetails.SuspendLayout();
            this.grpAddCountry.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(141, 224);
            this.ocgOKCancel.TabIndex = 30;
            // 
            // grpCountyDetails
            // 
            this.grpCountyDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCountyDetails.Controls.Add(this.ltgCountyName);
            this.grpCountyDetails.Controls.Add(this.ltgCountyAbv);
            this.grpCountyDetails.Location = new System.Drawing.Point(10, 10);
            this.grpCountyDetails.Name = "grpCountyDetails";
            this.grpCountyDetails.Size = new System.Drawing.Size(276, 112);
            this.grpCountyDetails.TabIndex = 1;
            this.grpCountyDetails.TabStop = false;
            this.grpCountyDetails.Tag = "grpCountyDetails";
            this.grpCountyDetails.Text = "County details";
            // 
            // ltgCountyName
            // 
            this.ltgCountyName.IsMandatory = true;
            this.ltgCountyName.LabelText = "Name:";
            this.ltgCountyName.Location = new System.Drawing.Point(10, 66);
            this.ltgCountyName.Name = "ltgCountyName";
            this.ltgCountyName.Size = new System.Drawing.Size(256, 36);
            this.ltgCountyName.TabIndex = 20;
            this.ltgCountyName.Tag = "lcgName";
            this.ltgCountyName.TextBoxMaxLength = 25;
            this.ltgCountyName.TextBoxTabIndex = 20;
            // 
            // ltgCountyAbv
            // 
            this.ltgCountyAbv.IsMandatory = true;
            this.ltgCountyAbv.LabelText = "Abbreviation:";
            this.ltgCountyAbv.Location = new System.Drawing.Point(10, 20);
            this.ltgCountyAbv.Name = "ltgCountyAbv";
            this.ltgCountyAbv.Size = new System.Drawing.Size(85, 36);
            this.ltgCountyAbv.TabIndex = 10;
            this.ltgCountyAbv.Tag = "ltgAbv";
            this.ltgCountyAbv.TextBoxMaxLength = 6;
            this.ltgCountyAbv.TextBoxTabIndex = 10;
            // 
            // grpAddCountry
            // 
            this.grpAddCountry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAddCountry.Controls.Add(this.lcgStateID);
            this.grpAddCountry.Controls.Add(this.nordabexButtonBase1);
            this.grpAddCountry.Controls.Add(this.lcgCountryID);
            this.grpAddCountry.Controls.Add(this.btnEditCountry);
            this.grpAddCountry.Location = new System.Drawing.Point(10, 132);
            this.grpAddCountry.Name = "grpAddCountry";
            this.grpAddCountry.Size = new System.Drawing.Size(276, 67);
            this.grpAddCountry.TabIndex = 30;
            this.grpAddCountry.TabStop = false;
            this.grpAddCountry.Tag = "grpAddCountry";
            this.grpAddCountry.Text = "Select country and state";
            // 
            // lcgStateID
            // 
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDescriptionMember = "";
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxItemHeight = 13;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxShowDescription = false;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 1;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 90;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(149, 19);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateID.TabIndex = 51;
            this.lcgStateID.Tag = "lcgStateID";
            this.lcgStateID.ViewEnabled = false;
            // 
            // nordabexButtonBase1
            // 
            this.nordabexButtonBase1.Location = new System.Drawing.Point(249, 35);
            this.nordabexButtonBase1.Name = "nordabexButtonBase1";
            this.nordabexButtonBase1.ParentElement = null;
            this.nordabexButtonBase1.Size = new System.Drawing.Size(20, 20);
            this.nordabexButtonBase1.TabIndex = 52;
            this.nordabexButtonBase1.TabStop = false;
            this.nordabexButtonBase1.Tag = "btnLookUp";
            this.nordabexButtonBase1.Text = "...";
            this.nordabexButtonBase1.Click += new System.EventHandler(this.btnEditState_Click);
            // 
            // lcgCountryID
            // 
            this.lcgCountryID.AddBlankRow = false;
            this.lcgCountryID.ComboBoxCausesValidation = true;
            this.lcgCountryID.ComboBoxDataSource = null;
            this.lcgCountryID.ComboBoxDescriptionMember = "";
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxItemHeight = 13;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxShowDescription = false;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 1;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 20);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 40;
            this.lcgCountryID.Tag = "lcgCountryID";
            this.lcgCountryID.ViewEnabled = false;
            this.lcgCountryID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.OnCountryLeave);
            // 
            // btnEditCountry
            // 
            this.btnEditCountry.Location = new System.Drawing.Point(110, 36);
            this.btnEditCountry.Name = "btnEditCountry";
            this.btnEditCountry.ParentElement = null;
            this.btnEditCountry.Size = new System.Drawing.Size(20, 20);
            this.btnEditCountry.TabIndex = 50;
            this.btnEditCountry.TabStop = false;
            this.btnEditCountry.Tag = "btnLookUp";
            this.btnEditCountry.Text = "...";
            this.btnEditCountry.Click += new System.EventHandler(this.btnEditCountry_Click);
            // 
            // NordabexCombo
            // 
            this.NordabexCombo.AddBlankRow = false;
            this.NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
            this.NordabexCombo.DescriptionMember = "";
            this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NordabexCombo.IsMandatory = true;
            this.NordabexCombo.IsValid = true;
            this.NordabexCombo.ItemHeight = 13;
            this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
            this.NordabexCombo.MessageKey = null;
            this.NordabexCombo.Name = "NordabexCombo";
            this.NordabexCombo.ShowDescription = false;
            this.NordabexCombo.Size = new System.Drawing.Size(90, 21);
            this.NordabexCombo.TabIndex = 1;
            this.NordabexCombo.ViewEnabled = false;
            // 
            // NordabexLabel
            // 
            this.NordabexLabel.IsLabelFromResource = true;
            this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
            this.NordabexLabel.Name = "NordabexLabel";
            this.NordabexLabel.Size = new System.Drawing.Size(46, 13);
            this.NordabexLabel.TabIndex = 0;
            this.NordabexLabel.Text = "Country:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(46, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(11, 13);
            this.lblMandatory.TabIndex = 1;
            this.lblMandatory.Text = "*";
            // 
            // EditCounty
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 244);
            this.Controls.Add(this.grpAddCountry);
            this.Controls.Add(this.grpCountyDetails);
            this.Name = "EditCounty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "EditCounty";
            this.Text = "Edit County";
            this.Controls.SetChildIndex(this.grpCountyDetails, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpAddCountry, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpCountyDetails.ResumeLayout(false);
            this.grpAddCountry.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Properties

        /// <summary>
        /// After an Add save this returns the ID assigned by CreateCounty.
        /// </summary>
        public int CountyID
        {
            get { return intCountyID; }
            set { intCountyID = value; }
        }

        public int CountryID
        {
            get { return intCountryID; }
            set { intCountryID = value; }
        }

        public int StateID
        {
            get { return intStateID; }
            set { intStateID = value; }
        }

        #endregion

        /// <summary>
        /// Returns false, after showing the error, if any step throws; otherwise true.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                PopulateCountry();
  
                // Overwrites any CountryID the caller set before loading with the session default.
                this.CountryID = NORDABEXInit.CountryID;
              
                if (this.DataSource == null)
                {
                    BuildDataSource();
                }
                else
                {
                    SetDataBindings();
                }
   
                displayTextUpperCase();
            
                // Add with a default country: the country must be selected before PopulateState,
                // because the state filter reads the country combo's value. Both defaults are also
                // written into row 0 so they are saved even if the user changes nothing.
                if (this.CountryID != 0 && this.FormMode == FormStatusType.Add)
                {
                    lcgCountryID.ComboBoxSelectedValue = this.CountryID;

                    PopulateState();
                    lcgStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["CountryID"] = NORDABEXInit.CountryID;
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["StateID"] = NORDABEXInit.StateID;
                }
                else if (this.FormMode == FormStatusType.Update)
                {
                    // Update mode shows the stored country and state from the bound row.
                    lcgCountryID.ComboBoxSelectedValue = ((DataSet)this.DataSource).Tables[0].Rows[0]["CountryID"];
                    lcgStateID.ComboBoxSelectedValue = ((DataSet)this.DataSource).Tables[0].Rows[0]["StateID"];
                }
                else
                {
                    // Add with no default country (CountryID 0), or any other mode, starts with no
                    // country selected.
                    this.lcgCountryID.ComboBoxSelectedIndex = -1;

                }

             
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this.Owner, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(e, ErrorType.LOAD_FORM), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the remote call completes; failures show a message and return
        /// false.
        /// </summary>
        protected override bool Save()
        {
            try
            {
                // The column is added when missing because assigning a value to a column the table
                // lacks would throw.
                if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)this.DataSource).Tables[0].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                ((DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;

                if (this.FormMode == FormStatusType.Update)
                {
                    this.FormMode = FormStatusType.Update;
                    RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditCounty(GetXML()));
                }
                else
                {
                    this.FormMode = FormStatusType.Add;

                    // DateAltered is set only when adding; updates send just UserAltered.
                    if (!((DataSet)this.DataSource).Tables[0].Columns.Contains("DateAltered"))
                    {
                        ((DataSet)this.DataSource).Tables[0].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                    }
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["DateAltered"] = DateTime.Now;
                    // CreateCounty returns the new county's ID, kept for the CountyID property.
                    intCountyID = RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLibrary => objCodeLibrary.CreateCounty(GetXML()));
                }

                return true;
            }
            catch (FacadeException fe)
            {
                // Facade errors are formatted with the form's error provider, which can mark the
                // offending controls.
                MessageBox.Show(this, CustomMessage.Get(fe, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e, ErrorType.SAVE_FORM), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void PopulateCountry()
        {
            try
            {
                DataTable dtbCountryID = null;
                dtbCountryID = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCountry => objCountry.ListCountries());
                // The combo is bound with the CountryAbv, CountryID and CountryName columns of the
                // list returned by ListCountries.
                lcgCountryID.Bind(dtbCountryID, "CountryAbv", "CountryID", "CountryName"); 
                
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PopulateState()
        {
            try
            {
                DataTable dtbStateID = null;
                // All states are fetched, then narrowed on the client through the table's
                // DefaultView.
                dtbStateID = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objState => objState.ListStates());

                if (lcgCountryID.ComboBoxSelectedValue != null)
                {
                    // With country 5 selected the filter becomes "CountryID = 5", so only that
                    // country's states are bound, sorted by abbreviation. With no country selected
                    // the whole list is bound unfiltered.
                    dtbStateID.DefaultView.RowFilter = "CountryID = " + lcgCountryID.ComboBoxSelectedValue.ToString();
                    dtbStateID.DefaultView.Sort = "StateAbv ASC";
                }

                lcgStateID.Bind(dtbStateID, "StateAbv", "StateID", "StateName");

                // With more than one state the selection is cleared so the user must choose; with
                // one or none it is left as Bind set it.
                if (lcgStateID.ComboBoxItems.Count > 1)
                {
                    lcgStateID.ComboBoxSelectedIndex = -1;
                }

            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void displayTextUpperCase()
        {
            // Only affects text typed afterwards; existing values are not converted.
            if (NORDABEXInit.IsTextUpperCase == true)
            {
                ltgCountyAbv.NordabexTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                ltgCountyName.NordabexTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            }
        }

        #region Event Handlers

        private void btnEditCountry_Click(object sender, EventArgs e)
        {
            try 
            {
                using (EditCountry frmEditCountry = new EditCountry())
                {
                    frmEditCountry.FormParent = this;
                    frmEditCountry.FormMode = FormStatusType.Add;
                    // Nothing changes unless the dialog returns OK.
                    if (frmEditCountry.ShowDialog(this) == DialogResult.OK)
                    {
                        ((DataSet)this.DataSource).Tables[0].TableName = "EditCounty";
                        ((DataSet)this.DataSource).Tables[0].Rows[0]["CountryID"] = frmEditCountry.CountryID;
                        this.CountryID = frmEditCountry.CountryID;
                        // The list is reloaded so the newly created country is among the combo
                        // items before rebinding.
                        this.PopulateCountry();

                        DataBindingManager.SetDataBindings(this.DataSource, "EditCounty", this.lcgCountryID);
                        this.NotifyStateChange();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEditState_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditState frmEditState = new EditState())
                {
                    frmEditState.FormParent = this;
                    frmEditState.FormMode = FormStatusType.Add;
                    // Same flow as btnEditCountry_Click, but for states.
                    if (frmEditState.ShowDialog(this) == DialogResult.OK)
                    {
                        ((DataSet)this.DataSource).Tables[0].TableName = "EditState";
                        ((DataSet)this.DataSource).Tables[0].Rows[0]["StateID"] = frmEditState.StateID;
                        this.StateID = frmEditState.StateID;
                        // PopulateState filters by the selected country, so the new state appears
                        // in the list only if it belongs to that country.
                        this.PopulateState();

                        DataBindingManager.SetDataBindings(this.DataSource, "EditState",this.lcgStateID);
                        this.NotifyStateChange();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCountryLeave(object sender, EventArgs e)
        {

        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// Reloads the state list for whichever country is currently selected.
        /// </summary>
        private void OnCountryLeave()
        {

            this.PopulateState();
          
        }

        #endregion
    }
}
