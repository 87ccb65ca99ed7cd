/*
 * Lets the user reorder file configuration fields by dragging rows in the fields grid, with
 * tree-walking helpers used for hit-testing. A press on a row records the dragged item and start
 * point. Mouse moves past the system drag threshold open a floating popup, lock the grid read-only
 * and select whichever row is under the cursor. Release moves the dragged item to the selected
 * row's index, renumbers every field's StartPosition and resets the drag state. The three handlers
 * share IsDragging, DraggedItem and startPoint, so a release only acts after a press on a row has
 * set them.
 */
using NORDABEX.UMS.Client.Controllers.Common;
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// Interaction logic for EditFileConfigurationView.xaml
    /// </summary>
    public partial class EditFileConfigurationView
    {
        /// <summary>
        /// Press position relative to the window root, compared on each move to decide when the
        /// drag threshold is crossed.
        /// </summary>
        private Point startPoint;

        public EditFileConfigurationView()
        {
            InitializeComponent();
        }


        public bool IsDragging { get; set; }

        /// <summary>
        /// Backed by a dependency property so the dragged field's view model can serve as a binding
        /// source and notify on change.
        /// </summary>
        public static readonly DependencyProperty DraggedItemProperty = DependencyProperty.Register("DraggedItem", typeof(ViewModels.Common.FileConfiguration.FileConfigFieldVM), typeof(EditFileConfigurationView));

        public ViewModels.Common.FileConfiguration.FileConfigFieldVM DraggedItem
        {
            get => (ViewModels.Common.FileConfiguration.FileConfigFieldVM)GetValue(DraggedItemProperty);
            set => SetValue(DraggedItemProperty, value);
        }

        /// <summary>
        /// Starts a potential drag. It expects the DataContext to be an
        /// EditFileConfigurationController and does nothing when editing is disallowed, the file
        /// type is fixed, or the press misses every row.
        /// </summary>
        private void fieldsDataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


            var dataContext = this.DataContext as EditFileConfigurationController;
            if (!dataContext.CanEdit || dataContext.ViewModel.TypeIsFixed)
            {
                return;
            }

            var row = UIHelpers.TryFindFromPoint<DataGridRow>(sender as UIElement, e.GetPosition(fieldsDataGrid));
            if (row == null)
            {
                return;
            }


            // Set the dragging flag and capture the source item
            IsDragging = true;
            DraggedItem = (ViewModels.Common.FileConfiguration.FileConfigFieldVM)row.Item;

            // Measured against the root with GetPosition(null), the same coordinate space the move
            // handler uses.
            startPoint = e.GetPosition(null);
        }


        private void fieldsDataGrid_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // Runs only while a drag started by a press is in progress and the left button is
            // still held.
            if (!IsDragging || e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
            {
                return;
            }

            Point mousPos = e.GetPosition(null);
            Vector diff = startPoint - mousPos;

            // Either axis alone can trigger the drag: with a minimum of 4 on both, moving 3 right
            // and 5 down exceeds the vertical limit and opens the popup.
            if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {

                if (!dragFieldPopup.IsOpen)
                {
                    // The grid is made read-only while the popup is shown so the drag doesn't
                    // start cell editing; ResetDragDrop restores it.
                    fieldsDataGrid.IsReadOnly = true;
                    dragFieldPopup.IsOpen = true;
                }

                Size popupSize = new Size(dragFieldPopup.ActualWidth, dragFieldPopup.ActualHeight);
                // Repositions the popup at the cursor on every move so it follows the pointer,
                // sized to its current rendered size.
                dragFieldPopup.PlacementRectangle = new Rect(e.GetPosition(this), popupSize);

                Point position = e.GetPosition(fieldsDataGrid);
                var row = UIHelpers.TryFindFromPoint<DataGridRow>(fieldsDataGrid, position);

                if (row != null)
                {
                    // Selection tracks the row under the cursor and becomes the drop target read
                    // on release.
                    fieldsDataGrid.SelectedItem = row.Item;
                }
            }
        }

        private void fieldsDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsDragging)
            {
                return;
            }


            var selected = (ViewModels.Common.FileConfiguration.FileConfigFieldVM)fieldsDataGrid.SelectedItem;
            // Dropping onto the same row, or with nothing selected, skips the move but still
            // resets the drag.
            if (selected != null && DraggedItem != null && DraggedItem != selected)
            {
                var dataContext = this.DataContext as EditFileConfigurationController;
                var targetIndex = dataContext.SelectedSection.FileConfigFields.IndexOf(selected);
                var draggedIndex = dataContext.SelectedSection.FileConfigFields.IndexOf(DraggedItem);

                // Example: fields A,B,C,D with A dragged onto C gives draggedIndex 0 and
                // targetIndex 2, and Move yields B,C,A,D.
                dataContext.SelectedSection.FileConfigFields.Move(draggedIndex, targetIndex);

                fieldsDataGrid.SelectedItem = DraggedItem;
                fieldsDataGrid.CurrentItem = DraggedItem;

                foreach (var fcf in dataContext.SelectedSection.FileConfigFields)
                {
                    // StartPosition is rewritten as the 1-based list index, so after the example B
                    // becomes 1 and A becomes 3.
                    fcf.StartPosition = dataContext.SelectedSection.FileConfigFields.IndexOf(fcf) + 1;
                }

            }

            ResetDragDrop();
        }

        /// <summary>
        /// Clears the drag flag, closes the popup and re-enables editing in the grid.
        /// </summary>
        private void ResetDragDrop()
        {
            IsDragging = false;
            this.dragFieldPopup.IsOpen = false;
            fieldsDataGrid.IsReadOnly = false;
        }



    }

    /// <summary>
    /// Visual and logical tree helpers used to resolve which grid row lies under a point.
    /// </summary>
    public static class UIHelpers
    {
        /// <summary>
        /// Recursively climbs parents until one is of type T, returning null if the root is reached
        /// without a match; the child itself is not tested.
        /// </summary>
        public static T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = GetParentObject(child);

            if (parentObject == null) return null;

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }

            return TryFindParent<T>(parentObject);
        }

        /// <summary>
        /// Content elements are not in the visual tree, so their parent comes from
        /// ContentOperations, falling back to the logical Parent of a FrameworkContentElement.
        /// Other objects use the visual-tree parent, and null input returns null.
        /// </summary>
        public static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null) return null;
            ContentElement contentElement = child as ContentElement;

            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null) return parent;

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            return System.Windows.Media.VisualTreeHelper.GetParent(child);
        }

        public static T TryFindFromPoint<T>(UIElement reference, Point point)
    where T : DependencyObject
        {
            // Hit-tests the point in the reference element's coordinates. A hit that is already T
            // is returned, otherwise its nearest T ancestor, and a miss gives null.
            DependencyObject element = reference.InputHitTest(point) as DependencyObject;
            if (element == null) return null;
            else if (element is T) return (T)element;
            else return TryFindParent<T>(element);
        }




    }
}
