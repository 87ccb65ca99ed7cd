/*
 * Code-behind for a WPF roles list that defines Windows Forms DataGridView columns for role rows.
 * The nested RolesGridColumns type builds three columns: name, description and an active flag.
 * Each has a centred header looked up through ResourceHolder.GetGridHeaders and a DataPropertyName
 * that binds it to the row property of the same name. The constructor creates one column set and
 * exposes it as GridColumns.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    public partial class SecurityControlPanelListRolesControl : System.Windows.Controls.UserControl
    {
        public class RolesGridColumns : DataGridViewColumns
        {
            public readonly DataGridViewTextBoxColumn RoleNameColumn;
            public readonly DataGridViewTextBoxColumn DescriptionColumn;
            public readonly DataGridViewCheckBoxColumn IsActiveColumn;

            public RolesGridColumns()
            {
                RoleNameColumn = new DataGridViewTextBoxColumn();
                RoleNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Roles.RoleName");
                RoleNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                RoleNameColumn.DataPropertyName = "RoleName";

                DescriptionColumn = new DataGridViewTextBoxColumn();
                DescriptionColumn.HeaderText = ResourceHolder.GetGridHeaders("Roles.Description");
                DescriptionColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                DescriptionColumn.DataPropertyName = "Description";

                // Check box columns cannot be sorted by default, so SortMode is set to Automatic
                // to let a header click sort by the active flag. ColumnHeader auto-size keeps the
                // column just wide enough for its header.
                IsActiveColumn = new DataGridViewCheckBoxColumn();
                IsActiveColumn.HeaderText = ResourceHolder.GetGridHeaders("Roles.IsActive");
                IsActiveColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                IsActiveColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                IsActiveColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                IsActiveColumn.DataPropertyName = "IsActive";
            }
        }
        public RolesGridColumns GridColumns { get; private set; }

        public SecurityControlPanelListRolesControl()
        {
            this.InitializeComponent();

            // Created after InitializeComponent and never replaced, because the setter is private
            // and only this constructor assigns it.
            GridColumns = new RolesGridColumns();
        }
    }
}
