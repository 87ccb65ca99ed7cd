/*
 * Code-behind for a WPF users list that defines Windows Forms DataGridView columns for user rows.
 * UsersGridColumns builds six columns: five text columns for the ID, the three name parts and the
 * user type description, plus a check box column for the active flag. Every header is centred, and
 * its text is looked up by a "Users." key through ResourceHolder.GetGridHeaders. DataPropertyName
 * binds each column to the row property with the same name. The constructor creates one column set
 * after InitializeComponent and exposes it through GridColumns.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    public partial class SecurityControlPanelListUsersControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The fields are readonly and assigned only in the constructor, so each instance holds one
        /// fixed set of column objects.
        /// </summary>
        public class UsersGridColumns : DataGridViewColumns
        {
            public readonly DataGridViewTextBoxColumn UserIDColumn;
            public readonly DataGridViewTextBoxColumn LastNameColumn;
            public readonly DataGridViewTextBoxColumn FirstNameColumn;
            public readonly DataGridViewTextBoxColumn MiddleNameColumn;
            public readonly DataGridViewTextBoxColumn UserTypeDescColumn;            
            public readonly DataGridViewCheckBoxColumn IsActiveColumn;

            public UsersGridColumns()
            {
                // Text box columns keep their default sort mode, so only the check box column
                // below needs an explicit one.
                UserIDColumn = new DataGridViewTextBoxColumn();
                UserIDColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.UserID");
                UserIDColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                UserIDColumn.DataPropertyName = "UserID";

                LastNameColumn = new DataGridViewTextBoxColumn();
                LastNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.LastName");
                LastNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                LastNameColumn.DataPropertyName = "LastName";

                FirstNameColumn = new DataGridViewTextBoxColumn();
                FirstNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.FirstName");
                FirstNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                FirstNameColumn.DataPropertyName = "FirstName";

                MiddleNameColumn = new DataGridViewTextBoxColumn();
                MiddleNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.MiddleName");
                MiddleNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                MiddleNameColumn.DataPropertyName = "MiddleName";

                UserTypeDescColumn = new DataGridViewTextBoxColumn();
                UserTypeDescColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.UserTypeDesc");
                UserTypeDescColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                UserTypeDescColumn.DataPropertyName = "UserTypeDesc";

                // Same setup as the roles list. Automatic sort mode lets a header click sort this
                // check box column, which is not sortable by default, and ColumnHeader auto-size
                // fits its width to the header text.
                IsActiveColumn = new DataGridViewCheckBoxColumn();
                IsActiveColumn.HeaderText = ResourceHolder.GetGridHeaders("Users.IsActive");
                IsActiveColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                IsActiveColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                IsActiveColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                IsActiveColumn.DataPropertyName = "IsActive";
            }
        }
        public UsersGridColumns GridColumns { get; private set; }

        public SecurityControlPanelListUsersControl()
        {
            this.InitializeComponent();

            // Each control instance builds its own column objects, because a Windows Forms
            // DataGridViewColumn can belong to only one DataGridView at a time.
            GridColumns = new UsersGridColumns();
        }
    }
}
