/*
 * Wraps a WinForms grid hosted in a WindowsFormsHost as a WPF user control that can be configured
 * and bound from XAML. Most dependency properties copy each new value onto the hosted grid in
 * their change callbacks. SelectedItem and SelectedColumnDataPropertyName sync in both directions,
 * guarded by two flags so a change is not echoed back. Grid events are re-raised as bubbling
 * routed events, and fields a WPF handler may alter, such as Cancel or CellStyle, are copied back.
 * Two item collections are mirrored into context menu entries and grid columns, and the control
 * disposes itself when its window closes or its hosting form is disposed.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using Cursor = System.Windows.Input.Cursor;

using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGridView
{
    /// <summary>
    /// Interaction logic for NordabexDataGridView.xaml
    /// </summary>
    public partial class NordabexDataGridView : System.Windows.Controls.UserControl, IDisposable
    {
        #region Static Constructor

        /// <summary>
        /// Holds a delegate bound once, in the static constructor, to a non-public WPF-to-WinForms
        /// cursor conversion method; the Cursor change callback calls it for every cursor change on
        /// any instance.
        /// </summary>
        private static readonly dlgToSystemWindowsFormsCursor ToSystemWindowsFormsCursor;

        /// <summary>
        /// Runs once before the first instance is created, so the cursor metadata override, the
        /// Unloaded class handler and the reflected converter are in place for every instance.
        /// </summary>
        static NordabexDataGridView()
        {
            // Overriding Cursor's metadata for this type attaches Cursor_PropertyChanged to the
            // inherited WPF Cursor property, with null kept as the default value.
            CursorProperty.OverrideMetadata(typeof(NordabexDataGridView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, Cursor_PropertyChanged));
            // A class handler runs for Unloaded on every instance without a per-instance
            // subscription, which is why the unload handler is static and works only from its
            // sender.
            EventManager.RegisterClassHandler(typeof(NordabexDataGridView), UnloadedEvent, new RoutedEventHandler(NordabexDataGridView_Unloaded));

            // Dirty Hack Alert 8888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888888
            // When setting the Cursor on the Host window we want this Cursor set on the WinFormsDataGridArea as well to display the correct Cursor
            // In the ConvertCursor method of the WindowsFormsHost class the Cursor should be converted from a WPF Cursor to Winforms Cursor.
            // Since the DataGridView does not inherit (Visual) from the WPF class we need to manually convert the Cursor to a Winforms Cursor.  
            // Tho the function doesn't seam to be public so to do this we need to use reflection.

            MethodInfo MethodInfo = typeof(WindowsFormsHost).Assembly.GetType("System.Windows.Forms.Integration.Convert").GetMethod("ToSystemWindowsFormsCursor", BindingFlags.Static | BindingFlags.NonPublic);
            // Delegate.CreateDelegate needs the reflected method to match
            // dlgToSystemWindowsFormsCursor exactly, taking a WPF Cursor and returning a WinForms
            // Cursor. If the type or method lookup yields null or the signature differs, this
            // constructor throws, and every later use of the control fails with a
            // TypeInitializationException.
            ToSystemWindowsFormsCursor = (dlgToSystemWindowsFormsCursor)Delegate.CreateDelegate(typeof(dlgToSystemWindowsFormsCursor), MethodInfo); 
        }

        #endregion

        #region Dependency PROPERTIES

        #region Disposition

        /// <summary>
        /// Dispose of the control's resources when the control is unloaded.
        /// This should be set to false when the NordabexDataGridView DataContext is being reset or used across multiple windows
        /// </summary>
        public static DependencyProperty DisposeOnUnloadProperty = DependencyProperty.Register(nameof(DisposeOnUnload), typeof(bool), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// When true, Unloaded disposes only the WindowsFormsHost; the full Dispose, which also
        /// detaches grid handlers and the context menu, runs only on parent window close, parent
        /// form disposal or an explicit call.
        /// </summary>
        public bool DisposeOnUnload
        {
            get => (bool)GetValue(DisposeOnUnloadProperty);
            set => SetValue(DisposeOnUnloadProperty, value);
        }

        #endregion

        #region DataSource

        /// <summary>
        /// Bound data is handed unchanged to the hosted grid's DataSource; nothing is copied or
        /// converted here.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(
            nameof(DataSource), typeof(object), typeof(NordabexDataGridView),
            new PropertyMetadata(null, DataSourceProperty_PropertyChanged));

        public object DataSource
        {
            get => GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        /// <summary>
        /// Runs only when the effective value changes, so assigning the same object again does not
        /// rebind the grid; assigning null sets the grid's DataSource to null.
        /// </summary>
        private static void DataSourceProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView c = o as NordabexDataGridView;
            // The cast result is only used after this check, so a wrong sender type ends in
            // ArgumentException instead of a NullReferenceException on the next lines.
            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));
            object v = e.NewValue;

            c.DataGridView.DataSource = v;
        }

        #endregion

        #region SelectedItem

        /// <summary>
        /// Stores SelectedItem Property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedItemProperty_PropertyChanged));

        /// <summary>
        /// Two-way by default: setting it selects the matching grid row, and moving the grid's
        /// current row writes that row's bound item back here.
        /// </summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Selects the first grid row whose bound item Equals the new value. If no row matches,
        /// including when the new value is null, nothing is selected or cleared and the grid keeps
        /// its previous selection.
        /// </summary>
        private static void SelectedItemProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;
            if (C == null) throw new ArgumentException("Type mismatch", nameof(o));
            // Set while DataGridView_CurrentRowChanged writes SelectedItem, so a value that came
            // from the grid is not pushed back into the grid as a selection.
            if (C.IsSelectingItem) return;
            // Without columns there is no cell to select, and Cells[0] below would be out of
            // range.
            if (C.DataGridView.Columns.Count == 0) return;    // The grid has no columns

            object Value = e.NewValue;
            // Rows whose bound item is null are skipped, so a null value never matches; Equals is
            // the bound item's own override, so a distinct object that compares equal also
            // matches. Example: bound items A, B and C with value B finds the second row.
            DataGridViewRow DataGridViewRow = C.DataGridView.Rows.Cast<DataGridViewRow>().Where(r => r.SafeGetDataBoundItem() != null && r.SafeGetDataBoundItem().Equals(Value)).FirstOrDefault();
            if (DataGridViewRow != null)
            {
                // The flag covers the selection change, so any grid event it triggers does not
                // rewrite SelectedItem while this callback runs.
                C.IsSelectingItem = true;
                // Follows the grid's mode: in FullRowSelect the whole row is marked, in the other
                // modes only one cell of it.
                if (C.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    DataGridViewRow.Selected = true;
                }
                else
                {
                    // Cells[0] is the cell of the column with index 0, which is not the leftmost
                    // displayed cell once columns have been reordered.
                    DataGridViewRow.Cells[0].Selected = true;
                }
                C.IsSelectingItem = false;
            }
        }

        /// <summary>
        /// Used to prevent recursive calls 
        /// </summary>
        private static readonly DependencyProperty IsSelectingItemProperty = DependencyProperty.Register(nameof(IsSelectingItem), typeof(bool), typeof(NordabexDataGridView), new PropertyMetadata(false));

        /// <summary>
        /// Shared between the SelectedItem callback and DataGridView_CurrentRowChanged; each side
        /// sets it before writing to the other and returns early when it finds it already set.
        /// </summary>
        private bool IsSelectingItem
        {
            get => (bool)GetValue(IsSelectingItemProperty);
            set => SetValue(IsSelectingItemProperty, value);
        }

        #endregion

        #region SelectedColumnDataPropertyName

        /// <summary>
        /// Stores SelectedColumnDataPropertyName Property.
        /// </summary>
        public static readonly DependencyProperty SelectedColumnDataPropertyNameProperty = DependencyProperty.Register(
            nameof(SelectedColumnDataPropertyName), typeof(string), typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedColumnDataPropertyNameProperty_PropertyChanged));

        /// <summary>
        /// Holds the data property name of the grid's current column; two-way by default, so column
        /// navigation in the grid flows back to the binding source.
        /// </summary>
        public string SelectedColumnDataPropertyName
        {
            get => (string)GetValue(SelectedColumnDataPropertyNameProperty);
            set => SetValue(SelectedColumnDataPropertyNameProperty, value);
        }

        /// <summary>
        /// Pushes the new name into the grid's CurrentColumnDataPropertyName while
        /// IsSelectingColumn is set, so the grid's CurrentColumnChanged handler does not write the
        /// same value back.
        /// </summary>
        private static void SelectedColumnDataPropertyNameProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;
            if (C == null) throw new ArgumentException("Type mismatch", nameof(o));
            // True while DataGridView_CurrentColumnChanged copies the grid's column name into this
            // property, which stops the value bouncing back into the grid.
            if (C.IsSelectingColumn) return;
            // A name set while the grid has no columns has no effect on the grid until the
            // property changes again.
            if (C.DataGridView.Columns.Count == 0) return;    // The grid has no columns

            string Value = (string)e.NewValue;
            // The finally resets the flag even if the grid throws on the name, so later changes
            // from either side still sync.
            try
            {
                C.IsSelectingColumn = true;
                C.DataGridView.CurrentColumnDataPropertyName = Value;
            }
            finally
            {
                C.IsSelectingColumn = false;
            }
        }

        /// <summary>
        /// Used to prevent recursive calls 
        /// </summary>
        private static readonly DependencyProperty IsSelectingColumnProperty =
            DependencyProperty.Register(nameof(IsSelectingColumn), typeof(bool), typeof(NordabexDataGridView), new PropertyMetadata(false));

        /// <summary>
        /// Counterpart of IsSelectingItem for the current-column sync, set by this property's
        /// callback and by DataGridView_CurrentColumnChanged.
        /// </summary>
        private bool IsSelectingColumn
        {
            get => (bool)GetValue(IsSelectingColumnProperty);
            set => SetValue(IsSelectingColumnProperty, value);
        }

        #endregion

        #region Grid Columns

        /// <summary>
        /// Stores GridColumns Property.
        /// </summary>
        public static readonly DependencyProperty GridColumnsProperty = DependencyProperty.Register(
            nameof(GridColumns), typeof(DataGridViewColumns), typeof(NordabexDataGridView),
            new PropertyMetadata(null, GridColumnsProperty_PropertyChanged));

        /// <summary>
        /// Supplies a whole column set at once; it is ignored while GridColumnsEx holds any items,
        /// and while it is non-null, changes to GridColumnsEx do not touch the grid.
        /// </summary>
        public DataGridViewColumns GridColumns
        {
            get => (DataGridViewColumns)GetValue(GridColumnsProperty);
            set => SetValue(GridColumnsProperty, value);
        }

        /// <summary>
        /// Replaces all grid columns with the new set's AllColumns, clearing first and then adding,
        /// so no column of a previous set remains. Example: switching from a set of 3 columns to a
        /// set of 2 leaves exactly those 2; setting null leaves the grid with no columns.
        /// </summary>
        private static void GridColumnsProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;
            if (C == null) throw new ArgumentException("Type mismatch", nameof(o));

            // At design time the grid's columns are left as they are.
            if (DesignerProperties.GetIsInDesignMode(C)) return;

            // Columns declared through GridColumnsEx take precedence; once it has items, this
            // property has no effect on the grid, not even clearing it.
            if (C.GridColumnsEx.Count > 0) return;

            C.DataGridView.Columns.Clear();

            if (!(e.NewValue is DataGridViewColumns Columns)) return;

            // The columns are added in the order AllColumns yields them.
            C.DataGridView.Columns.AddRange(Columns.AllColumns);
        }

        /// <summary>
        /// Returns the collection created in the constructor; with no setter, the Content
        /// serialization visibility has its items serialized instead of the reference, so markup
        /// fills it item by item.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NordabexDataGridViewColumnCollection GridColumnsEx { get { return NordabexDataGridViewColumnCollection; } }

        #endregion

        # region IsReadOnly

        /// <summary>
        /// Stores the IsReadOnly state of the DataGridView rows
        /// </summary>
        public static DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsReadOnly_PropertyChanged));

        /// <summary>
        /// Default false. Callbacks fire only on change, so while the value stays false the grid is
        /// never touched and its own ReadOnly stays in effect until this is set to true.
        /// </summary>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Copies the value onto the grid's ReadOnly; although two-way binding is the default,
        /// nothing here writes the grid's ReadOnly back.
        /// </summary>
        private static void IsReadOnly_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            bool Value = (bool)e.NewValue;
            C.DataGridView.ReadOnly = Value;
        }

        # endregion

        # region SelectionMode

        /// <summary>
        /// Stores the SelectionMode
        /// </summary>
        public static DependencyProperty SelectionModeProperty = DependencyProperty.Register(nameof(SelectionMode), typeof(DataGridViewSelectionMode), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(DataGridViewSelectionMode.CellSelect, SelectionMode_PropertyChanged));

        /// <summary>
        /// Default CellSelect; the value also decides whether the SelectedItem callback marks a
        /// whole row or a single cell.
        /// </summary>
        public DataGridViewSelectionMode SelectionMode
        {
            get => (DataGridViewSelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        private static void SelectionMode_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (DataGridViewSelectionMode)e.NewValue;
            C.DataGridView.SelectionMode = Value;
        }

        # endregion

        #region AutoSizeColumnsMode

        /// <summary>
        /// Default Fill; the callback runs only when the value differs from the previous one, so
        /// the grid's mode is only changed once a different mode is set.
        /// </summary>
        public static DependencyProperty AutoSizeColumnsModeProperty = DependencyProperty.Register(nameof(AutoSizeColumnsMode), typeof(DataGridViewAutoSizeColumnsMode), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(DataGridViewAutoSizeColumnsMode.Fill, AutoSizeColumnsMode_PropertyChanged));

        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get => (DataGridViewAutoSizeColumnsMode)GetValue(AutoSizeColumnsModeProperty);
            set => SetValue(AutoSizeColumnsModeProperty, value);
        }

        private static void AutoSizeColumnsMode_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (DataGridViewAutoSizeColumnsMode)e.NewValue;
            C.DataGridView.AutoSizeColumnsMode = Value;
        }

        #endregion

        #region AutoSizeRowsMode

        /// <summary>
        /// Default None; forwarded to the grid's AutoSizeRowsMode on each change.
        /// </summary>
        public static DependencyProperty AutoSizeRowsModeProperty = DependencyProperty.Register(nameof(AutoSizeRowsMode), typeof(DataGridViewAutoSizeRowsMode), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(DataGridViewAutoSizeRowsMode.None, AutoSizeRowsMode_PropertyChanged));

        public DataGridViewAutoSizeRowsMode AutoSizeRowsMode
        {
            get => (DataGridViewAutoSizeRowsMode)GetValue(AutoSizeRowsModeProperty);
            set => SetValue(AutoSizeRowsModeProperty, value);
        }

        private static void AutoSizeRowsMode_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (DataGridViewAutoSizeRowsMode)e.NewValue;
            C.DataGridView.AutoSizeRowsMode = Value;
        }

        #endregion

        #region RowHeadersVisible

        /// <summary>
        /// Default false; leaving it at that default never reaches the grid, so the grid's own
        /// RowHeadersVisible value stays in effect until this property is set to true.
        /// </summary>
        public static DependencyProperty RowHeadersVisibleProperty = DependencyProperty.Register(nameof(RowHeadersVisible), typeof(bool), typeof(NordabexDataGridView), new FrameworkPropertyMetadata(false, RowHeadersVisible_PropertyChanged));

        public bool RowHeadersVisible
        {
            get => (bool)GetValue(RowHeadersVisibleProperty);
            set => SetValue(RowHeadersVisibleProperty, value);
        }

        private static void RowHeadersVisible_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            bool Value = (bool)e.NewValue;
            C.DataGridView.RowHeadersVisible = Value;
        }

        #endregion

        #region AutoGenerateColumns

        /// <summary>
        /// Default false; forwarded only on change, so the grid's own AutoGenerateColumns stays in
        /// effect until this is set to true.
        /// </summary>
        public static DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register(
            nameof(AutoGenerateColumns),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, AutoGenerateColumns_PropertyChanged));

        public bool AutoGenerateColumns
        {
            get => (bool)GetValue(AutoGenerateColumnsProperty);
            set => SetValue(AutoGenerateColumnsProperty, value);
        }

        private static void AutoGenerateColumns_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AutoGenerateColumns = Value;
        }

        #endregion

        #region AllowUserToDeleteRows

        /// <summary>
        /// Default false; forwarded to the grid's AllowUserToDeleteRows on change.
        /// </summary>
        public static DependencyProperty AllowUserToDeleteRowsProperty = DependencyProperty.Register(
            nameof(AllowUserToDeleteRows),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, AllowUserToDeleteRows_PropertyChanged));

        public bool AllowUserToDeleteRows
        {
            get => (bool)GetValue(AllowUserToDeleteRowsProperty);
            set => SetValue(AllowUserToDeleteRowsProperty, value);
        }

        private static void AllowUserToDeleteRows_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AllowUserToDeleteRows = Value;
        }

        #endregion

        #region AllowUserToAddRows

        /// <summary>
        /// Registered by a string name and exposed without a CLR property, so code sets it with
        /// SetValue; the value is forwarded to the grid like the others.
        /// </summary>
        public static DependencyProperty AllowUserToAddRowsProperty = DependencyProperty.Register(
            "AllowUserToAddRows",
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, AllowUserToAddRows_PropertyChanged));

        private static void AllowUserToAddRows_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AllowUserToAddRows = Value;
        }

        #endregion

        #region AllowUserToOrderColumns

        /// <summary>
        /// Default true, unlike most of the boolean options here; forwarded to the grid's
        /// AllowUserToOrderColumns on change.
        /// </summary>
        public static DependencyProperty AllowUserToOrderColumnsProperty =
            DependencyProperty.Register(
                nameof(AllowUserToOrderColumns),
                typeof(bool),
                typeof(NordabexDataGridView),
                new FrameworkPropertyMetadata(
                    true, AllowUserToOrderColumns_PropertyChanged));

        public bool AllowUserToOrderColumns
        {
            get => (bool)GetValue(AllowUserToOrderColumnsProperty);
            set => SetValue(AllowUserToOrderColumnsProperty, value);
        }

        private static void AllowUserToOrderColumns_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AllowUserToOrderColumns = Value;
        }

        #endregion

        #region AllowUserToResizeColumns

        /// <summary>
        /// Default true; forwarded to the grid's AllowUserToResizeColumns on change.
        /// </summary>
        public static DependencyProperty AllowUserToResizeColumnsProperty = DependencyProperty.Register(
            nameof(AllowUserToResizeColumns),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                true, AllowUserToResizeColumns_PropertyChanged));

        public bool AllowUserToResizeColumns
        {
            get => (bool)GetValue(AllowUserToResizeColumnsProperty);
            set => SetValue(AllowUserToResizeColumnsProperty, value);
        }

        private static void AllowUserToResizeColumns_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AllowUserToResizeColumns = Value;
        }

        #endregion

        #region AllowUserToResizeRows

        /// <summary>
        /// Default false; forwarded to the grid's AllowUserToResizeRows on change.
        /// </summary>
        public static DependencyProperty AllowUserToResizeRowsProperty = DependencyProperty.Register(
            nameof(AllowUserToResizeRows),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, AllowUserToResizeRows_PropertyChanged));

        public bool AllowUserToResizeRows
        {
            get => (bool)GetValue(AllowUserToResizeRowsProperty);
            set => SetValue(AllowUserToResizeRowsProperty, value);
        }

        private static void AllowUserToResizeRows_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AllowUserToResizeRows = Value;
        }

        #endregion

        #region UseComboBoxColumnDisplayMemberFormat

        /// <summary>
        /// Default false; forwarded to the grid's own UseComboBoxColumnDisplayMemberFormat
        /// property, where its effect is applied.
        /// </summary>
        public static DependencyProperty UseComboBoxColumnDisplayMemberFormatProperty = DependencyProperty.Register(
            nameof(UseComboBoxColumnDisplayMemberFormat),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, UseComboBoxColumnDisplayMemberFormat_PropertyChanged));

        public bool UseComboBoxColumnDisplayMemberFormat
        {
            get => (bool)GetValue(UseComboBoxColumnDisplayMemberFormatProperty);
            set => SetValue(UseComboBoxColumnDisplayMemberFormatProperty, value);
        }

        private static void UseComboBoxColumnDisplayMemberFormat_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.UseComboBoxColumnDisplayMemberFormat = Value;
        }

        #endregion

        #region AutoCommitCheckBoxColumnValues

        /// <summary>
        /// Default false; forwarded to the grid's AutoCommitCheckBoxColumnValues on change.
        /// </summary>
        public static DependencyProperty AutoCommitCheckBoxColumnValuesProperty = DependencyProperty.Register(
            nameof(AutoCommitCheckBoxColumnValues),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, AutoCommitCheckBoxColumnValues_PropertyChanged));

        public bool AutoCommitCheckBoxColumnValues
        {
            get => (bool)GetValue(AutoCommitCheckBoxColumnValuesProperty);
            set => SetValue(AutoCommitCheckBoxColumnValuesProperty, value);
        }

        private static void AutoCommitCheckBoxColumnValues_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.AutoCommitCheckBoxColumnValues = Value;
        }

        #endregion

        #region StartNextRowOnEnter

        /// <summary>
        /// Default false; forwarded to the grid's StartNextRowOnEnter on change.
        /// </summary>
        public static DependencyProperty StartNextRowOnEnterProperty = DependencyProperty.Register(
            nameof(StartNextRowOnEnter),
            typeof(bool),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                false, StartNextRowOnEnter_PropertyChanged));

        public bool StartNextRowOnEnter
        {
            get => (bool)GetValue(StartNextRowOnEnterProperty);
            set => SetValue(StartNextRowOnEnterProperty, value);
        }

        private static void StartNextRowOnEnter_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.StartNextRowOnEnter = Value;
        }

        #endregion

        #region DoubleClickCommand

        /// <summary>
        /// Has no callback: DataGridView_DoubleClick reads it at the moment of each double-click,
        /// so a rebound command takes effect on the next double-click.
        /// </summary>
        public static readonly DependencyProperty DoubleClickCommandProperty = DependencyProperty.Register(
            nameof(DoubleClickCommand),
            typeof(ICommand),
            typeof(NordabexDataGridView),
            new PropertyMetadata(null));

        public ICommand DoubleClickCommand
        {
            get => (ICommand)GetValue(DoubleClickCommandProperty);
            set => SetValue(DoubleClickCommandProperty, value);
        }

        #endregion

        #region DoubleClickCommandParameter

        /// <summary>
        /// Passed to both CanExecute and Execute of DoubleClickCommand and, like the command, read
        /// at click time.
        /// </summary>
        public static readonly DependencyProperty DoubleClickCommandParameterProperty = DependencyProperty.Register(
            nameof(DoubleClickCommandParameter),
            typeof(object),
            typeof(NordabexDataGridView),
            new PropertyMetadata(null));

        public object DoubleClickCommandParameter
        {
            get => GetValue(DoubleClickCommandParameterProperty);
            set => SetValue(DoubleClickCommandParameterProperty, value);
        }

        #endregion

        #region MultiSelect

        public static readonly DependencyProperty MultiSelectProperty = DependencyProperty.Register(
            nameof(MultiSelect),
            typeof(bool),
            typeof(NordabexDataGridView),
            new PropertyMetadata(false, MultiSelect_PropertyChanged));

        /// <summary>
        /// Default false; forwarded to the grid's MultiSelect on change.
        /// </summary>
        public bool MultiSelect
        {
            get => (bool)GetValue(MultiSelectProperty);
            set => SetValue(MultiSelectProperty, value);
        }

        private static void MultiSelect_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.MultiSelect = Value;
        }

        #endregion

        #region Cursor

        /// <summary>
        /// Runs for every Cursor change on any instance, through the metadata override made in the
        /// static constructor.
        /// </summary>
        private static void Cursor_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;
            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            // Update the host Cursor whenever the mouse is over it, since it might not be when the DataGridViews Cursor is changed
            if (C.IsMouseOver)
            {
                // Mouse.UpdateCursor makes WPF query the cursor again at once instead of on the
                // next mouse move.
                Mouse.UpdateCursor();
            }

            // Convert the Host Cursor to WinForms Cursor and set the WinForms DataContextView Cursor
            var Value = (Cursor)e.NewValue;
            // The new WPF cursor, null included, is passed as-is to the reflected conversion
            // method, and its result becomes the grid's cursor.
            C.DataGridView.Cursor = ToSystemWindowsFormsCursor(Value);
        }

        #endregion

        #region CommitOnEditingControlLostFocus

        public static readonly DependencyProperty CommitOnEditingControlLostFocusProperty = DependencyProperty.Register(
            nameof(CommitOnEditingControlLostFocus),
            typeof(bool),
            typeof(NordabexDataGridView),
            new PropertyMetadata(true, CommitOnEditingControlLostFocus_PropertyChanged));

        public bool CommitOnEditingControlLostFocus
        {
            get => (bool)GetValue(CommitOnEditingControlLostFocusProperty);
            set => SetValue(CommitOnEditingControlLostFocusProperty, value);
        }

        private static void CommitOnEditingControlLostFocus_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            if (!(o is NordabexDataGridView)) throw new ArgumentException("Type mismatch", nameof(o));

            var Value = (bool)e.NewValue;
            C.DataGridView.CommitOnEditingControlLostFocus = Value;
        }

        #endregion

        #region ColumnHeadersHeightSizeModeProperty

        /// <summary>
        /// Default EnableResizing; forwarded to the grid's ColumnHeadersHeightSizeMode on change.
        /// </summary>
        public static DependencyProperty ColumnHeadersHeightSizeModeProperty = DependencyProperty.Register(
            nameof(ColumnHeadersHeightSizeMode),
            typeof(DataGridViewColumnHeadersHeightSizeMode),
            typeof(NordabexDataGridView),
            new FrameworkPropertyMetadata(
                DataGridViewColumnHeadersHeightSizeMode.EnableResizing, ColumnHeadersHeightSizeMode_PropertyChanged));

        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            get { return (DataGridViewColumnHeadersHeightSizeMode)GetValue(ColumnHeadersHeightSizeModeProperty); }
            set { SetValue(ColumnHeadersHeightSizeModeProperty, value); }
        }

        /// <summary>
        /// Unlike the other callbacks, it checks both the sender and the type of the new value,
        /// throwing ArgumentException if either does not match.
        /// </summary>
        private static void ColumnHeadersHeightSizeMode_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NordabexDataGridView C = o as NordabexDataGridView;

            DataGridViewColumnHeadersHeightSizeMode V;
            if (o is NordabexDataGridView)
            {
                object obj = e.NewValue;
                if (obj is DataGridViewColumnHeadersHeightSizeMode)
                {
                    V = (DataGridViewColumnHeadersHeightSizeMode)obj;
                }
                else
                {
                    throw new ArgumentException("Type mismatch");
                }
            }
            else
            {
                throw new ArgumentException("Type mismatch");
            }
            // Only reached after both checks succeed, so the mode is always assigned here.
            C.DataGridView.ColumnHeadersHeightSizeMode = V;
        }

        #endregion

        #endregion

        #region Read Only Properties

        /// <summary>
        /// The hosted WinForms grid, available once InitializeComponent has run in the constructor;
        /// every property callback and event handler goes through it.
        /// </summary>
        public NORDABEX.UMS.FWK.UI.DataGridView.NordabexDataGridView DataGridView => _DataGridView;
        /// <summary>
        /// The WindowsFormsHost that holds the WinForms content; both the Unloaded handler and
        /// Dispose dispose it.
        /// </summary>
        public WindowsFormsHost Host => _host;
        /// <summary>
        /// Its GotFocus is forwarded to the grid by Panel_GotFocus.
        /// </summary>
        public NORDABEX.UMS.Client.Presentation.Forms.TabStopPanel Panel => _panel;

        #endregion

        #region Events

        /// <summary>
        /// Stores DataErrorEvent RoutedEvent
        /// </summary>
        public static readonly RoutedEvent DataErrorEvent = EventManager.RegisterRoutedEvent(nameof(DataError), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewDataErrorRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the DataError
        /// </summary>
        public event RoutedEventHandler<DataGridViewDataErrorRoutedEventArgs> DataError
        {
            // Handlers receive a DataGridViewDataErrorRoutedEventArgs; setting its Cancel or
            // ThrowException changes what the grid does with the error, because
            // DataGridView_DataError copies both back.
            add => AddHandler(DataErrorEvent, value);
            remove => RemoveHandler(DataErrorEvent, value);
        }

        /// <summary>
        /// Stores CurrentRowChanged RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CurrentRowChangedEvent = EventManager.RegisterRoutedEvent(nameof(CurrentRowChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CurrentRowChanged
        /// </summary>
        public event RoutedEventHandler CurrentRowChanged
        {
            add => AddHandler(CurrentRowChangedEvent, value);
            remove => RemoveHandler(CurrentRowChangedEvent, value);
        }

        /// <summary>
        /// Stores LinkContentClicked RoutedEvent
        /// </summary>
        public static readonly RoutedEvent LinkContentClickedEvent = EventManager.RegisterRoutedEvent(nameof(LinkContentClicked), RoutingStrategy.Bubble, typeof(RoutedEventHandler<LinkContentClickedRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the LinkContentClicked
        /// </summary>
        public event RoutedEventHandler<LinkContentClickedRoutedEventArgs> LinkContentClicked
        {
            add => AddHandler(LinkContentClickedEvent, value);
            remove => RemoveHandler(LinkContentClickedEvent, value);
        }

        /// <summary>
        /// Stores EditingControlShowing RoutedEvent
        /// </summary>
        public static readonly RoutedEvent EditingControlShowingEvent = EventManager.RegisterRoutedEvent(nameof(EditingControlShowing), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewEditingControlShowingRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the EditingControlShowing
        /// </summary>
        public event RoutedEventHandler<DataGridViewEditingControlShowingRoutedEventArgs> EditingControlShowing
        {
            add => AddHandler(EditingControlShowingEvent, value);
            remove => RemoveHandler(EditingControlShowingEvent, value);
        }

        /// <summary>
        /// Stores CellBeginEdit RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CellBeginEditEvent = EventManager.RegisterRoutedEvent(nameof(CellBeginEdit), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewCellCancelRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CellBeginEdit
        /// </summary>
        public event RoutedEventHandler<DataGridViewCellCancelRoutedEventArgs> CellBeginEdit
        {
            add => AddHandler(CellBeginEditEvent, value);
            remove => RemoveHandler(CellBeginEditEvent, value);
        }

        /// <summary>
        /// Stores CellEndEdit RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CellEndEditEvent = EventManager.RegisterRoutedEvent(nameof(CellEndEdit), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewCellRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CellEndEdit
        /// </summary>
        public event RoutedEventHandler<DataGridViewCellRoutedEventArgs> CellEndEdit
        {
            add => AddHandler(CellEndEditEvent, value);
            remove => RemoveHandler(CellEndEditEvent, value);
        }

        /// <summary>
        /// Stores CellFormatting RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CellFormattingEvent = EventManager.RegisterRoutedEvent(nameof(CellFormatting), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewCellFormattingRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CellFormatting
        /// </summary>
        public event RoutedEventHandler<DataGridViewCellFormattingRoutedEventArgs> CellFormatting
        {
            add => AddHandler(CellFormattingEvent, value);
            remove => RemoveHandler(CellFormattingEvent, value);
        }

        /// <summary>
        /// Stores GridKeyDown RoutedEvent
        /// </summary>
        public static readonly RoutedEvent GridKeyDownEvent = EventManager.RegisterRoutedEvent(nameof(GridKeyDown), RoutingStrategy.Bubble, typeof(RoutedEventHandler<WinFormsKeyRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the GridKeyDown
        /// </summary>
        public event RoutedEventHandler GridKeyDown
        {
            // The routed event is registered with a generic handler type but exposed as a plain
            // RoutedEventHandler, so subscribers get RoutedEventArgs and cast to
            // WinFormsKeyRoutedEventArgs to read or change the key data.
            add => AddHandler(GridKeyDownEvent, value);
            remove => RemoveHandler(GridKeyDownEvent, value);
        }

        /// <summary>
        /// Stores CurrentCellChanged RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CurrentCellChangedEvent = EventManager.RegisterRoutedEvent(nameof(CurrentCellChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CurrentCellChanged
        /// </summary>
        public event RoutedEventHandler CurrentCellChanged
        {
            add => AddHandler(CurrentCellChangedEvent, value);
            remove => RemoveHandler(CurrentCellChangedEvent, value);
        }

        /// <summary>
        /// Stores ColumnDisplayIndexChanged RoutedEvent
        /// </summary>
        public static readonly RoutedEvent ColumnDisplayIndexChangedEvent = EventManager.RegisterRoutedEvent(nameof(ColumnDisplayIndexChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewColumnRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the ColumnDisplayIndexChanged
        /// </summary>
        public event RoutedEventHandler ColumnDisplayIndexChanged
        {
            // Subscribers also receive plain RoutedEventArgs here and cast to
            // DataGridViewColumnRoutedEventArgs to reach the moved column.
            add => AddHandler(ColumnDisplayIndexChangedEvent, value);
            remove => RemoveHandler(ColumnDisplayIndexChangedEvent, value);
        }

        /// <summary>
        /// Stores CurrentColumnChanged RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CurrentColumnChangedEvent = EventManager.RegisterRoutedEvent(nameof(CurrentColumnChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CurrentColumnChanged
        /// </summary>
        public event RoutedEventHandler CurrentColumnChanged
        {
            add => AddHandler(CurrentColumnChangedEvent, value);
            remove => RemoveHandler(CurrentColumnChangedEvent, value);
        }

        /// <summary>
        /// Stores CellButtonClicked RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CellButtonClickedEvent = EventManager.RegisterRoutedEvent(nameof(CellButtonClicked), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewCellRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CellButtonClicked
        /// </summary>
        public event RoutedEventHandler<DataGridViewCellRoutedEventArgs> CellButtonClicked
        {
            add => AddHandler(CellButtonClickedEvent, value);
            remove => RemoveHandler(CellButtonClickedEvent, value);
        }

        /// <summary>
        /// Stores CellToolTipTextNeeded RoutedEvent
        /// </summary>
        public static readonly RoutedEvent CellToolTipTextNeededEvent = EventManager.RegisterRoutedEvent(nameof(CellToolTipTextNeeded), RoutingStrategy.Bubble, typeof(RoutedEventHandler<DataGridViewCellToolTipTextNeededRoutedEventArgs>), typeof(NordabexDataGridView));

        /// <summary>
        /// Gets/Sets the CellToolTipTextNeeded
        /// </summary>
        public event RoutedEventHandler<DataGridViewCellToolTipTextNeededRoutedEventArgs> CellToolTipTextNeeded
        {
            add => AddHandler(CellToolTipTextNeededEvent, value);
            remove => RemoveHandler(CellToolTipTextNeededEvent, value);
        }

        /// <summary>
        /// Raised when a comparison is requested for comparing object properties, i.e. when using the CompareProperties method inside the viewmodel.
        /// </summary>
        public event EventHandler<PropertyCompareEventArgs> PropertyCompare;

        #endregion

        #region Collections

        /// <summary>
        /// Created in the constructor with this control as Owner; its CollectionChanged handler
        /// turns added and removed items into ToolStrip entries.
        /// </summary>
        private NordabexDataGridViewContextMenuItemCollection NordabexDataGridViewContextMenuItemCollection;

        /// <summary>
        /// The strip whose Opening event is currently subscribed; kept so
        /// DataGridView_ContextMenuStripChanged can unsubscribe from the old strip when the grid
        /// gets a new one.
        /// </summary>
        private ContextMenuStrip ContextMenuStrip;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NordabexDataGridViewContextMenuItemCollection ContextMenuItems
        {
            get { return NordabexDataGridViewContextMenuItemCollection; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, since every later step goes through DataGridView and
        /// Panel. Both collections exist before the constructor returns, so items a consumer adds
        /// in markup after construction are mirrored into the grid.
        /// </summary>
        public NordabexDataGridView()
        {
            InitializeComponent();

            // Focus that lands on the panel is passed on, so the grid rather than its container
            // ends up focused.
            Panel.GotFocus += Panel_GotFocus;

            // Reuses a strip the grid may already have; only when there is none is a new one
            // created, so the menu collection handler has a strip to add items to.
            ContextMenuStrip = DataGridView.ContextMenuStrip;
            NordabexDataGridViewContextMenuItemCollection = new NordabexDataGridViewContextMenuItemCollection();
            NordabexDataGridViewContextMenuItemCollection.Owner = this;

            if (ContextMenuStrip == null)
            {
                ContextMenuStrip = new ContextMenuStrip();
                // The new strip is assigned before ContextMenuStripChanged is hooked, so this
                // assignment does not run the swap handler.
                DataGridView.ContextMenuStrip = ContextMenuStrip;
            }

            // If the grid's strip is later replaced, the ContextMenuStripChanged handler moves
            // this subscription to the new strip.
            ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            DataGridView.ContextMenuStripChanged += DataGridView_ContextMenuStripChanged;

            // The handler is static; it finds this control through the collection's Owner, which
            // Dispose clears to stop further mirroring.
            NordabexDataGridViewContextMenuItemCollection.CollectionChanged += NordabexDataGridViewContextMenuItemCollection_CollectionChanged;

            // Same ownership pattern as the menu collection; its instance handler also checks
            // Owner, GridColumns and design mode before changing grid columns.
            NordabexDataGridViewColumnCollection = new NordabexDataGridViewColumnCollection();
            NordabexDataGridViewColumnCollection.Owner = this;

            NordabexDataGridViewColumnCollection.CollectionChanged += NordabexDataGridViewColumnCollection_CollectionChanged;

            // Gives the WinForms grid a reference back to this WPF element; Dispose sets it to
            // null again.
            DataGridView.ParentElement = this;

            // Each grid event is re-raised as a routed event by a matching handler below; Dispose
            // removes this same set of handlers.
            DataGridView.DataError += DataGridView_DataError;
            DataGridView.CurrentRowChanged += DataGridView_CurrentRowChanged;
            DataGridView.LinkContentClicked += DataGridView_LinkContentClicked;
            DataGridView.DoubleClick += DataGridView_DoubleClick;
            DataGridView.EditingControlShowing += DataGridView_EditingControlShowing;
            DataGridView.CellBeginEdit += DataGridView_CellBeginEdit;
            DataGridView.CellEndEdit += DataGridView_CellEndEdit;
            DataGridView.CellFormatting += DataGridView_CellFormatting;
            DataGridView.KeyDown += DataGridView_KeyDown;
            DataGridView.CurrentCellChanged += DataGridView_CurrentCellChanged;
            DataGridView.ColumnDisplayIndexChanged += DataGridView_ColumnDisplayIndexChanged;
            DataGridView.CurrentColumnChanged += DataGridView_CurrentColumnChanged;
            DataGridView.CellButtonClicked += DataGridView_CellButtonClicked;
            DataGridView.CellToolTipTextNeeded += DataGridView_CellToolTipTextNeeded;
            DataGridView.PropertyCompare += DataGridView_PropertyCompare;
            // The Loaded handler removes itself after one run, so parent window tracking is set up
            // only for the first load.
            Loaded += NordabexDataGridView_Loaded;
            WindowsFormsHost.EnableWindowsFormsInterop();
        }

        /// <summary>
        /// Keeps one Opening subscription, on whichever strip the grid now uses; a null new strip
        /// leaves nothing subscribed.
        /// </summary>
        private void DataGridView_ContextMenuStripChanged(object sender, EventArgs e)
        {
            //Remove the handler from the previous context menu
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Opening -= ContextMenuStrip_Opening;
            }

            ContextMenuStrip = DataGridView.ContextMenuStrip;

            //Attach handler to the new context menu
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            }
        }

        /// <summary>
        /// Whenever the context menu is opened the CanExecute flag is refresh for each command and the
        /// Enable state of the contex menu item is updated accordingly
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Only commands that are CommandReference instances are refreshed, each raising
            // CanExecuteChanged, which runs the handler set up in
            // AttachContextMenuItemCanExecuteChangedHandler and recomputes the entry's Enabled and
            // Available just before the menu shows. Other ICommand types keep their last computed
            // state.
            ContextMenuItems.Where(p => p.Command != null).Select(p => p.Command).OfType<CommandReference>().Do(x => x.RaiseCanExecuteChanged());
        }

        private void Panel_GotFocus(object sender, EventArgs e)
        {
            DataGridView.Focus();
        }

        /// <summary>
        /// Wraps the WinForms error in a routed event carrying the column, row, context and
        /// exception, and writes the handlers' Cancel and ThrowException choices back afterwards.
        /// </summary>
        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            var DataErrorEventArgs = new DataGridViewDataErrorRoutedEventArgs(DataErrorEvent, e.ColumnIndex, e.RowIndex, e.Context, e.Exception, e.Cancel, e.ThrowException);
            RaiseEvent(DataErrorEventArgs);

            // Copied back after RaiseEvent returns, so the last handler to set them wins; if no
            // handler changes them, the grid gets its original values back.
            e.Cancel = DataErrorEventArgs.Cancel;
            e.ThrowException = DataErrorEventArgs.ThrowException;
        }

        /// <summary>
        /// Writes the bound item of the grid's current row into SelectedItem, or null when there is
        /// no current row, then raises CurrentRowChanged in every case.
        /// </summary>
        private void DataGridView_CurrentRowChanged(object sender, EventArgs e)
        {
            try
            {
                // When the change was caused by the SelectedItem callback, SelectedItem already
                // holds the right value and is not rewritten; the outer finally still raises the
                // routed event.
                if (IsSelectingItem) return;

                // Update the SelectedItem on the Property if the DataGridViewRow is valid, otherwise set it null
                IsSelectingItem = true;

                // The inner finally clears the flag even if a binding target throws while
                // SelectedItem is being set.
                try
                {
                    if (DataGridView.CurrentRow != null)
                    {
                        // Writing SelectedItem triggers its change callback, which returns at once
                        // because the flag is set, so the grid's selection is not altered in
                        // response to its own change.
                        SelectedItem = DataGridView.CurrentRow.SafeGetDataBoundItem();
                    }
                    else
                    {
                        SelectedItem = null;
                    }
                }
                finally
                {
                    IsSelectingItem = false;
                }
            }
            finally
            {
                // Raised in a finally, so listeners hear about every row change, including those
                // that came from SelectedItem and those where updating SelectedItem threw.
                RaiseEvent(new RoutedEventArgs(CurrentRowChangedEvent));
            }
        }

        private void DataGridView_LinkContentClicked(object sender, LinkContentClickedEventArgs e)
        {
            RaiseEvent(new LinkContentClickedRoutedEventArgs(LinkContentClickedEvent, e.ColumnIndex, e.RowIndex, e.ViewColumn, e.Value));
        }

        /// <summary>
        /// Runs DoubleClickCommand with DoubleClickCommandParameter on a double-click anywhere on
        /// the grid; nothing happens when no command is set or CanExecute returns false.
        /// </summary>
        private void DataGridView_DoubleClick(object sender, EventArgs e)
        {
            var Command = DoubleClickCommand;
            if (Command is null) return;

            var CommandParameter = DoubleClickCommandParameter;
            if (!Command.CanExecute(CommandParameter)) return;

            Command.Execute(CommandParameter);
        }

        /// <summary>
        /// Lets WPF handlers restyle the editing control; the possibly replaced CellStyle is
        /// written back so the grid uses it.
        /// </summary>
        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var DataGridViewEditingControlShowingRoutedEventArgs = new DataGridViewEditingControlShowingRoutedEventArgs(EditingControlShowingEvent, e.Control, e.CellStyle);
            RaiseEvent(DataGridViewEditingControlShowingRoutedEventArgs);

            e.CellStyle = DataGridViewEditingControlShowingRoutedEventArgs.CellStyle;
        }

        /// <summary>
        /// A WPF handler can veto editing a cell by setting Cancel, which is copied back onto the
        /// WinForms arguments.
        /// </summary>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var DataGridViewCellCancelRoutedEventArgs = new DataGridViewCellCancelRoutedEventArgs(CellBeginEditEvent, e.ColumnIndex, e.RowIndex, e.Cancel);
            RaiseEvent(DataGridViewCellCancelRoutedEventArgs);

            e.Cancel = DataGridViewCellCancelRoutedEventArgs.Cancel;
        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            RaiseEvent(new DataGridViewCellRoutedEventArgs(CellEndEditEvent, e.ColumnIndex, e.RowIndex));
        }

        /// <summary>
        /// Handlers may change the displayed value, its style and FormattingApplied, and all three
        /// are written back. Example: a handler that turns 0.5 into "50%" and sets
        /// FormattingApplied to true makes the grid show "50%" with no further formatting.
        /// </summary>
        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var DataGridViewCellFormattingRoutedEventArgs = new DataGridViewCellFormattingRoutedEventArgs(CellFormattingEvent, e.ColumnIndex, e.RowIndex, e.FormattingApplied, e.Value, e.DesiredType, e.CellStyle);
            RaiseEvent(DataGridViewCellFormattingRoutedEventArgs);

            e.FormattingApplied = DataGridViewCellFormattingRoutedEventArgs.FormattingApplied;
            e.CellStyle = DataGridViewCellFormattingRoutedEventArgs.CellStyle;
            e.Value = DataGridViewCellFormattingRoutedEventArgs.Value;
        }

        /// <summary>
        /// Exposes WinForms key data to WPF; SuppressKeyPress or Handled set by a handler is copied
        /// back, so the grid then skips or stops processing the key.
        /// </summary>
        private void DataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var WinFormsKeyRoutedEventArgs = new WinFormsKeyRoutedEventArgs(GridKeyDownEvent, e.KeyCode, e.KeyData, e.Modifiers, e.Alt, e.Control, e.Shift, e.SuppressKeyPress, e.Handled);
            RaiseEvent(WinFormsKeyRoutedEventArgs);

            e.SuppressKeyPress = WinFormsKeyRoutedEventArgs.SuppressKeyPress;
            e.Handled = WinFormsKeyRoutedEventArgs.Handled;
        }

        /// <summary>
        /// Carries no cell data; listeners read the current cell from DataGridView.
        /// </summary>
        private void DataGridView_CurrentCellChanged(object sender, EventArgs e)
        {
            var RoutedEventArgs = new RoutedEventArgs(CurrentCellChangedEvent);
            RaiseEvent(RoutedEventArgs);
        }

        private void DataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var DataGridViewColumnEventArgs = new DataGridViewColumnRoutedEventArgs(ColumnDisplayIndexChangedEvent, e.Column);
            RaiseEvent(DataGridViewColumnEventArgs);
        }

        /// <summary>
        /// Mirror of DataGridView_CurrentRowChanged for columns: copies the grid's current column
        /// name into SelectedColumnDataPropertyName unless that property's own callback caused the
        /// change, and raises CurrentColumnChanged in every case.
        /// </summary>
        private void DataGridView_CurrentColumnChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsSelectingColumn) return;

                try
                {
                    IsSelectingColumn = true;
                    // The property's change callback sees the flag and returns, so the name is not
                    // written back into the grid.
                    SelectedColumnDataPropertyName = DataGridView.CurrentColumnDataPropertyName;
                }
                finally
                {
                    IsSelectingColumn = false;
                }
            }
            finally
            {
                RaiseEvent(new RoutedEventArgs(CurrentColumnChangedEvent));
            }
        }

        /// <summary>
        /// Forwards the clicked cell's column and row indexes as a routed event.
        /// </summary>
        private void DataGridView_CellButtonClicked(object sender, DataGridViewCellEventArgs e)
        {
            var DataGridViewColumnEventArgs = new DataGridViewCellRoutedEventArgs(CellButtonClickedEvent, e.ColumnIndex, e.RowIndex);
            RaiseEvent(DataGridViewColumnEventArgs);
        }

        /// <summary>
        /// A WPF handler supplies tooltip text through ToolTipText, which is copied back for the
        /// grid to show.
        /// </summary>
        private void DataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var DataGridViewCellToolTipTextNeededRoutedEventArgs = new DataGridViewCellToolTipTextNeededRoutedEventArgs(CellToolTipTextNeededEvent, e.ColumnIndex, e.RowIndex, e.ToolTipText);
            RaiseEvent(DataGridViewCellToolTipTextNeededRoutedEventArgs);

            e.ToolTipText = DataGridViewCellToolTipTextNeededRoutedEventArgs.ToolTipText;
        }

        /// <summary>
        /// Forwarded as a plain CLR event with this control as sender and the same arguments
        /// object, so changes a subscriber makes to the arguments reach the grid through that
        /// shared object.
        /// </summary>
        private void DataGridView_PropertyCompare(object sender, PropertyCompareEventArgs e)
        {
            PropertyCompare?.Invoke(this, e);
        }

        #endregion

        #region NordabexDataGridViewContextMenuItem Collection

        /// <summary>
        /// Event Handler for the CollectionChanged event for the NordabexDataGridViewContextMenuItemCollection
        /// </summary>
        private static void NordabexDataGridViewContextMenuItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Static and shared by every instance; the collection's Owner identifies which
            // control's context menu to update.
            var Collection = sender as NordabexDataGridViewContextMenuItemCollection;
            // Owner is null after Dispose, so changes to the collection after that are ignored.
            if (Collection is null || Collection.Owner is null) return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Items are attached to the strip the owner's grid holds at this moment, read
                    // again on every change.
                    foreach (NordabexDataGridViewContextMenuItem NewItem in e.NewItems)
                    {
                        AttachContextMenuItem(NewItem, Collection.Owner.DataGridView.ContextMenuStrip);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (NordabexDataGridViewContextMenuItem RemoveItem in e.OldItems)
                    {
                        DetachContextMenuItem(RemoveItem, Collection.Owner.DataGridView.ContextMenuStrip);
                    }
                    break;

                // Actions other than Add and Remove, such as Replace, Move or Reset, leave the
                // menu unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// PropertyChanged delegate for the Image property of the NordabexDataGridViewContextMenuItem 
        /// </summary>
        private static void NordabexDataGridViewContextMenuItem_ImageChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            // Keeps the ToolStrip entry's image in step after attachment; items not yet attached
            // have no ToolStripMenuItem and are skipped.
            var Item = sender as NordabexDataGridViewContextMenuItem;
            if (Item is null) return;
            var ToolStripMenuItem = Item.ToolStripMenuItem;
            if (ToolStripMenuItem is null) return;
            // The item's Image is cast to System.Drawing.Image, so it must hold that type or null.
            ToolStripMenuItem.Image = (System.Drawing.Image)Item.Image;
        }

        /// <summary>
        /// PropertyChanged delegate for the Label property of the NordabexDataGridViewContextMenuItem 
        /// </summary>
        private static void NordabexDataGridViewContextMenuItem_LabelChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            var Item = sender as NordabexDataGridViewContextMenuItem;
            if (Item is null) return;
            var ToolStripMenuItem = Item.ToolStripMenuItem;
            if (ToolStripMenuItem is null) return;
            // Label passes through ResourceHolder.GetString here and in AttachContextMenuItem, so
            // the shown text is whatever that lookup returns for the label.
            ToolStripMenuItem.Text = ResourceHolder.GetString(Item.Label);
        }

        /// <summary>
        /// PropertyChanged delegate for the Command property of the NordabexDataGridViewContextMenuItem 
        /// </summary>
        private static void NordabexDataGridViewContextMenuItem_CommandChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            // Moves the CanExecuteChanged subscription from the old command to the new one so
            // availability follows the current command.
            var Item = sender as NordabexDataGridViewContextMenuItem;
            if (Item is null) return;

            //Remove old delegates from the ICommand
            var OldCommand = e.OldValue as ICommand;
            // The handler is removed from the old command and cleared before
            // AttachContextMenuItemCanExecuteChangedHandler runs, because that method unsubscribes
            // from Item.Command, which by now is already the new command.
            if (OldCommand != null && Item.CanExecuteChangedHandler != null)
            {
                OldCommand.CanExecuteChanged -= Item.CanExecuteChangedHandler;
                Item.CanExecuteChangedHandler = null;
            }

            // Ensure the new Command is not null
            if (!(e.NewValue is ICommand)) return;

            // Also recomputes Available and Enabled at once from the new command's CanExecute;
            // nothing is subscribed if the item has no ToolStripMenuItem yet.
            AttachContextMenuItemCanExecuteChangedHandler(Item);
        }

        /// <summary>
        /// PropertyChanged delegate for the CannotExecuteVisibility property of the NordabexDataGridViewContextMenuItem 
        /// </summary>
        private static void NordabexDataGridViewContextMenuItem_CannotExecuteVisibilityChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            // Recomputes visibility only; Enabled is not touched here and keeps its value from the
            // last CanExecute evaluation.
            var Item = sender as NordabexDataGridViewContextMenuItem;
            if (Item is null) return;

            var Command = Item.Command;
            if (Command == null)  return;

            // Determine if the item is available for display based on the command and the CannotExecuteVisiblity property
            var Available = Command.CanExecute(Item.CommandParameter) || Item.CannotExecuteVisibility == Visibility.Visible;
            // Example: CanExecute false with CannotExecuteVisibility Visible keeps the entry
            // shown; with any other visibility it is hidden, and its separator is shown or hidden
            // with it.
            if (Item.Separator != null)
            {
                Item.Separator.Available = Available;
            }
            Item.ToolStripMenuItem.Available = Available;
        }

        /// <summary>
        /// PropertyChanged delegate for the InsertSeparator property of the NordabexDataGridViewContextMenuItem 
        /// </summary>
        private static void NordabexDataGridViewContextMenuItem_InsertSeparatorChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            // Removes the separator when the flag goes from true to false, and creates one when it
            // becomes true, provided the menu entry already sits in a strip.
            var Item = sender as NordabexDataGridViewContextMenuItem;
            if (Item is null) return;

            //Remove Separator if valid
            if ((bool)e.OldValue && Item.Separator != null)
            {
                // The separator is taken out of whichever strip currently holds it before it is
                // disposed.
                var Parent = Item.Separator.GetCurrentParent();
                if (Parent != null)
                {
                    Parent.Items.Remove(Item.Separator);
                }
                Item.Separator.Dispose();
                Item.Separator = null;
            }

            //Create new Separator if the value is set and the ToolStripMenuItem exists and the Separator hasnt already been created and it has a valid parent
            if ((bool)e.NewValue && Item.ToolStripMenuItem != null && Item.Separator == null && Item.ToolStripMenuItem.GetCurrentParent() != null)
            {
                // The new separator starts with the entry's current availability, so both show or
                // hide together.
                Item.Separator = new ToolStripSeparator();
                Item.Separator.Available = Item.ToolStripMenuItem.Available;
            }
        }

        /// <summary>
        /// Builds or reuses the ToolStrip entry for an item, wires its click to the item's command,
        /// sets text, image and availability, subscribes to the item's property changes, and
        /// finally adds separator and entry to the strip.
        /// </summary>
        private static void AttachContextMenuItem(NordabexDataGridViewContextMenuItem Item, ContextMenuStrip ContextMenuStrip)
        {
            //Create ToolStripMenu item if it does not exist
            var ToolStripMenuItem = Item.ToolStripMenuItem;
            // An item keeps its ToolStripMenuItem across attachments until DetachContextMenuItem
            // disposes it and sets it to null.
            if (ToolStripMenuItem is null)
            {
                ToolStripMenuItem = new ToolStripMenuItem();
                Item.ToolStripMenuItem = ToolStripMenuItem;
            }

            //Create Separator if it is to be inserted and it does not exist
            var Separator = Item.Separator;
            // A separator is created only when InsertSeparator is true; an existing one is reused.
            if (Item.InsertSeparator && Separator is null)
            {
                Separator = new ToolStripSeparator();
                Item.Separator = Separator;
            }

            //Remove the ClickEvent from the ToolStripMenuItem if it exists
            if (Item.ClickEventHandler != null)
            {
                // Removing any earlier click handler first means an item attached twice still runs
                // its command once per click.
                ToolStripMenuItem.Click -= Item.ClickEventHandler;
                Item.ClickEventHandler = null;
            }
            //Set the ClickEventHandler
            Item.ClickEventHandler = (s, args) =>
            {
                // Command and parameter are read when the click happens, so later changes to
                // either apply without rewiring.
                var Command = Item.Command;
                var Parameter = Item.CommandParameter;
                if (Command is null) return;
                if (!Command.CanExecute(Parameter)) return;
                Command.Execute(Parameter);
            };
            //Attach the ClickEvent to the ToolStripMenuItem
            ToolStripMenuItem.Click += Item.ClickEventHandler;

            //Attach the CanExecuteChanged handler if the command is not null
            if (Item.Command != null)
            {
                // Sets Enabled and Available from CanExecute now and keeps them updated when the
                // command reports a change.
                AttachContextMenuItemCanExecuteChangedHandler(Item);
            }

            //Sets the default value of the menu item properties
            ToolStripMenuItem.Text = ResourceHolder.GetString(Item.Label);
            ToolStripMenuItem.Image = (System.Drawing.Image)Item.Image;

            //Add the event handlers for the PropertyChange events
            Item.ImageChanged += NordabexDataGridViewContextMenuItem_ImageChanged;
            // These subscriptions carry later edits of image, label, separator flag, command and
            // visibility to the ToolStrip entry; DetachContextMenuItem removes the same five.
            Item.LabelChanged += NordabexDataGridViewContextMenuItem_LabelChanged;
            Item.InsertSeparatorChanged += NordabexDataGridViewContextMenuItem_InsertSeparatorChanged;
            Item.CommandChanged += NordabexDataGridViewContextMenuItem_CommandChanged;
            Item.CannotExecuteVisibilityChanged += NordabexDataGridViewContextMenuItem_CannotExecuteVisibilityChanged;

            //Add the Separator and ToolStripMenuItem to the ContextMenu
            if (ContextMenuStrip != null)
            {
                // The separator is added first, so it sits directly above its entry; both are
                // appended after any entries already in the strip.
                if (Separator != null)
                {
                    ContextMenuStrip.Items.Add(Separator);
                }

                // With no strip, the entry and its handlers are set up but it is not added to any
                // menu.
                ContextMenuStrip.Items.Add(ToolStripMenuItem);
            }
        }

        /// <summary>
        /// Evaluates CanExecute once now and again on every CanExecuteChanged of the current
        /// command. Available is CanExecute or CannotExecuteVisibility being Visible, while Enabled
        /// is CanExecute alone, so a command that cannot run is either shown greyed out or hidden.
        /// </summary>
        private static void AttachContextMenuItemCanExecuteChangedHandler(NordabexDataGridViewContextMenuItem Item)
        {
            //Ensure the Command is not null and an ToolStripMenuItem exists
            if (Item.Command is null || Item.ToolStripMenuItem is null) return;

            //Determine if the item is available for display based on the command and the CannotExecuteVisiblity property
            var CanExecute = Item.Command.CanExecute(Item.CommandParameter);
            // Example: CanExecute false and CannotExecuteVisibility Visible gives Available true
            // and Enabled false, a visible but disabled entry.
            var Available = CanExecute || Item.CannotExecuteVisibility == Visibility.Visible;
            if (Item.Separator != null)
            {
                Item.Separator.Available = Available;
            }
            Item.ToolStripMenuItem.Available = Available;
            Item.ToolStripMenuItem.Enabled = CanExecute;

            //Remove the existing CanExecuteChanged event handler
            if (Item.CanExecuteChangedHandler != null)
            {
                // Unsubscribes from Item.Command, so a caller that changes commands must first
                // detach from the old command, as the CommandChanged handler does.
                Item.Command.CanExecuteChanged -= Item.CanExecuteChangedHandler;
                Item.CanExecuteChangedHandler = null;
            }

            // The closure captures the item rather than the command, so it re-reads Item.Command
            // and its parameter on each notification.
            Item.CanExecuteChangedHandler = (s, args) =>
            {
                if (Item.Command is null) return;
                var ToolStripMenuItem = Item.ToolStripMenuItem;
                if (ToolStripMenuItem is null) return;
                // Assigns the outer method's CanExecute and Available locals, which the closure
                // shares rather than copies.
                CanExecute = Item.Command.CanExecute(Item.CommandParameter);

                //Show the item or hide it based on the command and the visiblity value
                Available = CanExecute || Item.CannotExecuteVisibility == Visibility.Visible;

                //Enable or disable the item based on the result of CanExecute
                if (Item.Separator != null)
                {
                    Item.Separator.Available = Available;
                }

                Item.ToolStripMenuItem.Available = Available;
                ToolStripMenuItem.Enabled = CanExecute;
            };

            // Only one handler per item is kept, stored in CanExecuteChangedHandler, so a command
            // change or a detach can remove it.
            Item.Command.CanExecuteChanged += Item.CanExecuteChangedHandler;
        }

        /// <summary>
        /// Undoes AttachContextMenuItem: stops listening to the item and its command, unhooks the
        /// click and, when a strip is given, removes and disposes the entry and separator so a
        /// later attach builds fresh ones.
        /// </summary>
        private static void DetachContextMenuItem(NordabexDataGridViewContextMenuItem Item, ContextMenuStrip ContextMenuStrip)
        {
            // Property change handlers go first, so no change arriving during teardown touches
            // entries that are being disposed.
            Item.InsertSeparatorChanged -= NordabexDataGridViewContextMenuItem_InsertSeparatorChanged;
            Item.LabelChanged -= NordabexDataGridViewContextMenuItem_LabelChanged;
            Item.ImageChanged -= NordabexDataGridViewContextMenuItem_ImageChanged;
            Item.CommandChanged -= NordabexDataGridViewContextMenuItem_CommandChanged;
            Item.CannotExecuteVisibilityChanged -= NordabexDataGridViewContextMenuItem_CannotExecuteVisibilityChanged;

            if (Item.Command != null && Item.CanExecuteChangedHandler != null)
            {
                Item.Command.CanExecuteChanged -= Item.CanExecuteChangedHandler;
                Item.CanExecuteChangedHandler = null;
            }

            // An item that was never given a ToolStripMenuItem has nothing more to remove.
            if (Item.ToolStripMenuItem is null) return;

            //Remove ToolStripMenuItem Event handler
            if (Item.ClickEventHandler != null)
            {
                Item.ToolStripMenuItem.Click -= Item.ClickEventHandler;
                Item.ClickEventHandler = null;
            }

            //Remove ToolStripMenuItem and Separator from ContextMenu
            if (ContextMenuStrip != null)
            {
                // Separator and entry are removed from the strip before disposal, and their
                // references are cleared so the item no longer points at disposed objects.
                if (Item.Separator != null)
                {
                    ContextMenuStrip.Items.Remove(Item.Separator);
                    Item.Separator.Dispose();
                    Item.Separator = null;
                }
                
                // If the strip is null, the entry stays on the item and is not disposed.
                ContextMenuStrip.Items.Remove(Item.ToolStripMenuItem);
                Item.ToolStripMenuItem.Dispose();
                Item.ToolStripMenuItem = null;
            }
        }


        #endregion

        #region NordabexDataGridViewColumn Collection

        private NordabexDataGridViewColumnCollection NordabexDataGridViewColumnCollection;

        /// <summary>
        /// Event Handler for the CollectionChanged event for the NordabexDataGridViewColumnCollection
        /// </summary>
        private void NordabexDataGridViewColumnCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            // Adds and removes grid columns as column items join or leave the collection, and
            // watches each item's Column for later replacement.
            if (!(sender is NordabexDataGridViewColumnCollection Collection)) return;
            var GridControl = Collection.Owner;

            if (GridControl is null) return;
            if (DesignerProperties.GetIsInDesignMode(GridControl)) return;
            // GridColumns and this collection are alternatives: while GridColumns is set, items
            // added here are neither added to the grid nor watched for column changes.
            if (GridControl.GridColumns != null) return;

            // Add columns if and only if GridColumnsProperty has not been set
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (NordabexDataGridViewColumnItem NewItem in e.NewItems)
                    {
                        DataGridViewColumn DataGridViewColumn = NewItem.Column;
                        // An item without a Column adds nothing now but is still watched, so
                        // assigning its Column later adds it through the ColumnChanged handler
                        // below.
                        if (DataGridViewColumn != null) DataGridView.Columns.Add(DataGridViewColumn);

                        NewItem.ColumnChanged += NordabexDataGridViewColumnItem_ColumnChanged;
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (NordabexDataGridViewColumnItem RemoveItem in e.OldItems)
                    {
                        // Unsubscribed first, so the item's later column changes no longer affect
                        // the grid.
                        RemoveItem.ColumnChanged -= NordabexDataGridViewColumnItem_ColumnChanged;

                        DataGridViewColumn DataGridViewColumn = RemoveItem.Column;
                        if (DataGridViewColumn != null) DataGridView.Columns.Remove(DataGridViewColumn);
                    }

                    break;

                // Replace, Move and Reset actions leave the grid's columns unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// PropertyChanged delegate for the Column property of the NordabexDataGridViewColumnItem 
        /// </summary>
        private void NordabexDataGridViewColumnItem_ColumnChanged(object sender, DependencyPropertyChangedEventArgsEx e)
        {
            // Swaps a watched item's column in the grid when its Column property changes, removing
            // the old one and adding the new one.
            if (!(sender is NordabexDataGridViewColumnItem item)) return;

            // Remove Old Column
            if (e.OldValue is DataGridViewColumn OldDataGridViewColumn)
            {
                DataGridView.Columns.Remove(OldDataGridViewColumn);
            }

            // Add New Column
            if (e.NewValue is DataGridViewColumn NewDataGridViewColumn)
            {
                // The new column is added at the end of the column collection. Example: with
                // columns A, B and C, replacing A's column by A2 gives B, C, A2.
                DataGridView.Columns.Add(NewDataGridViewColumn);
            }
        }


        #endregion

        #region Unloaded Event

        /// <summary>
        /// Disposes the WindowsFormsHost when DisposeOnUnload is true; the rest of the teardown in
        /// Dispose does not run here.
        /// </summary>
        private static void NordabexDataGridView_Unloaded(object sender, RoutedEventArgs e)
        {
            NordabexDataGridView c = sender as NordabexDataGridView;
            if (c is null) return;

            if (!c.DisposeOnUnload) return;

            try
            {
                // A failure while disposing the host is passed to Publisher.Publish rather than
                // thrown, so unloading continues.
                c.Host.Dispose();
            }
            catch (Exception Ex)
            {
                Publisher.Publish(Ex);
            }
        }

        #endregion

        #region Window Closed Event

        /// <summary>
        /// Ties the control's lifetime to its parent: a WPF window's Closed event or, when hosted
        /// inside WinForms, the Disposed event of the enclosing Form. If neither is found on the
        /// first load, nothing is hooked and Dispose runs only when called explicitly.
        /// </summary>
        private void NordabexDataGridView_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.Closed += ParentWindowClosed;
            }
            else
            {
                // With no WPF Window, the control may sit in an HwndSource whose handle belongs to
                // a WinForms control, as inside an ElementHost.
                var source = PresentationSource.FromVisual(this) as HwndSource;
                if (source != null)
                {
                    // FromChildHandle finds the WinForms control that owns the handle or one of
                    // its parents; FindForm then walks up to the containing Form.
                    var control = System.Windows.Forms.Control.FromChildHandle(source.Handle);
                    if (control != null)
                    {
                        var form = control.FindForm();
                        if (form != null)
                        {
                            form.Disposed += ParentFormDisposed;
                        }
                    }
                }
            }
            // Detach this method
            Loaded -= NordabexDataGridView_Loaded;
        }

        /// <summary>
        /// Unsubscribes from the form before disposing the control, so the form no longer
        /// references it.
        /// </summary>
        private void ParentFormDisposed(object sender, EventArgs e)
        {
            if (sender is Form form)
            {
                form.Disposed -= ParentFormDisposed;
            }
            Dispose();
        }

        /// <summary>
        /// Unsubscribes from the closed window; if the control has since moved to another window,
        /// it follows that one instead of disposing. Example: moved from window A to window B,
        /// closing A re-hooks to B, and only closing B disposes it.
        /// </summary>
        private void ParentWindowClosed(object sender, EventArgs e)
        {
            if (sender is Window window)
            {
                window.Closed -= ParentWindowClosed;
            }
            // When the control now sits in another window, it follows that window instead.
            var current = Window.GetWindow(this);
            // The current window equals the sender while the control is still in the window that
            // closed, or is null when it is in none; both cases dispose.
            if (current != null && current != sender)
            {
                current.Closed += ParentWindowClosed;
                return;
            }
            Dispose();
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Runs the full teardown and tells the garbage collector the finalizer need not run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Calls Dispose(false), which does nothing, because all cleanup sits in the disposing
        /// branch and touches managed objects only.
        /// </summary>
        ~NordabexDataGridView()
        {
            Dispose(false);
        }

        /// <summary>
        /// Managed teardown: unhooks focus, context menu and grid events, clears both collection
        /// owners so their handlers ignore later changes, then disposes the grid and after it the
        /// host.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Panel.GotFocus -= Panel_GotFocus;

                //Remove ContextMenuItems collection changed
                if (NordabexDataGridViewContextMenuItemCollection != null)
                {
                    NordabexDataGridViewContextMenuItemCollection.Owner = null;
                }

                //Remove context menu handlers and zero it
                var ContextMenu = DataGridView.ContextMenuStrip;
                if (ContextMenu != null)
                {
                    // Hidden first, so an open menu closes before it is detached and disposed.
                    ContextMenu.Visible = false;
                    // Setting null raises the grid's ContextMenuStripChanged, whose handler
                    // removes Opening from the tracked strip and clears the field; when the
                    // tracked strip is this one, the explicit unsubscribe that follows has nothing
                    // left to remove.
                    DataGridView.ContextMenuStrip = null;
                    ContextMenu.Opening -= ContextMenuStrip_Opening;
                    ContextMenu.Dispose();
                }

                // The static menu handler is removed after the owner has been cleared.
                NordabexDataGridViewContextMenuItemCollection.CollectionChanged -= NordabexDataGridViewContextMenuItemCollection_CollectionChanged;

                //Remove DataGridViewColumn Collection handler
                if (NordabexDataGridViewColumnCollection != null)
                {
                    // Owner is cleared before unsubscribing, so any change raised in between is
                    // ignored by the handler's owner check.
                    NordabexDataGridViewColumnCollection.Owner = null;
                    NordabexDataGridViewColumnCollection.CollectionChanged -= NordabexDataGridViewColumnCollection_CollectionChanged;
                }

                // Clears the back reference the constructor set on the grid.
                DataGridView.ParentElement = null;

                // The same set of handlers the constructor subscribed, so the grid no longer calls
                // into this control.
                DataGridView.DataError -= DataGridView_DataError;
                DataGridView.CurrentRowChanged -= DataGridView_CurrentRowChanged ;
                DataGridView.LinkContentClicked -= DataGridView_LinkContentClicked;
                DataGridView.DoubleClick -= DataGridView_DoubleClick;
                DataGridView.EditingControlShowing -= DataGridView_EditingControlShowing;
                DataGridView.CellBeginEdit -= DataGridView_CellBeginEdit;
                DataGridView.CellEndEdit -= DataGridView_CellEndEdit;
                DataGridView.CellFormatting -= DataGridView_CellFormatting;
                DataGridView.KeyDown -= DataGridView_KeyDown;
                DataGridView.CurrentCellChanged -= DataGridView_CurrentCellChanged ;
                DataGridView.ColumnDisplayIndexChanged -= DataGridView_ColumnDisplayIndexChanged ;
                DataGridView.CurrentColumnChanged -= DataGridView_CurrentColumnChanged ;
                DataGridView.CellButtonClicked -= DataGridView_CellButtonClicked;
                DataGridView.CellToolTipTextNeeded -= DataGridView_CellToolTipTextNeeded ;
                DataGridView.PropertyCompare -= DataGridView_PropertyCompare ;

                // The grid is disposed before the host that contains it.
                DataGridView.Dispose();

                // Dispose of the Host and Implicit the User Control that is hosted.
                Host.Dispose();
            }
        }

        #endregion

        #region Delegates

        // Create tyedef for a function returing Winforms Cursor custom Windows Conversion function
        private delegate System.Windows.Forms.Cursor dlgToSystemWindowsFormsCursor(Cursor Cursor);

        #endregion
    }
}
