/*
 * Edits two lists of ACH optional lines, prefixes and suffixes, in two Windows Forms grids inside
 * a WPF user control. The constructor builds the column sets, SetManualDataBindings later binds
 * each grid to its sub-view-model's DisplayACHOptionals and subscribes to its focus requests, and
 * ClearManualDataBindings undoes both. Selection flows from grid to view model through
 * CurrentRowChanged, which writes SelectedACHOptional, and focus flows back when a view model
 * raises RequestItemFocus or RequestGridFocus. Both binding overrides throw unless given an
 * EditACHProfilesViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using NORDABEX.UMS.Client.ViewModels;

using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;

using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI.DataGridView;
using System.Windows.Forms;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;
using DataGridViewCheckBoxColumn = System.Windows.Forms.DataGridViewCheckBoxColumn;

namespace NORDABEX.UMS.Client.Common.Controls.Company.CompanyACH
{
	/// <summary>
	/// Interaction logic for EditACHOptionalControl.xaml
	/// </summary>
	public partial class EditACHOptionalControl : NordabexUserControl
	{

		//--------------------------------------------------

		#region Constructors

		public EditACHOptionalControl()
		{

			// Must run first, because PrefixGrid and SuffixGrid come from the XAML and are used
			// just below.
			InitializeComponent();

			// ---
			// Initialize grid 

			this.PrefixGrid.DataError                       += Grid_DataError;
			this.PrefixGrid.CurrentRowChanged               += PrefixGrid_CurrentRowChanged;
			// Each grid gets its own GridColumns instance because a DataGridViewColumn can belong
			// to only one grid at a time.
			this.PrefixGrid.Columns.AddRange(new GridColumns().AllColumns);

			this.SuffixGrid.DataError                       += Grid_DataError;
			this.SuffixGrid.CurrentRowChanged               += SuffixGrid_CurrentRowChanged;
			this.SuffixGrid.Columns.AddRange(new GridColumns().AllColumns);

		}

		#endregion


		//--------------------------------------------------

		#region Private Event Handlers

		private void Grid_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{

		}

		/// <summary>
		/// A grid with no current row, or a row whose bound item is not an ACHOptionalViewModel,
		/// sets the selection to null.
		/// </summary>
		private void PrefixGrid_CurrentRowChanged(object sender, System.EventArgs e)
		{

			// Update EditPrefixesViewModel.SelectedACHOptional based on grid
			ViewModels.Company.EditACHProfilesViewModel ViewModel = this.ViewModel as ViewModels.Company.EditACHProfilesViewModel;
			// Before a matching view model is attached there is nothing to update, so the event is
			// ignored.
			if (ViewModel == null)
				return;

			if (this.PrefixGrid.CurrentRow != null)
				ViewModel.EditPrefixesViewModel.SelectedACHOptional = this.PrefixGrid.CurrentRow.DataBoundItem as ACHOptionalViewModel;
			else
				ViewModel.EditPrefixesViewModel.SelectedACHOptional = null;

		}

		private void SuffixGrid_CurrentRowChanged(object sender, System.EventArgs e)
		{

			// Update EditSuffixesViewModel.SelectedACHOptional based on grid
			ViewModels.Company.EditACHProfilesViewModel ViewModel = this.ViewModel as ViewModels.Company.EditACHProfilesViewModel;
			if (ViewModel == null)
				return;

			if (this.SuffixGrid.CurrentRow != null)
				ViewModel.EditSuffixesViewModel.SelectedACHOptional = this.SuffixGrid.CurrentRow.DataBoundItem as ACHOptionalViewModel;
			else
				ViewModel.EditSuffixesViewModel.SelectedACHOptional = null;

		}

		private void EditPrefixesViewModel_RequestItemFocus(object sender, ACHOptionalViewModelEventArgs e)
		{
			FocusACHOptionalViewModel(this.PrefixGrid, e.ACHOptionalViewModel);
		}

		private void EditPrefixesViewModel_RequestGridFocus(object sender, System.EventArgs e)
		{
			this.PrefixGrid.Focus();
		}

		private void EditSuffixesViewModel_RequestItemFocus(object sender, ACHOptionalViewModelEventArgs e)
		{
			FocusACHOptionalViewModel(this.SuffixGrid, e.ACHOptionalViewModel);
		}

		private void EditSuffixesViewModel_RequestGridFocus(object sender, System.EventArgs e)
		{
			this.SuffixGrid.Focus();
		}

		/// <summary>
		/// Finds the row whose bound item is the same object as the argument, then makes it
		/// current, selected and focused. Example: with items A, B and C bound and B passed, the
		/// second row's first cell becomes current, CurrentRowChanged sets SelectedACHOptional to
		/// B, and the grid takes focus.
		/// </summary>
		private void FocusACHOptionalViewModel(NordabexDataGridView Grid, ACHOptionalViewModel ACHOptionalViewModel)
		{

			// ---
			// Validate parameters

			if (Grid == null)
				throw new ArgumentNullException("Grid");

			// A null item means nothing to select and returns quietly, while a null grid throws.
			if (ACHOptionalViewModel == null)
				return;

			// ---
			// Select grid item based on ACHOptionalViewModel

			var Row = Grid.Rows
				.Cast<DataGridViewRow>()
				.Where(r => r.DataBoundItem == ACHOptionalViewModel)
				.FirstOrDefault();

			// An item not present in the grid's rows is ignored.
			if (Row == null)
				return;

			// Making the first cell current makes the row current, which in turn raises
			// CurrentRowChanged and updates SelectedACHOptional.
			Grid.CurrentCell = Row.Cells[0];
			Row.Cells[0].Selected = true;
			Grid.Focus();

		}

		#endregion


		//--------------------------------------------------

		#region Overrided Functions

		protected override void SetManualDataBindings(IUmsViewModel ViewModel)
		{

			// The base call runs before the type check, so a view model of the wrong type throws
			// only after the base binding has happened.
			base.SetManualDataBindings(ViewModel);

			ViewModels.Company.EditACHProfilesViewModel EditViewModel = ViewModel as ViewModels.Company.EditACHProfilesViewModel;
			if (EditViewModel == null)
				throw new System.ArgumentException("Type mismatch", nameof(ViewModel));

			// Each grid's DataSource follows its sub-view-model's DisplayACHOptionals list through
			// an expression-based DataBindings.Add overload, with formatting off and
			// OnPropertyChanged as the update mode.
			this.PrefixGrid.DataBindings.Add(() => this.PrefixGrid.DataSource, EditViewModel.EditPrefixesViewModel, () => EditViewModel.EditPrefixesViewModel.DisplayACHOptionals, false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			this.SuffixGrid.DataBindings.Add(() => this.SuffixGrid.DataSource, EditViewModel.EditSuffixesViewModel, () => EditViewModel.EditSuffixesViewModel.DisplayACHOptionals, false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

			// These four subscriptions must be matched by the removals in ClearManualDataBindings,
			// or the sub-view-models keep referencing this control and keep moving focus in it
			// after unbinding.
			EditViewModel.EditPrefixesViewModel.RequestItemFocus += EditPrefixesViewModel_RequestItemFocus;
			EditViewModel.EditPrefixesViewModel.RequestGridFocus += EditPrefixesViewModel_RequestGridFocus;
			EditViewModel.EditSuffixesViewModel.RequestItemFocus += EditSuffixesViewModel_RequestItemFocus;
			EditViewModel.EditSuffixesViewModel.RequestGridFocus += EditSuffixesViewModel_RequestGridFocus;

		}

		protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
		{

			ViewModels.Company.EditACHProfilesViewModel EditViewModel = ViewModel as ViewModels.Company.EditACHProfilesViewModel;
			// The check happens before any unsubscribe, so a wrong type leaves the handlers and
			// bindings in place.
			if (!(ViewModel is ViewModels.Company.EditACHProfilesViewModel))
				throw new System.ArgumentException("Type mismatch", nameof(ViewModel));

			EditViewModel.EditPrefixesViewModel.RequestItemFocus -= EditPrefixesViewModel_RequestItemFocus;
			EditViewModel.EditPrefixesViewModel.RequestGridFocus -= EditPrefixesViewModel_RequestGridFocus;
			EditViewModel.EditSuffixesViewModel.RequestItemFocus -= EditSuffixesViewModel_RequestItemFocus;
			EditViewModel.EditSuffixesViewModel.RequestGridFocus -= EditSuffixesViewModel_RequestGridFocus;

			this.PrefixGrid.DataBindings.Clear();
			this.SuffixGrid.DataBindings.Clear();

			// Base cleanup runs last, the reverse of SetManualDataBindings, where the base call
			// comes first.
			base.ClearManualDataBindings(ViewModel);

		}

		#endregion


		//--------------------------------------------------

		#region Inner Classes

		private class GridColumns
		{

			/// <summary>
			/// AllColumns finds these fields by reflection, so adding another DataGridViewColumn
			/// field here adds a column to both grids with no other change.
			/// </summary>
			public readonly DataGridViewTextBoxColumn    OptionalInfoColumn;
			public readonly DataGridViewCheckBoxColumn   ExcludeBlockColumn;
			public readonly DataGridViewTextBoxColumn    LineOrderColumn;

			public GridColumns()
			{

				this.OptionalInfoColumn = new DataGridViewTextBoxColumn();
				this.OptionalInfoColumn.HeaderText                     = ResourceHolder.GetGridHeaders("AutoPayment.grdPrefixRecs.OptionalInfo");
				// Cells fill only when DataPropertyName matches a property name on the bound
				// items.
				this.OptionalInfoColumn.DataPropertyName               = "OptionalInfo";
				// Sorting is off on every column, so rows show in the bound list's own order.
				this.OptionalInfoColumn.SortMode                       = DataGridViewColumnSortMode.NotSortable;
				// Typed input in this column is capped at 94 characters.
				this.OptionalInfoColumn.MaxInputLength                 = 94;

				this.ExcludeBlockColumn = new DataGridViewCheckBoxColumn();
				this.ExcludeBlockColumn.HeaderText                     = ResourceHolder.GetGridHeaders("AutoPayment.grdPrefixRecs.BlockExclude");
				this.ExcludeBlockColumn.DataPropertyName               = "BlockExclude";
				this.ExcludeBlockColumn.AutoSizeMode                   = DataGridViewAutoSizeColumnMode.ColumnHeader;
				this.ExcludeBlockColumn.SortMode                       = DataGridViewColumnSortMode.NotSortable;

				this.LineOrderColumn = new DataGridViewTextBoxColumn();
				this.LineOrderColumn.HeaderText                        = ResourceHolder.GetGridHeaders("AutoPayment.grdPrefixRecs.LineOrder");
				this.LineOrderColumn.DataPropertyName                  = "LineOrder";
				// LineOrder can't be edited in the grid, so any change to it has to come from the
				// view model.
				this.LineOrderColumn.ReadOnly                          = true;
				this.LineOrderColumn.SortMode                          = DataGridViewColumnSortMode.NotSortable;
				this.LineOrderColumn.AutoSizeMode                      = DataGridViewAutoSizeColumnMode.DisplayedCells;
				this.LineOrderColumn.DefaultCellStyle.Alignment        = DataGridViewContentAlignment.MiddleRight;

			}
			
			public DataGridViewColumn[] AllColumns
			{
				get
				{
					// Builds a new array on each read from this instance's public and non-public
					// fields whose type passes TypeIs against DataGridViewColumn.
					return this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
						.Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
						.Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn)
						.ToArray();
				}
			}
		}


		#endregion

	}

}
