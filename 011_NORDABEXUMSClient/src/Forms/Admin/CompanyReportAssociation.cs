/*
 * Lets a user view and edit, for the current company, which report list is linked to each report
 * type, using a filter combo, a report type combo, a Search button and an editable grid.
 * PreLoadData fetches the filter constants and the company's report types through the remote
 * IReport service, binds both combos and fills the grid. Later combo changes and Search clicks
 * reload the grid through PopulateGrid. PopulateReportType fetches a two-table DataSet into
 * dsReportDefaults, which ApplyGridStyle, the nested ReportListColumn, NotifyStateChange and Save
 * all read. Save sends the grid's XML back to the service along with the company and user IDs.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Admin
{
    public class CompanyReportAssociation : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        private NordabexLblComboGrp lcgFilter;
        private NordabexLblComboGrp lcgFor;
        private FWK.UI.Button.NordabexButtonBase btnSearch;
        private NordabexDataGridBaseEx grdSearchResults;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        //DataSets and Table to hold data for different operations
        private DataTable dtbDefalutReportFilter = null;
        private DataTable dtbReportTypes = null;
        private DataTable dtbReportDefaults = null;
        private DataTable dtbReportListDefaults = null;
        private DataTable dtbSave = null;
        /// <summary>
        /// Null when the last fetch failed; PopulateGrid and NotifyStateChange check for that.
        /// </summary>
        private DataSet dsReportDefaults = null;

        public CompanyReportAssociation()
        {
            InitializeComponent();
            // Pressing Enter on the form clicks Search, which reloads the grid.
            AcceptButton = btnSearch;
        }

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
            this.lcgFilter = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgFor = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdSearchResults = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResults)).BeginInit();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(334, 383);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 50;
            // 
            // lcgFilter
            // 
            this.lcgFilter.AddBlankRow = true;
            this.lcgFilter.ComboBoxCausesValidation = true;
            this.lcgFilter.ComboBoxDataSource = null;
            this.lcgFilter.ComboBoxDisplayMember = "";
            this.lcgFilter.ComboBoxEnabled = true;
            this.lcgFilter.ComboBoxItemHeight = 13;
            this.lcgFilter.ComboBoxItems.AddRange(new object[] {
            "All",
            "Report type"});
            this.lcgFilter.ComboBoxMaxDropDownItems = 8;
            this.lcgFilter.ComboBoxMaxLength = 0;
            this.lcgFilter.ComboBoxSelectedIndex = -1;
            this.lcgFilter.ComboBoxSelectedItem = null;
            this.lcgFilter.ComboBoxSelectedText = "";
            this.lcgFilter.ComboBoxSelectedValue = null;
            this.lcgFilter.ComboBoxSorted = false;
            this.lcgFilter.ComboBoxTabIndex = 2;
            this.lcgFilter.ComboBoxText = "";
            this.lcgFilter.ComboBoxValueMember = "";
            this.lcgFilter.ComboBoxWidth = 190;
            this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFilter.IsMandatory = false;
            this.lcgFilter.IsRequired = false;
            this.lcgFilter.LabelTabIndex = 0;
            this.lcgFilter.LabelText = "Filter";
            this.lcgFilter.LabelWidth = 28;
            this.lcgFilter.Location = new System.Drawing.Point(10, 10);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(195, 37);
            this.lcgFilter.TabIndex = 10;
            this.lcgFilter.Tag = "lcgFilter";
            this.lcgFilter.ViewEnabled = false;
            this.lcgFilter.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
            // 
            // lcgFor
            // 
            this.lcgFor.AddBlankRow = true;
            this.lcgFor.ComboBoxCausesValidation = true;
            this.lcgFor.ComboBoxDataSource = null;
            this.lcgFor.ComboBoxDisplayMember = "";
            this.lcgFor.ComboBoxEnabled = true;
            this.lcgFor.ComboBoxItemHeight = 13;
            this.lcgFor.ComboBoxMaxDropDownItems = 8;
            this.lcgFor.ComboBoxMaxLength = 0;
            this.lcgFor.ComboBoxSelectedIndex = -1;
            this.lcgFor.ComboBoxSelectedItem = null;
            this.lcgFor.ComboBoxSelectedText = "";
            this.lcgFor.ComboBoxSelectedValue = null;
            this.lcgFor.ComboBoxSorted = false;
            this.lcgFor.ComboBoxTabIndex = 2;
            this.lcgFor.ComboBoxText = "";
            this.lcgFor.ComboBoxValueMember = "";
            this.lcgFor.ComboBoxWidth = 190;
            this.lcgFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFor.IsMandatory = false;
            this.lcgFor.IsRequired = false;
            this.lcgFor.LabelTabIndex = 0;
            this.lcgFor.LabelText = "For";
            this.lcgFor.LabelWidth = 20;
            this.lcgFor.Location = new System.Drawing.Point(215, 10);
            this.lcgFor.Name = "lcgFor";
            this.lcgFor.Size = new System.Drawing.Size(195, 37);
            this.lcgFor.TabIndex = 20;
            this.lcgFor.Tag = "ltgFor";
            this.lcgFor.ViewEnabled = false;
            this.lcgFor.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgFor_ComboBoxSelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(420, 24);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(72, 24);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdSearchResults
            // 
            this.grdSearchResults.CaptionVisible = false;
            this.grdSearchResults.DataMember = "";
            this.grdSearchResults.EnableMultipleSelection = false;
            this.grdSearchResults.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSearchResults.IsColumnResized = false;
            this.grdSearchResults.Location = new System.Drawing.Point(10, 57);
            this.grdSearchResults.Name = "grdSearchResults";
            this.grdSearchResults.Position = -1;
            this.grdSearchResults.PrimaryKey = null;
            this.grdSearchResults.ReadOnly = false;
            this.grdSearchResults.RowHeadersVisible = false;
            this.grdSearchResults.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRow;
            this.grdSearchResults.Size = new System.Drawing.Size(480, 318);
            this.grdSearchResults.TabIndex = 40;
            // 
            // CompanyReportAssociation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(499, 413);
            this.Controls.Add(this.grdSearchResults);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lcgFor);
            this.Controls.Add(this.lcgFilter);
            this.Name = "CompanyReportAssociation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report Association";
            this.Tag = "CompanyReportAssociation";
            this.Controls.SetChildIndex(this.lcgFilter, 0);
            this.Controls.SetChildIndex(this.lcgFor, 0);
            this.Controls.SetChildIndex(this.btnSearch, 0);
            this.Controls.SetChildIndex(this.grdSearchResults, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearchResults)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Events

        /// <summary>
        /// To initialize all controls with pre-load data before form gets displayed on screen.
        /// </summary>
        public override bool PreLoadData()
        {
            //Load filters
            dtbDefalutReportFilter = Utils.RemoteObjects.Invoke<IReport, DataTable>(objReportUtils => objReportUtils.GetDefalutReportFilter());

            // Inserted at index 0 so it heads the list; it fills only the first two columns, by
            // position, with an empty string and 0.
            DataRow drowEmpty = dtbDefalutReportFilter.NewRow();
            drowEmpty[0] = "";
            drowEmpty[1] = 0;
            dtbDefalutReportFilter.Rows.InsertAt(drowEmpty, 0);
            // The combo binds by column name, so the service's table must carry CONST_NAME and
            // CONST_VAL columns.
            lcgFilter.ComboBoxDisplayMember = "CONST_NAME";
            lcgFilter.ComboBoxValueMember = "CONST_VAL";
            lcgFilter.ComboBoxDataSource = dtbDefalutReportFilter;

            //Load report type
            dtbReportTypes = Utils.RemoteObjects.Invoke<IReport, DataTable>(objReportUtils => objReportUtils.GetReportTypes(NORDABEXInit.CompanyID));

            // ReportType is shown as text, and ReportTypeID becomes the value that
            // PopulateReportType sends to the service when the filter is "2".
            lcgFor.Bind(dtbReportTypes,"ReportType");
            lcgFor.ComboBoxValueMember = "ReportTypeID";
            // The grid is filled before the default filter below is set, so this first load uses
            // whatever value the filter combo holds at this point.
            PopulateGrid();

            //set default filter
            lcgFilter.SelectedValue = 1;

            // No exception from the remote calls above is caught here; any of them propagates out
            // of this method.
            return true;
        }

        /// <summary>
        /// Program to handle any action when user changes the Filter combobox value 
        /// on report type based association form.
        /// </summary>
        private void lcgFilter_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // A filter with no selected value throws here, and the catch below turns that,
                // like any reload failure, into an error box.
                string stFilter = lcgFilter.ComboBoxSelectedValue.ToString();
                // "2" narrows the list to one report type: the For combo is enabled, and Search is
                // enabled only once a type is chosen. With no type picked, the grid reloads with
                // every type.
                if (stFilter == "2")
                {
                    lcgFor.ComboBoxEnabled = true;
                    if (lcgFor.ComboBoxSelectedValue.ToString() != "")
                        btnSearch.Enabled = true;
                    else
                    {
                        btnSearch.Enabled = false;
                        PopulateGrid();
                    }
                }
                else if (stFilter == "1" || stFilter == "0")
                {
                    // Filters "1" and "0" use no report type, so the For combo is reset to its
                    // first entry and locked.
                    if (lcgFor.ComboBoxSelectedIndex != -1) lcgFor.ComboBoxSelectedIndex = 0;
                    lcgFor.ComboBoxEnabled = false;
                    if (stFilter == "1")
                    {
                        btnSearch.Enabled = true;
                        // The old "Defaults" relation and the rows of both tables are dropped,
                        // list rows before report-type rows, before the reload replaces the
                        // DataSet.
                        if (dsReportDefaults != null && dsReportDefaults.Relations.Contains("Defaults")) dsReportDefaults.Relations.Remove("Defaults");
                        if (dsReportDefaults != null && dsReportDefaults.Tables.Count > 0)
                        {
                            dsReportDefaults.Tables[1].Rows.Clear();
                            dsReportDefaults.Tables[0].Rows.Clear();
                        }
                        // PerformClick raises Click only on an enabled button, which is why Search
                        // is enabled just above; the click handler then reloads the grid.
                        btnSearch.PerformClick();
                    }
                    else
                    {
                        // With filter "0", Search stays disabled and the grid reloads at once;
                        // PopulateReportType sends -1 for that value.
                        btnSearch.Enabled = false;
                        PopulateGrid();
                    }
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(this, eX.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Program to handle any action when user changes the For combobox value 
        /// on report type based association form.
        /// </summary>
        private void lcgFor_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Any entry past the first enables Search, and the chosen type is applied only
                // when Search is clicked.
                if (lcgFor.ComboBoxSelectedIndex != 0)
                {
                    btnSearch.Enabled = true;
                }
                else
                {
                    btnSearch.Enabled = false;
                    // Back on the first entry, the grid reloads unless filter "1" is active,
                    // because that filter's result does not depend on the report type.
                    if (lcgFilter.ComboBoxSelectedValue.ToString() != "1")
                        PopulateGrid();
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show(this, eX.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Program to handle any action when user clicks on search button
        /// on report type based association form.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            PopulateGrid();
        }

        #endregion

        #region Methods

        private void PopulateGrid()
        {
            // PopulateReportType leaves dsReportDefaults null when the fetch fails, and the grid
            // is then unbound instead of keeping the old rows.
            PopulateReportType();
            if (dsReportDefaults == null)
            {
                grdSearchResults.DataSource = null;
                return;
            }

            // Styles are built before binding because the table style maps to the name
            // "ReportDefaults", which PopulateReportType gave Tables[0].
            ApplyGridStyle();

            dsReportDefaults.Tables[0].DefaultView.AllowNew = false;  //Prevent AddNew from the child datatable.

            grdSearchResults.DataSource = dsReportDefaults.Tables[0].DefaultView;
        }

        private void PopulateReportType()
        {
            try
            {
                // The filter value picks the second argument of GetReportListDefaults: "1" sends
                // 0, "2" with a chosen type sends that ReportTypeID, and anything else, including
                // "2" with no type, sends -1. For example, filter "2" with type 5 chosen sends 5.
                if (lcgFilter.ComboBoxSelectedValue.ToString() == "1") //only checked ReportType
                {
                    dsReportDefaults = Utils.RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.GetReportListDefaults(NORDABEXInit.CompanyID, 0));
                }
                else if (lcgFilter.ComboBoxSelectedValue.ToString() == "2" && lcgFor.ComboBoxSelectedValue.ToString() != "")
                {
                    dsReportDefaults = Utils.RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.GetReportListDefaults(NORDABEXInit.CompanyID, Convert.ToInt32(lcgFor.ComboBoxSelectedValue.ToString())));
                }
                //if filter = All
                else
                { 
                    dsReportDefaults = Utils.RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.GetReportListDefaults(NORDABEXInit.CompanyID, -1));
                }

                //Set Datasource
                dsReportDefaults.Tables[0].TableName = "ReportDefaults";
                // The renaming matters because the grid's table style maps to "ReportDefaults". A
                // DataSet with fewer than two tables throws here and ends in the catch below.
                dsReportDefaults.Tables[1].TableName = "ReportListDefaults";

                dtbReportDefaults = dsReportDefaults.Tables[0];
                dtbReportListDefaults = dsReportDefaults.Tables[1];
            }
            catch (Exception exc)
            {
                // Null marks the failure for PopulateGrid and NotifyStateChange.
                dsReportDefaults = null;
                MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Declare the grid styles and columns to be shown on grid
        /// </summary>
        private void ApplyGridStyle()
        {
            // Old styles are cleared on every reload, since a second style with the same mapping
            // name cannot be added.
            grdSearchResults.TableStyles.Clear();
            var dgStyle = new DataGridTableStyle
            {
                RowHeadersVisible = false,
                MappingName = "ReportDefaults"
            };

            //first hidden column
            DataGridIntegerColumn dgIDCol = new DataGridIntegerColumn
            {
                MappingName = "ReportTypeID",
                HeaderText = "",
                Width = 0,
                ReadOnly = true
            };
            // Width 0 hides the ID, while ReportListColumn still reads ReportTypeID from the row
            // itself.
            dgStyle.GridColumnStyles.Add(dgIDCol);


            //second column - Report Type
            DataGridStringColumn dgDescCol = new DataGridStringColumn
            {
                MappingName = "ReportType",
                HeaderText = "",
                Width = 280,
                ReadOnly = true
            };
            dgStyle.GridColumnStyles.Add(dgDescCol);
            // Sorting by type and then list ID orders the dropdown entries that Edit later filters
            // to one type.
            dsReportDefaults.Tables[1].DefaultView.Sort = "ReportTypeID,ReportListID";

            //third column - Report List
            var dgGroupCol = new ReportListColumn(dsReportDefaults.Tables[1].DefaultView) { GridSource = dsReportDefaults.Tables[0] };
            // The grid row stores ReportListID and shows ReportList, and this same sorted view is
            // both the lookup and the view Edit filters.
            dgGroupCol.MappingName = "ReportListID";
            dgGroupCol.HeaderText = "";
            dgGroupCol.DataSource = dsReportDefaults.Tables[1].DefaultView;
            dgGroupCol.DisplayMember = "ReportList";
            dgGroupCol.ValueMember = "ReportListID";
            dgGroupCol.Width = 194;
            // This is the only editable column in the style.
            dgGroupCol.ReadOnly = false;
            dgStyle.GridColumnStyles.Add(dgGroupCol);
            grdSearchResults.TableStyles.Add(dgStyle);


            //Build DataSource DataTable from grid Style to get the types for columns
            dtbSave = grdSearchResults.BuildDataSourceFromGridStyle(dgStyle);

        }

        /// <summary>
        /// A combo column whose dropdown narrows, on edit, to the report lists of that row's report
        /// type, and which copies the chosen list's Mode into the grid row on commit.
        /// </summary>
        internal class ReportListColumn : DataGridComboBoxColumn
        {
            /// <summary>
            /// This view is also the column's DataSource, so the RowFilter set in Edit changes what
            /// the dropdown offers.
            /// </summary>
            private DataView dvDataSource;
            private DataTable dtbGridSource;
            public ReportListColumn(DataView dvSource)
            {
                dvDataSource = dvSource;
            }
            protected internal DataTable GridSource
            {
                get { return dtbGridSource; }
                set { dtbGridSource = value; }
            }

            protected override void Edit(System.Windows.Forms.CurrencyManager source,
               int rowNum,
               System.Drawing.Rectangle bounds,
               bool readOnly,
               string instantText,
               bool cellIsVisible)
            {
                var blnLastBlank = false;
                // The row's ReportTypeID is put into the filter as text, so ID 3 gives
                // "ReportTypeID = 3". The filter is left in place after the edit.
                var intReportTypeCell = ((DataRowView)source.Current)["ReportTypeID"].ToString();
                dvDataSource.RowFilter = "ReportTypeID = " + intReportTypeCell;
                // Scans the filtered entries for one with ReportListID 0, the blank choice.
                for (var intCount = 0; intCount <= dvDataSource.Count; intCount++)
                {
                    foreach (DataRowView dvItem in dvDataSource)
                    {
                        if ((int)dvItem["ReportListID"] == 0)
                        {
                            blnLastBlank = true;
                        }
                    }
                }
                // If no blank choice exists, one is added for this type (ReportListID 0, empty
                // text, Mode 2) and ended at once, so it lands in the list table. Later edits of
                // the same type find it and add no second one.
                if (!blnLastBlank)
                {
                    var dvNewRow = dvDataSource.AddNew();
                    dvNewRow["ReportTypeID"] = intReportTypeCell;
                    dvNewRow["ReportList"] = "";
                    dvNewRow["ReportListID"] = 0;
                    dvNewRow["Mode"] = 2;
                    dvNewRow.EndEdit();
                    blnLastBlank = true;
                }

                base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }

            protected override object GetColumnValueAtRow(System.Windows.Forms.CurrencyManager source, int rowNum)
            {
                // The cell shows text, not the ID: ReportListID is looked up in the whole list
                // table, ignoring the RowFilter, and the first match's ReportList is returned, or
                // an empty string when nothing matches. If an ID appears under several types, the
                // first row found supplies the text.
                var value = ((DataView)source.List)[rowNum]["ReportListID"];

                var dataRows = dvDataSource.Table.Select("ReportListID = " + value.ToString());
                if (dataRows.Length != 0)
                {
                    value = dataRows[0]["ReportList"];
                }
                else
                {
                    value = string.Empty;
                }

                return value;
            }

            protected override bool Commit(CurrencyManager dataSource, int rowNum)
            {
                // Copies into the grid row the Mode of the first list row whose ReportListID
                // matches the chosen one; picking the blank entry gives Mode 2.
                if (dataSource.Current is DataRowView)
                {
                    try
                    {
                        DataRowView drImageType = (DataRowView)dataSource.Current;
                        var intImageTypeID = (int)drImageType["ReportListID"];
                        var drSelectedRows = dvDataSource.Table.Select("ReportListID = " + intImageTypeID.ToString());
                        if (drSelectedRows.Length != 0)
                        {
                            drImageType["Mode"] = drSelectedRows[0]["Mode"];
                        }
                    }
                    catch { };
                }

                // Errors while copying the Mode are swallowed, and the commit always reports
                // success.
                return true;
            }
        }

        /// <summary>
        /// Overrides the Base class implementation to ensure that OK/Cancel button will get enabled/disabled based
        /// on form status.
        /// </summary>
        public override void NotifyStateChange()
        {
            // With no data, or no report-type rows, the form status is reset instead of running
            // the base state logic.
            if (dsReportDefaults != null && dsReportDefaults.Tables[0].Rows.Count != 0)
            {
                base.NotifyStateChange();
            }
            else
            {
                ResetFormStatus();
            }
        }

        #endregion

        #region Form Interface methods
        protected override bool Save()
        {
            try
            {
                // The whole grid goes to the service as XML with the company and user IDs. Success
                // returns true; any failure shows the error and returns false.
                Utils.RemoteObjects.Invoke<IReport>(objReportUtils => objReportUtils.UpdateCompanyReportType(grdSearchResults.GetXML(), NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
