/*
 * Code-behind for the mail server setup view. After the XAML loads, the constructor builds a
 * nested set of Windows Forms DataGridView column definitions and exposes it through GridColumns.
 * The set holds a text column bound to MailServer and a check box column bound to IsActive. Each
 * column takes its header text from ResourceHolder by key and has a centred header.
 */
#region

using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Admin
{
    /// <summary>
    ///     Interaction logic for SetupMailServerControl.xaml
    /// </summary>
    public partial class SetupMailServerControl : NordabexUserControl
    {
        #region Constructors and Destructors

        public SetupMailServerControl()
        {
            InitializeComponent();
            // Assigned once here after InitializeComponent. The private setter keeps other code
            // from replacing the column set.
            GridColumns = new SetupMailServerColumns();
        }

        #endregion

        #region Public Properties

        public SetupMailServerColumns GridColumns { get; private set; }

        #endregion

        /// <summary>
        ///     DataGridViewColumns used for MailServer Setup
        /// </summary>
        public class SetupMailServerColumns : DataGridViewColumns
        {
            #region Constructors

            public SetupMailServerColumns()
            {
                MailServerColumn = new DataGridViewTextBoxColumn
                    {
                        HeaderText = ResourceHolder.GetGridHeaders("SetupMailServer.MailServer"),
                        DataPropertyName = "MailServer"
                    };
                // Centres the header text only; the cell content keeps its default alignment.
                MailServerColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // ColumnHeader auto-size fits the column's width to its header text rather than to
                // its cells.
                IsActiveColumn = new DataGridViewCheckBoxColumn
                    {
                        HeaderText = ResourceHolder.GetGridHeaders("SetupMailServer.IsActive"),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                        DataPropertyName = "IsActive"
                    };
                IsActiveColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            #endregion

            #region Public Fields

            public readonly DataGridViewTextBoxColumn MailServerColumn;

            public readonly DataGridViewCheckBoxColumn IsActiveColumn;

            #endregion
        }
    }
}
