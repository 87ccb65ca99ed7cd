/*
 * Shows a setup view model's stock classes in a two-column grid and keeps the view model's
 * selected stock class in step with the grid's current row. Binding a view model ties the grid's
 * DataSource to its StockClasses and subscribes to RequestSelectedItem, so the view model can ask
 * the grid to select and focus the row showing a given stock class. Clearing the bindings undoes
 * both steps. The columns come from a nested class whose column fields are collected by
 * reflection.
 */
namespace NORDABEX.UMS.Client.Controls.Company
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Controls;
  using NORDABEX.UMS.Client.Presentation;
  using NORDABEX.UMS.Client.Presentation.Controls.Button;
  using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
  using NORDABEX.UMS.Client.ViewModels;
  using NORDABEX.UMS.Client.ViewModels.Collections;
  using NORDABEX.UMS.Client.ViewModels.Company;
  using NORDABEX.UMS.SDK.Common.Utils.Extensions;
  using System.Windows.Forms;

  /// <summary>
  /// Interaction logic for SetupCompanyStockOptionsControl.xaml.
  /// </summary>
  public partial class SetupCompanyStockOptionsControl : NordabexUserControl
  {
    public SetupCompanyStockOptionsControl()
    {
      this.InitializeComponent();

      // Columns are added once, here, before any data source is bound.
      this.CompanyStockOptionGrid.DataGridView.Columns.AddRange(new GridColumns().AllColumns);

      this.CompanyStockOptionGrid.CurrentRowChanged += this.CompanyStockOptionGrid_CurrentRowChanged;
    }

    private void CompanyStockOptionGrid_CurrentRowChanged(object sender, RoutedEventArgs e)
    {
      // Before a SetupCompanyStockOptionsViewModel is attached, row changes are ignored.
      if (!(this.ViewModel is SetupCompanyStockOptionsViewModel viewmodel))
      {
        return;
      }

      if (this.CompanyStockOptionGrid.DataGridView.CurrentRow != null)
      {
        // If the row's item is not a StockClassViewModel, the cast yields null and the selection
        // is cleared rather than throwing.
        viewmodel.SelectedStockClass = this.CompanyStockOptionGrid.DataGridView.CurrentRow.DataBoundItem as StockClassViewModel;
      }
      else
      {
        // There is no current row, for example when the grid is empty, so the selection is
        // cleared.
        viewmodel.SelectedStockClass = null;
      }
    }

    /// <summary>
    /// Handles the view model's RequestSelectedItem. A null stock class, or one that no row shows,
    /// does nothing.
    /// </summary>
    private void x_SetupCompanyStockOptionViewModel_RequestSelectedItem(object sender, CompanyStockOptionViewModelEventArgs e)
    {
      NordabexDataGridView Grid = this.CompanyStockOptionGrid;
      StockClassViewModel CompanyStockOptionViewModel = e.CompanyStockOptionViewModel;

      if (Grid == null)
      {
        throw new ArgumentNullException(nameof(Grid));
      }

      if (CompanyStockOptionViewModel == null)
      {
        return;
      }

      // DataBoundItem is typed as object, so == compares references. Only the same instance that
      // sits in StockClasses matches; an equal copy finds no row.
      DataGridViewRow Row = Grid.DataGridView.Rows.Cast<DataGridViewRow>().Where(r => r.DataBoundItem == CompanyStockOptionViewModel).FirstOrDefault();

      if (Row == null)
      {
        return;
      }

      Row.Cells[0].Selected = true;
      // Focus gives the grid keyboard focus so the selected cell is visible to the user.
      Grid.Focus();
    }

    protected override void SetManualDataBindings(IUmsViewModel ViewModel)
    {
      // ViewModel must be a SetupCompanyStockOptionsViewModel, because vm is used directly by the
      // binding and the subscription below.
      var vm = ViewModel as SetupCompanyStockOptionsViewModel;
      base.SetManualDataBindings(ViewModel);

      // Keeps the grid's DataSource bound to vm.StockClasses, so the rows follow that collection.
      this.CompanyStockOptionGrid.DataGridView.DataBindings.Add(
        () => this.CompanyStockOptionGrid.DataSource,
        vm,
        () => vm.StockClasses
        );

      // This is paired with the unsubscribe in ClearManualDataBindings. Without it, the view model
      // would keep a reference to this control, and binding again would add a second handler.
      vm.RequestSelectedItem += this.x_SetupCompanyStockOptionViewModel_RequestSelectedItem;
    }

    protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
    {
      base.ClearManualDataBindings(ViewModel);

      // Removes every binding on the inner DataGridView, not only the DataSource binding added
      // above.
      this.CompanyStockOptionGrid.DataGridView.DataBindings.Clear();

      (ViewModel as SetupCompanyStockOptionsViewModel).RequestSelectedItem -= this.x_SetupCompanyStockOptionViewModel_RequestSelectedItem;
    }

    /// <summary>
    /// Each instance creates new column objects, so each grid gets columns of its own.
    /// </summary>
    private class GridColumns
    {
      public readonly DataGridViewTextBoxColumn CompanyStockOptionCodeColumn = new DataGridViewTextBoxColumn()
      {
        HeaderText = "Code",
        DataPropertyName = nameof(StockClassViewModel.StockClassCode),
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable
      };

      public readonly DataGridViewTextBoxColumn CompanyStockOptionDescColumn = new DataGridViewTextBoxColumn()
      {
        HeaderText = "Classification",
        DataPropertyName = nameof(StockClassViewModel.StockClassDesc),
        ReadOnly = true,
        SortMode = DataGridViewColumnSortMode.NotSortable,
        MinimumWidth = 250
      };

      /// <summary>
      /// Collects every instance field whose type passes TypeIs against DataGridViewColumn, so
      /// adding another column field here also adds it to the grid. Reflection does not promise the
      /// order of fields.
      /// </summary>
      public DataGridViewColumn[] AllColumns =>
        this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
        .Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
        .Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn).ToArray();
    }
  }
}
