/*
 * Shows special conditions in a WinForms grid hosted in the control and keeps the grid's current
 * row and the view model's selected special condition in step in both directions. The constructor
 * adds the columns from the nested GridColumns class and hooks the row-change event.
 * SetManualDataBindings binds the grid's DataSource to the view model's SpecialConditions list and
 * subscribes to RequestSelectedItem, and ClearManualDataBindings reverses both. Every column is
 * read-only.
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

using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Company
{
    /// <summary>
    /// Interaction logic for SetupSpecialConditionsControl.xaml
    /// </summary>
    public partial class SetupSpecialConditionsControl : NordabexUserControl
    {
        #region constructors
        /// <summary>
        /// Columns are added before the row-change handler is hooked, and both happen before any
        /// view model is bound.
        /// </summary>
        public SetupSpecialConditionsControl()
        {
            InitializeComponent();

            (this.SpecialConditionGrid.DataGridView as System.Windows.Forms.DataGridView).Columns.AddRange(
                new GridColumns().AllColumns);

            this.SpecialConditionGrid.CurrentRowChanged += new RoutedEventHandler(this.SpecialConditionGrid_CurrentRowChanged);
        }

        #endregion


        #region event handlers

        /// <summary>
        /// Does nothing without a SetupSpecialConditionsViewModel attached. When the grid has no
        /// current row, the selection becomes null; otherwise the row's bound item is passed on,
        /// and an item of another type also ends up null through the as cast.
        /// </summary>
        private void SpecialConditionGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetupSpecialConditionsViewModel vm = this.ViewModel as SetupSpecialConditionsViewModel;
            if (vm == null)
                return;

            if ((this.SpecialConditionGrid.DataGridView as System.Windows.Forms.DataGridView).CurrentRow != null)
                vm.SelectedSpecialCondition = (this.SpecialConditionGrid.DataGridView as System.Windows.Forms.DataGridView).CurrentRow.DataBoundItem as SpecialConditionViewModel;
            else
                vm.SelectedSpecialCondition = null;
        }

        /// <summary>
        /// Handles the view model asking for an item to be shown as selected. The row bound to that
        /// exact instance gets its first cell selected, and the grid gets focus. A null item, or
        /// one not found in the rows, leaves the selection as it is.
        /// </summary>
        void x_SetupSpecialConditionViewModel_RequestSelectedItem(object sender,
                                                ViewModels.Company.SpecialConditionViewModelEventArgs e)
        {
            NordabexDataGridView Grid = this.SpecialConditionGrid;
            SpecialConditionViewModel SpecialConditionViewModel = e.SpecialConditionViewModel;

            if (Grid == null)
                throw new ArgumentNullException("Grid");

            if (SpecialConditionViewModel == null) return;

            // The rows collection is non-generic, so the row type is given explicitly. The == on
            // these object-typed values compares references, so only the same instance matches.
            DataGridViewRow DataGridViewRow = (from System.Windows.Forms.DataGridViewRow r in (Grid.DataGridView as System.Windows.Forms.DataGridView).Rows
                                               where (r.DataBoundItem == SpecialConditionViewModel)
                                               select r).FirstOrDefault();
            if (DataGridViewRow == null)
                return;

            DataGridViewRow.Cells[0].Selected = true;
            Grid.Focus();
        }

        #endregion


        #region overrides

        /// <summary>
        /// Calls the base first, then binds the grid's DataSource to vm.SpecialConditions and
        /// subscribes the request handler that ClearManualDataBindings later removes.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            SetupSpecialConditionsViewModel vm = ViewModel as SetupSpecialConditionsViewModel;

            base.SetManualDataBindings(ViewModel);

            (this.SpecialConditionGrid.DataGridView as System.Windows.Forms.DataGridView).DataBindings
                .Add<object, SortableBindingList<SpecialConditionViewModel>>(
                () => this.SpecialConditionGrid.DataSource, vm, () => vm.SpecialConditions);

            vm.RequestSelectedItem += new EventHandler<ViewModels.Company.SpecialConditionViewModelEventArgs>
                                              (this.x_SetupSpecialConditionViewModel_RequestSelectedItem);
        }

        /// <summary>
        /// Clears all bindings on the grid and detaches the handler. Removing with a new delegate
        /// instance works because delegates are equal when their target and method match.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            (this.SpecialConditionGrid.DataGridView as System.Windows.Forms.DataGridView).DataBindings.Clear();

            SetupSpecialConditionsViewModel vm = ViewModel as SetupSpecialConditionsViewModel;
            vm.RequestSelectedItem -= new EventHandler<ViewModels.Company.SpecialConditionViewModelEventArgs>
                                              (this.x_SetupSpecialConditionViewModel_RequestSelectedItem);
        }

        #endregion

        /// <summary>
        /// Defines the three read-only columns, so the grid only displays these properties and
        /// cannot edit them.
        /// </summary>
        private class GridColumns
        {
            #region constructors
            public GridColumns()
            {
                this.SpecialConditionCodeColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = "Code",
                    DataPropertyName = "SpecialConditionCode",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };

                // The 250 minimum width keeps the description column from being squeezed narrower
                // than that when the grid resizes its columns.
                this.SpecialConditionDescColumn = new DataGridViewTextBoxColumn()
                {
                    HeaderText = "Description",
                    DataPropertyName = "SpecialConditionDesc",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    MinimumWidth = 250
                };

                // A check box column, so the IsActive value is shown as a ticked or empty box
                // rather than as text.
                this.IsActiveColumn = new DataGridViewCheckBoxColumn()
                {
                    HeaderText = "Is Active",
                    DataPropertyName = "IsActive",
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
            }
            #endregion


            public readonly DataGridViewTextBoxColumn SpecialConditionCodeColumn;
            public readonly DataGridViewTextBoxColumn SpecialConditionDescColumn;
            public readonly DataGridViewCheckBoxColumn IsActiveColumn;

            /// <summary>
            /// Gathers every instance field whose type TypeIs matches against DataGridViewColumn,
            /// so a column field added to this class is included in AllColumns without further
            /// changes.
            /// </summary>
            public DataGridViewColumn[] AllColumns
            {
                get
                {
                    return (from FieldInfo FieldInfo in this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                            where FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn))
                            select FieldInfo.GetValue(this) as DataGridViewColumn).ToArray();
                }
            }
        }

    }
}
