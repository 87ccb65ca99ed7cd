/*
 * Shows special conditions in a WinForms grid hosted in the control and keeps the grid's current
 * row and the view model's selected read exception in step in both directions. The constructor
 * adds the columns built by the nested GridColumns class and hooks the row-change event.
 * SetManualDataBindings binds the grid's DataSource to the view model's ReadExceptions list and
 * subscribes to its RequestSelectedItem event, and ClearManualDataBindings undoes both. Row
 * changes push the bound item up to the view model, while RequestSelectedItem brings the matching
 * row into selection. Editing is allowed only when the stored permission level is at least
 * FullAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Reflection;
using System.Linq.Expressions;

using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.Client.Presentation.Controls.Button;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Company;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;

namespace NORDABEX.UMS.Client.Controls.Company
{
    /// <summary>
    /// Interaction logic for ReadingExceptionSuppressionControl.xaml
    /// </summary>
    public partial class ReadingExceptionSuppressionControl : NordabexUserControl
    {
        /// <summary>
        /// Read once in the constructor for the reading exception suppression activity and checked
        /// each time an editing control is about to show.
        /// </summary>
        private AccessPermission PermissionLevel;
        #region constructors
        public ReadingExceptionSuppressionControl()
        {
            InitializeComponent();

            // The value from AccessManager is cast to AccessPermission; the later check uses >=,
            // so it depends on the order of the enum values.
            this.PermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.READING_EXCEPTION_SUPPRESSION);

            (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).Columns.AddRange(
                new GridColumns().AllColumns);

            this.SuppressExceptionGrid.CurrentRowChanged += new RoutedEventHandler(this.SuppressExceptionGrid_CurrentRowChanged);
        }

        #endregion


        #region event handlers

        /// <summary>
        /// Does nothing when no view model of the expected type is attached. When the grid has no
        /// current row, the selection is set to null; otherwise the row's bound item is passed on,
        /// and an item of another type also becomes null through the as cast.
        /// </summary>
        private void SuppressExceptionGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            ReadingExceptionSuppressionViewModel vm = this.ViewModel as ReadingExceptionSuppressionViewModel;
            if (vm == null)
                return;

            if ((this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).CurrentRow != null)
                vm.SelectedReadException = (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).CurrentRow.DataBoundItem as ReadExceptionViewModel;
            else
                vm.SelectedReadException = null;
        }
        /// <summary>
        /// Handles the view model asking for an item to be shown as selected. The row whose bound
        /// item is the same instance as the requested one gets its first cell selected, and the
        /// grid gets focus. A null item, or an item not found in the grid, leaves the selection
        /// unchanged.
        /// </summary>
        void x_ReadingExceptionSuppressionViewModel_RequestSelectedItem(object sender,
                                                ViewModels.Company.ReadExceptionViewModelEventArgs e)
        {
            NordabexDataGridView Grid = this.SuppressExceptionGrid;
            ReadExceptionViewModel ReadExceptionViewModel = e.ReadExceptionViewModel;

            if (Grid == null)
                throw new ArgumentNullException("Grid");

            if (ReadExceptionViewModel == null) return;

            // DataGridViewRowCollection is non-generic, so the row type is spelled out in the
            // query. The == here compares object references, so an equal but distinct copy of the
            // item will not match.
            DataGridViewRow DataGridViewRow = (from System.Windows.Forms.DataGridViewRow r in (Grid.DataGridView as System.Windows.Forms.DataGridView).Rows
                                               where (r.DataBoundItem == ReadExceptionViewModel)
                                               select r).FirstOrDefault();
            if (DataGridViewRow == null)
                return;

            DataGridViewRow.Cells[0].Selected = true;
            Grid.Focus();
        }

        #endregion


        #region overrides

        /// <summary>
        /// Base bindings are set first. Then the grid's DataSource is bound to vm.ReadExceptions
        /// and the request handler is subscribed; ClearManualDataBindings removes both.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            ReadingExceptionSuppressionViewModel vm = ViewModel as ReadingExceptionSuppressionViewModel;

            base.SetManualDataBindings(ViewModel);

            (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).DataBindings
                .Add<object, SortableBindingList<ReadExceptionViewModel>>(
                () => this.SuppressExceptionGrid.DataSource, vm, () => vm.ReadExceptions);

            vm.RequestSelectedItem += new EventHandler<ViewModels.Company.ReadExceptionViewModelEventArgs>
                                              (this.x_ReadingExceptionSuppressionViewModel_RequestSelectedItem);
        }

        /// <summary>
        /// Clears every binding on the grid, not only the one added in SetManualDataBindings, then
        /// detaches the handler. Removing with a new delegate instance works because delegates
        /// compare equal by target and method.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).DataBindings.Clear();

            ReadingExceptionSuppressionViewModel vm = ViewModel as ReadingExceptionSuppressionViewModel;
            vm.RequestSelectedItem -= new EventHandler<ViewModels.Company.ReadExceptionViewModelEventArgs>
                                              (this.x_ReadingExceptionSuppressionViewModel_RequestSelectedItem);
        }

        #endregion

        /// <summary>
        /// Builds the grid's columns. ReadException is read-only, while ConsecutiveNo has no
        /// ReadOnly flag, so it can be edited whenever the grid itself is not read-only.
        /// </summary>
        private class GridColumns
        {
            #region constructors
            public GridColumns()
            {
                this.ReadExceptionColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = "Read Exception",
                    DataPropertyName = "ReadException",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };

                this.ConsecutiveNoColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = "Consecutive Exceptions",
                    DataPropertyName = "ConsecutiveNo",
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
            }
            #endregion


            public readonly DataGridViewTextBoxColumn ReadExceptionColumn;
            public readonly DataGridViewTextBoxColumn ConsecutiveNoColumn;

            public DataGridViewColumn[] AllColumns
            {
                get
                {
                    // Collects every instance field whose type TypeIs matches against
                    // DataGridViewColumn, so a column field added to this class is picked up
                    // without any change to the control's constructor.
                    return (from FieldInfo FieldInfo in this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                            where FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn))
                            select FieldInfo.GetValue(this) as DataGridViewColumn).ToArray();
                }
            }
        }

        /// <summary>
        /// Resets read-only on the whole grid each time an editing control is about to show. Below
        /// FullAccess the grid becomes read-only; FullAccess or any higher level makes it editable.
        /// </summary>
        private void SuppressExceptionGrid_EditingControlShowing_1(object sender, DataGridViewEditingControlShowingRoutedEventArgs e)
        {
            if (PermissionLevel >= AccessPermission.FullAccess)
            {

                (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).ReadOnly = false;
            }
            else
            {

                (this.SuppressExceptionGrid.DataGridView as System.Windows.Forms.DataGridView).ReadOnly = true;
            }
        }
    }
}
