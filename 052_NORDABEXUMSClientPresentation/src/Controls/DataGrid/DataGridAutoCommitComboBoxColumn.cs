/*
 * A DataGrid combo box column whose editor opens its drop-down as soon as a cell enters edit mode.
 * When AutoCommitMode is SelectionChange, it also commits and leaves edit mode on the first new
 * selection. GenerateEditingElement stores the owning cell in the ComboBox Tag. PrepareCellForEdit
 * opens the list and attaches the selection handler. The handler then commits, detaches itself and
 * uses that Tag to end editing.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.DataGrid
{
    public class DataGridAutoCommitComboBoxColumn : DataGridComboBoxColumn
    {
        /// <summary>
        /// Registered with AutoCommitMode.Default, so a column only attaches the selection handler
        /// when SelectionChange is set explicitly.
        /// </summary>
        public static readonly DependencyProperty AutoCommitModeProperty =
            DependencyProperty.Register(
                nameof(AutoCommitMode),
                typeof(AutoCommitMode),
                typeof(DataGridAutoCommitComboBoxColumn),
                new PropertyMetadata(AutoCommitMode.Default));

        public AutoCommitMode AutoCommitMode
        {
            get { return (AutoCommitMode)GetValue(AutoCommitModeProperty); }
            set { SetValue(AutoCommitModeProperty, value); }
        }

        /// <summary>
        /// The handler detaches itself after one firing, so each PrepareCellForEdit subscription
        /// handles exactly one selection. A later edit of the same element therefore starts with a
        /// single handler.
        /// </summary>
        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //force to commit the new value
            CommitCellEdit(sender as FrameworkElement);

            var comboBox = sender as ComboBox;
            if(comboBox != null)
            {
                comboBox.SelectionChanged -= ComboBoxSelectionChanged;

                // The cell comes from the Tag set in GenerateEditingElement; if the Tag holds
                // anything else, the commit still happens but the cell stays in edit mode.
                if(comboBox.Tag is DataGridCell)
                {
                    ((DataGridCell)comboBox.Tag).IsEditing = false;
                }
            }
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            object originalValue = base.PrepareCellForEdit(editingElement, editingEventArgs);

            if (editingEventArgs != null && editingEventArgs.Handled)
            {
                //To prevent the opening of the combobox when the cell is Readonly,
                //    we will take into account the Handled attribute of the event.
                return originalValue;
            }

            var comboBox = editingElement as ComboBox;

            if (comboBox != null)
            {
                // Opening the drop-down here means a single click or keystroke into the cell shows
                // the list immediately.
                comboBox.IsDropDownOpen = true;
                
                if(AutoCommitMode == AutoCommitMode.SelectionChange)
                {
                    comboBox.SelectionChanged += ComboBoxSelectionChanged;
                }
            }

            return originalValue;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var element = base.GenerateEditingElement(cell, dataItem);
            var comboBox = element as ComboBox;

            if(comboBox != null)
            {
                // Keeping the cell here lets ComboBoxSelectionChanged reach the cell without
                // walking the visual tree.
                comboBox.Tag = cell;
            }

            return element;
        }
    }
}
