/*
 * Turns the WinForms DataGrid into a read-only, row-selecting grid that drives the edit and delete
 * buttons of sibling NordabexTriBtnGrp controls, restyles itself from the skin engine and
 * localizes column headers. When the grid is rebound, it attaches a CurrencyManager. Position
 * changes on that manager, along with mouse, keyboard, enter and scroll events, lead into
 * ToggleButtons or DisableTributtons. intLastFocusRow is the shared state that carries the focused
 * row across leaving, re-entering and rebinding. When the grid is bound and read-only, keyboard
 * handling replaces arrow and Tab navigation, and Enter or a double-click may click the sibling
 * edit button. Skin colors are set on the grid first and then copied to every table style, both on
 * a skin change and when table styles change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Skins.Interfaces;
using NORDABEX.UMS.SDK.Common;

namespace NORDABEX.UMS.FWK.UI.DataGrid
{

    public class NordabexDataGrid : System.Windows.Forms.DataGrid, ISkinnable, IWPFChildAware
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern uint SendMessage(IntPtr Handle, uint wMsg, uint wParam, uint lParam);

        const Int32 WM_LBUTTONDOWN = 0x0201;
        const Int32 WM_LBUTTONUP = 0x0202;
        const Int32 WM_RBUTTONDOWN = 0x0204;
        const Int32 WM_RBUTTONUP = 0x0205;

        private System.ComponentModel.Container components;
        /// <summary>
        /// Row to restore on re-entry or rebinding. It is set on leave, Tab, Shift+Tab,
        /// double-click and Enter, and is clamped or repositioned when the row count shrinks.
        /// Starts at 0.
        /// </summary>
        private int intLastFocusRow;
        /// <summary>
        /// -1 means no column header has been clicked yet, so the first header click always counts
        /// as a new column.
        /// </summary>
        private int intLastSortCol = -1;
        private bool LastSortAsc = true;
        /// <summary>
        /// Manager of the bound list, captured on rebinding so its PositionChanged handler can be
        /// detached before a new one is attached. GetCurrentTableStyle returns null while it is
        /// null.
        /// </summary>
        private CurrencyManager objCurrencyManager = null;
        /// <summary>
        /// Null when no holder or no IDataGridSkin was supplied, which makes ApplySkin reset every
        /// color to its default.
        /// </summary>
        private IDataGridSkin skin;
        private int intLastMouseRow = -1;
        private int intLastMouseCol = -1;
        /// <summary>
        /// WPF element hosting the grid. When it is null, IsInputKey falls back to the base
        /// behavior and key bindings are not consulted.
        /// </summary>
        public System.Windows.UIElement ParentElement { get; set; }

        /// <summary>
        /// Runs the default constructor, then registers with the container so the container
        /// disposes the grid along with its other components.
        /// </summary>
        public NordabexDataGrid(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        public NordabexDataGrid()
        {
            InitializeComponent();

            // Applies the skin current at creation and listens for later changes on the static
            // SkinEngine event. Dispose unsubscribes, since a static event keeps every subscriber
            // reachable.
            SetSkin(SkinEngine.CurrentSkin);
            SkinEngine.SkinChanged += SkinEngine_SkinChanged;
        }

        /// <summary>
        /// Raised by OnEnterKeyPress when Enter is pressed in the bound read-only grid. When
        /// anything subscribes, it replaces the default select-and-edit behavior.
        /// </summary>
        [Category("Action")]
        public event EnterKeyPressHandler EnterKeyPress;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Detaching from the static SkinChanged event stops skin changes from reaching a
                // disposed grid. Each table style is disposed with the grid.
                SkinEngine.SkinChanged -= SkinEngine_SkinChanged;
                foreach (DataGridTableStyle ts in this.TableStyles)
                {
                    ts.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts read-only, which is the condition that turns on the custom navigation in
        /// ProcessCmdKey. Every behavior handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.CaptionVisible = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            this.Size = new System.Drawing.Size(130, 239);
            this.Click += new System.EventHandler(this.NordabexDataGrid_Click);
            this.DataSourceChanged += new System.EventHandler(this.NordabexDataGrid_DataSourceChanged);
            this.DoubleClick += new System.EventHandler(this.NordabexDataGrid_DoubleClick);
            this.MouseUp += new MouseEventHandler(NordabexDataGrid_MouseUp);
            this.CurrentCellChanged += new System.EventHandler(this.NordabexDataGrid_CurrentCellChanged);
            this.Leave += new System.EventHandler(this.NordabexDataGrid_Leave);
            this.Scroll += new System.EventHandler(this.NordabexDataGrid_Scroll);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NordabexDataGrid_MouseMove);
            this.TableStyles.CollectionChanged += TableStyles_CollectionChanged;

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Left-button handler. A header click records sort state and disables the sibling edit and
        /// delete buttons. A click elsewhere reselects the current row and refreshes the buttons
        /// when the bound list has rows, or disables them when the list is empty or the grid is
        /// unbound.
        /// </summary>
        void NordabexDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            var pt = new Point(e.X, e.Y);
            var ht = this.HitTest(pt);

            if (e.Button == MouseButtons.Left)
            {
                if (ht.Type == HitTestType.ColumnHeader)
                {
                    // Example: clicking header 2 twice flips the direction after the first click;
                    // then clicking header 4 records column 4 and resets to ascending.
                    if (ht.Column == intLastSortCol)
                        LastSortAsc = !LastSortAsc;
                    else
                    {
                        intLastSortCol = ht.Column;
                        LastSortAsc = true;
                    }

                    DisableTributtons();
                    return;
                }

                if (this.DataSource != null && this.DataMember != null)
                {
                    int rowCount = this.BindingContext[this.DataSource, this.DataMember].Count;
                    this.CurrentCell = new DataGridCell(this.CurrentCell.RowNumber, this.CurrentCell.ColumnNumber);

                    // With rows present, the current row is highlighted and the button states come
                    // from ToggleButtons' permission checks. An empty list disables both buttons.
                    if (rowCount > 0)
                    {
                        this.Select(this.CurrentCell.RowNumber);
                        this.ToggleButtons();
                    }
                    else
                    {
                        this.DisableTributtons();
                    }
                }
                else
                {
                    this.DisableTributtons();
                }
            }
        }
        
        private void NordabexDataGrid_DoubleClick(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The pointer position is read from the cursor because EventArgs carries no coordinates.
        /// The hit row becomes current, selected and remembered in intLastFocusRow. Edit and delete
        /// rights are then resolved from the form before the sibling button groups are driven.
        /// Double-clicks outside cells and row headers, or before the handle exists, do nothing.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (this.Created)
            {
                Point p = this.PointToClient(Cursor.Position);
                HitTestInfo hit = this.HitTest(p);

                if (hit.Type == HitTestType.RowHeader || hit.Type == HitTestType.Cell)
                {
                    this.CurrentCell = new DataGridCell(hit.Row, hit.Column);
                    this.Select(hit.Row);
                    intLastFocusRow = hit.Row;

                    // Defaults for a form of neither kind: both rights are granted and the mode is
                    // 0.
                    bool editButtonEnabled = true;
                    bool deleteButtonEnabled = true;
                    int maintenanceMode = 0;
                    int intUserPermission = 0;

                    var form = this.FindFormEx();
                    if (form is NordabexForms.NordabexForm)
                    {
                        editButtonEnabled = ((NordabexForms.NordabexForm)form).EditBtnEnabled();
                        deleteButtonEnabled = ((NordabexForms.NordabexForm)form).DeleteBtnEnabled();
                        maintenanceMode = ((NordabexForms.NordabexForm)form).FormMode;
                        intUserPermission = ((NordabexForms.NordabexForm)form).PermissionID;
                    }
                    else if (form is NordabexForms.NordabexBaseForm)
                    {
                        intUserPermission = ((NordabexForms.NordabexBaseForm)form).PermissionID;
                        maintenanceMode = ((NordabexForms.NordabexBaseForm)form).FormMode;

                        // Edit needs at least the View permission value and delete needs exactly
                        // the Delete value. For example, a permission equal to View allows edit
                        // but not delete.
                        editButtonEnabled = intUserPermission >= (int)AccessPermission.View;
                        deleteButtonEnabled = intUserPermission == (int)AccessPermission.Delete;
                    }

                    // Every sibling button group of exactly this type, not subclasses, gets its
                    // edit button enabled for the current form mode and then clicked, so a
                    // double-click launches the edit action.
                    if (editButtonEnabled)
                    {
                        foreach (var nordabexControl in this.Parent.Controls)
                        {
                            if (nordabexControl.GetType() == typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp))
                            {
                                FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp triBtnGrp = (FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)nordabexControl;
                                if (maintenanceMode == (int)FormMode.View)
                                    triBtnGrp.EnableEditButtonOnly();
                                else
                                    triBtnGrp.EnableEditButton();
                                triBtnGrp.NordabexEditBtn.PerformClick();
                            }
                        }
                    }
                    // Delete is enabled after the edit click, and only on groups that report
                    // delete permission as applicable.
                    if (deleteButtonEnabled)
                    {
                        foreach (var nordabexControl in this.Parent.Controls)
                        {
                            if (nordabexControl.GetType() == typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp))
                            {
                                FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp triBtnGrp = (FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)nordabexControl;

                                if (triBtnGrp.IsDeletePermissionApplicable)
                                {
                                    triBtnGrp.EnableDeleteButton();
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Keeps the row of the current cell highlighted whenever the current cell moves, whether
        /// by mouse, keyboard or code.
        /// </summary>
        private void NordabexDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            this.Select(this.CurrentCell.RowNumber);
        }
        
        /// <summary>
        /// Re-entry restores the remembered row, clamped to the last row. For example,
        /// intLastFocusRow 7 with 5 rows becomes 4, and an empty list gives -1, which skips
        /// selection. The buttons are then enabled through ToggleButtons, or disabled when no rows
        /// exist.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            if (!this.Disposing && !this.IsDisposed)
            {
                if (this.DataSource != null && this.DataMember != null)
                {
                    var cm = this.BindingContext[DataSource, DataMember] as CurrencyManager;
                    // Without a CurrencyManager there is no row count, so nothing is restored and
                    // the buttons are left as they are.
                    if (cm == null) return;

                    int rowCount = cm.Count;

                    if (intLastFocusRow > rowCount - 1)
                        intLastFocusRow = rowCount - 1;

                    if (intLastFocusRow >= 0)
                        this.Select(intLastFocusRow);

                    if (rowCount > 0)
                    {
                        ToggleButtons();
                    }
                    else
                    {
                        DisableTributtons();
                    }
                }
            }
        }

        /// <summary>
        /// After the grid's own mouse-up handling, a header click resolves the column style of the
        /// active table style and raises ColumnHeaderClicked. Without a matching table style
        /// nothing is raised.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            var ht = this.HitTest(e.X, e.Y);

            if (ht.Type == HitTestType.ColumnHeader)
            {
                var tableStyle = this.GetCurrentTableStyle();
                if (tableStyle != null)
                {
                    var column = tableStyle.GridColumnStyles[ht.Column];
                    if (column != null)
                        OnColumnHeaderClicked(column);
                }
            }
        }

        /// <summary>
        /// Override point for header clicks. A null column is rejected before the event is raised
        /// through the RaiseEvent helper.
        /// </summary>
        protected virtual void OnColumnHeaderClicked(DataGridColumnStyle column)
        {
            if (column == null) throw new ArgumentNullException("column");
            this.RaiseEvent(ColumnHeaderClicked, column);
        }

        public event EventHandler<NORDABEX.UMS.SDK.Common.EventArgs<DataGridColumnStyle>> ColumnHeaderClicked;

        /// <summary>
        /// Looks the column up by mapping name in the active table style and sorts by it. A missing
        /// style or column returns without sorting, while a null or empty name throws.
        /// </summary>
        public void SortColumn(string columnName, ListSortDirection sortDirection)
        {
            if (string.IsNullOrEmpty(columnName)) throw new ArgumentException("No column name provided.", "columnName");

            var tableStyle = this.GetCurrentTableStyle();
            if (tableStyle == null) return;

            var column = tableStyle.GridColumnStyles[columnName];
            if (column == null) return;

            this.SortColumn(column, sortDirection);
        }

        /// <summary>
        /// Sorts the bound list through the grid's ListManager, using the PropertyDescriptor of the
        /// column style's binding.
        /// </summary>
        public void SortColumn(DataGridColumnStyle column, ListSortDirection sortDirection)
        {
            if (column == null) throw new ArgumentNullException("column");

            this.ListManager.SetSort(column.PropertyDescriptor, sortDirection);
        }

        /// <summary>
        /// Read from the ListManager on each access rather than cached in this class.
        /// </summary>
        public ListSortDirection SortDirection { get { return this.ListManager.GetSortDirection(); } }

        public PropertyDescriptor SortProperty { get { return this.ListManager.GetSortProperty(); } }

        /// <summary>
        /// Finds the table style whose mapping name matches the bound data. The name comes from the
        /// table of the current DataRowView when a row is current, otherwise from the TableName of
        /// a bound DataTable, or from DataMember for a bound DataSet. Returns null when there are
        /// no table styles, before a rebinding has captured objCurrencyManager, or when no style
        /// matches. Example: a current row from table Orders picks TableStyles["Orders"].
        /// </summary>
        protected DataGridTableStyle GetCurrentTableStyle()
        {
            string mappingName = null;

            if (this.TableStyles.Count > 0 && this.objCurrencyManager != null)
            {
                if (this.objCurrencyManager.Position > -1 &&
                     this.objCurrencyManager.Current != null &&
                     this.objCurrencyManager.Current is System.Data.DataRowView)
                    mappingName = ((System.Data.DataRowView)this.objCurrencyManager.Current).Row.Table.TableName;
                else if (this.DataSource is DataTable)
                    mappingName = ((DataTable)this.DataSource).TableName;
                else if (this.DataSource is DataSet)
                    mappingName = this.DataMember;
            }

            if (mappingName != null && this.TableStyles[mappingName] != null)
                return this.TableStyles[mappingName];
            else
                return null;
        }

        /// <summary>
        /// Disables delete and edit on every sibling group of exactly the NordabexTriBtnGrp type.
        /// The grid must already have a Parent.
        /// </summary>
        private void DisableTributtons()
        {
            foreach (var ctrl in this.Parent.Controls)
            {
                if (ctrl.GetType() == typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp))
                {
                    FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp triCtrl = (FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)ctrl;
                    triCtrl.NordabexDeleteBtn.Enabled = false;
                    triCtrl.NordabexEditBtn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The row saved here is the one OnEnter and DataSourceChanged later restore.
        /// </summary>
        private void NordabexDataGrid_Leave(object sender, EventArgs e)
        {
            //Snippet to capture last focused row in associated grid
            intLastFocusRow = this.CurrentCell.RowNumber;
        }

        /// <summary>
        /// On each rebinding, the position handler is moved from the previous CurrencyManager to
        /// the new one so it is never attached twice, and TabStop is turned off for an empty list.
        /// Selection is then restored according to how intLastFocusRow compares with the new record
        /// count.
        /// </summary>
        private void NordabexDataGrid_DataSourceChanged(object sender, EventArgs e)
        {
            if (this.DataSource != null && this.DataMember != null)
            {
                if (this.objCurrencyManager != null)
                {
                    this.objCurrencyManager.PositionChanged -= new EventHandler(this.SelectedRowChanged);
                }
                this.objCurrencyManager = this.ListManager;
                this.objCurrencyManager.PositionChanged += new System.EventHandler(this.SelectedRowChanged);

                int intRecordCount = this.BindingContext[this.DataSource, this.DataMember].Count;
                this.TabStop = intRecordCount > 0;

                // Example: with 10 records and intLastFocusRow 3, row 3 is made current in the
                // existing column and selected.
                if (intLastFocusRow >= 0 && intLastFocusRow < intRecordCount)//Grid already have last focused row, restore this
                {
                    if (this.Created)
                    {
                        this.CurrentCell = new DataGridCell(intLastFocusRow, this.CurrentCell.ColumnNumber);

                    }
                    this.Select(intLastFocusRow);
                    ToggleButtons();
                }
                else if (intLastFocusRow == intRecordCount && intRecordCount != 0)//Last focused row has been 
                //deleted in associated grid, restore on last
                {
                    // Example: intLastFocusRow 5 with 5 records, as after the last row is removed,
                    // makes row 4 current in column 0.
                    if (this.Created)
                    {
                        this.CurrentCell = new DataGridCell(intRecordCount - 1, 0);
                    }
                    this.Select(intRecordCount - 1);
                    ToggleButtons();
                }
                else if (intRecordCount == 1)//Grid has only one row, select and focus it
                {
                    if (this.Created)
                    {
                        this.CurrentCell = new DataGridCell(intRecordCount, 0);
                    }
                    this.Select(0);
                    ToggleButtons();
                }
                else if (intRecordCount > 0)
                {
                    // Reaching this branch means the remembered row is either negative or beyond
                    // the count. Only the second case moves the selection: for example, 8 with 5
                    // records selects row 4, while a negative value leaves the selection
                    // untouched.
                    if (intLastFocusRow > intRecordCount)
                    {
                        if (this.Created)
                        {
                            this.CurrentCell = new DataGridCell(intRecordCount - 1, 0);
                        }
                        this.Select(intRecordCount - 1);
                        ToggleButtons();
                    }
                }
                else//Grid binded to no records
                {
                    DisableTributtons();
                }
            }
        }

        /// <summary>
        /// If the current row has lost its selection highlight after a scroll, it is reselected and
        /// the buttons are refreshed. An unbound grid, no current row or an empty list are ignored.
        /// </summary>
        private void NordabexDataGrid_Scroll(object sender, EventArgs e)
        {
            if (this.CurrentCell.RowNumber > -1 && this.DataSource != null &&
                this.BindingContext[this.DataSource, this.DataMember].Count > 0)
            {
                if (!this.IsSelected(this.CurrentCell.RowNumber))
                {
                    this.Select(this.CurrentCell.RowNumber);
                    this.ToggleButtons();
                }
            }
        }

        /// <summary>
        /// Shift+Tab target. It scans siblings in collection order for the first enabled
        /// NordabexTriBtnGrp whose TabIndex is below the grid's, and returns that group's enabled
        /// child with the highest TabIndex. Example: with the grid at TabIndex 5 and a group at 2
        /// with enabled children at 0 and 1, the child at 1 is returned. Otherwise the first
        /// enabled sibling in collection order is returned, which can be the grid itself, or null
        /// when there is no Parent.
        /// </summary>
        private Control PrevValidControl()
        {
            if (this.Parent != null)
            {
                Control frm = this.Parent;
                Control maxIndexCtrl = null;

                if (frm != null)
                {
                    foreach (Control current in frm.Controls)
                    {
                        if (current.GetType().Equals(typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)))
                        {
                            if (current.TabIndex < this.TabIndex && current.Enabled)
                            {
                                foreach (Control subcurrent in current.Controls)
                                {
                                    if (maxIndexCtrl != null)
                                    {
                                        if (subcurrent.Enabled && subcurrent.TabIndex > maxIndexCtrl.TabIndex)
                                        {
                                            maxIndexCtrl = subcurrent;
                                        }
                                    }
                                    else
                                    {
                                        if (subcurrent.Enabled)
                                        {
                                            maxIndexCtrl = subcurrent;
                                        }
                                    }
                                }
                                if (maxIndexCtrl != null)
                                {
                                    return maxIndexCtrl;
                                }
                            }
                        }
                    }

                    foreach (Control current in frm.Controls)
                    {
                        if (current.Enabled)
                        {
                            return current;
                        }
                    }
                }
            }

            return null;
        }

        private Point GetColumnLocation(int col)
        {
            Point pt = new Point(0, 0);
            DataGridColumnStyle dgStyle;

            for (int i = 0; i <= col; i++)
            {
                if (i >= this.TableStyles[0].GridColumnStyles.Count)
                    break;

                dgStyle = this.TableStyles[0].GridColumnStyles[i];

                pt.Y = 10;

                if (i == col)
                    pt.X = pt.X + dgStyle.Width / 2;      //put mouse pointer at center of width
                else
                    pt.X = pt.X + dgStyle.Width;
            }

            return pt;
        }

        private uint PackMessage(short High, short Low)
        {
            return (uint)((High * 0x10000) + Low);
        }

        /// <summary>
        /// Custom keys apply only to a bound, read-only grid; otherwise keys go to the base
        /// DataGrid. Returning true marks a key as consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (this.DataSource != null && this.DataMember != null)
            {
                int intRecordCount = this.BindingContext[this.DataSource, this.DataMember].Count;

                if (this.ReadOnly)
                {
                    // Left and Right are swallowed, so the current cell never moves sideways.
                    if (keyData == Keys.Left)
                    {
                        return true;
                    }
                    else if (keyData == Keys.Right)
                    {
                        return true;
                    }
                    else if (Convert.ToInt32(keyData) == (Convert.ToInt32(System.Windows.Forms.Keys.Shift) + Convert.ToInt32(System.Windows.Forms.Keys.Tab)))
                    {
                        // The integer sum equals Keys.Shift | Keys.Tab because the modifier and
                        // key-code bits do not overlap. The row is remembered and focus moves to
                        // PrevValidControl's choice. The key is consumed even when no control is
                        // found.
                        intLastFocusRow = this.CurrentCell.RowNumber;

                        Control c = this.PrevValidControl();
                        if (c != null)
                        {
                            c.Focus();
                        }
                        return true;
                    }
                    else if (keyData == Keys.Tab)
                    {
                        // Forward counterpart of Shift+Tab, using NextValidControl.
                        intLastFocusRow = this.CurrentCell.RowNumber;

                        Control c = this.NextValidControl();
                        if (c != null)
                        {
                            c.Focus();
                        }
                        return true;
                    }
                    else if (keyData == System.Windows.Forms.Keys.Down)
                    {
                        // Down moves the current cell to column 0 of the next row and moves the
                        // highlight with it. On the last row nothing changes, but the key is still
                        // consumed. Example: with 4 records, row 2 moves to 3 and row 3 stays.
                        int currentRow = this.CurrentCell.RowNumber;
                        if (currentRow < (intRecordCount - 1))
                        {
                            this.CurrentCell = new System.Windows.Forms.DataGridCell(currentRow + 1, 0);
                            this.UnSelect(currentRow);
                            this.Select(currentRow + 1);
                        }
                        return true;
                    }
                    else if (keyData == System.Windows.Forms.Keys.Up)
                    {
                        // Mirrors Down and stops at row 0.
                        int currentRow = this.CurrentCell.RowNumber;
                        if (currentRow > 0)
                        {
                            this.CurrentCell = new System.Windows.Forms.DataGridCell(currentRow - 1, 0);
                            this.UnSelect(currentRow);
                            this.Select(currentRow - 1);
                        }
                        return true;
                    }
                    else if (keyData == System.Windows.Forms.Keys.Return)
                    {
                        // Enter goes to OnEnterKeyPress and is always consumed here.
                        OnEnterKeyPress();
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Tab target. Among siblings with a higher TabIndex, it takes the enabled one with the
        /// lowest TabIndex and returns it if it is an ordinary control. If it is a
        /// NordabexTriBtnGrp, or there is no candidate, the first enabled group with a higher
        /// TabIndex, in collection order, supplies its enabled child with the lowest TabIndex.
        /// Failing both, the first enabled sibling is returned, or null when there is no Parent.
        /// Example: with the grid at 3, a text box at 6 and a group at 4, the group's lowest
        /// enabled child is returned.
        /// </summary>
        private Control NextValidControl()
        {
            if (this.Parent != null)
            {
                Control frm = this.Parent;
                Control nextCtrl = null;
                Control maxIndexCtrl = null;

                if (frm != null)
                {
                    Control minIndexCtrl = null;
                    foreach (Control current in frm.Controls)
                    {
                        if (current.TabIndex > this.TabIndex)
                        {
                            // Only enabled candidates are taken. A later enabled candidate with a
                            // lower TabIndex replaces the earlier one.
                            if (minIndexCtrl != null)
                            {
                                if (current.Enabled && current.TabIndex < minIndexCtrl.TabIndex)
                                {
                                    minIndexCtrl = current;
                                }
                            }
                            else if (current.Enabled)
                            {
                                minIndexCtrl = current;
                            }
                        }
                    }

                    if (minIndexCtrl != null && !minIndexCtrl.GetType().Equals(typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)))
                    {
                        return minIndexCtrl;
                    }

                    foreach (Control current in frm.Controls)
                    {
                        if (current.GetType().Equals(typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)))
                        {
                            if (current.TabIndex > this.TabIndex && current.Enabled)
                            {
                                foreach (Control subcurrent in current.Controls)
                                {
                                    if (maxIndexCtrl != null)
                                    {
                                        if (subcurrent.Enabled && subcurrent.TabIndex < maxIndexCtrl.TabIndex)
                                        {
                                            maxIndexCtrl = subcurrent;
                                        }
                                    }
                                    else
                                    {
                                        if (subcurrent.Enabled)
                                        {
                                            maxIndexCtrl = subcurrent;
                                        }
                                    }
                                }
                                if (maxIndexCtrl != null)
                                {
                                    return maxIndexCtrl;
                                }
                            }
                        }
                    }

                    foreach (Control current in frm.Controls)
                    {
                        if (current.Enabled)
                        {
                            return current;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Enables the edit button, and the delete button as well when both rights allow it, on the
        /// first button group that shares the grid's parent. NordabexForm asks the form for these
        /// rights. NordabexBaseForm derives them from PermissionID: edit needs at least ReadOnly,
        /// and delete needs exactly DeleteAllow. Any other form leaves both enabled.
        /// </summary>
        private void ToggleButtons()
        {
            var form = this.FindFormEx();

            bool editButtonEnabled = true;
            bool deleteButtonEnabled = true;

            if (form is FWK.UI.NordabexForms.NordabexForm)
            {
                editButtonEnabled = ((FWK.UI.NordabexForms.NordabexForm)form).EditBtnEnabled();
                deleteButtonEnabled = ((FWK.UI.NordabexForms.NordabexForm)form).DeleteBtnEnabled();
            }
            else if (form is FWK.UI.NordabexForms.NordabexBaseForm)
            {
                FWK.UI.NordabexForms.NordabexBaseForm _form = form as FWK.UI.NordabexForms.NordabexBaseForm;

                // Edit requires PermissionID to be at least AccessPermission.View, and delete
                // requires it to equal AccessPermission.Delete.
                editButtonEnabled = _form.PermissionID >= (int)AccessPermission.View;
                deleteButtonEnabled = _form.PermissionID == (int)AccessPermission.Delete;
            }

            if (editButtonEnabled)
            {
                foreach (Control ctrl in this.Parent.Controls)
                {
                    if (ctrl.GetType() == typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp))
                    {
                        ((FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)ctrl).EnableEditButtonOnly();
                        // Only the first matching group in Parent.Controls order is changed;
                        // unlike OnDoubleClick, no button is clicked.
                        break;
                    }
                }
            }

            if (editButtonEnabled && deleteButtonEnabled)
            {
                foreach (Control ctrl in this.Parent.Controls)
                {
                    if (ctrl.GetType() == typeof(NordabexBtnGrp.NordabexTriBtnGrp))
                    {
                        ((NordabexBtnGrp.NordabexTriBtnGrp)ctrl).EnableDeleteButtonOnly();
                        break;
                    }
                }
            }
        }

        private void NordabexDataGrid_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Shows the text of the hovered cell as a tooltip. The last row and column are tracked so
        /// the tooltip is only recomputed when the cell changes. On a NordabexForm its ttpCellInfo
        /// is used; otherwise StateController is.
        /// </summary>
        private void NordabexDataGrid_MouseMove(object sender, MouseEventArgs e)
        {
            int lastRowWithTooltip = -1;
        
            try
            {
                var currForm = this.FindFormEx();

                FWK.UI.NordabexForms.NordabexForm frm = currForm as FWK.UI.NordabexForms.NordabexForm;
                if (frm != null)
                {
                    frm.ttpCellInfo.Active = true;
                }

                string toolTipText = "";

                System.Windows.Forms.DataGrid grd = this;
                HitTestInfo hitTest = grd.HitTest(new Point(e.X, e.Y));

                // A table is found only when DataSource is exactly a DataTable or a DataView. On a
                // NordabexForm, an empty table then switches the tooltip off and stops; other
                // sources skip that check.
                DataTable gridTable = null;
                if (this.DataSource != null)
                {
                    if (this.DataSource.GetType().Equals(typeof(DataTable)))
                        gridTable = (DataTable)this.DataSource;
                    else if (this.DataSource.GetType().Equals(typeof(DataView)))
                    {
                        DataView dtview = (DataView)DataSource;

                        if (dtview != null && dtview.Table != null)
                        {
                            gridTable = dtview.Table;
                        }
                    }
                }

                if (gridTable != null && gridTable.Rows.Count <= 0 && frm != null)
                {
                    frm.ttpCellInfo.Active = false;
                    return;
                }

                // The hovered cell is recorded only for a non-negative row and column. Moving over
                // headers or blank space keeps the last cell, so returning to it shows no new
                // tooltip.
                if (intLastMouseRow != hitTest.Row || intLastMouseCol != hitTest.Column)
                {
                    if (hitTest.Row >= 0 && hitTest.Column >= 0)
                    {
                        intLastMouseRow = hitTest.Row;
                        intLastMouseCol = hitTest.Column;

                        BindingManagerBase cm = this.BindingContext[grd.DataSource, grd.DataMember];

                        // Rows at or beyond the bound list's count are ignored, so no value is
                        // read outside the list.
                        if (hitTest.Row < cm.Count)
                        {
                            if (hitTest.Type == HitTestType.Cell)
                            {
                                if (hitTest.Row != lastRowWithTooltip)
                                {
                                    // The cell text comes from the grid indexer. An empty value
                                    // sets no tooltip, leaving any earlier tooltip text in place.
                                    toolTipText = Convert.ToString(this[hitTest.Row, hitTest.Column]);

                                    if (toolTipText != "")
                                    {
                                        lastRowWithTooltip = hitTest.Row;

                                        if (frm != null)
                                        {
                                            frm.ttpCellInfo.SetToolTip(this, toolTipText);
                                            frm.ttpCellInfo.Active = true;
                                        }
                                        else
                                        {
                                            StateController.SetToolTip(this.Parent, this, toolTipText);
                                        }
                                    }
                                    else
                                    {
                                        lastRowWithTooltip = -1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure is rethrown as a plain Exception that carries the caught message and
                // the caught exception's own inner exception.
                throw new Exception(err.Message, err.InnerException);
            }
        }

        /// <summary>
        /// Without EnterKeyPress subscribers, the currency position becomes the selected and
        /// remembered row, and the previously remembered row is unselected if it is still in range.
        /// Then, on a NordabexForm with edit rights, each sibling group gets edit enabled for the
        /// form mode and delete enabled when both the form and the group allow it, and edit is
        /// clicked.
        /// </summary>
        protected virtual void OnEnterKeyPress()
        {
            if (this.EnterKeyPress != null)
                this.EnterKeyPress();
            else
            {
                // The cast assumes the binding manager for the current source and member is a
                // CurrencyManager.
                CurrencyManager cm = (CurrencyManager)BindingContext[this.DataSource, this.DataMember];
                if (cm.Count > 0)
                {
                    if (!this.IsSelected(cm.Position))
                    {
                        if (intLastFocusRow >= 0 && intLastFocusRow < cm.Count)
                            this.UnSelect(intLastFocusRow);

                        // Example: with remembered row 1 and position 3, row 1 is unselected, row
                        // 3 is selected and 3 is remembered.
                        intLastFocusRow = cm.Position;
                        this.Select(intLastFocusRow);
                    }
                    else
                    {
                        intLastFocusRow = cm.Position;
                    }

                    Form frm = this.FindFormEx();
                    // Only forms that are or derive from NordabexForm get the edit action.
                    if (frm is NordabexForms.NordabexForm)
                    {
                        NordabexForms.NordabexForm nordabexBaseForm = (NordabexForms.NordabexForm)frm;

                        bool editButtonEnabled = nordabexBaseForm.EditBtnEnabled();

                        if (editButtonEnabled)
                        {
                            foreach (Control ctrl in this.Parent.Controls)
                            {
                                if (ctrl.GetType() == typeof(FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp))
                                {
                                    FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp triBtnGrp = (FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp)ctrl;
                                    if (nordabexBaseForm.FormMode == (int)FormMode.View)
                                        triBtnGrp.EnableEditButtonOnly();
                                    else
                                        triBtnGrp.EnableEditButton();
                                    if (nordabexBaseForm.DeleteBtnEnabled() && triBtnGrp.IsDeletePermissionApplicable)
                                    {

                                        triBtnGrp.EnableDeleteButton();
                                    }

                                    triBtnGrp.NordabexEditBtn.PerformClick();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Position -1 means there is no current row, as with an empty list, so both buttons are
        /// disabled. Any other position re-evaluates the permissions.
        /// </summary>
        private void SelectedRowChanged(object sender, EventArgs e)
        {
            if (objCurrencyManager != null && objCurrencyManager.Position > -1)
            {
                ToggleButtons();
            }
            else
            {
                DisableTributtons();
            }
        }

        /// <summary>
        /// Whenever table styles change, each one is reskinned and its visible headers are
        /// localized. The key prefix is the form's name, followed by the outermost UserControl in
        /// an unbroken chain of UserControl parents, or by the grid's own name when its parent is
        /// not one. Example: for column Qty, grid dgLines directly on form frmOrders looks up
        /// frmOrders.dgLines.Qty, and inside UserControl ucLines it looks up frmOrders.ucLines.Qty.
        /// </summary>
        private void TableStyles_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            string rootName = this.FindFormEx() != null ? this.FindFormEx().Name + "." : string.Empty;

            Control aux = this;
            while (aux.Parent is UserControl)
            {
                aux = aux.Parent;
            }

            if (aux != null)
            {
                rootName = string.Format("{0}{1}{2}", rootName, aux.Name, ".");
            }

            foreach (DataGridTableStyle ts in this.TableStyles)
            {
                this.ApplySkinsToTableStyles(ts);

                foreach (DataGridColumnStyle ds in ts.GridColumnStyles)
                {
                    // Columns of width 0 keep their default header, and negative widths are left
                    // as they are.
                    if (ds.Width == 0)
                        ds.ResetHeaderText();
                    else if (ds.Width > 0)
                        ds.HeaderText =
                            ResourceHolder.GetGridHeaders(string.Format("{0}{1}", rootName, ds.MappingName));
                }
            }
        }
        /// <summary>
        /// The skin is looked up by the base DataGrid type. A null holder, or a skin that is not an
        /// IDataGridSkin, clears it, and ApplySkin then restores the default colors.
        /// </summary>
        public void SetSkin(ISkinHolder holder)
        {
            if (holder == null) skin = null;
            else skin = holder.GetSkin(typeof(System.Windows.Forms.DataGrid)) as IDataGridSkin;

            this.ApplySkin();
        }

        /// <summary>
        /// Color.Empty in the skin means reset that property to its default rather than assign it.
        /// GridLineStyle has no empty value and is always taken from the skin. Table styles carry
        /// their own colors, so the resulting grid values are then copied onto each one.
        /// </summary>
        public void ApplySkin()
        {
            if (this.skin == null)
            {
                this.ResetBackColor();
                this.ResetAlternatingBackColor();
                this.ResetGridLineColor();
                this.ResetHeaderBackColor();
                this.ResetHeaderForeColor();
                this.ResetLinkColor();
                this.ResetLinkHoverColor();
                this.ResetSelectionBackColor();
                this.ResetSelectionForeColor();
            }
            else
            {
                if (skin.BackColor == Color.Empty)
                    this.ResetBackColor();
                else
                    this.BackColor = skin.BackColor;

                if (skin.AlternatingBackColor == Color.Empty)
                    this.ResetAlternatingBackColor();
                else
                    this.AlternatingBackColor = skin.AlternatingBackColor;

                if (skin.GridLineColor == Color.Empty)
                    this.ResetGridLineColor();
                else
                    this.GridLineColor = skin.GridLineColor;

                this.GridLineStyle = skin.GridLineStyle;

                if (skin.HeaderBackColor == Color.Empty)
                    this.ResetHeaderBackColor();
                else
                    this.HeaderBackColor = skin.HeaderBackColor;

                if (skin.HeaderForeColor == Color.Empty)
                    this.ResetHeaderForeColor();
                else
                    this.HeaderForeColor = skin.HeaderForeColor;

                if (skin.LinkColor == Color.Empty)
                    this.ResetLinkColor();
                else
                    this.LinkColor = skin.LinkColor;

                if (skin.SelectionBackColor == Color.Empty)
                    this.ResetSelectionBackColor();
                else
                    this.SelectionBackColor = skin.SelectionBackColor;

                if (skin.SelectionForeColor == Color.Empty)
                    this.ResetSelectionForeColor();
                else
                    this.SelectionForeColor = skin.SelectionForeColor;

                if (skin.LinkHoverColor == Color.Empty)
                    this.ResetLinkHoverColor();
                else
                    this.LinkHoverColor = skin.LinkHoverColor;
            }

            foreach (DataGridTableStyle ts in this.TableStyles)
            {
                this.ApplySkinsToTableStyles(ts);
            }
        }

        /// <summary>
        /// Raised by the static SkinEngine; Dispose removes this subscription.
        /// </summary>
        private void SkinEngine_SkinChanged(object sender, SkinChangedEventArgs e)
        {
            this.SetSkin(e.SkinHolder);
        }

        /// <summary>
        /// Copies the grid's current colors, so it must run after the grid's own colors are set, as
        /// ApplySkin does.
        /// </summary>
        private void ApplySkinsToTableStyles(DataGridTableStyle ts)
        {
            ts.AlternatingBackColor = this.AlternatingBackColor;
            ts.BackColor = this.BackColor;
            ts.GridLineColor = this.GridLineColor;
            ts.GridLineStyle = this.GridLineStyle;
            ts.HeaderBackColor = this.HeaderBackColor;
            ts.HeaderForeColor = this.HeaderForeColor;
            ts.LinkColor = this.LinkColor;
            ts.SelectionBackColor = this.SelectionBackColor;
            ts.SelectionForeColor = this.SelectionForeColor;
            ts.LinkHoverColor = this.LinkHoverColor;
        }

        /// <summary>
        /// Key bindings are consulted only when the grid is hosted under a WPF ParentElement. When
        /// at least one binding matches, each binding's Key is executed with its Value, and the key
        /// is reported as an input key so it reaches the grid instead of dialog processing. With no
        /// host or no match, the base decision stands.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (this.ParentElement == null) return base.IsInputKey(keyData);
            
            var bindings = this.GetKeyBindingCommands(keyData);

            if (!bindings.Any()) return base.IsInputKey(keyData);

            foreach (var binding in bindings)
            {
                binding.Key.Execute(binding.Value);
            }

            return true;
        }
    }
}
