/*
 * Hosts a grid of AccountNoteViewModel rows and connects it to an EditCustomerNotesViewModel. The
 * constructor builds one column set and hands it to NotesGrid. SetManualDataBindings subscribes to
 * the view model's focus and end-edit requests and fills the three combo columns' lists, and
 * ClearManualDataBindings undoes both, so the two calls should be paired on the same view model.
 * The property-compare handler supplies sort comparisons for four columns whose bound values
 * cannot be compared directly. The cell handlers blank grace and expiration dates that do not
 * apply, ask the view model whether an edit is allowed, narrow combo choices per row, keep the
 * view model's IsEditing flag set between begin and end edit, and copy the grace calendar's
 * checkbox into the note's IsGrace.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Interaction logic for EditCustomerNotesGrid.xaml
    /// </summary>
    public partial class EditCustomerNotesGrid : NordabexUserControl
    {
        /// <summary>
        /// Created once in the constructor. The private setter keeps it the same instance that
        /// NotesGrid.GridColumns holds and that the binding methods fill and clear.
        /// </summary>
        public EditCustomerNotesGridColumns GridColumns { get; private set; }

        /// <summary>
        /// Initializes a new instance of the EditCustomerNotesGrid class.
        /// </summary>
        public EditCustomerNotesGrid()
        {
            // Must run before the lines below, because NotesGrid is dereferenced right after it.
            InitializeComponent();
            GridColumns = new EditCustomerNotesGridColumns();
            NotesGrid.DataGridView.SkipColumnIndicies = new[] { 0 };
            // The grid receives this same columns object, so the DataSource changes made in the
            // binding methods reach the columns it shows.
            NotesGrid.GridColumns = GridColumns;
        }

        /// <summary>
        /// Sets the data bindings that can't be done declaratively.
        /// </summary>
        /// <param name="ViewModel">The view model.</param>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);
            var editViewModel = ViewModel as EditCustomerNotesViewModel;
            // A null view model or one of any other type throws here, before any handler is
            // attached.
            if (editViewModel == null)
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }
            
            // These subscriptions are removed in ClearManualDataBindings. Calling this method
            // twice on one view model without a clear in between attaches each handler twice, so
            // each event would run it twice.
            editViewModel.RequestNoteGridFocus += EditViewModel_RequestNoteGridFocus;
            editViewModel.RequestEndEdit += EditViewModel_RequestEndEdit;
            var columns = GridColumns;
            if (columns == null)
            {
                throw new InvalidOperationException("Invalid grid columns");
            }

            // These are column-wide choice lists. CellBeginEdit replaces the NoteFor and
            // NotePrintOn lists cell by cell with narrower sets, while the category column keeps
            // only this list.
            columns.NoteTypeColumn.DataSource = editViewModel.AllNoteFor;
            columns.NoteCategoryColumn.DataSource = editViewModel.AllCategories;
            columns.NoteUsedForColumn.DataSource = editViewModel.AllPrintOn;
        }

        /// <summary>
        /// Clears the data bindings.
        /// </summary>
        /// <param name="ViewModel">The view model.</param>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);
            var editViewModel = ViewModel as EditCustomerNotesViewModel;
            // A null or mismatched view model throws before anything is unsubscribed or cleared.
            if (!(ViewModel is EditCustomerNotesViewModel))
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }

            // Mirrors the subscriptions in SetManualDataBindings. In C#, removing a handler that
            // is not attached does nothing.
            editViewModel.RequestNoteGridFocus -= EditViewModel_RequestNoteGridFocus;
            editViewModel.RequestEndEdit -= EditViewModel_RequestEndEdit;
            var columns = GridColumns;
            if (columns == null)
            {
                throw new InvalidOperationException("Invalid grid columns");
            }
            
            // Nulling the sources detaches the combo columns from the old view model's
            // collections.
            columns.NoteTypeColumn.DataSource = null;
            columns.NoteCategoryColumn.DataSource = null;
            columns.NoteUsedForColumn.DataSource = null;
        }

        /// <summary>
        /// Compares the has attachments.
        /// </summary>
        /// <param name="direction">The sort direction</param>
        /// <param name="x">The left hand item.</param>
        /// <param name="y">The right hand item</param>
        /// <returns>
        /// A value to indicate relative sorting position
        /// </returns>
        private int CompareHasAttachments(ListSortDirection direction, AccountNoteViewModel x, AccountNoteViewModel y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // bool.CompareTo orders false before true. With x = false and y = true the result is
            // -1, so ascending order puts notes without attachments first.
            var result = x.HasAttachments.CompareTo(y.HasAttachments);
            // The direction is applied here, so the value handed back through e.Value is already
            // final for the requested order.
            if (direction == ListSortDirection.Descending)
            {
                result = -result;
            }

            return result;
        }

        /// <summary>
        /// Compares the note for.
        /// </summary>
        /// <param name="direction">The sort direction</param>
        /// <param name="x">The left hand item.</param>
        /// <param name="y">The right hand item</param>
        /// <returns>
        /// A value to indicate relative sorting position
        /// </returns>
        private int CompareNoteFor(ListSortDirection direction, AccountNoteViewModel x, AccountNoteViewModel y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // A missing NoteFor becomes a null string, and String.Compare orders null before every
            // string. Such notes therefore come first ascending and last descending.
            string xValue = x.NoteFor == null ? null : x.NoteFor.CONST_NAME;
            string yValue = y.NoteFor == null ? null : y.NoteFor.CONST_NAME;

            // Ordinal comparison uses character codes, so it is case-sensitive. "Z" sorts before
            // "a".
            int result = String.Compare(xValue, yValue, StringComparison.Ordinal);
            if (direction == ListSortDirection.Descending)
            {
                result = -result;
            }

            return result;
        }

        /// <summary>
        /// Compares the note category.
        /// </summary>
        /// <param name="direction">The sort direction</param>
        /// <param name="x">The left hand item.</param>
        /// <param name="y">The right hand item</param>
        /// <returns>
        /// A value to indicate relative sorting position
        /// </returns>
        private int CompareNoteCategory(ListSortDirection direction, AccountNoteViewModel x, AccountNoteViewModel y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Same null and ordinal rules as CompareNoteFor, but keyed on the category's
            // Description.
            string xValue = x.NoteCategory == null ? null : x.NoteCategory.Description;
            string yValue = y.NoteCategory == null ? null : y.NoteCategory.Description;

            int result = String.Compare(xValue, yValue, StringComparison.Ordinal);
            if (direction == ListSortDirection.Descending)
            {
                result = -result;
            }

            return result;
        }

        /// <summary>
        /// Compares the note print on.
        /// </summary>
        /// <param name="direction">The sort direction</param>
        /// <param name="x">The left hand item.</param>
        /// <param name="y">The right hand item</param>
        /// <returns>
        /// A value to indicate relative sorting position
        /// </returns>
        private int CompareNotePrintOn(ListSortDirection direction, AccountNoteViewModel x, AccountNoteViewModel y)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Same null and ordinal rules, keyed on the PrintOn text of the note's print-on item.
            string xValue = x.NotePrintOn == null ? null : x.NotePrintOn.PrintOn;
            string yValue = y.NotePrintOn == null ? null : y.NotePrintOn.PrintOn;

            int result = String.Compare(xValue, yValue, StringComparison.Ordinal);
            if (direction == ListSortDirection.Descending)
            {
                result = -result;
            }

            return result;
        }

        private void NotesGrid_PropertyCompare(object sender, PropertyCompareEventArgs e)
        {
            // Without a descriptor, e is left untouched.
            if (e.PropertyDescriptor == null)
            {
                return;
            }

            // Keys are column data property names. The image column sorts on the HasAttachments
            // bool instead of its image. Other names fall through with e.Value unchanged. An X or
            // Y that is not an AccountNoteViewModel becomes null through as, and the comparer then
            // throws ArgumentNullException.
            switch (e.PropertyDescriptor.Name)
            {
                case "HasAttachmentsImage":
                {
                    e.Value = CompareHasAttachments(e.SortDirection, e.X as AccountNoteViewModel, e.Y as AccountNoteViewModel);
                    break;
                }

                case "NoteFor":
                {
                    e.Value = CompareNoteFor(e.SortDirection, e.X as AccountNoteViewModel, e.Y as AccountNoteViewModel);
                    break;
                }

                case "NoteCategory":
                {
                    e.Value = CompareNoteCategory(e.SortDirection, e.X as AccountNoteViewModel, e.Y as AccountNoteViewModel);
                    break;
                }

                case "NotePrintOn":
                {
                    e.Value = CompareNotePrintOn(e.SortDirection, e.X as AccountNoteViewModel, e.Y as AccountNoteViewModel);
                    break;
                }
            }
        }
        

        private void NotesGrid_CellFormatting(object sender, DataGridViewCellFormattingRoutedEventArgs e)
        {
            // Acts only when the sender is the NordabexDataGridView wrapper. Rows and columns are
            // read from its inner DataGridView.
            var gridView = sender as NORDABEX.UMS.Client.Presentation.Controls.DataGridView.NordabexDataGridView;
            if (gridView == null)
            {
                return;
            }

            // Negative indices are header cells, which have nothing to blank.
            if (e == null || e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            var grid = gridView.DataGridView;
            // Rows without an AccountNoteViewModel keep their default formatting.
            var viewModel = grid.Rows[e.RowIndex].SafeGetDataBoundItem() as AccountNoteViewModel;
            if (viewModel == null)
            {
                return;
            }

            string dataPropertyName = grid.Columns[e.ColumnIndex].DataPropertyName;
            switch (dataPropertyName)
            {
                // A grace date is shown only for notes with IsGrace set. Otherwise the cell shows
                // an empty string and is marked as formatted and handled.
                case "GraceDate":
                {
                    if (viewModel.IsGrace)
                    {
                        return;
                    }

                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                    e.Handled = true;

                    break;
                }

                case "ExpirationDate":
                {
                    // The expiration date is blanked unless PrintOnID is positive, so an ID of 0
                    // shows an empty cell.
                    if (viewModel.PrintOnID > 0)
                    {
                        // We need to display formatted text
                        return;
                    }

                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                    e.Handled = true;

                    break;
                }
            }
        }
        

        private void NotesGrid_CellBeginEdit(object sender, DataGridViewCellCancelRoutedEventArgs e)
        {
            // Without an EditCustomerNotesViewModel the handler returns before touching e, so the
            // edit is neither cancelled nor flagged.
            var viewModel = ViewModel as EditCustomerNotesViewModel;
            if (viewModel == null)
            {
                return;
            }

            // The finally block sets IsEditing on every path that leaves e.Cancel false. That
            // includes the early returns for header cells and unbound rows.
            try
            {
                if (e == null || e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                var grid = NotesGrid.DataGridView;
                var noteModel = grid.Rows[e.RowIndex].SafeGetDataBoundItem() as AccountNoteViewModel;
                if (noteModel == null)
                {
                    return;
                }

                string dataPropertyName = grid.Columns[e.ColumnIndex].DataPropertyName;

                // The view model decides per note and per property. A refusal cancels the edit,
                // and through the finally block it leaves IsEditing unchanged.
                e.Cancel = !viewModel.CanEditNote(noteModel, dataPropertyName);
                if (e.Cancel)
                {
                    return;
                }

                switch (dataPropertyName)
                {
                    case "NoteFor":
                    {
                        var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                        if (cell == null)
                        {
                            break;
                        }

                        // Only this cell's list is replaced, with the NoteFor items valid for this
                        // note. Other cells keep the column-wide AllNoteFor list set in
                        // SetManualDataBindings.
                        cell.DataSource = viewModel.GetValidNoteForItems(noteModel);
                        break;
                    }

                    case "NotePrintOn":
                    {
                        var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                        if (cell == null)
                        {
                            break;
                        }

                        // Same per-cell narrowing as above, using the print-on values valid for
                        // this note instead of AllPrintOn.
                        cell.DataSource = viewModel.GetValidPrintOnValues(noteModel);
                        break;
                    }
                }
            }
            finally
            {
                if (!e.Cancel)
                {
                    // Set the control editing flag used for grid focus events
                    viewModel.IsEditing = true;
                }
            }
        }

        private void NotesGrid_CellEndEdit(object sender, DataGridViewCellRoutedEventArgs e)
        {
            var viewModel = ViewModel as EditCustomerNotesViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Cleared for any cell, whatever became of the edited value. This pairs with the flag
            // set in CellBeginEdit.
            viewModel.IsEditing = false;
        }

        private void NotesGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingRoutedEventArgs e)
        {
            if (!(ViewModel is EditCustomerNotesViewModel))
            {
                return;
            }

            if (e == null)
            {
                return;
            }

            // The row and column come from the grid's current cell, which is the cell whose editor
            // is being shown.
            var grid = NotesGrid.DataGridView;
            if (grid.CurrentCell == null)
            {
                return;
            }

            int currentCellColumn = grid.CurrentCell.ColumnIndex;
            int currentCellRow = grid.CurrentCell.RowIndex;

            if (currentCellColumn < 0 || currentCellRow < 0)
            {
                return;
            }

            var noteModel = grid.Rows[currentCellRow].SafeGetDataBoundItem() as AccountNoteViewModel;
            if (noteModel == null)
            {
                return;
            }

            // The handler is detached first so it is never attached twice when the same control is
            // shown again. The checkbox is loaded from IsGrace before the handler is reattached,
            // so loading it does not write back to the note. For any other column the control
            // stays unsubscribed.
            if (e.Control is DataGridViewCheckedCalendarControl)
            {
                var calendarControl = e.Control as DataGridViewCheckedCalendarControl;
                calendarControl.CheckedChanged -= OnGraceDateCheckedChanged;
                if (grid.Columns[currentCellColumn].DataPropertyName == "GraceDate")
                {
                    calendarControl.Checked = noteModel.IsGrace;
                    calendarControl.CheckedChanged += OnGraceDateCheckedChanged;
                }
            }
        }

        /// <summary>
        /// Called when [grace date checked changed].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnGraceDateCheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state to IsGrace of the current row's note. This happens only
            // while that cell is in edit mode and bound to an AccountNoteViewModel.
            var grid = NotesGrid.DataGridView;
            var calendarControl = sender as DataGridViewCheckedCalendarControl;
            if (calendarControl == null)
            {
                return;
            }

            if (grid.CurrentCell == null || !grid.CurrentCell.IsInEditMode)
            {
                return;
            }

            int currentCellRow = grid.CurrentCell.RowIndex;
            if (currentCellRow < 0)
            {
                return;
            }

            var noteModel = grid.Rows[currentCellRow].SafeGetDataBoundItem() as AccountNoteViewModel;
            if (noteModel == null)
            {
                return;
            }

            noteModel.IsGrace = calendarControl.Checked;
        }

        /// <summary>
        /// Handles the RequestNoteGridFocus event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void EditViewModel_RequestNoteGridFocus(object sender, EventArgs e)
        {
            // Focus goes to the inner DataGridView, not to the wrapper control.
            NotesGrid.DataGridView.Focus();
        }

        /// <summary>
        /// Handles the RequestEndEdit event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void EditViewModel_RequestEndEdit(object sender, EventArgs e)
        {
            // The field control might not be flushed without this
            Dispatcher.Invoke(new System.Func<DataGridViewDataErrorContexts, bool>(c => NotesGrid.DataGridView.EndEdit(c)), DataGridViewDataErrorContexts.Commit);
        }
    }
}
