/*
 * Runs a Windows Forms dialog for adding or editing a state record: its abbreviation, its name and
 * the country it belongs to. PreLoadData loads the country list from the remote code library, then
 * builds a new data source or binds the existing one, and can lock the country picker. The lookup
 * button opens a country editor; if the user accepts, the chosen country ID goes into the first
 * row of the data set and the combo box is rebound. Save writes audit columns into that same first
 * row and sends the XML to CreateState or EditState, depending on the form mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;

using NORDABEX.UMS.FWK;
using NORDABEX.UMS.FWK.UI;
using DataTable = System.Data.DataTable;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
	/// This class/window provides Edit/New functionality to maintain State Details.
	/// </summary>
	public class EditState : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{

        #region Windows Forms Designer Generated Fields

		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpStateDetails;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnEditCountry;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The text controls and the combo box are all flagged IsMandatory, so the base form's
		/// validation presumably treats them as required.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgStateName;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgStateAbv;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCountryID;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpAddCountry;

        #endregion

        #region Form Properties

        /// <summary>
        /// Country ID that is Saved on Cancel
        /// </summary>
        int intCountryID = 0;
        /// <summary>
        /// If set to a nonzero value before PreLoadData runs, this preselects that country and
        /// writes it into the data row. The lookup handler overwrites it with the country the user
        /// picks.
        /// </summary>
        public int CountryID
        {
            get { return intCountryID; }
            set { intCountryID = value; }
        }

        #endregion


        #region Constructors, Destructors, And Clean-Up code

        /// <summary>
        /// Constructor for this class
        /// All the necessary initializations will happen here
        /// </summary>
        public EditState()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The Cancel button on the update panel is set so that you may
            // press the Esc key in addition to clicking the Cancel button.
            this.CancelButton = this.ocgOKCancel.NordabexCancelBtn;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so the component container is
			// released only then and never from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form is always given the chance to clean up, whatever the value of
			// disposing.
			base.Dispose( disposing );
		}

		#endregion


		#region Windows Forms Designer Generated Code

        /// <summary>
        /// ocgOKCancel is not created here; it is inherited from the base edit form and only
        /// positioned. The constructor relies on it for the Esc-key cancel.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditState));
            this.grpStateDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgStateName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgStateAbv = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpAddCountry = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnEditCountry = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpStateDetails.SuspendLayout();
            this.grpAddCountry.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpStateDetails
            // 
            this.grpStateDetails.Controls.Add(this.ltgStateName);
            this.grpStateDetails.Controls.Add(this.ltgStateAbv);
            this.grpStateDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpStateDetails.Location = new System.Drawing.Point(10, 10);
            this.grpStateDetails.Name = "grpStateDetails";
            this.grpStateDetails.Size = new System.Drawing.Size(276, 112);
            this.grpStateDetails.TabIndex = 1;
            this.grpStateDetails.TabStop = false;
            this.grpStateDetails.Tag = "grpStateDetails";
            this.grpStateDetails.Text = "State details";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(272, 260);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 60;
            // 
            // ltgStateName
            // 
            this.ltgStateName.Expression = "";
            this.ltgStateName.IsMandatory = true;
            this.ltgStateName.IsRequired = false;
            this.ltgStateName.LabelTabIndex = 0;
            this.ltgStateName.LabelText = "Name:";
            this.ltgStateName.LabelWidth = 36;
            this.ltgStateName.Length = 0;
            this.ltgStateName.Location = new System.Drawing.Point(10, 66);
            this.ltgStateName.Name = "ltgStateName";
            this.ltgStateName.Size = new System.Drawing.Size(256, 36);
            this.ltgStateName.TabIndex = 20;
            this.ltgStateName.Tag = "lcgName";
            this.ltgStateName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgStateName.TextBoxCausesValidation = true;
            this.ltgStateName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgStateName.TextBoxEnabled = true;
            this.ltgStateName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgStateName.TextBoxHeight = 20;
            this.ltgStateName.TextBoxMaxLength = 25;
            this.ltgStateName.TextBoxMultiline = false;
            this.ltgStateName.TextBoxPasswordChar = '\x0000';
            this.ltgStateName.TextBoxReadOnly = false;
            this.ltgStateName.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgStateName.TextBoxTabIndex = 1;
            this.ltgStateName.TextBoxText = "";
            this.ltgStateName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgStateName.TextBoxWidth = 256;
            this.ltgStateName.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgStateName.ViewEnabled = false;
            // 
            // ltgStateAbv
            // 
            this.ltgStateAbv.Expression = "";
            this.ltgStateAbv.IsMandatory = true;
            this.ltgStateAbv.IsRequired = false;
            this.ltgStateAbv.LabelTabIndex = 0;
            this.ltgStateAbv.LabelText = "Abbreviation:";
            this.ltgStateAbv.LabelWidth = 68;
            this.ltgStateAbv.Length = 0;
            this.ltgStateAbv.Location = new System.Drawing.Point(10, 20);
            this.ltgStateAbv.Name = "ltgStateAbv";
            this.ltgStateAbv.Size = new System.Drawing.Size(85, 36);
            this.ltgStateAbv.TabIndex = 10;
            this.ltgStateAbv.Tag = "ltgAbv";
            this.ltgStateAbv.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgStateAbv.TextBoxCausesValidation = true;
            this.ltgStateAbv.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgStateAbv.TextBoxEnabled = true;
            this.ltgStateAbv.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgStateAbv.TextBoxHeight = 20;
            this.ltgStateAbv.TextBoxMaxLength = 6;
            this.ltgStateAbv.TextBoxMultiline = false;
            this.ltgStateAbv.TextBoxPasswordChar = '\x0000';
            this.ltgStateAbv.TextBoxReadOnly = false;
            this.ltgStateAbv.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgStateAbv.TextBoxTabIndex = 1;
            this.ltgStateAbv.TextBoxText = "";
            this.ltgStateAbv.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgStateAbv.TextBoxWidth = 67;
            this.ltgStateAbv.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            this.ltgStateAbv.ViewEnabled = false;
            // 
            // grpAddCountry
            // 
            this.grpAddCountry.Controls.Add(this.lcgCountryID);
            this.grpAddCountry.Controls.Add(this.btnEditCountry);
            this.grpAddCountry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAddCountry.Location = new System.Drawing.Point(10, 132);
            this.grpAddCountry.Name = "grpAddCountry";
            this.grpAddCountry.Size = new System.Drawing.Size(276, 67);
            this.grpAddCountry.TabIndex = 30;
            this.grpAddCountry.TabStop = false;
            this.grpAddCountry.Tag = "grpAddCountry";
            this.grpAddCountry.Text = "Add country";
            // 
            // lcgCountryID
            // 
            this.lcgCountryID.AddBlankRow = false;
            this.lcgCountryID.ComboBoxCausesValidation = true;
            this.lcgCountryID.ComboBoxDataSource = null;
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxItemHeight = 13;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 1;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 20);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 40;
            this.lcgCountryID.Tag = "lcgCountryID";
            this.lcgCountryID.ViewEnabled = false;
            // 
            // btnEditCountry
            // 
            this.btnEditCountry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEditCountry.Image = null;
            this.btnEditCountry.Location = new System.Drawing.Point(110, 36);
            this.btnEditCountry.Name = "btnEditCountry";
            this.btnEditCountry.Size = new System.Drawing.Size(20, 20);
            this.btnEditCountry.TabIndex = 50;
            this.btnEditCountry.Tag = "btnLookUp";
            this.btnEditCountry.TabStop = false;
            this.btnEditCountry.Text = "...";
            this.btnEditCountry.Click += new System.EventHandler(this.btnEditCountry_Click);
            // 
            // EditState
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(296, 244);
            this.Controls.Add(this.grpAddCountry);
            this.Controls.Add(this.grpStateDetails);
            this.Name = "EditState";
            this.Tag = "EditState";
            this.Text = "Edit State - [New State]";
            this.grpStateDetails.ResumeLayout(false);
            this.grpAddCountry.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows Forms Designer Generated Code

        #region Methods and Event Handlers

        ///<summary>
        /// PreLoad Data actions goes here. populate tables, etc.
        /// BuildDataSource, SaveToBackup, SetDataBindings
        ///</summary>
        public override bool PreLoadData()
		{
            try
            {
                // populate tables here
                //The following code will populate the Country combo box
                PopulateCountry();
                // A null DataSource means a new state, so a fresh data set is built. Otherwise the
                // existing data set is bound to the controls.
                if (DataSource == null)
                {    
                    BuildDataSource();
                    
                }
                else
                {
                    SetDataBindings();
                }
                // Runs after binding and only ever switches the boxes to upper case; the casing is
                // never set back.
                DisplayTextUpperCase();
                // When the dialog is opened from one of these address or property forms, the
                // country is fixed by the caller, so both the combo box and the lookup button are
                // disabled.
                if (this.FormParent is Location.SetupLocationAddress || this.FormParent is Customer.SetupCustomerAddress || this.FormParent is SetupBankAddress || this.FormParent is Company.SetupTestingCompanyAddress || this.FormParent is Property.EditProperty)
                {
                    this.lcgCountryID.EnableControl(false);
                    this.btnEditCountry.Enabled = false;
                }
                // A nonzero CountryID overrides whatever the bound row held. This assumes
                // Tables[0] of the data set has at least one row.
                if (CountryID != 0)
                {
                    this.lcgCountryID.ComboBoxSelectedValue = CountryID;
                    ((DataSet)this.DataSource).Tables[0].Rows[0]["CountryID"] = CountryID;
                }
                else
                {
                    // Index -1 clears the selection, so no country is shown as chosen.
                    this.lcgCountryID.ComboBoxSelectedIndex = -1;
                }
                // The boolean result tells the base form whether loading succeeded; false is
                // returned only after an error message has been shown.
                return true;
            }
            catch (FacadeException e)
            {
                MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception serverException)
            {
                // Errors other than facade errors are formatted as server errors before being
                // shown.
                MessageBox.Show(this, Client.Common.CustomMessage.Get(serverException, Client.Utils.Enumerations.ErrorType.Server), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
		}

		/// <summary>
		/// This method is called when the Country button is pressed.
		/// </summary>
		private void btnEditCountry_Click(object sender, System.EventArgs e)
		{
            try
            {
                var country = new Client.ViewModels.Common.Information.CountryViewModel(new Shared.Models.Country());
                // The view model and the window are both disposed when the using block ends,
                // whatever the dialog returns.
                using (var model = new Client.Common.ViewModels.Common.Address.EditCountryViewModel(0))
                using (var countryWindow = new Client.Common.Windows.Common.Address.EditCountryWindow())
                {
                    countryWindow.ViewModel = model;
                    countryWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                    // The owner is set so that CenterOwner centers the dialog on this form. It is
                    // cleared again after the dialog closes.
                    countryWindow.OwnerForm = this;
                    var answer = countryWindow.ShowDialog();

                    // ShowDialog returns a nullable bool. Only an explicit true updates the data;
                    // false or null leave the data set untouched.
                    if (answer.HasValue && answer.Value)
                    {
                        //reset
                        ((DataSet)DataSource).Tables[0].TableName = "EditState";
                        ((DataSet)DataSource).Tables[0].Rows[0]["CountryID"] = model.ActiveCountry.CountryID;
                        // Keeps the property in step with the row, so a caller reading CountryID
                        // afterwards sees the newly chosen country.
                        CountryID = model.ActiveCountry.CountryID;
                        // The list is reloaded so that a country just created in the dialog
                        // appears in the combo box before it is rebound.
                        PopulateCountry();
                        // The table was renamed to "EditState" just above so that this call finds
                        // it by that name.
                        DataBindingManager.SetDataBindings(DataSource, "EditState", this.lcgCountryID);
                        // Tells the base form that the data has changed after the country was
                        // switched.
                        this.NotifyStateChange();
                    }
                    countryWindow.OwnerForm = null;
                }

            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception serverException)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(serverException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

		/// <summary>
		/// This method is called to save data.
		/// </summary>
		protected override bool Save()
		{
            try
            {
                // Each audit column is added only if missing, so a data source without them can
                // still carry these values into GetXML.
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("UserAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("UserAltered", typeof(int)));
                }
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("StateDateAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("StateDateAltered", typeof(DateTime)));
                }
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("CountryStateDateAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("CountryStateDateAltered", typeof(DateTime)));
                }
                if (!((DataSet)DataSource).Tables[0].Columns.Contains("DateAltered"))
                {
                    ((DataSet)DataSource).Tables[0].Columns.Add(new DataColumn("DateAltered", typeof(DateTime)));
                }
                ((DataSet)DataSource).Tables[0].Rows[0]["UserAltered"] = Common.NORDABEXInit.UserIDNo;
                // Only new records get the three date stamps; in edit mode the row keeps whatever
                // dates it already had, and only UserAltered is refreshed.
                if (FormMode == FormModes.New)
                {
                    ((DataSet)DataSource).Tables[0].Rows[0]["StateDateAltered"] = System.DateTime.Now;
                    ((DataSet)DataSource).Tables[0].Rows[0]["CountryStateDateAltered"] = System.DateTime.Now;
                    ((DataSet)DataSource).Tables[0].Rows[0]["DateAltered"] = System.DateTime.Now;
                    // CreateState returns the new state's ID, which the caller can read back
                    // through StateID.
                    intStateID = Client.Utils.RemoteObjects.Invoke<ICodeLibrary, int>(objCodeLibrary => objCodeLibrary.CreateState(GetXML()
                    ));
                }
                else
                {
                    Client.Utils.RemoteObjects.Invoke<ICodeLibrary>(objCodeLibrary => objCodeLibrary.EditState(GetXML()
                    ));
                }
                return true;
            }
            catch (FacadeException e)
            {
                // Facade errors are formatted together with the eprValidate error provider and
                // this form. Returning false reports the failed save to the base form.
                MessageBox.Show(this, Client.Common.CustomMessage.Get(e, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception serverException)
            {
                MessageBox.Show(this, Client.Common.CustomMessage.Get(serverException, Client.Utils.Enumerations.ErrorType.Server), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
		}

		/// <summary>
		/// This method is called to populate the country combobox list.
		/// </summary>
		private void PopulateCountry()
		{
            try
            {
                System.Data.DataTable dtbCountries = null;
                // Asks the remote code library for the full country list on every call. This
                // happens once on load and again after each accepted lookup.
                dtbCountries = Client.Utils.RemoteObjects.Invoke<ICodeLibrary, System.Data.DataTable>(objCodeLibrary => objCodeLibrary.ListCountries()
                );
                // Passes the column names CountryAbv, CountryID and CountryName from the returned
                // table to the combo box binding.
                this.lcgCountryID.Bind(dtbCountries, "CountryAbv", "CountryID", "CountryName");
            }
            catch (FacadeException e)
            {
                // Errors are only shown here, not rethrown, so PreLoadData carries on and still
                // reports success with an empty or stale list.
                System.Windows.Forms.MessageBox.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception serverException)
            {
                System.Windows.Forms.MessageBox.Show(this, Client.Common.CustomMessage.Get(serverException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// This method returns UserID
		/// </summary>
		private int UserID
		{
			// Gives the same value that Save writes into the UserAltered column.
			get {return Common.NORDABEXInit.UserIDNo;}
		}

		#endregion
        
        #region Form Properties

        /// <summary>
        /// StateID that is Saved on Cancel
        /// </summary>
        private int intStateID = 0;
        /// <summary>
        /// Stays 0 until a successful save in New mode stores the ID returned by CreateState.
        /// </summary>
        public int StateID
        {
            get { return intStateID; }
            set { intStateID = value; }
        }

        #endregion

        private void DisplayTextUpperCase()
        {
            // Follows the application-wide upper-case setting; the abbreviation and name boxes are
            // the only ones affected.
            if (Client.Common.NORDABEXInit.IsTextUpperCase)
            {
                this.ltgStateAbv.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgStateName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
}
