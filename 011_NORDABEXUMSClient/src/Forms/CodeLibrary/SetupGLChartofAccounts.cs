/*
 * Lets a user browse and maintain GL accounts in a read-only grid, filtered by a combo box choice
 * and an optional search text. PreLoadData reads the company ID, fills the filter combo from the
 * server, selects an entry, loads the grid and then styles it. The combo's selected value decides
 * which remote listing call PopulateGrid makes, and the selection handler enables or disables the
 * Search button and the search text box to match. Add and edit go through a child dialog, delete
 * goes through a remote call, and each then calls PopulateGrid to reload the grid.
 */
#region NameSpaces
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
#endregion


namespace NORDABEX.UMS.Client.Forms.CodeLibrary
{
    /// <summary>
    /// Setup form built on NordabexBaseSetupForm; InitializeComponent wires the grid's Add, Edit
    /// and Delete buttons, the filter combo and the Search button to the handlers below.
    /// </summary>
    public class SetupGLChartofAccounts : NordabexBaseSetupForm
    {
        #region Control Declarations
        private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg grdSetupGLCOA;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSearchOption;
        /// <summary>
        /// The filter combo's selected value, not its position, is what PopulateGrid and the
        /// selection handler switch on; ltgFor's text is only sent to the server when that value is
        /// 1 or 2.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgFor;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        #endregion

        #region Class Private Variables
        /// <summary>
        /// Designer editor private
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DataTable for the GL Chart of Accounts retrieval
        /// </summary>
        DataTable dtbGLCOA;
        /// <summary>
        /// Designates the company ID of the company logs in
        /// </summary>
        int intcompanyID;
        /// <summary>
        /// Assigned ID of the user who logs in
        /// </summary>
        int intuserID;
        #endregion

        #region Constructor and Initialization
        public SetupGLChartofAccounts()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Search is the accept button, so pressing Enter in the search text runs the same
            // query as clicking it.
            AcceptButton = btnSearch;
        }


