/*
 * Builds the WinForms columns for a search result grid from constant entries, where each entry's
 * CONST_VAL names a public instance property of CustomerLocationResult and its CONST_NAME gives
 * the header text. A static, lock-guarded map caches the reflected property for each name and is
 * shared by every instance. The constructor first fills that map, then reads it back through
 * GetPropertyMapInfo to pick a check box or text box column per entry. AllColumns hands out the
 * built columns, and Dispose releases them.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using FWK.UI;
    using FWK.UI.DataGridView.Columns;
    using Shared.Models.Common;
    using Shared.Models.Search.CustomerLocation;

    /// <summary>
    /// Class to build the columns of the search grid
    /// </summary>
    internal class SearchDataGridViewColumns : DataGridViewColumns, IDisposable
    {
        #region Readonly Fields

        /// <summary>
        /// Dictionary with property info needed for Binding
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> PropertyMap;

        #endregion

        #region Fields

        /// <summary>
        /// List with columns for the grid
        /// </summary>
        private List<DataGridViewColumn> columns;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="SearchDataGridViewColumns" /> class.
        /// </summary>
        static SearchDataGridViewColumns()
        {
            // The map lives for the process and entries are never removed, so each name is
            // reflected at most once.
            PropertyMap = new Dictionary<string, PropertyInfo>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchDataGridViewColumns"/> class.
        /// </summary>
        /// <param name="searchColumns">The columns.</param>
        /// <param name="isMultiSelect">if set to <c>true</c> [is multi select].</param>
        /// <exception cref="ArgumentNullException"><paramref name="searchColumns"/> in null</exception>
        public SearchDataGridViewColumns(IEnumerable<NORDABEXConstantEntry> searchColumns, bool isMultiSelect)
        {
            if (searchColumns == null)
            {
                // Thrown before any column is built.
                throw new ArgumentNullException("searchColumns");
            }

            columns = new List<DataGridViewColumn>();
            // In multi-select mode, a non-sortable check box column bound to IsSelected always
            // comes first, ahead of the sorted search columns.
            if (isMultiSelect)
            {
                DataGridViewCheckBoxColumn dgvcbc = new DataGridViewCheckBoxColumn();
                dgvcbc.DataPropertyName = "IsSelected";
                dgvcbc.HeaderText = ResourceHolder.GetGridHeaders("Search.IsSelected");
                dgvcbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvcbc.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                dgvcbc.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.columns.Add(dgvcbc);
            }

            // The lock is needed because the map is static and shared across instances. Names with
            // no matching property are still stored, with a null value because GetProperty returns
            // null. The ContainsKey check keeps a duplicate CONST_VAL from making Add throw.
            lock (PropertyMap)
            {
                Type type = typeof(CustomerLocationResult);
                foreach (NORDABEXConstantEntry sc in searchColumns)
                {
                    if (!PropertyMap.ContainsKey(sc.CONST_VAL))
                    {
                        PropertyMap.Add(sc.CONST_VAL, type.GetProperty(sc.CONST_VAL, BindingFlags.Public | BindingFlags.Instance));
                    }
                }
            }

            // Columns follow SORT_ORDER, not input order: entries with SORT_ORDER 2 and 1 end up
            // as the second and first columns.
            foreach (NORDABEXConstantEntry col in searchColumns.OrderBy(o => o.SORT_ORDER))
            {
                PropertyInfo pi = GetPropertyMapInfo(col.CONST_VAL);
                // Null for a name that is not a public instance property of
                // CustomerLocationResult, so that entry silently gets no column.
                if (pi != null)
                {
                    DataGridViewColumn newColumn;

                    // Only exact bool gets a check box; a bool? property falls through to a text
                    // box column.
                    if (pi.PropertyType.Equals(typeof(bool)))
                    {
                        newColumn = new DataGridViewCheckBoxColumn();
                        newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                    }
                    else
                    {
                        newColumn = new DataGridViewTextBoxColumn();
                    }

                    newColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Every data column is read-only, so only the IsSelected column can be edited.
                    newColumn.ReadOnly = true;
                    newColumn.Name = col.CONST_VAL;
                    newColumn.DataPropertyName = col.CONST_VAL;
                    newColumn.HeaderText = col.CONST_NAME;
                    this.columns.Add(newColumn);
                }
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets all columns.
        /// </summary>
        /// <value>All columns.</value>
        public override DataGridViewColumn[] AllColumns
        {
            get
            {
                // Each call returns a new array, but its elements are the same column objects held
                // in the list.
                return this.columns.ToArray();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the property map info.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>PropertyInfo.</returns>
        internal static PropertyInfo GetPropertyMapInfo(string key)
        {
            PropertyInfo result;
            lock (PropertyMap)
            {
                // Returns null both for unknown keys and for names cached with no property found.
                if (!PropertyMap.TryGetValue(key, out result))
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Disposes all columns.
        /// </summary>
        public void Dispose()
        {
            // Also disposes the columns already handed out through AllColumns, since they are the
            // same objects.
            foreach (DataGridViewColumn col in this.columns)
            {
                col.Dispose();
            }
        }

        #endregion Methods
    }
}
