/*
 * A Windows Forms setup screen lists GL codes in a read-only grid and lets the user filter, add,
 * edit, clone and delete them. FormLoad fills the filter combo from the server, selects its first
 * real entry and loads the grid. PopulateGrid chooses a server query from the combo's value and
 * the "For" text, and keeps the result in dtbGLCOA, which the grid is bound to. Add, edit and
 * clone first ask the server for the company's accounting type: Advanced opens the edit window
 * with a view model, and any other type opens the EditGLCodeDetails dialog through the inherited
 * add, edit and clone helpers. Every dialog path reloads the grid after the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;

namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// btnClose, ttpCellInfo, OpenAddDialog, OpenEditDialog and OpenCloneDialog are not declared
    /// here and are used as inherited members of NordabexBaseSetupForm, whose load and refresh
    /// hooks this form overrides.
    /// </summary>
    public class SetupGLCode : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm
	{
		private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchOption;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        public ModelCollection<CustomFieldLink> CustomFieldLinks = new ModelCollection<CustomFieldLink>();

        private int intUSR_ID;
		/// <summary>
		/// Copied from NORDABEXInit in FormLoad and passed to every company-scoped query in
		/// PopulateGrid; the add, edit and clone paths use AccessManager.CompanyID instead.
		/// </summary>
		private int intCOMP_ID;
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupGLCode;
        private NORDABEX.UMS.FWK.UI.Button.ImageButton btnClone;
        /// <summary>
        /// Holds the last table that PopulateGrid loaded, and the grid is bound to its DefaultView.
        /// Clearing this table empties the grid without a server call, and a filter value with no
        /// matching case leaves the previous table bound.
        /// </summary>
        private DataTable dtbGLCOA;

		public SetupGLCode()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Pressing Enter clicks Search, but WinForms PerformClick does nothing while the
            // button is disabled, so Enter has no effect under the blank filter.
            this.AcceptButton = this.btnSearch;
		}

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnSearch = new NordabexButtonBase();
            this.grpSearchOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grdSetupGLCode = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.btnClone = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grpSearchOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(466, 341);
            this.btnClose.TabIndex = 50;
            this.ttpCellInfo.SetToolTip(this.btnClose, "close test");
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(446, 34);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.ParentElement = null;
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grpSearchOption
            // 
            this.grpSearchOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSearchOption.Controls.Add(this.ltgFor);
            this.grpSearchOption.Controls.Add(this.lcgFilter);
            this.grpSearchOption.Controls.Add(this.btnSearch);
            this.grpSearchOption.Location = new System.Drawing.Point(10, 10);
            this.grpSearchOption.Name = "grpSearchOption";
            this.grpSearchOption.Size = new System.Drawing.Size(531, 67);
            this.grpSearchOption.TabIndex = 1;
            this.grpSearchOption.TabStop = false;
            this.grpSearchOption.Tag = "grpSearchOption";
            this.grpSearchOption.Text = "Search";
            // 
            // ltgFor
            // 
            this.ltgFor.LabelText = "For:";
            this.ltgFor.Location = new System.Drawing.Point(219, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Size = new System.Drawing.Size(217, 36);
            this.ltgFor.TabIndex = 20;
            this.ltgFor.Tag = "ltgFor";
            this.ltgFor.TextBoxTabIndex = 1;
            this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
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
            this.lcgFilter.ComboBoxWidth = 199;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.SelectedValue = null;
            this.lcgFilter.Size = new System.Drawing.Size(199, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = true;
            this.lcgFilter.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgFilter_CmbBoxSelectionChangeCommitted);
            // 
            // grdSetupGLCode
            // 
            this.grdSetupGLCode.AddBtnTag = "NordabexAddBtn";
            this.grdSetupGLCode.AddBtnText = "";
            this.grdSetupGLCode.AllowNavigation = true;
            this.grdSetupGLCode.DataMember = "";
            this.grdSetupGLCode.DataSource = null;
            this.grdSetupGLCode.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupGLCode.DeleteBtnText = "";
            this.grdSetupGLCode.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdSetupGLCode.DeleteTitleID = 78;
            this.grdSetupGLCode.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupGLCode.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupGLCode.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupGLCode.EditBtnTag = "NordabexEditBtn";
            this.grdSetupGLCode.EditBtnText = "";
            this.grdSetupGLCode.EnableAddBtn = true;
            this.grdSetupGLCode.EnableDeleteBtn = true;
            this.grdSetupGLCode.EnableEditBtn = true;
            this.grdSetupGLCode.EnableMultipleSelection = true;
            this.grdSetupGLCode.FlatMode = false;
            this.grdSetupGLCode.FormId = 0;
            this.grdSetupGLCode.GridSize = new System.Drawing.Size(531, 239);
            this.grdSetupGLCode.HeaderKey = null;
            this.grdSetupGLCode.HeaderTextID = 0;
            this.grdSetupGLCode.IsColumnResized = false;
            this.grdSetupGLCode.Location = new System.Drawing.Point(10, 87);
            this.grdSetupGLCode.MessageID = 132;
            this.grdSetupGLCode.Name = "grdSetupGLCode";
            this.grdSetupGLCode.ParentElement = null;
            this.grdSetupGLCode.Position = -1;
            this.grdSetupGLCode.PrimaryKey = "GLCodeID";
            this.grdSetupGLCode.ReadOnly = true;
            this.grdSetupGLCode.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Full;
            this.grdSetupGLCode.Size = new System.Drawing.Size(531, 277);
            this.grdSetupGLCode.TabIndex = 40;
            this.grdSetupGLCode.TableName = "GLCode";
            this.grdSetupGLCode.TriBtnLocation = new System.Drawing.Point(215, 254);
            this.grdSetupGLCode.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Centered;
            this.grdSetupGLCode.WillNotifyStateChange = false;
            this.grdSetupGLCode.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupGLCode_AddClick);
            this.grdSetupGLCode.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupGLCode_EditClick);
            this.grdSetupGLCode.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupGLCode_DeleteClick);
            this.grdSetupGLCode.SelectedRowChanged += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdSetupGLCode_SelectedRowChanged);
            // 
            // btnClone
            // 
            this.btnClone.BackColor = System.Drawing.Color.Transparent;
            this.btnClone.FlatAppearance.BorderSize = 0;
            this.btnClone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClone.Image = global::NORDABEX.UMS.Client.Properties.Resources.sphere_add_24;
            this.btnClone.Location = new System.Drawing.Point(326, 340);
            this.btnClone.Name = "btnCloneGLCode";
            this.btnClone.ParentElement = null;
            this.btnClone.Size = new System.Drawing.Size(24, 24);
            this.btnClone.TabIndex = 51;
            this.btnClone.UseVisualStyleBackColor = false;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // SetupGLCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(551, 371);
            this.Controls.Add(this.btnClone);
            this.Controls.Add(this.grpSearchOption);
            this.Controls.Add(this.grdSetupGLCode);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Name = "SetupGLCode";
            this.Text = "Setup GL Code";
            this.Controls.SetChildIndex(this.grdSetupGLCode, 0);
            this.Controls.SetChildIndex(this.grpSearchOption, 0);
            this.Controls.SetChildIndex(this.btnClone, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpSearchOption.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Events"
        /// <summary>
        /// Enables Clone only while at least one row is selected, because GetSelectedRowAsModel
        /// reads Rows[0] and would throw on an empty selection.
        /// </summary>
        private void grdSetupGLCode_SelectedRowChanged()
        {
            DataTable dtbChk = grdSetupGLCode.GetSelectedRows();            
            if (dtbChk != null && dtbChk.Rows.Count > 0)
            {
                btnClone.Enabled = true;
            }
            else
            {
                btnClone.Enabled = false;
            }            
        }
	
		/// <summary>
		/// No data is prepared before load; the override only returns true.
		/// </summary>
		public override bool PreLoadData()
		{
			return true;
        }

		/// <summary>
		/// The order matters: the table styles are added before any data is bound, the company ID
		/// is read before PopulateGrid uses it, and the combo is filled before an index is chosen.
		/// </summary>
		public override void FormLoad()
		{
            try
            {
                ApplyGridStyles();
                intUSR_ID = NORDABEXInit.UserIDNo;
                intCOMP_ID = NORDABEXInit.CompanyID;
                PopulateFilterCombo();
                // Index 0 is the blank row (value -1) inserted by PopulateFilterCombo, so index 1
                // is the first entry from the server list, and PopulateGrid then queries with that
                // entry's value.
                lcgFilter.ComboBoxSelectedIndex = 1;
                PopulateGrid();
                // Leaves Search and the For box in the same state the combo handler sets for the
                // blank filter.
                btnSearch.Enabled = false;
                ltgFor.TextBoxText = "";
                ltgFor.TextBoxEnabled = false;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            PopulateGrid();
        }

        private void grdSetupGLCode_EditClick()
		{
			
			try
			{
                // The accounting type is fetched again on each click rather than cached, so a
                // change on the server takes effect on the next click.
                AccountingType accountingType = RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));

                if (accountingType == AccountingType.Advanced)
                {
                    // Loads the full record from the server by the first selected row's GLCodeID,
                    // then converts it for the window.
                    AdvancedAccountingGLCodeViewModel ViewModel = GetSelectedRowAsModel().ToViewModel();
                    ShowAdvancedAccountingEditGLCodeWindow(ViewModel);
                }
                else
                {
                    OpenBasicAccountingEditGLCodeDetailsWindow();
                }
            }
			catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        private void grdSetupGLCode_AddClick()
		{			
			try
			{
                AccountingType accountingType = RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));

                if (accountingType == AccountingType.Advanced)
                {
                    // A new code starts with Income as its default type; the edit window reloads
                    // the grid once it closes.
                    AdvancedAccountingGLCodeViewModel ViewModel = new AdvancedAccountingGLCodeViewModel();
                    ViewModel.GLCodeType = GLCodeTypeType.Income;
                    ShowAdvancedAccountingEditGLCodeWindow(ViewModel);
                }
                else
                {
                    OpenBasicAccountingAddGLCodeDetailsWindow();
                }
               
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

		/// <summary>
		/// Only the first selected row is deleted, even though the grid allows multiple selection.
		/// Its ID is taken from a fresh server fetch, and it is removed through the
		/// advanced-accounting call whatever the accounting type.
		/// </summary>
		private void grdSetupGLCode_DeleteClick()
		{		
			try
			{               
                AdvancedAccountingGLCode SelectedGLCode = GetSelectedRowAsModel();

                RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.DestroyAdvancedAccountingGLCode(SelectedGLCode.GLCodeID));

                PopulateGrid();
            }
			catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmInsert), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        private void btnClone_Click(object sender, EventArgs e)
        {
            try
            {
                AccountingType accountingType = RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));

                if (accountingType == AccountingType.Advanced)
                {
                    AdvancedAccountingGLCodeViewModel ViewModel = GetSelectedRowAsModel().ToViewModel();

                    // Sets the copy's ID to -1, and the IDs of each nested scenario and entry rule
                    // as well, so that none of them still carries the source record's IDs when the
                    // window opens.
                    ViewModel.GLCodeID = -1;
                    foreach (GLCodeScenarioViewModel GLCodeScenario in ViewModel.GLCodeScenarios)
                    {
                        GLCodeScenario.GLCodeScenarioID = -1;
                        foreach (GLEntryRuleViewModel GLEntryRule in GLCodeScenario.GLEntryRules)
                        {
                            GLEntryRule.GLEntryRuleID = -1;
                        }
                    }
                    ShowAdvancedAccountingEditGLCodeWindow(ViewModel);
                }
                else
                {
                    OpenBasicAccountingCloneGLCodeDetailsWindow();
                    // OpenBasicAccountingCloneGLCodeDetailsWindow has already reloaded the grid
                    // once before this call.
                    PopulateGrid();
                }

        
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region "Procedures"

        /// <summary>
        /// The MappingName "GLCode" must match the table name that PopulateGrid assigns. The
        /// DataGrid matches a table style by the list name of the bound DataView, so a different
        /// name would leave these columns unstyled.
        /// </summary>
        private void ApplyGridStyles()
		{
			DataGridTableStyle TableStyle = new DataGridTableStyle(); 

			TableStyle.MappingName = "GLCode";
			TableStyle.RowHeadersVisible = false;
			TableStyle.RowHeaderWidth = 0;
			
			//Hidden Columns
			DataGridColumnStyle ColumnId = new DataGridIntegerColumn(); 
			ColumnId.HeaderText = "";
			ColumnId.MappingName = "GLCodeID";
			ColumnId.NullText = "";
			ColumnId.Width = 0;
			TableStyle.GridColumnStyles.Add(ColumnId); 

			DataGridColumnStyle ColumnAltered = new DataGridDateTimeColumn(); 
			ColumnAltered.HeaderText = "";
			ColumnAltered.MappingName = "DateAltered";
			ColumnAltered.NullText = "";
			ColumnAltered.Width = 0;
			TableStyle.GridColumnStyles.Add(ColumnAltered); 
			
			//Regular Columns
			DataGridColumnStyle ColumnRateCode = new DataGridStringColumn(); 
			ColumnRateCode.HeaderText = "";
			ColumnRateCode.MappingName = "GLCode";
			ColumnRateCode.NullText = "";
			ColumnRateCode.Width = 105;
			TableStyle.GridColumnStyles.Add(ColumnRateCode); 

            DataGridColumnStyle ColumnGLCodeType = new DataGridStringColumn();  
            ColumnGLCodeType.HeaderText = "";
            ColumnGLCodeType.MappingName = "GLCodeType";
            ColumnGLCodeType.NullText = "";
            ColumnGLCodeType.Width = 110;
            TableStyle.GridColumnStyles.Add(ColumnGLCodeType); 

			DataGridColumnStyle ColumnRateDesc = new DataGridStringColumn();
			ColumnRateDesc.HeaderText = "";
			ColumnRateDesc.MappingName = "GLCodeDesc";
			ColumnRateDesc.NullText = "";
			ColumnRateDesc.Width = 240;
			TableStyle.GridColumnStyles.Add(ColumnRateDesc);

			DataGridColumnStyle ColumnActive = new DataGridCheckBoxColumn();
			ColumnActive.HeaderText = "";
			ColumnActive.MappingName = "IsActive";
			// A null IsActive value is shown with the text "0".
			ColumnActive.NullText = "0";
			ColumnActive.Width = 72;
			ColumnActive.Alignment = HorizontalAlignment.Center;
			TableStyle.GridColumnStyles.Add(ColumnActive);
				
			grdSetupGLCode.TableStyles.Add(TableStyle); 
		}

		/// <summary>
		/// The server list is read positionally: column 0 is the display name (CONST_NAME) and
		/// column 1 is the value (CONST_VAL). A blank row with value -1 is put first, and that
		/// value is the "-1" case in PopulateGrid and in the combo handler. If the list is empty,
		/// the combo is left unbound.
		/// </summary>
		private void PopulateFilterCombo()
		{			
			try
			{ 
				DataTable dtbFilter = null ;
				dtbFilter = RemoteObjects.Invoke<ICodeLibraryUtils, DataTable>(objCodeLibUtils => objCodeLibUtils.ListGLCodeFilter());
				
				if(dtbFilter.Rows.Count > 0)
				{
					DataRow InsertBlankRow = dtbFilter.NewRow();
					InsertBlankRow[0] = "";
					InsertBlankRow[1] = -1;
					dtbFilter.Rows.InsertAt(InsertBlankRow, 0);
					// Accepts the inserted row so it is not left in the Added state within the
					// bound table.
					dtbFilter.AcceptChanges();

					this.lcgFilter.ComboBoxDataSource = dtbFilter.DefaultView;
					this.lcgFilter.ComboBoxDisplayMember = "CONST_NAME";
					this.lcgFilter.ComboBoxValueMember = "CONST_VAL";
				}				
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		private void PopulateGrid()
		{			
			try
			{
				// The value is compared as a string. For example, "2" with the For text "abc"
				// calls ListGLCodes3(intCOMP_ID, "GLCodeType", "abc"). A null value throws here,
				// and the general handler below shows the error.
				switch(lcgFilter.ComboBoxSelectedValue.ToString())
				{
					case "-1":
						// The blank filter passes 0 rather than the company ID.
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes(0));
						break;
					case "0":
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes(intCOMP_ID));
                        break;
					case "1":
						// The For text is passed as typed, including an empty string.
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes3(intCOMP_ID, "GLCode", ltgFor.TextBoxText));
						break;
					case "2":
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes3(intCOMP_ID, "GLCodeType", ltgFor.TextBoxText));
						break;
					case "3":
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes3(intCOMP_ID, "GLCodeDesc", ltgFor.TextBoxText));
						break;
					case "4":
						// The active-only filter sends a condition string instead of using the For
						// text.
						dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLCodes2(intCOMP_ID, "IsActive = 1"));
						break;
                    default:
						break;
				}

				if (dtbGLCOA != null)
				{
					// Renamed so that the table style added in ApplyGridStyles matches this table.
					dtbGLCOA.TableName = "GLCode";
					grdSetupGLCode.DataSource = dtbGLCOA.DefaultView;
					grdSetupGLCode.Refresh();
				}
			}
			catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        AdvancedAccountingGLCode GetSelectedRowAsModel()
        {
            // Requires a non-empty selection, because Rows[0] throws otherwise and the caller's
            // handler shows the error. The cast needs GLCodeID to be a non-null int.
            DataRow dtrRow = grdSetupGLCode.GetSelectedRows().Rows[0];

            int SelectedGLCodeID = (int)dtrRow["GLCodeID"];

            return RemoteObjects.Invoke<ICodeLibrary, AdvancedAccountingGLCode>(objCodeLib => objCodeLib.GetAdvancedAccountingGLCode(SelectedGLCodeID));

        }

        /// <summary>
        /// Shows the window modally and disposes it afterwards. The view model is passed to the
        /// constructor and also assigned to GLCode. The grid is reloaded after the window closes,
        /// whether or not anything was saved.
        /// </summary>
        void ShowAdvancedAccountingEditGLCodeWindow(AdvancedAccountingGLCodeViewModel ViewModel)
        {

            using (EditAdvancedAccountingGLCodeWindow EditGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
            {
                EditGLCodeWindow.OwnerForm = this;

                EditAdvancedAccountingGLCodeViewModel VM = new EditAdvancedAccountingGLCodeViewModel(ViewModel);

                 VM.GLCode = ViewModel;

                EditGLCodeWindow.DataContext = VM;
                EditGLCodeWindow.ShowDialog();
            }

            PopulateGrid();
        }

        void OpenBasicAccountingEditGLCodeDetailsWindow()
        {
            
            using (EditGLCodeDetails oEditGLCodeDetails = new EditGLCodeDetails())
            {
                oEditGLCodeDetails.StartPosition = FormStartPosition.CenterParent;

                // EditRow returns the selected row as a table. If nothing is selected, GLCodeID
                // keeps its default and the edit dialog still opens.
                DataTable dtbRow = grdSetupGLCode.EditRow();
                if (dtbRow != null && dtbRow.Rows.Count > 0)
                {
                    oEditGLCodeDetails.GLCodeID = (int)dtbRow.Rows[0]["GLCodeID"];
                }
                OpenEditDialog(oEditGLCodeDetails, grdSetupGLCode);
                //Refresh Grid
                PopulateGrid();
            }
        }

        void OpenBasicAccountingAddGLCodeDetailsWindow()
        {

            using (EditGLCodeDetails oEditGLCodeDetails = new EditGLCodeDetails())
            {
                oEditGLCodeDetails.StartPosition = FormStartPosition.CenterParent;

                // The inherited helper shows the dialog for the grid; the grid is reloaded only
                // after the dialog returns.
                OpenAddDialog(oEditGLCodeDetails, grdSetupGLCode);
                //Refresh Grid
                PopulateGrid();
            }
        }

        void OpenBasicAccountingCloneGLCodeDetailsWindow()
        {
            using (EditGLCodeDetails oEditGLCodeDetails = new EditGLCodeDetails())
            {
                oEditGLCodeDetails.StartPosition = FormStartPosition.CenterParent;

                // The clone dialog is seeded from the selected row in the same way as the edit
                // path, with the same default when nothing is selected.
                DataTable dtbInfo = grdSetupGLCode.EditRow();
                if (dtbInfo != null && dtbInfo.Rows.Count > 0)
                {
                    oEditGLCodeDetails.GLCodeID = (int)dtbInfo.Rows[0]["GLCodeID"];
                }                           
                OpenCloneDialog(oEditGLCodeDetails, grdSetupGLCode);
                //Refresh Grid
                PopulateGrid();
            }
        }

        /// <summary>
        /// The filter value sets the screen state. For -1: Search is disabled, the For box is
        /// cleared and disabled, and all codes reload at once. For 0: Search is enabled and
        /// clicked, so the company's codes load. For 4: Search is enabled, the For box is disabled
        /// and the grid empties until Search. For 1 to 3: both are enabled and the grid empties
        /// until Search.
        /// </summary>
        private void lcgFilter_CmbBoxSelectionChangeCommitted()
        {
            try
            {
                if ((lcgFilter.ComboBoxSelectedValue.ToString() == "-1"))
                {
                    this.btnSearch.Enabled = false;
                    this.PopulateGrid();
                }
                else
                {
                    // This must run before the PerformClick below, because clicking a disabled
                    // button raises no click.
                    this.btnSearch.Enabled = true;
                }
                if ((lcgFilter.ComboBoxSelectedValue.ToString() == "-1") || (lcgFilter.ComboBoxSelectedValue.ToString() == "0") || (lcgFilter.ComboBoxSelectedValue.ToString() == "4"))
                {
                    ltgFor.TextBoxText = "";
                    ltgFor.TextBoxEnabled = false;
                }
                else
                {
                    ltgFor.TextBoxEnabled = true;
                }

                if ((lcgFilter.ComboBoxSelectedValue.ToString() == "0"))
                {
                    btnSearch.PerformClick();
                }
                else if (lcgFilter.ComboBoxSelectedValue.ToString() != "-1")
                {
                    if (dtbGLCOA != null && dtbGLCOA.Rows.Count > 0)
                    {
                        // Empties the bound table so the old results are not shown under the new
                        // filter; the user must press Search to load matching rows.
                        dtbGLCOA.Clear();
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.FrmFormLoad), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// When the base form signals that the grid should refresh, this reruns the current search.
        /// Under the blank filter, Search is disabled, so no reload happens.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupGLCode)
            {
                this.btnSearch.PerformClick();
            }
        }
	}
}
