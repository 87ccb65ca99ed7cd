/*
 * Keeps a scheduled-payments grid and its view model in step: once the grid has laid out, each
 * column's measured width becomes its minimum and all columns share space by star sizing, and
 * every selection change rebuilds the view model's selected list and asks it to recompute totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
	public partial class ViewScheduledPaymentsControl
	{
		public ViewScheduledPaymentsControl()
		{
			InitializeComponent();
			//Assign data grid column size after full grid widht
			ScheduledPaymentsGrid.Loaded += SetMinWidths;
			ScheduledPaymentsGrid.SelectionChanged += UpdateSelectedItems;
		}

		internal void SetMinWidths(object source, EventArgs e)
		{
			foreach (var column in ScheduledPaymentsGrid.Columns)
			{
				// The width measured at first layout becomes a floor, so after star sizing a
				// column can stretch but not shrink below it.
				column.MinWidth = column.ActualWidth;
				column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
			}
		}

		private void UpdateSelectedItems(object sender, EventArgs e)
		{
			var viewModel = ViewModel as ViewScheduledPaymentsViewModel;
			if (viewModel == null) return;
			// Cleared first so the list mirrors the grid's current selection instead of
			// accumulating past ones.
			viewModel.SelectedItems.Clear();

			var selectedItems = ScheduledPaymentsGrid.SelectedItems;
			if (selectedItems != null && selectedItems.Count > 0)
			{
				// OfType keeps only ScheduledPayment rows and skips items of any other type.
				viewModel.SelectedItems.AddRange(selectedItems.OfType<ScheduledPayment>().ToList());
			}

			// Runs even with an empty selection, so totals are recomputed over an empty list.
			viewModel.UpdateTotals();
		}
	}
}
