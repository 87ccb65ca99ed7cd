/*
 * Extends the base grid with two concerns that share the bound table and the currency manager:
 * preparing and editing bound data, and keeping column widths proportional to the grid width. When
 * the data source changes, SetDataSource resolves the underlying DataTable, turns integer keys
 * into auto-increment columns, fills default values and adds an int "Mode" column. Mode is 2 for
 * rows loaded before binding, 1 for rows added later and 3 for rows marked for deletion, and
 * Delete, GetXML and GetDeleteXML read and write that marker. The row helpers find selected rows
 * through the base IsSelected and objCurrencyManager, and work on copies or clones of the resolved
 * table. With AutoSizeColumnWidth on, SetWidthTotals caches each table style's column proportions
 * keyed by mapping name, and size, data source and table style changes call
 * ResizeCurrentTableStyle to spread the available width by those proportions.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;


namespace NORDABEX.UMS.FWK.UI.DataGrid
{
    /// <summary>
    /// Provides extended functionality for the base data grid.
    /// </summary>
    public class NordabexDataGridBaseEx : NordabexDataGridBase
    {
        #region Protected members

        /// <summary>
        /// This caches the total width of the grid for each table style for calculating resizes.
        /// The key of the dictionary is the DataMember (MappingName) of the table style.
        /// </summary>
        private readonly Dictionary<string, int> _widthTotals = new Dictionary<string, int>();

        /// <summary>
        /// This caches the scaling of each column to the width of the grid for each table style.
        /// The primary key of the dictionary is the DataMember (MappingName) of the table style.
        /// The secondary key of the dictionary is the MappingName of the Column Style.
        /// The final value out is the scaling value for the width of the column based on the 
        /// original grid width and the original column width.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, double>> _tableStyleWidthScales = 
            new Dictionary<string, Dictionary<string, double>>();
        
        #endregion

        #region Private members

        /// <summary>
        /// Created in InitializeComponent, so it is never null after construction; Dispose uses it
        /// as the condition for detaching the event handlers.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Table resolved by SetDataSource from the current data source; null until one is
        /// resolved, or when a DataSet is bound without a DataMember. The row helpers below copy,
        /// clone or change this table.
        /// </summary>
        private System.Data.DataTable dtbDataTable;

        /// <summary>
        /// Gates Delete only; both constructors set it to false.
        /// </summary>
        private bool blnAllowDelete;
        /// <summary>
        /// Backing field for AutoSizeColumnWidth; the setter attaches or detaches the resize
        /// handlers whenever it flips.
        /// </summary>
        private bool _autoSizeColumnWidth;

        #endregion

        #region Nordabex.Ums.Code

        /// <summary>
        /// Component Designer initialization
        /// </summary>
        public NordabexDataGridBaseEx(System.ComponentModel.IContainer container)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
            // The grid is registered in the container before initialization; a null container
            // throws before any handler is attached.
            this.InitializeComponent();
            this.blnAllowDelete = false;
        }

        /// <summary>
        /// Same setup as the container overload, without registering the grid in a container.
        /// </summary>
        public NordabexDataGridBaseEx()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            this.blnAllowDelete = false;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Because InitializeComponent always sets components, this branch runs on disposal and
            // detaches every handler this class attaches. Removing a handler that is not attached
            // has no effect, so the auto-size handlers can be removed even when
            // AutoSizeColumnWidth was never turned on.
            if (disposing && components != null)
            {
                components.Dispose();
                DataSourceChanged -= NordabexDataGridBaseEx_DataSourceChanged;

                // Attempt to remove any attached event handlers.
                SizeChanged -= GridChangedForResize;
                TableStyles.CollectionChanged -= TableStyles_CollectionChanged;
                DataSourceChanged -= GridChangedForResize;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize the component
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataSourceChanged += NordabexDataGridBaseEx_DataSourceChanged;
        }


        /// <summary>
		/// Gets or sets whether deletion of rows is allowed, can be user by grid bound to a deataset table instead of DataView.
		/// </summary>
		[System.ComponentModel.Category("Behavior"), DefaultValue(false)]
		public bool AllowDelete
		{
			get{return blnAllowDelete;}
			set{blnAllowDelete = value;}
		}
        
        /// <summary>
        /// Returns current row context
        /// </summary>
		[Browsable(false)]
		public object CurrentRow
		{
			get
			{
				// Position is -1 when the bound list has no current item, for example when it is
				// empty, so null is returned instead of reading Current.
				if(objCurrencyManager == null || objCurrencyManager.Position == -1)
				{
					return null;
				}
				return objCurrencyManager.Current;
			}
		}

        /// <summary>
        /// When true, the grid's table styles will automatically be resized so the columns fit the width of the grid.
        /// Assumes the sum of the table style column widths is the desired sum of width for the columns when displayed.
        /// Automatically handles scrollbar appearance and disappearance.
        /// Defaults to false.
        /// </summary>
        public bool AutoSizeColumnWidth
        {
            get
            {
                return _autoSizeColumnWidth;
            }
            set
            {
                // Setting the same value returns here, leaving the caches and handler
                // subscriptions as they are.
                if (_autoSizeColumnWidth == value)
                    return;

                _autoSizeColumnWidth = value;
                // Cached totals and proportions only describe the state when auto-size was last
                // enabled. Both are therefore dropped on every change and rebuilt below only when
                // the value becomes true.
                _widthTotals.Clear();
                _tableStyleWidthScales.Clear();

                // Attempt to remove any existing event handlers that may not necessarily apply to the new AutoSizeColumnWidth value.
                SizeChanged -= GridChangedForResize;
                // Detaching before attaching keeps each handler subscribed at most once. A -= on
                // an unattached handler does nothing, while a repeated += would run the resize
                // twice per event.
                TableStyles.CollectionChanged -= TableStyles_CollectionChanged;
                DataSourceChanged -= GridChangedForResize;
                if (_autoSizeColumnWidth)
                {
                    // Remove the default resize events from the vertical scroll bars.
                    // They don't seem to work, so we'll use our GridChangedForResize as our workaround.
                    RemoveScrollBarEventHandlers();

                    // Update the grid size when anything would cause the available grid width to change.
                    // Covers grid resizes, table style collection changes, and data source changes.
                    SizeChanged += GridChangedForResize;
                    TableStyles.CollectionChanged += TableStyles_CollectionChanged;
                    DataSourceChanged += GridChangedForResize;

                    // Set initial table styles proportions to the grid to initialize the table styles.
                    SetWidthTotals();
                }
            }
        }

        /// <summary>
        /// Retrieves the grid table style for the displayed data source.
        /// </summary>
        protected DataGridTableStyle CurrentGridTableStyle
        {
            get
            {
                // Lookup order is the bound DataTable's TableName, then the data source's type
                // name, then DataMember, then the first style. The result is null when the grid
                // has no styles, and an unknown mapping name moves the search on to the next step.
                DataGridTableStyle tableStyle = null;

                // First find the table name from the bound object.
                DataTable boundTable = DataSource as DataTable;
                if (boundTable != null)
                {
                    if (boundTable.TableName != null)
                        tableStyle = TableStyles[boundTable.TableName];
                }
                else if (DataSource != null)
                {
                    // For any source other than a DataTable the short type name is used, so a
                    // DataSet or DataView source matches only a style whose mapping name is
                    // literally that type name, such as "DataView".
                    tableStyle = TableStyles[DataSource.GetType().Name];
                }

                // Now attempt to find a matching grid table style.
                if (tableStyle == null)
                {
                    // A null DataMember is looked up as the empty string.
                    tableStyle = TableStyles[DataMember ?? string.Empty];
                    if (tableStyle == null)
                    {
                        if (TableStyles.Count <= 0)
                            return tableStyle;

                        // With a single style and no earlier match, that style is returned
                        // whatever it is mapped to.
                        tableStyle = TableStyles[0];
                    }
                }

                return tableStyle;
            }
        }
        
        /// <summary>
        /// Gets the current width of the grid.
        /// </summary>
        protected int CurrentGridWidth
        {
            get
            {
                int currentWidth = Width;

                // We have to account for the vertical scrollbars so they don't create a space on the far right.
                // The buffer width accounts for lines at the left of the grid and the edge of the integral height.
                int bufferWidth = 5;

                // Example: Width 500 with 30 rows, 20 visible and a 17-pixel scroll bar gives 500
                // - (17 + 5) = 478; when the rows fit or the bar is hidden it gives 495. A null
                // ListManager makes the lifted comparison false, so only the 5-pixel buffer is
                // subtracted.
                return currentWidth - (ListManager?.Count > VisibleRowCount && VertScrollBar.Visible ? VertScrollBar.Width + bufferWidth : bufferWidth);
            }
        }

        private void NordabexDataGridBaseEx_DataSourceChanged(object sender, EventArgs e)
        {
            // Any exception from preparing the table is shown in a message box and not rethrown,
            // so the new data source remains bound.
            try
            {
                if (DataSource != null)
                    SetDataSource();
            }
            catch(Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        private void TableStyles_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Removed styles lose their cached proportions, and added styles get new ones from
            // their current column widths. For a refresh the element may be null, which
            // SetWidthTotals ignores.
            if (e.Action == CollectionChangeAction.Remove)
                ClearTableStyleData(e.Element as DataGridTableStyle);
            else
                SetWidthTotals(e.Element as DataGridTableStyle);

            // Make sure the latest data sources take affect appropriately.
            ResizeCurrentTableStyle();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles grid resizes, including when the data source changes.
        /// Resizes the columns appropriately if AutoSizeColumnWidth is true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridChangedForResize(object sender, EventArgs e)
        {
            // Both SizeChanged and DataSourceChanged land here. A new data source can select a
            // different table style and change whether the vertical scroll bar takes width.
            ResizeCurrentTableStyle();
        }

        #endregion

        #region Public Methods

        /// <summary>
		/// Resolves the underlying DataTable of the data source, prepares key and default column values
		/// and adds the "Mode" column used to track row state.
		/// </summary>
        private void SetDataSource()
        {
            // Cleared first so that a source which cannot be resolved leaves no stale table for
            // the row helpers. A DataSet with a blank DataMember resolves to no table.
            dtbDataTable = null;

            //Get the underlying DataTable
            if (DataSource == null)
                return;
            else if (DataSource is DataSet && DataMember != null && DataMember.Trim().Length > 0)
                dtbDataTable = ((DataSet)DataSource).Tables[DataMember];
            else if (DataSource is DataTable)
                dtbDataTable = (DataTable)DataSource;
            else if (DataSource is DataView)
                dtbDataTable = ((DataView)DataSource).Table;

            // Only sources that resolve to a DataTable are prepared; other list types leave
            // dtbDataTable null and the table untouched.
            if (dtbDataTable != null)
            {
                //Disable deletion of data in DataView, this is because we still want the removed row to be 
                //displayed with a red cross. The removed rows will only be taken take of when the save button
                //is clicked.
                dtbDataTable.DefaultView.AllowDelete = false;
                DataColumn dtcColumn;

                //Check the primary key, if the key is an int then we assume it is an unque key and set
                //it to autoincrement so we won't miss up the table.
                if (dtbDataTable.PrimaryKey.Length != 0)
                {
                    foreach (DataColumn dtcKeyColumn in dtbDataTable.PrimaryKey)
                    {
                        // Only int and long key columns become auto-increment; other key types are
                        // left alone. The null default lets the auto-increment value be assigned
                        // to new rows.
                        if (dtcKeyColumn.DataType == typeof(int) || dtcKeyColumn.DataType == typeof(long))
                        {
                            dtcKeyColumn.DefaultValue = DBNull.Value;
                            dtcKeyColumn.AutoIncrementStep = 1;
                            dtcKeyColumn.AutoIncrement = true;
                            // The seed is one above the largest existing key, skipping deleted
                            // rows (whose current values cannot be read) and null keys. Example:
                            // keys 3, 7 and 5 give a seed of 8. If every row is deleted or null,
                            // DefaultIfEmpty gives 0 and the seed is 1.
                            if (dtbDataTable.Rows.Count > 0)
                                dtcKeyColumn.AutoIncrementSeed = dtbDataTable.Rows.Cast<DataRow>()
                                    .Where(r => r.RowState != DataRowState.Deleted && !r.IsNull(dtcKeyColumn))
                                    .Select(r => Convert.ToInt64(r[dtcKeyColumn]))
                                    .DefaultIfEmpty(0L).Max() + 1;
                            else
                                dtcKeyColumn.AutoIncrementSeed = 1;
                        }
                    }
                }

                //Loop thru all the non-key columns that does not have a default value
                //and prefill with default value according to their data types
                foreach (DataColumn dtcColumn2 in dtbDataTable.Columns)
                {
                    // Unique and auto-increment columns keep their defaults, and these include the
                    // int and long keys just changed. A non-unique column receives a type-based
                    // default from DataBindingManager.GetDefaultValue only when it has none.
                    if (!dtcColumn2.Unique && !dtcColumn2.AutoIncrement)
                    {
                        if (dtcColumn2.DefaultValue == DBNull.Value)
                            dtcColumn2.DefaultValue = DataBindingManager.GetDefaultValue(dtcColumn2);
                    }
                }

                // An existing Mode column means the table was prepared before. Binding the same
                // table again skips adding the column and leaves the row markers as they are.
                if (dtbDataTable.Columns.Contains("Mode"))
                    return;

                dtcColumn = new DataColumn();
                dtcColumn.ColumnName = "Mode";
                dtcColumn.DataType = typeof(Int32);
                // When a column is added, each existing row takes its default, so every row
                // present at binding time gets Mode 2. The default is then switched to 1, so rows
                // added afterwards start as 1.
                dtcColumn.DefaultValue = 2;
                dtbDataTable.Columns.Add(dtcColumn);
                dtcColumn.DefaultValue = 1;
                // AcceptChanges commits the new column's values, so loaded rows count as unchanged
                // and GetXML does not report them as modified. It also commits every other pending
                // change in the table.
                dtbDataTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Populate DataGrid with DataTable structure and then Set the datasource
        /// </summary>
        /// <param name="tblStyle">DatagridTableStyle</param>
		/// <returns>System.Data.DataTable</returns>
		public DataTable BuildDataSourceFromGridStyle(DataGridTableStyle tblStyle)
        {
            try
            {
                // A null style returns null without touching the grid.
                if (tblStyle != null)
                {
                    DataTable dtbDataSource = new DataTable();
                    // Naming the table after the style's mapping name lets CurrentGridTableStyle
                    // find this style through the bound table's TableName.
                    dtbDataSource.TableName = tblStyle.MappingName;
                    foreach (DataGridColumnStyle col in tblStyle.GridColumnStyles)
                    {
                        // Column types are matched by exact type, so a subclass of a listed column
                        // style, or any other style, falls through every branch. The DataColumn
                        // then keeps its default data type, string, with no default value.
                        DataColumn dtcColumn = new DataColumn();
                        dtcColumn.ColumnName = col.MappingName;

                        //Assign data type/default value to data column added to table
                        if (col.GetType() == typeof(DataGridBoolColumn))
                        {
                            dtcColumn.DataType = typeof(bool);
                            dtcColumn.DefaultValue = true;
                        }
                        else if (col.GetType() == typeof(DataGridTextBoxColumn))
                        {
                            dtcColumn.DataType = typeof(string);
                            dtcColumn.DefaultValue = string.Empty;
                        }
                        else if (col.GetType() == typeof(DataGridIntegerColumn))
                        {
                            dtcColumn.DataType = typeof(long);
                            dtcColumn.DefaultValue = 0;
                        }
                        else if (col.GetType() == typeof(DataGridStringColumn))
                        {
                            dtcColumn.DataType = typeof(string);
                            dtcColumn.DefaultValue = string.Empty;
                        }
                        else if (col.GetType() == typeof(DataGridDecimalColumn))
                        {
                            dtcColumn.DataType = typeof(decimal);
                            dtcColumn.DefaultValue = 0.0M;
                        }
                        else if (col.GetType() == typeof(DataGridPercentageColumn))
                        {
                            dtcColumn.DataType = typeof(float);
                            dtcColumn.DefaultValue = 0.0F;
                        }
                        else if (col.GetType() == typeof(DataGridDateTimeColumn))
                        {
                            dtcColumn.DataType = typeof(DateTime);
                            // Today's date is taken once, when the table is built, not when each
                            // row is added.
                            dtcColumn.DefaultValue = DateTime.Today;
                        }
                        else if (col.GetType() == typeof(DataGridCheckBoxColumn))
                        {
                            dtcColumn.DataType = typeof(bool);
                            dtcColumn.DefaultValue = false;
                        }
                        else if (col.GetType() == typeof(DataGridCurrencyColumn))
                        {
                            dtcColumn.DataType = typeof(decimal);
                            dtcColumn.DefaultValue = 0.0M;
                        }
                        dtbDataSource.Columns.Add(dtcColumn);
                    }

                    // The style is added before the source is set, so it is already in the
                    // collection when DataSourceChanged fires. Setting DataSource then runs
                    // SetDataSource, which adds the Mode column to this new table.
                    TableStyles.Add(tblStyle);
                    DataSource = dtbDataSource;
                    return dtbDataSource;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and the method falls through to return
                // null.
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// This adds a new row to the binded DataView or DataTable.
        /// A DataTable can only be binded if AllowDelete is set to true.
        /// </summary>
        public void AddNew()
        {
            try
            {
                // A row added through the currency manager takes the column defaults set by
                // SetDataSource, including Mode 1 and the next auto-increment key.
                if (objCurrencyManager != null)
                    objCurrencyManager.AddNew();
            }
            catch (Exception sex)
            {
                MessageBox.Show(sex.Message);
            }
        }

        /// <summary>
        /// This commits the changes on the current row of the view binded to the grid.
        /// This will have no effect if the view was not binded from the client.
        /// This will have no effect if AutoCommit is set to true.
        /// </summary>
        public void Commit()
        {
            try
            {
                // Ends the pending edit of the current item, pushing the edited cell values into
                // the row; any failure is shown in a message box.
                if (objCurrencyManager != null)
                    objCurrencyManager.EndCurrentEdit();
            }
            catch (Exception sex)
            {
                MessageBox.Show(sex.Message);
            }
        }

        /// <summary>
		/// This cancel the changes on the current row of the view binded to the grid.
		/// This will have no effect if the view was not binded from the client.
		/// </summary>
		public void CancelEdit()
        {
            try
            {
                // Discards the pending edit of the current item; a row just added with AddNew is
                // dropped by the cancel.
                if (objCurrencyManager != null)
                    objCurrencyManager.CancelCurrentEdit();
            }
            catch (Exception sex)
            {
                MessageBox.Show(sex.Message);
            }
        }

        /// <summary>
        ///This deletes the current row from the binded DataView or DataTable.
        ///A DataTable can only be binded if AllowDelete is set to true.
        /// </summary>
        public void Delete()
        {
            try
            {
                // Deletion goes through DataRow.Delete and Rows.Remove, not through the view, so
                // it works even though SetDataSource turns off deletion in the default view.
                // Nothing happens when AllowDelete is false or no list is bound.
                if (objCurrencyManager != null && this.blnAllowDelete)
                {
                    // Selected items are collected before any row changes, because removing rows
                    // shifts the indices that IsSelected and List are read with. The loop runs
                    // from the last index down.
                    ArrayList arlRows = new ArrayList();
                    for (int i = objCurrencyManager.Count - 1; i >= 0; i--)
                    {
                        if ((this.IsSelected(i)))
                        {
                            arlRows.Add(objCurrencyManager.List[i]);
                        }
                    }

                    for (int j = 0; j < arlRows.Count; j++)
                    {
                        //Calculate current location		
                        if (arlRows[j].GetType() == typeof(DataRowView))
                        {
                            DataRowView dtrvDataRow = (DataRowView)arlRows[j];

                            // Mode 1 marks a row added after binding. It is removed from the table
                            // outright and leaves no trace for GetXML.
                            if (dtrvDataRow.Row["Mode"] != null)
                            {
                                if ((int)dtrvDataRow.Row["Mode"] == 1)
                                {
                                    dtbDataTable.Rows.Remove(dtrvDataRow.Row);
                                }
                                else
                                {
                                    // Other rows get Mode 3, and AcceptChanges commits that value
                                    // before Delete marks the row deleted. The committed value is
                                    // what GetXML later restores when it rejects the deletion.
                                    dtrvDataRow.Row["Mode"] = 3;
                                    dtrvDataRow.Row.AcceptChanges();
                                    dtrvDataRow.Row.Delete();
                                }
                            }
                            else
                                dtrvDataRow.Row.Delete();
                        }
                    }
                    arlRows.Clear();
                    SelectRow();
                }
            }
            catch (Exception sex)
            {
                MessageBox.Show(sex.Message);
            }
        }

        /// <summary>
        /// This returns a DataTable that contains a newly added row.
        /// </summary>
        /// <returns>return DataTable</returns>
		public DataTable AddNewRow()
        {
            // The local table hides the field; the field is only read as the source of the copy.
            System.Data.DataTable dtbDataTable = null;
            try
            {
                if (this.dtbDataTable == null)
                    return null;
                // Copy then Clear keeps the schema, keys and column defaults, including Mode and
                // the auto-increment settings, with no rows. The new row is filled from those
                // defaults, so its Mode is 1.
                dtbDataTable = this.dtbDataTable.Copy();
                dtbDataTable.Clear();
                System.Data.DataRow dtrNewRow = dtbDataTable.NewRow();
                dtbDataTable.Rows.Add(dtrNewRow);
            }
            catch (Exception sex)
            {
                // If the copy or the add fails, the message is shown and whatever was built so far
                // is returned, possibly null or an empty table.
                MessageBox.Show(sex.Message);
            }
            return dtbDataTable;
        }

        /// <summary>
		/// This returns a DataTable that contains the current selected row of values.
		/// </summary>
		/// <returns>return DataTable</returns>
		public DataTable EditRow()
        {
            System.Data.DataTable dtbDataTable = null;
            try
            {
                if (this.dtbDataTable == null)
                    return null;
                dtbDataTable = this.dtbDataTable.Copy();
                dtbDataTable.Clear();

                // The current item's values are loaded as one new row, and with acceptChanges
                // false the row stays in the Added state. If there is no current item, or it is
                // not a DataRowView, the call throws and the emptied copy is returned after the
                // message box.
                dtbDataTable.LoadDataRow(((DataRowView)objCurrencyManager.Current).Row.ItemArray, false);

            }
            catch (Exception sex)
            {
                MessageBox.Show(sex.Message);
            }
            return dtbDataTable;
        }

        /// <summary>
        ///This returns the updated current row
        /// </summary>
		/// <returns>return DataRow</returns>
		public DataRow GetEditDataRow()
		{
			// Returns the single row that EditRow loaded. When EditRow returned null, or failed
			// and returned its empty copy, the result is null.
			DataTable dtbOut = EditRow();
			if(dtbOut != null && dtbOut.Rows.Count > 0)
				return dtbOut.Rows[0];
			
			return null;
		}

        /// <summary>
        /// This returns an XML string that represents the changes in the client's data.
        /// Changes are used to trasmit more efficiently and beside for concurrency handling.
        /// </summary>
        /// <returns>return XML string.</returns>
		public string GetXML()
		{
			// Expects dtbDataTable to have been resolved by SetDataSource. Modified and added rows
			// go into one change table and deleted rows into another.
			DataSet dsSet = new DataSet();
			DataTable dtAdded = dtbDataTable.GetChanges(DataRowState.Modified | DataRowState.Added);
			DataTable dtRemoved = dtbDataTable.GetChanges( DataRowState.Deleted | DataRowState.Detached);

			if(dtAdded != null)
			{
				dsSet.Tables.Add(dtAdded);
			}
            
			if(dtRemoved != null)
			{
				//Mark the removed row as rejected so it does not conflict with the added and updated rows
				foreach(DataRow dtr in dtRemoved.Rows)
				{
					// Rejecting the deletion in the change copy brings each row back with its
					// committed values. For rows removed by Delete these include Mode 3, so the
					// XML lists them as ordinary rows.
					dtr.RejectChanges();
				}

				// Both change tables carry the bound table's name, so Merge folds the removed rows
				// into the table already added; adding a second table with that name directly
				// would fail.
				if(dtAdded != null)
					dsSet.Merge(dtRemoved);
				else
					dsSet.Tables.Add(dtRemoved);
			}
			return dsSet.GetXml();
		}

        /// <summary>
        /// This returns a partial XML that contains only the removed rows and the primary keys.
        /// </summary>
        /// <returns>return XML string.</returns>
		public string GetDeleteXML()
		{
            // The dataset name becomes the XML root element. Without a bound list manager the
            // result holds no table.
            DataSet dsSet = new DataSet("Delete");
            if (objCurrencyManager != null)
            {
                // Clone copies only the schema, so the output holds just the rows exported below.
                DataTable dtbDataTable = this.dtbDataTable.Clone();
                ArrayList arlRows = new ArrayList();
                for (int i = objCurrencyManager.Count - 1; i >= 0; i--)
                {
                    if ((this.IsSelected(i)))
                    {
                        arlRows.Add(objCurrencyManager.List[i]);
                    }
                }

                for (int j = 0; j < arlRows.Count; j++)
                {
                    //Calculate current location		
                    if (arlRows[j].GetType() == typeof(DataRowView))
                    {
                        DataRowView dtrvDataRow = (DataRowView)arlRows[j];
                        // Committing the row first means the later RejectChanges undoes only the
                        // Mode change. The grid row keeps its previous Mode, while the exported
                        // copy carries 3.
                        dtrvDataRow.Row.AcceptChanges();

                        if (dtrvDataRow.Row["Mode"] != null)
                        {
                            // Every selected row except one marked 1 is exported. Example:
                            // selected rows with Mode 2 and Mode 1 produce one exported row.
                            if (dtrvDataRow.Row["Mode"] == null || dtrvDataRow.Row["Mode"] == DBNull.Value || (int)dtrvDataRow.Row["Mode"] != 1)
                            {
                                dtrvDataRow.Row["Mode"] = 3;
                                // ImportRow copies the row, including Mode 3, into the clone
                                // before the grid row's Mode is reverted.
                                dtbDataTable.ImportRow(dtrvDataRow.Row);
                                dtrvDataRow.Row.RejectChanges();
                            }
                        }
                    }
                }
                arlRows.Clear();
                SelectRow();
                dsSet.Tables.Add(dtbDataTable);
            }
            return dsSet.GetXml();
        }

        /// <summary>
		/// Removes the selected rows.
		/// </summary>
        public DataTable RemoveSelectedRows()
        {
            // Returns null when nothing is bound or no table was resolved.
            if (objCurrencyManager != null && this.dtbDataTable != null)
            {
                DataTable dtbDataTable = this.dtbDataTable.Clone();
                ArrayList arlRows = new ArrayList();
                // Indices are walked from last to first, so the returned table lists the selected
                // rows in reverse grid order. Collecting them first keeps the removals from
                // shifting indices that have not been read yet.
                for (int i = objCurrencyManager.Count - 1; i >= 0; i--)
                {
                    if ((this.IsSelected(i)))
                    {
                        arlRows.Add(objCurrencyManager.List[i]);
                    }
                }

                for (int j = 0; j < arlRows.Count; j++)
                {
                    //Calculate current location		
                    if (arlRows[j].GetType() == typeof(DataRowView))
                    {
                        DataRowView dtrvDataRow = (DataRowView)arlRows[j];
                        dtbDataTable.ImportRow(dtrvDataRow.Row);
                        // Rows.Remove detaches the row instead of marking it deleted, so GetXML
                        // reports nothing for it; the imported copy is the only record left.
                        this.dtbDataTable.Rows.Remove(dtrvDataRow.Row);
                    }
                }
                arlRows.Clear();
                return dtbDataTable;
            }
            return null;
        }

        /// <summary>
        /// This returns a DataTable that contains copies of the selected rows.
        /// </summary>
        /// <returns>return DataTable</returns>
        public DataTable GetSelectedRows()
        {
            // Same selection walk as RemoveSelectedRows, but the bound table is left untouched.
            // Example: with rows 1 and 4 selected, the result holds the copy of row 4 first, then
            // row 1.
            if (objCurrencyManager != null && this.dtbDataTable != null)
            {
                DataTable dtbDataTable = this.dtbDataTable.Clone();
                ArrayList arlRows = new ArrayList();
                for (int i = objCurrencyManager.Count - 1; i >= 0; i--)
                {
                    if ((this.IsSelected(i)))
                    {
                        arlRows.Add(objCurrencyManager.List[i]);
                    }
                }

                for (int j = 0; j < arlRows.Count; j++)
                {
                    //Calculate current location		
                    if (arlRows[j].GetType() == typeof(DataRowView))
                    {
                        DataRowView dtrvDataRow = (DataRowView)arlRows[j];
                        dtbDataTable.ImportRow(dtrvDataRow.Row);
                    }
                }
                arlRows.Clear();
                return dtbDataTable;
            }
            return null;
        }

        /// <summary>
        /// Updates the mapping name of the provided table style, and updates the associated table style in this grid.
        /// </summary>
        /// <param name="tableStyle">The table style to update (based on instance comparison, not equality).</param>
        /// <param name="updatedName">The new mapping name.</param>
        public void UpdateMappingName(DataGridTableStyle tableStyle, string updatedName)
        {
            // The style must be in this grid's collection by reference; null arguments or a style
            // from elsewhere do nothing.
            if (tableStyle == null || updatedName == null || !TableStyles.Contains(tableStyle))
                return;

            // Cache entries are keyed by mapping name, so the old entries are removed before the
            // rename; otherwise they would stay under the old name.
            ClearTableStyleData(tableStyle);

            tableStyle.MappingName = updatedName;
            // Proportions are rebuilt from the columns' current widths, which after earlier
            // resizes are the scaled widths. This runs even when AutoSizeColumnWidth is false, so
            // the renamed style is cached and the current style resized.
            SetWidthTotals(tableStyle);
            ResizeCurrentTableStyle();
        }

        #endregion

        #region Event Handlers

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Passes the key straight to the base grid and returns its result unchanged.
            var result = base.ProcessCmdKey(ref msg, keyData);
            return result;
        }

        #endregion

        #region Private Methods

        private void SetWidthTotals()
        {
            // Builds the cache for every style currently in the collection; the overload skips
            // styles without columns.
            foreach (DataGridTableStyle tableStyle in TableStyles)
            {
                SetWidthTotals(tableStyle);
            }
        }

        private void SetWidthTotals(DataGridTableStyle tableStyle)
        {
            // Null styles, styles without a column collection and styles with no columns return
            // without touching the cache.
            if (!(tableStyle?.GridColumnStyles?.Count > 0))
                return;

            // Set the total width of the grid based on the total width of the columns.
            int totals = tableStyle.GridColumnStyles.Cast<DataGridColumnStyle>().Sum(style => style.Width);

            // Set the scale as a factor of the total grid width based on the table style's column width total.
            Func<DataGridColumnStyle, double> scaleFunc;
            // Example: widths 100, 50 and 50 total 200 and give proportions 0.5, 0.25 and 0.25.
            // When every width is 0, each of n columns gets 1/n instead, so nothing is divided by
            // zero.
            if (totals > 0)
            {
                scaleFunc = style =>
                {
                    return (style.Width / (double)totals);
                };
            }
            else
            {
                scaleFunc = style =>
                {
                    return 1 / (double)tableStyle.GridColumnStyles.Count;
                };
            }

            // The stored total is compared with the next available width. Proportions are keyed by
            // column mapping name, and duplicate column mapping names in one style make
            // ToDictionary throw.
            _widthTotals[tableStyle.MappingName] = totals;
            _tableStyleWidthScales[tableStyle.MappingName] =
                tableStyle.GridColumnStyles.Cast<DataGridColumnStyle>().ToDictionary(style => style.MappingName,
                    style => scaleFunc(style));
        }

        /// <summary>
        /// Sets the column widths in the provided grid table style based on the cached scale values.
        /// Does nothing if no widths have been cached or the provided grid table style is null.
        /// </summary>
        /// <param name="tableStyle">The table style to resize.</param>
        private void SetTableStyleColumnWidths(DataGridTableStyle tableStyle)
        {
            // Available width is the grid width minus the row header when headers are shown. For a
            // null style it is the plain grid width, and the check below then returns.
            int newTotalWidth = (tableStyle?.RowHeadersVisible == true)
                ? CurrentGridWidth - tableStyle.RowHeaderWidth
                : CurrentGridWidth;

            // Nothing is resized when there is no room, when the style has no columns or was never
            // cached, or when the available width is within 5 pixels of the width last applied.
            if (newTotalWidth <= 0 || !(tableStyle?.GridColumnStyles?.Count > 0) ||
                !_widthTotals.ContainsKey(tableStyle.MappingName) || 
                !_tableStyleWidthScales.ContainsKey(tableStyle.MappingName) || 
                Math.Abs(_widthTotals[tableStyle.MappingName] - newTotalWidth) <= 5)
            {
                return;
            }

            SuspendLayout();
                
            int totalWidth = 0;
            Dictionary<string, double> widthScales = _tableStyleWidthScales[tableStyle.MappingName];
            DataGridColumnStyle lastVisibleStyle = null;
            foreach (DataGridColumnStyle style in tableStyle.GridColumnStyles)
            {
                // Each width is truncated from its proportion, so the sum can fall short. Example:
                // 365 pixels with proportions 0.5, 0.25 and 0.25 gives 182, 91 and 91, a total of
                // 364. Every column must have a cached proportion, or the lookup throws.
                style.Width = (int)(widthScales[style.MappingName] * newTotalWidth);
                totalWidth += style.Width;
                if (style.Width > 0)
                    lastVisibleStyle = style;
            }

            // The last column with a positive width absorbs the shortfall. In the example it
            // becomes 365 - (364 - 91) = 92, so the columns fill exactly 365; zero-width columns
            // stay hidden and never absorb it.
            if (lastVisibleStyle != null)
            {
                // Remove this column's currently derived width.
                totalWidth -= lastVisibleStyle.Width;

                // Make the column width min use all the available grid widths.
                lastVisibleStyle.Width = newTotalWidth - totalWidth;

                // Now add the width back in case another property sets width later on with hck objects.
                totalWidth += lastVisibleStyle.Width;
            }

            // Update the width cache based on the new total width of the grid.
            _widthTotals[tableStyle.MappingName] = totalWidth;

            ResumeLayout();

            SelectRow();
        }

        /// <summary>
        /// Resizes the current table style based on derived column proportions.
        /// </summary>
        private void ResizeCurrentTableStyle()
        {
            // Only the style currently shown is resized; other cached styles keep their widths
            // until they become current and a resize event arrives.
            SetTableStyleColumnWidths(CurrentGridTableStyle);
        }

        private void ClearTableStyleData(DataGridTableStyle tableStyle)
        {
            // Styles without a mapping name have no cache entries, and removing an absent key does
            // nothing.
            if (tableStyle?.MappingName == null)
                return;

            _widthTotals.Remove(tableStyle.MappingName);
            _tableStyleWidthScales.Remove(tableStyle.MappingName);
        }

        #endregion
    }
}
