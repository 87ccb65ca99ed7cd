/*
 * A Windows Forms setup screen lists the current company's properties in a read-only grid, filters
 * them with a combo and a text box, and opens add, edit, delete and billing actions. PreLoadData
 * loads the filter choices from a remote call, builds the grid style over an empty table and
 * selects filter index 1, which drives the change handler that presses Search. btnSearch_Click
 * escapes the typed text, builds a Search XML string into strXMLSearch, and PopulateGrid sends it
 * to IPropertyUtils.ListProperty and rebinds the grid. Every dialog action ends with PopulateGrid,
 * which reuses the last stored search, and errors are shown in message boxes.
 */
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI.DataGrid;



namespace NORDABEX.UMS.Client.Forms.Property
{
    public class SetupProperty : NordabexBaseSetupForm
    {
		#region Components

        private System.ComponentModel.IContainer components;

        private NordabexDataGridTbg grdSetupProperty;

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpProperty;

        private NordabexLblTxtGrp ltgFor;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnBillingInfo;
		#endregion

		#region Variable

        Formatter objFormatter = new Formatter();

        /// <summary>
        /// The table bound to the grid. ApplyGridStyle swaps it for an empty table shaped by the
        /// style, PopulateGrid swaps it for server results, and a filter change clears its rows.
        /// </summary>
        System.Data.DataTable dtbPropertyCode = new System.Data.DataTable();

		string strActiveCompany = NORDABEXInit.Company;
		/// <summary>
		/// Stays empty until the first Search, so PopulateGrid skips the remote call until then.
		/// Later refreshes after add, edit, delete or billing rerun this same stored search.
		/// </summary>
		string strXMLSearch = string.Empty;

		string strFilter = string.Empty;

        /// <summary>
        /// Filter choices from the server, bound by their CONST_NAME and CONST_VAL columns.
        /// </summary>
        System.Data.DataTable dtbFilter = new System.Data.DataTable();
		#endregion

		#region Constructor

