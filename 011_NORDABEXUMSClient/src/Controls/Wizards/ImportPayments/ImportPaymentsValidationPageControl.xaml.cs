/*
 * Drives a WinForms grid where imported payment records are validated before import. The
 * constructor builds the columns and wires the grid events. SetManualDataBindings binds the grid
 * to the view model's record list and listens for item changes, and ClearManualDataBindings undoes
 * this in reverse order. Cell editing is blocked for records that cannot be edited, while the
 * include check box stays editable. Each row's context menu is built on demand from the record's
 * flags and calls back into the view model or sets the record's ignore flags.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;

public partial class ImportPaymentsValidationPageControl
{
    #region Constructors

    public ImportPaymentsValidationPageControl()
    {
        InitializeComponent();
        // Columns are added after the handlers are attached, in the order returned by
        // GridColumns.AllColumns.
        var columns = new GridColumns();
        Grid.DataError += Grid_DataError;
        Grid.CellBeginEdit += Grid_CellBeginEdit;
        Grid.CellContentClick += Grid_CellContentClick;
        Grid.RowContextMenuStripNeeded += Grid_RowContextMenu;
        Grid.Columns.AddRange(columns.AllColumns);
    }

    #endregion Constructors

    #region Methods

    #region Control Methods

    /// <summary>
    /// Attaching an empty handler stops the grid from showing its default error dialog, so data
    /// errors are dropped without notice.
    /// </summary>
    private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        // Header cells report index -1 and are skipped.
        if (e.ColumnIndex <= -1 || e.RowIndex <= -1)
        {
            return;
        }

        var row = Grid.Rows[e.RowIndex];
        // The include check box stays editable for every record; any other cell is cancelled when
        // the bound record has CanEdit false, and rows bound to other types edit freely.
        if (row == null || Grid.Columns[e.ColumnIndex].DataPropertyName == "IncludeRecord")
        {
            return;
        }
        if (row.DataBoundItem is PaymentRecordViewModel record)
        {
            e.Cancel = !record.CanEdit;
        }
    }

    private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex < 0 || e.RowIndex < 0)
        {
            return;
        }

        // Clicking a check box changes only the cell's edit value, so committing here pushes
        // IncludeRecord to the bound record at once instead of when the cell loses focus.
        if (Grid.Columns[e.ColumnIndex].DataPropertyName == "IncludeRecord")
        {
            Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    private void Grid_RowContextMenu(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
    {
        // No menu is returned unless the DataContext is the validation page view model and the row
        // is bound to a PaymentRecordViewModel.
        if (!(DataContext is ImportPaymentsValidationPageViewModel ViewModel))
        {
            return;
        }

        if (e.RowIndex <= -1)
        {
            return;
        }

        if (!(Grid.Rows[e.RowIndex].DataBoundItem is PaymentRecordViewModel Record))
        {
            return;
        }

        // A new menu is built on every request, so its items reflect the record's flags at the
        // moment of the right-click. Revalidate is always offered. Paired items toggle by state;
        // for example, IsDuplicatePayment true and IgnoreDuplicatePayment false adds "Ignore
        // duplicate payment".
        var menuStrip = new ContextMenuStrip();
        menuStrip.Items.Add("Revalidate", null, (s, ev) => ViewModel.Revalidate());
        menuStrip.Items.Add(new ToolStripSeparator());
        if (Record.IncludeRecord)
        {
            menuStrip.Items.Add("Exclude item", null, (s, ev) => { ViewModel.SetRecordIncluded(Record, false); });
        }
        else
        {
            menuStrip.Items.Add("Include item", null, (s, ev) => { ViewModel.SetRecordIncluded(Record, true); });
        }

        if (Record.IsDuplicatePayment && !Record.IgnoreDuplicatePayment)
        {
            menuStrip.Items.Add("Ignore duplicate payment", null, (s, ev) => { Record.IgnoreDuplicatePayment = true; });
        }
        else if (Record.IsDuplicatePayment && Record.IgnoreDuplicatePayment)
        {
            menuStrip.Items.Add("Do not ignore duplicate payment", null, (s, ev) => { Record.IgnoreDuplicatePayment = false; });
        }

        if (Record.IsDuplicateRecord && !Record.IgnoreDuplicateRecord)
        {
            menuStrip.Items.Add("Ignore duplicate record", null, (s, ev) => { Record.IgnoreDuplicateRecord = true; });
        }
        else if (Record.IsDuplicateRecord && Record.IgnoreDuplicateRecord)
        {
            menuStrip.Items.Add("Do not ignore duplicate record", null, (s, ev) => { Record.IgnoreDuplicateRecord = false; });
        }

        if (Record.PayMethodMissing)
        {
            // The click handler does nothing, so this item serves only as a visible notice.
            menuStrip.Items.Add("Pay Method does not exist", null, (s, ev) => { });
        }

        // Editing bad debt also requires modify access to the offline bad debt activity, while
        // ignoring bad debt below needs no such check.
        if (Record.HasBadDebt && AccessHelper.CanModify(UMSActivity.DwBadDebtOfflineEdit))
        {
            menuStrip.Items.Add("Edit bad debt", null, (s, ev) => ViewModel.EditBadDebt(Record));
        }

        if (Record.HasBadDebt && !Record.IgnoreBadDebt)
        {
            menuStrip.Items.Add("Ignore bad debt", null, (s, ev) => { Record.IgnoreBadDebt = true; });
        }
        else if (Record.HasBadDebt && Record.IgnoreBadDebt)
        {
            menuStrip.Items.Add("Do not ignore bad debt", null, (s, ev) => { Record.IgnoreBadDebt = false; });
        }

        if (Record.HasBadAccountNumber)
        {
            menuStrip.Items.Add("Find account number", null, (s, ev) => ViewModel.FindAccountNumber(Record));
        }

        if (Record.HasBadLocationNumber)
        {
            menuStrip.Items.Add("Find location number", null, (s, ev) => ViewModel.FindLocationNumber(Record));
        }

        if (Record.IsShutoff)
        {
            // Shutoff and over-pay-on-final offer only a way to set the ignore flag to true, and
            // the item appears even after the flag is set.
            menuStrip.Items.Add("Ignore Shutoff", null, (s, ev) => Record.IgnoreShutoff = true);
        }

        if (Record.IsOverPayFinalAccount)
        {
            menuStrip.Items.Add("Ignore over pay on final", null, (s, ev) => Record.IgnoreOverPayOnfinal = true);
        }

        // Assigning the strip to the event args makes the grid show it for this row.
        e.ContextMenuStrip = menuStrip;
    }

    #endregion Control Methods

    #region Private Methods

    /// <summary>
    /// Repaints the grid when the view model reports a changed item, since flag changes may not
    /// reach the grid through binding.
    /// </summary>
    private void PageModel_ItemChanged(object sender, EventArgs e)
    {
        Grid.Refresh();
    }

    #endregion Private Methods

    #region Protected Methods

    protected override void SetManualDataBindings(IUmsViewModel ViewModel)
    {
        base.SetManualDataBindings(ViewModel);

        // Any other view model type throws an ArgumentException.
        if (!(ViewModel is ImportPaymentsValidationPageViewModel PageViewModel))
        {
            throw new ArgumentException("Type mismatch", nameof(ViewModel));
        }

        // The grid's DataSource follows DisplayPaymentRecordsList and updates on property change.
        Grid.DataBindings.Add(() => Grid.DataSource, PageViewModel, () => PageViewModel.DisplayPaymentRecordsList, false, DataSourceUpdateMode.OnPropertyChanged);
        PageViewModel.ItemChanged += PageModel_ItemChanged;
    }

    protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
    {
        if (!(ViewModel is ImportPaymentsValidationPageViewModel PageViewModel))
        {
            throw new ArgumentException("Type mismatch", nameof(ViewModel));
        }

        // Teardown mirrors setup in reverse: unsubscribe, clear bindings, then the base class.
        PageViewModel.ItemChanged -= PageModel_ItemChanged;
        Grid.DataBindings.Clear();
        base.ClearManualDataBindings(ViewModel);
    }

    #endregion Protected Methods

    #endregion Methods

    /// <summary>
    /// Holds one instance of each grid column; AllColumns collects them by reflection, so a new
    /// column field of a matching type is added automatically.
    /// </summary>
    private class GridColumns
    {
        #region Fields

        private readonly DataGridViewCheckBoxColumn IncludeColumn;
        private readonly DataGridViewTextBoxColumn AccountNumberColumn;
        private readonly DataGridViewTextBoxColumn LocationNumberColumn;
        private readonly DataGridViewTextBoxColumn PaymentMethodColumn;
        private readonly DataGridViewCurrencyColumn PaymentAmountColumn;
        private readonly DataGridViewCalendarColumn PaymentDateColumn;

        #endregion Fields

        #region Constructors

        public GridColumns()
        {
            // "IncludeRecord" must match the literal checked in CellBeginEdit and
            // CellContentClick, or the editing and commit rules stop applying to this column.
            IncludeColumn = new DataGridViewCheckBoxColumn
            {
                HeaderText = "Include?",
                DataPropertyName = "IncludeRecord"
            };
            IncludeColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            AccountNumberColumn = new DataGridViewTextBoxColumn
            {
                HeaderText = "Account Number",
                DataPropertyName = "AccountNumber"
            };

            LocationNumberColumn = new DataGridViewTextBoxColumn
            {
                HeaderText = "Location Number",
                DataPropertyName = "LocationNumber"
            };

            PaymentMethodColumn = new DataGridViewTextBoxColumn()
            {
                HeaderText = "Pay Method",
                DataPropertyName = "PaymentMethod"
            };

            PaymentAmountColumn = new DataGridViewCurrencyColumn()
            {
                HeaderText = "Payment Amount",
                DataPropertyName = "PaymentAmount"
            };
            // The "c2" format shows two decimals in the current culture's currency style, so 12.5
            // displays as $12.50 under en-US.
            PaymentAmountColumn.DefaultCellStyle.Format = "c2";

            PaymentDateColumn = new DataGridViewCalendarColumn()
            {
                HeaderText = "Payment Date",
                DataPropertyName = "PaymentDate"
            };
        }

        #endregion Constructors

        #region Properties

        public DataGridViewColumn[] AllColumns
        {
            get
            {
                // Instance fields are read by reflection and kept if TypeIs matches
                // DataGridViewColumn. Each call returns a new array that holds the same column
                // instances.
                return GetType()
                    .GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
                    .Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn)
                    .ToArray();
            }
        }

        #endregion Properties
    }

}
