/*
 * Provides the account wizard page where the user either types or looks up an account number to
 * load an existing customer, or enters a new customer's type together with person or business name
 * details. On activation it binds the three combo lists from one remote call, fetches the customer
 * for the typed account number through ListCustomer2, and shows the first returned row. The cached
 * DataTable dtbCustomer is the state shared by SearchAccount, DisplayCustomer, OnWizardNext and
 * OnWizardBack. Leaving the page writes the edited fields into that table's first row and swaps a
 * copy into the wizard's "Customer" table; with the mailing box checked, the location address is
 * fetched, optionally certified and copied into "CustomerAddress". Customer type 1 is handled as a
 * person and every other type as a business, whose tax number is stored encrypted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Client.Forms.Location;
using CuAddress = NORDABEX.UMS.Shared.Models.Address;
using NORDABEX.UMS.FWK.UI.CheckBox;
using Nordabex.Ums.Security.Cryptography;

namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
	/// <summary>
	/// Account wizard page for entering the customer name.
	/// </summary>
	///
	public class AWNamePhone : WizardPage
	{

		#region "Ctrl paths"

		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnLookupAccountNo;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkSameMailingAddress;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCustomerTypeID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgTitleID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonFName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonMName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgPersonLName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgPersonSfx;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgSpouseName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBusinessName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgBusinessTaxNo;

		#endregion

		#region "Local Vars"

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Company used for every remote lookup on this page; refreshed from NORDABEXInit.CompanyID
		/// by LoadData and ClearFields.
		/// </summary>
		private int intCompanyID;
		/// <summary>
		/// Customer ID from the last fetched or displayed row; OnWizardNext passes it to the
		/// bad-debt check.
		/// </summary>
		private int intCustomerID = 0;
		/// <summary>
		/// Copied from NORDABEXInit.AutoGenerateAccountNo on each load; when true the account
		/// number is optional, its text box is disabled once a customer is shown, and an unknown
		/// typed number is rejected.
		/// </summary>
		private bool blnAutoAccountNo = false;
		/// <summary>
		/// Account number last shown by DisplayCustomer; SearchAccount skips the remote fetch while
		/// the text box still holds exactly this value.
		/// </summary>
		private string strAccountNo = String.Empty;
		/// <summary>
		/// Set on every keystroke in the account number box and cleared after a lookup finds a
		/// customer, so SearchAccount only refetches after a real edit.
		/// </summary>
		private bool blnIsChanged = false;
		/// <summary>
		/// Starts with no tables, so the first FormLoad performs the initial fetch; once it holds a
		/// "Customer" table, later activations reuse the cached data instead of fetching again.
		/// </summary>
		private DataSet dsCust = new DataSet();
		/// <summary>
		/// Null until the first fetch; afterwards row 0, if present, is the customer being edited,
		/// and the wizard-leaving methods add a new row when the table is empty.
		/// </summary>
		private DataTable dtbCustomer;
		/// <summary>
		/// Replaced by FormatLocationAddress with the fetched address table plus one new row built
		/// from the location address.
		/// </summary>
		private DataTable dtbCustomerAddress = new DataTable();
		/// <summary>
		/// Copied into the wizard on each account search; it keeps its last value when the search
		/// finds no customer row.
		/// </summary>
		private Boolean blnIsPublic = true;
		/// <summary>
		/// Encrypts the business tax number before it is stored in the row and decrypts the stored
		/// bytes for display.
		/// </summary>
		private TripleDesCryptography objTripleEncrypt = new TripleDesCryptography();

		#endregion

		#region Constructor

		public AWNamePhone()
		{
			InitializeComponent();
			// Re-shows the cached customer each time the page becomes visible, since the fields
			// may have been cleared or edited while it was hidden.
			this.VisibleChanged += new EventHandler(AWNamePhone_VisibleChanged);
		}
		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnLookupAccountNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgTitleID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgPersonFName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPersonMName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgPersonLName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgPersonSfx = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgSpouseName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgCustomerTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkSameMailingAddress = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgBusinessName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgBusinessTaxNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.SuspendLayout();
            // 
            // btnLookupAccountNo
            // 
            this.btnLookupAccountNo.Location = new System.Drawing.Point(152, 36);
            this.btnLookupAccountNo.Name = "btnLookupAccountNo";
            this.btnLookupAccountNo.ParentElement = null;
            this.btnLookupAccountNo.SelectNextWhenDisabled = true;
            this.btnLookupAccountNo.Size = new System.Drawing.Size(20, 20);
            this.btnLookupAccountNo.TabIndex = 25;
            this.btnLookupAccountNo.Tag = "btnLookUp";
            this.btnLookupAccountNo.Text = "...";
            this.btnLookupAccountNo.Click += new System.EventHandler(this.btnLookupAccountNo_Click);
            // 
            // lcgTitleID
            // 
            this.lcgTitleID.AddBlankRow = true;
            this.lcgTitleID.ComboBoxCausesValidation = true;
            this.lcgTitleID.ComboBoxDataSource = null;
            this.lcgTitleID.ComboBoxDescriptionMember = "";
            this.lcgTitleID.ComboBoxDisplayMember = "";
            this.lcgTitleID.ComboBoxEnabled = true;
            this.lcgTitleID.ComboBoxItemHeight = 13;
            this.lcgTitleID.ComboBoxMaxDropDownItems = 8;
            this.lcgTitleID.ComboBoxMaxLength = 0;
            this.lcgTitleID.ComboBoxSelectedIndex = -1;
            this.lcgTitleID.ComboBoxSelectedItem = null;
            this.lcgTitleID.ComboBoxSelectedText = "";
            this.lcgTitleID.ComboBoxSelectedValue = null;
            this.lcgTitleID.ComboBoxShowDescription = false;
            this.lcgTitleID.ComboBoxSorted = false;
            this.lcgTitleID.ComboBoxTabIndex = 1;
            this.lcgTitleID.ComboBoxText = "";
            this.lcgTitleID.ComboBoxValueMember = "";
            this.lcgTitleID.ComboBoxWidth = 120;
            this.lcgTitleID.IsRequired = false;
            this.lcgTitleID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgTitleID.LabelTabIndex = 0;
            this.lcgTitleID.LabelText = "Title:";
            this.lcgTitleID.LabelWidth = 30;
            this.lcgTitleID.Location = new System.Drawing.Point(10, 113);
            this.lcgTitleID.Name = "lcgTitleID";
            this.lcgTitleID.SelectedValue = null;
            this.lcgTitleID.Size = new System.Drawing.Size(120, 37);
            this.lcgTitleID.TabIndex = 40;
            this.lcgTitleID.Tag = "lcgTitle";
            this.lcgTitleID.ViewEnabled = false;
            // 
            // ltgPersonFName
            // 
            this.ltgPersonFName.LabelText = "First:";
            this.ltgPersonFName.Location = new System.Drawing.Point(10, 160);
            this.ltgPersonFName.Name = "ltgPersonFName";
            this.ltgPersonFName.Size = new System.Drawing.Size(200, 36);
            this.ltgPersonFName.TabIndex = 45;
            this.ltgPersonFName.Tag = "ltgUserNameFirst";
            this.ltgPersonFName.TextBoxMaxLength = 50;
            this.ltgPersonFName.TextBoxTabIndex = 1;
            // 
            // ltgPersonMName
            // 
            this.ltgPersonMName.LabelText = "Middle:";
            this.ltgPersonMName.Location = new System.Drawing.Point(220, 160);
            this.ltgPersonMName.Name = "ltgPersonMName";
            this.ltgPersonMName.Size = new System.Drawing.Size(188, 36);
            this.ltgPersonMName.TabIndex = 50;
            this.ltgPersonMName.Tag = "ltgUserMI";
            this.ltgPersonMName.TextBoxMaxLength = 25;
            this.ltgPersonMName.TextBoxTabIndex = 1;
            // 
            // ltgPersonLName
            // 
            this.ltgPersonLName.LabelText = "Last:";
            this.ltgPersonLName.Location = new System.Drawing.Point(10, 204);
            this.ltgPersonLName.Name = "ltgPersonLName";
            this.ltgPersonLName.Size = new System.Drawing.Size(200, 36);
            this.ltgPersonLName.TabIndex = 55;
            this.ltgPersonLName.Tag = "ltgUserNameLast";
            this.ltgPersonLName.TextBoxMaxLength = 50;
            this.ltgPersonLName.TextBoxTabIndex = 1;
            // 
            // lcgPersonSfx
            // 
            this.lcgPersonSfx.AddBlankRow = true;
            this.lcgPersonSfx.ComboBoxCausesValidation = false;
            this.lcgPersonSfx.ComboBoxDataSource = null;
            this.lcgPersonSfx.ComboBoxDescriptionMember = "";
            this.lcgPersonSfx.ComboBoxDisplayMember = "";
            this.lcgPersonSfx.ComboBoxEnabled = true;
            this.lcgPersonSfx.ComboBoxItemHeight = 13;
            this.lcgPersonSfx.ComboBoxMaxDropDownItems = 8;
            this.lcgPersonSfx.ComboBoxMaxLength = 6;
            this.lcgPersonSfx.ComboBoxSelectedIndex = -1;
            this.lcgPersonSfx.ComboBoxSelectedItem = null;
            this.lcgPersonSfx.ComboBoxSelectedText = "";
            this.lcgPersonSfx.ComboBoxSelectedValue = null;
            this.lcgPersonSfx.ComboBoxShowDescription = false;
            this.lcgPersonSfx.ComboBoxSorted = false;
            this.lcgPersonSfx.ComboBoxTabIndex = 1;
            this.lcgPersonSfx.ComboBoxText = "";
            this.lcgPersonSfx.ComboBoxValueMember = "";
            this.lcgPersonSfx.ComboBoxWidth = 120;
            this.lcgPersonSfx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.lcgPersonSfx.IsRequired = false;
            this.lcgPersonSfx.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgPersonSfx.LabelTabIndex = 0;
            this.lcgPersonSfx.LabelText = "Suffix:";
            this.lcgPersonSfx.LabelWidth = 36;
            this.lcgPersonSfx.Location = new System.Drawing.Point(221, 204);
            this.lcgPersonSfx.Name = "lcgPersonSfx";
            this.lcgPersonSfx.SelectedValue = null;
            this.lcgPersonSfx.Size = new System.Drawing.Size(120, 37);
            this.lcgPersonSfx.TabIndex = 60;
            this.lcgPersonSfx.Tag = "lcgSuffix";
            this.lcgPersonSfx.ViewEnabled = false;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = "([a-zA-Z0-9])([a-zA-Z0-9\\.\\-_])*$";
            this.ltgAccountNo.LabelText = "Area code:";
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 20);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(130, 36);
            this.ltgAccountNo.TabIndex = 10;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxMaxLength = 12;
            this.ltgAccountNo.TextBoxTabIndex = 1;
            this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Search;
            this.ltgAccountNo.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgAccountNo_TextBoxTextChanged);
            this.ltgAccountNo.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.AccountNoLeave);
            // 
            // ltgSpouseName
            // 
            this.ltgSpouseName.LabelText = "Spouse full name:";
            this.ltgSpouseName.Location = new System.Drawing.Point(10, 250);
            this.ltgSpouseName.Name = "ltgSpouseName";
            this.ltgSpouseName.Size = new System.Drawing.Size(200, 36);
            this.ltgSpouseName.TabIndex = 65;
            this.ltgSpouseName.Tag = "ltgSpouseName";
            this.ltgSpouseName.TextBoxMaxLength = 50;
            this.ltgSpouseName.TextBoxTabIndex = 1;
            // 
            // lcgCustomerTypeID
            // 
            this.lcgCustomerTypeID.AddBlankRow = false;
            this.lcgCustomerTypeID.ComboBoxCausesValidation = true;
            this.lcgCustomerTypeID.ComboBoxDataSource = null;
            this.lcgCustomerTypeID.ComboBoxDescriptionMember = "";
            this.lcgCustomerTypeID.ComboBoxDisplayMember = "";
            this.lcgCustomerTypeID.ComboBoxEnabled = true;
            this.lcgCustomerTypeID.ComboBoxItemHeight = 13;
            this.lcgCustomerTypeID.ComboBoxMaxDropDownItems = 8;
            this.lcgCustomerTypeID.ComboBoxMaxLength = 0;
            this.lcgCustomerTypeID.ComboBoxSelectedIndex = -1;
            this.lcgCustomerTypeID.ComboBoxSelectedItem = null;
            this.lcgCustomerTypeID.ComboBoxSelectedText = "";
            this.lcgCustomerTypeID.ComboBoxSelectedValue = null;
            this.lcgCustomerTypeID.ComboBoxShowDescription = false;
            this.lcgCustomerTypeID.ComboBoxSorted = false;
            this.lcgCustomerTypeID.ComboBoxTabIndex = 2;
            this.lcgCustomerTypeID.ComboBoxText = "";
            this.lcgCustomerTypeID.ComboBoxValueMember = "";
            this.lcgCustomerTypeID.ComboBoxWidth = 200;
            this.lcgCustomerTypeID.IsMandatory = true;
            this.lcgCustomerTypeID.IsRequired = false;
            this.lcgCustomerTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgCustomerTypeID.LabelTabIndex = 0;
            this.lcgCustomerTypeID.LabelText = "Customer type:";
            this.lcgCustomerTypeID.LabelWidth = 77;
            this.lcgCustomerTypeID.Location = new System.Drawing.Point(10, 66);
            this.lcgCustomerTypeID.Name = "lcgCustomerTypeID";
            this.lcgCustomerTypeID.SelectedValue = null;
            this.lcgCustomerTypeID.Size = new System.Drawing.Size(200, 37);
            this.lcgCustomerTypeID.TabIndex = 35;
            this.lcgCustomerTypeID.Tag = "lcgCustomerTypeID";
            this.lcgCustomerTypeID.ViewEnabled = false;
            this.lcgCustomerTypeID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgCustomerType_ComboBoxSelectedIndexChanged);
            // 
            // chkSameMailingAddress
            // 
            this.chkSameMailingAddress.AutoSize = true;
            this.chkSameMailingAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSameMailingAddress.Location = new System.Drawing.Point(184, 32);
            this.chkSameMailingAddress.Name = "chkSameMailingAddress";
            this.chkSameMailingAddress.Size = new System.Drawing.Size(218, 18);
            this.chkSameMailingAddress.TabIndex = 30;
            this.chkSameMailingAddress.Tag = "chkSameMailingAddress";
            this.chkSameMailingAddress.Text = "Mailing address is same as the location.";
            this.chkSameMailingAddress.UseVisualStyleBackColor = false;
            // 
            // ltgBusinessName
            // 
            this.ltgBusinessName.LabelText = "Business name:";
            this.ltgBusinessName.Location = new System.Drawing.Point(10, 113);
            this.ltgBusinessName.Name = "ltgBusinessName";
            this.ltgBusinessName.Size = new System.Drawing.Size(400, 36);
            this.ltgBusinessName.TabIndex = 70;
            this.ltgBusinessName.Tag = "ltgBusinessName";
            this.ltgBusinessName.TextBoxMaxLength = 50;
            this.ltgBusinessName.TextBoxTabIndex = 1;
            // 
            // ltgBusinessTaxNo
            // 
            this.ltgBusinessTaxNo.LabelText = "Tax ID:";
            this.ltgBusinessTaxNo.Location = new System.Drawing.Point(10, 160);
            this.ltgBusinessTaxNo.Name = "ltgBusinessTaxNo";
            this.ltgBusinessTaxNo.Size = new System.Drawing.Size(400, 36);
            this.ltgBusinessTaxNo.TabIndex = 75;
            this.ltgBusinessTaxNo.Tag = "ltgBusinessTaxNumber";
            this.ltgBusinessTaxNo.TextBoxMaxLength = 25;
            this.ltgBusinessTaxNo.TextBoxTabIndex = 1;
            // 
            // AWNamePhone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lcgCustomerTypeID);
            this.Controls.Add(this.btnLookupAccountNo);
            this.Controls.Add(this.chkSameMailingAddress);
            this.Controls.Add(this.ltgSpouseName);
            this.Controls.Add(this.ltgAccountNo);
            this.Controls.Add(this.lcgPersonSfx);
            this.Controls.Add(this.ltgPersonLName);
            this.Controls.Add(this.ltgPersonMName);
            this.Controls.Add(this.ltgPersonFName);
            this.Controls.Add(this.lcgTitleID);
            this.Controls.Add(this.ltgBusinessName);
            this.Controls.Add(this.ltgBusinessTaxNo);
            this.Name = "AWNamePhone";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Properties

		/// <summary>
		/// Heading shown by the wizard while this page is active.
		/// </summary>
		public override string PageTitle
		{
			get
			{
				return "Enter name or select existing customer.";
			}
		}

		/// <summary>
		/// Short name for this page in the wizard's checklist.
		/// </summary>
		public override string PageCheckListTitle
		{
			get
			{
				return "Name";
			}
		}

		/// <summary>
		/// The hosting wizard as an AccWizPage; the "as" cast yields null if the host is any other
		/// type.
		/// </summary>
		protected AccWizPage Wizard
		{
			get
			{
				return base.Wizard as AccWizPage;
			}
		}
		#endregion

		#region "Events"

		/// <summary>
		/// Returns false only when the base page refuses activation; load errors are shown in a
		/// message box and the page still activates.
		/// </summary>
		public override bool OnSetActive()
		{
			try
			{
				if (!base.OnSetActive())
				{
					return false;
				}
				// Passes only the Cancel flag to the wizard's button setter before the data is
				// loaded.
				this.Wizard.SetWizardButtons(WizardButton.Cancel);
				FormLoad();
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            catch (Exception oEx)
            {
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			return true;
		}

		/// <summary>
		/// Loads the page in a fixed order: set the account-number rule, apply mandatory rules,
		/// publish the account number, apply casing, bind combos, fetch the customer if not cached,
		/// set the wizard mode, then display.
		/// </summary>
		private void FormLoad()
		{
			try
			{
				// Auto Generate Account No.
				blnAutoAccountNo = NORDABEXInit.AutoGenerateAccountNo;
				if (blnAutoAccountNo)
					this.ltgAccountNo.IsMandatory = false;
				else
					this.ltgAccountNo.IsMandatory = true;
				
				// Runs before LoadData rebinds the combos, so it uses whatever customer type was
				// selected before this activation.
				FormLoadValid();

				//Grab the account no and save it in the wizard class for custom validation
				if (!blnAutoAccountNo)
					this.Wizard.AccountNo = this.ltgAccountNo.TextBoxText.Trim();

				//Change field when TextUpperCase
				DisplayTextInUpperCase();

				// Binds the combo lists before DisplayCustomer, which selects values in them.
				LoadData();
				// On the first activation the account box is usually blank, so ListCustomer2 is
				// called with an empty account number and the result becomes the cached customer
				// table.
				if (!dsCust.Tables.Contains("Customer"))
				{
                    dsCust = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.ListCustomer2(this.ltgAccountNo.TextBoxText.Trim(), intCompanyID, NORDABEXInit.UserIDNo, 0));
					dtbCustomer = dsCust.Tables["Customer"];
				}
				//Mode when edit or when new
				if (this.Wizard.CustomerID != 0)
					this.Wizard.FormMode = (int)SDK.Common.Globals.FormMode.EDIT;
				else
					this.Wizard.FormMode = (int)SDK.Common.Globals.FormMode.ADD;

				DisplayCustomer(dtbCustomer);
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Resets the company ID and clears the title, suffix, name, business name and tax ID; the
		/// account number, spouse name and customer type are left as they are.
		/// </summary>
		private void ClearFields()
		{
			intCompanyID = NORDABEXInit.CompanyID;
			this.lcgTitleID.ComboBoxSelectedIndex = -1;
			this.lcgPersonSfx.ComboBoxSelectedIndex = -1;
			this.ltgPersonFName.NordabexTextBox.Text = "";
			this.ltgPersonMName.NordabexTextBox.Text = "";
			this.ltgPersonLName.NordabexTextBox.Text = "";
			this.ltgBusinessName.NordabexTextBox.Text = "";
			this.ltgBusinessTaxNo.NordabexTextBox.Text = "";
		}

		/// <summary>
		/// Always returns true; a failed combo load is only reported in a message box.
		/// </summary>
		private bool LoadData()
		{
			try
			{
				intCompanyID = NORDABEXInit.CompanyID;
				PrePopulateCombo(intCompanyID);
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return true;
		}

		/// <summary>
		/// One remote call returns a DataSet with "CustomerType", "Title" and "Suffix" tables, each
		/// bound to its combo with a pair of column names.
		/// </summary>
		private void PrePopulateCombo(int companyid)
		{
            DataSet dts = RemoteObjects.Invoke<ICustomerUtils, DataSet>(objCustomerUtils => objCustomerUtils.PrePopulateCustomer(companyid));

			DataTable customerTypeTable = dts.Tables["CustomerType"];
			this.lcgCustomerTypeID.Bind(customerTypeTable, "CustomerType", "CustomerTypeID");

			DataTable titleTable = dts.Tables["Title"];
			this.lcgTitleID.Bind(titleTable, "Title", "TitleID");

			DataTable suffixTable = dts.Tables["Suffix"];
			// Suffix binds "PersonSfx" for both names, so the selected value is the suffix text
			// itself.
			this.lcgPersonSfx.Bind(suffixTable, "PersonSfx", "PersonSfx");
		}

		/// <summary>
		/// Toggles the page between person and business entry: value 1 shows and enables title,
		/// names, suffix and spouse and makes first and last names mandatory; any other value, or
		/// no selection, hides them and makes the business name mandatory instead.
		/// </summary>
		private void lcgCustomerType_ComboBoxSelectedIndexChanged()
		{
			if (this.lcgCustomerTypeID.NordabexCombo.SelectedValue != null && Convert.ToInt32(this.lcgCustomerTypeID.NordabexCombo.SelectedValue) == 1)
			{
				this.lcgTitleID.Enabled = true;
				this.ltgPersonFName.Enabled = true;
				this.ltgPersonMName.Enabled = true;
				this.ltgPersonLName.Enabled = true;
				this.lcgPersonSfx.Enabled = true;
				this.ltgSpouseName.Enabled = true;

				this.lcgTitleID.Visible = true;
				this.ltgPersonFName.Visible = true;
				this.ltgSpouseName.Visible = true;
				this.ltgPersonMName.Visible = true;
				this.ltgPersonLName.Visible = true;
				this.lcgPersonSfx.Visible = true;

				this.ltgPersonFName.IsMandatory = true;
				this.ltgPersonLName.IsMandatory = true;
				this.ltgBusinessName.IsMandatory = false;

				this.ltgBusinessTaxNo.Enabled = false;
				this.ltgBusinessName.Enabled = false;
				this.ltgBusinessName.Visible = false;
				this.ltgBusinessTaxNo.Visible = false;

				// Restores the spouse label, which the business branch replaces.
				ltgSpouseName.LabelText = ResourceHolder.GetString("ltgSpouseFullName");
			}
			else
			{
				this.ltgBusinessName.Enabled = true;
				this.ltgBusinessName.Visible = true;
				this.ltgBusinessTaxNo.Visible = true;
				this.ltgBusinessTaxNo.Enabled = true;
				//disable all person fields & enable business name
				this.lcgTitleID.Visible = false;
				this.ltgPersonFName.Visible = false;
				this.ltgSpouseName.Visible = false;
				this.ltgPersonMName.Visible = false;
				this.ltgPersonLName.Visible = false;
				this.lcgPersonSfx.Visible = false;

				this.lcgTitleID.Enabled = false;
				this.ltgPersonFName.Enabled = false;
				this.ltgPersonMName.Enabled = false;
				this.ltgPersonLName.Enabled = false;
				this.lcgPersonSfx.Enabled = false;
				
				this.ltgPersonFName.IsMandatory = false;
				this.ltgPersonLName.IsMandatory = false;
				this.ltgBusinessName.IsMandatory = true;
				this.ltgSpouseName.Enabled = false;

				// Changes only the label of the now hidden spouse box; the separate tax ID box
				// stays visible.
				ltgSpouseName.LabelText = ResourceHolder.GetString("ltgBusinessTaxNo");
			}
		}

		/// <summary>
		/// Opens the customer/location search seeded with the trimmed account text; a cancelled
		/// search returns null and leaves the page unchanged.
		/// </summary>
		private void btnLookupAccountNo_Click(object sender, System.EventArgs e)
		{
			try
			{
				CustomerLocationResult oResult = Utilities.SearchCustomerLocation(NORDABEX.UMS.Shared.Models.Search.SearchType.AccountNo, string.IsNullOrEmpty(this.ltgAccountNo.TextBoxText) ? string.Empty : this.ltgAccountNo.TextBoxText.Trim(),this.FindForm() as IWin32Window);
				if (oResult != null)
				{
					this.ltgAccountNo.TextBoxText = oResult.AccountNo;
					// Runs the same lookup as leaving the account box, so the chosen customer is
					// fetched and shown at once.
					SearchAccount();
				}
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ltgAccountNo_TextBoxTextChanged()
		{
			blnIsChanged = true;
		}
		/// <summary>
		/// Bound to the account box's Validated event, so a lookup is attempted whenever the user
		/// leaves the box.
		/// </summary>
		private void AccountNoLeave()
		{
			SearchAccount();
		}

		/// <summary>
		/// Fetches only when the account text is non-blank, edited since the last lookup and
		/// different from the number last displayed; in every case it then publishes the account
		/// number, customer ID and public flag to the wizard.
		/// </summary>
		private void SearchAccount()
		{
			try
			{
				if ((this.ltgAccountNo.TextBoxText.Trim().Length > 0) && (blnIsChanged) && (strAccountNo != this.ltgAccountNo.TextBoxText))
				{
					// Remembered so the code can tell whether the lookup switched to a different
					// customer.
					int intPrevCustomerID = Convert.ToInt32(this.Wizard.CustomerID);
					// Clears the wizard's customer identity before the fetch, so a number that
					// matches nothing leaves the wizard treating the entry as a new customer.
					this.Wizard.CustomerID = 0;
					this.Wizard.AccountNo = "";
					this.Wizard.AccountNoChanged = true;
					this.Wizard.AccNoChanged = true;

                    dsCust = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.ListCustomer2(this.ltgAccountNo.TextBoxText.Trim(), intCompanyID, NORDABEXInit.UserIDNo, 0));
                    // Empties the cached rows so a number with no match leaves no stale customer
                    // behind.
                    dtbCustomer.Rows.Clear();
					if (dsCust.Tables["Customer"].Rows.Count > 0)
					{
						dtbCustomer = dsCust.Tables["Customer"];
						if (dtbCustomer != null && dtbCustomer.Rows.Count > 0 && dtbCustomer.Columns.Contains("CustomerID"))
							intCustomerID = Convert.ToInt32(dtbCustomer.Rows[0]["CustomerID"]);
						// Switching from one existing customer to another, e.g. previous ID 42 and
						// new ID 57, clears the name fields before the new customer is shown.
						if (intPrevCustomerID != 0 && intPrevCustomerID != intCustomerID)
						{
							ClearDetails();
							this.Wizard.AccountNoChanged = true;
							this.Wizard.AccNoChanged = true;
						}
						blnIsChanged = false;
						DisplayCustomer(dtbCustomer);
					}
					else
					{
						// With generated account numbers a typed number must already exist; an
						// unmatched one is blanked and reported, and the early return skips
						// publishing it to the wizard.
						if (blnAutoAccountNo && ltgAccountNo.TextBoxText.Length > 0)
						{
							ltgAccountNo.TextBoxText = "";
                            string strMessage = Globalization.GetMessage(ClientExceptionName.NORDABEX_CLT_3047);
							System.Windows.Forms.MessageBox.Show(this.Wizard, strMessage, "Account Wizard", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}
				this.Wizard.AccountNo = ltgAccountNo.TextBoxText;
				// Requires a fetched row with a non-null CustomerID; otherwise the wizard's
				// CustomerID stays at the zero set above.
				if (dtbCustomer != null && dtbCustomer.Rows.Count > 0 && dtbCustomer.Columns.Contains("CustomerID") && (dtbCustomer.Rows[0]["CustomerID"] != DBNull.Value))
				{
					this.Wizard.CustomerID = Convert.ToInt32(dtbCustomer.Rows[0]["CustomerID"]);
					// A customer whose IsPublic is false can have its mailing option and tax ID
					// edited only by an administrator.
					if (!Convert.ToBoolean(dtbCustomer.Rows[0]["IsPublic"]) && !NORDABEXInit.IsAdmin)
					{
						this.chkSameMailingAddress.EnableControl(false);
						ltgBusinessTaxNo.Enabled = false;
					}
					else
					{
						this.chkSameMailingAddress.EnableControl(true);
						ltgBusinessTaxNo.Enabled = true;
					}
					blnIsPublic = Convert.ToBoolean(dtbCustomer.Rows[0]["IsPublic"]);
				}
				this.Wizard.IsPublic = blnIsPublic;
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Shows row 0 of the given table; a null or empty table leaves the fields untouched and
		/// marks the wizard as creating a new customer.
		/// </summary>
		private void DisplayCustomer(DataTable customerTable)
		{
			DataRow dr = null;
			this.Wizard.NewCustomerCreated = true;
			try
			{
				if (customerTable != null && customerTable.Rows.Count > 0)
				{
					this.Wizard.NewCustomerCreated = false;
					dr = customerTable.Rows[0];

					//Added for AccountNo Auto generation
					if (blnAutoAccountNo)
						this.ltgAccountNo.NordabexTextBox.Enabled = false;
					else
						if (this.Wizard.PermissionID != (int)NORDABEX.UMS.SDK.Common.Globals.PermissionTypes.ReadOnly)
							this.ltgAccountNo.NordabexTextBox.Enabled = true;
					
					this.ltgAccountNo.TextBoxText = dr["AccountNo"].ToString();
					// Recording the shown number stops SearchAccount from fetching the same
					// customer again when the box is left.
					strAccountNo = ltgAccountNo.TextBoxText.Trim();

					if (dr["CustomerID"] != System.DBNull.Value)
						intCustomerID = Convert.ToInt32(dr["CustomerID"]);

					// The type is selected by its string form and then read back, so the branch
					// below follows what the combo actually accepted.
					this.lcgCustomerTypeID.NordabexCombo.SelectedValue = dr["CustomerTypeID"].ToString();
					if (Convert.ToInt32(this.lcgCustomerTypeID.NordabexCombo.SelectedValue) == 1)
					{
						string strVar = ResourceHolder.GetString("ltgSpouseFullName");
						ltgSpouseName.LabelText = strVar;
						ltgSpouseName.TextBoxText = dr["Spousename"].ToString();
						
						this.lcgTitleID.NordabexCombo.SelectedValue = dr["TitleID"];
						this.ltgPersonFName.TextBoxText = dr["PersonFName"].ToString();
						this.ltgPersonMName.TextBoxText = dr["PersonMName"].ToString();
						this.ltgPersonLName.TextBoxText = dr["PersonLName"].ToString();
						this.lcgPersonSfx.ComboBoxText = dr["PersonSfx"].ToString();
						ltgSpouseName.TextBoxText = dr["Spousename"].ToString();
					}
					else
					{
						string strVar = ResourceHolder.GetString("ltgBusinessTaxNo");
						ltgSpouseName.LabelText = strVar ;
						// For business customers the spouse box takes the business name and its
						// label the tax-number resource string.
						ltgSpouseName.TextBoxText = dr["BusinessName"].ToString();


						// Only a non-null, non-empty byte array is decrypted; otherwise the tax ID
						// box keeps its current text.
						if (dr["BusinessTaxNo"] != DBNull.Value && ((byte[])dr["BusinessTaxNo"]).Length != 0)
						{
							ltgBusinessTaxNo.TextBoxText = objTripleEncrypt.Decrypt((byte[])dr["BusinessTaxNo"]);
						}

						this.ltgBusinessName.TextBoxText = dr["BusinessName"].ToString();
					}
				}
			}
			catch (FacadeException oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, oEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception oEx)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(oEx), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Publishes the entered data to the wizard and returns the next page; the mailing-address
		/// path can return "AWNamePhone" or "AWAddress" instead of the base result.
		/// </summary>
		public override string OnWizardNext()
		{
			try
			{
				// A non-empty business name wins; otherwise first, middle and last are joined with
				// single spaces before the parts that exist, e.g. "Ann", "", "Lee" gives "Ann
				// Lee".
				this.Wizard.CustomerName = String.IsNullOrEmpty(this.ltgBusinessName.TextBoxText) ?
					(String.IsNullOrEmpty(this.ltgPersonFName.TextBoxText) ? String.Empty : this.ltgPersonFName.TextBoxText) +
					(String.IsNullOrEmpty(this.ltgPersonMName.TextBoxText) ? String.Empty : " " + this.ltgPersonMName.TextBoxText) +
					(String.IsNullOrEmpty(this.ltgPersonLName.TextBoxText) ? String.Empty : " " + this.ltgPersonLName.TextBoxText) : this.ltgBusinessName.TextBoxText;
				if (this.chkSameMailingAddress.Checked && this.Wizard.CustomerID > 0)
				{
					this.Wizard.FormMode = (int)SDK.Common.Globals.FormMode.EDIT;
				}
				// The final mode depends only on CustomerID: positive gives EDIT and zero gives
				// ADD.
				if (this.Wizard.CustomerID > 0)
				{
					this.Wizard.FormMode = (int)SDK.Common.Globals.FormMode.EDIT;
				}
				if (this.Wizard.CustomerID == 0)
				{
					this.Wizard.FormMode = (int)SDK.Common.Globals.FormMode.ADD;
				}
				// Unboxes the selected type; anything other than a boxed Int32 throws and the
				// catch below skips the rest of the save.
				this.Wizard.CustomerTypeID = (Int32)this.lcgCustomerTypeID.ComboBoxSelectedValue;

				DataSet dscustomer = new DataSet();

				dscustomer = (DataSet)this.Wizard.DataSource;
				// The wizard's old "Customer" table is dropped so the freshly edited copy can be
				// added below.
				if (this.Wizard.WizardSource.Tables.Contains("Customer"))
				{
					this.Wizard.WizardSource.Tables.Remove("Customer");
					this.Wizard.WizardSource.AcceptChanges();
				}
				DataRow row = null;
				// A new customer has no cached row, so one is created to hold the entries.
				if (dtbCustomer.Rows.Count == 0)
				{
					row = dtbCustomer.NewRow();
					dtbCustomer.Rows.Add(row);
				}
				else
				{
					row = dtbCustomer.Rows[0];
				}

				row["AccountNo"] = this.ltgAccountNo.TextBoxText.Trim();
				row["CustomerTypeID"] = this.lcgCustomerTypeID.ComboBoxSelectedValue;

				// A missing title or the value "-1" is stored as database null.
				if ((this.lcgTitleID.ComboBoxSelectedValue != null) && (this.lcgTitleID.ComboBoxSelectedValue.ToString() != "-1"))
				{
					row["TitleID"] = this.lcgTitleID.NordabexCombo.SelectedValue;
					row["Title"] = this.lcgTitleID.NordabexCombo.Text.Trim();
				}
				else
				{
					row["TitleID"] = DBNull.Value;
					row["Title"] = DBNull.Value;
				}
				// Persons store their name fields and null business data; businesses get the
				// reverse, so fields of the other type never reach the saved row.
				if (this.lcgCustomerTypeID.ComboBoxSelectedValue.ToString() == "1")
				{
                    row["PersonFName"] = ltgPersonFName.TextBoxText.Trim();
                    row["PersonMName"] = ltgPersonMName.TextBoxText.Trim();
                    row["PersonLName"] = ltgPersonLName.TextBoxText.Trim();
                    row["PersonSfx"] = this.lcgPersonSfx.NordabexCombo.Text.Trim();
                    row["Spousename"] = this.ltgSpouseName.TextBoxText.Trim();
                    row["BusinessName"] = DBNull.Value;
                    row["BusinessTaxNo"] = DBNull.Value;
                }
                else
                {
                    row["TitleID"] = DBNull.Value;
                    row["Title"] = DBNull.Value;
                    row["PersonFName"] = DBNull.Value;
                    row["PersonMName"] = DBNull.Value;
                    row["PersonLName"] = DBNull.Value;
                    row["PersonSfx"] = DBNull.Value;
                    row["Spousename"] = DBNull.Value;
                    row["BusinessName"] = ltgBusinessName.TextBoxText.Trim();
					// The tax number is stored only in encrypted form; a blank entry is stored as
					// null.
					if (ltgBusinessTaxNo.TextBoxText.Trim().Length > 0)
					{
						byte[] encryptedTaxNumber = objTripleEncrypt.Encrypt(ltgBusinessTaxNo.TextBoxText.Trim());

						row["BusinessTaxNo"] = encryptedTaxNumber;
					}
					else
					{
						row["BusinessTaxNo"] = DBNull.Value;
					}
                }
				// In EDIT mode the suffix is taken from the combo text once more, overwriting the
				// value written above.
				if (this.Wizard.FormMode == (int)SDK.Common.Globals.FormMode.EDIT)
				{
					if (dtbCustomer.Rows[0]["PersonSfx"] != null)
						dtbCustomer.Rows[0]["PersonSfx"] = this.lcgPersonSfx.ComboBoxText.Trim();
				}
				// The table was removed above, so this block runs on each pass that reaches it.
				if (!this.Wizard.WizardSource.Tables.Contains("Customer"))
				{
					if ((this.lcgTitleID.ComboBoxSelectedValue != null) && (this.lcgTitleID.ComboBoxSelectedValue.ToString() != "-1") && (this.lcgCustomerTypeID.ComboBoxSelectedValue.ToString() == "1"))
					{
						dtbCustomer.Rows[0]["TitleID"] = lcgTitleID.ComboBoxSelectedValue;
					}
					else
					{
						dtbCustomer.Rows[0]["TitleID"] = DBNull.Value;
					}

					// Marks the row unchanged before copying, so the wizard's table starts with no
					// pending edits.
					dtbCustomer.AcceptChanges();
					// A copy is added so later edits on this page do not change the wizard's table
					// until the page is left again.
					this.Wizard.WizardSource.Tables.Add(dtbCustomer.Copy());
					this.Wizard.WizardSource.AcceptChanges();
				}
				if (this.chkSameMailingAddress.Checked)
				{
					// A failed address certification keeps the user on this page.
					if (!SameMailingAddress())
						return "AWNamePhone";
					else
					{
						// Replaces any previous address table with the one built from the location
						// address.
						if (this.Wizard.WizardSource.Tables.Contains("CustomerAddress"))
						{
							this.Wizard.WizardSource.Tables.Remove("CustomerAddress");
							this.Wizard.WizardSource.AcceptChanges();
						}
						if (!this.Wizard.WizardSource.Tables.Contains("CustomerAddress"))
						{
							dtbCustomerAddress.AcceptChanges();
							this.Wizard.WizardSource.Tables.Add(dtbCustomerAddress.Copy());
							this.Wizard.WizardSource.AcceptChanges();
						}
						this.Wizard.IsSameMailingAddress = true;
					}
				}
				else
				{
					this.Wizard.IsSameMailingAddress = false;
				}

                // An existing customer with any bad-debt record gets a warning, but navigation
                // continues.
                if (Wizard.CustomerID > 0)
                {
                    DataSet ds = RemoteObjects.Invoke<ITransactionUtils, DataSet>(objTranUtils => objTranUtils.FetchBadDebtDetails(intCustomerID));

                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this,Globalization.GetMessage(ClientExceptionName.NORDABEX_CLT_5000070),"Bad Debt Notice", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    }
                }
			}
			catch (Exception ex)
			{
				// Any error is shown and the method still goes on to the address-length check and
				// the base result.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			// A mailing address line over 50 characters sends the user to "AWAddress" with an
			// error message instead of moving on.
			if (this.chkSameMailingAddress.Checked && dtbCustomerAddress.Rows.Count > 0 && dtbCustomerAddress.Rows[0]["CustomerAdrs1"].ToString().Length > 50)
			{
				System.Windows.Forms.MessageBox.Show(this.Wizard, Globalization.GetMessage(ClientExceptionName.NORDABEX_CLT_2633), this.Wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return "AWAddress";
			}
			return base.OnWizardNext();
		}

		/// <summary>
		/// Applies the same mandatory rule as the type handler without changing visibility: type 1
		/// needs first and last names, any other or no type needs the business name.
		/// </summary>
		private void FormLoadValid()
		{
			if (this.lcgCustomerTypeID.ComboBoxSelectedValue != null && Convert.ToInt32(this.lcgCustomerTypeID.ComboBoxSelectedValue) == 1)    //individual
			{
				this.ltgPersonFName.IsMandatory = true;
				this.ltgPersonLName.IsMandatory = true;
				this.ltgBusinessName.IsMandatory = false;
			}
			else
			{
				this.ltgPersonFName.IsMandatory = false;
				this.ltgPersonLName.IsMandatory = false;
				this.ltgBusinessName.IsMandatory = true;
			}
		}
		/// <summary>
		/// Returns false only when certification is available and the address fails it; any
		/// exception, including a location with no rows, is shown and the method still returns
		/// true.
		/// </summary>
		private bool SameMailingAddress()
		{
			try
			{
				DataTable dtbLocationAddress = new DataTable();
                // Looks up the wizard's chosen location; only its first row is used.
                dtbLocationAddress = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.ListLocationInfo(this.Wizard.LocationNo, intCompanyID));

				CuAddress locationAdrs = ConvertLocationAddressToAddress(dtbLocationAddress.Rows[0]);

				// Certification is attempted only where the address-correction component reports
				// that it can certify.
				if (SingleAddressCorrection.CanCertify() && !CertifyAddress(locationAdrs))
				{
					return false;
				}
				FormatLocationAddress(locationAdrs);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return true;
		}

		/// <summary>
		/// Copies one location row into an address model; DBNull cells convert to empty strings, so
		/// the length checks skip missing values.
		/// </summary>
		private CuAddress ConvertLocationAddressToAddress(DataRow address)
		{
			CuAddress locationAdrs = new CuAddress();
			StringBuilder sbStreet = new StringBuilder();
			// Address1 joins number, name and suffix, e.g. "12", "Oak", "St" gives "12 Oak St",
			// and without a suffix "12 Oak"; the trailing space is trimmed.
			if (address["StreetNo"] != null && address["StreetNo"].ToString().Length > 0)
			{
				sbStreet.Append(address["StreetNo"] + " ");
			}
			if (address["StreetSuffix"] != null && address["StreetSuffix"].ToString().Length > 0)
			{
				sbStreet.Append(address["StreetName"] + " ");
				sbStreet.Append(address["StreetSuffix"] + " ");
			}
			else
			{
				sbStreet.Append(address["StreetName"] + " ");
			}
			
			locationAdrs.Address1 = sbStreet.ToString().Trim();

            StringBuilder sbAddress2 = new StringBuilder();
            if(address["LocationAdrs2"] != null && address["LocationAdrs2"].ToString().Length > 0)
            {
                sbAddress2.Append(address["LocationAdrs2"]);
            }

            locationAdrs.Address2 = sbAddress2.ToString();

            StringBuilder sbAddress3 = new StringBuilder();
            if (address["LocationAdrs3"] != null && address["LocationAdrs3"].ToString().Length > 0)
            {
                sbAddress3.Append(address["LocationAdrs3"]);
            }

            locationAdrs.Address3 = sbAddress3.ToString();

			locationAdrs.City = address["City"].ToString();

			// State, county and country objects are created only when their ID cell is non-empty,
			// and stay null otherwise.
			if (address["StateID"] != null && address["StateID"].ToString().Length > 0)
			{
				locationAdrs.State = new NORDABEX.UMS.Shared.Models.State()
				{
					StateID = Convert.ToInt32(address["StateID"]),
					StateAbv = address["StateAbv"].ToString()
				};
			}

			locationAdrs.ZIPCode = address["ZIPCode"].ToString();

			if (address["CountyID"] != null && address["CountyID"].ToString().Length > 0)
			{
				locationAdrs.County = new NORDABEX.UMS.Shared.Models.County() { CountyID = Convert.ToInt32(address["CountyID"]) };
			}

			if (address["CountryID"] != null && address["CountryID"].ToString().Length > 0)
			{
				locationAdrs.Country = new NORDABEX.UMS.Shared.Models.Country()
				{
					CountryID = Convert.ToInt32(address["CountryID"]),
					CountryAbv = address["CountryAbv"].ToString(),
					CountryName = address["CountryName"].ToString()
				};
			}

			locationAdrs.BuildingNo = address["BuildingNo"].ToString();

			locationAdrs.UnitNo = address["UnitNo"].ToString();

			return locationAdrs;
		}

		/// <summary>
		/// Rebuilds dtbCustomerAddress as the fetched "CustomerAddress" table plus one new row from
		/// the given address, adding any missing bookkeeping columns first.
		/// </summary>
		private void FormatLocationAddress(CuAddress address)
		{
			DataSet dsAddress = new DataSet();
			dtbCustomerAddress.TableName = "Customer Address";

            // Called with an empty account number; only the returned "CustomerAddress" table is
            // used, as the table that receives the new row.
            dsAddress = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.ListCustomer2(String.Empty, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo, 0));
			dtbCustomerAddress = dsAddress.Tables["CustomerAddress"];
			// Mode, IsPrimary, CustomerID, CustomerAdrsID and Version_No are added when absent,
			// because the rows written below set them.
			if (!dtbCustomerAddress.Columns.Contains("Mode"))
				dtbCustomerAddress.Columns.Add("Mode", typeof(Int32));
			if (!dtbCustomerAddress.Columns.Contains("IsPrimary"))
				dtbCustomerAddress.Columns.Add("IsPrimary", typeof(Boolean));
			if (!dtbCustomerAddress.Columns.Contains("CustomerID"))
				dtbCustomerAddress.Columns.Add("CustomerID", typeof(Int32));
			if (!dtbCustomerAddress.Columns.Contains("CustomerAdrsID"))
				dtbCustomerAddress.Columns.Add("CustomerAdrsID", typeof(Int32));
			if (!dtbCustomerAddress.Columns.Contains("Version_No"))
				dtbCustomerAddress.Columns.Add("Version_No", typeof(byte[]));

			DataRow addressRow = dtbCustomerAddress.NewRow();
			addressRow["CustomerAdrs1"] = address.Address1;
			addressRow["CustomerAdrs2"] = address.Address2;
			addressRow["CustomerCity"] = address.City;
			addressRow["CustomerAdrs3"] = address.Address3;
			addressRow["BuildingNo"] = address.BuildingNo;
			addressRow["UnitNo"] = address.UnitNo;
			if (address.County != null)
			{
				addressRow["CountyID"] = address.County.CountyID;
			}
			if (address.Country != null)
			{
				addressRow["CountryID"] = address.Country.CountryID;
				addressRow["CountryAbv"] = address.Country.CountryAbv;
				addressRow["CountryName"] = address.Country.CountryName;
			}
			addressRow["ZIPCode"] = address.ZIPCode;
			if (address.State != null)
			{
				addressRow["StateID"] = address.State.StateID;
				addressRow["StateAbv"] = address.State.StateAbv;
			}
			// For a new customer the row is a primary address with type 2 and no keys.
			if (this.Wizard.CustomerID == 0)
			{
				addressRow["AdrsTypeID"] = 2;
				addressRow["IsPrimary"] = true;
			}
			else
			{
				// For an existing customer the keys, address type and version of its first primary
				// address are copied so the row updates that address in EDIT mode; with no primary
				// address, only the address fields are set.
				DataSet dsCustomerAddress = new DataSet();
				// This local hides the field of the same name, which is why the final lines use
				// this. explicitly.
				DataTable dtbCustomerAddress = new DataTable();

                dsCustomerAddress = RemoteObjects.Invoke<ICustomer, DataSet>(objCustomer => objCustomer.ListCustomer2(this.ltgAccountNo.TextBoxText.Trim(), intCompanyID, NORDABEXInit.UserIDNo, 0));
				dtbCustomerAddress = dsCustomerAddress.Tables["CustomerAddress"];
				DataRow[] Rlocation = dtbCustomerAddress.Select("IsPrimary = 1 ");
				if (Rlocation.Length > 0)
				{
					addressRow["AdrsTypeID"] = Rlocation[0]["AdrsTypeID"];
					addressRow["CustomerID"] = Rlocation[0]["CustomerID"];
					addressRow["CustomerAdrsID"] = Rlocation[0]["CustomerAdrsID"];
					addressRow["IsPrimary"] = true;
					addressRow["Version_No"] = Rlocation[0]["Version_No"];
					addressRow["Mode"] = (int)SDK.Common.Globals.FormMode.EDIT;
				}
			}
			// Accepting changes leaves the new row marked unchanged before OnWizardNext copies the
			// table into the wizard.
			this.dtbCustomerAddress.Rows.Add(addressRow);
			this.dtbCustomerAddress.AcceptChanges();
		}
				
		/// <summary>
		/// Only switches these boxes to upper case when the setting is on; it never switches them
		/// back.
		/// </summary>
		private void DisplayTextInUpperCase()
		{
			//Change field when TextUpperCase
			if (NORDABEXInit.IsTextUpperCase)
			{
				this.ltgPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgSpouseName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgBusinessName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
				this.ltgAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
			}
		}

		/// <summary>
		/// Writes the page's entries into the cached customer row and the wizard's "Customer" table
		/// before going back; errors are shown, and the page still goes back.
		/// </summary>
		protected internal override string OnWizardBack()
		{
			try
			{
				DataSet dscustomer = new DataSet();

				dscustomer = (DataSet)this.Wizard.DataSource;
				if (this.Wizard.WizardSource.Tables.Contains("Customer"))
				{
					this.Wizard.WizardSource.Tables.Remove("Customer");
					this.Wizard.WizardSource.AcceptChanges();
				}
				DataRow row = null;
				if (dtbCustomer.Rows.Count == 0)
				{
					row = dtbCustomer.NewRow();
					dtbCustomer.Rows.Add(row);
				}
				else
				{
					row = dtbCustomer.Rows[0];
				}

				row["AccountNo"] = this.ltgAccountNo.TextBoxText.Trim();

				row["CustomerTypeID"] = this.lcgCustomerTypeID.ComboBoxSelectedValue;

				if ((this.lcgTitleID.ComboBoxSelectedValue != null) && (this.lcgTitleID.ComboBoxSelectedValue.ToString() != "-1"))
				{
					row["TitleID"] = this.lcgTitleID.NordabexCombo.SelectedValue;
					row["Title"] = this.lcgTitleID.NordabexCombo.Text.Trim();
				}
				else
				{
					row["TitleID"] = DBNull.Value;
					row["Title"] = DBNull.Value;
				}

				// Unlike OnWizardNext, person and business fields are all written whatever the
				// customer type.
				row["PersonFName"] = ltgPersonFName.TextBoxText.Trim();
				row["PersonMName"] = ltgPersonMName.TextBoxText.Trim();
				row["PersonLName"] = ltgPersonLName.TextBoxText.Trim();
				row["PersonSfx"] = this.lcgPersonSfx.NordabexCombo.Text.Trim();
				row["Spousename"] = this.ltgSpouseName.TextBoxText.Trim();
				row["BusinessName"] = ltgBusinessName.TextBoxText.Trim();

				if (ltgBusinessTaxNo.TextBoxText.Trim().Length > 0)
				{
					byte[] encryptedTaxNumber = objTripleEncrypt.Encrypt(ltgBusinessTaxNo.TextBoxText.Trim());

					row["BusinessTaxNo"] = encryptedTaxNumber;
				}
				else
				{
					row["BusinessTaxNo"] = DBNull.Value;
				}

				if (this.Wizard.FormMode == (int)SDK.Common.Globals.FormMode.EDIT)
				{
					if (dtbCustomer.Rows[0]["PersonSfx"] != null)
						dtbCustomer.Rows[0]["PersonSfx"] = this.lcgPersonSfx.ComboBoxText.Trim();
				}
				// After the removal above this condition holds, so the copy is always refreshed.
				if (!this.Wizard.WizardSource.Tables.Contains("Customer"))
				{
					// Unlike OnWizardNext, the title is kept here even for business types.
					if ((this.lcgTitleID.ComboBoxSelectedValue != null) && (this.lcgTitleID.ComboBoxSelectedValue.ToString() != "-1"))
					{
						dtbCustomer.Rows[0]["TitleID"] = lcgTitleID.ComboBoxSelectedValue;
					}
					else
					{
						dtbCustomer.Rows[0]["TitleID"] = DBNull.Value;
					}
					dtbCustomer.AcceptChanges();
					this.Wizard.WizardSource.Tables.Add(dtbCustomer.Copy());
					this.Wizard.WizardSource.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return base.OnWizardBack();
		}

		/// <summary>
		/// Resets the page for a new wizard run; clearing strAccountNo ensures even the same number
		/// is fetched again.
		/// </summary>
		public override bool PreLoadData()
		{
			//Sets the max length as specified in cusiinit
			this.ltgAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
			// Clear removes rows but keeps columns, so later writes by column name still work.
			if (dtbCustomer != null)
				dtbCustomer.Clear();
			if (dtbCustomerAddress != null)
				dtbCustomerAddress.Clear();

			ltgAccountNo.TextBoxText = "";
			strAccountNo = String.Empty;
			ltgPersonFName.TextBoxText = "";
			ltgPersonMName.TextBoxText = "";
			ltgPersonLName.TextBoxText = "";
			ltgSpouseName.TextBoxText = "";
			ltgBusinessName.TextBoxText = "";
			ltgBusinessTaxNo.TextBoxText = "";
			this.chkSameMailingAddress.Checked = false;
			return true;
		}

		/// <summary>
		/// DisplayCustomer accepts a null table, so this is harmless before the first fetch.
		/// </summary>
		private void AWNamePhone_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				this.DisplayCustomer(dtbCustomer);
			}
		}

		/// <summary>
		/// Clears the wizard's customer identity and the name, business and tax fields, but only
		/// when the wizard already holds data tables.
		/// </summary>
		private void ClearDetails()
		{
			try
			{
				if (this.Wizard.WizardSource != null && this.Wizard.WizardSource.Tables.Count > 0)
				{
					this.Wizard.CustomerID = 0;
					this.Wizard.AccountNo = "";
					ltgPersonFName.TextBoxText = "";
					ltgPersonMName.TextBoxText = "";
					ltgPersonLName.TextBoxText = "";
					ltgBusinessName.TextBoxText = "";
					ltgBusinessTaxNo.TextBoxText = "";
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

        /// <summary>
        /// Uses a new SingleAddressCorrection for each check and returns its verdict.
        /// </summary>
        private bool CertifyAddress(CuAddress address)
        {
            SingleAddressCorrection adrsOptions = new SingleAddressCorrection();
            return adrsOptions.CertifyAddress(address);
        }

		#endregion

    }
}
