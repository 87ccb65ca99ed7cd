/*
 * Edits a customer move-in record. PreLoadData loads the state list, shows the move-in text
 * supplied by the caller, and reads the customer name and move-in/transfer id from the first row
 * of DataSource. That id is used to fetch demographic values into an editable grid. FormLoad binds
 * the fields and fills defaults. Save writes the user, area code and phone into that first row,
 * adds the demographic table to the data set and sends the data set's XML to the server. Save
 * therefore depends on PopulateGrid having already filled dtbDemographic.
 */
using System;
using System.ComponentModel;
using System.Data;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;


namespace NORDABEX.UMS.Client.Forms.Property
{
	/// <summary>
	/// Summary description for EditMoveIn.
	/// </summary>
	public class EditMoveIn : NordabexBaseEditForm
	{
		#region Constructor
		public EditMoveIn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblCustomerName;
		private NordabexLblStrTxtGrp txtCustomerAdrs1;
		private NordabexLblStrTxtGrp txtZipCode;
		private NordabexLblStrTxtGrp txtCity;
		private NordabexLblStrTxtGrp txtEmailAddrs;
		private NordabexLblDecTxtGrp txtCurrentRead;
		private NordabexLblDatePickerControl ldpMeterReadDate;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpMovein;
		private NordabexLblStrTxtGrp txtPhoneNo;
		private NordabexLblStrTxtGrp txtBuildingNo;
		private NordabexLblStrTxtGrp txtUnitNo;
		private NordabexLblComboGrp lcgStateID;
		private NordabexLblStrTxtGrp txtMoveindetails;
		private System.ComponentModel.IContainer components;
		private NordabexLblStrTxtGrp ltgAccountNo;
		private NordabexLblStrTxtGrp ltgAreaCode;
		private NordabexDataGridBaseEx grdDemographicVa;
		/// <summary>
		/// Filled by PopulateGrid and bound to the grid. Save adds it to the DataSource data set so
		/// the grid's edits are included in GetXML.
		/// </summary>
		private System.Data.DataTable dtbDemographic;
		/// <summary>
		/// Taken from the MoveInTransferID column of the first DataSource row; it is the key passed
		/// to GetDemographicValue.
		/// </summary>
		private int MovetypeId;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpMovein = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgAreaCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtMoveindetails = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ldpMeterReadDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.txtCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtBuildingNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtUnitNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtZipCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtPhoneNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtEmailAddrs = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.txtCurrentRead = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.txtCustomerAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lblCustomerName = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grdDemographicVa = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpMovein.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDemographicVa)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(365, 547);
            this.ocgOKCancel.TabIndex = 140;
            // 
            // grpMovein
            // 
            this.grpMovein.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMovein.Controls.Add(this.ltgAreaCode);
            this.grpMovein.Controls.Add(this.ltgAccountNo);
            this.grpMovein.Controls.Add(this.txtMoveindetails);
            this.grpMovein.Controls.Add(this.ldpMeterReadDate);
            this.grpMovein.Controls.Add(this.lcgStateID);
            this.grpMovein.Controls.Add(this.txtCity);
            this.grpMovein.Controls.Add(this.txtBuildingNo);
            this.grpMovein.Controls.Add(this.txtUnitNo);
            this.grpMovein.Controls.Add(this.txtZipCode);
            this.grpMovein.Controls.Add(this.txtPhoneNo);
            this.grpMovein.Controls.Add(this.txtEmailAddrs);
            this.grpMovein.Controls.Add(this.txtCurrentRead);
            this.grpMovein.Controls.Add(this.txtCustomerAdrs1);
            this.grpMovein.Controls.Add(this.lblCustomerName);
            this.grpMovein.Controls.Add(this.grdDemographicVa);
            this.grpMovein.Location = new System.Drawing.Point(10, 10);
            this.grpMovein.Name = "grpMovein";
            this.grpMovein.Size = new System.Drawing.Size(500, 517);
            this.grpMovein.TabIndex = 0;
            this.grpMovein.TabStop = false;
            this.grpMovein.Tag = "grpMoveIn";
            this.grpMovein.Text = "Move-In";
            // 
            // ltgAreaCode
            // 
            this.ltgAreaCode.LabelText = "Area code:";
            this.ltgAreaCode.Location = new System.Drawing.Point(367, 213);
            this.ltgAreaCode.Name = "ltgAreaCode";
            this.ltgAreaCode.Size = new System.Drawing.Size(120, 36);
            this.ltgAreaCode.TabIndex = 90;
            this.ltgAreaCode.Tag = "ltgAreaCode";
            this.ltgAreaCode.TextBoxMaxLength = 6;
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.LabelText = "Customer No.:";
            this.ltgAccountNo.Location = new System.Drawing.Point(10, 121);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(172, 36);
            this.ltgAccountNo.TabIndex = 15;
            this.ltgAccountNo.Tag = "ltgAccountNo";
            this.ltgAccountNo.TextBoxMaxLength = 12;
            // 
            // txtMoveindetails
            // 
            this.txtMoveindetails.LabelText = "";
            this.txtMoveindetails.Location = new System.Drawing.Point(10, 15);
            this.txtMoveindetails.Name = "txtMoveindetails";
            this.txtMoveindetails.Size = new System.Drawing.Size(478, 95);
            this.txtMoveindetails.TabIndex = 10;
            this.txtMoveindetails.Tag = "ldpDateRangeTo";
            this.txtMoveindetails.TextBoxHeight = 79;
            this.txtMoveindetails.TextBoxMultiline = true;
            this.txtMoveindetails.TextBoxReadOnly = true;
            this.txtMoveindetails.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // ldpMeterReadDate
            // 
            this.ldpMeterReadDate.DatePickerValue = new System.DateTime(2005, 8, 30, 16, 10, 46, 250);
            this.ldpMeterReadDate.LabelText = "Reading Date:";
            this.ldpMeterReadDate.Location = new System.Drawing.Point(130, 305);
            this.ldpMeterReadDate.Name = "ldpMeterReadDate";
            this.ldpMeterReadDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Inequal;
            this.ldpMeterReadDate.Size = new System.Drawing.Size(100, 36);
            this.ldpMeterReadDate.TabIndex = 120;
            this.ldpMeterReadDate.Tag = "ldpReadingDt";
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
            this.lcgStateID.ComboBoxTabIndex = 2;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 68;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(158, 213);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(68, 37);
            this.lcgStateID.TabIndex = 70;
            this.lcgStateID.Tag = "lcgStateTax";
            this.lcgStateID.ViewEnabled = false;
            // 
            // txtCity
            // 
            this.txtCity.LabelText = "City:";
            this.txtCity.Location = new System.Drawing.Point(10, 213);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(138, 36);
            this.txtCity.TabIndex = 60;
            this.txtCity.Tag = "ltgCity";
            this.txtCity.TextBoxMaxLength = 50;
            // 
            // txtBuildingNo
            // 
            this.txtBuildingNo.LabelText = "";
            this.txtBuildingNo.Location = new System.Drawing.Point(10, 167);
            this.txtBuildingNo.Name = "txtBuildingNo";
            this.txtBuildingNo.Size = new System.Drawing.Size(233, 36);
            this.txtBuildingNo.TabIndex = 40;
            this.txtBuildingNo.Tag = "ltgBuildingNo";
            this.txtBuildingNo.TextBoxMaxLength = 25;
            // 
            // txtUnitNo
            // 
            this.txtUnitNo.LabelText = "";
            this.txtUnitNo.Location = new System.Drawing.Point(253, 167);
            this.txtUnitNo.Name = "txtUnitNo";
            this.txtUnitNo.Size = new System.Drawing.Size(235, 36);
            this.txtUnitNo.TabIndex = 50;
            this.txtUnitNo.Tag = "ltgUnitNo";
            this.txtUnitNo.TextBoxMaxLength = 25;
            // 
            // txtZipCode
            // 
            this.txtZipCode.IsMandatory = false;
            this.txtZipCode.LabelText = "Zip:";
            this.txtZipCode.Location = new System.Drawing.Point(237, 213);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(120, 36);
            this.txtZipCode.TabIndex = 80;
            this.txtZipCode.Tag = "ltgCompanyZip";
            this.txtZipCode.TextBoxMaxLength = 25;
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.LabelText = "Phone No.:";
            this.txtPhoneNo.Location = new System.Drawing.Point(10, 259);
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(163, 36);
            this.txtPhoneNo.TabIndex = 95;
            this.txtPhoneNo.Tag = "ltgPhone";
            this.txtPhoneNo.TextBoxMaxLength = 25;
            // 
            // txtEmailAddrs
            // 
            this.txtEmailAddrs.LabelText = "Email Address:";
            this.txtEmailAddrs.Location = new System.Drawing.Point(183, 259);
            this.txtEmailAddrs.Name = "txtEmailAddrs";
            this.txtEmailAddrs.Size = new System.Drawing.Size(305, 36);
            this.txtEmailAddrs.TabIndex = 100;
            this.txtEmailAddrs.Tag = "ltgEmailAddress";
            this.txtEmailAddrs.TextBoxMaxLength = 50;
            this.txtEmailAddrs.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Email;
            // 
            // txtCurrentRead
            // 
            this.txtCurrentRead.AllowNegative = true;
            this.txtCurrentRead.compareValidation = false;
            this.txtCurrentRead.ControlToCompare = null;
            this.txtCurrentRead.IsMandatory = false;
            this.txtCurrentRead.IsRequired = false;
            this.txtCurrentRead.LabelTabIndex = 0;
            this.txtCurrentRead.LabelText = "Move-In Reading:";
            this.txtCurrentRead.Location = new System.Drawing.Point(10, 305);
            this.txtCurrentRead.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCurrentRead.Name = "txtCurrentRead";
            this.txtCurrentRead.Precision = ((byte)(15));
            this.txtCurrentRead.Scale = ((byte)(5));
            this.txtCurrentRead.Size = new System.Drawing.Size(110, 36);
            this.txtCurrentRead.TabIndex = 110;
            this.txtCurrentRead.Tag = "ltgMoveinReading";
            this.txtCurrentRead.TextBoxCausesValidation = true;
            this.txtCurrentRead.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCurrentRead.TextBoxEnabled = true;
            this.txtCurrentRead.TextBoxMaxLength = 16;
            this.txtCurrentRead.TextBoxMultiline = false;
            this.txtCurrentRead.TextBoxPasswordChar = '\0';
            this.txtCurrentRead.TextBoxReadOnly = false;
            this.txtCurrentRead.TextBoxTabIndex = 2;
            this.txtCurrentRead.TextBoxText = "";
            this.txtCurrentRead.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCurrentRead.TextBoxWidth = 110;
            this.txtCurrentRead.ValueToCompare = null;
            // 
            // txtCustomerAdrs1
            // 
            this.txtCustomerAdrs1.IsMandatory = true;
            this.txtCustomerAdrs1.LabelText = "Billing Address:";
            this.txtCustomerAdrs1.Location = new System.Drawing.Point(192, 121);
            this.txtCustomerAdrs1.Name = "txtCustomerAdrs1";
            this.txtCustomerAdrs1.Size = new System.Drawing.Size(296, 36);
            this.txtCustomerAdrs1.TabIndex = 30;
            this.txtCustomerAdrs1.Tag = "ltgBillAddrs";
            this.txtCustomerAdrs1.TextBoxMaxLength = 100;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.IsLabelFromResource = true;
            this.lblCustomerName.Location = new System.Drawing.Point(10, 121);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(0, 13);
            this.lblCustomerName.TabIndex = 20;
            // 
            // grdDemographicVa
            // 
            this.grdDemographicVa.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
            this.grdDemographicVa.DataMember = "";
            this.grdDemographicVa.EnableMultipleSelection = false;
            this.grdDemographicVa.Location = new System.Drawing.Point(10, 351);
            this.grdDemographicVa.Name = "grdDemographicVa";
            this.grdDemographicVa.ParentElement = null;
            this.grdDemographicVa.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
            this.grdDemographicVa.Size = new System.Drawing.Size(478, 150);
            this.grdDemographicVa.TabIndex = 130;
            this.grdDemographicVa.Tag = "grdDemographicVa";
            // 
            // EditMoveIn
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 567);
            this.Controls.Add(this.grpMovein);
            this.Name = "EditMoveIn";
            this.Text = "Edit Move-In";
            this.Controls.SetChildIndex(this.grpMovein, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpMovein.ResumeLayout(false);
            this.grpMovein.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDemographicVa)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Variables
		/// <summary>
		/// Backing store for MoveInDetails. It must be set before PreLoadData, which copies it into
		/// the read-only details box.
		/// </summary>
		string strMoveInCustDetails=string.Empty;

		#endregion

		#region Properties
		/// <summary>
		/// Gets and sets move-in customer details.
		/// </summary>
		public string MoveInDetails
		{
			get{return strMoveInCustDetails;}
			set{strMoveInCustDetails=value;}
		}

		#endregion

		#region Methods
        public override bool PreLoadData()
        {
            DataTable dtbState;
            // If the call returns null the combo stays unbound and loading continues.
            dtbState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objStateBO => objStateBO.ListStates());
            if (dtbState != null)
            {
                // Shows StateAbv in the combo and uses StateID as the selected value.
                this.lcgStateID.Bind(dtbState, "StateAbv", "StateID");
                
            }

            // Get MoveInDetails and set into the text box.
            this.txtMoveindetails.TextBoxText = MoveInDetails;

            // A null DataSource, or one with no rows, stops loading with a message and returns
            // false. The reads of Rows[0] below need at least one row.
            if (DataSource != null)
            {
                if (((DataTable)this.DataSource).Rows.Count == 0)
                {
                    MessageBox.Show(this, "In-Sufficient data, please check the details entered while moving in a Customer", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                this.lblCustomerName.Text = ((DataTable)this.DataSource).Rows[0]["CustomerName"].ToString();
                // Convert.ToInt32 throws if this column holds DBNull.
                MovetypeId = Convert.ToInt32(((DataTable)DataSource).Rows[0]["MoveInTransferID"]);
                this.PopulateGrid();
            }
            else
            {
                MessageBox.Show(this, "In-Sufficient data, please check the details entered while moving in a Customer", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Once the data checks pass, the base class decides the result.
            return base.PreLoadData();
            
        }

		public override void FormLoad()
		{
		    

			//call base functionality
			base.FormLoad();

			//set databindings
			if(this.DataSource != null)
			{
				// Bindings are set up only when there is data to bind to.
				base.SetDataBindings();
			}

			// If auto generate is true or the customer already exists then account number is read only
			if ((NORDABEXInit.AutoGenerateAccountNo) ||( ((DataSet)this.DataSource).Tables[0].Rows[0]["CustomerID"]!= System.DBNull.Value))
			{
				ltgAccountNo.EnableControl(false);
			}
			if (ltgAreaCode.TextBoxText.Trim().Length == 0)
			{
				// An empty area code becomes "000". Save writes this text back to the AreaCode
				// column, so a blank field is stored as zeros.
				ltgAreaCode.TextBoxText = "000";
			}
			if (this.txtPhoneNo.TextBoxText.Trim().Length == 0)
			{
				// An empty phone number becomes "00000", and Save stores it in the PhoneNo column.
				txtPhoneNo.TextBoxText = "00000";
			}
            // Runs after the defaults above; it only changes how typed text is cased.
            DisplayTextUpperCase();
		}
        protected override bool Save()
		{
			try
			{
			    ((DataSet)this.DataSource).Tables[0].Rows[0]["UserAltered"] =NORDABEXInit.UserIDNo; 
                ((DataSet)this.DataSource).Tables[0].Rows[0]["AreaCode"] = ltgAreaCode.TextBoxText;
                ((DataSet)this.DataSource).Tables[0].Rows[0]["PhoneNo"] = txtPhoneNo.TextBoxText;
				((DataSet)this.DataSource).Tables.Add(this.dtbDemographic);
                // The demographic table is added first so that GetXML serialises the header row
                // and the demographic values together in one call.
                RemoteObjects.Invoke<IProperty>(objProp => objProp.EditMoveInTransferDetails(base.GetXML()));
			    
                return true;
			}
			catch(FacadeException facadeEx)
			{
				// Facade errors are reported together with the error provider and the form. Any
				// other exception is reported as a system error. Both paths return false to mark
				// the save as failed.
				MessageBox.Show(this, CustomMessage.Get(facadeEx,this.eprValidate,this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		public override bool IsValidData()
		{
			try
			{
				DataTable dtbAccount=null;
				if(!ltgAccountNo.TextBoxReadOnly)
				{
					// Looks up the entered number within the current company; any returned row
					// means the number is already taken.
					dtbAccount = RemoteObjects.Invoke<ICustomer, DataTable>(objCust => objCust.FetchCustomer(ltgAccountNo.TextBoxText,NORDABEXInit.CompanyID));

				    if(dtbAccount != null && dtbAccount.Rows.Count > 0)
				    {
				        SetError(ltgAccountNo,"Account number already exist in this company");
				        return false;
				    }
				}
				return true;
			}
			catch(Exception ex)
			{
				// A failed lookup is treated as invalid data, not as a pass.
				MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private void PopulateGrid()
		{

			try
			{

                // Errors in this call are shown to the owner window and swallowed, so PreLoadData
                // still continues after a failure.
                dtbDemographic = RemoteObjects.Invoke<IProperty, DataTable>(objProperty => objProperty.GetDemographicValue(MovetypeId));
			
				// The name must equal the table style's MappingName "Demographic", or the DataGrid
				// ignores the custom column styles.
				dtbDemographic.TableName = "Demographic";				
				// Styles are added only the first time, so repeated calls do not stack duplicate
				// table styles.
				if(grdDemographicVa.TableStyles.Count == 0)
					this.ApplyGridStyles();
				grdDemographicVa.DataSource = dtbDemographic;
			}				
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this.Owner,facadeEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this.Owner,CustomMessage.Get(ex, Utils.Enumerations.ErrorType.System), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
				
		}

		private void ApplyGridStyles()
		{
			DataGridTableStyle dgTableStyle = new DataGridTableStyle();
			dgTableStyle.MappingName = "Demographic";
			dgTableStyle.RowHeadersVisible = false;

			//Use the Custom Text Box Column Style  
			DataGridColumnStyle dgColDemographic = new DataGridStringColumn();
			// Read-only label column naming each demographic item.
			dgColDemographic.MappingName="DemographicVa";	
			dgColDemographic.HeaderText = "";  
			dgColDemographic.ReadOnly = true;
			dgColDemographic.Width = 284;

			DataGridDecimalColumn dgColDecimal = new DataGridDecimalColumn();
			// Editable value column.
			dgColDecimal.MappingName="DeValue";
			dgColDecimal.HeaderText = "";
			dgColDecimal.Width = 190;
			dgColDecimal.ReadOnly = false;
			dgColDecimal.AllowNegative =false;
			dgColDecimal.MinimumValue = 0;
			// Precision 7 with scale 2 allows five integer digits, up to 99999.99. MaxLength 8
			// fits exactly that: five digits, the point and two decimals.
			dgColDecimal.Precision=7;
			dgColDecimal.Scale=2;
			dgColDecimal.MaxLength=8;
			
			dgTableStyle.GridColumnStyles.Add(dgColDemographic);
			dgTableStyle.GridColumnStyles.Add(dgColDecimal);
			grdDemographicVa.TableStyles.Add(dgTableStyle);
			this.dtbDemographic.TableName="Demographic";
			grdDemographicVa.DataSource = this.dtbDemographic;
			///Disable toolbar btnDelete
			grdDemographicVa.ReadOnly=false;
			
			// Rows cannot be deleted here, and the next setting blocks new rows, so the user can
			// only change the values that were fetched.
			grdDemographicVa.AllowDelete=false;		
			
			
			this.dtbDemographic.DefaultView.AllowNew=false;
			
			if(grdDemographicVa.TableStyles.Count<= 0)
				grdDemographicVa.TableStyles.Add(dgTableStyle);
			
		}
        #region Setting the fields to Uppercase
        private void DisplayTextUpperCase()
        {
            // Upper-casing applies only when the global setting is on, and only to the address and
            // account text fields listed here.
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgAreaCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtZipCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtBuildingNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtUnitNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;

            }
        }
        #endregion
        #endregion
	}
}
