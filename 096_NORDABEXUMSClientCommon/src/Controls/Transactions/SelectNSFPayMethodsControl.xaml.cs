/*
 * Code-behind for a WPF user control that loads its markup and then builds four Windows Forms grid
 * columns for a list of pay methods, exposed through GridColumns. One check box column is bound to
 * IsSelected. The other three columns show the display name, the tendered amount and a reference.
 * The check box column is the only one of the four not marked read-only, so ticking rows is the
 * one edit these columns permit.
 */
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions
{
    /// <summary>
    /// Interaction logic for SelectNSFPayMethodsControl.xaml
    /// </summary>
    public partial class SelectNSFPayMethodsControl : System.Windows.Controls.UserControl
    {
        public SelectNSFPayMethodsPageControlGridColumns GridColumns { get; private set; }

        public SelectNSFPayMethodsControl()
        {
            InitializeComponent();
            GridColumns = new SelectNSFPayMethodsPageControlGridColumns();
        }

        public class SelectNSFPayMethodsPageControlGridColumns : DataGridViewColumns
        {
            /// <summary>
            /// Readonly fields, so each column reference is fixed once the constructor finishes.
            /// </summary>
            public readonly DataGridViewCheckBoxColumn IsSelectedColumn;
            public readonly DataGridViewTextBoxColumn DisplayNameColumn;
            public readonly DataGridViewCurrencyColumn AmountTenderedColumn;
            public readonly DataGridViewTextBoxColumn ReferenceColumn;

            public SelectNSFPayMethodsPageControlGridColumns()
            {
                IsSelectedColumn = new DataGridViewCheckBoxColumn();
                IsSelectedColumn.HeaderText = ResourceHolder.GetGridHeaders("SelectNSFPayMethods.IsSelected");
                // The check box is bound to the IsSelected property of each row, and ReadOnly is
                // not set, so ticking a box can write back to that property.
                IsSelectedColumn.DataPropertyName = "IsSelected";
                // The column width is sized to fit the header text only.
                IsSelectedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                IsSelectedColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                DisplayNameColumn = new DataGridViewTextBoxColumn();
                DisplayNameColumn.HeaderText = ResourceHolder.GetGridHeaders("SelectNSFPayMethods.DisplayName");
                DisplayNameColumn.DataPropertyName = "DisplayName";
                // The column width grows to fit the widest cell, header included, so long names
                // widen the grid.
                DisplayNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                DisplayNameColumn.ReadOnly = true;
                DisplayNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                
                AmountTenderedColumn = new DataGridViewCurrencyColumn();
                AmountTenderedColumn.HeaderText = ResourceHolder.GetGridHeaders("SelectNSFPayMethods.AmountTendered");
                AmountTenderedColumn.DataPropertyName = "AmountTendered";
                // The tendered amount can be displayed but not edited here.
                AmountTenderedColumn.ReadOnly = true;
                AmountTenderedColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                AmountTenderedColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // With "c2", a tendered amount of 20.5 shows as $20.50 under en-US.
                AmountTenderedColumn.DefaultCellStyle.Format = "c2";

                ReferenceColumn = new DataGridViewTextBoxColumn();
                ReferenceColumn.HeaderText = ResourceHolder.GetGridHeaders("SelectNSFPayMethods.Reference");
                ReferenceColumn.DataPropertyName = "Reference";
                // The reference is shown as text and cannot be edited.
                ReferenceColumn.ReadOnly = true;
                ReferenceColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
    }
}
