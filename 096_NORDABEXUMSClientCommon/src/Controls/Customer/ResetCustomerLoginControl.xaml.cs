/*
 * Code-behind for a control whose grid columns are defined in code: the constructor loads the
 * markup, then builds one ResetCustomerLoginColumns set and keeps it in GridColumns. That nested
 * class creates five WinForms columns. Each column gets header text fetched from ResourceHolder by
 * key and a DataPropertyName naming the data-source field it shows. The three text columns (user
 * ID, display name, e-mail) are read-only. The two check box columns stay editable and size to
 * their headers.
 */
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// ResetCustomerLoginControl.xaml interaction logic
    /// </summary>
    public partial class ResetCustomerLoginControl 
    {
        /// <summary>
        /// The column set is built once per control and only readable from outside; the control's
        /// grid shows these columns.
        /// </summary>
        public ResetCustomerLoginColumns GridColumns { get; private set; }

        public ResetCustomerLoginControl()
        {
            this.InitializeComponent();
            // GridColumns is assigned only after InitializeComponent, so anything that reads it
            // while the markup is loading sees null.
            GridColumns = new ResetCustomerLoginColumns();
        }

        /// <summary>
        /// Helper class constructed merely to organize all of the grid's components
        /// </summary>
        public class ResetCustomerLoginColumns : DataGridViewColumns
        {
            /// <summary>
            /// The readonly fields fix which column objects make up the set once it is constructed,
            /// though callers can still change those columns' properties.
            /// </summary>
            public readonly DataGridViewTextBoxColumn UserIDColumn;
            public readonly DataGridViewTextBoxColumn UserDisplayNameColumn;
            public readonly DataGridViewTextBoxColumn UserEmailColumn;
            public readonly DataGridViewCheckBoxColumn EmailTemporaryPasswordColumn;
            public readonly DataGridViewCheckBoxColumn IsActiveColumn;

            public ResetCustomerLoginColumns()
            {
                // Every header cell is centered; the text columns keep their default autosize
                // mode.
                this.UserIDColumn = new DataGridViewTextBoxColumn();
                this.UserIDColumn.HeaderText = ResourceHolder.GetGridHeaders("ResetCustomerLogin.UserID");
                this.UserIDColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.UserIDColumn.DataPropertyName = "UserID";
                // ReadOnly blocks editing of the ID in the grid, and the name and e-mail columns
                // below are locked the same way.
                this.UserIDColumn.ReadOnly = true;

                this.UserDisplayNameColumn = new DataGridViewTextBoxColumn();
                this.UserDisplayNameColumn.HeaderText = ResourceHolder.GetGridHeaders("ResetCustomerLogin.UserDisplayName");
                this.UserDisplayNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.UserDisplayNameColumn.DataPropertyName = "UserDisplayName";
                this.UserDisplayNameColumn.ReadOnly = true;

                this.UserEmailColumn = new DataGridViewTextBoxColumn();
                this.UserEmailColumn.HeaderText = ResourceHolder.GetGridHeaders("ResetCustomerLogin.UserEmail");
                this.UserEmailColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.UserEmailColumn.DataPropertyName = "UserEmail";
                this.UserEmailColumn.ReadOnly = true;

                // Unlike the text columns, this column is not set read-only, so users can toggle
                // it.
                this.EmailTemporaryPasswordColumn = new DataGridViewCheckBoxColumn();
                this.EmailTemporaryPasswordColumn.DataPropertyName = "EmailTemporaryPassword";
                this.EmailTemporaryPasswordColumn.HeaderText = ResourceHolder.GetGridHeaders("ResetCustomerLogin.EmailTemporaryPassword");
                this.EmailTemporaryPasswordColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // ColumnHeader autosizing makes the column wide enough for its header text,
                // whatever length the resource returns.
                this.EmailTemporaryPasswordColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

                // This column is configured the same way as the previous one: editable and sized
                // to its header.
                this.IsActiveColumn = new DataGridViewCheckBoxColumn();
                this.IsActiveColumn.DataPropertyName = "IsActive";
                this.IsActiveColumn.HeaderText = ResourceHolder.GetGridHeaders("ResetCustomerLogin.IsActive");
                this.IsActiveColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.IsActiveColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            }
        }
    }
}
