/*
 * Lists a company's tax codes in a read-only grid, filtered by a combo box and a free-text box,
 * and lets the user add, edit and delete entries. The filter fields hold the query parameters:
 * Search resets and fills them from the selected filter index, and PopulateGrid passes them to the
 * remote ListTaxes call and binds the returned table. Changing the filter clears the text box and
 * the grid rows, and enables the search button only for filters that can run. Add, edit and delete
 * all end by calling Search, so the grid reloads with the current filter.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public class SetupTaxCodes : NordabexBaseSetupForm
    {
        /// <summary>
        /// Not used by any method shown here.
        /// </summary>
        Formatter objFormatter = new Formatter();
        /// <summary>
        /// Rows currently shown in the grid. PopulateGrid replaces this table with each remote
        /// call, so any other code must re-read the field rather than keep a reference to it.
        /// </summary>
        DataTable dtbTaxCode = new DataTable();

        String strActiveCompany = NORDABEXInit.Company;
        /// <summary>
        /// Company id passed to ListTaxes. Filter index 0 sets it back to "-1", and every other
        /// index sets it to the active company's id.
        /// </summary>
        String strCompanyId = "-1";
        /// <summary>
        /// Code and description texts and the active-only flag passed to ListTaxes. Search resets
        /// all three before each query, so only the selected filter's value is sent.
        /// </summary>
        String strTaxCode = String.Empty;
        String strTax = String.Empty;

        private System.ComponentModel.IContainer components;
        private FWK.UI.DataGrid.NordabexDataGridTbg grdSetupTaxCodes;
        private FWK.UI.GroupBox.NordabexGroupBox grpTaxes;
        private FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp ltgFor;
        private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnSearch;
        private FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgFilter;
        Boolean blnIsActive = false;
        DataTable dtbFilter;

        public SetupTaxCodes()
        {
            InitializeComponent();
            // Pressing Enter anywhere on the form clicks Search.
            this.AcceptButton = btnSearch;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns grpTaxes, before the base
            // form cleans up.
            if (disposing && (components != null))
                components.Dispose();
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
            this.grdSetupTaxCodes = new FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpTaxes = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnSearch = new FWK.UI.Button.NordabexButtonBase();
            this.ltgFor = new FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgFilter = new FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpTaxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(404, 338);
            this.btnClose.Name = "btnClose";
            this.btnClose.Tag = "btnClose";
            this.btnClose.TabIndex = 150;
            // 
            // grdSetupTaxCodes
            // 
            this.grdSetupTaxCodes.AddBtnTag = "NordabexAddBtn";
            this.grdSetupTaxCodes.AddBtnText = "Add...";
            this.grdSetupTaxCodes.DataMember = "";
            this.grdSetupTaxCodes.DataSource = null;
            this.grdSetupTaxCodes.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdSetupTaxCodes.DeleteBtnText = "Delete";
            this.grdSetupTaxCodes.DeleteTitleID = ((short)(12));
            this.grdSetupTaxCodes.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdSetupTaxCodes.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdSetupTaxCodes.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdSetupTaxCodes.EditBtnTag = "NordabexEditBtn";
            this.grdSetupTaxCodes.EditBtnText = "Edit...";
            this.grdSetupTaxCodes.EnableAddBtn = true;
            this.grdSetupTaxCodes.EnableDeleteBtn = true;
            this.grdSetupTaxCodes.EnableEditBtn = true;
            this.grdSetupTaxCodes.FlatMode = false;
            this.grdSetupTaxCodes.FormId = 0;
            this.grdSetupTaxCodes.GridSize = new System.Drawing.Size(470, 240);
            this.grdSetupTaxCodes.HeaderTextID = ((short)(0));
            this.grdSetupTaxCodes.Location = new System.Drawing.Point(10, 87);
            this.grdSetupTaxCodes.MessageID = ((short)(132));
            this.grdSetupTaxCodes.Name = "grdSetupTaxCodes";
            this.grdSetupTaxCodes.Position = -1;
            this.grdSetupTaxCodes.PrimaryKey = "TaxID";
            this.grdSetupTaxCodes.ReadOnly = true;
            this.grdSetupTaxCodes.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
            this.grdSetupTaxCodes.Size = new System.Drawing.Size(470, 273);
            this.grdSetupTaxCodes.TabIndex = 20;
            this.grdSetupTaxCodes.TableName = "Tax";
            this.grdSetupTaxCodes.Tag = "";
            this.grdSetupTaxCodes.TriBtnLocation = new System.Drawing.Point(154, 250);
            this.grdSetupTaxCodes.WillNotifyStateChange = false;
            this.grdSetupTaxCodes.EditClick += new FWK.UI.NordabexBtnGrp.EditClickedHandler(this.grdSetupTaxCodes_EditClicked);
            this.grdSetupTaxCodes.AddClick += new FWK.UI.NordabexBtnGrp.AddClickedHandler(this.grdSetupTaxCodes_AddClicked);
            this.grdSetupTaxCodes.DeleteClick += new FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.grdSetupTaxCodes_DeleteClicked);
            // 
            // grpTaxes
            // 
            this.grpTaxes.Controls.Add(this.btnSearch);
            this.grpTaxes.Controls.Add(this.ltgFor);
            this.grpTaxes.Controls.Add(this.lcgFilter);
            this.grpTaxes.FlatStyle = FlatStyle.System;
            this.grpTaxes.Location = new System.Drawing.Point(10, 10);
            this.grpTaxes.Name = "grpTaxes";
            this.grpTaxes.Size = new System.Drawing.Size(470, 67);
            this.grpTaxes.TabIndex = 1;
            this.grpTaxes.TabStop = false;
            this.grpTaxes.Tag = "grpSearchOption";
            this.grpTaxes.Text = "Search";
            // 
            // btnSearch
            // 
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Enabled = false;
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
            this.ltgFor.LabelWidth = 24;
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
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxItems.AddRange(new object[] {
            "All records (No Filter)",
            "Type",
            "Code           ",
            "Description            ",
            "Active"});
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
            this.lcgFilter.ComboBoxWidth = 174;
            this.lcgFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter:";
            this.lcgFilter.LabelWidth = 32;
            this.lcgFilter.Location = new System.Drawing.Point(10, 20);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(174, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = true;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFilter_CmbBoxSelectedIndexChanged);
            // 
            // SetupTaxCodes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(490, 371);
            this.Controls.Add(this.grpTaxes);
            this.Controls.Add(this.grdSetupTaxCodes);
            this.Name = "SetupTaxCodes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Tax Codes - [Active Company]";
            this.Controls.SetChildIndex(this.grdSetupTaxCodes, 0);
            this.Controls.SetChildIndex(this.grpTaxes, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.grpTaxes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void ApplyGridStyle()
        {
            // The table style binds to the grid only when MappingName equals the bound table's
            // TableName, so it has to be read from the current dtbTaxCode.
            DataGridTableStyle gts = new DataGridTableStyle();
            gts.MappingName = dtbTaxCode.TableName;
            gts.RowHeadersVisible = false;

            DataGridColumnStyle cstTaxID = new DataGridIntegerColumn();
            cstTaxID.MappingName = "TaxID";
            cstTaxID.HeaderText = "";
            cstTaxID.NullText = "";
            // Width 0 hides the key column. The grid still reads TaxID from it, because it is
            // named as PrimaryKey in the designer.
            cstTaxID.Width = 0;
            gts.GridColumnStyles.Add(cstTaxID);

            DataGridColumnStyle cstType = new DataGridStringColumn();
            cstType.MappingName = "TaxType";
            cstType.HeaderText = "";
            cstType.NullText = "";
            cstType.Width = 0;
            // The type column is shown only for filter index 1. The widths then sum to
            // 60+100+150+105+45 = 460; for any other filter they sum to 0+100+170+115+65 = 450.
            // Both totals fit the 470-wide grid.
            if (lcgFilter.ComboBoxSelectedIndex == 1)
                cstType.Width = 60;
            gts.GridColumnStyles.Add(cstType);

            DataGridColumnStyle cstCreated = new DataGridDateTimeColumn();
            cstCreated.HeaderText = "";
            cstCreated.MappingName = "DateAltered";
            // DateAltered is kept in the style but hidden with width 0.
            cstCreated.Width = 0;
            cstCreated.NullText = "";
            gts.GridColumnStyles.Add(cstCreated);

            DataGridColumnStyle cstCode = new DataGridStringColumn();
            cstCode.MappingName = "TaxCode";
            cstCode.HeaderText = "";
            cstCode.NullText = "";
            cstCode.Width = 100;
            gts.GridColumnStyles.Add(cstCode);

            DataGridColumnStyle cstDescription = new DataGridStringColumn();
            cstDescription.MappingName = "Tax";
            cstDescription.HeaderText = "";
            cstDescription.NullText = "";
            if (lcgFilter.ComboBoxSelectedIndex == 1)
                cstDescription.Width = 150;
            else
                cstDescription.Width = 170;
            gts.GridColumnStyles.Add(cstDescription);

            DataGridColumnStyle cstMaxTax = new DataGridCurrencyColumn();
            cstMaxTax.MappingName = "MaxTax";
            cstMaxTax.HeaderText = "";
            if (lcgFilter.ComboBoxSelectedIndex == 1)
                cstMaxTax.Width = 105;
            else
                cstMaxTax.Width = 115;
            gts.GridColumnStyles.Add(cstMaxTax);

            DataGridColumnStyle cstIsActive = new DataGridCheckBoxColumn();
            cstIsActive.MappingName = "IsActive";
            cstIsActive.HeaderText = "";
            if (lcgFilter.ComboBoxSelectedIndex == 1)
                cstIsActive.Width = 45;
            else
                cstIsActive.Width = 65;
            gts.GridColumnStyles.Add(cstIsActive);

            // Clears the old styles first so repeated calls replace the style rather than adding a
            // second one for the same table.
            grdSetupTaxCodes.TableStyles.Clear();
            grdSetupTaxCodes.TableStyles.Add(gts);
        }

        private void PopulateGrid()
        {
            try
            {
                // A single remote call returns the rows for the current filter fields. The result
                // replaces dtbTaxCode, so the grid style is re-applied afterwards to match its
                // table name and the filter-dependent widths.
                dtbTaxCode = RemoteObjects.Invoke<ICompany, DataTable>(objCompany => objCompany.ListTaxes(strCompanyId, strTaxCode, strTax, blnIsActive));

                if (grdSetupTaxCodes.TableStyles.Count <= 0 && dtbTaxCode != null)
                {
                    ApplyGridStyle();
                }
                if (dtbTaxCode.Rows != null)
                {
                    ApplyGridStyle();
                    // The grid binds to the table's DefaultView, so sorting in the grid does not
                    // reorder the underlying table.
                    grdSetupTaxCodes.DataSource = dtbTaxCode.DefaultView;
                }
                this.grdSetupTaxCodes.Refresh();
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message. Any other exception is turned into a user
                // message by CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override bool PreLoadData()
        {
            try
            {
                // Loads the filter choices from the server. Bind uses CONST_NAME as the shown text
                // and CONST_VAL as the value, and AddBlankRow is set before the call.
                dtbFilter = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListTaxFilter());

                lcgFilter.AddBlankRow = true;
                lcgFilter.Bind(dtbFilter, "CONST_NAME", "CONST_VAL");
                // Runs one query with the initial filter fields, then empties the rows. The grid
                // ends up with its columns and table style in place but no data until the user
                // searches.
                PopulateGrid();
                ApplyGridStyle();
                dtbTaxCode.Clear();
                grdSetupTaxCodes.DataSource = dtbTaxCode.DefaultView;

                // Starts on filter index 1, which lists the active company's codes.
                lcgFilter.ComboBoxSelectedIndex = 1;
                return true;
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // For error code 90017 the form also closes itself. Either failure returns false
                // to the caller.
                if (ex.ErrorCode == 90017)
                {
                    Close();
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        #region Event Handlers

        private void SetupTaxCodes_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = this.Text + " - " + NORDABEXInit.Company;
                int? intActiveCompanyID = NORDABEXInit.CompanyID;
                strCompanyId = "-1";

                dtbFilter = RemoteObjects.Invoke<ICompanyUtils, DataTable>(objCompanyUtils => objCompanyUtils.ListTaxFilter());
                if (dtbFilter != null)
                {
                    // Adds an empty row at position 0 so the first entry in the combo is blank.
                    DataRow dr = dtbFilter.NewRow();
                    dr[0] = "";
                    dtbFilter.Rows.InsertAt(dr, 0);
                }

                if (dtbFilter.Rows.Count > 0)
                {
                    lcgFilter.ComboBoxDataSource = dtbFilter.DefaultView;
                    lcgFilter.ComboBoxDisplayMember = "CONST_NAME";
                    lcgFilter.ComboBoxValueMember = "CONST_VAL";
                    // Sets the selected value to -1 and disables the text box and search button,
                    // so the user has to choose a filter before searching.
                    lcgFilter.ComboBoxSelectedValue = -1;

                    ltgFor.TextBoxEnabled = false;
                    btnSearch.Enabled = false;
                }

                PopulateGrid();

                //Add provision for multilingualism
                Globalization.GetCaptions(this);

                lcgFilter.Focus();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (ex.ErrorCode == 90017)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Search()
        {
            // Resets all three optional parameters so values from an earlier filter are not sent
            // with the new one.
            strTaxCode = String.Empty;
            blnIsActive = false;
            strTax = String.Empty;//Clear

            try
            {
                // Index 0 sends "-1" as the company id. Index 1 sends the active company with no
                // other criteria. Indexes 2 and 3 send the trimmed text as the code or the
                // description. Index 4 asks for active entries only. Any other index, including
                // -1, leaves the company id from the last search and sends no other criteria.
                switch (lcgFilter.ComboBoxSelectedIndex)
                {
                    case 0: strCompanyId = "-1"; break;
                    case 1: strCompanyId = Convert.ToString(NORDABEXInit.CompanyID); break;
                    case 2: strTaxCode = ltgFor.TextBoxText.Trim(); strCompanyId = Convert.ToString(NORDABEXInit.CompanyID); break;//Tax Code
                    case 3: strTax = ltgFor.TextBoxText.Trim(); strCompanyId = Convert.ToString(NORDABEXInit.CompanyID); break;//Tax
                    case 4: blnIsActive = true; strCompanyId = Convert.ToString(NORDABEXInit.CompanyID); break;
                }
                PopulateGrid();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void lcgFilter_CmbBoxSelectedIndexChanged()
        {
            try
            {
                // Each change of filter empties the text box and the shown rows, so results from
                // the previous filter do not remain on screen.
                ltgFor.TextBoxText = "";
                dtbTaxCode.Clear();

                switch (lcgFilter.ComboBoxSelectedIndex)
                {
                    // No selection (-1) or index 0 disables searching. Indexes 1 and 4 need no
                    // text, so only the button is enabled. Every other index enables both the text
                    // box and the button.
                    case -1:
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = false;
                        break;
                    case 0:
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = false;
                        break;
                    case 1:
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = true;
                        break;
                    case 4:
                        ltgFor.TextBoxEnabled = false;
                        btnSearch.Enabled = true;
                        break;
                    default:
                        ltgFor.Enabled = true;
                        ltgFor.TextBoxEnabled = true;
                        btnSearch.Enabled = true;
                        break;
                }

                // When the chosen entry's value is "ALL", the search runs immediately without
                // waiting for the button.
                if (lcgFilter.ComboBoxSelectedValue != null && lcgFilter.ComboBoxSelectedValue.ToString() == "ALL")
                {
                    btnSearch.PerformClick();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupTaxCodes_AddClicked()
        {
            try
            {
                // The edit dialog is disposed when the block ends, after the grid has been
                // refreshed.
                using (EditTaxCode objEditTaxCode = new EditTaxCode())
                {
                    // FormMode is set to 1 before the dialog opens, in add mode.
                    FormMode = 1;
                    OpenAddDialog(objEditTaxCode, this.grdSetupTaxCodes);
                    Search();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupTaxCodes_EditClicked()
        {
            try
            {
                using (EditTaxCode objEditTaxCode = new EditTaxCode())
                {
                    // FormParent is set to this form before the dialog opens in edit mode for the
                    // grid's current row.
                    objEditTaxCode.FormParent = this;
                    OpenEditDialog(objEditTaxCode, this.grdSetupTaxCodes);
                    Search();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSetupTaxCodes_DeleteClicked()
        {
            try
            {
                // The grid builds an XML description of the rows to delete, and a single remote
                // call removes them. The list is then reloaded with the same filter.
                RemoteObjects.Invoke<ICompany>(objCompany => objCompany.DeleteTax(this.grdSetupTaxCodes.GetDeleteXML()));

                //Refresh tax update
                Search();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnRefreshControl(object sender)
        {
            // Only a refresh request raised by the tax grid reruns the search. The base handler
            // runs for every sender.
            if (sender == this.grdSetupTaxCodes)
            {
                btnSearch.PerformClick();
            }

            base.OnRefreshControl(sender);
        }

        #endregion Event Handlers
    }
}
