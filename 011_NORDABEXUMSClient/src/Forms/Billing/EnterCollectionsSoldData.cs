/*
 * Lets the user record the sale of collections to a purchasing company. Everything is kept in the
 * "LocationInfo" table of the DataSet in DataSource. PreLoadData fills the Include combo and binds
 * the data, and FormLoad shows the formatted address. The address button opens a
 * SetupCustomerAddress dialog that edits that same table. Save stamps the table's first row, sends
 * GetXML to AddPurchasingCompany and keeps the returned table in PurchasingCompanyInfo for the
 * caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NordabexBaseFormMode = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;

namespace NORDABEX.UMS.Client.Forms.Billing
{
	public class EnterCollectionsSoldData : NordabexBaseEditForm
	{
		#region Data

		/// <summary>
		/// Read once when the form is built; Save writes it to the row's UserAltered column.
		/// </summary>
		private int intUserID = NORDABEXInit.UserIDNo;
		/// <summary>
		/// Replaced by the table that Save gets back from AddPurchasingCompany, so callers read it
		/// after a successful save.
		/// </summary>
		private DataTable dtbPurchasingCompanyInfo = new DataTable();
		/// <summary>
		/// Set by the caller before saving; Save copies it into the row's CollectionCoID column.
		/// </summary>
		private int intCollectionCoID = 0;
		private StringTextBox ltgComments;
		private NordabexLblDatePickerControl dtpDateSold;
		private NordabexLblDecTxtGrp ltgPennies;
		private NordabexLblStrTxtGrp ltgContact;
		private NordabexLblStrTxtGrp ltgCollectionCo;
		private NordabexLblComboGrp lcgInclude;
		private NordabexButtonBase btnAddressLookup;
		private NordabexLblStrTxtGrp ltgAddress;
		private NordabexGroupBox grpDetails;
		private NordabexLabel lblComments;
		/// <summary>
		/// Rebuilt by FormatAddress and then copied into the read-only address box.
		/// </summary>
		private StringBuilder strAddress = new StringBuilder();
		private System.ComponentModel.IContainer components;

		public int CollectionCoID
		{
			get { return intCollectionCoID; }
			set { intCollectionCoID = value; }
		}

		public DataTable PurchasingCompanyInfo
		{
			get { return dtbPurchasingCompanyInfo; }
			set { dtbPurchasingCompanyInfo = value; }
		}

		#endregion

		public EnterCollectionsSoldData()
		{
			InitializeComponent();
		}

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.grpDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
      this.ltgComments = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
      this.lblComments = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
      this.dtpDateSold = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
      this.ltgPennies = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
      this.btnAddressLookup = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
      this.ltgAddress = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.ltgContact = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.ltgCollectionCo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
      this.lcgInclude = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
      this.grpDetails.SuspendLayout();
      this.SuspendLayout();
      // 
      // ocgOKCancel
      // 
      this.ocgOKCancel.CancelBtnText = "&Cancel";
      this.ocgOKCancel.Location = new System.Drawing.Point(449, 330);
      this.ocgOKCancel.Name = "ocgOKCancel";
      this.ocgOKCancel.OKBtnEnabled = true;
      this.ocgOKCancel.TabIndex = 100;
      this.ocgOKCancel.Tag = "ocgOKCancel";
      // 
      // grpDetails
      // 
      this.grpDetails.Controls.Add(this.ltgComments);
      this.grpDetails.Controls.Add(this.lblComments);
      this.grpDetails.Controls.Add(this.dtpDateSold);
      this.grpDetails.Controls.Add(this.ltgPennies);
      this.grpDetails.Controls.Add(this.btnAddressLookup);
      this.grpDetails.Controls.Add(this.ltgAddress);
      this.grpDetails.Controls.Add(this.ltgContact);
      this.grpDetails.Controls.Add(this.ltgCollectionCo);
      this.grpDetails.Controls.Add(this.lcgInclude);
      this.grpDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpDetails.Location = new System.Drawing.Point(10, 10);
      this.grpDetails.Name = "grpDetails";
      this.grpDetails.Size = new System.Drawing.Size(594, 305);
      this.grpDetails.TabIndex = 10;
      this.grpDetails.TabStop = false;
      this.grpDetails.Tag = "grpDetails";
      this.grpDetails.Text = "Details";
      // 
      // ltgComments
      // 
      this.ltgComments.Expression = "";
      this.ltgComments.IsMandatory = false;
      this.ltgComments.IsValid = true;
      this.ltgComments.IsValidated = false;
      this.ltgComments.Length = 0;
      this.ltgComments.Location = new System.Drawing.Point(328, 175);
      this.ltgComments.MaxLength = 50;
      this.ltgComments.MessageKey = null;
      this.ltgComments.Multiline = true;
      this.ltgComments.Name = "ltgComments";
      this.ltgComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.ltgComments.Size = new System.Drawing.Size(256, 120);
      this.ltgComments.TabIndex = 90;
      this.ltgComments.Tag = "ltgComments";
      this.ltgComments.Text = "";
      this.ltgComments.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericTextOnly_AllowSpace;
      this.ltgComments.ViewEnabled = false;
      // 
      // lblComments
      // 
      this.lblComments.AutoSize = true;
      this.lblComments.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblComments.Location = new System.Drawing.Point(328, 159);
      this.lblComments.Name = "lblComments";
      this.lblComments.Size = new System.Drawing.Size(59, 16);
      this.lblComments.TabIndex = 80;
      this.lblComments.Tag = "lblComments";
      this.lblComments.Text = "Comments:";
      // 
      // dtpDateSold
      // 
      this.dtpDateSold.CausesValidation = true;
      this.dtpDateSold.CompareWith = null;
      this.dtpDateSold.DatePickerCausesValidation = true;
      this.dtpDateSold.DatePickerEnabled = true;
      this.dtpDateSold.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpDateSold.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
      this.dtpDateSold.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.dtpDateSold.DatePickerValue = new System.DateTime(2004, 2, 26, 0, 0, 0, 0);
      this.dtpDateSold.DatePickerWidth = 90;
      this.dtpDateSold.IsMandatory = false;
      this.dtpDateSold.IsRequired = false;
      this.dtpDateSold.LabelText = "Sold date:";
      this.dtpDateSold.LabelWidth = 53;
      this.dtpDateSold.Location = new System.Drawing.Point(328, 113);
      this.dtpDateSold.Name = "dtpDateSold";
      this.dtpDateSold.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
      this.dtpDateSold.ShowUpDown = false;
      this.dtpDateSold.Size = new System.Drawing.Size(90, 36);
      this.dtpDateSold.TabIndex = 60;
      this.dtpDateSold.Tag = "dtpDateSold";
      this.dtpDateSold.ValueToCompare = null;
      // 
      // ltgPennies
      // 
      this.ltgPennies.AllowNegative = false;
      this.ltgPennies.compareValidation = false;
      this.ltgPennies.ControlToCompare = null;
      this.ltgPennies.IsMandatory = true;
      this.ltgPennies.IsRequired = false;
      this.ltgPennies.LabelTabIndex = 0;
      this.ltgPennies.LabelText = "Sales percentage:";
      this.ltgPennies.LabelWidth = 91;
      this.ltgPennies.Location = new System.Drawing.Point(328, 67);
      this.ltgPennies.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.ltgPennies.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ltgPennies.Name = "ltgPennies";
      this.ltgPennies.Precision = ((byte)(10));
      this.ltgPennies.Scale = ((byte)(5));
      this.ltgPennies.Size = new System.Drawing.Size(96, 37);
      this.ltgPennies.TabIndex = 40;
      this.ltgPennies.Tag = "ltgPennies";
      this.ltgPennies.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgPennies.TextBoxCausesValidation = true;
      this.ltgPennies.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgPennies.TextBoxEnabled = true;
      this.ltgPennies.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgPennies.TextBoxHeight = 20;
      this.ltgPennies.TextBoxMaxLength = 5;
      this.ltgPennies.TextBoxMultiline = false;
      this.ltgPennies.TextBoxPasswordChar = '\0';
      this.ltgPennies.TextBoxReadOnly = false;
      this.ltgPennies.TextBoxTabIndex = 1;
      this.ltgPennies.TextBoxText = "";
      this.ltgPennies.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ltgPennies.TextBoxWidth = 67;
      this.ltgPennies.ValueToCompare = null;
      // 
      // btnAddressLookup
      // 
      this.btnAddressLookup.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnAddressLookup.Image = null;
      this.btnAddressLookup.Location = new System.Drawing.Point(298, 175);
      this.btnAddressLookup.Name = "btnAddressLookup";
      this.btnAddressLookup.Size = new System.Drawing.Size(20, 20);
      this.btnAddressLookup.TabIndex = 80;
      this.btnAddressLookup.Tag = "btnLookUp";
      this.btnAddressLookup.Text = "...";
      this.btnAddressLookup.Click += new System.EventHandler(this.btnAddressLookup_Click);
      // 
      // ltgAddress
      // 
      this.ltgAddress.Expression = "";
      this.ltgAddress.IsMandatory = true;
      this.ltgAddress.IsRequired = false;
      this.ltgAddress.LabelTabIndex = 0;
      this.ltgAddress.LabelText = "Address:";
      this.ltgAddress.LabelWidth = 46;
      this.ltgAddress.Length = 0;
      this.ltgAddress.Location = new System.Drawing.Point(10, 159);
      this.ltgAddress.Name = "ltgAddress";
      this.ltgAddress.Size = new System.Drawing.Size(278, 136);
      this.ltgAddress.TabIndex = 70;
      this.ltgAddress.Tag = "ltgAddress";
      this.ltgAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgAddress.TextBoxCausesValidation = true;
      this.ltgAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgAddress.TextBoxEnabled = true;
      this.ltgAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgAddress.TextBoxHeight = 120;
      this.ltgAddress.TextBoxMaxLength = 32767;
      this.ltgAddress.TextBoxMultiline = true;
      this.ltgAddress.TextBoxPasswordChar = '\0';
      this.ltgAddress.TextBoxReadOnly = true;
      this.ltgAddress.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
      this.ltgAddress.TextBoxTabIndex = 1;
      this.ltgAddress.TextBoxText = "";
      this.ltgAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ltgAddress.TextBoxWidth = 278;
      this.ltgAddress.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericTextOnly_AllowSpace;
      this.ltgAddress.ViewEnabled = false;
      // 
      // ltgContact
      // 
      this.ltgContact.Expression = "";
      this.ltgContact.IsMandatory = true;
      this.ltgContact.IsRequired = false;
      this.ltgContact.LabelTabIndex = 0;
      this.ltgContact.LabelText = "Contact:";
      this.ltgContact.LabelWidth = 45;
      this.ltgContact.Length = 0;
      this.ltgContact.Location = new System.Drawing.Point(10, 113);
      this.ltgContact.Name = "ltgContact";
      this.ltgContact.Size = new System.Drawing.Size(278, 36);
      this.ltgContact.TabIndex = 50;
      this.ltgContact.Tag = "ltgContact";
      this.ltgContact.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgContact.TextBoxCausesValidation = true;
      this.ltgContact.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgContact.TextBoxEnabled = true;
      this.ltgContact.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgContact.TextBoxHeight = 20;
      this.ltgContact.TextBoxMaxLength = 50;
      this.ltgContact.TextBoxMultiline = false;
      this.ltgContact.TextBoxPasswordChar = '\0';
      this.ltgContact.TextBoxReadOnly = false;
      this.ltgContact.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
      this.ltgContact.TextBoxTabIndex = 1;
      this.ltgContact.TextBoxText = "";
      this.ltgContact.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ltgContact.TextBoxWidth = 278;
      this.ltgContact.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericTextOnly_AllowSpace;
      this.ltgContact.ViewEnabled = false;
      // 
      // ltgCollectionCo
      // 
      this.ltgCollectionCo.Expression = "";
      this.ltgCollectionCo.IsMandatory = true;
      this.ltgCollectionCo.IsRequired = false;
      this.ltgCollectionCo.LabelTabIndex = 0;
      this.ltgCollectionCo.LabelText = "Purchasing company:";
      this.ltgCollectionCo.LabelWidth = 108;
      this.ltgCollectionCo.Length = 0;
      this.ltgCollectionCo.Location = new System.Drawing.Point(10, 67);
      this.ltgCollectionCo.Name = "ltgCollectionCo";
      this.ltgCollectionCo.Size = new System.Drawing.Size(278, 36);
      this.ltgCollectionCo.TabIndex = 30;
      this.ltgCollectionCo.Tag = "ltgCollectionCo";
      this.ltgCollectionCo.TextBoxBackColor = System.Drawing.SystemColors.Window;
      this.ltgCollectionCo.TextBoxCausesValidation = true;
      this.ltgCollectionCo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.ltgCollectionCo.TextBoxEnabled = true;
      this.ltgCollectionCo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
      this.ltgCollectionCo.TextBoxHeight = 20;
      this.ltgCollectionCo.TextBoxMaxLength = 50;
      this.ltgCollectionCo.TextBoxMultiline = false;
      this.ltgCollectionCo.TextBoxPasswordChar = '\0';
      this.ltgCollectionCo.TextBoxReadOnly = false;
      this.ltgCollectionCo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
      this.ltgCollectionCo.TextBoxTabIndex = 1;
      this.ltgCollectionCo.TextBoxText = "";
      this.ltgCollectionCo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.ltgCollectionCo.TextBoxWidth = 278;
      this.ltgCollectionCo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumericTextOnly_AllowSpace;
      this.ltgCollectionCo.ViewEnabled = false;
      // 
      // lcgInclude
      // 
      this.lcgInclude.AddBlankRow = false;
      this.lcgInclude.ComboBoxCausesValidation = true;
      this.lcgInclude.ComboBoxDataSource = null;
      this.lcgInclude.ComboBoxDisplayMember = "";
      this.lcgInclude.ComboBoxEnabled = true;
      this.lcgInclude.ComboBoxItemHeight = 13;
      this.lcgInclude.ComboBoxMaxDropDownItems = 8;
      this.lcgInclude.ComboBoxMaxLength = 0;
      this.lcgInclude.ComboBoxSelectedIndex = -1;
      this.lcgInclude.ComboBoxSelectedItem = null;
      this.lcgInclude.ComboBoxSelectedText = "";
      this.lcgInclude.ComboBoxSelectedValue = null;
      this.lcgInclude.ComboBoxSorted = false;
      this.lcgInclude.ComboBoxTabIndex = 1;
      this.lcgInclude.ComboBoxText = "";
      this.lcgInclude.ComboBoxValueMember = "";
      this.lcgInclude.ComboBoxWidth = 278;
      this.lcgInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lcgInclude.IsMandatory = true;
      this.lcgInclude.IsRequired = false;
      this.lcgInclude.LabelTabIndex = 0;
      this.lcgInclude.LabelText = "Include:";
      this.lcgInclude.LabelWidth = 44;
      this.lcgInclude.Location = new System.Drawing.Point(10, 20);
      this.lcgInclude.Name = "lcgInclude";
      this.lcgInclude.Size = new System.Drawing.Size(278, 37);
      this.lcgInclude.TabIndex = 20;
      this.lcgInclude.Tag = "lcgInclude";
      this.lcgInclude.ViewEnabled = false;
      // 
      // EnterCollectionsSoldData
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(614, 360);
      this.Controls.Add(this.grpDetails);
      this.IsDirty = true;
      this.Name = "EnterCollectionsSoldData";
      this.Tag = "EnterCollectionsSoldData";
      this.Text = "Enter Collections Sold Data";
      this.Controls.SetChildIndex(this.grpDetails, 0);
      this.Controls.SetChildIndex(this.ocgOKCancel, 0);
      this.grpDetails.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

		public override void FormLoad()
		{
			base.FormLoad();

			// In View mode the address is shown as formatted text, and the lookup, company and
			// contact fields are locked.
			if(FormMode == NordabexBaseFormMode.View)
			{
				FormatAddress();
				ltgAddress.TextBoxText = strAddress.ToString();
				btnAddressLookup.EnableControl(false);
				ltgCollectionCo.EnableControl(false);
				ltgContact.EnableControl(false);
			}
		}

		#region event
		private void btnAddressLookup_Click(object sender, System.EventArgs e)
		{
			try
			{
				SetupCustomerAddress frmCustomerAddress = new SetupCustomerAddress();
				frmCustomerAddress.FormParent = this;

				// An empty address box means no location has been chosen yet, so defaults from
				// NORDABEXInit are seeded into the first row. If LocationInfo has no rows, Rows[0]
				// throws and the catch below shows the message.
				if(ltgAddress.TextBoxText.Length == 0)
				{
					((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CountryID"] = NORDABEXInit.CountryID;
					((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["StateID"] =  NORDABEXInit.StateID;
					// The CountyID column may not exist; it is added first because assigning to an
					// unknown column throws.
					if(!((DataSet)DataSource).Tables["LocationInfo"].Columns.Contains("CountyID"))
					{
						((DataSet)DataSource).Tables["LocationInfo"].Columns.Add("CountyID");
					}
					((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CountyID"] =  NORDABEXInit.CountyID;
			
					//no City and ZIPCode if input/found, set standard City & ZIPCode
					((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerCity"] = NORDABEXInit.City;
					((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["ZIPCode"] = NORDABEXInit.ZipCode;
					
				}
				// The current contact name is passed to the dialog as the care-of name.
				frmCustomerAddress.SetContactNameAsCareOf = ltgContact.TextBoxText;
				frmCustomerAddress.IsOpenedFromCollectionSoldData = true;
				// The dialog edits this table in place, and the RowChanged handler marks this form
				// as changed whenever a row is edited.
				frmCustomerAddress.DataSource = ((DataSet)DataSource).Tables["LocationInfo"];
				((DataSet)DataSource).Tables["LocationInfo"].RowChanged += new DataRowChangeEventHandler(EnterCollectionsSoldData_RowChanged);

				frmCustomerAddress.ShowDialog(this);
				// The address is rebuilt from the row after the dialog closes, whatever button
				// closed it.
				FormatAddress();
				ltgAddress.TextBoxText = strAddress.ToString();
			}
		
			catch(Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}
		}
        private void EnterCollectionsSoldData_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            NotifyStateChange();
        }
		#endregion

		#region Form Methods
		public override bool PreLoadData()
		{
			try
			{
				// Only the contact field is forced to upper case.
				if (NORDABEXInit.IsTextUpperCase)
					ltgContact.TextBoxCharacterCasing = CharacterCasing.Upper;			
			
				PrePopulateCombo();

                // The combo is filled even with no DataSource, but bindings are set only when one
                // exists.
                if (DataSource != null)
				    SetDataBindings();

				return true;
			}
			catch (FacadeException f)
			{
				MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}

			// Reached only after an exception has been shown, so loading reports failure.
			return false;
		}

		private void PrePopulateCombo()
		{
			try
			{
				// The Include list shows CONST_NAME and keeps CONST_VAL as each item's value.
				DataTable dtbClient = RemoteObjects.Invoke<IBillingUtils, DataTable>(r=> r.ListInclude());
				lcgInclude.Bind(dtbClient, "CONST_NAME", "CONST_VAL");
			}
			catch (FacadeException f)
			{
				MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}

		}

		protected override bool Save()
		{
			try
			{
				((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["UserAltered"] = intUserID;
                ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["Mode"] = FormMode;
				((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CollectionCoID"] = CollectionCoID;

				// The stamps above must be written before GetXML so the serialized data contains
				// them.
				string strWorkOrderXml = GetXML();

				PurchasingCompanyInfo = RemoteObjects.Invoke<IBilling, DataTable>(r => r.AddPurchasingCompany(strWorkOrderXml));
				// If no Include item is selected, ToString on the null value throws, and Save
				// shows the message and returns false.
				PurchasingCompanyInfo.Rows[0]["IncludeType"] =lcgInclude.ComboBoxSelectedValue.ToString();
				return true;
			}
			catch (FacadeException f)
			{
				MessageBox.Show(this, f.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
			}

			return false;
		}
		#endregion

		#region Validation
		/// <summary>
		/// Each field is appended only when it is neither DBNull nor empty. Address lines end with
		/// CRLF, the city with ", " and the state with a space. For example, "12 Elm St",
		/// "Springfield", "IL", "62701", "USA" gives "12 Elm St\r\nSpringfield, IL
		/// 62701\r\nUSA\r\n".
		/// </summary>
		private void FormatAddress()
		{
			// Starting from a new builder keeps repeated calls from adding to the old text.
			strAddress = new StringBuilder(string.Empty);
			//address
			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs1"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs1"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs1"]?.ToString() + "\r\n");

			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs2"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs2"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs2"]?.ToString() + "\r\n");

			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs3"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs3"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerAdrs3"]?.ToString() + "\r\n");

			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerCity"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerCity"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["CustomerCity"]?.ToString() + ", ");

			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["State"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["State"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["State"]?.ToString() + " ");

			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["ZIPCode"] != System.DBNull.Value  
				&& ((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["ZIPCode"].ToString().Length > 0)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["ZIPCode"]?.ToString() + "\r\n");

			// Country is checked only for DBNull, so an empty country still adds an empty line.
			if (((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["Country"] != System.DBNull.Value)
				strAddress.Append(((DataSet)DataSource).Tables["LocationInfo"].Rows[0]["Country"]?.ToString() + "\r\n");
		}
		#endregion
	}
}
