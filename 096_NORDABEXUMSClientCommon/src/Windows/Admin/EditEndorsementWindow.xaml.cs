/*
 * Code-behind for an endorsement editing window that holds a definition name and text and builds a
 * grid column description once, at construction. The nested column set creates one text column.
 * That column's header text comes from ResourceHolder, and its cells read a property named
 * EndorsementTagDisplayText from each bound row.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
    /// <summary>
    /// Interaction logic for EditEndorsementWindow.xaml
    /// </summary>
    public partial class EditEndorsementWindow : NordabexWindow
    {
        #region Properties

        /// <summary>
        /// These auto-properties raise no change notification of their own.
        /// </summary>
        public string EndtDefinitionName { get; set; }
        public string EndtDefinitionText { get; set; }

        /// <summary>
        /// The private setter means callers can read the column set but cannot replace it.
        /// </summary>
        public EndorsementTagGridColumns GridColumns { get; private set; }

        #endregion

        #region Constructors

        public EditEndorsementWindow()
        {
            InitializeComponent();

            // Created once per window, so every reader of GridColumns gets the same column
            // instances.
            GridColumns = new EndorsementTagGridColumns();
        }

        #endregion

        #region Nested Types

        public class EndorsementTagGridColumns : DataGridViewColumns
        {
            public readonly DataGridViewTextBoxColumn EndorsementTagDisplayTextColumn;

            public EndorsementTagGridColumns()
            {
                EndorsementTagDisplayTextColumn = new DataGridViewTextBoxColumn();
                EndorsementTagDisplayTextColumn.HeaderText = ResourceHolder.GetGridHeaders("EndorsementTagDisplayText.Name");
                // This must match a public property name on the bound row objects for the cells to
                // show values.
                EndorsementTagDisplayTextColumn.DataPropertyName = "EndorsementTagDisplayText";
                EndorsementTagDisplayTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        #endregion
    }
}