	    public SetupProperty()
		{
            InitializeComponent();
            // PreLoadData reuses this value as the activity that gates the billing button.
            FormID = 248;
            // Pressing Enter in the text box runs the search.
            AcceptButton = btnSearch;
            btnBillingInfo.Visible = true;
		}

		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grdSetupProperty = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpProperty = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnBillingInfo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(404, 337);
            this.btnClose.TabIndex = 150;
            // 
            // grdSetupProperty
            // 
            this.grdSetupProperty.AddBtnTag = "NordabexAddBtn";
            this.grdSetupProperty.AddBtnText = "";
            this.grdSetupProperty.AllowNavigation = true;
            this.grdSetupProperty.DataMember = "";
            this.grdSetupProperty.DataSource = null;
            this.grdSetupProperty.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupProperty.DeleteBtnText = "";
            this.grdSetupProperty.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupProperty.DeleteTitleID = 92;
            this.grdSetupProperty.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupProperty.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupProperty.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupProperty.EditBtnTag = "NordabexEditBtn";
            this.grdSetupProperty.EditBtnText = "";
            this.grdSetupProperty.EnableAddBtn = true;
            this.grdSetupProperty.EnableDeleteBtn = true;
            this.grdSetupProperty.EnableEditBtn = true;
            this.grdSetupProperty.EnableMultipleSelection = true;
            this.grdSetupProperty.FlatMode = false;
            this.grdSetupProperty.FormId = 0;
            this.grdSetupProperty.GridSize = new System.Drawing.Size(470, 240);
            this.grdSetupProperty.HeaderKey = null;
            this.grdSetupProperty.HeaderTextID = 0;
            this.grdSetupProperty.IsColumnResized = false;
            this.grdSetupProperty.Location = new System.Drawing.Point(10, 87);
            this.grdSetupProperty.MessageID = 132;
            this.grdSetupProperty.Name = "grdSetupProperty";
            this.grdSetupProperty.Position = -1;
            this.grdSetupProperty.PrimaryKey = "PropertyID";
            this.grdSetupProperty.ReadOnly = true;
            this.grdSetupProperty.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeaderSelect;
            this.grdSetupProperty.Size = new System.Drawing.Size(470, 273);
            this.grdSetupProperty.TabIndex = 20;
            this.grdSetupProperty.TableName = "Property";
            this.grdSetupProperty.Tag = "";
            this.grdSetupProperty.TriBtnLocation = new System.Drawing.Point(154, 250);
            this.grdSetupProperty.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdSetupProperty.WillNotifyStateChange = false;
            this.grdSetupProperty.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupProperty_DeleteClicked);
            this.grdSetupProperty.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupProperty_EditClicked);
            this.grdSetupProperty.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupProperty_AddClicked);
            // 
            // grpProperty
            // 
            this.grpProperty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProperty.Controls.Add(this.btnSearch);
            this.grpProperty.Controls.Add(this.ltgFor);
            this.grpProperty.Controls.Add(this.lcgFilter);
            this.grpProperty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpProperty.Location = new System.Drawing.Point(10, 10);
            this.grpProperty.Name = "grpProperty";
            this.grpProperty.Size = new System.Drawing.Size(470, 67);
            this.grpProperty.TabIndex = 1;
            this.grpProperty.TabStop = false;
            this.grpProperty.Tag = "grpSearchOption";
            this.grpProperty.Text = "Search";
            this.grpProperty.ViewEnabled = false;
            // 
            // btnSearch
            // 
            this.btnSearch.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Enabled = false;
            this.btnSearch.ForeColor = System.Drawing.Color.Yellow;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(344, 37);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 22);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ltgFor
            // 
            this.ltgFor.CurrencyDecimalDigits = 2;
            this.ltgFor.IsMandatory = false;
            this.ltgFor.IsRequired = false;
            this.ltgFor.LabelTabIndex = 0;
            this.ltgFor.LabelText = "For:";
            this.ltgFor.LabelWidth = 25;
            this.ltgFor.Location = new System.Drawing.Point(194, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Precision = ((byte)(15));
            this.ltgFor.Scale = ((byte)(5));
            this.ltgFor.Size = new System.Drawing.Size(140, 36);
            this.ltgFor.TabIndex = 11;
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
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.TextBoxText = "";
            this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFor.TextBoxWidth = 140;
            this.ltgFor.ViewEnabled = true;
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = false;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDescriptionMember = "";
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxItems.AddRange(new object[] {
            "All records (No Filter)",
            "Code                   ",
            "Name                   ",
            "Active                 "});
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxShowDescription = false;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 174;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(174, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = true;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFilter_CmbBoxSelectedIndexChanged);
            // 
            // btnBillingInfo
            // 
            this.btnBillingInfo.ActivityForm = NORDABEX.UMS.FWK.UI.UMSActivity.None;
            this.btnBillingInfo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBillingInfo.Enabled = false;
            this.btnBillingInfo.ForeColor = System.Drawing.Color.Yellow;
            this.btnBillingInfo.Image = null;
            this.btnBillingInfo.Location = new System.Drawing.Point(10, 337);
            this.btnBillingInfo.Name = "btnBillingInfo";
            this.btnBillingInfo.SelectNextWhenDisabled = true;
            this.btnBillingInfo.Size = new System.Drawing.Size(75, 23);
            this.btnBillingInfo.TabIndex = 151;
            this.btnBillingInfo.Text = "BillingInfo";
            this.btnBillingInfo.Click += new System.EventHandler(this.btnBillingInfo_Click);
            // 
            // SetupProperty
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(490, 371);
            this.Controls.Add(this.btnBillingInfo);
            this.Controls.Add(this.grpProperty);
            this.Controls.Add(this.grdSetupProperty);
            this.Name = "SetupProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Property";
            this.Controls.SetChildIndex(this.grdSetupProperty, 0);
            this.Controls.SetChildIndex(this.grpProperty, 0);
            this.Controls.SetChildIndex(this.btnBillingInfo, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpProperty.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// PropertyID gets width 0, so it stays in the bound data for the grid's PrimaryKey, edit,
		/// delete and billing without being seen. The data source is then replaced by an empty
		/// table built from the style, so any rows on screen are dropped.
		/// </summary>
		private void ApplyGridStyle()
		{
			System.Windows.Forms.DataGridTableStyle dtsList = new System.Windows.Forms.DataGridTableStyle();
			dtsList.MappingName = "Property";
			dtsList.RowHeadersVisible = false;

			System.Windows.Forms.DataGridColumnStyle colPropertyID = new DataGridIntegerColumn();
            colPropertyID.HeaderText = "";
			colPropertyID.MappingName = "PropertyID";
			colPropertyID.NullText = "";
			colPropertyID.Width = 0;

			dtsList.GridColumnStyles.Add(colPropertyID);
			
			System.Windows.Forms.DataGridColumnStyle colPropertyCode = new DataGridStringColumn();
            colPropertyCode.HeaderText = "";
			colPropertyCode.MappingName = "PropertyCode";
			colPropertyCode.NullText = "";
			colPropertyCode.Width = 75;
			dtsList.GridColumnStyles.Add(colPropertyCode);

			System.Windows.Forms.DataGridColumnStyle colPropertyName = new DataGridStringColumn();
            colPropertyName.HeaderText = "";
			colPropertyName.MappingName = "PropertyName";
			colPropertyName.NullText = "";
			colPropertyName.Width = 170;
			dtsList.GridColumnStyles.Add(colPropertyName);

			System.Windows.Forms.DataGridColumnStyle colContactName = new DataGridStringColumn();
            colContactName.HeaderText = "";
			colContactName.MappingName = "ContactName";
			colContactName.Width = 150;
			dtsList.GridColumnStyles.Add(colContactName);

			System.Windows.Forms.DataGridColumnStyle colIsActive = new DataGridCheckBoxColumn();
            colIsActive.HeaderText = "";
			colIsActive.MappingName = "IsActive";
			colIsActive.Width = 70;
			dtsList.GridColumnStyles.Add(colIsActive);			

			// The style is added only once. The grid's style collection does not accept a second
			// style with the same MappingName "Property".
			if (grdSetupProperty.TableStyles.Count <= 0)
				grdSetupProperty.TableStyles.Add(dtsList);


			dtbPropertyCode = grdSetupProperty.BuildDataSourceFromGridStyle(dtsList);
			dtbPropertyCode.TableName = "Property";

			grdSetupProperty.DataSource = dtbPropertyCode;

		}

		private void PopulateGrid()
		{	
			try
			{
				int intCompanyID = NORDABEXInit.CompanyID;
				if (strXMLSearch != "")
				{
                    dtbPropertyCode = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) => objPropertyUtils.ListProperty(strXMLSearch));
				}

				// The normal path binds the DefaultView of the fetched table. If no style exists
				// or the table is null, the style is rebuilt and the grid is left empty instead.
				if ((grdSetupProperty.TableStyles.Count > 0)&&(dtbPropertyCode != null))
				{
					dtbPropertyCode.TableName = "Property";
					grdSetupProperty.DataSource = dtbPropertyCode.DefaultView;
				}
				else
				{
					if (grdSetupProperty.TableStyles.Count > 0 )
						grdSetupProperty.TableStyles.Clear();
					ApplyGridStyle();
				}
                // Billing is offered only when the table holds rows, so a search returning 0 rows
                // disables it.
                btnBillingInfo.EnableControl(dtbPropertyCode.Rows.Count > 0);
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		#endregion

		/// <summary>
		/// Returns true when the filter choices and grid are ready and false when loading fails.
		/// For one specific facade error code the form also closes itself.
		/// </summary>
		public override bool PreLoadData()
        {
            // The billing button is tied to this form's activity and requires at least Add
            // permission.
            btnBillingInfo.ActivityForm = (UMSActivity)FormID;
            btnBillingInfo.MinPermission = AccessPermission.Add;

			int intCompanyID = NORDABEXInit.CompanyID;

            try
			{
                dtbFilter = RemoteObjects.Invoke((IPropertyUtils objPropertyUtils) =>
                                objPropertyUtils.ListPropertyFilter());

				// The blank row is requested before binding so it becomes the first entry in the
				// combo.
				lcgFilter.AddBlankRow = true;
				lcgFilter.Bind(dtbFilter, "CONST_NAME", "CONST_VAL");
				ApplyGridStyle();

                // Index 1 is the choice that searches with no filter. Selecting it fires
                // lcgFilter_CmbBoxSelectedIndexChanged, which clicks Search, so the full list
                // loads when the form opens.
                lcgFilter.ComboBoxSelectedIndex = 1;
				
				return true;
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				if (facadeEx.ErrorCode == 90017)
					this.Close();
				return false;
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(base.Owner,CustomMessage.Get(ex) ,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}
	
		#region Event Handler

		private void SetupProperty_Load(object sender, EventArgs e)
		{
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			string strSearchText = "";

			DataTable dtbSearch = null;

			strSearchText = this.ltgFor.TextBoxText.Trim();
			// The ampersand is replaced first. Otherwise the ampersands in the &lt; and &gt;
			// entities added below would be escaped again.
			strSearchText = strSearchText.Replace("&", "&amp;");
			strSearchText = strSearchText.Replace("<", "&lt;");
			strSearchText = strSearchText.Replace(">", "&gt;");
			// Apostrophes are doubled after the XML entities have been written.
			strSearchText = strSearchText.Replace("'","''");
			strSearchText = strSearchText.Replace("!","''");
			
			try
			{
				if (this.lcgFilter.ComboBoxText.Length > 0)
				{
					string strFilterBy = "";
					string strFilterTxt = "";

					// Example: with index 2 and text "A&B", FilterBy is "PropertyCode" and
					// FilterText is "A&amp;B". Index 1, and any index without a case, leaves both
					// empty, so the server receives no filter.
					switch(this.lcgFilter.ComboBoxSelectedIndex)
					{
						case 2:
							strFilterBy = "PropertyCode";
							strFilterTxt = strSearchText;
							break;
						case 3:
							strFilterBy = "PropertyName";
							strFilterTxt = strSearchText;
							break;
						case 1:
							break;
					}

					StringBuilder strXMLSb = new StringBuilder();
					strXMLSb.Append("<Search>");
	
					// For company 7 searching names for "Oak", the result is
					// <Search><CompanyId>7</CompanyId><FilterBy>PropertyName</FilterBy><FilterText>Oak</FilterText></Search>.
					strXMLSb.Append("<CompanyId>" + NORDABEXInit.CompanyID);
					strXMLSb.Append("</CompanyId>");

					strXMLSb.Append("<FilterBy>");
					strXMLSb.Append(strFilterBy.ToString());
					strXMLSb.Append("</FilterBy>");

					strXMLSb.Append("<FilterText>");
					strXMLSb.Append(strFilterTxt.ToString());
					strXMLSb.Append("</FilterText>");

					strXMLSb.Append("</Search>");
					// The XML is kept in the field so that PopulateGrid and later refreshes can
					// use it.
					strXMLSearch = strXMLSb.ToString();
					PopulateGrid();
				}
				else
					dtbSearch.Reset();
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Each filter change clears the typed text and the shown rows and disables billing before
		/// it sets which inputs are usable. Rows therefore appear only after a new search.
		/// </summary>
		private void lcgFilter_CmbBoxSelectedIndexChanged()
		{
			try
			{
				this.ltgFor.TextBoxText = "";
				this.dtbPropertyCode.Clear();
                btnBillingInfo.EnableControl(false);

				switch(this.lcgFilter.ComboBoxSelectedIndex)
				{
					case -1:
						this.ltgFor.TextBoxEnabled = false;
						this.btnSearch.Enabled = false;
						break;
					case 0:
						this.ltgFor.TextBoxEnabled = false;
						this.btnSearch.Enabled = false;
						break;
					case 1:
						this.ltgFor.TextBoxEnabled = false;
						this.btnSearch.Enabled = true;
						break;
					default:
						// Only this branch turns the whole text group back on, in addition to its
						// text box.
						this.ltgFor.Enabled = true;
						this.ltgFor.TextBoxEnabled = true;
						this.btnSearch.Enabled = true;
						break;
				}

				// Only the no-filter choice searches on its own. The code and name filters wait
				// for text and a click on Search.
				if (this.lcgFilter.ComboBoxSelectedValue != null && this.lcgFilter.ComboBoxSelectedIndex == 1)
					this.btnSearch.PerformClick();
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		#region grdSetupProperty EventHandler

		/// <summary>
		/// The dialog is disposed by the using block. The grid is refreshed after OpenAddDialog
		/// returns, whatever the user chose in the dialog.
		/// </summary>
		private void grdSetupProperty_AddClicked()
		{
			try
			{
				using(EditProperty dlgPropertyAdd = new EditProperty())
				{
					dlgPropertyAdd.StartPosition = FormStartPosition.CenterParent;
					base.OpenAddDialog(dlgPropertyAdd,grdSetupProperty);
					PopulateGrid();
				}
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Works the same way as adding. The base form is handed the grid so it can take the
		/// selected row into the dialog.
		/// </summary>
		private void grdSetupProperty_EditClicked()
		{
			try
			{
				using(EditProperty dlgPropertyEdit = new EditProperty())
				{
					dlgPropertyEdit.StartPosition = FormStartPosition.CenterParent;
					base.OpenEditDialog(dlgPropertyEdit,grdSetupProperty);
					PopulateGrid();
				}
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The grid builds the delete XML from its selection, which may span several rows because
		/// multiple selection is enabled. Failures here are reported with ErrorType.User.
		/// </summary>
		private void grdSetupProperty_DeleteClicked()
		{
			try
			{
				string PropertyXML = grdSetupProperty.GetDeleteXML();
				RemoteObjects.Invoke((IProperty objProperty) => objProperty.DeleteProperty(PropertyXML));
                
                PopulateGrid();
				
			}
			catch(FacadeException facadeEx)
			{
				MessageBox.Show(this,facadeEx.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.User),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
        #endregion

		#endregion

		#region Event Handler

		/// <summary>
		/// When the grid asks for a refresh, the search is rerun through the Search button. The XML
		/// is therefore rebuilt from the current filter and text rather than reused.
		/// </summary>
		protected override void OnRefreshControl(object sender)
		{
			if(sender == this.grdSetupProperty)
			{
				this.btnSearch.PerformClick();
			}
			base.OnRefreshControl (sender);
		}

		#endregion
	
		#region Methods

		private string GetSearchXML()
		{
			return "";
		}

		#endregion

		/// <summary>
		/// Only the first selected row is used. The cast requires PropertyID to come back as an
		/// int, and with no selection the method returns without opening the dialog.
		/// </summary>
		private void btnBillingInfo_Click(object sender, EventArgs e)
		{
            int PropertyID = 0;
            string strPropertyName = "";

            DataTable dtbSelectedRows = grdSetupProperty.EditRow();
			if (dtbSelectedRows.Rows.Count==0)
				return;
			PropertyID = (int)dtbSelectedRows.Rows[0]["PropertyID"];
			strPropertyName = dtbSelectedRows.Rows[0]["PropertyName"].ToString();

            using (PropertyBillInformation dialog = new PropertyBillInformation())
            {
                dialog.PropertyID = PropertyID;
                dialog.PropertyName = strPropertyName;
                // The grid is reloaded only when the billing dialog closes with OK.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    PopulateGrid();
                }
            }
		}
	}
}
