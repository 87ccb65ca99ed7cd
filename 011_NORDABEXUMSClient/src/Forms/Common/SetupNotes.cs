/*
 * A Windows Forms setup screen that lists customer and location notes in a grid, filters them by a
 * note category combo and free text, and lets the user add, edit, delete and print notes.
 * PreLoadData fills the category combo from the server and FilterNote sets which search controls
 * are enabled; FormLoad then sets up the grid columns, selects the combo value "1" and runs the
 * first query. PopulateNoteGrid turns CustomerID, LocationID, the combo index and the search text
 * into a Search XML document and stores the returned table in dtbNotes, which FilterNote and
 * btnPrint_Click also read or clear. Add and Edit open a SetupCustomerLocationNote dialog seeded
 * with the context values, and every add, edit or delete reloads the grid afterwards.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// Callers set NoteType, CustomerID, CustomerNo, LocationID and LocationNo before the form
	/// loads. These values feed the search XML and seed the add dialog, and NoteType also decides
	/// where printed notes come from.
	/// </summary>
	public class SetupNotes : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
	{
		#region Visual Studio Generated
		/// <summary>
		/// Read again in PreLoadData just before the combo is filled, so the combo uses the company
		/// in effect at load time rather than at construction.
		/// </summary>
		private int intCompanyID = NORDABEXInit.CompanyID; //Constant Company ID to be used while pre-populating the calling form.
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgCategory;
		private NordabexButtonBase btnSearch;
		private NordabexDataGridTbg grdNotes;
		private NordabexButtonBase btnPrint;
		private System.ComponentModel.IContainer components;

		public SetupNotes()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the container built in InitializeComponent is released here; base.Dispose
			// disposes the child controls and the form itself.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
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
			this.grpSearch = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.btnSearch = new NordabexButtonBase();
			this.lcgCategory = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.grdNotes = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
			this.btnPrint = new NordabexButtonBase();
			this.grpNotes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grpSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(644, 344);
			this.btnClose.Name = "btnClose";
			// 
			// grpSearch
			// 
			this.grpSearch.Controls.Add(this.ltgFor);
			this.grpSearch.Controls.Add(this.btnSearch);
			this.grpSearch.Controls.Add(this.lcgCategory);
			this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSearch.Location = new System.Drawing.Point(10, 10);
			this.grpSearch.Name = "grpSearch";
			this.grpSearch.Size = new System.Drawing.Size(719, 67);
			this.grpSearch.TabIndex = 0;
			this.grpSearch.TabStop = false;
			this.grpSearch.Tag = "grpSearchOption";
			this.grpSearch.Text = "Search";
			// 
			// ltgFor
			// 
			this.ltgFor.Expression = "";
			this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
			this.ltgFor.LabelTabIndex = 0;
			this.ltgFor.LabelText = "For:";
			this.ltgFor.LabelWidth = 24;
			this.ltgFor.Length = 0;
			this.ltgFor.Location = new System.Drawing.Point(298, 20);
			this.ltgFor.Name = "ltgFor";
			this.ltgFor.Size = new System.Drawing.Size(256, 36);
			this.ltgFor.TabIndex = 1;
			this.ltgFor.Tag = "ltgFor";
			this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgFor.TextBoxCausesValidation = true;
			this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgFor.TextBoxEnabled = true;
			this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgFor.TextBoxHeight = 20;
			this.ltgFor.TextBoxMaxLength = 32767;
			this.ltgFor.TextBoxMultiline = false;
			this.ltgFor.TextBoxPasswordChar = '\0';
			this.ltgFor.TextBoxReadOnly = false;
			this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgFor.TextBoxTabIndex = 2;
			this.ltgFor.TextBoxText = "";
			this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgFor.TextBoxWidth = 256;
			this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
			this.ltgFor.ViewEnabled = true;
			// 
			// btnSearch
			// 
			this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSearch.Image = null;
			this.btnSearch.Location = new System.Drawing.Point(634, 34);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lcgCategory
			// 
			this.lcgCategory.AddBlankRow = false;
			this.lcgCategory.ComboBoxCausesValidation = true;
			this.lcgCategory.ComboBoxDataSource = null;
			this.lcgCategory.ComboBoxDisplayMember = "";
			this.lcgCategory.ComboBoxEnabled = true;
			this.lcgCategory.ComboBoxItemHeight = 13;
			this.lcgCategory.ComboBoxMaxDropDownItems = 8;
			this.lcgCategory.ComboBoxMaxLength = 0;
			this.lcgCategory.ComboBoxSelectedIndex = -1;
			this.lcgCategory.ComboBoxSelectedItem = null;
			this.lcgCategory.ComboBoxSelectedText = "";
			this.lcgCategory.ComboBoxSelectedValue = null;
			this.lcgCategory.ComboBoxSorted = false;
			this.lcgCategory.ComboBoxTabIndex = 2;
			this.lcgCategory.ComboBoxText = "";
			this.lcgCategory.ComboBoxValueMember = "";
			this.lcgCategory.ComboBoxWidth = 278;
			this.lcgCategory.DropDownStyle = ComboBoxStyle.DropDownList; //System.Windows.Forms.ComboBoxStyle.DropDownList
			this.lcgCategory.IsMandatory = false;
            this.lcgCategory.IsRequired = false;
			this.lcgCategory.LabelTabIndex = 0;
			this.lcgCategory.LabelText = "Filter:";
			this.lcgCategory.LabelWidth = 32;
			this.lcgCategory.Location = new System.Drawing.Point(10, 20);
			this.lcgCategory.Name = "lcgCategory";
			this.lcgCategory.Size = new System.Drawing.Size(278, 37);
			this.lcgCategory.TabIndex = 0;
			this.lcgCategory.Tag = "lcgFilter";
			this.lcgCategory.ViewEnabled = true;
			// 
			// grdNotes
			// 
			this.grdNotes.AddBtnTag = "NordabexAddBtn";
			this.grdNotes.AddBtnText = "Add...";
			this.grdNotes.DataMember = "";
			this.grdNotes.DataSource = null;
			this.grdNotes.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdNotes.DeleteBtnText = "Delete";
			this.grdNotes.DeleteTitleID = 0;
			this.grdNotes.DialogButtons = MessageBoxButtons.YesNo; //System.Windows.Forms.MessageBoxButtons.YesNo
			this.grdNotes.DialogDefaultButton = MessageBoxDefaultButton.Button1; //System.Windows.Forms.MessageBoxDefaultButton.Button1
			this.grdNotes.DialogIcon = MessageBoxIcon.Question; //System.Windows.Forms.MessageBoxIcon.Question
			this.grdNotes.EditBtnTag = "NordabexEditBtn";
			this.grdNotes.EditBtnText = "Edit...";
			this.grdNotes.FlatMode = false;
			this.grdNotes.GridSize = new System.Drawing.Size(699, 180);
			this.grdNotes.HeaderTextID = 0;
			this.grdNotes.Location = new System.Drawing.Point(20, 106);
			this.grdNotes.MessageID = 132;
			this.grdNotes.Name = "grdNotes";
			this.grdNotes.Position = -1;
			this.grdNotes.PrimaryKey = null;
			this.grdNotes.SelectionMode = GridSelectionMode.Single;
			this.grdNotes.Size = new System.Drawing.Size(699, 213);
			this.grdNotes.TabIndex = 4;
			this.grdNotes.TableName = null;
			this.grdNotes.DeleteTitleID = 83;
			this.grdNotes.TriBtnLocation = new System.Drawing.Point(465, 190);
			this.grdNotes.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdNotes_EditClick);
			this.grdNotes.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdNotes_AddClick);
			this.grdNotes.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdNotes_DeleteClick);
			this.grdNotes.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdNotes_SelectedRowChanged);
			// 
			// btnPrint
			// 
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Image = null;
			this.btnPrint.Location = new System.Drawing.Point(535, 296);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 5;
			this.btnPrint.Tag = "btnPrint";
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// grpNotes
			// 
			this.grpNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpNotes.Location = new System.Drawing.Point(10, 87);
			this.grpNotes.Name = "grpNotes";
			this.grpNotes.Size = new System.Drawing.Size(719, 243);
			this.grpNotes.TabIndex = 6;
			this.grpNotes.TabStop = false;
			this.grpNotes.Tag = "tpgNotes";
			this.grpNotes.Text = "Notes";
			// 

            this.PermissionChanged += new PermissionChangedHandler(SetupNotes_PermissionChanged);
			// 
			// SetupNotes
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(739, 375);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.grdNotes);
			this.Controls.Add(this.grpSearch);
			this.Controls.Add(this.grpNotes);
			this.Name = "SetupNotes";
			this.Text = "SetUp Notes";
			this.Load += new System.EventHandler(this.SetupNotes_Load);
			this.Controls.SetChildIndex(this.grpNotes, 0);
			this.Controls.SetChildIndex(this.grpSearch, 0);
			this.Controls.SetChildIndex(this.grdNotes, 0);
			this.Controls.SetChildIndex(this.btnPrint, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.grpSearch.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
			
		DataSet dsLocation = new DataSet();
		DataTable dtbLocation = new DataTable();
		DataGridTableStyle gtsNotesGrid = new DataGridTableStyle();
		
		private NordabexReportBaseForm objReportBase;
		private DataSet dsCustCombo;
		private Enumerations.NoteType strNoteType;
		/// <summary>
		/// Sent as the CustomerID element of every search and copied into the add dialog; it holds
		/// 5 until a caller assigns CustomerID.
		/// </summary>
		private int intCustomerID = 5;
		/// <summary>
		/// Defaults to 0, so a search made before LocationID is set sends
		/// &lt;LocationID&gt;0&lt;/LocationID&gt;.
		/// </summary>
		private int intLocationID;
		private string strCustomerNo = "";
		private string strLocationNo = "";
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearch;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNotes;
		/// <summary>
		/// The table currently bound to the grid; PopulateNoteGrid replaces it, FilterNote clears
		/// it and btnPrint_Click prints a copy of it.
		/// </summary>
		DataTable dtbNotes;

		/// <summary>
		/// When set to PaymentCenter, printing fetches payment notes from the server instead of
		/// using the grid rows; any other value only seeds the add dialog.
		/// </summary>
		public Enumerations.NoteType NoteType
		{
			set { strNoteType = value; }
			get { return strNoteType; }
		}

		public int CustomerID
		{
			set { intCustomerID = value; }
			get { return intCustomerID; }
		}

		public string LocationNo
		{
			set { strLocationNo = value; }
			get { return strLocationNo; }
		}

		public int LocationID
		{
			set { intLocationID = value; }
			get { return intLocationID; }
		}

		public string CustomerNo
		{
			set { strCustomerNo = value; }
			get { return strCustomerNo; }
		}

		#region Event Methods
		/// <summary>
		/// Calls the PopulateNoteGrid Function
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Runs the query with the filter index and text the controls hold at click time;
                // FilterNote also triggers this click itself when the combo lands on index 1.
                PopulateNoteGrid();
            }
            catch (UMS.ExceptionManager.FacadeException objExcp)              //Catch the FacadeException specially
            {
                MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
            catch (Exception objExcp)
            {
                MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.SQLError), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
		}
		#endregion 

		/// <summary>
		///  Method to execute post loading, populates the user notes to the grid
		/// </summary>
		public override void FormLoad()
		{
			// The table style has to exist before PopulateNoteGrid binds a table named
			// "CustomerNote", or the grid would show every column with default widths.
			ApplyNotesGridStyle();
			// Selecting value "1" may move the combo's binding position and so run FilterNote,
			// which clears and disables the search text box for that value.
			lcgCategory.ComboBoxSelectedValue = "1";
			PopulateNoteGrid();
		}

		/// <summary>
		/// Method to apply the Notes grid style
		/// </summary>
		private void ApplyNotesGridStyle()
		{
			// A new style is built on every call, but the grid only keeps it when it has no style
			// yet (see below).
			DataGridTableStyle gtsNotes = new DataGridTableStyle(); 

			gtsNotes.RowHeadersVisible = false;
			// Must match the TableName that PopulateNoteGrid gives dtbNotes, or the grid will not
			// apply these columns.
			gtsNotes.MappingName = "CustomerNote";

			DataGridColumnStyle objDGColStyleCNoteID = new DataGridIntegerColumn();
			objDGColStyleCNoteID.MappingName = "CustLocNoteID";
			objDGColStyleCNoteID.HeaderText = "CustLocNoteID";
			// A width of 0 hides the column but keeps it in the style, so its value stays in the
			// bound rows.
			objDGColStyleCNoteID.Width = 0;
			gtsNotes.GridColumnStyles.Add(objDGColStyleCNoteID);      
	
			DataGridColumnStyle objDGColStyleCustID = new DataGridIntegerColumn();
			objDGColStyleCustID.MappingName = "CustomerID";
			objDGColStyleCustID.HeaderText = "CustomerID";
			objDGColStyleCustID.Width = 0;
			gtsNotes.GridColumnStyles.Add(objDGColStyleCustID);        

			DataGridColumnStyle objDGColStyleCustAcnt = new DataGridStringColumn();
			objDGColStyleCustAcnt.MappingName = "AccountNo";
			objDGColStyleCustAcnt.HeaderText = MsgList.LABEL_ACCOUNTNO_STRING;//"Account No";
			objDGColStyleCustAcnt.NullText = "";
			objDGColStyleCustAcnt.Width = 85;
			gtsNotes.GridColumnStyles.Add(objDGColStyleCustAcnt);
	
			DataGridColumnStyle objDGColStyleLocID = new DataGridIntegerColumn();
			objDGColStyleLocID.MappingName = "LocationID";
			objDGColStyleLocID.HeaderText = "LocationID";
			objDGColStyleLocID.Width = 0;
			gtsNotes.GridColumnStyles.Add(objDGColStyleLocID);
	
			DataGridColumnStyle objDGColStyleLocAcnt = new DataGridStringColumn();
			objDGColStyleLocAcnt.MappingName = "LocationNo";
			objDGColStyleLocAcnt.HeaderText = MsgList.LABEL_LOCATIONACCNT_STRING;//"Location Account";
			objDGColStyleLocAcnt.Width = 95;
			objDGColStyleLocAcnt.NullText = "";
			gtsNotes.GridColumnStyles.Add(objDGColStyleLocAcnt);
			
			DataGridColumnStyle objDGColStyleNoteID = new DataGridIntegerColumn();
			objDGColStyleNoteID.MappingName = "NoteID";
			objDGColStyleNoteID.HeaderText = "NoteID";
			objDGColStyleNoteID.Width = 0;
			gtsNotes.GridColumnStyles.Add(objDGColStyleNoteID);
	
			DataGridColumnStyle objDGColStyleNoteTypeID = new DataGridIntegerColumn();
			objDGColStyleNoteTypeID.MappingName = "NoteTypeID";
			objDGColStyleNoteTypeID.HeaderText = "NoteTypeID";
			objDGColStyleNoteTypeID.Width = 0;
			gtsNotes.GridColumnStyles.Add(objDGColStyleNoteTypeID);
	
			DataGridColumnStyle objDGColStyleNoteType = new DataGridStringColumn();
			objDGColStyleNoteType.MappingName = "NoteType";
			objDGColStyleNoteType.HeaderText = MsgList.LABEL_NOTETYPE_STRING;//"Note Type";
			objDGColStyleNoteType.Width = 65;
			objDGColStyleNoteType.NullText = "";
			gtsNotes.GridColumnStyles.Add(objDGColStyleNoteType);

			DataGridColumnStyle objDGColStyleNoteSubject = new DataGridStringColumn();
			objDGColStyleNoteSubject.MappingName = "NoteSubject";
			objDGColStyleNoteSubject.HeaderText = MsgList.LABEL_SUBJECT_STRING;//"Subject";
			objDGColStyleNoteSubject.Width = 130;
			objDGColStyleNoteSubject.NullText = "";
			gtsNotes.GridColumnStyles.Add(objDGColStyleNoteSubject);

			DataGridColumnStyle objDGColStyleNote = new DataGridStringColumn();
			objDGColStyleNote.MappingName = "Note";
			objDGColStyleNote.HeaderText = "Note";
			objDGColStyleNote.Width = 0; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleNote);		

			DataGridColumnStyle objDGColStyleLocationName = new DataGridStringColumn();
			objDGColStyleLocationName.MappingName = "Location";
			objDGColStyleLocationName.HeaderText = "Location";
			objDGColStyleLocationName.Width = 0; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleLocationName);		

			DataGridColumnStyle objDGColStyleCreatedDate = new DataGridDateTimeColumn();
			objDGColStyleCreatedDate.MappingName = "DateCreated";
			objDGColStyleCreatedDate.HeaderText = "DateCreated";
			objDGColStyleCreatedDate.Width = 75;
			gtsNotes.GridColumnStyles.Add(objDGColStyleCreatedDate);

			DataGridColumnStyle objDGColStyleUserCreatedID = new DataGridStringColumn();
			objDGColStyleUserCreatedID.MappingName = "UserCreated";
			objDGColStyleUserCreatedID.HeaderText = "UserCreated";
			objDGColStyleUserCreatedID.Width = 0; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleUserCreatedID);

            DataGridColumnStyle objDGColStyleIsGrace = new DataGridCheckBoxColumn();
			objDGColStyleIsGrace.HeaderText = MsgList.COL_ISGRACE_STRING; //"IsGrace";
			objDGColStyleIsGrace.MappingName = "IsGrace";
			objDGColStyleIsGrace.NullText = "";
			objDGColStyleIsGrace.Width = 50;
			objDGColStyleIsGrace.Alignment = HorizontalAlignment.Center;
			gtsNotes.GridColumnStyles.Add(objDGColStyleIsGrace);
        
			DataGridColumnStyle objDGColStyleUserAlteredID = new DataGridStringColumn();
			objDGColStyleUserAlteredID.MappingName = "UserAltered";
			objDGColStyleUserAlteredID.HeaderText = "UserAltered";
			objDGColStyleUserAlteredID.Width = 0; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleUserAlteredID);
			
			DataGridColumnStyle objDGColStyleUserCreatedName = new DataGridStringColumn();
			objDGColStyleUserCreatedName.MappingName = "UserName";
			objDGColStyleUserCreatedName.HeaderText = "UserName";
			objDGColStyleUserCreatedName.Width = 0; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleUserCreatedName);

			DataGridColumnStyle objDGColStylePrintOn = new DataGridStringColumn();
			objDGColStylePrintOn.MappingName = "PrintOn";
			objDGColStylePrintOn.HeaderText = MsgList.COL_PRINTON_STRING;//"PrintOn";
			objDGColStylePrintOn.Width = 60; 
			objDGColStylePrintOn.NullText = "";
			gtsNotes.GridColumnStyles.Add(objDGColStylePrintOn);

			//Expiration Date
			DataGridColumnStyle objDGColStyleExpirationDate = new DataGridDateTimeColumn();
			objDGColStyleExpirationDate.MappingName = "ExpirationDate";
			objDGColStyleExpirationDate.HeaderText = "ExpirationDate";
			objDGColStyleExpirationDate.Width = 65;
			gtsNotes.GridColumnStyles.Add(objDGColStyleExpirationDate);
			
			DataGridColumnStyle objDGColStyleCenterNoteType =  new DataGridStringColumn();
			objDGColStyleCenterNoteType.MappingName = "CenterNoteType";
			objDGColStyleCenterNoteType.HeaderText = "CenterNoteType";
			objDGColStyleCenterNoteType.Alignment = HorizontalAlignment.Center;
			objDGColStyleCenterNoteType.Width = 70; 
			gtsNotes.GridColumnStyles.Add(objDGColStyleCenterNoteType);

			// Adding a second style with the same MappingName would clash with the first, so a
			// repeated call reuses the style already attached.
			if (grdNotes.TableStyles.Count <= 0)
			{				
				grdNotes.TableStyles.Add(gtsNotes);
			}

			// Runs on every call, even when the new style was not attached to the grid.
			grdNotes.BuildDataSourceFromGridStyle(gtsNotes);
		}

		/// <summary>
		/// Method to execute prior to the loading of the UI, passes the FormID to the grid and prepopulates
		/// the Filter combo with the list of note types.
		/// </summary>
		public override bool PreLoadData()
		{
			// Returns false after showing the error so the caller can stop loading;
			// FacadeException text is shown as is, other errors go through CustomMessage.
			try
			{
				// The grid gets the form ID before anything else; the combo fill below also runs
				// FilterNote and can start a search.
				grdNotes.FormId = this.FormID;
				intCompanyID = NORDABEXInit.CompanyID;
				PrePopulateCombo(intCompanyID);
				return true;
			}
			catch (UMS.ExceptionManager.FacadeException objExcp)              //Catch the FacadeException specially
			{
				MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			catch (Exception objExcp)
			{
				MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.OptionCode), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
		}

		private void SetupNotes_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Method to perform at the Add button click. Opens the Setup Locaton Notes form and adds the notes selected to the grid.
		/// </summary>
		private void grdNotes_AddClick()
		{
			try
			{
				// The using block disposes the dialog after it closes, and the grid is reloaded
				// whatever the dialog result was.
				using(SetupCustomerLocationNote objSetupCustomerLocationNoteForm = new SetupCustomerLocationNote ())
				{
					objSetupCustomerLocationNoteForm.NoteType = this.NoteType;
                    objSetupCustomerLocationNoteForm.CustomerNo = this.CustomerNo;
                    objSetupCustomerLocationNoteForm.CustomerID = this.CustomerID;
                    objSetupCustomerLocationNoteForm.LocationNo = this.LocationNo;
                    objSetupCustomerLocationNoteForm.LocationID = this.LocationID;

                    OpenAddDialog(objSetupCustomerLocationNoteForm, grdNotes);
				}
                this.PopulateNoteGrid();
			}
			catch (UMS.ExceptionManager.FacadeException objExcp)              //Catch the FacadeException specially
			{
				MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}
			catch (Exception objExcp)
			{
				MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.OptionCode), this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}
		}
		/// <summary>
		/// Method to perform at the Edit button click. Gets the NoteID to be editted from datagrid and Opens the Setup Location
		/// Notes form and adds the editted notes to the grid.
		/// </summary>
		private void grdNotes_EditClick()
		{
			try
			{
				using(SetupCustomerLocationNote objSetupCustomerLocationNoteForm = new SetupCustomerLocationNote()) 
				{
                    // EditRow returns a table whose first row holds the selected note's values,
                    // which are read below.
                    DataTable dtbArgs = grdNotes.EditRow();
                    if (dtbArgs != null)
                    {
                        // When an IsCustomerNote column exists, its flag decides the note type.
                        // Otherwise a blank AccountNo means a location note: an AccountNo of
                        // DBNull gives "" from ToString, so it becomes LocationNote, and "A100"
                        // gives CustomerNote.
                        if (dtbArgs.Columns.Contains("IsCustomerNote"))
                        {
                            if (Convert.ToBoolean(dtbArgs.Rows[0]["IsCustomerNote"]))
                            {
                                objSetupCustomerLocationNoteForm.NoteType = Enumerations.NoteType.CustomerNote;
                            }
                            else
                            {
                                objSetupCustomerLocationNoteForm.NoteType = Enumerations.NoteType.LocationNote;
                            }
                        }
                        else if (dtbArgs.Rows[0]["AccountNo"] == null || dtbArgs.Rows[0]["AccountNo"].ToString() == "")
                            objSetupCustomerLocationNoteForm.NoteType = Enumerations.NoteType.LocationNote;
                        else
                            objSetupCustomerLocationNoteForm.NoteType = Enumerations.NoteType.CustomerNote;
                    }
                    			

					objSetupCustomerLocationNoteForm.CustomerNo = dtbArgs.Rows[0]["AccountNo"].ToString();
					// The IDs are copied only when they are not DBNull, so a note without a
					// location leaves the dialog's own LocationID unchanged.
					if(dtbArgs.Rows[0]["CustomerID"] != null && dtbArgs.Rows[0]["CustomerID"] != DBNull.Value)
                        objSetupCustomerLocationNoteForm.CustomerID = Convert.ToInt32(dtbArgs.Rows[0]["CustomerID"]);
					objSetupCustomerLocationNoteForm.LocationNo = dtbArgs.Rows[0]["LocationNo"].ToString();
					if(dtbArgs.Rows[0]["LocationID"] != null && dtbArgs.Rows[0]["LocationID"] != DBNull.Value)
                        objSetupCustomerLocationNoteForm.LocationID = Convert.ToInt32(dtbArgs.Rows[0]["LocationID"]);
                    // Only the edit path passes FormID to the dialog; the add path does not.
                    objSetupCustomerLocationNoteForm.FormID = this.FormID;
					OpenEditDialog(objSetupCustomerLocationNoteForm, grdNotes);
				}
				PopulateNoteGrid();
			}
			catch (UMS.ExceptionManager.FacadeException objExcp)              //Catch the FacadeException specially
			{
				MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
			}
			catch (Exception objExcp)
			{
				MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.OptionCode), this.Text, MessageBoxButtons.OK, 
					MessageBoxIcon.Stop);
			}		
		}
		
		private void grdNotes_DeleteClick()
		{
            try
            {
                // The grid builds the delete XML for the selected note, the customer facade
                // deletes it, and the grid is then queried again instead of removing the row
                // locally.
                string strLocationNoteXml = grdNotes.GetDeleteXML();
                RemoteObjects.Invoke<ICustomer>(objCustFacade =>
                {
                    objCustFacade.DelCustomerNote(strLocationNoteXml);
                });
                PopulateNoteGrid();
            }
            catch (UMS.ExceptionManager.FacadeException objExcp)
            {
                MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
            catch (Exception objExcp)
            {
                MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.OptionCode), this.Text, MessageBoxButtons.OK,
                   MessageBoxIcon.Stop);
            }
		}

		/// <summary>
		/// Method to populate the notes grid based on the search related properties.
		/// </summary>
		private void PopulateNoteGrid()
		{
            try
            {
                // For CustomerID 5, LocationID 0, combo index 2 and text "it's", the result is
                // <Search><CustomerID>5</CustomerID><LocationID>0</LocationID><FilterBy>2</FilterBy><FilterText>it''s</FilterText></Search>.
                XmlDocument xmlsearchdoc = new XmlDocument();
                xmlsearchdoc.LoadXml("<Search></Search>");

                XmlElement xmlroot = xmlsearchdoc.DocumentElement;
                XmlElement xmlelement;

                //CustomerID
                xmlelement = (XmlElement)xmlsearchdoc.CreateNode(XmlNodeType.Element, "CustomerID", null);
                xmlelement.InnerText = this.CustomerID.ToString();
                xmlroot.AppendChild(xmlelement);

                //LocationID
                xmlelement = (XmlElement)xmlsearchdoc.CreateNode(XmlNodeType.Element, "LocationID", null);
                xmlelement.InnerText = this.LocationID.ToString();
                xmlroot.AppendChild(xmlelement);

                //FilterBy
                xmlelement = (XmlElement)xmlsearchdoc.CreateNode(XmlNodeType.Element, "FilterBy", null);
                // The combo index is sent, not its value, so FilterBy depends on the row order
                // that PrePopulateCombo sets by sorting on CONST_VAL.
                xmlelement.InnerText = this.lcgCategory.ComboBoxSelectedIndex.ToString();
                xmlroot.AppendChild(xmlelement);

                string strSearch = this.ltgFor.TextBoxText.Trim();
                // Single quotes are doubled before sending; InnerText separately escapes any XML
                // special characters.
                strSearch = strSearch.Replace("'", "''");

                //FilterText
                xmlelement = (XmlElement)xmlsearchdoc.CreateNode(XmlNodeType.Element, "FilterText", null);
                xmlelement.InnerText = strSearch;
                xmlroot.AppendChild(xmlelement);

                string xmlser = xmlsearchdoc.OuterXml;
                // Empty combo text means the blank first row is selected. In that case no query
                // runs and the rows already bound to the grid are cleared instead.
                if (this.lcgCategory.NordabexCombo.Text.Length > 0)
                {
                    dtbNotes = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustUtils =>
                    {
                        return objCustUtils.ListCustomerNote(xmlser);
                    });
                    if (dtbNotes != null && dtbNotes.Rows.Count > 0)
                    {
                        btnPrint.Enabled = true;
                    }
                    else
                    {
                        btnPrint.Enabled = false;
                    }
                }
                else
                {
                    // Here dtbNotes is pointed at the grid's current table so that later steps
                    // work on what is shown.
                    dtbNotes = (DataTable)grdNotes.DataSource;
                    if (dtbNotes != null && dtbNotes.Rows.Count > 0)
                    {
                        dtbNotes.Clear();
                        btnPrint.Enabled = false;
                    }
                }

                // When opened from NewPaymentEx, the filter is forced to value 1 and the search
                // controls are locked.
                if (this.FormParent != null && this.FormParent.GetType() == (typeof(NORDABEX.UMS.Client.Forms.Payments.NewPaymentEx)))
                {
                    lcgCategory.ComboBoxSelectedValue = 1;
                    grpSearch.EnableControl(false);
                    btnSearch.Enabled = false;
                    if (dtbNotes != null)
                    {
                        // The row filter hides every row whose IsPaymentCenter is not 1. Print is
                        // enabled only if Select finds at least one matching row, even when other
                        // rows came back.
                        dtbNotes.DefaultView.RowFilter = "IsPaymentCenter = 1";

                        if (dtbNotes.Select("IsPaymentCenter = 1").Length > 0)
                        {
                            btnPrint.Enabled = true;
                        }
                        else
                        {
                            btnPrint.Enabled = false;
                        }
                    }
                }

                if (dtbNotes != null)
                {
                    // Renaming the table to "CustomerNote" lets the grid match the table style
                    // built in ApplyNotesGridStyle.
                    dtbNotes.TableName = "CustomerNote";
                    grdNotes.DataSource = dtbNotes;
                }

                // When AccessManager returns 7 or less for permission 42, both delete flags on the
                // grid are turned off after every load.
                if (AccessManager.GetPermission(42) <= 7)
                {
                    grdNotes.DeleteBtnEnable = false;
                    grdNotes.EnableDeleteBtn = false;
                }
            }
            catch (UMS.ExceptionManager.FacadeException objExcp)              //Catch the FacadeException specially
            {
                MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
            catch (Exception objExcp)
            {
                MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.SQLError), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
		}

		/// <summary>
		/// Method to pre-populate the filter combobox with the list of user note types.
		/// </summary>
		private void PrePopulateCombo(int companyId)
		{
			// The server returns a DataSet whose "CustomerNote" table holds the filter choices.
			dsCustCombo = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.ICustomerUtils, DataSet>(objCustUtils =>
			{
				return objCustUtils.PrePopulateCustomer(companyId);
			});

			// The table is copied so the blank row inserted below does not change the DataSet kept
			// in dsCustCombo.
			DataTable dtbFilter = dsCustCombo.Tables["CustomerNote"].Copy();
			DataRow dr = dtbFilter.NewRow();
			dr[0] = "";
			dr[1] = "";
			// The blank row at position 0 gives the combo an empty choice; FilterNote treats empty
			// combo text as "no filter" and disables searching.
			dtbFilter.Rows.InsertAt(dr, 0);
			// AcceptChanges marks the inserted row as Unchanged, so the copy has no pending edits.
			dtbFilter.AcceptChanges();

			lcgCategory.ComboBoxDisplayMember = "CONST_NAME";
			lcgCategory.ComboBoxValueMember = "CONST_VAL";

			dtbFilter.DefaultView.Sort = "CONST_VAL ASC";//sort default value
			// The combo binds to the sorted view, so combo indexes follow CONST_VAL order. The
			// next statement hooks the binding's PositionChanged event so that each new selection
			// runs FilterNote.
			lcgCategory.ComboBoxDataSource = dtbFilter.DefaultView;
			((CurrencyManager)lcgCategory.NordabexCombo.BindingContext[lcgCategory.ComboBoxDataSource]).PositionChanged += new EventHandler(cmgrNotes_PositionChanged);

			// Sets the initial enabled state for the selection the combo has right after binding.
			FilterNote();

		}

		/// <summary>
		/// Method to filter the notes, invokes the populate note grid method. 
		/// </summary>
		private void FilterNote()
		{			
			try
			{
				// The value "1" needs no search text, so the text box is cleared and locked. Other
				// non-blank choices unlock it, and the blank choice disables searching and clears
				// the results.
				if (this.lcgCategory.NordabexCombo.Text.ToString() != "")
				{
					if(this.lcgCategory.ComboBoxSelectedValue.ToString() == "1")
					{
						this.ltgFor.TextBoxText = "";
						this.ltgFor.TextBoxEnabled = false;
					}
					else
					{
						this.ltgFor.TextBoxEnabled = true;
					}
					this.btnSearch.Enabled = true;
				}
				else
				{
					this.ltgFor.TextBoxText = "";
					this.ltgFor.TextBoxEnabled = false;
					this.btnSearch.Enabled = false;

					if (dtbNotes != null)
					{
						dtbNotes.Clear();
						btnPrint.Enabled = false;
					}
				}

				// Only index 1 queries straight away through the search button; any other index
				// clears the current results and waits for the user to press Search.
				if(this.lcgCategory.ComboBoxSelectedIndex == 1)
				{
					btnSearch.PerformClick();
				}
				else
				{
					if (dtbNotes != null)
						dtbNotes.Clear();
				}
			}
			catch (UMS.ExceptionManager.FacadeException objExcp)              
			{
				MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}
			catch (Exception objExcp)
			{
				MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.SQLError), this.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Event handler when the user changes the filter combobox selected value.
		/// </summary>
		private void cmgrNotes_PositionChanged(object sender, EventArgs e)
		{
			// Runs on every change of the combo's binding position, including changes made from
			// code.
			FilterNote();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
            // Menu ID 38 selects the report document for this company through
            // Utilities.GetReportDocument.
            int intMenuId = 38;  // Notes

			try
			{
                // The report form is created once and reused for later prints from this screen.
                if (objReportBase == null)
                {
                    objReportBase = new NordabexReportBaseForm(true);
                }
                objReportBase.Text = this.Text;

                // The report gets a one-row "Company" table holding the current company ID as its
                // parameter set.
                DataSet dsParams = new DataSet();
                DataTable dtbCompany = new DataTable("Company");
                dtbCompany.Columns.Add("CompanyID", typeof(int));
                DataRow drCompany = dtbCompany.NewRow();
                drCompany[0] = NORDABEXInit.CompanyID;
                dtbCompany.Rows.Add(drCompany);
                dsParams.Tables.Add(dtbCompany);

                DataSet dsReport = new DataSet();
                // Payment center notes are fetched fresh for CustomerID and do not depend on the
                // grid's current rows.
                if (this.NoteType == Enumerations.NoteType.PaymentCenter)
                {
                    DataTable dtbPaymentNotes = RemoteObjects.Invoke<ICustomerUtils, DataTable>(objCustUtils =>
                    {
                        return objCustUtils.ListCustPaymentNotes(this.CustomerID);
                    });
                    dsReport.Tables.Add(dtbPaymentNotes.Copy());
                }
                else
                {
                    // Copy gives the report its own table, since a DataTable can belong to only
                    // one DataSet. The copy holds every row of dtbNotes, including rows hidden by
                    // a DefaultView row filter.
                    dsReport.Tables.Add(dtbNotes.Copy());
                }
                // Preview shows the report on screen using the notes table, the report document
                // and the company parameters.
                objReportBase.GenerateReport(ControlEnumerations.ReportAction.Preview, dsReport, Utilities.GetReportDocument(intMenuId, NORDABEXInit.CompanyID, 0), dsParams);
            }
            catch (UMS.ExceptionManager.FacadeException objExcp)
            {
                // Facade errors while printing are shown with a warning icon rather than the stop
                // icon used elsewhere.
                MessageBox.Show(this, objExcp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception objExcp)
            {
                MessageBox.Show(this, CustomMessage.Get(objExcp, Enumerations.ErrorType.SQLError), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }
		}

        protected override void OnRefreshControl(object sender)
        {
            // Refresh requests from the grid re-run the search click and then reload directly, so
            // the grid is reloaded even when the search button is disabled.
            if (sender == grdNotes)
            {
                btnSearch.PerformClick();
                PopulateNoteGrid();
            }
        }

        void SetupNotes_PermissionChanged(FormMode enmMode)
        {
            // In the read-only popup mode the delete button is switched off; other modes leave it
            // as PopulateNoteGrid's permission check set it.
            if (enmMode == NORDABEX.UMS.FWK.UI.FormMode.PopUpRead)
            {
                grdNotes.DeleteBtnEnable = false;
            }
        }

        private void grdNotes_SelectedRowChanged()
		{
		}
	}
}
