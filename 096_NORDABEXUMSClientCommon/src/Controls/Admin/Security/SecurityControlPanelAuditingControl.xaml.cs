/*
 * Code-behind for a WPF auditing view that defines Windows Forms DataGridView columns for audit
 * entries and passes on a view-model request to finish filter editing. The nested AuditingColumns
 * type builds six bound columns, with header text looked up through ResourceHolder.GetGridHeaders.
 * The constructor creates one column set and then listens for DataContextChanged. When the
 * DataContext changes to or from a SecurityControlPanelAuditingViewModel, the control moves its
 * RequestEndFilterEdit subscription to the new view model. Each time that event is raised, the
 * pending edit in the filter-conditions grid is committed.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Admin.Security;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Controls.Admin.Security
{
    /// <summary>
    /// Interaction logic for SecurityControlPanelAuditingControl.xaml
    /// </summary>
    public partial class SecurityControlPanelAuditingControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Each column has a centred header and a DataPropertyName that binds it to the property of
        /// that name on the bound row objects.
        /// </summary>
        public class AuditingColumns : DataGridViewColumns
        {
            public readonly DataGridViewTextBoxColumn UserDisplayNameColumn;
            public readonly DataGridViewTextBoxColumn MachineNameColumn;
            public readonly DataGridViewTextBoxColumn LogActionDescColumn;
            public readonly DataGridViewCalendarColumn DateCreatedColumn;
            public readonly DataGridViewTextBoxColumn CustomerAccountNoColumn;
            public readonly DataGridViewTextBoxColumn Parameters;

            public AuditingColumns()
            {
                UserDisplayNameColumn = new DataGridViewTextBoxColumn();
                UserDisplayNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Auditing.UserDisplayName");
                UserDisplayNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                UserDisplayNameColumn.DataPropertyName = "UserDisplayName";

                MachineNameColumn = new DataGridViewTextBoxColumn();
                MachineNameColumn.HeaderText = ResourceHolder.GetGridHeaders("Auditing.MachineName");
                MachineNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                MachineNameColumn.DataPropertyName = "MachineName";

                LogActionDescColumn = new DataGridViewTextBoxColumn();
                LogActionDescColumn.HeaderText = ResourceHolder.GetGridHeaders("Auditing.LogActionDesc");
                LogActionDescColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                LogActionDescColumn.DataPropertyName = "LogActionDesc";

                // Calendar column for the entry time. Its cells are right-aligned and use the
                // standard "G" format, which is the general date with long time in the current
                // culture.
                DateCreatedColumn = new DataGridViewCalendarColumn();
                DateCreatedColumn.HeaderText = ResourceHolder.GetGridHeaders("Auditing.DateCreated");
                DateCreatedColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                DateCreatedColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                DateCreatedColumn.DataPropertyName = "DateCreated";
                DateCreatedColumn.DefaultCellStyle.Format = "G";

                CustomerAccountNoColumn = new DataGridViewTextBoxColumn();
                CustomerAccountNoColumn.HeaderText = ResourceHolder.GetGridHeaders("Auditing.CustomerAccountNo");
                CustomerAccountNoColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                CustomerAccountNoColumn.DataPropertyName = "CustomerAccountNo";

                // Unlike the other fields, this one has no Column suffix. It binds to
                // LimitParameters and takes its header from the Auditing.LimitParameters key.
                Parameters = new DataGridViewTextBoxColumn();
                Parameters.HeaderText = ResourceHolder.GetGridHeaders("Auditing.LimitParameters");
                Parameters.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Parameters.DataPropertyName = "LimitParameters";
            }
        }

        public AuditingColumns GridColumns { get; private set; }

        public SecurityControlPanelAuditingControl()
        {
            this.InitializeComponent();

            // Built once here and exposed through GridColumns. The setter is private and only this
            // constructor assigns it, so the column set is never replaced.
            GridColumns = new AuditingColumns();

            DataContextChanged += SecurityControlPanelAuditingControl_DataContextChanged;
        }

        /// <summary>
        /// Any other DataContext value, including null, matches neither pattern, so nothing is
        /// hooked up for it.
        /// </summary>
        private void SecurityControlPanelAuditingControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhooking the previous view model first stops it from committing edits on this
            // control after it has been replaced, and leaves no stale subscription behind after
            // each swap.
            if (e.OldValue is SecurityControlPanelAuditingViewModel oldViewModel)
            {
                oldViewModel.RequestEndFilterEdit -= ViewModel_RequestEndFilterEdit;
            }

            if (e.NewValue is SecurityControlPanelAuditingViewModel newViewModel)
            {
                newViewModel.RequestEndFilterEdit += ViewModel_RequestEndFilterEdit;
            }
        }

        private void ViewModel_RequestEndFilterEdit(object sender, EventArgs e)
        {
            // Commits the cell edit still open in the filter-conditions grid, so a value being
            // typed is not left in the editor when the view model asks for editing to end.
            FilterConditionsDataGridControl.DataGrid.CommitEdit();
        }
    }
}
