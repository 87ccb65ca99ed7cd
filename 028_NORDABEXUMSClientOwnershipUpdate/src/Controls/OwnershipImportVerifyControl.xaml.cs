/*
 * Code-behind for the import verification view: it builds the record grid's columns once at
 * construction, binds the grid's data source to the view model's import records when a view model
 * is attached, and clears the grid bindings when it is detached.
 */
using NORDABEX.UMS.Client.OwnershipUpdate.Forms;
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.WinForms;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{

	public partial class OwnershipImportVerifyControl : NordabexUserControl
	{
		public OwnershipImportVerifyControl()
		{
			InitializeComponent();

			// An empty handler stops the grid from showing its default error dialog when a cell
			// value cannot be displayed.
			this.RecordsGrid.DataError += (s, e) => { };

			InfoColumns cols = new InfoColumns();
			this.RecordsGrid.Columns.AddRange(cols.AllColumns);
		}

		protected override void SetManualDataBindings(IUmsViewModel ViewModel)
		{
			base.SetManualDataBindings(ViewModel);

			OwnershipImportVerifyViewModel ImportViewModel = ViewModel as OwnershipImportVerifyViewModel;
			if (null == ImportViewModel)
			{
				throw new ArgumentException("Type mismatch", nameof(ViewModel));
			}

			this.RecordsGrid.DataBindings.AddBinding(() => this.RecordsGrid.DataSource, ImportViewModel, () => ImportViewModel.ImportRecords);
		}

		protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
		{
			// Grid bindings are removed before the base cleanup, the reverse of the order used
			// when binding.
			this.RecordsGrid.DataBindings.Clear();

			base.ClearManualDataBindings(ViewModel);
		}

	}
}