        /// <summary>
        /// Resources disposing
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are disposed only on explicit disposal; the base class is disposed
            // in both cases.
            if( disposing )
            {
                if (components != null) 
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
            this.grdSetupGLCOA = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpSearchOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpSearchOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(435, 341);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 50;
            // 
            // grdSetupGLCOA
            // 
            this.grdSetupGLCOA.AddBtnTag = "NordabexAddBtn";
            this.grdSetupGLCOA.AddBtnText = "Add...";
            this.grdSetupGLCOA.DataMember = "";
            this.grdSetupGLCOA.DataSource = null;
            this.grdSetupGLCOA.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupGLCOA.DeleteBtnText = "Delete";
            this.grdSetupGLCOA.DeleteTitleID = 43;
            this.grdSetupGLCOA.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupGLCOA.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupGLCOA.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupGLCOA.EditBtnTag = "NordabexEditBtn";
            this.grdSetupGLCOA.EditBtnText = "Edit...";
            this.grdSetupGLCOA.EnableAddBtn = true;
            this.grdSetupGLCOA.EnableDeleteBtn = true;
            this.grdSetupGLCOA.EnableEditBtn = true;
            this.grdSetupGLCOA.FlatMode = false;
            this.grdSetupGLCOA.FormId = 0;
            this.grdSetupGLCOA.GridSize = new System.Drawing.Size(500, 245);
            this.grdSetupGLCOA.HeaderTextID = 0;
            this.grdSetupGLCOA.Location = new System.Drawing.Point(10, 87);
            this.grdSetupGLCOA.MessageID = 132;
            this.grdSetupGLCOA.Name = "grdSetupGLCOA";
            this.grdSetupGLCOA.Position = -1;
            this.grdSetupGLCOA.PrimaryKey = "GLAccountID";
            this.grdSetupGLCOA.ReadOnly = true;
            this.grdSetupGLCOA.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.None;
            this.grdSetupGLCOA.Size = new System.Drawing.Size(500, 277);
            this.grdSetupGLCOA.TabIndex = 40;
            this.grdSetupGLCOA.TableName = "GLAccount";
            this.grdSetupGLCOA.TriBtnLocation = new System.Drawing.Point(185, 254);
            this.grdSetupGLCOA.WillNotifyStateChange = false;
            this.grdSetupGLCOA.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupGLCOA_EditClick);
            this.grdSetupGLCOA.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupGLCOA_AddClick);
            this.grdSetupGLCOA.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupGLCOA_DeleteClick);
            // 
            // grpSearchOption
            // 
            this.grpSearchOption.Controls.Add(this.lcgFilter);
            this.grpSearchOption.Controls.Add(this.ltgFor);
            this.grpSearchOption.Controls.Add(this.btnSearch);
            this.grpSearchOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSearchOption.Location = new System.Drawing.Point(10, 10);
            this.grpSearchOption.Name = "grpSearchOption";
            this.grpSearchOption.Size = new System.Drawing.Size(500, 67);
            this.grpSearchOption.TabIndex = 1;
            this.grpSearchOption.TabStop = false;
            this.grpSearchOption.Tag = "grpSearchOption";
            this.grpSearchOption.Text = "Search";
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = false;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDisplayMember = "";
            // 
            // lcgFilter.ComboBoxItems
            // 
            this.lcgFilter.ComboBoxItems.AddRange(new object[] {
            "All Records (No Filter)",
            "GL Account",
            "Description",
            "Active"});
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 1;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 180;
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(180, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            this.lcgFilter.ComboBoxSelectionChangeCommitted += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectionChangeCommittedHandler(this.lcgFilter_ComboBoxSelectionChangeCommitted);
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
            this.ltgFor.Location = new System.Drawing.Point(200, 20);
            this.ltgFor.Name = "ltgFor";
            this.ltgFor.Size = new System.Drawing.Size(205, 36);
            this.ltgFor.TabIndex = 20;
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
            this.ltgFor.TextBoxWidth = 205;
            this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgFor.ViewEnabled = false;
            // 
            // btnSearch
            // 
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(415, 33);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // SetupGLChartofAccounts
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 371);
            this.Controls.Add(this.grpSearchOption);
            this.Controls.Add(this.grdSetupGLCOA);
            this.Name = "SetupGLChartofAccounts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup GL Chart of Accounts";
            this.Controls.SetChildIndex(this.grdSetupGLCOA, 0);
            this.Controls.SetChildIndex(this.grpSearchOption, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpSearchOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Event Methods
        /// <summary>
        /// Loads the form's data and returns false after showing any error that escapes. The order
        /// matters: the combo must be bound before an index is chosen, PopulateGrid needs a
        /// selected value, and styles are applied after the first load.
        /// </summary>
        public override bool PreLoadData()
        {
            //Retrieve the company ID and user ID
            this.intcompanyID = NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID;
            // The company ID must be set before PopulateGrid runs, since every listing except the
            // -1 case sends it to the server.
            this.intuserID = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;

            // Index 1 is the first entry returned by the server, because PopulateFilterCombo puts
            // the blank -1 row at index 0. PopulateFilterCombo and PopulateGrid catch and show
            // their own errors, so failures in them do not reach these handlers and the method
            // still returns true.
            try
            {
                //Populate the filter combo box
                PopulateFilterCombo();

                //Select Records based on option
                this.lcgFilter.ComboBoxSelectedIndex = 1;

                //Populate the grid
                PopulateGrid();

                //Apply Grid Styles
                ApplyGridStyles();

                //Enable the Search button
                btnSearch.Enabled = true;

                //Disable the "For" textbox
                ltgFor.TextBoxEnabled = false;

                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this.Owner, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// Search button
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Reruns PopulateGrid with the current filter value and search text; also reached by
            // Enter through AcceptButton and by the selection handler's PerformClick.
            PopulateGrid();
        }


        /// <summary>
        /// Delegates the Add request to the child form.
        /// </summary>
        private void grdSetupGLCOA_AddClick()
        {
            try
            {
                // The using block disposes the dialog after it closes and the grid is reloaded.
                // The reload runs whatever the dialog's result, so a cancelled add still makes one
                // server call.
                using (EditGLAccount frmEdit = new EditGLAccount())
                {
                    //open add dialog box and refresh the grid once
                    // a new record is added
                    OpenAddDialog(frmEdit, grdSetupGLCOA);

                    //Repopulate the grid
                    PopulateGrid();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Delegates the the Update request to the child form.
        /// </summary>
        private void grdSetupGLCOA_EditClick()
        {
            try
            {
                // Same pattern as add: the dialog is disposed after use and the grid is reloaded
                // even if nothing was saved.
                using (EditGLAccount frmEdit = new EditGLAccount())
                {
                    //Open Edit dialog box and refresh the grid once
                    // changes are made to the selected record
                    OpenEditDialog(frmEdit, grdSetupGLCOA);

                    //Repopulate the grid
                    PopulateGrid();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Deletes the selected records from the grid.  Deletion is based on the primary key.
        /// </summary>
        private void grdSetupGLCOA_DeleteClick()
        {
            // The delete request is whatever GetDeleteXML returns for the grid; the reload only
            // runs if the remote call did not throw. General errors here are reported with the
            // Database error type, unlike the other handlers.
            try
            {
                //Delete the selected record(s) based on the primary key field (GLAccountID)
                RemoteObjects.Invoke<ICodeLibrary>(objCodeLib => objCodeLib.DeleteGLAccount(grdSetupGLCOA.GetDeleteXML()));
                //Populate the grid with changes
                PopulateGrid();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Database), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Changes the search results based on the user defined option in the Filter combo box
        /// </summary>
        private void lcgFilter_ComboBoxSelectionChangeCommitted()
        {
            // Traced by value: -1 turns Search off, reloads the grid and then, being non-zero,
            // clears its rows below; 0 turns Search on, empties and locks For, then clicks Search;
            // 1 or 2 turn Search on, unlock For and clear the rows; 3 turns Search on, locks For
            // and clears the rows.
            try
            {
                //Disable the search button if the "Select Filter" option is selected
                if (this.lcgFilter.ComboBoxSelectedValue.ToString() == "-1")
                {
                    this.btnSearch.Enabled = false;
                    this.PopulateGrid();
                }
                else
                {
                    this.btnSearch.Enabled = true;
                }


                //Change the "For" textbox to empty if the "Select Filter" option or "All Records (No Filter)" or
                // "Active" option is selected, and disable the "For" textbox accordingly
                if (this.lcgFilter.ComboBoxSelectedValue.ToString() == "-1" || this.lcgFilter.ComboBoxSelectedValue.ToString() == "0" ||
                    this.lcgFilter.ComboBoxSelectedValue.ToString() == "3")
                {
                    // PopulateGrid sends no search text for these values, so the text is emptied
                    // and the box locked.
                    this.ltgFor.TextBoxText = "";
                    this.ltgFor.TextBoxEnabled = false;
                }
                else
                {
                    //Enable the "For" textbox if any other filter option is selected
                    this.ltgFor.TextBoxEnabled = true;
                }

                if (lcgFilter.ComboBoxSelectedValue.ToString() == "0")
                {
                    // Search was enabled above for this value, so PerformClick raises Click and
                    // the company's full list loads at once.
                    btnSearch.PerformClick();
                }
                else
                {
                    //Clear the datatable for GL Chart of Accounts
                    if (dtbGLCOA != null && dtbGLCOA.Rows.Count > 0)
                    {
                        // The grid is bound to this table's DefaultView, so clearing the rows
                        // empties the grid and results from the previous filter are not shown
                        // under the new one until Search is pressed.
                        dtbGLCOA.Clear();
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Form Methods
        /// <summary>
        /// Sets the color, width, and headers for each column of the data-grid
        /// </summary>
        private void ApplyGridStyles()
        {
            // The mapping name must equal the TableName PopulateGrid gives the table, or the
            // DataGrid will not use this style.
            DataGridTableStyle GridStyle = new DataGridTableStyle();
            GridStyle.MappingName = "GLAccount";
            //Assign Row header to false
            GridStyle.RowHeadersVisible = false;

            #region Grid Columns Style
            //Hidden Column: Primary Key
            DataGridColumnStyle IDColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            IDColumn.HeaderText = "";
            IDColumn.MappingName = "GLAccountID";
            IDColumn.NullText = "";
            // Width 0 hides the key column while keeping it in the style; the grid's PrimaryKey
            // setting names this same column.
            IDColumn.Width = 0;
            GridStyle.GridColumnStyles.Add(IDColumn);

            //Hidden Column: Date Altered
            DataGridColumnStyle DateColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            DateColumn.HeaderText = "";
            DateColumn.MappingName = "DateAltered";
            DateColumn.NullText = "";
            // Hidden like the ID column: present in the style but zero pixels wide.
            DateColumn.Width = 0;
            GridStyle.GridColumnStyles.Add(DateColumn);

            //Visible Column: GL Account
            DataGridColumnStyle GLAccountVisible = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            GLAccountVisible.HeaderText = "";
            GLAccountVisible.MappingName = "GLAccountNo";
            GLAccountVisible.NullText = "";
            GLAccountVisible.Width = 140;
            GridStyle.GridColumnStyles.Add(GLAccountVisible);

            //Visible Column: Description
            DataGridColumnStyle GLAccountHidden = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            GLAccountHidden.HeaderText = "";
            GLAccountHidden.MappingName = "GLAccount";
            GLAccountHidden.NullText = "";
            // With row headers off, the visible widths are 140 + 300 + 55 = 495 pixels, just
            // inside the 500-pixel grid.
            GLAccountHidden.Width = 300;
            GridStyle.GridColumnStyles.Add(GLAccountHidden);

            //Visible Column: Active
            DataGridColumnStyle ActiveColumn = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridCheckBoxColumn();
            ActiveColumn.HeaderText = "";
            ActiveColumn.MappingName = "IsActive";
            // Null IsActive values get "0" as their null text, where the other columns use an
            // empty string.
            ActiveColumn.NullText = "0";
            ActiveColumn.Width = 55;
            GridStyle.GridColumnStyles.Add(ActiveColumn);
            #endregion

            //Add the table style into the grid's table styles
            grdSetupGLCOA.TableStyles.Add(GridStyle);
        }


        /// <summary>
        /// Populates the filter combo box
        /// </summary>
        private void PopulateFilterCombo()
        {
           try
           {
               DataTable dtbFilterGLCOA = null;

               // The server's filter list becomes the combo's data source below.
               dtbFilterGLCOA = RemoteObjects.Invoke<ICodeLibraryUtils, DataTable>(objCodeLibUtils => objCodeLibUtils.ListGLAccountsFilter());

               // If the server returns null the combo stays unbound and keeps its designer item
               // list.
               if (dtbFilterGLCOA != null)
               {
                   // The inserted first row gives a blank entry whose value -1 is the "no filter
                   // chosen" case tested by PopulateGrid and the selection handler. Its columns
                   // are set by position: column 0 gets the empty text and column 1 gets -1.
                   DataRow newRow = dtbFilterGLCOA.NewRow();
                   newRow[0] = "";
                   newRow[1] = -1;
                   dtbFilterGLCOA.Rows.InsertAt(newRow, 0);

                   // The combo is bound to the table's DefaultView, and its display and value
                   // members name the two columns.
                   this.lcgFilter.ComboBoxDataSource = dtbFilterGLCOA.DefaultView;
                   this.lcgFilter.ComboBoxDisplayMember = "CONST_NAME";
                   this.lcgFilter.ComboBoxValueMember = "CONST_VAL";
               }
           }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Populates the grid based on the user selection and search option in the Filter combo box.
        /// </summary>
        private void PopulateGrid()
        {
            try
            {
                // Reset first, so a value matching no case leaves the table null and the grid
                // keeps its previous data source.
                dtbGLCOA = null;

                switch (this.lcgFilter.ComboBoxSelectedValue.ToString())
                {
                    // The -1 case asks for company 0 rather than intcompanyID.
                    case "-1":              //Select a filter
                        //Populate all GL accounts in UMS
                        dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLAccounts(0));
                        break;
                    case "0":               //All records
                        dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLAccounts(intcompanyID));
                        break;
                    case "1":               //List by GL Account
                        // Values 1 and 2 send a field name and the For text to ListGLAccounts3;
                        // value 3 sends a fixed condition string to ListGLAccounts2 instead.
                        dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLAccounts3(intcompanyID, "GLAccountNo", ltgFor.TextBoxText));
                        break;
                    case "2":               //List by Description(GL Account)
                        dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLAccounts3(intcompanyID, "GLAccount", ltgFor.TextBoxText));
                        break;
                    case "3":               //List by active records
                        dtbGLCOA = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLib => objCodeLib.ListGLAccounts2(intcompanyID,"IsActive = 1"));
                        break;
                }

                // TableName is set to GLAccount so that the style from ApplyGridStyles, mapped to
                // that name, applies to this view.
                if (dtbGLCOA != null)
                {
                    //Populate the Grid
                    dtbGLCOA.TableName = "GLAccount";
                    // Binding to the DefaultView means later changes to dtbGLCOA, such as the
                    // selection handler's Clear, show in the grid directly.
                    this.grdSetupGLCOA.DataSource = dtbGLCOA.DefaultView;
                    this.grdSetupGLCOA.Refresh();
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        
        /// <summary>
        /// Reloads only when the refresh names this grid; any other sender is ignored.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            if (sender == grdSetupGLCOA)
            {
                PopulateGrid();
            }
        }

    }//End Class
}//End Namespace
